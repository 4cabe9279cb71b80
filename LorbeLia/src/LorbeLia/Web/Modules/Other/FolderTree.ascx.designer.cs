namespace LorbeLia.Web.Modules.Other
{
    public partial class FolderTree
    {
        protected ComponentArt.Web.UI.TreeView tv_Folder;
    }
}
