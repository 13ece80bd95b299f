/*
 * Connection settings. The static constructor registers SqlClient under SqlClientProviderName
 * before the class is first used, so the default ProviderName resolves without further setup.
 */
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace Calritra.Core.Domains.Helpers
{
    public class AppSettings
    {
        public const string SqlClientProviderName = "Microsoft.Data.SqlClient";

        static AppSettings()
        {
            DbProviderFactories.RegisterFactory(SqlClientProviderName, SqlClientFactory.Instance);
        }

        public string ConnectionString { get; set; }
        public string ProviderName { get; set; } = SqlClientProviderName;
    }
}
