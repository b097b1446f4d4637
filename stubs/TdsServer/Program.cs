// Stand-in for SQL Server. SQL Server can't be had here, and the web application reaches it only through
// System.Data.SqlClient, so this small TDS server takes its place: it answers the SqlClient sign-in, SQL
// batches and stored procedure calls, and forwards them to PostgreSQL through Npgsql.
//
//   dotnet TdsServer.dll --listen 127.0.0.1:14330 --pg "Host=...;Port=...;Username=...;Password=...;Database=..."
//
// TDS_LISTEN and TDS_PG may be given instead of the options. One log line per connection and per error.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Npgsql;

namespace TdsServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string listen = Environment.GetEnvironmentVariable("TDS_LISTEN") ?? "127.0.0.1:14330";
            string pg = Environment.GetEnvironmentVariable("TDS_PG");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--listen") listen = args[i + 1];
                else if (args[i] == "--pg") pg = args[i + 1];
                else { Console.Error.WriteLine("unknown option " + args[i]); return 2; }
            }
            if (string.IsNullOrEmpty(pg))
            {
                Console.Error.WriteLine("usage: TdsServer --listen 127.0.0.1:14330 --pg \"<Npgsql connection string>\"");
                return 2;
            }

            var dataSource = NpgsqlDataSource.Create(pg);
            var listener = new TcpListener(IPEndPoint.Parse(listen));
            listener.Start();
            var csb = new NpgsqlConnectionStringBuilder(pg);
            Log($"listening on {listen}, forwarding to PostgreSQL {csb.Host}:{csb.Port}/{csb.Database}");

            int next = 0;
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                int id = ++next;
                Task.Factory.StartNew(() => new TdsSession(client, dataSource, id).Run(), TaskCreationOptions.LongRunning);
            }
        }

        public static void Log(string line)
        {
            Console.Out.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + line);
            Console.Out.Flush();
        }
    }
}
