-- The SQL Server stand-in: the procedures that the repositories EXEC, each written for SQLite as
-- "CREATE PROCEDURE Schema.Name @A, @B AS" and its statements, ending at a GO line. The arguments are bound as
-- parameters; the last statement's rows are what the procedure returns. A writing procedure whose caller reads
-- its result returns Id (the row written, 0 when refused) and Message.

-- Petty-cash funds (AccountRepository)
CREATE PROCEDURE Samoon.GetFunds @CurrentUserId AS
SELECT f.Funds_ID, f.CreateUserID, f.CreateDate, f.FundDesc, f.MainAccount_ID, a.AccountName, f.DepartmentInfo_ID, d.DepName,
       f.FundPrice, f.FundTypes_ID, t.FundTypesTitle, f.FundDate, f.IsOk, f.IsOk = 0 AS AllowDelete, f.IsOk = 0 AS AllowEdit
FROM Samoon.Funds AS f
JOIN Accounts.MainAccount AS a ON a.MainAccount_ID = f.MainAccount_ID
JOIN Person.DepartmentInfo AS d ON d.DepartmentInfo_ID = f.DepartmentInfo_ID
JOIN Samoon.FundTypes AS t ON t.FundTypes_ID = f.FundTypes_ID
WHERE f.CreateUserID = @CurrentUserId AND f.IsDeleted = 0
ORDER BY f.Funds_ID;
GO
CREATE PROCEDURE Samoon.FundsIns @CurrentUserId, @FundDesc, @MainAccount_ID, @DepartmentInfo_ID, @FundPrice, @FundTypes_ID, @FundDate AS
INSERT INTO Samoon.Funds (CreateUserID, FundDesc, MainAccount_ID, DepartmentInfo_ID, FundPrice, FundTypes_ID, FundDate)
VALUES (@CurrentUserId, @FundDesc, @MainAccount_ID, @DepartmentInfo_ID, @FundPrice, @FundTypes_ID, @FundDate);
SELECT last_insert_rowid() AS Id, 'Fund recorded' AS Message;
GO
CREATE PROCEDURE Samoon.FundEdit @CurrentUserId, @FundDesc, @MainAccount_ID, @DepartmentInfo_ID, @FundPrice, @FundTypes_ID, @FundDate, @Funds_ID AS
UPDATE Samoon.Funds
SET FundDesc = @FundDesc, MainAccount_ID = @MainAccount_ID, DepartmentInfo_ID = @DepartmentInfo_ID, FundPrice = @FundPrice,
    FundTypes_ID = @FundTypes_ID, FundDate = @FundDate
WHERE Funds_ID = @Funds_ID AND CreateUserID = @CurrentUserId AND IsOk = 0 AND IsDeleted = 0;
SELECT iif(changes() = 1, @Funds_ID, 0) AS Id, iif(changes() = 1, 'Fund edited',
       'Refused: only its creator edits a fund, before it is approved') AS Message;
GO
CREATE PROCEDURE Samoon.FundDelete @Funds_ID, @CurrentUserId AS
UPDATE Samoon.Funds SET IsDeleted = 1
WHERE Funds_ID = @Funds_ID AND CreateUserID = @CurrentUserId AND IsOk = 0 AND IsDeleted = 0;
SELECT iif(changes() = 1, @Funds_ID, 0) AS Id, iif(changes() = 1, 'Fund deleted',
       'Refused: only its creator deletes a fund, before it is approved') AS Message;
GO
CREATE PROCEDURE Accounts.FundRemainBalance @personInfo_ID AS
SELECT a.MainAccount_ID AS MainAcccount_ID,
       a.OpeningBalance - (SELECT COALESCE(SUM(f.FundPrice), 0) FROM Samoon.Funds AS f WHERE f.MainAccount_ID = a.MainAccount_ID AND f.IsDeleted = 0) AS Remainbalance,
       a.ItemDesc, CAST(replace(a.SanadDate, '-', '') AS INTEGER) AS SanadDateSh
FROM Accounts.MainAccount AS a
WHERE a.PersonInfo_ID = @personInfo_ID
ORDER BY a.MainAccount_ID;
GO
CREATE PROCEDURE Samoon.GetFundMainAccounts @CurrentUserID AS
SELECT MainAccount_ID AS Value, AccountName AS Text FROM Accounts.MainAccount WHERE PersonInfo_ID = @CurrentUserID ORDER BY MainAccount_ID;
GO
CREATE PROCEDURE Samoon.GetFundTyps @CurrentUserID AS
SELECT FundTypes_ID AS Value, FundTypesTitle AS Text FROM Samoon.FundTypes ORDER BY FundTypes_ID;
GO

-- Leave requests and the manager's decision (InOutRepository). A report shows a person's rows to that person
-- and their manager; @PersonInfo_ID 0 shows every person the current user may see.
CREATE PROCEDURE Employment.VacationRequestIns @PersonInfo_ID, @CreateUserID, @InOutType_ID, @FromDate, @ToDate, @FromTime, @ToTime,
    @EmployeeDesc, @Destination, @RequestTypeForm, @ReplacePersonInfo_ID AS
