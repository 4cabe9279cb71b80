using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class GroupRoles
{
    protected HtmlForm form1;
    protected TextBox tb_Id;
    protected TextBox tb_RoleName;
    protected Button btn_Ok;
    protected GridView GridGroupRoles;
}
