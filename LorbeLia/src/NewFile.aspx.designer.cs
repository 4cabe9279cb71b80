using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class File_NewFile
{
    protected HtmlForm form1;
    protected DropDownList ddl_DirId;
    protected TextBox tb_Description;
    protected LinkButton lbt_Save;
}
