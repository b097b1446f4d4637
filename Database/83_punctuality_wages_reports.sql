-- Reports: daily/detailed/monthly attendance (R03, R04), first-in difference and movements (R05), late exit and
-- punctuality (R06), weekly work hours (R08), leave and permission reports (R10) and daily-wages deduction (R14),
-- computed from processed attendance (TA_Tbl_ProcessedData), shifts, permissions, leave and the employee masters.

-- The employees a report lists: code (part), name (part), organisation nodes (Level list, else ParentLevelId's
-- subtree), category, type, designation, gender ('Both'/empty = any) and card (part), limited to the employees the
-- requester (EmpAutoId) may report on. Empty/0 = any.
CREATE OR REPLACE FUNCTION TA_Fn_MatchingEmployees(EmpId text, EmployeeName text, Level text, ParentLevelId int,
    EmployeeCategory int, EmployeeType int, Designation int, Gender text, SwipeCard text, EmpAutoId int)
RETURNS TABLE(Employee_Id int, Code text, EmpName text, LevelName text, CategoryId int, TypeId int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_nodes int[];
BEGIN
    IF coalesce(trim(Level), '') <> '' THEN
        v_nodes := string_to_array(regexp_replace(Level, '[^0-9,]', '', 'g'), ',')::int[];
    ELSIF coalesce(ParentLevelId, 0) <> 0 THEN
        v_nodes := string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes(ParentLevelId, '') n), ',')::int[];
    END IF;
    RETURN QUERY
    SELECT e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           l.LevelName::text, e.CategoryId, e.TypeId
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Org_Levels l ON l.LevelId = TA_Fn_EmployeeLevel(e.Employee_Id)
    WHERE e.IsDeleted = 0
      AND e.Employee_Id IN (SELECT r.Employee_Id FROM TA_Fn_ReportEmployees(EmpAutoId) r)
      AND (coalesce(EmpId, '') = '' OR e.Employee_Code_Id ILIKE '%' || trim(EmpId) || '%')
      AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || trim(EmployeeName) || '%')
      AND (v_nodes IS NULL OR TA_Fn_EmployeeLevel(e.Employee_Id) = ANY (v_nodes))
      AND (coalesce(EmployeeCategory, 0) = 0 OR e.CategoryId = EmployeeCategory)
      AND (coalesce(EmployeeType, 0) = 0 OR e.TypeId = EmployeeType)
      AND (coalesce(Designation, 0) = 0 OR e.Designation_Id = Designation)
      AND (coalesce(TA_Fn_MatchingEmployees.Gender, '') IN ('', 'Both') OR lower(e.Gender) = lower(TA_Fn_MatchingEmployees.Gender))
      AND (coalesce(SwipeCard, '') = '' OR e.CardNo ILIKE '%' || trim(SwipeCard) || '%');
END $$;

-- The processed days of those employees between the dates (inclusive), of one shift (0 = any): the day's shift with
-- its start and end, in and out, worked hours, late-in, early-out and overtime (HH:MM or '0') and the status
-- (P present, A absent, L leave, OD on duty, WO week off, H holiday).
CREATE OR REPLACE FUNCTION TA_Fn_ProcessedShiftDays(FromDate text, ToDate text, EmpId text, EmployeeName text, Level text,
    ParentLevelId int, EmployeeCategory int, EmployeeType int, Designation int, Gender text, SwipeCard text,
    EmpAutoId int, Shift int)
RETURNS TABLE(Employee_Id int, Code text, EmpName text, LevelName text, Day date, Shift_Id int, ShiftName text,
    ShiftStart text, ShiftEnd text, InTime text, OutTime text, HrsWork text, LateIn text, EarlyOut text, HrsOT text, Status text)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    SELECT e.Employee_Id, e.Code, e.EmpName, e.LevelName, p.Date::date, p.Shift_Id, s.Shift_Name::text,
           s.Shift_StartTime::text, s.Shift_EndTime::text,
           NULLIF(p.InTime, '0')::text, NULLIF(p.OutTime, '0')::text, coalesce(p.HrsWork, '0')::text,
           coalesce(p.LateIn, '0')::text, coalesce(p.EarlyOut, '0')::text, coalesce(p.HrsOT, '0')::text, coalesce(p.LeaveType, 'A')::text
    FROM TA_Fn_MatchingEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation, Gender, SwipeCard, EmpAutoId) e
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = e.Code
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = p.Shift_Id
    WHERE p.Date::date BETWEEN NULLIF(trim(FromDate), '')::date AND NULLIF(trim(ToDate), '')::date
      AND (coalesce(Shift, 0) = 0 OR p.Shift_Id = Shift)
    ORDER BY e.Code, p.Date;
END $$;

-- Minutes between a shift's clock time ('06:00 PM') and an HH:MM time, the later less the earlier (a time past
-- midnight of a shift ending before it starts counts on the next day).
CREATE OR REPLACE FUNCTION TA_Fn_MinutesAfter(Later text, Earlier text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce($1, '') = '' OR coalesce($2, '') = '' THEN 0
                ELSE (extract(epoch FROM ($1::time - $2::time)) / 60)::int END;
$$;

-- Late exit report (R06): the processed days on which the employee went out after the shift's end by more than
-- MinExceptkHours (HH:MM; empty = any minute), with the minutes as HH:MM.
CREATE OR REPLACE FUNCTION TA_SP_SelectLateExit(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, MinExceptkHours text, empAutoId int)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "Date" text, "ShiftName" text,
    "ShiftEndTime" text, "OutTime" text, "LateExit" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.Code, d.EmpName, d.LevelName, to_char(d.Day, 'DD/MM/YYYY'), d.ShiftName, d.ShiftEnd, d.OutTime,
           TA_Fn_HhMm(TA_Fn_MinutesAfter(d.OutTime, d.ShiftEnd))
    FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                  Designation, Gender, swipeCard, empAutoId, Shift) d
    WHERE d.OutTime IS NOT NULL AND d.ShiftEnd IS NOT NULL AND coalesce(d.Shift_Id, 1) <> 1
      AND TA_Fn_MinutesAfter(d.OutTime, d.ShiftEnd) > TA_Fn_ManMinutes(NULLIF(trim(MinExceptkHours), ''))
    ORDER BY d.Code, d.Day;
