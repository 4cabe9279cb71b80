namespace Infragistics.WebUI.UltraWebNavigator {
	using System.Reflection;
	using System.Resources;
	using System.Globalization;

	/// <summary>
	/// Internal class for loading resources" strings
	/// </summary>
	internal sealed class SR 
	{
		/// <summary>
		/// Single shared instance, created on first use by GetLoader and then reused for every
		/// lookup.
		/// </summary>
		private static SR loader;
		private ResourceManager resources;


		/// <summary>
		/// Private class constructor to disable the public one
		/// </summary>
		private SR()
		{
			string resourceLocation = "Infragistics.WebUI.UltraWebNavigator.Strings";
			resources = new ResourceManager(resourceLocation, this.GetType().Assembly);
		}

		/// <summary>
		/// Double-checked creation: the outer test skips the lock once the loader exists, and the
		/// inner test stops two threads that both passed the outer test from building two
		/// instances.
		/// </summary>
		private static SR GetLoader()
		{
			if (loader == null)
			{
				lock(typeof(SR))
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
			}
			return loader;
		}

		/// <summary>
		/// Returns a string value from the Strings resources
		/// </summary>
		public static string GetString(string name)
		{
			// A null culture lets the ResourceManager use the current UI culture.
			return SR.GetString(null, name);
		}

		/// <summary>
		/// Returns a format string value from the Strings resources
		/// </summary>
		public static string GetString(string name, params object[] args) 
		{
			return SR.GetString(null, name, args);
		}


		/// <summary>
		/// Returns a string value from the Strings resources
		/// </summary>
		public static string GetString(CultureInfo culture, string name)
		{
			return SR.GetString(culture, name, null);
		}

		/// <summary>
		/// Returns a formatted string value from the Strings resources
		/// </summary>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR sys = SR.GetLoader();
			if (sys == null)
				return null;
			// Looks up by name in the culture given, falling back through parent cultures to the
			// neutral resources.
			string res = sys.resources.GetString(name, culture);
			// Only an entry found is formatted; a missing name falls back to the name below.
			if (args != null && args.Length > 0 && res != null)
				res = string.Format(res, args);
			// A missing entry returns the key itself, so designers show the key rather than a
			// blank.
			if (res == null)
				res = name;
			return res;
		}

	}
}
