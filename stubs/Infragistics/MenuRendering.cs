// Stands in for the vendor's menu renderers, XML reading and style presets
// (Infragistics.WebUI.UltraWebNavigator): NavRendererBase, RenderDhtmlMenu,
// RenderDownLevelMenu, XmlRead and PresetMethods. The renderers write the items as nested
// lists and no script; the XML reader takes any element with a Text attribute as an item.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Web.UI;
	using System.Xml;
	using System.Xml.Xsl;

	/// <summary>
	/// Writes a menu's items as nested &lt;ul&gt;/&lt;li&gt; lists, each item a link when it
	/// has a target URL.
	/// </summary>
	public abstract class NavRendererBase
	{
		private RenderProps renderProps;

		protected NavRendererBase(RenderProps renderProps)
		{
			this.renderProps = renderProps;
		}

		public string RenderGeneralJavaScript()
		{
			return string.Empty;
		}

		public string RenderStyleClasses()
		{
			return string.Empty;
		}

		public string RenderSpecificJavaScript()
		{
			return string.Empty;
		}

		public void Render(HtmlTextWriter output)
		{
			if (!this.renderProps.Visible)
			{
				return;
			}
			output.AddAttribute(HtmlTextWriterAttribute.Id, this.renderProps.Name);
			if (!string.IsNullOrEmpty(this.renderProps.CssClass))
			{
				output.AddAttribute(HtmlTextWriterAttribute.Class, this.renderProps.CssClass);
			}
			this.RenderItems(output, this.renderProps.Items);
		}

		private void RenderItems(HtmlTextWriter output, Items items)
		{
			output.RenderBeginTag(HtmlTextWriterTag.Ul);
			foreach (Item item in items)
			{
				output.RenderBeginTag(HtmlTextWriterTag.Li);
				if (!string.IsNullOrEmpty(item.TargetUrl))
				{
					output.AddAttribute(HtmlTextWriterAttribute.Href, item.TargetUrl);
					string frame = string.IsNullOrEmpty(item.TargetFrame) ? this.renderProps.TargetFrame : item.TargetFrame;
					if (!string.IsNullOrEmpty(frame))
					{
						output.AddAttribute(HtmlTextWriterAttribute.Target, frame);
					}
					output.RenderBeginTag(HtmlTextWriterTag.A);
					output.WriteEncodedText(item.Text);
					output.RenderEndTag();
				}
				else
				{
					output.WriteEncodedText(item.Text);
				}
				if (item.Items.Count > 0)
				{
					this.RenderItems(output, item.Items);
				}
				output.RenderEndTag();
			}
			output.RenderEndTag();
		}
	}

	/// <summary>
	/// The renderer for up-level browsers.
	/// </summary>
	public class RenderDhtmlMenu : NavRendererBase
	{
		public RenderDhtmlMenu(RenderProps renderProps) : base(renderProps)
		{
		}
	}

	/// <summary>
	/// The renderer for down-level browsers.
	/// </summary>
	public class RenderDownLevelMenu : NavRendererBase
	{
		public RenderDownLevelMenu(RenderProps renderProps) : base(renderProps)
		{
		}
	}

	/// <summary>
	/// Reads menu items from XML: every element with a Text attribute (and optionally TargetUrl,
	/// TargetFrame, Tag) is an item, its such child elements are its children. Styles are not
	/// read.
	/// </summary>
	public class XmlRead
	{
		/// <summary>
		/// Reads the items (when readData) into renderProps.Items and returns how many were read.
		/// </summary>
		public int ReadXmlDoc(bool readData, bool readStyles, XmlDocument document, ProjectProps projectProps, RenderProps renderProps)
		{
			if (!readData || document.DocumentElement == null)
			{
				return 0;
			}
			renderProps.Items.Clear();
			return this.ReadItems(document.DocumentElement, renderProps.Items);
		}

		/// <summary>
		/// Transforms the XML file dataUrl with the XSL file xslFile and reads the items of the
		/// result.
		/// </summary>
		public void TransformXmlDocIn(string xslFile, string dataUrl, ProjectProps projectProps, RenderProps renderProps)
		{
			XslCompiledTransform transform = new XslCompiledTransform();
			transform.Load(xslFile);
			XmlDocument result = new XmlDocument();
			using (XmlWriter writer = result.CreateNavigator().AppendChild())
			{
				transform.Transform(dataUrl, writer);
			}
			this.ReadXmlDoc(true, false, result, projectProps, renderProps);
		}

		private int ReadItems(XmlElement parent, Items items)
		{
			int count = 0;
			foreach (XmlNode child in parent.ChildNodes)
			{
				XmlElement element = child as XmlElement;
				if (element == null)
				{
					continue;
				}
				if (!element.HasAttribute("Text"))
				{
					count += this.ReadItems(element, items);
					continue;
				}
				Item item = new Item(element.GetAttribute("Text"), element.GetAttribute("Tag"), element.GetAttribute("ImageUrl"), element.GetAttribute("TargetUrl"), element.GetAttribute("TargetFrame"));
				items.Add(item);
				count += 1 + this.ReadItems(element, item.Items);
			}
			return count;
		}
	}

	/// <summary>
	/// The style presets. The vendor's looks are not reproduced: ResetMenuStyles clears the
	/// menu's styles, and each preset leaves them as they are.
	/// </summary>
	public sealed class PresetMethods
	{
		private PresetMethods()
		{
		}

		public static void ResetMenuStyles(RenderProps renderProps)
		{
			renderProps.MenuProps.ResetStyles();
		}

		public static void DoWebStandardMenu(RenderProps renderProps)
		{
		}

		public static void DoJetBlackMenu(RenderProps renderProps)
		{
		}

		public static void DoOffice2003Silver(RenderProps renderProps)
		{
		}

		public static void DoOffice2003Blue(RenderProps renderProps)
		{
		}

		public static void DoOffice2003Olive(RenderProps renderProps)
		{
		}

		public static void DoWinClientMenu(RenderProps renderProps)
		{
		}

		public static void DoXPClientMenuSilver(RenderProps renderProps)
		{
		}

		public static void DoXPClientMenuBlue(RenderProps renderProps)
		{
		}

		public static void DoXPClientMenuOlive(RenderProps renderProps)
		{
		}

		public static void DoMSDNMenu(RenderProps renderProps)
		{
		}
	}
}
