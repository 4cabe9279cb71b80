namespace Infragistics.WebUI.UltraWebNavigator{

	using System;

	/// <summary>
	/// LocalizedCategoryAttribute derives from standard CategoryAttribute and it loads the
	/// resources strings from the Strings.xx.resx resource files, where xx is the language
	/// extension
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute:System.ComponentModel.CategoryAttribute
	{
		/// <summary>
		/// Constructor for a new LocalizedCategory object that takes the name of the category
		/// </summary>
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}
		
		/// <summary>
		/// Overrides the standard GetLocalizedString which returns the Name of the
		/// category to load the category from atring resources
		/// </summary>
		protected override string GetLocalizedString(string value) 
		{
			// The category name passed to the constructor is used as the resource key; an unknown
			// key comes back unchanged.
			return SR.GetString(value);
		}
	}
}