INSERT INTO Employment.VacationRequest (PersonInfo_ID, CreateUserID, InOutType_ID, FromDate, ToDate, FromTime, ToTime, EmployeeDesc,
    Destination, RequestTypeForm, ReplacePersonInfo_ID)
VALUES (@PersonInfo_ID, @CreateUserID, @InOutType_ID, @FromDate, @ToDate, @FromTime, @ToTime, @EmployeeDesc, @Destination,
    @RequestTypeForm, @ReplacePersonInfo_ID);
SELECT last_insert_rowid() AS Id, 'Leave request submitted' AS Message;
GO
CREATE PROCEDURE Employment.VacationRequestDelete @CreateUserID, @VacationRequest_ID AS
UPDATE Employment.VacationRequest SET IsDeleted = 1
WHERE VacationRequest_ID = @VacationRequest_ID AND CreateUserID = @CreateUserID AND IsOk IS NULL AND IsDeleted = 0;
SELECT iif(changes() = 1, @VacationRequest_ID, 0) AS Id, iif(changes() = 1, 'Leave request deleted',
       'Refused: only its creator deletes a request, before it is decided') AS Message;
GO
CREATE PROCEDURE Samoon.VacationRequestReport @CurrentUserID, @PersonInfo_ID, @FromDate, @ToDate AS
SELECT v.VacationRequest_ID, p.FullNameWithID, v.FromDate, v.ToDate, v.FromTime, v.ToTime, t.TypeName, v.EmployeeDesc, v.ManagerDesc,
       r.FullNameWithID AS ReplaceFullNameWithID, v.RequestDate, p.DepName, v.ReplacePersonInfo_ID, v.InOutType_ID, v.PersonInfo_ID,
       v.CreateUserID = @CurrentUserID AND v.IsOk IS NULL AS AllowDelete, v.CreateUserID = @CurrentUserID AND v.IsOk IS NULL AS AllowEdit
FROM Employment.VacationRequest AS v
JOIN Person.Staff AS p ON p.PersonInfo_ID = v.PersonInfo_ID
JOIN InOut.InOutType AS t ON t.InOutType_ID = v.InOutType_ID
LEFT JOIN Person.PersonInfo AS r ON r.PersonInfo_ID = v.ReplacePersonInfo_ID
WHERE v.IsDeleted = 0 AND v.FromDate <= @ToDate AND v.ToDate >= @FromDate
  AND @CurrentUserID IN (p.PersonInfo_ID, p.ManagerPersonInfo_ID) AND @PersonInfo_ID IN (0, p.PersonInfo_ID)
ORDER BY v.FromDate, v.VacationRequest_ID;
GO
-- The person's manager decides once; an approved request becomes a detail row of its type a day.
CREATE PROCEDURE Samoon.AddVacationRequestToInOut @CurrentUserID, @VacationRequest_ID, @IsOk, @ManagerDesc, @Fromdate, @ToDate,
    @InOutType_ID, @FromTime, @ToTime, @ReplacePersonInfo_ID AS
UPDATE Employment.VacationRequest AS v
SET IsOk = @IsOk, ManagerDesc = @ManagerDesc, FromDate = COALESCE(@Fromdate, FromDate), ToDate = COALESCE(@ToDate, ToDate),
    InOutType_ID = COALESCE(NULLIF(@InOutType_ID, 0), InOutType_ID), FromTime = COALESCE(@FromTime, FromTime),
    ToTime = COALESCE(@ToTime, ToTime), ReplacePersonInfo_ID = COALESCE(@ReplacePersonInfo_ID, ReplacePersonInfo_ID)
WHERE VacationRequest_ID = @VacationRequest_ID AND IsOk IS NULL AND IsDeleted = 0
  AND @CurrentUserID = (SELECT ManagerPersonInfo_ID FROM Person.Staff WHERE PersonInfo_ID = v.PersonInfo_ID);
WITH RECURSIVE Days(WorkDate) AS (
    SELECT FromDate FROM Employment.VacationRequest
    WHERE VacationRequest_ID = @VacationRequest_ID AND IsOk = 1
      AND NOT EXISTS (SELECT 1 FROM Employment.InOutDetail WHERE VacationRequest_ID = @VacationRequest_ID)
    UNION ALL
    SELECT date(WorkDate, '+1 day') FROM Days
    WHERE WorkDate < (SELECT ToDate FROM Employment.VacationRequest WHERE VacationRequest_ID = @VacationRequest_ID))
INSERT INTO Employment.InOutDetail (PersonInfo_ID, WorkDate, InOutType_ID, InTime, OutTime, Comment, ReplacePersonInfo_ID, VacationRequest_ID)
SELECT v.PersonInfo_ID, d.WorkDate, v.InOutType_ID, v.FromTime, v.ToTime, v.EmployeeDesc, v.ReplacePersonInfo_ID, v.VacationRequest_ID
FROM Days AS d, Employment.VacationRequest AS v
WHERE v.VacationRequest_ID = @VacationRequest_ID;
GO

