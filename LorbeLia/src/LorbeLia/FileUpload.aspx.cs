/*
 * Handles multi-file uploads through WebbUpload into an UploadedFiles folder beside the page,
 * listing a link for each saved file. The button's Load event registers it with WebbUpload's
 * progress bar. The click reads every file posted under the field "upfile" and saves each one
 * unless it lacks a usable name, is flagged by WebbUpload.IsServerExecutable, or resolves outside
 * the folder.
 */
namespace LorbeLia
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using LANNOVEX.Component;
    public partial class _Default : System.Web.UI.Page 
    {
        protected HtmlForm form2;
        protected Button btnUpLoad;
        protected Label Label1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnUpLoad_Load(object sender, EventArgs e)
        {
            Button btnUpload = (sender as Button);
            WebbUpload upload = new WebbUpload();
            upload.RegisterProgressBar (btnUpload);
            
        }
        protected void btnUpLoad_Click(object sender, EventArgs e)
        {

            string path = System.IO.Path.Combine(MapPath("."), "UploadedFiles");
            WebbUpload upload = new WebbUpload();
            UploadFileCollection files = upload.GetUploadFileList("upfile");

            string savepath = string.Empty;
            Label1.Text = "Uploaded file:<br/>";
            foreach (UploadFile file in files)
            {
                if (file.FileName == null || file.FileName == string.Empty)
                {
                    continue;
                }
                // GetFileName drops any client-side directory part, so only the bare name reaches
                // the save path.
                string fileName = System.IO.Path.GetFileName(file.FileName);
                if (fileName == null || fileName == string.Empty)
                {
                    continue;
                }
                // GetFullPath resolves any ".." segments, so the containment check below compares
                // real locations.
                savepath = System.IO.Path.GetFullPath(WebbUpload.GetFreePath(path, fileName));
                // The trailing separator stops a sibling folder from passing the prefix test. With
                // base "C:\site\UploadedFiles\", the path "C:\site\UploadedFilesOld\a.txt" does
                // not match.
                string basePath = System.IO.Path.GetFullPath(path).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                if (WebbUpload.IsServerExecutable(fileName) || !savepath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                file.SaveAs(savepath);
                // The link points to the name actually saved, which can differ from the client's
                // file name shown as its text.
                Label1.Text += "<a target='_blank' href='UploadedFiles\\" + System.IO.Path.GetFileName(savepath) + "'>" + "UploadedFiles\\" + System.IO.Path.GetFileName(file.ClientFullPathName) + "</a><p>";

            
            }

        }

    }
   
}
