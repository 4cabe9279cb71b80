using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;

public partial class Modules_List_DepartmentList
{
    protected LinkButton lb_del;
    protected HiddenField hid_pid;
    protected UltraWebGrid GridDepartment;
}
