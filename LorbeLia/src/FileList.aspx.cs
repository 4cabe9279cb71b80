/*
 * Shows the contents of one file directory, chosen by the did query value, in a GridView, and
 * builds each row's link, icon and action buttons from the signed-in employee's rights. Every
 * rights test follows one pattern: an admin passes outright, and anyone else passes if any of
 * their roles from GetEmployeeRoles is granted the right by IsHaveRights. BindGrid stores the real
 * entry count in view state before binding, and both the row loop and RowCreated read COUNT to
 * tell a placeholder row from real data. A directory can be deleted only when it has no
 * subdirectories and no entries.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Service.Interface;
using LANNOVEX.Service.Implement;
using Castle.Windsor;
using LANNOVEX.Component;
using LANNOVEX.Model;
using System.Drawing;
using System.Collections.Generic;

public partial class File_FileList : PageBase
{
    private IFileService _file;
    private IOrganizationService _org;
    /// <summary>
    /// Setter-only properties are the only way this class assigns _file and _org, so both must be
    /// set before any rights check or bind runs.
    /// </summary>
    public IFileService file
    {
        set { _file = value; }
    }
    public IOrganizationService org
    {
        set { _org = value; }
    }


    public bool IsAdmin
    {
        get 
        {
            // Admin status depends only on the session Employee's IsAdmin string being "y"; if no
            // employee is in the session, the user is not an admin.
            bool flag = false;
            if (Session["Employee"] != null)
            {
                Employees emp = (Employees)Session["Employee"];
                if (emp.IsAdmin == "y")
                {
                    flag = true;
                }
            }
            return flag;
        }
    }

    public bool IsCanNewDir
    {
        get
        {
            if (IsAdmin)
            { 
                return true;
            }
            else
            {
                // ORs the NEW_DIR right over all the employee's roles against DirId (the true
                // argument marks a directory target). An employee with no roles gets false, and
                // once one role passes, || skips the remaining IsHaveRights calls.
                IList<RoleMembers> _myList = _org.GetEmployeeRoles(EmpId);
                bool tempright = false;
                foreach (RoleMembers f in _myList)
                {
                    tempright = tempright || _file.IsHaveRights(EnumRights.NEW_DIR
                        , f.Rid, DirId, true);
                }
                return tempright;
            }
        }
    }

    public bool IsCanEditDir
    {
        get
        {
            // Same role test as IsCanNewDir, for EDIT_DIR.
            if (IsAdmin)
            {
                return true;
            }
            else
            {
                IList<RoleMembers> _myList = _org.GetEmployeeRoles(EmpId);
                bool tempright = false;
                foreach (RoleMembers f in _myList)
                {
                    tempright = tempright || _file.IsHaveRights(EnumRights.EDIT_DIR
                        , f.Rid, DirId, true);
                }
                return tempright;
            }
        }
    }

    public bool IsCanDeleteDir
    {
        get
        {
            // Same role test as IsCanNewDir, for DELETE_DIR.
            if (IsAdmin)
            {
                return true;
            }
            else
            {
                IList<RoleMembers> _myList = _org.GetEmployeeRoles(EmpId);
                bool tempright = false;
                foreach (RoleMembers f in _myList)
                {
                    tempright = tempright || _file.IsHaveRights(EnumRights.DELETE_DIR
                        , f.Rid, DirId, true);
                }
                return tempright;
            }
        }
    }

    public int EmpId
    {
        get 
        {
            // The employee id is 0 when nobody is in the session.
            int empId = 0;
            if (Session["Employee"] != null)
            {
                empId = ((Employees)Session["Employee"]).Id;
            }
            return empId;
        }
    }

    public int DirId
    {
        get 
        {
            // A missing or empty did gives 0; a non-numeric value makes int.Parse throw.
            if (Request.QueryString["did"] != null && Request.QueryString["did"] != "")
            {
                return int.Parse(Request.QueryString["did"]);
            }

            return 0;
        }
    }

    public int ParentDirId
    {
        get
        {
            // Fetches the directory from the service again on every read.
            FileDir f = _file.GetDirDetail(DirId);
            return f.ParentId;
        }
    }

    public bool IsCanNewFile
    {
        get
        {
            // Same role test as IsCanNewDir, for NEW_FILE on the current directory.
            if (IsAdmin)
            {
                return true;
            }
            else
            {
                IList<RoleMembers> _myList = _org.GetEmployeeRoles(EmpId);
                bool tempright = false;
                foreach (RoleMembers f in _myList)
                {
                    tempright = tempright || _file.IsHaveRights(EnumRights.NEW_FILE
                        , f.Rid, DirId, true);
                }
                return tempright;
            }
        }
    }

    /// <summary>
    /// The real number of entries, written by BindGrid under the same view state key. A value of 0,
    /// or no entry at all, means the grid holds only the placeholder row.
    /// </summary>
    public int COUNT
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

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Only the first request with a non-empty did fills the header labels and binds the
            // grid; postbacks rely on view state.
            if (Request.QueryString["did"] != null && Request.QueryString["did"] != "")
            {
                int did = int.Parse(Request.QueryString["did"]);
                FileDir fd = _file.GetDirDetail(did);
                lb_DirName.Text = HttpUtility.HtmlEncode(fd.DirName);
                lb_Description.Text = HttpUtility.HtmlEncode(fd.Description);
                BindGrid(); 
            }
        }

        // Re-attached on every request; cancelling the confirm returns false and stops the
        // postback.
        lb_del_dir.Attributes.Add("onclick", "return confirm('确定删除吗？如果该目录下还存在文件或子目录，则不能删除！');");
    }

    public void BindGrid()
    {
        IList<LANNOVEX.Model.FileInfo> filelist = _file.GetFileAndDirListByDirId(DirId);
        // Recorded before the placeholder is added, so COUNT reflects only real entries. For
        // example, an empty directory stores 0, and the grid gets one blank FileInfo so it still
        // renders a row.
        ViewState["COUNT"] = filelist.Count;
        if (filelist.Count == 0)
        {
            filelist.Add(new LANNOVEX.Model.FileInfo());
        }
        
        GridFile.DataSource = filelist;
        GridFile.DataBind();

        // Walks the rows after DataBind, because each row's keys are read from DataKeys by row
        // index.
        foreach (GridViewRow gvr in GridFile.Rows)
        {
            HtmlAnchor hf_link = (HtmlAnchor)gvr.FindControl("hf_link");
            Literal ltName = (Literal)gvr.FindControl("ltName");
            HtmlImage image = (HtmlImage)gvr.FindControl("image");

            // With COUNT at 0, the only row is the placeholder, so its icon is hidden.
            if (COUNT != 0)
            {
                if (GridFile.DataKeys[gvr.RowIndex].Values["Id"] != null)
                {
                    int fileinfo_Id = Convert.ToInt32(GridFile.DataKeys[gvr.RowIndex].Values["Id"]);
                    int Empl_Id = Convert.ToInt32(GridFile.DataKeys[gvr.RowIndex].Values["CreatorId"]);
                    string FileUrl = GridFile.DataKeys[gvr.RowIndex].Values["FileUrl"] != null ? GridFile.DataKeys[gvr.RowIndex].Values["FileUrl"].ToString() : "";
                    string Type = GridFile.DataKeys[gvr.RowIndex].Values["Type"] != null ? GridFile.DataKeys[gvr.RowIndex].Values["Type"].ToString() : "";
                    string FileName = GridFile.DataKeys[gvr.RowIndex].Values["FileName"] != null ? GridFile.DataKeys[gvr.RowIndex].Values["FileName"].ToString() : "";
                    string FileExtension = GridFile.DataKeys[gvr.RowIndex].Values["FileExtension"] != null ? GridFile.DataKeys[gvr.RowIndex].Values["FileExtension"].ToString() : "";

                    if (ltName != null)
                    {
                        // File names are HTML-encoded before going into the literal.
                        ltName.Text = HttpUtility.HtmlEncode(FileName);
                    }

                    if (hf_link != null)
                    {
                        if (Type == "file")
                        {
                            IList<RoleMembers> _myList = _org.GetEmployeeRoles(EmpId);
                            bool tempright = false;
                            foreach (RoleMembers f in _myList)
                            {
                                tempright = tempright || _file.IsHaveRights(EnumRights.VIEW_FILE
                                    , f.Rid, fileinfo_Id, false);
                            }
                            // A file link is set only when a role grants VIEW_FILE, the user
                            // created the file, or the user is an admin. Otherwise cell 1 is
                            // disabled, the row turns black and no HRef is assigned.
                            if (!tempright && EmpId != Empl_Id && !IsAdmin)
                            {
                                gvr.Cells[1].Enabled = false;
                                gvr.ForeColor = System.Drawing.Color.Black;
                            }
                            else
                            {
                                hf_link.HRef = FileUrl;
                                hf_link.Target = "_blank";
                            }
                        }
                        else
                        {
                            // Non-file entries, such as subdirectories, open in the same frame
                            // instead of a new window.
                            hf_link.HRef = FileUrl;  
                            hf_link.Target = "_self";
                        }
                    }

                    if (Type == "file")
                    {
                        // Keeps the text after the first dot, so ".doc" becomes "doc"; with no
                        // dot, IndexOf returns -1 and the whole string is kept. The switch is
                        // case-sensitive, so "DOC" falls through to the default icon.
                        FileExtension = FileExtension.Substring(FileExtension.IndexOf('.') + 1);
                        switch (FileExtension)
                        {
                            case "doc": image.Src = "../@images/doc.gif"; break;
                            case "xls": image.Src = "../@images/xls.gif"; break;
                            case "rar": image.Src = "../@images/rar.gif"; break;
                            case "gif": image.Src = "../@images/gif.gif"; break;
                            case "jpg": image.Src = "../@images/jpg.gif"; break;
                            case "bmp": image.Src = "../@images/bmp.gif"; break;
                            default: image.Src = "../@images/file.gif"; break;
                        }
                    }
                    else
                    {
                        image.Src = "../@images/folder.gif";
                    }
                }
            }
            else
            {
                image.Visible = false;
            }
        }
    }

    protected void GridFile_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        int fileinfo_Id = Convert.ToInt32(GridFile.DataKeys[e.RowIndex].Values["Id"]);
        try
        {
            // Rebinding afterwards refreshes COUNT and the rows; any exception from the delete or
            // the rebind shows a generic alert instead of propagating.
            _file.DeleteFileInfo(fileinfo_Id); //删除文件或文件目录
            BindGrid();
        }
        catch (Exception ex)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>alert('删除文件时出错！');</script>");
        }
    }

    protected void GridFile_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // RowCreated runs both while binding and when rows are rebuilt from view state on
        // postback, so the dynamic buttons exist on every request and the Delete command can reach
        // RowDeleting. The COUNT test keeps the placeholder row bare.
        if (e.Row.RowType == DataControlRowType.DataRow && COUNT!=0)
        {
            //Mono's GridView adds a row's DataKey only after RowCreated while binding; the row's DataItem is set by then
            LANNOVEX.Model.FileInfo item = e.Row.DataItem as LANNOVEX.Model.FileInfo;
            int fileinfo_Id = item != null ? item.Id : Convert.ToInt32(GridFile.DataKeys[e.Row.RowIndex].Values["Id"]);
            int Empl_Id = item != null ? item.CreatorId : Convert.ToInt32(GridFile.DataKeys[e.Row.RowIndex].Values["CreatorId"]);           
            // A null Type becomes empty, so only rows typed "file" get buttons.
            string Type = item != null ? (item.Type ?? "") : (GridFile.DataKeys[e.Row.RowIndex].Values["Type"] != null ? GridFile.DataKeys[e.Row.RowIndex].Values["Type"].ToString() : "");

            if (Type == "file")
            {
                IList<RoleMembers> _myList = _org.GetEmployeeRoles(EmpId);
                bool canEdit = false;
                bool canDelete = false;
                bool canSetRights = false;
                foreach (RoleMembers f in _myList)
                {
                    canEdit = canEdit || _file.IsHaveRights(EnumRights.EDIT_FILE
                        , f.Rid, fileinfo_Id, false);

                    canDelete = canDelete || _file.IsHaveRights(EnumRights.DELETE_FILE
                        , f.Rid, fileinfo_Id, false);

                    // FILE_RIGHTS is tested against the current directory, not the file.
                    canSetRights = canSetRights || _file.IsHaveRights(EnumRights.FILE_RIGHTS
                        , f.Rid, DirId, true);
                }

                // The edit button is shown to holders of EDIT_FILE, admins and the file's creator;
                // it opens FileEdit.aspx for this file in a popup through client script.
                if (canEdit || IsAdmin || EmpId == Empl_Id)
                {
                    LinkButton btn = new LinkButton();
                    string s = "openwinsimp('FileEdit.aspx?id=" + fileinfo_Id + "',600,480)";
                    btn.ID = "ib_update";
                    btn.Text = " 修改 ";
                    btn.Attributes.Add("onclick", s);
                    // Buttons are appended to the last cell in this order: edit, separator,
                    // delete, separator, rights.
                    e.Row.Cells[e.Row.Cells.Count - 1].Controls.Add(btn);
                }

                if (canDelete || IsAdmin || EmpId == Empl_Id)
                {
                    // A separator is added only when an edit button comes before delete.
                    if (canEdit || IsAdmin || EmpId == Empl_Id)
                    {
                        Label ljg = new Label();
                        ljg.Text = "|";
                        ljg.ForeColor = System.Drawing.Color.Red;
                        ljg.ID = "lb";
                        e.Row.Cells[e.Row.Cells.Count - 1].Controls.Add(ljg);
                    }

                    LinkButton btn1 = new LinkButton();
                    // CommandName "Delete" makes the GridView raise RowDeleting for this row.
                    btn1.CommandName = "Delete";
                    btn1.ID = "lbDelete";
                    btn1.Text = " 删除 ";
                    btn1.Attributes.Add("onclick", "return confirm('确定删除吗？');");
                    e.Row.Cells[e.Row.Cells.Count - 1].Controls.Add(btn1);
                }

                if (IsAdmin || canSetRights)
                {
                    // This condition holds exactly when an edit or delete button was added above,
                    // so the separator appears only between buttons.
                    if (canEdit || IsAdmin || EmpId == Empl_Id || canDelete)
                    {
                        Label ljg = new Label();
                        ljg.Text = "|";
                        ljg.ForeColor = System.Drawing.Color.Red;
                        ljg.ID = "lb1";
                        e.Row.Cells[e.Row.Cells.Count - 1].Controls.Add(ljg);
                    }

                    LinkButton btn2 = new LinkButton();
                    string s = "openwinsimpscroll('SetFileRight.aspx?id=" + fileinfo_Id + "',500,550)";
                    btn2.ID = "lbRight";
                    btn2.Text = " 授权 ";
                    btn2.Attributes.Add("onclick", s);
                    e.Row.Cells[e.Row.Cells.Count - 1].Controls.Add(btn2);
                }
            }
        }
    }

    protected void lb_del_dir_Click(object sender, EventArgs e)
    {
        bool isEmpty = true;
        // The directory counts as non-empty if GetDirList returns any subdirectory or
        // GetFileAndDirListByDirId returns any entry.
        IList<LANNOVEX.Model.FileDir> filedirector = _file.GetDirList(DirId);
        if (filedirector.Count > 0)
        {
            isEmpty = false;
        }
        IList<LANNOVEX.Model.FileInfo> filelist = _file.GetFileAndDirListByDirId(DirId);
        if (filelist.Count > 0)
        {
            isEmpty = false;
        }
        if (!isEmpty)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), "", "<script language='javascript'>alert('该目录下还存在文件或子目录，不能删除！')</script>");
        }
        else
        {
            _file.DeleteDir(DirId);
            // After the delete, Response.Redirect sends the browser to DirList.aspx and ends this
            // response.
            Response.Redirect("DirList.aspx");
        }
    }
}
