-- Reports test data (R03-R06, R08-R11, R14): the report pages among the licensed pages (what a licence
-- activation writes) under an attendance report menu group, rights for the test groups, and employees R701-R703
-- of level 105 (Logistics).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (810, 'Menu_Report_Attendace', '', 3, 4, NULL),
    (8192, 'Report_ManualTimeEntry', '../Reports/TA_UI_Report_ManualTimeEntry.aspx', 810, 1, 810),
    (118, 'Report_SummaryReport', '../Reports/TA_UI_Report_Summary.aspx', 810, 2, 810),
    (36, 'Report_Overtime', '../Reports/TA_UI_Report_OverTime.aspx', 810, 3, 810),
    (171, 'Report_CountFactor_WorkingDays', '../Reports/TA_UI_Report_TotalWorkingDays.aspx', 810, 4, 810),
    (184, 'Menu_Reports_WorkedDays', '../Reports/TA_UI_Report_WorkedDays.aspx', 810, 5, 810),
    (71, 'Report_Payroll', '../Reports/TA_UI_Report_PayRoll.aspx', 810, 6, 810),
    (33, 'Report_Discrepancy', '../Reports/TA_UI_Report_Discrepancy.aspx', 810, 7, 810),
    (161, 'Report_DeviatedWorkHours', '../Reports/TA_UI_Report_DeviatedWorkHours.aspx', 810, 8, 810),
    (130, 'Report_EarlyEntry', '../Reports/TA_UI_Report_EarlyEntry.aspx', 810, 9, 810),
    (8135, 'Report_Leave', '../Reports/TA_UI_Report_LeaveApplication.aspx', 810, 10, 810),
    (70, 'Report_Year_Closure', '../Reports/TA_UI_Report_YearClosure.aspx', 810, 11, 810),
    (37, 'Report_Late_Entry', '../Reports/TA_UI_Report_LateInstance.aspx', 810, 12, 810),
    (233, 'Report_XtraGrid_Attendance', '../Reports/TA_UI_XGReportAttendance.aspx', 810, 13, 810)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (810, 92, 8192, 118, 36, 171, 184, 71, 33, 161, 130, 35, 8135, 70, 37, 233)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, DateOfJoining, Employee_Status)
    SELECT v.code, v.fn, v.ln, 3, v.g, DATE '2024-01-01', 'Active'
    FROM (VALUES ('R701', 'Ravi', 'Seven', 'Male'), ('R702', 'Rita', 'Seven', 'Female'), ('R703', 'Ron', 'Seven', 'Male')) v(code, fn, ln, g);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 105, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'R70_';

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

-- Manual entries, leave applications, a closed year's balances and a processed month closure of R701/R702.
INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InTime, OutTime, Reason, WorkFlowStatus)
    VALUES ('R701', DATE '2025-03-04', NULL, '18:10', 'r7 forgot out', 'Approved'),
           ('R702', DATE '2025-03-06', '09:00', NULL, 'r7 forgot in', 'Pending'),
           ('R702', DATE '2025-04-02', '09:00', NULL, 'r7 april', 'Approved');
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Reason, Status)
    SELECT e.Employee_Id, 3, v.f::date, v.t::date, v.n, v.r, v.s
    FROM (VALUES ('R701', '2025-03-05', '2025-03-05', 1.0, 'r7 fever', 'Approved'),
                 ('R702', '2025-03-10', '2025-03-12', 3.0, 'r7 trip', 'Pending'),
                 ('R701', '2025-05-01', '2025-05-02', 2.0, 'r7 may', 'Approved')) v(code, f, t, n, r, s)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = v.code;
INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id, IsClosed, Carry_PrevYear, Current_Quota, Leave_Taken, Encashment, ClosedYear)
    SELECT 105, e.Employee_Id, 3, v.bal, 1, v.closed, 2, 12, v.taken, 0, 'r7 2026'
    FROM (VALUES ('R701', 9.0, 5.0, 1), ('R702', 13.5, 0.5, 1), ('R703', 14.0, 0.0, 0)) v(code, bal, taken, closed)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = v.code;
INSERT INTO TA_Tbl_MonthClosure (CompanyId, MonthClosure_Month, MonthClosure_Year, MonthClosure_StartDate, MonthClosure_EndDate, ProcessFlag)
    VALUES (104, 'R7March', 2025, DATE '2025-03-01', DATE '2025-03-31', 1);
INSERT INTO TA_Tbl_PayrollProcess (MonthClosure_Id, Employee_Id, PresentDays, AbsentDays, LeaveDays, WeekOffs, Holidays, LateIns, OTHours, HoursWorked)
    SELECT (SELECT max(MonthClosure_Id) FROM TA_Tbl_MonthClosure WHERE MonthClosure_Month = 'R7March'), e.Employee_Id, v.p, v.a, v.l, v.w, v.h, v.late, v.ot, v.hw
    FROM (VALUES ('R701', 20.0, 1.0, 1.0, 8.0, 1.0, 0, '05:00', '170:00'), ('R702', 21.5, 0.5, 0.0, 8.0, 1.0, 3, '00:30', '172:30')) v(code, p, a, l, w, h, late, ot, hw)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = v.code;

-- Mail addresses and approvers of R702 (first approver R701, second R703) for the late-in reason mail.
UPDATE TA_Tbl_Employee SET EmailId = lower(Employee_Code_Id) || '@r7.example' WHERE Employee_Code_Id LIKE 'R70_';
UPDATE TA_Tbl_Employee SET Reporting_To = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'R701'),
    Leave_Sanc_Authority = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'R703') WHERE Employee_Code_Id = 'R702';

-- R701's comp-off credit for the weekly off worked on 8 March 2025.
INSERT INTO TA_Tbl_CompensationEntry (Employee_Id, CompensationDate, DayWorked, InTime, OutTime, WorkedHours, ExtraMins, CompOffDays, Comp_Status)
    SELECT e.Employee_Id, DATE '2025-03-08', 'WO', '10:00', '14:00', '04:00', 240, 0.5, 'Approved' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'R701';

-- A leave type taken by R701 on 5 March 2025 (the R04 test makes it count as worked while it runs: only one type may).
INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription, CountFactor) VALUES ('R7 Duty Leave', 'r7', false);
UPDATE TA_Tbl_LeaveApplication SET LeaveType_Id = (SELECT max(LeaveType_Id) FROM TA_Tbl_LeaveType WHERE LeaveType = 'R7 Duty Leave')
    WHERE Reason = 'r7 fever';
