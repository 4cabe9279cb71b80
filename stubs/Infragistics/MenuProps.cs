// Stands in for the vendor's menu settings holders (Infragistics.WebUI.UltraWebNavigator):
// RenderProps, MenuProps, ProjectProps, MenuClientSideEvents and ExpandEffects. They keep what
// is set on them and give it back; the starting values are the defaults UltraWebMenu's
// attributes declare.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Text;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Everything a menu renders from. The stand-in keeps no view state of its own: pages build
	/// or bind their menus on each request.
	/// </summary>
	public class RenderProps : IStateManager
	{
		internal Styles styles;
		internal ProjectProps projectProps;
		internal UltraWebMenu webMenu;
		internal UltraWebMenu owner;
		internal bool enableViewState = true;

		private MenuProps menuProps = new MenuProps();
		private Infragistics.WebUI.Shared.Style style = new Infragistics.WebUI.Shared.Style();
		private string name = string.Empty;
		private bool isTrackingViewState;
		private bool section508Compliant;
		private int maxDataBindDepth = -1;
		private string targetUrl = string.Empty;
		private string targetFrame = string.Empty;
		private bool mergeStyles = true;
		private string rootNodeImageUrl = string.Empty;
		private string leafNodeImageUrl = string.Empty;
		private string parentNodeImageUrl = string.Empty;
		private bool compactRendering = true;
		private ExpandEffects expandEffects = new ExpandEffects();
		private bool checkBoxes;
		private TextAlignment topAlignment = TextAlignment.Left;
		private string checkedImage = string.Empty;
		private int itemPaddingTop = 2;
		private int itemSpacingTop = 1;
		private int itemPaddingSubMenus = 2;
		private int itemSpacingSubMenus;
		private string uncheckedImage = string.Empty;
		private string disabledClass = string.Empty;
		private MenuClientSideEvents menuClientSideEvents = new MenuClientSideEvents();
		private Items items;
		private Levels levels;
		private bool renderAnchors;
		private string subMenuImage = "ig_menutri.gif";
		private string scrollImageTop = string.Empty;
		private string scrollImageBottom = string.Empty;
		private string scrollImageTopDisabled = string.Empty;
		private string scrollImageBottomDisabled = string.Empty;
		private string imageDirectory = "/ig_common/images/";
		private string expandImage = string.Empty;
		private string defaultItemClass = string.Empty;
		private string defaultImage = string.Empty;
		private string cssClass = string.Empty;
		private string hoverClass = string.Empty;
		private string separatorClass = string.Empty;
		private string defaultIslandClass = string.Empty;
		private string javaScriptFileNameCommon = string.Empty;
		private bool autoPostBack;
		private string uniqueID = string.Empty;
		private string browser = string.Empty;
		private Infragistics.Shared.ClientMachine client;
		private bool designMode;
		private bool enabled = true;
		private bool visible = true;
		private string left = string.Empty;
		private string top = string.Empty;
		private string position = string.Empty;
		private bool fireMenuItemClickedEvent;
		private bool fireMenuItemCheckedEvent;

		public MenuProps MenuProps
		{
			get
			{
				return this.menuProps;
			}
		}

		public ProjectProps ProjectProps
		{
			get
			{
				return this.projectProps;
			}
		}

		public Infragistics.WebUI.Shared.Style Style
		{
			get
			{
				return this.style;
			}
		}

		/// <summary>
		/// The menu's name in scripts and style keys, made from UniqueID by CleanName.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public bool Section508Compliant
		{
			get
			{
				return this.section508Compliant;
			}
			set
			{
				this.section508Compliant = value;
			}
		}

		public int MaxDataBindDepth
		{
			get
			{
				return this.maxDataBindDepth;
			}
			set
			{
				this.maxDataBindDepth = value;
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

		public bool MergeStyles
		{
			get
			{
				return this.mergeStyles;
			}
			set
			{
				this.mergeStyles = value;
			}
		}

		public string RootNodeImageUrl
		{
			get
			{
				return this.rootNodeImageUrl;
			}
			set
			{
				this.rootNodeImageUrl = value;
			}
		}

		public string LeafNodeImageUrl
		{
			get
			{
				return this.leafNodeImageUrl;
			}
			set
			{
				this.leafNodeImageUrl = value;
			}
		}

		public string ParentNodeImageUrl
		{
			get
			{
				return this.parentNodeImageUrl;
			}
			set
			{
				this.parentNodeImageUrl = value;
			}
		}

		public bool CompactRendering
		{
			get
			{
				return this.compactRendering;
			}
			set
			{
				this.compactRendering = value;
			}
		}

		public ExpandEffects ExpandEffects
		{
			get
			{
				return this.expandEffects;
			}
			set
			{
				this.expandEffects = value;
			}
		}

		public bool CheckBoxes
		{
			get
			{
				return this.checkBoxes;
			}
			set
			{
				this.checkBoxes = value;
			}
		}

		public TextAlignment TopAlignment
		{
			get
			{
				return this.topAlignment;
			}
			set
			{
				this.topAlignment = value;
			}
		}

		public string CheckedImage
		{
			get
			{
				return this.checkedImage;
			}
			set
			{
				this.checkedImage = value;
			}
		}

		public int ItemPaddingTop
		{
			get
			{
				return this.itemPaddingTop;
			}
			set
			{
				this.itemPaddingTop = value;
			}
		}

		public int ItemSpacingTop
		{
			get
			{
				return this.itemSpacingTop;
			}
			set
			{
				this.itemSpacingTop = value;
			}
		}

		public int ItemPaddingSubMenus
		{
			get
			{
				return this.itemPaddingSubMenus;
			}
			set
			{
				this.itemPaddingSubMenus = value;
			}
		}

		public int ItemSpacingSubMenus
		{
			get
			{
				return this.itemSpacingSubMenus;
			}
			set
			{
				this.itemSpacingSubMenus = value;
			}
		}

		public string UncheckedImage
		{
			get
			{
				return this.uncheckedImage;
			}
			set
			{
				this.uncheckedImage = value;
			}
		}

		public string DisabledClass
		{
			get
			{
				return this.disabledClass;
			}
			set
			{
				this.disabledClass = value;
			}
		}

		public MenuClientSideEvents MenuClientSideEvents
		{
			get
			{
				return this.menuClientSideEvents;
			}
			set
			{
				this.menuClientSideEvents = value;
			}
		}

		public Items Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		public Levels Levels
		{
			get
			{
				return this.levels;
			}
			set
			{
				this.levels = value;
			}
		}

		public bool RenderAnchors
		{
			get
			{
				return this.renderAnchors;
			}
			set
			{
				this.renderAnchors = value;
			}
		}

		public string SubMenuImage
		{
			get
			{
				return this.subMenuImage;
			}
			set
			{
				this.subMenuImage = value;
			}
		}

		public string ScrollImageTop
		{
			get
			{
				return this.scrollImageTop;
			}
			set
			{
				this.scrollImageTop = value;
			}
		}

		public string ScrollImageBottom
		{
			get
			{
				return this.scrollImageBottom;
			}
			set
			{
				this.scrollImageBottom = value;
			}
		}

		public string ScrollImageTopDisabled
		{
			get
			{
				return this.scrollImageTopDisabled;
			}
			set
			{
				this.scrollImageTopDisabled = value;
			}
		}

		public string ScrollImageBottomDisabled
		{
			get
			{
				return this.scrollImageBottomDisabled;
			}
			set
			{
				this.scrollImageBottomDisabled = value;
			}
		}

		public string ImageDirectory
		{
			get
			{
				return this.imageDirectory;
			}
			set
			{
				this.imageDirectory = value;
			}
		}

		public string ExpandImage
		{
			get
			{
				return this.expandImage;
			}
			set
			{
				this.expandImage = value;
			}
		}

		public string DefaultItemClass
		{
			get
			{
				return this.defaultItemClass;
			}
			set
			{
				this.defaultItemClass = value;
			}
		}

		public string DefaultImage
		{
			get
			{
				return this.defaultImage;
			}
			set
			{
				this.defaultImage = value;
			}
		}

		public string CssClass
		{
			get
			{
				return this.cssClass;
			}
			set
			{
				this.cssClass = value;
			}
		}

		public string HoverClass
		{
			get
			{
				return this.hoverClass;
			}
			set
			{
				this.hoverClass = value;
			}
		}

		public string SeparatorClass
		{
			get
			{
				return this.separatorClass;
			}
			set
			{
				this.separatorClass = value;
			}
		}

		public string DefaultIslandClass
		{
			get
			{
				return this.defaultIslandClass;
			}
			set
			{
				this.defaultIslandClass = value;
			}
		}

		public string JavaScriptFileNameCommon
		{
			get
			{
				return this.javaScriptFileNameCommon;
			}
			set
			{
				this.javaScriptFileNameCommon = value;
			}
		}

		public bool AutoPostBack
		{
			get
			{
				return this.autoPostBack;
			}
			set
			{
				this.autoPostBack = value;
			}
		}

		public string UniqueID
		{
			get
			{
				return this.uniqueID;
			}
			set
			{
				this.uniqueID = value;
			}
		}

		public string Browser
		{
			get
			{
				return this.browser;
			}
			set
			{
				this.browser = value;
			}
		}

		public Infragistics.Shared.ClientMachine Client
		{
			get
			{
				return this.client;
			}
			set
			{
				this.client = value;
			}
		}

		public bool DesignMode
		{
			get
			{
				return this.designMode;
			}
			set
			{
				this.designMode = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}

		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
			}
		}

		public string Left
		{
			get
			{
				return this.left;
			}
			set
			{
				this.left = value;
			}
		}

		public string Top
		{
			get
			{
				return this.top;
			}
			set
			{
				this.top = value;
			}
		}

		public string Position
		{
			get
			{
				return this.position;
			}
			set
			{
				this.position = value;
			}
		}

		public bool FireMenuItemClickedEvent
		{
			get
			{
				return this.fireMenuItemClickedEvent;
			}
			set
			{
				this.fireMenuItemClickedEvent = value;
			}
		}

		public bool FireMenuItemCheckedEvent
		{
			get
			{
				return this.fireMenuItemCheckedEvent;
			}
			set
			{
				this.fireMenuItemCheckedEvent = value;
			}
		}

		/// <summary>
		/// Makes Name from UniqueID, keeping letters, digits and '_' and writing '_' for the rest.
		/// </summary>
		public void CleanName()
		{
			StringBuilder builder = new StringBuilder();
			foreach (char character in this.uniqueID ?? string.Empty)
			{
				builder.Append(char.IsLetterOrDigit(character) ? character : '_');
			}
			this.name = builder.ToString();
		}

		public void InitializeDefaultMenuStyles()
		{
			PresetMethods.ResetMenuStyles(this);
			PresetMethods.DoWebStandardMenu(this);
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
	/// The menu's styles and menu-only settings.
	/// </summary>
	public class MenuProps
	{
		internal bool hideDropDowns = true;
		internal bool leftHandDisplay;
		internal bool borderCollapse;
		internal string topSelectedClass = string.Empty;
		internal string javaArraysFileName = string.Empty;
		private string javaScriptFileName = string.Empty;
		private WebMenuStyle webMenuStyle;
		private string xpSpacerImage = "ig_menuXPSpacer1.gif";
		private Unit xpSpacerWidth = Unit.Pixel(25);
		private Infragistics.WebUI.Shared.Style topLevelParentItemStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style topLevelLeafItemStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style parentItemStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style leafItemStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style topSelectedStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style separatorStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style disabledStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style islandStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style itemStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style hoverItemStyle = new Infragistics.WebUI.Shared.Style();

		public string JavaScriptFileName
		{
			get
			{
				return this.javaScriptFileName;
			}
			set
			{
				this.javaScriptFileName = value;
			}
		}

		public WebMenuStyle WebMenuStyle
		{
			get
			{
				return this.webMenuStyle;
			}
			set
			{
				this.webMenuStyle = value;
			}
		}

		public string XpSpacerImage
		{
			get
			{
				return this.xpSpacerImage;
			}
			set
			{
				this.xpSpacerImage = value;
			}
		}

		public Unit XpSpacerWidth
		{
			get
			{
				return this.xpSpacerWidth;
			}
			set
			{
				this.xpSpacerWidth = value;
			}
		}

		public Infragistics.WebUI.Shared.Style TopLevelParentItemStyle
		{
			get
			{
				return this.topLevelParentItemStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style TopLevelLeafItemStyle
		{
			get
			{
				return this.topLevelLeafItemStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style ParentItemStyle
		{
			get
			{
				return this.parentItemStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style LeafItemStyle
		{
			get
			{
				return this.leafItemStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style TopSelectedStyle
		{
			get
			{
				return this.topSelectedStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style SeparatorStyle
		{
			get
			{
				return this.separatorStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get
			{
				return this.disabledStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get
			{
				return this.islandStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style ItemStyle
		{
			get
			{
				return this.itemStyle;
			}
		}

		public Infragistics.WebUI.Shared.Style HoverItemStyle
		{
			get
			{
				return this.hoverItemStyle;
			}
		}

		/// <summary>
		/// Clears every style.
		/// </summary>
		public void ResetStyles()
		{
			this.topLevelParentItemStyle.Reset();
			this.topLevelLeafItemStyle.Reset();
			this.parentItemStyle.Reset();
			this.leafItemStyle.Reset();
			this.topSelectedStyle.Reset();
			this.separatorStyle.Reset();
			this.disabledStyle.Reset();
			this.islandStyle.Reset();
			this.itemStyle.Reset();
			this.hoverItemStyle.Reset();
		}
	}

	/// <summary>
	/// What the menu is rendered as, and for which browsers.
	/// </summary>
	public class ProjectProps
	{
		private ComponentTarget componentTarget = ComponentTarget.HorizontalMenu;
		private BrowserTarget browserTarget = BrowserTarget.Auto;
		public ComponentTarget ComponentTarget
		{
			get
			{
				return this.componentTarget;
			}
			set
			{
				this.componentTarget = value;
			}
		}

		public BrowserTarget BrowserTarget
		{
			get
			{
				return this.browserTarget;
			}
			set
			{
				this.browserTarget = value;
			}
		}
	}

	/// <summary>
	/// The menu's client-side event handlers; the stand-in renders no script, so it holds none.
	/// </summary>
	public class MenuClientSideEvents
	{
	}

	/// <summary>
	/// The effects a menu opens its sub menus with; the stand-in renders no script, so it holds
	/// none.
	/// </summary>
	public class ExpandEffects
	{
	}
}
