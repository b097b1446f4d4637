-- Reports (R06 late punctuality, R08 total hours list and daily deviation, R09
-- overtime with amount, R10 daily leave and permission grid, R12 employee schedule and shift
-- report) computed from the processed attendance (TA_Tbl_ProcessedData, 67_process.sql), leave,
-- permissions, the shift allocation and the employee masters (the R06 early exit grid reads
-- TA_SP_SelectEarlyOutReportNew, 82_attendance_exception_reports.sql's rows); and the schedule preview of M32 (a schedule's
-- stored filters run as its report).

-- The employees a report lists for its filters (empty/0/'Both'/'All' = any): code part, name
-- part (words joined by % or spaces), organisation nodes (Level, else ParentLevelId's subtree),
-- category, type, designation, gender, card, limited to those the requester (EmpAutoId) may see.
CREATE OR REPLACE FUNCTION TA_Fn_ReportEmployeeFilter(EmpId text, EmployeeName text, Level text, ParentLevelId int,
    EmployeeCategory int, EmployeeType int, Designation int, Gender text, SwipeCard text, EmpAutoId bigint)
RETURNS TABLE(Emp_Id int, Emp_Code text, Emp_Name text, Lvl_Name text, Title_Name text, Emp_Gender text,
    Salary double precision)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_nodes int[]; v_name text;
BEGIN
    IF coalesce(trim(Level), '') <> '' THEN
        v_nodes := string_to_array(regexp_replace(Level, '\s', '', 'g'), ',')::int[];
    ELSIF coalesce(ParentLevelId, 0) <> 0 THEN
        v_nodes := string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes(ParentLevelId, '') n), ',')::int[];
    END IF;
    v_name := regexp_replace(trim(coalesce(EmployeeName, '')), '[%\s]+', '%', 'g');
    RETURN QUERY
    SELECT e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           l.LevelName::text, d.TitleName::text, e.Gender::text, e.Basic_Salary
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    LEFT JOIN TA_Tbl_Org_Levels l ON l.LevelId = TA_Fn_EmployeeLevel(e.Employee_Id)
    WHERE e.IsDeleted = 0
      AND e.Employee_Id IN (SELECT r.Employee_Id FROM TA_Fn_ReportEmployees(coalesce(EmpAutoId, 0)::int) r)
      AND (coalesce(EmpId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmpId || '%')
      AND (v_name = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || v_name || '%')
      AND (v_nodes IS NULL OR TA_Fn_EmployeeLevel(e.Employee_Id) = ANY (v_nodes))
      AND (coalesce(EmployeeCategory, 0) = 0 OR e.CategoryId = EmployeeCategory)
      AND (coalesce(EmployeeType, 0) = 0 OR e.TypeId = EmployeeType)
      AND (coalesce(Designation, 0) = 0 OR e.Designation_Id = Designation)
      AND (coalesce(Gender, '') IN ('', 'Both') OR lower(e.Gender) = lower(Gender))
      AND (coalesce(SwipeCard, '') = '' OR e.CardNo ILIKE '%' || SwipeCard || '%');
END $$;

-- hh:mm of a number of minutes.
CREATE OR REPLACE FUNCTION TA_Fn_MinutesText(Minutes int)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT to_char(coalesce($1, 0) / 60, 'FM00') || ':' || to_char(coalesce($1, 0) % 60, 'FM00');
$$;

-- The lowest top-level organisation (a report header's default company).
CREATE OR REPLACE FUNCTION TA_SP_getMinLevel()
RETURNS TABLE("minID" int) LANGUAGE sql AS $$
    SELECT min(l.LevelId) FROM TA_Tbl_Org_Levels l WHERE coalesce(l.ParentLevelId, 0) = 0;
$$;

-- R08 daily deviation: the worked days of the period on which an employee worked less than the
-- shift's working hours, with the hours short.
CREATE OR REPLACE FUNCTION TA_SP_SelectDailyDeviationReport(FromDate text, ToDate text, EmployeeName text, Level text,
    EmpId text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    empAutoId bigint, ParentLevelId int, Designation int, Gender text, p14 int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "LevelName" text, "Date" text, "Shift_Name" text,
    "InTime" text, "OutTime" text, "WorkedHours" text, "ShiftHours" text, "DeviationHours" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT f.Emp_Code, f.Emp_Name, f.Lvl_Name, to_char(p.Date, 'DD/MM/YYYY'), s.Shift_Name::text,
           p.InTime::text, p.OutTime::text, TA_Fn_MinutesText(TA_Fn_Minutes(p.HrsWork)),
           TA_Fn_MinutesText(TA_Fn_Minutes(s.Shift_TotalWorkingHours)),
           TA_Fn_MinutesText(TA_Fn_Minutes(s.Shift_TotalWorkingHours) - TA_Fn_Minutes(p.HrsWork))
    FROM TA_Fn_ReportEmployeeFilter(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                    Designation, Gender, swipeCard, empAutoId) f
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = f.Emp_Code
    JOIN TA_Tbl_Shift s ON s.Shift_Id = p.Shift_Id
    WHERE p.Date::date BETWEEN NULLIF(trim(FromDate), '')::date AND NULLIF(trim(ToDate), '')::date
      AND coalesce(p.InTime, '0') NOT IN ('', '0')
      AND TA_Fn_Minutes(p.HrsWork) < TA_Fn_Minutes(s.Shift_TotalWorkingHours)
    ORDER BY f.Emp_Code, p.Date;
END $$;

-- R09 overtime with amount: the days with overtime (normal, off-day and holiday OT) of the
-- period in the given approval status ('All' any), paid at Amount an hour, or when Amount is 0 at
-- the employee's hourly pay (basic salary over 30 days of the shift's working hours).
CREATE OR REPLACE FUNCTION TA_SP_SelectOverTimewithAmountDetails(FromDate text, ToDate text, EmpId text, Shift int,
    EmployeeName text, Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text,
    Status text, swipeCard text, ParentLevelId int, Designation int, Gender text, Amount numeric, empAutoId bigint)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "LevelName" text, "Date" text, "Shift_Name" text,
    "OverTime" text, "OverTimeStatus" text, "RatePerHour" numeric, "Amount" numeric)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT x.code, x.name, x.lvl, to_char(x.day, 'DD/MM/YYYY'), x.shift, TA_Fn_MinutesText(x.ot), x.status, x.rate,
           round(x.rate * x.ot / 60.0, 2)
    FROM (SELECT f.Emp_Code AS code, f.Emp_Name AS name, f.Lvl_Name AS lvl, p.Date AS day,
                 s.Shift_Name::text AS shift, coalesce(p.OverTimeStatus, 'Pending')::text AS status,
                 TA_Fn_Minutes(p.NormOT) + TA_Fn_Minutes(p.OffOT) + TA_Fn_Minutes(p.HolOT) AS ot,
                 CASE WHEN coalesce(Amount, 0) > 0 THEN Amount
                      ELSE round((coalesce(f.Salary, 0) / 30.0
                           / greatest(coalesce(NULLIF(TA_Fn_Minutes(s.Shift_TotalWorkingHours), 0), 480) / 60.0, 1))::numeric, 2) END AS rate
          FROM TA_Fn_ReportEmployeeFilter(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                          Designation, Gender, swipeCard, empAutoId) f
          JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = f.Emp_Code
          LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = p.Shift_Id
          WHERE p.Date::date BETWEEN NULLIF(trim(FromDate), '')::date AND NULLIF(trim(ToDate), '')::date
            AND (coalesce(Shift, 0) = 0 OR p.Shift_Id = Shift)
            AND (coalesce(Status, '') IN ('', 'All') OR coalesce(p.OverTimeStatus, 'Pending') = Status)) x
    WHERE x.ot > 0
    ORDER BY x.code, x.day;
END $$;

-- R09 overtime with amount, summary: each employee's overtime and its amount at the hourly pay.
CREATE OR REPLACE FUNCTION TA_SP_SelectOverTimewithAmountSummary()
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "OverTime" text, "Amount" numeric)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d."Employee_Code_Id", d."Employee_Name",
           TA_Fn_MinutesText(sum(TA_Fn_Minutes(d."OverTime"))::int), sum(d."Amount")
    FROM TA_SP_SelectOverTimewithAmountDetails('1900-01-01', '9999-12-31', '', 0, '', '', 0, 0, '', '', 'All', '', 0, 0, '', 0, 0) d
    GROUP BY d."Employee_Code_Id", d."Employee_Name"
    ORDER BY 1;
