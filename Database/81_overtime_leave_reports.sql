-- Reports (R03-R06, R08-R11, R14): attendance, overtime, leave, year closure, manual
-- entry, discrepancy, payroll and in/out reports computed from the processed attendance
-- (TA_Tbl_ProcessedData, 67_process.sql), manual entries, leave applications and the closures.
-- Dates come as MM/dd/yyyy text (empty = open); times and hours as hh:mm text.

-- The employees of a report's filters (as the employee report, 73_employee_reports.sql): auto id, code,
-- name, designation, level name and gender.
CREATE OR REPLACE FUNCTION TA_Fn_SelectedEmployees(EmpId text, EmployeeName text, Level text, EmployeeCategory int, EmployeeType int,
    UserGroupName text, GradeLevel text, SwipeCard text, ParentLevelId int, Designation int, Gender text, EmpAutoId int)
RETURNS TABLE(emp int, code text, name text, title text, levelname text, sex text) LANGUAGE sql STABLE AS $$
    SELECT s."empAutoId", s."employee_id", s."empname", s."TitleName", s."name", s."Gender"
    FROM TA_SP_SelectEmployee('', '', $1, 0, $2, replace(coalesce($3, ''), '~', ','), $4, $5, 'All', $6, $7, '', $8, $9, $10, $11, $12, 0) s
$$;

-- A report date: MM/dd/yyyy (or ISO) text; NULL when empty.
CREATE OR REPLACE FUNCTION TA_Fn_ReportDate(Value text) RETURNS date LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce(trim($1), '') = '' THEN NULL
                WHEN $1 ~ '^\d{1,2}/\d{1,2}/\d{4}' THEN to_date(left(trim($1), 10), 'MM/DD/YYYY')
                ELSE left(trim($1), 10)::date END
$$;

-- The processed days of the filtered employees in the period (inclusive; open ends).
CREATE OR REPLACE FUNCTION TA_Fn_ProcessedDays(FromDate text, ToDate text, EmpId text, EmployeeName text, Level text, EmployeeCategory int,
    EmployeeType int, UserGroupName text, GradeLevel text, SwipeCard text, ParentLevelId int, Designation int, Gender text, EmpAutoId int)
RETURNS TABLE(emp int, code text, name text, title text, levelname text, sex text, day date, shift int, intime text, outtime text,
    hrswork text, normot text, offot text, holot text, hrsot text, lateIn text, earlyout text, hrsless text, hrsextra text, status text, otstatus text)
LANGUAGE plpgsql STABLE AS $$
BEGIN
    RETURN QUERY
    SELECT f.emp, f.code, f.name, f.title, f.levelname, f.sex, p.Date::date, p.Shift_Id, coalesce(p.InTime, '')::text, coalesce(p.OutTime, '')::text,
           coalesce(p.HrsWork, '0')::text, coalesce(p.NormOT, '0')::text, coalesce(p.OffOT, '0')::text, coalesce(p.HolOT, '0')::text,
           coalesce(p.HrsOT, '0')::text, coalesce(p.LateIn, '0')::text, coalesce(p.EarlyOut, '0')::text, coalesce(p.HrsLess, '0')::text,
           coalesce(p.HrsExtra, '0')::text, coalesce(p.LeaveType, '')::text, coalesce(p.OverTimeStatus, 'Pending')::text
    FROM TA_Fn_SelectedEmployees(EmpId, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel, SwipeCard,
                                 ParentLevelId, Designation, Gender, EmpAutoId) f
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = f.code
    WHERE (TA_Fn_ReportDate(FromDate) IS NULL OR p.Date::date >= TA_Fn_ReportDate(FromDate))
      AND (TA_Fn_ReportDate(ToDate) IS NULL OR p.Date::date <= TA_Fn_ReportDate(ToDate));
END $$;

-- ---------------------------------------------------------------------------------------------
-- R09 overtime
-- ---------------------------------------------------------------------------------------------

-- Overtime report: the processed days with overtime (normal, weekly-off and holiday OT; the day's
-- OT hours when none is split) of the filtered employees and shift in the period, whose OT
-- sanction status is p_status ('All'/empty = any; unsanctioned OT is Pending). With sanction type
-- CompOff: the comp-off credits earned in the period, by their status. Each day's total OT.
DROP FUNCTION IF EXISTS TA_SP_SelectOverTimeCompOff(text, text, text, int, text, text, int, int, text, text, text, text, int, int, text, int);
DROP FUNCTION IF EXISTS TA_SP_SelectOverTime(text, text, text, int, text, text, int, int, text, text, text, text, int, int, text, text, int);
DROP FUNCTION IF EXISTS TA_Fn_OvertimeRows(text, text, text, int, text, text, int, int, text, text, text, text, int, int, text, text, int);
CREATE FUNCTION TA_Fn_OvertimeRows(p_from text, p_to text, p_emp text, p_shift int, p_name text, p_level text, p_cat int, p_etype int,
    p_group text, p_grade text, p_status text, p_card text, p_parent int, p_desig int, p_gender text, p_sanction text, p_auto int)
RETURNS TABLE(code text, ename text, levelname text, sex text, shiftname text, day date, intime text, outtime text, hrswork text,
    normot text, offot text, holot text, totalot text, otstatus text, compoff numeric, actnorm text, actoff text, acthol text, expiry text)
