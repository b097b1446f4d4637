-- My calendar (D03) and notifications (D02): the month of an employee's or a team's leave,
-- on-duty, holidays and shifts; the applications of a day; the pending approvals of a sanctioner;
-- news; passports and visas about to expire.

-- Leave applications are owned by 63_leave.sql (same columns); here only what the calendar reads.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplication (LeaveApplication_Id serial PRIMARY KEY);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Employee_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveType_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsDeleted int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Type varchar(30) NOT NULL DEFAULT 'Leave';
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_FromDate date;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_ToDate date;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_SessionFrom varchar(20);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_SessionTo varchar(20);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS NumberOfDays numeric(6, 1) NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Reason varchar(1000);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Status varchar(20) NOT NULL DEFAULT 'Pending';

-- The day a passport (1) or visa (2) reminder was put off to.
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS PassportRemindFrom date;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS VisaRemindFrom date;

-- A date as the calendar sends it: yyyy-MM-dd, or the session's MM/dd/yyyy.
CREATE OR REPLACE FUNCTION TA_Fn_CalendarDate(d text) RETURNS date LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN d ~ '^\d{4}-' THEN d::date ELSE to_date(d, 'MM/DD/YYYY') END;
$$;

-- The employee (auto id, or code) the calendar names.
CREATE OR REPLACE FUNCTION TA_Fn_CalendarEmployee(emp text) RETURNS int LANGUAGE sql STABLE AS $$
    SELECT e.Employee_Id FROM TA_Tbl_Employee e
    WHERE e.Employee_Code_Id = emp OR (e.Employee_Id = CASE WHEN emp ~ '^\d+$' THEN emp::int END AND NOT EXISTS
          (SELECT 1 FROM TA_Tbl_Employee c WHERE c.Employee_Code_Id = emp))
    ORDER BY e.Employee_Id LIMIT 1;
$$;

-- The shift of an employee on a day (name; '' when none is allocated).
CREATE OR REPLACE FUNCTION TA_Fn_CalendarShift(EmpId int, d date) RETURNS text LANGUAGE plpgsql STABLE AS $$
DECLARE v_code text; v_shift int;
BEGIN
    SELECT e.Employee_Code_Id INTO v_code FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmpId;
    SELECT r."ShiftId" INTO v_shift FROM TA_SP_GetShiftID(v_code, extract(year FROM d)::int, extract(month FROM d)::int, extract(day FROM d)::int) r;
    RETURN coalesce((SELECT s.Shift_Name FROM TA_Tbl_Shift s WHERE s.Shift_Id = v_shift), '');
END $$;

-- The events of employees from one day to another: leave (not rejected), on-duty (not rejected),
-- the holidays that apply to each, and each day's shift.
CREATE OR REPLACE FUNCTION TA_Fn_CalendarEvents(EmpIds int[], DayFrom date, DayTo date)
RETURNS TABLE(ev_date date, ev_type text, ev_title text, ev_employee text, ev_empid int) LANGUAGE plpgsql STABLE AS $$
BEGIN
    RETURN QUERY
    SELECT g::date, 'Leave', coalesce(t.LeaveType, a.Type)::text || ' (' || a.Status || ')',
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), e.Employee_Id
    FROM TA_Tbl_LeaveApplication a JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    CROSS JOIN generate_series(greatest(a.Leave_FromDate, DayFrom), least(a.Leave_ToDate, DayTo), interval '1 day') g
    WHERE a.Employee_Id = ANY (EmpIds) AND a.IsDeleted = 0 AND a.Status <> 'Rejected'
    UNION ALL
    SELECT g::date, 'OnDuty', 'On duty ' || coalesce(o.FromTime, '') || '-' || coalesce(o.ToTime, '') || ' (' || o.Status || ')',
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), e.Employee_Id
    FROM TA_Tbl_OnDuty o JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = o.EmployeeId
    CROSS JOIN generate_series(greatest(o.FromDate, DayFrom), least(o.ToDate, DayTo), interval '1 day') g
    WHERE e.Employee_Id = ANY (EmpIds) AND o.IsDeleted = 0 AND o.Status <> 'Rejected'
    UNION ALL
    SELECT g::date, 'Holiday', h."Holiday_Description",
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), e.Employee_Id
    FROM TA_Tbl_Employee e CROSS JOIN generate_series(DayFrom, DayTo, interval '1 day') g
    CROSS JOIN LATERAL TA_SP_CheckDateForHoliday(to_char(g, 'YYYY-MM-DD'), e.Employee_Code_Id) h
    WHERE e.Employee_Id = ANY (EmpIds)
      AND EXISTS (SELECT 1 FROM TA_Tbl_Holiday x WHERE x.IsDeleted = 0 AND x.Holiday_FromDate <= DayTo AND x.Holiday_ToDate >= DayFrom)
    UNION ALL
    SELECT s.g, 'Shift', s.n, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), e.Employee_Id
    FROM TA_Tbl_Employee e CROSS JOIN LATERAL
         (SELECT g::date AS g, TA_Fn_CalendarShift(e.Employee_Id, g::date) AS n FROM generate_series(DayFrom, DayTo, interval '1 day') g) s
    WHERE e.Employee_Id = ANY (EmpIds) AND s.n <> '';
