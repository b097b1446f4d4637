-- Test data of permissions and on-duty requests (T04-T07): the pages among the licensed pages
-- (what a licence activation writes) with rights for SuperAdmin, Admin and the group PermodStaff;
-- the company Permod Works (6400) whose permissions and on-duty entries go through approval; its
-- department 6401 with P6401 (applies), who reports to P6402 and whose sanction authority is
-- P6403 (all with password emp@1001), under a leave policy of 4 hours and 3 permissions a month,
-- 30 minutes to 3 hours each.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (23, 'Menu_Transactions_Permission', '../Transactions/TA_UI_Transactions_LeavePermission.aspx', 2, 7),
    (25, 'Transaction_Permission_Sanction', '../Transactions/TA_UI_Transactions_PermissionSanction.aspx', 2, 8),
    (173, 'Menu_OnDuty', '../Transactions/TA_UI_Transactions_OnDutyList.aspx', 2, 9),
    (174, 'Transaction_OnDuty_Approval', '../Transactions/TA_UI_Transactions_OnDutySanction.aspx', 2, 10)
ON CONFLICT (PageId) DO NOTHING;

-- Not individual users: the lead and the manager of the group see the requests of others.
INSERT INTO TA_Tbl_Usergroup (groupId, groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES
    (64, 'PermodStaff', 0, 'False', 0);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin', 'PermodStaff') AND p.PageId IN (23, 25, 173, 174)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (6400, 'Permod Works', 0, 1), (6401, 'Permod Field', 6400, 2);
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, PermissionSanction, ODEntry) VALUES (6400, 1, 1);

INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    (6401, 'P6401', 'Pia', 'Applicant', 'p6401@localhost', 64, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    (6402, 'P6402', 'Paul', 'Lead', 'p6402@localhost', 64, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    (6403, 'P6403', 'Petra', 'Manager', 'p6403@localhost', 64, 'UKnXW1ei6YA/mjpGDUEmkg==');
UPDATE TA_Tbl_Employee SET Reporting_To = 6402, Leave_Sanc_Authority = 6403 WHERE Employee_Id = 6401;
UPDATE TA_Tbl_Employee SET DateOfJoining = DATE '2024-01-01' WHERE Employee_Id IN (6401, 6402, 6403);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT id, 6401, DATE '2024-01-01' FROM unnest(ARRAY[6401, 6402, 6403]) id;
INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id)
    SELECT id, Language_Id FROM TA_Tbl_Language, unnest(ARRAY[6401, 6402, 6403]) id WHERE Resource_File_Name = 'resource_en';

INSERT INTO TA_Tbl_LeavePolicy (LeavePolicy_Id, PolicyName, Permission_MaxHrs_Month, Permission_MaxInstances_Month,
                                Permission_MaxHrs_Instance, Permission_MinHrs_Instance)
    VALUES (6400, 'Permod policy', '04:00', 3, '03:00', '00:30');
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate) VALUES (6401, 6400, DATE '2024-01-01');
UPDATE TA_Tbl_ApprovalSettings SET Approval = 1 WHERE CompanyId = 6400;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT 64, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Page p WHERE p.PageId = 248 ON CONFLICT DO NOTHING;

-- A day shift of 9 to 6 (halves 9-1 and 2-6) rostered for P6401 on every day from a week ago to
-- the end of the year.
INSERT INTO TA_Tbl_Shift (Shift_Id, Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_FirstHalf_StartTime,
                          Shift_FirstHalf_EndTime, Shift_SecondHalf_StartTime, Shift_SecondHalf_EndTime, Shift_TotalWorkingHours, CreatedBy)
    VALUES (6400, 6400, 'Permod day', 'PMD', '09:00 AM', '06:00 PM', '09:00 AM', '01:00 PM', '02:00 PM', '06:00 PM', '09:00', 'test');
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId)
    SELECT 'P6401', d::date, 6400 FROM generate_series(current_date - 7, date_trunc('year', current_date) + interval '1 year - 1 day', interval '1 day') d;

-- Permod Field keeps UTC.
INSERT INTO TA_Tbl_TimeZone (TimezoneId, TimeZoneName, TimeZoneValue, HoursToBeAdded, MinToBeAdded) VALUES (6400, 'UTC', '+00:00', 0, 0);
UPDATE TA_Tbl_Org_Levels SET TimezoneId = 6400 WHERE LevelId = 6401;

-- Permod Yard, a unit under Permod Field without a time zone of its own, with P6404 (reporting to
-- P6402, rostered and under the policy as P6401), who takes Permod Field's. It is of no level
-- definition of the test data (a third one, which O07 adds, must own no entries).
INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES (6402, 'Permod Yard', 6401, 0);
INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password,
                             Reporting_To, Leave_Sanc_Authority, DateOfJoining)
    VALUES (6404, 'P6404', 'Pedro', 'Yard', 'p6404@localhost', 64, 'UKnXW1ei6YA/mjpGDUEmkg==', 6402, 6403, DATE '2024-01-01');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate) VALUES (6404, 6402, DATE '2024-01-01');
INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id) SELECT 6404, Language_Id FROM TA_Tbl_Language WHERE Resource_File_Name = 'resource_en';
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId) SELECT 'P6404', RosterDate, ShiftId FROM TA_Tbl_ShiftRoster WHERE Employee_Code_Id = 'P6401';
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate) VALUES (6404, 6400, DATE '2024-01-01');

-- The serials go on after the ids given above (pages take the newest row as the highest id).
SELECT setval(pg_get_serial_sequence(t, c), (SELECT max(v) FROM (VALUES (6404)) x(v)))
FROM (VALUES ('ta_tbl_employee', 'employee_id'), ('ta_tbl_org_levels', 'levelid'), ('ta_tbl_shift', 'shift_id'),
             ('ta_tbl_timezone', 'timezoneid'), ('ta_tbl_leavepolicy', 'leavepolicy_id')) s(t, c);
SELECT setval(pg_get_serial_sequence('ta_tbl_usergroup', 'groupid'), greatest(64, (SELECT max(groupId) FROM TA_Tbl_Usergroup)));
