/*
 * Each call opens its own connection from the BelvovoConnectionString entry, falling back to the
 * SqlClient provider when none is named. A returned reader keeps its connection open until the
 * reader is closed, while ExecuteScalar closes its connection before returning.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace DataLayer
{
	/// <summary>
	/// Прямые запросы ADO.NET по строке подключения BelvovoConnectionString; поставщик берётся из её providerName.
	/// </summary>
	public static class Db
	{
		/// <summary>
		/// Returns the connection unopened; LinqHelper hands it to each new data context.
		/// </summary>
		internal static DbConnection CreateConnection()
		{
			ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["BelvovoConnectionString"];
			string provider = string.IsNullOrEmpty(settings.ProviderName) ? "System.Data.SqlClient" : settings.ProviderName;
			DbConnection connection = DbProviderFactories.GetFactory(provider).CreateConnection();
			connection.ConnectionString = settings.ConnectionString;
			return connection;
		}

		private static DbCommand CreateCommand(string commandText, CommandType commandType, SqlParameter[] parameters)
		{
			DbConnection connection = CreateConnection();
			DbCommand command = connection.CreateCommand();
			command.CommandText = commandText;
			command.CommandType = commandType;
			command.Parameters.AddRange(parameters);
			connection.Open();
			return command;
		}

		public static IDataReader ExecuteReader(string commandText, CommandType commandType, params SqlParameter[] parameters)
		{
			// CloseConnection ties the connection to the reader, so disposing the reader is what
			// closes it.
			return CreateCommand(commandText, commandType, parameters).ExecuteReader(CommandBehavior.CloseConnection);
		}

		public static object ExecuteScalar(string commandText, CommandType commandType, params SqlParameter[] parameters)
		{
			// Returns null when the query yields no rows.
			using (DbCommand command = CreateCommand(commandText, commandType, parameters))
			using (command.Connection)
				return command.ExecuteScalar();
		}
	}
}
