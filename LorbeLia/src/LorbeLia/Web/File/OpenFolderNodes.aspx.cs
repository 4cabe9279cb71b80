/*
 * Serves one level of the folder tree on demand. Nodes built by FolderTree.CreateFolderNode point
 * their ContentCallbackUrl here with a did, and this page answers with that folder's child folders
 * as TreeView XML. Each returned node again carries its own callback URL, so deeper levels load
 * the same way when expanded.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Service.Interface;
using LANNOVEX.Component;
using LANNOVEX.Service;
using LANNOVEX.Model;
using ComponentArt.Web.UI;
using TreeView = ComponentArt.Web.UI.TreeView;

namespace LorbeLia.Web.File
{
    public partial class OpenFolderNodes : System.Web.UI.Page
    {
        /// <summary>
        /// Answers with the child folders of the folder did as the TreeView XML that the folder
        /// tree's nodes load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            IFileService file = ContainerAccessorUtil.GetContainer().Resolve<IFileService>("file");
            TreeView tree = new TreeView();
            // int.Parse throws on a missing or non-numeric did.
            foreach (FileDir dir in file.GetDirList(int.Parse(Request.QueryString["did"])))
            {
                tree.Nodes.Add(LorbeLia.Web.Modules.Other.FolderTree.CreateFolderNode(dir));
            }
            Response.ContentType = "text/xml";
            Response.Write(tree.GetXml());
            // Response.End stops the page before any markup renders, so only the XML reaches the
            // client.
            Response.End();
        }
    }
}
