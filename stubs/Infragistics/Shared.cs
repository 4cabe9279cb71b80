// Stands in for the vendor's shared web library (Infragistics.WebUI.Shared): the Style base
// class, Padding, Margin, Cursors, the interfaces UltraWebMenu implements and the attribute it
// carries. Only what Infragistics.WebUI's sources call is here.
namespace Infragistics.WebUI.Shared
{
	using System;
	using System.Xml;

	/// <summary>
	/// The appearance of a menu element: a WebControls style that also keeps a padding, a
	/// margin, a background image and a cursor.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		private Padding padding = new Padding();
		private Margin margin = new Margin();
		private string backgroundImage = string.Empty;
		private Cursors cursor = Cursors.Default;

		public Style() : base()
		{
		}

		public Padding Padding
		{
			get
			{
				return this.padding;
			}
		}

		public Margin Margin
		{
			get
			{
				return this.margin;
			}
		}

		public string BackgroundImage
		{
			get
			{
				return this.backgroundImage;
			}
			set
			{
				this.backgroundImage = value;
			}
		}

		public Cursors Cursor
		{
			get
			{
				return this.cursor;
			}
			set
			{
				this.cursor = value;
			}
		}

		/// <summary>
		/// True when nothing has been set on the style.
		/// </summary>
		public new bool IsEmpty()
		{
			return base.IsEmpty && string.IsNullOrEmpty(this.backgroundImage);
		}
	}

	/// <summary>
	/// The padding of a menu; the menu only hands it out.
	/// </summary>
	public class Padding
	{
	}

	/// <summary>
	/// The margin of a menu; the menu only hands it out.
	/// </summary>
	public class Margin
	{
	}

	/// <summary>
	/// The mouse cursor shown over a control.
	/// </summary>
	public enum Cursors
	{
		Default
	}

	/// <summary>
	/// A control that carries a licence.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License
		{
			get;
		}
	}

	/// <summary>
	/// A control that names its client-side object and its client-side events.
	/// </summary>
	public interface IGetClientSideEvents
	{
		string GetClientSideControlName();

		object GetClientSideEvents();
	}

	/// <summary>
	/// A control whose properties can be saved to and loaded from a preset.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		XmlDocument FilterDocument
		{
			get;
		}
	}

	/// <summary>
	/// Names the XML namespace an editor's IntelliSense uses for a control's markup.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private string targetNamespace;

		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		public string TargetNamespace
		{
			get
			{
				return this.targetNamespace;
			}
		}
	}
}
