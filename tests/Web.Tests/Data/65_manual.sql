-- The test employees of this file work in a department of their own under company 101 (Acme
-- Industries of 30_OrgLevels.sql), so that the lists of the Finance department stay as they are.
INSERT INTO TA_Tbl_Org_Levels (LevelName, ParentLevelId, OrgLevelId) VALUES ('MAN department', 101, 2);

-- Test data of the comp-off credits (T11): the comp-off page licensed (what a licence activation
-- writes) with the rights of the test groups; comp-off eligible employees MAN01-MAN03 of the department 'MAN department' (company 101)
-- (company 101), MAN01 and MAN02 with a leave policy; their processed days: MAN01 worked 9 hours
-- on a weekly off 3 days ago and 2 hours OT on a working day 4 days ago, MAN02 5 hours on a holiday
-- 5 days ago, MAN03 a weekly off 3 days ago.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (254, 'Transaction_CompensationEntry', '../Transactions/TA_UI_Transactions_ManualCompensationEntry.aspx', 2, 11)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 254, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin', 'Employee')
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, CompOff_Eligible) VALUES
    ('MAN01', 'Mia', 'Compton', 'man01@localhost', 3, 1),
    ('MAN02', 'Noah', 'Holiday', 'man02@localhost', 3, 1),
    ('MAN03', 'Ola', 'Nopolicy', 'man03@localhost', 3, 1);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, (SELECT LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'MAN department'), DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('MAN01', 'MAN02', 'MAN03');
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT e.Employee_Id, 1, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('MAN01', 'MAN02');
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, InTime, OutTime, HrsWork, LeaveType, NormOT, OffOT, HolOT) VALUES
    ('MAN01', current_date - 3, '09:00', '18:00', '09:00', 'WO', '0', '09:00', '0'),
    ('MAN01', current_date - 4, '09:00', '19:00', '10:00', 'P', '02:00', '0', '0'),
    ('MAN02', current_date - 5, '10:00', '15:00', '05:00', 'H', '0', '0', '05:00'),
    ('MAN03', current_date - 3, '09:00', '18:00', '09:00', 'WO', '0', '09:00', '0');

-- Encashment (T23): the encashment list licensed, open to all test groups; MANE1 (Employee group,
-- password emp@1001) has a leave policy whose earned leave may be encashed and whose sick leave may
-- not, and 10 days of earned leave in the active year (1.5 taken, 1 waiting in an application).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (76, 'UserGroups_Encashment', '../Transactions/TA_UI_Transaction_Encashment.aspx', 2, 12),
    (765, 'UserGroups_Encashment', '../Transactions/TA_UI_Transaction_EncashmentAdd.aspx', -1, 0),
    (766, 'UserGroups_Encashment', '../Transactions/TA_UI_Transaction_EncashmentModify.aspx', -1, 0)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin', 'Employee') AND p.PageId IN (76, 765, 766)
    ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    ('MANE1', 'Ena', 'Cashman', 'mane1@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, (SELECT LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'MAN department'), DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'MANE1';
INSERT INTO TA_Tbl_LeaveType (LeaveType) VALUES ('MAN Earned'), ('MAN Sick');
INSERT INTO TA_Tbl_LeavePolicy (PolicyName) VALUES ('MAN policy');
INSERT INTO TA_Tbl_LeavePolicyDetails (LeavePolicy_Id, LeaveType_Id, Encashment)
    SELECT p.LeavePolicy_Id, t.LeaveType_Id, t.LeaveType = 'MAN Earned'
    FROM TA_Tbl_LeavePolicy p, TA_Tbl_LeaveType t WHERE p.PolicyName = 'MAN policy' AND t.LeaveType IN ('MAN Earned', 'MAN Sick');
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT e.Employee_Id, p.LeavePolicy_Id, DATE '2024-01-01' FROM TA_Tbl_Employee e, TA_Tbl_LeavePolicy p
    WHERE e.Employee_Code_Id = 'MANE1' AND p.PolicyName = 'MAN policy';
INSERT INTO TA_Tbl_YearClosure (Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id)
    SELECT e.Employee_Id, t.LeaveType_Id, 10, y.YearSettings_Id FROM TA_Tbl_Employee e, TA_Tbl_LeaveType t, TA_Tbl_YearSettings y
    WHERE e.Employee_Code_Id = 'MANE1' AND t.LeaveType IN ('MAN Earned', 'MAN Sick') AND y.IsActive = 1;
INSERT INTO TA_Tbl_Emp_LeaveType (Employee_Id, LeaveType_Id, LeaveTaken, YearSettings_Id)
    SELECT e.Employee_Id, t.LeaveType_Id, 1.5, y.YearSettings_Id FROM TA_Tbl_Employee e, TA_Tbl_LeaveType t, TA_Tbl_YearSettings y
    WHERE e.Employee_Code_Id = 'MANE1' AND t.LeaveType = 'MAN Earned' AND y.IsActive = 1;
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Type, NumberOfDays, Status, YearSettings_Id)
    SELECT e.Employee_Id, t.LeaveType_Id, 'Leave', 1, 'Pending', y.YearSettings_Id FROM TA_Tbl_Employee e, TA_Tbl_LeaveType t, TA_Tbl_YearSettings y
    WHERE e.Employee_Code_Id = 'MANE1' AND t.LeaveType = 'MAN Earned' AND y.IsActive = 1;

