/*
 * Lets a logged-in employee change their own password. The save handler accepts the new password
 * only when both entry boxes match, takes the employee code from the Employees object held in
 * session, and passes the code, old password and new password to the organization service. An
 * ArgumentException from that service is shown as a wrong-old-password alert, and success closes
 * the window. The org property has only a setter, and _org is used without a null check, so it
 * must be assigned before a save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Model;
using LANNOVEX.Service;
using LANNOVEX.Component;
using LANNOVEX.Service.Interface;

public partial class ChangeMyPassword : PageBase
{
    #region 私有变量定义
    private IOrganizationService _org;
    #endregion

    #region 参数
    public IOrganizationService org
    {
        set { _org = value; }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        lbt_save.Attributes.Add("onclick", "return SaveData();");
        lbt_close.Attributes.Add("onclick", "javascript:window.close();");
    }

    protected void lbt_save_Click(object sender, EventArgs e)
    {
        string oldPwd = tb_oldpassword.Text;
        // A mismatch yields an empty string, which the next check treats as failure, so two empty
        // boxes also take the mismatch branch.
        string newPwd = tb_newpassword1.Text == tb_newpassword2.Text ? tb_newpassword1.Text : string.Empty;
        if (newPwd != string.Empty)
        {
            // With no employee in session, nothing is saved and no alert is shown.
            if (Session["Employee"] != null)
            {
                try
                {
                    Employees emp = (Employees)Session["Employee"];
                    string code = emp.EmpCode;
                    _org.ChangePassword(code, oldPwd, newPwd);
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>alert('密码修改成功！');window.close();</script>");

                }
                catch (ArgumentException ex)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>alert('原密码错误！')</script>");
                }
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>alert('两次输入密码不一致！')</script>");
        }
    }
}
