-- Test data of the multiple leave application (T01), the days count and quota answers, and the shift
-- exchange pop-up: T2E01 and T2E02 of the department Leave Office (163, company 101), joined 2020,
-- reporting to LVMGR with LVSAN as sanction authority (Data/63_leave.sql); leave type "T2 Casual" of
-- policy "T2 Policy" with 4 days a year. T2E03 joined in 2099 (after any leave date).
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining)
    SELECT c, f, 'Tleave', lower(c) || '@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg==', j
    FROM (VALUES ('T2E01', 'Tara', DATE '2020-01-01'), ('T2E02', 'Theo', DATE '2020-01-01'), ('T2E03', 'Tim', DATE '2099-01-01')) v(c, f, j);
UPDATE TA_Tbl_Employee SET Reporting_To = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'LVMGR'),
    Leave_Sanc_Authority = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'LVSAN')
    WHERE Employee_Code_Id LIKE 'T2E0%';
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 163, DATE '2020-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'T2E0%';

INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription) VALUES ('T2 Casual', 'Casual leave of the multiple leave tests');
INSERT INTO TA_Tbl_LeavePolicy (PolicyName, Permission_MaxHrs_Month, Permission_MaxInstances_Month, Permission_MaxHrs_Instance, Permission_MinHrs_Instance)
    VALUES ('T2 Policy', '04:00', 4, '03:00', '00:30');
INSERT INTO TA_Tbl_LeavePolicyDetails (LeavePolicy_Id, LeaveType_Id, MaxDays_applicable, MaxDays_avail, MinDays_avail, Spells)
    SELECT p.LeavePolicy_Id, t.LeaveType_Id, 4, 4, 0, 0 FROM TA_Tbl_LeavePolicy p, TA_Tbl_LeaveType t
    WHERE p.PolicyName = 'T2 Policy' AND t.LeaveType = 'T2 Casual';
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT e.Employee_Id, p.LeavePolicy_Id, DATE '2020-01-01' FROM TA_Tbl_Employee e, TA_Tbl_LeavePolicy p
    WHERE e.Employee_Code_Id LIKE 'T2E0%' AND p.PolicyName = 'T2 Policy';
INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id)
    SELECT 163, e.Employee_Id, t.LeaveType_Id, 4, y.YearSettings_Id FROM TA_Tbl_Employee e, TA_Tbl_LeaveType t, TA_Tbl_YearSettings y
    WHERE e.Employee_Code_Id LIKE 'T2E0%' AND t.LeaveType = 'T2 Casual' AND y.ToDate >= current_date; -- and the next year's (Data/68_yearclose.sql)
-- The permission tests' day shift (Data/64_permissions_onduty.sql) rostered for them from a week ago to the end of next January:
-- late in December MultipleLeaveTests' leave next to an existing leave takes working days of the next year.
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId)
    SELECT c, d::date, 6400 FROM (VALUES ('T2E01'), ('T2E02'), ('T2E03')) v(c),
        generate_series(current_date - 7, date_trunc('year', current_date) + interval '1 year 1 month - 1 day', interval '1 day') d;
-- Employees (group 3) may apply for their own leave (page 22).
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv) VALUES (3, 22, 1, 1, 1, 1) ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv) VALUES (3, 23, 1, 1, 1, 1) ON CONFLICT DO NOTHING;
-- The manual entry import page checks the rights of page 220.
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 220, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName = 'SuperAdmin' ON CONFLICT DO NOTHING;
