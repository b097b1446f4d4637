-- Quavilor dashboard (D01, Dashboard_Quavilor.aspx): the deviations of the processed attendance
-- (TA_Tbl_ProcessedData) of the employees the user may see, under the attendance policy
-- (TA_Tbl_PolicyConfig, 43_devices_policy_alerts.sql) where a rule of it is on, else the day's own shift hours.
--   daily deviation: a present day whose hours worked fall short of the policy's daily hours (else
--                    of the shift's working hours);
--   weekly deviation: an employee's hours worked in a week short of the policy's weekly hours (else
--                    of the week's shift hours), counted on the week's last day;
--   quarterly OT:    an employee's OT in a four-month period (Jan-Apr, May-Aug, Sep-Dec, as the page
--                    reckons it) over the policy's quarterly hours (rule on only);
--   blocked:         an active employee absent on the policy's number of processed days in a row up to
--                    the day (rule on only); the others are active;
--   expected:        the employees with a working day (not a weekly off or holiday) on the day.
-- Flag A is the first load (FromDate the week's start, no ToDate: the week); DD daily deviation
-- (FromDate..ToDate), WD the week from FromDate, MD the months of SelectedYear, QD its periods, BE and
-- ED the day FromDate (A: today when the week holds it). Daily, Present, Absent and Weekly pick the kinds counted (1) in the day, week
-- and month charts and rows, Quarterly the quarterly OT. Every call returns the same eight tables:
--   0 the rows of the flag (A: DD), as the exports read them; 1 the daily chart (days FromDate..ToDate);
--   2 the week chart (seven days from FromDate); 3 the month chart (SelectedYear); 4 the expected
--   rows (ED's export); 5 the quarterly chart; 6 the blocked chart; 7 the expected chart.
-- Chart tables: counts with a Label whose first character orders it (the page shows the rest).
-- EmpCardNo ('' all) narrows to one employee code. IsExport asks for the same tables.
CREATE OR REPLACE FUNCTION TA_SP_GetDashboardData_Quavilor(Flag text, FromDate text, ToDate text, EmpCardNo text,
    LoginEmpId text, UserGroupName text, Daily int, Present int, Weekly int, Quarterly int, Absent int, IsExport int,
    SelectedYear int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    v_from date := nullif(trim(coalesce($2, '')), '')::date;
    v_to   date := coalesce(nullif(trim(coalesce($3, '')), '')::date, nullif(trim(coalesce($2, '')), '')::date + 6);
    v_year int := coalesce(nullif($13, 0), extract(year FROM coalesce(nullif(trim(coalesce($2, '')), '')::date, current_date))::int);
    v_flag text := CASE WHEN upper(coalesce($1, 'A')) = 'A' THEN 'DD' ELSE upper($1) END;
    v_day  date;
    pol record;
    c0 refcursor := 'quavilor_rows';     c1 refcursor := 'quavilor_daily';   c2 refcursor := 'quavilor_week';
    c3 refcursor := 'quavilor_month';    c4 refcursor := 'quavilor_expected_rows';
    c5 refcursor := 'quavilor_quarter';  c6 refcursor := 'quavilor_blocked'; c7 refcursor := 'quavilor_expected';
BEGIN
    v_day := CASE WHEN upper(coalesce($1, 'A')) = 'A' AND current_date BETWEEN v_from AND v_to THEN current_date ELSE v_from END;
    SELECT coalesce(bool_or(p.Daily_Rrd), false) AS daily_on, max(p.Daily_Min) AS daily_min,
           coalesce(bool_or(p.Weekly_Rqrd), false) AS weekly_on, max(p.Weekly_Hrs) AS weekly_hrs,
           coalesce(bool_or(p.Quarterly_Rqrd), false) AS quarterly_on, max(p.Quarterly_Hrs) AS quarterly_hrs,
           coalesce(bool_or(p.Cont_Absent), false) AS cont_on, max(p.Cont_Value) AS cont_days
    INTO pol FROM TA_Tbl_PolicyConfig p;

    DROP TABLE IF EXISTS quav_emp, quav_day, quav_rows, quav_bucket;
    CREATE TEMP TABLE quav_emp ON COMMIT DROP AS
    SELECT e.Employee_Id AS emp_id, e.Employee_Code_Id::text AS code,
           trim(concat_ws(' ', e.Employee_FirstName, e.Employee_LastName)) AS ename, coalesce(e.Employee_Status, 'Active') AS estatus
    FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND (trim(coalesce($4, '')) = '' OR e.Employee_Code_Id = trim($4))
      AND TA_Fn_VisibleEmployee(nullif(trim(coalesce($5, '')), '')::int, $6, e.Employee_Id);

    CREATE TEMP TABLE quav_day ON COMMIT DROP AS
    SELECT m.code, m.ename, d.Date::date AS day, d.LeaveType AS status, coalesce(d.InTime, '0') AS intime,
           coalesce(d.OutTime, '0') AS outtime, TA_Fn_HmMinutes(d.HrsWork) AS worked, TA_Fn_HmMinutes(d.HrsOT) AS ot,
           CASE WHEN d.LeaveType IN ('WO', 'H') THEN 0 ELSE TA_Fn_HmMinutes(d.WorkHrs) END AS expected,
           CASE WHEN pol.daily_on THEN pol.daily_min ELSE TA_Fn_HmMinutes(d.WorkHrs) END AS daily_limit
    FROM TA_Tbl_ProcessedData d JOIN quav_emp m ON m.code = d.Employee_Code_Id;
    ALTER TABLE quav_day ADD COLUMN daily_dev boolean;
    UPDATE quav_day q SET daily_dev = q.status = 'P' AND q.worked < q.daily_limit;

    -- The rows of each section, as the exports list them.
    CREATE TEMP TABLE quav_rows (section text, code text, ename text, day date, label text, intime text, outtime text,
                                 val text, lim text, kind text) ON COMMIT DROP;
    INSERT INTO quav_rows
    SELECT s.section, q.code, q.ename, q.day, to_char(q.day, 'MM/DD/YYYY'), q.intime, q.outtime,
           TA_Fn_HhMm0(q.worked), TA_Fn_HhMm0(q.daily_limit),
           CASE WHEN $7 = 1 AND q.daily_dev THEN 'Daily deviation' WHEN $8 = 1 AND q.status = 'P' THEN 'Present'
                WHEN $11 = 1 AND q.status = 'A' THEN 'Absent' END
    FROM quav_day q
    JOIN (VALUES ('DD', v_from, v_to), ('WD', v_from, v_from + 6),
                 ('MD', make_date(v_year, 1, 1), make_date(v_year, 12, 31))) s(section, f, t) ON q.day BETWEEN s.f AND s.t;
    DELETE FROM quav_rows r WHERE r.kind IS NULL;

    INSERT INTO quav_rows
    SELECT w.section, w.code, w.ename, w.wend, to_char(w.wstart, 'MM/DD/YYYY') || ' - ' || to_char(w.wend, 'MM/DD/YYYY'), '', '',
           TA_Fn_HhMm0(w.worked), TA_Fn_HhMm0(w.target), 'Weekly deviation'
    FROM (SELECT 'WD' AS section, q.code, q.ename, v_from AS wstart, v_from + 6 AS wend, sum(q.worked) AS worked,
                 CASE WHEN pol.weekly_on THEN pol.weekly_hrs * 60 ELSE sum(q.expected) END AS target
          FROM quav_day q WHERE q.day BETWEEN v_from AND v_from + 6 GROUP BY q.code, q.ename
          UNION ALL
          SELECT 'MD', q.code, q.ename, date_trunc('week', q.day)::date, date_trunc('week', q.day)::date + 6, sum(q.worked),
                 CASE WHEN pol.weekly_on THEN pol.weekly_hrs * 60 ELSE sum(q.expected) END
          FROM quav_day q WHERE extract(year FROM date_trunc('week', q.day)::date + 6) = v_year
          GROUP BY q.code, q.ename, date_trunc('week', q.day)) w
    WHERE $9 = 1 AND w.worked < w.target;

    INSERT INTO quav_rows
    SELECT 'QD', q.code, q.ename, make_date(v_year, 4 * g.p + 1, 1),
           (ARRAY['Jan-Apr', 'May-Aug', 'Sep-Dec'])[g.p + 1] || ' ' || v_year, '', '',
           TA_Fn_HhMm0(sum(q.ot)), TA_Fn_HhMm0(pol.quarterly_hrs * 60), 'Quarterly OT'
    FROM quav_day q CROSS JOIN LATERAL (SELECT (extract(month FROM q.day)::int - 1) / 4 AS p) g
    WHERE $10 = 1 AND pol.quarterly_on AND extract(year FROM q.day) = v_year
    GROUP BY q.code, q.ename, g.p
    HAVING sum(q.ot) > pol.quarterly_hrs * 60;

    INSERT INTO quav_rows
    SELECT 'BE', m.code, m.ename, v_day, to_char(v_day, 'MM/DD/YYYY'), '', '', a.n::text, coalesce(pol.cont_days, 0)::text,
           CASE WHEN pol.cont_on AND pol.cont_days > 0 AND a.n >= pol.cont_days THEN 'Blocked' ELSE 'Active' END
    FROM quav_emp m
    CROSS JOIN LATERAL (SELECT count(*) AS n FROM quav_day q
                        WHERE q.code = m.code AND q.status = 'A' AND q.day <= v_day
                          AND q.day > coalesce((SELECT max(x.day) FROM quav_day x WHERE x.code = m.code AND x.day <= v_day
                                                AND x.status <> 'A'), '-infinity'::date)) a
    WHERE v_day IS NOT NULL AND m.estatus = 'Active';

    INSERT INTO quav_rows
    SELECT 'ED', q.code, q.ename, q.day, to_char(q.day, 'MM/DD/YYYY'), q.intime, q.outtime, TA_Fn_HhMm0(q.worked),
           TA_Fn_HhMm0(q.expected),
           CASE q.status WHEN 'P' THEN 'Present' WHEN 'A' THEN 'Absent' WHEN 'L' THEN 'Leave' WHEN 'OD' THEN 'On duty' ELSE q.status END
    FROM quav_day q WHERE q.day = v_day AND q.status NOT IN ('WO', 'H');

    -- The days, the week's days and the months the day charts count.
    CREATE TEMP TABLE quav_bucket ON COMMIT DROP AS
    SELECT 'DD' AS section, d::date AS f, d::date AS t, 'D' || to_char(d, 'MM/DD') AS label
    FROM generate_series(v_from, v_to, interval '1 day') d
    UNION ALL
    SELECT 'WD', v_from + i, v_from + i, 'W' || (i + 1) || to_char(v_from + i, 'Dy') FROM generate_series(0, 6) i WHERE v_from IS NOT NULL
    UNION ALL
    SELECT 'MD', make_date(v_year, i, 1), (make_date(v_year, i, 1) + interval '1 month - 1 day')::date,
           'M' || to_char(make_date(v_year, i, 1), 'MM Mon') FROM generate_series(1, 12) i;

    OPEN c0 FOR SELECT r.code AS "Employee Code", r.ename AS "Employee Name", r.label AS "Date", r.intime AS "In Time",
                       r.outtime AS "Out Time", r.val AS "Hours", r.lim AS "Limit", r.kind AS "Status"
                FROM quav_rows r WHERE r.section = v_flag ORDER BY r.day, r.code, r.kind;
    RETURN NEXT c0;
    OPEN c1 FOR SELECT * FROM TA_Fn_QuavilorBuckets('DD', $7, $8, $11) x;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT * FROM TA_Fn_QuavilorBuckets('WD', $7, $8, $11) x;
    RETURN NEXT c2;
    OPEN c3 FOR SELECT * FROM TA_Fn_QuavilorBuckets('MD', $7, $8, $11) x;
    RETURN NEXT c3;
    OPEN c4 FOR SELECT r.code AS "Employee Code", r.ename AS "Employee Name", r.label AS "Date", r.intime AS "In Time",
                       r.outtime AS "Out Time", r.val AS "Hours Worked", r.lim AS "Shift Hours", r.kind AS "Status"
                FROM quav_rows r WHERE r.section = 'ED' ORDER BY r.code;
    RETURN NEXT c4;
    OPEN c5 FOR SELECT (SELECT count(*) FROM quav_rows r WHERE r.section = 'QD' AND r.day = make_date(v_year, 4 * p + 1, 1))::int AS "Value",
                       (p + 1) || (ARRAY['Jan-Apr', 'May-Aug', 'Sep-Dec'])[p + 1] AS "Label"
                FROM generate_series(0, 2) p ORDER BY p;
    RETURN NEXT c5;
    OPEN c6 FOR SELECT (SELECT count(*) FROM quav_rows r WHERE r.section = 'BE' AND r.kind = k.kind)::int AS "Value", k.n || k.kind AS "Label"
                FROM (VALUES (1, 'Blocked'), (2, 'Active')) k(n, kind) WHERE v_day IS NOT NULL ORDER BY k.n;
    RETURN NEXT c6;
    OPEN c7 FOR SELECT (SELECT count(*) FROM quav_rows r WHERE r.section = 'ED' AND (k.kind = 'Expected' OR r.kind = k.kind))::int AS "Value",
                       k.n || k.kind AS "Label"
                FROM (VALUES (1, 'Expected'), (2, 'Present'), (3, 'Absent'), (4, 'Leave'), (5, 'On duty')) k(n, kind)
                WHERE v_day IS NOT NULL ORDER BY k.n;
    RETURN NEXT c7;
END $$;

-- A day chart of the Quavilor dashboard (quav_bucket and quav_day, quav_rows of the call above):
-- per day or month of the section, the daily deviations, present and absent days (when asked) and
-- the weekly deviations ending in it; Label last (its first character orders it).
CREATE OR REPLACE FUNCTION TA_Fn_QuavilorBuckets(Section text, Daily int, Present int, Absent int)
RETURNS TABLE("DailyDeviation" int, "Present" int, "Absent" int, "WeeklyDeviation" int, "Label" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT CASE WHEN $2 = 1 THEN (SELECT count(*) FROM quav_day q WHERE q.day BETWEEN b.f AND b.t AND q.daily_dev) ELSE 0 END::int,
           CASE WHEN $3 = 1 THEN (SELECT count(*) FROM quav_day q WHERE q.day BETWEEN b.f AND b.t AND q.status = 'P') ELSE 0 END::int,
           CASE WHEN $4 = 1 THEN (SELECT count(*) FROM quav_day q WHERE q.day BETWEEN b.f AND b.t AND q.status = 'A') ELSE 0 END::int,
           (SELECT count(*) FROM quav_rows r WHERE r.section = b.section AND r.kind = 'Weekly deviation'
                                                AND r.day BETWEEN b.f AND b.t)::int,
           b.label
    FROM quav_bucket b WHERE b.section = $1 ORDER BY b.f;
END $$;
