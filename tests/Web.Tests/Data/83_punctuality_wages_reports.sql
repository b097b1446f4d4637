-- Report pages (R03 daily/detailed/monthly attendance, R05 first-in difference and movements, R06 late exit and
-- punctuality, R08 weekly work hours, R10 leave/permission reports, R14 daily wages deduction) among the licensed pages
-- (what a licence activation writes) under two report sub-menus, rights for the test groups, and employees R501-R502 of
-- their own section (8350) of Acme with processed attendance of March 2025.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (8301, 'Menu_Report_Attendace', '', 3, 8, NULL),
    (30, 'Report_Detailed_Attendance', '../Reports/TA_UI_Report_DetailAttendance.aspx', 8301, 1, 8301),
    (40, 'Report_Monthly_Attendance', '../Reports/TA_UI_Report_MonthlyAttendance.aspx', 8301, 2, 8301),
    (65, 'Report_Late_Exit', '../Reports/TA_UI_Report_LateExit.aspx', 8301, 3, 8301),
    (39, 'Report_Punctuality', '../Reports/TA_UI_Report_Punctuality.aspx', 8301, 4, 8301),
    (176, 'Report_FirstInPunchDifference', '../Reports/TA_UI_Report_FirstInPunchDifference.aspx', 8301, 5, 8301),
    (234, 'Report_XtraGrid_AllSwipes', '../Reports/TA_UI_XGReportMovementsEntry.aspx', 8301, 6, 8301),
    (160, 'Report_WeeklyWorkHours', '../Reports/TA_UI_Report_WeeklyWorkHours.aspx', 8301, 7, 8301),
    (268, 'DailyWagesDeduction', '../Reports/TA_UI_Report_DailyWagesDeduction.aspx', 8301, 8, 8301),
    (8303, 'DailyAttendanceReport', '../Reports/TA_UI_Report_DailyAttendance.aspx', 8301, 9, 8301),
    (8302, 'Menu_Leave_Reports', '', 3, 9, NULL),
    (89, 'Report_Permission', '../Reports/TA_UI_Report_Permission.aspx', 8302, 1, 8302),
    (117, 'Report_LeavePolicyNotAllocated', '../Reports/TA_UI_Report_LeavePolicyNotAllocated.aspx', 8302, 2, 8302),
    (82, 'Report_LeaveAnalysis', '../Reports/TA_UI_Report_LeaveAnalysis.aspx', 8302, 3, 8302),
    (44, 'Leave_Permission_Management', '../Reports/TA_UI_LeavePermissionDailyReport.aspx', 8302, 4, 8302)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (8301, 30, 40, 65, 39, 176, 234, 160, 268, 8303, 8302, 89, 117, 82, 44, 266)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, DateOfJoining, Designation_Id, Employee_Status)
    SELECT v.code, v.fn, v.ln, 3, v.g, v.doj::date, (SELECT min(d.TitleId) FROM TA_Tbl_Designation d WHERE d.TitleName = v.t), 'Active'
    FROM (VALUES ('R501', 'Rita', 'Sol', 'Female', '2024-01-10', 'Accountant'),
                 ('R502', 'Raul', 'Sand', 'Male', '2024-02-15', 'Storekeeper')) v(code, fn, ln, g, doj, t);
INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES (8350, 'R5 Section', 101, 2);
-- R501's category: 44:30 hours a week at least, 8 hours a day.
INSERT INTO TA_Tbl_EmployeeCategory (CategoryName, MonToSat_WorkHrs, WeekDay_WorkHrs) VALUES ('R5 Staff', '44:30', '08:00');
UPDATE TA_Tbl_Employee SET CategoryId = (SELECT max(c.CategoryId) FROM TA_Tbl_EmployeeCategory c WHERE c.CategoryName = 'R5 Staff')
    WHERE Employee_Code_Id = 'R501';
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 8350, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'R50_';
INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours)
    VALUES (8350, 'R5 Day', 'R5D', '09:00 AM', '05:00 PM', '08:00');
-- Processed days of March 2025 (as TA_Fn_ProcessDay writes them).
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, EarlyOut, LateIn, LeaveType)
    SELECT v.code, v.d::timestamp, CASE WHEN v.st IN ('P', 'OD') THEN (SELECT s.Shift_Id FROM TA_Tbl_Shift s WHERE s.Shift_ShortName = 'R5D') ELSE 1 END,
           v.i, v.o, v.w, v.ot, v.eo, v.li, v.st
    FROM (VALUES ('R501', '2025-03-03', '09:00', '17:45', '08:45', '00:45', '0', '0', 'P'),
                 ('R501', '2025-03-04', '09:20', '17:00', '07:40', '0', '0', '00:20', 'P'),
                 ('R501', '2025-03-05', '0', '0', '0', '0', '0', '0', 'A'),
                 ('R501', '2025-03-06', '0', '0', '0', '0', '0', '0', 'L'),
                 ('R502', '2025-03-03', '08:50', '18:30', '09:40', '01:30', '0', '0', 'P'),
                 ('R502', '2025-03-04', '09:00', '17:10', '08:10', '00:10', '0', '0', 'P'),
                 ('R502', '2025-03-05', '09:00', '16:00', '07:00', '0', '01:00', '0', 'P'),
                 ('R502', '2025-03-09', '0', '0', '0', '0', '0', '0', 'WO'),
                 ('R502', '2025-03-10', '09:00', '17:00', '08:00', '0', '0', '0', 'P')) v(code, d, i, o, w, ot, eo, li, st);
INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Reason, Status)
    SELECT e.Employee_Id, v.d::timestamp, (v.d || ' ' || v.f)::timestamp, (v.d || ' ' || v.t)::timestamp, v.h, v.r, v.st
    FROM (VALUES ('R501', '2025-03-10', '10:00', '11:30', '01:30', 'R5 bank visit', 'Approved'),
                 ('R501', '2025-03-12', '15:00', '16:00', '01:00', 'R5 school', 'Approved'),
                 ('R502', '2025-03-11', '14:00', '15:00', '01:00', 'R5 clinic', 'Pending')) v(code, d, f, t, h, r, st)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = v.code;
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate, ToDate)
    SELECT e.Employee_Id, 1, DATE '2025-01-01', DATE '2025-12-31' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'R501';
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Status, LeaveApplication_LeaveApplicationDate, Reason)
    SELECT e.Employee_Id, (SELECT min(t.LeaveType_Id) FROM TA_Tbl_LeaveType t), v.f::date, v.t::date, v.n, 'Approved', v.a::timestamp, 'R5 leave'
    FROM (VALUES ('R501', '2025-03-06', '2025-03-06', 1, '2025-03-01'), ('R502', '2025-03-12', '2025-03-13', 2, '2025-03-12')) v(code, f, t, n, a)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = v.code;
