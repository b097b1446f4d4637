-- Employee modify's designation, reporting person and leave sanctioning authority (M01), all
-- of "M01 Office" (89_employee_leave_policies.sql): M01E1 (with no designation, so the page sends its person lists empty and
-- the browser fills them) is changed; M01E2 (an Accountant reporting to M01ER, her leave sanctioned by
-- M01EL) is saved unchanged (EmployeeAuthorityListsTests).
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining,
        Designation_Id, CategoryId, TypeId, Gender, SwipeCardNo)
    SELECT v.code, v.fn, v.ln, lower(v.code) || '@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-02',
        (SELECT min(d.TitleId) FROM TA_Tbl_Designation d WHERE d.TitleName = 'Accountant'), 1, 2, 'Female', 'C' || v.code
    FROM (VALUES ('M01ER', 'Rita', 'Reports'), ('M01EL', 'Lena', 'Sanctions'), ('M01E1', 'Elsa', 'Change'), ('M01E2', 'Emma', 'Keep')) v(code, fn, ln);
UPDATE TA_Tbl_Employee e SET Reporting_To = r.Employee_Id, Leave_Sanc_Authority = l.Employee_Id
    FROM TA_Tbl_Employee r, TA_Tbl_Employee l
    WHERE e.Employee_Code_Id = 'M01E2' AND r.Employee_Code_Id = 'M01ER' AND l.Employee_Code_Id = 'M01EL';
UPDATE TA_Tbl_Employee e SET Designation_Id = NULL WHERE e.Employee_Code_Id = 'M01E1';
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 8911, DATE '2024-01-02' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('M01ER', 'M01EL', 'M01E1', 'M01E2');
