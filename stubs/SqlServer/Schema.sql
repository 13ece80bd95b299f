-- The SQL Server stand-in: the tables that the procedures of Procedures.sql use, in SQLite, and the seed rows of a
-- small company: two departments, each with a manager and staff. Dates are 'yyyy-mm-dd' text, times 'hh:mm'.

CREATE TABLE Employment.DepartmentInfo (
    DepartmentInfo_ID INTEGER PRIMARY KEY,
    DepName TEXT NOT NULL,
    ManagerPersonInfo_ID INTEGER NOT NULL);

CREATE TABLE Person.PersonInfo (
    PersonInfo_ID INTEGER PRIMARY KEY,
    FullName TEXT NOT NULL,
    FullNameWithID TEXT GENERATED ALWAYS AS (FullName || ' (' || PersonInfo_ID || ')'),
    DepartmentInfo_ID INTEGER NOT NULL,
    UserGroupName TEXT NOT NULL);

INSERT INTO Employment.DepartmentInfo VALUES (1, 'Sales', 1), (2, 'Warehouse', 4);
INSERT INTO Person.PersonInfo (PersonInfo_ID, FullName, DepartmentInfo_ID, UserGroupName) VALUES
    (1, 'Ali Ahmadi', 1, 'Managers'), (2, 'Sara Karimi', 1, 'Sellers'), (3, 'Reza Moradi', 1, 'Sellers'),
    (4, 'Maryam Hosseini', 2, 'Managers'), (5, 'Omid Rahimi', 2, 'Storekeepers');

-- Petty-cash funds: an account held by a person, with its opening balance, and the funds recorded against it.
CREATE TABLE Accounts.MainAccount (
    MainAccount_ID INTEGER PRIMARY KEY,
    AccountName TEXT NOT NULL,
    PersonInfo_ID INTEGER NOT NULL,
    OpeningBalance NUMERIC NOT NULL,
    ItemDesc TEXT,
    SanadDate TEXT NOT NULL);

CREATE TABLE Samoon.FundTypes (
    FundTypes_ID INTEGER PRIMARY KEY,
    FundTypesTitle TEXT NOT NULL);

CREATE TABLE Samoon.Funds (
    Funds_ID INTEGER PRIMARY KEY,
    CreateUserID INTEGER NOT NULL,
    CreateDate TEXT NOT NULL DEFAULT (date('now')),
    FundDesc TEXT,
    MainAccount_ID INTEGER NOT NULL,
    DepartmentInfo_ID INTEGER NOT NULL,
    FundPrice NUMERIC NOT NULL,
    FundTypes_ID INTEGER NOT NULL,
    FundDate TEXT,
    IsOk INTEGER NOT NULL DEFAULT 0,
    IsDeleted INTEGER NOT NULL DEFAULT 0);

INSERT INTO Accounts.MainAccount VALUES
    (1, 'Sales petty cash', 2, 5000000, 'Opening of the sales fund', '2026-11-01'),
    (2, 'Sales travel cash', 2, 1000000, 'Opening of the travel fund', '2026-11-15'),
    (3, 'Warehouse petty cash', 5, 3000000, 'Opening of the warehouse fund', '2026-11-01');
INSERT INTO Samoon.FundTypes VALUES (1, 'Office supplies'), (2, 'Transport'), (3, 'Meals');
INSERT INTO Samoon.Funds (CreateUserID, CreateDate, FundDesc, MainAccount_ID, DepartmentInfo_ID, FundPrice, FundTypes_ID, FundDate, IsOk) VALUES
    (2, '2026-11-20', 'Printer paper', 1, 1, 200000, 1, '2026-11-20', 1);
