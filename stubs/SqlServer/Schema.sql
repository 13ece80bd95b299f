-- The SQL Server stand-in: the tables that the procedures of Procedures.sql use, in SQLite, and the seed rows of a
-- small company: two departments, each with a manager and staff. Dates are 'yyyy-mm-dd' text, times 'hh:mm'.

CREATE TABLE Person.DepartmentInfo (DepartmentInfo_ID INTEGER PRIMARY KEY, DepName TEXT NOT NULL, ManagerPersonInfo_ID INTEGER NOT NULL);

CREATE TABLE Person.PersonInfo (
    PersonInfo_ID INTEGER PRIMARY KEY, FullName TEXT NOT NULL,
    FullNameWithID TEXT GENERATED ALWAYS AS (FullName || ' (' || PersonInfo_ID || ')'), DepartmentInfo_ID INTEGER NOT NULL,
    UserGroupName TEXT NOT NULL);

-- A person with the department's name and manager: a person's manager is their department's manager.
CREATE VIEW Person.Staff AS
SELECT p.PersonInfo_ID, p.FullNameWithID, p.DepartmentInfo_ID, p.UserGroupName, d.DepName, d.ManagerPersonInfo_ID
FROM PersonInfo AS p JOIN DepartmentInfo AS d ON d.DepartmentInfo_ID = p.DepartmentInfo_ID;

INSERT INTO Person.DepartmentInfo VALUES (1, 'Sales', 1), (2, 'Warehouse', 4);
INSERT INTO Person.PersonInfo (PersonInfo_ID, FullName, DepartmentInfo_ID, UserGroupName) VALUES
    (1, 'Ali Ahmadi', 1, 'Managers'), (2, 'Sara Karimi', 1, 'Sellers'), (3, 'Reza Moradi', 1, 'Sellers'),
    (4, 'Maryam Hosseini', 2, 'Managers'), (5, 'Omid Rahimi', 2, 'Storekeepers');

-- Petty-cash funds: an account held by a person, with its opening balance, and the funds recorded against it.
CREATE TABLE Accounts.MainAccount (
    MainAccount_ID INTEGER PRIMARY KEY, AccountName TEXT NOT NULL, PersonInfo_ID INTEGER NOT NULL, OpeningBalance REAL NOT NULL,
    ItemDesc TEXT, SanadDate TEXT NOT NULL);

CREATE TABLE Samoon.FundTypes (FundTypes_ID INTEGER PRIMARY KEY, FundTypesTitle TEXT NOT NULL);

CREATE TABLE Samoon.Funds (
    Funds_ID INTEGER PRIMARY KEY, CreateUserID INTEGER NOT NULL, CreateDate TEXT NOT NULL DEFAULT (date('now')), FundDesc TEXT,
    MainAccount_ID INTEGER NOT NULL, DepartmentInfo_ID INTEGER NOT NULL, FundPrice REAL NOT NULL, FundTypes_ID INTEGER NOT NULL,
    FundDate TEXT, IsOk INTEGER NOT NULL DEFAULT 0, IsDeleted INTEGER NOT NULL DEFAULT 0);

INSERT INTO Accounts.MainAccount VALUES
    (1, 'Sales petty cash', 2, 5000000, 'Opening of the sales fund', '2026-11-01'),
    (2, 'Sales travel cash', 2, 1000000, 'Opening of the travel fund', '2026-11-15'),
    (3, 'Warehouse petty cash', 5, 3000000, 'Opening of the warehouse fund', '2026-11-01');
INSERT INTO Samoon.FundTypes VALUES (1, 'Office supplies'), (2, 'Transport'), (3, 'Meals');
INSERT INTO Samoon.Funds (CreateUserID, CreateDate, FundDesc, MainAccount_ID, DepartmentInfo_ID, FundPrice, FundTypes_ID, FundDate, IsOk) VALUES
    (2, '2026-11-20', 'Printer paper', 1, 1, 200000, 1, '2026-11-20', 1);

-- Leave and attendance: in/out types of a form, leave requests, shift templates, a day's plan (InOut) and what
-- was done that day (InOutDetail). WeekDay numbers the days as strftime('%w') does, 0 for Sunday; a request's IsOk is
-- null until the manager decides.
CREATE TABLE InOut.InOutType (InOutType_ID INTEGER PRIMARY KEY, TypeName TEXT NOT NULL, FormName TEXT NOT NULL, Color TEXT);

CREATE TABLE InOut.WeekDay (DayNo INTEGER PRIMARY KEY, DayName TEXT NOT NULL);

