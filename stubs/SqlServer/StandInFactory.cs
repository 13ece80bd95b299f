// The SQL Server stand-in: a DbProviderFactory whose connections keep the data in SQLite and run the
// procedures of Procedures.sql in place of SQL Server's. Register it, then name it as the ProviderName.
using System.Data.Common;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public const string ProviderName = "SqlServerStandIn";

        public static readonly StandInFactory Instance = new StandInFactory();

        public static void Register()
        {
            DbProviderFactories.RegisterFactory(ProviderName, Instance);
        }

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }
    }
}
