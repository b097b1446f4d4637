-- Test data of the calendar (D03) and notifications (D02): the calendar among the licensed pages
-- with rights for all groups; the company Calendar Co (7100) whose on-duty entries go through
-- approval; in its department 7101 C7102 and C7104 (group CalendarStaff) report to C7101 (CalendarLeads), whose
-- sanction authority is C7103 (passwords emp@1001). A day shift rostered for C7102 over this
-- month and the next, a company holiday on the 10th, leave on the 4th (approved) and 20th. The leave
-- approvers of 63_leave.sql may open the calendar too.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (246, 'Menu_Master_MyCalendar', '../MyCalendar.aspx', 179, 1)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_Usergroup (groupId, groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES
    (71, 'CalendarStaff', 0, 'False', 1), (72, 'CalendarLeads', 0, 'False', 0);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 246, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin', 'Employee', 'CalendarStaff', 'CalendarLeads', 'LeaveApprover')
    ON CONFLICT DO NOTHING;
-- The leads open the second-layout leave sanction list (page 260) from the notifications.
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv) VALUES (72, 260, 1, 1, 1, 1) ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (7100, 'Calendar Co', 0, 1), (7101, 'Calendar Dept', 7100, 2);
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, ODEntry) VALUES (7100, 1);

INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    (7101, 'C7101', 'Cara', 'Lead', 'c7101@localhost', 72, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    (7102, 'C7102', 'Cal', 'Worker', 'c7102@localhost', 71, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    (7103, 'C7103', 'Cleo', 'Head', 'c7103@localhost', 72, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    (7104, 'C7104', 'Cody', 'Second', 'c7104@localhost', 71, 'UKnXW1ei6YA/mjpGDUEmkg==');
UPDATE TA_Tbl_Employee SET Reporting_To = 7101, Leave_Sanc_Authority = 7103 WHERE Employee_Id IN (7102, 7104);
UPDATE TA_Tbl_Employee SET Passport_No = 'CP7101', Passport_expirydate = current_date + 20, PassportRemindReq = true, PassportRemindDays = 30,
                           Visa_No = 'CV7101', Visa_expirydate = current_date + 60, VisaRemindReq = true, VisaRemindDays = 30
    WHERE Employee_Id = 7101;
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT id, 7101, DATE '2024-01-01' FROM unnest(ARRAY[7101, 7102, 7103, 7104]) id;
INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id)
    SELECT id, Language_Id FROM TA_Tbl_Language, unnest(ARRAY[7101, 7102, 7103, 7104]) id WHERE Resource_File_Name = 'resource_en';
INSERT INTO TA_Tbl_TimeZone (TimezoneId, TimeZoneName, TimeZoneValue, HoursToBeAdded, MinToBeAdded) VALUES (7100, 'UTC', '+00:00', 0, 0);
UPDATE TA_Tbl_Org_Levels SET TimezoneId = 7100 WHERE LevelId = 7101;

INSERT INTO TA_Tbl_Shift (Shift_Id, Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_FirstHalf_StartTime,
                          Shift_FirstHalf_EndTime, Shift_SecondHalf_StartTime, Shift_SecondHalf_EndTime, Shift_TotalWorkingHours, CreatedBy)
    VALUES (7100, 7100, 'Calendar day', 'CLD', '09:00 AM', '05:00 PM', '09:00 AM', '01:00 PM', '01:30 PM', '05:00 PM', '08:00', 'test');
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId)
    SELECT 'C7102', d::date, 7100 FROM generate_series(date_trunc('month', current_date), date_trunc('month', current_date) + interval '2 month - 1 day', interval '1 day') d;

INSERT INTO TA_Tbl_Holiday (Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description)
    VALUES ('G', date_trunc('month', current_date)::date + 9, date_trunc('month', current_date)::date + 9, 'Calendar founders day');
INSERT INTO TA_Tbl_LeaveType (LeaveType_Id, LeaveType) VALUES (7100, 'Calendar casual');
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays, Reason, Status) VALUES
    (7102, 7100, date_trunc('month', current_date)::date + 3, date_trunc('month', current_date)::date + 3, 1, 'cal approved', 'Approved'),
    (7102, 7100, date_trunc('month', current_date)::date + 19, date_trunc('month', current_date)::date + 19, 1, 'cal pending', 'Pending');

-- The serials go on after the ids given above (pages take the newest row as the highest id, e.g.
-- the employee add page's TA_SP_select_MaxEmpID).
SELECT setval(s, greatest(v, coalesce(pg_sequence_last_value(s::regclass), 0)))
FROM (SELECT pg_get_serial_sequence(t, c), v FROM (VALUES ('ta_tbl_employee', 'employee_id', 7104), ('ta_tbl_org_levels', 'levelid', 7101),
      ('ta_tbl_shift', 'shift_id', 7100), ('ta_tbl_timezone', 'timezoneid', 7100), ('ta_tbl_usergroup', 'groupid', 72),
      ('ta_tbl_leavetype', 'leavetype_id', 7100)) x(t, c, v)) s(s, v);
