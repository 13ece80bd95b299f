using System;
using Calritra.Core.Domains.Helpers;
using Calritra.Hrm.Domains.Models.Account;
using Calritra.Hrm.Domains.Repositories;
using SqlServerStandIn;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // The provider name set below resolves only after this registration has run.
            StandInFactory.Register();
            var settings = new AppSettings { ProviderName = StandInFactory.ProviderName, ConnectionString = "Data Source=example;Mode=Memory;Cache=Shared" };
            var accounts = new AccountRepository(settings);

            var recorded = accounts.FundsIns(new FundIns { CurrentUserId = 2, FundDesc = "Taxi to the customer's office", MainAccount_ID = 1, DepartmentInfo_ID = 1, FundPrice = 350000, FundTypes_ID = 2, FundDate = "2026-12-01" });
            Console.WriteLine($"FundsIns: {recorded[0].Message} (Id {recorded[0].Id})");
            foreach (var fund in accounts.GetFunds(2))
            {
                Console.WriteLine($"Fund {fund.Funds_ID}: {fund.FundDesc}, {fund.FundPrice} from {fund.AccountName}, {fund.FundTypesTitle}, editable {fund.AllowEdit}");
            }
            foreach (var balance in accounts.FundRemainBalance(2))
            {
                Console.WriteLine($"Account {balance.MainAcccount_ID} ({balance.ItemDesc}, {balance.SanadDateSh}): {balance.Remainbalance} left");
            }
        }
    }
}
