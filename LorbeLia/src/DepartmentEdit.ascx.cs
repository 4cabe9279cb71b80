/*
 * Edit form for one department, used both to create and to update. On first load it fills the
 * parent dropdown with the company root and the full department hierarchy. It then either loads
 * the department named by the DepartmentId query value or preselects the parent given by pid.
 * Saving builds a Department from the fields and calls UpdateDepartment when DepartmentId is
 * present, otherwise NewDepartment. On success the popup closes and reloads its opener and the
 * opener's fraLeft frame.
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
using System.Collections.Generic;
using LANNOVEX.Model;
using LANNOVEX.Component;
using LANNOVEX.Service.Interface;

public partial class Modules_Form_DepartmentEdit : System.Web.UI.UserControl
{
    protected LinkButton lbt_save;
    protected LinkButton lbt_close;
    protected TextBox tb_DName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected DropDownList ddl_Pid;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox tb_Description;
    protected TextBox tb_Id;

    IOrganizationService _org = ContainerAccessorUtil.GetContainer().Resolve<IOrganizationService>("org");
    protected void Page_Load(object sender, EventArgs e)
    {
        

        if (!Page.IsPostBack)
        {
            // Must run before the SetListControlValue calls below, which can only select items
            // that already exist in ddl_Pid.
            this.BindControl();

            if (Request.QueryString["DepartmentId"] != null)
            {
                // int.Parse throws on a DepartmentId that is not numeric.
                int dId = int.Parse(Request.QueryString["DepartmentId"]);
                Department dData = _org.GetDepartmentDetail(dId);
                tb_Id.Text = dData.Id.ToString ();
                tb_DName.Text = dData.DName;
                tb_Description.Text = dData.Description;
                CommonUI.SetListControlValue(ddl_Pid, dData.Pid.ToString());
            }
            else
            {
                if (Request.QueryString["pid"] != null)
                {
                    string pid =  Request.QueryString["pid"];
                    CommonUI.SetListControlValue(ddl_Pid, pid);
                }
            }
        }

        // Added on every request, postbacks included, so the close link shuts the popup on the
        // client.
        lbt_close.Attributes.Add("onclick", "javascript:window.close();");
    }
    /// <summary>
    /// Item value "0" stands for the company root, the same parent id used for top-level
    /// departments.
    /// </summary>
    private void BindControl()
    {
        string CoName = System.Configuration.ConfigurationManager.AppSettings["CompanyName"].ToString();
        ListItem li = new ListItem(CoName, "0");
        ddl_Pid.Items.Add(li);
        IList<Department> data = _org.GetDepartmentListByPid(0);
        // Each level of depth adds one full-width dash to the label. A top-level department shows
        // as "－A", its child as "－－B" and a grandchild as "－－－C".
        string spacestr = "－";
        foreach (Department dept in data)
        {
            ListItem li1 = new ListItem(spacestr + dept.DName, dept.Id.ToString());
            ddl_Pid.Items.Add(li1);
            this.BindChild(dept.Id, spacestr);
        }
    }

    private void BindChild(int id, string spacestr)
    {
        IList<Department> data = _org.GetDepartmentListByPid(id);
        // Strings are immutable and passed by value, so this lengthens the prefix only for this
        // call and its descendants; siblings in the caller keep the shorter prefix.
        spacestr += "－";
        foreach (Department dept in data)
        {
            ListItem li1 = new ListItem(spacestr + dept.DName, dept.Id.ToString());
            ddl_Pid.Items.Add(li1);
            this.BindChild(dept.Id, spacestr);
        }
    }

    protected void lbt_save_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            // Id comes from the tb_Id text box, which edit mode fills from the loaded department.
            Department dModel = new Department ();
            dModel.Id = int.Parse(tb_Id.Text.Trim());
            dModel.Pid = int.Parse(ddl_Pid.SelectedValue);
            dModel.DName = tb_DName.Text;
            dModel.Description = tb_Description.Text;
            try
            {
                // The mode is decided by the query string again, not by the form fields.
                if (Request.QueryString["DepartmentId"] != null)
                {
                    _org.UpdateDepartment(dModel);
                }
                else
                {
                    _org.NewDepartment(dModel);
                }
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>window.close();window.opener.location.reload();window.opener.parent.fraLeft.location.reload();</script>");
            }
            catch (Exception)
            {
                // Any exception from the service ends here and is reported only as a generic
                // alert; nothing is logged.
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>alert('保存数据时出错,请检查数据录入是否合法!');</script>");

            }
        }
    }
}
