-- Organisation levels test data: two level definitions (Company, Department), the company
-- Acme Industries with the departments Finance and Production, a second company with one
-- department, employees placed in the departments, a user group whose level rights cover Finance
-- only, and the designations, categories and types of the report filter.

INSERT INTO TA_Tbl_Levels (LevelId, LevelName, ParentId, CreatedBy) VALUES
    (1, 'Company', 0, 'test'),
    (2, 'Department', 1, 'test');
SELECT setval(pg_get_serial_sequence('ta_tbl_levels', 'levelid'), 2);

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (101, 'Acme Industries', 0, 1),
    (102, 'Finance', 101, 2),
    (103, 'Production', 101, 2),
    (104, 'Beta Trading', 0, 1),
    (105, 'Logistics', 104, 2);
SELECT setval(pg_get_serial_sequence('ta_tbl_org_levels', 'levelid'), 105);

INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES
    ('OrgLevelFinance', 0, 'False', 0);
INSERT INTO TA_Tbl_LevelRights (GroupId, LevelId, emp_id)
SELECT groupId, 102, 'test' FROM TA_Tbl_Usergroup WHERE groupName = 'OrgLevelFinance';

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId) VALUES
    ('OL001', 'Fiona', 'Finance', 'ol001@example.com'),
    ('OL002', 'Paul', 'Production', 'ol002@example.com'),
    ('OL003', 'Lena', 'Logistics', 'ol003@example.com');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
SELECT e.Employee_Id, l.LevelId, DATE '2024-01-01'
FROM (VALUES ('OL001', 102), ('OL002', 103), ('OL003', 105)) AS p(code, LevelId)
JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.code
JOIN TA_Tbl_Org_Levels l ON l.LevelId = p.LevelId;

INSERT INTO TA_Tbl_Designation (TitleName) VALUES ('Accountant'), ('Operator');
INSERT INTO TA_Tbl_EmployeeCategory (CategoryName) VALUES ('Permanent'), ('Contract');
INSERT INTO TA_Tbl_EmployeeType (TypeName) VALUES ('Staff'), ('Worker');
