-- Analysis report (D04): department-wise presence and absence, the year's leave / late in / absent /
-- early exit days per month with a prediction for the months to come, the month grids, and a shift's
-- check-in buckets, all from the processed days (TA_Tbl_ProcessedData, written by TA_Fn_ProcessDay).

-- A date the page passes: dd-MMM-yyyy, MMM-yyyy (the first of that month), yyyy-MM-dd, or d/M/yyyy
-- (day first, as the page writes today's date, unless the second part cannot be a month).
CREATE OR REPLACE FUNCTION TA_Fn_ChartDate(Value text)
RETURNS date LANGUAGE plpgsql STABLE AS $$
DECLARE v text := trim(coalesce(Value, '')); p text[];
BEGIN
    IF v ~ '^\d{1,2}-[A-Za-z]{3}-\d{4}$' THEN RETURN to_date(v, 'DD-Mon-YYYY'); END IF;
    IF v ~ '^[A-Za-z]{3}-\d{4}$' THEN RETURN to_date('01-' || v, 'DD-Mon-YYYY'); END IF;
    IF v ~ '^\d{4}-\d{1,2}-\d{1,2}' THEN RETURN substr(v, 1, 10)::date; END IF;
    IF v ~ '^\d{1,2}[/-]\d{1,2}[/-]\d{4}' THEN
        p := regexp_split_to_array(split_part(v, ' ', 1), '[/-]');
        IF p[2]::int > 12 THEN RETURN make_date(p[3]::int, p[1]::int, p[2]::int); END IF;
        RETURN make_date(p[3]::int, p[2]::int, p[1]::int);
    END IF;
    RETURN NULL;
END $$;

-- The processed days of the period (a month-only FromDate means that whole month) with the
-- employee's department (its organisation level), for the company / level subtree given (0 = all).
CREATE OR REPLACE FUNCTION TA_Fn_ChartDepartmentDays(LevelId int, CompanyId int, FromDate text, ToDate text)
RETURNS TABLE(Department text, Day date, LeaveType text) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_from date := TA_Fn_ChartDate(FromDate); v_to date := coalesce(TA_Fn_ChartDate(ToDate), TA_Fn_ChartDate(FromDate));
        v_nodes int[];
BEGIN
    IF trim(FromDate) ~ '^[A-Za-z]{3}-\d{4}$' THEN v_to := (v_from + interval '1 month' - interval '1 day')::date; END IF;
    IF coalesce(nullif(LevelId, 0), nullif(CompanyId, 0)) IS NOT NULL THEN
        v_nodes := string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes(coalesce(nullif(LevelId, 0), CompanyId), '') n), ',')::int[];
    END IF;
    RETURN QUERY
    SELECT l.LevelName::text, d.Date::date, d.LeaveType::text
    FROM TA_Tbl_ProcessedData d
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = d.Employee_Code_Id AND e.IsDeleted = 0
    JOIN TA_Tbl_Org_Levels l ON l.LevelId = TA_Fn_EmployeeLevel(e.Employee_Id)
    WHERE d.Date::date BETWEEN v_from AND v_to AND (v_nodes IS NULL OR l.LevelId = ANY (v_nodes));
END $$;

