/*
 * Runs a raw SQL string and maps each row to TResult through Dapper, which matches columns to
 * members by name.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Calritra.Core.Domains.Helpers;
using Dapper;

namespace Calritra.Core.Domains.Repositories
{
    public class DapperRepo<T, TResult>
    {
        private readonly AppSettings appSettings;

        public DapperRepo(AppSettings appSettings)
        {
            this.appSettings = appSettings;
        }

        public List<TResult> Query(string sql)
        {
            // The provider name must already be registered. Each call opens and disposes its own
            // connection, so ToList reads every row before disposal.
            using (var connection = DbProviderFactories.GetFactory(appSettings.ProviderName).CreateConnection())
            {
                connection.ConnectionString = appSettings.ConnectionString;
                connection.Open();
                return connection.Query<TResult>(sql).ToList();
            }
        }
    }
}
