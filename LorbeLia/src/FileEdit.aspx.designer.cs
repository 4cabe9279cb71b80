using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class File_FileEdit
{
    protected HtmlForm form1;
    protected TextBox tb_Id;
    protected DropDownList ddl_DirId;
    protected TextBox tb_Description;
    protected LinkButton lbt_Save;
}
