/*
 * Opens a new PostgreSQL connection for every call and binds the arguments positionally as $1, $2
 * and so on. Scalar returns the first column of the first row, and Execute returns the affected
 * row count.
 */
using Npgsql;

namespace Web.Tests;

/// <summary>The site's PostgreSQL database, for setting up and checking rows. Parameters are $1, $2, ...</summary>
public static class Db
{
    public const string ConnectionString = "Host=127.0.0.1;Port=55432;Username=postgres;Password=postgres;Database=timecheck";

    public static object Scalar(string sql, params object[] args)
    {
        using var conn = new NpgsqlConnection(ConnectionString);
        conn.Open();
        var result = Command(conn, sql, args).ExecuteScalar();
        // DBNull becomes null. A count(*) arrives as long, which is why callers compare it with
        // literals such as 2L.
        return result is DBNull ? null : result;
    }

    public static int Execute(string sql, params object[] args)
    {
        using var conn = new NpgsqlConnection(ConnectionString);
        conn.Open();
        return Command(conn, sql, args).ExecuteNonQuery();
    }

    static NpgsqlCommand Command(NpgsqlConnection conn, string sql, object[] args)
    {
        var cmd = new NpgsqlCommand(sql, conn);
        foreach (var a in args)
            cmd.Parameters.Add(new NpgsqlParameter { Value = a ?? DBNull.Value });
        return cmd;
    }
}