LANGUAGE plpgsql AS $$
BEGIN
    IF coalesce(p_sanction, '') = 'CompOff' THEN
        RETURN QUERY
        SELECT f.code, f.name, f.levelname, coalesce(f.sex, ''), ''::text, c.CompensationDate, coalesce(c.InTime, '')::text,
               coalesce(c.OutTime, '')::text, coalesce(c.WorkedHours, '0')::text, '0'::text, '0'::text, '0'::text, TA_Fn_HhMm(c.ExtraMins),
               c.Comp_Status::text, c.CompOffDays, '0'::text, '0'::text, '0'::text, coalesce(to_char(c.ExpiryDate, 'DD/MM/YYYY'), '')
        FROM TA_Fn_SelectedEmployees(p_emp, p_name, p_level, p_cat, p_etype, p_group, p_grade, p_card, p_parent, p_desig, p_gender, p_auto) f
        JOIN TA_Tbl_CompensationEntry c ON c.Employee_Id = f.emp
        WHERE (TA_Fn_ReportDate(p_from) IS NULL OR c.CompensationDate >= TA_Fn_ReportDate(p_from))
          AND (TA_Fn_ReportDate(p_to) IS NULL OR c.CompensationDate <= TA_Fn_ReportDate(p_to))
          AND (coalesce(p_status, '') IN ('', 'All') OR c.Comp_Status = p_status)
        ORDER BY f.code, c.CompensationDate;
        RETURN;
    END IF;
    RETURN QUERY
    SELECT d.code, d.name, d.levelname, coalesce(d.sex, ''), coalesce(s.Shift_Name, '')::text, d.day, d.intime, d.outtime, d.hrswork,
           d.normot, d.offot, d.holot,
           TA_Fn_HhMm(CASE WHEN TA_Fn_Minutes(d.normot) + TA_Fn_Minutes(d.offot) + TA_Fn_Minutes(d.holot) > 0
                           THEN TA_Fn_Minutes(d.normot) + TA_Fn_Minutes(d.offot) + TA_Fn_Minutes(d.holot)
                           ELSE TA_Fn_Minutes(d.hrsot) END),
           d.otstatus,
           coalesce((SELECT sum(c.CompOffDays) FROM TA_Tbl_CompensationEntry c WHERE c.Employee_Id = d.emp AND c.CompensationDate = d.day), 0),
           coalesce(p.ActHrsOT, d.normot)::text, coalesce(p.ActOffOT, d.offot)::text, coalesce(p.ActHolOT, d.holot)::text, ''::text
    FROM TA_Fn_ProcessedDays(p_from, p_to, p_emp, p_name, p_level, p_cat, p_etype, p_group, p_grade, p_card, p_parent, p_desig, p_gender, p_auto) d
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = d.code AND p.Date::date = d.day
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = d.shift
    WHERE TA_Fn_Minutes(d.normot) + TA_Fn_Minutes(d.offot) + TA_Fn_Minutes(d.holot) + TA_Fn_Minutes(d.hrsot) > 0
      AND (coalesce(p_shift, 0) = 0 OR d.shift = p_shift)
      AND (coalesce(p_status, '') IN ('', 'All') OR d.otstatus = p_status)
    ORDER BY d.code, d.day;
END $$;