CREATE TABLE Employment.VacationRequest (
    VacationRequest_ID INTEGER PRIMARY KEY, PersonInfo_ID INTEGER NOT NULL, CreateUserID INTEGER NOT NULL, InOutType_ID INTEGER NOT NULL,
    FromDate TEXT NOT NULL, ToDate TEXT NOT NULL, FromTime TEXT, ToTime TEXT, EmployeeDesc TEXT, Destination TEXT, RequestTypeForm TEXT,
    ReplacePersonInfo_ID INTEGER, RequestDate TEXT NOT NULL DEFAULT (date('now')), IsOk INTEGER, ManagerDesc TEXT,
    IsDeleted INTEGER NOT NULL DEFAULT 0);

CREATE TABLE Employment.InOutTemplate (
    InOutTemplate_ID INTEGER PRIMARY KEY, TemplateName TEXT NOT NULL, TimeIn1 TEXT, TimeOut1 TEXT, TimeIn2 TEXT, TimeOut2 TEXT,
    Color TEXT);

CREATE TABLE Employment.InOut (
    Inout_ID INTEGER PRIMARY KEY, PersonInfo_ID INTEGER NOT NULL, WorkDate TEXT NOT NULL, InOutTemplate_ID INTEGER NOT NULL, TimeIn1 TEXT,
    TimeOut1 TEXT, TimeIn2 TEXT, TimeOut2 TEXT);

CREATE TABLE Employment.InOutDetail (
    InOutDetail_ID INTEGER PRIMARY KEY, PersonInfo_ID INTEGER NOT NULL, WorkDate TEXT NOT NULL, InOutType_ID INTEGER NOT NULL, InTime TEXT,
    OutTime TEXT, Comment TEXT, ForgetTime TEXT, ReplacePersonInfo_ID INTEGER, VacationRequest_ID INTEGER);

INSERT INTO InOut.InOutType VALUES
    (1, 'Present', 'Attendance', '#4caf50'), (2, 'Daily leave', 'Vacation', '#2196f3'), (3, 'Sick leave', 'Vacation', '#9c27b0'),
    (4, 'Hourly leave', 'Vacation', '#03a9f4'), (5, 'Mission', 'Mission', '#ff9800');
INSERT INTO InOut.WeekDay VALUES (0, 'Sunday'), (1, 'Monday'), (2, 'Tuesday'), (3, 'Wednesday'), (4, 'Thursday'), (5, 'Friday'), (6, 'Saturday');
INSERT INTO Employment.InOutTemplate VALUES
    (1, 'Morning', '08:00', '16:00', NULL, NULL, '#c8e6c9'), (2, 'Split', '08:00', '12:00', '16:00', '20:00', '#fff9c4'),
    (3, 'Off', NULL, NULL, NULL, NULL, '#eeeeee');
-- A week of attendance, Saturday 2026-12-05 to Friday 2026-12-11: Friday off, Reza on split shifts.
WITH RECURSIVE Days(WorkDate) AS (SELECT '2026-12-05' UNION ALL SELECT date(WorkDate, '+1 day') FROM Days WHERE WorkDate < '2026-12-11')
INSERT INTO Employment.InOut (PersonInfo_ID, WorkDate, InOutTemplate_ID, TimeIn1, TimeOut1, TimeIn2, TimeOut2)
SELECT p.PersonInfo_ID, d.WorkDate, t.InOutTemplate_ID, t.TimeIn1, t.TimeOut1, t.TimeIn2, t.TimeOut2
FROM Days AS d, Person.PersonInfo AS p
JOIN Employment.InOutTemplate AS t ON t.InOutTemplate_ID = CASE WHEN strftime('%w', d.WorkDate) = '5' THEN 3 WHEN p.PersonInfo_ID = 3 THEN 2 ELSE 1 END
WHERE p.PersonInfo_ID IN (2, 3, 5);
INSERT INTO Employment.InOutDetail (PersonInfo_ID, WorkDate, InOutType_ID, InTime, OutTime)
SELECT PersonInfo_ID, WorkDate, 1, TimeIn1, TimeOut1 FROM Employment.InOut WHERE TimeIn1 IS NOT NULL
UNION ALL
SELECT PersonInfo_ID, WorkDate, 1, TimeIn2, TimeOut2 FROM Employment.InOut WHERE TimeIn2 IS NOT NULL;

