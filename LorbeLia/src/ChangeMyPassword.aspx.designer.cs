using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class ChangeMyPassword
{
    protected HtmlForm form1;
    protected LinkButton lbt_save;
    protected LinkButton lbt_close;
    protected TextBox tb_oldpassword;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox tb_newpassword1;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox tb_newpassword2;
    protected RequiredFieldValidator RequiredFieldValidator3;
}