-- Attendance report, forgotten punch, monthly shift plan and week calendar (InOutRepository)
CREATE PROCEDURE Employment.InOutDetailReport @CurrentUserID, @PersonInfo_ID, @FromDate, @ToDate, @FormName AS
SELECT i.InOutDetail_ID, p.FullNameWithID, r.FullNameWithID AS ReplaceFullNameWithID, i.WorkDate, w.DayName AS WorkDayName, t.TypeName,
       i.InTime, i.OutTime, i.Comment, i.ForgetTime, p.DepName, t.Color
FROM Employment.InOutDetail AS i
JOIN InOut.InOutType AS t ON t.InOutType_ID = i.InOutType_ID
JOIN InOut.WeekDay AS w ON w.DayNo = CAST(strftime('%w', i.WorkDate) AS INTEGER)
JOIN Person.Staff AS p ON p.PersonInfo_ID = i.PersonInfo_ID
LEFT JOIN Person.PersonInfo AS r ON r.PersonInfo_ID = i.ReplacePersonInfo_ID
WHERE t.FormName = @FormName AND i.WorkDate BETWEEN @FromDate AND @ToDate
  AND @CurrentUserID IN (p.PersonInfo_ID, p.ManagerPersonInfo_ID) AND @PersonInfo_ID IN (0, p.PersonInfo_ID)
ORDER BY i.WorkDate, p.PersonInfo_ID, i.InTime;
GO
CREATE PROCEDURE InOut.GetInOutTypes @FormName AS
SELECT InOutType_ID AS Value, TypeName AS Text FROM InOut.InOutType WHERE FormName = @FormName ORDER BY InOutType_ID;
GO
CREATE PROCEDURE Employment.InOutDetailUpdate @CurrentUserID, @InOutDetail_ID, @Time1 AS
UPDATE Employment.InOutDetail AS i SET ForgetTime = @Time1
WHERE InOutDetail_ID = @InOutDetail_ID
  AND EXISTS (SELECT 1 FROM Person.Staff AS p WHERE p.PersonInfo_ID = i.PersonInfo_ID AND @CurrentUserID IN (p.PersonInfo_ID, p.ManagerPersonInfo_ID));
SELECT iif(changes() = 1, @InOutDetail_ID, 0) AS Id, iif(changes() = 1, 'Forgotten time saved',
       'Refused: no such row of yours or your staff') AS Message;
GO
-- A row a planned day, with the first two detail rows of that day.
CREATE PROCEDURE Employment.InOutMonthTemplate @CurrentUserID, @PersonInfo_ID, @FromDate, @ToDate, @FormName AS
WITH Detail AS (
    SELECT i.*, t.TypeName, ROW_NUMBER() OVER (PARTITION BY i.PersonInfo_ID, i.WorkDate ORDER BY i.InTime, i.InOutDetail_ID) AS No
    FROM Employment.InOutDetail AS i JOIN InOut.InOutType AS t ON t.InOutType_ID = i.InOutType_ID)
SELECT p.FullNameWithID, o.WorkDate, w.DayName AS WorkDayName, t.TemplateName, o.TimeIn1 AS InTime1, o.TimeIn2 AS InTime2,
       o.TimeOut1 AS OutTime1, o.TimeOut2 AS OutTime2, o.Inout_ID AS InOut_ID, d1.InTime AS In1, d1.OutTime AS Out1, d1.TypeName AS TypeName1,
       d2.InTime AS In2, d2.OutTime AS Out2, d2.TypeName AS TypeName2, o.InOutTemplate_ID AS TempId, t.Color
FROM Employment.InOut AS o
JOIN Person.Staff AS p ON p.PersonInfo_ID = o.PersonInfo_ID
JOIN Employment.InOutTemplate AS t ON t.InOutTemplate_ID = o.InOutTemplate_ID
JOIN InOut.WeekDay AS w ON w.DayNo = CAST(strftime('%w', o.WorkDate) AS INTEGER)
LEFT JOIN Detail AS d1 ON d1.PersonInfo_ID = o.PersonInfo_ID AND d1.WorkDate = o.WorkDate AND d1.No = 1
LEFT JOIN Detail AS d2 ON d2.PersonInfo_ID = o.PersonInfo_ID AND d2.WorkDate = o.WorkDate AND d2.No = 2
WHERE o.WorkDate BETWEEN @FromDate AND @ToDate
  AND @CurrentUserID IN (p.PersonInfo_ID, p.ManagerPersonInfo_ID) AND @PersonInfo_ID IN (0, p.PersonInfo_ID)
