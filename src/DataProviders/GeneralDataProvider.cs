/*
 * Builds SQL for one table through the Dao and moves records between the database and the pages.
 * GeneralDataProvider composes its SELECT, INSERT, UPDATE and DELETE text from the table name, the
 * key column and two raw filters, and keeps the current record in Item, which is built lazily from
 * the table's column list. GeneralDataProviderItem holds one field per column plus the errors that
 * validation adds. Grid writes go through GeneralGridProvider.Write, which resets PageErrors and
 * Item, asks the page to load the item from the grid, and runs the insert, update or delete only
 * when the item has no errors. GeneralPageProvider's constructor gives its data provider to the
 * page, so the page and its main provider share one instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;

namespace zentatro.DataProviders
{
	/// <summary>
	/// All four names have the value zero, so the enum carries no choice, and SelectItem does not
	/// read its Positioning argument.
	/// </summary>
	public enum FormPositioningEnum { None, GO = None, SELECTION = None, SelectCurrentPosition = None }

	/// <summary>
	/// What the providers need of the page that holds them.
	/// </summary>
	public interface IGeneralDataProvider
	{
		COMPONENTS.Dao Dao { get; }
		/// <summary>
		/// GeneralPageProvider's constructor sets this to its main provider's data provider.
		/// </summary>
		GeneralDataProvider DataProvider { get; set; }
		/// <summary>
		/// Write reads Errors of the returned item; any exception while loading, including one
		/// caused by a null result, becomes the single Error entry of PageErrors.
		/// </summary>
		GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId);
	}

	public class GeneralDataProviderField
	{
		public GeneralDataProviderField(string Name, Type Type)
		{
			this.Name = Name;
			this.Type = Type;
		}

		public string Name { get; private set; }
		public Type Type { get; private set; }
		public object Value { get; set; }

		public object GetValue()
		{
			return Value;
		}

		/// <summary>
		/// A null Value formats as "", which is what the empty checks of the grid providers compare
		/// against.
		/// </summary>
		public string GetFormattedValue()
		{
			return Convert.ToString(Value, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>
	/// One record of a table: its fields by column name, and the errors its validation found.
	/// </summary>
	public class GeneralDataProviderItem
	{
		/// <summary>
		/// Keyed by column name with the default case-sensitive comparer, so indexer lookups must
		/// spell the column exactly, and an unknown name throws KeyNotFoundException.
		/// </summary>
		public Dictionary<string, GeneralDataProviderField> Fields = new Dictionary<string, GeneralDataProviderField>();
		/// <summary>
		/// Keys are field names and values are messages; one key can hold several messages.
		/// </summary>
		public NameValueCollection Errors = new NameValueCollection();

		/// <summary>
		/// Each field starts with a null Value and the column's CLR type, which SetFieldValue later
		/// converts to.
		/// </summary>
		public GeneralDataProviderItem(DataColumnCollection Columns)
		{
			foreach (DataColumn Column in Columns)
				Fields[Column.ColumnName] = new GeneralDataProviderField(Column.ColumnName, Column.DataType);
		}

		public GeneralDataProviderField this[string Name]
		{
			get { return Fields[Name]; }
		}

		/// <summary>
		/// Sets the field from a typed or a text value; an integer field keeps the digits of a masked text.
		/// </summary>
		public void SetFieldValue(GeneralDataProviderField Field, object Value)
		{
			// Text is computed once and serves both the empty check and the digit extraction.
			string Text = Convert.ToString(Value, CultureInfo.CurrentCulture);
			// Null, or empty text for a non-string field, stores null, so InsertItem leaves that
			// column out. For an int or long field given as text, only the digits and a leading
			// minus are kept: "-1.234" becomes -1234 and "(11) 9876" becomes 119876. Non-empty
			// text with no digits gives "", which ChangeType rejects with a FormatException. Any
			// other value is converted with the current culture.
			if (Value == null || (Text == "" && Field.Type != typeof(string)))
				Field.Value = null;
			else if (Value is string && (Field.Type == typeof(long) || Field.Type == typeof(int)))
				Field.Value = Convert.ChangeType((Text.TrimStart().StartsWith("-") ? "-" : "") + new string(Text.Where(char.IsDigit).ToArray()), Field.Type, CultureInfo.InvariantCulture);
			else
				Field.Value = Convert.ChangeType(Value, Field.Type, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>
	/// Reads and writes one table of the database: the current record (Item), filtered and ordered pages of rows.
	/// </summary>
	public class GeneralDataProvider
	{
		/// <summary>
		/// Null means the next read of Item builds an empty item from the table's columns.
		/// </summary>
		private GeneralDataProviderItem _Item;
		private readonly string TableName;
		private readonly string KeyName;

		/// <summary>
		/// Both filters are raw SQL conditions that From wraps in parentheses and joins with AND;
		/// an empty filter is skipped.
		/// </summary>
		public string FiltroAtual = "";
		public string InitialFilter = "";
		public string OrderBy = "";

		public GeneralDataProvider(COMPONENTS.Dao Dao, string TableName, string KeyName)
		{
			this.Dao = Dao;
			this.TableName = TableName;
			this.KeyName = KeyName;
		}

		public COMPONENTS.Dao Dao { get; private set; }

		public GeneralDataProviderItem Item
		{
			// Lazy, so the first read after Write sets Item to null runs the LIMIT 0 query in
			// NewItem.
			get { return _Item ?? (_Item = NewItem()); }
			set { _Item = value; }
		}

		private string Table
		{
			get { return Dao.PoeColAspas(TableName); }
		}

		private string From
		{
			get
			{
				// For example, InitialFilter "A = 1" and FiltroAtual "B = 2 OR C = 3" give "(A =
				// 1) AND (B = 2 OR C = 3)", and the parentheses keep each OR inside its own
				// filter. When both filters are empty the WHERE is dropped.
				string Filter = string.Join(" AND ", new string[] { InitialFilter, FiltroAtual }.Where(f => !string.IsNullOrEmpty(f)).Select(f => "(" + f + ")"));
				return " FROM " + Table + (Filter == "" ? "" : " WHERE " + Filter);
			}
		}

		public GeneralDataProviderItem NewItem()
		{
			// LIMIT 0 returns no rows but the full typed column list, and that list shapes the new
			// item.
			return new GeneralDataProviderItem(Dao.Select("SELECT * FROM " + Table + " LIMIT 0").Columns);
		}

		/// <summary>
		/// Only the current filter is cleared; InitialFilter still applies to later counts and
		/// pages.
		/// </summary>
		public void PrepareSelectCountCommands()
		{
			FiltroAtual = "";
		}

		/// <summary>
		/// Returns the rows of page PageNumber, PageSize a page, and in Count the number of rows that the filters let through.
		/// </summary>
		public DataTable SelectItems(int PageNumber, int PageSize, out int Count)
		{
			// The count and the page share From, so Count covers exactly the rows that paging
			// walks through.
			Count = Convert.ToInt32(Dao.Select("SELECT COUNT(*)" + From).Rows[0][0]);
			// Without OrderBy, rows are ordered by the key so that pages come in a fixed order.
			// PageNumber is zero-based: page 2 with a size of 10 reads OFFSET 20.
			return Dao.Select("SELECT *" + From + " ORDER BY " + (OrderBy == "" ? Dao.PoeColAspas(KeyName) : OrderBy) +
				" LIMIT " + PageSize + " OFFSET " + PageNumber * PageSize);
		}

		public GeneralDataProviderItem SelectItem(int Position, FormPositioningEnum Positioning)
		{
			int Count;
			// Position is a zero-based row index read as a page of size one. When no row exists
			// there, Item keeps its previous record.
			DataTable Rows = SelectItems(Position, 1, out Count);
			if (Rows.Rows.Count > 0)
				LocateRecordByRow(Rows.Rows[0]);
			return Item;
		}

		public void LocateRecordByRow(DataRow Row)
		{
			// The new item takes the row's own columns, so a query with fewer columns gives fewer
			// fields; DBNull becomes null.
			GeneralDataProviderItem Located = new GeneralDataProviderItem(Row.Table.Columns);
			foreach (DataColumn Column in Row.Table.Columns)
				Located[Column.ColumnName].Value = Row.IsNull(Column) ? null : Row[Column];
			Item = Located;
		}

		public void FindRecord(Dictionary<string, object> Values)
		{
			// Each pair becomes "column = value", joined with AND. Only the first matching row is
			// located, and when nothing matches Item is left unchanged.
			DataTable Rows = Dao.Select("SELECT * FROM " + Table + " WHERE " +
				string.Join(" AND ", Values.Select(v => Dao.PoeColAspas(v.Key) + " = " + Dao.ToSql(v.Value))));
			if (Rows.Rows.Count > 0)
				LocateRecordByRow(Rows.Rows[0]);
		}

		public void InsertItem(GeneralDataProviderItem Item)
		{
			// Fields with a null value are omitted from both lists, so the table decides what
			// those columns get.
			List<GeneralDataProviderField> Fields = Item.Fields.Values.Where(f => f.Value != null).ToList();
			Dao.Execute("INSERT INTO " + Table + " (" + string.Join(", ", Fields.Select(f => Dao.PoeColAspas(f.Name))) +
				") VALUES (" + string.Join(", ", Fields.Select(f => Dao.ToSql(f.Value))) + ")");
		}

		public void UpdateItem(GeneralDataProviderItem Item, Hashtable OldValues)
		{
			// Every field is written, nulls included, and the row is found by the key value in
			// OldValues, so a changed key is written while the old key still locates the row.
			Dao.Execute("UPDATE " + Table + " SET " +
				string.Join(", ", Item.Fields.Values.Select(f => Dao.PoeColAspas(f.Name) + " = " + Dao.ToSql(f.Value))) + KeyFilter(OldValues));
		}

		public void DeleteItem(Hashtable OldValues)
		{
			Dao.Execute("DELETE FROM " + Table + KeyFilter(OldValues));
		}

		/// <summary>
		/// OldValues must hold KeyName with the key's original value.
		/// </summary>
		private string KeyFilter(Hashtable OldValues)
		{
			return " WHERE " + Dao.PoeColAspas(KeyName) + " = " + Dao.ToSql(OldValues[KeyName]);
		}
	}

	public class GeneralProvider
	{
		public GeneralProvider(GeneralDataProvider DataProvider)
		{
			this.DataProvider = DataProvider;
		}

		public GeneralDataProvider DataProvider { get; private set; }
	}

	/// <summary>
	/// The provider of a grid: writes the grid's rows, loaded and validated through the page, to its table.
	/// </summary>
	public class GeneralGridProvider : GeneralProvider
	{
		/// <summary>
		/// Holds the values of the grid row being written; Write stores them before the page loads
		/// the item.
		/// </summary>
		public Hashtable GridData;
		public NameValueCollection PageErrors;
		public Dictionary<string, object> AliasVariables = new Dictionary<string, object>();

		public event Action<GeneralGridProvider, GeneralDataProviderItem> SetRelationFields;

		public GeneralGridProvider(GeneralDataProvider DataProvider) : base(DataProvider) { }

		public GeneralDataProviderItem GetDataProviderItem()
		{
			return DataProvider.NewItem();
		}

		public void RaiseSetRelationFields(GeneralGridProvider Provider, GeneralDataProviderItem Item)
		{
			if (SetRelationFields != null)
				SetRelationFields(Provider, Item);
		}

		/// <summary>
		/// Each key is the field name plus "Field", so FOR_CNPJ becomes "FOR_CNPJField". Clear
		/// drops the values of any earlier item.
		/// </summary>
		public void InitializeAlias(GeneralDataProviderItem Item)
		{
			AliasVariables.Clear();
			foreach (GeneralDataProviderField Field in Item.Fields.Values)
				AliasVariables[Field.Name + "Field"] = Field.Value;
		}

		public virtual void Validate(GeneralDataProviderItem Item) { }

		public void InsertItem(IGeneralDataProvider Page, string GridId, Hashtable Values)
		{
			Write(Page, GridId, Values, true, Item => DataProvider.InsertItem(Item));
		}

		public void UpdateItem(IGeneralDataProvider Page, string GridId, Hashtable Values, Hashtable OldValues)
		{
			Write(Page, GridId, Values, true, Item => DataProvider.UpdateItem(Item, OldValues));
		}

		public void DeleteItem(IGeneralDataProvider Page, string GridId, Hashtable Values, Hashtable OldValues)
		{
			// Deleting loads the item without validation, so empty required fields do not block
			// it.
			Write(Page, GridId, Values, false, Item => DataProvider.DeleteItem(OldValues));
		}

		/// <summary>
		/// Loads the item from Values through the page; PageErrors holds what went wrong, or null.
		/// </summary>
		private void Write(IGeneralDataProvider Page, string GridId, Hashtable Values, bool EnableValidation, Action<GeneralDataProviderItem> Action)
		{
			// After the call, a null PageErrors means the action ran without validation errors or
			// exceptions; clearing Item makes the next read build a fresh one.
			PageErrors = null;
			GridData = Values;
			DataProvider.Item = null;
			try
			{
				GeneralDataProviderItem Item = Page.LoadItemFromGridControl(EnableValidation, GridId);
				if (Item.Errors.Count > 0)
					PageErrors = Item.Errors;
				else
					Action(Item);
			}
			catch (Exception Error)
			{
				// Any exception, whether from loading the item or from the database, becomes a
				// single "Error" entry.
				PageErrors = new NameValueCollection { { "Error", Error.Message } };
			}
		}
	}

	public class GeneralPageProvider
	{
		public Dictionary<string, object> AliasVariables = new Dictionary<string, object>();
		public GeneralProvider MainProvider;

		public GeneralPageProvider(IGeneralDataProvider Page, string TableName, string KeyName)
		{
			// The page is given this same data provider instance, so the page and MainProvider
			// share one current record and filter.
			MainProvider = new GeneralProvider(new GeneralDataProvider(Page.Dao, TableName, KeyName));
			Page.DataProvider = MainProvider.DataProvider;
		}

		public GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
		{
			return Provider.NewItem();
		}

		public virtual void Validate(GeneralDataProviderItem Item) { }
	}
}
