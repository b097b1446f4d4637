-- Test data of the user group, project, policy, loan and roster masters: their pages among the
-- licensed pages (what a licence activation writes) and the rights of the Admin and SuperAdmin test
-- groups on them.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (228, 'Masters_UserGroups_EditGroups', '../Masters/TA_UI_Master_groupEdit.aspx', -1, 0),
    (283, 'ProjectMaster', '../Masters/TA_UI_Master_ProjectList.aspx', 5, 1),
    (273, 'ProjectMaster', '', -1, 0),
    (318, 'HeaderPF_ESIPolicy', '../Masters/TA_UI_Master_PF_ESIEntryList.aspx', 5, 2),
    (26, 'Menu_PFESIEntry', '', -1, 0),
    (316, 'Master_LoanEntry', '../Masters/TA_UI_Master_LoanEntryList.aspx', 5, 3),
    (317, 'Menu_LoanEntry', '', -1, 0),
    (20, 'Masters_ShiftPattern', '../Masters/TA_UI_Master_ShiftPattern.aspx', 1, 5),
    (315, 'Masters_TaxPolicy', '../Masters/TA_UI_Master_TaxPolicy.aspx', 5, 4),
    (69, 'Masters_ShiftRoster', '../Masters/TA_UI_Master_ShiftRoaster.aspx', 1, 6)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (228, 283, 273, 318, 26, 316, 317, 20, 315, 69)
    ON CONFLICT DO NOTHING;

-- An employee with a numeric code (the loan pages read the code as a number) and a joining date.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, DateOfJoining)
    VALUES ('2001', 'Ravi', 'Kumar', 3, '2020-01-15');

-- Two shifts of company 101 (Acme Industries of Data/30_OrgLevels.sql) for the shift patterns.
INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime) VALUES
    (101, 'Morning', 'M21M', '06:00 AM', '02:00 PM'),
    (101, 'Night', 'M21N', '10:00 PM', '06:00 AM');
