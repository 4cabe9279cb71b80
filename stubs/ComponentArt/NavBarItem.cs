// Stand-in for ComponentArt.Web.UI's NavBarItem, written from how the project calls it.
using System.Web.UI;

namespace ComponentArt.Web.UI
{
    /// <summary>
    /// One item of a NavBar: a header (Text) that opens and closes the item, and a body made of
    /// whatever markup is declared inside the item (links, user controls, nested items).
    /// </summary>
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class NavBarItem : Control
    {
        public string Text
        {
            get { return (string)ViewState["Text"]; }
            set { ViewState["Text"] = value; }
        }

        public bool Expanded
        {
            get
            {
                object value = ViewState["Expanded"];
                return value != null && (bool)value;
            }
            set { ViewState["Expanded"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (ID != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ca-navitem");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ca-navhead");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "caNavToggle(this)");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.WriteEncodedText(Text ?? "");
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "ca-navbody");
            if (!Expanded)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderChildren(writer);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }
    }
}