ORDER BY p.PersonInfo_ID, o.WorkDate;
GO
CREATE PROCEDURE Employment.GetInOutTemplate @CurrentUserID AS
SELECT InOutTemplate_ID, TemplateName, TimeIn1, TimeIn2, TimeOut1, TimeOut2 FROM Employment.InOutTemplate ORDER BY InOutTemplate_ID;
GO
-- A day's template; a time not given is the template's.
CREATE PROCEDURE Employment.InOutMonthTemplateUpdate @CurrentUserID, @Inout_ID, @InOutTemplate_ID, @TimeIn1, @TimeOut1, @TimeIn2, @TimeOut2 AS
UPDATE Employment.InOut AS o
SET InOutTemplate_ID = t.InOutTemplate_ID, TimeIn1 = COALESCE(@TimeIn1, t.TimeIn1), TimeOut1 = COALESCE(@TimeOut1, t.TimeOut1),
    TimeIn2 = COALESCE(@TimeIn2, t.TimeIn2), TimeOut2 = COALESCE(@TimeOut2, t.TimeOut2)
FROM Employment.InOutTemplate AS t
WHERE t.InOutTemplate_ID = @InOutTemplate_ID AND o.Inout_ID = @Inout_ID
  AND EXISTS (SELECT 1 FROM Person.Staff AS p WHERE p.PersonInfo_ID = o.PersonInfo_ID AND @CurrentUserID IN (p.PersonInfo_ID, p.ManagerPersonInfo_ID));
SELECT iif(changes() = 1, @Inout_ID, 0) AS Id, iif(changes() = 1, 'Day planned',
       'Refused: no such day of yours or your staff, or no such template') AS Message;
GO
-- A row a person of the department; A/B is 1 where that day of the 7 from @fromdate plans a first/second shift.
CREATE PROCEDURE InOut.WeekCalendar @DepartmentInfo_ID, @fromdate, @FromSamoon, @CurrentUserID, @Mode AS
SELECT p.DepartmentInfo_ID, p.DepName, p.UserGroupName, p.FullNameWithID,
       MAX(o.Day = 6 AND o.TimeIn1 IS NOT NULL) AS SaturdayA, MAX(o.Day = 6 AND o.TimeIn2 IS NOT NULL) AS SaturdayB,
       MAX(o.Day = 0 AND o.TimeIn1 IS NOT NULL) AS SundayA, MAX(o.Day = 0 AND o.TimeIn2 IS NOT NULL) AS SundayB,
       MAX(o.Day = 1 AND o.TimeIn1 IS NOT NULL) AS MondayA, MAX(o.Day = 1 AND o.TimeIn2 IS NOT NULL) AS MondayB,
       MAX(o.Day = 2 AND o.TimeIn1 IS NOT NULL) AS TuesdayA, MAX(o.Day = 2 AND o.TimeIn2 IS NOT NULL) AS TuesdayB,
       MAX(o.Day = 3 AND o.TimeIn1 IS NOT NULL) AS WednesdayA, MAX(o.Day = 3 AND o.TimeIn2 IS NOT NULL) AS WednesdayB,
       MAX(o.Day = 4 AND o.TimeIn1 IS NOT NULL) AS ThursdayA, MAX(o.Day = 4 AND o.TimeIn2 IS NOT NULL) AS ThursdayB,
       MAX(o.Day = 5 AND o.TimeIn1 IS NOT NULL) AS FridayA, MAX(o.Day = 5 AND o.TimeIn2 IS NOT NULL) AS FridayB
FROM Person.Staff AS p
LEFT JOIN (SELECT PersonInfo_ID, TimeIn1, TimeIn2, CAST(strftime('%w', WorkDate) AS INTEGER) AS Day FROM Employment.InOut
           WHERE WorkDate BETWEEN @fromdate AND date(@fromdate, '+6 days')) AS o ON o.PersonInfo_ID = p.PersonInfo_ID
WHERE p.DepartmentInfo_ID = @DepartmentInfo_ID
GROUP BY p.PersonInfo_ID
ORDER BY p.PersonInfo_ID;
GO
CREATE PROCEDURE Samoon.GetMyDepartments @CurrentUserID, @FormName AS
SELECT DepartmentInfo_ID AS Value, DepName AS Text FROM Person.DepartmentInfo
WHERE ManagerPersonInfo_ID = @CurrentUserID OR DepartmentInfo_ID = (SELECT DepartmentInfo_ID FROM Person.PersonInfo WHERE PersonInfo_ID = @CurrentUserID)
ORDER BY DepartmentInfo_ID;
GO

-- Payslips and the personnel record (InOutRepository)
CREATE PROCEDURE Samoon.SalaryReport @CurrentUserID, @PersonInfo_ID, @Salary_ID AS
SELECT p.FullNameWithID, s.SalaryDesc, s.Salary_ID, d.SalaryDetails_ID, s.InOutFromDate, s.InOutToDate, d.PersonInfo_ID, p.DepName,
       d.BaseSalary, d.WorkPerDay, d.WorkPerHour, d.OverTimePrice, d.DeductionWorkTime,
       i.SumSalaryPayment, i.SumSubtract, i.SumSalaryPayment - i.SumSubtract AS NetPaymentPrice
