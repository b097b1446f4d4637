-- m020 masters test data: the licensed master pages (what a licence activation would write) and the
-- rights of the test groups of 10_Login.sql on them (SuperAdmin and Admin everything, Employee none).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (94, 'Master_Category', '../Masters/TA_UI_Master_EmployeeCategoryList.aspx', 1, 3, NULL),
    (95, 'Master_Type', '../Masters/TA_UI_Master_EmployeeTypeList.aspx', 1, 4, NULL),
    (229, 'Master_Religion', '../Masters/TA_UI_Master_ReligionList.aspx', 1, 5, NULL);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (94, 95, 229);
