-- Test data of geofence allocation (M33), geo attendance and the self manual entry (T29) and
-- timesheets (T28): the pages among the licensed pages and the rights on them; the company Geo Works
-- (4901) with its unit 4902, whose punches and manual entries go through approval; the group GeoSelf
-- of individual users; GEO01..GEO03 of the unit, reporting to GEOM1 with admin as sanction
-- authority, GEO01 with a shift today; two geofences over four landmarks; an entrance with an in and
-- an out terminal and their punch types; a project with two tasks; the work-from-home leave type.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (325, 'GEOFencing', '../Masters/TA_Master_UI_GeoFencingAllocation.aspx', 1, 10),
    (326, 'Geo_Attendance', '../Masters/TA_UI_Master_GeoAttendance.aspx', 1, 11),
    (285, 'TimeSheet', '../Masters/TA_UI_TimeSheetEntry.aspx', 2, 12),
    (4926, 'UserGroups_ManualTimeEntry', '../Transactions/TA_UI_Transactions_ManualTimeEntry.aspx', 2, 4)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES ('GeoSelf', 0, 'True', 1);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g
    CROSS JOIN (VALUES (325), (326), (285), (26), (4926)) p(PageId)
    WHERE g.groupName IN ('SuperAdmin', 'GeoSelf')
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (4901, 'Geo Works', 0, 1), (4902, 'Geo Field', 4901, 2);
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, webClockInOut) VALUES (4901, true);
UPDATE TA_Tbl_ApprovalSettings SET ManualEntry = 1 WHERE CompanyId = 4901;

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    SELECT c, f, l, lower(c) || '@localhost', (SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = 'GeoSelf'), 'UKnXW1ei6YA/mjpGDUEmkg=='
    FROM (VALUES ('GEOM1', 'Mona', 'Geo'), ('GEO01', 'Gina', 'Field'), ('GEO02', 'Gus', 'Field'), ('GEO03', 'Greta', 'Field')) v(c, f, l);
UPDATE TA_Tbl_Employee SET Reporting_To = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'GEOM1'),
    Leave_Sanc_Authority = 1, DateOfJoining = DATE '2020-01-01' WHERE Employee_Code_Id IN ('GEO01', 'GEO02', 'GEO03');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 4902, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id LIKE 'GEO%';
INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId) VALUES ('GEO01', current_date, 1);

-- A square around (12.90, 77.60) and a square around (13.10, 80.20).
INSERT INTO TA_Tbl_Landmark (LandmarkId, Options, LocationName, Radius, Latitude, Longitude) VALUES
    (4901, 'Map', 'GEO NW', 0, '12.91', '77.59'), (4902, 'Map', 'GEO NE', 0, '12.91', '77.61'),
    (4903, 'Map', 'GEO SE', 0, '12.89', '77.61'), (4904, 'Map', 'GEO SW', 0, '12.89', '77.59'),
    (4905, 'Map', 'GEO Port N', 0, '13.11', '80.19'), (4906, 'Map', 'GEO Port E', 0, '13.11', '80.21'),
    (4907, 'Map', 'GEO Port S', 0, '13.09', '80.21');
INSERT INTO TA_Tbl_GeoFencing (FencingId, Fencing_Name, CompanyId, LandmarkIds) VALUES
    (4901, 'GEO Office', 0, '4901,4902,4903,4904'), (4902, 'GEO Port', 0, '4905,4906,4907');

INSERT INTO TA_Tbl_Entrance (Entrance_Name, LevelId, NoOfInTerminals, NoOfOutTerminals) VALUES ('GEO Gate', 4902, 1, 1);
INSERT INTO TA_Tbl_Terminal (Terminal_Id, Terminal_ReaderID, Terminal_Name) VALUES (4901, 'GEOR1', 'GEO In Reader'), (4902, 'GEOR2', 'GEO Out Reader');
INSERT INTO TA_Tbl_EntranceTerminal (Entrance_Id, Terminal_Id, InOut)
    SELECT n.Entrance_Id, t.id, t.io FROM TA_Tbl_Entrance n, (VALUES (4901, 'In'), (4902, 'Out')) t(id, io) WHERE n.Entrance_Name = 'GEO Gate';
INSERT INTO TA_Tbl_PunchType (Terminal_Id, PunchType, Value) VALUES
    (4901, 'Shift In', 'G1'), (4901, 'Break In', 'G2'), (4902, 'Shift Out', 'G3'), (4902, 'Break Out', 'G4');

INSERT INTO TA_Tbl_Project (Project_Id, Project_Code, Project_Name) VALUES (4901, 'GEOP', 'GEO Survey');
INSERT INTO TA_Tbl_ProjectTask (Project_Id, TaskID, TaskName, Hours) VALUES (4901, 1, 'GEO Mapping', '04:00'), (4901, 2, 'GEO Report', '02:00');
INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription, isWFH) VALUES ('WFH', 'Work from home', 1);
