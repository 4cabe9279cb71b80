/*
 * Login page: checks the typed credentials with the organization service. On success it stores the
 * returned employee in Session["Employee"], the entry the directory list reads for admin rights,
 * and redirects to Main.htm.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Service.Interface;
using LANNOVEX.Model;
using LANNOVEX.Component;

public partial class MyLogin : PageBase 
{
    protected HtmlForm form1;
    protected TextBox tb_username;
    protected TextBox tb_password;
    protected Button btn_Ok;

    private IOrganizationService _org;
    public IOrganizationService org
    {
        set 
        {
            _org= value;
        }
    }

 
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected void btn_Ok_Click(object sender, EventArgs e)
    {
        string uname = tb_username.Text.Trim();
        // Both values are trimmed, so leading or trailing spaces typed in the password are
        // ignored.
        string upass = tb_password.Text.Trim();
        Employees emp;
        if (_org.EmployeeLoginIn(uname,upass,out emp) == true)
        {
            Session["Employee"] = emp;
            Response.Redirect("Main.htm");
        }
        else
        {
            // On failure the page re-renders with an alert and no session entry is set.
            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>alert('用户名或密码错误!')</script>");
           
        }
    }
}
