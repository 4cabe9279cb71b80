// Stands in for the vendor's menu item types (Infragistics.WebUI.UltraWebNavigator): Item,
// LeafCollection, Items, Styles, Levels and ItemEnumerator, as UltraWebMenu calls them.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Collections;

	/// <summary>
	/// One menu item: its text, link, check state and child items.
	/// </summary>
	public class Item
	{
		private string text = string.Empty;
		private object tag;
		private string imageUrl = string.Empty;
		private string targetUrl = string.Empty;
		private string targetFrame = string.Empty;
		private string toolTip = string.Empty;
		private bool isChecked;
		private CheckBoxes checkBox = CheckBoxes.False;
		private string dataPath = string.Empty;
		private bool dataBound;
		private object dataItem;
		private Item parent;
		private UltraWebMenu webMenu;
		private Items items;

		public Item()
		{
		}

		public Item(string text, string tag, string imageUrl, string targetUrl, string targetFrame)
		{
			this.text = text;
			this.tag = tag;
			this.imageUrl = imageUrl;
			this.targetUrl = targetUrl;
			this.targetFrame = targetFrame;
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

		public object Tag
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

		public bool Checked
		{
			get
			{
				return this.isChecked;
			}
			set
			{
				this.isChecked = value;
			}
		}

		public CheckBoxes CheckBox
		{
			get
			{
				return this.checkBox;
			}
			set
			{
				this.checkBox = value;
			}
		}

		public Items Items
		{
			get
			{
				if (this.items == null)
				{
					this.items = new Items(this);
				}
				return this.items;
			}
		}

		/// <summary>
		/// 0 for a top level item, one more for each parent above it.
		/// </summary>
		public int Level
		{
			get
			{
				return (this.parent == null) ? 0 : this.parent.Level + 1;
			}
		}

		public string DataPath
		{
			get
			{
				return this.dataPath;
			}
		}

		public bool DataBound
		{
			get
			{
				return this.dataBound;
			}
		}

		public object DataItem
		{
			get
			{
				return this.dataItem;
			}
		}

		internal void setItems(Items items)
		{
			this.items = items;
		}

		internal void setParent(Item parent)
		{
			this.parent = parent;
		}

		internal void setControl(UltraWebMenu webMenu)
		{
			this.webMenu = webMenu;
			this.Items.setControl(webMenu);
		}

		public void SetDataPath(string dataPath)
		{
			this.dataPath = dataPath;
		}

		public void SetDataBound(bool dataBound)
		{
			this.dataBound = dataBound;
		}

		public void SetDataItem(object dataItem)
		{
			this.dataItem = dataItem;
		}
	}

	/// <summary>
	/// A list of items; an item added gets the list's owner as its parent.
	/// </summary>
	public class LeafCollection : CollectionBase
	{
		private Item owner;

		public LeafCollection()
		{
		}

		internal LeafCollection(Item owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// The item at index, or null when there is none.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				if (index < 0 || index >= this.Count)
				{
					return null;
				}
				return (Item)this.List[index];
			}
		}

		public int Add(Item item)
		{
			item.setParent(this.owner);
			return this.List.Add(item);
		}
	}

	/// <summary>
	/// The items of a menu or of an item.
	/// </summary>
	public class Items : LeafCollection
	{
		public Items()
		{
		}

		internal Items(Item owner) : base(owner)
		{
		}

		internal void setControl(UltraWebMenu webMenu)
		{
			foreach (Item item in this)
			{
				item.setControl(webMenu);
			}
		}

		/// <summary>
		/// Gives each item in the tree its parent again (after view state is loaded).
		/// </summary>
		internal void setReferences(Item parent)
		{
			foreach (Item item in this)
			{
				item.setParent(parent);
				item.Items.setReferences(item);
			}
		}
	}

	/// <summary>
	/// The named styles of a menu.
	/// </summary>
	public class Styles : CollectionBase
	{
	}

	/// <summary>
	/// The per-level settings of a menu.
	/// </summary>
	public class Levels : CollectionBase
	{
	}

	/// <summary>
	/// Walks every item of a menu, parents before their children, optionally starting after a
	/// given item.
	/// </summary>
	public class ItemEnumerator : IEnumerator
	{
		private ArrayList all = new ArrayList();
		private int start;
		private int position;

		public ItemEnumerator(UltraWebMenu webMenu) : this(webMenu, null)
		{
		}

		public ItemEnumerator(UltraWebMenu webMenu, Item startAfterItem)
		{
			this.AddAll(webMenu.Items);
			this.start = (startAfterItem == null) ? -1 : this.all.IndexOf(startAfterItem);
			this.position = this.start;
		}

		private void AddAll(Items items)
		{
			foreach (Item item in items)
			{
				this.all.Add(item);
				this.AddAll(item.Items);
			}
		}

		public object Current
		{
			get
			{
				return this.all[this.position];
			}
		}

		public bool MoveNext()
		{
			this.position++;
			return this.position < this.all.Count;
		}

		public void Reset()
		{
			this.position = this.start;
		}
	}
}
