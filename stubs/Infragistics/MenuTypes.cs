// Stands in for the vendor's menu enumerations, event arguments and event handlers
// (Infragistics.WebUI.UltraWebNavigator), with the values UltraWebMenu names.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;

	/// <summary>What a menu reads from its XML file.</summary>
	public enum FileFlags
	{
		StylesAndItems,
		ItemsOnly,
		StylesOnly
	}

	/// <summary>The kind of menu a WebMenu shows.</summary>
	public enum WebMenuTarget
	{
		HorizontalMenu,
		VerticalMenu,
		PopupMenu
	}

	/// <summary>The kind of component a project renders.</summary>
	public enum ComponentTarget
	{
		HorizontalMenu,
		VerticalMenu,
		PopupMenu
	}

	/// <summary>The browser level rendered for.</summary>
	public enum BrowserTarget
	{
		Auto,
		UpLevel,
		DownLevel
	}

	/// <summary>The look of a menu's items.</summary>
	public enum WebMenuStyle
	{
		WebStandard
	}

	/// <summary>The alignment of the top level items.</summary>
	public enum TextAlignment
	{
		Left
	}

	/// <summary>Whether an item shows a check box.</summary>
	public enum CheckBoxes
	{
		False,
		True
	}

	/// <summary>The style presets SetStylePresets applies.</summary>
	public enum WebMenuStylePresets
	{
		WebStandard,
		JetBlack,
		Office2003Silver,
		Office2003Blue,
		Office2003Olive,
		Win2000,
		WinXPSilver,
		WinXPBlue,
		WinXPOlive,
		MSDN
	}

	/// <summary>Names the item an event is about.</summary>
	public class WebMenuItemEventArgs : EventArgs
	{
		private Item item;

		public WebMenuItemEventArgs(Item item)
		{
			this.item = item;
		}

		public Item Item
		{
			get
			{
				return this.item;
			}
		}
	}

	/// <summary>Names the item whose check changed and its check before.</summary>
	public class WebMenuItemCheckedEventArgs : WebMenuItemEventArgs
	{
		private bool oldChecked;

		public WebMenuItemCheckedEventArgs(Item item, bool oldChecked) : base(item)
		{
			this.oldChecked = oldChecked;
		}

		public bool OldChecked
		{
			get
			{
				return this.oldChecked;
			}
		}
	}

	public delegate void MenuItemClickedEventHandler(object sender, WebMenuItemEventArgs e);

	public delegate void MenuItemCheckedEventHandler(object sender, WebMenuItemCheckedEventArgs e);

	public delegate void MenuItemBoundEventHandler(object sender, WebMenuItemEventArgs e);
}
