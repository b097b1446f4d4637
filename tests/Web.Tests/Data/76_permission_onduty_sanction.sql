-- Test data of the permission and on-duty sanction view/modify pages and the payroll reprocess
-- pop-up (T05, T06, T07, T21) and their Angler variants: the pages among the licensed pages with rights for the group
-- Tpermod2Staff; the company Tpermod2 Works (7600), whose requests go through approval, and its
-- department 7601 with Q7601 and Q7602 (apply), who report to Q7603 and whose sanction authority
-- is Q7604 (all with password emp@1001); a day shift of 9 to 6 rostered for Q7601 and Q7602 from
-- ten days ago to ten days ahead. The tests add their own requests and swipes.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (23, 'Menu_Transactions_Permission', '../Transactions/TA_UI_Transactions_LeavePermission.aspx', 2, 7),
    (25, 'Transaction_Permission_Sanction', '../Transactions/TA_UI_Transactions_PermissionSanction.aspx', 2, 8),
    (173, 'Menu_OnDuty', '../Transactions/TA_UI_Transactions_OnDutyList.aspx', 2, 9),
    (174, 'Transaction_OnDuty_Approval', '../Transactions/TA_UI_Transactions_OnDutySanction.aspx', 2, 10),
    (248, 'Menu_Leave_Transaction', '../Reports/TA_UI_Report_LeaveApplication.aspx', 35, 2),
    (260, 'Menu_Transactions_LeaveSanction', '../Transactions/TA_UI_Transactions_LeaveSanction_Angler.aspx', 2, 30),
    (261, 'Transaction_Permission_Sanction', '../Transactions/TA_UI_Transactions_PermissionSanction_Angler.aspx', 2, 31)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_Usergroup (groupId, groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES
    (76, 'Tpermod2Staff', 0, 'False', 1);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT 76, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Page p WHERE p.PageId IN (23, 25, 173, 174, 248, 260, 261) ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (7600, 'Tpermod2 Works', 0, 1), (7601, 'Tpermod2 Field', 7600, 2);
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, PermissionSanction, ODEntry, Approval) VALUES (7600, 1, 1, 1);

INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining) VALUES
    (7601, 'Q7601', 'Quinn', 'First', 'q7601@localhost', 76, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01'),
    (7602, 'Q7602', 'Quentin', 'Second', 'q7602@localhost', 76, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01'),
    (7603, 'Q7603', 'Queenie', 'Lead', 'q7603@localhost', 76, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01'),
    (7604, 'Q7604', 'Quade', 'Manager', 'q7604@localhost', 76, 'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01');
UPDATE TA_Tbl_Employee SET Reporting_To = 7603, Leave_Sanc_Authority = 7604 WHERE Employee_Id IN (7601, 7602);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT id, 7601, DATE '2024-01-01' FROM unnest(ARRAY[7601, 7602, 7603, 7604]) id;
INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id)
    SELECT id, Language_Id FROM TA_Tbl_Language, unnest(ARRAY[7601, 7602, 7603, 7604]) id WHERE Resource_File_Name = 'resource_en';

INSERT INTO TA_Tbl_Shift (Shift_Id, Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_FirstHalf_StartTime,
                          Shift_FirstHalf_EndTime, Shift_SecondHalf_StartTime, Shift_SecondHalf_EndTime, Shift_TotalWorkingHours, CreatedBy)
    VALUES (7600, 7600, 'Tpermod2 day', 'TPD', '09:00 AM', '06:00 PM', '09:00 AM', '01:00 PM', '02:00 PM', '06:00 PM', '09:00', 'test');
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId)
    SELECT c, d::date, 7600 FROM unnest(ARRAY['Q7601', 'Q7602']) c, generate_series(current_date - 10, current_date + 10, interval '1 day') d;

SELECT setval(pg_get_serial_sequence(t, c), greatest(7604, (SELECT max(v) FROM (VALUES (7604)) x(v))))
FROM (VALUES ('ta_tbl_employee', 'employee_id'), ('ta_tbl_org_levels', 'levelid'), ('ta_tbl_shift', 'shift_id')) s(t, c);
SELECT setval(pg_get_serial_sequence('ta_tbl_usergroup', 'groupid'), greatest(76, (SELECT max(groupId) FROM TA_Tbl_Usergroup)));
