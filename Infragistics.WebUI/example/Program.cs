// The library's example: creates the menu the way a page does (new UltraWebMenu()) and prints
// what comes of it. The menu carries a licence that its provider never grants, so this prints
// the LicenseException the licence check throws.
namespace UltraWebMenuExample
{
	using System;
	using System.ComponentModel;
	using Infragistics.WebUI.UltraWebNavigator;

	internal class Program
	{
		private static void Main()
		{
			try
			{
				UltraWebMenu menu = new UltraWebMenu();
				Console.WriteLine("UltraWebMenu was created: " + menu.GetType().FullName);
			}
			catch (LicenseException exception)
			{
				Console.WriteLine("UltraWebMenu was refused by its licence check.");
				Console.WriteLine(exception.GetType().FullName + ": " + exception.Message);
			}
		}
	}
}