FROM Salary.SalaryDetails AS d
JOIN Salary.SalaryPeriod AS s ON s.Salary_ID = d.Salary_ID
JOIN Person.Staff AS p ON p.PersonInfo_ID = d.PersonInfo_ID
JOIN (SELECT SalaryDetails_ID, SUM(CASE PriceType WHEN 1 THEN Price ELSE 0 END) AS SumSalaryPayment,
             SUM(CASE PriceType WHEN 2 THEN Price ELSE 0 END) AS SumSubtract
      FROM Salary.SalaryDetailItem GROUP BY SalaryDetails_ID) AS i ON i.SalaryDetails_ID = d.SalaryDetails_ID
WHERE (@Salary_ID IS NULL OR d.Salary_ID = @Salary_ID)
  AND @CurrentUserID IN (p.PersonInfo_ID, p.ManagerPersonInfo_ID) AND @PersonInfo_ID IN (0, p.PersonInfo_ID)
ORDER BY s.Salary_ID, p.PersonInfo_ID;
GO
CREATE PROCEDURE Samoon.SalaryDetailsReport @CurrentUserID, @PersonInfo_ID, @SalaryDetails_ID AS
SELECT i.Price, i.Title, i.PriceType, i.OrderNo
FROM Salary.SalaryDetailItem AS i
JOIN Salary.SalaryDetails AS d ON d.SalaryDetails_ID = i.SalaryDetails_ID
JOIN Person.Staff AS p ON p.PersonInfo_ID = d.PersonInfo_ID
WHERE i.SalaryDetails_ID = @SalaryDetails_ID
  AND @CurrentUserID IN (p.PersonInfo_ID, p.ManagerPersonInfo_ID) AND @PersonInfo_ID IN (0, p.PersonInfo_ID)
ORDER BY i.OrderNo;
GO
CREATE PROCEDURE Salary.GetSalaryPeriods @CurrentUserID AS
SELECT Salary_ID AS Value, SalaryDesc AS Text FROM Salary.SalaryPeriod
WHERE Salary_ID IN (SELECT Salary_ID FROM Salary.SalaryDetails WHERE PersonInfo_ID = @CurrentUserID)
ORDER BY Salary_ID;
GO
CREATE PROCEDURE Person.PersonelRecord @CurrentUserId, @Salary_ID AS
SELECT p.FullNameWithID, d.WorkPerHour, d.WorkPerDay, d.OverTimePrice, d.DeductionWorkTime
FROM Salary.SalaryDetails AS d
JOIN Person.Staff AS p ON p.PersonInfo_ID = d.PersonInfo_ID
WHERE d.Salary_ID = @Salary_ID AND @CurrentUserId IN (p.PersonInfo_ID, p.ManagerPersonInfo_ID)
ORDER BY p.PersonInfo_ID;
GO

-- Employee requests (InOutRepository): addressed to the person's manager, who decides once.
CREATE PROCEDURE Employment.EmployeeRequestIns @CurrentUserid, @PersonInfo_ID, @RequestText, @EmployeeRequestTypes_ID AS
INSERT INTO Employment.EmployeeRequests (PersonInfo_ID, CreateUserID, EmployeeRequestTypes_ID, RequestText, ManagerPersonInfo_ID)
SELECT p.PersonInfo_ID, @CurrentUserid, t.EmployeeRequestTypes_ID, COALESCE(@RequestText, t.DefaultText), p.ManagerPersonInfo_ID
FROM Person.Staff AS p, Employment.EmployeeRequestTypes AS t
WHERE p.PersonInfo_ID = @PersonInfo_ID AND t.EmployeeRequestTypes_ID = @EmployeeRequestTypes_ID;
SELECT iif(changes() = 1, last_insert_rowid(), 0) AS Id, iif(changes() = 1, 'Request submitted',
       'Refused: no such person or request type') AS Message;
GO
CREATE PROCEDURE Employment.EmployeeRequestUpdate @CurrentUserid, @EmployeeRequests_ID, @ManagerDesc, @IsManagerOk AS
UPDATE Employment.EmployeeRequests SET IsManagerOk = @IsManagerOk, ManagerDesc = @ManagerDesc, ConfirmDate = date('now')
WHERE EmployeeRequests_ID = @EmployeeRequests_ID AND ManagerPersonInfo_ID = @CurrentUserid AND IsManagerOk IS NULL AND IsDeleted = 0;
SELECT iif(changes() = 1, @EmployeeRequests_ID, 0) AS Id, iif(changes() = 1, 'Request decided',
       'Refused: only the manager decides a request, once') AS Message;
GO
CREATE PROCEDURE Employment.EmployeeRequestDelete @CurrentUserid, @EmployeeRequest_ID AS
UPDATE Employment.EmployeeRequests SET IsDeleted = 1
WHERE EmployeeRequests_ID = @EmployeeRequest_ID AND CreateUserID = @CurrentUserid AND IsManagerOk IS NULL AND IsDeleted = 0;
SELECT iif(changes() = 1, @EmployeeRequest_ID, 0) AS Id, iif(changes() = 1, 'Request deleted',
       'Refused: only its creator deletes a request, before it is decided') AS Message;
