// Stands in for the vendor's tree control (Infragistics.WebUI.UltraWebNavigator.UltraWebTree
// and Node), as the pages use it (DepartmentTree.aspx, SelectRoleMember.aspx). It is a plain
// server control without a licence:
//   <ignav:UltraWebTree ID="tv_Company" runat="server" CheckBoxes="true" />
// It renders its nodes as a nested <ul>/<li> list. Each node has a radio button
// name="{UniqueID}$sel" value="{path}" beside its text, to pick it (SelectedNode), and, when
// CheckBoxes is true, a check box name="{UniqueID}$n{path}" (Checked, CheckedNodes). A node's
// path is its index path from the top, e.g. "0_2_1". The nodes, with Text, DataKey, Tag,
// Expanded and Checked, and the picked node are kept in view state across postbacks.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// One tree node.
	/// </summary>
	public class Node
	{
		private string text = string.Empty;
		private object dataKey;
		private object tag;
		private bool expanded;
		private bool isChecked;
		private NodeCollection nodes = new NodeCollection();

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

		public object DataKey
		{
			get
			{
				return this.dataKey;
			}
			set
			{
				this.dataKey = value;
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

		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				this.expanded = value;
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

		public NodeCollection Nodes
		{
			get
			{
				return this.nodes;
			}
		}
	}

	/// <summary>
	/// The child nodes of a tree or of a node.
	/// </summary>
	public class NodeCollection : CollectionBase
	{
		public Node this[int index]
		{
			get
			{
				return (Node)this.List[index];
			}
		}

		public int Add(Node node)
		{
			return this.List.Add(node);
		}
	}

	/// <summary>
	/// A tree of nodes the user can tick (with CheckBoxes) and pick one of.
	/// </summary>
	public class UltraWebTree : WebControl, IPostBackDataHandler
	{
		private NodeCollection nodes = new NodeCollection();
		private bool checkBoxes;
		private string selectedPath;

		public UltraWebTree() : base(HtmlTextWriterTag.Div)
		{
		}

		public NodeCollection Nodes
		{
			get
			{
				return this.nodes;
			}
		}

		/// <summary>
		/// Whether each node shows a check box.
		/// </summary>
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

		/// <summary>
		/// Every checked node of the tree, parents before their children.
		/// </summary>
		public ArrayList CheckedNodes
		{
			get
			{
				ArrayList result = new ArrayList();
				this.CollectChecked(this.nodes, result);
				return result;
			}
		}

		/// <summary>
		/// The node the user picked, or null.
		/// </summary>
		public Node SelectedNode
		{
			get
			{
				return this.FindNode(this.selectedPath);
			}
		}

		private void CollectChecked(NodeCollection collection, ArrayList result)
		{
			foreach (Node node in collection)
			{
				if (node.Checked)
				{
					result.Add(node);
				}
				this.CollectChecked(node.Nodes, result);
			}
		}

		private Node FindNode(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			NodeCollection collection = this.nodes;
			Node node = null;
			foreach (string part in path.Split('_'))
			{
				int index;
				if (!int.TryParse(part, out index) || index < 0 || index >= collection.Count)
				{
					return null;
				}
				node = collection[index];
				collection = node.Nodes;
			}
			return node;
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (this.Page != null)
			{
				this.Page.RegisterRequiresPostBack(this);
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			this.RenderNodes(writer, this.nodes, string.Empty);
		}

		private void RenderNodes(HtmlTextWriter writer, NodeCollection collection, string parentPath)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			for (int index = 0; index < collection.Count; index++)
			{
				Node node = collection[index];
				string path = (parentPath.Length == 0) ? index.ToString() : parentPath + "_" + index;
				writer.RenderBeginTag(HtmlTextWriterTag.Li);
				if (this.checkBoxes)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
					writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID + "$n" + path);
					if (node.Checked)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
					}
					writer.RenderBeginTag(HtmlTextWriterTag.Input);
					writer.RenderEndTag();
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "radio");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID + "$sel");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, path);
				if (path == this.selectedPath)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.WriteEncodedText(node.Text);
				writer.RenderEndTag();
				if (node.Nodes.Count > 0)
				{
					this.RenderNodes(writer, node.Nodes, path);
				}
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		/// <summary>
		/// Reads which nodes are ticked (when check boxes are shown) and which one is picked.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			if (this.checkBoxes)
			{
				this.LoadChecks(this.nodes, string.Empty, postCollection);
			}
			string picked = postCollection[this.UniqueID + "$sel"];
			if (picked != null)
			{
				this.selectedPath = picked;
			}
			return false;
		}

		private void LoadChecks(NodeCollection collection, string parentPath, NameValueCollection postCollection)
		{
			for (int index = 0; index < collection.Count; index++)
			{
				string path = (parentPath.Length == 0) ? index.ToString() : parentPath + "_" + index;
				collection[index].Checked = postCollection[this.UniqueID + "$n" + path] != null;
				this.LoadChecks(collection[index].Nodes, path, postCollection);
			}
		}

		public void RaisePostDataChangedEvent()
		{
		}

		protected override object SaveViewState()
		{
			return new object[] { base.SaveViewState(), SaveNodes(this.nodes), this.selectedPath };
		}

		protected override void LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			if (state == null)
			{
				base.LoadViewState(savedState);
				return;
			}
			base.LoadViewState(state[0]);
			this.nodes.Clear();
			LoadNodes(this.nodes, (object[])state[1]);
			this.selectedPath = (string)state[2];
		}

		private static object[] SaveNodes(NodeCollection collection)
		{
			object[] state = new object[collection.Count];
			for (int index = 0; index < collection.Count; index++)
			{
				Node node = collection[index];
				state[index] = new object[] { node.Text, node.DataKey, node.Tag, node.Expanded, node.Checked, SaveNodes(node.Nodes) };
			}
			return state;
		}

		private static void LoadNodes(NodeCollection collection, object[] state)
		{
			foreach (object[] nodeState in state)
			{
				Node node = new Node();
				node.Text = (string)nodeState[0];
				node.DataKey = nodeState[1];
				node.Tag = nodeState[2];
				node.Expanded = (bool)nodeState[3];
				node.Checked = (bool)nodeState[4];
				LoadNodes(node.Nodes, (object[])nodeState[5]);
				collection.Add(node);
			}
		}
	}
}
