-- Test data of the leave-type, leave-policy, attendance-code, overtime-type, entrance and punch-type masters:
-- their licensed pages (what a licence activation writes) with rights for SuperAdmin and Admin,
-- religions, and terminals (the last one already punched on, through a manual entry).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (195, 'Menu_LeaveType', '../Masters/TA_UI_MasterLeaveTypeList.aspx', 1, 20, NULL),
    (99, 'Master_AttandanceCode', '../Masters/TA_UI_Master_AttandanceCode.aspx', 1, 21, NULL),
    (100, 'OverTime_Type', '../Masters/TA_UI_Master_OverTimeType.aspx', 1, 22, NULL),
    (15, 'Master_Entrance', '../Masters/TA_UI_Master_Entrance.aspx', 1, 23, NULL),
    (68, 'Master_Punch', '../Masters/TA_UI_Master_PunchTypes_List.aspx', 1, 24, NULL),
    (196, 'Menu_LeavePolicy', '../Masters/TA_UI_MasterLeavePolicyList.aspx', 1, 25, NULL);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (195, 99, 100, 15, 68, 196);

INSERT INTO TA_Tbl_Religion (Name) VALUES ('Buddhism'), ('Christianity');

-- Ids far above the sequence, which stays where it is: terminals added through the pages come
-- first in the terminal list.
INSERT INTO TA_Tbl_Terminal (Terminal_Id, Terminal_ReaderID, Terminal_Name)
    SELECT id, reader, reader FROM (VALUES (901, 'GATE-A1'), (902, 'GATE-A2'), (903, 'GATE-B1'), (904, 'GATE-USED'),
        (905, 'DOOR-1'), (906, 'DOOR-2'), (907, 'DOOR-3'), (908, 'DOOR-4'), (909, 'DOOR-5'), (910, 'DOOR-6')) t(id, reader);

INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, InTerminal)
    VALUES ('E1001', current_date, to_char(current_date, 'MM/DD/YYYY'), '09:00', 'In', 904);

-- An Admin of these tests' own (password emp@1002), apart from the sign-in tests' users.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    VALUES ('M006A', 'Mira', 'Admin', 'm006a@localhost', 2, 'WLU5ykLgtN7TTEvgX42jww==');
