namespace Infragistics.WebUI.UltraWebNavigator{

	using System;

	/// <summary>
	/// LocalizedDescriptionAttribute derives from standard DescriptionAttribute and it loads the
	/// resources strings from the Strings.xx.resx resource files, where xx is the language
	/// extension
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		/// <summary>
		/// Set on the first read so the resource lookup runs once per attribute instance.
		/// </summary>
		private bool loaded;
		
		/// <summary>
		/// Constructor for new LocalizedDescription that take the description
		/// </summary>
		public LocalizedDescriptionAttribute(string description): base(description)
		{
		}
		/// <summary>
		/// Overridden Description propery which returns the localized Description from strings resources.
		/// Implements lazy load.
		/// </summary>
		public override string Description 
		{
			get 
			{
				if (!loaded) 
				{
					// Set before the lookup, so a lookup that throws is not retried on later
					// reads.
					loaded = true;
					// The constructor argument is a resource key; it is replaced here with the
					// localized text, and SR returns the key itself when no entry exists.
					DescriptionValue=SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
