-- Attendance processing (T20) and discrepancy (T18) test data: the reprocessing, non-processed
-- data and discrepancy pages among the licensed pages with rights for SuperAdmin and Admin; a
-- company of its own, Process Works (670, manual entries need no approval) with its department
-- Process Floor (671); a terminal PRT1 with shift in and out punch types; a day shift PRD
-- (09:00-18:00, 9 hours, grace 10 minutes in and out, OT from 30 minutes); employees PR001-PR005
-- of Process Floor on that shift from Monday 2026-11-02 to Saturday 2026-11-07, with Sunday
-- 2026-11-08 a weekly off, and a global holiday on 2026-11-06. The tests add their own swipes.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (203, 'DataReprocessing', '../Transactions/TA_UI_Transaction_DataReprocessing.aspx', 2, 20),
    (178, 'NonProcessedData', '../Transactions/TA_UI_Transaction_NonProcessedData.aspx', 2, 21),
    (222, 'Discrepancy_Entry', '../Transactions/TA_UI_Transactions_DiscrepancyList.aspx', 2, 22)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (203, 178, 222)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (670, 'Process Works', 0, 1), (671, 'Process Floor', 670, 2);
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, ManualEntry) VALUES (670, 0)
    ON CONFLICT (CompanyId) DO UPDATE SET ManualEntry = 0;
-- Its shift settings round an OT of 36 to 38 minutes off to an hour.
INSERT INTO TA_Tbl_CompanyShiftSettings (CompanyId, OTRoundoffEnable) VALUES (670, 1);
INSERT INTO TA_Tbl_OTRoundoff (ShiftSettingId, StartTime, EndTime, StartMinutes, EndMinutes, RoundedAs)
    SELECT ShiftSettingId, '00:36', '00:38', 36, 38, '01:00' FROM TA_Tbl_CompanyShiftSettings WHERE CompanyId = 670;
INSERT INTO TA_Tbl_Terminal (Terminal_Id, Terminal_ReaderID, Terminal_Name) VALUES (967, 'PRT1', 'PRT1');
INSERT INTO TA_Tbl_PunchType (Terminal_Id, PunchType, Value) VALUES (967, 'ShiftIn', 'PRI'), (967, 'ShiftOut', 'PRO');

INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours,
    Shift_GraceInTime, Shift_GraceOutTime, Shift_MinTimeOT, CreatedBy)
VALUES (670, 'Process Day', 'PRD', '09:00 AM', '06:00 PM', '09:00', '10', '10', '00:30', 'test');

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId) VALUES
    ('PR001', 'Pia', 'Punctual', 'pr001@localhost'), ('PR002', 'Leo', 'Leave', 'pr002@localhost'),
    ('PR003', 'Nia', 'Nightly', 'pr003@localhost'), ('PR004', 'Dan', 'Discrepant', 'pr004@localhost'),
    ('PR005', 'Ava', 'Absent', 'pr005@localhost');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 671, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'PR00_';
INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId)
    SELECT e.Employee_Id, DATE '2026-11-02', DATE '2026-11-07', s.Shift_Id
    FROM TA_Tbl_Employee e, TA_Tbl_Shift s WHERE e.Employee_Code_Id LIKE 'PR00_' AND s.Shift_ShortName = 'PRD';
INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId)
    SELECT e.Employee_Id, DATE '2026-11-08', DATE '2026-11-08', -1 FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'PR00_';
INSERT INTO TA_Tbl_Holiday (Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description, CreatedBy)
    VALUES ('G', DATE '2026-11-06', DATE '2026-11-06', 'PR test holiday', 'test');

-- Month closure (T21): the month-closure list among the licensed pages; the employees on PRD all
-- October 2026, its Sundays weekly offs.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (27, 'UserGroups_MonthClosure', '../Transactions/TA_UI_Transactions_MonthClosure.aspx', 2, 23)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 27, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId)
    SELECT e.Employee_Id, DATE '2026-10-01', DATE '2026-10-31', s.Shift_Id
    FROM TA_Tbl_Employee e, TA_Tbl_Shift s WHERE e.Employee_Code_Id LIKE 'PR00_' AND s.Shift_ShortName = 'PRD';
INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId)
    SELECT e.Employee_Id, d, d, -1 FROM TA_Tbl_Employee e,
           unnest(ARRAY[DATE '2026-10-04', DATE '2026-10-11', DATE '2026-10-18', DATE '2026-10-25']) d
    WHERE e.Employee_Code_Id LIKE 'PR00_';
