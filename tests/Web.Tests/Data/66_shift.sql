-- Shift allocation rest (T13-T17): the shift import and export pages (201, 202)
-- among the licensed pages (what a licence activation writes) with rights for SuperAdmin and
-- Admin; employees SH001-SH003 in the department Shift Desk of Acme Industries (101). The tests use the shifts of Acme Industries
-- (101) that 60_shift_allocation.sql adds: AD (day), AX (early) and AN (night, ending after AX begins).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (201, 'Transaction_Shift_Import', '../Transactions/TA_UI_Transaction_ShiftImport.aspx', -1, 0),
    (202, 'Transaction_Shift_Export', '../Transactions/TA_UI_Transaction_ShiftExport.aspx', -1, 0)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin') AND p.PageId IN (201, 202)
    ON CONFLICT DO NOTHING;

-- The employees work in a department of their own, so that the other tests' department lists
-- stay as they are.
INSERT INTO TA_Tbl_Org_Levels (LevelName, ParentLevelId, OrgLevelId) VALUES ('Shift Desk', 101, 2);
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId) VALUES
    ('SH001', 'Sam', 'Shifter', 'sh001@localhost'),
    ('SH002', 'Sue', 'Rota', 'sh002@localhost'),
    ('SH003', 'Sid', 'Swap', 'sh003@localhost');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, l.LevelId, DATE '2024-01-01' FROM TA_Tbl_Employee e, TA_Tbl_Org_Levels l
    WHERE e.Employee_Code_Id IN ('SH001', 'SH002', 'SH003') AND l.LevelName = 'Shift Desk';

-- Shift re-allocation (T14): its page (116, the id the page checks) licensed, with rights.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (116, 'Caption_ShiftReAllocation', '../Transactions/TA_UI_Transactions_ShiftReAllocation.aspx', -1, 0)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 116, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;

-- Shift requisitions (T15, T16) of Acme Industries (101) need approval.
INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, ShiftRequisition) VALUES (101, 1)
    ON CONFLICT (CompanyId) DO UPDATE SET ShiftRequisition = 1;

-- The requisition test's user SHPLAN / t014@123 (password Base64 of MD5, as Index hashes it) of
-- Shift Desk, in a group with special rights whose level rights cover Shift Desk.
INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES ('ShiftPlanner', 1, 'False', 0);
INSERT INTO TA_Tbl_LevelRights (GroupId, LevelId, emp_id)
    SELECT g.groupId, l.LevelId, 'test' FROM TA_Tbl_Usergroup g, TA_Tbl_Org_Levels l WHERE g.groupName = 'ShiftPlanner' AND l.LevelName = 'Shift Desk';
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT groupId, 28, 1, 1, 1, 1 FROM TA_Tbl_Usergroup WHERE groupName = 'ShiftPlanner';
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    SELECT 'SHPLAN', 'Pat', 'Planner', 'shplan@localhost', groupId, 'JMY3dPF3zX6Cph2rejzi8w==' FROM TA_Tbl_Usergroup WHERE groupName = 'ShiftPlanner';
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, l.LevelId, DATE '2024-01-01' FROM TA_Tbl_Employee e, TA_Tbl_Org_Levels l
    WHERE e.Employee_Code_Id = 'SHPLAN' AND l.LevelName = 'Shift Desk';

-- Nearest-shift allocation (T14): the rights on its page (255, the id the page checks).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (255, 'NearestShiftAllocatinHeader', '../Transactions/TA_UI_Transaction_NearestShiftAllocation.aspx', -1, 0)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 255, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;

-- Auto-shift import (T13): the rights on its page (267, the id the page checks).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (267, 'AutoShiftConfigurationImport', '../Transactions/TA_UI_Transaction_AutoShiftImport.aspx', -1, 0)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 267, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;
