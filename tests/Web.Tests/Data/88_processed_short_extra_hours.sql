-- Hours short and extra for the reports: R501/R502's processed days of March 2025 (83_punctuality_wages_reports.sql) with the hours short of and
-- over the shift's hours and the normal OT, as TA_Fn_ProcessDay writes them, which the less hours worked,
-- deviated work hours and OT with amount reports read.
UPDATE TA_Tbl_ProcessedData p
SET NormOT = p.HrsOT,
    HrsLess = TA_Fn_HhMm(greatest(TA_Fn_Minutes(s.Shift_TotalWorkingHours) - TA_Fn_Minutes(p.HrsWork), 0)),
    HrsExtra = TA_Fn_HhMm(greatest(TA_Fn_Minutes(p.HrsWork) - TA_Fn_Minutes(s.Shift_TotalWorkingHours), 0))
FROM TA_Tbl_Shift s
WHERE s.Shift_Id = p.Shift_Id AND p.Employee_Code_Id LIKE 'R50_' AND p.LeaveType = 'P';
