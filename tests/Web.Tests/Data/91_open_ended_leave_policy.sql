-- M01B1 (department "M01 Office" of 89_employee_leave_policies.sql) holds "M01 Policy A" from her date of joining with
-- no end date, a row LeavePolicy_RemoteModify can't show (EmployeeFormTests); her card is CM01B1.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining,
        Designation_Id, CategoryId, TypeId, Gender, SwipeCardNo)
    VALUES ('M01B1', 'Bella', 'Open', 'm01b1@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-02', 1, 1, 2, 'Female', 'CM01B1');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 8911, DATE '2024-01-02' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'M01B1';
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT e.Employee_Id, p.LeavePolicy_Id, DATE '2024-01-02' FROM TA_Tbl_Employee e, TA_Tbl_LeavePolicy p
    WHERE e.Employee_Code_Id = 'M01B1' AND p.PolicyName = 'M01 Policy A';
