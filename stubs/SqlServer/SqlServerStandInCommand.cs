// Stand-in for SQL Server for this project (runs T-SQL on SQLite): the command, its parameters and the data
// reader. A command runs its batch statement by statement: EXEC sp_executesql runs the inner batch with its
// own parameters, EXEC name and CommandType.StoredProcedure go to the registered procedures, anything else is
// translated (TSqlBatch) and run on the shared SQLite connection inside its open transaction, if any.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Stubs.SqlServer
{
	public sealed class SqlServerStandInCommand : DbCommand
	{
		private static readonly Regex Exec = new Regex(@"^EXEC(?:UTE)?\s+(?:@\w+\s*=\s*)?([\w.\[\]]+)\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex Comma = new Regex(",");
		private static readonly bool Trace = Environment.GetEnvironmentVariable("STUBS_SQL_TRACE") == "1";
		private readonly SqlServerStandInParameterCollection parameters = new SqlServerStandInParameterCollection();

		public override string CommandText { get; set; } = "";
		/// <summary>
		/// Stored but never read, so no command is ever stopped. SqlCommand aborts a command that
		/// runs longer than this many seconds.
		/// </summary>
		public override int CommandTimeout { get; set; } = 30;
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public override bool DesignTimeVisible { get; set; }
		protected override DbConnection DbConnection { get; set; }
		/// <summary>
		/// Never read: statements run in whatever transaction the shared database holds. SqlCommand
		/// instead throws when its connection has a pending local transaction that is not assigned
		/// to this property.
		/// </summary>
		protected override DbTransaction DbTransaction { get; set; }
		protected override DbParameterCollection DbParameterCollection => parameters;

		/// <summary>
		/// Does nothing, unlike SqlCommand.Cancel, which asks the server to stop a running command.
		/// Here a command has already finished before any call returns.
		/// </summary>
		public override void Cancel()
		{
		}

		/// <summary>
		/// Does nothing, while SqlCommand.Prepare creates a prepared version of the command on the
		/// server.
		/// </summary>
		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter() => new SqlServerStandInParameter();
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(behavior);
		public override int ExecuteNonQuery() => Run(CommandBehavior.Default).RecordsAffected;

		public override object ExecuteScalar()
		{
			using (DbDataReader reader = Run(CommandBehavior.Default))
				return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
		}

		internal static string Bare(string parameterName) => (parameterName ?? "").TrimStart('@', ':', '$');

		private SqlServerStandInDataReader Run(CommandBehavior behavior)
		{
			SqlServerStandInConnection connection = (SqlServerStandInConnection)Connection;
			SharedDatabase shared = connection.Shared;
			Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			// Only values going in are read. Output and InputOutput parameters never get a value
			// back, and ReturnValue ones are skipped, whereas SqlCommand fills all three once the
			// command completes.
			foreach (DbParameter p in parameters)
				if (p.Direction != ParameterDirection.ReturnValue)
					values[Bare(p.ParameterName)] = p.Value;
			// Every result set is read in full under the lock before the reader is returned, while
			// SqlDataReader streams rows from the server as Read is called.
			SqlServerStandInDataReader reader = new SqlServerStandInDataReader((behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
			lock (shared)
			{
				if (CommandType == CommandType.StoredProcedure)
					reader.Add(SqlServerStandInFactory.CallProcedure(connection, CommandText, values));
				else
					RunBatch(connection, shared, CommandText, values, reader);
			}
			return reader;
		}

		private static void RunBatch(SqlServerStandInConnection connection, SharedDatabase shared, string sql, IDictionary<string, object> values, SqlServerStandInDataReader reader)
		{
			TSqlBatch batch = new TSqlBatch(sql);
			foreach (string statement in batch.Statements)
			{
				Match exec = Exec.Match(statement);
				if (exec.Success)
				{
					Dictionary<string, object> arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
					List<string> list = TSqlBatch.SplitTop(exec.Groups[2].Value, Comma).Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
					for (int i = 0; i < list.Count; i++)
					{
						Match named = Regex.Match(list[i], @"^@(\w+)\s*=\s*(.+)$", RegexOptions.Singleline);
						arguments[named.Success ? named.Groups[1].Value : i.ToString()] = Argument(batch, named.Success ? named.Groups[2].Value : list[i], values);
					}
					if (!exec.Groups[1].Value.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
						reader.Add(SqlServerStandInFactory.CallProcedure(connection, exec.Groups[1].Value, arguments));
					else
					{
						string inner = (string)arguments["0"];
						arguments.Remove("0");
						arguments.Remove("1");
						RunBatch(connection, shared, inner, arguments, reader);
					}
					continue;
				}
				object v;
				string translated = batch.Restore(batch.Translate(statement, p => values.TryGetValue(Bare(p), out v) && v is string));
				if (Trace)
					Console.Error.WriteLine("-- SQLite:\n" + translated);
				using (SqliteCommand command = new SqliteCommand(translated, shared.Connection, shared.Transaction))
				{
					foreach (string name in TSqlBatch.ParametersOf(statement))
						if (values.TryGetValue(Bare(name), out v))
							command.Parameters.Add(new SqliteParameter(name, ToSqlite(v)));
					try
					{
						// Rows written by INSTEAD OF triggers (updatable views) count as affected, as on SQL Server.
						bool write = Regex.IsMatch(statement, @"^(INSERT|UPDATE|DELETE)\b", RegexOptions.IgnoreCase);
						long before = write ? TotalChanges(shared) : 0;
						using (SqliteDataReader result = command.ExecuteReader())
							reader.Add(result, write ? (Func<long>)(() => TotalChanges(shared) - before) : null);
					}
					catch (SqliteException e)
					{
						// Errors surface as SqliteException, not the SqlException that SqlClient
						// throws, so code that catches SqlException or checks its error numbers
						// does not see them.
						throw new SqliteException(e.Message + "\nin the SQLite translation:\n" + translated, e);
					}
				}
			}
		}

		private static long TotalChanges(SharedDatabase shared)
		{
			using (SqliteCommand command = new SqliteCommand("SELECT total_changes()", shared.Connection, shared.Transaction))
				return (long)command.ExecuteScalar();
		}

		/// <summary>An EXEC argument: a literal, NULL, a number or a parameter of the command.</summary>
		private static object Argument(TSqlBatch batch, string text, IDictionary<string, object> values)
		{
			object value;
			decimal number;
			if (batch.LiteralValue(text) != null)
				return batch.LiteralValue(text);
			if (text.Equals("NULL", StringComparison.OrdinalIgnoreCase))
				return DBNull.Value;
			if (text.StartsWith("@"))
				return values.TryGetValue(Bare(text), out value) ? value : DBNull.Value;
			if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
				return number == decimal.Truncate(number) && Math.Abs(number) <= long.MaxValue ? (object)(long)number : number;
			return text;
		}

		/// <summary>Dates become 'yyyy-MM-dd HH:mm:ss.fff' text, booleans 0/1, GUIDs text, decimals REAL.</summary>
		internal static object ToSqlite(object value)
		{
			if (value == null || value is DBNull)
				return DBNull.Value;
			if (value is DateTime)
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
			if (value is DateTimeOffset)
				return ToSqlite(((DateTimeOffset)value).DateTime);
			if (value is bool)
				return (bool)value ? 1L : 0L;
			if (value is Guid || value is char)
				return value.ToString();
			if (value is decimal)
				return (double)(decimal)value;
			if (value is Enum)
				return Convert.ToInt64(value, CultureInfo.InvariantCulture);
			return value;
		}
	}

	public sealed class SqlServerStandInParameter : DbParameter
	{
		public override DbType DbType { get; set; } = DbType.String;
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; } = "";
		public override int Size { get; set; }
		public override string SourceColumn { get; set; } = "";
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }
		public override void ResetDbType() => DbType = DbType.String;
	}

	/// <summary>Holds any DbParameter, so System.Data.SqlClient.SqlParameter objects are welcome too.</summary>
	public sealed class SqlServerStandInParameterCollection : DbParameterCollection
	{
		private readonly List<DbParameter> items = new List<DbParameter>();

		public override int Count => items.Count;
		public override object SyncRoot => items;
		public override void AddRange(Array values) => items.AddRange(values.Cast<DbParameter>());
		public override void Clear() => items.Clear();
		public override bool Contains(object value) => items.Contains((DbParameter)value);
		public override bool Contains(string value) => IndexOf(value) >= 0;
		public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
		public override IEnumerator GetEnumerator() => items.GetEnumerator();
		public override int IndexOf(object value) => items.IndexOf((DbParameter)value);
		public override void Insert(int index, object value) => items.Insert(index, (DbParameter)value);
		public override void Remove(object value) => items.Remove((DbParameter)value);
		public override void RemoveAt(int index) => items.RemoveAt(index);
		public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
		protected override DbParameter GetParameter(int index) => items[index];
		protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];
		protected override void SetParameter(int index, DbParameter value) => items[index] = value;
		protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = value;

		public override int Add(object value)
		{
			items.Add((DbParameter)value);
			return items.Count - 1;
		}

		public override int IndexOf(string parameterName)
		{
			return items.FindIndex(p => SqlServerStandInCommand.Bare(p.ParameterName).Equals(SqlServerStandInCommand.Bare(parameterName), StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>Reads result sets taken in full when the command ran; the typed getters convert what SQLite gives.</summary>
	public sealed class SqlServerStandInDataReader : DbDataReader
	{
		private sealed class Result
		{
			public string[] Names = new string[0], TypeNames = new string[0];
			public Type[] Types = new Type[0];
			public List<object[]> Rows = new List<object[]>();
		}

		private readonly List<Result> results = new List<Result>();
		private readonly DbConnection closeWith;
		private int result, row = -1, recordsAffected = -1;
		private bool closed;

		internal SqlServerStandInDataReader(DbConnection closeWith)
		{
			this.closeWith = closeWith;
		}

		internal void Add(SqliteDataReader reader, Func<long> totalChanges)
		{
			do
			{
				int n = reader.FieldCount;
				if (n == 0)
					continue;
				Result r = new Result { Names = new string[n], Types = new Type[n], TypeNames = new string[n] };
				while (reader.Read())
				{
					object[] values = new object[n];
					for (int i = 0; i < n; i++)
					{
						try
						{
							values[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
						}
						catch (FormatException)
						{
							values[i] = reader.GetString(i);
						}
						if (r.Types[i] == null && !(values[i] is DBNull))
							r.Types[i] = values[i].GetType();
					}
					r.Rows.Add(values);
				}
				for (int i = 0; i < n; i++)
				{
					r.Names[i] = reader.GetName(i);
					r.TypeNames[i] = reader.GetDataTypeName(i) ?? "";
					r.Types[i] = r.Types[i] ?? reader.GetFieldType(i);
					// An integer expression without declared type (COUNT(*), CASE ... THEN 1) reads as Int32, as SQL Server gives it.
					if (r.TypeNames[i].Length == 0 && r.Types[i] == typeof(long) && r.Rows.All(v => !(v[i] is long) || (long)v[i] == (int)(long)v[i]))
					{
						r.Types[i] = typeof(int);
						foreach (object[] values in r.Rows)
							values[i] = values[i] is long ? (int)(long)values[i] : values[i];
					}
				}
				results.Add(r);
			}
			while (reader.NextResult());
			int affected = reader.RecordsAffected;
			if (affected <= 0 && totalChanges != null)
			{
				reader.Close();
				affected = (int)totalChanges();
			}
			if (affected >= 0)
				recordsAffected = Math.Max(recordsAffected, 0) + affected;
		}

		internal void Add(DataTable table)
		{
			if (table == null)
				return;
			DataColumn[] columns = table.Columns.Cast<DataColumn>().ToArray();
			results.Add(new Result
			{
				Names = columns.Select(c => c.ColumnName).ToArray(),
				Types = columns.Select(c => c.DataType).ToArray(),
				TypeNames = columns.Select(c => c.DataType.Name).ToArray(),
				Rows = table.Rows.Cast<DataRow>().Select(r => r.ItemArray).ToList()
			});
		}

		private Result Current => result < results.Count ? results[result] : new Result();
		public override int Depth => 0;
		public override int FieldCount => Current.Names.Length;
		public override bool HasRows => Current.Rows.Count > 0;
		public override bool IsClosed => closed;
		public override int RecordsAffected => recordsAffected;
		public override object this[int ordinal] => GetValue(ordinal);
		public override object this[string name] => GetValue(GetOrdinal(name));
		public override string GetName(int ordinal) => Current.Names[ordinal];
		public override Type GetFieldType(int ordinal) => Current.Types[ordinal];
		public override string GetDataTypeName(int ordinal) => Current.TypeNames[ordinal];
		public override bool IsDBNull(int ordinal) => GetValue(ordinal) is DBNull;
		public override IEnumerator GetEnumerator() => new DbEnumerator(this);
		public override bool Read() => ++row < Current.Rows.Count;

		public override bool NextResult()
		{
			row = -1;
			return ++result < results.Count;
		}

		public override void Close()
		{
			closed = true;
			if (closeWith != null)
				closeWith.Close();
		}

		public override int GetOrdinal(string name)
		{
			int i = Array.FindIndex(Current.Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
			if (i < 0)
				throw new IndexOutOfRangeException(name);
			return i;
		}

		public override object GetValue(int ordinal)
		{
			if (row < 0 || row >= Current.Rows.Count)
				throw new InvalidOperationException("No current row.");
			return Current.Rows[row][ordinal];
		}

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			Array.Copy(Current.Rows[row], values, n);
			return n;
		}

		/// <summary>
		/// The typed getters convert whatever value is stored, such as the text "true", numbers or
		/// date strings. SqlDataReader's getters throw InvalidCastException when the column's type
		/// does not match.
		/// </summary>
		public override bool GetBoolean(int ordinal)
		{
			string s = GetValue(ordinal) as string;
			return s != null ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture);
		}

		public override DateTime GetDateTime(int ordinal)
		{
			object v = GetValue(ordinal);
			return v is string ? DateTime.Parse((string)v, CultureInfo.InvariantCulture) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
		}

		public override Guid GetGuid(int ordinal)
		{
			object v = GetValue(ordinal);
			return v is Guid ? (Guid)v : v is byte[] ? new Guid((byte[])v) : new Guid(v.ToString());
		}

		public override string GetString(int ordinal)
		{
			object v = GetValue(ordinal);
			return v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		public override char GetChar(int ordinal) => GetString(ordinal)[0];
		public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
		public override long GetBytes(int ordinal, long offset, byte[] buffer, int at, int length) => Copy((byte[])GetValue(ordinal), offset, buffer, at, length);
		public override long GetChars(int ordinal, long offset, char[] buffer, int at, int length) => Copy(GetString(ordinal).ToCharArray(), offset, buffer, at, length);

		private static long Copy<T>(T[] data, long offset, T[] buffer, int at, int length)
		{
			if (buffer == null)
				return data.Length;
			int n = (int)Math.Max(0, Math.Min(length, data.Length - offset));
			Array.Copy(data, offset, buffer, at, n);
			return n;
		}

		/// <summary>
		/// Only six columns, with ColumnSize fixed at -1 and AllowDBNull always true.
		/// SqlDataReader's schema table also gives keys, precision, base table names and more.
		/// </summary>
		public override DataTable GetSchemaTable()
		{
			DataTable schema = new DataTable("SchemaTable");
			schema.Columns.Add("ColumnName", typeof(string));
			schema.Columns.Add("ColumnOrdinal", typeof(int));
			schema.Columns.Add("ColumnSize", typeof(int));
			schema.Columns.Add("DataType", typeof(Type));
			schema.Columns.Add("DataTypeName", typeof(string));
			schema.Columns.Add("AllowDBNull", typeof(bool));
			for (int i = 0; i < FieldCount; i++)
				schema.Rows.Add(GetName(i), i, -1, GetFieldType(i), GetDataTypeName(i), true);
			return schema;
		}
	}

	/// <summary>Runs SQL with positional parameters @p0, @p1, ... on a stand-in connection (for the CMS stand-ins); NULL reads as null.</summary>
	internal static class Sql
	{
		private static DbCommand Command(DbConnection connection, string sql, object[] arguments)
		{
			DbCommand command = connection.CreateCommand();
			command.CommandText = sql;
			for (int i = 0; i < arguments.Length; i++)
			{
				DbParameter parameter = command.CreateParameter();
				parameter.ParameterName = "@p" + i;
				parameter.Value = arguments[i] ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
			return command;
		}

		internal static int Execute(DbConnection connection, string sql, params object[] arguments)
		{
			using (DbCommand command = Command(connection, sql, arguments))
				return command.ExecuteNonQuery();
		}

		internal static object Scalar(DbConnection connection, string sql, params object[] arguments)
		{
			using (DbCommand command = Command(connection, sql, arguments))
			{
				object value = command.ExecuteScalar();
				return value == DBNull.Value ? null : value;
			}
		}

		internal static List<object[]> Rows(DbConnection connection, string sql, params object[] arguments)
		{
			var rows = new List<object[]>();
			using (DbCommand command = Command(connection, sql, arguments))
			using (DbDataReader reader = command.ExecuteReader())
				while (reader.Read())
				{
					var row = new object[reader.FieldCount];
					for (int i = 0; i < row.Length; i++)
						row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
					rows.Add(row);
				}
			return rows;
		}
	}
}
