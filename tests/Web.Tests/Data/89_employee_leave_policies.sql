-- Leave policy rows of the employee form (M01): "M01 Casual" (12 days a year, pro rata over a
-- shorter period) and "M01 Sick" (6 days, 1 a month); "M01 Policy A" gives both, "M01 Policy B"
-- 10 days of Casual, "M01 Policy F" only to women.
INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription, IsProrataRequired) VALUES
    ('M01 Casual', 'Casual leave of the employee form tests', true), ('M01 Sick', 'Sick leave of the employee form tests', false);
INSERT INTO TA_Tbl_LeavePolicy (PolicyName, Gender) VALUES ('M01 Policy A', 'All'), ('M01 Policy B', 'All'), ('M01 Policy F', 'Female');
INSERT INTO TA_Tbl_LeavePolicyDetails (LeavePolicy_Id, LeaveType_Id, MaxDays_applicable, MaxDays_Month)
    SELECT p.LeavePolicy_Id, t.LeaveType_Id, v.days, v.month FROM (VALUES ('M01 Policy A', 'M01 Casual', 12, 0), ('M01 Policy A', 'M01 Sick', 6, 1),
        ('M01 Policy B', 'M01 Casual', 10, 0), ('M01 Policy F', 'M01 Casual', 8, 0)) v(policy, leave, days, month)
    JOIN TA_Tbl_LeavePolicy p ON p.PolicyName = v.policy JOIN TA_Tbl_LeaveType t ON t.LeaveType = v.leave;

-- M01MOD (department "M01 Office" of Acme 101, off the other tests' lists of Finance) holds Policy A
-- for the first half of this year, Policy B for the second, and a leave in February (inside Policy A's row).
INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES (8911, 'M01 Office', 101, 2);
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining,
        Designation_Id, CategoryId, TypeId, Gender, SwipeCardNo)
    VALUES ('M01MOD', 'Mona', 'Modify', 'm01mod@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-02', 1, 1, 2, 'Female', 'CM01MOD');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 8911, DATE '2024-01-02' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'M01MOD';
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate, ToDate)
    SELECT e.Employee_Id, p.LeavePolicy_Id, date_trunc('year', current_date)::date + v.starts, date_trunc('year', current_date)::date + v.ends
    FROM TA_Tbl_Employee e, (VALUES ('M01 Policy A', interval '0 day', interval '6 months - 1 day'),
                                    ('M01 Policy B', interval '6 months', interval '1 year - 1 day')) v(policy, starts, ends)
    JOIN TA_Tbl_LeavePolicy p ON p.PolicyName = v.policy
    WHERE e.Employee_Code_Id = 'M01MOD';
INSERT INTO TA_Tbl_EmpLeavePolicyDetails (Employee_Id, LeavePolicy_Id, Policy_Id, LeaveType_Id, MaxDays)
    SELECT ep.Employee_Id, ep.LeavePolicy_Id, ep.Policy_Id, d.LeaveType_Id, d.MaxDays_applicable
    FROM TA_Tbl_EmpLeavePolicy ep JOIN TA_Tbl_Employee e ON e.Employee_Id = ep.Employee_Id
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = ep.Policy_Id WHERE e.Employee_Code_Id = 'M01MOD';
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Status)
    SELECT e.Employee_Id, t.LeaveType_Id, date_trunc('year', current_date)::date + 40, date_trunc('year', current_date)::date + 41, 2, 'Approved'
    FROM TA_Tbl_Employee e, TA_Tbl_LeaveType t WHERE e.Employee_Code_Id = 'M01MOD' AND t.LeaveType = 'M01 Casual';

-- M01SA / admin@123 (SuperAdmin), signed in by the M01 tests alone.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    VALUES ('M01SA', 'Sid', 'Admin', 'm01sa@localhost', 1, '5uBhg4hWv0fh3nMHGfsmCQ==');
