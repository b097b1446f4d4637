-- m009 test data: the licensed device pages (what a licence activation would write) with the
-- rights of SuperAdmin and Admin, raw data formats, a designation and a company.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (224, 'Menu_Device', '../Masters/TA_UI_Master_TerminalNew.aspx', 1, 20),
    (10, 'Menu_Terminal', '../Masters/TA_UI_Master_Terminal.aspx', 224, 2),
    (275, 'Menu_SyncEmployee_Title', '../Masters/TA_UI_Master_SyncEmployee_Device.aspx', 224, 3),
    (307, 'Menu_PolicyConfig', '../Masters/Policy_Config.aspx', 5, 20),
    (185, 'Menu_NoDaysDeduction', '../Masters/TA_UI_Master_NoDaysDeduction_Configuration.aspx', 5, 21),
    (266, 'Menu_PenaltyConfiguration', '../Masters/TA_UI_Master_PenaltyConfiguration.aspx', 5, 22),
    (267, 'Menu_PenaltyConfigurationSave', '', 266, 1),
    (270, 'Menu_PenaltyPercentage', '', 266, 2);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (224, 10, 275, 307, 185, 266, 267, 270);

INSERT INTO TA_Tbl_TerminalDatatype (Raw_Data_Format, FileType) VALUES ('Text 1', 'Text'), ('Access 1', 'MDB');
INSERT INTO TA_Tbl_Designation (TitleName) VALUES ('Operator');
INSERT INTO TA_Tbl_Org_Levels (LevelName, ParentLevelId) VALUES ('Acme Works', 0);