END $$;

-- The events as the JSON array the calendar's script reads ({date, type, title, employee}), from
-- the month before the current one to the end of the month after it.
CREATE OR REPLACE FUNCTION TA_Fn_CalendarJson(EmpIds int[]) RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce(json_agg(json_build_object('date', to_char(x.ev_date, 'YYYY-MM-DD'), 'type', x.ev_type, 'title', x.ev_title,
                             'employee', x.ev_employee) ORDER BY x.ev_date, x.ev_employee, x.ev_type)::text, '[]')
    FROM TA_Fn_CalendarEvents(EmpIds, (date_trunc('month', current_date) - interval '1 month')::date,
                              (date_trunc('month', current_date) + interval '2 month' - interval '1 day')::date) x;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetMyCalendarData(UserGroupName text, EmployeeId text)
RETURNS TABLE("MyCalendarOutput" text) LANGUAGE sql STABLE AS $$
    SELECT TA_Fn_CalendarJson(ARRAY[TA_Fn_CalendarEmployee(EmployeeId)]);
$$;

-- The team: the employees the employee reports for or sanctions; all live employees for SuperAdmin.
CREATE OR REPLACE FUNCTION TA_SP_GetMyCalendarDataTeam(UserGroupName text, EmployeeId text)
RETURNS TABLE("MyCalendarOutput" text) LANGUAGE sql STABLE AS $$
    SELECT TA_Fn_CalendarJson(ARRAY(SELECT e.Employee_Id FROM TA_Tbl_Employee e
        WHERE e.IsDeleted = 0 AND (UserGroupName = 'SuperAdmin'
              OR TA_Fn_CalendarEmployee(EmployeeId) IN (e.Reporting_To, e.Leave_Sanc_Authority))));
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetIsSanctionUser(EmployeeId text)
RETURNS TABLE("Employee_Id" int) LANGUAGE sql STABLE AS $$
    SELECT e.Employee_Id FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND TA_Fn_CalendarEmployee(EmployeeId) IN (e.Reporting_To, e.Leave_Sanc_Authority);
$$;

-- The employee himself, then those who report to him or whom he sanctions.
CREATE OR REPLACE FUNCTION TA_SP_SelectUserandReporting(EmpAutoId int)
RETURNS TABLE("EmployeeName" text, "Employee_Id" int) LANGUAGE sql STABLE AS $$
    SELECT trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), e.Employee_Id
    FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND (e.Employee_Id = EmpAutoId OR EmpAutoId IN (e.Reporting_To, e.Leave_Sanc_Authority))
    ORDER BY (e.Employee_Id <> EmpAutoId), e.Employee_FirstName;
