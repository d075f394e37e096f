// Stand-in for SQL Server for this project (runs T-SQL on SQLite): the ADO.NET provider factory, the
// connection and the transaction. The connection string is an SQLite one ("Data Source=/path/file.db").
// Every stand-in connection to one file shares one open SqliteConnection and one transaction on it, so
// LINQ to SQL's SubmitChanges and the CMS library's writes made meanwhile don't lock each other out.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace Stubs.SqlServer
{
	public sealed class SqlServerStandInFactory : DbProviderFactory
	{
		public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();
		private static readonly Dictionary<string, Func<DbConnection, IDictionary<string, object>, DataTable>> Procedures =
			new Dictionary<string, Func<DbConnection, IDictionary<string, object>, DataTable>>(StringComparer.OrdinalIgnoreCase);

		/// <summary>The CMS database's own procedures (FullTextProcedures.cs) come with the provider.</summary>
		static SqlServerStandInFactory()
		{
			FullTextProcedures.Register();
		}

		public override DbConnection CreateConnection() => new SqlServerStandInConnection();
		public override DbCommand CreateCommand() => new SqlServerStandInCommand();
		public override DbParameter CreateParameter() => new SqlServerStandInParameter();

		/// <summary>
		/// Makes a stored procedure callable (CommandType.StoredProcedure, or EXEC name @a = ... in a batch). The body
		/// gets the calling connection and the arguments by name without '@' (positional ones as "0", "1", ...);
		/// the table it returns is the procedure's result set (null for none). "dbo." and brackets are ignored.
		/// </summary>
		public static void RegisterProcedure(string name, Func<DbConnection, IDictionary<string, object>, DataTable> body)
		{
			lock (Procedures)
				Procedures[ProcedureKey(name)] = body;
		}

		internal static DataTable CallProcedure(DbConnection connection, string name, IDictionary<string, object> arguments)
		{
			Func<DbConnection, IDictionary<string, object>, DataTable> body;
			lock (Procedures)
				if (!Procedures.TryGetValue(ProcedureKey(name), out body))
					throw new NotSupportedException("Stored procedure " + name + " has no stand-in (SqlServerStandInFactory.RegisterProcedure).");
			return body(connection, arguments);
		}

		private static string ProcedureKey(string name)
		{
			return Regex.Replace(name.Replace("[", "").Replace("]", "").Trim(), @"^dbo\.", "", RegexOptions.IgnoreCase);
		}
	}

	public sealed class SqlServerStandInConnection : DbConnection
	{
		private SharedDatabase shared;
		private string connectionString = "";

		/// <summary>
		/// As set, with MultipleActiveResultSets=True added unless it says otherwise: a command reads its results in full
		/// when it runs, so readers may overlap; told so, LINQ to SQL does not copy an open reader into a DataTable, whose
		/// getters want the exact CLR type SQL Server would give a column or expression (which SQLite does not tell).
		/// </summary>
		public override string ConnectionString
		{
			get { return connectionString.Length == 0 || connectionString.IndexOf("MultipleActiveResultSets", StringComparison.OrdinalIgnoreCase) >= 0 ? connectionString : connectionString.TrimEnd(';') + ";MultipleActiveResultSets=True"; }
			set { connectionString = value ?? ""; }
		}
		public override string Database => "main";
		public override string DataSource => SharedDatabase.FileOf(ConnectionString);
		public override string ServerVersion => "10.50.1600";
		public override ConnectionState State => shared == null ? ConnectionState.Closed : ConnectionState.Open;
		protected override DbProviderFactory DbProviderFactory => SqlServerStandInFactory.Instance;

		internal SharedDatabase Shared
		{
			get
			{
				if (shared == null)
					throw new InvalidOperationException("The connection is not open.");
				return shared;
			}
		}

		public override void Open()
		{
			shared = shared ?? SharedDatabase.For(ConnectionString);
		}

		public override void Close()
		{
			shared = null;
		}

		public override void ChangeDatabase(string databaseName)
		{
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new SqlServerStandInTransaction(this, isolationLevel);
		protected override DbCommand CreateDbCommand() => new SqlServerStandInCommand { Connection = this };
	}

	/// <summary>
	/// Nests into the shared transaction: only the outermost commit commits, any rollback rolls all back. While it is
	/// open, the database belongs to the thread that began it (other threads' commands wait).
	/// </summary>
	public sealed class SqlServerStandInTransaction : DbTransaction
	{
		private readonly SqlServerStandInConnection connection;
		private readonly SharedDatabase shared;
		private readonly IsolationLevel isolationLevel;
		private bool ended;

		internal SqlServerStandInTransaction(SqlServerStandInConnection connection, IsolationLevel isolationLevel)
		{
			this.connection = connection;
			this.isolationLevel = isolationLevel;
			shared = connection.Shared;
			shared.Begin();
		}

		protected override DbConnection DbConnection => connection;
		public override IsolationLevel IsolationLevel => isolationLevel;
		public override void Commit() => End(true);
		public override void Rollback() => End(false);

		protected override void Dispose(bool disposing)
		{
			if (disposing && !ended)
				End(false);
			base.Dispose(disposing);
		}

		private void End(bool commit)
		{
			if (ended)
				throw new InvalidOperationException("The transaction has already ended.");
			ended = true;
			shared.End(commit);
		}
	}

	/// <summary>The one open SQLite connection to a database file and its transaction; lock it to use it.</summary>
	internal sealed class SharedDatabase
	{
		private static readonly Dictionary<string, SharedDatabase> All = new Dictionary<string, SharedDatabase>();
		public readonly SqliteConnection Connection;
		public SqliteTransaction Transaction;
		private int depth;

		static SharedDatabase()
		{
			SqliteFunction.RegisterFunction(typeof(SqlServerLike));
			SqliteFunction.RegisterFunction(typeof(SqlServerLower));
			SqliteFunction.RegisterFunction(typeof(SqlServerUpper));
			SqliteFunction.RegisterFunction(typeof(SqlServerCollation));
		}

		private SharedDatabase(string connectionString)
		{
			Connection = new SqliteConnection(connectionString);
			Connection.Open();
		}

		public static string FileOf(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			object source;
			if (!builder.TryGetValue("Data Source", out source) && !builder.TryGetValue("DataSource", out source))
				throw new ArgumentException("The SQL Server stand-in needs \"Data Source=<SQLite file>\": " + connectionString);
			return (string)source;
		}

		public static SharedDatabase For(string connectionString)
		{
			string file = FileOf(connectionString);
			string key = file == ":memory:" ? file : Path.GetFullPath(file);
			lock (All)
			{
				SharedDatabase shared;
				if (!All.TryGetValue(key, out shared))
					All[key] = shared = new SharedDatabase(connectionString);
				return shared;
			}
		}

		public void Begin()
		{
			Monitor.Enter(this);
			if (depth++ == 0)
				Transaction = Connection.BeginTransaction();
		}

		public void End(bool commit)
		{
			try
			{
				if (depth > 0 && (!commit || --depth == 0))
				{
					SqliteTransaction transaction = Transaction;
					depth = 0;
					Transaction = null;
					if (commit)
						transaction.Commit();
					else
						transaction.Rollback();
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}

	/// <summary>LIKE as SQL Server's case-insensitive collations have it (SQLite's own folds ASCII only): %, _, [a-z], [^a], ESCAPE.</summary>
	[SqliteFunction(Name = "like", Arguments = -1, FuncType = FunctionType.Scalar)]
	internal sealed class SqlServerLike : SqliteFunction
	{
		private static readonly ConcurrentDictionary<string, Regex> Patterns = new ConcurrentDictionary<string, Regex>();

		public override object Invoke(object[] args)
		{
			if (args[0] is DBNull || args[1] is DBNull)
				return DBNull.Value;
			string pattern = Convert.ToString(args[0], CultureInfo.InvariantCulture);
			string escape = args.Length > 2 ? Convert.ToString(args[2], CultureInfo.InvariantCulture) : "";
			Regex regex = Patterns.GetOrAdd(escape + "\0" + pattern, key => ToRegex(pattern, escape));
			return regex.IsMatch(Convert.ToString(args[1], CultureInfo.InvariantCulture)) ? 1L : 0L;
		}

		private static Regex ToRegex(string pattern, string escape)
		{
			StringBuilder sb = new StringBuilder("^");
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				int end = c == '[' ? pattern.IndexOf(']', i + 2) : -1;
				if (escape.Length > 0 && c == escape[0] && i + 1 < pattern.Length)
					sb.Append(Regex.Escape(pattern[++i].ToString()));
				else if (c == '%' || c == '_')
					sb.Append(c == '%' ? ".*" : ".");
				else if (end > 0)
				{
					sb.Append('[').Append(pattern.Substring(i + 1, end - i - 1).Replace("\\", "\\\\")).Append(']');
					i = end;
				}
				else
					sb.Append(Regex.Escape(c.ToString()));
			}
			return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
		}
	}

	/// <summary>LOWER as SQL Server has it, folding every letter (SQLite's own folds ASCII only).</summary>
	[SqliteFunction(Name = "lower", Arguments = 1, FuncType = FunctionType.Scalar)]
	internal sealed class SqlServerLower : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return args[0] is DBNull ? args[0] : Convert.ToString(args[0], CultureInfo.InvariantCulture).ToLowerInvariant();
		}
	}

	/// <summary>UPPER as SQL Server has it, folding every letter (SQLite's own folds ASCII only).</summary>
	[SqliteFunction(Name = "upper", Arguments = 1, FuncType = FunctionType.Scalar)]
	internal sealed class SqlServerUpper : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return args[0] is DBNull ? args[0] : Convert.ToString(args[0], CultureInfo.InvariantCulture).ToUpperInvariant();
		}
	}

	/// <summary>
	/// Text order of SQL Server's case-insensitive collations (the site's Cyrillic_General_CI_AS): case ignored, the letters of
	/// every alphabet in their order. The translator puts it on ORDER BY (TSqlBatch.CollateOrderBy).
	/// </summary>
	[SqliteFunction(Name = "SQLSERVER", FuncType = FunctionType.Collation)]
	internal sealed class SqlServerCollation : SqliteFunction
	{
		public override int Compare(string param1, string param2)
		{
			return string.Compare(param1, param2, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase);
		}
	}
}
