-- i4rest's own flag on the leave module's application table (63_leave.sql), added after it: whether
-- the Oracle export's FTP upload has sent the application (Database/54_i4rest.sql).
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsFTPUploaded int NOT NULL DEFAULT 0;
