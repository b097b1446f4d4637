-- Test data of the news, logged-in users, leave, approval, CC mail, flexi-time, payroll export,
-- folder and API settings: their licensed pages (what a licence activation writes) with rights for
-- SuperAdmin and Admin; the folder configuration checks the rights of 243 (the SMS gateway's id)
-- under an id of its own.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (53, 'UserGroups_NewsEvents', '../Organization Settings/Organization_NewsView.aspx', 4, 20, NULL),
    (72, 'Org_Login_List', '../Organization Settings/LoginList.aspx', 4, 21, NULL),
    (5124, 'SystemSettings_Exportdata', '../Masters/FolderConfiguration.aspx', 5, 20, NULL),
    (330, 'SystemSettings_APIMaster', '../Masters/TA_UI_Master_APIList.aspx', 5, 21, NULL),
    (5175, 'SystemSettings_MultiLingual_Language', '', 5, 22, NULL),
    (240, 'Org_LeaveSettings', '../Organization Settings/Organization_LeaveSettings.aspx', 4, 22, NULL),
    (110, 'OrganisationSettings_ApprovalSettings', '../Organization Settings/Organization_ApprovalSettings.aspx', 4, 23, NULL),
    (115, 'Menu_Leave_Settings_CC_Mail', '../Organization Settings/Organization_CCMailGroup.aspx', 240, 1, 240),
    (103, 'Flexi_Heading', '../Organization Settings/Organization_EmployeeFlexiEligible.aspx', 4, 24, NULL),
    (66, 'Menu_ExportData', '../Organization Settings/Organization_ExportData.aspx', 4, 25, NULL)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (53, 72, 243, 5124, 330, 75, 5175, 240, 110, 115, 103, 66)
ON CONFLICT DO NOTHING;

-- An Admin of these tests' own (password emp@1002), apart from the sign-in tests' users.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    VALUES ('O025B', 'Olga', 'Admin', 'o025b@localhost', 2, 'WLU5ykLgtN7TTEvgX42jww==');

-- Acme Industries allows flexible hours for chosen employees; Beta Trading has no shift settings.
INSERT INTO TA_Tbl_CompanyShiftSettings (CompanyId, IsFlexible, FlexibleFlag) VALUES (101, 1, 1)
    ON CONFLICT (CompanyId) DO NOTHING;

-- A closed month of Acme Industries with its processed payroll (what the month closure would write).
INSERT INTO TA_Tbl_MonthClosure (MonthClosure_Id, CompanyId, MonthClosure_Month, MonthClosure_Year, MonthClosure_StartDate, MonthClosure_EndDate)
    VALUES (9001, 101, 'November', 2026, DATE '2026-11-01', DATE '2026-11-30');
INSERT INTO TA_Tbl_PayrollProcess (MonthClosure_Id, Employee_Id, PresentDays, AbsentDays, LeaveDays, WeekOffs, OTHours)
    SELECT 9001, e.Employee_Id, d.present, d.absent, 1, 8, d.ot
    FROM (VALUES ('OL001', 20, 1, '04:30'), ('OL002', 18.5, 2.5, '00:00')) d(code, present, absent, ot)
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = d.code;
