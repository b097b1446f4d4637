-- Reports of the 003 part (R04 total days, R05 raw data / canteen / in-out, R08 deviation, R09 overtime
-- muster, R10 leave (Angler), R11 on-duty entries, R14 payroll grid): computed from the processed
-- attendance (TA_Tbl_ProcessedData), the swipes (TA_Tbl_RawData), leave and on-duty applications and
-- the masters. The employees of a report are those of the employee report's filters (TA_SP_SelectEmployee).

-- The terminals' reader ids for the raw data report's device filter.
CREATE OR REPLACE FUNCTION TA_SP_select_DevicesIds()
RETURNS TABLE("DeviceId" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT DISTINCT t.Terminal_ReaderID::text FROM TA_Tbl_Terminal t WHERE NOT t.IsDeleted ORDER BY 1;
END $$;

-- The punch types (occasions) for the canteen report's occasion list.
CREATE OR REPLACE FUNCTION TA_SP_SelectPunchTypeDetailsForMovementsEntry()
RETURNS TABLE("PunchType" text, "DataValueField" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT DISTINCT p.PunchType::text, p.PunchType::text FROM TA_Tbl_PunchType p WHERE NOT p.IsDeleted ORDER BY 1;
END $$;

-- hh:mm text (as processing writes it; '0'/empty none) to minutes.
CREATE OR REPLACE FUNCTION TA_Fn_R003Minutes(t text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce(trim(t), '') IN ('', '0') OR position(':' in t) = 0 THEN coalesce(NULLIF(regexp_replace(coalesce(t, ''), '\D', '', 'g'), '')::int * 60, 0)
                ELSE split_part(trim(t), ':', 1)::int * 60 + split_part(trim(t), ':', 2)::int END
$$;

-- Minutes to hh:mm text (negative with a leading '-').
CREATE OR REPLACE FUNCTION TA_Fn_R003Hours(m int)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN m < 0 THEN '-' ELSE '' END || (abs(m) / 60)::text || ':' || lpad((abs(m) % 60)::text, 2, '0')
$$;

-- Raw data report: the swipes (not void) of the employees of the filters between the dates, of all
-- (ProcessType 0), processed (1) or not yet processed (2) swipes, of one terminal (DeviceId, 'All' = any).
CREATE OR REPLACE FUNCTION TA_SP_RawData(Fromdate text, Todate text, EmpId text, EmployeeName text, UserGroupName text,
    ParentLevelId int, EmployeeCategory int, EmployeeType int, Designation int, Gender text, ProcessType int, empAutoId int, DeviceId text)
RETURNS TABLE("Employee_Code_Id" text, "EmployeeName" text, "LevelName" text, "CardNo" text, "PunchDate" text, "PunchTime" text,
    "PunchType" text, "DeviceId" text, "Source" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s."employee_id", s."empname", s."name", r.CardNo::text, to_char(r.PunchDate, 'DD/MM/YYYY'), to_char(r.PunchTime, 'HH24:MI'),
           r.PunchType::text, t.Terminal_ReaderID::text, r.Source::text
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
    DROP TABLE IF EXISTS r003_canteen;
    CREATE TEMP TABLE r003_canteen AS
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
                FROM r003_canteen ORDER BY pdate, occasion, code, ptime;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT to_char(pdate, 'DD/MM/YYYY') AS "Date", occasion AS "Occasion", count(DISTINCT code)::int AS "Employees",
                       count(*)::int AS "Swipes"
                FROM r003_canteen GROUP BY pdate, occasion ORDER BY pdate, occasion;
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
           TA_Fn_R003Hours(TA_Fn_R003Minutes(sh.Shift_TotalWorkingHours)), TA_Fn_R003Hours(TA_Fn_R003Minutes(p.HrsWork)),
           TA_Fn_R003Hours(TA_Fn_R003Minutes(p.HrsWork) - TA_Fn_R003Minutes(sh.Shift_TotalWorkingHours))
    FROM TA_SP_SelectEmployee('', '', EmpId, 0, EmployeeName, Level, NULLIF(EmployeeCategory, '')::int, NULLIF(EmployeeType, '')::int, 'All',
                              UserGroupName, GradeLevel, '', swipeCard, ParentLevelId, Designation, TA_SP_GetDeviationEmployeesDetails.Gender, empAutoId, 0) s
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = s."employee_id"
    JOIN TA_Tbl_Shift sh ON sh.Shift_Id = p.Shift_Id
    WHERE p.Date::date BETWEEN coalesce(NULLIF(trim(FromDate), '')::date, '-infinity') AND coalesce(NULLIF(trim(ToDate), '')::date, 'infinity')
      AND p.LeaveType IN ('P', 'OD')
      AND TA_Fn_R003Minutes(p.HrsWork) <> TA_Fn_R003Minutes(sh.Shift_TotalWorkingHours)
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
    DROP TABLE IF EXISTS r003_muster;
    CREATE TEMP TABLE r003_muster AS
    SELECT s."employee_id" AS code, s."empname" AS ename, (p.Date::date - v_from + 1) AS dn,
           TA_Fn_R003Minutes(p.HrsWork) AS work, TA_Fn_R003Minutes(p.HrsOT) AS ot
    FROM TA_SP_SelectEmployee('', '', EmpId, 0, EmployeeName, Level, NULLIF(EmployeeCategory, '')::int, NULLIF(EmployeeType, '')::int, 'All',
                              UserGroupName, GradeLevel, '', swipeCard, ParentLevelId, Designation,
                              TA_SP_GetEmployeesWorkHours_OvertimeDetails.Gender, empAutoId, 0) s
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = s."employee_id"
    WHERE p.Date::date BETWEEN v_from AND least(v_to, v_from + 30);
    FOR i IN 1..31 LOOP
        v_cols := v_cols || format(', coalesce(TA_Fn_R003Hours((sum(%%1$s) FILTER (WHERE dn = %s))::int), '''') AS "D%s"', i, i);
        v_caps := v_caps || format(', %L::text AS "D%s"', CASE WHEN v_from + i - 1 <= v_to THEN to_char(v_from + i - 1, 'DD/MM') ELSE '' END, i);
    END LOOP;
    v_sql := 'SELECT code AS "Employee_Code_Id", ename AS "EmployeeName"' || v_cols || ', TA_Fn_R003Hours(sum(%1$s)::int) AS "Total" '
          || 'FROM r003_muster GROUP BY code, ename ORDER BY code';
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
    PERFORM TA_Fn_R003Muster(strEmpId, EmployeeName, Level, empCat, EmpType, UserGroupName, GradeLevel, swipeCard, ParentLevelId, v_from, v_to,
                             Designation, TA_SP_SelectInOutEmployeeSummary.Gender, empAutoId);
    FOR i IN 1..31 LOOP
        v_cols := v_cols || format(', coalesce(max(status) FILTER (WHERE dn = %s), '''') AS "D%s"', i, i);
    END LOOP;
    OPEN c1 FOR EXECUTE 'SELECT code AS "Employee_Code_Id", ename AS "EmployeeName"' || v_cols
        || ', count(*) FILTER (WHERE status = ''P'')::int AS "Present", count(*) FILTER (WHERE status = ''A'')::int AS "Absent"'
        || ', count(*) FILTER (WHERE status = ''WO'')::int AS "WeeklyOff", count(*) FILTER (WHERE status = ''H'')::int AS "Holiday"'
        || ', count(*) FILTER (WHERE status = ''L'')::int AS "Leave", count(*) FILTER (WHERE status = ''OD'')::int AS "OnDuty"'
        || ', TA_Fn_R003Hours(sum(work)::int) AS "WorkedHours", TA_Fn_R003Hours(sum(ot)::int) AS "OTHours"'
        || ' FROM r003_musterroll GROUP BY code, ename ORDER BY code';
    RETURN NEXT c1;
    OPEN c2 FOR EXECUTE TA_Fn_R003Captions(v_from, v_to);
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
    PERFORM TA_Fn_R003Muster(strEmpId, EmployeeName, Level, empCat, EmpType, UserGroupName, GradeLevel, swipeCard, ParentLevelId, v_from, v_to,
                             Designation, TA_SP_SelectInOutEmployeeNew.Gender, empAutoId);
    FOR r IN 1..4 LOOP
        v_cols := '';
        FOR i IN 1..31 LOOP
            v_cols := v_cols || format(', coalesce(max(%s) FILTER (WHERE dn = %s), '''') AS "D%s"',
                (ARRAY['intime', 'outtime', 'TA_Fn_R003Hours(work)', 'TA_Fn_R003Hours(ot)'])[r], i, i);
        END LOOP;
        v_sql := v_sql || CASE WHEN r > 1 THEN ' UNION ALL ' ELSE '' END
            || format('SELECT code AS "Employee_Code_Id", ename AS "EmployeeName"%s, %L::text AS "Row", %s AS "Total", %s AS sortno '
                      'FROM r003_musterroll GROUP BY code, ename', v_cols, (ARRAY['In', 'Out', 'Worked', 'OT'])[r],
                      CASE r WHEN 3 THEN 'TA_Fn_R003Hours(sum(work)::int)' WHEN 4 THEN 'TA_Fn_R003Hours(sum(ot)::int)' ELSE '''''' END, r);
    END LOOP;
    OPEN c1 FOR EXECUTE 'SELECT * FROM (' || v_sql || ') x ORDER BY 1, sortno';
    RETURN NEXT c1;
    OPEN c2 FOR EXECUTE TA_Fn_R003Captions(v_from, v_to);
    RETURN NEXT c2;
END $$;

-- The processed days of the muster roll's employees and period (up to 31 days) in r003_musterroll.
CREATE OR REPLACE FUNCTION TA_Fn_R003Muster(strEmpId text, EmployeeName text, Level text, empCat text, EmpType text,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, v_from date, v_to date, Designation int, Gender text,
    empAutoId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DROP TABLE IF EXISTS r003_musterroll;
    CREATE TEMP TABLE r003_musterroll AS
    SELECT s."employee_id" AS code, s."empname" AS ename, (p.Date::date - v_from + 1) AS dn, p.LeaveType::text AS status,
           CASE WHEN coalesce(p.InTime, '0') = '0' THEN '' ELSE p.InTime::text END AS intime,
           CASE WHEN coalesce(p.OutTime, '0') = '0' THEN '' ELSE p.OutTime::text END AS outtime,
           TA_Fn_R003Minutes(p.HrsWork) AS work, TA_Fn_R003Minutes(p.HrsOT) AS ot
    FROM TA_SP_SelectEmployee('', '', strEmpId, 0, EmployeeName, Level, NULLIF(empCat, '')::int, NULLIF(EmpType, '')::int, 'All', UserGroupName,
                              GradeLevel, '', swipeCard, ParentLevelId, Designation, TA_Fn_R003Muster.Gender, empAutoId, 0) s
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = s."employee_id"
    WHERE p.Date::date BETWEEN v_from AND least(v_to, v_from + 30);
END $$;

-- The caption row of a day muster: Day, then dd/MM of each day of the period (D1..D31, empty past its end).
CREATE OR REPLACE FUNCTION TA_Fn_R003Captions(v_from date, v_to date)
RETURNS text LANGUAGE plpgsql AS $$
DECLARE v_caps text := '';
BEGIN
    FOR i IN 1..31 LOOP
        v_caps := v_caps || format(', %L::text AS "D%s"', CASE WHEN v_from + i - 1 <= v_to THEN to_char(v_from + i - 1, 'DD/MM') ELSE '' END, i);
    END LOOP;
    RETURN 'SELECT ''Day''::text AS "Caption"' || v_caps;
END $$;
