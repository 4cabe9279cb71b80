using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class File_SetFileRight
{
    protected HtmlForm form1;
    protected Label lb_FileName;
    protected Label lb_Creator;
    protected Label lb_CreateDate;
    protected Label lb_LastMender;
    protected Label lb_LastUpdateDate;
    protected GridView GridRight;
    protected CheckBox cb_isExtends;
    protected LinkButton lbt_Save;
}
