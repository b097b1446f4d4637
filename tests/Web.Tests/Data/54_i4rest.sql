-- Test data of i4rest: the shifts of the temporary weekday tests (O05) in company 101 (Acme
-- Industries, whose department Production 103 the tests use): a day shift and one past midnight.
INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours, CreatedBy) VALUES
    (101, 'I4 Day', 'I4D', '08:00 AM', '05:00 PM', '09:00', 'test'),
    (101, 'I4 Night', 'I4N', '09:00 PM', '05:00 AM', '08:00', 'test');
