-- Test data of the m021 masters: their pages among the licensed pages (what a licence activation
-- writes) and the rights of the Admin and SuperAdmin test groups on them.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (228, 'Edit_UserGroup', '../Masters/TA_UI_Master_groupEdit.aspx', -1, 0),
    (283, 'ProjectMaster', '../Masters/TA_UI_Master_ProjectList.aspx', 5, 1),
    (273, 'Project_Delete', '', -1, 0),
    (318, 'HeaderPF_ESIPolicy', '../Masters/TA_UI_Master_PF_ESIEntryList.aspx', 5, 2),
    (26, 'PFESI_View', '', -1, 0);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (228, 283, 273, 318, 26)
    ON CONFLICT DO NOTHING;
