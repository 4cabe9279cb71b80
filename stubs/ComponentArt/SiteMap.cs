// Stand-in for ComponentArt.Web.UI's SiteMap, written from how the project calls it.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    /// <summary>Renders its nodes as nested lists of links.</summary>
    public class SiteMap : WebControl
    {
        private List<SiteMapNode> nodes = new List<SiteMapNode>();

        public List<SiteMapNode> Nodes
        {
            get { return nodes; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderNodes(writer, nodes);
        }

        private static void RenderNodes(HtmlTextWriter writer, List<SiteMapNode> list)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (SiteMapNode node in list)
            {
                if (!string.IsNullOrEmpty(node.CssClass))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, node.CssClass);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                if (!string.IsNullOrEmpty(node.NavigateUrl))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, node.NavigateUrl);
                }
                if (!string.IsNullOrEmpty(node.ToolTip))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, node.ToolTip);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                if (!string.IsNullOrEmpty(node.ImageUrl))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, node.ImageUrl);
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();
                }
                writer.Write(node.Text);
                writer.RenderEndTag();
                if (node.Nodes.Count > 0)
                {
                    RenderNodes(writer, node.Nodes);
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
