/*
 * Edits the members of the role given by the id query value. Page_Load builds a tree rooted at the
 * configured company name, with departments nested by parent id and each node's employees as
 * leaves, and fills the list box with the current members. Add copies the selected employee, or
 * every employee below a selected company or department node, into the list box without
 * duplicates. Remove and RemoveAll edit the list, and Save sends the whole list to NewRoleMember
 * and closes the window. Each node's Tag ("Company", "Department" or "employee") decides how Add
 * treats it.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Castle.Windsor;
using LANNOVEX.Component;
using LANNOVEX.Service.Interface;
using LANNOVEX.Service.Implement;
using LANNOVEX.Model;

public partial class SelectRoleMember : PageBase
{
    private IRightsService _rights;
    private IOrganizationService _org;
    public IRightsService rights
    {
        set { _rights = value; }
    }
    public IOrganizationService org
    {
        set { _org = value; }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            this.InitTree(MemberTree);
            BindListBox();
        }
    }

    //初始化组织机构树
    private void InitTree(Infragistics.WebUI.UltraWebNavigator.UltraWebTree Tree)
    {
        Tree.Nodes.Clear();
        Infragistics.WebUI.UltraWebNavigator.Node topNode = new Infragistics.WebUI.UltraWebNavigator.Node();
        // AppSettings returns null for a missing key, so CompanyName must be configured or
        // ToString throws.
        string cpname = System.Configuration.ConfigurationManager.AppSettings["CompanyName"].ToString(); 
        topNode.Text = cpname;
        // DataKey 0 makes AddEmployeeNode list employees whose department id is 0 directly under
        // the company node.
        topNode.DataKey = 0;
        topNode.Expanded = true;
        topNode.Tag = "Company";
        Tree.Nodes.Add(topNode);
        AddEmployeeNode(topNode);
        InitNode(topNode);
    }

    //递归调用方法，实现树的节点的深度遍历。 
    private void InitNode(Infragistics.WebUI.UltraWebNavigator.Node topNode)
    {
        // Top-level departments are those with parent id 0; each then recurses through
        // InitChildNode.
        IList<Department> list = _org.GetDepartmentListByPid(0);
        foreach (Department dp in list)
        {
            Infragistics.WebUI.UltraWebNavigator.Node node = new Infragistics.WebUI.UltraWebNavigator.Node();
            node.Text = dp.DName;
            node.DataKey = dp.Id;
            node.Tag = "Department";
            topNode.Nodes.Add(node);          //把子节点添加到树的根节点

            AddEmployeeNode(node);
            InitChildNode(node);
        }
    }

    private void InitChildNode(Infragistics.WebUI.UltraWebNavigator.Node n)
    {
        // Recursion stops at a department with no child departments.
        IList<Department> childList = _org.GetDepartmentListByPid(Convert.ToInt32(n.DataKey));
        foreach (Department dp in childList)
        {
            Infragistics.WebUI.UltraWebNavigator.Node n1 = new Infragistics.WebUI.UltraWebNavigator.Node();
            n1.Text = dp.DName;
            n1.DataKey = dp.Id;
            n1.Tag = "Department";
            n.Nodes.Add(n1);

            // Employees are added before subdepartments, so they appear first under each
            // department.
            AddEmployeeNode(n1);
            InitChildNode(n1);
        }
    }

    private void AddEmployeeNode(Infragistics.WebUI.UltraWebNavigator.Node node)
    {
        int deptid = Convert.ToInt32(node.DataKey);
        IList<Employees> employees = _org.GetEmployeesListByDid(deptid);
        foreach (Employees employee in employees)
        {
            Infragistics.WebUI.UltraWebNavigator.Node newNode = new Infragistics.WebUI.UltraWebNavigator.Node();
            newNode.DataKey = employee.Id;
            newNode.Text = employee.EmpName;
            newNode.Tag = "employee";
            node.Nodes.Add(newNode);
        }
    }

    private void BindListBox()
    {
        if (Request.QueryString["id"] != null)
        {
            int rid = int.Parse(Request.QueryString["id"]);
            IList<RoleMembers> ls = _rights.GetRoleMemberList(rid);

            lb_Member.DataTextField = "EmpName";
            // The value is the employee id; Save parses it, and Add compares it as a string with
            // node DataKeys to skip duplicates.
            lb_Member.DataValueField = "Eid";
            lb_Member.DataSource = ls;
            lb_Member.DataBind();
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            if (Request.QueryString["id"] != null)
            {
                int rid = int.Parse(Request.QueryString["id"]);
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                RoleMembers member;
                // Builds one RoleMembers per list entry, so the service receives the full current
                // list for rid; an empty list box sends an empty list.
                foreach (ListItem i in lb_Member.Items)
                {
                    member = new RoleMembers();
                    member.Eid = int.Parse(i.Value);
                    member.Rid = rid;
                    list.Add(member);
                }
                _rights.NewRoleMember(list, rid);
            }
            // The close script is registered even when no id is present.
            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>window.close();</script>");
        }
        catch (Exception ex)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>alert('增加角色成员时出错！');</script>");
        }
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        Infragistics.WebUI.UltraWebNavigator.Node node = MemberTree.SelectedNode;
        if (node == null)
        {
            return;
        }
        // One employee is added for an "employee" node; for a company or department node, every
        // employee below it is added recursively.
        if (node.Tag.ToString() == "employee")
        {
            bool isNew = true;
            foreach (ListItem i in lb_Member.Items)
            {
                if (i.Value == node.DataKey.ToString())
                {
                    isNew = false;
                }
            }

            if (isNew)
            {
                ListItem itm = new ListItem(node.Text, node.DataKey.ToString());
                lb_Member.Items.Add(itm);
            }
        }
        else
        {
            AddChildNode(lb_Member, node);
        }
    }

    /// <summary>
    /// Walks depth first, adding employee leaves not already listed and recursing into department
    /// nodes.
    /// </summary>
    private void AddChildNode(ListBox lb, Infragistics.WebUI.UltraWebNavigator.Node node)
    {
        foreach (Infragistics.WebUI.UltraWebNavigator.Node n in node.Nodes)
        {
            if (n.Tag.ToString() == "employee")
            {
                bool isNew = true;
                foreach (ListItem i in lb.Items)
                {
                    if (i.Value == n.DataKey.ToString())
                    {
                        isNew = false;
                    }
                }

                if (isNew)
                {
                    ListItem itm = new ListItem(n.Text, n.DataKey.ToString());
                    lb_Member.Items.Add(itm);
                }
            }
            else
            {
                AddChildNode(lb, n);
            }
        }
    }

    protected void btn_Remove_Click(object sender, EventArgs e)
    {
        // Iterates backwards so removing an item does not shift the indexes of items not yet
        // checked.
        for (int i = lb_Member.Items.Count - 1; i >= 0; i--)
        {
            if (lb_Member.Items[i].Selected == true)
            {
                lb_Member.Items.Remove(lb_Member.Items[i]);
            }
        }
    }

    protected void btn_RemoveAll_Click(object sender, EventArgs e)
    {
        lb_Member.Items.Clear();
    }
}
