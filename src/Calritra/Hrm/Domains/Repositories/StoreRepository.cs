/*
 * Wraps the shop-evaluation stored procedures and one direct query. Most methods interpolate their
 * arguments into a single EXEC statement, run it through a new DapperRepo built from the shared
 * appSettings, and return the mapped rows. SaveEvalResponce instead reuses one DapperRepo to issue
 * one update per detail item and merges the results. PersonEvalExist runs a plain SELECT and
 * reduces it to a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calritra.Core.Domains.CustomActionResult;
using Calritra.Core.Domains.Helpers;
using Calritra.Core.Domains.Models.Controls;
using Calritra.Core.Domains.Repositories;
using Calritra.Hrm.Domains.Models.Store;
namespace Calritra.Hrm.Domains.Repositories
{
    public class StoreRepository
    {
        /// <summary>
        /// Settings handed to every DapperRepo; set once in the constructor.
        /// </summary>
        private readonly AppSettings appSettings;

        public StoreRepository(AppSettings appSettings)
        {
            this.appSettings = appSettings;
        }
        /// <summary>
        /// Doubles single quotes so a value stays inside its '...' literal, e.g. it's becomes
        /// it''s; null yields an empty literal.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
        public List<TjResultSql> ShopEvaluationPeriodInsert(ShopEvaluationPeriodInsParams Model)
        {
            // The three person ids go through NullIfNull, while the creator, warehouse and
            // template ids are inlined directly. ShopEvaluationDate is escaped and sent as a
            // quoted literal.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC Store.ShopEvaluationPeriodIns @StoreManagerPersonInfo_ID = {Model.StoreManagerPersonInfo_ID.NullIfNull()}, -- bigint
                                   @CreateUserID = {Model.CreateUserID},              -- bigint
                                   @VisiotrPersonInfo_ID = {Model.VisiotrPersonInfo_ID.NullIfNull()},      -- bigint
                                   @ResponsiblePersonInfo_ID = {Model.ResponsiblePersonInfo_ID.NullIfNull()},  -- bigint
                                   @WareHouse_ID = {Model.WareHouse_ID},  -- bigint
                                   @ShopEvaluationDate = '{EscapeSql(Model.ShopEvaluationDate)}',  -- bigint
                                   @ShopEvaluationTemplate_ID = {Model.ShopEvaluationTemplate_ID}  -- bigint");
            return ret;
        }
        public List<PersonEvaluationPeriod> GetPersonEvaluationPeriods(long currentUserId)
        {
            var ret = new DapperRepo <PersonEvaluationPeriod, PersonEvaluationPeriod>(appSettings).Query(@$"EXEC Store.GetPersonEvaluationPeriod @CurrentUserId = {currentUserId} -- bigint");
            return ret;
        }
        public List<ShopEvaluationPeriod> GetShopEvaluationPeriods(long CurrentUserId)
        {
            // GetShopEvaluationPeriods and GetShopEvaluationPeriodReport both map to
            // ShopEvaluationPeriod but call different procedures.
            var ret = new DapperRepo <ShopEvaluationPeriod, ShopEvaluationPeriod>(appSettings).Query(@$"EXEC Store.GetShopEvaluationPeriod @CurrentUserId = {CurrentUserId} -- bigint");
            return ret;
        }
        public List<ShopEvaluationPeriod> GetShopEvaluationPeriodReport(long CurrentUserId)
        {

            var ret = new DapperRepo <ShopEvaluationPeriod, ShopEvaluationPeriod>(appSettings).Query(@$"EXEC [Store].[GetShopEvaluationPeriodReport]  @CurrentUserId = {CurrentUserId} -- bigint");
            return ret;
        }             
        public List<DropDown> GetEvaluationType(EvaluationTypeParams model)
        {
            // FormName is quoted, and the user id goes to the parameter spelled @CUrrentUserID.
            var ret = new DapperRepo <DropDown, DropDown>(appSettings).Query(@$"EXEC Store.GetEvaluationType @FormName = '{EscapeSql(model.FormName)}',    -- varchar(100)
                             @CUrrentUserID = {model.CUrrentUserID} -- int");
            return ret;
        }
        public List<TjResultSql> SaveEvalResponce(List<ShopEvaluationTemplateDetails> Model)
        {
            // A single DapperRepo serves every item in the loop.
            var repo = new DapperRepo <TjResultSql, TjResultSql>(appSettings);
            var result = new List<TjResultSql>();
            // Items are sent one statement each, in list order. An empty list issues no call and
            // returns an empty list, and nothing here groups the calls into one transaction.
            foreach (var detail in Model)
            {
                // The rows from each call are appended, so the result keeps the input order of the
                // items.
                result.AddRange(repo.Query(@$"EXEC Store.ShopEvaluationPeriodDetailsUpdate
    @ItemScore={detail.ItemScore},                      -- int
    @ShopEvaluationPeriodDetails_ID={detail.ShopEvaluationPeriodDetails_ID}, -- int
    @CurrentUserId={detail.CurrentUserId}                   -- int"));
            }
            return result;
        }
        public List<TjResultSql> FinalizedEval(FinalizeEvalParam Model)
        {
            // Finalizes one evaluation period by id for the given user.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC Store.ShopEvaluationPeriodUpdate
    @ShopEvaluationPeriod_ID={Model.ShopEvaluationPeriod_ID}, -- int
    @CurrentUserId={Model.CurrentUserId}            -- int");
            return ret;
        }
        public List<ShopEvaluationTemplateDetails> GetShopEvaluationTemplateDetails(long EvalId)
        {
            var ret = new DapperRepo <ShopEvaluationTemplateDetails, ShopEvaluationTemplateDetails>(appSettings).Query(@$"EXEC Store.GetShopEvaluationTemplateDetails @ShopEvaluationPeriod_ID = {EvalId} -- int");
            return ret;
        }
        public List<DropDown> GetShopEvaluationTemplates()
        {
            // Takes no arguments and returns every template the procedure lists as drop-down
            // items.
            var ret = new DapperRepo <DropDown, DropDown>(appSettings).Query(@$"EXEC Store.GetShopEvaluationTemplates");
            return ret;
        }
        public List<DropDown> GetWarehouses(Core.Domains.Models.Users.UserForm model)
        {
            // Returns the warehouses for the user and form name as drop-down items.
            var ret = new DapperRepo <DropDown, DropDown>(appSettings).Query(@$"EXEC Samoon.GetWarehouses @CurrentUserID = {model.CurrentUserID}, -- int
                          @FormName = '{EscapeSql(model.FormName)}'      -- varchar(100)");
            return ret;
        }
        public bool PersonEvalExist(long userId)
        {
            // Counts only periods where the user is the visitor, that are forced, and whose
            // IsDeleted and IsFinalized are not 1. Rows with NULL in those two columns also fail
            // the <> test and are skipped. When no row matches, FirstOrDefault gives false.
            var ret = new DapperRepo <bool, bool>(appSettings).Query($@"SELECT 1
                            FROM Store.ShopEvaluationPeriod AS sep
                            WHERE sep.VisiotrPersonInfo_ID={userId} AND sep.IsDeleted<>1 AND sep.IsForced=1 AND sep.IsFinalized <> 1;").FirstOrDefault();
            return ret;

        }
        public List<ShopEvaluationPeriodSummery> GetShopEvaluationPeriodSummery(int CurrentUserId)
        {
            // WithDetail=0 requests the summary rows, mapped to ShopEvaluationPeriodSummery.
            var ret = new DapperRepo <ShopEvaluationPeriodSummery, ShopEvaluationPeriodSummery>(appSettings).Query(@$"EXEC [Store].GetShopEvaluationPeriodSummery
    @CurrentUserId={CurrentUserId}, -- bigint
    @WithDetail=0;    -- bit");
            return ret;
        }
        public List<ShopEvaluationPeriodDetils> GetShopEvaluationPeriodDetails(int CurrentUserId)
        {
            // The same procedure is called with WithDetail=1, and its rows are mapped to
            // ShopEvaluationPeriodDetils instead.
            var ret = new DapperRepo <ShopEvaluationPeriodDetils, ShopEvaluationPeriodDetils>(appSettings).Query(@$"EXEC [Store].GetShopEvaluationPeriodSummery
    @CurrentUserId={CurrentUserId}, -- bigint
    @WithDetail=1;    -- bit");
            return ret;
        }
    }
}
