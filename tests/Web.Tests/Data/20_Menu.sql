-- Site frame test data: the licensed pages of the frame with their menu structure (what a licence
-- activation would write), the rights of the test groups of 10_Login.sql on them, an active year
-- and a current news item.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy, ParentIdForSubMenu) VALUES
    (179, 'Menu_Master_Dashboard', '../DashBoard.aspx', 0, 1, NULL),
    (1, 'Employee_Management', '../Masters/MasterLandingPage.aspx', 0, 2, NULL),
    (21, 'Privilege_Management', '../Masters/TA_UI_Master_groupView.aspx', 1, 1, NULL),
    (2, 'Transaction_Approvals', '../Transactions/TransactionLandingPage.aspx', 0, 3, NULL),
    (3, 'Reports', '../Reports/ReportsLandingPage.aspx', 0, 4, NULL),
    (35, 'Menu_Leave_Reports', '', 3, 1, NULL),
    (112, 'Menu_Leave_Transaction', '../Reports/TA_UI_Report_LeaveApplication.aspx', 35, 1, 35),
    (4, 'Organization_Settings', '../Organization Settings/OrganizationLandingPage.aspx', 0, 5, NULL),
    (5, 'Menu_Configuration', '../System Settings/SystemLandingPage.aspx', 0, 6, NULL);

-- SuperAdmin and Admin may do everything; Employee may view the dashboard, transactions and reports.
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName IN ('SuperAdmin', 'Admin');
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv)
    SELECT g.groupId, p.PageId, 1 FROM TA_Tbl_Usergroup g CROSS JOIN TA_Tbl_Page p
    WHERE g.groupName = 'Employee' AND p.PageId IN (179, 2, 3, 35, 112);

INSERT INTO TA_Tbl_YearSettings (StartMonth, StartYear, EndMonth, EndYear, FromDate, ToDate, IsActive)
    SELECT 'January', extract(year FROM current_date)::int, 'December', extract(year FROM current_date)::int,
           date_trunc('year', current_date)::date, (date_trunc('year', current_date) + interval '1 year - 1 day')::date, 1;

INSERT INTO TA_Tbl_NewsEvent (NewsEventFromDate, NewsEventToDate, NewsEventTitle, NewsEventDescription, LeftNewsEvent)
    VALUES (current_date - 1, current_date + 30, 'Canteen open', 'The canteen opens at eight.', 1);
