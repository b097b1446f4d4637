-- A group that may view and add but neither modify nor delete attendance codes (99), overtime types (100), loans
-- and tax policies (317), and only view month closures (27), CC mail groups (115) and the loan list (316), with the
-- rights on company Acme Industries (101); its user RR01 / emp@1001.
-- LeaveAndAttendanceMastersTests and GroupPayrollAndRosterMastersTests open the modify pages and the loan list as it, ProcessTests the
-- month-closure view, NewsLeaveAndExportSettingsTests the CC mail group list and modify page.
INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES ('AddNoModify', 0, 'False', 0);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, p.addPrv, 0, 0 FROM TA_Tbl_Usergroup g
    CROSS JOIN (VALUES (99, 1), (100, 1), (317, 1), (27, 0), (115, 0), (316, 0)) p(PageId, addPrv)
    WHERE g.groupName = 'AddNoModify';
INSERT INTO TA_Tbl_LevelRights (GroupId, LevelId, emp_id) SELECT groupId, 101, 'test' FROM TA_Tbl_Usergroup WHERE groupName = 'AddNoModify';
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    SELECT 'RR01', 'Rita', 'Ross', 'rr01@localhost', groupId, 'UKnXW1ei6YA/mjpGDUEmkg==' FROM TA_Tbl_Usergroup WHERE groupName = 'AddNoModify';
