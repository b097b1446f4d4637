-- Licence manager test data: the licence manager pages (107 hub, 197 request, 198 updater,
-- 199 licence information) among the licensed pages under Menu_Configuration (what a licence
-- activation would write), with full rights for SuperAdmin and Admin; Employee gets none.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (107, 'System_LicenseManager', '../System Settings/System_LicenseManager.aspx', 5, 20),
    (197, 'License_Requisition', '../System Settings/SystemSetting_LicenseRequest.aspx', 107, 1),
    (198, 'License_Updater', '../System Settings/SystemSetting_LicenseUpdater.aspx', 107, 2),
    (199, 'View_License_Info', '../System Settings/SystemSetting_ViewLicenseInfo.aspx', 107, 3)
    ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN (VALUES (107), (197), (198), (199)) p(PageId)
    WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;
