namespace Infragistics.WebUI.UltraWebNavigator{
	using System.Resources;
using Infragistics.WebUI.Shared;

	/// <summary>
	/// Specifies the appearance of an element.
	/// </summary>
	public class Style: Infragistics.WebUI.Shared.Style
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Style():base()
		{
		}

		/// <summary>
		/// Gets the string representation of the Style.
		/// </summary>
		/// <returns>A string representation of the Style.</returns>
		public override string ToString()
		{	
			// Returns only the CSS class name, so a style with no class gives its empty or null
			// value.
			return this.CssClass;
		}			
	}
}
