// The vendor menu (Infragistics.WebUI) sits behind its licence check: its provider grants
// no licence, so creating the menu the way a page does is refused.
namespace LorbeLia.Tests
{
	using System.ComponentModel;
	using Infragistics.WebUI.UltraWebNavigator;
	using Xunit;

	public class UltraWebMenuLicenceTests
	{
		[Fact]
		public void CreatingUltraWebMenuIsRefusedByItsLicenceCheck()
		{
			LicenseException exception = Assert.Throws<LicenseException>(delegate
			{
				new UltraWebMenu();
			});
			Assert.Equal(typeof(UltraWebMenu), exception.LicensedType);
		}
	}
}
