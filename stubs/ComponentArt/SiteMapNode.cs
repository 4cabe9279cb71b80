// Stand-in for ComponentArt.Web.UI's SiteMapNode, written from how the project calls it.
using System.Collections.Generic;

namespace ComponentArt.Web.UI
{
    /// <summary>One entry of a SiteMap. Text is rendered as given (it may hold markup).</summary>
    public class SiteMapNode
    {
        private string text;
        private string id;
        private string imageUrl;
        private string toolTip;
        private string cssClass;
        private string navigateUrl;
        private List<SiteMapNode> nodes = new List<SiteMapNode>();

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string ImageUrl
        {
            get { return imageUrl; }
            set { imageUrl = value; }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }

        public string CssClass
        {
            get { return cssClass; }
            set { cssClass = value; }
        }

        public string NavigateUrl
        {
            get { return navigateUrl; }
            set { navigateUrl = value; }
        }

        public List<SiteMapNode> Nodes
        {
            get { return nodes; }
        }
    }
}