END $$;

-- R06 late punctuality graph: per employee the worked days of the period, the days late (LateIn)
-- and on time, the late time and the punctuality percentage.
CREATE OR REPLACE FUNCTION TA_SP_Select_Graph_Late_PunctualityReport(EmpId text, Level text, FromDate text, ToDate text,
    EmployeeName text, Shift int, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text,
    swipeCard text, empAutoId bigint)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "PresentDays" int, "LateDays" int, "PunctualDays" int,
    "LateHours" text, "Punctuality" numeric)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT f.Emp_Code, f.Emp_Name, count(*)::int,
           count(*) FILTER (WHERE TA_Fn_Minutes(p.LateIn) > 0)::int,
           count(*) FILTER (WHERE TA_Fn_Minutes(p.LateIn) = 0)::int,
           TA_Fn_MinutesText(sum(TA_Fn_Minutes(p.LateIn))::int),
           round(100.0 * count(*) FILTER (WHERE TA_Fn_Minutes(p.LateIn) = 0) / count(*), 2)
    FROM TA_Fn_ReportEmployeeFilter(EmpId, EmployeeName, Level, 0, EmployeeCategory, EmployeeType, 0, '', swipeCard, empAutoId) f
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = f.Emp_Code
    WHERE p.Date::date BETWEEN NULLIF(trim(FromDate), '')::date AND NULLIF(trim(ToDate), '')::date
      AND (coalesce(Shift, 0) = 0 OR p.Shift_Id = Shift)
      AND coalesce(p.InTime, '0') NOT IN ('', '0')
    GROUP BY f.Emp_Code, f.Emp_Name
    ORDER BY f.Emp_Code;
