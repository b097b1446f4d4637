-- System settings test data (y031): the system-settings pages of the jobs among the licensed pages
-- under Configuration (what a licence activation would write), full rights for SuperAdmin and
-- Admin; the Employee group may only change its own password.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (54, 'Menu_SystemSettings_ChangePassword', '../System Settings/System_ChangePassword.aspx', 5, 1),
    (55, 'Menu_SystemSettings_ResetPassword', '../System Settings/System_ResetPassword.aspx', 5, 2),
    (75, 'Menu_SystemSettings_MultiLingual', '../System Settings/System_MultiLingual.aspx', 5, 3),
    (67, 'Menu_SystemSettings_DateandTimeFormat', '../System Settings/System_DateTimeFormat.aspx', 5, 4),
    (77, 'System_Branding_Title', '../System Settings/System_Branding.aspx', 5, 5);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN (VALUES (54), (55), (75), (67), (77)) p(PageId)
    WHERE g.groupName IN ('SuperAdmin', 'Admin');
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 54, 1, 0, 1, 0 FROM TA_Tbl_Usergroup g WHERE g.groupName = 'Employee';
