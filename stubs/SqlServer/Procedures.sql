-- The SQL Server stand-in: the procedures that the repositories EXEC, each written for SQLite as
-- "CREATE PROCEDURE Schema.Name @A, @B AS" and its statements, ending at a GO line. The arguments are bound as
-- parameters; the last statement's rows are what the procedure returns. A writing procedure returns Id (the row
-- written, 0 when refused) and Message.

-- Petty-cash funds (AccountRepository)
CREATE PROCEDURE Samoon.GetFunds @CurrentUserId AS
SELECT f.Funds_ID, f.CreateUserID, f.CreateDate, f.FundDesc, f.MainAccount_ID, a.AccountName, f.DepartmentInfo_ID, d.DepName,
       f.FundPrice, f.FundTypes_ID, t.FundTypesTitle, f.FundDate, f.IsOk, f.IsOk = 0 AS AllowDelete, f.IsOk = 0 AS AllowEdit
FROM Samoon.Funds AS f
JOIN Accounts.MainAccount AS a ON a.MainAccount_ID = f.MainAccount_ID
JOIN Employment.DepartmentInfo AS d ON d.DepartmentInfo_ID = f.DepartmentInfo_ID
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
SELECT CASE WHEN changes() = 1 THEN @Funds_ID ELSE 0 END AS Id,
       CASE WHEN changes() = 1 THEN 'Fund edited' ELSE 'Refused: only its creator edits a fund, before it is approved' END AS Message;
GO
CREATE PROCEDURE Samoon.FundDelete @Funds_ID, @CurrentUserId AS
UPDATE Samoon.Funds SET IsDeleted = 1
WHERE Funds_ID = @Funds_ID AND CreateUserID = @CurrentUserId AND IsOk = 0 AND IsDeleted = 0;
SELECT CASE WHEN changes() = 1 THEN @Funds_ID ELSE 0 END AS Id,
       CASE WHEN changes() = 1 THEN 'Fund deleted' ELSE 'Refused: only its creator deletes a fund, before it is approved' END AS Message;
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
