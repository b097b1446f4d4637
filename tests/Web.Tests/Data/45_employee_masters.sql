-- Employee masters test data: the licensed master pages (what a licence activation would write) and the
-- rights of the test groups of 10_Login.sql on them (SuperAdmin and Admin everything, Employee none).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (94, 'Master_Category', '../Masters/TA_UI_Master_EmployeeCategoryList.aspx', 1, 3, NULL),
    (95, 'Master_Type', '../Masters/TA_UI_Master_EmployeeTypeList.aspx', 1, 4, NULL),
    (229, 'Master_Religion', '../Masters/TA_UI_Master_ReligionList.aspx', 1, 5, NULL),
    (225, 'Masters_Generic_Country', '../Masters/TA_UI_Master_CountryList.aspx', 1, 6, NULL),
    (226, 'Masters_Generic_State', '../Masters/TA_UI_Master_StateList.aspx', 1, 7, NULL),
    (227, 'Masters_Generic_City', '../Masters/TA_UI_Master_CityList.aspx', 1, 8, NULL),
    (228, 'Masters_Generic_Grade', '../Masters/TA_UI_Master_GradeList.aspx', 1, 9, NULL),
    (17, 'EmployeeMaster_Designation', '../Masters/TA_UI_Master_TitleFirstList.aspx', 1, 10, NULL),
    (6, 'Menu_Masters_OrgLevels', '../Masters/TA_UI_Master_OrganisationLevels.aspx', 4, 1, NULL)
    ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (94, 95, 229, 225, 226, 227, 228, 17, 6)
    ON CONFLICT DO NOTHING;

-- Grades to list, view, modify and delete (the product has no grade add page).
INSERT INTO TA_Tbl_Grade (GradeName, GradeLevel) VALUES ('Grade A', 1), ('Grade B', 2);

-- Religions, countries, states and cities that earlier test data inserted with fixed ids: the
-- id sequences continue after them.
SELECT setval(pg_get_serial_sequence('ta_tbl_religion', 'id'), GREATEST((SELECT max(ID) FROM TA_Tbl_Religion), 1));
SELECT setval('TA_Seq_LookupData', GREATEST((SELECT max(ID) FROM TA_Tbl_Country), (SELECT max(ID) FROM TA_Tbl_State),
                                            (SELECT max(ID) FROM TA_Tbl_City), 1));

-- The users of these masters' tests (passwords Base64 of MD5, as Index hashes them): M020A / m020a@123
-- in SuperAdmin, M020B / m020b@123 in Admin; own users, so that no other test's sign-in meets theirs.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    ('M020A', 'Mira', 'Super', 'm020a@localhost', 1, 'bFBcWckOI7p+ocMER+iChQ=='),
    ('M020B', 'Max', 'Admin', 'm020b@localhost', 2, 'qGhQgETJJau8beSFMHyxog==');
