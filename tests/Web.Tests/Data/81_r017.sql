-- Reports of 017_part test data (R03-R06, R08-R11, R14): the report pages among the licensed pages (what a licence
-- activation writes) under an attendance report menu group, rights for the test groups, and employees R701-R703
-- of level 102.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (810, 'Menu_Attendance_Reports', '', 3, 4, NULL),
    (92, 'Report_ManualTimeEntry', '../Reports/TA_UI_Report_ManualTimeEntry.aspx', 810, 1, 810),
    (118, 'Report_Summary', '../Reports/TA_UI_Report_Summary.aspx', 810, 2, 810),
    (36, 'Report_OverTime', '../Reports/TA_UI_Report_OverTime.aspx', 810, 3, 810),
    (171, 'Report_TotalWorkingDays', '../Reports/TA_UI_Report_TotalWorkingDays.aspx', 810, 4, 810),
    (184, 'Report_WorkedDays', '../Reports/TA_UI_Report_WorkedDays.aspx', 810, 5, 810),
    (71, 'Report_PayRoll', '../Reports/TA_UI_Report_PayRoll.aspx', 810, 6, 810),
    (33, 'Report_Discrepancy', '../Reports/TA_UI_Report_Discrepancy.aspx', 810, 7, 810),
    (161, 'Report_DeviatedWorkHours', '../Reports/TA_UI_Report_DeviatedWorkHours.aspx', 810, 8, 810),
    (130, 'Report_EarlyEntry', '../Reports/TA_UI_Report_EarlyEntry.aspx', 810, 9, 810),
    (35, 'Report_LeaveApplication', '../Reports/TA_UI_Report_LeaveApplication.aspx', 810, 10, 810),
    (70, 'Report_YearClosure', '../Reports/TA_UI_Report_YearClosure.aspx', 810, 11, 810),
    (37, 'Report_LateInGrid', '../Reports/TA_UI_Report_LateInGrid.aspx', 810, 12, 810),
    (233, 'Report_XtraGrid_Attendance', '../Reports/TA_UI_XGReportAttendance.aspx', 810, 13, 810)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (810, 92, 118, 36, 171, 184, 71, 33, 161, 130, 35, 70, 37, 233)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, DateOfJoining, Employee_Status)
    SELECT v.code, v.fn, v.ln, 3, v.g, DATE '2024-01-01', 'Active'
    FROM (VALUES ('R701', 'Ravi', 'Seven', 'Male'), ('R702', 'Rita', 'Seven', 'Female'), ('R703', 'Ron', 'Seven', 'Male')) v(code, fn, ln, g);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 102, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'R70_';

-- A day shift of 09:00 and processed days of March 2025: R701 with OT (normal approved, weekly-off
-- pending), a missing out punch, leave and absence; R702 late, early with rejected OT, a holiday and a
-- missing in punch.
INSERT INTO TA_Tbl_Shift (Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime) VALUES ('R7 Day', 'R7D', '09:00 AM', '06:00 PM');
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, NormOT, OffOT, LateIn, HrsLess, HrsExtra, LeaveType, OverTimeStatus)
    SELECT v.code, v.d::timestamp, (SELECT max(Shift_Id) FROM TA_Tbl_Shift WHERE Shift_ShortName = 'R7D'), v.i, v.o, v.w, v.n, v.off, v.late, v.less, v.extra, v.st, v.ot
    FROM (VALUES ('R701', '2025-03-03', '08:30', '18:00', '09:30', '01:00', '0', '0', '0', '00:30', 'P', 'Approved'),
                 ('R701', '2025-03-04', '09:00', '', '0', '0', '0', '0', '0', '0', 'P', 'Pending'),
                 ('R701', '2025-03-05', '', '', '0', '0', '0', '0', '0', '0', 'L', 'Pending'),
                 ('R701', '2025-03-06', '', '', '0', '0', '0', '0', '0', '0', 'A', 'Pending'),
                 ('R701', '2025-03-08', '10:00', '14:00', '04:00', '0', '04:00', '0', '0', '0', 'WO', 'Pending'),
                 ('R702', '2025-03-03', '09:05', '17:00', '07:55', '0', '0', '00:05', '00:05', '0', 'P', 'Pending'),
                 ('R702', '2025-03-04', '07:45', '17:30', '09:45', '00:30', '0', '0', '0', '00:45', 'P', 'Rejected'),
                 ('R702', '2025-03-05', '', '', '0', '0', '0', '0', '0', '0', 'H', 'Pending'),
                 ('R702', '2025-03-06', '', '17:00', '0', '0', '0', '0', '0', '0', 'P', 'Pending'))
         v(code, d, i, o, w, n, off, late, less, extra, st, ot);
