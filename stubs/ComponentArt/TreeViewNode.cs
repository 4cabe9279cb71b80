// Stand-in for ComponentArt.Web.UI's TreeViewNode, written from how the project calls it.
using System.Collections.Generic;

namespace ComponentArt.Web.UI
{
    /// <summary>One node of a TreeView: a link with optional child nodes.</summary>
    public class TreeViewNode
    {
        private string text;
        private string id;
        private string target;
        private bool expanded;
        private string navigateUrl;
        private string toolTip;
        private string imageUrl;
        private string contentCallbackUrl;
        private List<TreeViewNode> nodes = new List<TreeViewNode>();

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

        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; }
        }

        public string NavigateUrl
        {
            get { return navigateUrl; }
            set { navigateUrl = value; }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }

        public string ImageUrl
        {
            get { return imageUrl; }
            set { imageUrl = value; }
        }

        /// <summary>URL (relative to the page) answering with the XML of this node's children.</summary>
        public string ContentCallbackUrl
        {
            get { return contentCallbackUrl; }
            set { contentCallbackUrl = value; }
        }

        public List<TreeViewNode> Nodes
        {
            get { return nodes; }
        }
    }
}
