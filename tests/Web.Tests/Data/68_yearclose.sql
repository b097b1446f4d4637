-- Year closure (T22): company 190 "YC Company" with YC001 and YC002 on "YC Policy" (12 days of
-- "YC Annual" a year, at most 15 carried forward) for the active year, its quota of 12 days, and
-- the following year as the successive year setting.
INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES (190, 'YC Company', 0, 1);
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id)
    VALUES ('YC001', 'Yara', 'Close', 3), ('YC002', 'Yuri', 'Close', 3);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 190, DATE '2020-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('YC001', 'YC002');
INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription) VALUES ('YC Annual', 'Annual leave of the year-closure tests');
INSERT INTO TA_Tbl_LeavePolicy (PolicyName) VALUES ('YC Policy');
INSERT INTO TA_Tbl_LeavePolicyDetails (LeavePolicy_Id, LeaveType_Id, MaxDays_applicable, MaxDays_Month, MaxDays_Acc, Carry_ToNextYear)
    SELECT p.LeavePolicy_Id, t.LeaveType_Id, 12, 2, 15, true FROM TA_Tbl_LeavePolicy p, TA_Tbl_LeaveType t
    WHERE p.PolicyName = 'YC Policy' AND t.LeaveType = 'YC Annual';
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate, ToDate)
    SELECT e.Employee_Id, p.LeavePolicy_Id, y.FromDate, y.ToDate FROM TA_Tbl_Employee e, TA_Tbl_LeavePolicy p, TA_Tbl_YearSettings y
    WHERE e.Employee_Code_Id IN ('YC001', 'YC002') AND p.PolicyName = 'YC Policy' AND y.IsActive = 1;
INSERT INTO TA_Tbl_YearSettings (StartMonth, StartYear, EndMonth, EndYear, FromDate, ToDate, IsActive)
    SELECT 'January', y.EndYear + 1, 'December', y.EndYear + 1, y.ToDate + 1, (y.ToDate + interval '1 year')::date, 0
    FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1;