GO
CREATE PROCEDURE Employment.EmployeeRequestReport @CurrentUserid AS
SELECT r.EmployeeRequests_ID, r.ConfirmDate, r.CreateUserID, r.EmployeeRequestTypes_ID, r.HrmDesc, r.ManagerDesc, r.ManagerPersonInfo_ID,
       r.PersonInfo_ID, r.RequestDate, r.RequestText, r.IsManagerOk, t.EmployeeRequestTypesTitle, p.FullNameWithID,
       m.FullNameWithID AS ManagerFullNameWithID, r.CreateUserID = @CurrentUserid AND r.IsManagerOk IS NULL AS AllowDelete,
       r.CreateUserID = @CurrentUserid AND r.IsManagerOk IS NULL AS AllowEdit
FROM Employment.EmployeeRequests AS r
JOIN Employment.EmployeeRequestTypes AS t ON t.EmployeeRequestTypes_ID = r.EmployeeRequestTypes_ID
JOIN Person.PersonInfo AS p ON p.PersonInfo_ID = r.PersonInfo_ID
JOIN Person.PersonInfo AS m ON m.PersonInfo_ID = r.ManagerPersonInfo_ID
WHERE r.IsDeleted = 0 AND @CurrentUserid IN (r.CreateUserID, r.PersonInfo_ID, r.ManagerPersonInfo_ID)
ORDER BY r.EmployeeRequests_ID;
GO
CREATE PROCEDURE Employment.GetEmployeeRequestTypes @CurrentUserid AS
SELECT EmployeeRequestTypes_ID, DefaultText, EmployeeRequestTypesTitle FROM Employment.EmployeeRequestTypes ORDER BY EmployeeRequestTypes_ID;
GO

-- Shop evaluations (StoreRepository). A user sees the evaluations they created, visit or manage.
CREATE PROCEDURE Store.ShopEvaluationPeriodIns @StoreManagerPersonInfo_ID, @CreateUserID, @VisiotrPersonInfo_ID, @ResponsiblePersonInfo_ID,
    @WareHouse_ID, @ShopEvaluationDate, @ShopEvaluationTemplate_ID AS
INSERT INTO Store.ShopEvaluationPeriod (ShopEvaluationTemplate_ID, CreateUserID, ShopEvaluationDate, StoreManagerPersonInfo_ID,
    VisiotrPersonInfo_ID, ResponsiblePersonInfo_ID, WareHouse_ID)
VALUES (@ShopEvaluationTemplate_ID, @CreateUserID, @ShopEvaluationDate, @StoreManagerPersonInfo_ID, @VisiotrPersonInfo_ID,
    @ResponsiblePersonInfo_ID, @WareHouse_ID);
INSERT INTO Store.ShopEvaluationPeriodDetails (ShopEvaluationPeriod_ID, ShopEvaluationTemplateDetails_ID)
SELECT (SELECT MAX(ShopEvaluationPeriod_ID) FROM Store.ShopEvaluationPeriod), ShopEvaluationTemplateDetails_ID
FROM Store.ShopEvaluationTemplateDetails WHERE ShopEvaluationTemplate_ID = @ShopEvaluationTemplate_ID;
SELECT MAX(ShopEvaluationPeriod_ID) AS Id, 'Evaluation created' AS Message FROM Store.ShopEvaluationPeriod;
GO
CREATE PROCEDURE Store.GetShopEvaluationPeriod @CurrentUserId AS
SELECT e.ShopEvaluationPeriod_ID, e.ShopEvaluationTemplate_ID, e.IsFinalized, e.IsForced, e.CreateDate, e.ShopEvaluationDate,
       e.ShopEvaluationTemplateTitle, e.StoreManagerPersonInfo_ID, e.VisiotrPersonInfo_ID, e.ResponsiblePersonInfo_ID,
       m.FullNameWithID AS ManagerFullNameWithID, v.FullNameWithID AS VisitorFullNameWithID, r.FullNameWithID AS ResponsibleFullNameWithID,
       e.WareHouseTitle, e.MaxScore, e.SumScore
FROM Store.Evaluation AS e
LEFT JOIN Person.PersonInfo AS m ON m.PersonInfo_ID = e.StoreManagerPersonInfo_ID
LEFT JOIN Person.PersonInfo AS v ON v.PersonInfo_ID = e.VisiotrPersonInfo_ID
LEFT JOIN Person.PersonInfo AS r ON r.PersonInfo_ID = e.ResponsiblePersonInfo_ID
WHERE @CurrentUserId IN (e.CreateUserID, e.VisiotrPersonInfo_ID, e.StoreManagerPersonInfo_ID)
ORDER BY e.ShopEvaluationPeriod_ID;
GO
CREATE PROCEDURE Store.GetShopEvaluationTemplateDetails @ShopEvaluationPeriod_ID AS
SELECT d.ShopEvaluationPeriodDetails_ID, t.GroupTitle, t.EvaluationItem, t.MaxScore, d.ItemScore, d.ItemDescription
FROM Store.ShopEvaluationPeriodDetails AS d
JOIN Store.ShopEvaluationTemplateDetails AS t ON t.ShopEvaluationTemplateDetails_ID = d.ShopEvaluationTemplateDetails_ID
WHERE d.ShopEvaluationPeriod_ID = @ShopEvaluationPeriod_ID
ORDER BY t.ShopEvaluationTemplateDetails_ID;
GO
CREATE PROCEDURE Store.ShopEvaluationPeriodDetailsUpdate @ItemScore, @ShopEvaluationPeriodDetails_ID, @CurrentUserId AS
UPDATE Store.ShopEvaluationPeriodDetails AS d SET ItemScore = @ItemScore
WHERE ShopEvaluationPeriodDetails_ID = @ShopEvaluationPeriodDetails_ID
  AND @ItemScore <= (SELECT MaxScore FROM Store.ShopEvaluationTemplateDetails AS t WHERE t.ShopEvaluationTemplateDetails_ID = d.ShopEvaluationTemplateDetails_ID)
  AND (SELECT IsFinalized FROM Store.ShopEvaluationPeriod AS e WHERE e.ShopEvaluationPeriod_ID = d.ShopEvaluationPeriod_ID) = 0;
