using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class File_FileList
{
    protected HtmlForm form1;
    protected Label lb_DirName;
    protected Label lb_Description;
    protected GridView GridFile;
    protected LinkButton lb_del_dir;
}
