-- Test data of the analytics dashboards (D04): the absenteeism dashboard among the licensed pages
-- (what a licence activation writes), viewable by the test groups.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (7401, 'Analysis_AbsenteeismDashboard', '../Masters/Analysis_AbsenteeismDashboard.aspx', 0, 40)
ON CONFLICT (PageId) DO NOTHING;
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 7401, 1, 0, 0, 0 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin', 'Employee')
    ON CONFLICT DO NOTHING;
