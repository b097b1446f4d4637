-- BORROWED (helper i3geo: the self manual entry and the timesheet): procedures and columns that
-- other modules own or define too (entrances and punch types for a manual entry, the leave module's
-- checks, approvers' mail ids). Each is made only when no module file has made it; the lead
-- reconciles and drops this file at merge.

DO $do$
BEGIN
    -- The live entrances for a manual entry.
    IF to_regproc('ta_sp_selectentrancedetailsformanualtimeentry') IS NULL THEN
        EXECUTE $f$
        CREATE FUNCTION TA_SP_SelectEntranceDetailsForManualTimeEntry()
        RETURNS TABLE("Entrance_Id" int, "Entrance_Name" text) LANGUAGE sql AS $$
            SELECT n.Entrance_Id, n.Entrance_Name::text FROM TA_Tbl_Entrance n WHERE NOT n.IsDeleted ORDER BY n.Entrance_Id;
        $$ $f$;
    END IF;

    -- The live punch types of a terminal that punch in (Type 'I': Shift In, Break In, ... "In") or
    -- out ('O'), by their names.
    IF to_regproc('ta_sp_select_punchtypedetailsbyterminalid') IS NULL THEN
        EXECUTE $f$
        CREATE FUNCTION TA_SP_Select_PunchTypeDetailsByTerminalId(TerminalId int, Type text)
        RETURNS TABLE("PunchType_Id" int, "PunchType" text, "PunchType_Value" text) LANGUAGE sql AS $$
            SELECT p.PunchType_Id, p.PunchType::text, p.Value::text FROM TA_Tbl_PunchType p
            WHERE p.Terminal_Id = $1 AND NOT p.IsDeleted
              AND CASE upper($2) WHEN 'I' THEN lower(p.PunchType) ~ 'in$' WHEN 'O' THEN lower(p.PunchType) ~ 'out$' ELSE false END
            ORDER BY p.PunchType_Id;
        $$ $f$;
    END IF;

    -- Approved applications of the leave type covering the dates (MM/dd/yyyy): the timesheet's
    -- work-from-home day.
    IF to_regproc('ta_sp_checkleaveapplication') IS NULL THEN
        EXECUTE $f$
        CREATE FUNCTION TA_SP_CheckLeaveApplication(EmployeeId int, FromDate text, ToDate text, LeaveTypeId int)
        RETURNS int LANGUAGE sql AS $$
            SELECT count(*)::int FROM TA_Tbl_LeaveApplication a
            WHERE a.Employee_Id = $1 AND a.LeaveType_Id = $4 AND a.IsDeleted = 0 AND a.Status = 'Approved'
              AND a.Leave_FromDate <= $2::date AND a.Leave_ToDate >= $3::date;
        $$ $f$;
    END IF;

    -- Standing applications that take half of a day of the dates: one starting in the session given
    -- as to ("Second Half") or ending in the session given as from ("First Half").
    IF to_regproc('ta_sp_checkhalfdayleave') IS NULL THEN
        EXECUTE $f$
        CREATE FUNCTION TA_SP_CheckHalfDayLeave(EmployeeId int, FromDate text, ToDate text, SessionFrom text, SessionTo text)
        RETURNS int LANGUAGE sql AS $$
            SELECT count(*)::int FROM TA_Tbl_LeaveApplication a
            WHERE a.Employee_Id = $1 AND a.IsDeleted = 0 AND a.Status <> 'Rejected'
              AND ((a.Leave_FromDate BETWEEN $2::date AND $3::date AND a.Leave_SessionFrom = $5)
                OR (a.Leave_ToDate BETWEEN $2::date AND $3::date AND a.Leave_SessionTo = $4));
        $$ $f$;
    END IF;

    IF to_regproc('ta_sp_selectmailidofreportingto') IS NULL THEN
        EXECUTE $f$
        CREATE FUNCTION TA_SP_SelectMailIdOfReportingTo(EmployeeId int)
        RETURNS TABLE("EmailId" text, "Employee_Id" int) LANGUAGE sql AS $$
            SELECT r.EmailId::text, r.Employee_Id FROM TA_Tbl_Employee e JOIN TA_Tbl_Employee r ON r.Employee_Id = e.Reporting_To
            WHERE e.Employee_Id = $1;
        $$ $f$;
    END IF;

    IF to_regproc('ta_sp_selectmailidofsanctionauthority') IS NULL THEN
        EXECUTE $f$
        CREATE FUNCTION TA_SP_SelectMailIdOfSanctionAuthority(EmployeeId int)
        RETURNS TABLE("EmailId" text, "Employee_Id" int) LANGUAGE sql AS $$
            SELECT s.EmailId::text, s.Employee_Id FROM TA_Tbl_Employee e JOIN TA_Tbl_Employee s ON s.Employee_Id = e.Leave_Sanc_Authority
            WHERE e.Employee_Id = $1;
        $$ $f$;
    END IF;
END $do$;
