-- Analysis report (D04) test data: the page among the licensed pages with rights for the test groups;
-- company CH Company (8500) with departments CH Alpha (8501: CH01, CH02) and CH Beta (8502: CH03-CH05);
-- shift CHS from 09:00; CH01 signs in (emp@1001's cipher) in group ZCharts: special rights (all companies, which
-- the page's company lists need) and the dashboard in its menu (which shows the page's year part). Processed
-- days of the current year: 12/13 January for all five, and CH01's February and March.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (8501, 'Report_Analysis_Report', '../Reports/TA_UI_Report_AnalysisReport.aspx', 0, 41)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 8501, 1, 0, 0, 0 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin', 'Employee')
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (8500, 'CH Company', 0, 1), (8501, 'CH Alpha', 8500, 2), (8502, 'CH Beta', 8500, 2);
INSERT INTO TA_Tbl_Usergroup (groupId, groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES (851, 'ZCharts', 1, 'True', 0);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv) VALUES (851, 8501, 1, 0, 0, 0), (851, 179, 1, 0, 0, 0);
INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime) VALUES
    (8500, 'Charts Day', 'CHS', '09:00', '18:00');
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    ('CH01', 'Chad', 'One', 'ch01@localhost', 851, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    ('CH02', 'Chloe', 'Two', 'ch02@localhost', 3, NULL),
    ('CH03', 'Chen', 'Three', 'ch03@localhost', 3, NULL),
    ('CH04', 'Chris', 'Four', 'ch04@localhost', 3, NULL),
    ('CH05', 'Chiara', 'Five', 'ch05@localhost', 3, NULL);
UPDATE TA_Tbl_Employee SET Reporting_To = 1 WHERE Employee_Code_Id = 'CH01';
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, CASE WHEN e.Employee_Code_Id IN ('CH01', 'CH02') THEN 8501 ELSE 8502 END, DATE '2000-01-01'
    FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'CH0_';
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, LateIn, EarlyOut, LeaveType)
    SELECT v.code, date_trunc('year', current_date) + v.day::interval, (SELECT s.Shift_Id FROM TA_Tbl_Shift s WHERE s.Shift_ShortName = 'CHS'),
           v.i, v.o, v.late, v.early, v.lt
    FROM (VALUES
        ('CH01', '11 days', '08:50', '18:00', '0', '0', 'P'),
        ('CH02', '11 days', '10:30', '18:00', '01:30', '0', 'P'),
        ('CH03', '11 days', '0', '0', '0', '0', 'A'),
        ('CH04', '11 days', '09:40', '18:00', '00:40', '0', 'P'),
        ('CH05', '11 days', '0', '0', '0', '0', 'L'),
        ('CH01', '12 days', '0', '0', '0', '0', 'L'),
        ('CH02', '12 days', '09:00', '18:00', '0', '0', 'P'),
        ('CH03', '12 days', '09:00', '18:00', '0', '0', 'P'),
        ('CH04', '12 days', '09:00', '18:00', '0', '0', 'P'),
        ('CH05', '12 days', '09:00', '18:00', '0', '0', 'P'),
        ('CH01', '1 month 2 days', '0', '0', '0', '0', 'A'),
        ('CH01', '1 month 3 days', '09:20', '18:00', '00:20', '0', 'P'),
        ('CH01', '1 month 4 days', '09:00', '17:30', '0', '00:30', 'P'),
        ('CH01', '2 months 1 day', '0', '0', '0', '0', 'L'),
        ('CH01', '2 months 2 days', '0', '0', '0', '0', 'L'),
        ('CH01', '2 months 3 days', '0', '0', '0', '0', 'A')
    ) v(code, day, i, o, late, early, lt);
