// Stands in for the vendor's menu data binding (Infragistics.WebUI.UltraWebNavigator):
// ItemBinding, ItemBindingCollection and DataBindMenu, as UltraWebMenu calls them.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web.UI;

	/// <summary>
	/// Says which fields of a data item give a bound item's text, tag, image, link and tool tip,
	/// for items of one data type (DataMember, empty for any) at one depth (-1 for any).
	/// </summary>
	public class ItemBinding
	{
		private string dataMember = string.Empty;
		private string textField = string.Empty;
		private string text = string.Empty;
		private string formatString = string.Empty;
		private string tagField = string.Empty;
		private string tag = string.Empty;
		private string imageUrlField = string.Empty;
		private string imageUrl = string.Empty;
		private string targetUrlField = string.Empty;
		private string targetUrl = string.Empty;
		private string toolTipField = string.Empty;
		private string toolTip = string.Empty;
		private string targetFrame = string.Empty;
		private int depth = -1;
		private bool showCheckBox;

		public string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				this.dataMember = value;
			}
		}

		public string TextField
		{
			get
			{
				return this.textField;
			}
			set
			{
				this.textField = value;
			}
		}

		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public string FormatString
		{
			get
			{
				return this.formatString;
			}
			set
			{
				this.formatString = value;
			}
		}

		public string TagField
		{
			get
			{
				return this.tagField;
			}
			set
			{
				this.tagField = value;
			}
		}

		public string Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		public string ImageUrlField
		{
			get
			{
				return this.imageUrlField;
			}
			set
			{
				this.imageUrlField = value;
			}
		}

		public string ImageUrl
		{
			get
			{
				return this.imageUrl;
			}
			set
			{
				this.imageUrl = value;
			}
		}

		public string TargetUrlField
		{
			get
			{
				return this.targetUrlField;
			}
			set
			{
				this.targetUrlField = value;
			}
		}

		public string TargetUrl
		{
			get
			{
				return this.targetUrl;
			}
			set
			{
				this.targetUrl = value;
			}
		}

		public string ToolTipField
		{
			get
			{
				return this.toolTipField;
			}
			set
			{
				this.toolTipField = value;
			}
		}

		public string ToolTip
		{
			get
			{
				return this.toolTip;
			}
			set
			{
				this.toolTip = value;
			}
		}

		public string TargetFrame
		{
			get
			{
				return this.targetFrame;
			}
			set
			{
				this.targetFrame = value;
			}
		}

		public int Depth
		{
			get
			{
				return this.depth;
			}
			set
			{
				this.depth = value;
			}
		}

		public bool ShowCheckBox
		{
			get
			{
				return this.showCheckBox;
			}
			set
			{
				this.showCheckBox = value;
			}
		}
	}

	/// <summary>
	/// The menu's item bindings. The stand-in keeps no view state: bindings come from markup on
	/// each request.
	/// </summary>
	public class ItemBindingCollection : CollectionBase, IStateManager
	{
		private UltraWebMenu owner;
		private bool isTrackingViewState;

		public ItemBindingCollection(UltraWebMenu owner)
		{
			this.owner = owner;
		}

		public ItemBinding this[int index]
		{
			get
			{
				return (ItemBinding)this.List[index];
			}
		}

		public int Add(ItemBinding binding)
		{
			return this.List.Add(binding);
		}

		/// <summary>
		/// The first binding for the data type and depth given, or null.
		/// </summary>
		public ItemBinding GetBindingFromContext(string dataType, int depth)
		{
			foreach (ItemBinding binding in this)
			{
				bool typeMatches = binding.DataMember.Length == 0 || string.Equals(binding.DataMember, dataType, StringComparison.OrdinalIgnoreCase);
				bool depthMatches = binding.Depth == -1 || binding.Depth == depth;
				if (typeMatches && depthMatches)
				{
					return binding;
				}
			}
			return null;
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState(object state)
		{
		}

		object IStateManager.SaveViewState()
		{
			return null;
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
		}
	}

	/// <summary>
	/// Binds a menu to a flat data source: each data item becomes one top level item whose text
	/// is the item's first column (for a data row) or the item itself.
	/// </summary>
	public class DataBindMenu
	{
		internal RenderProps rp;
		private UltraWebMenu webMenu;

		public DataBindMenu(UltraWebMenu webMenu)
		{
			this.webMenu = webMenu;
			this.rp = webMenu.rp;
		}

		public void DataBind(IEnumerable data, string dataMember, LeafCollection items)
		{
			items.Clear();
			foreach (object dataItem in data)
			{
				DataRowView row = dataItem as DataRowView;
				object value = (row != null) ? row[0] : dataItem;
				Item item = new Item();
				item.Text = Convert.ToString(value);
				item.Tag = value;
				item.SetDataBound(true);
				items.Add(item);
			}
		}
	}
}
