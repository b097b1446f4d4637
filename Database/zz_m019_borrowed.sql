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
-- module (conveyance policies, transport, entrances, attendance codes, leave types and policies,
-- year closure). The lead reconciles them with their owners' tables.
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
-- Entrances and attendance codes as the m006 module (42_m006.sql) defines them.
CREATE TABLE IF NOT EXISTS TA_Tbl_Entrance (
    Entrance_Id   serial PRIMARY KEY,
    Entrance_Name varchar(100) NOT NULL,
    IsDeleted     boolean NOT NULL DEFAULT false
);
CREATE TABLE IF NOT EXISTS TA_Tbl_AttandanceCode (
    AttandanceID    serial PRIMARY KEY,
    AttandanceCode  varchar(50) NOT NULL,
    AttandanceValue varchar(20) NOT NULL,
    IsDeleted       boolean NOT NULL DEFAULT false
);
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveType (
    LeaveType_Id serial PRIMARY KEY,
    LeaveType    varchar(100) NOT NULL,
    IsDeleted    boolean NOT NULL DEFAULT false
);
-- Leave policies and their leave types, as the leave-policy module (m006, 42_m006.sql) has them.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeavePolicy (
    LeavePolicy_Id   serial PRIMARY KEY,
    PolicyName       varchar(100) NOT NULL,
    EmployeeCategory int NOT NULL DEFAULT 0,
    EmployeeType     int NOT NULL DEFAULT 0,
    Gender           varchar(20) NOT NULL DEFAULT 'All',
    Religion         int NOT NULL DEFAULT 0,
    IsDeleted        boolean NOT NULL DEFAULT false
);
CREATE TABLE IF NOT EXISTS TA_Tbl_LeavePolicyDetails (
    LeavePolicyDetails_Id serial PRIMARY KEY,
    LeavePolicy_Id        int NOT NULL,
    LeaveType_Id          int NOT NULL,
    MaxDays_applicable    real NOT NULL DEFAULT 0,
    MaxDays_Month         real NOT NULL DEFAULT 0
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
