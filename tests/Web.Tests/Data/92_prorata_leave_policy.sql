-- M01PRO (of "M01 Office", 89_employee_leave_policies.sql) holds "M01 Policy A" from September to the end of this year,
-- stored pro rata as the employee form saves it: 4 days of Casual (12 a year), 6 of Sick.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining,
        Designation_Id, CategoryId, TypeId, Gender, SwipeCardNo)
    VALUES ('M01PRO', 'Pia', 'Prorata', 'm01pro@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-02', 1, 1, 2, 'Female', 'CM01PRO');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 8911, DATE '2024-01-02' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'M01PRO';
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate, ToDate)
    SELECT e.Employee_Id, p.LeavePolicy_Id, (date_trunc('year', current_date) + interval '8 months')::date,
           (date_trunc('year', current_date) + interval '1 year - 1 day')::date
    FROM TA_Tbl_Employee e, TA_Tbl_LeavePolicy p WHERE e.Employee_Code_Id = 'M01PRO' AND p.PolicyName = 'M01 Policy A';
INSERT INTO TA_Tbl_EmpLeavePolicyDetails (Employee_Id, LeavePolicy_Id, Policy_Id, LeaveType_Id, MaxDays)
    SELECT ep.Employee_Id, ep.LeavePolicy_Id, ep.Policy_Id, t.LeaveType_Id, v.days
    FROM TA_Tbl_EmpLeavePolicy ep JOIN TA_Tbl_Employee e ON e.Employee_Id = ep.Employee_Id,
         (VALUES ('M01 Casual', 4), ('M01 Sick', 6)) v(leave, days) JOIN TA_Tbl_LeaveType t ON t.LeaveType = v.leave
    WHERE e.Employee_Code_Id = 'M01PRO';
