/*
 * Builds a company and department tree in a ComponentArt TreeView. A single root node is labelled
 * with the CompanyName app setting, and every department is fetched by its parent id and nested
 * recursively under its parent. Page_Load builds the tree only on the first request. Each node
 * links to body.aspx with type=DepartmentList and the department's id as Pid, and opens in the
 * frame named "right"; the root uses Pid 0.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Model;
using System.Collections.Generic;
using ComponentArt.Web.UI;
using LANNOVEX.Service.Interface;
using LANNOVEX.Component;
using TreeView = ComponentArt.Web.UI.TreeView;

public partial class Modules_Other_CompanyTree : System.Web.UI.UserControl
{
    protected TreeView tv_Company;

    /// <summary>
    /// Resolved from the shared container under the key "org" each time this control is created.
    /// </summary>
    IOrganizationService _org = ContainerAccessorUtil.GetContainer().Resolve<IOrganizationService>("org");
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            this.InitTreeCompany(this.tv_Company );
        }
    }

    private void InitTreeCompany(TreeView Tree)
    {
        // Clearing first means a second call rebuilds the tree instead of appending a duplicate
        // root.
        Tree.Nodes.Clear();//先清空

        TreeViewNode _node = new TreeViewNode ();
        // Calling ToString on a missing CompanyName setting throws, because the indexer yields
        // null.
        string CoName = System.Configuration.ConfigurationManager.AppSettings["CompanyName"].ToString();
        _node.Text = CoName;
        // Id "0" matches the parent id that InitNodeCompany uses for top-level departments.
        _node.ID = "0";
        _node.Target = "right";
        _node.Expanded = true;
        _node.NavigateUrl = "body.aspx?type=DepartmentList&Pid=" + 0;
        
        Tree.Nodes.Add(_node);


        InitNodeCompany(_node);
    }
    private void InitNodeCompany(TreeViewNode topNode)
    {
        // Top-level departments are those with parent id 0; the ID of topNode is not read here.
        IList<Department> data = _org.GetDepartmentListByPid(0);
        foreach (Department dept in data)
        {
            TreeViewNode _node = new TreeViewNode();
            _node.Text = dept.DName;
            _node.ID = dept.Id.ToString();
            _node.Target = "right";
            _node.NavigateUrl = "body.aspx?type=DepartmentList&Pid=" + dept.Id;
            topNode.Nodes.Add(_node);
            this.InitChildNodeCompany(_node);
        }
    }
    /// <summary>
    /// Recurses depth first: the node's ID string is turned back into the department id to fetch
    /// its children, and a branch ends when the child list is empty. For example, department 5 with
    /// children 7 and 9 adds nodes 7 and 9, then descends into each.
    /// </summary>
    private void InitChildNodeCompany(TreeViewNode n)
    {
        IList<Department> data = _org.GetDepartmentListByPid(Convert.ToInt32(n.ID));
        foreach (Department dept in data)
        {
            TreeViewNode _node = new TreeViewNode();
            _node.Text = dept.DName;
            _node.ID = dept.Id.ToString();
            _node.Target = "right";
            _node.NavigateUrl = "body.aspx?type=DepartmentList&Pid=" + dept.Id;
            n.Nodes.Add(_node);
            this.InitChildNodeCompany(_node);
        }
    }
}
