-- Organisation settings test data: the year setting (50), holiday settings (52), level
-- hierarchy (47), additional weekly-off (49), temporary weekday (48) and company
-- settings (51) pages among the licensed pages under Organization Settings (what a licence
-- activation would write), full rights for SuperAdmin and Admin, none for Employee.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (50, 'Org_Year_Setting', '../Organization Settings/Organization_YearSetting.aspx', 4, 1),
    (52, 'Menu_OrganizationSettings_HolidaySetting', '../Organization Settings/Organization_HolidaySetting.aspx', 4, 2),
    (47, 'Menu_OrganizationSettings_LevelSetting', '../Organization Settings/Organization_Levels.aspx', 4, 3),
    (49, 'Org_Additional_Weeklyoff', '../Organization Settings/Organization_AddlWeekoff.aspx', 4, 4),
    (48, 'Org_Temporary_Weekday', '../Organization Settings/Organization_Tempweekdaylist.aspx', 4, 5),
    (51, 'Menu_OrganizationSettings_ShiftSetting', '../Organization Settings/Organization_ShiftSetting.aspx', 4, 6);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN (VALUES (50), (52), (47), (49), (48), (51)) p(PageId)
    WHERE g.groupName IN ('SuperAdmin', 'Admin');
