/*
 * Builds a checkable company tree of departments and employees in an UltraWebTree, then writes the
 * checked items back into form fields of the window that opened this page. On first load, InitTree
 * adds one root node with key 0. InitNode and InitChildNode then add departments level by level,
 * depth first, and AddEmployeeNode puts each department's employees beneath it unless ReturnType
 * is "WorkKeyPoint". The Tag strings set while building ("Company", "Department", "employee") are
 * exactly what the selection helpers filter on. The OK handler picks an output format by
 * ReturnType and registers a script that fills the opener and closes the window.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using LANNOVEX.Model;
using LANNOVEX.Service.Interface;
using System.Collections.Generic;
using Infragistics.WebUI.UltraWebNavigator;

public partial class DepartmentTree : LANNOVEX.Component.PageBase
{
    /// <summary>
    /// Filled only through the org setter; it must be assigned before InitTree runs, or the first
    /// department lookup throws NullReferenceException.
    /// </summary>
    private IOrganizationService _org;
    public IOrganizationService org { set { _org = value; } }
    /// <summary>
    /// Never returns null, so the "WorkKeyPoint" comparisons below need no null check; an absent
    /// ReturnType gives an empty string, and the tree then includes employees.
    /// </summary>
    public string Type
    {
        get
        {
            if (Request.QueryString["ReturnType"] != null)
            {
                return Request.QueryString["ReturnType"];
            }
            else
            {
                return string.Empty;
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The tree is built only on the first request. Postbacks rely on it keeping its nodes and
        // check marks, because btn_Ok_Click reads them and InitTree is not called again.
        if (!Page.IsPostBack)
        {
            InitTree(tv_Company);
        }
    }

    /// <summary>
    /// Rebuilds tv_Company from the service; because InitTree clears first, repeated calls replace
    /// the tree rather than duplicate it.
    /// </summary>
    public void InitTree()
    {
        InitTree(tv_Company);
    }

    /// <summary>
    /// 初始化节点树方法
    /// </summary>
    private void InitTree(UltraWebTree Tree)
    {
        Tree.Nodes.Clear();
        Node n = new Node();
        // If CompanyName is missing from appSettings, the indexer returns null and ToString throws
        // before any node is added.
        string companyName = ConfigurationManager.AppSettings["CompanyName"].ToString();
        n.Text = companyName;
        // Key 0 also serves as a department id: AddEmployeeNode(n) asks for employees of
        // department 0, and InitNode separately asks for departments whose parent id is 0.
        n.DataKey = 0;
        n.Expanded = true;
        n.Tag = "Company";

        Tree.Nodes.Add(n);
        // In "WorkKeyPoint" mode only departments are shown, since that return path reads
        // department nodes alone.
        if (Type != "WorkKeyPoint")
        {
            AddEmployeeNode(n);
        }
        InitNode(n);
    }

    /// <summary>
    /// Attaches the top-level departments under topNode and recurses into each. Employees are added
    /// before sub-departments, so under any department the employee leaves come first.
    /// </summary>
    private void InitNode(Node topNode)
    {
        IList<Department> list = _org.GetDepartmentListByPid(0);
        foreach (Department d in list)
        {
            Node son = new Node();
            son.Text = d.DName;
            son.DataKey = d.Id;
            son.Tag = "Department";
            topNode.Nodes.Add(son);
            if (Type != "WorkKeyPoint")
            {
                AddEmployeeNode(son);
            }
            InitChildNode(son);
        }
    }

    /// <summary>
    /// Depth-first recursion through the department hierarchy; each call ends when the service
    /// returns no children for the node's id.
    /// </summary>
    private void InitChildNode(Node n)
    {
        // DataKey holds the department id stored by the caller as an object; Convert.ToInt32 turns
        // it back into the parent id for the lookup.
        IList<Department> list = _org.GetDepartmentListByPid(Convert.ToInt32(n.DataKey));
        foreach (Department d in list)
        {
            Node son = new Node();
            son.Text = d.DName;
            son.DataKey = d.Id;
            son.Tag = "Department";
            n.Nodes.Add(son);
            if (Type != "WorkKeyPoint")
            {
                AddEmployeeNode(son);
            }
            InitChildNode(son);
        }
    }

    /// <summary>
    /// Employee leaves get the lowercase tag "employee", which GetCheckedNodes matches exactly, and
    /// carry the employee id as DataKey.
    /// </summary>
    private void AddEmployeeNode(Node node)
    {
        int dpID = Convert.ToInt32(node.DataKey);
        IList<Employees> list = _org.GetEmployeesListByDid(dpID);
        foreach (Employees emp in list)
        {
            Node son = new Node();
            son.DataKey = emp.Id;
            son.Text = emp.EmpName;
            son.Tag = "employee";
            node.Nodes.Add(son);
        }
    }

    /// <summary>
    /// Without ReturnType nothing happens. An unknown ReturnType leaves returnStr empty, so an
    /// empty script is registered and the window stays open.
    /// </summary>
    protected void btn_Ok_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["ReturnType"] != null)
        {
            string type = Request.QueryString["ReturnType"];
            string returnStr = string.Empty;

            // Both strings come from the same GetCheckedNodes order, so positions line up: ids
            // "3,7" pair with names "A,B". They are computed for every type, even ones that ignore
            // them.
            string empID=this.GetSelectedEmployeeReturnStr("Id");
            string empName=this.GetSelectedEmployeeReturnStr("Name");

            switch (type)
            {
                case "ProjectEdit"://编辑项目人员选择
                    // Only one employee may be chosen here. More than one gives an alert and keeps
                    // the window open; zero passes and writes empty strings into the opener.
                    if (this.GetCheckedNodes().Count > 1)
                    {
                        returnStr = "<script language='javascript'>alert('只能选择一个负责人!');</script>";
                     }
                    else
                    {
                        // The name goes through JavaScriptStringEncode so a quote in it cannot end
                        // the single-quoted JavaScript literal it is placed in.
                        returnStr = @"<script>window.opener.document.forms[0].ProjectEdit1_tb_ManagerId.value='"
                        + empID + "';window.opener.document.forms[0].ProjectEdit1_tb_Manager.value='" + HttpUtility.JavaScriptStringEncode(empName) + "';window.close();</script>";
                    }
                    break;
                case "WorkPoint"://工作进展责任人选择
                    if (GetCheckedNodes().Count > 1)
                    {
                        returnStr = "<script language='javascript'>alert('只能选择一个负责人!');</script>";
                    }
                    else
                    {
                        returnStr = @"<script>window.opener.document.forms[0].WorkKeyPointEdit1_tb_Eid.value='" + empID
                            + "';window.opener.document.forms[0].WorkKeyPointEdit1_tb_Manager.value='" + HttpUtility.JavaScriptStringEncode(empName) + "';window.close();</script>";

                    }
                    break;
                case "ResultFlow"://执行情况登记节点流程图设置
                    // GetSelectedNodes takes any checked node whatever its Tag, so departments and
                    // employees can both appear in this list.
                    ArrayList listNodes = GetSelectedNodes();
                    string pName = string.Empty;
                    string pID = string.Empty;
                    for (int i = 0; i < listNodes.Count; i++)
                    {
                        Node n = (Node)listNodes[i];
                        pName += n.Text + ",";
                        pID += n.DataKey.ToString() + ",";
                    }
                    // Removes the trailing comma; when nothing is checked both strings stay empty.
                    if (pName.Length > 0)
                        pName = pName.Substring(0, pName.Length - 1);
                    if (pID.Length > 0)
                        pID = pID.Substring(0, pID.Length - 1);
                    returnStr = @"<script>window.opener.document.forms[0].ResultEdit1_tb_ResultFlowId.value='" + pID
                        + "';window.opener.document.forms[0].ResultEdit1_tb_ResultFlow.value='" + HttpUtility.JavaScriptStringEncode(pName) + "';window.close();</script>";
                    break;
                case "WorkKeyPoint"://主要工作进展设置选择部门
                    // Unlike the employee cases, there is no limit on how many departments are
                    // returned.
                    string id = GetSelectedDepartment("ID");
                    string name = GetSelectedDepartment("Name");
                    returnStr = @"<script>window.opener.document.forms[0].WorkKeyPointEdit1_tb_ConertDepartment.value='" + HttpUtility.JavaScriptStringEncode(name)
                        + "';window.opener.document.forms[0].WorkKeyPointEdit1_tb_Did.value='" + id
                        + "';window.close();</script>";
                    break;
            }
            // The empty key with the page type means one startup script per request; the later
            // call does not add a second one.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "", returnStr);
        }
    }

    /// <summary>
    /// 获取所有选定的员工ID,将其组成一个字符串返回“1,2”
    /// </summary>
    /// <returns>返回已选择的员工ID和名称组成的字符串</returns>
    public string GetSelectedEmployeeReturnStr(string type)
    {
        // A type of "Name" yields node texts; any other value, such as "Id", yields DataKeys
        // joined by commas.
        ArrayList listNodes = GetCheckedNodes();
        string result = string.Empty;
        for (int i = 0; i < listNodes.Count; i++)
        {
            Node n = (Node)listNodes[i];
            if (type == "Name")
            {
                result += n.Text.ToString() + ",";
            }
            else
            {
                result += n.DataKey.ToString() + ",";
            }
        }
        if (result.Length > 0)
            result = result.Substring(0, result.Length - 1);
        return result;
    }

    /// <summary>
    /// 返回所有选中的员工节点
    /// </summary>
    private ArrayList GetCheckedNodes()
    {
        // Keeps only checked nodes tagged "employee", so the count limits in btn_Ok_Click count
        // employees and ignore checked departments.
        ArrayList al = new ArrayList();
        foreach (Node n in tv_Company.CheckedNodes)
        {
            if (n.Checked)
            {
                if (n.Tag.ToString() == "employee")
                {
                    al.Add(n);
                }
            }
        }
        return al;
    }


    #region 获取ArrayList选择的选择的项目

    /// <summary>
    /// 获取所有选定的节点，将其组成一个ArrayList返回
    /// </summary>
    /// <returns>包含节点的ArrayList</returns>
    private ArrayList GetSelectedNodes()
    {
        // Walks from the roots and stops descending at any checked node. A checked root is
        // therefore returned alone, with none of its checked children.
        ArrayList al = new ArrayList();
        foreach (Node n in tv_Company.Nodes)
        {
            if (n.Checked)
            {
                al.Add(n);
            }
            else
            {
                GetSelectedChildNodes(n, al);
            }
        }
        return al;
    }

    /// <summary>
    /// 定义一个递归方法返回当前节点下的所有选中节点
    /// </summary>
    /// <param name="node">节点实例</param>
    /// <param name="al">保存选中节点的ArrayList实例</param>
    private void GetSelectedChildNodes(Node node, ArrayList al)
    {
        // Example: if department D and its employee E are both checked, only D is added, because
        // recursion enters unchecked nodes only.
        foreach (Node n in node.Nodes)
        {
            if (n.Checked)
            {
                al.Add(n);
            }
            else
            {
                GetSelectedChildNodes(n,al);
            }
        }
    }
    #endregion

    /// <summary>
    /// 获取所有选定的部门节点，将其组成一个字符串返回“1,2”
    /// </summary>
    /// <returns>返回已选择的部门ID和名称组成的字符串</returns>
    private string GetSelectedDepartment(string type)
    {
        // type must be exactly "ID" or "Name"; any other value, including "Id", returns an empty
        // string. Only checked "Department" nodes count.
        string str = string.Empty;
        foreach (Node n in tv_Company.CheckedNodes)
        {
            if (n.Checked && n.Tag.ToString() == "Department")
            {
                if (type == "ID")
                {
                    str += n.DataKey.ToString() + ",";
                }
                if (type == "Name")
                {
                    str += n.Text + ",";
                }
            }
        }
        if (str.Length > 0)
            str = str.Substring(0, str.Length - 1);
        return str;
    }
}
