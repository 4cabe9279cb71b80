/*
 * Declares which product a licensed class is presented with: every attribute instance reports the
 * same one-entry static product array to its base attribute type.
 */
namespace Infragistics.WebUI.Shared 
{ 
	using System;

	// Declare which products the license will be presented with; 
	// Declares the license's attributes. 
	[AttributeUsage(AttributeTargets.Class)] 
	internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase 
	{ 
		#region Private Members

		/// <summary>
		/// Built once for the type and shared by all instances; the getter returns this array
		/// itself, so writing into its elements affects every caller.
		/// </summary>
		private static UltraProductInfoBase[] products = new UltraProductInfoBase[] 
		{ 
			new Infragistics.WebUI.Shared.UltraProductInfo("NetAdvantage 2006 Vol. 1", "Infragistics.NET.Advantage", "8415", new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), 
true, Infragistics.WebUI.Shared.ProductType.Suite, 6, 1), 
		}; 

		#endregion Private Members

		internal UltraLicenseAttribute(string componentName) : 
base(componentName) 
		{ 
		} 
 
		public override Infragistics.WebUI.Shared.UltraProductInfoBase[] LicensedWithProducts 
		{ 
			get 
			{ 
				return UltraLicenseAttribute.products; 
			} 
		} 
	} 
}
