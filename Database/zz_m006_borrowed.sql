-- BORROWED by m006 (leave types, entrances, punch types) until the owners' modules land: the
-- minimal tables of other jobs that these pages read. Religions belong to M07, terminals to M17,
-- terminal data types to M18, leave applications to the leave-application job. The lead drops this
-- file at merge in favour of the owners' definitions.

CREATE TABLE IF NOT EXISTS TA_Tbl_Religion (
    Id        serial PRIMARY KEY,
    Name      varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS TA_Tbl_Terminal (
    Terminal_Id       serial PRIMARY KEY,
    Terminal_ReaderID varchar(50) NOT NULL,
    IsDeleted         boolean NOT NULL DEFAULT false
);

CREATE TABLE IF NOT EXISTS TA_Tbl_TerminalDatatype (
    TerminalDatatype_Id serial PRIMARY KEY,
    FileType            varchar(20) NOT NULL,
    BrandId             int NOT NULL DEFAULT 0,
    ConnectionString    varchar(1000),
    IsDeleted           boolean NOT NULL DEFAULT false
);

CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplication (
    LeaveApplication_Id serial PRIMARY KEY,
    Employee_Id         int,
    LeaveType_Id        int NOT NULL
);
