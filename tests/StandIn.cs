using System;
using Calritra.Core.Domains.Helpers;
using SqlServerStandIn;

namespace Calritra.Hrm.Tests
{
    public static class StandIn
    {
        // Settings for a database of the test's own, seeded afresh.
        public static AppSettings NewDatabase()
        {
            StandInFactory.Register();
            return new AppSettings { ProviderName = StandInFactory.ProviderName, ConnectionString = $"Data Source={Guid.NewGuid():N};Mode=Memory;Cache=Shared" };
        }
    }
}