-- Bonus leave (T24): the bonus leave pages licensed and open to the SuperAdmin and Admin groups;
-- MANB1 and MANB2 (Bonusman) of the department 'MAN department' (company 101), MANB1 with two days of bonus leave processed this year.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (6595, 'Transaction_BonusLeave', '../Transactions/TA_UI_Transactions_BonusLeaveList.aspx', 2, 13),
    (96, 'Transaction_BonusLeave_Title', '../Transactions/TA_UI_Transactions_BonusLeaveAllocation.aspx', -1, 0),
    (92, 'Transaction_BonusLeave_Approval', '../Transactions/TA_UI_Transactions_BonusLeaveApproval.aspx', -1, 0)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (6595, 96, 92)
    ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id) VALUES
    ('MANB1', 'Ada', 'Bonusman', 'manb1@localhost', 3),
    ('MANB2', 'Ben', 'Bonusman', 'manb2@localhost', 3);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, (SELECT LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'MAN department'), DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('MANB1', 'MANB2');
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, LeaveType, IsProcessed)
    SELECT 'MANB1', y.FromDate + n, 'BL', 1 FROM TA_Tbl_YearSettings y, (VALUES (1), (2)) AS d(n) WHERE y.IsActive = 1;

-- OT sanction (T12): the OT sanction page licensed, open to the SuperAdmin and Admin groups;
-- MANO1 and MANO2 (Overtimer) of the department 'MAN department' (company 101) with processed days: MANO1 3 hours OT on a working day
-- 2 days ago and 9 hours on a weekly off 3 days ago, MANO2 5 hours on a holiday 4 days ago.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (97, 'Transaction_OverTime_Sanction', '../Transactions/TA_UI_Transactions_OverTimeSanction.aspx', 2, 14)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 97, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id) VALUES
    ('MANO1', 'Otto', 'Overtimer', 'mano1@localhost', 3),
    ('MANO2', 'Oda', 'Overtimer', 'mano2@localhost', 3);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, (SELECT LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'MAN department'), DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('MANO1', 'MANO2');
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, InTime, OutTime, HrsWork, LeaveType, NormOT, OffOT, HolOT) VALUES
    ('MANO1', current_date - 2, '09:00', '20:00', '11:00', 'P', '03:00', '0', '0'),
    ('MANO1', current_date - 3, '09:00', '18:00', '09:00', 'WO', '0', '09:00', '0'),
    ('MANO2', current_date - 4, '10:00', '15:00', '05:00', 'H', '0', '0', '05:00');

-- Manual entries, modify and view (T08): MANM1 (Ivo Modman) of the department 'MAN department' (company 101) with shifts on the last
-- ten days; the entrance "MAN gate" with an in and an out terminal and their punch types.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id) VALUES
    ('MANM1', 'Ivo', 'Modman', 'manm1@localhost', 3);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, (SELECT LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'MAN department'), DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'MANM1';
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId)
    SELECT 'MANM1', current_date - n, 1 FROM generate_series(0, 10) n;
INSERT INTO TA_Tbl_Terminal (Terminal_ReaderID, Terminal_Name) VALUES ('MANIN', 'MAN in reader'), ('MANOUT', 'MAN out reader');
INSERT INTO TA_Tbl_Entrance (Entrance_Name) VALUES ('MAN gate');
INSERT INTO TA_Tbl_EntranceTerminal (Entrance_Id, Terminal_Id, InOut)
    SELECT e.Entrance_Id, t.Terminal_Id, CASE t.Terminal_ReaderID WHEN 'MANIN' THEN 'In' ELSE 'Out' END
    FROM TA_Tbl_Entrance e, TA_Tbl_Terminal t WHERE e.Entrance_Name = 'MAN gate' AND t.Terminal_ReaderID IN ('MANIN', 'MANOUT');
INSERT INTO TA_Tbl_PunchType (Terminal_Id, PunchType, Value)
    SELECT t.Terminal_Id, p.pt, p.pt FROM TA_Tbl_Terminal t, (VALUES ('ShiftIn'), ('BreakIn'), ('ShiftOut'), ('BreakOut')) p(pt)
    WHERE t.Terminal_ReaderID IN ('MANIN', 'MANOUT');
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (221, 'Transaction_ManualTimeEntryExport', '../Transactions/TA_UI_Transactions_ManualEntryExport.aspx', 2, 6)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 221, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;

-- Profile changes (T10): MANP1 (Pia Profiler) reports to E1002 (3), who is also its sanction authority.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Reporting_To, Leave_Sanc_Authority) VALUES
    ('MANP1', 'Pia', 'Profiler', 'manp1@localhost', 3, 3, 3);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, (SELECT LevelId FROM TA_Tbl_Org_Levels WHERE LevelName = 'MAN department'), DATE '2024-01-01'
    FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'MANP1';
