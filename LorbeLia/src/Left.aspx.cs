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
            int empId = 0;
            if (Session["Employee"] != null)
            {
                Employees emp = (Employees)Session["Employee"];
                empId = emp.Did;
            }
            return empId;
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
                string str = emp.IsAdmin;
                if (str == "n")
                {
                    VisibleNavbarItem("Company");
                    VisibleNavbarItem("System");
                    NavBarItem n = NavBar1.FindItemById("FileSystem");
                    n.Expanded = true;                    
                }
            }
        }

    }

    private void VisibleNavbarItem(string itemId)
    {
        NavBarItem item = NavBar1.FindItemById(itemId);
        item.Visible = false;
    }
}
