/*
 * Adds new file records. On first load, for a logged-in employee, it fills the directory list and
 * preselects the directory given by dirid. On save it stores every uploaded file under
 * UploadedFiles and creates one record per file, each with the chosen directory and the same
 * description. Without a session, both load and save show an alert and close the window.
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

public partial class File_NewFile : PageBase
{
    private IFileService _file;
    public IFileService file { set { _file = value; } }

    /// <summary>
    /// Null when the session has no employee; both handlers test it before using it.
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
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            if (EMPLOYEE != null)
            {
                BindDirList();

                //判断是否从哪个目录添加来的
                if (Request.QueryString["dirid"] != null && Request.QueryString["dirid"] != "")
                {
                    // A non-numeric dirid makes int.Parse throw FormatException.
                    int dirid = int.Parse(Request.QueryString["dirid"]);

                    CommonUI.SetListControlValue(this.ddl_DirId, dirid.ToString());
                }
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", @"<script language='javascript'>alert('您没有登陆或操作超时！请重新登陆');window.close();</script>");
            }
        }
    }

    /// <summary>
    /// Same listing as the edit page: root "0", then directories depth first with "--" added per
    /// level.
    /// </summary>
    private void BindDirList()
    {
        ListItem lm = new ListItem("--根目录--","0");
        ddl_DirId.Items.Add(lm);

        IList<FileDir> listDir = _file.GetDirList(0);
        string space = string.Empty;
        ListItem topitem;
        foreach (FileDir fd in listDir)
        {
            topitem = new ListItem(fd.DirName, fd.Id.ToString());
            ddl_DirId.Items.Add(topitem);
            BindChildDir(fd.Id, topitem,space);
        }
    }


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

    protected void lbt_Save_Load(object sender, EventArgs e)
    {
        LinkButton button = sender as LinkButton;

        WebbUpload web = new WebbUpload();
        web.RegisterProgressBar(button);
    }

    /// <summary>
    /// Checked before anything is saved, so an expired session writes no files and no records.
    /// </summary>
    protected void lbt_Save_Click(object sender, EventArgs e)
    {
        if (EMPLOYEE == null)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "", @"<script language='javascript'>alert('您没有登陆或操作超时！请重新登陆');window.close();</script>");
            return;
        }
        try
        {
            string webFilePath = System.IO.Path.Combine(MapPath("."), "UploadedFiles");
            WebbUpload web = new WebbUpload();
            // Returns every upload input named "upfile", so several files can be added in one
            // save.
            UploadFileCollection upFilelist = web.GetUploadFileList("upfile");

            string upFileName = string.Empty;

            int did = int.Parse(ddl_DirId.SelectedValue);

            foreach (UploadFile upFile in upFilelist)
            {
                // Inputs left empty are skipped and produce no record.
                if (upFile.FileName != null && upFile.FileName != string.Empty)
                {
                    // The stored name is re-read from GetUploadPath's result so FileUrl matches
                    // the file on disk.
                    string storedName = System.IO.Path.GetFileName(upFile.FileName);
                    upFileName = WebbUpload.GetUploadPath(webFilePath, storedName);
                    storedName = System.IO.Path.GetFileName(upFileName);
                    upFile.SaveAs(upFileName);
                    FileInfo fi = new FileInfo();
                    fi.DirId = did;
                    fi.FileName = System.IO.Path.GetFileName(upFile.ClientFullPathName);
                    fi.FileExtension = upFile.ExtendName;
                    fi.FileSize = upFile.FileSize / 1024;
                    fi.FileUrl = "UploadedFiles\\" + storedName;
                    fi.CreateDate = DateTime.Now;
                    fi.Creator = EMPLOYEE.EmpName;
                    fi.CreatorId = EMPLOYEE.Id;
                    fi.Description = this.tb_Description.Text;
                    // Files are saved and recorded one at a time. If a later one throws, earlier
                    // files and their records remain.
                    _file.NewFileInfo(fi);
                }
            }

            Page.ClientScript.RegisterStartupScript(this.GetType(), "", @"<script language='javascript'>window.opener.location.reload();window.close();</script>");
        }
        catch (Exception)
        {
            throw;
        }
    }
}
