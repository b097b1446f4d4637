-- BORROWED by m006 (leave types, entrances, punch types) until the owners' modules land: the
-- minimal tables of other jobs that these pages read. Religions belong to M07, leave applications
-- to the leave-application job (its columns added one by one, as m004's copy does). The lead drops this
-- file at merge in favour of the owners' definitions.

CREATE TABLE IF NOT EXISTS TA_Tbl_Religion (
    Id        serial PRIMARY KEY,
    Name      varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplication (LeaveApplication_Id serial PRIMARY KEY);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Employee_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveType_Id int;
