-- Test data of the analytics dashboards (D04): the absenteeism dashboard among the licensed pages
-- (what a licence activation writes), viewable by the test groups.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (7401, 'Menu_Master_AbsenteesimDashboard', '../Masters/Analysis_AbsenteeismDashboard.aspx', 0, 40)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 7401, 1, 0, 0, 0 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin', 'Employee')
    ON CONFLICT DO NOTHING;

-- Attendance dashboard (D01): group ZDashIndividual sees only its own data (individual users) and has the
-- dashboard (page 179) in its menu; DASH01 signs in with emp@1001's cipher. The processed day
-- 03/05/2019: DASH01 present and late (and a punch not processed yet), DASH02 absent, DASH03 on
-- leave (its application pending), E1001 present on time.
INSERT INTO TA_Tbl_Usergroup (groupId, groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES
    (741, 'ZDashIndividual', 0, 'True', 1);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv) VALUES (741, 179, 1, 0, 0, 0)
    ON CONFLICT DO NOTHING;
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    ('DASH01', 'Dana', 'Ash', 'dash01@localhost', 741, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    ('DASH02', 'Dirk', 'Ashby', 'dash02@localhost', 3, NULL),
    ('DASH03', 'Dora', 'Ashton', 'dash03@localhost', 3, NULL);
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, EarlyOut, LateIn, LeaveType) VALUES
    ('DASH01', '2019-03-05', 1, '09:15', '18:00', '08:45', '0', '0', '00:15', 'P'),
    ('DASH02', '2019-03-05', 1, '0', '0', '0', '0', '0', '0', 'A'),
    ('DASH03', '2019-03-05', 1, '0', '0', '0', '0', '0', '0', 'L'),
    ('E1001', '2019-03-05', 1, '09:00', '18:00', '09:00', '0', '0', '0', 'P');
INSERT INTO TA_Tbl_RawData (Employee_Code_Id, CardNo, PunchDate, PunchTime, PunchType, IsProcessed) VALUES
    ('DASH01', 'DASH01', '2019-03-05', '19:40', 'ShiftOut', 0);
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, Leave_FromDate, Leave_ToDate, Status)
    SELECT Employee_Id, DATE '2019-03-05', DATE '2019-03-05', 'Pending' FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'DASH03';