-- Payslips: salary periods, a payslip a person and period, and its payment (PriceType 1) and deduction (2) lines.
CREATE TABLE Salary.SalaryPeriod (Salary_ID INTEGER PRIMARY KEY, SalaryDesc TEXT NOT NULL, InOutFromDate TEXT NOT NULL, InOutToDate TEXT NOT NULL);
CREATE TABLE Salary.SalaryDetails (
    SalaryDetails_ID INTEGER PRIMARY KEY, Salary_ID INTEGER NOT NULL, PersonInfo_ID INTEGER NOT NULL, BaseSalary INTEGER NOT NULL,
    WorkPerDay INTEGER, WorkPerHour INTEGER, OverTimePrice INTEGER, DeductionWorkTime INTEGER);
CREATE TABLE Salary.SalaryDetailItem (
    SalaryDetailItem_ID INTEGER PRIMARY KEY, SalaryDetails_ID INTEGER NOT NULL, Title TEXT NOT NULL, Price INTEGER NOT NULL,
    PriceType INTEGER NOT NULL, OrderNo INTEGER NOT NULL);

INSERT INTO Salary.SalaryPeriod VALUES (1, 'October 2026', '2026-10-01', '2026-10-31'), (2, 'November 2026', '2026-11-01', '2026-11-30');
INSERT INTO Salary.SalaryDetails (Salary_ID, PersonInfo_ID, BaseSalary, WorkPerDay, WorkPerHour, OverTimePrice, DeductionWorkTime)
SELECT s.Salary_ID, p.PersonInfo_ID, 100000000 + 10000000 * p.PersonInfo_ID, 25 + s.Salary_ID, 200 + 8 * s.Salary_ID, 500000 * p.PersonInfo_ID, 2 * s.Salary_ID
FROM Salary.SalaryPeriod AS s, Person.PersonInfo AS p WHERE p.PersonInfo_ID IN (2, 3, 5);
INSERT INTO Salary.SalaryDetailItem (SalaryDetails_ID, Title, Price, PriceType, OrderNo)
SELECT d.SalaryDetails_ID, i.column1, CAST(d.BaseSalary * i.column2 AS INTEGER), i.column3, i.column4
FROM Salary.SalaryDetails AS d,
     (VALUES ('Base salary', 1.0, 1, 1), ('Overtime', 0.12, 1, 2), ('Transportation', 0.05, 1, 3), ('Insurance', 0.07, 2, 4), ('Tax', 0.1, 2, 5)) AS i;

-- Employee requests to the person's manager, of a type with a default text.
CREATE TABLE Employment.EmployeeRequestTypes (EmployeeRequestTypes_ID INTEGER PRIMARY KEY, EmployeeRequestTypesTitle TEXT NOT NULL, DefaultText TEXT);
CREATE TABLE Employment.EmployeeRequests (
    EmployeeRequests_ID INTEGER PRIMARY KEY, PersonInfo_ID INTEGER NOT NULL, CreateUserID INTEGER NOT NULL, EmployeeRequestTypes_ID INTEGER NOT NULL,
    RequestText TEXT, RequestDate TEXT NOT NULL DEFAULT (date('now')), ManagerPersonInfo_ID INTEGER NOT NULL,
    IsManagerOk INTEGER, ManagerDesc TEXT, ConfirmDate TEXT, HrmDesc TEXT, IsDeleted INTEGER NOT NULL DEFAULT 0);

INSERT INTO Employment.EmployeeRequestTypes VALUES
    (1, 'Employment certificate', 'Please issue a certificate of my employment.'), (2, 'Salary advance', 'Please pay me an advance on my salary.');

-- Shop evaluations: a template's items, each with its MaxScore, and an evaluation of a warehouse with a score an item.
CREATE TABLE Store.WareHouse (WareHouse_ID INTEGER PRIMARY KEY, WareHouseTitle TEXT NOT NULL);
CREATE TABLE Store.EvaluationType (EvaluationType_ID INTEGER PRIMARY KEY, EvaluationTypeTitle TEXT NOT NULL);
CREATE TABLE Store.Grade (MinScore INTEGER PRIMARY KEY, Grade TEXT NOT NULL, GradeTitle TEXT NOT NULL);
CREATE TABLE Store.ShopEvaluationTemplate (ShopEvaluationTemplate_ID INTEGER PRIMARY KEY, ShopEvaluationTemplateTitle TEXT NOT NULL);
CREATE TABLE Store.ShopEvaluationTemplateDetails (
    ShopEvaluationTemplateDetails_ID INTEGER PRIMARY KEY, ShopEvaluationTemplate_ID INTEGER NOT NULL, GroupTitle TEXT NOT NULL,
    EvaluationItem TEXT NOT NULL, MaxScore INTEGER NOT NULL);
