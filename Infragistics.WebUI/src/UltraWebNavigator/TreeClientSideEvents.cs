#region Using directives
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
#endregion

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Class that contains handles for the client side events to all of the nodes in the tree
	/// </summary>
	[Serializable()]
	public class TreeClientSideEvents : System.Web.UI.IStateManager
	{
		/// <summary>
		/// Assembly-qualified type name of the designer editor; the property attributes below
		/// repeat the same text literally.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#region Constructor(s)

		#region Default Constructor

		/// <summary>
		/// Initializes a new isntance of the TreeClientSideEvents class.
		/// </summary>
		public TreeClientSideEvents():base()
		{
		}
		#endregion

		#endregion

		#region Properties

		#region Public Properties

		#region DragStart - (store in ViewState)

		/// <summary>
		/// This event fires when a Node is dragged but before it starts moving
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragStart")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragStart
		{
			get
			{
				// Every event property keeps the handler's script function name in the view state
				// bag under a key equal to the property name; renaming a key breaks state saved
				// earlier under the old key.
				object oValue = this.ViewState["DragStart"];
				// An unset entry reads as null, not as an empty string, which CopyFromSerializable
				// relies on to tell unset from cleared.
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				// Assigning null removes the entry from the bag, while an empty string is stored
				// and saved once tracking has begun.
				this.ViewState["DragStart"]=value;
			}
		}

		#endregion DragStart


		#region Drag - (store in ViewState)

		/// <summary>
		/// This event fires as a Node is dragged
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drag")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string Drag
		{
			get
			{
				object oValue = this.ViewState["Drag"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["Drag"]=value;
			}
		}

		#endregion Drag

		#region Drop - (store in ViewState)

		/// <summary>
		/// This event fires when a dragged Node is dropped
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drop")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string Drop
		{
			get
			{
				object oValue = this.ViewState["Drop"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["Drop"]=value;
			}
		}

		#endregion Drop

		#region DragEnd - (store in ViewState)

		/// <summary>
		/// This event fires when a Node drag ends.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnd")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragEnd
		{
			get
			{
				object oValue = this.ViewState["DragEnd"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["DragEnd"]=value;
			}
		}

		#endregion DragEnd

		#region DragEnter - (store in ViewState)


		/// <summary>
		/// This event fires when a dragged Node interects with the tree
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnter")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragEnter
		{
			get
			{
				object oValue = this.ViewState["DragEnter"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["DragEnter"]=value;
			}
		}

		#endregion DragEnter

		#region DragLeave - (store in ViewState)


		/// <summary>
		/// This event fires when a dragged Node leaves the tree
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragLeave")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragLeave
		{
			get
			{
				object oValue = this.ViewState["DragLeave"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["DragLeave"]=value;
			}
		}

		#endregion DragLeave

		#region DragOver - (store in ViewState)


		/// <summary>
		/// This event fires as a dragged Node moves over the tree
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragOver")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragOver
		{
			get
			{
				object oValue = this.ViewState["DragOver"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["DragOver"]=value;
			}
		}

		#endregion DragOver


		#region AfterBeginNodeEdit - (store in ViewState)


		/// <summary>
		/// This event fires after the Node has been placed in edit mode.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterBeginNodeEdit")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string AfterBeginNodeEdit
		{
			// Edit and selection handlers receive identifiers (treeId, nodeId) rather than the
			// objects the drag handlers receive.
			get
			{
				object oValue = this.ViewState["AfterBeginNodeEdit"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["AfterBeginNodeEdit"]=value;
			}
		}

		#endregion AfterBeginNodeEdit

		#region AfterEndNodeEdit - (store in ViewState)


		/// <summary>
		/// This event fires after the Node has been put back into a non-edit state.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterEndNodeEdit")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string AfterEndNodeEdit
		{
			get
			{
				object oValue = this.ViewState["AfterEndNodeEdit"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["AfterEndNodeEdit"]=value;
			}
		}

		#endregion AfterEndNodeEdit

		#region AfterNodeSelectionChange - (store in ViewState)


		/// <summary>
		/// This event fires after the Nodes selection state have changed
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeSelectionChange")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string AfterNodeSelectionChange
		{
			get
			{
				object oValue = this.ViewState["AfterNodeSelectionChange"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["AfterNodeSelectionChange"]=value;
			}
		}

		#endregion AfterNodeSelectionChange


		#region AfterNodeUpdate - (store in ViewState)

		/// <summary>
		/// This event fires after all nodes generate thier HTML.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeUpdate")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string AfterNodeUpdate
		{
			get
			{
				object oValue = this.ViewState["AfterNodeUpdate"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["AfterNodeUpdate"]=value;
			}
		}

		#endregion AfterNodeUpdate
		
		
		#region BeforeBeginNodeEdit - (store in ViewState)


		/// <summary>
		/// This event fires before a Node is put into edit mode.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeBeginNodeEdit")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string BeforeBeginNodeEdit
		{
			get
			{
				object oValue = this.ViewState["BeforeBeginNodeEdit"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["BeforeBeginNodeEdit"]=value;
			}
		}

		#endregion BeforeBeginNodeEdit

		#region BeforeEndNodeEdit - (store in ViewState)


		/// <summary>
		/// This event fires before the edits are saved.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeEndNodeEdit")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, newValue")]
		public string BeforeEndNodeEdit
		{
			// The argument list shown in the designer adds newValue, the edited text, to the usual
			// tree and node identifiers.
			get
			{
				object oValue = this.ViewState["BeforeEndNodeEdit"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["BeforeEndNodeEdit"]=value;
			}
		}

		#endregion BeforeEndNodeEdit

		#region BeforeNodeSelectionChange - (store in ViewState)


		/// <summary>
		/// This event fires before a Nodes selection state has been changed
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeSelectionChange")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, oldNodeId, newNodeId")]
		public string BeforeNodeSelectionChange
		{
			// Receives both the previous and the new node identifiers, unlike the other selection
			// handler.
			get
			{
				object oValue = this.ViewState["BeforeNodeSelectionChange"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["BeforeNodeSelectionChange"]=value;
			}
		}

		#endregion BeforeNodeSelectionChange


		#region BeforeNodeUpdate - (store in ViewState)

		/// <summary>
		/// This event is fired before the nodes generate their HTML.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeUpdate")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, newValue")]
		public string BeforeNodeUpdate
		{
			get
			{
				object oValue = this.ViewState["BeforeNodeUpdate"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["BeforeNodeUpdate"]=value;
			}
		}

		#endregion BeforeNodeUpdate


		#region NodeChecked - (store in ViewState)

		/// <summary>
		/// This event fires when a Nodes Checked state is changed
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeChecked")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, bChecked")]
		public string NodeChecked
		{
			get
			{
				object oValue = this.ViewState["NodeChecked"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["NodeChecked"]=value;
			}
		}

		#endregion NodeChecked


		#region EditKeyDown - (store in ViewState)

		/// <summary>
		/// This event fires on the TextBox for a Node that is in edit mode when a keydown event occurs
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyDown")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, keyCode")]
		public string EditKeyDown
		{
			get
			{
				object oValue = this.ViewState["EditKeyDown"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["EditKeyDown"]=value;
			}
		}

		#endregion EditKeyDown

		#region EditKeyUp - (store in ViewState)

		/// <summary>
		/// This event fires on the TextBox for a Node that is in edit mode when a keyup event occurs
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyUp")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, keyCode")]
		public string EditKeyUp
		{
			get
			{
				object oValue = this.ViewState["EditKeyUp"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["EditKeyUp"]=value;
			}
		}

		#endregion EditKeyUp

		#region InitializeTree - (store in ViewState)

		/// <summary>
		/// This event fires when all the trees have been generated and are ready for the user
		///	to interact with them.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_InitializeTree")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId")]
		public string InitializeTree
		{
			get
			{
				object oValue = this.ViewState["InitializeTree"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["InitializeTree"]=value;
			}
		}

		#endregion InitializeTree

		#region KeyDown - (store in ViewState)

		/// <summary>
		/// This event fires when the key is pressed down from the tree
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyDown")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, keyCode")]
		public string KeyDown
		{
			get
			{
				object oValue = this.ViewState["KeyDown"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["KeyDown"]=value;
			}
		}

		#endregion KeyDown

		#region KeyUp - (store in ViewState)

		/// <summary>
		/// This event fires when the keyboard key is released on the tree.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyUp")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, keyCode")]
		public string KeyUp
		{
			get
			{
				object oValue = this.ViewState["KeyUp"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["KeyUp"]=value;
			}
		}

		#endregion KeyUp

		#region NodeClick - (store in ViewState)

		/// <summary>
		/// This event fires when a Node is clicked on in the tree.
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeClick")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, button")]
		public string NodeClick
		{
			get
			{
				object oValue = this.ViewState["NodeClick"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["NodeClick"]=value;
			}
		}

		#endregion NodeClick

		#region NodeCollapse - (store in ViewState)

		/// <summary>
		/// This event fires when the node has completed it's collapse action
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeCollapse")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string NodeCollapse
		{
			get
			{
				object oValue = this.ViewState["NodeCollapse"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["NodeCollapse"]=value;
			}
		}

		#endregion NodeCollapse

		#region NodeExpand - (store in ViewState)

		/// <summary>
		/// This event fires when the node has completed it's expand action
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeExpand")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string NodeExpand
		{
			get
			{
				object oValue = this.ViewState["NodeExpand"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["NodeExpand"]=value;
			}
		}

		#endregion NodeExpand

		
		#region DemandLoad - (store in ViewState)

		/// <summary>
		/// This event fires when the nodes is automaitcally expanded and the contents are not
		/// yet loaded. This is used for DemandLoad
		/// </summary>
		/// <returns>function name</returns>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DemandLoad")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v6.1, Version=6.1.20061.28, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string DemandLoad
		{
			get
			{
				object oValue = this.ViewState["DemandLoad"];
				return (oValue==null)? null: (string)oValue;
			}
			set
			{
				this.ViewState["DemandLoad"]=value;
			}
		}

		#endregion DemandLoad


		#endregion Public Properties


		#endregion Properties

		#region Methods

		#region Public Methods

		#region ToString

		/// <summary>
		/// Returns the string representation of the current settings
		/// </summary>
		/// <returns>The string representation of the current settings</returns>
		public override string ToString()
		{
			// Always returns an empty string, whatever handlers are set.
			return "";												
		}


		#endregion ToString

		#region Reset

		/// <summary>
		/// Resets the TreeClientSideEvents object to it's default state
		/// </summary>
		public void Reset()
		{
			// Sets every handler to an empty string instead of null, so once tracking is on the
			// cleared values are stored and saved with view state. The drag handlers are not reset
			// here.
			this.AfterBeginNodeEdit="";
			this.AfterEndNodeEdit="";
			this.AfterNodeSelectionChange="";
			this.AfterNodeUpdate="";
		
			this.BeforeBeginNodeEdit="";
			this.BeforeEndNodeEdit="";
			this.BeforeNodeSelectionChange="";
			this.BeforeNodeUpdate="";
		
			this.NodeChecked="";
		
			this.EditKeyDown="";
			this.EditKeyUp="";
		
			this.InitializeTree="";

			this.KeyDown="";
			this.KeyUp		="";

			this.NodeClick="";
			this.NodeCollapse="";
			this.NodeExpand="";
			this.DemandLoad="";
		}
		

		#endregion Reset

		#region CopyFrom

		/// <summary>
		/// Copies the settings from another TreeClientSideEvents object
		/// </summary>
		/// <param name="passin">the TreeClientSideEvents to copy the settings from</param>
		/// <returns>the TreeClientSideEvents object that was copied from</returns>
		public TreeClientSideEvents CopyFrom(TreeClientSideEvents passin)
		{
			// Copies every handler, nulls included, so an unset source entry also clears the one
			// here. The drag handlers are not copied. A null argument throws here.
			this.AfterBeginNodeEdit=passin.AfterBeginNodeEdit;
			this.AfterEndNodeEdit=passin.AfterEndNodeEdit;
			this.AfterNodeSelectionChange=passin.AfterNodeSelectionChange;
			this.AfterNodeUpdate=passin.AfterNodeUpdate;
		
			this.BeforeBeginNodeEdit=passin.BeforeBeginNodeEdit;
			this.BeforeEndNodeEdit=passin.BeforeEndNodeEdit;
			this.BeforeNodeSelectionChange=passin.BeforeNodeSelectionChange;
			this.BeforeNodeUpdate=passin.BeforeNodeUpdate;
		
			this.NodeChecked=passin.NodeChecked;
		
			this.EditKeyDown=passin.EditKeyDown;
			this.EditKeyUp=passin.EditKeyUp;
		
			this.InitializeTree=passin.InitializeTree;

			this.KeyDown=passin.KeyDown;
			this.KeyUp	=passin.KeyUp;

			this.NodeClick=passin.NodeClick;
			this.NodeCollapse=passin.NodeCollapse;
			this.NodeExpand=passin.NodeExpand;
			this.DemandLoad=passin.DemandLoad;

			// Returns the source, not this instance.
			return passin;
		}
		

		#endregion CopyFrom

		#region CopyFromSerializable

		/// <summary>
		/// Merge form of CopyFrom: only handlers set in the source overwrite this instance, so
		/// unset ones keep their current values. The drag handlers are skipped here too.
		/// </summary>
		internal TreeClientSideEvents CopyFromSerializable(TreeClientSideEvents passin)
		{
			//only copy the non-null items
			if (passin.AfterBeginNodeEdit != null)
				this.AfterBeginNodeEdit=passin.AfterBeginNodeEdit;

			if (passin.AfterEndNodeEdit != null)
				this.AfterEndNodeEdit=passin.AfterEndNodeEdit;

			if (passin.AfterNodeSelectionChange != null)
				this.AfterNodeSelectionChange=passin.AfterNodeSelectionChange;

			if (passin.AfterNodeUpdate != null)
				this.AfterNodeUpdate=passin.AfterNodeUpdate;
		
			if (passin.BeforeBeginNodeEdit != null)
				this.BeforeBeginNodeEdit=passin.BeforeBeginNodeEdit;

			if (passin.BeforeEndNodeEdit != null)
				this.BeforeEndNodeEdit=passin.BeforeEndNodeEdit;

			if (passin.BeforeNodeSelectionChange != null)
				this.BeforeNodeSelectionChange=passin.BeforeNodeSelectionChange;

			if (passin.BeforeNodeUpdate != null)
				this.BeforeNodeUpdate=passin.BeforeNodeUpdate;
		
			if (passin.NodeChecked != null)
				this.NodeChecked=passin.NodeChecked;
		
			if (passin.EditKeyDown != null)
				this.EditKeyDown=passin.EditKeyDown;

			if (passin.EditKeyUp != null)
				this.EditKeyUp=passin.EditKeyUp;
		
			if (passin.InitializeTree != null)
				this.InitializeTree=passin.InitializeTree;

			if (passin.KeyDown != null)
				this.KeyDown=passin.KeyDown;

			if (passin.KeyUp != null)
				this.KeyUp	=passin.KeyUp;

			if (passin.NodeClick != null)
				this.NodeClick=passin.NodeClick;

			if (passin.NodeCollapse != null)
				this.NodeCollapse=passin.NodeCollapse;

			if (passin.NodeExpand != null)
				this.NodeExpand=passin.NodeExpand;

			if (passin.DemandLoad != null)
				this.DemandLoad=passin.DemandLoad;
			
			//return it just so that you can continue to chain methods
			return passin;
		}
		

		#endregion CopyFromSerializable
		#endregion Public Methods

		#endregion Methods

		#region ImplMentation of IStateManager

		/// <summary>
		/// Created lazily so an instance with no handlers set saves no state at all.
		/// </summary>
		private System.Web.UI.StateBag _viewState;
		private bool _isTrackingViewState = false;

		/// <summary>
		/// Returns the viewstate of the object.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected System.Web.UI.StateBag ViewState 
		{
			get 
			{
				if (_viewState == null) 
				{
					// The false argument makes the bag's keys case-sensitive.
					_viewState = new System.Web.UI.StateBag(false);
					// A bag created after tracking has begun must start tracking at once, or the
					// values set afterwards would not be marked dirty and would not be saved.
					if (_isTrackingViewState)
						((System.Web.UI.IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		/// <summary>
		/// Reading ViewState creates the bag if needed, so loading works before any property has
		/// been touched.
		/// </summary>
		void System.Web.UI.IStateManager.LoadViewState(object savedState)
		{
			((System.Web.UI.IStateManager)ViewState).LoadViewState(savedState);
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{
			// Null when no handler was ever touched, which lets the owner skip this object in
			// saved state.
			if (_viewState != null)
				return ((System.Web.UI.IStateManager)_viewState).SaveViewState();
			return null;
		}

		void System.Web.UI.IStateManager.TrackViewState()
		{
			// The flag is kept even when the bag does not exist yet, so the ViewState getter can
			// start tracking on the bag it creates later.
			_isTrackingViewState = true;
			if (_viewState != null)
				((System.Web.UI.IStateManager)_viewState).TrackViewState();
		}

		#endregion

	}
}
