-- Test data of the manual time entries (T08, T09): the manual-entry and sanction pages among the
-- licensed pages (what a licence activation writes) and the rights of the Admin and SuperAdmin test
-- groups on them; manual entries of company 101 (Acme Industries of 30_OrgLevels.sql) go through
-- approval; E1003 and E1004 work in its level 102 and report to E1002, whose sanction authority is
-- admin.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (4926, 'UserGroups_ManualTimeEntry', '../Transactions/TA_UI_Transactions_ManualTimeEntry.aspx', 2, 4),
    (98, 'UserGroups_ManualTimeEntrySanction', '../Transactions/TA_UI_Transactions_ManualTimeEntrySanction.aspx', 2, 5),
    (228, 'Masters_UserGroups_EditGroups', '../Masters/TA_UI_Master_groupEdit.aspx', -1, 0)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (26, 4926, 98)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, ManualEntry) VALUES (101, 1)
    ON CONFLICT (CompanyId) DO UPDATE SET ManualEntry = 1;

INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 102, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('E1003', 'E1004');
UPDATE TA_Tbl_Employee SET Reporting_To = 3, Leave_Sanc_Authority = 1 WHERE Employee_Code_Id IN ('E1003', 'E1004');

-- Self clock-in (T29): the web clock-in page licensed and open to the Employee group; the page
-- serves only the employee code 18000000, here an employee (password emp@1001's cipher) of level
-- 102 with a shift today; shift in/out and break punch types set up.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (266, 'WebClockInOut_PageHeader', '../Masters/MapClockIn.aspx', 1, 9)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 266, 1, 1, 0, 0 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin', 'Employee')
    ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    VALUES ('18000000', 'Web', 'Puncher', '18000000@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 102, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = '18000000';
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId) VALUES ('18000000', current_date, 1);
INSERT INTO TA_Tbl_PunchType (Terminal_Id, PunchType, Value) VALUES
    (1, 'ShiftIn', 'T29I'), (1, 'ShiftOut', 'T29O'), (1, 'BreakOut', 'T29BO'), (1, 'BreakIn', 'T29BI');

-- Swipes handling (T19): the list licensed and open to Admin and SuperAdmin; swipes of yesterday for
-- E1003 and E1004 (level 102 of company 101) and of a card mapped to no employee.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (102, 'Transaction_SwipesHandling', '../Transactions/TA_UI_Transactions_SwipesHandlingList.aspx', 2, 6)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 102, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime, PunchType, Terminal_Id) VALUES
    ('E1003', 'C1003', current_date - 1, '08:58', 'In', 1),
    ('E1003', 'C1003', current_date - 1, '17:31', 'Out', 1),
    ('E1004', 'C1004', current_date - 1, '09:12', 'In', 1),
    (NULL, 'C9999', current_date - 1, '10:00', 'In', 1);
