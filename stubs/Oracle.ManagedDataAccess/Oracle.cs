// Stand-in for Oracle ODP.NET (Oracle.ManagedDataAccess.Client / .Types): only the members the
// Oracle export pages call. An OracleConnection hands on to a PostgreSQL database through Npgsql:
// the connect descriptor's HOST and PORT are the PostgreSQL server, its SERVICE_NAME the database,
// User Id and Password the PostgreSQL login. A stored procedure runs as the PostgreSQL function of
// the same name with the parameters in order; ":n" placeholders are bound by position, and with
// ArrayBindCount the statement runs once for each element of the array values.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

namespace Oracle.ManagedDataAccess.Types
{
    /// <summary>Present because the pages import the namespace.</summary>
    internal static class TypesNamespace { }
}

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType { Varchar2 = 126 }

    /// <summary>Builds "Data Source=...;User Id=...;Password=...".</summary>
    public sealed class OracleConnectionStringBuilder
    {
        public string DataSource { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public string ConnectionString => "Data Source=" + DataSource + ";User Id=" + UserID + ";Password=" + Password + ";";
    }

    public sealed class OracleConnection : IDisposable
    {
        readonly NpgsqlConnection connection;

        public OracleConnection(string connectionString)
        {
            connection = new NpgsqlConnection(ToNpgsql(connectionString));
        }

        internal NpgsqlConnection Inner => connection;

        /// <summary>The PostgreSQL connection string for an Oracle one.</summary>
        static string ToNpgsql(string oracle)
        {
            string Part(string pattern) => Regex.Match(oracle, pattern, RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            var builder = new NpgsqlConnectionStringBuilder
            {
                Host = Part(@"HOST\s*=\s*([^)\s]+)"),
                Port = int.TryParse(Part(@"PORT\s*=\s*(\d+)"), out int port) ? port : 5432,
                Database = Part(@"SERVICE_NAME\s*=\s*([^)\s]+)"),
                Username = Part(@"User\s*Id\s*=\s*([^;]*)"),
                Password = Part(@"Password\s*=\s*([^;]*)"),
                Timeout = 5,
                Pooling = false,
            };
            return builder.ConnectionString;
        }

        public void Open() => connection.Open();
        public void Close() => connection.Close();
        public void Dispose() => connection.Dispose();
        public OracleCommand CreateCommand() => new OracleCommand(this);
        public OracleTransaction BeginTransaction() => new OracleTransaction(connection.BeginTransaction());
    }

    /// <summary>A PostgreSQL transaction; one left open is rolled back when its connection closes.</summary>
    public sealed class OracleTransaction
    {
        internal OracleTransaction(NpgsqlTransaction transaction) { Inner = transaction; }

        internal NpgsqlTransaction Inner { get; }

        public void Commit() => Inner.Commit();
    }

    public sealed class OracleParameter
    {
        public OracleDbType OracleDbType { get; set; }
        public object Value { get; set; }
    }

    public sealed class OracleParameterCollection : List<OracleParameter> { }

    public sealed class OracleCommand
    {
        readonly OracleConnection connection;

        internal OracleCommand(OracleConnection connection) { this.connection = connection; }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public int ArrayBindCount { get; set; }
        public OracleTransaction Transaction { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        /// <summary>Runs the command (once per array element with ArrayBindCount); the rows affected.</summary>
        public int ExecuteNonQuery()
        {
            string sql = CommandType == CommandType.StoredProcedure
                ? "SELECT " + CommandText + "(" + string.Join(", ", Parameters.ConvertAll(p => "@p" + (Parameters.IndexOf(p) + 1))) + ")"
                : Regex.Replace(CommandText, @":(\d+)", "@p$1");
            int rows = 0;
            for (int i = 0; i < Math.Max(1, ArrayBindCount); i++)
            {
                using (var command = new NpgsqlCommand(sql, connection.Inner, Transaction?.Inner))
                {
                    for (int n = 0; n < Parameters.Count; n++)
                    {
                        object value = Parameters[n].Value;
                        if (ArrayBindCount > 0 && value is Array array)
                            value = array.GetValue(i);
                        command.Parameters.AddWithValue("p" + (n + 1), NpgsqlTypes.NpgsqlDbType.Varchar, value ?? DBNull.Value);
                    }
                    rows += command.ExecuteNonQuery();
                }
            }
            return rows;
        }
    }
}
