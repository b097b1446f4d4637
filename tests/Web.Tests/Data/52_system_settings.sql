-- System settings test data: the system-settings pages of the jobs among the licensed pages
-- under Configuration (what a licence activation would write), full rights for SuperAdmin and
-- Admin; the Employee group may only change its own password.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (54, 'SystemSettings_ChangePassword_ChangePassword', '../System Settings/System_ChangePassword.aspx', 5, 1),
    (55, 'SystemSettings_ResetPassword_ResetPassword', '../System Settings/System_ResetPassword.aspx', 5, 2),
    (75, 'SystemSettings_MultiLingualSelection', '../System Settings/System_MultiLingual.aspx', 5, 3),
    (67, 'Menu_SystemSettings_DateandTimeFormat', '../System Settings/System_DateTimeFormat.aspx', 5, 4),
    (77, 'System_Branding_Title', '../System Settings/System_Branding.aspx', 5, 5),
    (106, 'System_MailConfiguration', '../System Settings/SystemSetting_MailConfiguration.aspx', 5, 6),
    (109, 'System_DatabaseInformation', '../System Settings/SystemSetting_DatabaseInformation.aspx', 5, 7),
    (78, 'Report_Audit_Trail', '../System Settings/System_AuditTrail.aspx', 5, 8)
ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN (VALUES (54), (55), (75), (67), (77), (106), (109), (78)) p(PageId)
    WHERE g.groupName IN ('SuperAdmin', 'Admin')
ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 54, 1, 0, 1, 0 FROM TA_Tbl_Usergroup g WHERE g.groupName = 'Employee';

-- Users of these tests, so that the shared users keep their passwords and language:
-- Y1100 / y@1100 (Employee, changes its password), Y1101 / y@1101 (Employee, its password is
-- reset; no e-mail address), Y1102 / y@1102 (Admin, switches the language).
INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    (1100, 'Y1100', 'Yara', 'Stone', 'y1100@localhost', 3, 'R1v15IpNpdOl6whR9gwDZQ=='),
    (1101, 'Y1101', 'Yusuf', 'Khan', '', 3, 'R63Nm+89SWcNmRvgxksplQ=='),
    (1102, 'Y1102', 'Yvonne', 'Dufour', 'y1102@localhost', 2, '7qm9LUc13rfSvQKDVQvvtw==');
-- New employees take ids after these (the employee pages read the largest id as the new one).
SELECT setval(pg_get_serial_sequence('ta_tbl_employee', 'employee_id'), (SELECT max(Employee_Id) FROM TA_Tbl_Employee));

-- The Oracle database configuration page (Y09) among the licensed pages under Employee Management.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (310, 'OracleConfiguration', '../Masters/TA_UI_OrclConfig.aspx', 1, 40);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 310, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin');
