// Stand-in for Telerik's RadGrid (Telerik.Web.UI, which is not served), built on Web Forms controls:
// it raises the events the page handles (Init, NeedDataSource, ItemCreated, ItemDataBound, ItemCommand,
// UpdateCommand, InsertCommand, DeleteCommand) and renders a command item, a header that sorts, a filter
// row, data rows with edit and delete, an edit or insert row with a TextBox per column, and a pager.
// Only the members this project calls; no AJAX and no export.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	public enum GridKnownFunction { NoFilter, Contains, DoesNotContain, StartsWith, EndsWith, EqualTo, NotEqualTo, GreaterThan, LessThan, GreaterThanOrEqualTo, LessThanOrEqualTo, Between, NotBetween, IsEmpty, NotIsEmpty, IsNull, NotIsNull }

	public enum GridCommandItemDisplay { None, Top }

	public enum GridSortOrder { Ascending, Descending }

	public class GridSortExpression
	{
		public string FieldName { get; set; }
		public GridSortOrder SortOrder { get; set; }
		public string SortOrderAsString() { return SortOrder == GridSortOrder.Descending ? "DESC" : "ASC"; }
	}

	public class RadMenuItem
	{
		public string Text { get; set; }
		public string Value { get; set; }
	}

	public class GridFilterMenu
	{
		public List<RadMenuItem> Items { get; } = new List<RadMenuItem>();
	}

	public class GridExportSettings
	{
		public bool IgnorePaging { get; set; }
		public bool OpenInNewWindow { get; set; }
	}

	public class GridColumn
	{
		public string UniqueName { get; set; }
		public string HeaderText { get; set; }
		public bool Visible { get; set; } = true;
		public TableItemStyle HeaderStyle { get; } = new TableItemStyle();
		public GridKnownFunction CurrentFilterFunction { get; set; }
		public string CurrentFilterValue { get; set; } = "";
		public string ColumnType { get { return GetType().Name; } }
	}

	public class GridEditableColumn : GridColumn
	{
		public string DataField { get; set; }
		public Type DataType { get; set; } = typeof(string);
		public string GetActiveDataField() { return DataField; }
	}

	public class GridBoundColumn : GridEditableColumn { }

	public class GridEditCommandColumn : GridColumn { }

	public class GridButtonColumn : GridColumn
	{
		public string CommandName { get; set; }
		public string Text { get; set; }
	}

	public class GridColumnCollection : List<GridColumn>
	{
		public GridColumn FindByUniqueName(string UniqueName) { return Find(c => c.UniqueName == UniqueName); }
	}

	public class GridTextBoxColumnEditor
	{
		public TextBox TextBoxControl { get; } = new TextBox();
	}

	public class GridEditManager
	{
		internal Dictionary<string, GridTextBoxColumnEditor> Editors = new Dictionary<string, GridTextBoxColumnEditor>();
		public GridTextBoxColumnEditor GetColumnEditor(string UniqueName) { return Editors[UniqueName]; }
	}

	public class GridItem : TableRow, INamingContainer
	{
		public GridTableView OwnerTableView { get; internal set; }
		public int ItemIndex { get; internal set; } = -1;
		public bool IsInEditMode { get; internal set; }
		public bool Expanded { get; set; }
	}

	public class GridEditableItem : GridItem
	{
		internal string[] Values;
		public GridEditManager EditManager { get; } = new GridEditManager();
		public TableCell this[GridColumn Column] { get { return Cells[OwnerTableView.Columns.IndexOf(Column)]; } }

		public object GetDataKeyValue(string KeyName)
		{
			int Index = Array.IndexOf(OwnerTableView.DataKeyNames, KeyName);
			return Values == null || Index < 0 ? null : Values[OwnerTableView.Columns.Count + Index];
		}
	}

	public class GridDataItem : GridEditableItem { }

	public class GridDataInsertItem : GridDataItem { }

	public class GridPagerItem : GridItem { }

	public class GridNeedDataSourceEventArgs : EventArgs { }

	public class GridItemEventArgs : EventArgs
	{
		public GridItemEventArgs(GridItem Item) { this.Item = Item; }
		public GridItem Item { get; }
	}

	public class GridCommandEventArgs : EventArgs
	{
		public GridCommandEventArgs(GridItem Item, string CommandName, object CommandArgument)
		{
			this.Item = Item;
			this.CommandName = CommandName;
			this.CommandArgument = CommandArgument;
		}
		public GridItem Item { get; }
		public string CommandName { get; }
		public object CommandArgument { get; set; }
		public bool Canceled { get; set; }
	}

	public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
	public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
	public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);

	public class GridTableView
	{
		internal RadGrid Grid;

		[TypeConverter(typeof(StringArrayConverter))]
		public string[] DataKeyNames { get; set; } = new string[0];
		public GridCommandItemDisplay CommandItemDisplay { get; set; }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridColumnCollection Columns { get; } = new GridColumnCollection();
		public string FilterExpression { get; set; }
		public List<GridSortExpression> SortExpressions { get; } = new List<GridSortExpression>();
		public List<GridDataItem> Items { get { return Grid.Items; } }
		public bool IsItemInserted { get { return Grid.State("Inserted", false); } set { Grid.SetState("Inserted", value); } }

		public void ClearEditItems() { Grid.SetState("Edit", -1); }

		public void ExtractValuesFromItem(Hashtable Values, GridEditableItem Item)
		{
			for (int i = 0; i < Columns.Count; i++)
			{
				GridEditableColumn Column = Columns[i] as GridEditableColumn;
				if (Column == null)
					continue;
				string Value = Item.IsInEditMode ? Item.EditManager.GetColumnEditor(Column.UniqueName).TextBoxControl.Text : Item.Values[i];
				Values[Column.DataField] = Value == "" ? null : Value;
			}
		}
	}

	[ParseChildren(true)]
	public class RadGrid : WebControl, INamingContainer
	{
		private bool Bound;
		private GridTableView _MasterTableView;

		public RadGrid() : base(HtmlTextWriterTag.Table)
		{
			MasterTableView = new GridTableView();
			foreach (string Name in Enum.GetNames(typeof(GridKnownFunction)))
				FilterMenu.Items.Add(new RadMenuItem { Text = Name, Value = Name });
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridTableView MasterTableView
		{
			get { return _MasterTableView; }
			set { _MasterTableView = value; value.Grid = this; }
		}
		public GridColumnCollection Columns { get { return MasterTableView.Columns; } }
		public GridFilterMenu FilterMenu { get; } = new GridFilterMenu();
		public GridExportSettings ExportSettings { get; } = new GridExportSettings();
		/// <summary>
		/// AllowPaging starts true here and nothing in this stub reads it, so the pager row is
		/// always built. In Telerik it defaults to false, and a grid pages only when it is set.
		/// </summary>
		public bool AllowPaging { get; set; } = true;
		public object DataSource { get; set; }
		public List<GridDataItem> Items { get; } = new List<GridDataItem>();
		public int PageSize { get { return State("PageSize", 10); } set { SetState("PageSize", value); } }
		public int CurrentPageIndex { get { return State("Page", 0); } set { SetState("Page", value); } }
		public int VirtualItemCount { get { return State("Count", 0); } set { SetState("Count", value); } }

		public event GridNeedDataSourceEventHandler NeedDataSource;
		public event GridItemEventHandler ItemCreated;
		public event GridItemEventHandler ItemDataBound;
		public event GridCommandEventHandler ItemCommand;
		public event GridCommandEventHandler UpdateCommand;
		public event GridCommandEventHandler InsertCommand;
		public event GridCommandEventHandler DeleteCommand;

		internal T State<T>(string Key, T Default) { return ViewState[Key] == null ? Default : (T)ViewState[Key]; }

		internal void SetState(string Key, object Value) { ViewState[Key] = Value; }

		public void Rebind()
		{
			if (NeedDataSource != null)
				NeedDataSource(this, new GridNeedDataSourceEventArgs());
			// The data source must be a DataTable, or this cast throws. Telerik's RadGrid also
			// binds other sources such as lists, data views and data sets.
			DataTable Table = (DataTable)DataSource;
			ArrayList Rows = new ArrayList();
			foreach (GridColumn Column in Columns)
				if (Column is GridEditableColumn && Table.Columns.Contains(((GridEditableColumn)Column).DataField))
					((GridEditableColumn)Column).DataType = Table.Columns[((GridEditableColumn)Column).DataField].DataType;
			foreach (DataRow Row in Table.Rows)
			{
				List<string> Values = new List<string>();
				foreach (GridColumn Column in Columns)
					Values.Add(Column is GridEditableColumn ? Convert.ToString(Row[((GridEditableColumn)Column).DataField], CultureInfo.CurrentCulture) : null);
				foreach (string Key in MasterTableView.DataKeyNames)
					Values.Add(Convert.ToString(Row[Key], CultureInfo.CurrentCulture));
				Rows.Add(Values.ToArray());
			}
			ViewState["Rows"] = Rows;
			Bound = true;
			BuildItems(true);
		}

		private void Command(GridItem Item, string Name, string Argument)
		{
			GridCommandEventArgs e = new GridCommandEventArgs(Item, Name, Argument);
			if (Name == "Filter")
			{
				// On a filter, this stub copies only the typed value into the column. Telerik's
				// grid also sets the column's CurrentFilterFunction and the view's
				// FilterExpression; here both stay as they were.
				Columns[int.Parse(Argument)].CurrentFilterValue = ((TextBox)Item.FindControl("v" + Argument)).Text;
				e.CommandArgument = new Pair(((DropDownList)Item.FindControl("f" + Argument)).SelectedValue, Columns[int.Parse(Argument)].UniqueName);
			}
			if (ItemCommand != null)
				ItemCommand(this, e);
			if (e.Canceled)
				return;
			switch (Name)
			{
				case "Sort":
					string Field = ((GridEditableColumn)Columns[int.Parse(Argument)]).DataField;
					GridSortExpression Sort = MasterTableView.SortExpressions.Find(s => s.FieldName == Field);
					MasterTableView.SortExpressions.Clear();
					// Each click flips the column between ascending and descending. Telerik, with
					// its default natural sort, goes ascending, then descending, then back to
					// unsorted on the third click.
					MasterTableView.SortExpressions.Add(new GridSortExpression { FieldName = Field, SortOrder = Sort != null && Sort.SortOrder == GridSortOrder.Ascending ? GridSortOrder.Descending : GridSortOrder.Ascending });
					break;
				case "Page":
					CurrentPageIndex = int.Parse(Argument);
					break;
				case "Filter":
					CurrentPageIndex = 0;
					break;
				case "Edit":
					SetState("Edit", Item.ItemIndex);
					break;
				case "InitInsert":
					MasterTableView.IsItemInserted = true;
					break;
				case "Cancel":
					MasterTableView.ClearEditItems();
					MasterTableView.IsItemInserted = false;
					break;
				case "Update":
					if (UpdateCommand != null)
						UpdateCommand(this, e);
					if (e.Canceled)
						return;
					MasterTableView.ClearEditItems();
					break;
				case "PerformInsert":
					if (InsertCommand != null)
						InsertCommand(this, e);
					if (e.Canceled)
						return;
					MasterTableView.IsItemInserted = false;
					break;
				case "Delete":
					if (DeleteCommand != null)
						DeleteCommand(this, e);
					if (e.Canceled)
						return;
					break;
			}
			Rebind();
		}

		private void BuildItems(bool DataBinding)
		{
			Controls.Clear();
			Items.Clear();
			GridItem CommandItem = new GridItem();
			CommandItem.Cells.Add(new TableCell { ColumnSpan = Columns.Count });
			CommandItem.Cells[0].Controls.Add(Button(CommandItem, "c", "InitInsert", "", "+ Adicionar novo registro"));
			AddItem(CommandItem, DataBinding);
			GridItem Header = new GridItem(), Filter = new GridItem();
			for (int i = 0; i < Columns.Count; i++)
			{
				Header.Cells.Add(new TableHeaderCell());
				Filter.Cells.Add(new TableCell());
				GridColumn Column = Columns[i];
				if (!(Column is GridEditableColumn))
					continue;
				GridSortExpression Sort = MasterTableView.SortExpressions.Find(s => s.FieldName == ((GridEditableColumn)Column).DataField);
				Header.Cells[i].Controls.Add(Button(Header, "s" + i, "Sort", i.ToString(), Column.HeaderText + (Sort == null ? "" : Sort.SortOrder == GridSortOrder.Ascending ? " &#9650;" : " &#9660;")));
				DropDownList Function = new DropDownList { ID = "f" + i, AutoPostBack = true };
				foreach (RadMenuItem MenuItem in FilterMenu.Items)
					Function.Items.Add(new ListItem(MenuItem.Text, MenuItem.Value));
				Function.SelectedValue = Column.CurrentFilterFunction.ToString();
				string Argument = i.ToString();
				Function.SelectedIndexChanged += (s, e) => Command(Filter, "Filter", Argument);
				Filter.Cells[i].Controls.Add(new TextBox { ID = "v" + i, Text = Column.CurrentFilterValue, Width = 60 });
				Filter.Cells[i].Controls.Add(Function);
			}
			AddItem(Header, DataBinding);
			AddItem(Filter, DataBinding);
			if (MasterTableView.IsItemInserted)
				AddRow(new GridDataInsertItem(), null, DataBinding);
			ArrayList Rows = (ArrayList)ViewState["Rows"] ?? new ArrayList();
			for (int i = 0; i < Rows.Count; i++)
				AddRow(new GridDataItem { ItemIndex = i }, (string[])Rows[i], DataBinding);
			GridPagerItem Pager = new GridPagerItem();
			Pager.Cells.Add(new TableCell { ColumnSpan = Columns.Count });
			int Last = Math.Max(0, (VirtualItemCount - 1) / PageSize);
			ControlCollection PagerControls = Pager.Cells[0].Controls;
			PagerControls.Add(Button(Pager, "First", "Page", "0", "&lt;&lt;"));
			PagerControls.Add(Button(Pager, "Prev", "Page", Math.Max(0, CurrentPageIndex - 1).ToString(), "&lt;"));
			PagerControls.Add(new Label { Text = " Página " + (CurrentPageIndex + 1) + " de " + (Last + 1) + " (" + VirtualItemCount + " registros) " });
			PagerControls.Add(Button(Pager, "Next", "Page", Math.Min(Last, CurrentPageIndex + 1).ToString(), "&gt;"));
			PagerControls.Add(Button(Pager, "Last", "Page", Last.ToString(), "&gt;&gt;"));
			PagerControls.Add(new Label { ID = "ChangePageSizeLabel", Text = " Tamanho da página: " });
			// This combo is empty and wired to no event, so no page size can be picked. Telerik's
			// pager fills it with page sizes and changes PageSize when one is chosen.
			PagerControls.Add(new RadComboBox { ID = "PageSizeComboBox" });
			AddItem(Pager, DataBinding);
		}

		private void AddRow(GridEditableItem Item, string[] Values, bool DataBinding)
		{
			Item.Values = Values;
			Item.IsInEditMode = Values == null || Item.ItemIndex == State("Edit", -1);
			for (int i = 0; i < Columns.Count; i++)
			{
				TableCell Cell = new TableCell();
				Item.Cells.Add(Cell);
				GridColumn Column = Columns[i];
				if (Column is GridEditableColumn && Item.IsInEditMode)
				{
					GridTextBoxColumnEditor Editor = new GridTextBoxColumnEditor();
					Editor.TextBoxControl.ID = Column.UniqueName;
					Editor.TextBoxControl.Text = Values == null ? "" : Values[i];
					Item.EditManager.Editors[Column.UniqueName] = Editor;
					Cell.Controls.Add(Editor.TextBoxControl);
				}
				else if (Column is GridEditableColumn)
					Cell.Text = HttpUtility.HtmlEncode(Values[i]);
				else if (Column is GridEditCommandColumn && Item.IsInEditMode)
				{
					Cell.Controls.Add(Button(Item, "c" + i, Values == null ? "PerformInsert" : "Update", "", Values == null ? "Inserir" : "Atualizar"));
					Cell.Controls.Add(Button(Item, "x" + i, "Cancel", "", " Cancelar"));
				}
				else if (Column is GridEditCommandColumn)
					Cell.Controls.Add(Button(Item, "c" + i, "Edit", "", "Editar"));
				else if (Column is GridButtonColumn && !Item.IsInEditMode)
					Cell.Controls.Add(Button(Item, "c" + i, ((GridButtonColumn)Column).CommandName, "", ((GridButtonColumn)Column).Text));
			}
			if (Values != null)
				Items.Add((GridDataItem)Item);
			AddItem(Item, DataBinding);
		}

		private LinkButton Button(GridItem Item, string Id, string Name, string Argument, string Text)
		{
			LinkButton Button = new LinkButton { ID = Id, Text = Text };
			Button.Click += (s, e) => Command(Item, Name, Argument);
			return Button;
		}

		private void AddItem(GridItem Item, bool DataBinding)
		{
			Item.ID = "i" + Controls.Count;
			Item.OwnerTableView = MasterTableView;
			Item.EnableViewState = false;
			Controls.Add(Item);
			if (ItemCreated != null)
				ItemCreated(this, new GridItemEventArgs(Item));
			if (DataBinding && ItemDataBound != null)
				ItemDataBound(this, new GridItemEventArgs(Item));
		}

		protected override void LoadViewState(object SavedState)
		{
			base.LoadViewState(SavedState);
			string[] Saved = (string[])ViewState["Columns"];
			for (int i = 0; i < Columns.Count; i++)
			{
				string[] Parts = Saved[i].Split(new char[] { '|' }, 3);
				Columns[i].CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), Parts[0]);
				Columns[i].CurrentFilterValue = Parts[2];
				if (Columns[i] is GridEditableColumn)
					((GridEditableColumn)Columns[i]).DataType = Type.GetType(Parts[1]);
			}
			string[] Sort = ((string)ViewState["Sort"] ?? "").Split('|');
			if (Sort.Length == 2)
				MasterTableView.SortExpressions.Add(new GridSortExpression { FieldName = Sort[0], SortOrder = (GridSortOrder)Enum.Parse(typeof(GridSortOrder), Sort[1]) });
			BuildItems(false);
		}

		protected override object SaveViewState()
		{
			string[] Saved = new string[Columns.Count];
			for (int i = 0; i < Columns.Count; i++)
				Saved[i] = Columns[i].CurrentFilterFunction + "|" + (Columns[i] is GridEditableColumn ? ((GridEditableColumn)Columns[i]).DataType.FullName : "") + "|" + Columns[i].CurrentFilterValue;
			ViewState["Columns"] = Saved;
			ViewState["Sort"] = MasterTableView.SortExpressions.Count == 0 ? null : MasterTableView.SortExpressions[0].FieldName + "|" + MasterTableView.SortExpressions[0].SortOrder;
			return base.SaveViewState();
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (!Bound && !Page.IsPostBack)
				Rebind();
			base.OnPreRender(e);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			Controls[0].Visible = MasterTableView.CommandItemDisplay != GridCommandItemDisplay.None;
			for (int i = 0; i < Columns.Count; i++)
			{
				((GridItem)Controls[1]).Cells[i].ApplyStyle(Columns[i].HeaderStyle);
				foreach (GridItem Item in Controls)
					if (Item.Cells.Count == Columns.Count)
						Item.Cells[i].Visible = Columns[i].Visible;
			}
			base.RenderContents(writer);
		}
	}
}
