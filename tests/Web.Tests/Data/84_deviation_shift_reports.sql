-- Reports test data: the late punctuality, total hours list, daily deviation,
-- overtime with amount, shift and early exit grid reports among the licensed pages with rights for
-- SuperAdmin and Admin; employees R801 and R802 of a department R028 Floor (8410) of company 101
-- on shift R028 Day (09:00-18:00, 9 working hours) with processed days 2025-10-06..08; a company
-- R028 Works (8400); a page for the absent report that the M32 schedule preview runs.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (8439, 'Reports_Punctuality_PunctualityReport', '../Reports/TA_UI_GReport_LatePunctuality.aspx', 3, 40),
    (74, 'ShiftTiming_TotalWorkingHours', '../Reports/TA_UI_Report_TotalHoursList.aspx', 3, 41),
    (163, 'Report_DailyDeviation', '../Reports/TA_UI_Report_DailyDeviation.aspx', 3, 42),
    (8436, 'Over_TimeWithAmount', '../Reports/TA_UI_Report_OverTimeWithAmount.aspx', 3, 43),
    (8401, 'Report_Absent', '../Reports/TA_UI_Report_Absentes.aspx', 3, 44),
    (8444, 'Menu_Reports_Shift', '../Reports/TA_UI_Report_Shift.aspx', 3, 45),
    (8402, 'UserGroups_EmployeeSchedule', '../Reports/TA_UI_Report_EmployeeSchedule.aspx', 3, 46)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (39, 8439, 74, 163, 36, 8436, 8401, 44, 8444, 8402)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES (8400, 'R028 Works', 0, 1), (8410, 'R028 Floor', 101, 2);
INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours, CreatedBy)
VALUES (8400, 'R028 Day', 'R28', '09:00 AM', '06:00 PM', '09:00', 'test');
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, Basic_Salary)
VALUES ('R801', 'Rita', 'Rowe', 3, 'Female', 27000), ('R802', 'Ravi', 'Reed', 3, 'Male', 36000);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 8410, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('R801', 'R802');
INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId)
    SELECT e.Employee_Id, DATE '2025-10-06', v.t, s.Shift_Id
    FROM (VALUES ('R801', DATE '2025-10-08'), ('R802', DATE '2025-10-07')) v(code, t)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = v.code CROSS JOIN TA_Tbl_Shift s WHERE s.Shift_Name = 'R028 Day';

-- R801: on time; late 20 minutes and gone 1:30 early; 2 hours approved overtime. R802: 5 minutes
-- late and 15 minutes early; absent; 1 hour overtime pending.
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, NormOT, OffOT, HolOT, EarlyOut, LateIn, LeaveType, OverTimeStatus)
    SELECT v.code, v.d::timestamp, s.Shift_Id, v.i, v.o, v.w, v.ot, '0', '0', v.eo, v.li, v.lt, v.st
    FROM (VALUES ('R801', '2025-10-06', '09:00', '18:00', '09:00', '0', '0', '0', 'P', 'Pending'),
                 ('R801', '2025-10-07', '09:20', '16:30', '07:10', '0', '01:30', '00:20', 'P', 'Pending'),
                 ('R801', '2025-10-08', '09:00', '20:00', '11:00', '02:00', '0', '0', 'P', 'Approved'),
                 ('R802', '2025-10-06', '09:05', '17:45', '08:40', '0', '00:15', '00:05', 'P', 'Pending'),
                 ('R802', '2025-10-07', '0', '0', '0', '0', '0', '0', 'A', 'Pending'),
                 ('R802', '2025-10-08', '09:00', '19:00', '10:00', '01:00', '0', '0', 'P', 'Pending')) v(code, d, i, o, w, ot, eo, li, lt, st)
    CROSS JOIN TA_Tbl_Shift s WHERE s.Shift_Name = 'R028 Day';

-- The daily leave and permission report: company R028 Works' daily report mail addresses; R801's planned leave and planned permission and R802's unplanned leave and
-- permission on 2025-10-07, and R802's rejected planned leave of that day.
INSERT INTO TA_Tbl_LeaveSettings (CompanyId, ToMail_DailyReport, CCMail_DailyReport) VALUES (8400, 'r028to@localhost', 'r028cc@localhost');
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, LeaveApplication_LeaveApplicationDate, Leave_FromDate, Leave_ToDate, NumberOfDays, Reason, Status)
    SELECT e.Employee_Id, (SELECT min(LeaveType_Id) FROM TA_Tbl_LeaveType), v.applied::timestamp, v.f::date, v.t::date, v.n, v.r, v.st
    FROM (VALUES ('R801', '2025-10-01', '2025-10-07', '2025-10-08', 2, 'r028 wedding', 'Approved'),
                 ('R802', '2025-10-08', '2025-10-07', '2025-10-07', 1, 'r028 fever', 'Pending'),
                 ('R802', '2025-10-02', '2025-10-07', '2025-10-07', 1, 'r028 refused', 'Rejected')) v(code, applied, f, t, n, r, st)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = v.code;
INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Status, UnPlanned)
    SELECT e.Employee_Id, DATE '2025-10-07', v.f::timestamp, v.t::timestamp, '01:00', v.st, v.u
    FROM (VALUES ('R801', '2025-10-07 10:00', '2025-10-07 11:00', 'Approved', 0), ('R802', '2025-10-07 15:00', '2025-10-07 16:00', 'Pending', 1)) v(code, f, t, st, u)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = v.code;

-- The shift report: R801's permanent allocation of October 2025 has shift R028 Day on the 9th
-- and a weekly off on the 10th; R802 has no allocation after the 7th.
INSERT INTO TA_Tbl_PermanentShiftAllocation (EmployeeId, Year, Month, Day9Shift, Day10Shift)
    SELECT e.Employee_Id, 2025, 10, s.Shift_Id, -1 FROM TA_Tbl_Employee e CROSS JOIN TA_Tbl_Shift s
    WHERE e.Employee_Code_Id = 'R801' AND s.Shift_Name = 'R028 Day';