END $$;

-- R08 total hours list: per employee the worked days of the period, the hours worked, the late
-- time and the days on which less than MinWorkHours was worked.
CREATE OR REPLACE FUNCTION TA_SP_SelectTotalHrsList_Angler(MinWorkHours text, FromDate text, ToDate text, EmpId text,
    EmployeeName text, Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text,
    empAutoId bigint, BreakLate text, ParentLevelId int, Designation int, Gender text)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "WorkedDays" int, "TotalHours" text, "LateHours" text,
    "ShortDays" int)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT f.Emp_Code, f.Emp_Name, count(*)::int, TA_Fn_MinutesText(sum(TA_Fn_Minutes(p.HrsWork))::int),
           TA_Fn_MinutesText(sum(TA_Fn_Minutes(p.LateIn))::int),
           count(*) FILTER (WHERE TA_Fn_Minutes(p.HrsWork) < TA_Fn_Minutes(MinWorkHours))::int
    FROM TA_Fn_ReportEmployeeFilter(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                    Designation, Gender, '', empAutoId) f
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = f.Emp_Code
    WHERE p.Date::date BETWEEN NULLIF(trim(FromDate), '')::date AND NULLIF(trim(ToDate), '')::date
      AND coalesce(p.InTime, '0') NOT IN ('', '0')
    GROUP BY f.Emp_Code, f.Emp_Name
    ORDER BY f.Emp_Code;
END $$;

-- R12 employee schedule: the shift allocated to each employee (name part) on each day of the
-- period, from the permanent and temporary allocations.
CREATE OR REPLACE FUNCTION TA_SP_SelectEmpSchedule(FromDate text, ToDate text, EmpId text, Status int, EmployeeName text,
    ParentLevelId int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Date" text, "Shift_Name" text, "StartTime" text,
    "EndTime" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT f.Emp_Code, f.Emp_Name, to_char(a.ShiftDate, 'DD/MM/YYYY'), s.Shift_Name::text,
           s.Shift_StartTime::text, s.Shift_EndTime::text
    FROM TA_Fn_ReportEmployeeFilter(EmpId, EmployeeName, '', ParentLevelId, 0, 0, 0, '', '', 0) f
    JOIN TA_Vw_ShiftAllocation a ON a.EmployeeId = f.Emp_Id
    JOIN TA_Tbl_Shift s ON s.Shift_Id = a.ShiftId
    WHERE a.ShiftDate BETWEEN NULLIF(trim(FromDate), '')::date AND NULLIF(trim(ToDate), '')::date
    ORDER BY f.Emp_Code, a.ShiftDate;
END $$;

-- ---------------------------------------------------------------------------------------------
-- M32 schedule preview
-- ---------------------------------------------------------------------------------------------

-- A schedule with its id and its report's name (the report page's display name), as the
-- schedule lists' preview and the report viewer read it; the columns of 43_devices_policy_alerts.sql kept.
DROP FUNCTION IF EXISTS TA_SP_SelectEmailScheduleBasedOnId(int);
CREATE FUNCTION TA_SP_SelectEmailScheduleBasedOnId(ScheduleId int)
RETURNS TABLE("ScheduleName" varchar, "Authentication" int, "ReportId" int, "FileType" varchar, "Frequency" varchar,
              "EmailSendType" int, "Subject" varchar, "EmailContent" text, "ToEmailList" text, "CCEmailList" text,
              "Filters" text, "ReportType" varchar, "CompanyId" int, "ToWhom" int, "Reminder_afterDays" int,
              "TimeToSend" varchar, "TimeSendOption" int, "DateToSend" int, "DateFrom" int, "DateTo" int,
              "DayToSend" varchar, "DayFrom" varchar, "DayTo" varchar, "ScheduleId" int, "displayName" varchar)
