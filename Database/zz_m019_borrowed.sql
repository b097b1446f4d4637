-- Borrowed for the employee pages' religion drop-down: the religions table as the religions
-- helper (m020, 45_m020.sql) defines it. The lead drops this file at merge.
CREATE TABLE IF NOT EXISTS TA_Tbl_Religion (
    ID          serial PRIMARY KEY,
    Name        varchar(100) NOT NULL,
    Description varchar(500),
    IsDeleted   int NOT NULL DEFAULT 0,
    DeletedBy   int
);

-- Borrowed, minimal, for the drop-downs and checks of the employee form; each belongs to another
-- module (payroll policies, transport, entrances, attendance codes, terminal data types, leave
-- types and policies, year closure). The lead reconciles them with their owners' tables.
CREATE TABLE IF NOT EXISTS TA_Tbl_PFESIPolicy (
    PFESI_Id         serial PRIMARY KEY,
    PFESI_PolicyName varchar(100) NOT NULL,
    LevelID          int,
    HRA              int NOT NULL DEFAULT 0,
    CA               int NOT NULL DEFAULT 0,
    IsDeleted        int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_TaxPolicy (
    TaxPolicy_Id  serial PRIMARY KEY,
    TaxPolicyName varchar(100) NOT NULL,
    IsDeleted     int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_ConveyancePolicy (
    C_Id              serial PRIMARY KEY,
    ConPolicyName     varchar(100) NOT NULL,
    LevelID           int,
    HRA               int NOT NULL DEFAULT 0,
    MedicalAlllowance int NOT NULL DEFAULT 0,
    IsDeleted         int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_TransportationRoute (
    Id         serial PRIMARY KEY,
    Route_Code varchar(50),
    Route_Name varchar(100) NOT NULL,
    IsDeleted  int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_Entrance (
    Terminal_ReaderID serial PRIMARY KEY,
    Entrance_Name     varchar(100) NOT NULL
);
CREATE TABLE IF NOT EXISTS TA_Tbl_AttandanceCode (
    AttandanceCode_Id serial PRIMARY KEY,
    AttandanceCode    varchar(100) NOT NULL,
    AttandanceValue   varchar(100) NOT NULL,
    IsDeleted         int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_TerminalDatatype (
    TerminalDatatype_Id serial PRIMARY KEY,
    FileType            varchar(20),
    ConnectionString    text,
    TableName           varchar(100),
    RDBMS_MDB_Flag      varchar(100),
    RDBMS_CardNo        varchar(100),
    MDB_CardNo          varchar(100),
    IsActive            int NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveType (
    LeaveType_Id serial PRIMARY KEY,
    LeaveType    varchar(100) NOT NULL,
    IsDeleted    int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_Emp_LeaveType (
    Emp_LeaveType_Id  serial PRIMARY KEY,
    Employee_Id       int NOT NULL,
    LeaveType_Id      int NOT NULL,
    PrevYearBalance   numeric(10, 2) NOT NULL DEFAULT 0,
    LeaveTaken        numeric(10, 2) NOT NULL DEFAULT 0,
    YearSettings_Id   int
);
CREATE TABLE IF NOT EXISTS TA_Tbl_YearClosure (
    YearClosure_Id  serial PRIMARY KEY,
    LevelID         int,
    Employee_Id     int NOT NULL,
    LeaveType_Id    int NOT NULL,
    No_Of_Days      numeric(10, 2) NOT NULL DEFAULT 0,
    YearSettings_Id int,
    IsClosed        int NOT NULL DEFAULT 0,
    AddedBy         int
);
CREATE TABLE IF NOT EXISTS TA_Tbl_EmpLeavePolicyDetails (
    EmpLeavePolicyDetails_Id serial PRIMARY KEY,
    Employee_Id              int NOT NULL,
    LeavePolicy_Id           int NOT NULL,
    Policy_Id                int NOT NULL,
    LeaveType_Id             int NOT NULL,
    MaxDays                  numeric(10, 2) NOT NULL DEFAULT 0,
    MaxDays_month            numeric(10, 2) NOT NULL DEFAULT 0,
    AddedBy                  int
);
