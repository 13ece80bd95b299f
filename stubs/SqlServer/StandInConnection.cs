// The SQL Server stand-in: a SQLite connection to a shared in-memory database ("Data Source=NAME;Mode=Memory;
// Cache=Shared") with one attached in-memory database a schema. Its first opening creates the tables and seed
// rows of Schema.sql and keeps a connection open, so the data lives as long as the process.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class StandInConnection : SqliteConnection
    {
        private static readonly string[] Schemas = { "Samoon", "Employment", "InOut", "Person", "Salary", "Store", "Accounts" };
        private static readonly Dictionary<string, SqliteConnection> Keepers = new Dictionary<string, SqliteConnection>();

        public override void Open()
        {
            base.Open();
            var name = new SqliteConnectionStringBuilder(ConnectionString).DataSource;
            AttachSchemas(this, name);
            lock (Keepers)
            {
                if (!Keepers.ContainsKey(name))
                {
                    var keeper = new SqliteConnection(ConnectionString);
                    keeper.Open();
                    AttachSchemas(keeper, name);
                    using (var command = keeper.CreateCommand())
                    {
                        command.CommandText = ReadResource("Schema.sql");
                        command.ExecuteNonQuery();
                    }
                    Keepers.Add(name, keeper);
                }
            }
        }

        public override SqliteCommand CreateCommand()
        {
            return new StandInCommand { Connection = this, CommandTimeout = DefaultTimeout, Transaction = Transaction };
        }

        internal static string ReadResource(string resourceName)
        {
            using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName)))
            {
                return reader.ReadToEnd();
            }
        }

        private static void AttachSchemas(SqliteConnection connection, string name)
        {
            using (var command = connection.CreateCommand())
            {
                var file = command.Parameters.Add("@file", SqliteType.Text);
                foreach (var schema in Schemas)
                {
                    command.CommandText = "ATTACH DATABASE @file AS " + schema;
                    file.Value = "file:" + name + "_" + schema + "?mode=memory&cache=shared";
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
