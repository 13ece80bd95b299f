/*
 * Wraps the fund stored procedures: each public method builds one EXEC statement by string
 * interpolation, runs it through a new DapperRepo created from the shared appSettings, and returns
 * the mapped rows as a list. Text arguments pass through EscapeSql and are placed in single
 * quotes, while ids are inlined as numbers. No state is kept between calls, so the methods can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Calritra.Core.Domains.CustomActionResult;
using Calritra.Core.Domains.Helpers;
using Calritra.Core.Domains.Models.Controls;
using Calritra.Core.Domains.Repositories;
using Calritra.Hrm.Domains.Models.Account;
namespace Calritra.Hrm.Domains.Repositories
{
    public class AccountRepository
    {
        /// <summary>
        /// Connection settings given to every DapperRepo; assigned once in the constructor and
        /// never changed afterwards.
        /// </summary>
        private readonly AppSettings appSettings;

        public AccountRepository(AppSettings appSettings)
        {
            this.appSettings = appSettings;
        }
        /// <summary>
        /// Doubles each single quote so the text stays inside its '...' literal, e.g. O'Neil
        /// becomes O''Neil. A null value gives null, which interpolation writes as nothing, so the
        /// argument becomes the empty literal ''.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
        public List<FundList> GetFunds(long CurrentUserId )
        {
            // The trailing -- int is a T-SQL line comment that the server ignores; the same holds
            // for every such annotation in these statements.
            var ret = new DapperRepo <FundList, FundList>(appSettings).Query(@$"EXEC Samoon.GetFunds @CurrentUserId={CurrentUserId} -- int");
            return ret;
        }
        public List<TjResultSql> FundsIns(FundIns Model)
        {
            // The invariant culture keeps a dot as the decimal separator, so 1250.5 stays 1250.5;
            // under a comma culture, 1250,5 would be read as two separate arguments.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC Samoon.FundsIns
    @CurrentUserId={Model.CurrentUserId},               -- int
    @FundDesc='{EscapeSql(Model.FundDesc)}',                   -- varchar(max)
    @MainAccount_ID={Model.MainAccount_ID},              -- bigint
    @DepartmentInfo_ID={Model.DepartmentInfo_ID},           -- bigint
    @FundPrice={Model.FundPrice.ToString(CultureInfo.InvariantCulture)},                -- decimal(18, 3)
    @FundTypes_ID={Model.FundTypes_ID},                -- bigint
    @FundDate='{EscapeSql(Model.FundDate)}' -- varchar(20)");
            return ret;
        }
        public List<TjResultSql> FundDelete(FundDelete Model)
        {
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC Samoon.FundDelete
    @Funds_ID={Model.Funds_ID},     -- int
    @CurrentUserId={Model.CurrentUserId} -- int");
            return ret;
        }
        public List<TjResultSql> FundEdit(FundEdit Model)
        {
            // Uses the same argument layout as FundsIns, plus Funds_ID, which selects the fund row
            // to change.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC Samoon.FundEdit
    @CurrentUserId={Model.CurrentUserId},     -- int
    @FundDesc='{EscapeSql(Model.FundDesc)}',         -- varchar(max)
    @MainAccount_ID={Model.MainAccount_ID},    -- bigint
    @DepartmentInfo_ID={Model.DepartmentInfo_ID}, -- bigint
    @FundPrice={Model.FundPrice.ToString(CultureInfo.InvariantCulture)},      -- decimal(18, 3)
    @FundTypes_ID={Model.FundTypes_ID},      -- bigint
    @FundDate='{EscapeSql(Model.FundDate)}',         -- varchar(20)
    @Funds_ID={Model.Funds_ID}           -- bigint");
            return ret;
        }
        public List<FundRemainBalance> FundRemainBalance(long currentUserId)
        {
            // The current user id is sent to the procedure as @personInfo_ID.
            string cmd = $@"EXEC Accounts.FundRemainBalance @personInfo_ID={currentUserId} -- bigint";
            var ret = new DapperRepo <FundRemainBalance, FundRemainBalance>(appSettings).Query(cmd);
            return ret;
        }
        public List<DropDown> GetFundMainAccounts(long CurrentUserId)
        {
            var ret = new DapperRepo <DropDown, DropDown>(appSettings).Query(@$"EXEC Samoon.GetFundMainAccounts @CurrentUserID={CurrentUserId} -- int");
            return ret;
        }
        public List<DropDown> GetFundTyps(long CurrentUserId)
        {
            var ret = new DapperRepo <DropDown, DropDown>(appSettings).Query(@$"EXEC Samoon.GetFundTyps @CurrentUserID={CurrentUserId} -- int");
            return ret;
        }
    }
}
