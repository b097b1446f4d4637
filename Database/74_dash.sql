-- Attendance dashboard (D01): the tiles and approval counts of a day, the recent punches, and the
-- absentee rows its Excel export reads.

-- One row: the counts of the day FromDate (MM/dd/yyyy) from the processed attendance (LeaveType P
-- present, A absent, L leave, OD on duty), for a shift (0 all) and an employee code ('' all, the
-- individual user's own code otherwise); the day's punches not processed yet; the leave, on-duty and
-- permission applications covering the day by status.
CREATE OR REPLACE FUNCTION TA_SP_GetDashboardDetails(FromDate text, ShiftId int, EmployeeCodeId text)
RETURNS TABLE("Present" int, "Absent" int, "Leave" int, "OnDuty" int, "AttendanceSummary" int, "Punctuality" int,
              "LateEntry" int, "EarlyExit" int, "ShiftNotAllocated" int, "OverTime" int, "Discrepancy" int,
              "NonProcessed" int, "LeavePending" int, "LeaveForwarded" int, "LeaveApproved" int,
              "OnDutyPending" int, "OnDutyForwarded" int, "OnDutyApproved" int,
              "PermissionPending" int, "PermissionForwarded" int, "PermissionApproved" int)
LANGUAGE plpgsql AS $$
DECLARE
    v_day date := $1::date;
    v_emp text := coalesce($3, '');
BEGIN
    RETURN QUERY
    WITH p AS (SELECT d.* FROM TA_Tbl_ProcessedData d
               WHERE d.Date::date = v_day AND ($2 = 0 OR d.Shift_Id = $2) AND (v_emp = '' OR d.Employee_Code_Id = v_emp)),
         e AS (SELECT x.Employee_Id, x.Employee_Code_Id FROM TA_Tbl_Employee x WHERE v_emp = '' OR x.Employee_Code_Id = v_emp),
         la AS (SELECT a.Status FROM TA_Tbl_LeaveApplication a JOIN e ON e.Employee_Id = a.Employee_Id
                WHERE a.IsDeleted = 0 AND v_day BETWEEN a.Leave_FromDate AND a.Leave_ToDate),
         od AS (SELECT o.Status FROM TA_Tbl_OnDuty o JOIN e ON e.Employee_Code_Id = o.EmployeeId
                WHERE o.IsDeleted = 0 AND v_day BETWEEN o.FromDate AND o.ToDate),
         pm AS (SELECT m.Status FROM TA_Tbl_Permission m JOIN e ON e.Employee_Id = m.Employee_Id
                WHERE m.IsDeleted = 0 AND m.Permission_Date::date = v_day)
    SELECT (SELECT count(*) FROM p WHERE p.LeaveType = 'P')::int,
           (SELECT count(*) FROM p WHERE p.LeaveType = 'A')::int,
           (SELECT count(*) FROM p WHERE p.LeaveType = 'L')::int,
           (SELECT count(*) FROM p WHERE p.LeaveType = 'OD')::int,
           (SELECT count(*) FROM p)::int,
           (SELECT count(*) FROM p WHERE p.LeaveType = 'P' AND coalesce(p.LateIn, '0') IN ('0', '00:00')
                                        AND coalesce(p.EarlyOut, '0') IN ('0', '00:00'))::int,
           (SELECT count(*) FROM p WHERE coalesce(p.LateIn, '0') NOT IN ('0', '00:00'))::int,
           (SELECT count(*) FROM p WHERE coalesce(p.EarlyOut, '0') NOT IN ('0', '00:00'))::int,
           (SELECT count(*) FROM p WHERE coalesce(p.Shift_Id, 0) = 0)::int,
           (SELECT count(*) FROM p WHERE coalesce(p.HrsOT, '0') NOT IN ('0', '00:00'))::int,
           (SELECT count(*) FROM p WHERE p.LeaveType IN ('P', 'WO', 'H') AND (p.InTime = '0') <> (p.OutTime = '0'))::int,
           (SELECT count(*) FROM TA_Tbl_RawData r WHERE r.PunchDate = v_day AND r.IsProcessed = 0 AND NOT r.IsVoid
                                                    AND (v_emp = '' OR r.Employee_Code_Id = v_emp))::int,
           (SELECT count(*) FROM la WHERE la.Status = 'Pending')::int,
           (SELECT count(*) FROM la WHERE la.Status = 'Forwarded')::int,
           (SELECT count(*) FROM la WHERE la.Status = 'Approved')::int,
           (SELECT count(*) FROM od WHERE od.Status = 'Pending')::int,
           (SELECT count(*) FROM od WHERE od.Status = 'Forwarded')::int,
           (SELECT count(*) FROM od WHERE od.Status = 'Approved')::int,
           (SELECT count(*) FROM pm WHERE pm.Status = 'Pending')::int,
           (SELECT count(*) FROM pm WHERE pm.Status = 'Forwarded')::int,
           (SELECT count(*) FROM pm WHERE pm.Status = 'Approved')::int;
END $$;

-- The day's punches (FromDate MM/dd/yyyy), latest first: all employees (tag A) or one (tag I, EmployeeID).
CREATE OR REPLACE FUNCTION Proc_TA_EmployeeRecentPunchesInDashboard(FromDate text, tag text, EmployeeID int DEFAULT NULL)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "PunchDate" text, "PunchTime" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT r.Employee_Code_Id::text, trim(concat_ws(' ', e.Employee_FirstName, e.Employee_LastName)),
           to_char(r.PunchDate, 'MM/DD/YYYY'), to_char(r.PunchTime, 'HH24:MI')
    FROM TA_Tbl_RawData r LEFT JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = r.Employee_Code_Id
    WHERE r.PunchDate = $1::date AND NOT r.IsVoid AND ($2 = 'A' OR e.Employee_Id = $3)
    ORDER BY r.PunchTime DESC, r.Clk_ID DESC
    LIMIT 10;
END $$;

