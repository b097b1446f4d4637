-- BORROWED (helper manual: comp-off, OT sanction, encashment, bonus leave): the least of other
-- modules' tables that these jobs read, widened only where no module file has done so. Processed
-- attendance (67_process.sql): LeaveType is the day's status ('WO' weekly off, 'H' holiday),
-- NormOT/OffOT/HolOT the overtime by day type, OverTimeStatus its sanction.
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS ProcessedData_Id serial;
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS InTime varchar(20);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS OutTime varchar(20);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS HrsWork varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS NormOT varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS OffOT varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS HolOT varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS LeaveType varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS OverTimeStatus varchar(20) NOT NULL DEFAULT 'Pending';

-- The sanctioned OT of a processed day (OT sanction): Act* the hours sanctioned of each kind, the
-- special OT columns with their modified hours, and the expiry date of approved OT.
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS HrsOT varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS ActHrsOT varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS ActOffOT varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS ActHolOT varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS SPEC_NormOT1 varchar(10) NOT NULL DEFAULT '00:00';
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS SPEC_NormOT2 varchar(10) NOT NULL DEFAULT '00:00';
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS SPEC_OffOT1 varchar(10) NOT NULL DEFAULT '00:00';
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS SPEC_OffOT2 varchar(10) NOT NULL DEFAULT '00:00';
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS SPEC_HOLOT1 varchar(10) NOT NULL DEFAULT '00:00';
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS SPEC_HOLOT2 varchar(10) NOT NULL DEFAULT '00:00';
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS Modified_Spec_NormOTHrs1 varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS Modified_Spec_NormOTHrs2 varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS Modified_Spec_OffOTHrs1 varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS Modified_Spec_OffOTHrs2 varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS Modified_Spec_HolOTHrs1 varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS Modified_Spec_HolOTHrs2 varchar(10);
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS OTExpiryDate date;
ALTER TABLE TA_Tbl_ProcessedData ADD COLUMN IF NOT EXISTS OTModifiedBy int;
