/*
 * Creates or edits a document folder and its per-role rights, depending on whether the MODE query
 * value is NEW or EDIT. On first load it fills the parent dropdown as an indented folder tree and
 * binds one grid row per group role. It then ticks each row's rights list from the bit flags
 * stored for the parent folder (NEW) or for the folder itself (EDIT). The cb_isExtends box marks a
 * folder as carrying its own rights: it enables the rows, and on save only then are the selected
 * flags summed per role and sent with the folder to the file service. The grid is hidden unless
 * the user is an admin or holds 授权 on the folder through one of their roles.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Component;
using LANNOVEX.Service.Interface;
using System.Data.SqlClient;
using LANNOVEX.Service;
using LANNOVEX.Model;
using System.Collections.Generic;
public partial class File_DirEdit : PageBase
{

    #region 私有变量定义
    private IFileService _file;
    private IRightsService _rights;
    private IOrganizationService _org;
    #endregion


    #region 属性
    /// <summary>
    /// These setter-only properties supply the services; the page uses _file, _rights and _org
    /// without null checks, so all three must be set before Page_Load.
    /// </summary>
    public IFileService file
    {
        set { _file = value; }
    }
    public IRightsService rights
    {
        set { _rights = value; }
    }
    public IOrganizationService org
    {
        set { _org = value; }
    }

    /// <summary>
    /// True only when an employee is in session and its IsAdmin value is exactly "y"; any other
    /// value, or no session, gives false.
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
    /// Zero when no employee is in session, which GetEmployeeRoles then receives as the id.
    /// </summary>
    public int EmpId
    {
        get
        {
            int empId = 0;
            if (Session["Employee"] != null)
            {
                empId = ((Employees)Session["Employee"]).Id;
            }
            return empId;
        }
    }

    /// <summary>
    /// int.Parse throws when nothing was stored; Page_Load stores the value from the parentId query
    /// (NEW) or from the folder record (EDIT).
    /// </summary>
    public int ParentId
    {
        get { return int.Parse(ViewState["ParentId"].ToString()); }
        set { ViewState["ParentId"] = value; }
    }

    /// <summary>
    /// When nothing is stored, this returns a new empty list, so items added to it are kept only if
    /// the list is assigned back through the setter.
    /// </summary>
    public List<RoleRight> RRList
    {
        get { return (ViewState["RRList"] != null) ? (List<RoleRight>)ViewState["RRList"] : new List<RoleRight>(); }
        set { ViewState["RRList"] = value; }
    }

    /// <summary>
    /// Empty string when the query value is absent or empty; the page reacts only to exactly "NEW"
    /// or "EDIT".
    /// </summary>
    public string MODE
    {
        get
        {
            string _mode = string.Empty;
            if (Request.QueryString["MODE"] != null && Request.QueryString["MODE"] != "")
            {
                _mode = Request.QueryString["MODE"];
            }
            return _mode;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Both bindings must run before the code below, which selects in ddl_ParentId and
            // walks GridRight.Rows.
            BindDirList();
            BindGridView();
            IList<RoleMembers> RMList = _org.GetEmployeeRoles(EmpId);
            // The flag is ORed over all of the user's roles, so one role with 授权 is enough;
            // because || short-circuits, later roles are not queried once it is true.
            bool haveRight = false;
            if (MODE == "NEW")
            {
                // Without a parentId, a NEW form preloads no rights, leaves the dropdown unlocked
                // and stores no ParentId.
                if (Request.QueryString["parentId"] != null && Request.QueryString["parentId"] != "")
                {
                    string did = Request.QueryString["parentId"];
                    ViewState["ParentId"] = did;
                    foreach (RoleMembers rm in RMList)
                    {
                        //查看当前父目录有没有添加权限
                        haveRight = haveRight || _file.IsHaveRights(EnumRights.授权, rm.Rid, int.Parse(did), true);
                    }
                    if (!haveRight && !IsAdmin)
                    {
                        GridRight.Visible = false;
                    }
                    CommonUI.SetListControlValue(ddl_ParentId, did);
                    ddl_ParentId.Enabled = false;

                    //父目录权限继承
                    foreach (GridViewRow gvr in GridRight.Rows)
                    {
                        // Each row's data key is read as the role id; the parent's stored rights
                        // for that role are shown in a disabled list as the starting point.
                        int rid = Convert.ToInt32(GridRight.DataKeys[gvr.RowIndex].Value);
                        DirRight dirRight = _file.DirRoleRights(int.Parse(did), rid);
                        CheckBoxList cbl = (CheckBoxList)gvr.FindControl("cbl_rights");
                        cbl.Enabled = false;
                        if (dirRight != null)
                        {
                            BoundListControl(dirRight.Rights, cbl);
                        }
                    }
                }
            }
            if (MODE == "EDIT")
            {
                // int.Parse throws when id is missing or not numeric.
                int did = int.Parse(Request.QueryString["id"]);
                FileDir dir = _file.GetDirDetail(did);
                ViewState["ParentId"] = dir.ParentId;
                tb_Id.Text = dir.Id.ToString();
                tb_DirName.Text = dir.DirName;
                tb_Description.Text = dir.Description;
                CommonUI.SetListControlValue(ddl_ParentId, dir.ParentId.ToString());

                foreach (RoleMembers rm in RMList)
                {
                    //查看当前父目录有没有添加权限
                    haveRight = haveRight || _file.IsHaveRights(EnumRights.授权, rm.Rid, did, true);
                }
                if (!haveRight && !IsAdmin)
                {
                    GridRight.Visible = false;
                }

                IList<DirRight> DirRightList = _file.CurrentDirRightInfoList(did);
                // A folder with no rights rows of its own counts as inheriting: its lists are
                // disabled and cb_isExtends stays unticked. Otherwise the box is ticked and the
                // lists stay editable.
                bool inherited = (DirRightList != null && DirRightList.Count != 0) ? false : true;
                foreach (GridViewRow gvr in GridRight.Rows)
                {
                    int rid = Convert.ToInt32(GridRight.DataKeys[gvr.RowIndex].Value);
                    // A null result from DirRoleRights leaves that role's list unticked.
                    DirRight dirRight = _file.DirRoleRights(did, rid);
                    CheckBoxList cbl = (CheckBoxList)gvr.FindControl("cbl_rights");
                    if (inherited)
                    {
                        cbl.Enabled = false;
                    }
                    else
                    {
                        cb_isExtends.Checked = true;
                    }
                    if (dirRight != null)
                    {
                        BoundListControl(dirRight.Rights, cbl);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置listbox值(只针对本程序)
    /// </summary>
    /// <param name="rights"></param>
    /// <param name="lb"></param>
    private void BoundListControl(int rights, ListControl lb)
    {
        // Each EnumRights member is treated as one bit: when rights contains it, that member's
        // integer is passed as the item value with true to CommonUI.SetListControl. For example,
        // with flags 1, 2 and 4, rights 5 marks the items valued 1 and 4 and skips 2. Only true is
        // ever passed here.
        if ((Convert.ToInt32(EnumRights.假删) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.假删).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.审批) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.审批).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.授权) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.授权).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.编辑) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.编辑).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.上传) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.上传).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.锁定) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.锁定).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.下载) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.下载).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.查看) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.查看).ToString(), true);
        }
        if ((Convert.ToInt32(EnumRights.真删) & rights) > 0)
        {
            CommonUI.SetListControl(lb, Convert.ToInt32(EnumRights.真删).ToString(), true);
        }
    }

    private void BindDirList()
    {
        // The root entry with value "0" goes first; each top-level folder follows, and its
        // descendants are added recursively right after it, so the flat list reads depth-first.
        ListItem itemparent = new ListItem("--根目录--", "0");
        ddl_ParentId.Items.Add(itemparent);
        IList<FileDir> list = _file.GetDirList(0);
        string spaceStr = string.Empty;
        foreach (FileDir dir in list)
        {
            ListItem item = new ListItem(dir.DirName, dir.Id.ToString());
            ddl_ParentId.Items.Add(item);
            BindChildDir(dir.Id, item, spaceStr);
        }
    }

    private void BindChildDir(int parentId, ListItem topitem, string strSpace)
    {
        // strSpace is this call's own copy, so each level adds two dashes and siblings share one
        // prefix: children of a top folder get "--", and their children get "----".
        strSpace += "--";
        IList<FileDir> list = _file.GetDirList(parentId);
        foreach (FileDir dir in list)
        {
            ListItem item = new ListItem(strSpace + dir.DirName, dir.Id.ToString());
            ddl_ParentId.Items.Add(item);
            BindChildDir(dir.Id, item, strSpace);
        }
    }

    private void BindGridView()
    {
        // Builds one grid row per group role; later code reads each row's DataKeys value as that
        // role's id.
        IList<LANNOVEX.Model.GroupRoles> GroupRolesList = _rights.GetGroupRolesList();
        GridRight.DataSource = GroupRolesList;
        GridRight.DataBind();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        ArrayList rrList = new ArrayList();
        foreach (GridViewRow gr in GridRight.Rows)
        {
            CheckBoxList cbl = (CheckBoxList)gr.FindControl("cbl_rights");
            int rights = 0;
            string rightsname = "";
            foreach (ListItem li in cbl.Items)
            {
                if (li.Selected)
                {
                    rights = rights + int.Parse(li.Value);
                    rightsname = rightsname + li.Text + ",";
                }
            }
            if (rightsname.Length > 0)
            {
                rightsname = rightsname.Substring(0, rightsname.Length - 1);
            }
            if (rights != 0)
            {
                RoleRight rr = new RoleRight();
                rr.RightName = rightsname;
                rr.Rights = rights;
                rr.Role = gr.Cells[0].Text;
                rr.Rid = Convert.ToInt32(GridRight.DataKeys[gr.RowIndex].Value);
                rrList.Add(rr);
            }
        }
    }
    protected void lbt_Save_Click(object sender, EventArgs e)
    {
        // int.Parse throws if tb_Id is empty or not numeric, and this line is outside both try
        // blocks.
        FileDir dir = new FileDir();
        dir.Id = int.Parse(tb_Id.Text.Trim());
        dir.DirName = tb_DirName.Text;
        // The root entry selects ParentId 0.
        dir.ParentId = int.Parse(ddl_ParentId.SelectedValue);
        dir.Description = tb_Description.Text;
        ArrayList dirRightList = new ArrayList();
        try
        {
            // Rights are gathered only when cb_isExtends is ticked; otherwise dirRightList stays
            // empty.
            if (cb_isExtends.Checked)
            {
                foreach (GridViewRow gr in GridRight.Rows)
                {
                    CheckBoxList cbl = (CheckBoxList)gr.FindControl("cbl_rights");
                    int rights = 0;
                    string rightsname = "";
                    foreach (ListItem li in cbl.Items)
                    {
                        if (li.Selected)
                        {
                            // Item values are single flags, so summing the selected ones builds
                            // the role's mask; for example, 1 and 4 give 5. A row with nothing
                            // selected adds no entry.
                            rights = rights + int.Parse(li.Value);
                            rightsname = rightsname + li.Text + ",";
                        }
                    }
                    if (rightsname.Length > 0)
                    {
                        rightsname = rightsname.Substring(0, rightsname.Length - 1);
                    }
                    if (rights != 0)
                    {
                        DirRight dirRight = new DirRight();
                        dirRight.Rights = rights;
                        dirRight.Rid = Convert.ToInt32(GridRight.DataKeys[gr.RowIndex].Value);
                        dirRightList.Add(dirRight);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // This only alerts; the save below still runs with whatever entries were gathered.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>alert('获取授权信息失败!');</script>");
        }
        try
        {
            if (MODE == "EDIT")
            {
                // In EDIT, UpdateDir receives the folder and the rights list first. When
                // cb_isExtends is unticked, DeleteDirRight then removes the folder's own rights,
                // leaving the state that Page_Load reads as inherited.
                _file.UpdateDir(dir, dirRightList);
                //如果不继承父目录权限就删除之前授权
                if (!cb_isExtends.Checked)
                {
                    _file.DeleteDirRight(dir.Id);
                }
            }
            else if (MODE == "NEW")
            {
                _file.NewDir(dir, dirRightList);

            }
            // The redirect is registered only when no exception was thrown; for any MODE other
            // than NEW or EDIT, nothing is saved but the redirect still runs.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>window.location.href='DirList.aspx';</script>");
        }
        catch (Exception ex)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script language='javascript'>alert('保存数据时出错!');</script>");
        }
    }
    protected void cb_isExtends_CheckedChanged(object sender, EventArgs e)
    {
        //继承权限属性
        foreach (GridViewRow gvr in GridRight.Rows)
        {
            CheckBoxList cbl = (CheckBoxList)gvr.FindControl("cbl_rights");
            // Ticking enables every row. Unticking disables every row and, in EDIT only, reapplies
            // the rights stored for the folder; in NEW the lists are just disabled.
            if (cb_isExtends.Checked)
            {
                cbl.Enabled = true;
            }
            else
            {
                if (MODE == "EDIT")
                {
                    // int.Parse throws when the id query value is missing or not numeric.
                    int did = int.Parse(Request.QueryString["id"]);
                    int rid = Convert.ToInt32(GridRight.DataKeys[gvr.RowIndex].Value);
                    DirRight dirRight = _file.DirRoleRights(did, rid);
                    if (dirRight != null)
                    {
                        BoundListControl(dirRight.Rights, cbl);
                    }
                }
                cbl.Enabled = false;
            }
        }
    }
}