SELECT iif(changes() = 1, @ShopEvaluationPeriodDetails_ID, 0) AS Id, iif(changes() = 1, 'Score saved',
       'Refused: a score above the item''s MaxScore, or the evaluation is finalized') AS Message;
GO
CREATE PROCEDURE Store.ShopEvaluationPeriodUpdate @ShopEvaluationPeriod_ID, @CurrentUserId AS
UPDATE Store.ShopEvaluationPeriod SET IsFinalized = 1
WHERE ShopEvaluationPeriod_ID = @ShopEvaluationPeriod_ID AND IsFinalized = 0 AND IsDeleted = 0 AND @CurrentUserId IN (VisiotrPersonInfo_ID, CreateUserID);
SELECT iif(changes() = 1, @ShopEvaluationPeriod_ID, 0) AS Id, iif(changes() = 1, 'Evaluation finalized',
       'Refused: only its visitor or creator finalizes an evaluation, once') AS Message;
GO
CREATE PROCEDURE Store.GetShopEvaluationTemplates AS
SELECT ShopEvaluationTemplate_ID AS Value, ShopEvaluationTemplateTitle AS Text FROM Store.ShopEvaluationTemplate ORDER BY ShopEvaluationTemplate_ID;
GO
CREATE PROCEDURE Samoon.GetWarehouses @CurrentUserID, @FormName AS
SELECT WareHouse_ID AS Value, WareHouseTitle AS Text FROM Store.WareHouse ORDER BY WareHouse_ID;
GO
CREATE PROCEDURE Store.GetEvaluationType @FormName, @CUrrentUserID AS
SELECT EvaluationType_ID AS Value, EvaluationTypeTitle AS Text FROM Store.EvaluationType ORDER BY EvaluationType_ID;
GO

-- Evaluation reports (StoreRepository): finalized evaluations only.
CREATE PROCEDURE Store.GetShopEvaluationPeriodReport @CurrentUserId AS
SELECT e.ShopEvaluationPeriod_ID, e.ShopEvaluationTemplate_ID, e.IsFinalized, e.IsForced, e.CreateDate, e.ShopEvaluationDate,
       e.ShopEvaluationTemplateTitle, e.StoreManagerPersonInfo_ID, e.VisiotrPersonInfo_ID, e.ResponsiblePersonInfo_ID,
       m.FullNameWithID AS ManagerFullNameWithID, v.FullNameWithID AS VisitorFullNameWithID, r.FullNameWithID AS ResponsibleFullNameWithID,
       e.WareHouseTitle, e.MaxScore, e.SumScore
FROM Store.Evaluation AS e
LEFT JOIN Person.PersonInfo AS m ON m.PersonInfo_ID = e.StoreManagerPersonInfo_ID
LEFT JOIN Person.PersonInfo AS v ON v.PersonInfo_ID = e.VisiotrPersonInfo_ID
LEFT JOIN Person.PersonInfo AS r ON r.PersonInfo_ID = e.ResponsiblePersonInfo_ID
WHERE e.IsFinalized = 1 AND @CurrentUserId IN (e.CreateUserID, e.VisiotrPersonInfo_ID, e.StoreManagerPersonInfo_ID)
ORDER BY e.ShopEvaluationPeriod_ID;
GO
CREATE PROCEDURE Store.GetPersonEvaluationPeriod @CurrentUserId AS
SELECT e.ShopEvaluationPeriod_ID, e.CreateDate, e.ShopEvaluationDate, r.FullNameWithID AS ResponsibleFullNameWithID, r.DepName, e.ShopEvaluationTemplateTitle
FROM Store.Evaluation AS e
JOIN Person.Staff AS r ON r.PersonInfo_ID = e.ResponsiblePersonInfo_ID
WHERE e.IsFinalized = 1 AND e.ResponsiblePersonInfo_ID = @CurrentUserId
ORDER BY e.ShopEvaluationPeriod_ID;
GO
-- @WithDetail 0: a row per responsible person and month, FinalScore the percentage of the MaxScore won, graded;
-- 1: a row per evaluation with its SumScore and MaxScore.
CREATE PROCEDURE Store.GetShopEvaluationPeriodSummery @CurrentUserId, @WithDetail AS
WITH Score AS (
    SELECT ResponsiblePersonInfo_ID, CAST(strftime('%Y%m', ShopEvaluationDate) AS INTEGER) AS EvaluationPeriod_ID,
           NULL AS WareHouseTitle, NULL AS ShopEvaluationTemplateTitle, SUM(MaxScore) AS MaxScore, SUM(SumScore) AS SumScore, ShopEvaluationDate
    FROM Store.Evaluation
    WHERE @WithDetail = 0 AND IsFinalized = 1 AND @CurrentUserId IN (CreateUserID, VisiotrPersonInfo_ID, StoreManagerPersonInfo_ID)
    GROUP BY ResponsiblePersonInfo_ID, EvaluationPeriod_ID
    UNION ALL
    SELECT ResponsiblePersonInfo_ID, ShopEvaluationPeriod_ID, WareHouseTitle, ShopEvaluationTemplateTitle, MaxScore, SumScore, ShopEvaluationDate
    FROM Store.Evaluation
    WHERE @WithDetail = 1 AND IsFinalized = 1 AND @CurrentUserId IN (CreateUserID, VisiotrPersonInfo_ID, StoreManagerPersonInfo_ID))
