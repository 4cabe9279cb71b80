/*
 * Manages group roles: lists them in a GridView, loads one for editing through the id query value,
 * and saves it through the rights service. Selecting a row redirects back to this page with that
 * role's id, and Page_Load then fills tb_Id and tb_RoleName. btn_Ok_Click updates the role when
 * tb_Id is not "0" and creates a new one otherwise. Count, kept in view state, tells real rows
 * from the placeholder bound when no roles exist.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Component;
using LANNOVEX.Model;
using LANNOVEX.Service.Interface;

public partial class GroupRoles : PageBase
{
    private IRightsService _rights;

    public int Count
    {
        get
        {
            int count = 0;
            if (ViewState["COUNT"] != null)
            {
                count = int.Parse(ViewState["COUNT"].ToString());
            }
            return count;
        }
        set { ViewState["COUNT"] = value; }
    }

    public IRightsService rights
    {
        set { _rights = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            BindGrid();

            if (Request.QueryString["id"] != null)
            {
                // A non-numeric id makes int.Parse throw.
                int id = int.Parse(Request.QueryString["id"]);
                LANNOVEX.Model.GroupRoles r = _rights.GetGroupRoleDetail(id);
                tb_Id.Text = r.Id.ToString();
                tb_RoleName.Text = r.RoleName;
            }
        }
    }

    private void BindGrid()
    {
        IList<LANNOVEX.Model.GroupRoles> ls = _rights.GetGroupRolesList();
        // Count reads this value straight back; at 0, one empty GroupRoles is bound so the grid
        // still shows a row.
        ViewState["COUNT"] = ls.Count;
        if (Count == 0)
        {
            ls.Add(new LANNOVEX.Model.GroupRoles());
        }
        GridGroupRoles.DataSource = ls;
        GridGroupRoles.DataBind();
    }

    protected void btn_Ok_Click(object sender, EventArgs e)
    {
        if (tb_RoleName.Text != string.Empty)
        {
            LANNOVEX.Model.GroupRoles roles = new LANNOVEX.Model.GroupRoles();
            // tb_Id must hold an integer, 0 for a new role; this parse runs outside the try block.
            roles.Id = int.Parse(tb_Id.Text.Trim());
            roles.RoleName = tb_RoleName.Text;
            try
            {
                if (tb_Id.Text != "0")
                {
                    _rights.UpdateGroupRoles(roles);
                }
                else
                {
                    _rights.NewGroupRoles(roles);
                }       
                // Returns the form to new-role state, so the next save creates a role unless a row
                // is selected again.
                tb_Id.Text = "0";
                tb_RoleName.Text = "";
                BindGrid();
            }
            catch (Exception ex)
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>alert('保存数据时出错，请检查数据录入是否合法!');</script>");
            }
        }
    }

    protected void GridGroupRoles_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The placeholder row gets no buttons.
            if (Count != 0)
            {
                LinkButton btn = new LinkButton();
                btn.ID = "ltroles";
                btn.Text = "选择成员";
                //Mono's GridView adds a row's DataKey only after RowCreated while binding; the row's DataItem is set by then
                string Id = e.Row.DataItem != null ? ((LANNOVEX.Model.GroupRoles)e.Row.DataItem).Id.ToString() : GridGroupRoles.DataKeys[e.Row.RowIndex].Value.ToString();
                // Opens SelectRoleMember.aspx for this role in a popup through client-side
                // openwinsimp.
                string s = "openwinsimp('SelectRoleMember.aspx?id=" + Id + "',600,480)";
                btn.Attributes.Add("onclick", s);
                e.Row.Cells[e.Row.Cells.Count - 1].Controls.Add(btn);

                LinkButton btn1 = new LinkButton();
                btn1.ID = "ib_update";
                btn1.Text = " | 修改 | ";
                // CommandName "Select" raises SelectedIndexChanging and "Delete" raises
                // RowDeleting, so both actions survive postback only because RowCreated rebuilds
                // these buttons.
                btn1.CommandName = "Select";
                e.Row.Cells[e.Row.Cells.Count - 1].Controls.Add(btn1);

                LinkButton btn2 = new LinkButton();
                btn2.ID = "ib_del";
                btn2.Text = "删除";
                btn2.CommandName = "Delete";
                btn2.Attributes.Add("onclick", "return confirm('确定删除吗?')");
                e.Row.Cells[e.Row.Cells.Count - 1].Controls.Add(btn2);
            }
        }
    }

    protected void GridGroupRoles_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            int Id = Convert.ToInt32(GridGroupRoles.DataKeys[e.RowIndex].Value);
            _rights.DeleteGroupRole(Id);
            BindGrid();
        }
        catch (Exception ex)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>alert('删除团队角色出错！');</script>");
        }
    }

    protected void GridGroupRoles_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        string s;
        s = GridGroupRoles.DataKeys[e.NewSelectedIndex].Value.ToString();
        // Redirects instead of selecting in place, so the role loads through the query-string path
        // in Page_Load.
        Response.Redirect("GroupRoles.aspx?id=" + s);
    }
}