END $$;

-- Punctuality report (R06): per employee over the period, the days worked (present or on duty), the days late in,
-- the days early out, the punctual days (neither) and the punctuality percentage of the days worked.
-- TA_SP_SelectPunctuality below returns these rows (the report pages pass p15 = 1) or, for p15 = 0 (the
-- graphical view's feed), one row with the series "DD/MM/YYYY:punctual days,..." of the period in date order.
DROP FUNCTION IF EXISTS TA_SP_SelectPunctuality(text, text, text, int, text, text, int, int, text, text, text, int, int, text, int, int);
CREATE OR REPLACE FUNCTION TA_Fn_PunctualityRows(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, empAutoId int, p15 int)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "WorkedDays" int, "LateInDays" int,
    "EarlyOutDays" int, "PunctualDays" int, "Punctuality" numeric)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT x.Code, x.EmpName, x.LevelName, x.worked, x.late, x.early, x.punctual,
           CASE WHEN x.worked = 0 THEN 0 ELSE round(x.punctual * 100.0 / x.worked, 2) END
    FROM (SELECT d.Code, d.EmpName, d.LevelName,
                 count(*) FILTER (WHERE d.Status IN ('P', 'OD'))::int AS worked,
                 count(*) FILTER (WHERE d.Status IN ('P', 'OD') AND TA_Fn_ManMinutes(d.LateIn) > 0)::int AS late,
                 count(*) FILTER (WHERE d.Status IN ('P', 'OD') AND TA_Fn_ManMinutes(d.EarlyOut) > 0)::int AS early,
                 count(*) FILTER (WHERE d.Status IN ('P', 'OD') AND TA_Fn_ManMinutes(d.LateIn) = 0 AND TA_Fn_ManMinutes(d.EarlyOut) = 0)::int AS punctual
          FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                        Designation, Gender, swipeCard, empAutoId, Shift) d
          GROUP BY d.Code, d.EmpName, d.LevelName) x
    ORDER BY x.Code;
END $$;

CREATE FUNCTION TA_SP_SelectPunctuality(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, empAutoId int, p15 int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor;
BEGIN
    IF p15 = 0 THEN
        OPEN c1 FOR SELECT coalesce(string_agg(to_char(g.Day, 'DD/MM/YYYY') || ':' || g.n, ',' ORDER BY g.Day), '') AS "Series"
            FROM (SELECT d.Day, count(*) FILTER (WHERE TA_Fn_ManMinutes(d.LateIn) = 0 AND TA_Fn_ManMinutes(d.EarlyOut) = 0) AS n
                  FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                                Designation, Gender, swipeCard, empAutoId, Shift) d
                  WHERE d.Status IN ('P', 'OD') GROUP BY d.Day) g;
    ELSE
        OPEN c1 FOR SELECT * FROM TA_Fn_PunctualityRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16);
    END IF;
    RETURN NEXT c1;
END $$;

-- Detailed attendance (R03): one row per processed day with the grid's grouping columns (Month, Employee Id,
-- Shift Name).
CREATE OR REPLACE FUNCTION TA_SP_SelectDetailAttend(FromDate text, ToDate text, EmpId text, EmployeeName text, Level text,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text,
    EmployeeCategory int, EmployeeType int, empAutoId int)
RETURNS TABLE("Employee Id" text, "Employee Name" text, "Department" text, "Month" text, "Date" text, "Shift Name" text,
    "In Time" text, "Out Time" text, "Work Hours" text, "Late In" text, "Early Out" text, "OT" text, "Status" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.Code, d.EmpName, d.LevelName, to_char(d.Day, 'Mon YYYY'), to_char(d.Day, 'DD/MM/YYYY'), d.ShiftName,
           coalesce(d.InTime, ''), coalesce(d.OutTime, ''), d.HrsWork, d.LateIn, d.EarlyOut, d.HrsOT, d.Status
    FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                  Designation, Gender, swipeCard, empAutoId, 0) d
    ORDER BY d.Code, d.Day;
END $$;

-- The same days for the licensed (Angler) layout, whose caller passes no category or type.
CREATE OR REPLACE FUNCTION TA_SP_SelectDetailAttend_Old(FromDate text, ToDate text, EmpId text, EmployeeName text, Level text,
    UserGroupName text, GradeLevel text, swipeCard text, empAutoId int, Designation int, Gender text, ParentLevelId int, p12 int)
RETURNS TABLE("Employee Id" text, "Employee Name" text, "Department" text, "Month" text, "Date" text, "Shift Name" text,
    "In Time" text, "Out Time" text, "Work Hours" text, "Late In" text, "Early Out" text, "OT" text, "Status" text)
