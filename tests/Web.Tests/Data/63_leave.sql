-- Test data of leave applications (T01) and their sanction (T03): the leave pages among the
-- licensed pages (what a licence activation writes) with rights; a group of approvers whose
-- session flags read as the pages expect; LVMGR (reporting manager) and LVSAN (sanction
-- authority, both password emp@1001) over LV001 and LV002 of the department Leave Office (163) of
-- company 101, which asks leave sanction; leave type "LV Casual" of policy "LV Policy" with 5 days a year, at most 3
-- in one application. (Group policy data at the end.)
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (6322, 'Transactions_LeaveApplication', '../Transactions/TA_UI_Transactions_LeaveApplication.aspx', 2, 7),
    (24, 'Menu_Transactions_LeaveSanction', '../Transactions/TA_UI_Transactions_LeaveSanction.aspx', 2, 8),
    (220, 'Import_Data', '../Transactions/TA_UI_Transactions_LeaveImport.aspx', -1, 0),
    (108, 'Transaction_LeavePolicyAllocation_Header', '../Transactions/TA_UI_Transactions_GroupLeavePolicy.aspx', 2, 9)
ON CONFLICT (PageId) DO NOTHING;

INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES (163, 'Leave Office', 101, 2)
    ON CONFLICT (LevelId) DO NOTHING;

INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES ('LeaveApprover', 0, 'False', 0);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin', 'LeaveApprover') AND p.PageId IN (22, 24, 108, 6322, 248)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password, DateOfJoining)
    SELECT c, f, l, lower(c) || '@localhost', CASE WHEN c LIKE 'LV0%' THEN 3 ELSE (SELECT groupId FROM TA_Tbl_Usergroup WHERE groupName = 'LeaveApprover') END,
           'UKnXW1ei6YA/mjpGDUEmkg==', DATE '2020-01-01'
    FROM (VALUES ('LVMGR', 'Lina', 'Manager'), ('LVSAN', 'Sam', 'Sanction'), ('LV001', 'Leo', 'Vance'), ('LV002', 'Lia', 'Verma'),
            ('LV003', 'Luc', 'Vidal'), ('LV004', 'Lea', 'Voss')) v(c, f, l);
UPDATE TA_Tbl_Employee SET Reporting_To = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'LVMGR'),
    Leave_Sanc_Authority = (SELECT Employee_Id FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'LVSAN')
    WHERE Employee_Code_Id IN ('LV001', 'LV002');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 163, DATE '2020-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('LVMGR', 'LVSAN', 'LV001', 'LV002', 'LV003', 'LV004');

INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, LeaveSanction) VALUES (101, 1)
    ON CONFLICT (CompanyId) DO UPDATE SET LeaveSanction = 1;

INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription) VALUES ('LV Casual', 'Casual leave of the leave tests');
INSERT INTO TA_Tbl_LeavePolicy (PolicyName) VALUES ('LV Policy');
INSERT INTO TA_Tbl_LeavePolicyDetails (LeavePolicy_Id, LeaveType_Id, MaxDays_applicable, MaxDays_avail, MinDays_avail, Spells)
    SELECT p.LeavePolicy_Id, t.LeaveType_Id, 5, 3, 0, 0 FROM TA_Tbl_LeavePolicy p, TA_Tbl_LeaveType t
    WHERE p.PolicyName = 'LV Policy' AND t.LeaveType = 'LV Casual';
-- "LV Unpaid" of the same policy is loss of pay, at most 2 days a year.
INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription) VALUES ('LV Unpaid', 'Unpaid leave of the leave tests');
INSERT INTO TA_Tbl_LeavePolicyDetails (LeavePolicy_Id, LeaveType_Id, LossOfPay, Max_LOP_Days)
    SELECT p.LeavePolicy_Id, t.LeaveType_Id, true, 2 FROM TA_Tbl_LeavePolicy p, TA_Tbl_LeaveType t
    WHERE p.PolicyName = 'LV Policy' AND t.LeaveType = 'LV Unpaid';
INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate)
    SELECT e.Employee_Id, p.LeavePolicy_Id, DATE '2020-01-01' FROM TA_Tbl_Employee e, TA_Tbl_LeavePolicy p
    WHERE e.Employee_Code_Id IN ('LV001', 'LV002') AND p.PolicyName = 'LV Policy';
INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id)
    SELECT 163, e.Employee_Id, t.LeaveType_Id, 5, y.YearSettings_Id FROM TA_Tbl_Employee e, TA_Tbl_LeaveType t, TA_Tbl_YearSettings y
    WHERE e.Employee_Code_Id IN ('LV001', 'LV002') AND t.LeaveType = 'LV Casual' AND y.IsActive = 1;

-- Group leave policy (T26): "LV Group Policy" of company 101 gives 8 days of "LV Casual"; LV003 and
-- LV004 hold no policy yet.
INSERT INTO TA_Tbl_LeavePolicy (PolicyName, CompanyID) VALUES ('LV Group Policy', 101);
INSERT INTO TA_Tbl_LeavePolicyDetails (LeavePolicy_Id, LeaveType_Id, MaxDays_applicable, MaxDays_avail)
    SELECT p.LeavePolicy_Id, t.LeaveType_Id, 8, 8 FROM TA_Tbl_LeavePolicy p, TA_Tbl_LeaveType t
    WHERE p.PolicyName = 'LV Group Policy' AND t.LeaveType = 'LV Casual';
