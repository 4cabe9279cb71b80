// Stands in for the vendor's grid control (Infragistics.WebUI.UltraWebGrid.UltraWebGrid,
// UltraGridRow and its cells), as DepartmentList.ascx uses it. It is a plain server control
// without a licence. DataSource and DataBind() make one row per data item, one cell per public
// property of the item (the property's name is the cell's key, for Cells.FromKey). It renders
// a <table>: a header row of keys, then per row a tick box name="{UniqueID}$r{index}" and the
// cells, HTML-encoded, each with its Style (e.g. ForeColor). After a postback, Selected is true
// for the rows the user ticked. The rows (keys, values and fore colours) are kept in view state.
// Optional markup properties:
//   VisibleColumns       comma list of the keys to show, in that order (all keys when empty)
//   LinkColumn           the key of the column whose cells are links
//   LinkFormat           the link's URL; each "{Key}" in it is replaced by the row's value of
//                        that key, URL-encoded
//   AlternateLinkColumn, AlternateLinkValue, AlternateLinkFormat
//                        rows whose AlternateLinkColumn value equals AlternateLinkValue link to
//                        AlternateLinkFormat instead of LinkFormat
// For example:
//   <igtbl:UltraWebGrid ID="GridDepartment" runat="server" VisibleColumns="DName,Type"
//     LinkColumn="DName" LinkFormat="body.aspx?type=EmployeeEdit&amp;EmployeeId={Id}"
//     AlternateLinkColumn="Type" AlternateLinkValue="department"
//     AlternateLinkFormat="body.aspx?type=DepartmentEdit&amp;DepartmentId={Id}" />
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Drawing;
	using System.Reflection;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// One cell: its key (the data item's property name), value and style.
	/// </summary>
	public class UltraGridCell
	{
		private string key;
		private object value;
		private System.Web.UI.WebControls.Style style = new System.Web.UI.WebControls.Style();

		public UltraGridCell(string key, object value)
		{
			this.key = key;
			this.value = value;
		}

		public string Key
		{
			get
			{
				return this.key;
			}
		}

		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public System.Web.UI.WebControls.Style Style
		{
			get
			{
				return this.style;
			}
		}
	}

	/// <summary>
	/// The cells of a row.
	/// </summary>
	public class CellsCollection : CollectionBase
	{
		public UltraGridCell this[int index]
		{
			get
			{
				return (UltraGridCell)this.List[index];
			}
		}

		public int Add(UltraGridCell cell)
		{
			return this.List.Add(cell);
		}

		/// <summary>
		/// The cell with the key given, or null.
		/// </summary>
		public UltraGridCell FromKey(string key)
		{
			foreach (UltraGridCell cell in this)
			{
				if (cell.Key == key)
				{
					return cell;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// One row: its cells, and whether the user ticked it.
	/// </summary>
	public class UltraGridRow
	{
		private CellsCollection cells = new CellsCollection();
		private bool selected;

		public CellsCollection Cells
		{
			get
			{
				return this.cells;
			}
		}

		public bool Selected
		{
			get
			{
				return this.selected;
			}
			set
			{
				this.selected = value;
			}
		}
	}

	/// <summary>
	/// A grid of rows bound from a list of objects, each row with a tick box.
	/// </summary>
	public class UltraWebGrid : WebControl, IPostBackDataHandler
	{
		private object dataSource;
		private ArrayList rows = new ArrayList();
		private string visibleColumns = string.Empty;
		private string linkColumn = string.Empty;
		private string linkFormat = string.Empty;
		private string alternateLinkColumn = string.Empty;
		private string alternateLinkValue = string.Empty;
		private string alternateLinkFormat = string.Empty;

		public UltraWebGrid() : base(HtmlTextWriterTag.Table)
		{
		}

		public object DataSource
		{
			get
			{
				return this.dataSource;
			}
			set
			{
				this.dataSource = value;
			}
		}

		/// <summary>
		/// The rows, one per data item, as UltraGridRow.
		/// </summary>
		public ArrayList Rows
		{
			get
			{
				return this.rows;
			}
		}

		public string VisibleColumns
		{
			get
			{
				return this.visibleColumns;
			}
			set
			{
				this.visibleColumns = value;
			}
		}

		public string LinkColumn
		{
			get
			{
				return this.linkColumn;
			}
			set
			{
				this.linkColumn = value;
			}
		}

		public string LinkFormat
		{
			get
			{
				return this.linkFormat;
			}
			set
			{
				this.linkFormat = value;
			}
		}

		public string AlternateLinkColumn
		{
			get
			{
				return this.alternateLinkColumn;
			}
			set
			{
				this.alternateLinkColumn = value;
			}
		}

		public string AlternateLinkValue
		{
			get
			{
				return this.alternateLinkValue;
			}
			set
			{
				this.alternateLinkValue = value;
			}
		}

		public string AlternateLinkFormat
		{
			get
			{
				return this.alternateLinkFormat;
			}
			set
			{
				this.alternateLinkFormat = value;
			}
		}

		/// <summary>
		/// Makes the rows from DataSource: one per item, one cell per public readable property.
		/// </summary>
		public override void DataBind()
		{
			this.OnDataBinding(EventArgs.Empty);
			this.rows.Clear();
			IEnumerable items = this.dataSource as IEnumerable;
			if (items == null)
			{
				return;
			}
			foreach (object item in items)
			{
				UltraGridRow row = new UltraGridRow();
				foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (property.CanRead && property.GetIndexParameters().Length == 0)
					{
						row.Cells.Add(new UltraGridCell(property.Name, property.GetValue(item, null)));
					}
				}
				this.rows.Add(row);
			}
		}

		private string[] ShownKeys()
		{
			if (this.visibleColumns.Trim().Length > 0)
			{
				string[] keys = this.visibleColumns.Split(',');
				for (int index = 0; index < keys.Length; index++)
				{
					keys[index] = keys[index].Trim();
				}
				return keys;
			}
			if (this.rows.Count == 0)
			{
				return new string[0];
			}
			CellsCollection cells = ((UltraGridRow)this.rows[0]).Cells;
			string[] allKeys = new string[cells.Count];
			for (int index = 0; index < cells.Count; index++)
			{
				allKeys[index] = cells[index].Key;
			}
			return allKeys;
		}

		private string LinkFor(UltraGridRow row)
		{
			string format = this.linkFormat;
			UltraGridCell choice = row.Cells.FromKey(this.alternateLinkColumn);
			if (choice != null && Convert.ToString(choice.Value) == this.alternateLinkValue)
			{
				format = this.alternateLinkFormat;
			}
			foreach (UltraGridCell cell in row.Cells)
			{
				format = format.Replace("{" + cell.Key + "}", HttpUtility.UrlEncode(Convert.ToString(cell.Value)));
			}
			return format;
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
			string[] keys = this.ShownKeys();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Th);
			writer.RenderEndTag();
			foreach (string key in keys)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Th);
				writer.WriteEncodedText(key);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			for (int index = 0; index < this.rows.Count; index++)
			{
				UltraGridRow row = (UltraGridRow)this.rows[index];
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID + "$r" + index);
				if (row.Selected)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.RenderEndTag();
				foreach (string key in keys)
				{
					this.RenderCell(writer, row, row.Cells.FromKey(key));
				}
				writer.RenderEndTag();
			}
		}

		private void RenderCell(HtmlTextWriter writer, UltraGridRow row, UltraGridCell cell)
		{
			if (cell != null)
			{
				cell.Style.AddAttributesToRender(writer);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if (cell != null)
			{
				bool isLink = cell.Key == this.linkColumn && this.linkFormat.Length > 0;
				if (isLink)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Href, this.LinkFor(row));
					writer.RenderBeginTag(HtmlTextWriterTag.A);
				}
				writer.WriteEncodedText(Convert.ToString(cell.Value));
				if (isLink)
				{
					writer.RenderEndTag();
				}
			}
			writer.RenderEndTag();
		}

		/// <summary>
		/// Marks as Selected the rows whose tick box was posted.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			for (int index = 0; index < this.rows.Count; index++)
			{
				((UltraGridRow)this.rows[index]).Selected = postCollection[this.UniqueID + "$r" + index] != null;
			}
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		}

		/// <summary>
		/// Keeps every row as an array of (key, value, fore colour) per cell.
		/// </summary>
		protected override object SaveViewState()
		{
			object[] rowStates = new object[this.rows.Count];
			for (int index = 0; index < this.rows.Count; index++)
			{
				CellsCollection cells = ((UltraGridRow)this.rows[index]).Cells;
				object[] cellStates = new object[cells.Count];
				for (int cellIndex = 0; cellIndex < cells.Count; cellIndex++)
				{
					UltraGridCell cell = cells[cellIndex];
					string color = cell.Style.ForeColor.IsEmpty ? null : ColorTranslator.ToHtml(cell.Style.ForeColor);
					cellStates[cellIndex] = new object[] { cell.Key, cell.Value, color };
				}
				rowStates[index] = cellStates;
			}
			return new object[] { base.SaveViewState(), rowStates };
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
			this.rows.Clear();
			foreach (object[] cellStates in (object[])state[1])
			{
				UltraGridRow row = new UltraGridRow();
				foreach (object[] cellState in cellStates)
				{
					UltraGridCell cell = new UltraGridCell((string)cellState[0], cellState[1]);
					if (cellState[2] != null)
					{
						cell.Style.ForeColor = ColorTranslator.FromHtml((string)cellState[2]);
					}
					row.Cells.Add(cell);
				}
				this.rows.Add(row);
			}
		}
	}
}
