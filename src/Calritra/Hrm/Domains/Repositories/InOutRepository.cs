/*
 * Exposes vacation requests, in/out attendance, personnel and salary reports, employee requests
 * and a week calendar as stored-procedure calls. Each method formats one EXEC statement by
 * interpolation and hands it to a fresh DapperRepo built from the shared appSettings. It then
 * returns the mapped rows or, in the void methods, discards them. Quoted text goes through
 * EscapeSql, and optional values go through NullIfEmpty or NullIfNull and are written into the
 * statement unquoted. The class keeps no state between calls, so each method stands on its own.
 */
using System;
using System.Collections.Generic;
using Calritra.Core.Domains;
using Calritra.Core.Domains.CustomActionResult;
using Calritra.Core.Domains.Helpers;
using Calritra.Core.Domains.Models.Controls;
using Calritra.Core.Domains.Repositories;
using Calritra.Hrm.Domains.Models;
using Calritra.Hrm.Domains.Models.Employ;
using Calritra.Hrm.Domains.Models.Store;

namespace Calritra.Hrm.Domains.Repositories
{
    public class InOutRepository
    {
        /// <summary>
        /// Settings passed to each DapperRepo; assigned only in the constructor.
        /// </summary>
        private readonly AppSettings appSettings;

        public InOutRepository(AppSettings appSettings)
        {
            this.appSettings = appSettings;
        }
        /// <summary>
        /// Doubles single quotes so the value stays within its '...' or N'...' literal, e.g. Bob's
        /// becomes Bob''s. A null value interpolates as nothing, which leaves an empty literal.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
        public List<TjResultSql> VacationRequestInsert(VacationRequest Model)
        {
            // EmployeeDesc and Destination use N'...' so the server reads them as Unicode text,
            // while the other strings are plain '...' literals. FromTime, ToTime and
            // ReplacePersonInfo_ID are placed unquoted exactly as the helper methods return them,
            // so that output must already be a valid T-SQL value.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC [Employment].[VacationRequestIns] @PersonInfo_ID = {Model.PersonInfo_ID},        -- int
                                  @CreateUserID = {Model.CreateUserID},         -- int
                                  @InOutType_ID = {Model.InOutType_ID},         -- int
                                  @FromDate = '{EscapeSql(Model.FromDate)}',  -- date
                                  @ToDate = '{EscapeSql(Model.ToDate)}',    -- date
                                  @FromTime = {Model.FromTime.NullIfEmpty()},    -- time(7)
                                  @ToTime = {Model.ToTime.NullIfEmpty()},      -- time(7)
                                  @EmployeeDesc = N'{EscapeSql(Model.EmployeeDesc)}',       -- nvarchar(max)
                                  @Destination = N'{EscapeSql(Model.Destination)}',        -- nvarchar(max)
                                  @RequestTypeForm = '{EscapeSql(Model.RequestTypeForm)}',     -- varchar(100)
                                  @ReplacePersonInfo_ID = {Model.ReplacePersonInfo_ID.NullIfNull()}; -- int");

            return ret;
        }
        public List<TjResultSql> VacationRequestDelete(VacationDelete Model)
        {
            // Deletes by request id, sends the acting user id alongside, and returns the
            // procedure's result rows unchanged.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC [Employment].[VacationRequestDelete] @CreateUserID = {Model.CreateUserID},         -- int
                                  @VacationRequest_ID = {Model.VacationRequest_ID}         -- int");
            return ret;
        }
        public List<VacationReport> VacationReport(VacationReportParams Model)
        {
            // Runs the InOutDetailReport procedure but maps its rows to VacationReport; FormName
            // is passed as a quoted literal.
            var ret = new DapperRepo <VacationReport, VacationReport>(appSettings).Query(@$"EXEC Employment.InOutDetailReport @CurrentUserID = {Model.CurrentUserID},           -- int
                                  @PersonInfo_ID = {Model.PersonInfo_ID},           -- int
                                  @FromDate = '{EscapeSql(Model.FromDate)}',        -- date
                                  @ToDate = '{EscapeSql(Model.ToDate)}',          -- date
                                  @FormName = '{EscapeSql(Model.FormName)}'; -- varchar(100)");
            return ret;
        }
        public List<DropDown> GetDropDownsData(string FormName)
        {
            // Only FormName varies; it is sent as Unicode text, and the returned rows become
            // drop-down items.
            var ret = new DapperRepo <DropDown, DropDown>(appSettings).Query(@$"EXEC [InOut].[GetInOutTypes] @FormName = N'{EscapeSql(FormName)}'");
            return ret;
        }
        public List<InoutMonthTemplate> InOutMonthTemplate(VacationReportParams Model)
        {
            // Takes the same parameter object as VacationReport and sends the same five arguments,
            // but to a different procedure and row type.
            var ret = new DapperRepo <InoutMonthTemplate, InoutMonthTemplate>(appSettings).Query(@$"EXEC [Employment].[InOutMonthTemplate] @CurrentUserID = {Model.CurrentUserID},       -- int
                                       @PersonInfo_ID = {Model.PersonInfo_ID},       -- int
                                       @FromDate = '{EscapeSql(Model.FromDate)}', -- date
                                       @ToDate = '{EscapeSql(Model.ToDate)}',   -- date
                                       @FormName = '{EscapeSql(Model.FormName)}'            -- varchar(100)");
            return ret;
        }


        public List<InoutTemplate> GetInOutTemplate(long PIId)
        {
            // The PIId argument is sent as @CurrentUserID.
            var ret = new DapperRepo <InoutTemplate, InoutTemplate>(appSettings).Query(@$"EXEC Employment.GetInOutTemplate @CurrentUserID = {PIId} -- int");
            return ret;
        }
        public List<TjResultSql> InOutMonthTemplateUpdate(InOutMonthTemplateUpdate Model)
        {
            // Each of the four times is written unquoted, as NullIfEmpty returns it, while the
            // three ids are inlined as numbers.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC [Employment].[InOutMonthTemplateUpdate] @CurrentUserID = {Model.CurrentUserID},     -- int
                                             @Inout_ID = {Model.Inout_ID},          -- bigint
                                             @InOutTemplate_ID = {Model.InOutTemplate_ID},  -- int
                                             @TimeIn1 = {Model.TimeIn1.NullIfEmpty()},  -- time(7)
                                             @TimeOut1 = {Model.TimeOut1.NullIfEmpty()}, -- time(7)
                                             @TimeIn2 = {Model.TimeIn2.NullIfEmpty()},  -- time(7)
                                             @TimeOut2 = {Model.TimeOut2.NullIfEmpty()}  -- time(7)");

            return ret;
        }
        public List<TjResultSql> InOutDetailUpdate(IODetailUpdate Model)
        {
            // Time1 is handled here rather than by a helper: null becomes the bare keyword null,
            // and anything else is escaped and quoted, e.g. 08:30 becomes '08:30'. An empty string
            // is not null, so it is sent as ''.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC [Employment].[InOutDetailUpdate] @CurrentUserID = {Model.CurrentUserID},  -- int
                                      @InOutDetail_ID = {Model.InOutDetail_ID}, -- bigint
                                      @Time1 = {(Model.Time1 == null ? "null" : "'" + EscapeSql(Model.Time1) + "'")}  -- time(7)");
            return ret;
        }
        public List<VacationRequestsReport> VacationRequestReport(VacationReportParams Model)
        {
            // Sends the user, person and date range to VacationRequestReport; unlike the other
            // reports, this call has no FormName.
            var ret = new DapperRepo <VacationRequestsReport, VacationRequestsReport>(appSettings).Query(@$"EXEC Samoon.VacationRequestReport @CurrentUserID = {Model.CurrentUserID},       -- int
                                  @PersonInfo_ID = {Model.PersonInfo_ID},       -- int
                                  @FromDate = '{EscapeSql(Model.FromDate)}', -- date
                                  @ToDate = '{EscapeSql(Model.ToDate)}'    -- date");
            return ret;
        }
        //------------------------------Person----------------------------
        public List<PersonelRecord> PersonelRecord(PersonelRecordParams model)
        {
            // Both ids are inlined unquoted, so they must be numeric.
            var ret = new DapperRepo <PersonelRecord, PersonelRecord>(appSettings).Query(@$"EXEC Person.PersonelRecord
    @CurrentUserId={model.CurrentUserId},   -- int
    @Salary_ID={model.Salary_ID} -- bigint");
            return ret;

        }
        public List<DropDown> SalaryPeriod(long currentUserId)
        {
            // The user id is passed positionally, so it binds to the procedure's first declared
            // parameter rather than by name.
            var ret = new DapperRepo <DropDown, DropDown>(appSettings).Query(@$"EXEC Salary.GetSalaryPeriods {currentUserId}");
            return ret;

        }
        public void AddVacationRequestToInOut(AddVacToInout Model)
        {
            // Any result rows are discarded, so the method reports nothing back. IsOk becomes the
            // bare keyword null when it has no value; otherwise its ToString text is written
            // unquoted.
            new DapperRepo <object, object>(appSettings).Query(@$"EXEC Samoon.AddVacationRequestToInOut @CurrentUserID = {Model.CurrentUserID},       -- int
                                      @VacationRequest_ID = {Model.VacationRequest_ID},  -- bigint
                                      @IsOk = {Model.IsOk?.ToString() ?? "null"},             -- bit
                                      @ManagerDesc = {Model.ManagerDesc.NullIfEmpty()},       -- nvarchar(max)
                                      @Fromdate = {Model.Fromdate.NullIfEmpty()}, -- date
                                      @ToDate = {Model.ToDate.NullIfEmpty()},   -- date
                                      @InOutType_ID = {Model.InOutType_ID},        -- int
                                      @FromTime = {Model.FromTime.NullIfEmpty()},   -- time(7)
                                      @ToTime = {Model.ToTime.NullIfEmpty()},     -- time(7)
                                      @ReplacePersonInfo_ID = {Model.ReplacePersonInfo_ID.NullIfNull()} -- int");
        }
        public List<SalaryReport> SalaryReport(SalaryParams Model)
        {
            // Only Salary_ID goes through NullIfNull; the user and person ids are inlined
            // directly.
            var ret = new DapperRepo <SalaryReport, SalaryReport>(appSettings).Query(@$"EXEC Samoon.[SalaryReport] @CurrentUserID = {Model.CurrentUserID}, -- int
                                                           @PersonInfo_ID = {Model.PersonInfo_ID},  -- int
                                                           @Salary_ID={Model.Salary_ID.NullIfNull()}      -- bigint");
            return ret;
        }
        public List<SalaryDetailsReport> SalaryDetailsReport(SalaryDetailParams Model)
        {
            // All three ids are inlined as numbers, and the detail rows come back as
            // SalaryDetailsReport.
            var ret = new DapperRepo <SalaryDetailsReport, SalaryDetailsReport>(appSettings).Query(@$"EXEC Samoon.[SalaryDetailsReport] @CurrentUserID = {Model.CurrentUserID},   -- int
                                                                  @PersonInfo_ID = {Model.PersonInfo_ID},   -- int
                                                                  @SalaryDetails_ID = {Model.SalaryDetails_ID} -- bigint");
            return ret;
        }
        public void EmployeeRequestIns(EmployRequestIns Model)
        {
            // Nothing is returned, and RequestText is written unquoted, as NullIfEmpty returns it.
            new DapperRepo <object, object>(appSettings).Query(@$"EXEC [Employment].[EmployeeRequestIns] @CurrentUserid = {Model.CurrentUserID},          -- int
                                       @PersonInfo_ID = {Model.PersonInfo_ID},           -- int
                                       @RequestText = {Model.RequestText.NullIfEmpty()},          -- nvarchar(max)
                                       @EmployeeRequestTypes_ID = {Model.EmployeeRequestTypes_ID} -- int");
        }
        public void EmployeeRequestUpdate(EmployRequestUpdate Model)
        {
            // IsManagerOk is inlined directly as its text, and ManagerDesc goes through
            // NullIfEmpty; no result is returned.
            new DapperRepo <object, object>(appSettings).Query(@$"EXEC [Employment].[EmployeeRequestUpdate] @CurrentUserid = {Model.CurrentUserid},       -- int
                                          @EmployeeRequests_ID = {Model.EmployeeRequests_ID}, -- int
                                          @ManagerDesc = {Model.ManagerDesc.NullIfEmpty()},       -- nvarchar(max)
                                          @IsManagerOk = {Model.IsManagerOk}       -- bit");
        }
        public List<TjResultSql> EmployeeRequestDelete(EmployRequestDelete Model)
        {
            // The model's EmployeeRequests_ID feeds the procedure's @EmployeeRequest_ID parameter.
            var ret = new DapperRepo <TjResultSql, TjResultSql>(appSettings).Query(@$"EXEC [Employment].[EmployeeRequestDelete] @CurrentUserid = {Model.CurrentUserid},       -- int
                                          @EmployeeRequest_ID = {Model.EmployeeRequests_ID} -- int");
            return ret;
        }

        public List<EmployeeRequestReport> EmployeeRequestReport(int CurrentUserid)
        {
            // Lists the employee requests visible to the given user id.
            var ret = new DapperRepo <EmployeeRequestReport, EmployeeRequestReport>(appSettings).Query($@"EXEC [Employment].[EmployeeRequestReport] @CurrentUserid = {CurrentUserid} -- int");
            return ret;
        }
        public List<EmployRequestTypes> GetEmployeeRequestTypes(int CurrentUserid)
        {
            var ret = new DapperRepo <EmployRequestTypes, EmployRequestTypes>(appSettings).Query($@"EXEC [Employment].[GetEmployeeRequestTypes] @CurrentUserid = {CurrentUserid} -- int");
            return ret;
        }
        //---------------------Week Calendar-------------------------------
        public List<WeekCalendar> GetWeekCalendar(WeekCalendarParams model)
        {
            // @FromSamoon is fixed at 1 on every call from this method; Mode and DepartmentInfo_ID
            // come from the model and are inlined as numbers.
            var ret = new DapperRepo <WeekCalendar, WeekCalendar>(appSettings).Query(@$"EXEC [InOut].[WeekCalendar]
    @DepartmentInfo_ID={model.DepartmentInfo_ID},   -- int
    @fromdate='{EscapeSql(model.FromDate)}', -- date
    @FromSamoon=1,       -- bit
    @CurrentUserID={model.CurrentUserID},       -- int
    @Mode={model.Mode}                 -- int");
            return ret;
        }
        public List<DropDown> GetMyDepartments(Core.Domains.Models.Users.UserForm model)
        {
            // Returns the departments for the user and form name as drop-down items; FormName is
            // escaped and quoted.
            var ret = new DapperRepo <DropDown, DropDown>(appSettings).Query(@$"EXEC [Samoon].GetMyDepartments
    @CurrentUserID={model.CurrentUserID}, -- int
    @FormName='{EscapeSql(model.FormName)}'      -- varchar(100)");
            return ret;
        }
    }

}
