public partial class Left
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected ComponentArt.Web.UI.NavBar NavBar1;
}
