-- Test data of the manual time entries (T08): the manual-entry pages among the licensed pages
-- (what a licence activation writes) and the rights of the Admin and SuperAdmin test groups on them.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (26, 'UserGroups_ManualTimeEntry', '../Transactions/TA_UI_Transactions_ManualTimeEntry.aspx', 2, 4)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (26)
    ON CONFLICT DO NOTHING;
