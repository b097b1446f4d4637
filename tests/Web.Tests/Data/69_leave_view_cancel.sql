-- Test data of the leave view/cancel page (T01 leftovers): LR001 and LR002 (password emp@1001) of the
-- department Leave Office (163), in the LeaveApprover group of the leave tests, with "LV Casual" of
-- "LV Policy" (5 days a year).
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining)
    SELECT c, f, 'Rest', lower(c) || '@localhost', (SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = 'LeaveApprover'),
           'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2020-01-01'
    FROM (VALUES ('LR001', 'Rory'), ('LR002', 'Rita')) v(c, f);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 163, DATE '2020-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('LR001', 'LR002');
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT e.Employee_Id, p.LeavePolicy_Id, DATE '2020-01-01' FROM TA_Tbl_Employee e, TA_Tbl_LeavePolicy p
    WHERE e.Employee_Code_Id IN ('LR001', 'LR002') AND p.PolicyName = 'LV Policy';
