-- Test data of the permission hours (T04) and of comp off, restricted holidays and the leave quota
-- pop-up (T01): the pages among the licensed pages with rights for the group BreakStaff; the company
-- Break Works (8900), whose permissions and leave go through approval, and its department 8901 with
-- B8901 (permissions) and B8903 (comp off, 2 days earned), who report to B8902 (applies for them, all
-- with password emp@1001). A day shift of 9 to 6 with a lunch break of 1:00-1:45 and a tea break of
-- 4:00-4:15 is rostered for B8901 on every day but Sunday, his weekly off, from a week ago to the end of
-- the year, under a policy of 4 hours and 3 permissions a month, 30 minutes to 3 hours each. Two
-- restricted holidays of the active year.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (23, 'Menu_Transactions_Permission', '../Transactions/TA_UI_Transactions_LeavePermission.aspx', 2, 7),
    (248, 'Menu_Leave_Transaction', '../Reports/TA_UI_Report_LeaveApplication.aspx', 35, 2),
    (6322, 'Transactions_LeaveApplication', '../Transactions/TA_UI_Transactions_LeaveApplication.aspx', 2, 7)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_Usergroup (groupId, groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES
    (89, 'BreakStaff', 0, 'False', 0);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT 89, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Page p WHERE p.PageId IN (22, 23, 248, 6322) ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (8900, 'Break Works', 0, 1), (8901, 'Break Desk', 8900, 2);
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, PermissionSanction, LeaveSanction, Approval) VALUES (8900, 1, 1, 1);

INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining) VALUES
    (8901, 'B8901', 'Bea', 'Break', 'b8901@localhost', 89, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01'),
    (8902, 'B8902', 'Ben', 'Lead', 'b8902@localhost', 89, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01'),
    (8903, 'B8903', 'Bo', 'Compoff', 'b8903@localhost', 89, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01');
UPDATE TA_Tbl_Employee SET Reporting_To = 8902, Leave_Sanc_Authority = 8902 WHERE Employee_Id IN (8901, 8903);
UPDATE TA_Tbl_Employee SET CompOff_Eligible = 1 WHERE Employee_Id = 8903;
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT id, 8901, DATE '2024-01-01' FROM unnest(ARRAY[8901, 8902, 8903]) id;
INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id)
    SELECT id, Language_Id FROM TA_Tbl_Language, unnest(ARRAY[8901, 8902, 8903]) id WHERE Resource_File_Name = 'resource_en';

INSERT INTO TA_Tbl_LeavePolicy (LeavePolicy_Id, PolicyName, Permission_MaxHrs_Month, Permission_MaxInstances_Month,
                                Permission_MaxHrs_Instance, Permission_MinHrs_Instance)
    VALUES (8900, 'Break policy', '04:00', 3, '03:00', '00:30');
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate) SELECT id, 8900, DATE '2024-01-01' FROM unnest(ARRAY[8901, 8903]) id;

INSERT INTO TA_Tbl_Shift (Shift_Id, Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_FirstHalf_StartTime,
                          Shift_FirstHalf_EndTime, Shift_SecondHalf_StartTime, Shift_SecondHalf_EndTime, Shift_BreakStartTime1, Shift_BreakEndTime1,
                          Shift_BreakStartTime2, Shift_BreakEndTime2, Shift_TotalWorkingHours, CreatedBy)
    VALUES (8900, 8900, 'Break day', 'BRK', '09:00 AM', '06:00 PM', '09:00 AM', '01:00 PM', '02:00 PM', '06:00 PM', '01:00 PM', '01:45 PM',
            '04:00 PM', '04:15 PM', '09:00', 'test');
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId)
    SELECT 'B8901', d::date, 8900 FROM generate_series(current_date - 7, date_trunc('year', current_date) + interval '1 year - 1 day', interval '1 day') d
    WHERE extract(dow FROM d) <> 0;
INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId)
    SELECT 8901, d::date, d::date, -1 FROM generate_series(current_date - 7, date_trunc('year', current_date) + interval '1 year - 1 day', interval '1 day') d
    WHERE extract(dow FROM d) = 0;

-- Comp-off credits of B8903: two approved days earned today.
INSERT INTO TA_Tbl_CompensationEntry (Employee_Id, CompensationDate, CompOffDays, Comp_Status, CompanyId)
    VALUES (8903, current_date, 1, 'Approved', 8900), (8903, current_date, 1, 'Approved', 8900);

INSERT INTO TA_Tbl_Holiday (Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description, YearSettings_Id, CreatedBy)
    SELECT 'Y', current_date + n, current_date + n, name, y.YearSettings_Id, 'test'
    FROM TA_Tbl_YearSettings y, (VALUES (3, 'BR Harvest'), (4, 'BR Lantern')) h(n, name) WHERE y.IsActive = 1;

-- The serials go on after the ids given above.
SELECT setval(pg_get_serial_sequence('ta_tbl_employee', 'employee_id'), (SELECT max(Employee_Id) FROM TA_Tbl_Employee));
SELECT setval(pg_get_serial_sequence('ta_tbl_org_levels', 'levelid'), (SELECT max(LevelId) FROM TA_Tbl_Org_Levels));
SELECT setval(pg_get_serial_sequence('ta_tbl_shift', 'shift_id'), (SELECT max(Shift_Id) FROM TA_Tbl_Shift));
SELECT setval(pg_get_serial_sequence('ta_tbl_leavepolicy', 'leavepolicy_id'), (SELECT max(LeavePolicy_Id) FROM TA_Tbl_LeavePolicy));
SELECT setval(pg_get_serial_sequence('ta_tbl_usergroup', 'groupid'), (SELECT max(groupId) FROM TA_Tbl_Usergroup));