$$;

-- The days of the month of ShiftDate (table 0) and the month's totals (table 1). A day's status:
-- Holiday, Leave (approved), OnDuty (approved), Present (a punch), WeeklyOff (no shift), Absent
-- (a past day with a shift and none of these), '' for the days to come.
CREATE OR REPLACE FUNCTION TA_SP_GetMyCalendarDataforIndividual(ShiftDate text, EmployeeId text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    v_emp int := TA_Fn_CalendarEmployee(EmployeeId);
    v_code text;
    v_from date := date_trunc('month', TA_Fn_CalendarDate(ShiftDate))::date;
    v_to date := (date_trunc('month', TA_Fn_CalendarDate(ShiftDate)) + interval '1 month' - interval '1 day')::date;
    c1 refcursor := 'calendar_days'; c2 refcursor := 'calendar_totals';
BEGIN
    SELECT e.Employee_Code_Id INTO v_code FROM TA_Tbl_Employee e WHERE e.Employee_Id = v_emp;
    DROP TABLE IF EXISTS pg_temp.calendar_month;
    CREATE TEMP TABLE calendar_month AS
    SELECT g::date AS d, TA_Fn_CalendarShift(v_emp, g::date) AS shift,
           (SELECT m.InTime FROM TA_Tbl_ManualEntry m WHERE m.EmployeeId = v_code AND m.PunchDate = g::date
              AND coalesce(m.WorkFlowStatus, 'Approved') IN ('Approved', 'ApprovalNotRequired') ORDER BY m.ManualEntryId LIMIT 1) AS intime,
           (SELECT m.OutTime FROM TA_Tbl_ManualEntry m WHERE m.EmployeeId = v_code AND m.PunchDate = g::date
              AND coalesce(m.WorkFlowStatus, 'Approved') IN ('Approved', 'ApprovalNotRequired') ORDER BY m.ManualEntryId DESC LIMIT 1) AS outtime,
           EXISTS (SELECT 1 FROM TA_SP_CheckDateForHoliday(to_char(g, 'YYYY-MM-DD'), v_code)) AS holiday,
           EXISTS (SELECT 1 FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = v_emp AND a.IsDeleted = 0 AND a.Status = 'Approved'
                     AND g::date BETWEEN a.Leave_FromDate AND a.Leave_ToDate) AS leave,
           EXISTS (SELECT 1 FROM TA_Tbl_OnDuty o WHERE o.EmployeeId = v_code AND o.IsDeleted = 0 AND o.Status IN ('Approved', 'ApprovalNotRequired')
                     AND g::date BETWEEN o.FromDate AND o.ToDate) AS onduty
    FROM generate_series(v_from, v_to, interval '1 day') g;
    ALTER TABLE calendar_month ADD COLUMN status text;
    UPDATE calendar_month SET status = CASE WHEN holiday THEN 'Holiday' WHEN leave THEN 'Leave' WHEN onduty THEN 'OnDuty'
        WHEN intime IS NOT NULL THEN 'Present' WHEN shift = '' THEN 'WeeklyOff' WHEN d < current_date THEN 'Absent' ELSE '' END;
    OPEN c1 FOR SELECT to_char(m.d, 'YYYY-MM-DD') AS "Date", m.shift AS "ShiftName",
        coalesce(to_char(nullif(m.outtime, '')::time - nullif(m.intime, '')::time, 'HH24:MI'), '') AS "hrsWork",
        coalesce(m.intime, '') AS "InTime", coalesce(m.outtime, '') AS "OutTime", '' AS "LateIn", '' AS "EarlyOut", '' AS "LunchHrs",
        m.status AS "AttendanceData",
        coalesce((SELECT to_char(nullif(s.Shift_EndTime, '')::time - nullif(s.Shift_StartTime, '')::time, 'HH24:MI') FROM TA_Tbl_Shift s
                  WHERE s.Shift_Name = m.shift LIMIT 1), '') AS "Shift_TotalWorkingHours", '' AS "BrackHrs"
        FROM calendar_month m ORDER BY m.d;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT count(*) FILTER (WHERE status = 'Present' OR status = 'OnDuty') AS "Present",
        count(*) FILTER (WHERE status = 'Absent') AS "Absent", count(*) FILTER (WHERE status = 'Leave') AS "Leave",
        count(*) FILTER (WHERE status = 'Holiday') AS "Holiday", count(*) FILTER (WHERE status = 'WeeklyOff') AS "WeeklyOff",
        to_char(v_from, 'FMMonth YYYY') AS "MonthName" FROM calendar_month;
    RETURN NEXT c2;
END $$;

-- A day's applications of the employee: LA its leave applications, OD its on-duty entries, LP
-- the leave policy in force on the day.
CREATE OR REPLACE FUNCTION TA_SP_GetIndividualEmployeeLeavePolicy(Date text, EmployeeId text, Mode text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    v_emp int := TA_Fn_CalendarEmployee(EmployeeId);
    v_day date := TA_Fn_CalendarDate(Date);
    c refcursor := 'calendar_day';
BEGIN
    IF Mode = 'LA' THEN
        OPEN c FOR SELECT a.Type::text AS "Type", a.LeaveType_Id AS "LeaveType_id", a.Leave_SessionFrom::text AS "Leave_SessionFrom",
            a.Leave_SessionTo::text AS "Leave_SessionTo", a.NumberOfDays AS "NumberOfDays", a.Reason::text AS "Reason",
            a.LeaveApplication_Id AS "LeaveApplication_Id"
            FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = v_emp AND a.IsDeleted = 0
             AND v_day BETWEEN a.Leave_FromDate AND a.Leave_ToDate ORDER BY a.LeaveApplication_Id;
    ELSIF Mode = 'OD' THEN
        OPEN c FOR SELECT o.OnDutyId AS "Onduty_ID", e.Employee_Id AS "Employee_Id", o.Status::text AS "Onduty_Status",
            'OnDuty'::text AS "Type", 0 AS "LeaveType_id", o.SessionFrom::text AS "Leave_SessionFrom"
            FROM TA_Tbl_OnDuty o JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = o.EmployeeId
            WHERE e.Employee_Id = v_emp AND o.IsDeleted = 0 AND v_day BETWEEN o.FromDate AND o.ToDate ORDER BY o.OnDutyId;
    ELSE
        OPEN c FOR SELECT p.Policy_Id AS "LeavePolicy_Id", p.Employee_Id AS "EmployeeId",
            (SELECT y."YearSettings_Id" FROM TA_SP_GetYearsetting() y LIMIT 1) AS "YearSettingId",
            (SELECT g.hasSpecialRights = 1 FROM TA_Tbl_Usergroup g JOIN TA_Tbl_Employee x ON x.UserGroup_Id = g.groupId
              WHERE x.Employee_Id = v_emp) AS "hasSpecialRights"
            FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = v_emp
             AND v_day BETWEEN coalesce(p.FromDate, v_day) AND coalesce(p.ToDate, v_day)
            ORDER BY p.LeavePolicy_Id DESC LIMIT 1;
    END IF;
    RETURN NEXT c;
END $$;

-- The approvals waiting for the employee: Pending ones of those who report to him (or whom he
-- sanctions when they have no reporting person), Forwarded ones of those he sanctions; LevelID
-- his own level.
CREATE OR REPLACE FUNCTION TA_SP_GetNotification(EmpAutoId int, UserGroupName text)
RETURNS TABLE("PendingLeave" int, "ForwardLeave" int, "PendingPermission" int, "ForwardPermission" int,
              "PendingOnduty" int, "ForwardOnduty" int, "TotalNotification" int, "LevelID" int) LANGUAGE plpgsql STABLE AS $$
DECLARE pl int; fl int; pp int; fp int; po int; fo int;
BEGIN
    SELECT count(*) FILTER (WHERE a.Status = 'Pending' AND EmpAutoId = coalesce(e.Reporting_To, e.Leave_Sanc_Authority)),
           count(*) FILTER (WHERE a.Status = 'Forwarded' AND EmpAutoId = e.Leave_Sanc_Authority)
      INTO pl, fl FROM TA_Tbl_LeaveApplication a JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id WHERE a.IsDeleted = 0;
    SELECT count(*) FILTER (WHERE p.Status = 'Pending' AND EmpAutoId = coalesce(e.Reporting_To, e.Leave_Sanc_Authority)),
           count(*) FILTER (WHERE p.Status = 'Forwarded' AND EmpAutoId = e.Leave_Sanc_Authority)
      INTO pp, fp FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id WHERE p.IsDeleted = 0;
    SELECT count(*) FILTER (WHERE o.Status = 'Pending' AND EmpAutoId = coalesce(e.Reporting_To, e.Leave_Sanc_Authority)),
           count(*) FILTER (WHERE o.Status = 'Forwarded' AND EmpAutoId = e.Leave_Sanc_Authority)
      INTO po, fo FROM TA_Tbl_OnDuty o JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = o.EmployeeId WHERE o.IsDeleted = 0;
    RETURN QUERY SELECT pl, fl, pp, fp, po, fo, pl + fl + pp + fp + po + fo, coalesce(TA_Fn_EmployeeLevelId(EmpAutoId), 0);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetNewsByID(NewsId int)
RETURNS TABLE("NewsEventTitle" text, "NewsEventDescription" text) LANGUAGE sql STABLE AS $$
    SELECT n.NewsEventTitle::text, n.NewsEventDescription FROM TA_Tbl_NewsEvent n WHERE n.NewsEventId = $1 AND n.IsDeleted = 0;
$$;

-- The employee's passport (1) and visa (2) whose reminder is asked for, from RemindDays before
-- the expiry on (or already expired), unless put off past today.
CREATE OR REPLACE FUNCTION TA_SP_GetPassportVisaExpiryDetails(EmpAutoId int, UserGroupName text)
RETURNS TABLE("ExpiryNumber" int, "DocumentType" text, "DocumentNo" text, "ExpiryDate" text, "DaysLeft" int) LANGUAGE sql STABLE AS $$
    SELECT 1, 'Passport', e.Passport_No::text, to_char(e.Passport_expirydate, 'MM/DD/YYYY'), (e.Passport_expirydate - current_date)
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1 AND e.PassportRemindReq AND e.Passport_expirydate IS NOT NULL
      AND e.Passport_expirydate - current_date <= e.PassportRemindDays AND coalesce(e.PassportRemindFrom, current_date) <= current_date
    UNION ALL
    SELECT 2, 'Visa', e.Visa_No::text, to_char(e.Visa_expirydate, 'MM/DD/YYYY'), (e.Visa_expirydate - current_date)
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1 AND e.VisaRemindReq AND e.Visa_expirydate IS NOT NULL
      AND e.Visa_expirydate - current_date <= e.VisaRemindDays AND coalesce(e.VisaRemindFrom, current_date) <= current_date
    ORDER BY 1;
$$;

-- Puts the reminder of the passport (1) or visa (2) off by ReminderDays days.
CREATE OR REPLACE FUNCTION TA_SP_UpdateReminderDays(EmpAutoId int, ReminderDays int, ExpiryNumber int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF ReminderDays < 1 THEN
        RAISE EXCEPTION 'The reminder must be put off by one day or more';
    END IF;
    UPDATE TA_Tbl_Employee e SET PassportRemindFrom = CASE WHEN ExpiryNumber = 1 THEN current_date + ReminderDays ELSE e.PassportRemindFrom END,
                                 VisaRemindFrom = CASE WHEN ExpiryNumber = 2 THEN current_date + ReminderDays ELSE e.VisaRemindFrom END
    WHERE e.Employee_Id = EmpAutoId;
END $$;

