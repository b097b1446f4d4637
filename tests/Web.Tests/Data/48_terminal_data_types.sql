-- Terminal data type test data: the licensed terminal data type and WhatsApp schedule list pages (what a
-- licence activation would write). Their rights are those of pages 10 and 177 (43_devices_policy_alerts.sql).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (223, 'UserGroups_TerminalDataType', '../Masters/TA_UI_Master_TerminalDatatype.aspx', 224, 1),
    (327, 'Masters_WhatsAPPConfiguration', '../Masters/TA_UI_WhatsAPPScheduleList.aspx', 5, 34)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN (VALUES (223), (327)) p(PageId)
    WHERE g.groupName IN ('SuperAdmin', 'Admin')
ON CONFLICT (groupId, PageId) DO NOTHING;