LANGUAGE sql AS $$
    SELECT s.ScheduleName, s.Authentication, s.ReportId, s.FileType, s.Frequency, s.EmailSendType, s.Subject, s.EmailContent,
           (SELECT string_agg(m.EmailId, ';') FROM TA_Tbl_EmailScheduleMailIds m WHERE m.ScheduleId = s.ScheduleId AND m.MailType = 'To'),
           (SELECT string_agg(m.EmailId, ';') FROM TA_Tbl_EmailScheduleMailIds m WHERE m.ScheduleId = s.ScheduleId AND m.MailType = 'CC'),
           s.Filters, s.ReportType, s.CompanyId, s.ToWhom, s.Reminder_afterDays, s.TimeToSend, s.TimeSendOption,
           s.DateToSend, s.DateFrom, s.DateTo, s.DayToSend, s.DayFrom, s.DayTo, s.ScheduleId,
           coalesce(p.displayName, s.ReportName)::varchar
    FROM TA_Tbl_EmailSchedule s LEFT JOIN TA_Tbl_Page p ON p.PageId = s.ReportId
    WHERE s.ScheduleId = $1;
$$;

-- One value of a schedule's stored filters ("@name=value,@name=value,..."; the report pages
-- write them, the dates already put in place of Duration_From/Duration_To); '' when absent.
CREATE OR REPLACE FUNCTION TA_Fn_FilterValue(Filters text, Name text)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT coalesce((SELECT trim(substr(f, strpos(f, '=') + 1))
                     FROM unnest(string_to_array(coalesce($1, ''), ',')) f
                     WHERE lower(trim(split_part(f, '=', 1))) = lower('@' || $2) LIMIT 1), '');
$$;

