// Stand-in for ComponentArt.Web.UI's TreeView, written from how the project calls it.
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace ComponentArt.Web.UI
{
    /// <summary>
    /// Renders its nodes as nested lists of links. A node with a ContentCallbackUrl gets a "+"
    /// that fetches that URL and shows the nodes of the XML it answers (the XML GetXml writes).
    /// Nodes are not kept across postbacks.
    /// </summary>
    public class TreeView : WebControl
    {
        private const string ScriptKey = "ComponentArt.Web.UI.TreeView.Script";

        private const string Script =
            "function caTreeToggle(s){var li=s.parentNode,ul=li.getElementsByTagName('ul')[0],u,x;" +
            "if(ul){var o=ul.style.display=='none';ul.style.display=o?'':'none';s.innerHTML=o?'-':'+';return;}" +
            "u=li.getAttribute('data-callback');if(!u||s.loading)return;s.loading=1;" +
            "x=new XMLHttpRequest();x.open('GET',u,true);" +
            "x.onreadystatechange=function(){if(x.readyState!=4)return;s.loading=0;" +
            "var t=x.responseText||'',a=t.indexOf('<TreeView'),b=t.lastIndexOf('</TreeView>');" +
            "if(x.status!=200||a<0||b<a)return;" +
            "var k=caTreeList(new DOMParser().parseFromString(t.substring(a,b+11),'text/xml').documentElement);" +
            "li.removeAttribute('data-callback');" +
            "if(!k.childNodes.length){s.innerHTML='&nbsp;';s.onclick=null;return;}" +
            "li.appendChild(k);s.innerHTML='-';};x.send(null);}\n" +
            "function caTreeList(e){var ul=document.createElement('ul'),i;" +
            "for(i=0;i<e.childNodes.length;i++){if(e.childNodes[i].nodeName=='Node')ul.appendChild(caTreeItem(e.childNodes[i]));}" +
            "return ul;}\n" +
            "function caTreeItem(n){var li=document.createElement('li'),s=document.createElement('span'),a=document.createElement('a')," +
            "k=caTreeList(n),has=k.childNodes.length>0,open=n.getAttribute('Expanded')=='true',cb=n.getAttribute('ContentCallbackUrl'),v,i;" +
            "s.className='ca-toggle';s.style.cursor='pointer';" +
            "if(has||cb){s.innerHTML=has&&open?'-':'+';s.onclick=function(){caTreeToggle(s);};}else{s.innerHTML='&nbsp;';}" +
            "if(cb&&!has)li.setAttribute('data-callback',cb);" +
            "if(v=n.getAttribute('NavigateUrl'))a.setAttribute('href',v);" +
            "if(v=n.getAttribute('Target'))a.setAttribute('target',v);" +
            "if(v=n.getAttribute('ToolTip'))a.setAttribute('title',v);" +
            "if(v=n.getAttribute('ImageUrl')){i=document.createElement('img');i.setAttribute('src',v);i.setAttribute('alt','');a.appendChild(i);}" +
            "a.appendChild(document.createTextNode(n.getAttribute('Text')||''));" +
            "li.appendChild(s);li.appendChild(a);" +
            "if(has){if(!open)k.style.display='none';li.appendChild(k);}" +
            "return li;}\n";

        private List<TreeViewNode> nodes = new List<TreeViewNode>();

        public List<TreeViewNode> Nodes
        {
            get { return nodes; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        /// <summary>
        /// The nodes as XML, the answer of a load-on-demand request:
        /// &lt;TreeView&gt;&lt;Node Text=".." ...&gt;&lt;Node .../&gt;&lt;/Node&gt;&lt;/TreeView&gt;
        /// </summary>
        public string GetXml()
        {
            StringWriter text = new StringWriter();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter xml = XmlWriter.Create(text, settings))
            {
                xml.WriteStartElement("TreeView");
                WriteNodes(xml, nodes);
                xml.WriteFullEndElement();
            }
            return text.ToString();
        }

        private static void WriteNodes(XmlWriter xml, List<TreeViewNode> list)
        {
            foreach (TreeViewNode node in list)
            {
                xml.WriteStartElement("Node");
                WriteAttribute(xml, "ID", node.ID);
                WriteAttribute(xml, "Text", node.Text);
                WriteAttribute(xml, "NavigateUrl", node.NavigateUrl);
                WriteAttribute(xml, "Target", node.Target);
                WriteAttribute(xml, "ToolTip", node.ToolTip);
                WriteAttribute(xml, "ImageUrl", node.ImageUrl);
                WriteAttribute(xml, "ContentCallbackUrl", node.ContentCallbackUrl);
                if (node.Expanded)
                {
                    xml.WriteAttributeString("Expanded", "true");
                }
                WriteNodes(xml, node.Nodes);
                xml.WriteEndElement();
            }
        }

        private static void WriteAttribute(XmlWriter xml, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                xml.WriteAttributeString(name, value);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Context != null && Context.Items[ScriptKey] == null)
            {
                Context.Items[ScriptKey] = true;
                writer.Write("<script type=\"text/javascript\">\n" + Script + "</script>");
            }
            RenderNodes(writer, nodes, true);
        }

        private static void RenderNodes(HtmlTextWriter writer, List<TreeViewNode> list, bool shown)
        {
            if (!shown)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (TreeViewNode node in list)
            {
                bool hasChildren = node.Nodes.Count > 0;
                bool onDemand = !hasChildren && !string.IsNullOrEmpty(node.ContentCallbackUrl);
                if (onDemand)
                {
                    writer.AddAttribute("data-callback", node.ContentCallbackUrl);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Li);

                writer.AddAttribute(HtmlTextWriterAttribute.Class, "ca-toggle");
                if (hasChildren || onDemand)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "caTreeToggle(this)");
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.Write(hasChildren && node.Expanded ? "-" : (hasChildren || onDemand ? "+" : "&nbsp;"));
                writer.RenderEndTag();

                if (!string.IsNullOrEmpty(node.NavigateUrl))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, node.NavigateUrl);
                }
                if (!string.IsNullOrEmpty(node.Target))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, node.Target);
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
                writer.WriteEncodedText(node.Text ?? "");
                writer.RenderEndTag();

                if (hasChildren)
                {
                    RenderNodes(writer, node.Nodes, node.Expanded);
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
