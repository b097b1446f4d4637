-- Test data of the second-layout bulk leave approval and sanction modify (T03): company Tangler Co
-- (8600) whose leave goes through approval; in its department 8601 TG8601 and TG8602 (Una and Vic,
-- applicants) report to TG8603 (Wes, approver, also their sanction authority); all with password
-- emp@1001. TG8605 (Yan) reports to TG8604 (Xia) and is sanctioned by TG8603. The applicants hold
-- "LV Casual" days (63_leave data); the test sets the quota.
INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES ('TanglerApprover', 0, 'False', 0);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 260, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName = 'TanglerApprover' ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (8600, 'Tangler Co', 0, 1), (8601, 'Tangler Desk', 8600, 2);
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, LeaveSanction, PermissionSanction, ODEntry, Approval) VALUES (8600, 1, 1, 1, 1);

INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining)
    SELECT id, c, f, l, lower(c) || '@localhost', CASE WHEN c IN ('TG8603', 'TG8604') THEN (SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = 'TanglerApprover') ELSE 3 END,
           'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01'
    FROM (VALUES (8601, 'TG8601', 'Una', 'Tangler'), (8602, 'TG8602', 'Vic', 'Tangler'), (8603, 'TG8603', 'Wes', 'Approver'),
                 (8604, 'TG8604', 'Xia', 'Reporter'), (8605, 'TG8605', 'Yan', 'Tangler')) v(id, c, f, l);
UPDATE TA_Tbl_Employee SET Reporting_To = 8603, Leave_Sanc_Authority = 8603 WHERE Employee_Id IN (8601, 8602);
UPDATE TA_Tbl_Employee SET Reporting_To = 8604, Leave_Sanc_Authority = 8603 WHERE Employee_Id = 8605;
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT id, 8601, DATE '2024-01-01' FROM unnest(ARRAY[8601, 8602, 8603, 8604, 8605]) id;
INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id)
    SELECT id, Language_Id FROM TA_Tbl_Language, unnest(ARRAY[8601, 8602, 8603, 8604, 8605]) id WHERE Resource_File_Name = 'resource_en';

INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT id, p.LeavePolicy_Id, DATE '2024-01-01' FROM TA_Tbl_LeavePolicy p, unnest(ARRAY[8601, 8602, 8605]) id WHERE p.PolicyName = 'LV Policy';
INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id)
    SELECT 8601, id, t.LeaveType_Id, 5, y.YearSettings_Id FROM TA_Tbl_LeaveType t, TA_Tbl_YearSettings y, unnest(ARRAY[8601, 8602, 8605]) id
    WHERE t.LeaveType = 'LV Casual' AND y.IsActive = 1;

SELECT setval(pg_get_serial_sequence('ta_tbl_employee', 'employee_id'), (SELECT max(Employee_Id) FROM TA_Tbl_Employee));
SELECT setval(pg_get_serial_sequence('ta_tbl_org_levels', 'levelid'), (SELECT max(LevelId) FROM TA_Tbl_Org_Levels));
