/*
 * Creates or updates an employee record. When an EmployeeId query value is present, it loads that
 * employee into the form and keeps the code in ViewState; otherwise it can preselect a department
 * from the Did query value. The department dropdown is filled as a dash-indented tree under a root
 * item named by the CompanyName app setting. On save it rebuilds an Employees object from the form
 * and rejects a code that already exists unless it is the employee's own. It then calls
 * UpdateEmployee or NewEmployee on the organization service resolved from the container.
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
using LANNOVEX.Service.Interface;
using LANNOVEX.Component;
using LANNOVEX.Model;
using System.Collections.Generic;

public partial class Modules_Form_EmployeeEdit : System.Web.UI.UserControl {
    #region Fields (1) 

    /// <summary>
    /// Resolved from the container under the name "org" when the control is constructed.
    /// </summary>
    private IOrganizationService _org = ContainerAccessorUtil.GetContainer().Resolve<IOrganizationService>("org");
    #endregion Fields 

    #region 参数定义及属性
    /// <summary>
    /// 员工代码(已经存在)
    /// </summary>
    public string OldCode
    {
        // Empty when adding an employee, so any existing code counts as a duplicate there.
        get
        {
            string oldCode = string.Empty;
            if (ViewState["Code"] != null)
            {
                oldCode = ViewState["Code"].ToString();
            }
            return oldCode;
        }
        set
        {
            ViewState["Code"] = value;
         }
    }
    #endregion
    #region Methods (4) 

    // Protected Methods (2) 

    protected void Page_Load(object sender, EventArgs e) {
        // Binding runs only on first load, so postbacks do not add the department items a second
        // time.
        if (!Page.IsPostBack) {
            BindControl();
            if (Request.QueryString["EmployeeId"] != null) {
                // int.Parse throws on a non-numeric EmployeeId.
                int employeeId = int.Parse(Request.QueryString["EmployeeId"]);
                Employees employee = _org.GetEmployeeDetail(employeeId);
                ViewState["Code"] = employee.EmpCode;
                // With this validator off, an edit can be saved with an empty password box, which
                // the save handler treats as keeping the current password.
                RequiredFieldValidator4.EnableClientScript = false;
                //修改用户时不需要验证又填密码
                RequiredFieldValidator4.Enabled = false;
                tb_Id.Text = employee.Id.ToString();
                this.tb_EmpCode.Text = employee.EmpCode;
                this.tb_EmpName.Text = employee.EmpName;
                CommonUI.SetListControlValue(ddl_EmpSex, employee.EmpSex);
                this.tb_EmpPosition.Text = employee.EmpPosition;
                //绑定部门
                CommonUI.SetListControlValue(ddl_Did, employee.Did.ToString());
                this.tb_EmpTelephone.Text = employee.EmpTelephone;

                CommonUI.SetListControlValue(rbl_IsAdmin, employee.IsAdmin);
                this.tb_Description.Text = employee.Description;
                
            } else {
                if (Request.QueryString["Did"] != null) {
                    string did = Request.QueryString["Did"];
                    CommonUI.SetListControlValue(ddl_Did, did);
                }
            }
        }
        // The close handler is attached on every load, postbacks included.
        lbt_close.Attributes.Add("onclick", "javascript:window.close();");
    }

    protected void lbt_save_Click(object sender, EventArgs e)
    {
        // A failed validator skips the save without a message from this code.
        if (Page.IsValid)
        {
            try
            {
                Employees employee = new Employees();
                employee.Id = int.Parse(tb_Id.Text.Trim());
                employee.EmpCode = tb_EmpCode.Text;
                employee.EmpName = tb_EmpName.Text;
                employee.EmpSex = ddl_EmpSex.SelectedValue;
                employee.EmpPosition = tb_EmpPosition.Text;
                employee.Did = int.Parse(ddl_Did.SelectedValue);
                employee.EmpTelephone = tb_EmpTelephone.Text;
                employee.IsAdmin = rbl_IsAdmin.SelectedValue;
                employee.Description = tb_Description.Text;
                // Example: when editing an employee whose code stays A001, the check passes
                // because the code equals OldCode; changing it to a code another employee holds is
                // rejected.
                if (_org.IsExistsEmpCode(employee.EmpCode) && employee.EmpCode != OldCode)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>alert('员工编码重复!')</script>");
                }
                else
                {
                    // This is the same EmployeeId test Page_Load uses to choose between editing
                    // and adding.
                    if (Request.QueryString["EmployeeId"] != null)
                    {
                        //如果要修改的话才实例化这个属性
                        bool changePwd = false;
                        // The password is trimmed, and an empty result sends changePwd false so
                        // the stored password is kept.
                        employee.Password = tb_Password.Text.Trim();
                        if (employee.Password != string.Empty)
                        {
                            changePwd = true;
                        }
                        _org.UpdateEmployee(employee, changePwd);
                    }
                    else
                    {
                        // A new employee's password is taken as typed, without trimming, unlike
                        // the edit branch.
                        employee.Password = tb_Password.Text;
                        _org.NewEmployee(employee);
                    }
                    // Closes the popup and reloads the opener so its list shows the change.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>window.close();window.opener.location.reload();</script>");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a parse failure on tb_Id or ddl_Did, ends in this
                // single alert.
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>alert('保存数据时出错,请检查数据录入是否合法!')</script>");
            }
        }
    }
    
    // Private Methods (2) 

    private void BindControl() {
        // ToString throws when the CompanyName setting is missing, and this runs outside any try.
        string topname = System.Configuration.ConfigurationManager.AppSettings["CompanyName"].ToString();
        ListItem CompanyItem = new ListItem(topname, "0");
        ddl_Did.Items.Add(CompanyItem);

        IList<Department> deparlist = _org.GetDepartmentListByPid(0);
        //设置空格字符串
        string spacestr = "－";
        foreach (Department dep in deparlist)
        {
            ListItem item = new ListItem(spacestr+dep.DName, dep.Id.ToString());
            ddl_Did.Items.Add(item);

           BindChild(dep.Id, spacestr); 
        }

    }
    /// <summary>
    /// 绑定子部门
    /// </summary>
    /// <param name="id">父部门ID</param>
    /// <param name="spacestr">空格字符串</param>
    private void BindChild(int id, string spacestr)
    {
        // Depth-first: each child is added right after its parent and before the parent's next
        // sibling. Because spacestr is this call's own copy, siblings share one prefix.
        IList<Department> childdeplist = _org.GetDepartmentListByPid(id);
        spacestr += "－";
        foreach (Department child in childdeplist)
        {
            ListItem childitem = new ListItem(spacestr   + child.DName, child.Id.ToString());
            ddl_Did.Items.Add(childitem);
            BindChild(child.Id, spacestr);
        }
    }

    #endregion Methods 


   
}
