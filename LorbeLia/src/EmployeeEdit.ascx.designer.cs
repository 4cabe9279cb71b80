using System.Web.UI.WebControls;

public partial class Modules_Form_EmployeeEdit
{
    protected LinkButton lbt_save;
    protected LinkButton lbt_close;
    protected TextBox tb_EmpCode;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox tb_Password;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected TextBox tb_EmpName;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected DropDownList ddl_EmpSex;
    protected TextBox tb_EmpPosition;
    protected DropDownList ddl_Did;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox tb_EmpTelephone;
    protected RadioButtonList rbl_IsAdmin;
    protected TextBox tb_Description;
    protected TextBox tb_Id;
    protected TextBox tb_pwd;
}
