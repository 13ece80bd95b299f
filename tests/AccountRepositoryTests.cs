using System.Globalization;
using System.Linq;
using Calritra.Hrm.Domains.Models.Account;
using Calritra.Hrm.Domains.Repositories;
using Xunit;

namespace Calritra.Hrm.Tests
{
    public class AccountRepositoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own database under a
        /// new Guid name.
        /// </summary>
        private readonly AccountRepository accounts = new AccountRepository(StandIn.NewDatabase());

        /// <summary>
        /// Every fund here belongs to user 2 on account 1, department 1 and type 2; only the
        /// description and price vary.
        /// </summary>
        private static FundEdit Fund(string description, decimal price)
        {
            return new FundEdit { CurrentUserId = 2, FundDesc = description, MainAccount_ID = 1, DepartmentInfo_ID = 1, FundPrice = price, FundTypes_ID = 2, FundDate = "2026-12-01" };
        }

        [Fact]
        public void FundsAreRecordedEditedDeletedAndListed()
        {
            var kept = accounts.FundsIns(Fund("Taxi", 100000)).Single().Id;
            var dropped = accounts.FundsIns(Fund("Lunch", 50000)).Single().Id;
            var edit = Fund("Taxi to the bank", 120000);
            edit.Funds_ID = kept;

            Assert.Equal(kept, accounts.FundEdit(edit).Single().Id);
            Assert.Equal(dropped, accounts.FundDelete(new FundDelete { Funds_ID = dropped, CurrentUserId = 2 }).Single().Id);

            var funds = accounts.GetFunds(2);
            // The seeded fund comes first, and the deleted one is gone.
            Assert.Equal(new[] { 1L, kept }, funds.Select(f => f.Funds_ID));
            var fund = funds.Last();
            Assert.Equal(("Taxi to the bank", 120000m, "Sales petty cash", "Sales", "Transport"), (fund.FundDesc, fund.FundPrice, fund.AccountName, fund.DepName, fund.FundTypesTitle));
            Assert.Equal((1, 1), (fund.AllowEdit, fund.AllowDelete));
            Assert.Equal((0, 0), (funds[0].AllowEdit, funds[0].AllowDelete));
        }

        [Fact]
        public void AnApprovedFundOrAnotherPersonsFundIsNotChanged()
        {
            var approved = Fund("Paper", 1);
            approved.Funds_ID = 1;

            // Id 0 means refused; the fund keeps its seeded description, as the last line checks.
            Assert.Equal(0, accounts.FundEdit(approved).Single().Id);
            Assert.Equal(0, accounts.FundDelete(new FundDelete { Funds_ID = 1, CurrentUserId = 2 }).Single().Id);
            var own = accounts.FundsIns(Fund("Taxi", 100000)).Single().Id;
            // Deleting takes the fund's own user: user 3 is refused on user 2's fund.
            Assert.Equal(0, accounts.FundDelete(new FundDelete { Funds_ID = own, CurrentUserId = 3 }).Single().Id);
            Assert.Equal("Printer paper", accounts.GetFunds(2).First().FundDesc);
        }

        [Fact]
        public void AFractionalPriceIsRecordedAndEditedUnderACommaCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // de-DE writes 2500.75 as 2500,75, so this checks that prices reach the database
            // unchanged under a comma culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var fund = Fund("Stamps", 2500.75m);
                fund.Funds_ID = accounts.FundsIns(fund).Single().Id;
                fund.FundPrice = 3100.5m;

                Assert.Equal(fund.Funds_ID, accounts.FundEdit(fund).Single().Id);
                // 200000 is the seeded fund; the edit replaced 2500.75 with 3100.5.
                Assert.Equal(new[] { 200000m, 3100.5m }, accounts.GetFunds(2).Select(f => f.FundPrice));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TheBalanceDropsByWhatIsRecorded()
        {
            var before = accounts.FundRemainBalance(2).Single(b => b.MainAcccount_ID == 1);
            accounts.FundsIns(Fund("Taxi", 350000));

            var after = accounts.FundRemainBalance(2).Single(b => b.MainAcccount_ID == 1);
            Assert.Equal(before.Remainbalance - 350000, after.Remainbalance);
            // The balance row still describes the seeded opening record, with SanadDateSh as the
            // long 20261101.
            Assert.Equal(("Opening of the sales fund", 20261101L), (after.ItemDesc, after.SanadDateSh));
        }

        [Fact]
        public void TheFormListsTheAccountsHeldAndTheFundTypes()
        {
            Assert.Equal(new[] { "Sales petty cash", "Sales travel cash" }, accounts.GetFundMainAccounts(2).Select(a => a.Text));
            // User 2 is offered two accounts and fund types 1 to 3.
            Assert.Equal(new[] { 1L, 2L, 3L }, accounts.GetFundTyps(2).Select(t => t.Value));
        }

        [Fact]
        public void ADescriptionWithAnApostropheIsStoredIntact()
        {
            // The apostrophe must be doubled inside a quoted literal and the -- kept inside it;
            // otherwise the text would be cut or the statement would fail.
            accounts.FundsIns(Fund("Taxi to the customer's office -- north", 1000));

            Assert.Equal("Taxi to the customer's office -- north", accounts.GetFunds(2).Last().FundDesc);
        }
    }
}
