/*
 * Lists the departments and employees under the department given by the Pid query value in a grid,
 * and deletes the rows the user selects. Page_Load binds only on the first request, so on postback
 * the grid still holds its rows from view state. lb_del_Click walks those rows, calls
 * DeleteDepartment or DeleteEmployee according to each selected row's Type cell, then rebinds.
 * Department rows are shown with a red name.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Model;
using LANNOVEX.Component;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using LANNOVEX.Service.Interface;
using LANNOVEX.Service.Implement;
using System.Collections.Generic;

public partial class Modules_List_DepartmentList : System.Web.UI.UserControl
{
    /// <summary>
    /// Resolved once per control instance from the container under the key "org".
    /// </summary>
    private IOrganizationService _org = ContainerAccessorUtil.GetContainer().Resolve<IOrganizationService>("org");

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            BindGrid();
        }

        // Set on every request so that the browser runs Delete() on click; if that script returns
        // false, the postback is cancelled.
        lb_del.Attributes.Add("onclick", "return Delete();");
    }

    private void BindGrid()
    {
        int pid;

        // Without Pid the grid is not rebound, but the colouring loop below still runs over
        // whatever rows the grid already holds.
        if (Request.QueryString["Pid"] != null)
        {
            pid = int.Parse(Request.QueryString["Pid"]);
            hid_pid.Value = pid.ToString();   //pid是部门id
            IList<Department> list = _org.GetDepAndEmpListByPid(pid);
            GridDepartment.DataSource = list;
            GridDepartment.DataBind();
        }

        foreach (Infragistics.WebUI.UltraWebGrid.UltraGridRow rw in GridDepartment.Rows)
        {
            string type="";
            type = rw.Cells.FromKey("Type").Value.ToString();
            if (type == "department")
            {
                rw.Cells.FromKey("DName").Style.ForeColor = System.Drawing.Color.Red;            
            }
        }
    }

    protected void lb_del_Click(object sender, EventArgs e)
    {
        try
        {
            foreach (Infragistics.WebUI.UltraWebGrid.UltraGridRow rw in GridDepartment.Rows)
            {
                if (rw.Selected == true)
                {
                    string type;
                    type = rw.Cells.FromKey("Type").Value.ToString();
                    int id;
                    id = Convert.ToInt32(rw.Cells.FromKey("Id").Value);
                    if (type == "department")
                    {
                        _org.DeleteDepartment(id);
                    }
                    else
                    {
                        _org.DeleteEmployee(id);
                    }
                }
            }
            this.BindGrid();
        }
        catch (Exception ex)
        {
            // Quotes, backslashes and line breaks become spaces so the message can sit inside the
            // single-quoted alert literal.
            string str = ex.Message.Replace("'", " ").Replace("\\", " ").Replace("\r", " ").Replace("\n", " ");
            string rel = "<script language='javascript'>alert('" + str + "');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", rel);
        }
    }
}
