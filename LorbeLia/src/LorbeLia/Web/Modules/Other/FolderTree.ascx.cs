/*
 * Builds the folder navigation tree. On first load it adds a root node that opens the folder list
 * and one node per top-level folder below it. Each folder node opens that folder's file list in
 * the frame named "right". When expanded, it fetches its children from OpenFolderNodes.aspx, which
 * builds them with the same CreateFolderNode, so only top-level folders are queried here.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ComponentArt.Web.UI;
using LANNOVEX.Service.Interface;
using LANNOVEX.Component;
using LANNOVEX.Model;
using LANNOVEX.Service;
using System.Collections.Generic;

namespace LorbeLia.Web.Modules.Other
{
    public partial class FolderTree : System.Web.UI.UserControl
    {
        /// <summary>
        /// Resolved from the container under the name "file" when the control is constructed.
        /// </summary>
        private IFileService _file = ContainerAccessorUtil.GetContainer().Resolve<IFileService>("file");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                InitTreeView();
            }
        }
        private void InitTreeView()
        {
            TreeViewNode topnode = new TreeViewNode();
            topnode.Text = "文档库";
            topnode.NavigateUrl = "File/DirList.aspx";
            topnode.Target = "right";
            topnode.ImageUrl = "folders.gif";
            // The root starts expanded so the top-level folders show without a click.
            topnode.Expanded = true;
            tv_Folder.Nodes.Add(topnode);

            IList<FileDir> oneDirList = _file.GetDirList(0);
            foreach (FileDir oneDir in oneDirList)
            {
                topnode.Nodes.Add(CreateFolderNode(oneDir));
            }
        }

        /// <summary>
        /// A folder's node, whose subfolders load on demand from OpenFolderNodes.
        /// </summary>
        public static TreeViewNode CreateFolderNode(FileDir dir)
        {
            TreeViewNode node = new TreeViewNode();
            node.Text = dir.DirName;
            node.ToolTip = dir.Description;
            node.NavigateUrl = "File/FileList.aspx?did=" + dir.Id;
            node.Target = "right";
            node.ImageUrl = "folder.gif";
            // The folder id goes into both URLs: the file list to open, and the callback that
            // returns this folder's children.
            node.ContentCallbackUrl = "File/OpenFolderNodes.aspx?did=" + dir.Id;
            return node;
        }
    }
}
