namespace LorbeLia.Web.File
{
    public partial class OpenFolderNodes
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
