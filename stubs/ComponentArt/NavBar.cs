// Stand-in for ComponentArt.Web.UI's NavBar, written from how the project calls it.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    /// <summary>
    /// A bar of NavBarItem, declared in markup inside &lt;Items&gt;. Each item opens and closes
    /// when its header is clicked; an item with Visible = false is not rendered.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class NavBar : WebControl
    {
        private const string ScriptKey = "ComponentArt.Web.UI.NavBar.Script";

        private const string Script =
            "function caNavToggle(h){var b=h.nextSibling;while(b&&b.nodeType!=1)b=b.nextSibling;" +
            "if(b)b.style.display=b.style.display=='none'?'':'none';}\n";

        /// <summary>The items declared in markup (the item controls are the NavBar's children).</summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ControlCollection Items
        {
            get { return Controls; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        /// <summary>The item whose ID is id, at any depth; null when there is none.</summary>
        public NavBarItem FindItemById(string id)
        {
            return FindItem(this, id);
        }

        private static NavBarItem FindItem(Control parent, string id)
        {
            foreach (Control child in parent.Controls)
            {
                NavBarItem item = child as NavBarItem;
                if (item != null && item.ID == id)
                {
                    return item;
                }
                NavBarItem found = FindItem(child, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Context != null && Context.Items[ScriptKey] == null)
            {
                Context.Items[ScriptKey] = true;
                writer.Write("<script type=\"text/javascript\">\n" + Script + "</script>");
            }
            RenderChildren(writer);
        }
    }
}
