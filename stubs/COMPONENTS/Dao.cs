// Replacement for COMPONENTS, the maker's runtime library, which is not served: only the members
// this project calls. The Dao quotes columns and values for MariaDB/MySQL and runs the SQL through MySqlConnector.
using System;
using System.Data;
using System.Globalization;
using MySqlConnector;
using COMPONENTS.Data;

namespace COMPONENTS.Data
{
	public enum FieldType { STRING, TYPE_STRING, String, BYTEARRAY, BOOL, DATETIME, FLOAT, INTEGER, LONG_INT, MEMO }
}

namespace COMPONENTS
{
	public class Dao
	{
		private readonly string ConnectionString;

		public Dao(string ConnectionString)
		{
			this.ConnectionString = ConnectionString;
		}

		public string PoeColAspas(string Column)
		{
			return "`" + Column.Replace("`", "``") + "`";
		}

		public string ToSql(object Value)
		{
			return ToSql(Value, FieldType.STRING);
		}

		public string ToSql(object Value, FieldType Type)
		{
			if (Value == null || Value is DBNull)
				return "NULL";
			if (Value is bool)
				return (bool)Value ? "1" : "0";
			if (Value is DateTime)
				return "'" + ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
			if (!(Value is string) && Value is IConvertible)
				return Convert.ToString(Value, CultureInfo.InvariantCulture);
			decimal Number;
			if ((Type == FieldType.FLOAT || Type == FieldType.INTEGER || Type == FieldType.LONG_INT) &&
				decimal.TryParse(Value.ToString(), NumberStyles.Number, CultureInfo.CurrentCulture, out Number))
				return Number.ToString(CultureInfo.InvariantCulture);
			return "'" + Value.ToString().Replace("\\", "\\\\").Replace("'", "''") + "'";
		}

		public DataTable Select(string Sql)
		{
			DataTable Table = new DataTable();
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString))
			using (MySqlDataAdapter Adapter = new MySqlDataAdapter(Sql, Connection))
				Adapter.Fill(Table);
			return Table;
		}

		public int Execute(string Sql)
		{
			using (MySqlConnection Connection = new MySqlConnection(ConnectionString))
			using (MySqlCommand Command = new MySqlCommand(Sql, Connection))
			{
				Connection.Open();
				return Command.ExecuteNonQuery();
			}
		}
	}
}