LANGUAGE sql AS $$
    SELECT * FROM TA_SP_SelectDetailAttend(FromDate, ToDate, EmpId, EmployeeName, Level, UserGroupName, GradeLevel,
        swipeCard, ParentLevelId, Designation, Gender, 0, 0, empAutoId);
$$;

-- Monthly attendance (R04): per employee and month of the period ('Mon YYYY'), the shifts of the days worked, the days
-- processed, their first and last date, the first in and last out, the hours late in, the days and hours early out,
-- the days with overtime, the hours worked short of MinWorkHours, the average hours of a day worked, the days worked
-- and the absent dates, then the days present, absent, on leave, on duty, week off and holiday, the days late in, the
-- worked and overtime hours (HH:MM), and the days worked short of MinWorkHours. The grid groups by "Month",
-- "Employee Id" or "Shift Name" and shows columns 6-15 and 17 only for the 161 package.
CREATE OR REPLACE FUNCTION TA_Fn_MonthlyAttendanceRows(Proc_TA_RptMonthlyAttendanceLabour text, MinWorkHours text,
    FromDate text, ToDate text, EmployeeName text, Level text, EmpId text, EmployeeCategory int, EmployeeType int,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, Shift int,
    MonthlydataLoading int, empAutoId int, p18 int)
RETURNS TABLE("Employee Id" text, "Employee Name" text, "Department" text, "Month" text, "Shift Name" text, "Days" int,
    "From Date" text, "To Date" text, "First In" text, "Last Out" text, "Late In Hours" text, "Early Out" int,
    "Early Out Hours" text, "OT Days" int, "Short Hours" text, "Average Work Hours" text, "Worked Days" int,
    "Absent Dates" text, "Present" int, "Absent" int, "Leave" int, "OnDuty" int, "WeekOff" int, "Holiday" int,
    "LateIn" int, "WorkHours" text, "OTHours" text, "LessThanMinHours" int)
LANGUAGE plpgsql AS $$
DECLARE v_min int := TA_Fn_ManMinutes(NULLIF(trim(MinWorkHours), ''));
BEGIN
    RETURN QUERY
    SELECT d.Code, d.EmpName, d.LevelName, to_char(min(d.Day), 'Mon YYYY'),
           coalesce(string_agg(DISTINCT d.ShiftName, ', ') FILTER (WHERE d.Status IN ('P', 'OD')), ''), count(*)::int,
           to_char(min(d.Day), 'DD/MM/YYYY'), to_char(max(d.Day), 'DD/MM/YYYY'), coalesce(min(d.InTime), ''), coalesce(max(d.OutTime), ''),
           TA_Fn_HhMm(sum(TA_Fn_ManMinutes(d.LateIn))::int), count(*) FILTER (WHERE TA_Fn_ManMinutes(d.EarlyOut) > 0)::int,
           TA_Fn_HhMm(sum(TA_Fn_ManMinutes(d.EarlyOut))::int), count(*) FILTER (WHERE TA_Fn_ManMinutes(d.HrsOT) > 0)::int,
           TA_Fn_HhMm(sum(v_min - TA_Fn_ManMinutes(d.HrsWork)) FILTER (WHERE v_min > 0 AND d.Status = 'P' AND TA_Fn_ManMinutes(d.HrsWork) < v_min)::int),
           TA_Fn_HhMm((sum(TA_Fn_ManMinutes(d.HrsWork)) / NULLIF(count(*) FILTER (WHERE d.Status IN ('P', 'OD')), 0))::int),
           count(*) FILTER (WHERE d.Status IN ('P', 'OD'))::int,
           coalesce(string_agg(to_char(d.Day, 'DD/MM/YYYY'), ', ' ORDER BY d.Day) FILTER (WHERE d.Status = 'A'), ''),
           count(*) FILTER (WHERE d.Status = 'P')::int, count(*) FILTER (WHERE d.Status = 'A')::int,
           count(*) FILTER (WHERE d.Status = 'L')::int, count(*) FILTER (WHERE d.Status = 'OD')::int,
           count(*) FILTER (WHERE d.Status = 'WO')::int, count(*) FILTER (WHERE d.Status = 'H')::int,
           count(*) FILTER (WHERE TA_Fn_ManMinutes(d.LateIn) > 0)::int,
           TA_Fn_HhMm(sum(TA_Fn_ManMinutes(d.HrsWork))::int), TA_Fn_HhMm(sum(TA_Fn_ManMinutes(d.HrsOT))::int),
           count(*) FILTER (WHERE v_min > 0 AND d.Status = 'P' AND TA_Fn_ManMinutes(d.HrsWork) < v_min)::int
    FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                  Designation, Gender, swipeCard, empAutoId, Shift) d
    GROUP BY d.Code, d.EmpName, d.LevelName, date_trunc('month', d.Day)
    ORDER BY d.Code, date_trunc('month', d.Day);
END $$;

-- The monthly attendance: the labour layout (Proc_TA_RptMonthlyAttendanceLabour, each employee's days,
-- a short day marked absent; 82_attendance_exception_reports.sql) or the totals of each employee and month (any other layout).
CREATE OR REPLACE FUNCTION TA_SP_SelectMonthlyAttendanceReport(Proc_TA_RptMonthlyAttendanceLabour text, MinWorkHours text,
    FromDate text, ToDate text, EmployeeName text, Level text, EmpId text, EmployeeCategory int, EmployeeType int,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, Shift int,
    MonthlydataLoading int, empAutoId bigint, p18 int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'monthly';
BEGIN
    IF Proc_TA_RptMonthlyAttendanceLabour = 'Proc_TA_RptMonthlyAttendanceLabour' THEN
        OPEN c FOR SELECT * FROM TA_Fn_MonthlyAttendanceLabourRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19);
    ELSE
        OPEN c FOR SELECT * FROM TA_Fn_MonthlyAttendanceRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18::int, $19);
    END IF;
    RETURN NEXT c;
