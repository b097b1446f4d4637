-- M01D1 (of "M01 Office", 89_employee_leave_policies.sql) has a category and a type but no designation, so the modify
-- page's save reads the designation from its list (EmployeeTextsTests).
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining,
        CategoryId, TypeId, Gender, SwipeCardNo)
    VALUES ('M01D1', 'Dana', 'Nodesig', 'm01d1@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-02', 1, 2, 'Female', 'CM01D1');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 8911, DATE '2024-01-02' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'M01D1';
