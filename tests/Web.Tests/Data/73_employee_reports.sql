-- Reports foundation test data (R01, R13, R15): the employee and audit trail reports among the licensed pages (what a
-- licence activation writes) under the report menu's employee group, rights for the test groups,
-- and three employees RC01-RC03 of level 102 with designations (of the shared data), genders and joining dates.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (730, 'Master_Employee', '', 3, 2, NULL),
    (42, 'Report_Employee_Details', '../Reports/TA_UI_Report_Employee.aspx', 730, 1, 730),
    (43, 'Report_Document_Expiry', '../Reports/TA_UI_Report_DocumentExpiry.aspx', 730, 2, 730),
    (84, 'Report_EmployeeHistory', '../Reports/TA_UI_Report_EmployeeHistory.aspx', 730, 4, 730),
    (232, 'Report_XtraGrid_EmployeeDetail', '../Reports/TA_UI_XGReportEmployeeDetail.aspx', 730, 3, 730),
    (731, 'Employee_Others', '', 3, 3, NULL),
    (79, 'Report_Audit_Trail', '../Reports/TA_UI_Report_AuditTrail.aspx', 731, 1, 731),
    (284, 'Report_TimeSheetReport_Header', '../Reports/TA_UI_Report_TimeSheet.aspx', 731, 3, 731),
    (80, 'Organization_Report', '../Reports/TA_UI_Report_OrgSettings.aspx', 731, 2, 731)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (730, 42, 43, 84, 232, 731, 79, 80, 284)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, DateOfJoining, Designation_Id, Employee_Status)
    SELECT v.code, v.fn, v.ln, 3, v.g, v.doj::date, (SELECT min(d.TitleId) FROM TA_Tbl_Designation d WHERE d.TitleName = v.t), v.st
    FROM (VALUES ('RC01', 'Rhea', 'Castro', 'Female', '2024-02-10', 'Accountant', 'Active'),
                 ('RC02', 'Rami', 'Cole', 'Male', '2024-03-15', 'Storekeeper', 'Active'),
                 ('RC03', 'Rosa', 'Crane', 'Female', '2023-06-01', 'Storekeeper', 'InActive')) v(code, fn, ln, g, doj, t, st);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 102, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'RC0_';
UPDATE TA_Tbl_Employee SET Passport_No = 'P-RC01', Passport_expirydate = DATE '2025-05-10' WHERE Employee_Code_Id = 'RC01';
UPDATE TA_Tbl_Employee SET Visa_No = 'V-RC02', Visa_expirydate = DATE '2025-07-20' WHERE Employee_Code_Id = 'RC02';
