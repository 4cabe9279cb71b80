// Stands in for the vendor's licensing (Infragistics.WebUI.Shared): UltraLicense,
// UltraLicenseProvider, UltraLicenseAttributeBase, UltraProductInfoBase, UltraProductInfo and
// ProductType. The provider grants no licence to anything: there is no key, setting or other
// way past it, so LicenseManager.Validate on a licensed control ends in a LicenseException.
namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// The licence a licensed control would hold. The provider never grants one, so no instance
	/// exists.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>
	/// The licence provider named by the licensed controls. It always refuses.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Refuses every request: throws the framework's LicenseException when exceptions are
		/// allowed, and otherwise returns null, which LicenseManager takes as a refusal.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
			{
				throw new LicenseException(type, instance);
			}
			return null;
		}
	}

	/// <summary>
	/// Names the component a licence is for, and the products it comes with.
	/// </summary>
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private string componentName;

		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		public string ComponentName
		{
			get
			{
				return this.componentName;
			}
		}

		public abstract UltraProductInfoBase[] LicensedWithProducts
		{
			get;
		}
	}

	/// <summary>
	/// A product a licence comes with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>
	/// A product a licence comes with: it keeps the values it is made with.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private string productName;
		private string productFamily;
		private string productCode;
		private Guid productId;
		private bool included;
		private ProductType productType;
		private int majorVersion;
		private int minorVersion;

		public UltraProductInfo(string productName, string productFamily, string productCode, Guid productId, bool included, ProductType productType, int majorVersion, int minorVersion)
		{
			this.productName = productName;
			this.productFamily = productFamily;
			this.productCode = productCode;
			this.productId = productId;
			this.included = included;
			this.productType = productType;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}

		public string ProductName
		{
			get
			{
				return this.productName;
			}
		}

		public string ProductFamily
		{
			get
			{
				return this.productFamily;
			}
		}

		public string ProductCode
		{
			get
			{
				return this.productCode;
			}
		}

		public Guid ProductId
		{
			get
			{
				return this.productId;
			}
		}

		/// <summary>
		/// The flag the licence attribute passes, kept as given.
		/// </summary>
		public bool Included
		{
			get
			{
				return this.included;
			}
		}

		public ProductType ProductType
		{
			get
			{
				return this.productType;
			}
		}

		public int MajorVersion
		{
			get
			{
				return this.majorVersion;
			}
		}

		public int MinorVersion
		{
			get
			{
				return this.minorVersion;
			}
		}
	}

	/// <summary>
	/// The kind of a product.
	/// </summary>
	public enum ProductType
	{
		Suite
	}
}
