-- Employee master test data (M01, M02, L05): the licensed employee pages with their rights
-- (what a licence activation would write), countries, states, cities and religions for the
-- employee form.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (18, 'Menu_Employee', '../Masters/TA_UI_Master_Employee.aspx', 1, 2, NULL),
    (104, 'Menu_ImportEmployee', '../System Settings/ImportEmployee.aspx', 5, 1, NULL)
    ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (18, 104)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Country (ID, Title) VALUES (1, 'India'), (2, 'Norway');
INSERT INTO TA_Tbl_State (ID, CountryId, Title) VALUES (1, 1, 'Karnataka'), (2, 2, 'Oslo');
INSERT INTO TA_Tbl_City (ID, StateId, Title) VALUES (1, 1, 'Bengaluru'), (2, 2, 'Oslo');
INSERT INTO TA_Tbl_Religion (ID, Name) VALUES (1, 'Christian'), (2, 'Hindu') ON CONFLICT DO NOTHING;
