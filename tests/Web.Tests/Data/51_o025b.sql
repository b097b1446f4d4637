-- Test data of the organization settings of o025b: their licensed pages (what a licence activation
-- writes) with rights for SuperAdmin and Admin.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (53, 'UserGroups_NewsEvents', '../Organization Settings/Organization_NewsView.aspx', 4, 20, NULL),
    (72, 'Org_Login_List', '../Organization Settings/LoginList.aspx', 4, 21, NULL);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (53, 72);
