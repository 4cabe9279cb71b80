/*
 * Host page that shows one of three user controls in a MultiView, chosen by the type query value:
 * DepartmentList, DepartmentEdit or EmployeeEdit. The company tree links here with
 * type=DepartmentList.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class body : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected MultiView mvlist;
    protected View v1;
    protected Modules_List_DepartmentList DepartmentList1;
    protected View v2;
    protected Modules_Form_DepartmentEdit DepartmentEdit1;
    protected View v3;
    protected Modules_Form_EmployeeEdit EmployeeEdit3;
    protected View V4;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Checked only on the first request; on postbacks the MultiView keeps the view it
            // already had.
            if (Request.QueryString["type"]!=null)
            {
                string type = Request.QueryString["type"];
                switch (type)
                {
                    case "DepartmentList":
                        mvlist.ActiveViewIndex = 0;
                        break;
                    case "DepartmentEdit":
                        mvlist.ActiveViewIndex = 1;
                        break;
                    case "EmployeeEdit":
                        mvlist.ActiveViewIndex = 2;
                        break;
                    // Matching is exact and case-sensitive, so any other type leaves the active
                    // view unchanged.
                    default:
                        break;
                }
            }
        }
    } 
}