-- The report's rows with the columns its Excel export reads (HrsOT the normal OT of the day).
CREATE FUNCTION TA_SP_SelectOverTime(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, Status text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, SanctionType text, empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'overtime_days';
BEGIN
    OPEN c1 FOR
    SELECT o.code AS "Employee_Code_Id", o.ename AS "Employee_FirstName", o.levelname AS "LevelName", o.sex AS "Gender",
           o.shiftname AS "ShiftName", to_char(o.day, 'DD/MM/YYYY') AS "Date", o.intime AS "InTime", o.outtime AS "OutTime",
           o.hrswork AS "HrsWork", o.normot AS "HrsOT", o.offot AS "OffOT", o.holot AS "HolOT", o.totalot AS "TotalOT",
           o.otstatus AS "OverTimeStatus",
           TA_Fn_Minutes(o.normot) AS "NormOTMins", TA_Fn_Minutes(o.offot) AS "WeekOffOTMins", TA_Fn_Minutes(o.holot) AS "HolidayOTMins",
           o.actnorm AS "ActHrsOT", o.actoff AS "ActOffOT", o.acthol AS "ActHolOT", TA_Fn_Minutes(o.actnorm) AS "ActNormOTMins",
           TA_Fn_Minutes(o.actoff) AS "ActWeekOffOTMins", TA_Fn_Minutes(o.acthol) AS "ActHolidayOTMins",
           TA_Fn_HhMm(TA_Fn_Minutes(o.normot) + TA_Fn_Minutes(o.offot) + TA_Fn_Minutes(o.holot)
                      - TA_Fn_Minutes(o.actnorm) - TA_Fn_Minutes(o.actoff) - TA_Fn_Minutes(o.acthol)) AS "RejectOTHours",
           o.expiry AS "Expiry Date"
    FROM TA_Fn_OvertimeRows(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel,
                            Status, swipeCard, ParentLevelId, Designation, Gender, SanctionType, empAutoId) o;
    RETURN NEXT c1;
END $$;

-- OT and comp-off together: the overtime days with the comp-off days credited for them.
CREATE FUNCTION TA_SP_SelectOverTimeCompOff(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, Status text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'overtime_compoff';
BEGIN
    OPEN c1 FOR
    SELECT o.code AS "Employee_Code_Id", o.ename AS "Employee_FirstName", o.levelname AS "LevelName", o.sex AS "Gender",
           o.shiftname AS "ShiftName", to_char(o.day, 'DD/MM/YYYY') AS "Date", o.intime AS "InTime", o.outtime AS "OutTime",
           o.hrswork AS "HrsWork", o.normot AS "HrsOT", o.offot AS "OffOT", o.holot AS "HolOT", o.totalot AS "TotalOT",
           o.otstatus AS "OverTimeStatus", o.compoff AS "CompOffDays",
           TA_Fn_Minutes(o.normot) AS "NormOTMins", TA_Fn_Minutes(o.offot) AS "WeekOffOTMins", TA_Fn_Minutes(o.holot) AS "HolidayOTMins",
           o.actnorm AS "ActHrsOT", o.actoff AS "ActOffOT", o.acthol AS "ActHolOT", TA_Fn_Minutes(o.actnorm) AS "ActNormOTMins",
           TA_Fn_Minutes(o.actoff) AS "ActWeekOffOTMins", TA_Fn_Minutes(o.acthol) AS "ActHolidayOTMins",
           TA_Fn_HhMm(TA_Fn_Minutes(o.normot) + TA_Fn_Minutes(o.offot) + TA_Fn_Minutes(o.holot)
                      - TA_Fn_Minutes(o.actnorm) - TA_Fn_Minutes(o.actoff) - TA_Fn_Minutes(o.acthol)) AS "RejectOTHours",
           o.expiry AS "Expiry Date"
    FROM TA_Fn_OvertimeRows(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel,
                            Status, swipeCard, ParentLevelId, Designation, Gender, 'OverTime', empAutoId) o;
    RETURN NEXT c1;
END $$;

-- ---------------------------------------------------------------------------------------------
-- R11 manual entries and discrepancies
-- ---------------------------------------------------------------------------------------------

-- Manual time entry report: the manual punches (not on-duty) of the filtered employees dated in the
-- period, with who entered them, when, whether they mend a discrepancy of the processed day, and their
-- workflow status (Status 'All'/empty = any); the columns the page's Excel layout reads.
DROP FUNCTION IF EXISTS TA_SP_SelectManualTimeEntryReport(text, text, text, text, text, int, int, text, text, text, text, int, int, text, int);
CREATE FUNCTION TA_SP_SelectManualTimeEntryReport(EmployeeName text, EmpId text, FromDate text, ToDate text, Level text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, Status text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE c1 refcursor := 'manual_entries';
BEGIN
    OPEN c1 FOR
    SELECT f.code AS "ManualTimeEntry_Employee_Id", f.name AS "Employee_Name", f.levelname AS "name", coalesce(f.sex, '') AS "Gender",
           to_char(m.PunchDate, 'DD/MM/YYYY') AS "ManualTimeEntry_InDate", coalesce(m.InTime, '')::text AS "ManualTimeEntry_InTime",
           coalesce(m.OutTime, '')::text AS "ManualTimeEntry_OutTime", coalesce(m.Reason, '')::text AS "ManualTimeEntry_Reason",
           coalesce(m.WorkFlowStatus, 'Pending')::text AS "ManualTimeEntry_Status",
           CASE WHEN coalesce(m.OutTime, '') <> '' THEN to_char(coalesce(TA_Fn_ReportDate(NULLIF(m.OutDate, '')), m.PunchDate), 'DD/MM/YYYY') ELSE '' END AS "ManualTimeEntry_OutDate",
           coalesce((SELECT a.Employee_Code_Id FROM TA_Tbl_Employee a WHERE a.Employee_Id = m.AddedBy), '')::text AS "Created_By",
           to_char(m.AddedDate, 'DD/MM/YYYY HH24:MI') AS "Created_DateTime",
           CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_ProcessedData p WHERE p.Employee_Code_Id = f.code AND p.Date::date = m.PunchDate
                             AND (coalesce(p.InTime, '') IN ('', '0')) <> (coalesce(p.OutTime, '') IN ('', '0'))) THEN 'Yes' ELSE 'No' END AS "IsDiscrepancyEntry"
    FROM TA_Fn_SelectedEmployees(EmpId, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel, swipeCard,
                                 ParentLevelId, Designation, Gender, empAutoId) f
    JOIN TA_Tbl_ManualEntry m ON m.EmployeeId IN (f.code, f.emp::text)
    WHERE m.EntryType = 0
      AND (TA_Fn_ReportDate(FromDate) IS NULL OR m.PunchDate >= TA_Fn_ReportDate(FromDate))
      AND (TA_Fn_ReportDate(ToDate) IS NULL OR m.PunchDate <= TA_Fn_ReportDate(ToDate))
      AND (coalesce(Status, '') IN ('', 'All') OR coalesce(m.WorkFlowStatus, 'Pending') = Status)
    ORDER BY f.code, m.PunchDate, m.ManualEntryId;
    RETURN NEXT c1;
END $$;

-- Discrepancy report: the processed days of the period (and shift) on which the employee has an in
-- punch without an out punch or an out punch without an in punch ('0' or empty is none, as the
-- processing writes it), with the columns the page's export renames (clk_*, ClockDate, Level Name);
-- p15 = 0 (the graphical view's feed) gives the graph mode, the report pages pass 1.
DROP FUNCTION IF EXISTS TA_SP_SelectDiscrepancy(text, text, text, int, text, text, int, int, text, text, text, int, int, text, int, int);
CREATE FUNCTION TA_SP_SelectDiscrepancy(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int,
    Gender text, empAutoId int, p15 int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE c1 refcursor := 'discrepancy_days';
BEGIN
    IF p15 = 0 THEN
        -- Graph mode (the graphical view's feed): one row, the series "DD/MM/YYYY:discrepancies,..." in date order.
        OPEN c1 FOR SELECT coalesce(string_agg(to_char(g.day, 'DD/MM/YYYY') || ':' || g.n, ',' ORDER BY g.day), '') AS "Series"
            FROM (SELECT d.day, count(*) AS n
                  FROM TA_Fn_ProcessedDays(FromDate, ToDate, EmpId, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel,
                                           swipeCard, ParentLevelId, Designation, Gender, empAutoId) d
                  WHERE (d.intime IN ('', '0')) <> (d.outtime IN ('', '0')) AND d.status IN ('P', 'WO', 'H')
                    AND (coalesce(Shift, 0) = 0 OR d.shift = Shift)
                  GROUP BY d.day) g;
        RETURN NEXT c1;
        RETURN;
    END IF;
    OPEN c1 FOR
    SELECT p.ProcessedData_Id AS "clk_id", d.code AS "clk_EmpId", d.name AS "empName", d.levelname AS "Level Name", coalesce(d.title, '') AS "Designation",
           coalesce(d.sex, '') AS "Gender", to_char(d.day, 'DD/MM/YYYY') AS "ClockDate", s.Shift_Name::text AS "Shift_Name",
           d.intime AS "clk_InTime", d.outtime AS "clk_OutTime",
           CASE WHEN d.intime IN ('', '0') THEN 'In punch missing' ELSE 'Out punch missing' END AS "Discrepancy"
    FROM TA_Fn_ProcessedDays(FromDate, ToDate, EmpId, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel,
                             swipeCard, ParentLevelId, Designation, Gender, empAutoId) d
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = d.code AND p.Date::date = d.day
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = d.shift
    WHERE (d.intime IN ('', '0')) <> (d.outtime IN ('', '0')) AND d.status IN ('P', 'WO', 'H')
      AND (coalesce(Shift, 0) = 0 OR d.shift = Shift)
    ORDER BY d.code, d.day;
    RETURN NEXT c1;
END $$;

-- ---------------------------------------------------------------------------------------------
-- R10 leave and year closure
-- ---------------------------------------------------------------------------------------------

-- Leave report: the live leave applications of the filtered employees overlapping the period, of the
-- leave type (0/empty = any) and status ('All'/empty = any), with their sessions and days (display the
-- days as shown); the columns the page's Excel export reads.
DROP FUNCTION IF EXISTS TA_SP_SelectLeaveSummary(text, text, text, int, text, text, text, int, int, text, text, text, int, int, text, int, int);
DROP FUNCTION IF EXISTS TA_SP_SelectLeave(text, text, text, int, text, text, text, text, int, int, text, text, text, int, int, text, int);
CREATE OR REPLACE FUNCTION TA_Fn_LeaveReportRows(p_from text, p_to text, p_emp text, p_name text, p_level text, p_type text, p_status text,
    p_cat int, p_etype int, p_group text, p_grade text, p_card text, p_parent int, p_desig int, p_gender text, p_auto int)
RETURNS TABLE(code text, ename text, title text, sex text, dfrom text, dto text, sfrom text, sto text, shown text, ltype text,
    lstatus text, reason text, days numeric, emp int, ltypeid int)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT f.code, f.name, coalesce(f.title, ''), coalesce(f.sex, ''), to_char(a.Leave_FromDate, 'DD/MM/YYYY'), to_char(a.Leave_ToDate, 'DD/MM/YYYY'),
           coalesce(a.Leave_SessionFrom, '')::text, coalesce(a.Leave_SessionTo, '')::text, a.NumberOfDays::text, t.LeaveType::text,
           a.Status::text, coalesce(a.Reason, '')::text, a.NumberOfDays, f.emp, a.LeaveType_Id
    FROM TA_Fn_SelectedEmployees(p_emp, p_name, p_level, p_cat, p_etype, p_group, p_grade, p_card, p_parent, p_desig, p_gender, p_auto) f
    JOIN TA_Tbl_LeaveApplication a ON a.Employee_Id = f.emp AND a.IsDeleted = 0
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE (TA_Fn_ReportDate(p_to) IS NULL OR a.Leave_FromDate <= TA_Fn_ReportDate(p_to))
      AND (TA_Fn_ReportDate(p_from) IS NULL OR a.Leave_ToDate >= TA_Fn_ReportDate(p_from))
      AND (coalesce(p_type, '') IN ('', '0', 'All') OR a.LeaveType_Id::text = p_type)
      AND (coalesce(p_status, '') IN ('', 'All') OR a.Status = p_status)
    ORDER BY f.code, a.Leave_FromDate;
END $$;

CREATE FUNCTION TA_SP_SelectLeave(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text,
    LeaveType text, Status text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'leave_applications';
BEGIN
    OPEN c1 FOR SELECT l.code AS "Employee_Id", l.ename AS "empname", l.title AS "Titlename", l.sex AS "Gender", l.dfrom AS "fromDate",
                       l.dto AS "toDate", l.sfrom AS "Leave_SessionFrom", l.sto AS "Leave_SessionTo", l.shown AS "display",
                       l.ltype AS "leavetype", l.lstatus AS "Status", l.reason AS "Reason", l.days AS "NumberOfDays"
        FROM TA_Fn_LeaveReportRows(FromDate, ToDate, EmpId, EmployeeName, Level, LeaveType, Status, EmployeeCategory, EmployeeType,
                                   UserGroupName, GradeLevel, swipeCard, ParentLevelId, Designation, Gender, empAutoId) l;
    RETURN NEXT c1;
END $$;

-- Leave summary: per filtered employee and leave type of the period's applications, the year's
-- quota (TA_Fn_LeaveBalance, of YrSettingID, 0 = the active year), the period's days approved and in
-- progress (pending or forwarded), and the quota left after the days taken.
CREATE FUNCTION TA_SP_SelectLeaveSummary(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    LeaveType text, Status text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, empAutoId int, YrSettingID int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Designation" text, "PolicyName" text, "LeaveType_Name" text,
    "Leave_Days" numeric, "Leave_Days_Availed_Approved" numeric, "Leave_Days_Availed_InProgress" numeric, "Leave_Days_Remaining" numeric)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT l.code, l.ename, l.title, ''::text, l.ltype, max(q.Quota),
           coalesce(sum(l.days) FILTER (WHERE l.lstatus = 'Approved'), 0),
           coalesce(sum(l.days) FILTER (WHERE l.lstatus IN ('Pending', 'Forwarded')), 0),
           max(q.Quota - q.Taken)
    FROM TA_Fn_LeaveReportRows(FromDate, ToDate, EmpId, EmployeeName, '', LeaveType, Status, EmployeeCategory, EmployeeType,
                               UserGroupName, GradeLevel, swipeCard, ParentLevelId, Designation, Gender, empAutoId) l
    CROSS JOIN LATERAL TA_Fn_LeaveBalance(l.emp, l.ltypeid, coalesce(NULLIF(YrSettingID, 0), TA_Fn_ActiveYear())) q
    GROUP BY l.code, l.ename, l.title, l.ltype
    ORDER BY 1, 5;
END $$;

-- Every year of the year settings, newest first (YearSettings_Id, YearSetting).
CREATE OR REPLACE FUNCTION TA_SP_GetAllYearSettings()
RETURNS TABLE("YearSettings_Id" int, "YearSetting" text) LANGUAGE sql AS $$
    SELECT y.YearSettings_Id, y.StartMonth || ' ' || y.StartYear || ' - ' || y.EndMonth || ' ' || y.EndYear
    FROM TA_Tbl_YearSettings y WHERE y.IsDeleted = 0 ORDER BY y.FromDate DESC
$$;

-- The active year's dates for the leave report (MM/dd/yyyy).
CREATE OR REPLACE FUNCTION TA_SP_GetYearsettingForLeaveReport()
RETURNS TABLE("YearSettingFromDate" text, "YearSettingToDate" text) LANGUAGE sql AS $$
    SELECT to_char(y.FromDate, 'MM/DD/YYYY'), to_char(y.ToDate, 'MM/DD/YYYY')
    FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 AND y.IsDeleted = 0 ORDER BY y.FromDate DESC LIMIT 1
$$;

-- Year closure report: the closed leave balances of the year (YearSettingsId) of the filtered employees.
CREATE OR REPLACE FUNCTION TA_SP_SelectYearClosureReport(Level text, EmployeeName text, YearSettingsId text, EmpId text, EmployeeCategory int,
    EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, empAutoId int)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "LevelName" text, "LeaveType" text, "CarryPrevYear" numeric, "CurrentQuota" numeric,
    "LeaveTaken" numeric, "Encashment" numeric, "ClosingBalance" numeric, "ClosedYear" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT f.code, f.name, f.levelname, t.LeaveType::text, coalesce(c.Carry_PrevYear, 0), coalesce(c.Current_Quota, 0),
           coalesce(c.Leave_Taken, 0), coalesce(c.Encashment, 0), c.No_Of_Days, coalesce(c.ClosedYear, '')::text
    FROM TA_Fn_SelectedEmployees(EmpId, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel, swipeCard,
                                 ParentLevelId, Designation, Gender, empAutoId) f
    JOIN TA_Tbl_YearClosure c ON c.Employee_Id = f.emp AND c.IsClosed = 1
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = c.LeaveType_Id
    WHERE coalesce(YearSettingsId, '') IN ('', '0', '-Select-') OR c.YearSettings_Id::text = YearSettingsId
    ORDER BY f.code, t.LeaveType;
END $$;

-- ---------------------------------------------------------------------------------------------
-- R04 day counts
-- ---------------------------------------------------------------------------------------------

-- Total working days (count factor): per filtered employee, the processed days of the period that
-- are weekdays (not weekly offs or holidays), its weekly offs and holidays, and for each leave type
-- that counts as worked (CountFactor) the approved leave days of it in the period; the total working
-- days are the days worked (present, on duty) and those leave days. An employee without such leave
-- has one row with no leave type.
DROP FUNCTION IF EXISTS TA_SP_SelectCountfactorWorkingdays(text, text, text, text, text, int, int, text, text, text, int, int, text, int);
CREATE FUNCTION TA_SP_SelectCountfactorWorkingdays(EmployeeName text, EmpId text, FromDate text, ToDate text, Level text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int,
    Gender text, empAutoId int)
RETURNS TABLE("Employee_Code_Id" text, "UserName" text, "name" text, "LeaveType" text, "Weekday" bigint, "WeeklyOff" bigint,
    "Holiday" bigint, "Leave" bigint, "TotalWorkingDays" bigint)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    WITH days AS (
        SELECT d.emp, d.code, d.name, d.levelname,
               count(*) FILTER (WHERE d.status NOT IN ('WO', 'H')) AS wd, count(*) FILTER (WHERE d.status = 'WO') AS wo,
               count(*) FILTER (WHERE d.status = 'H') AS hd, count(*) FILTER (WHERE d.status IN ('P', 'OD')) AS worked
        FROM TA_Fn_ProcessedDays(FromDate, ToDate, EmpId, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel,
                                 swipeCard, ParentLevelId, Designation, Gender, empAutoId) d
        GROUP BY d.emp, d.code, d.name, d.levelname),
    lv AS (
        SELECT a.Employee_Id AS emp, t.LeaveType::text AS ltype, count(DISTINCT g.day) AS n
        FROM TA_Tbl_LeaveApplication a
        JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id AND t.CountFactor
        CROSS JOIN LATERAL generate_series(greatest(a.Leave_FromDate, coalesce(TA_Fn_ReportDate(FromDate), a.Leave_FromDate)),
                                           least(a.Leave_ToDate, coalesce(TA_Fn_ReportDate(ToDate), a.Leave_ToDate)), interval '1 day') g(day)
        WHERE a.IsDeleted = 0 AND a.Status = 'Approved'
        GROUP BY a.Employee_Id, t.LeaveType)
    SELECT x.code, x.name, x.levelname, coalesce(l.ltype, ''), x.wd, x.wo, x.hd, coalesce(l.n, 0),
           x.worked + coalesce((SELECT sum(l2.n) FROM lv l2 WHERE l2.emp = x.emp), 0)::bigint
    FROM days x LEFT JOIN lv l ON l.emp = x.emp
    ORDER BY x.code, 4;
END $$;

-- Worked days with deviations: per day of the period, the hours worked and the short or extra hours.
CREATE OR REPLACE FUNCTION TA_SP_SelectWorkedDaysDetailsWithDeviationsExport_Angler(EmpId text, Level text, FromDate text, ToDate text,
    EmployeeName text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, SwipeCard text, EmpAutoId int,
    Designation int, ParentLevelId int, Gender text)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "Date" text, "Status" text, "InTime" text, "OutTime" text, "HrsWork" text,
    "LessHours" text, "ExtraHours" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.code, d.name, to_char(d.day, 'DD/MM/YYYY'), d.status, d.intime, d.outtime, d.hrswork, d.hrsless, d.hrsextra
    FROM TA_Fn_ProcessedDays(FromDate, ToDate, EmpId, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel,
                             SwipeCard, ParentLevelId, Designation, Gender, EmpAutoId) d
    WHERE d.status IN ('P', 'OD')
    ORDER BY d.code, d.day;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectWorkedDaysDetailsWithDeviations_Angler(EmpId text, Level text, FromDate text, ToDate text,
    EmployeeName text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, empAutoId int,
    Designation int, ParentLevelId int, Gender text)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "Date" text, "Status" text, "InTime" text, "OutTime" text, "HrsWork" text,
    "LessHours" text, "ExtraHours" text)
LANGUAGE sql AS $$
    SELECT * FROM TA_SP_SelectWorkedDaysDetailsWithDeviationsExport_Angler($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14)
$$;

-- Daily summary: per organisation level, the processed day's employees of the shift (0 = any) present,
-- absent, on leave and on loss of pay (absent, as month closure counts it) in the first and second
-- session (a day's status holds for both), with the total; the columns the page's Excel export reads.
DROP FUNCTION IF EXISTS TA_SP_SelectSummaryReportCount(text, text, int);
DROP FUNCTION IF EXISTS TA_SP_SelectSummaryReport(text, text, int, int, int, int);
DROP FUNCTION IF EXISTS TA_Fn_DailySummaryRows(text, text, int, int, int);
CREATE FUNCTION TA_Fn_DailySummaryRows(FromDate text, UserGroupName text, ParentLevelId int, Shift int, empAutoId int)
RETURNS TABLE("OrgLevel" text, "PresentFS" bigint, "PresentSS" bigint, "AbsentFS" bigint, "AbsentSS" bigint, "LeaveFS" bigint,
    "LeaveSS" bigint, "LOPFS" bigint, "LOPSS" bigint, "TotalEmployees" bigint)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT coalesce(d.levelname, ''),
           count(*) FILTER (WHERE d.status IN ('P', 'OD')), count(*) FILTER (WHERE d.status IN ('P', 'OD')),
           count(*) FILTER (WHERE d.status = 'A'), count(*) FILTER (WHERE d.status = 'A'),
           count(*) FILTER (WHERE d.status = 'L'), count(*) FILTER (WHERE d.status = 'L'),
           count(*) FILTER (WHERE d.status = 'A'), count(*) FILTER (WHERE d.status = 'A'), count(*)
    FROM TA_Fn_ProcessedDays(FromDate, FromDate, '', '', '', 0, 0, UserGroupName, '', '', ParentLevelId, 0, 'Both', empAutoId) d
    WHERE coalesce(Shift, 0) = 0 OR d.shift = Shift
    GROUP BY d.levelname
    ORDER BY 1;
END $$;

-- The summary report's two tables: the level summary of the shift, and the day's employees per shift
-- (p4 = 0, the graphical view's feed: the graph mode above; the report pages pass 1).
CREATE FUNCTION TA_SP_SelectSummaryReport(FromDate text, UserGroupName text, ParentLevelId int, Shift int, p4 int, empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    c1 refcursor := 'summary_levels';
    c2 refcursor := 'summary_shifts';
BEGIN
    IF p4 = 0 THEN
        -- Graph mode (the graphical view's feed): one row, the day's series "Present:n,Absent:n,Leave:n" of the shift.
        OPEN c1 FOR SELECT 'Present:' || coalesce(sum(s."PresentFS"), 0) || ',Absent:' || coalesce(sum(s."AbsentFS"), 0)
                           || ',Leave:' || coalesce(sum(s."LeaveFS"), 0) AS "Series"
            FROM TA_Fn_DailySummaryRows(FromDate, UserGroupName, ParentLevelId, Shift, empAutoId) s HAVING count(*) > 0;
        RETURN NEXT c1;
        RETURN;
    END IF;
    OPEN c1 FOR SELECT * FROM TA_Fn_DailySummaryRows(FromDate, UserGroupName, ParentLevelId, Shift, empAutoId);
    RETURN NEXT c1;
    OPEN c2 FOR SELECT coalesce(s.Shift_Name, '')::text AS "Shift_Name", count(*) AS "TotalEmployees",
                       count(*) FILTER (WHERE d.status IN ('P', 'OD')) AS "Present", count(*) FILTER (WHERE d.status = 'A') AS "Absent"
        FROM TA_Fn_ProcessedDays(FromDate, FromDate, '', '', '', 0, 0, UserGroupName, '', '', ParentLevelId, 0, 'Both', empAutoId) d
        LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = d.shift
        GROUP BY s.Shift_Name ORDER BY 1;
    RETURN NEXT c2;
END $$;

CREATE FUNCTION TA_SP_SelectSummaryReportCount(FromDate text, UserGroupName text, ParentLevelId int)
RETURNS TABLE("ReportCount" bigint) LANGUAGE sql AS $$
    SELECT coalesce(sum(s."TotalEmployees"), 0)::bigint FROM TA_Fn_DailySummaryRows($1, $2, $3, 0, 0) s
$$;

-- ---------------------------------------------------------------------------------------------
-- R14 payroll
-- ---------------------------------------------------------------------------------------------

-- Payroll report: the payroll figures of the month closure of the filtered employees.
CREATE OR REPLACE FUNCTION TA_SP_SelectPayrollReport(Level text, EmployeeName text, MonthClosureId text, EmpId text, EmployeeCategory int,
    EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, empAutoId int)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "LevelName" text, "PresentDays" numeric, "AbsentDays" numeric, "LeaveDays" numeric,
    "WeekOffs" numeric, "Holidays" numeric, "LOPDays" numeric, "LateIns" int, "HoursWorked" text, "OTHours" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT f.code, f.name, f.levelname, p.PresentDays, p.AbsentDays, p.LeaveDays, p.WeekOffs, p.Holidays, p.LOPDays, p.LateIns,
           p.HoursWorked::text, p.OTHours::text
    FROM TA_Fn_SelectedEmployees(EmpId, EmployeeName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel, swipeCard,
                                 ParentLevelId, Designation, Gender, empAutoId) f
    JOIN TA_Tbl_PayrollProcess p ON p.Employee_Id = f.emp AND p.MonthClosure_Id::text = trim(MonthClosureId)
    ORDER BY f.code;
END $$;

-- ---------------------------------------------------------------------------------------------
-- R05, R03, R08, R06: in/out, attendance grid, deviation, early entry
-- ---------------------------------------------------------------------------------------------

-- In/out details: the first in and last out of each processed day of the period (and shift).
CREATE OR REPLACE FUNCTION TA_SP_EmployeeInOutDetails(EmpId text, FromDate text, ToDate text, EmployeeName text, Shift int,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int,
    Gender text, empAutoId int)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "TitleName" text, "LevelName" text, "Date" timestamp, "InTime" text, "OutTime" text, "Gender" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT d.code, d.name, d.title, d.levelname, d.day::timestamp, d.intime, d.outtime, d.sex
    FROM TA_Fn_ProcessedDays(FromDate, ToDate, EmpId, EmployeeName, '', EmployeeCategory, EmployeeType, UserGroupName, GradeLevel,
                             swipeCard, ParentLevelId, Designation, Gender, empAutoId) d
    WHERE (coalesce(Shift, 0) = 0 OR d.shift = Shift) AND NOT (d.intime IN ('', '0') AND d.outtime IN ('', '0'))
    ORDER BY d.code, d.day;
END $$;

-- Deviated work hours: per employee, the days worked in the period with the hours worked, short
-- and extra; reportType 1 lists only the days that deviate (short or extra hours).
CREATE OR REPLACE FUNCTION TA_SP_SelectMonthlyDeviationHrs(EmpId text, Level text, FromDate text, ToDate text, empName text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, empAutoId int, reportType int, ParentLevelId int)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "Date" text, "HrsWork" text, "LessHours" text, "ExtraHours" text, "Deviation" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT d.code, d.name, to_char(d.day, 'DD/MM/YYYY'), d.hrswork, d.hrsless, d.hrsextra,
           CASE WHEN TA_Fn_Minutes(d.hrsextra) >= TA_Fn_Minutes(d.hrsless) THEN TA_Fn_HhMm(TA_Fn_Minutes(d.hrsextra) - TA_Fn_Minutes(d.hrsless))
                ELSE '-' || TA_Fn_HhMm(TA_Fn_Minutes(d.hrsless) - TA_Fn_Minutes(d.hrsextra)) END
    FROM TA_Fn_ProcessedDays(FromDate, ToDate, EmpId, empName, Level, EmployeeCategory, EmployeeType, UserGroupName, GradeLevel, swipeCard,
                             ParentLevelId, 0, 'Both', empAutoId) d
    WHERE d.status IN ('P', 'OD')
      AND (coalesce(reportType, 0) <> 1 OR TA_Fn_Minutes(d.hrsless) + TA_Fn_Minutes(d.hrsextra) > 0)
    ORDER BY d.code, d.day;
END $$;

-- ---------------------------------------------------------------------------------------------
-- R06 late-in / absent / early-exit reason by e-mail (Reports/TA_UI_Report_LateInGrid.aspx)
-- ---------------------------------------------------------------------------------------------

-- The notifications of a processed day that asks the employee for a reason: a late entry (LateIn), an
-- absence (status A) or an early exit (EarlyOut); the reason given and its status (Pending while with the
-- first approver, Forwarded once with the second).
CREATE TABLE IF NOT EXISTS TA_Tbl_ReasonEmailTrigger (
    EmailtriggetID serial PRIMARY KEY,
    Employee_Id    int NOT NULL,
    ShiftDate      date NOT NULL,
    ReportName     varchar(20) NOT NULL,
    Reason         varchar(1000),
    Status         varchar(20),
    UNIQUE (Employee_Id, ShiftDate, ReportName)
);

INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('Late IN Reason Approval',
     '<div dir="<<ltr_rtl>>"><p><<lblEmailNotificationapplicationform>></p><table><tr><td><<lblemployeeid>></td><td><<employeeid>></td></tr>'
     '<tr><td><<lblemployeename>></td><td><<employeename>></td></tr><tr><td><<lblDepartmentname>></td><td><<departmentname>></td></tr>'
     '<tr><td><<lblShiftdate>></td><td><<Shiftdate>></td></tr><tr><td><<lblPunchtime>></td><td><<punchtime>></td></tr>'
     '<tr><td><<lblhours>></td><td><<hours>></td></tr><tr><td><<lblReason>></td><td><<Reason>></td></tr></table><p><<LinkData>></p></div>')
ON CONFLICT (ScriptType) DO NOTHING;

-- The employee's (code) notification of the day (FromDate) of the kind ReportName (LateEntry, Absent,
-- EarlyExit; or Status LateEntryApproval, AbsentApproval, EarlyExitApproval): recorded on the first
-- request when the processed day has it, with the day's figures.
CREATE OR REPLACE FUNCTION TA_SP_SelectAbsentForEmailNotification(EmpId text, FromDate text, ReportName text, Status text)
RETURNS TABLE("EmailtriggetID" int, "EmployeeID" int, "Employee_Code_Id" text, "Employee_Name" text, "ShiftDate" timestamp,
    "AbsentFN" text, "AbsentAN" text, "EarlyExit" text, "EarlyExitHrs" text, "LateEntry" text, "LateHrs" text, "Reason" text, "Status" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_kind text; v_day date := TA_Fn_ReportDate(FromDate); v_emp int;
BEGIN
    v_kind := replace(coalesce(NULLIF(ReportName, ''), Status, ''), 'Approval', '');
    SELECT e.Employee_Id INTO v_emp FROM TA_Tbl_Employee e WHERE lower(e.Employee_Code_Id) = lower(trim(EmpId)) AND e.IsDeleted = 0;
    INSERT INTO TA_Tbl_ReasonEmailTrigger (Employee_Id, ShiftDate, ReportName, Status)
    SELECT v_emp, v_day, v_kind, 'Pending' FROM TA_Tbl_ProcessedData p
    WHERE lower(p.Employee_Code_Id) = lower(trim(EmpId)) AND p.Date::date = v_day
      AND CASE v_kind WHEN 'LateEntry' THEN TA_Fn_Minutes(p.LateIn) > 0 WHEN 'Absent' THEN p.LeaveType = 'A'
                      WHEN 'EarlyExit' THEN TA_Fn_Minutes(p.EarlyOut) > 0 ELSE false END
    ON CONFLICT ON CONSTRAINT ta_tbl_reasonemailtrigger_employee_id_shiftdate_reportname_key DO NOTHING;
    RETURN QUERY
    SELECT t.EmailtriggetID, e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), t.ShiftDate::timestamp,
           CASE WHEN p.LeaveType = 'A' THEN 'A' ELSE '' END, CASE WHEN p.LeaveType = 'A' THEN 'A' ELSE '' END,
           coalesce(p.OutTime, '')::text, coalesce(p.EarlyOut, '')::text, coalesce(p.InTime, '')::text, coalesce(p.LateIn, '')::text,
           coalesce(t.Reason, '')::text, t.Status::text
    FROM TA_Tbl_ReasonEmailTrigger t
    JOIN TA_Tbl_Employee e ON e.Employee_Id = t.Employee_Id
    LEFT JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = e.Employee_Code_Id AND p.Date::date = t.ShiftDate
    WHERE t.Employee_Id = v_emp AND t.ShiftDate = v_day AND t.ReportName = v_kind;
END $$;

-- The mail addresses for an employee's (code) reason: the employee, its first approver (reporting
-- to), its second approver (leave sanction authority, else the first) and, in the fourth row, its
-- department (organisation level); EmployeeCodes the approvers' codes.
CREATE OR REPLACE FUNCTION TA_SP_SelectTriggerEmail(EmpId text)
RETURNS TABLE("EmployeeEmail" text, "EmployeeCodes" text) LANGUAGE plpgsql AS $$
DECLARE e TA_Tbl_Employee%ROWTYPE; a1 TA_Tbl_Employee%ROWTYPE; a2 TA_Tbl_Employee%ROWTYPE;
BEGIN
    SELECT * INTO e FROM TA_Tbl_Employee x WHERE lower(x.Employee_Code_Id) = lower(trim(EmpId)) AND x.IsDeleted = 0;
    SELECT * INTO a1 FROM TA_Tbl_Employee x WHERE x.Employee_Id = e.Reporting_To;
    SELECT * INTO a2 FROM TA_Tbl_Employee x WHERE x.Employee_Id = coalesce(NULLIF(e.Leave_Sanc_Authority, 0), e.Reporting_To);
    RETURN QUERY VALUES (e.EmailId::text, e.Employee_Code_Id::text), (a1.EmailId::text, a1.Employee_Code_Id::text),
        (a2.EmailId::text, a2.Employee_Code_Id::text),
        ((SELECT l.LevelName::text FROM TA_Tbl_Org_Levels l WHERE l.LevelId = TA_Fn_EmployeeLevel(e.Employee_Id)), ''::text);
END $$;

-- Stores the reason of a notification with its status.
CREATE OR REPLACE FUNCTION TA_SP_ReasonEntry_LateInEmailUpdate(EmailTriggerId int, Reason text, Status text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_ReasonEmailTrigger t SET Reason = $2, Status = $3 WHERE t.EmailtriggetID = $1;
END $$;
