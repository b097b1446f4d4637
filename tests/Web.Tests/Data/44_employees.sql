-- Employee master test data (M01, M02, L05): the licensed employee pages with their rights
-- (what a licence activation would write), countries, states, cities and religions for the
-- employee form. Other modules' test data may already hold the employee page; it stays as it is.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (18, 'Master_Employee', '../Masters/TA_UI_Master_Employee.aspx', 1, 2, NULL),
    (104, 'Import_Data', '../System Settings/ImportEmployee.aspx', 5, 1, NULL)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (18, 104)
ON CONFLICT (groupId, PageId) DO NOTHING;

INSERT INTO TA_Tbl_Country (ID, Title) VALUES (1, 'India'), (2, 'Norway') ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_State (ID, CountryId, Title) VALUES (1, 1, 'Karnataka'), (2, 2, 'Oslo') ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_City (ID, StateId, Title) VALUES (1, 1, 'Bengaluru'), (2, 2, 'Oslo') ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_Religion (ID, Name) VALUES (1, 'Christian'), (2, 'Hindu') ON CONFLICT DO NOTHING;

-- The attendance code that names the first document field of the employee form.
INSERT INTO TA_Tbl_AttandanceCode (AttandanceCode, AttandanceValue) VALUES ('Passport copy', 'Customizable Field1');

-- Users of these tests alone (a user signed in twice at once is signed out of the first session):
-- SA019 / admin@123 (SuperAdmin) and E019 / emp@1001 (Employee).
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    ('SA019', 'Sam', 'Admin', 'sa019@localhost', 1, '5uBhg4hWv0fh3nMHGfsmCQ=='),
    ('E019', 'Ebba', 'Self', 'e019@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==');
