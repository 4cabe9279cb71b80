/*
 * Adjusts the navigation bar on the first request. When the session employee's IsAdmin is "n", the
 * Company and System items are hidden and FileSystem is expanded. EmpId and DepId return 0 when no
 * employee is in the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ComponentArt.Web.UI;
using LANNOVEX.Component;
using LANNOVEX.Model;

public partial class Left : PageBase
{
    #region
    public int EmpId
    {
        get 
        {
            int empId = 0;
            if (Session["Employee"] != null)
            {
                Employees emp = (Employees)Session["Employee"];
                empId = emp.Id;
            }
            return empId;
        }
    }

    public int DepId
    {
        get
        {
            int depId = 0;
            if (Session["Employee"] != null)
            {
                Employees emp = (Employees)Session["Employee"];
                depId = emp.Did;
            }
            return depId;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (Session["Employee"] != null)
            {
                Employees emp = (Employees)Session["Employee"];
                // Any other IsAdmin value, or no session employee, leaves every item as the markup
                // defines it.
                if (emp.IsAdmin == "n")
                {
                    HideNavbarItem("Company");
                    HideNavbarItem("System");
                    NavBarItem n = NavBar1.FindItemById("FileSystem");
                    n.Expanded = true;                    
                }
            }
        }

    }

    private void HideNavbarItem(string itemId)
    {
        NavBarItem item = NavBar1.FindItemById(itemId);
        item.Visible = false;
    }
}
