/*
 * Renders the directory tree as a ComponentArt SiteMap. Each root directory (parent id 0) becomes
 * a root node, and its direct subdirectories become leaf nodes showing how many subdirectories and
 * files they hold. Only these two levels are shown, and every node links to FileList.aspx with the
 * directory id as did. The file service must be assigned through the write-only file property
 * before Page_Load reads it.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LANNOVEX.Model;
using System.Collections.Generic;
using LANNOVEX.Service.Interface;
using ComponentArt.Web.UI;
using LANNOVEX.Component;
using SiteMap = ComponentArt.Web.UI.SiteMap;
using SiteMapNode = ComponentArt.Web.UI.SiteMapNode;

public partial class File_DirList : PageBase 
{
    protected HtmlForm form1;
    protected SiteMap SiteMap1;

    private IFileService _file;
    public IFileService file
    {
        set 
        {
            _file = value;
        }
    }

    private IRightsService _rights;
    public IRightsService rights
    {
        set
        {
            _rights = value;
        }
    }

    /// <summary>
    /// True only when the session holds an Employees object whose IsAdmin field is exactly "y"; a
    /// missing session entry or any other value gives false.
    /// </summary>
    public bool IsAdmin
    {
        get 
        {
            bool result = false;
            if (Session["Employee"] != null)
            {
                Employees emp = (Employees)Session["Employee"];
                if (emp.IsAdmin == "y")
                {
                    result = true;
                }
            }
            return result;
        }
    }

    protected void Page_Load( object sender, EventArgs e )
    {
        if( !Page.IsPostBack )
        {
            IList<FileDir> data = _file.GetDirList ( 0 );
            foreach ( FileDir fd in data )
            {
                SiteMapNode node = new SiteMapNode();
                // The name is HTML-encoded because node text is rendered as markup, as the font
                // tag added to leaf nodes relies on.
                node.Text = HttpUtility.HtmlEncode(fd.DirName);
                node.ID = fd.Id.ToString ();
                node.ImageUrl = "../@images/root.gif";
                node.ToolTip = fd.Description;
                node.CssClass = "RootNode";
                node.NavigateUrl = "FileList.aspx?did=" + fd.Id;
                SiteMap1.Nodes.Add ( node );
                this.BindChildDir ( fd.Id,node);
            }
        }
    }
    /// <summary>
    /// Adds only one level below parentId and does not recurse. Each child costs two more service
    /// calls to count its own subdirectories and files.
    /// </summary>
    private void BindChildDir(int parentId,SiteMapNode parentNode)
    {
        IList<FileDir> data = _file.GetDirList(parentId);
        foreach ( FileDir fd in data )
        {
            IList<FileDir> childDir = _file.GetDirList ( fd.Id );
            IList<FileInfo> childFile = _file.GetFileList ( fd.Id );
            // A null list from the service counts as zero. For example, 2 subfolders and 5 files
            // give "(2个文件夹,5个文件)" in red after the name.
            string DirCount = childDir == null ? "0" : childDir.Count.ToString();
            string FileCount = childFile == null ? "0" : childFile.Count.ToString();
            SiteMapNode node = new SiteMapNode ();
            // Only the name is encoded; the count suffix is raw font markup.
            node.Text = HttpUtility.HtmlEncode(fd.DirName) + "(<font color=red>" + DirCount + "个文件夹," + FileCount + "个文件</font>)";
            node.ID = fd.Id.ToString ();
            node.ToolTip = fd.Description;
            node.ImageUrl = "../@images/folder.gif";
            node.NavigateUrl = "FileList.aspx?did=" + fd.Id;
            node.CssClass = "LeafNode";
            parentNode.Nodes.Add ( node );
        }
    }
}
