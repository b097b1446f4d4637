-- Test data of i4rest: the shifts of the temporary weekday tests (O05) in company 101 (Acme
-- Industries, whose department Production 103 the tests use): a day shift and one past midnight.
INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours, CreatedBy) VALUES
    (101, 'I4 Day', 'I4D', '08:00 AM', '05:00 PM', '09:00', 'test'),
    (101, 'I4 Night', 'I4N', '09:00 PM', '05:00 AM', '08:00', 'test');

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
INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, LeaveApplication_From, LeaveApplication_To, LeaveApplication_NumberOfDaysApplied)
    SELECT e.Employee_Id, t.LeaveType_Id, d.f, d.t, d.n
    FROM (VALUES (DATE '2026-10-06', DATE '2026-10-07', 2.0), (DATE '2026-10-31', DATE '2026-11-01', 1.0), (DATE '2026-09-10', DATE '2026-09-10', 1.0)) d(f, t, n)
    CROSS JOIN TA_Tbl_Employee e CROSS JOIN TA_Tbl_LeaveType t
    WHERE e.Employee_Code_Id = 'OL003' AND t.LeaveType = 'I4 Casual';
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id) VALUES ('OL003', DATE '2026-10-14', 1);
INSERT INTO TA_Tbl_RawData (Employee_Code_Id, PunchDate, PunchTime) VALUES
    ('OL003', DATE '2026-10-14', TIME '08:58'), ('OL003', DATE '2026-10-14', TIME '17:31');
