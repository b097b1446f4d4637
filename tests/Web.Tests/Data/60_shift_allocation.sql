-- Shift allocation test data: the shift-transaction page (28) among the licensed pages under
-- Transactions (what a licence activation would write) with rights for SuperAdmin and Admin, and
-- three shifts of Acme Industries (101): a day shift, an early shift, and a night shift that ends
-- after midnight, after the early shift has begun (the overlap check).
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (28, 'Menu_Transactions_ShiftAllocation', '../Transactions/TA_UI_Transaction_ShiftAllocation.aspx', 2, 5);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 28, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin');

INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours, CreatedBy) VALUES
    (101, 'Alloc Day', 'AD', '09:00 AM', '06:00 PM', '09:00', 'test'),
    (101, 'Alloc Early', 'AX', '05:00 AM', '01:00 PM', '08:00', 'test'),
    (101, 'Alloc Night', 'AN', '10:00 PM', '06:00 AM', '08:00', 'test');

-- The picker test's user T014A / t014@123 (password Base64 of MD5, as Index hashes it) in a group
-- with special rights whose level rights cover Finance (102), with rights on the shift pages; and
-- a second Finance employee, T014B, beside OL001.
INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES ('T014Allocator', 1, 'False', 0);
INSERT INTO TA_Tbl_LevelRights (GroupId, LevelId, emp_id) SELECT groupId, 102, 'test' FROM TA_Tbl_Usergroup WHERE groupName = 'T014Allocator';
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT groupId, 28, 1, 1, 1, 1 FROM TA_Tbl_Usergroup WHERE groupName = 'T014Allocator';
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    SELECT 'T014A', 'Tara', 'Planner', 't014a@localhost', groupId, 'JMY3dPF3zX6Cph2rejzi8w==' FROM TA_Tbl_Usergroup WHERE groupName = 'T014Allocator';
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId) VALUES ('T014B', 'Tom', 'Ledger', 't014b@localhost');
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 102, DATE '2024-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id IN ('T014A', 'T014B');
