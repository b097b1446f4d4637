-- Shifts and holidays test data: the shift master (19) and holiday (16) pages among the licensed
-- pages under Employee Management (what a licence activation would write), full rights on them for
-- SuperAdmin and Admin, view only for Employee, and the holiday limits of the active year.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (19, 'Masters_Shift_ShiftTiming', '../Masters/TA_UI_Master_ShiftDetails.aspx', 1, 5),
    (16, 'Menu_Masters_Holidays', '../Masters/TA_UI_Master_Holiday.aspx', 1, 6);

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN (VALUES (19), (16)) p(PageId)
    WHERE g.groupName IN ('SuperAdmin', 'Admin');
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv)
    SELECT g.groupId, p.PageId, 1 FROM TA_Tbl_Usergroup g CROSS JOIN (VALUES (19), (16)) p(PageId)
    WHERE g.groupName = 'Employee';

INSERT INTO TA_Tbl_HolidaySettings (Global_Maxdays, Yearly_Maxdays, YearSettings_Id)
    SELECT 10, 5, y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1;
