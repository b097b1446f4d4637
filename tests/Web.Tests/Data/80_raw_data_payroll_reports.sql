-- Reports (R04, R05, R08-R11, R14): the report pages among the licensed pages (what a licence
-- activation writes) under a menu group of their own with rights for SuperAdmin and Admin; employees R301
-- (female) and R302 (male) of their own section (8030, under company 101) in a category of their own, R3 Staff, with basic salaries and the PF/ESI
-- and tax policies of that category (the test sets the company's payroll allowances); a terminal R3T1 with the canteen occasions Lunch and Dinner;
-- a leave type "R3 Casual". The tests add their own processed days, swipes and applications.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (803, 'Menu_Reports_Reports', '', 3, 8, NULL),
    (183, 'Report_RawData', '../Reports/TA_UI_Report_RawData.aspx', 803, 1, 803),
    (45, 'Report_Total_Days', '../Reports/TA_UI_Report_TotalDays.aspx', 803, 2, 803),
    (175, 'Report_OnDutyEntry', '../Reports/TA_UI_Report_OnDutyEntry.aspx', 803, 3, 803),
    (242, 'Report_Leave', '../Reports/TA_UI_Report_LeaveApplication_Angler.aspx', 803, 4, 803),
    (271, 'Report_Canteen', '../Reports/TA_UI_Report_CanteenReport.aspx', 803, 5, 803),
    (105, 'Report_EmployeeInOut', '../Reports/TA_UI_Report_EmployeeInOut.aspx', 803, 6, 803),
    (309, 'DeviationReport', '../Reports/TA_UI_Report_DeviationReport.aspx', 803, 7, 803),
    (308, 'Overtime_musterroll', '../Reports/TA_UI_Report_OverTimeMuster.aspx', 803, 8, 803),
    (322, 'PayrollDetailReport', '../Reports/TA_UI_Report_PayrollGridReport.aspx', 803, 9, 803),
    (320, 'Payroll_Report', '../Reports/TA_UI_PayRoll_Report.aspx', 803, 10, 803),
    (8031, 'Report_EmployeeInOut', '../Reports/TA_UI_Report_InOut.aspx', 803, 11, 803)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (803, 183, 45, 175, 242, 271, 105, 309, 308, 322, 320, 8031, 115)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_EmployeeCategory (CategoryName) VALUES ('R3 Staff');
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, DateOfJoining, Employee_Status, CardNo,
    Basic_Salary, ESI_Eligible, CategoryId)
SELECT v.*, c.CategoryId FROM (VALUES ('R301', 'Rita', 'Thorne', 3, 'Female', DATE '2024-01-02', 'Active', 'C-R301', 30000, 0),
       ('R302', 'Raj', 'Tandon', 3, 'Male', DATE '2024-01-02', 'Active', 'C-R302', 20000, 1)) v, TA_Tbl_EmployeeCategory c WHERE c.CategoryName = 'R3 Staff';
INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES (8030, 'R3 Section', 101, 2);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 8030, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('R301', 'R302');
-- PF 12 %, ESI 1 %; TDS 5 % (cess 4 %) of yearly earnings from 300000, professional tax 200 on monthly earnings from 15000.
INSERT INTO TA_Tbl_PFESIPolicy (PFESI_PolicyName, companyID, EmployeeCategory, PF_Employer, PF_Employee, ESI_Employer, ESI_Employee)
    SELECT 'R3 PF', 101, CategoryId, 12, 12, 3, 1 FROM TA_Tbl_EmployeeCategory WHERE CategoryName = 'R3 Staff';
INSERT INTO TA_Tbl_TaxPolicy (TaxPolicy_Id, TaxPolicyName, companyID, EmployeeCategory)
    SELECT 683, 'R3 Tax', 101, CategoryId FROM TA_Tbl_EmployeeCategory WHERE CategoryName = 'R3 Staff';
INSERT INTO TA_Tbl_TaxPolicy_TDS (TaxPolicy_Id, Tds_SlabNo, Tds_RangeFrom, Tds_RangeTo, Tds_Percentage, Tds_CessPercentage)
VALUES (683, '1', 0, 299999, 0, 0), (683, '2', 300000, 99999999, 5, 4);
INSERT INTO TA_Tbl_TaxPolicy_Prof (TaxPolicy_Id, Prof_SlabName, Prof_RangeFrom, Prof_RangeTO, Prof_Amount) VALUES (683, 'P1', 15000, 99999999, 200);
INSERT INTO TA_Tbl_Terminal (Terminal_Id, Terminal_ReaderID, Terminal_Name) VALUES (983, 'R3T1', 'R3 Canteen'), (984, 'R3T2', 'R3 Gate');
INSERT INTO TA_Tbl_PunchType (Terminal_Id, PunchType, Value) VALUES (983, 'Lunch', 'R3L'), (983, 'Dinner', 'R3D');
INSERT INTO TA_Tbl_LeaveType (LeaveType) VALUES ('R3 Casual');
INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours, CreatedBy)
VALUES (8030, 'R3 Day', 'R3D', '09:00 AM', '06:00 PM', '09:00', 'test');
