-- Test data of the audit-trail configuration (Y05) and the Oracle export and synchronisation (Y09).

-- Two tables of the audit-trail test (Y05) on the page's list, so that the test audits tables of
-- its own: a price list (code, price) and a note table (text).
CREATE TABLE I4_Prices (Price_Id serial PRIMARY KEY, Code varchar(20), Price numeric(10,2));
CREATE TABLE I4_Notes (Note_Id serial PRIMARY KEY, Note text);
INSERT INTO TA_Tbl_AuditTrail_TableList (TableName, Description) VALUES ('I4_Prices', 'I4 price page'), ('I4_Notes', 'I4 note page');
INSERT INTO TA_Tbl_AuditTrail_ColumnList (id, ColumnName, Description)
    SELECT t.id, c.name, c.label FROM TA_Tbl_AuditTrail_TableList t JOIN (VALUES
        ('I4_Prices', 'Code', 'Item code'), ('I4_Prices', 'Price', 'Item price'), ('I4_Notes', 'Note', 'Note text')) c(tbl, name, label)
    ON c.tbl = t.TableName;

-- The Oracle export test (Y09): a closed October of Beta Trading (104) with the leave of OL003
-- (Logistics): two days in the month, one day overlapping its end and one application of another
-- month; a processed day of OL003 with two swipes for the attendance view.
INSERT INTO TA_Tbl_MonthClosure (MonthClosure_Id, CompanyId, MonthClosure_Month, MonthClosure_Year, MonthClosure_StartDate, MonthClosure_EndDate)
    VALUES (9401, 104, 'October', 2026, DATE '2026-10-01', DATE '2026-10-31');
INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription) VALUES ('I4 Casual', 'i4rest test leave');
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Leave_FromDate, Leave_ToDate, NumberOfDays)
    SELECT e.Employee_Id, t.LeaveType_Id, d.f, d.t, d.n
    FROM (VALUES (DATE '2026-10-06', DATE '2026-10-07', 2.0), (DATE '2026-10-31', DATE '2026-11-01', 1.0), (DATE '2026-09-10', DATE '2026-09-10', 1.0)) d(f, t, n)
    CROSS JOIN TA_Tbl_Employee e CROSS JOIN TA_Tbl_LeaveType t
    WHERE e.Employee_Code_Id = 'OL003' AND t.LeaveType = 'I4 Casual';
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id) VALUES ('OL003', DATE '2026-10-14', 1);
INSERT INTO TA_Tbl_RawData (Employee_Code_Id, PunchDate, PunchTime) VALUES
    ('OL003', DATE '2026-10-14', TIME '08:58'), ('OL003', DATE '2026-10-14', TIME '17:31');

-- The Oracle synchronisation (Y09): its report among the licensed pages (what a licence
-- activation would write) for SuperAdmin and Admin; OL003's processed October (closure 9401); and
-- the "Oracle" database the ODP.NET stand-in reaches, orcl_i4, with the ERP's attendance table
-- and its procedure that clears a month before it is sent again.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (311, 'OracleSynchornization', '../Reports/TA_UI_DetailedAttendanceSync.aspx', 1, 41);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, 311, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g WHERE g.groupName IN ('SuperAdmin', 'Admin');
INSERT INTO TA_Tbl_PayrollProcess (MonthClosure_Id, Employee_Id, PresentDays, AbsentDays, LeaveDays, WeekOffs, Holidays, LateIns, OTHours)
    SELECT 9401, e.Employee_Id, 20, 1, 3, 8, 0, 2, '03:15' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'OL003';
CREATE DATABASE orcl_i4;
\c orcl_i4
CREATE TABLE ATTENDANCEDETAILS (EMPLOYEEID varchar(50), EMPLOYEENAME varchar(200), SWIPECARDNO varchar(50), PRESENT varchar(20),
    ABSENT varchar(20), WEEKLYOFF varchar(20), HOLIDAY varchar(20), TOTALLATEDAYS varchar(20), TOTALEARLYEXITDAYS varchar(20),
    TOTALOTDAYS varchar(20), NORMOTHRS varchar(20), WEEKOFFOTHRS varchar(20), HOLIDAYOTHRS varchar(20), OTHERS varchar(20),
    TOTAL_HOURSWORKINMINS varchar(20), PERMISSIONHOURS varchar(20), PERMISSIONDAYS varchar(20), LOPCOUNT varchar(20),
    TOTALLATEHOURS varchar(20), TOTALEARLYEXITHOURS varchar(20), TOTALOTHOURS varchar(20), PAYDAYS varchar(20), TOTALDAYS varchar(20),
    MONTH varchar(20), LEAVE1 varchar(20), LEAVE2 varchar(20), LEAVE3 varchar(20), LEAVE4 varchar(20), LEAVE5 varchar(20),
    LEAVE6 varchar(20), LEAVE7 varchar(20), LEAVE8 varchar(20), LEAVE9 varchar(20), LEAVE10 varchar(20), YEAR varchar(10));
CREATE FUNCTION DeleteDuplicateAttendances(p_month varchar, p_year varchar) RETURNS void LANGUAGE sql AS $$
    DELETE FROM ATTENDANCEDETAILS WHERE MONTH = p_month AND YEAR = p_year;
$$;
\c timecheck
