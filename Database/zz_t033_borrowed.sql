-- Borrowed for the manual-entry sanction (t033): o025a's active-year and approval-settings definitions
-- (Database/50_o025a.sql on branch o025a), copied as they are; the lead drops this file at merge.
DROP FUNCTION IF EXISTS TA_SP_GetActiveYearSettings();
CREATE FUNCTION TA_SP_GetActiveYearSettings()
RETURNS TABLE("YearSettings_Id" int, "FromDate" text, "ToDate" text, "StartMonth" text, "StartYear" int,
              "EndMonth" text, "EndYear" int, "YearSetting" text) LANGUAGE sql AS $$
    SELECT y.YearSettings_Id, to_char(y.FromDate, 'MM/DD/YYYY'), to_char(y.ToDate, 'MM/DD/YYYY'),
           y.StartMonth::text, y.StartYear, y.EndMonth::text, y.EndYear,
           y.StartMonth || ' ' || y.StartYear || ' - ' || y.EndMonth || ' ' || y.EndYear
    FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 AND y.IsDeleted = 0
    ORDER BY y.YearSettings_Id DESC LIMIT 1;
$$;

ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS Pattern int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS Roster int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS OTApproval int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS LeaveSanction int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS PermissionSanction int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS ManualEntry int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS ODEntry int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS Approval int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS ShiftRequisition int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS ModifiedBy int;

-- The approval settings of a company, the web punch flag first (as the master page reads it).
DROP FUNCTION IF EXISTS TA_SP_SelectApprovalSettings(int);
CREATE FUNCTION TA_SP_SelectApprovalSettings(CompanyId int)
RETURNS TABLE("webClockInOut" boolean, "Pattern" int, "Roster" int, "OTApproval" int, "LeaveSanction" int, "PermissionSanction" int,
              "ManualEntry" int, "ODEntry" int, "Approval" int, "ShiftRequisition" int) LANGUAGE sql AS $$
    SELECT a.webClockInOut, a.Pattern, a.Roster, a.OTApproval, a.LeaveSanction, a.PermissionSanction, a.ManualEntry, a.ODEntry,
           a.Approval, a.ShiftRequisition
    FROM TA_Tbl_ApprovalSettings a WHERE a.CompanyId = TA_SP_SelectApprovalSettings.CompanyId;
$$;
