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
