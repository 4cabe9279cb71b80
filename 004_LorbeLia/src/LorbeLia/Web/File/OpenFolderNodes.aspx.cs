using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANNOVEX.Service.Interface;
using LANNOVEX.Component;
using LANNOVEX.Service;
using LANNOVEX.Model;
using ComponentArt.Web.UI;

namespace LorbeLia.Web.File
{
    public partial class OpenFolderNodes : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
