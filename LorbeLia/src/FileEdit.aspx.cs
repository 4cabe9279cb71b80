/*
 * Edits an existing file record. On first load it fills the directory list, loads the record named
 * by the id query value and keeps a copy in view state. On save it builds a fresh FileInfo from
 * the form and passes it to the file service, optionally replacing the stored file with a new
 * upload. The view-state copy is what lets a save without a new upload keep the previous name,
 * size, extension and URL.
 */
using System;
using System.Collections.Generic;
using LANNOVEX.Component;
using LANNOVEX.Model;
using LANNOVEX.Service.Interface;
using System.Web;
using Castle.MicroKernel.Context;
using Castle.MicroKernel;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class File_FileEdit : PageBase
{
    private IFileService _file;
    public IFileService file { set { _file = value; } }

    /// <summary>
    /// Null when no employee is in session, for example before login or after the session times
    /// out.
    /// </summary>
    public LANNOVEX.Model.Employees EMPLOYEE
    {
        get
        {
            Employees emp = null;
            if (Session["Employee"] != null)
            {
                emp = (Employees)Session["Employee"];
            }
            return emp;
        }
    }

    /// <summary>
    /// Kept in ViewState so it survives to the save postback; this needs FileInfo to be
    /// serializable. It is null until Page_Load loads a record.
    /// </summary>
    public FileInfo FI
    {
        get
        {
            return (FileInfo)this.ViewState["FI"];
        }
        set
        {
            this.ViewState["FI"] = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The list must be filled before SetListControlValue below, which selects the record's
            // directory by value.
            BindDirList();

            if (EMPLOYEE != null)
            {
                // Without a logged-in employee or an id, tb_Id stays empty and FI stays null, so a
                // later save fails at int.Parse of tb_Id.
                if (Request.QueryString["id"] != null && Request.QueryString["id"] != "")
                {
                    int fileId = int.Parse(Request.QueryString["id"]);

                    FileInfo fi = _file.GetFileInfoDetail(fileId);
                    this.tb_Id.Text = fi.Id.ToString();

                    CommonUI.SetListControlValue(this.ddl_DirId, fi.DirId.ToString());

                    this.tb_Description.Text = fi.Description;
                    FI = fi;
                }
            }
        }
    }

    /// <summary>
    /// Adds a root entry with value "0", then each top directory followed by all its descendants,
    /// so the drop-down lists them in tree order.
    /// </summary>
    private void BindDirList()
    {
        ListItem lm = new ListItem("--根目录--", "0");
        ddl_DirId.Items.Add(lm);

        IList<FileDir> listDir = _file.GetDirList(0);
        string space=string.Empty;
        ListItem topitem;
        foreach (FileDir fd in listDir)
        {
            topitem = new ListItem(fd.DirName, fd.Id.ToString());
            ddl_DirId.Items.Add(topitem);
            BindChildDir(fd.Id, topitem, space);
        }
    }


    /// <summary>
    /// Each level adds "--" to the prefix: A &gt; B &gt; C shows as "A", "--B", "----C". Strings
    /// are immutable, so sibling calls share the same prefix.
    /// </summary>
    private void BindChildDir(int ParentId,ListItem topitem,string strSpace)
    {
        strSpace += "--";
        IList<FileDir> listDir = _file.GetDirList(ParentId);
        ListItem topitem1;
        foreach (FileDir fd in listDir)
        {
            topitem1 = new ListItem(strSpace + fd.DirName, fd.Id.ToString());
            ddl_DirId.Items.Add(topitem1);
            BindChildDir(fd.Id, topitem1, strSpace);
        }
    }

    /// <summary>
    /// Runs on the button's Load event to attach the upload progress bar to it before any click is
    /// handled.
    /// </summary>
    protected void lbt_Save_Load(object sender, EventArgs e)
    {
        LinkButton button = sender as LinkButton;

        WebbUpload web = new WebbUpload();
        web.RegisterProgressBar(button);
    }

    protected void lbt_Save_Click(object sender, EventArgs e)
    {
        try
        {
            // Uploaded files are written to an "UploadedFiles" folder beside this page, matching
            // the relative FileUrl stored below.
            string webFilePath = System.IO.Path.Combine(MapPath("."), "UploadedFiles");
            WebbUpload web = new WebbUpload();
            UploadFile upFile = web.GetUploadFile("upfile");

            string upFileName=string.Empty;
            string storedName = string.Empty;
            if (upFile != null)
            {
                // The session is checked only when a file was uploaded, since only that path reads
                // EMPLOYEE for LatestMender.
                if (EMPLOYEE == null)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", @"<script language='javascript'>alert('您没有登陆或操作超时！请重新登陆');window.close();</script>");
                    return;
                }
                // GetFileName drops any client directory part. storedName is then taken again from
                // the path GetUploadPath returns, so FileUrl names the file actually written.
                storedName = System.IO.Path.GetFileName(upFile.FileName);
                upFileName = WebbUpload.GetUploadPath(webFilePath, storedName);
                storedName = System.IO.Path.GetFileName(upFileName);
                upFile.SaveAs(upFileName);
            }

            FileInfo fi = new FileInfo();
            fi.Id=int.Parse(tb_Id.Text.Trim());
            fi.DirId = int.Parse(ddl_DirId.SelectedValue);
            if (upFile != null)
            {
                fi.FileName = System.IO.Path.GetFileName(upFile.ClientFullPathName);
                fi.FileSize = upFile.FileSize / 1024;
                fi.FileExtension = upFile.ExtendName;
                fi.FileUrl = "UploadedFiles\\" + storedName;
                fi.LatestMender = EMPLOYEE.EmpName;
                fi.LatestUpdateDate = DateTime.Now;
            }
            else
            {
                // With no new upload, the file fields come from the view-state copy, and
                // LatestMender and LatestUpdateDate are left unset.
                fi.FileName = FI.FileName;
                fi.FileSize = FI.FileSize;
                fi.FileExtension = FI.FileExtension;
                fi.FileUrl = FI.FileUrl;
            }
            fi.Description = tb_Description.Text;

            _file.UpdateFileInfo(fi);

            Page.ClientScript.RegisterStartupScript(this.GetType(), "", @"<script language='javascript'>window.opener.location.reload();window.close();</script>");
        }
        catch (Exception)
        {
            // Rethrowing with a bare throw keeps the original stack trace; the opener is then
            // neither reloaded nor closed.
            throw;
        }
    }
}
