-- BORROWED (helper m004, shifts and holidays): the least of other jobs' tables that the holiday
-- pages read, until their owners' module files define them; the lead reconciles and drops this
-- file at merge. Each is created only when no module file has made it.

-- Leave applications (T01): the restricted holiday an application takes. Columns are added one by
-- one, so that another borrower's copy of the table (m006 reads LeaveType_Id) and this one agree
-- whichever is loaded first.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplication (LeaveApplication_Id serial PRIMARY KEY);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Employee_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveType_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveApplication_LeaveRestrictedHoliday int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsDeleted int NOT NULL DEFAULT 0;

