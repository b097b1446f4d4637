-- Attendance and exception reports test data: the report pages among the licensed pages (what a licence
-- activation writes) under an attendance and an exception report group, rights for the test groups, a day shift
-- R22 (09:00-17:00, 8 hours), two departments of Acme Industries of their own (R22 Works, R22 Yard) and employees
-- R201, R202 (R22 Works) and R203 (R22 Yard).
-- Their processed days and swipes are written by the tests (AttendanceAndExceptionReportTests.Seed).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (820, 'Menu_Report_Attendace', '', 3, 4, NULL),
    (264, 'Report_Detailed_Attendance', '../Reports/TA_UI_Report_DetailAttendanceSummary.aspx', 820, 1, 820),
    (180, 'Report_GeneralMonthly_Attendance', '../Reports/TA_UI_Report_GeneralMonthlyAttendance.aspx', 820, 2, 820),
    (263, 'Report_LabourMonthlyAttendance', '../Reports/TA_UI_Report_LabourMonthlyAttendance.aspx', 820, 3, 820),
    (41, 'Report_All_Swipes', '../Reports/TA_UI_Report_MovementsEntry.aspx', 820, 4, 820),
    (821, 'Dashboard_ExcData', '', 3, 5, NULL),
    (34, 'Report_Absent', '../Reports/TA_UI_Report_Absentes.aspx', 821, 1, 821),
    (8237, 'Reports_LateEntry_LateINstanceReport', '../Reports/TA_UI_Report_LateInstance.aspx', 821, 2, 821),
    (38, 'Report_Early_Exit', '../Reports/TA_UI_Report_EarlyOutInstance.aspx', 821, 3, 821),
    (127, 'Report_LessHoursWorked', '../Reports/TA_UI_Report_LessHoursWorked.aspx', 821, 4, 821)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (820, 264, 180, 263, 41, 821, 34, 37, 8237, 38, 127)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES (822, 'R22 Works', 101, 2), (823, 'R22 Yard', 101, 2);

INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours)
    VALUES (822, 'R22 Day', 'R22', '09:00', '17:00', '08:00');

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, DateOfJoining, Employee_Status, CardNo)
    VALUES ('R201', 'Rina', 'Alder', 3, 'Female', DATE '2024-01-10', 'Active', 'C-R201'),
           ('R202', 'Rafe', 'Birch', 3, 'Male', DATE '2024-01-10', 'Active', 'C-R202'),
           ('R203', 'Ruth', 'Cedar', 3, 'Female', DATE '2024-01-10', 'Active', 'C-R203');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, CASE WHEN e.Employee_Code_Id = 'R203' THEN 823 ELSE 822 END, DATE '2024-01-01'
    FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'R20_';
