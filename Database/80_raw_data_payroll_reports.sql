-- Reports (R04 total days, R05 raw data / canteen / in-out, R08 deviation, R09 overtime
-- muster, R10 leave (Angler), R11 on-duty entries, R14 payroll grid): computed from the processed
-- attendance (TA_Tbl_ProcessedData), the swipes (TA_Tbl_RawData), leave and on-duty applications and
-- the masters. The employees of a report are those of the employee report's filters (TA_SP_SelectEmployee).

-- The terminals' reader ids for the raw data report's device filter.
CREATE OR REPLACE FUNCTION TA_SP_select_DevicesIds()
RETURNS TABLE("DeviceId" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT DISTINCT t.Terminal_ReaderID::text FROM TA_Tbl_Terminal t WHERE NOT t.IsDeleted ORDER BY 1;
END $$;

-- hh:mm text (as processing writes it; '0'/empty none) to minutes.
CREATE OR REPLACE FUNCTION TA_Fn_HoursToMinutes(t text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce(trim(t), '') IN ('', '0') OR position(':' in t) = 0 THEN coalesce(NULLIF(regexp_replace(coalesce(t, ''), '\D', '', 'g'), '')::int * 60, 0)
                ELSE split_part(trim(t), ':', 1)::int * 60 + split_part(trim(t), ':', 2)::int END
$$;

-- Minutes to hh:mm text (negative with a leading '-').
CREATE OR REPLACE FUNCTION TA_Fn_MinutesToHours(m int)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN m < 0 THEN '-' ELSE '' END || (abs(m) / 60)::text || ':' || lpad((abs(m) % 60)::text, 2, '0')
$$;

-- Raw data report: the swipes (not void) of the employees of the filters between the dates, of all
-- (ProcessType 0), processed (1) or not yet processed (2) swipes, of one terminal (DeviceId, 'All' = any);
-- the Excel export's terminal name, status (Process) and remedy (Resolution, 'Processed' when none).
CREATE OR REPLACE FUNCTION TA_SP_RawData(Fromdate text, Todate text, EmpId text, EmployeeName text, UserGroupName text,
    ParentLevelId int, EmployeeCategory int, EmployeeType int, Designation int, Gender text, ProcessType int, empAutoId int, DeviceId text)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "CardNo" text, "PunchDate" text, "PunchTime" text,
    "PunchType" text, "DeviceId" text, "Source" text, "Terminal_Name" text, "Process" text, "Resolution" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s."employee_id", s."empname", s."name", r.CardNo::text, to_char(r.PunchDate, 'DD/MM/YYYY'), to_char(r.PunchTime, 'HH24:MI'),
           r.PunchType::text, t.Terminal_ReaderID::text, r.Source::text, t.Terminal_Name::text,
           CASE WHEN r.IsProcessed = 1 THEN 'Processed' ELSE 'Not Processed' END,
           CASE WHEN r.IsProcessed = 1 THEN 'Processed' ELSE 'Reprocess the day' END
    FROM TA_SP_SelectEmployee('', '', EmpId, 0, EmployeeName, '', EmployeeCategory, EmployeeType, 'All', UserGroupName, '', '', '',
                              ParentLevelId, Designation, TA_SP_RawData.Gender, empAutoId, 0) s
    JOIN TA_Tbl_RawData r ON r.Employee_Code_Id = s."employee_id"
    LEFT JOIN TA_Tbl_Terminal t ON t.Terminal_Id = r.Terminal_Id
    WHERE NOT r.IsVoid
      AND r.PunchDate BETWEEN coalesce(NULLIF(trim(Fromdate), '')::date, '-infinity') AND coalesce(NULLIF(trim(Todate), '')::date, 'infinity')
      AND (coalesce(ProcessType, 0) = 0 OR (ProcessType = 1) = (r.IsProcessed = 1))
      AND (coalesce(TA_SP_RawData.DeviceId, '') IN ('', '0', 'All') OR t.Terminal_ReaderID = TA_SP_RawData.DeviceId)
    ORDER BY s."employee_id", r.PunchDate, r.PunchTime;
END $$;

-- Total days report: per employee of the filters, the days worked between the dates (processed days
-- present; with TotalDays 'IncludingOD' also the on-duty days), only those with at least NoOfDays.
CREATE OR REPLACE FUNCTION TA_SP_SelectTotalDaysWorkedReport(FromDate text, ToDate text, EmployeeName text, Level text, EmpId text,
    EmployeeCategory int, EmployeeType int, NoOfDays int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, TotalDays text, empAutoId int)
RETURNS TABLE("Employee Code" text, "Employee Name" text, "Department" text, "Designation" text, "Present Days" int, "OnDuty Days" int,
    "Total Days Worked" int)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT * FROM (
        SELECT s."employee_id", s."empname", s."name", s."TitleName",
               count(*) FILTER (WHERE p.LeaveType = 'P')::int AS present, count(*) FILTER (WHERE p.LeaveType = 'OD')::int AS od,
               (count(*) FILTER (WHERE p.LeaveType = 'P' OR (p.LeaveType = 'OD' AND TotalDays = 'IncludingOD')))::int AS total
        FROM TA_SP_SelectEmployee('', '', EmpId, 0, EmployeeName, Level, EmployeeCategory, EmployeeType, 'All', UserGroupName, GradeLevel,
                                  '', swipeCard, ParentLevelId, TA_SP_SelectTotalDaysWorkedReport.Designation,
                                  TA_SP_SelectTotalDaysWorkedReport.Gender, empAutoId, 0) s
        JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = s."employee_id"
        WHERE p.Date::date BETWEEN coalesce(NULLIF(trim(FromDate), '')::date, '-infinity') AND coalesce(NULLIF(trim(ToDate), '')::date, 'infinity')
        GROUP BY s."employee_id", s."empname", s."name", s."TitleName") x
    WHERE x.total >= coalesce(NoOfDays, 0)
    ORDER BY 1;
END $$;

-- On-duty entry report: the on-duty requests of the employees of the filters that overlap the dates,
-- of a status ('All' = any not deleted, 'Deleted' = the deleted ones), with their days.
CREATE OR REPLACE FUNCTION TA_SP_SelectOnDutyEntryReport(EmployeeName text, EmpId text, FromDate text, ToDate text, Level text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, Status text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, empAutoId int)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "FromDate" text, "FromTime" text, "ToDate" text,
    "ToTime" text, "NoOfDays" int, "Reason" text, "Status" text, "AppliedOn" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s."employee_id", s."empname", s."name", to_char(o.FromDate, 'DD/MM/YYYY'), o.FromTime::text, to_char(o.ToDate, 'DD/MM/YYYY'),
           o.ToTime::text, (o.ToDate - o.FromDate + 1)::int, o.Reason::text, o.Status::text, to_char(o.EntryDate, 'DD/MM/YYYY')
    FROM TA_SP_SelectEmployee('', '', EmpId, 0, EmployeeName, Level, EmployeeCategory, EmployeeType, 'All', UserGroupName, GradeLevel,
                              '', swipeCard, ParentLevelId, Designation, TA_SP_SelectOnDutyEntryReport.Gender, empAutoId, 0) s
    JOIN TA_Tbl_OnDuty o ON o.EmployeeId = s."employee_id"
    WHERE o.FromDate <= coalesce(NULLIF(trim(TA_SP_SelectOnDutyEntryReport.ToDate), '')::date, 'infinity')
      AND o.ToDate >= coalesce(NULLIF(trim(TA_SP_SelectOnDutyEntryReport.FromDate), '')::date, '-infinity')
      AND CASE WHEN TA_SP_SelectOnDutyEntryReport.Status = 'Deleted' THEN o.IsDeleted = 1
               ELSE o.IsDeleted = 0 AND (coalesce(TA_SP_SelectOnDutyEntryReport.Status, '') IN ('', 'All') OR o.Status = TA_SP_SelectOnDutyEntryReport.Status) END
    ORDER BY s."employee_id", o.FromDate;
END $$;

-- Leave report (Angler): the leave applications of the employees of the filters that overlap the dates,
-- of a leave type (id or name; 'All'/'0' = any) and of the statuses listed (comma separated, the
-- viewer's quotes ignored), with chkunplan 1 only the unplanned ones (applied on or after the first
-- day of leave: 'WI' applied on that day, 'WOI' after it) (Table); the months of the period (Table1).
DROP FUNCTION IF EXISTS TA_SP_SelectLeave_Angler(text, text, text, int, text, text, text, text, int, int, text, text, text, int, int, int, int, text);
CREATE FUNCTION TA_SP_SelectLeave_Angler(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text,
    LeaveType text, Status text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    empAutoId int, chkunplan int, ParentLevelId int, Designation int, Gender text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE v_status text[] := string_to_array(replace(replace(coalesce(TA_SP_SelectLeave_Angler.Status, ''), '''', ''), ' ', ''), ',');
    v_from date := NULLIF(trim(FromDate), '')::date; v_to date := NULLIF(trim(ToDate), '')::date;
    c1 refcursor := 'leave_angler'; c2 refcursor := 'leave_angler_months';
BEGIN
    OPEN c1 FOR
    SELECT x."Employee_Code_Id", x."EmployeeName", x."LevelName", x."LeaveType", x."FromDate", x."ToDate", x."NoOfDays", x."AppliedOn",
           x."Status", x."Planned", x."Reason"
    FROM (
        SELECT s."employee_id" AS "Employee_Code_Id", s."empname" AS "EmployeeName", s."name" AS "LevelName", lt.LeaveType::text AS "LeaveType",
               to_char(a.Leave_FromDate, 'DD/MM/YYYY') AS "FromDate", to_char(a.Leave_ToDate, 'DD/MM/YYYY') AS "ToDate", a.NumberOfDays AS "NoOfDays",
               to_char(a.LeaveApplication_LeaveApplicationDate, 'DD/MM/YYYY') AS "AppliedOn", a.Status::text AS "Status",
               CASE WHEN a.LeaveApplication_LeaveApplicationDate::date < a.Leave_FromDate THEN 'Planned'
                    WHEN a.LeaveApplication_LeaveApplicationDate::date = a.Leave_FromDate THEN 'WI' ELSE 'WOI' END AS "Planned",
               a.Reason::text AS "Reason", a.Leave_FromDate AS sortdate
        FROM TA_SP_SelectEmployee('', '', EmpId, Shift, EmployeeName, Level, EmployeeCategory, EmployeeType, 'All', UserGroupName, GradeLevel,
                                  '', swipeCard, ParentLevelId, Designation, TA_SP_SelectLeave_Angler.Gender, empAutoId, 0) s
        JOIN TA_Tbl_LeaveApplication a ON a.Employee_Id = s."empAutoId"
        LEFT JOIN TA_Tbl_LeaveType lt ON lt.LeaveType_Id = a.LeaveType_Id
        WHERE a.IsDeleted = 0
          AND a.Leave_FromDate <= coalesce(v_to, 'infinity') AND a.Leave_ToDate >= coalesce(v_from, '-infinity')
          AND (coalesce(TA_SP_SelectLeave_Angler.LeaveType, '') IN ('', '0', 'All') OR a.LeaveType_Id::text = TA_SP_SelectLeave_Angler.LeaveType
               OR lt.LeaveType = TA_SP_SelectLeave_Angler.LeaveType)
          AND (coalesce(array_length(v_status, 1), 0) = 0 OR 'All' = ANY (v_status) OR a.Status = ANY (v_status))) x
    WHERE coalesce(chkunplan, 0) = 0 OR x."Planned" <> 'Planned'
    ORDER BY x."Employee_Code_Id", x.sortdate;
    RETURN NEXT c1;
    OPEN c2 FOR
    SELECT to_char(m, 'FMMonth YYYY') AS "MonthName", extract(month FROM m)::int AS "MonthNo", extract(year FROM m)::int AS "Year"
    FROM generate_series(date_trunc('month', coalesce(v_from, v_to, current_date)), coalesce(v_to, v_from, current_date), interval '1 month') m;
    RETURN NEXT c2;
END $$;

-- Canteen report: the swipes of an occasion (punch type; 'All'/empty = any punch type) of the employees
-- of the filters between the dates (Table), and per day and occasion the number of employees and
-- swipes (Table1); with a shift only the days the employee was processed on that shift.
CREATE OR REPLACE FUNCTION TA_SP_SelectCanteenReport(EmpId text, Level text, FromDate text, ToDate text, EmployeeName text, Shift int,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, ParentLevelId int, Designation int, Gender text,
    OccasionType text, empAutoId bigint, Export int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'canteen_detail'; c2 refcursor := 'canteen_summary';
BEGIN
    DROP TABLE IF EXISTS canteen_swipes;
    CREATE TEMP TABLE canteen_swipes AS
    SELECT s."employee_id" AS code, s."empname" AS ename, s."name" AS lname, r.PunchDate AS pdate, r.PunchTime AS ptime, r.PunchType::text AS occasion
    FROM TA_SP_SelectEmployee('', '', EmpId, Shift, EmployeeName, Level, EmployeeCategory, EmployeeType, 'All', UserGroupName, GradeLevel,
                              '', '', ParentLevelId, Designation, TA_SP_SelectCanteenReport.Gender, empAutoId::int, 0) s
    JOIN TA_Tbl_RawData r ON r.Employee_Code_Id = s."employee_id"
    WHERE NOT r.IsVoid AND coalesce(r.PunchType, '') <> ''
      AND r.PunchDate BETWEEN coalesce(NULLIF(trim(FromDate), '')::date, '-infinity') AND coalesce(NULLIF(trim(ToDate), '')::date, 'infinity')
      AND (coalesce(OccasionType, '') IN ('', '0', 'All') OR r.PunchType = OccasionType)
      AND (coalesce(Shift, 0) = 0 OR EXISTS (SELECT 1 FROM TA_Tbl_ProcessedData p WHERE p.Employee_Code_Id = r.Employee_Code_Id
                                              AND p.Date::date = r.PunchDate AND p.Shift_Id = Shift));
    OPEN c1 FOR SELECT code AS "Employee_Code_Id", ename AS "EmployeeName", lname AS "LevelName", to_char(pdate, 'DD/MM/YYYY') AS "Date",
                       to_char(ptime, 'HH24:MI') AS "Time", occasion AS "Occasion"
                FROM canteen_swipes ORDER BY pdate, occasion, code, ptime;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT to_char(pdate, 'DD/MM/YYYY') AS "Date", occasion AS "Occasion", count(DISTINCT code)::int AS "Employees",
                       count(*)::int AS "Swipes"
                FROM canteen_swipes GROUP BY pdate, occasion ORDER BY pdate, occasion;
    RETURN NEXT c2;
END $$;

-- Deviation report: per employee of the filters and processed day worked (present or on duty) between
-- the dates, the hours worked against the hours of the day's shift, where they differ (Deviation =
-- worked - shift hours, hh:mm).
CREATE OR REPLACE FUNCTION TA_SP_GetDeviationEmployeesDetails(EmpId text, EmployeeName text, Level text, EmployeeCategory text,
    EmployeeType text, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, FromDate text, ToDate text,
    Designation int, Gender text, empAutoId int, ReportType text)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "Date" text, "Shift" text, "InTime" text, "OutTime" text,
    "ShiftHours" text, "WorkedHours" text, "Deviation" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s."employee_id", s."empname", to_char(p.Date, 'DD/MM/YYYY'), sh.Shift_ShortName::text, p.InTime::text, p.OutTime::text,
           TA_Fn_MinutesToHours(TA_Fn_HoursToMinutes(sh.Shift_TotalWorkingHours)), TA_Fn_MinutesToHours(TA_Fn_HoursToMinutes(p.HrsWork)),
           TA_Fn_MinutesToHours(TA_Fn_HoursToMinutes(p.HrsWork) - TA_Fn_HoursToMinutes(sh.Shift_TotalWorkingHours))
    FROM TA_SP_SelectEmployee('', '', EmpId, 0, EmployeeName, Level, NULLIF(EmployeeCategory, '')::int, NULLIF(EmployeeType, '')::int, 'All',
                              UserGroupName, GradeLevel, '', swipeCard, ParentLevelId, Designation, TA_SP_GetDeviationEmployeesDetails.Gender, empAutoId, 0) s
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = s."employee_id"
    JOIN TA_Tbl_Shift sh ON sh.Shift_Id = p.Shift_Id
    WHERE p.Date::date BETWEEN coalesce(NULLIF(trim(FromDate), '')::date, '-infinity') AND coalesce(NULLIF(trim(ToDate), '')::date, 'infinity')
      AND p.LeaveType IN ('P', 'OD')
      AND TA_Fn_HoursToMinutes(p.HrsWork) <> TA_Fn_HoursToMinutes(sh.Shift_TotalWorkingHours)
    ORDER BY s."employee_id", p.Date;
END $$;

-- Overtime muster: per employee of the filters, the hours worked (Table) and the overtime (Table1) of
-- each day of the period (D1 = the first day, up to 31 days; hh:mm, empty when not processed) with the
-- period's total; Table2 is the caption row (Day, then dd/MM of each day).
CREATE OR REPLACE FUNCTION TA_SP_GetEmployeesWorkHours_OvertimeDetails(EmpId text, EmployeeName text, Level text, EmployeeCategory text,
    EmployeeType text, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, FromDate text, ToDate text,
    Designation int, Gender text, empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(FromDate), '')::date; v_to date := NULLIF(trim(ToDate), '')::date;
    c1 refcursor := 'ot_muster_work'; c2 refcursor := 'ot_muster_ot'; c3 refcursor := 'ot_muster_days';
    v_cols text := ''; v_caps text := ''; v_sql text;
BEGIN
    DROP TABLE IF EXISTS ot_muster_minutes;
    CREATE TEMP TABLE ot_muster_minutes AS
    SELECT s."employee_id" AS code, s."empname" AS ename, (p.Date::date - v_from + 1) AS dn,
           TA_Fn_HoursToMinutes(p.HrsWork) AS work, TA_Fn_HoursToMinutes(p.HrsOT) AS ot
    FROM TA_SP_SelectEmployee('', '', EmpId, 0, EmployeeName, Level, NULLIF(EmployeeCategory, '')::int, NULLIF(EmployeeType, '')::int, 'All',
                              UserGroupName, GradeLevel, '', swipeCard, ParentLevelId, Designation,
                              TA_SP_GetEmployeesWorkHours_OvertimeDetails.Gender, empAutoId, 0) s
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = s."employee_id"
    WHERE p.Date::date BETWEEN v_from AND least(v_to, v_from + 30);
    FOR i IN 1..31 LOOP
        v_cols := v_cols || format(', coalesce(TA_Fn_MinutesToHours((sum(%%1$s) FILTER (WHERE dn = %s))::int), '''') AS "D%s"', i, i);
        v_caps := v_caps || format(', %L::text AS "D%s"', CASE WHEN v_from + i - 1 <= v_to THEN to_char(v_from + i - 1, 'DD/MM') ELSE '' END, i);
    END LOOP;
    v_sql := 'SELECT code AS "Employee_Code_Id", ename AS "EmployeeName"' || v_cols || ', TA_Fn_MinutesToHours(sum(%1$s)::int) AS "Total" '
          || 'FROM ot_muster_minutes GROUP BY code, ename ORDER BY code';
    OPEN c1 FOR EXECUTE format(v_sql, 'work');
    RETURN NEXT c1;
    OPEN c2 FOR EXECUTE format(v_sql, 'ot');
    RETURN NEXT c2;
    OPEN c3 FOR EXECUTE 'SELECT ''Day''::text AS "Caption"' || v_caps;
    RETURN NEXT c3;
END $$;

-- Muster roll (employee in/out report), summary: per employee of the filters the status of each day of the
-- period (D1 = the first day, up to 31 days: P present, A absent, WO weekly off, H holiday, L leave, OD
-- on duty; empty when not processed) with the days of each status, the hours worked and the overtime
-- (Table); the caption row (Day, then dd/MM of each day) (Table1).
DROP FUNCTION IF EXISTS TA_SP_SelectInOutEmployeeSummary(text, text, text, text, text, text, text, text, int, text, text, int, text, int);
CREATE FUNCTION TA_SP_SelectInOutEmployeeSummary(strEmpId text, EmployeeName text, Level text, empCat text, EmpType text,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, strfdate text, strtdate text, Designation int, Gender text,
    empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(strfdate), '')::date; v_to date := NULLIF(trim(strtdate), '')::date;
    c1 refcursor := 'muster_summary'; c2 refcursor := 'muster_summary_days'; v_cols text := '';
BEGIN
    PERFORM TA_Fn_FillMusterRoll(strEmpId, EmployeeName, Level, empCat, EmpType, UserGroupName, GradeLevel, swipeCard, ParentLevelId, v_from, v_to,
                                 Designation, TA_SP_SelectInOutEmployeeSummary.Gender, empAutoId);
    FOR i IN 1..31 LOOP
        v_cols := v_cols || format(', coalesce(max(status) FILTER (WHERE dn = %s), '''') AS "D%s"', i, i);
    END LOOP;
    OPEN c1 FOR EXECUTE 'SELECT code AS "Employee_Code_Id", ename AS "EmployeeName"' || v_cols
        || ', count(*) FILTER (WHERE status = ''P'')::int AS "Present", count(*) FILTER (WHERE status = ''A'')::int AS "Absent"'
        || ', count(*) FILTER (WHERE status = ''WO'')::int AS "WeeklyOff", count(*) FILTER (WHERE status = ''H'')::int AS "Holiday"'
        || ', count(*) FILTER (WHERE status = ''L'')::int AS "Leave", count(*) FILTER (WHERE status = ''OD'')::int AS "OnDuty"'
        || ', TA_Fn_MinutesToHours(sum(work)::int) AS "WorkedHours", TA_Fn_MinutesToHours(sum(ot)::int) AS "OTHours"'
        || ' FROM muster_roll_days GROUP BY code, ename ORDER BY code';
    RETURN NEXT c1;
    OPEN c2 FOR EXECUTE TA_Fn_MusterCaptionQuery(v_from, v_to);
    RETURN NEXT c2;
END $$;

-- Muster roll, details: per employee of the filters four rows (Row In, Out, Worked, OT) with the value of
-- each day of the period (D1.. as the summary) and the total of the hours (Table); the caption row (Table1).
DROP FUNCTION IF EXISTS TA_SP_SelectInOutEmployeeNew(text, text, text, text, text, text, text, text, int, text, text, int, text, int);
CREATE FUNCTION TA_SP_SelectInOutEmployeeNew(strEmpId text, EmployeeName text, Level text, empCat text, EmpType text,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, strfdate text, strtdate text, Designation int, Gender text,
    empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(strfdate), '')::date; v_to date := NULLIF(trim(strtdate), '')::date;
    c1 refcursor := 'muster_details'; c2 refcursor := 'muster_details_days'; v_sql text := ''; v_cols text;
BEGIN
    PERFORM TA_Fn_FillMusterRoll(strEmpId, EmployeeName, Level, empCat, EmpType, UserGroupName, GradeLevel, swipeCard, ParentLevelId, v_from, v_to,
                                 Designation, TA_SP_SelectInOutEmployeeNew.Gender, empAutoId);
    FOR r IN 1..4 LOOP
        v_cols := '';
        FOR i IN 1..31 LOOP
            v_cols := v_cols || format(', coalesce(max(%s) FILTER (WHERE dn = %s), '''') AS "D%s"',
                (ARRAY['intime', 'outtime', 'TA_Fn_MinutesToHours(work)', 'TA_Fn_MinutesToHours(ot)'])[r], i, i);
        END LOOP;
        v_sql := v_sql || CASE WHEN r > 1 THEN ' UNION ALL ' ELSE '' END
            || format('SELECT code AS "Employee_Code_Id", ename AS "EmployeeName"%s, %L::text AS "Row", %s AS "Total", %s AS sortno '
                      'FROM muster_roll_days GROUP BY code, ename', v_cols, (ARRAY['In', 'Out', 'Worked', 'OT'])[r],
                      CASE r WHEN 3 THEN 'TA_Fn_MinutesToHours(sum(work)::int)' WHEN 4 THEN 'TA_Fn_MinutesToHours(sum(ot)::int)' ELSE '''''' END, r);
    END LOOP;
    OPEN c1 FOR EXECUTE 'SELECT * FROM (' || v_sql || ') x ORDER BY 1, sortno';
    RETURN NEXT c1;
    OPEN c2 FOR EXECUTE TA_Fn_MusterCaptionQuery(v_from, v_to);
    RETURN NEXT c2;
END $$;

-- The processed days of the muster roll's employees and period (up to 31 days) in muster_roll_days.
CREATE OR REPLACE FUNCTION TA_Fn_FillMusterRoll(strEmpId text, EmployeeName text, Level text, empCat text, EmpType text,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, v_from date, v_to date, Designation int, Gender text,
    empAutoId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DROP TABLE IF EXISTS muster_roll_days;
    CREATE TEMP TABLE muster_roll_days AS
    SELECT s."employee_id" AS code, s."empname" AS ename, (p.Date::date - v_from + 1) AS dn, p.LeaveType::text AS status,
           CASE WHEN coalesce(p.InTime, '0') = '0' THEN '' ELSE p.InTime::text END AS intime,
           CASE WHEN coalesce(p.OutTime, '0') = '0' THEN '' ELSE p.OutTime::text END AS outtime,
           TA_Fn_HoursToMinutes(p.HrsWork) AS work, TA_Fn_HoursToMinutes(p.HrsOT) AS ot
    FROM TA_SP_SelectEmployee('', '', strEmpId, 0, EmployeeName, Level, NULLIF(empCat, '')::int, NULLIF(EmpType, '')::int, 'All', UserGroupName,
                              GradeLevel, '', swipeCard, ParentLevelId, Designation, TA_Fn_FillMusterRoll.Gender, empAutoId, 0) s
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = s."employee_id"
    WHERE p.Date::date BETWEEN v_from AND least(v_to, v_from + 30);
END $$;

-- The caption row of a day muster: Day, then dd/MM of each day of the period (D1..D31, empty past its end).
CREATE OR REPLACE FUNCTION TA_Fn_MusterCaptionQuery(v_from date, v_to date)
RETURNS text LANGUAGE plpgsql AS $$
DECLARE v_caps text := '';
BEGIN
    FOR i IN 1..31 LOOP
        v_caps := v_caps || format(', %L::text AS "D%s"', CASE WHEN v_from + i - 1 <= v_to THEN to_char(v_from + i - 1, 'DD/MM') ELSE '' END, i);
    END LOOP;
    RETURN 'SELECT ''Day''::text AS "Caption"' || v_caps;
END $$;

-- Payroll grid report: per employee of the filters the payroll of the period (at most 31 days) from its
-- processed days and the payroll masters: the days by status (loss of pay = the absent days), the
-- overtime; the monthly salary (CostToCompany) of its basic salary (employee master) with the company's
-- dearness, house rent (non-metro), medical and children's education allowances (payroll settings,
-- per cent of the basic or an amount), earned in proportion to the days paid; deductions: provident
-- fund (per cent of the earned basic) and ESI (per cent of the earned amount, ESI-eligible employees)
-- of the PF/ESI policy of its company, category, type and gender; the monthly instalments of its loans
-- running in the period; TDS of the tax policy's slab of the yearly earnings (with cess) and the
-- professional tax of the slab of the month's earnings.
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeePayrollReport(EmployeeId text, EmployeeName text, LevelID text, employeeCategory text,
    employeeType text, UserGroupName text, "gradelevel " text, EmpSwipeCard text, ParentId int, Fromdate1 text, Todate1 text,
    DesignationID int, "gender " text, EmpAutoID int)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "Designation" text, "Gender" text, "Calender_Days" int, "Present_Days" int,
    "Absent_Days" int, "Leave_Days" int, "Weekly_OFF_Days" int, "Holiday_Days" int, "LossofPay_Days" int, "TotalOTHrs" text,
    "CostToCompany" bigint, "BasicSalary" bigint, "Dearness_Allowance" bigint, "HouseRent_Allowance" bigint, "Conveyance_Allowance" bigint,
    "Medical_Allowance" bigint, "Children_Education_Allowance" bigint, "EarnedAmount" bigint, "OA" bigint, "ProvidentFund" bigint,
    "ESI" bigint, "LoanCount" bigint, "LoanDueAmount" bigint, "Tds_PolicyId" int, "TDSAmount" bigint, "Professional_Tax" bigint,
    "TotalDeduction" bigint, "TotalAdditions" bigint, "NetSalary" bigint)
LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(Fromdate1), '')::date; v_to date := NULLIF(trim(Todate1), '')::date;
BEGIN
    v_to := least(v_to, v_from + 30);
    RETURN QUERY
    WITH emp AS (
        SELECT s."empAutoId" AS id, s."employee_id" AS code, s."empname" AS ename, coalesce(s."TitleName", '') AS title, e.Gender AS sex,
               e.CategoryId AS cat, e.TypeId AS typ, coalesce(e.ESI_Eligible, 0) AS esi_ok, round(coalesce(e.Basic_Salary, 0))::bigint AS basic,
               TA_Fn_EmployeeCompanyId(s."empAutoId") AS company
        FROM TA_SP_SelectEmployee('', '', EmployeeId, 0, EmployeeName, LevelID, NULLIF(employeeCategory, '')::int, NULLIF(employeeType, '')::int,
                                  'All', UserGroupName, "gradelevel ", '', EmpSwipeCard, ParentId, DesignationID, "gender ", EmpAutoID, 0) s
        JOIN TA_Tbl_Employee e ON e.Employee_Id = s."empAutoId"),
    days AS (
        SELECT emp.id, count(*) FILTER (WHERE p.LeaveType IN ('P', 'OD'))::int AS pd, count(*) FILTER (WHERE p.LeaveType = 'A')::int AS ad,
               count(*) FILTER (WHERE p.LeaveType = 'L')::int AS ld, count(*) FILTER (WHERE p.LeaveType = 'WO')::int AS wod,
               count(*) FILTER (WHERE p.LeaveType = 'H')::int AS hd, coalesce(sum(TA_Fn_HoursToMinutes(p.HrsOT)), 0)::int AS otm
        FROM emp LEFT JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = emp.code AND p.Date::date BETWEEN v_from AND v_to
        GROUP BY emp.id),
    pay AS (
        SELECT emp.*, d.*, (v_to - v_from + 1) AS cal,
               round(emp.basic * coalesce(c.D_Allowance, 0) / 100)::bigint AS da, round(emp.basic * coalesce(c.HRA_NonMetro, 0) / 100)::bigint AS hra,
               CASE WHEN c.isMedicalflag = 1 THEN coalesce(c.MedicalAmount, 0) ELSE round(emp.basic * coalesce(c.MedicalPercent, 0) / 100)::bigint END AS ma,
               CASE WHEN c.isCEAflag = 1 THEN coalesce(c.CEAAmount, 0) ELSE round(emp.basic * coalesce(c.CEAPercentage, 0) / 100)::bigint END AS cea,
               (SELECT pf FROM TA_Tbl_PFESIPolicy pf WHERE pf.IsDeleted = 0 AND pf.companyID IN (0, emp.company)
                    AND pf.EmployeeCategory IN (0, coalesce(emp.cat, 0)) AND pf.EmployeeType IN (0, coalesce(emp.typ, 0))
                    AND pf.Gender IN ('0', '', 'All', coalesce(emp.sex, ''))
                ORDER BY pf.companyID DESC, pf.EmployeeCategory DESC, pf.EmployeeType DESC, pf.PFESI_Id LIMIT 1) AS pol,
               (SELECT t.TaxPolicy_Id FROM TA_Tbl_TaxPolicy t WHERE t.IsDeleted = 0 AND t.companyID IN (0, emp.company)
                    AND t.EmployeeCategory IN (0, coalesce(emp.cat, 0)) AND t.EmployeeType IN (0, coalesce(emp.typ, 0))
                    AND t.Gender IN ('0', '', 'All', coalesce(emp.sex, ''))
                ORDER BY t.companyID DESC, t.EmployeeCategory DESC, t.EmployeeType DESC, t.TaxPolicy_Id LIMIT 1) AS tax,
               (SELECT count(*) FROM TA_Tbl_LoanDetails l WHERE l.Employee_Id = emp.id AND l.IsDeleted = 0 AND l.Loan_BalanceAmount > 0
                    AND l.Deduction_StartMonth <= v_to) AS loans,
               (SELECT coalesce(round(sum(least(l.Monthly_DeductAmount, l.Loan_BalanceAmount))), 0)::bigint FROM TA_Tbl_LoanDetails l
                WHERE l.Employee_Id = emp.id AND l.IsDeleted = 0 AND l.Loan_BalanceAmount > 0 AND l.Deduction_StartMonth <= v_to) AS loandue
        FROM emp JOIN days d ON d.id = emp.id LEFT JOIN TA_Tbl_PayrollConfigSetting c ON c.CompanyId = emp.company),
    earn AS (
        SELECT pay.*, (pay.basic + pay.da + pay.hra + pay.ma + pay.cea) AS ctc,
               round((pay.basic + pay.da + pay.hra + pay.ma + pay.cea)::numeric * (pay.cal - pay.ad) / pay.cal)::bigint AS earned,
               round(pay.basic::numeric * (pay.cal - pay.ad) / pay.cal)::bigint AS earnedbasic
        FROM pay),
    ded AS (
        SELECT earn.*, round(earn.earnedbasic * coalesce((earn.pol).PF_Employee, 0) / 100)::bigint AS pf,
               CASE WHEN earn.esi_ok = 1 THEN round(earn.earned * coalesce((earn.pol).ESI_Employee, 0) / 100)::bigint ELSE 0 END AS esi,
               coalesce((SELECT round(earn.earned * s.Tds_Percentage / 100 * (1 + coalesce(s.Tds_CessPercentage, 0) / 100))::bigint
                         FROM TA_Tbl_TaxPolicy_TDS s WHERE s.TaxPolicy_Id = earn.tax AND earn.earned * 12 BETWEEN s.Tds_RangeFrom AND s.Tds_RangeTo
                         ORDER BY s.Tds_RangeFrom LIMIT 1), 0) AS tds,
               coalesce((SELECT CASE WHEN s.Prof_IsPercentage = 1 THEN round(earn.earned * s.Prof_Amount / 100) ELSE round(s.Prof_Amount) END::bigint
                         FROM TA_Tbl_TaxPolicy_Prof s WHERE s.TaxPolicy_Id = earn.tax AND earn.earned BETWEEN s.Prof_RangeFrom AND s.Prof_RangeTO
                         ORDER BY s.Prof_RangeFrom LIMIT 1), 0) AS ptax
        FROM earn)
    SELECT ded.code, ded.ename, ded.title, coalesce(ded.sex, '')::text, ded.cal, ded.pd, ded.ad, ded.ld, ded.wod, ded.hd, ded.ad,
           TA_Fn_MinutesToHours(ded.otm), ded.ctc, ded.basic, ded.da, ded.hra, 0::bigint, ded.ma, ded.cea, ded.earned, 0::bigint, ded.pf, ded.esi,
           ded.loans, ded.loandue, coalesce(ded.tax, 0), ded.tds, ded.ptax,
           ded.pf + ded.esi + ded.loandue + ded.tds + ded.ptax, ded.earned, ded.earned - (ded.pf + ded.esi + ded.loandue + ded.tds + ded.ptax)
    FROM ded ORDER BY ded.code;
END $$;

-- Payslip report (the payroll grid's viewer): the employees of the filters (code, or card or code in
-- swipeCard, as TA_Fn_ReportFilterEmployees) (Table) and their payroll of the period as the payroll grid
-- computes it (Table1, which the report shows).
CREATE OR REPLACE FUNCTION TA_SP_SelectPayslipReport(FromDate text, ToDate text, EmployeeName text, Level text, EmpId text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int,
    Gender text, Shift int, empAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT f.Code AS "Employee_Code_Id", f.EmpName AS "EmployeeName", f.Department AS "Department", f.DesignationName AS "Designation"
        FROM TA_Fn_ReportFilterEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation, Gender, swipeCard, empAutoId) f
        ORDER BY f.Code;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT p.* FROM TA_SP_SelectEmployeePayrollReport(EmpId, EmployeeName, Level, EmployeeCategory::text, EmployeeType::text, UserGroupName,
            GradeLevel, '', ParentLevelId, FromDate, ToDate, Designation, Gender, empAutoId) p
        WHERE p."Employee_Code_Id" IN (SELECT f.Code FROM TA_Fn_ReportFilterEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory,
            EmployeeType, Designation, Gender, swipeCard, empAutoId) f);
    RETURN NEXT c2;
END $$;

-- The payslips saved from the payroll grid: one per employee, month (name) and year.
CREATE TABLE IF NOT EXISTS TA_Tbl_PayslipReport (
    Payslip_Id serial PRIMARY KEY, Employee_Code_Id varchar(50) NOT NULL, EmployeeName varchar(200), Designation varchar(200),
    Gender varchar(20), PayslipMonth varchar(20) NOT NULL, PayslipYear varchar(4) NOT NULL, Calender_Days int, Present_Days int,
    Absent_Days int, Leave_Days int, Weekly_OFF_Days int, Holiday_Days int, LossofPay_Days int, TotalOTHrs varchar(10),
    CostToCompany bigint, BasicSalary bigint, Dearness_Allowance bigint, HouseRent_Allowance bigint, Conveyance_Allowance bigint,
    Medical_Allowance bigint, Children_Education_Allowance bigint, EarnedAmount bigint, OA bigint, Tds_PolicyId int, ProvidentFund bigint,
    ESI bigint, LoanCount bigint, LoanDueAmount bigint, TDSAmount bigint, Professional_Tax bigint, TotalDeduction bigint,
    TotalAdditions bigint, NetSalary bigint, SavedDate timestamp NOT NULL DEFAULT now(),
    CONSTRAINT ta_tbl_payslipreport_uq UNIQUE (Employee_Code_Id, PayslipMonth, PayslipYear));

-- Payslips by tag: S the employee's payslip of the month (none = not saved yet); I saves it, U replaces it;
-- both then return the payslips saved for that month, in the payroll grid's columns.
CREATE OR REPLACE FUNCTION TA_SP_InsertPayslipReportData(tag text, EmployeeCodeID text, PayslipMonth text, year text,
    EmployeeName text DEFAULT NULL, Designation text DEFAULT NULL, Gender text DEFAULT NULL, Calender_Days int DEFAULT 0, PD int DEFAULT 0,
    AD int DEFAULT 0, LD int DEFAULT 0, WOD int DEFAULT 0, HD int DEFAULT 0, LOPD int DEFAULT 0, TotalOT text DEFAULT NULL,
    CTC bigint DEFAULT 0, BasicSalary bigint DEFAULT 0, DA bigint DEFAULT 0, HRA bigint DEFAULT 0, EarnedAmount bigint DEFAULT 0,
    CA bigint DEFAULT 0, MA bigint DEFAULT 0, CEA bigint DEFAULT 0, OA bigint DEFAULT 0, Tds_PolicyId int DEFAULT 0, PF bigint DEFAULT 0,
    ESI bigint DEFAULT 0, LoanCount bigint DEFAULT 0, LoanDueAmount bigint DEFAULT 0, TDSAmount bigint DEFAULT 0,
    Professional_Tax bigint DEFAULT 0, TotalDeduction bigint DEFAULT 0, TotalAddition bigint DEFAULT 0, NetSalary bigint DEFAULT 0)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "Designation" text, "Gender" text, "Calender_Days" int, "Present_Days" int,
    "Absent_Days" int, "Leave_Days" int, "Weekly_OFF_Days" int, "Holiday_Days" int, "LossofPay_Days" int, "TotalOTHrs" text,
    "CostToCompany" bigint, "BasicSalary" bigint, "Dearness_Allowance" bigint, "HouseRent_Allowance" bigint, "Conveyance_Allowance" bigint,
    "Medical_Allowance" bigint, "Children_Education_Allowance" bigint, "EarnedAmount" bigint, "OA" bigint, "ProvidentFund" bigint,
    "ESI" bigint, "LoanCount" bigint, "LoanDueAmount" bigint, "Tds_PolicyId" int, "TDSAmount" bigint, "Professional_Tax" bigint,
    "TotalDeduction" bigint, "TotalAdditions" bigint, "NetSalary" bigint)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF tag IN ('I', 'U') THEN
        INSERT INTO TA_Tbl_PayslipReport AS r (Employee_Code_Id, EmployeeName, Designation, Gender, PayslipMonth, PayslipYear, Calender_Days,
            Present_Days, Absent_Days, Leave_Days, Weekly_OFF_Days, Holiday_Days, LossofPay_Days, TotalOTHrs, CostToCompany, BasicSalary,
            Dearness_Allowance, HouseRent_Allowance, Conveyance_Allowance, Medical_Allowance, Children_Education_Allowance, EarnedAmount, OA,
            Tds_PolicyId, ProvidentFund, ESI, LoanCount, LoanDueAmount, TDSAmount, Professional_Tax, TotalDeduction, TotalAdditions, NetSalary)
        VALUES (EmployeeCodeID, EmployeeName, Designation, Gender, PayslipMonth, year, Calender_Days, PD, AD, LD, WOD, HD, LOPD, TotalOT, CTC,
            BasicSalary, DA, HRA, CA, MA, CEA, EarnedAmount, OA, Tds_PolicyId, PF, ESI, LoanCount, LoanDueAmount, TDSAmount, Professional_Tax,
            TotalDeduction, TotalAddition, NetSalary)
        ON CONFLICT ON CONSTRAINT ta_tbl_payslipreport_uq DO UPDATE SET EmployeeName = EXCLUDED.EmployeeName,
            Designation = EXCLUDED.Designation, Gender = EXCLUDED.Gender, Calender_Days = EXCLUDED.Calender_Days,
            Present_Days = EXCLUDED.Present_Days, Absent_Days = EXCLUDED.Absent_Days, Leave_Days = EXCLUDED.Leave_Days,
            Weekly_OFF_Days = EXCLUDED.Weekly_OFF_Days, Holiday_Days = EXCLUDED.Holiday_Days, LossofPay_Days = EXCLUDED.LossofPay_Days,
            TotalOTHrs = EXCLUDED.TotalOTHrs, CostToCompany = EXCLUDED.CostToCompany, BasicSalary = EXCLUDED.BasicSalary,
            Dearness_Allowance = EXCLUDED.Dearness_Allowance, HouseRent_Allowance = EXCLUDED.HouseRent_Allowance,
            Conveyance_Allowance = EXCLUDED.Conveyance_Allowance, Medical_Allowance = EXCLUDED.Medical_Allowance,
            Children_Education_Allowance = EXCLUDED.Children_Education_Allowance, EarnedAmount = EXCLUDED.EarnedAmount, OA = EXCLUDED.OA,
            Tds_PolicyId = EXCLUDED.Tds_PolicyId, ProvidentFund = EXCLUDED.ProvidentFund, ESI = EXCLUDED.ESI, LoanCount = EXCLUDED.LoanCount,
            LoanDueAmount = EXCLUDED.LoanDueAmount, TDSAmount = EXCLUDED.TDSAmount, Professional_Tax = EXCLUDED.Professional_Tax,
            TotalDeduction = EXCLUDED.TotalDeduction, TotalAdditions = EXCLUDED.TotalAdditions, NetSalary = EXCLUDED.NetSalary, SavedDate = now();
    END IF;
    RETURN QUERY
    SELECT r.Employee_Code_Id::text, r.EmployeeName::text, r.Designation::text, r.Gender::text, r.Calender_Days, r.Present_Days, r.Absent_Days,
           r.Leave_Days, r.Weekly_OFF_Days, r.Holiday_Days, r.LossofPay_Days, r.TotalOTHrs::text, r.CostToCompany, r.BasicSalary,
           r.Dearness_Allowance, r.HouseRent_Allowance, r.Conveyance_Allowance, r.Medical_Allowance, r.Children_Education_Allowance,
           r.EarnedAmount, r.OA, r.ProvidentFund, r.ESI, r.LoanCount, r.LoanDueAmount, r.Tds_PolicyId, r.TDSAmount, r.Professional_Tax,
           r.TotalDeduction, r.TotalAdditions, r.NetSalary
    FROM TA_Tbl_PayslipReport r
    WHERE r.PayslipMonth = PayslipMonth AND r.PayslipYear = year AND (tag <> 'S' OR r.Employee_Code_Id = EmployeeCodeID)
    ORDER BY r.Employee_Code_Id;
END $$;

-- The saved filters of a mail schedule (its "@Name=value," list) as the report pages read them back
-- (Table), and its report type (Table1).
CREATE OR REPLACE FUNCTION TA_SP_GetEmailSchedulerFilterDetails(ScheduleId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'schedule_filters'; c2 refcursor := 'schedule_type';
BEGIN
    OPEN c1 FOR
    WITH kv AS (
        SELECT lower(trim(split_part(f, '=', 1))) AS k, trim(substr(f, position('=' IN f) + 1)) AS v
        FROM TA_Tbl_EmailSchedule s, regexp_split_to_table(coalesce(s.Filters, ''), ',') f
        WHERE s.ScheduleId = TA_SP_GetEmailSchedulerFilterDetails.ScheduleId AND position('=' IN f) > 0)
    SELECT max(v) FILTER (WHERE k = '@employeename') AS "EmployeeName",
           coalesce(max(v) FILTER (WHERE k IN ('@employeecategory', '@empcategory')), '0') AS "EmployeeCategory",
           coalesce(max(v) FILTER (WHERE k IN ('@designationid', '@designation')), '0') AS "DesignationID",
           max(v) FILTER (WHERE k IN ('@empid', '@employeeid')) AS "EmployeeID",
           coalesce(max(v) FILTER (WHERE k = '@gender'), 'Both') AS "Gender",
           coalesce(max(v) FILTER (WHERE k IN ('@employeetype', '@emptype')), '0') AS "EmployeeType",
           coalesce(max(v) FILTER (WHERE k = '@deviceid'), 'All') AS "DeviceId",
           coalesce(max(v) FILTER (WHERE k IN ('@parentid', '@parentlevelid')), '0') AS "ParentID",
           coalesce(max(v) FILTER (WHERE k = '@processtype'), '0') AS "ProcessType",
           coalesce(max(v) FILTER (WHERE k = '@status'), 'All') AS "Status",
           max(v) FILTER (WHERE k = '@empid') AS "empId",
           max(v) FILTER (WHERE k = '@empswipecard') AS "EmpSwipeCard",
           max(v) FILTER (WHERE k = '@shift') AS "shift",
           max(v) FILTER (WHERE k = '@shiftid') AS "ShiftId",
           coalesce(max(v) FILTER (WHERE k = '@session'), '0') AS "Session",
           max(v) FILTER (WHERE k = '@leavestatus') AS "LeaveStatus",
           max(v) FILTER (WHERE k = '@minexceptionhours') AS "MINExceptionHOURS",
           max(v) FILTER (WHERE k = '@minworkhours') AS "MinWorkHours",
           max(v) FILTER (WHERE k = '@typeofreport') AS "TypeOfReport",
           max(v) FILTER (WHERE k = '@sanctiontype') AS "SanctionType",
           max(v) FILTER (WHERE k = '@reporttype') AS "ReportType",
           max(v) FILTER (WHERE k = '@intime') AS "InTime",
           max(v) FILTER (WHERE k = '@outtime') AS "OutTime",
           coalesce(max(v) FILTER (WHERE k = '@allswipesreporttype'), '0') AS "AllSwipesReportType",
           max(v) FILTER (WHERE k = '@punchtypevalue') AS "punchTypeValue"
    FROM kv HAVING count(*) > 0;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT s.ReportType::text AS "ReportType" FROM TA_Tbl_EmailSchedule s WHERE s.ScheduleId = TA_SP_GetEmailSchedulerFilterDetails.ScheduleId;
    RETURN NEXT c2;
END $$;