SELECT p.FullNameWithID AS ResponsibleFullNameWithID, strftime('%Y-%m', s.ShopEvaluationDate) AS MonthNameSh, s.EvaluationPeriod_ID,
       s.WareHouseTitle, s.ShopEvaluationTemplateTitle, s.ResponsiblePersonInfo_ID AS PersonInfo_ID, p.UserGroupName,
       s.MaxScore, s.SumScore, 100 * s.SumScore / s.MaxScore AS FinalScore, g.Grade, g.GradeTitle
FROM Score AS s
LEFT JOIN Person.PersonInfo AS p ON p.PersonInfo_ID = s.ResponsiblePersonInfo_ID
JOIN Store.Grade AS g ON g.MinScore = (SELECT MAX(MinScore) FROM Store.Grade WHERE MinScore <= 100 * s.SumScore / s.MaxScore)
ORDER BY s.EvaluationPeriod_ID, s.ResponsiblePersonInfo_ID;
GO

-- Notifications and the dashboard (UtilityRepository). @Status 0: the notifications the person has not answered, 1: answered.
CREATE PROCEDURE Samoon.CoNotificationReport @CurrentUserID, @Status AS
SELECT n.CoNotification_ID, n.NoteText, n.Title
FROM Employment.CoNotification AS n
WHERE EXISTS (SELECT 1 FROM Employment.CoNotificationLog AS l WHERE l.CoNotification_ID = n.CoNotification_ID AND l.PersonInfo_ID = @CurrentUserID) = @Status
ORDER BY n.CoNotification_ID;
GO
CREATE PROCEDURE Samoon.CoNotificationLogInsert @ResponceText, @CoNotification_ID, @PersonInfo_ID AS
INSERT INTO Employment.CoNotificationLog (CoNotification_ID, PersonInfo_ID, ResponceText) VALUES (@CoNotification_ID, @PersonInfo_ID, @ResponceText);
SELECT last_insert_rowid() AS Id, 'Answer recorded' AS Message;
GO
CREATE PROCEDURE Samoon.CoNotificationCount @PersonInfo_ID AS
SELECT COUNT(*) FROM Employment.CoNotification AS n
WHERE NOT EXISTS (SELECT 1 FROM Employment.CoNotificationLog AS l WHERE l.CoNotification_ID = n.CoNotification_ID AND l.PersonInfo_ID = @PersonInfo_ID);
GO
-- A card a count: what awaits the user.
CREATE PROCEDURE Samoon.DashboardCardsHandler @CurrentUserId AS
SELECT 'Unanswered notifications' AS Text, COUNT(*) AS Value FROM Employment.CoNotification AS n
WHERE NOT EXISTS (SELECT 1 FROM Employment.CoNotificationLog AS l WHERE l.CoNotification_ID = n.CoNotification_ID AND l.PersonInfo_ID = @CurrentUserId)
UNION ALL
SELECT 'Leave requests awaiting your decision', COUNT(*) FROM Employment.VacationRequest AS v JOIN Person.Staff AS p ON p.PersonInfo_ID = v.PersonInfo_ID
WHERE v.IsOk IS NULL AND v.IsDeleted = 0 AND p.ManagerPersonInfo_ID = @CurrentUserId
UNION ALL
SELECT 'Employee requests awaiting your decision', COUNT(*) FROM Employment.EmployeeRequests
WHERE IsManagerOk IS NULL AND IsDeleted = 0 AND ManagerPersonInfo_ID = @CurrentUserId
UNION ALL
SELECT 'Unfinished evaluations', COUNT(*) FROM Store.ShopEvaluationPeriod WHERE IsFinalized = 0 AND IsDeleted = 0 AND VisiotrPersonInfo_ID = @CurrentUserId;
GO
