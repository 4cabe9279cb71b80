using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class File_DirEdit
{
    protected HtmlForm form1;
    protected LinkButton lbt_Save;
    protected TextBox tb_DirName;
    protected DropDownList ddl_ParentId;
    protected TextBox tb_Description;
    protected TextBox tb_Id;
    protected GridView GridRight;
    protected CheckBox cb_isExtends;
}
