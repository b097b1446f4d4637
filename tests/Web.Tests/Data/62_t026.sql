-- Transactions of t026, test data: the transfer page (22) among the licensed pages under
-- Transactions (what a licence activation would write) with rights for SuperAdmin and Admin.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (22, 'Menu_Transactions_Transfer', '../Transactions/TA_UI_Transaction_Transfer.aspx', 2, 22)
ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 22, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin');
