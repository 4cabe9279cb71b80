namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Collections;
	using System.ComponentModel;
	using System.Xml;
	using System.Data;
	using System.Text;
	using System.Collections.Specialized;
	using System.Runtime.CompilerServices;
	using Infragistics.WebUI.UltraWebNavigator.Design;
	using Infragistics.WebUI.Shared;
	using Infragistics.Shared;
	using Infragistics.WebUI.Design;
	using System.IO;
	using Infragistics.WebUI;
	using Color = System.Drawing.Color;
	using Infragistics.WebUI.Util.Serialization;
	using Infragistics.WebUI.Shared.Util;

	/// <summary>
	/// UltraWebMenu is a component used to display a menu of hot-links on a web page.
	/// </summary>
	[DefaultProperty("Items")]
	[ToolboxData("<{0}:UltraWebMenu runat=server></{0}:UltraWebMenu>")]
	[Designer("Infragistics.WebUI.UltraWebMenu.Design.UltraMenuDesigner,Infragistics.WebUI.UltraWebMenu.v6.1.Design, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[LicenseProvider(typeof(UltraLicenseProvider)), UltraLicense("UltraWebNavigator")]
	[DefaultEvent("MenuItemClicked")]
	[IntellisenseTargetNamespace("http://schemas.vendor.example/ASPNET/WebControls/WebMenu")]
	[ParseChildren(true)]
	public class UltraWebMenu : HierarchicalDataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IUltraLicensedComponent, IGetClientSideEvents, ISupportPresetSerialization
	{
		/// <summary>
		/// Cached preset mask. It stays null until the embedded resource has loaded once, so a
		/// failed load is tried again on the next access.
		/// </summary>
		XmlDocument filterDoc;
		System.Xml.XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{
				// Return the cached mask so the manifest resource is parsed at most once per
				// control instance.
				if (this.filterDoc != null)
					return this.filterDoc;
				
				XmlDocument doc = null;
				Stream resourceStream = null;
				XmlTextReader tr = null;
				try
				{
					resourceStream = typeof(UltraWebMenu).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebNavigator.UltraWebMenuPresetMask.xml");
					// If the resource is not embedded there is no mask, and null goes back to the
					// preset serializer.
					if(resourceStream == null) return null;
					tr = new XmlTextReader(resourceStream);
					if (tr != null) 
					{
						doc = new XmlDocument();
						doc.Load(tr);
					}

					// The mask is cached only after Load has finished without throwing. A parse
					// failure leaves the field null.
					this.filterDoc = doc;
				}
				catch(System.Exception)
				{
				}
				finally
				{
					// The reader is closed before the stream it wraps, and both are closed on
					// every path, including when the load fails.
					if (tr != null) 
					{
						tr.Close();
					}
					tr = null;
					if (resourceStream != null) 
					{
						resourceStream.Close();
					}
					resourceStream = null;
				}
				// This returns the cached field rather than the local document, so a failed load
				// gives null.
				return this.filterDoc;
			}
		}

		/// <summary>
		/// Saves the current menu properties to the specifed file.
		/// </summary>
		/// <param name="filePath">The path of the preset file</param>
		/// <param name="name">The name of the new preset, this will be saved in the preset file and can be displayed with the 
		/// <see cref="Infragistics.WebUI.UltraWebNavigator.UltraWebMenu.PresetIcon"/> property.</param>
		/// <param name="desc">A description of the preset properties.</param>
		/// <param name="presetType">The type of properties to save.</param>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			// The preset overloads all delegate to the shared serializer. They differ only in
			// where the XML goes or comes from.
			Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		/// Saves the current menu properties to the specifed XmlWriter.
		/// </summary>
		/// <param name="xtw">The XmlWriter for saving the preset.</param>
		/// <param name="name">The name of the new preset, this will be saved in the preset file and can be displayed with the 
		/// <see cref="Infragistics.WebUI.UltraWebNavigator.UltraWebMenu.PresetIcon"/> property.</param>
		/// <param name="desc">A description of the preset properties.</param>
		/// <param name="presetType">The type of properties to save.</param>
		public void SavePreset(TextWriter xtw, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, xtw, name, desc, presetType);
		}

		/// <summary>
		/// Saves the current menu properties to the specifed stream.
		/// </summary>
		/// <param name="stream">The stream for saving the preset.</param>
		/// <param name="name">The name of the new preset, this will be saved in the preset file and can be displayed with the 
		/// <see cref="Infragistics.WebUI.UltraWebNavigator.UltraWebMenu.PresetIcon"/> property.</param>
		/// <param name="desc">A description of the preset properties.</param>
		/// <param name="presetType">The type of properties to save.</param>
		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		/// <summary>
		/// Loads the a presets XML from the specified filepath.
		/// </summary>
		/// <param name="filePath">The path of the XML preset file. You may specify either a Universal Resource Identifier (URI) or a filename.</param>
		/// <param name="reset">Specifies whether or not to reset the existing properties to 
		/// their defaults before the preset properties are set.</param>
		public void LoadPreset(string filePath, bool reset)
		{
			// When reset is true, existing properties are returned to their defaults before the
			// preset values are applied.
			Serializer.LoadPreset(this, filePath, reset);
		}

		/// <summary>
		/// Loads the a presets XML from within the specified XmlReader.
		/// </summary>
		/// <param name="xtw">The XmlReader instance to use for reading the preset XML.</param>
		/// <param name="reset">Specifies whether or not to reset the existing properties to 
		/// their defaults before the preset properties are set.</param>
		public void LoadPreset(Stream xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}

		/// <summary>
		/// Loads the a presets XML from within the specified XmlReader.
		/// </summary>
		/// <param name="xtw">The XmlReader instance to use for reading the preset XML.</param>
		/// <param name="reset">Specifies whether or not to reset the existing properties to 
		/// their defaults before the preset properties are set.</param>
		public void LoadPreset(System.IO.TextReader xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}



		private
			UltraLicense license;


		#region private variables

		private string fileUrl = null;
		private FileFlags fileFlags = FileFlags.StylesAndItems;
		private string xslFile=null;
		internal RenderProps rp=null;
		private Cursors cursor = Cursors.Default;

		private MenuItemClickedEventHandler menuItemClicked =null;
		private MenuItemCheckedEventHandler menuItemChecked=null;
		private MenuItemBoundEventHandler menuItemBound=null;

		private DataBindMenu dataBinding = null;
		private object dataSource = null;
		private NavRendererBase renderer = null;

		private ItemBindingCollection _bindings = null;
		private bool _dataBound = false;

		private string _value="";

		/// <summary>
		/// Fixed at 30 slots.
		/// </summary>
		private int [] levelCounters =new int[30];

		/// <summary>
		/// The working directory is the process's: menus that switch it to read their files
		/// take turns on this lock.
		/// </summary>
		private static object currentDirectoryLock = new object();


		#endregion private variables

		#region public constants

		internal static string SubMenuImageDefault = "Infragistics.WebUI.UltraWebNavigator.Img.ig_menutri.gif";

		internal static string ScrollImageTopDefault = "Infragistics.WebUI.UltraWebNavigator.Img.igmenu_scrollup.gif";
		internal static string ScrollImageTopDisabledDefault = "Infragistics.WebUI.UltraWebNavigator.IMG.igmenu_scrollup_disabled.gif";
		internal static string ScrollImageBottomDefault = "Infragistics.WebUI.UltraWebNavigator.Img.igmenu_scrolldown.gif";
		internal static string ScrollImageBottomDisabledDefault = "Infragistics.WebUI.UltraWebNavigator.Img.igmenu_scrolldown_disabled.gif";
		internal static string JavaScriptFileNameDefault
			= "Infragistics.WebUI.UltraWebNavigator.js.ig_webmenu.js";

		#endregion public constants


		#region constructor

		/// <summary>
		/// Creates a new UltraWebMenu object.
		/// </summary>
		public UltraWebMenu() : base()
		{
			// The render properties object holds nearly all of the menu's state. The property
			// accessors below read and write through it, so it must exist before anything else
			// touches the control.
			this.rp = new RenderProps();
			this.rp.ImageDirectory = "/ig_common/images";
			this.rp.ExpandImage = SubMenuImageDefault;
			
			try
			{
				// License validation is attempted at construction. A NullReferenceException from
				// the license manager is ignored, so the control can still be built without a
				// license object.
				this.license = LicenseManager.Validate(typeof(UltraWebMenu), this) as UltraLicense;
			}
			catch(System.NullReferenceException)
			{
			}

			// Items, styles, levels and project properties are created empty here. ViewState and
			// data binding later fill these same instances, so they must not be replaced
			// afterwards.
			this.rp.Items = new Items();
			
			this.rp.styles = new Styles();
			this.rp.Levels = new Levels();
			
			this.rp.projectProps = new ProjectProps();
			// specify the default target for this control
			this.rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;
			
			// Data binding keeps a reference to this control. LoadViewState later points its
			// render properties at the current rp again.
			this.dataBinding = new DataBindMenu(this);

			// Scripts and style blocks are registered in PreRender, because they must reach the
			// page before Render runs.
			this.PreRender += new EventHandler(PreRenderMenu);
			// At Init the item tree is handed this control as owner, so items created from markup
			// can reach the menu.
			this.Init += new EventHandler(Control_Init);
		}

		#endregion constructor
		#region IGetClientSideEvents Members

		string IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		object IGetClientSideEvents.GetClientSideEvents()
		{
			return this.MenuClientSideEvents;
		}

		#endregion


		#region ControlStyle

		private void Control_Init(Object sender, EventArgs e)
		{
			// Items declared in markup exist by Init. Giving them the owner here lets them resolve
			// styles and events through the menu.
			this.Items.setControl(this);
		}

		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// The control style is the style held in rp, so Padding, Margin and BackImageUrl share
			// one object with WebControl styling.
			return rp.Style;
		}
		#endregion ControlStyle
		#region Dispose

        /// <summary>
        /// Releases the license held by this control and the resources used by the base control.
        /// </summary>
		public override void Dispose()
		{
			// The license is released once and the field is cleared, so a second Dispose does not
			// release it again.
			if( this.license != null )
			{
				// Release our license
				this.license.Dispose();
				this.license = null;
			}
			base.Dispose();
		}

		#endregion Dispose
		#region IUltraLicensedComponent Members

		/// <summary>
		/// The UltraLicense for this control.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion


		#region Properties

		/// <summary>
		/// Display the about box in the properties window.
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraWebMenu_P_Aboutgetreturn")]
		[ParenthesizePropertyName(true)]
		[DesignOnly(true)]
		[Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object About
		{
			get
			{
				return null;
			}
		}	

		/// <summary>
		/// Sets the setting to render the control's output
		/// so that it meets government 508 guidelines.
		/// </summary>
		[LocalizedDescription("LD_Section508Compliant")]
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		public bool Section508Compliant
		{
			get
			{
				return this.rp.Section508Compliant;
			}
			set
			{
				this.rp.Section508Compliant = value;
			}
		}

		/// <summary>
		/// The maximum number of levels to bind when using DataSourceID to populate the control.
		/// </summary>
		[LocalizedDescription("LD_MaxDataBindDepth")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(-1)]
		public int MaxDataBindDepth
		{
			get
			{
				return this.rp.MaxDataBindDepth;
			}
			set
			{
				this.rp.MaxDataBindDepth = value;
			}
		}

		/// <summary>
		/// Show the current TargetUrl.
		/// </summary>
		[System.ComponentModel.Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_TargetUrl")]
		[LocalizedCategory("LC_Behavior")]
		public string TargetUrl
		{
			get
			{
				return this.rp.TargetUrl;
			}
			set
			{
				this.rp.TargetUrl = value;
			}
		}
	
		/// <summary>
		/// The current TargetFrame.
		/// </summary>
		[LocalizedDescription("LD_TargetFrame")]
		[LocalizedCategory("LC_Behavior")]
		public string TargetFrame
		{
			get
			{
				return this.rp.TargetFrame;
			}
			set
			{
				this.rp.TargetFrame = value;
			}
		}
	
		/// <summary>
		/// Get/Set MergeStyles.
		/// </summary>
		[LocalizedCategory("LC_Styles")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_MergeStyles")]
		public bool MergeStyles
		{
			get
			{
				return this.rp.MergeStyles;
			}
			set
			{
				this.rp.MergeStyles = value;
			}
		}
	
		/// <summary>
		/// Image for top level items.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_TopLevelItemImageUrl")]
		[UrlProperty()]
		public string TopLevelItemImageUrl
		{
			get
			{
				return this.rp.RootNodeImageUrl;
			}
			set
			{
				this.rp.RootNodeImageUrl = value;
			}
		}
	
		/// <summary>
		/// Image for leaf items.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_LeafItemImageUrl")]
		[UrlProperty()]
		public string LeafItemImageUrl 
		{
			get
			{
				return this.rp.LeafNodeImageUrl;
			}
			set
			{
				this.rp.LeafNodeImageUrl = value;
			}
		} // LeafItemImage

		/// <summary>
		/// Get/Set ParentItem image.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[LocalizedDescription("LD_ParentItemImageUrl")]
		public string ParentItemImageUrl
		{
			get
			{
				return this.rp.ParentNodeImageUrl;
			}
			set
			{
				this.rp.ParentNodeImageUrl = value;
			}
		} // ParentItemImage
		
		/// <summary>
		/// The Style used for top level parent items.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_TopLevelParentItemStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style TopLevelParentItemStyle
		{
			get
			{
				return this.rp.MenuProps.TopLevelParentItemStyle;
			}
		}
	
		/// <summary>
		/// The Style used for top level leaf items.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_TopLevelLeafItemStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style TopLevelLeafItemStyle
		{
			get
			{
				return this.rp.MenuProps.TopLevelLeafItemStyle;
			}
		}
	
		/// <summary>
		/// The Style used for parent items.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_ParentItemStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style ParentItemStyle
		{
			get
			{
				return this.rp.MenuProps.ParentItemStyle;
			}
		}
	
		/// <summary>
		/// The Style used for leaf items.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_LeafItemStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style LeafItemStyle
		{
			get
			{
				return this.rp.MenuProps.LeafItemStyle;
			}
		}
	
		/// <summary>
		/// The Style used for top selected items.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_TopSelectedStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style TopSelectedStyle
		{
			get
			{
				return this.rp.MenuProps.TopSelectedStyle;
			}
		}
	
		/// <summary>
		/// The Style used for separators.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_SeparatorStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style SeparatorStyle
		{
			get
			{
				return this.rp.MenuProps.SeparatorStyle;
			}
		}
	
		/// <summary>
		/// The Style used to display disabled items.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_DisabledStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get
			{
				return this.rp.MenuProps.DisabledStyle;
			}
		}
	
		/// <summary>
		/// The default Style for menu islands.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_IslandStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get
			{
				return this.rp.MenuProps.IslandStyle;
			}
		}
		/// <summary>
		/// The Style used to display unpopulated and populated menu items.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_ItemStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style ItemStyle
		{
			get
			{
				return this.rp.MenuProps.ItemStyle;
			}
		}

		/// <summary>
		/// The "hover" style for menu items.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_HoverItemStyle")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style HoverItemStyle
		{
			get
			{
				return this.rp.MenuProps.HoverItemStyle;
			}
		}		
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHoverItemStyle()
		{
			// A style is written into the designer markup only when at least one of its properties
			// is set. This keeps empty inner tags out of the page.
			return !this.HoverItemStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItemStyle()
		{
			return !this.ItemStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIslandStyle()
		{
			return !this.IslandStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDisabledStyle()
		{
			return !this.DisabledStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSeparatorStyle()
		{
			return !this.SeparatorStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopSelectedStyle()
		{
			return !this.TopSelectedStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItems()
		{
			// The item and level collections are serialized only when they are not empty.
			return this.Items.Count > 0;
		}

		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLevels()
		{
			return this.Levels.Count > 0;
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopLevelParentItemStyle()
		{
			return !this.TopLevelParentItemStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopLevelLeafItemStyle()
		{
			return !this.TopLevelLeafItemStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeParentItemStyle()
		{
			return !this.ParentItemStyle.IsEmpty();
		}
	
		/// <summary>
		/// Returns true if a serialized style contains properties. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeafItemStyle()
		{
			return !this.LeafItemStyle.IsEmpty();
		}

		/// <summary>
		/// Show or hide the image that indicates there is a sub-menu.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_HideDropDowns")]
		public bool HideDropDowns
		{
			get
			{
				return this.rp.MenuProps.hideDropDowns;
			}
			set
			{
				this.rp.MenuProps.hideDropDowns = value;
			}
		}
	
		/// <summary>
		/// Controls how the menu is rendered when the web page is viewed with a right-to-left language such as Arabic or Hebrew.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_LeftHandDisplay")]
		public bool LeftHandDisplay
		{
			get
			{
				return this.rp.MenuProps.leftHandDisplay;
			}
			set
			{
				this.rp.MenuProps.leftHandDisplay = value;
			}
		}
	
		/// <summary>
		/// Reduce the size of the rendered code by removing spaces and linefeeds.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_BorderCollapse")]
		public bool BorderCollapse
		{
			get
			{
				return this.rp.MenuProps.borderCollapse;
			}
			set
			{
				this.rp.MenuProps.borderCollapse = value;
			}
		}
	
		/// <summary>
		/// The image displayed between top level items when the Island style is XPClient.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("ig_menuXPSpacer1.gif")]
		[LocalizedDescription("LD_XPSpacerImage")]
		public string XPSpacerImage
		{
			get
			{
				return this.rp.MenuProps.XpSpacerImage;
			}
			set
			{
				this.rp.MenuProps.XpSpacerImage = value;
			}
		}
	
		/// <summary>
		/// The width of the "hidden document frame" that broaches the gap between top level items when the Island style is XPClient.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[DefaultValue(typeof(Unit), "25px")]
		[LocalizedDescription("LD_XPSpacerWidth")]
		public Unit XPSpacerWidth
		{
			get
			{
				return this.rp.MenuProps.XpSpacerWidth;
			}
			set
			{
				this.rp.MenuProps.XpSpacerWidth = value;
			}
		}
	
		/// <summary>
		/// Allow the menu to divide the rendered output itself for performance with Netscape.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_CompactRendering")]
		public bool CompactRendering
		{
			get
			{
				return this.rp.CompactRendering;
			}
			set
			{
				this.rp.CompactRendering = value;
			}
		}

		/// <summary>
		/// Settings for expand and collapse item effects.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("LC_Behavior")]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ExpandEffects")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ExpandEffects ExpandEffects
		{
			get
			{
				return this.rp.ExpandEffects;
			}
			set
			{
				this.rp.ExpandEffects = value;
			}
		}
	
		/// <summary>
		/// Allow menu to have checkbox items.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_CheckBoxes")]
		public bool CheckBoxes
		{
			get
			{
				return this.rp.CheckBoxes;
			}
			set
			{
				this.rp.CheckBoxes = value;
			}
		}

		/// <summary>
		/// Selects one of three pre-defined styles for items displayed in a menu. You set this property to either the default WebStandard value, the Office2003 value, or the Office2003Fluid value. Default value for this property is 'WebStandard'.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(WebMenuStyle.WebStandard)]
		[LocalizedDescription("LD_WebMenuStyle")]
		public WebMenuStyle WebMenuStyle
		{
			get
			{
				return this.rp.MenuProps.WebMenuStyle;
			}
			set
			{
				this.rp.MenuProps.WebMenuStyle = value;
			}
		}
	
		/// <summary>
		/// Align the top level item text.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TextAlignment.Left)]
		[LocalizedDescription("LD_TopAligment")]
		public TextAlignment TopAligment
		{
			get
			{
				return this.rp.TopAlignment;
			}
			set
			{
				this.rp.TopAlignment = value;
			}
		}
	
		/// <summary>
		/// Image displayed for a checked item.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("")]
		[LocalizedDescription("LD_CheckedImage")]
		public string CheckedImage
		{
			get
			{
				return this.rp.CheckedImage;
			}
			set
			{
				this.rp.CheckedImage = value;
			}
		}
	
		/// <summary>
		/// Controls the vertical spacing of top-level menu items. Lower values make the menu more compact vertically.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(2)]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingTop")]
		public int ItemPaddingTop
		{
			get
			{
				return this.rp.ItemPaddingTop;
			}
			set
			{
				this.rp.ItemPaddingTop = value;
			}
		}
	
		/// <summary>
		/// Controls the distance between top-level menu items.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(1)]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemSpacingTop")]
		public int ItemSpacingTop
		{
			get
			{
				return this.rp.ItemSpacingTop;
			}
			set
			{
				this.rp.ItemSpacingTop = value;
			}
		}
	
		/// <summary>
		/// Controls the vertical spacing of child menu items. Lower values make the menu more compact vertically.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(2)]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingSubMenus")]
		public int ItemPaddingSubMenus
		{
			get
			{
				return this.rp.ItemPaddingSubMenus;
			}
			set
			{
				this.rp.ItemPaddingSubMenus = value;
			}
		}
	
		/// <summary>
		/// Controls the distance between child menu items.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(0)]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemSpacingSubMenus")]
		public int ItemSpacingSubMenus
		{
			get
			{
				return this.rp.ItemSpacingSubMenus;
			}
			set
			{
				this.rp.ItemSpacingSubMenus = value;
			}
		}
	
		/// <summary>
		/// Image displayed for an unchecked item.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("")]
		public string UncheckedImage
		{
			get
			{
				return this.rp.UncheckedImage;
			}
			set
			{
				this.rp.UncheckedImage = value;
			}
		}
	
		/// <summary>
		/// Class selector used to determine style for disabled menu items.
		/// </summary>
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraWebMenu_P_DisabledClass")]
		public string DisabledClass
		{
			get
			{
				return this.rp.DisabledClass;
			}
			set
			{
				this.rp.DisabledClass = value;
			}
		}
	
		/// <summary>
		/// Class selector used to determine style for top-level items with sub-menus.
		/// </summary>
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraWebMenu_P_TopSelectedClass")]
		public string TopSelectedClass
		{
			get
			{
				return this.rp.MenuProps.topSelectedClass;
			}
			set
			{
				this.rp.MenuProps.topSelectedClass = value;
			}
		}

		/// <summary>
		/// Client-side event handlers for this menu.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("LC_Behavior")]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebMenu_P_MenuClientSideEvents")]
		public MenuClientSideEvents MenuClientSideEvents
		{
			get
			{
				return this.rp.MenuClientSideEvents;
			}
			set
			{
				this.rp.MenuClientSideEvents = value;
			}
		}



		/// <summary>
		/// Determines if the menu is to be rendered for a horizontal or vertical menu.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(WebMenuTarget), "HorizontalMenu")]
		[LocalizedDescription("LD_UltraWebMenu_P_WebMenuTarget")]
		public WebMenuTarget WebMenuTarget
		{
			get
			{
				// Any ComponentTarget that is not one of the three menu targets reads back as
				// HorizontalMenu.
				if(this.rp.ProjectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				{
					return WebMenuTarget.HorizontalMenu;
				} 
				else if(this.rp.ProjectProps.ComponentTarget == ComponentTarget.VerticalMenu)
				{
					return WebMenuTarget.VerticalMenu;
				}
				else if(this.rp.ProjectProps.ComponentTarget == ComponentTarget.PopupMenu)
				{
					return WebMenuTarget.PopupMenu;
				}
				return WebMenuTarget.HorizontalMenu;
			}
			set
			{
				// Values other than the three handled targets are ignored, and the previous target
				// is kept.
				if(value == WebMenuTarget.HorizontalMenu)
				{
					this.rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;
				} 
				else if(value == WebMenuTarget.VerticalMenu)
				{
					this.rp.ProjectProps.ComponentTarget = ComponentTarget.VerticalMenu;
				}
				else if(value == WebMenuTarget.PopupMenu)
				{
					this.rp.ProjectProps.ComponentTarget = ComponentTarget.PopupMenu;
				}
			}
		}

		/// <summary>
		/// The collection of top-level 'Items' in the menu.
		/// </summary>
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraWebMenu_P_Items")]
		public Items Items
		{
			get
			{
				return this.rp.Items;
			}
		}

		/// <summary>
		/// The collection of different levels of 'Style' settings
		/// </summary>
		[Browsable(false)]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public Levels Levels
		{
			get
			{
				return this.rp.Levels;
			}
		}

		/// <summary>
		/// The cursor that is applied to the control and all its constituent parts.
		/// </summary>
		[DefaultValue("Default")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebTree_P_Cursor")]
		public Cursors Cursor
		{
			get
			{
				return cursor;
			}
			set
			{
				cursor = value;
			}
		}
		/// <summary>
		/// True will cause anchor tags to be rendered around a link
		/// for client side javascript support.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraWebMenu_P_RenderAnchors")]
		public bool RenderAnchors
		{
			get
			{
				return this.rp.RenderAnchors;
			}
			set
			{
				this.rp.RenderAnchors = value;
			}
		}

		/// <summary>
		/// Padding around the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebMenu_P_Padding")]
		[DefaultValue(null)]
		public Padding Padding
		{
			get 
			{
				return this.rp.Style.Padding;
			}
		}

		/// <summary>
		/// Margin around the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebMenu_P_Margin")]
		[DefaultValue(null)]
		public Margin Margin
		{
			get
			{
				return this.rp.Style.Margin;
			}
		}

		/// <summary>
		/// Specifies the image url for the indicator to drop down a submenu.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("ig_menutri.gif")]
		[LocalizedDescription("LD_SubMenuImage")]
		public string SubMenuImage 
		{
			get
			{
				return this.rp.SubMenuImage;
			}
			set
			{
				this.rp.SubMenuImage = value;
			}
		}

		/// <summary>
		/// Image for scroll up navigation
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("")]
		[LocalizedDescription("LD_ScrollImageTop")]
		public string ScrollImageTop 
		{
			get
			{
				return this.rp.ScrollImageTop;
			}
			set
			{
				this.rp.ScrollImageTop = value;
			}
		}

		/// <summary>
		/// Image for scroll down navigation
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("")]
		[LocalizedDescription("LD_ScrollImageBottom")]
		public string ScrollImageBottom 
		{
			get
			{
				return this.rp.ScrollImageBottom;
			}
			set
			{
				this.rp.ScrollImageBottom = value;
			}
		}

		/// <summary>
		/// Image for scroll up navigation disabled
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("")]
		[LocalizedDescription("LD_ScrollImageTopDisabled")]
		public string ScrollImageTopDisabled 
		{
			get
			{
				return this.rp.ScrollImageTopDisabled;
			}
			set
			{
				this.rp.ScrollImageTopDisabled = value;
			}
		}

		/// <summary>
		/// Specifies the image url for horizontal scrolling disabled (bottom).
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("")]
		[LocalizedDescription("LD_ScrollImageBottomDisabled")]
		public string ScrollImageBottomDisabled 
		{
			get
			{
				return this.rp.ScrollImageBottomDisabled;
			}
			set
			{
				this.rp.ScrollImageBottomDisabled = value;
			}
		}

		/// <summary>
		/// Image url used if no image is specified for an item.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[UrlProperty()]
		[DefaultValue("/ig_common/images/")]
		[LocalizedDescription("LD_ImageDirectory")]
		public string ImageDirectory 
		{
			get
			{
				return this.rp.ImageDirectory;
			}
			set
			{
				this.rp.ImageDirectory = value; 
			}
		}


		/// <summary>
		/// Image url used as a background image.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[UrlProperty()]
		[DefaultValue("")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_BackImageUrl")]
		public string BackImageUrl 
		{
			get
			{
				return this.rp.Style.BackgroundImage;
			}
			set
			{
				this.rp.Style.BackgroundImage = value; 
			}
		}

		/// <summary>
		/// Class selector used to determine style for all items.
		/// </summary>
		[Editor(typeof(ClassUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue("")]
		public string DefaultItemClass
		{
			get
			{
				return this.rp.DefaultItemClass;
			}
			set
			{
				this.rp.DefaultItemClass = value;
			}
		}
	
		/// <summary>
		/// Default image
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		[DefaultValue("")]
		[LocalizedDescription("LD_DefaultImage")]
		public string DefaultImage 
		{
			get
			{
				return this.rp.DefaultImage;
			}
			set
			{
				this.rp.DefaultImage = value; 
			}
		}

		/// <summary>
		/// String containing comma-delimited list of the class names associated with this control.
		/// </summary>
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public string CssClass 
		{
			get
			{
				return this.rp.CssClass;
			}
			set
			{
				this.rp.CssClass = value;
			}
		}

		/// <summary>
		/// Class selector used to determine style for items when mouse hovers. Overrides a style set in the item's Style property.
		/// </summary>
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue("")]
		public string HoverClass
		{
			get
			{
				return this.rp.HoverClass;
			}
			set
			{
				this.rp.HoverClass = value;
			}
		}

		/// <summary>
		/// Class selector used to determine style for separator items.
		/// </summary>
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue("")]
		public string SeparatorClass
		{
			get
			{
				return this.rp.SeparatorClass;
			}
			set
			{
				this.rp.SeparatorClass = value;
			}
		}


		/// <summary>
		/// Class selector used to determine style for menu items that "float" outside the normal flow of the menu.
		/// </summary>
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue("")]
		public string DefaultIslandClass
		{
			get
			{
				return this.rp.DefaultIslandClass;
			}
			set
			{
				this.rp.DefaultIslandClass = value;
			}
		}

		/// <summary>
		/// Use to create styles from the visual editor, and select styles dynamically.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraWebMenu_P_Styles")]
		public Styles Styles
		{
			get
			{
				return this.rp.styles;
			}
		}

		/// <summary>
		/// Specifies the XML filename or URL to populate the control or just the XML that is the source of the menu.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		[LocalizedDescription("LD_UltraWebMenu_M_FileUrl")]
		public string FileUrl 
		{
			get
			{
				return this.fileUrl;
			}
			set
			{
				// The value is trimmed, so surrounding whitespace does not count in the non-empty
				// check in PerformDataBinding. Null stays null, which means no file binding.
				this.fileUrl = (value == null) ? null : value.Trim();
			}
		}
	
		/// <summary>
		/// When binding the control to an XML file or script, indicates whether or not to override the items, styles, both, or do nothing.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DefaultValue(typeof(FileFlags), "StylesAndItems")]
		[LocalizedDescription("LD_UltraWebMenu_P_FileFlags")]
		public FileFlags FileFlags
		{
			get
			{
				return this.fileFlags;
			}
			set
			{
				this.fileFlags = value;
			}
		}
	
		/// <summary>
		/// XSL stylesheet file path that is applied to the XML document.
		/// </summary>
		[LocalizedCategory("LC_File URLs")]
		[DefaultValue("")]
		[Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraWebMenu_P_XSLFile")]
		public string XSLFile
		{
			get
			{
				return this.xslFile;
			}
			set
			{
				this.xslFile = value;
			}
		}

		/// <summary>
		/// The name of the JavaScript file used for all client-side functionality.
		/// </summary>
		[LocalizedCategory("LC_JavaScript_Files")]
		[LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFilename")]
		public string JavaScriptFilename 
		{
			get
			{
				return this.rp.MenuProps.JavaScriptFileName;
			}
			set
			{
                // This specific script path is replaced by the embedded script resource name, so
                // pages that still name it get the built-in script. Any other value is stored as
                // given.
                if ( value == "/ig_scripts2/ig_webmenu2.js" )
				{
					this.rp.MenuProps.JavaScriptFileName 
                        = JavaScriptFileNameDefault;
					return; 
				}
				this.rp.MenuProps.JavaScriptFileName = value;
			}
		}

		/// <summary>
		/// The name of the JavaScript file used for client-side common functionality.
		/// </summary>
		[LocalizedCategory("LC_JavaScript_Files")]
		[Editor(typeof(FilePathUIEditor),typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFileNameCommon2")]
		public string JavaScriptFileNameCommon
		{
			get
			{
				return this.rp.JavaScriptFileNameCommon;
			}
			set
			{
				this.rp.JavaScriptFileNameCommon 
					= value;
			}
		}


		/// <summary>
		/// Target the dHTML menu for a specific browser. The default value 'Auto' indicates that the menu will auto-detect the appropriate browser at runtime.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(BrowserTarget), "Auto")]
		[LocalizedDescription("LD_UltraWebMenu_P_BrowserTarget")]
		public BrowserTarget BrowserTarget
		{
			get
			{
				return this.rp.ProjectProps.BrowserTarget;
			}
			set
			{
				this.rp.ProjectProps.BrowserTarget = value;
			}
		}

		/// <summary>
		/// Whether or not the menu renders its client-side events to automatically 
		/// submit the page back to the server when an item is selected.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraWebMenu_P_AutoPostBack")]
		public bool AutoPostBack
		{
			get
			{
				return this.rp.AutoPostBack;
			}
			set
			{
				this.rp.AutoPostBack = value;
			}
		}

		/// <summary>
		/// Initializes the current styles based on the current 'Appearance'
		/// settings.
		/// </summary>
		public void InitializeDefaultStyles()
		{
			this.rp.InitializeDefaultMenuStyles();
		}

		/// <summary>
		/// Clears all items from the menu.
		/// </summary>
		private void ClearAll()
		{
			this.rp.Items.Clear();
		}
	
		/// <summary>
		/// Removes all items and styles from the collections and reset all render settings to
		/// the default after a contextmenu is used.
		/// </summary>
		public void Reset()
		{
			this.rp.Style.Reset();
			// Reset clears the style, items, styles and levels. Other render settings keep their
			// current values.
			this.Items.Clear();
			this.Styles.Clear();
			this.Levels.Clear();
		}
	
	
		#endregion Properties
		#region Methods

		/// <summary>
		/// Set the presets styles of the menu using one of the canned values provided.
		/// Note: Deprecated in 04.3.
		/// Use the LoadPreset method instead to access the XML preset.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Deprecated in NetAdvantage 2004 Volume 3: Use the LoadPreset method instead to access the XML preset.", false)]
		public void SetStylePresets(WebMenuStylePresets preset, bool resetStyles)
		{
			// With resetStyles set, the existing styles are cleared first. Otherwise the preset is
			// layered over what is already set.
			if(resetStyles)
			{
				PresetMethods.ResetMenuStyles(this.rp);
			}
			// The preset helpers receive only rp, so rp must point back to this menu before any of
			// them runs.
			rp.webMenu = this;
			// The checks are independent ifs over one enum value, so at most one preset method
			// runs. An unlisted value changes nothing beyond the optional reset.
			if(preset == WebMenuStylePresets.WebStandard)
				PresetMethods.DoWebStandardMenu(this.rp);
			if(preset == WebMenuStylePresets.JetBlack)
				PresetMethods.DoJetBlackMenu(this.rp);
			
			if(preset == WebMenuStylePresets.Office2003Silver)
				PresetMethods.DoOffice2003Silver(this.rp);
			if(preset == WebMenuStylePresets.Office2003Blue)
				PresetMethods.DoOffice2003Blue(this.rp);
			if(preset == WebMenuStylePresets.Office2003Olive)
				PresetMethods.DoOffice2003Olive(this.rp);
			
			if(preset == WebMenuStylePresets.Win2000)
				PresetMethods.DoWinClientMenu(this.rp);
			if(preset == WebMenuStylePresets.WinXPSilver)
				PresetMethods.DoXPClientMenuSilver(this.rp);
			if(preset == WebMenuStylePresets.WinXPBlue)
				PresetMethods.DoXPClientMenuBlue(this.rp);
			if(preset == WebMenuStylePresets.WinXPOlive)
				PresetMethods.DoXPClientMenuOlive(this.rp);
			if(preset == WebMenuStylePresets.MSDN)
				PresetMethods.DoMSDNMenu(this.rp);
		}

		#endregion Methods
		#region Events
	
		/// <summary>
		/// Event fired when a menu item is clicked.
		/// </summary>
		public event MenuItemClickedEventHandler MenuItemClicked
		{
			// Add and remove lock on the instance, so concurrent subscriptions do not lose
			// handlers from the delegate field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.menuItemClicked += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.menuItemClicked -= value;
			}
		} // MenuItemClicked

		/// <summary>
		/// Event fired when a menu item is checked or unchecked.
		/// </summary>
		public event MenuItemCheckedEventHandler MenuItemChecked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.menuItemChecked += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.menuItemChecked -= value;
			}
		} // MenuItemChecked

		/// <summary>
		/// Event fired when a menu item is bound when binding using the filename or script property.
		/// </summary>
		public event MenuItemBoundEventHandler MenuItemBound
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.menuItemBound += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.menuItemBound -= value;
			}
		} // MenuItemBound

		internal void OnMenuItemClick(Item item)
		{
			// Without subscribers nothing is raised. PreRender uses the same null test to decide
			// whether click postbacks are needed at all.
			if(this.menuItemClicked != null)
			{
				this.menuItemClicked(this, new WebMenuItemEventArgs(item));
			}
		} // OnMenuItemClick

		public virtual void OnMenuItemChecked(Item item, bool oldChecked)
		{
			if(this.menuItemChecked != null)
			{
				// oldChecked is the value before the postback changed it. Handlers can compare it
				// with item.Checked to see the transition.
				this.menuItemChecked(this, new WebMenuItemCheckedEventArgs(item, oldChecked));
			}
		}
	
		internal void OnMenuItemBound(Item item)
		{
			if(this.menuItemBound != null)
			{
				// The bound event is raised while the item's data item is still set.
				// BindItemChildren clears it straight after this call.
				this.menuItemBound(this, new WebMenuItemEventArgs(item));
			}
		} // OnMenuItemBound
		
		#endregion Events
		#region Utilties

		/// <summary>
		/// Resolves an underscore-separated address into an item. The first segment is skipped, and
		/// each later segment is a 1-based index into the current level's items. For example,
		/// "x_2_3" takes the 2nd top-level item and then its 3rd child.
		/// </summary>
		protected Item NodeFromAddress(string address)
		{
			// The address comes from the client postback argument.
			string [] arrAdd = address.Split('_');
			int iCt = arrAdd.Length;
	
			Items items = this.Items;
			Item item = null;
			
			// The loop starts at 1 because segment 0 is not an index. An address with no
			// underscore returns null.
			for(int z = 1; z < iCt; z ++ )
			{
				// Convert.ToInt16 throws on text that is not numeric or does not fit in a short.
				// That exception is not caught here.
				int myIndex = Convert.ToInt16(arrAdd[z]) - 1;
				if(myIndex < 0 || myIndex >= items.Count)
				{
					return null;
				}
				item = items[myIndex];
				if(item == null)
				{
					return null;
				}
				// Each step moves one level down, so the item returned is the one named by the
				// last segment.
				items = item.Items;

			}
			
			return item;
		} // NodeFromAddress
		/// <summary>
		/// The public counterpart of NodeFromAddress, using the same address rules.
		/// </summary>
		public 	Item GetItemFromId(string address)
		{
			string [] arrAdd = address.Split('_');
			int iCt = arrAdd.Length;
	
			Items items = this.Items;
			Item item = null;
			
			for(int z = 1; z < iCt; z ++ )
			{
				int myIndex = Convert.ToInt16(arrAdd[z]) - 1;
				if(myIndex < 0 || myIndex >= items.Count)
				{
					return null;
				}
				item = items[myIndex];
				if(item == null)
				{
					return null;
				}
				items = item.Items;

			}
			
			return item;
		} // GetItemFromId
		/// <summary>
		/// The postback argument has the form "address:action". Anything without exactly one colon
		/// is ignored.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			if(eventArgument == null)
				return;
			string[] ary = eventArgument.Split(':');
			if(ary == null)
				return;
			if(ary.Length != 2)
				return;

			// The item is resolved first. Every action below requires a non-null item, so an
			// unknown address does nothing.
			Item theItem = NodeFromAddress(ary[0]);

			if(theItem != null && ary[1] == "MenuClick")
			{
				OnMenuItemClick(theItem);
			} 
			else if(theItem != null && ary[1] == "Check")
			{
				// Check and Uncheck set the item's state on the server before raising the checked
				// event, with the previous value passed along.
				bool oldVal = theItem.Checked;
				theItem.Checked = true;
				OnMenuItemChecked(theItem, oldVal);
			}
			if(theItem != null && ary[1] == "Uncheck")
			{
				bool oldVal = theItem.Checked;
				theItem.Checked = false;
				OnMenuItemChecked(theItem, oldVal);
			}
		}

		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
		{
			// The data is read by UniqueID, not by postDataKey. It is the hidden field the client
			// script writes.
			this._value = values[this.UniqueID];

			// Only a non-empty value returns true, so RaisePostDataChangedEvent runs only when
			// there is something to parse.
			if(this._value != null && this._value.Length > 0) 
				return true;
			return false;
		}

		/// <summary>
		/// Applies client-side checkbox changes. _value holds records, each ending with "&lt;%;"
		/// and shaped like "address:Chck=1". For example, "x_1_2:Chck=0&lt;%;" unchecks the 2nd
		/// child of the 1st top-level item.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
				
			int last = 0;
			
			// A record after the last "<%;" is never read, because the loop only visits text that
			// ends in a terminator.
			int loc = this._value.IndexOf("<%;", 0);
			Item item = null;
			while(loc >= 0)
			{
				string sItemVal = this._value.Substring(last, loc - last);
	
				// The action is the four characters after the first colon. Only "Chck" changes
				// state, and other actions are walked but ignored.
				string action = sItemVal.Substring(sItemVal.IndexOf(":") + 1, 4);
				string strVal = null;
				bool chkVal = false;
				if(action == "Chck")
				{
					strVal = sItemVal.Substring(sItemVal.IndexOf("=") + 1);
					// "1" means checked. Any other value after "=" means unchecked.
					if(strVal == "1")
					{
						chkVal = true;
					}
					else
					{
						chkVal = false;
					}
				}
	
				string address = sItemVal.Substring(0, sItemVal.IndexOf(":"));
				string [] arrAdd = address.Split('_');
				int iCt = arrAdd.Length;

				Items items = this.Items;
				// The address follows the same rules as NodeFromAddress: segment 0 is skipped and
				// indices are 1-based. An index outside the items leaves no item to change.
				for(int z = 1; z < iCt; z ++ )
				{
					int myIndex = System.Convert.ToInt16(arrAdd[z]);
					if(myIndex < 1 || myIndex > items.Count)
					{
						item = null;
						break;
					}
					item = items[myIndex - 1];
					if(item != null)
					{
						items = item.Items;
					}
				}
				if(item != null && action == "Chck")
				{
					item.Checked = chkVal;
				}



				// The terminator is three characters long, so the next record starts right after
				// it.
				last = loc + 3;
				loc = this._value.IndexOf("<%;", last);
			}		
		} // RaisePostDataChangedEvent

		/// <summary>
		/// The object the menu is bound to. Hierarchical data sources are handed to the base control,
		/// other objects are bound through the menu's own data binding.
		/// </summary>
		[DefaultValue((string)null)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraWebTree_P_DataSource")]
		[LocalizedCategory("LC_Data")]
		public override object DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				// Null and hierarchical sources, or IDataSource sources, go to the base control.
				// Anything else, such as a DataSet or a plain enumerable, is kept privately and
				// bound by DataBindMenu in PerformDataBinding. Only one of the two paths is ever
				// active.
				if(value == null || value is IHierarchicalDataSource || value is IDataSource || value is IHierarchicalEnumerable)
				{
					this.dataSource = null;
					base.DataSource = value;
					return;
				}
				this.dataSource = value;
			}
		}

		protected override void LoadViewState(object savedState)
		{
			object baseState = null;
			object[] states = null;

			if(savedState != null)
			{
				states = (object[])savedState;
				// The state must be the triple written by SaveViewState. Any other shape is
				// rejected.
				if(states.Length != 3)
				{
					throw new ArgumentException("Invalid ViewState");
				}
				baseState = states[0];
			}
			// The base state is always restored, even when savedState is null, so the base control
			// stays consistent.
			base.LoadViewState(baseState);
			if(states != null && states[1] != null)
			{
				((IStateManager)this.rp).LoadViewState(states[1]);
			}
			if(states != null && states[2] != null)
			{
				((IStateManager)this.DataBindings).LoadViewState(states[2]);
			}
			// After ViewState restore the item tree needs its parent references and owner rebuilt,
			// because those links are not part of the saved state.
			this.dataBinding.rp = this.rp;
			this.rp.Items.setReferences(null);
			this.rp.Items.setControl(this);
		}

		protected override void TrackViewState()
		{
			// The base, render properties and bindings all track together, so changes made after
			// this point go into the same ViewState triple.
			base.TrackViewState();
			((IStateManager)this.rp).TrackViewState();
			((IStateManager)this.DataBindings).TrackViewState();
		}

		protected override object SaveViewState()
		{
			object baseState = base.SaveViewState();
			object propsState = ((IStateManager)this.rp).SaveViewState();
			object dataBindingsState = ((IStateManager)this.DataBindings).SaveViewState();

			// Null is returned only when the base and render properties have no state. Binding
			// state alone is then dropped.
			if(baseState != null || propsState != null)
			{
				// The order matters: base, then render properties, then data bindings.
				// LoadViewState reads them by position.
				return new object[] { baseState, propsState, dataBindingsState };
			}
			return null;
		}

		[LocalizedCategory("Data"),
		 DefaultValue("")]
		public string DataMember {
			get {
				object o = ViewState["DataMember"];
				if (o != null)

					return(string)o;
				else
					return string.Empty;
			}
			set {
				ViewState["DataMember"] = value;
			}
		}

		/// <summary>
		/// There are three binding paths with a fixed priority. FileUrl wins first, then the
		/// private non-hierarchical DataSource, then the base hierarchical binding through
		/// DataSource or DataSourceID.
		/// </summary>
		protected override void PerformDataBinding() 
		{
			// file urls
			if(this.fileUrl != null && this.fileUrl.Length > 0)
			{
				// don't databind to the file when in the web forms designer
				if(this.Page.Site != null && this.Page.Site.DesignMode)
				{
					// Nothing is read in the designer, so markup items are not overwritten while
					// editing.
					return;
				}

				// check for running from xslt filter
				if(this.xslFile != null && this.xslFile.Length > 0)
				{
					// When an XSL file is set, the transform replaces the items, and FileFlags is
					// not consulted.
					this.TransformXmlFileIn(this.fileUrl, this.xslFile);
					return;
				}	
				
				// Reading the XML file can set BrowserTarget, so the value configured on the
				// control is restored afterwards.
				BrowserTarget savedBrowser = this.BrowserTarget;
		
				if(this.fileFlags == FileFlags.ItemsOnly)
				{
					this.ReadXmlFile(this.fileUrl, true, false);
				}
				if(this.fileFlags == FileFlags.StylesOnly)
				{
					this.ReadXmlFile(this.fileUrl, false, true);
				}
				if(this.fileFlags == FileFlags.StylesAndItems)
				{
					this.ReadXmlFile(this.fileUrl, true, true);
				}
				this.BrowserTarget = savedBrowser;
				return;
			} // end of file binding
			else if (dataSource != null) {
				if (dataSource is DataSet) { 
					if (DataMember == null || DataMember.Length == 0) {
						// A DataSet needs DataMember to choose the table to bind.
						throw new DataException(SR.GetString("LE_V2_Exception_3"));
					}
					DataSet set = (DataSet)dataSource;
					DataView dataView = set.Tables[DataMember].DefaultView;
					this.dataBinding.DataBind(dataView, DataMember, this.rp.Items);
				}

				// A DataSet is also IEnumerable, so it is bound a second time through this path
				// after the table view.
				if (dataSource is System.Collections.IEnumerable) {
					System.Collections.IEnumerable enumerable = (System.Collections.IEnumerable)dataSource;
					this.dataBinding.DataBind(enumerable, DataMember,this.rp.Items);
					return;			
				}
			} else {
				base.PerformDataBinding();

				// Without a source or DataSourceID there is nothing to bind, and the current items
				// are left untouched.
				if ((!DesignMode && _dataBound && DataSourceID == null) || DataSourceID.Length == 0) {
					if (this.DataSource == null) {
						return;
					}
				}

				// A temporary root item wraps the real top-level collection, so the recursive
				// binder can treat the top level like any other parent.
				Item current = new Item();
				current.setItems(this.Items);
				BindTopLevelItems (current);

				// This records that binding happened, which the early-exit test above uses.
				if(!string.IsNullOrEmpty(this.DataSourceID) || this.DataSource != null)
					this._dataBound = true;
			}
		}
	
        /// <summary>
        /// Collection of items used to bind this to external datasources.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("TreeView_DataBindings")]
        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual ItemBindingCollection DataBindings
        {
            get
            {
                // The collection is created lazily on first access and reused from then on.
                // ViewState tracking and loading go through this getter.
                if (_bindings == null)
                {
                    _bindings = new ItemBindingCollection(this);
                }

                return _bindings;
            }
        }

		/// <summary>
		/// Method to bind top level items when not using the data source properties.
		/// </summary>
		private void BindTopLevelItems(Item item) {
			// Use the Item's DataPath to get the view.
			HierarchicalDataSourceView view = GetData( item.DataPath );


			if (IsBoundUsingDataSourceID || DataSource != null) {
				// A bound control with no view is a configuration error and is reported with the
				// control ID.
				if (view == null) {
					throw new InvalidOperationException(SR.GetString("TreeView_DataSourceReturnedNullView", new Object[] {this.ID}));
				}
				// In the designer an empty source is treated as an error, so the user sees that
				// the source produced nothing.
				if (DesignMode) {
					bool isEmptyViewList = true;
					IHierarchicalEnumerable tempEnumerable = view.Select();
					foreach (Object data in tempEnumerable) {
						isEmptyViewList = false;
						break;
					}
					if (isEmptyViewList) {
						throw new Exception(SR.GetString("InvalidDataSource"));
					}
				}
				IHierarchicalEnumerable enumerable = view.Select();
				if (enumerable != null) {
					BindItemChildren(item, enumerable, true, true);
				}
				else {
					// A null enumerable empties the top level instead of leaving stale items.
					item.Items.Clear();
				}
			}
		}
		
		/// <summary>
		/// Method to bind child menu items to a hierarchical dataset.
		/// Used when binding to an XmlDocument or using DataSourceID.
		/// </summary>
		private void BindItemChildren(Item menuItem, IHierarchicalEnumerable enumerable, bool ignoreLoadOnDemand, bool firstLevel) {
			// Top-level items are level 0. Deeper items are one level below their parent.
			// MaxDataBindDepth -1 means there is no limit. For example, with a depth of 1, levels
			// 0 and 1 are bound and level 1 items get no children.
			int level = menuItem.Level + 1;
			if(firstLevel)
				level = 0;

			if (MaxDataBindDepth == -1 || level <= MaxDataBindDepth) {
				// Existing children are cleared before the items are rebuilt, so binding again
				// does not duplicate them.
				menuItem.Items.Clear();
	
				
				foreach (Object data in enumerable) {
					IHierarchyData hierarchyData = enumerable.GetHierarchyData(data);
					string text = null;
					string tag = null;
					string targetUrl = String.Empty;
					string imageUrl = String.Empty;
					string targetFrame = String.Empty;
					string toolTip = String.Empty;
					bool showCheckBox = false;

					string itemType = hierarchyData.Type;
					
					// A binding matched by data type and level takes precedence. Without one,
					// INavigateUIData supplies the fields. Otherwise only the text from ToString
					// is used.
					ItemBinding binding = DataBindings.GetBindingFromContext(itemType, level);
					if (binding != null) {
						PropertyDescriptorCollection propDescCol = TypeDescriptor.GetProperties(data);
						
						// Get Text
						string textPropertyName = binding.TextField;
						if (textPropertyName.Length > 0) {
							PropertyDescriptor dataPropertyDescriptor = propDescCol.Find(textPropertyName, true);
							if (dataPropertyDescriptor != null) {
								object dataText = dataPropertyDescriptor.GetValue(data);
								if (dataText != null) {
									// FormatString is applied to the raw field value through
									// String.Format. For example, "Item {0}" with 5 gives "Item
									// 5".
									if (binding.FormatString.Length > 0)
										text = String.Format(binding.FormatString, dataText);
									else
										text = dataText.ToString();
								}
							}
						}
						// The literal binding Text is the fallback when the field is missing, null
						// or empty. Tag, ImageUrl, TargetUrl and ToolTip follow the same pattern
						// below.
						if( (text == null  ||  text.Length == 0)  &&  binding.Text != null  &&  binding.Text.Length > 0 )
							text = binding.Text;

						// Get Tag/Value
						string tagPropertyName = binding.TagField;
						if (tagPropertyName.Length > 0) {
							PropertyDescriptor dataPropertyDescriptor = propDescCol.Find(tagPropertyName, true);
							if (dataPropertyDescriptor != null) {
								object dataValue = dataPropertyDescriptor.GetValue(data);
								if (dataValue != null) {
									tag = dataValue.ToString();
								}
							}
						}
						if (tag == null  ||  tag.Length == 0) {
							tag = binding.Tag;
						}

						// Get ImageUrl
						string imageUrlPropertyName = binding.ImageUrlField;
						if (imageUrlPropertyName.Length > 0) {

							PropertyDescriptor dataPropertyDescriptor = propDescCol.Find(imageUrlPropertyName, true);
							if (dataPropertyDescriptor != null) {
								object dataImgUrl = dataPropertyDescriptor.GetValue(data);
								if (dataImgUrl != null) {
									imageUrl = dataImgUrl.ToString();
									// An app-relative prefix in front of an absolute scheme is
									// removed. For example, "~/http..." becomes "http...", so the
									// URL is not treated as relative to the app.
									if( imageUrl.StartsWith("~/http") || imageUrl.StartsWith("~/file://") )
									{
										imageUrl = imageUrl.Remove(0,2);
									}
								}
							}
						}
						if (imageUrl.Length == 0){
							imageUrl = binding.ImageUrl;
						}

						// Get TargetUrl
						string targetUrlPropertyName = binding.TargetUrlField;
						if (targetUrlPropertyName.Length > 0) {
							PropertyDescriptor dataPropertyDescriptor = propDescCol.Find(targetUrlPropertyName, true);
							if (dataPropertyDescriptor != null) {
								object dataNavigateUrl = dataPropertyDescriptor.GetValue(data);
								if (dataNavigateUrl != null) {
									targetUrl = dataNavigateUrl.ToString();
								}
							}
						}
						if (targetUrl.Length == 0) {
							targetUrl = binding.TargetUrl;
						}

						// Get ToolTip
						string toolTipPropertyName = binding.ToolTipField;
						if (toolTipPropertyName.Length > 0) {
							PropertyDescriptor dataPropertyDescriptor = propDescCol.Find(toolTipPropertyName, true);
							if (dataPropertyDescriptor != null) {
								object dataToolTip = dataPropertyDescriptor.GetValue(data);
								if (dataToolTip != null) {
									toolTip = dataToolTip.ToString();
								}
							}
						}
						if (toolTip.Length == 0) {
							toolTip = binding.ToolTip;
						}

						// Get TargetFrame
						targetFrame = binding.TargetFrame;

						// Get ShowCheckBox
						showCheckBox = binding.ShowCheckBox;
					}
					else if (data is INavigateUIData) {
						// This is for file based datasources
						INavigateUIData navigateData = (INavigateUIData)data;
						text = navigateData.Name;
						tag = navigateData.Value;
						targetUrl = navigateData.NavigateUrl;
						toolTip = navigateData.Description;
					}

					// The item text is never null, so an item is always created below.
					if(text == null)
						text = data.ToString();

					Item item = null;
					if (text != null  ||  tag != null)
						item = new Item(text, tag, imageUrl, targetUrl, targetFrame);
					if (item != null) {
						if (toolTip.Length > 0) {
							item.ToolTip = toolTip;
						}
						if (showCheckBox) {
							item.CheckBox = Infragistics.WebUI.UltraWebNavigator.CheckBoxes.True;
						} 
						// The hierarchy path is stored on the item so that later lookups can find
						// its data again.
						item.SetDataPath(hierarchyData.Path);
						item.SetDataBound(true);
						menuItem.Items.Add(item);
						
						// The data item is exposed only while MenuItemBound runs, and is then
						// cleared, so it is not kept on the item afterwards.
						item.SetDataItem(hierarchyData.Item);
						this.OnMenuItemBound(item);
						item.SetDataItem(null);
						if (hierarchyData.HasChildren) {
							// Children are bound only while level is strictly below the limit.
							// This matches the check on entry for the next level.
							if(MaxDataBindDepth == -1 || level < MaxDataBindDepth)
							{
								IHierarchicalEnumerable childrenEnumerable = hierarchyData.GetChildren();
								if (childrenEnumerable != null) {
									BindItemChildren(item, childrenEnumerable, false, false);
								}
							}
						}
					}
				}
			}
		}
		
		#endregion Utilties
	
		#region LoadXMLFile
		public int ReadXmlFile(string filename, bool bReadData, bool bReadStyles)
		{
			String fname = "";

			// Relative file names are resolved against the application's physical folder. The
			// working directory is switched to it while the file is read, one menu at a time, and
			// switched back however the read ends.
			string appPhysicalPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			
			lock(currentDirectoryLock)
			{
				string savedDir = System.IO.Directory.GetCurrentDirectory();
				System.IO.Directory.SetCurrentDirectory(appPhysicalPath);

				fname += filename;
				int readResult = -1;

				try
				{
					using( System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(fname) )
					{
						// With no resolver, external DTDs and entities are not fetched while the file
						// is read.
						xmlReader.XmlResolver = null;

						readResult 
							= this.ReadXmlText(xmlReader, bReadData, bReadStyles);
					}
				}
				catch(System.Exception e)
				{
					// At runtime the read error propagates to the page. In the designer it is
					// swallowed, and -1 is returned.
					if(this.Page.Site == null || ! this.Page.Site.DesignMode)
					{
						// throw to browswer
						throw;
					} 
				}
				finally
				{
					if(savedDir.Length > 0)
						System.IO.Directory.SetCurrentDirectory(savedDir);
				}

				
				return readResult;
			}
		}
	
		public int ReadXmlText(System.Xml.XmlTextReader xmlReader, bool bReadData, bool bReadStyles)
		{
			// load the entire doc in one call
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			xmlDoc.Load(xmlReader);
			return this.ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
		}
		public int ReadXmlDoc(System.Xml.XmlDocument xmlDoc, bool bReadData, bool bReadStyles)
		{
			XmlRead xmlRead = new XmlRead();
			// XmlRead writes into rp, and bReadData and bReadStyles select which parts are
			// applied.
			return xmlRead.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, this.rp.projectProps, this.rp);
		}
		
		#endregion LoadXMLFile
		#region XML Filter
		public void TransformXmlFileIn(string dataUrl, string xslFile)
		{
			// The transform rebuilds the items, so the existing ones are cleared first.
			this.Items.Clear();

			string appPhysicalPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			// The transform runs with the working directory set to the application folder, so
			// relative XML and XSL paths resolve there. Like ReadXmlFile it holds the working
			// directory for one menu at a time and switches it back however the transform ends.
			lock(currentDirectoryLock)
			{
				string savedDir = System.IO.Directory.GetCurrentDirectory();
				System.IO.Directory.SetCurrentDirectory(appPhysicalPath);
				try
				{
					XmlRead xmlRead = new XmlRead();
					xmlRead.TransformXmlDocIn(xslFile, dataUrl, this.rp.projectProps, this.rp);
				}
				finally
				{
					System.IO.Directory.SetCurrentDirectory(savedDir);
				}
			}
		}

#endregion

		#region Find

		/// <summary>
		/// Finds first item in the menu that has text matching the specified
		/// criteria.
		/// </summary>
		/// <param name="text">The text to  match.</param>
		/// <param name="caseSensitive">Indicates if this should be an exact 
		/// match (i.e. same case) or not.</param>		
		/// <returns>The first item found that matches the specified criteria.
		/// </returns>
		public Item Find(string text, bool caseSensitive)
		{
			// The search walks the menu's own enumerator, and the first match in enumeration order
			// wins. No match returns null.
			foreach ( Item item in this ) 
			{
				if ( compare(text, item.Text, caseSensitive) )
					return item;
			}

			return null;
		}
		
        /// <summary>
        /// Finds first item in the menu whose tag equals the specified object.
        /// </summary>
        /// <param name="dataTag">The tag to match.</param>
        /// <returns>The first item found that matches the specified criteria.
        /// </returns>
        public Item Find(object dataTag)
        {
            foreach (Item item in this)
            {
                // Equals is called on dataTag, so a null dataTag throws rather than matching a
                // null Tag.
                if (dataTag.Equals(item.Tag))
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Finds the first item in the menu after the specified item that has
        /// text matching the specified criteria.
        /// </summary>
        /// <param name="startAfterItem">The item after which the search begins.
        /// </param>
        /// <param name="text">The text to  match.</param>
        /// <param name="caseSensitive">Indicates if this should be an exact 
        /// match (i.e. same case) or not.</param>		
        /// <returns>The first item found that matches the specified criteria.
        /// </returns>
        public Item FindNext(Item startAfterItem, string text, bool caseSensitive)
        {
            // The enumerator starts after startAfterItem, so that item itself is never returned.
            IEnumerator e = new ItemEnumerator(this, startAfterItem);
            bool current = e.MoveNext();

            while (current)
            {
                Item item = (Item)e.Current;
                if (item != null && 
                    this.compare(text, item.Text, caseSensitive))
                    return item;

                current = e.MoveNext();
            }

            return null;
        }

        private bool compare(string first, string second, bool caseSensitive)
        {
            // The comparison uses the current culture. caseSensitive false ignores case. Null
            // compares equal only to null.
            return (0 == string.Compare(first, second, !caseSensitive, System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Finds the first item in the menu after the specified item whose tag
        /// equals the specified object.
        /// </summary>
        /// <param name="startAfterItem">The item after which the search begins.
        /// </param>
        /// <param name="dataTag">The tag to match.</param>
        /// <returns>The first item found that matches the specified criteria.
        /// </returns>
        public Item FindNext(Item startAfterItem, object dataTag)
        {
            IEnumerator e = new ItemEnumerator(this, startAfterItem);
            bool current = e.MoveNext();

            while (current)
            {
                Item item = (Item)e.Current;
                if (item != null &&
                    dataTag.Equals(item.Tag))
                    return item;

                current = e.MoveNext();
            }
            return null;
        }
     

		#endregion Find
		#region ItemCollection

		/// <summary>
		/// Gets an IEnumreator instance that can be used to iterate through the
		/// items in the control.</summary>
		/// <returns>An IEnumerator instance that can be used to iterate through 
		/// the items.</returns>
		public IEnumerator GetEnumerator()
		{
			return new ItemEnumerator(this);
		}
	
		#endregion ItemCollection
		#region getRenderer

		private NavRendererBase getRenderer()
		{
			// In the designer the rich renderer is always used, so the preview does not depend on
			// a browser.
			if(this.Site != null && this.Site.DesignMode)
			{
				this.renderer = new RenderDhtmlMenu(this.rp);
				return this.renderer; 
			}
			if(this.BrowserTarget == BrowserTarget.DownLevel)
			{
				// Forced down-level output also marks the browser as Nav4 for the simple renderer.
				this.rp.Browser = "Nav4";
				this.renderer = new RenderDownLevelMenu(this.rp);
			}
			else if(this.BrowserTarget == BrowserTarget.UpLevel)
			{
				this.renderer = new RenderDhtmlMenu(this.rp);
			}
			else
			{
				string browserType 
					= this.Page.Request.Browser.Browser;
				string browserVersion 
					= this.Page.Request.Browser.Version;

				// Only the major version counts. For example, "6.0" gives 6. A version that cannot
				// be parsed leaves 0, which selects simple output.
				string[] arr = browserVersion.Split('.');
				int major = 0;
				try
				{
					if(arr.Length > 0)
					{
						major = Convert.ToInt32(arr[0]);
					}
				}
				catch(System.Exception)
				{
				}
			
				// IE and Netscape above version 4 get rich output. Every other browser gets the
				// simple renderer.
				if (browserType == "IE")
				{
					if(major > 4)
					{
						this.renderer = new RenderDhtmlMenu(this.rp);
					}
					else
					{
						this.renderer = new RenderDownLevelMenu(this.rp);
					}				
				}
				else if (browserType == "Netscape" && major > 4) 
				{
					this.renderer = new RenderDhtmlMenu(this.rp);
				} 		
				else 
				{
					this.renderer = new RenderDownLevelMenu(this.rp);
				}
			}
			return this.renderer;
		}
	
		#endregion getRenderer
		#region Event Handlers

		public void PreRenderMenu(object sender, System.EventArgs e)
		{
			// generate a "unique" id for the control
			this.rp.UniqueID = this.UniqueID;

			// Name and owner are refreshed before the renderer is chosen and scripts are
			// generated, because the script keys below use rp.Name.
			this.rp.CleanName();
			this.rp.webMenu = this;
			this.rp.owner = this;
			if(this.renderer == null)
			{
				this.renderer = this.getRenderer();
			}
			// With AutoPostBack both events post back. Otherwise each posts only when it has a
			// server handler, which avoids round trips nobody listens to.
			if(this.AutoPostBack)
			{
				this.rp.FireMenuItemClickedEvent = true;
				this.rp.FireMenuItemCheckedEvent = true;
			}
			else
			{
				if(this.menuItemClicked != null)
				{
					// only raise the client events and do the post to the server
					// if we actually need to do this
					this.rp.FireMenuItemClickedEvent = true;
				}
				else
				{
					this.rp.FireMenuItemClickedEvent = false;
				}
				if(this.menuItemChecked != null)
				{
					// only raise the client events and do the post to the server
					// if we actually need to do this
					this.rp.FireMenuItemCheckedEvent = true;
				}
				else
				{
					this.rp.FireMenuItemCheckedEvent = false;
				}
			}

			string appPhysicalPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			this.rp.MenuProps.javaArraysFileName = appPhysicalPath;
			this.rp.MenuProps.javaArraysFileName += "HM_Arrays.js";

			// The page must route RaisePostBackEvent to this control even when the postback did
			// not name it.
			this.Page.RegisterRequiresRaiseEvent(this);

			// Requesting a postback reference makes ASP.NET emit the postback script the client
			// menu calls. The returned string is not needed.
			Page.ClientScript.GetPostBackEventReference(this, "");

			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(
				this.Page, this.rp.JavaScriptFileNameCommon);

                // Resolve External File URL.
                System.Type ownerType = this.GetType();

                // Walking up to the UltraWebMenu type keeps subclasses loading the embedded script
                // from this assembly instead of their own.
                while (ownerType != null && ownerType.Name != "UltraWebMenu")
                    ownerType = ownerType.BaseType;

                Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude(
                    String.Empty,
                    JavaScriptFileNameDefault,
                    JavaScriptFilename,
                    "ig_webmenu.js",
                    this,
                    "IGWebMenuScript",
                    ownerType);


				// Render and register general client-side JavaScript.
				string generalJavaScript = this.renderer.RenderGeneralJavaScript();
				int downLevelMenuLoc = generalJavaScript.IndexOf("HM_Loader.js");
				// Down-level output is registered under its own key, so it does not collide with
				// the rich menu script.
				if(downLevelMenuLoc != -1)
				{
					this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), "IGServerMenuDownLevel", generalJavaScript);
				} 
				else
				{
					this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), "IGServerMenuJS", generalJavaScript);
				}
				
				// Render and register class styles.
				string styleClasses = this.renderer.RenderStyleClasses();
  				// Style and init blocks are keyed by menu name, so several menus on one page each
  				// register their own, while a repeat of the same menu is registered once.
  				this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), "IGSMenu_" + this.rp.Name, styleClasses);

				// Render and register menu-specific JavaScript.
				string initScript = this.renderer.RenderSpecificJavaScript();
  				this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), this.rp.Name + "JavaScript", initScript);
		}
	
		protected override  void Render(System.Web.UI.HtmlTextWriter output)
		{
			// Runtime state is copied into rp on every render, because the renderer reads only rp
			// and not the control.
			this.rp.Client = new Infragistics.Shared.ClientMachine(this);
			if (this.Site != null && this.Site.DesignMode)
			{
				this.rp.DesignMode = true;
			}

			this.rp.UniqueID = this.UniqueID;
			this.rp.CleanName();
			this.rp.webMenu = this;
			this.rp.owner = this;
			if(this.rp.DesignMode)
			{
				// In the designer the item tree is relinked and a new renderer is built on each
				// render, so edits in the designer show up.
				this.rp.Items.setReferences(null);
				this.rp.Items.setControl(this);
			}
			if(this.renderer == null || this.rp.DesignMode)
			{
				this.renderer = this.getRenderer();
			}

			this.rp.Style.Cursor = this.Cursor; 
			this.rp.Enabled = this.Enabled;
			this.rp.Visible = this.Visible;			
			this.rp.enableViewState = this.EnableViewState;
			// Inline LEFT, TOP and POSITION attributes are handed to the renderer for positioning.
			this.rp.Left = this.Attributes.CssStyle["LEFT"];
			this.rp.Top = this.Attributes.CssStyle["TOP"];
			this.rp.Position = this.Attributes.CssStyle["POSITION"];

			this.renderer.Render(output);
		}
		#endregion Event Handlers
	}
} // namespace Infragistics.WebUI.UltraWebNavigator
