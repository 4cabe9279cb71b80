// Stands in for the vendor's shared helpers: Infragistics.Shared.ClientMachine and
// Infragistics.WebUI.Shared.Util.ClientScript, as UltraWebMenu calls them.
namespace Infragistics.Shared
{
	using System.Web.UI;

	/// <summary>
	/// The browser a control renders for, found through the control's page.
	/// </summary>
	public class ClientMachine
	{
		private Control control;

		public ClientMachine(Control control)
		{
			this.control = control;
		}

		public Control Control
		{
			get
			{
				return this.control;
			}
		}
	}
}

namespace Infragistics.WebUI.Shared.Util
{
	using System;
	using System.Web.UI;

	/// <summary>
	/// Registers the script files a control names with its page.
	/// </summary>
	public sealed class ClientScript
	{
		private ClientScript()
		{
		}

		/// <summary>
		/// Registers the common script file, when one is named.
		/// </summary>
		public static void RegisterCommonScriptResource(Page page, string fileName)
		{
			if (page != null && !string.IsNullOrEmpty(fileName))
			{
				page.ClientScript.RegisterClientScriptInclude(typeof(ClientScript), "IGCommonScript", page.ResolveUrl(fileName));
			}
		}

		/// <summary>
		/// Registers the script file the control names. No script is embedded in this library,
		/// so nothing is registered while the name is still the embedded default (or empty).
		/// </summary>
		public static void ResolveAndRegisterClientScriptInclude(string scriptDirectory, string defaultResourceName, string fileName, string shortFileName, Control control, string key, Type ownerType)
		{
			if (string.IsNullOrEmpty(fileName) || fileName == defaultResourceName || control.Page == null)
			{
				return;
			}
			string url = control.ResolveUrl(scriptDirectory + fileName);
			control.Page.ClientScript.RegisterClientScriptInclude(ownerType, key, url);
		}
	}
}
