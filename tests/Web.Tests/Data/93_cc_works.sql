-- The shift allocation view's day before an Off day (T13), the permission add page's answers (T04) and
-- the CC picker (T01, T04): the company CC Works (9300) and its department 9301 with T9301 (a policy of
-- one permission a month, which he has taken today), T9302 (no policy) and T9303, each with an e-mail.
INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (9300, 'CC Works', 0, 1), (9301, 'CC Desk', 9300, 2);
INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, DateOfJoining) VALUES
    (9301, 'T9301', 'Tia', 'Once', 't9301@example.com', DATE '2024-01-01'),
    (9302, 'T9302', 'Tom', 'Nopolicy', 't9302@example.com', DATE '2024-01-01'),
    (9303, 'T9303', 'Ted', 'Copy', 't9303@example.com', DATE '2024-01-01');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT id, 9301, DATE '2024-01-01' FROM unnest(ARRAY[9301, 9302, 9303]) id;

INSERT INTO TA_Tbl_LeavePolicy (LeavePolicy_Id, PolicyName, Permission_MaxHrs_Month, Permission_MaxInstances_Month,
                                Permission_MaxHrs_Instance, Permission_MinHrs_Instance)
    VALUES (9300, 'Once a month', '02:00', 1, '02:00', '00:30');
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate) VALUES (9301, 9300, DATE '2024-01-01');
INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, Permission_FromTime, Permission_ToTime, NoOfHours, Reason, Status)
    VALUES (9301, current_date, current_date + time '10:00', current_date + time '11:00', '01:00', 'T93 bank', 'Pending');

SELECT setval(pg_get_serial_sequence('ta_tbl_employee', 'employee_id'), (SELECT max(Employee_Id) FROM TA_Tbl_Employee));
SELECT setval(pg_get_serial_sequence('ta_tbl_org_levels', 'levelid'), (SELECT max(LevelId) FROM TA_Tbl_Org_Levels));
SELECT setval(pg_get_serial_sequence('ta_tbl_leavepolicy', 'leavepolicy_id'), (SELECT max(LeavePolicy_Id) FROM TA_Tbl_LeavePolicy));
