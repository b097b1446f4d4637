-- Test data of the approvals inbox (T10) and the approval variants: the inbox and the second-layout
-- filter pages among the licensed pages with rights; company Tinbox Co (7500) whose leave,
-- permissions and on-duty requests go through approval; in its department 7501 X7501 and X7502
-- (Tia and Tom, applicants) report to X7503 (Ada, approver, also their sanction authority); all
-- with password emp@1001. X7501 and X7502 hold 5 days a year of "LV Casual" (63_leave data).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (7548, 'Transaction_Approvals', '../Transactions/TA_UI_Transaction_Sanctions.aspx', 2, 11),
    (260, 'Menu_Transactions_LeaveSanction', '../Transactions/TA_UI_Transactions_LeaveSanction_Angler.aspx', 2, 30),
    (261, 'Transaction_Permission_Sanction', '../Transactions/TA_UI_Transactions_PermissionSanction_Angler.aspx', 2, 31)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES ('TinboxApprover', 0, 'False', 0);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin', 'TinboxApprover') AND p.PageId IN (24, 174, 248, 7548, 260, 261)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (7500, 'Tinbox Co', 0, 1), (7501, 'Tinbox Desk', 7500, 2);
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, LeaveSanction, PermissionSanction, ODEntry, Approval) VALUES (7500, 1, 1, 1, 1);

INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining)
    SELECT id, c, f, l, lower(c) || '@localhost', CASE WHEN c = 'X7503' THEN (SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = 'TinboxApprover') ELSE 3 END,
           'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2024-01-01'
    FROM (VALUES (7501, 'X7501', 'Tia', 'Inbox'), (7502, 'X7502', 'Tom', 'Inbox'), (7503, 'X7503', 'Ada', 'Approver')) v(id, c, f, l);
UPDATE TA_Tbl_Employee SET Reporting_To = 7503, Leave_Sanc_Authority = 7503 WHERE Employee_Id IN (7501, 7502);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT id, 7501, DATE '2024-01-01' FROM unnest(ARRAY[7501, 7502, 7503]) id;
INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id)
    SELECT id, Language_Id FROM TA_Tbl_Language, unnest(ARRAY[7501, 7502, 7503]) id WHERE Resource_File_Name = 'resource_en';

INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT id, p.LeavePolicy_Id, DATE '2024-01-01' FROM TA_Tbl_LeavePolicy p, unnest(ARRAY[7501, 7502]) id WHERE p.PolicyName = 'LV Policy';
INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id)
    SELECT 7501, id, t.LeaveType_Id, 5, y.YearSettings_Id FROM TA_Tbl_LeaveType t, TA_Tbl_YearSettings y, unnest(ARRAY[7501, 7502]) id
    WHERE t.LeaveType = 'LV Casual' AND y.IsActive = 1;

-- The serials go on after the ids given above.
SELECT setval(pg_get_serial_sequence('ta_tbl_employee', 'employee_id'), (SELECT max(Employee_Id) FROM TA_Tbl_Employee));
SELECT setval(pg_get_serial_sequence('ta_tbl_org_levels', 'levelid'), (SELECT max(LevelId) FROM TA_Tbl_Org_Levels));
