-- Test data of the comp-off credits (T11): the comp-off page licensed (what a licence activation
-- writes) with the rights of the test groups; comp-off eligible employees MAN01-MAN03 of level 102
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
    SELECT e.Employee_Id, 102, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('MAN01', 'MAN02', 'MAN03');
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT e.Employee_Id, 1, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('MAN01', 'MAN02');
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, InTime, OutTime, WorkedHrs, WeekofftypeNormOt, NormOt, OffOt, HolOt) VALUES
    ('MAN01', current_date - 3, '09:00', '18:00', '09:00', 'Weekly Off', '00:00', '09:00', '00:00'),
    ('MAN01', current_date - 4, '09:00', '19:00', '10:00', 'Week Day', '02:00', '00:00', '00:00'),
    ('MAN02', current_date - 5, '10:00', '15:00', '05:00', 'Holiday', '00:00', '00:00', '05:00'),
    ('MAN03', current_date - 3, '09:00', '18:00', '09:00', 'Weekly Off', '00:00', '09:00', '00:00');
