-- Core tables that several modules share. A module file adds the columns it needs with
-- ALTER TABLE ... ADD COLUMN IF NOT EXISTS, and its own tables and functions.

-- User groups and what each may see.
CREATE TABLE TA_Tbl_Usergroup (
    groupId          serial PRIMARY KEY,
    groupName        varchar(100) NOT NULL,
    hasSpecialRights int NOT NULL DEFAULT 0,
    ReportsBasedOn   boolean,
    IndividualUsers  int NOT NULL DEFAULT 0,
    IsDeleted        int NOT NULL DEFAULT 0
);

-- Employees; each is also a user of the application.
CREATE TABLE TA_Tbl_Employee (
    Employee_Id        serial PRIMARY KEY,
    Employee_Code_Id   varchar(50) NOT NULL UNIQUE,
    Employee_FirstName varchar(100),
    Employee_LastName  varchar(100),
    EmailId            varchar(200),
    UserGroup_Id       int,
    Password           varchar(200),
    Photo              bytea,
    Employee_Status    varchar(20) DEFAULT 'Active',
    IsDeleted          int NOT NULL DEFAULT 0
);

-- The organisation tree (company, division, department, ...).
CREATE TABLE TA_Tbl_Org_Levels (
    LevelId       serial PRIMARY KEY,
    LevelName     varchar(200) NOT NULL,
    ParentLevelId int,
    IsDeleted     int NOT NULL DEFAULT 0
);

-- The level each employee belongs to, from a date on.
CREATE TABLE TA_Tbl_EmployeeLevel (
    EmployeeLevelId serial PRIMARY KEY,
    EmployeeId      int NOT NULL,
    LevelId         int NOT NULL,
    EffectiveDate   date
);
