-- Attendance and exception reports (R03 summary, R04 general/labour monthly, R05 movements,
-- R06 late/early instances, R07 absentees and less hours worked), computed from the processed days
-- (TA_Tbl_ProcessedData, written by TA_Fn_ProcessDay) and the swipes (TA_Tbl_RawData). The rows of the
-- late-in, early-out, early-entry and absentee reports are the TA_Fn_*Rows functions here; their
-- procedures (85_charts.sql) return them, or their graph series.

-- The employees a report lists: code (contained in EmpId, or one of its comma-separated codes), name,
-- organisation nodes (Level, else ParentLevelId's subtree), category, type, designation, gender
-- ('Both'/'' = any) and card, limited to those the requester (EmpAutoId) may report on.
CREATE OR REPLACE FUNCTION TA_Fn_ReportFilterEmployees(EmpId text, EmployeeName text, Level text, ParentLevelId int,
    EmployeeCategory int, EmployeeType int, Designation int, Gender text, SwipeCard text, EmpAutoId bigint)
RETURNS TABLE(Employee_Id int, Code text, EmpName text, Department text, DesignationName text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_nodes int[];
BEGIN
    IF coalesce(trim(Level), '') <> '' THEN
        v_nodes := string_to_array(regexp_replace(Level, '\s', '', 'g'), ',')::int[];
    ELSIF coalesce(ParentLevelId, 0) <> 0 THEN
        v_nodes := string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes(ParentLevelId, '') n), ',')::int[];
    END IF;
    RETURN QUERY
    SELECT e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           coalesce(l.LevelName, '')::text, coalesce(d.TitleName, '')::text
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Org_Levels l ON l.LevelId = TA_Fn_EmployeeLevel(e.Employee_Id)
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    WHERE e.IsDeleted = 0
      AND e.Employee_Id IN (SELECT r.Employee_Id FROM TA_Fn_ReportEmployees(coalesce(EmpAutoId, 0)::int) r)
      AND (coalesce(trim(EmpId), '') = '' OR e.Employee_Code_Id ILIKE '%' || trim(EmpId) || '%'
           OR e.Employee_Code_Id = ANY (string_to_array(regexp_replace(EmpId, '\s', '', 'g'), ',')))
      AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || replace(EmployeeName, '''''', '''') || '%')
      AND (v_nodes IS NULL OR TA_Fn_EmployeeLevel(e.Employee_Id) = ANY (v_nodes))
      AND (coalesce(EmployeeCategory, 0) = 0 OR e.CategoryId = EmployeeCategory)
      AND (coalesce(EmployeeType, 0) = 0 OR e.TypeId = EmployeeType)
      AND (coalesce(Designation, 0) = 0 OR e.Designation_Id = Designation)
      AND (coalesce(Gender, '') IN ('', 'Both', 'All') OR lower(e.Gender) = lower(Gender))
      AND (coalesce(SwipeCard, '') = '' OR e.CardNo ILIKE '%' || SwipeCard || '%' OR e.Employee_Code_Id ILIKE '%' || SwipeCard || '%');
END $$;

-- The processed days of the filtered employees in the period (and of the shift, when one is given),
-- with the shift's times and the minutes of the day's hh:mm values.
CREATE OR REPLACE FUNCTION TA_Fn_ReportDays(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text,
    ParentLevelId int, EmployeeCategory int, EmployeeType int, Designation int, Gender text, SwipeCard text, EmpAutoId bigint)
RETURNS TABLE(Employee_Id int, Code text, EmpName text, Department text, DesignationName text, Day date, ShiftId int,
    ShiftName text, ShiftStart text, ShiftEnd text, ShiftMinutes int, InTime text, OutTime text, Status text,
    WorkMin int, LateMin int, EarlyMin int, LessMin int, OTMin int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT f.Employee_Id, f.Code, f.EmpName, f.Department, f.DesignationName, p.Date::date, p.Shift_Id,
           coalesce(s.Shift_Name, '')::text, coalesce(s.Shift_StartTime, '')::text, coalesce(s.Shift_EndTime, '')::text,
           TA_Fn_Minutes(s.Shift_TotalWorkingHours),
           NULLIF(p.InTime, '0')::text, NULLIF(p.OutTime, '0')::text, coalesce(p.LeaveType, '')::text,
           TA_Fn_Minutes(NULLIF(p.HrsWork, '0')), TA_Fn_Minutes(NULLIF(p.LateIn, '0')), TA_Fn_Minutes(NULLIF(p.EarlyOut, '0')),
           TA_Fn_Minutes(NULLIF(p.HrsLess, '0')), TA_Fn_Minutes(NULLIF(p.HrsOT, '0'))
    FROM TA_Fn_ReportFilterEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                                     Designation, Gender, SwipeCard, EmpAutoId) f
    JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = f.Code
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = p.Shift_Id
    WHERE p.Date::date BETWEEN NULLIF(trim(FromDate), '')::date AND NULLIF(trim(ToDate), '')::date
      AND (coalesce(Shift, 0) = 0 OR p.Shift_Id = Shift);
END $$;

-- Late instances (late in beyond the shift's grace, and beyond MinExceptkHours (hh:mm) when given).
CREATE OR REPLACE FUNCTION TA_Fn_SelectLateInstanceRows(EmpId text, Level text, FromDate text, ToDate text, EmployeeName text,
    Shift int, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, empAutoId bigint, p15 int, MinExceptkHours text)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "Date" text, "Shift" text,
    "ShiftStartTime" text, "InTime" text, "LateBy" text)
LANGUAGE sql AS $$
    SELECT d.Code, d.EmpName, d.Department, to_char(d.Day, 'DD/MM/YYYY'), d.ShiftName, d.ShiftStart, d.InTime, TA_Fn_HhMm(d.LateMin)
    FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                          Designation, Gender, '', empAutoId) d
    WHERE d.LateMin > 0 AND d.LateMin > TA_Fn_Minutes(MinExceptkHours)
    ORDER BY d.Code, d.Day;
$$;

-- Early-out instances (left before the shift end beyond the grace, and beyond MinExceptkHours when given).
CREATE OR REPLACE FUNCTION TA_Fn_SelectEarlyOutRows(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, p14 int, MinExceptkHours text, empAutoId bigint)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "Date" text, "Shift" text,
    "ShiftEndTime" text, "OutTime" text, "EarlyBy" text)
LANGUAGE sql AS $$
    SELECT d.Code, d.EmpName, d.Department, to_char(d.Day, 'DD/MM/YYYY'), d.ShiftName, d.ShiftEnd, d.OutTime, TA_Fn_HhMm(d.EarlyMin)
    FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                          Designation, Gender, '', empAutoId) d
    WHERE d.EarlyMin > 0 AND d.EarlyMin > TA_Fn_Minutes(MinExceptkHours)
    ORDER BY d.Code, d.Day;
$$;

-- Less hours worked: the present days worked short of the shift's hours; SummaryOrDetail 'D' one row a
-- day, otherwise one row an employee with the number of such days and the total shortfall.
CREATE OR REPLACE FUNCTION TA_SP_SelectLessHoursWorkedReport(EmpId text, FromDate text, ToDate text, EmployeeName text, Shift int,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, SummaryOrDetail text, empAutoId bigint)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "Date" text, "Shift" text,
    "ShiftHours" text, "WorkedHours" text, "LessHours" text, "Days" int)
LANGUAGE sql AS $$
    SELECT d.Code, d.EmpName, d.Department, to_char(d.Day, 'DD/MM/YYYY'), d.ShiftName, TA_Fn_HhMm(d.ShiftMinutes),
           TA_Fn_HhMm(d.WorkMin), TA_Fn_HhMm(d.LessMin), 1
    FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, '', ParentLevelId, EmployeeCategory, EmployeeType,
                          Designation, Gender, swipeCard, empAutoId) d
    WHERE d.LessMin > 0 AND SummaryOrDetail = 'D'
    UNION ALL
    SELECT d.Code, min(d.EmpName), min(d.Department), '', '', '', TA_Fn_HhMm(sum(d.WorkMin)::int), TA_Fn_HhMm(sum(d.LessMin)::int), count(*)::int
    FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, '', ParentLevelId, EmployeeCategory, EmployeeType,
                          Designation, Gender, swipeCard, empAutoId) d
    WHERE d.LessMin > 0 AND coalesce(SummaryOrDetail, '') <> 'D'
    GROUP BY d.Code
    ORDER BY 1, 4;
$$;

-- Absentees: the absent days of the period. absentType 3 (all) full days only; 1 (first half) and 2
-- (second half) also the present days whose late in (1) or early out (2) covers half the shift or
-- more; 0 (any one) either. ContAbsentDays > 0 keeps only runs of at least that many absent days
-- in a row; "AbsentDays" is the employee's count of listed days. The columns include the dashboard's
-- (74_dash.sql, absentType 3; date MM/DD/YYYY).
CREATE FUNCTION TA_Fn_SelectAbsentRows(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text, Level text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, absentType int, empAutoId bigint, p16 int, ContAbsentDays int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Name" text, "Designation" text, "Gender" text, "Date" text,
    "Shift_Name" text, "Absent" text, "AbsentDays" int)
LANGUAGE sql AS $$
    WITH d AS (
        SELECT d.*, CASE WHEN d.Status = 'A' THEN 'Full Day'
                         WHEN coalesce(absentType, 0) IN (0, 1) AND d.Status = 'P' AND d.ShiftMinutes > 0 AND d.LateMin * 2 >= d.ShiftMinutes THEN 'First Half'
                         WHEN coalesce(absentType, 0) IN (0, 2) AND d.Status = 'P' AND d.ShiftMinutes > 0 AND d.EarlyMin * 2 >= d.ShiftMinutes THEN 'Second Half'
                    END AS Kind
        FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                              Designation, Gender, swipeCard, empAutoId) d
    ), runs AS (
        SELECT d.*, d.Day - (row_number() OVER (PARTITION BY d.Code ORDER BY d.Day))::int AS grp FROM d WHERE d.Kind IS NOT NULL
    ), kept AS (
        SELECT r.*, count(*) OVER (PARTITION BY r.Code, r.grp) AS runlen FROM runs r
    )
    SELECT k.Code, k.EmpName, k.Department, k.DesignationName, (SELECT e.Gender::text FROM TA_Tbl_Employee e WHERE e.Employee_Id = k.Employee_Id),
           to_char(k.Day, 'MM/DD/YYYY'), k.ShiftName, k.Kind, (count(*) OVER (PARTITION BY k.Code))::int
    FROM kept k
    WHERE coalesce(ContAbsentDays, 0) <= 0 OR k.runlen >= ContAbsentDays
    ORDER BY k.Code, k.Day;
$$;

-- Detailed attendance summary: per employee the days of the period by status, late ins, early outs,
-- worked and OT hours.
CREATE OR REPLACE FUNCTION TA_SP_SelectDetailAttendSummary(FromDate text, ToDate text, EmpId text, EmployeeName text, Level text,
    UserGroupName text, GradeLevel text, ParentLevelId int, Designation int, Gender text, EmployeeCategory int,
    EmployeeType int, empAutoId bigint)
RETURNS TABLE("Sl.No" int, "Employee_Code_Id" text, "Employee_Name" text, "Department" text, "Designation" text,
    "Present" int, "Absent" int, "Leave" int, "WeekOff" int, "Holiday" int, "OnDuty" int, "LateIns" int, "EarlyOuts" int,
    "WorkedHours" text, "OT Hours" text)
LANGUAGE sql AS $$
    SELECT (row_number() OVER (ORDER BY d.Code))::int, d.Code, min(d.EmpName), min(d.Department), min(d.DesignationName),
           count(*) FILTER (WHERE d.Status = 'P')::int, count(*) FILTER (WHERE d.Status = 'A')::int,
           count(*) FILTER (WHERE d.Status = 'L')::int, count(*) FILTER (WHERE d.Status = 'WO')::int,
           count(*) FILTER (WHERE d.Status = 'H')::int, count(*) FILTER (WHERE d.Status = 'OD')::int,
           count(*) FILTER (WHERE d.LateMin > 0)::int, count(*) FILTER (WHERE d.EarlyMin > 0)::int,
           TA_Fn_HhMm(sum(d.WorkMin)::int), TA_Fn_HhMm(sum(d.OTMin)::int)
    FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, 0, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                          Designation, Gender, '', empAutoId) d
    GROUP BY d.Code
    ORDER BY d.Code;
$$;

-- General monthly attendance: per employee the status of each day of the period ("dd:status" in date
-- order) with the totals; present counts on-duty days too.
CREATE OR REPLACE FUNCTION TA_SP_SelectGeneralMonthlyAttendanceReport(FromDate text, ToDate text, EmployeeName text, Level text,
    EmpId text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, Shift int, empAutoId bigint)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "Attendance" text, "Present" int,
    "Absent" int, "Leave" int, "WeekOff" int, "Holiday" int, "TotalDays" int, "WorkedHours" text)
LANGUAGE sql AS $$
    SELECT d.Code, min(d.EmpName), min(d.Department), string_agg(to_char(d.Day, 'DD') || ':' || d.Status, ' ' ORDER BY d.Day),
           count(*) FILTER (WHERE d.Status IN ('P', 'OD'))::int, count(*) FILTER (WHERE d.Status = 'A')::int,
           count(*) FILTER (WHERE d.Status = 'L')::int, count(*) FILTER (WHERE d.Status = 'WO')::int,
           count(*) FILTER (WHERE d.Status = 'H')::int, count(*)::int, TA_Fn_HhMm(sum(d.WorkMin)::int)
    FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                          Designation, Gender, '', empAutoId) d
    GROUP BY d.Code
    ORDER BY d.Code;
$$;

-- Monthly attendance (the labour muster; the procedure's name comes as a parameter): one row a day with
-- in, out and worked hours; with MinWorkHours (hh:mm) a present day worked short of it counts as
-- absent ("A"). "PresentDays" and "TotalHours" are the employee's totals over the period.
CREATE OR REPLACE FUNCTION TA_Fn_MonthlyAttendanceLabourRows(Proc_TA_RptMonthlyAttendanceLabour text, MinWorkHours text,
    FromDate text, ToDate text, EmployeeName text, Level text, EmpId text, EmployeeCategory int, EmployeeType int,
    UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int, Designation int, Gender text, Shift int,
    MonthlydataLoading int, empAutoId bigint, p18 int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "Date" text, "InTime" text, "OutTime" text,
    "WorkedHours" text, "Status" text, "PresentDays" int, "TotalHours" text)
LANGUAGE sql AS $$
    WITH d AS (
        SELECT d.*, CASE WHEN d.Status = 'P' AND TA_Fn_Minutes(MinWorkHours) > 0 AND d.WorkMin < TA_Fn_Minutes(MinWorkHours)
                         THEN 'A' ELSE d.Status END AS Mark
        FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                              Designation, Gender, swipeCard, empAutoId) d
    )
    SELECT d.Code, d.EmpName, d.Department, to_char(d.Day, 'DD/MM/YYYY'), coalesce(d.InTime, ''), coalesce(d.OutTime, ''),
           TA_Fn_HhMm(d.WorkMin), d.Mark,
           (count(*) FILTER (WHERE d.Mark IN ('P', 'OD')) OVER (PARTITION BY d.Code))::int,
           TA_Fn_HhMm((sum(d.WorkMin) OVER (PARTITION BY d.Code))::int)
    FROM d ORDER BY d.Code, d.Day;
$$;

-- The punch types the movements and canteen reports offer: each name once.
CREATE OR REPLACE FUNCTION TA_SP_SelectPunchTypeDetailsForMovementsEntry()
RETURNS TABLE("PunchType" text, "DataValueField" text) LANGUAGE sql AS $$
    SELECT DISTINCT p.PunchType::text, p.PunchType::text FROM TA_Tbl_PunchType p WHERE NOT p.IsDeleted ORDER BY 1;
$$;

-- The swipes of the filtered employees between FromDate FromTime and ToDate ToTime (of PunchType unless
-- 'All' or '0'): ReportType 0 every swipe, 1 the first and the last of each day, 3 the days with a single
-- swipe (no matching punch).
CREATE OR REPLACE FUNCTION TA_SP_SelectMovementsEntryReport(EmpId text, Level text, FromDate text, ToDate text, EmployeeName text,
    Shift int, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, FromTime text, ToTime text, ReportType int, PunchType text, empAutoId bigint, num int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "PunchDate" text, "PunchTime" text,
    "PunchType" text, "Terminal" text)
LANGUAGE sql AS $$
    WITH r AS (
        SELECT f.Code, f.EmpName, f.Department, r.PunchDate, r.PunchTime, coalesce(r.PunchType, '') AS PType, r.Terminal_Id,
               row_number() OVER (PARTITION BY f.Code, r.PunchDate ORDER BY r.PunchTime) AS n,
               count(*) OVER (PARTITION BY f.Code, r.PunchDate) AS c
        FROM TA_Fn_ReportFilterEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation,
                                         Gender, '', empAutoId) f
        JOIN TA_Tbl_RawData r ON r.Employee_Code_Id = f.Code AND NOT r.IsVoid
        WHERE r.PunchDate + r.PunchTime BETWEEN NULLIF(trim(FromDate), '')::date + coalesce(NULLIF(trim(FromTime), ''), '00:00')::time
                                            AND NULLIF(trim(ToDate), '')::date + coalesce(NULLIF(trim(ToTime), ''), '23:59:59')::time
          AND (coalesce(TA_SP_SelectMovementsEntryReport.PunchType, '') IN ('', 'All', '0') OR r.PunchType = TA_SP_SelectMovementsEntryReport.PunchType)
    )
    SELECT r.Code, r.EmpName, r.Department, to_char(r.PunchDate, 'DD/MM/YYYY'), to_char(r.PunchTime, 'HH24:MI'), r.PType,
           coalesce(r.Terminal_Id::text, '')
    FROM r
    WHERE coalesce(ReportType, 0) = 0 OR (ReportType = 1 AND (r.n = 1 OR r.n = r.c)) OR (ReportType = 3 AND r.c = 1)
    ORDER BY r.Code, r.PunchDate, r.PunchTime;
$$;

-- The swipes of the period paired in order (1st with 2nd, 3rd with 4th ...): ReportType 2 the matched
-- in/out pairs with their duration, 4 the other punches (a last swipe left without a pair).
CREATE OR REPLACE FUNCTION TA_SP_SelectMatchedMovementsEntryReport(EmpId text, Level text, FromDate text, ToDate text,
    EmployeeName text, Shift int, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text,
    ParentLevelId int, Designation int, Gender text, FromTime text, ToTime text, ReportType int, empAutoId bigint, num int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "PunchDate" text, "InTime" text,
    "OutTime" text, "Duration" text)
LANGUAGE sql AS $$
    WITH r AS (
        SELECT f.Code, f.EmpName, f.Department, r.PunchDate, r.PunchTime,
               row_number() OVER (PARTITION BY f.Code, r.PunchDate ORDER BY r.PunchTime) AS n
        FROM TA_Fn_ReportFilterEmployees(EmpId, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType, Designation,
                                         Gender, '', empAutoId) f
        JOIN TA_Tbl_RawData r ON r.Employee_Code_Id = f.Code AND NOT r.IsVoid
        WHERE r.PunchDate + r.PunchTime BETWEEN NULLIF(trim(FromDate), '')::date + coalesce(NULLIF(trim(FromTime), ''), '00:00')::time
                                            AND NULLIF(trim(ToDate), '')::date + coalesce(NULLIF(trim(ToTime), ''), '23:59:59')::time
    ), p AS (
        SELECT i.Code, i.EmpName, i.Department, i.PunchDate, i.PunchTime AS tin, o.PunchTime AS tout
        FROM r i LEFT JOIN r o ON o.Code = i.Code AND o.PunchDate = i.PunchDate AND o.n = i.n + 1
        WHERE i.n % 2 = 1
    )
    SELECT p.Code, p.EmpName, p.Department, to_char(p.PunchDate, 'DD/MM/YYYY'), to_char(p.tin, 'HH24:MI'),
           coalesce(to_char(p.tout, 'HH24:MI'), ''), coalesce(TA_Fn_HhMm((extract(epoch FROM p.tout - p.tin) / 60)::int), '')
    FROM p
    WHERE (coalesce(ReportType, 2) = 2 AND p.tout IS NOT NULL) OR (ReportType = 4 AND p.tout IS NULL)
    ORDER BY p.Code, p.PunchDate, p.tin;
$$;

-- Early entries: in punches before the shift start by more than MinExceptkHours (hh:mm) when given.
CREATE OR REPLACE FUNCTION TA_Fn_SelectEarlyEntryRows(EmpId text, Level text, FromDate text, ToDate text, EmployeeName text,
    Shift int, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, p14 int, MinExceptkHours text, EmpAutoID bigint)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "Date" text, "Shift" text,
    "ShiftStartTime" text, "InTime" text, "EarlyBy" text)
LANGUAGE sql AS $$
    SELECT d.Code, d.EmpName, d.Department, to_char(d.Day, 'DD/MM/YYYY'), d.ShiftName, d.ShiftStart, d.InTime,
           TA_Fn_HhMm(TA_Fn_Minutes(d.ShiftStart) - TA_Fn_Minutes(d.InTime))
    FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                          Designation, Gender, '', EmpAutoID) d
    WHERE d.InTime IS NOT NULL AND d.ShiftStart <> ''
      AND TA_Fn_Minutes(d.ShiftStart) - TA_Fn_Minutes(d.InTime) > TA_Fn_Minutes(MinExceptkHours)
    ORDER BY d.Code, d.Day;
$$;

-- All exceptions of the period: one row a day with a late in or an early out (beyond MinExceptkHours
-- when given).
CREATE OR REPLACE FUNCTION TA_SP_SelectExceptionReport(EmpId text, Level text, FromDate text, ToDate text, EmployeeName text,
    Shift int, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, swipeCard text, ParentLevelId int,
    Designation int, Gender text, MinExceptkHours text, empAutoId bigint)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "Department" text, "Date" text, "Shift" text,
    "InTime" text, "OutTime" text, "LateIn" text, "EarlyOut" text)
LANGUAGE sql AS $$
    SELECT d.Code, d.EmpName, d.Department, to_char(d.Day, 'DD/MM/YYYY'), d.ShiftName, coalesce(d.InTime, ''), coalesce(d.OutTime, ''),
           TA_Fn_HhMm(d.LateMin), TA_Fn_HhMm(d.EarlyMin)
    FROM TA_Fn_ReportDays(FromDate, ToDate, EmpId, Shift, EmployeeName, Level, ParentLevelId, EmployeeCategory, EmployeeType,
                          Designation, Gender, '', empAutoId) d
    WHERE greatest(d.LateMin, d.EarlyMin) > 0 AND greatest(d.LateMin, d.EarlyMin) > TA_Fn_Minutes(MinExceptkHours)
    ORDER BY d.Code, d.Day;
$$;