-- An int filter value; 0 when absent or not a number.
CREATE OR REPLACE FUNCTION TA_Fn_FilterInt(Filters text, Name text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN TA_Fn_FilterValue($1, $2) ~ '^-?\d+$' THEN TA_Fn_FilterValue($1, $2)::int ELSE 0 END;
$$;

-- The rows of a scheduled report: its stored filters run as the report's own procedure.
-- Absent report (Report_Absent) and the early exit report (Report_Early_Exit); other reports
-- give no rows.
CREATE OR REPLACE FUNCTION TA_SP_SelectReportData(Filters text, ReportName text, ReportType text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'reportdata';
        f text := Filters;
        v_from text := TA_Fn_FilterValue(Filters, 'fromDat');
        v_to text := TA_Fn_FilterValue(Filters, 'ToDat');
BEGIN
    IF ReportName = 'Report_Absent' THEN
        OPEN c FOR SELECT * FROM TA_Fn_SelectAbsentRows(v_from, v_to, replace(TA_Fn_FilterValue(f, 'empId'), '~', ','),
            TA_Fn_FilterInt(f, 'shift'), TA_Fn_FilterValue(f, 'EmployeeName'), '', TA_Fn_FilterInt(f, 'EmployeeCategory'),
            TA_Fn_FilterInt(f, 'EmployeeType'), TA_Fn_FilterValue(f, 'UserGroupName'), TA_Fn_FilterValue(f, 'GradeLevel'),
            TA_Fn_FilterValue(f, 'EmpSwipeCard'), TA_Fn_FilterInt(f, 'ParentId'), TA_Fn_FilterInt(f, 'DesignationID'),
            TA_Fn_FilterValue(f, 'Gender'), TA_Fn_FilterInt(f, 'session'), TA_Fn_FilterInt(f, 'EmpAutoId'), 0,
            TA_Fn_FilterInt(f, 'ContinueAbsentDays'));
    ELSIF ReportName = 'Report_Early_Exit' THEN
        OPEN c FOR SELECT * FROM TA_Fn_SelectEarlyOutRows(v_from, v_to, TA_Fn_FilterValue(f, 'empId'),
            TA_Fn_FilterInt(f, 'shift'), TA_Fn_FilterValue(f, 'EmployeeName'), '', TA_Fn_FilterInt(f, 'EmployeeCategory'),
            TA_Fn_FilterInt(f, 'EmployeeType'), TA_Fn_FilterValue(f, 'UserGroupName'), TA_Fn_FilterValue(f, 'GradeLevel'),
            TA_Fn_FilterValue(f, 'EmpSwipeCard'), TA_Fn_FilterInt(f, 'ParentId'), TA_Fn_FilterInt(f, 'DesignationID'),
            TA_Fn_FilterValue(f, 'Gender'), 1, TA_Fn_FilterValue(f, 'MinExceptHours'), TA_Fn_FilterInt(f, 'EmpAutoId'));
    ELSE
        OPEN c FOR SELECT NULL::text AS "Employee_Code_Id" WHERE false;
    END IF;
    RETURN NEXT c;
END $$;

-- ---------------------------------------------------------------------------------------------
-- R10 daily leave and permission report (grid)
-- ---------------------------------------------------------------------------------------------

-- The employees of a daily report: of the organisation nodes (Level, else ParentLevelId's
-- subtree), that the requester may see, reporting to ReportingTo and sanctioned by
-- SanctioningAuthority (0 = any).
CREATE OR REPLACE FUNCTION TA_Fn_DailyReportEmployees(Level text, EmpAutoId bigint, ReportingTo bigint,
    SanctioningAuthority bigint, ParentLevelId int)
RETURNS TABLE(Emp_Id int, Emp_Code text, Emp_Name text, Lvl_Name text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT f.Emp_Id, f.Emp_Code, f.Emp_Name, f.Lvl_Name
    FROM TA_Fn_ReportEmployeeFilter('', '', Level, ParentLevelId, 0, 0, 0, '', '', EmpAutoId) f
    JOIN TA_Tbl_Employee e ON e.Employee_Id = f.Emp_Id
    WHERE (coalesce(ReportingTo, 0) = 0 OR e.Reporting_To = ReportingTo)
      AND (coalesce(SanctioningAuthority, 0) = 0 OR e.Leave_Sanc_Authority = SanctioningAuthority);
END $$;

-- The leave (not deleted, not rejected or cancelled) taken on a day: planned (PlanType P, applied
-- before its first day) or unplanned (U, applied on or after it).
CREATE OR REPLACE FUNCTION TA_SP_SelectLeavePermissionDailyReport_Leaves_Angler(FromDate text, Level text, PlanType text,
    EmpAutoId bigint, ReportingTo bigint, SanctioningAuthority bigint, ParentLevelId int, UserGroupName text)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "LevelName" text, "Leave_FromDate" text, "Leave_ToDate" text,
    "LeaveType" text, "NumberOfDays" numeric, "Status" text, "Reason" text)
LANGUAGE plpgsql AS $$
DECLARE v_day date := NULLIF(trim(FromDate), '')::date;
BEGIN
    RETURN QUERY
    SELECT f.Emp_Code, f.Emp_Name, f.Lvl_Name, to_char(a.Leave_FromDate, 'MM/DD/YYYY'), to_char(a.Leave_ToDate, 'MM/DD/YYYY'),
           t.LeaveType::text, a.NumberOfDays, a.Status::text, a.Reason::text
    FROM TA_Fn_DailyReportEmployees(Level, EmpAutoId, ReportingTo, SanctioningAuthority, ParentLevelId) f
    JOIN TA_Tbl_LeaveApplication a ON a.Employee_Id = f.Emp_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.IsDeleted = 0 AND a.Status NOT IN ('Rejected', 'Cancelled')
      AND v_day BETWEEN a.Leave_FromDate AND a.Leave_ToDate
      AND (a.LeaveApplication_LeaveApplicationDate::date >= a.Leave_FromDate) = (PlanType = 'U')
    ORDER BY f.Emp_Code;
END $$;

-- The permissions (not deleted, not rejected or cancelled) of a day: planned (P) or unplanned (U).
CREATE OR REPLACE FUNCTION TA_SP_SelectLeavePermissionDailyReport_Permission_Angler(FromDate text, Level text, PlanType text,
    EmpAutoId bigint, ReportingTo bigint, SanctioningAuthority bigint, ParentLevelId int, UserGroupName text)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "LevelName" text, "Permission_Date" text, "FromTime" text,
    "ToTime" text, "NoOfHours" text, "Status" text)
LANGUAGE plpgsql AS $$
DECLARE v_day date := NULLIF(trim(FromDate), '')::date;
BEGIN
    RETURN QUERY
    SELECT f.Emp_Code, f.Emp_Name, f.Lvl_Name, to_char(p.Permission_Date, 'MM/DD/YYYY'), to_char(p.Permission_FromTime, 'HH24:MI'),
           to_char(p.Permission_ToTime, 'HH24:MI'), p.NoOfHours::text, p.Status::text
    FROM TA_Fn_DailyReportEmployees(Level, EmpAutoId, ReportingTo, SanctioningAuthority, ParentLevelId) f
    JOIN TA_Tbl_Permission p ON p.Employee_Id = f.Emp_Id
    WHERE p.IsDeleted = 0 AND p.Status NOT IN ('Rejected', 'Cancelled')
      AND p.Permission_Date::date = v_day
      AND (p.UnPlanned = 1) = (PlanType = 'U')
    ORDER BY f.Emp_Code, p.Permission_FromTime;
END $$;

-- The daily report's company identification: its name.
CREATE OR REPLACE FUNCTION TA_SP_getHeader1_Angler(CompanyId int)
RETURNS TABLE("CompanyId" int, "CompanyName" varchar) LANGUAGE sql AS $$
    SELECT l.LevelId, l.LevelName FROM TA_Tbl_Org_Levels l WHERE l.LevelId = $1;
$$;

-- ---------------------------------------------------------------------------------------------
-- R12 shift report: the shift of each employee on a day (permanent allocation, temporary over
-- it, the rest "not allocated"), and the nearest shift of each first punch of a day
-- ---------------------------------------------------------------------------------------------

-- The active employees of the filters, with their level, designation, gender and whether they
-- are left out of reports (Report_Exclude).
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeeShiftNotAlloc(p0 text, ToShortDateString text, EmpId text, p3 int,
    EmployeeName text, Level text, EmployeeCategory int, EmployeeType int, Active text, UserGroupName text, GradeLevel text,
    swipeCard text, ParentLevelId int, Designation int, Gender text, empAutoId bigint)
RETURNS TABLE("empAutoId" int, "Employee_Id" text, "empname" text, "name" text, "TitleName" text, "Gender" text,
    "Report_Exclude" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT f.Emp_Id, f.Emp_Code, f.Emp_Name, f.Lvl_Name, f.Title_Name, f.Emp_Gender, coalesce(e.Report_Exclude, 0) <> 0
    FROM TA_Fn_ReportEmployeeFilter(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation,
                                    Gender, swipeCard, empAutoId) f
    JOIN TA_Tbl_Employee e ON e.Employee_Id = f.Emp_Id
    WHERE coalesce(Active, '') = '' OR lower(coalesce(e.Employee_Status, 'Active')) = lower(Active)
    ORDER BY f.Emp_Code;
END $$;

-- Whether an employee's permanent allocation of the month has a shift on the day column
-- (Day<n>Shift): 1, else 0.
CREATE OR REPLACE FUNCTION TA_SP_SelectShiftNotAllocatedEmployees(strShiftClm text, empAutoId int, Year int, Month int)
RETURNS TABLE("Count" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_PermanentShiftAllocation p
    WHERE p.EmployeeId = $2 AND p.Year = $3 AND p.Month = $4
      AND coalesce((to_jsonb(p) ->> lower($1))::int, 0) <> 0;
$$;

-- The shift rows of the shift report (ShiftId -1 weekly off) from an allocation source.
CREATE OR REPLACE FUNCTION TA_Fn_ShiftReportRows(FromDate text, Level text, EmpId text, EmployeeName text, EmployeeCategory int,
    EmployeeType int, swipeCard text, ParentLevelId int, Designation int, Gender text, Shift int, empAutoId bigint, IsTemp boolean)
RETURNS TABLE("ShiftId" int, "EmployeeId" int, "Employee_Code_Id" text, "Shift_ShortName" text, "empname" text, "name" text,
    "TitleName" text, "Gender" text)
LANGUAGE plpgsql AS $$
DECLARE v_day date := NULLIF(trim(FromDate), '')::date;
BEGIN
    RETURN QUERY
    SELECT x.sid, f.Emp_Id, f.Emp_Code, CASE WHEN x.sid = -1 THEN 'Off' ELSE s.Shift_ShortName::text END,
           f.Emp_Name, f.Lvl_Name, f.Title_Name, f.Emp_Gender
    FROM TA_Fn_ReportEmployeeFilter(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation,
                                    Gender, swipeCard, empAutoId) f
    CROSS JOIN LATERAL (SELECT CASE WHEN IsTemp THEN TA_Fn_TemporaryShiftOn(f.Emp_Id, v_day)
                                    ELSE TA_Fn_PermanentShiftOn(f.Emp_Id, v_day) END AS sid) x
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = x.sid
    WHERE x.sid IS NOT NULL AND (coalesce(Shift, 0) = 0 OR x.sid = Shift)
    ORDER BY f.Emp_Code;
END $$;

-- The permanent shift of each employee of the filters on the day.
CREATE OR REPLACE FUNCTION TA_SP_SelectPermanentShiftReport(FromDate text, Level text, EmpId text, EmployeeName text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, Shift int, empAutoId bigint)
RETURNS TABLE("ShiftId" int, "EmployeeId" int, "Employee_Code_Id" text, "Shift_ShortName" text, "empname" text, "name" text,
    "TitleName" text, "Gender" text)
LANGUAGE sql AS $$
    SELECT * FROM TA_Fn_ShiftReportRows($1, $2, $3, $4, $5, $6, $9, $10, $11, $12, $13, $14, false);
$$;

-- The temporary shift of each employee of the filters on the day.
CREATE OR REPLACE FUNCTION TA_SP_SelectTempShiftReport(FromDate text, Level text, EmpId text, EmployeeName text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, Shift int, empAutoId bigint)
RETURNS TABLE("ShiftId" int, "EmployeeId" int, "Employee_Code_Id" text, "Shift_ShortName" text, "empname" text, "name" text,
    "TitleName" text, "Gender" text)
LANGUAGE sql AS $$
    SELECT * FROM TA_Fn_ShiftReportRows($1, $2, $3, $4, $5, $6, $9, $10, $11, $12, $13, $14, true);
$$;

-- Shift not allocated: each day of the period (one day when ToDate is empty) on which an employee of the
-- filters has neither a permanent nor a temporary shift.
CREATE OR REPLACE FUNCTION TA_SP_SelectNotAllocationReport(FromDate text, ToDate text, EmployeeName text, Level text, EmpId text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, empAutoId bigint)
RETURNS TABLE("Employee_Code_Id" text, "empname" text, "name" text, "TitleName" text, "Gender" text, "Date" text)
LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(FromDate), '')::date; v_to date := coalesce(NULLIF(trim(ToDate), '')::date, NULLIF(trim(FromDate), '')::date);
BEGIN
    RETURN QUERY
    SELECT f.Emp_Code, f.Emp_Name, f.Lvl_Name, f.Title_Name, f.Emp_Gender, to_char(g.d, 'DD/MM/YYYY')
    FROM TA_Fn_ReportEmployeeFilter(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation,
                                    Gender, swipeCard, empAutoId) f
    CROSS JOIN generate_series(v_from, v_to, interval '1 day') g(d)
    WHERE TA_Fn_PermanentShiftOn(f.Emp_Id, g.d::date) IS NULL AND TA_Fn_TemporaryShiftOn(f.Emp_Id, g.d::date) IS NULL
    ORDER BY f.Emp_Code, g.d;
END $$;

-- The nearest shift of the first punch of one day (the shift allocation's nearest shift,
-- 66_shift.sql, for that day alone).
CREATE OR REPLACE FUNCTION TA_SP_GetNearestShiftDetails(FromDate text, EmployeeId text, Shift int, EmployeeName text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, ParentId int, DesignationId int, Gender text,
    EmpAutoId bigint)
RETURNS TABLE("AutoID" int, "Employee_Code_Id" text, "EmployeeName" text, "ShiftDate" text, "ASIT" text, "SST" text, "NMS" text,
    "EmployeeAutoID" int, "Format" text, "CompanyId" int, "ShiftID" int)
LANGUAGE sql AS $$
    SELECT * FROM TA_SP_GetNearestShiftDetails_ShiftAllocation($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $1);
$$;