-- Department-wise attendance: the departments, then per department its present count on the first
-- day (Day1_Present_Count) and its present share of the processed days of the period in percent
-- (present and on duty count as present).
CREATE OR REPLACE FUNCTION TA_SP_SelectDepartmentwiseChart(LevelId int, CompanyId int, FromDate text, ToDate text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'dept_names'; c2 refcursor := 'dept_present'; v_first date := TA_Fn_ChartDate(FromDate);
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS tmp_chart_dept (name text, day1 int, pct numeric) ON COMMIT DROP;
    DELETE FROM tmp_chart_dept;
    INSERT INTO tmp_chart_dept
    SELECT x.Department, count(*) FILTER (WHERE x.Day = v_first AND x.LeaveType IN ('P', 'OD'))::int,
           round(100.0 * count(*) FILTER (WHERE x.LeaveType IN ('P', 'OD')) / count(*), 2)
    FROM TA_Fn_ChartDepartmentDays(LevelId, CompanyId, FromDate, ToDate) x GROUP BY x.Department;
    OPEN c1 FOR SELECT t.name AS "name" FROM tmp_chart_dept t ORDER BY t.name;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT t.name AS "name", t.day1 AS "Day1_Present_Count", t.pct AS "TotalPercenatge" FROM tmp_chart_dept t ORDER BY t.name;
    RETURN NEXT c2;
END $$;

-- Department-wise absence: the departments, then per department its absent share of the processed days
-- in percent, of the day (Report_Type 0) or of the day's month (1).
CREATE OR REPLACE FUNCTION TA_SP_SelectAbsentDepartmentwiseChart(LevelId int, CompanyId int, FromDate text, ToDate text, Report_Type text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'absdept_names'; c2 refcursor := 'absdept_absent';
        v_from date := TA_Fn_ChartDate(FromDate); v_to date := coalesce(TA_Fn_ChartDate(ToDate), TA_Fn_ChartDate(FromDate));
BEGIN
    IF Report_Type = '1' THEN
        v_from := date_trunc('month', v_from)::date;
        v_to := (v_from + interval '1 month' - interval '1 day')::date;
    END IF;
    CREATE TEMP TABLE IF NOT EXISTS tmp_chart_absdept (name text, pct numeric) ON COMMIT DROP;
    DELETE FROM tmp_chart_absdept;
    INSERT INTO tmp_chart_absdept
    SELECT x.Department, round(100.0 * count(*) FILTER (WHERE x.LeaveType = 'A') / count(*), 2)
    FROM TA_Fn_ChartDepartmentDays(LevelId, CompanyId, v_from::text, v_to::text) x GROUP BY x.Department;
    OPEN c1 FOR SELECT t.name AS "name" FROM tmp_chart_absdept t ORDER BY t.name;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT t.name AS "name", t.pct AS "TotalPercenatge" FROM tmp_chart_absdept t ORDER BY t.name;
    RETURN NEXT c2;
END $$;

-- The years of the year settings.
CREATE OR REPLACE FUNCTION TA_SP_SelectDashBoardYear()
RETURNS TABLE("YearSettings_Id" int, "StartYear" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT y.YearSettings_Id, y.StartYear::text FROM TA_Tbl_YearSettings y ORDER BY y.StartYear;
END $$;

-- An employee's reporting manager and leave sanction authority (0 when none).
CREATE OR REPLACE FUNCTION TA_SP_SelectNewDashBoardemployeeGet(EmployeeId int)
RETURNS TABLE("Reporting_To" int, "Leave_Sanc_Authority" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT coalesce(e.Reporting_To, 0), coalesce(e.Leave_Sanc_Authority, 0)
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1;
END $$;

-- The employees reporting to an employee or whose leave it sanctions.
CREATE OR REPLACE FUNCTION TA_SP_SelectNewDashBoardReportToEmployee(EmployeeId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT e.Employee_Id, e.Employee_Code_Id::text FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND (e.Reporting_To = $1 OR e.Leave_Sanc_Authority = $1) ORDER BY e.Employee_Code_Id;
END $$;

-- The employee (id, code) the page starts from.
CREATE OR REPLACE FUNCTION TA_SP_getEmployeeAutoIdById(EmployeeId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT e.Employee_Id, e.Employee_Code_Id::text FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1;
END $$;

-- The employee with this code.
CREATE OR REPLACE FUNCTION TA_SP_getEmployeeFilterEmpCode(EmployeeCode text)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT e.Employee_Id, e.Employee_Code_Id::text FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND lower(e.Employee_Code_Id) = lower(trim($1));
END $$;

-- The processed days the analysis covers: everybody's for the administrator's own view (Login_Type
-- Admin, employee 1), else the employee's.
CREATE OR REPLACE FUNCTION TA_Fn_ChartDays(Login_Type text, EmployeeId int)
RETURNS SETOF TA_Tbl_ProcessedData LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT d.* FROM TA_Tbl_ProcessedData d
    WHERE (coalesce(Login_Type, '') = 'Admin' AND EmployeeId = 1)
       OR d.Employee_Code_Id = (SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmployeeId);
END $$;

-- Whether a processed day is of the kind counted: L leave, A absent, LateIn, EarlyOut.
CREATE OR REPLACE FUNCTION TA_Fn_ChartKind(d TA_Tbl_ProcessedData, Kind text)
RETURNS boolean LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE Kind WHEN 'LateIn' THEN coalesce(d.LateIn, '0') NOT IN ('0', '00:00', '')
                     WHEN 'EarlyOut' THEN coalesce(d.EarlyOut, '0') NOT IN ('0', '00:00', '')
                     ELSE d.LeaveType = Kind END
$$;

-- Twelve rows, January to December of the year (the 4-digit year in Year): the days of the kind per
-- month up to the month of the latest processed day of the year; each later month is predicted as
-- the average (rounded) of the months from the first month with processed days to that latest one.
CREATE OR REPLACE FUNCTION TA_Fn_ChartPrediction(Year text, Login_Type text, EmployeeId int, Kind text)
RETURNS TABLE("Month" int, "LeaveDaysCount" int) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_year int := substring(Year from '\d{4}')::int; v_first int; v_last int; v_avg int;
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS tmp_chart_month (m int, cnt int, days int) ON COMMIT DROP;
    DELETE FROM tmp_chart_month;
    INSERT INTO tmp_chart_month
    SELECT g, count(d.ProcessedData_Id) FILTER (WHERE TA_Fn_ChartKind(d, Kind))::int, count(d.ProcessedData_Id)::int
    FROM generate_series(1, 12) g
    LEFT JOIN TA_Fn_ChartDays(Login_Type, EmployeeId) d ON extract(year FROM d.Date) = v_year AND extract(month FROM d.Date) = g
    GROUP BY g;
    SELECT min(t.m), max(t.m) INTO v_first, v_last FROM tmp_chart_month t WHERE t.days > 0;
    SELECT round(avg(t.cnt))::int INTO v_avg FROM tmp_chart_month t WHERE t.m BETWEEN v_first AND v_last;
    RETURN QUERY SELECT t.m, CASE WHEN t.m > coalesce(v_last, 12) THEN v_avg ELSE t.cnt END
    FROM tmp_chart_month t ORDER BY t.m;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectPredectionChart(Year text, Login_Type text, EmployeeId int)
RETURNS TABLE("Month" int, "LeaveDaysCount" int) LANGUAGE plpgsql AS $$
BEGIN RETURN QUERY SELECT * FROM TA_Fn_ChartPrediction(Year, Login_Type, EmployeeId, 'L'); END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectPredectionChartforLateIN(Year text, Login_Type text, EmployeeId int)
RETURNS TABLE("Month" int, "LeaveDaysCount" int) LANGUAGE plpgsql AS $$
BEGIN RETURN QUERY SELECT * FROM TA_Fn_ChartPrediction(Year, Login_Type, EmployeeId, 'LateIn'); END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectPredectionChartforAbsnet(Year text, Login_Type text, EmployeeId int)
RETURNS TABLE("Month" int, "LeaveDaysCount" int) LANGUAGE plpgsql AS $$
BEGIN RETURN QUERY SELECT * FROM TA_Fn_ChartPrediction(Year, Login_Type, EmployeeId, 'A'); END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectPredectionChartforEarlyExit(Year text, Login_Type text, EmployeeId int)
RETURNS TABLE("Month" int, "LeaveDaysCount" int) LANGUAGE plpgsql AS $$
BEGIN RETURN QUERY SELECT * FROM TA_Fn_ChartPrediction(Year, Login_Type, EmployeeId, 'EarlyOut'); END $$;

-- The year's months with processed days: the counts of each kind (the grid hides EmployeeId and
-- MonthKey, the yyyy-MM the month grid is asked for).
CREATE OR REPLACE FUNCTION TA_SP_getEmployeeDetailForYearGrid(Year text, Login_Type text, EmployeeId int)
RETURNS TABLE("EmployeeId" int, "MonthKey" text, "Month" text, "Present" int, "Absent" int, "Leave" int,
              "Late In" int, "Early Exit" int) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_year int := substring(Year from '\d{4}')::int;
BEGIN
    RETURN QUERY
    SELECT EmployeeId, to_char(date_trunc('month', d.Date), 'YYYY-MM'), to_char(date_trunc('month', d.Date), 'Mon-YYYY'),
           count(*) FILTER (WHERE d.LeaveType IN ('P', 'OD'))::int, count(*) FILTER (WHERE d.LeaveType = 'A')::int,
           count(*) FILTER (WHERE d.LeaveType = 'L')::int, count(*) FILTER (WHERE TA_Fn_ChartKind(d, 'LateIn'))::int,
           count(*) FILTER (WHERE TA_Fn_ChartKind(d, 'EarlyOut'))::int
    FROM TA_Fn_ChartDays(Login_Type, EmployeeId) d
    WHERE extract(year FROM d.Date) = v_year
    GROUP BY date_trunc('month', d.Date) ORDER BY date_trunc('month', d.Date);
END $$;

-- The month's (yyyy-MM) days that were not plain present on time: leave, absent, late in, early exit;
-- everybody's for employee 1 (the administrator), else the employee's.
CREATE OR REPLACE FUNCTION TA_SP_getEmployeeDetailForMonthGrid(Month text, EmployeeId int)
RETURNS TABLE("Employee Code" text, "Employee Name" text, "Date" text, "In Time" text, "Out Time" text, "Status" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT d.Employee_Code_Id::text, trim(concat_ws(' ', e.Employee_FirstName, e.Employee_LastName)), to_char(d.Date, 'DD/MM/YYYY'),
           d.InTime::text, d.OutTime::text,
           concat_ws(' ', CASE d.LeaveType WHEN 'L' THEN 'Leave' WHEN 'A' THEN 'Absent' END,
                     CASE WHEN TA_Fn_ChartKind(d, 'LateIn') THEN 'Late In' END, CASE WHEN TA_Fn_ChartKind(d, 'EarlyOut') THEN 'Early Exit' END)
    FROM TA_Fn_ChartDays(CASE WHEN EmployeeId = 1 THEN 'Admin' END, EmployeeId) d
    LEFT JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = d.Employee_Code_Id
    WHERE to_char(d.Date, 'YYYY-MM') = Month
      AND (d.LeaveType IN ('L', 'A') OR TA_Fn_ChartKind(d, 'LateIn') OR TA_Fn_ChartKind(d, 'EarlyOut'))
    ORDER BY d.Date, d.Employee_Code_Id;
END $$;

-- The live shifts the check-in chart offers.
CREATE OR REPLACE FUNCTION TA_SP_SelectShiftChartAnalysis()
RETURNS TABLE("Shift_Id" int, "Shift_ShortName" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT s.Shift_Id, s.Shift_ShortName::text FROM TA_Tbl_Shift s WHERE s.Isdeleted = 0 ORDER BY s.Shift_ShortName, s.Shift_Id;
END $$;

-- Check-in buckets of a shift's processed days FromDate..ToDate (yyyy-MM-dd) in steps of Hours from the
-- shift start: the bounds (start, start + Hours, start + 2 Hours) and the counts of in punches up to
-- the start, up to the first and the second bound, later, and the days on leave.
CREATE OR REPLACE FUNCTION TA_SP_SelectPeiChartForCheckINChart(FromDate text, ToDate text, ShiftId int, Hours text)
RETURNS TABLE("ShiftBeforeTime" text, "ShiftB1" text, "ShiftB2" text, "BeforeShift" int, "Betweeen1" int,
              "Between2" int, "LateBeyondlimit" int, "LeaveEmployees" int) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_start time; v_step interval := make_interval(mins => round(coalesce(nullif(trim(Hours), '')::numeric, 1) * 60)::int);
BEGIN
    SELECT s.Shift_StartTime::time INTO v_start FROM TA_Tbl_Shift s WHERE s.Shift_Id = ShiftId;
    RETURN QUERY
    SELECT to_char(v_start, 'HH24:MI'), to_char(v_start + v_step, 'HH24:MI'), to_char(v_start + 2 * v_step, 'HH24:MI'),
           count(*) FILTER (WHERE i <= v_start)::int,
           count(*) FILTER (WHERE i > v_start AND i <= v_start + v_step)::int,
           count(*) FILTER (WHERE i > v_start + v_step AND i <= v_start + 2 * v_step)::int,
           count(*) FILTER (WHERE i > v_start + 2 * v_step)::int,
           count(*) FILTER (WHERE lt = 'L')::int
    FROM (SELECT CASE WHEN d.InTime ~ '^\d{1,2}:\d{2}' THEN d.InTime::time END AS i, d.LeaveType AS lt
          FROM TA_Tbl_ProcessedData d
          WHERE d.Shift_Id = ShiftId AND d.Date::date BETWEEN FromDate::date AND ToDate::date) x;
END $$;

-- Graphical view (R02): the report procedures its feed (GetGraphicalReportData.aspx) calls answer in a
-- graph mode too (absentees p16 = 2; late in, early out, early entry p15/p14 = 0; the report pages pass
-- other values): one row with the series "date:count,..." of the report's rows per day, in date order
-- (the absentees with a trailing comma, which the feed cuts, and a second table with their number of
-- employees). The report rows themselves come from the TA_Fn_*Rows functions of 82_attendance_exception_reports.sql, wrapped
-- unchanged.

CREATE FUNCTION TA_SP_SelectAbsent(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, absentType int, empAutoId bigint, p16 int, ContAbsentDays int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    IF p16 = 2 THEN
        OPEN c1 FOR SELECT coalesce(string_agg(g.d || ':' || g.n, ',' ORDER BY g.k) || ',', '') AS "Series"
            FROM (SELECT a."Date" AS d, to_date(a."Date", 'MM/DD/YYYY') AS k, count(*) AS n FROM TA_Fn_SelectAbsentRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18) a GROUP BY a."Date") g;
        RETURN NEXT c1;
        OPEN c2 FOR SELECT count(DISTINCT a."Employee_Code_Id")::int AS "Absentees" FROM TA_Fn_SelectAbsentRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18) a;
        RETURN NEXT c2;
        RETURN;
    ELSE
        OPEN c1 FOR SELECT * FROM TA_Fn_SelectAbsentRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18);
    END IF;
    RETURN NEXT c1;
END $$;

CREATE FUNCTION TA_SP_SelectLateInstanceReport(EmpId text, Level text, FromDate text, ToDate text, EmployeeName text, Shift int, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, empAutoId bigint, p15 int, MinExceptkHours text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor;
BEGIN
    IF p15 = 0 THEN
        OPEN c1 FOR SELECT coalesce(string_agg(g.d || ':' || g.n, ',' ORDER BY g.k), '') AS "Series"
            FROM (SELECT a."Date" AS d, to_date(a."Date", 'DD/MM/YYYY') AS k, count(*) AS n FROM TA_Fn_SelectLateInstanceRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17) a GROUP BY a."Date") g;
    ELSE
        OPEN c1 FOR SELECT * FROM TA_Fn_SelectLateInstanceRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17);
    END IF;
    RETURN NEXT c1;
END $$;

CREATE FUNCTION TA_SP_SelectEarlyOutReportNew(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, p14 int, MinExceptkHours text, empAutoId bigint)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor;
BEGIN
    IF p14 = 0 THEN
        OPEN c1 FOR SELECT coalesce(string_agg(g.d || ':' || g.n, ',' ORDER BY g.k), '') AS "Series"
            FROM (SELECT a."Date" AS d, to_date(a."Date", 'DD/MM/YYYY') AS k, count(*) AS n FROM TA_Fn_SelectEarlyOutRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17) a GROUP BY a."Date") g;
    ELSE
        OPEN c1 FOR SELECT * FROM TA_Fn_SelectEarlyOutRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17);
    END IF;
    RETURN NEXT c1;
END $$;

CREATE FUNCTION TA_SP_SelectEarlyEntryReport(EmpId text, Level text, FromDate text, ToDate text, EmployeeName text, Shift int, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, p14 int, MinExceptkHours text, EmpAutoID bigint)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor;
BEGIN
    IF p14 = 0 THEN
        OPEN c1 FOR SELECT coalesce(string_agg(g.d || ':' || g.n, ',' ORDER BY g.k), '') AS "Series"
            FROM (SELECT a."Date" AS d, to_date(a."Date", 'DD/MM/YYYY') AS k, count(*) AS n FROM TA_Fn_SelectEarlyEntryRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17) a GROUP BY a."Date") g;
    ELSE
        OPEN c1 FOR SELECT * FROM TA_Fn_SelectEarlyEntryRows($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17);
    END IF;
    RETURN NEXT c1;
END $$;
