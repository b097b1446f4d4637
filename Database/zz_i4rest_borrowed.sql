-- BORROWED (helper i4rest, Oracle export): the least of the leave application table (T01) that the
-- leave export reads, until its owner's module file defines it; the lead reconciles and drops this
-- file at merge. Columns are added one by one, as zz_m004_borrowed.sql does.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplication (LeaveApplication_Id serial PRIMARY KEY);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Employee_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveType_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveApplication_From date;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveApplication_To date;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveApplication_NumberOfDaysApplied numeric(5,1) NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsDeleted int NOT NULL DEFAULT 0;
-- Not borrowed: i4rest's own flag, whether the Oracle export's FTP upload has sent the application
-- (Database/54_i4rest.sql); it stays when the table comes to its owner.
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsFTPUploaded int NOT NULL DEFAULT 0;
