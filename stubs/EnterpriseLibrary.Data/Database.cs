// Stand-in for Enterprise Library Data (Microsoft.Practices.EnterpriseLibrary.Data, not served by
// any registry): the database object the shift-pattern pages create from a named connection
// string. They call nothing on it, so it only keeps the name and the connection string.
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>A database reached through a named connection string.</summary>
    public class Database
    {
        public Database(string name, string connectionString)
        {
            Name = name;
            ConnectionString = connectionString;
        }

        public string Name { get; }
        public string ConnectionString { get; }
    }

    /// <summary>Makes a Database from a connection-string name of the configuration.</summary>
    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            return new Database(name, settings == null ? null : settings.ConnectionString);
        }
    }
}
