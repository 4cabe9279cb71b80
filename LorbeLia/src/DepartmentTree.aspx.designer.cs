using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebNavigator;

public partial class DepartmentTree
{
    protected HtmlForm form1;
    protected UltraWebTree tv_Company;
    protected Button btn_Ok;
}
