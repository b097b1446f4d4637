-- Employee transfer test data: the transfer page (22) among the licensed pages under
-- Transactions (what a licence activation would write) with rights for SuperAdmin and Admin.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (22, 'Menu_Transfer', '../Transactions/TA_UI_Transaction_Transfer.aspx', 2, 22)
ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 22, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin');

-- Employees of their own for the transfers and the attendance entry: TR001 in Finance, TR002 in
-- Production (Acme Industries), TR003 in Logistics (Beta Trading).
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName) VALUES
    ('TR001', 'Tara', 'Finance'), ('TR002', 'Tom', 'Production'), ('TR003', 'Tina', 'Logistics');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
SELECT e.Employee_Id, p.LevelId, DATE '2024-01-01'
FROM (VALUES ('TR001', 102), ('TR002', 103), ('TR003', 105)) AS p(code, LevelId)
JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.code;