CREATE TABLE Store.ShopEvaluationPeriod (
    ShopEvaluationPeriod_ID INTEGER PRIMARY KEY, ShopEvaluationTemplate_ID INTEGER NOT NULL, CreateUserID INTEGER NOT NULL,
    CreateDate TEXT NOT NULL DEFAULT (date('now')), ShopEvaluationDate TEXT NOT NULL, StoreManagerPersonInfo_ID INTEGER,
    VisiotrPersonInfo_ID INTEGER, ResponsiblePersonInfo_ID INTEGER, WareHouse_ID INTEGER NOT NULL,
    IsForced INTEGER NOT NULL DEFAULT 0, IsFinalized INTEGER NOT NULL DEFAULT 0, IsDeleted INTEGER NOT NULL DEFAULT 0);
CREATE TABLE Store.ShopEvaluationPeriodDetails (
    ShopEvaluationPeriodDetails_ID INTEGER PRIMARY KEY, ShopEvaluationPeriod_ID INTEGER NOT NULL,
    ShopEvaluationTemplateDetails_ID INTEGER NOT NULL, ItemScore INTEGER NOT NULL DEFAULT 0, ItemDescription TEXT);

-- A live evaluation with its template, warehouse and the sums of its items' MaxScore and scores.
CREATE VIEW Store.Evaluation AS
SELECT e.*, t.ShopEvaluationTemplateTitle, w.WareHouseTitle,
       (SELECT SUM(i.MaxScore) FROM ShopEvaluationPeriodDetails AS d JOIN ShopEvaluationTemplateDetails AS i
        ON i.ShopEvaluationTemplateDetails_ID = d.ShopEvaluationTemplateDetails_ID WHERE d.ShopEvaluationPeriod_ID = e.ShopEvaluationPeriod_ID) AS MaxScore,
       (SELECT SUM(d.ItemScore) FROM ShopEvaluationPeriodDetails AS d WHERE d.ShopEvaluationPeriod_ID = e.ShopEvaluationPeriod_ID) AS SumScore
FROM ShopEvaluationPeriod AS e
JOIN ShopEvaluationTemplate AS t ON t.ShopEvaluationTemplate_ID = e.ShopEvaluationTemplate_ID
JOIN WareHouse AS w ON w.WareHouse_ID = e.WareHouse_ID
WHERE e.IsDeleted = 0;

INSERT INTO Store.WareHouse VALUES (1, 'Central store'), (2, 'North branch');
INSERT INTO Store.EvaluationType VALUES (1, 'Routine visit'), (2, 'Surprise visit');
INSERT INTO Store.Grade VALUES (0, 'D', 'Poor'), (50, 'C', 'Fair'), (75, 'B', 'Good'), (90, 'A', 'Excellent');
INSERT INTO Store.ShopEvaluationTemplate VALUES (1, 'Shop standards'), (2, 'Quick check');
INSERT INTO Store.ShopEvaluationTemplateDetails VALUES
    (1, 1, 'Front', 'Window display', 10), (2, 1, 'Front', 'Entrance cleanliness', 10), (3, 1, 'Staff', 'Uniform', 5),
    (4, 1, 'Staff', 'Customer greeting', 15), (5, 2, 'General', 'Overall order', 20);
-- A forced evaluation that Omid is to make and has not finalized.
INSERT INTO Store.ShopEvaluationPeriod (ShopEvaluationTemplate_ID, CreateUserID, ShopEvaluationDate, StoreManagerPersonInfo_ID,
    VisiotrPersonInfo_ID, ResponsiblePersonInfo_ID, WareHouse_ID, IsForced) VALUES (2, 4, '2026-12-10', 1, 5, 2, 2, 1);
INSERT INTO Store.ShopEvaluationPeriodDetails (ShopEvaluationPeriod_ID, ShopEvaluationTemplateDetails_ID) VALUES (1, 5);

-- Notifications to the staff, one with an image, and each person's answers to them.
CREATE TABLE Employment.CoNotification (CoNotification_ID INTEGER PRIMARY KEY, Title TEXT NOT NULL, NoteText TEXT NOT NULL, NoteImage BLOB);
CREATE TABLE Employment.CoNotificationLog (
    CoNotificationLog_ID INTEGER PRIMARY KEY, CoNotification_ID INTEGER NOT NULL, PersonInfo_ID INTEGER NOT NULL, ResponceText TEXT,
    LogDate TEXT NOT NULL DEFAULT (date('now')));

INSERT INTO Employment.CoNotification VALUES
    (1, 'Year-end stock count', 'Every shop counts its stock on 2026-12-30.', NULL),
    (2, 'New uniforms', 'Collect your new uniform at the central store.', X'89504E470D0A1A0A0000000D49484452'),
    (3, 'Holiday hours', 'Shops open at 10:00 on holidays.', NULL);
