/*
 * Shows and edits per-role access rights on one file. The grid lists every group role, and each
 * row's CheckBoxList holds the EnumRights flags W, R and Down, whose values are summed into one
 * int per role. If the file has its own rights, they are shown and cb_isExtends is checked.
 * Otherwise the directory's rights for that role are shown with the boxes disabled. Saving with
 * cb_isExtends checked replaces the file's rights with the checked rows; saving unchecked deletes
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Service.Interface;
using Castle.Windsor;
using LANNOVEX.Component;
using LANNOVEX.Model;
using LANNOVEX.Service;

public partial class File_SetFileRight : PageBase
{
    private IFileService _file;
    private IRightsService _rights;
    private IOrganizationService _org;

    public IFileService file { set { _file = value; } }
    public IRightsService rights { set { _rights = value; } }
    public IOrganizationService org { set { _org = value; } }

    /// <summary>
    /// 定义当前登陆在是否有框架权限
    /// </summary>
    public bool IsAdmin
    {
        get
        {
            bool isAdmin = false;
            if (Session["Employee"] != null)
            {
                Employees emp = (Employees)Session["Employee"];
                if (emp.IsAdmin == "y")
                {
                    isAdmin = true;
                }
            }

            return isAdmin;
        }
    }

    /// <summary>
    /// 定义登陆者ID
    /// </summary>
    public int EmpId
    {
        get
        {
            int id = 0;
            if (Session["Employee"] != null)
            {
                id = ((Employees)Session["Employee"]).Id;
            }
            return id;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The grid is bound first because the loop below reads each row's DataKeys and its
            // cbl_rights control.
            BindGridView();   

            if (Request.QueryString["id"] != null && Request.QueryString["id"] != "")
            {
                int fileId = int.Parse(Request.QueryString["id"]);

                FileInfo fi = _file.GetFileInfoDetail(fileId);

                lb_FileName.Text = HttpUtility.HtmlEncode(fi.FileName);
                lb_Creator.Text = HttpUtility.HtmlEncode(fi.Creator);
                // CreateDate.Value throws InvalidOperationException when the record has no
                // creation date; the update date instead falls back to an empty string.
                lb_CreateDate.Text = fi.CreateDate.Value.ToShortDateString();
                lb_LastMender.Text = HttpUtility.HtmlEncode(fi.LatestMender);
                lb_LastUpdateDate.Text = fi.LatestUpdateDate.HasValue ? fi.LatestUpdateDate.Value.ToShortDateString() : "";

                //文件是否已经有自身的权限
                IList<FileRight> list = _file.CurrentFileRightInfoList(fileId);
                // A null list and an empty list both mean the file has no rights of its own.
                bool isEmpty = list == null || list.Count == 0;

                //对列表中的每一行
                foreach (GridViewRow gvr in GridRight.Rows)
                {
                    // The row's data key is the role id, used both to look up rights and as Rid
                    // when saving.
                    int rId = Convert.ToInt32(GridRight.DataKeys[gvr.RowIndex].Value);
                    FileRight fr = _file.CurrentFileRoleRightInfo(fileId, rId);
                    FileInfo f = _file.GetFileInfoDetail(fileId);
                    DirRight dr = _file.DirRoleRights(f.DirId, rId);

                    CheckBoxList cbl = (CheckBoxList)gvr.FindControl("cbl_rights");

                    // isEmpty is the same for every row, so either all lists are disabled or
                    // cb_isExtends ends up checked.
                    if (isEmpty)
                    {
                        cbl.Enabled = false;
                    }
                    else
                    {
                        this.cb_isExtends.Checked = true;
                    }
                    // The file's own right for the role wins; otherwise the directory's right is
                    // shown, and with neither, 0 checks nothing.
                    if (fr != null)
                    {
                        BoundListControl(fr.Rights, cbl);
                    }
                    else
                    {
                        int rights = dr == null ? 0 : dr.Rights;
                        BoundListControl(rights, cbl);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 通过数据库中取得的权限值设置ListControl的选中状态方法
    /// </summary>
    /// <param name="rights">数据库中取得的权限值=写+读+列出权限的子集</param>
    /// <param name="lb">ListControl实例</param>
    private void BoundListControl(int rights, ListControl lb)
    {
        // Each flag is checked when its bit is set: a value of W+R checks W and R but not Down.
        // Items are only ever set, never cleared.
        if ((Convert.ToInt32(EnumRights.W) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.W).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.R) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.R).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.Down) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.Down).ToString(), true);
        }
    }

    private void BindGridView()
    {
        IList<LANNOVEX.Model.GroupRoles> list = _rights.GetGroupRolesList();
        GridRight.DataSource = list;
        GridRight.DataBind();
    }


    /// <summary>
    /// Enables or disables the lists of all rows together, following cb_isExtends.
    /// </summary>
    protected void cb_isExtends_CheckedChanged(object sender, EventArgs e)
    {
        //对列表中的每一行
        foreach (GridViewRow gvr in GridRight.Rows)
        {
            CheckBoxList cbl = (CheckBoxList)gvr.FindControl("cbl_rights");
            if (this.cb_isExtends.Checked)
            {
                cbl.Enabled = true;
            }
            else
            {
                cbl.Enabled = false;
            }
        }
    }

    protected void lbt_Save_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["id"] != null && Request.QueryString["id"] != "")
        {
            int fileId = int.Parse(Request.QueryString["id"]);
            ArrayList al = new ArrayList();

            try
            {
                if (this.cb_isExtends.Checked)
                {
                    foreach (GridViewRow gvr in GridRight.Rows)
                    {
                        CheckBoxList cbl = (CheckBoxList)gvr.FindControl("cbl_rights");
                                                // The selected item values are summed into one int
                                                // that BoundListControl later reads back bit by bit.
                                                int rights = 0;
                        string name = "";
                        foreach (ListItem li in cbl.Items)
                        {
                            if (li.Selected)
                            {
                                rights += int.Parse(li.Value);
                                name += li.Text + ",";
                            }
                        }
                        if (name.Length > 0)
                            name = name.Substring(0, name.Length - 1);

                        // Rows with nothing checked are left out, so that role gets no file right
                        // record.
                        if (rights != 0)
                        {
                            FileRight fr = new FileRight();
                            fr.Rights = rights;
                            fr.Rid = Convert.ToInt32(GridRight.DataKeys[gvr.RowIndex].Value);
                            fr.Fid = fileId;
                            al.Add(fr);
                        }
                    }
                    // The whole list goes to NewFileRight in one call, even when it is empty.
                    _file.NewFileRight(fileId,al);
                }
                else
                {
                    // Unchecked means the file keeps no rights of its own, so they are all
                    // removed.
                    _file.DeleteFileRight(fileId);
                }

                Page.ClientScript.RegisterStartupScript(this.GetType(), "", @"<script language='javascript'>window.close();window.opener.location.reload();</script>");
            }
            catch (Exception)
            {
                // Any failure shows an alert and leaves the window open; the exception is not
                // rethrown.
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", @"<script language='javascript'>alert('获取授权信息失败!');</script>");
            }
        }
    }
}
