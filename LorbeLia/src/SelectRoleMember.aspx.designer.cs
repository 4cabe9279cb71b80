using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebNavigator;

public partial class SelectRoleMember
{
    protected HtmlForm form1;
    protected UltraWebTree MemberTree;
    protected ListBox lb_Member;
    protected Button btn_Add;
    protected Button btn_Remove;
    protected Button btn_RemoveAll;
    protected Button btn_Save;
}