END $$;

-- Leave policy not allocated (R10): the active employees of the filters who have no leave policy covering the
-- period (an allocation whose dates, when given, overlap it).
CREATE OR REPLACE FUNCTION TA_SP_LeavePolicyNotAllocationReport(FromDate text, ToDate text, EmployeeName text, Level text,
    EmpId text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, empAutoId int)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "DateOfJoining" text)
LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(FromDate), '')::date; v_to date := NULLIF(trim(ToDate), '')::date;
BEGIN
    RETURN QUERY
    SELECT e.Code, e.EmpName, e.LevelName, to_char(x.DateOfJoining, 'DD/MM/YYYY')
    FROM TA_Fn_MatchingEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation, Gender, swipeCard, empAutoId) e
    JOIN TA_Tbl_Employee x ON x.Employee_Id = e.Employee_Id
    WHERE lower(coalesce(x.Employee_Status, 'Active')) = 'active'
      AND NOT EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p
                      WHERE p.Employee_Id = e.Employee_Id
                        AND (p.FromDate IS NULL OR v_to IS NULL OR p.FromDate <= v_to)
                        AND (p.ToDate IS NULL OR v_from IS NULL OR p.ToDate >= v_from))
    ORDER BY e.Code;
END $$;

-- Permission report (R10): the permissions of the filters' employees dated in the period, of a status ('All'/empty =
-- any; Approved, Forwarded, Pending, Rejected), with the hours and the report's totals per employee.
CREATE OR REPLACE FUNCTION TA_SP_SelectPermissionReport(FromDate text, ToDate text, EmployeeName text, Level text, EmpId text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, Status text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, empAutoId int)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "PermissionDate" text, "FromTime" text,
    "ToTime" text, "NoOfHours" text, "Reason" text, "Status" text, "TotalHours" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT e.Code, e.EmpName, e.LevelName, to_char(p.Permission_Date, 'DD/MM/YYYY'), to_char(p.Permission_FromTime, 'HH24:MI'),
           to_char(p.Permission_ToTime, 'HH24:MI'), TA_Fn_HhMm((extract(epoch FROM p.Permission_ToTime - p.Permission_FromTime) / 60)::int),
           coalesce(p.Reason, ''), p.Status::text,
           TA_Fn_HhMm((sum(extract(epoch FROM p.Permission_ToTime - p.Permission_FromTime) / 60) OVER (PARTITION BY e.Code))::int)
    FROM TA_Fn_MatchingEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation, Gender, swipeCard, empAutoId) e
    JOIN TA_Tbl_Permission p ON p.Employee_Id = e.Employee_Id AND p.IsDeleted = 0
    WHERE p.Permission_Date::date BETWEEN NULLIF(trim(FromDate), '')::date AND NULLIF(trim(ToDate), '')::date
      AND (coalesce(TA_SP_SelectPermissionReport.Status, '') IN ('', 'All', '0')
           OR lower(p.Status) LIKE lower(left(TA_SP_SelectPermissionReport.Status, 5)) || '%')
    ORDER BY e.Code, p.Permission_Date;
END $$;

-- First-in punch difference (R05): the days whose first in-punch is more than strMaxDeviationHrs (HH:MM; empty =
-- any minute) from the shift's start, early (-) or late (+).
CREATE OR REPLACE FUNCTION TA_SP_GetFirstInPunchDifference(EmpId text, Level text, FromDate text, ToDate text, EmployeeName text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, empAutoId int, strMaxDeviationHrs text,
    Replace text, ParentLevelId int)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "Date" text, "ShiftName" text,
    "ShiftStartTime" text, "FirstIn" text, "Difference" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.Code, d.EmpName, d.LevelName, to_char(d.Day, 'DD/MM/YYYY'), d.ShiftName, d.ShiftStart, d.InTime,
           CASE WHEN TA_Fn_MinutesAfter(d.InTime, d.ShiftStart) < 0 THEN '-' ELSE '+' END || TA_Fn_HhMm(abs(TA_Fn_MinutesAfter(d.InTime, d.ShiftStart)))
    FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                  0, '', '', empAutoId, 0) d
    WHERE d.InTime IS NOT NULL AND d.ShiftStart IS NOT NULL AND coalesce(d.Shift_Id, 1) <> 1
      AND abs(TA_Fn_MinutesAfter(d.InTime, d.ShiftStart)) > TA_Fn_ManMinutes(NULLIF(trim(strMaxDeviationHrs), ''))
    ORDER BY d.Code, d.Day;
END $$;

-- The minimum weekly work hours of an employee's category (Monday to Saturday, kept HH:MM) as the category page reads
-- them (':' for '.', so 44:30 is 44.3), one decimal; 0 without a category or hours.
CREATE OR REPLACE FUNCTION TA_Fn_CategoryWeekHours(EmployeeId int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT round(replace(c.MonToSat_WorkHrs, ':', '.')::numeric, 1) FROM TA_Tbl_Employee e
                     JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = e.CategoryId
                     WHERE e.Employee_Id = $1 AND coalesce(c.MonToSat_WorkHrs, '') <> ''), 0.0);
$$;

