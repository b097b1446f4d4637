-- Device test data: the licensed device pages (what a licence activation would write) with the
-- rights of SuperAdmin and Admin, raw data formats, a designation and a company.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (224, 'Device_Management', '../Masters/TA_UI_Master_TerminalNew.aspx', 1, 20),
    (10, 'Menu_TerminalMaster', '../Masters/TA_UI_Master_Terminal.aspx', 224, 2),
    (275, 'Menu_SyncEmployee_Title', '../Masters/TA_UI_Master_SyncEmployee_Device.aspx', 224, 3),
    (307, 'PolicyConfiguration', '../Masters/Policy_Config.aspx', 5, 20),
    (185, 'Master_PayrollConfiguration', '../Masters/TA_UI_Master_NoDaysDeduction_Configuration.aspx', 5, 21),
    (4366, 'PenaltyPercentageConfiguration', '../Masters/TA_UI_Master_PenaltyConfiguration.aspx', 5, 22),
    (267, 'btn_Save', '', 4366, 1),
    (270, 'PenaltyPercentageConfiguration', '', 4366, 2),
    (243, 'Menu_SMSConfiguration', '../Masters/SMS_Configuration.aspx', 5, 30),
    (244, 'Menu_SMSTemplate', '../Masters/SMS_TemplateList.aspx', 5, 31),
    (245, 'Menu_SMSLogDetails', '../Masters/SMS_LogDetails.aspx', 5, 32),
    (177, 'Masters_EmailConfiguration', '../Masters/TA_UI_EmailSchedule.aspx', 5, 33),
    (248, 'Menu_Leave_Transaction', '../Reports/TA_UI_Report_LeaveApplication.aspx', 35, 2),
    (249, 'Menu_Permission_Transaction', '../Reports/TA_UI_Report_Permission.aspx', 35, 3),
    (4318, 'Menu_Geofencing', '', 1, 40),
    (286, 'GEOLandmark', '../Masters/Landmarks.aspx', 4318, 1);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (224, 10, 275, 307, 185, 4366, 267, 270, 243, 244, 245, 177, 248, 249, 4318, 286);

INSERT INTO TA_Tbl_TerminalDatatype (Raw_Data_Format, FileType) VALUES ('Text 1', 'Text'), ('Access 1', 'MDB');
INSERT INTO TA_Tbl_Designation (TitleName) VALUES ('Operator');
INSERT INTO TA_Tbl_Org_Levels (LevelName, ParentLevelId) VALUES ('Acme Works', 0);

-- SMS sent earlier (what the sender writes).
INSERT INTO TA_Tbl_SMSLog (TemplateName, Receivers, Message, TriggeredTimings, Status) VALUES
    ('Late Entry', 'Admin', 'E1001 came late', now() - interval '1 minute', 1),
    ('Late Entry', 'Employee', 'E1003 came late', now() - interval '2 minutes', 2),
    ('Early Exit', 'Admin', 'E1001 left early', now() - interval '3 minutes', 1);
