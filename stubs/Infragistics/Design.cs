// Stands in for the vendor's design-time types named in Infragistics.WebUI's attributes:
// Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute and the editors
// Infragistics.WebUI.UltraWebNavigator.Design.FilePathUIEditor and ClassUIEditor.
// They are plain types: nothing here runs at design time.
namespace Infragistics.WebUI.Design
{
	using System;

	/// <summary>
	/// Names the arguments a client-side event handler receives.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private string arguments;

		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		public string Arguments
		{
			get
			{
				return this.arguments;
			}
		}
	}
}

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	using System.Drawing.Design;

	/// <summary>
	/// The editor named for file path properties.
	/// </summary>
	public class FilePathUIEditor : UITypeEditor
	{
	}

	/// <summary>
	/// The editor named for CSS class properties.
	/// </summary>
	public class ClassUIEditor : UITypeEditor
	{
	}
}