-- Weekly work hours (R08): the processed days of the period (first result: each day's in, out, late-in, early-out and
-- worked hours, also in minutes, and its week) and, per employee and week (Monday start), the days worked and the worked
-- and overtime hours (second result, the report's summary), with the category, its minimum weekly hours and the minutes
-- to deduct for the week's holidays and leave (the category's daily hours, kept HH:MM, for each such day).
CREATE OR REPLACE FUNCTION TA_SP_SelectWeeklyWorkHours(EmpId text, Level text, FromDate text, ToDate text, empName text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Shift int, Designation int, Gender text, empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'weekly_days'; c2 refcursor := 'weekly_weeks';
BEGIN
    OPEN c1 FOR SELECT d.Code AS "Employee_Code_Id", d.EmpName AS "EmployeeName", d.Day AS "Date",
                       coalesce(d.InTime, '') AS "InTime", coalesce(d.OutTime, '') AS "OutTime", d.HrsWork AS "WorkHours",
                       d.HrsOT AS "OTHours", d.Status AS "Status", to_char(d.Day, 'FMDay') AS "Day", d.LateIn AS "LateIn",
                       d.EarlyOut AS "EarlyExit", d.HrsWork AS "WorkingHours", TA_Fn_ManMinutes(d.LateIn) AS "LateInMins",
                       TA_Fn_ManMinutes(d.EarlyOut) AS "EarlyOutMins", TA_Fn_ManMinutes(d.HrsWork) AS "TotalMinsWorked",
                       to_char(date_trunc('week', d.Day), 'YYYYMMDD') AS "weekOrder", TA_Fn_CategoryWeekHours(d.Employee_Id) AS "DefinedWorkHours"
        FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, empName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                          Designation, Gender, swipeCard, empAutoId, Shift) d
        ORDER BY d.Code, d.Day;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT d.Code AS "Employee_Code_Id", d.EmpName AS "EmployeeName", d.LevelName AS "LevelName",
                       to_char(date_trunc('week', d.Day), 'DD/MM/YYYY') AS "WeekFrom",
                       to_char(date_trunc('week', d.Day) + interval '6 days', 'DD/MM/YYYY') AS "WeekTo",
                       count(*) FILTER (WHERE d.Status IN ('P', 'OD'))::int AS "WorkedDays",
                       TA_Fn_HhMm(sum(TA_Fn_ManMinutes(d.HrsWork))::int) AS "WorkHours",
                       TA_Fn_HhMm(sum(TA_Fn_ManMinutes(d.HrsOT))::int) AS "OTHours",
                       min(c.CategoryName)::text AS "CategoryName", TA_Fn_CategoryWeekHours(d.Employee_Id) AS "DefinedWorkHours",
                       (count(*) FILTER (WHERE d.Status IN ('H', 'L')) * TA_Fn_ManMinutes(min(c.WeekDay_WorkHrs)))::int AS "HoursToDeduct",
                       TA_Fn_HhMm(sum(TA_Fn_ManMinutes(d.HrsWork))::int) AS "ActualWorkHours"
        FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, empName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                          Designation, Gender, swipeCard, empAutoId, Shift) d
        LEFT JOIN TA_Tbl_Employee x ON x.Employee_Id = d.Employee_Id
        LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = x.CategoryId
        GROUP BY d.Code, d.EmpName, d.LevelName, d.Employee_Id, date_trunc('week', d.Day)
        ORDER BY d.Code, date_trunc('week', d.Day);
    RETURN NEXT c2;
END $$;

-- Employees who are someone's reporting person / leave sanctioning authority (the daily leave report's filters).
CREATE OR REPLACE FUNCTION TA_SP_SelectReportingPerson_Angler()
RETURNS TABLE("employee_id" int, "Name" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND EXISTS (SELECT 1 FROM TA_Tbl_Employee r WHERE r.Reporting_To = e.Employee_Id AND r.IsDeleted = 0)
    ORDER BY 2;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectSanctioningPerson_Angler()
RETURNS TABLE("employee_id" int, "Name" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND EXISTS (SELECT 1 FROM TA_Tbl_Employee r WHERE r.Leave_Sanc_Authority = e.Employee_Id AND r.IsDeleted = 0)
    ORDER BY 2;
$$;

-- Daily attendance (R03): the filters' employees on one day (of a work location allocated for the day; 0 = any), with
-- the day's shift, in and out, worked hours, late-in, early-out and status ('Not Processed' when the day has no
-- processed row).
CREATE OR REPLACE FUNCTION Proc_TA_RptDailyAttendance(Level text, FromDate text, EmployeeName text, EmpId text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, ParentLevelId int, Designation int,
    Gender text, Shift int, empAutoId int, Location int)
RETURNS TABLE("Employee Id" text, "Employee Name" text, "Department" text, "Date" text, "Shift Name" text,
    "In Time" text, "Out Time" text, "Work Hours" text, "Late In" text, "Early Out" text, "Status" text)
LANGUAGE plpgsql AS $$
DECLARE v_day date := NULLIF(trim(FromDate), '')::date;
BEGIN
    RETURN QUERY
    SELECT e.Code, e.EmpName, e.LevelName, to_char(v_day, 'DD/MM/YYYY'), coalesce(s.Shift_Name, '')::text,
           coalesce(NULLIF(p.InTime, '0'), '')::text, coalesce(NULLIF(p.OutTime, '0'), '')::text, coalesce(p.HrsWork, '0')::text,
           coalesce(p.LateIn, '0')::text, coalesce(p.EarlyOut, '0')::text, coalesce(p.LeaveType, 'Not Processed')::text
    FROM TA_Fn_MatchingEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation, Gender, '', empAutoId) e
    LEFT JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = e.Code AND p.Date::date = v_day
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = p.Shift_Id
    WHERE (coalesce(Shift, 0) = 0 OR p.Shift_Id = Shift)
      AND (coalesce(Location, 0) = 0 OR EXISTS (SELECT 1 FROM TA_Tbl_ShiftAllocationLocation sl
                                               WHERE sl.EmployeeId = e.Employee_Id AND sl.ShiftDate = v_day AND sl.LocationId = Location))
    ORDER BY e.Code;
