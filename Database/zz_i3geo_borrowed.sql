-- Borrowed by i3geo (timesheet's work-from-home and half-day leave checks): the leave module owns
-- TA_Tbl_LeaveApplication; these are the columns 49_i3geo.sql reads.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplication (LeaveApplication_Id serial PRIMARY KEY);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Employee_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveType_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_FromDate date;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_ToDate date;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_FromSession varchar(20);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_ToSession varchar(20);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveApplicationStatus varchar(20);