END $$;

-- The days a deduction configuration (TA_Tbl_NoDaysDeduction row of the kind) takes for a number of minutes: the
-- days of the first range (start and end minutes, inclusive) holding them, else 0.
CREATE OR REPLACE FUNCTION TA_Fn_DeductionDays(Kind text, Minutes int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT r.days FROM TA_Tbl_NoDaysDeduction d,
        LATERAL (VALUES (1, d.StartTime1, d.EndTime1, d.Day1), (2, d.StartTime2, d.EndTime2, d.Day2), (3, d.StartTime3, d.EndTime3, d.Day3),
                        (4, d.StartTime4, d.EndTime4, d.Day4), (5, d.StartTime5, d.EndTime5, d.Day5), (6, d.StartTime6, d.EndTime6, d.Day6)) r(n, s, e, days)
        WHERE d.ConfigType = Kind AND r.s IS NOT NULL AND r.e IS NOT NULL AND Minutes BETWEEN r.s AND r.e
        ORDER BY r.n LIMIT 1), 0);
$$;

-- Daily wages deduction (R14): per processed day of the period (first result), the days deducted for coming in late
-- (the late entry ranges, on the late-in minutes), for short work (the work hours ranges, on the worked minutes of a
-- present day) and for an absence (one day); the second result has each employee's totals (the summary layout).
CREATE OR REPLACE FUNCTION TA_SP_GetDailyWagesDetails(FromDate text, ToDate text, EmployeeName text, Level text, EmpId text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, ParentLevelId int, Designation int,
    Gender text, Shift int, empAutoId int, num int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'wages_days'; c2 refcursor := 'wages_totals';
BEGIN
    OPEN c1 FOR SELECT x.Code AS "Employee_Code_Id", x.EmpName AS "EmployeeName", to_char(x.Day, 'DD/MM/YYYY') AS "Date",
                       x.Status AS "Status", x.LateIn AS "LateIn", x.HrsWork AS "WorkHours", x.late_d AS "LateDeduction",
                       x.work_d AS "WorkHoursDeduction", x.absent_d AS "AbsentDeduction", x.late_d + x.work_d + x.absent_d AS "TotalDeduction"
        FROM TA_Fn_WageDeductionDays(FromDate, ToDate, EmployeeName, Level, EmpId, EmployeeCategory, EmployeeType, ParentLevelId,
                                     Designation, Gender, Shift, empAutoId) x
        ORDER BY x.Code, x.Day;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT x.Code AS "Employee_Code_Id", x.EmpName AS "EmployeeName",
                       TA_Fn_HhMm(sum(TA_Fn_ManMinutes(x.HrsWork))::int) AS "WorkHours", sum(x.late_d) AS "LateDeduction",
                       sum(x.work_d) AS "WorkHoursDeduction", sum(x.absent_d) AS "AbsentDeduction",
                       sum(x.late_d + x.work_d + x.absent_d) AS "TotalDeduction"
        FROM TA_Fn_WageDeductionDays(FromDate, ToDate, EmployeeName, Level, EmpId, EmployeeCategory, EmployeeType, ParentLevelId,
                                     Designation, Gender, Shift, empAutoId) x
        GROUP BY x.Code, x.EmpName ORDER BY x.Code;
    RETURN NEXT c2;
END $$;

-- The processed days of the daily wages report with each day's deductions.
CREATE OR REPLACE FUNCTION TA_Fn_WageDeductionDays(FromDate text, ToDate text, EmployeeName text, Level text, EmpId text,
    EmployeeCategory int, EmployeeType int, ParentLevelId int, Designation int, Gender text, Shift int, empAutoId int)
RETURNS TABLE(Code text, EmpName text, Day date, Status text, LateIn text, HrsWork text, late_d numeric, work_d numeric, absent_d numeric)
LANGUAGE sql STABLE AS $$
    SELECT d.Code, d.EmpName, d.Day, d.Status, d.LateIn, d.HrsWork,
           CASE WHEN d.Status = 'P' THEN TA_Fn_DeductionDays('LateEntry', TA_Fn_ManMinutes(d.LateIn)) ELSE 0 END,
           CASE WHEN d.Status = 'P' THEN TA_Fn_DeductionDays('WorkHours', TA_Fn_ManMinutes(d.HrsWork)) ELSE 0 END,
           CASE WHEN d.Status = 'A' THEN 1::numeric ELSE 0 END
    FROM TA_Fn_ProcessedShiftDays(FromDate, ToDate, EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                  Designation, Gender, '', empAutoId, Shift) d;
$$;

-- The employees of the daily leave/permission report: of the organisation nodes (Level list, else ParentLevelId's
-- subtree), those the requester (EmpId, 0 = any) may report on, reporting to / sanctioned by the person chosen (0 = any).
CREATE OR REPLACE FUNCTION TA_Fn_DailyLeaveReportEmployees(Level text, EmpId int, ReportingTo int, SanctioningAuthority int, ParentLevelId int)
RETURNS TABLE(Employee_Id int, Code text, EmpName text) LANGUAGE sql STABLE AS $$
    SELECT e.Employee_Id, e.Code, e.EmpName
    FROM TA_Fn_MatchingEmployees('', '', Level, ParentLevelId, 0, 0, 0, '', '', EmpId) e
    JOIN TA_Tbl_Employee x ON x.Employee_Id = e.Employee_Id
    WHERE (coalesce(ReportingTo, 0) = 0 OR x.Reporting_To = ReportingTo)
      AND (coalesce(SanctioningAuthority, 0) = 0 OR x.Leave_Sanc_Authority = SanctioningAuthority);
$$;

-- Weekly work hours, Angler layout (R08): the same days and week totals as the standard report.
CREATE OR REPLACE FUNCTION TA_SP_SelectWeeklyWorkHours_Angler(EmpId text, Level text, FromDate text, ToDate text, empName text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, empAutoId int,
    ParentLevelId int, Shift int)
RETURNS SETOF refcursor LANGUAGE sql AS $$
    SELECT * FROM TA_SP_SelectWeeklyWorkHours(EmpId, Level, FromDate, ToDate, empName, EmployeeCategory, EmployeeType,
        UserGroupName, GradeLevel, swipeCard, ParentLevelId, Shift, 0, 'Both', empAutoId);
$$;

-- Leave analysis notes (R10): dated notes kept with the leave analysis report.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveAnalysisNotes_Angler (
    RowId        serial PRIMARY KEY,
    EntryDate    date NOT NULL,
    Notes        text NOT NULL DEFAULT '',
    CreatedBy    int,
    CreatedDate  timestamp NOT NULL DEFAULT now(),
    ModifiedBy   int,
    ModifiedDate timestamp,
    IsDeleted    int NOT NULL DEFAULT 0
);

CREATE OR REPLACE FUNCTION TA_SP_InsertLeaveAnalysisNotes_Angler(Notes text, EntryDate text, CreatedBy int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_LeaveAnalysisNotes_Angler (EntryDate, Notes, CreatedBy) VALUES (EntryDate::date, coalesce(Notes, ''), CreatedBy);
$$;

-- Mode D deletes the note (kept, marked deleted); any other mode changes its text (and date when given).
CREATE OR REPLACE FUNCTION TA_SP_UpdateLeaveAnalysisNotes_Angler(Mode text, RowId int, Notes text, ModifiedBy int, EntryDate text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'D' THEN
        UPDATE TA_Tbl_LeaveAnalysisNotes_Angler n SET IsDeleted = 1, ModifiedBy = TA_SP_UpdateLeaveAnalysisNotes_Angler.ModifiedBy, ModifiedDate = now()
        WHERE n.RowId = TA_SP_UpdateLeaveAnalysisNotes_Angler.RowId;
    ELSE
        UPDATE TA_Tbl_LeaveAnalysisNotes_Angler n SET Notes = coalesce(TA_SP_UpdateLeaveAnalysisNotes_Angler.Notes, ''),
            EntryDate = coalesce(NULLIF(trim(TA_SP_UpdateLeaveAnalysisNotes_Angler.EntryDate), '')::date, n.EntryDate),
            ModifiedBy = TA_SP_UpdateLeaveAnalysisNotes_Angler.ModifiedBy, ModifiedDate = now()
        WHERE n.RowId = TA_SP_UpdateLeaveAnalysisNotes_Angler.RowId;
    END IF;
END $$;

-- The notes of the month of a day (M/d/yyyy), by date.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveAnalysisNotes_Angler(Date text)
RETURNS TABLE("RowId" int, "EntryDate" timestamp, "Notes" text) LANGUAGE sql AS $$
    SELECT n.RowId, n.EntryDate::timestamp, n.Notes FROM TA_Tbl_LeaveAnalysisNotes_Angler n
    WHERE n.IsDeleted = 0 AND date_trunc('month', n.EntryDate) = date_trunc('month', $1::date)
    ORDER BY n.EntryDate, n.RowId;
$$;

-- Leave analysis (R10): per employee over the period, the leave taken planned (applied before it began), unplanned
-- with intimation (applied on or after its first day) and unplanned without intimation (absent days), each kind
-- counted only when its flag is given (Planned, WI, WOI; none given = all). Dates as the report lays them out:
-- leave "dd/MM/yyyy (type)" or "dd/MM/yyyy to dd/MM/yyyy (type)", permissions "dd/MM/yyyy hh:mm-hh:mm", absences "dd/MM/yyyy".
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveAnalysis(FromDate text, ToDate text, EmpId text, EmployeeName text, Level text,
    UserGroupName text, GradeLevel text, strLeavePlanned text, strLeaveWI text, strLeaveWOI text, empAutoId int)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "PlannedDays" numeric, "UnPlannedWIDays" numeric,
    "UnPlannedWOIDays" int, "LeaveDate" text, "PermiDate" text, "AbsentDate" text)
LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(FromDate), '')::date;
        v_to date := coalesce(NULLIF(trim(ToDate), '')::date, NULLIF(trim(FromDate), '')::date);
        v_all boolean := coalesce(strLeavePlanned, '') = '' AND coalesce(strLeaveWI, '') = '' AND coalesce(strLeaveWOI, '') = '';
BEGIN
    RETURN QUERY
    WITH e AS (SELECT * FROM TA_Fn_MatchingEmployees(EmpId, EmployeeName, Level, 0, 0, 0, 0, '', '', empAutoId)),
    lv AS (SELECT a.Employee_Id, a.Leave_FromDate, a.Leave_ToDate, a.NumberOfDays, coalesce(t.LeaveType, '')::text AS lt,
                  (a.LeaveApplication_LeaveApplicationDate::date < a.Leave_FromDate) AS planned
           FROM TA_Tbl_LeaveApplication a LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
           WHERE a.IsDeleted = 0 AND a.Status NOT IN ('Rejected', 'Cancelled')
             AND a.Leave_FromDate <= v_to AND a.Leave_ToDate >= v_from),
    lk AS (SELECT * FROM lv WHERE (planned AND (v_all OR strLeavePlanned = 'Planned')) OR (NOT planned AND (v_all OR strLeaveWI = 'WI'))),
    ab AS (SELECT x.Employee_Id, p.Date::date AS d FROM e x JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = x.Code
           WHERE p.LeaveType = 'A' AND p.Date::date BETWEEN v_from AND v_to AND (v_all OR strLeaveWOI = 'WOI')),
    pm AS (SELECT p.Employee_Id, p.Permission_FromTime, p.Permission_ToTime FROM TA_Tbl_Permission p
           WHERE p.IsDeleted = 0 AND p.Status NOT IN ('Rejected', 'Cancelled') AND p.Permission_Date::date BETWEEN v_from AND v_to)
    SELECT x.Code, x.EmpName, x.LevelName,
           coalesce((SELECT sum(l.NumberOfDays) FROM lk l WHERE l.Employee_Id = x.Employee_Id AND l.planned), 0),
           coalesce((SELECT sum(l.NumberOfDays) FROM lk l WHERE l.Employee_Id = x.Employee_Id AND NOT l.planned), 0),
           (SELECT count(*)::int FROM ab WHERE ab.Employee_Id = x.Employee_Id),
           (SELECT string_agg(to_char(l.Leave_FromDate, 'DD/MM/YYYY') || CASE WHEN l.Leave_ToDate > l.Leave_FromDate
                    THEN ' to ' || to_char(l.Leave_ToDate, 'DD/MM/YYYY') ELSE '' END || ' (' || l.lt || ')', ', ' ORDER BY l.Leave_FromDate)
            FROM lk l WHERE l.Employee_Id = x.Employee_Id),
           (SELECT string_agg(to_char(p.Permission_FromTime, 'DD/MM/YYYY HH24:MI') || '-' || to_char(p.Permission_ToTime, 'HH24:MI'), ', ' ORDER BY p.Permission_FromTime)
            FROM pm p WHERE p.Employee_Id = x.Employee_Id),
           (SELECT string_agg(to_char(ab.d, 'DD/MM/YYYY'), ', ' ORDER BY ab.d) FROM ab WHERE ab.Employee_Id = x.Employee_Id)
    FROM e x
    WHERE EXISTS (SELECT 1 FROM lk l WHERE l.Employee_Id = x.Employee_Id) OR EXISTS (SELECT 1 FROM ab WHERE ab.Employee_Id = x.Employee_Id)
       OR EXISTS (SELECT 1 FROM pm WHERE pm.Employee_Id = x.Employee_Id)
    ORDER BY x.Code;
END $$;

-- Monthly attendance for the 161 package's layout: the same counts as the standard monthly report.
CREATE OR REPLACE FUNCTION TA_SP_SelectMonthlyAttendance_Ardlysis(MinWorkHours text, FromDate text, ToDate text, EmployeeName text,
    Level text, EmpId text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, Shift int, MonthlydataLoading int, empAutoId int)
RETURNS TABLE("Employee Id" text, "Employee Name" text, "Department" text, "Month" text, "Shift Name" text, "Days" int,
    "From Date" text, "To Date" text, "First In" text, "Last Out" text, "Late In Hours" text, "Early Out" int,
    "Early Out Hours" text, "OT Days" int, "Short Hours" text, "Average Work Hours" text, "Worked Days" int,
    "Absent Dates" text, "Present" int, "Absent" int, "Leave" int, "OnDuty" int, "WeekOff" int, "Holiday" int,
    "LateIn" int, "WorkHours" text, "OTHours" text, "LessThanMinHours" int)
LANGUAGE sql AS $$
    SELECT * FROM TA_Fn_MonthlyAttendanceRows('', MinWorkHours, FromDate, ToDate, EmployeeName, Level, EmpId,
        EmployeeCategory, EmployeeType, UserGroupName, GradeLevel, swipeCard, ParentLevelId, Designation, Gender, Shift,
        MonthlydataLoading, empAutoId, 0);
$$;

-- Detailed attendance for the XML (Tally) export: the same processed days as the detailed report.
CREATE OR REPLACE FUNCTION TA_SP_DetailAttendanceforExportTally(FromDate text, ToDate text, EmpId text, EmployeeName text, Level text,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text,
    EmployeeCategory int, EmployeeType int, empAutoId int)
RETURNS TABLE("Employee Id" text, "Employee Name" text, "Department" text, "Month" text, "Date" text, "Shift Name" text,
    "In Time" text, "Out Time" text, "Work Hours" text, "Late In" text, "Early Out" text, "OT" text, "Status" text)
LANGUAGE sql AS $$
    SELECT * FROM TA_SP_SelectDetailAttend(FromDate, ToDate, EmpId, EmployeeName, Level, UserGroupName, GradeLevel,
        swipeCard, ParentLevelId, Designation, Gender, EmployeeCategory, EmployeeType, empAutoId);
$$;
