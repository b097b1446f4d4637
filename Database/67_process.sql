-- Attendance processing (T20), discrepancies (T18): the daily attendance of each employee, built
-- from the raw swipes that are not void, the approved manual entries, the allocated shift
-- (TA_Vw_ShiftAllocation, -1 a weekly off, none = the "No Shift" shift 1), the holidays, approved
-- leave and on-duty, and the company's shift settings (time window around the shift, OT round-off).
-- A processed day with IsProcessed 0 is to be processed again; the days of a closed month (a
-- processed TA_Tbl_MonthClosure of the employee's company) are kept as they are. Month closure
-- (T21): the payroll figures of each employee of the company, summed from the processed days.

SET check_function_bodies = off;

-- ---------------------------------------------------------------------------------------------
-- Tables
-- ---------------------------------------------------------------------------------------------

-- One row per employee and day. Times and hour figures are hh:mm text as the data-process page
-- writes them ('0' for none); LeaveType is the day's status: P present, A absent, WO weekly off,
-- H holiday, L leave, OD on duty.
CREATE TABLE TA_Tbl_ProcessedData (
    ProcessedData_Id serial PRIMARY KEY,
    Employee_Code_Id varchar(50) NOT NULL,
    Date             timestamp NOT NULL,
    Shift_Id         int,
    InTime           varchar(20),
    OutTime          varchar(20),
    HrsWork          varchar(10),
    HrsOT            varchar(10),
    NormOT           varchar(10),
    OffOT            varchar(10),
    HolOT            varchar(10),
    EarlyOut         varchar(10),
    LateIn           varchar(10),
    LeaveType        varchar(10),
    WorkHrs          varchar(20),
    HrsLess          varchar(10),
    HrsExtra         varchar(10),
    IsProcessed      int NOT NULL DEFAULT 1,
    ProcessedDate    timestamp NOT NULL DEFAULT now(),
    -- The OT sanction (65_manual.sql): its status, Act* the hours sanctioned of each kind, the special
    -- OT columns with their modified hours, the expiry date of approved OT and who modified it.
    OverTimeStatus   varchar(20) NOT NULL DEFAULT 'Pending',
    ActHrsOT         varchar(10),
    ActOffOT         varchar(10),
    ActHolOT         varchar(10),
    SPEC_NormOT1     varchar(10) NOT NULL DEFAULT '00:00',
    SPEC_NormOT2     varchar(10) NOT NULL DEFAULT '00:00',
    SPEC_OffOT1      varchar(10) NOT NULL DEFAULT '00:00',
    SPEC_OffOT2      varchar(10) NOT NULL DEFAULT '00:00',
    SPEC_HOLOT1      varchar(10) NOT NULL DEFAULT '00:00',
    SPEC_HOLOT2      varchar(10) NOT NULL DEFAULT '00:00',
    Modified_Spec_NormOTHrs1 varchar(10),
    Modified_Spec_NormOTHrs2 varchar(10),
    Modified_Spec_OffOTHrs1  varchar(10),
    Modified_Spec_OffOTHrs2  varchar(10),
    Modified_Spec_HolOTHrs1  varchar(10),
    Modified_Spec_HolOTHrs2  varchar(10),
    OTExpiryDate     date,
    OTModifiedBy     int,
    UNIQUE (Employee_Code_Id, Date)
);

-- Paired in/out of a day, as the data-process page reads them.
CREATE TABLE TA_Tbl_ClockDetails (
    Clk_Id           serial PRIMARY KEY,
    Clk_EmpId        varchar(50) NOT NULL,
    Clk_InDate       date NOT NULL,
    Clk_InTime       varchar(20),
    Clk_OutTime      varchar(20),
    Employee_Code_Id varchar(50),
    ClockDate        date,
    IsProcessed      int NOT NULL DEFAULT 1
);

-- The reprocessing requests (who, which period, when).
CREATE TABLE TA_Tbl_DataReprocessAudit (
    AuditId         serial PRIMARY KEY,
    FromDate        date NOT NULL,
    ToDate          date NOT NULL,
    LoginEmployeeId int NOT NULL,
    Employees       text,
    AddedDate       timestamp NOT NULL DEFAULT now()
);

ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS IsProcessed int NOT NULL DEFAULT 0;

-- Approved leave is read from the leave module's TA_Tbl_LeaveApplication (63_leave.sql), approved
-- on-duty days from the manual entries of the on-duty requests (64_permissions_onduty.sql: EntryType 2,
-- OnDutyId of a TA_Tbl_OnDuty row), approved permissions from TA_Tbl_Permission (64_permissions_onduty.sql).

-- ---------------------------------------------------------------------------------------------
-- Processing
-- ---------------------------------------------------------------------------------------------

-- Minutes of a setting: hh:mm, a time of day with AM/PM (minutes since midnight), or a plain number of
-- minutes; 0 when empty.
CREATE FUNCTION TA_Fn_Minutes(Value text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce(trim($1), '') = '' THEN 0
                WHEN $1 ~* '[ap]m\s*$' THEN (extract(epoch FROM trim($1)::time) / 60)::int
                WHEN $1 LIKE '%:%' THEN (extract(epoch FROM trim($1)::interval) / 60)::int
                ELSE trim($1)::numeric::int END;
$$;

-- Minutes as hh:mm; '0' for none.
CREATE FUNCTION TA_Fn_HhMm(Minutes int)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce($1, 0) <= 0 THEN '0' ELSE lpad(($1 / 60)::text, 2, '0') || ':' || lpad(($1 % 60)::text, 2, '0') END;
$$;

-- The company (top organisation entry) of an employee (auto id) on a day, and the employee's level.
CREATE FUNCTION TA_Fn_EmployeeLevelOn(EmpId int, Day date)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l WHERE l.EmployeeId = $1
    ORDER BY (coalesce(l.EffectiveDate, '1900-01-01') <= $2) DESC, l.EffectiveDate DESC NULLS LAST, l.EmployeeLevelId DESC LIMIT 1;
$$;

CREATE FUNCTION TA_Fn_LevelPath(LevelId int)
RETURNS int[] LANGUAGE sql STABLE AS $$
    WITH RECURSIVE up AS (SELECT o.LevelId, o.ParentLevelId, 0 AS n FROM TA_Tbl_Org_Levels o WHERE o.LevelId = $1
                          UNION ALL
                          SELECT o.LevelId, o.ParentLevelId, up.n + 1 FROM TA_Tbl_Org_Levels o JOIN up ON o.LevelId = up.ParentLevelId
                          WHERE up.n < 20)
    SELECT coalesce(array_agg(LevelId ORDER BY n), '{}') FROM up;
$$;

CREATE FUNCTION TA_Fn_EmployeeCompanyOn(EmpId int, Day date)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT p[array_length(p, 1)] FROM (SELECT TA_Fn_LevelPath(TA_Fn_EmployeeLevelOn($1, $2)) AS p) t;
$$;

-- True when the day lies in a closed month of the employee's company (one whose payroll has
-- been processed).
CREATE FUNCTION TA_Fn_IsMonthClosed(EmpId int, Day date)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM TA_Tbl_MonthClosure m
                   WHERE m.CompanyId = TA_Fn_EmployeeCompanyOn($1, $2) AND m.ProcessFlag = 1
                     AND $2 BETWEEN m.MonthClosure_StartDate AND m.MonthClosure_EndDate);
$$;

-- Builds (or rebuilds) the processed day of one employee. Returns false for a day of a closed month.
CREATE FUNCTION TA_Fn_ProcessDay(Code text, Day date)
RETURNS boolean LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    e record; s record; cs record;
    v_shift int; v_level int; v_company int; v_path int[];
    v_start timestamp; v_end timestamp; v_from timestamp; v_to timestamp;
    v_in timestamp; v_out timestamp; v_count int; v_own int;
    v_work int := 0; v_total int := 0; v_late int := 0; v_early int := 0; v_less int := 0; v_extra int := 0; v_ot int := 0;
    v_status text; v_round text;
BEGIN
    SELECT * INTO e FROM TA_Tbl_Employee x WHERE x.Employee_Code_Id = Code;
    IF NOT FOUND THEN RETURN false; END IF;
    IF TA_Fn_IsMonthClosed(e.Employee_Id, Day) THEN RETURN false; END IF;
    v_level := TA_Fn_EmployeeLevelOn(e.Employee_Id, Day);
    v_path := TA_Fn_LevelPath(v_level);
    v_company := v_path[array_length(v_path, 1)];
    SELECT * INTO cs FROM TA_Tbl_CompanyShiftSettings c WHERE c.CompanyId = v_company;

    v_shift := (SELECT a.ShiftId FROM TA_Vw_ShiftAllocation a WHERE a.EmployeeId = e.Employee_Id AND a.ShiftDate = Day LIMIT 1);
    SELECT * INTO s FROM TA_Tbl_Shift x WHERE x.Shift_Id = coalesce(nullif(v_shift, -1), 1);

    -- The punches of the shift day: from the hours before the shift start (company setting, 4 by
    -- default) to the hours after its end (8 by default); a shift that ends before it starts ends
    -- the next day. Without a shift (none, weekly off, No Shift) the calendar day.
    IF coalesce(v_shift, 1) NOT IN (-1, 1) AND s.Shift_StartTime IS NOT NULL THEN
        v_start := Day + s.Shift_StartTime::time;
        v_end := Day + s.Shift_EndTime::time;
        IF v_end <= v_start THEN v_end := v_end + interval '1 day'; END IF;
        v_from := v_start - make_interval(mins => coalesce(nullif(TA_Fn_Minutes(cs.maxHoursBeforeShift), 0), 240));
        v_to := v_end + make_interval(mins => coalesce(nullif(TA_Fn_Minutes(cs.maxHoursAfterShift), 0), 480));
    ELSE
        v_from := Day; v_to := Day + interval '1 day' - interval '1 second';
    END IF;

    -- The approved on-duty days (entry type 2) count as punches too; v_own counts the others.
    SELECT min(t), max(t), count(*), count(*) FILTER (WHERE NOT od) INTO v_in, v_out, v_count, v_own FROM (
        SELECT r.PunchDate + r.PunchTime AS t, false AS od FROM TA_Tbl_RawData r
        WHERE r.Employee_Code_Id = Code AND NOT r.IsVoid AND r.PunchDate BETWEEN Day - 1 AND Day + 1
        UNION ALL
        SELECT m.InDate::date + m.InTime::time, m.EntryType = 2 FROM TA_Tbl_ManualEntry m
        WHERE m.EmployeeId = Code AND m.WorkFlowStatus = 'Approved' AND coalesce(m.InDate, '') <> '' AND coalesce(m.InTime, '') <> ''
        UNION ALL
        SELECT m.OutDate::date + m.OutTime::time, m.EntryType = 2 FROM TA_Tbl_ManualEntry m
        WHERE m.EmployeeId = Code AND m.WorkFlowStatus = 'Approved' AND coalesce(m.OutDate, '') <> '' AND coalesce(m.OutTime, '') <> ''
    ) p WHERE t BETWEEN v_from AND v_to;
    -- A single punch is the in punch, or the out punch when it lies in the second half of the shift.
    IF v_count < 2 THEN
        v_out := NULL;
        IF v_start IS NOT NULL AND v_in > v_start + (v_end - v_start) / 2 THEN v_out := v_in; v_in := NULL; END IF;
    END IF;

    IF v_in IS NOT NULL AND v_out IS NOT NULL THEN
        v_work := (extract(epoch FROM v_out - v_in) / 60)::int;
    END IF;

    -- The day's status.
    IF EXISTS (SELECT 1 FROM TA_Tbl_Holiday h WHERE h.IsDeleted = 0 AND h.Holiday_Type = 'G' AND Day BETWEEN h.Holiday_FromDate AND h.Holiday_ToDate
               AND (NOT EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels hl WHERE hl.Holiday_Id = h.Holiday_Id)
                    OR EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels hl WHERE hl.Holiday_Id = h.Holiday_Id AND hl.LevelId = ANY (v_path)))) THEN
        v_status := 'H';
    ELSIF v_shift = -1 THEN
        v_status := 'WO';
    ELSIF v_own > 0 THEN
        v_status := 'P';
    ELSIF EXISTS (SELECT 1 FROM TA_Tbl_LeaveApplication l WHERE l.Employee_Id = e.Employee_Id AND l.IsDeleted = 0
                  AND l.Status = 'Approved' AND Day BETWEEN l.Leave_FromDate AND l.Leave_ToDate) THEN
        v_status := 'L';
    ELSIF v_in IS NOT NULL OR v_out IS NOT NULL
          OR EXISTS (SELECT 1 FROM TA_Tbl_ManualEntry m WHERE m.EmployeeId = Code AND m.EntryType = 2
                     AND m.WorkFlowStatus = 'Approved' AND m.PunchDate = Day) THEN
        v_status := 'OD';
    ELSE
        v_status := 'A';
    END IF;

    -- Late in, early out, hours short or extra and OT on a working day with a shift.
    IF v_status = 'P' AND v_start IS NOT NULL THEN
        v_total := TA_Fn_Minutes(s.Shift_TotalWorkingHours);
        IF v_in IS NOT NULL AND v_in > v_start AND extract(epoch FROM v_in - v_start) / 60 > TA_Fn_Minutes(s.Shift_GraceInTime) THEN
            v_late := (extract(epoch FROM v_in - v_start) / 60)::int;
        END IF;
        IF v_out IS NOT NULL AND v_out < v_end AND extract(epoch FROM v_end - v_out) / 60 > TA_Fn_Minutes(s.Shift_GraceOutTime) THEN
            v_early := (extract(epoch FROM v_end - v_out) / 60)::int;
        END IF;
        IF v_in IS NOT NULL AND v_out IS NOT NULL THEN
            v_less := greatest(v_total - v_work, 0);
            v_extra := greatest(v_work - v_total, 0);
            IF v_extra > 0 AND v_extra >= TA_Fn_Minutes(s.Shift_MinTimeOT) THEN
                v_ot := v_extra;
                IF TA_Fn_Minutes(s.Shift_MaxTimeOT) > 0 THEN v_ot := least(v_ot, TA_Fn_Minutes(s.Shift_MaxTimeOT)); END IF;
                IF coalesce(cs.OTRoundoffEnable, 0) = 1 THEN
                    SELECT r.RoundedAs INTO v_round FROM TA_Tbl_OTRoundoff r
                    WHERE r.ShiftSettingId = cs.ShiftSettingId AND v_ot BETWEEN r.StartMinutes AND r.EndMinutes LIMIT 1;
                    IF v_round IS NOT NULL THEN v_ot := TA_Fn_Minutes(v_round); END IF;
                END IF;
            END IF;
        END IF;
    END IF;

    DELETE FROM TA_Tbl_ProcessedData p WHERE p.Employee_Code_Id = Code AND p.Date::date = Day;
    INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, NormOT, OffOT, HolOT,
        EarlyOut, LateIn, LeaveType, WorkHrs, HrsLess, HrsExtra, IsProcessed)
    VALUES (Code, Day, coalesce(v_shift, 1), coalesce(to_char(v_in, 'HH24:MI'), '0'), coalesce(to_char(v_out, 'HH24:MI'), '0'),
        TA_Fn_HhMm(v_work), TA_Fn_HhMm(v_ot), TA_Fn_HhMm(v_ot),
        CASE WHEN v_status = 'WO' THEN TA_Fn_HhMm(v_work) ELSE '0' END,
        CASE WHEN v_status = 'H' THEN TA_Fn_HhMm(v_work) ELSE '0' END,
        TA_Fn_HhMm(v_early), TA_Fn_HhMm(v_late), v_status, coalesce(s.Shift_TotalWorkingHours, '0'),
        TA_Fn_HhMm(v_less), TA_Fn_HhMm(v_extra), 1);

    DELETE FROM TA_Tbl_ClockDetails c WHERE c.Clk_EmpId = Code AND c.Clk_InDate = Day;
    IF coalesce(v_in, v_out) IS NOT NULL THEN
        INSERT INTO TA_Tbl_ClockDetails (Clk_EmpId, Clk_InDate, Clk_InTime, Clk_OutTime, Employee_Code_Id, ClockDate)
        VALUES (Code, Day, to_char(v_in, 'HH24:MI:SS'), to_char(v_out, 'HH24:MI:SS'), Code, Day);
    END IF;
    RETURN true;
END $$;

-- Processes what is pending in the period: the days marked (IsProcessed 0) and the days of swipes
-- and approved manual entries not yet processed, of the employees given (codes; all when empty).
-- Returns the number of days built.
CREATE FUNCTION TA_Fn_ProcessPending(FromDate date, ToDate date, Codes text[])
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE r record; n int := 0;
BEGIN
    FOR r IN
        SELECT DISTINCT d.Code, d.Day FROM (
            SELECT p.Employee_Code_Id AS Code, p.Date::date AS Day FROM TA_Tbl_ProcessedData p WHERE p.IsProcessed = 0
            UNION SELECT r.Employee_Code_Id, r.PunchDate FROM TA_Tbl_RawData r WHERE r.IsProcessed = 0
            UNION SELECT m.EmployeeId, m.PunchDate FROM TA_Tbl_ManualEntry m WHERE m.IsProcessed = 0 AND m.WorkFlowStatus = 'Approved'
            UNION SELECT c.Clk_EmpId, c.Clk_InDate FROM TA_Tbl_ClockDetails c WHERE c.IsProcessed = 0
        ) d JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = d.Code AND e.IsDeleted = 0
        WHERE d.Day BETWEEN FromDate AND ToDate AND (coalesce(array_length(Codes, 1), 0) = 0 OR d.Code = ANY (Codes))
        ORDER BY d.Code, d.Day
    LOOP
        IF TA_Fn_ProcessDay(r.Code, r.Day) THEN
            n := n + 1;
            UPDATE TA_Tbl_RawData x SET IsProcessed = 1 WHERE x.Employee_Code_Id = r.Code AND x.PunchDate = r.Day;
            UPDATE TA_Tbl_ManualEntry x SET IsProcessed = 1 WHERE x.EmployeeId = r.Code AND x.PunchDate = r.Day AND x.WorkFlowStatus = 'Approved';
        END IF;
    END LOOP;
    RETURN n;
END $$;

-- Data reprocessing (T20): the picked employees' days were marked by the four reprocess steps;
-- the request is logged and every day of the period of those employees is built again (days
-- with nothing recorded become absent, weekly off, holiday, leave or on duty).
CREATE FUNCTION TA_SP_DataReprocessAuditTrail(FromDate timestamp, ToDate timestamp, LoginEmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_codes text[]; c text; d date;
BEGIN
    v_codes := (SELECT array_agg(t.EmployeeId ORDER BY t.EmployeeId) FROM TA_Tbl_TempShiftAllocation t WHERE t.LoginEmployeeId = LoginEmployeeId);
    INSERT INTO TA_Tbl_DataReprocessAudit (FromDate, ToDate, LoginEmployeeId, Employees)
    VALUES (FromDate::date, ToDate::date, LoginEmployeeId, array_to_string(v_codes, ','));
    FOREACH c IN ARRAY coalesce(v_codes, '{}') LOOP
        FOR d IN SELECT g::date FROM generate_series(FromDate::date, ToDate::date, interval '1 day') g LOOP
            IF TA_Fn_ProcessDay(c, d) THEN
                UPDATE TA_Tbl_RawData x SET IsProcessed = 1 WHERE x.Employee_Code_Id = c AND x.PunchDate = d;
                UPDATE TA_Tbl_ManualEntry x SET IsProcessed = 1 WHERE x.EmployeeId = c AND x.PunchDate = d AND x.WorkFlowStatus = 'Approved';
            END IF;
        END LOOP;
    END LOOP;
END $$;

-- Non-processed data (T20) up to the day given: swipes of cards mapped to no employee, swipes
-- of terminals not set up, employees with swipes but no shift allocated that day, and the
-- swipes still waiting for processing per terminal.
CREATE FUNCTION TA_SP_SelectNonProcessedData(FromDate text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    v_from date := coalesce(nullif(FromDate, '')::timestamp::date, current_date);
    c1 refcursor := 'nonprocessed_emp'; c2 refcursor := 'nonprocessed_term';
    c3 refcursor := 'nonprocessed_shift'; c4 refcursor := 'nonprocessed_punch';
BEGIN
    OPEN c1 FOR SELECT coalesce(r.Employee_Code_Id, r.CardNo)::text AS "Employee_Code_Id", r.CardNo::text AS "CardNo",
                       to_char(r.PunchDate, 'MM/DD/YYYY') AS "PunchDate", to_char(r.PunchTime, 'HH24:MI:SS') AS "PunchTime",
                       r.Terminal_Id AS "Terminal_Id"
                FROM TA_Tbl_RawData r
                WHERE r.PunchDate <= v_from AND NOT r.IsVoid
                  AND NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = r.Employee_Code_Id AND e.IsDeleted = 0)
                ORDER BY r.PunchDate, r.PunchTime;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT r.Terminal_Id AS "Terminal_Id", count(*)::int AS "Punches",
                       to_char(min(r.PunchDate), 'MM/DD/YYYY') AS "FromDate", to_char(max(r.PunchDate), 'MM/DD/YYYY') AS "ToDate"
                FROM TA_Tbl_RawData r
                WHERE r.PunchDate <= v_from AND r.Terminal_Id IS NOT NULL AND r.Source = 'Device'
                  AND NOT EXISTS (SELECT 1 FROM TA_Tbl_Terminal t WHERE t.Terminal_Id = r.Terminal_Id)
                GROUP BY r.Terminal_Id ORDER BY r.Terminal_Id;
    RETURN NEXT c2;
    OPEN c3 FOR SELECT e.Employee_Code_Id::text AS "Employee_Code_Id",
                       trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS "Employee_Name",
                       to_char(r.PunchDate, 'MM/DD/YYYY') AS "PunchDate"
                FROM (SELECT DISTINCT x.Employee_Code_Id, x.PunchDate FROM TA_Tbl_RawData x WHERE x.PunchDate <= v_from AND NOT x.IsVoid) r
                JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = r.Employee_Code_Id AND e.IsDeleted = 0
                WHERE NOT EXISTS (SELECT 1 FROM TA_Vw_ShiftAllocation a WHERE a.EmployeeId = e.Employee_Id AND a.ShiftDate = r.PunchDate)
                ORDER BY 1, r.PunchDate;
    RETURN NEXT c3;
    OPEN c4 FOR SELECT r.Terminal_Id AS "Terminal_Id", coalesce(r.Employee_Code_Id, r.CardNo)::text AS "Employee_Code_Id",
                       to_char(r.PunchDate, 'MM/DD/YYYY') AS "PunchDate", to_char(r.PunchTime, 'HH24:MI:SS') AS "PunchTime"
                FROM TA_Tbl_RawData r
                WHERE r.PunchDate <= v_from AND r.IsProcessed = 0 AND NOT r.IsVoid
                ORDER BY r.Terminal_Id, r.PunchDate, r.PunchTime;
    RETURN NEXT c4;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Discrepancies (T18)
-- ---------------------------------------------------------------------------------------------

-- The punch type of a reader (terminal reader id; an absent day's row gives "reader,terminal id")
-- of the kind given: the punch type of that name,
-- else, for In or Out (or a name holding it), the reader's in or out punch type; '' when none.
CREATE FUNCTION TA_Fn_ReaderPunchType(ReaderId text, PunchType text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce((
        SELECT p.PunchType::text FROM TA_Tbl_PunchType p JOIN TA_Tbl_Terminal t ON t.Terminal_Id = p.Terminal_Id
        WHERE t.Terminal_ReaderID = split_part($1, ',', 1) AND NOT p.IsDeleted
          AND (lower(p.PunchType) = lower($2)
               OR (lower($2) LIKE '%out' AND lower(replace(p.PunchType, ' ', '')) IN ('out', 'shiftout'))
               OR (lower($2) LIKE '%in' AND lower(replace(p.PunchType, ' ', '')) IN ('in', 'shiftin')))
        ORDER BY lower(p.PunchType) = lower($2) DESC, p.PunchType_Id LIMIT 1), '');
$$;

CREATE FUNCTION TA_SP_CheckPunchTypeForDiscrepancy(ReaderId text, PunchType text)
RETURNS TABLE("PunchType" text) LANGUAGE sql AS $$ SELECT TA_Fn_ReaderPunchType($1, $2); $$;

-- The in or out punch types of a reader (for its drop-down): PunchType (value-name), PunchType_Id.
CREATE FUNCTION TA_SP_LoadingPunchTypes(ReaderId text, Reader text)
RETURNS TABLE("PunchType" text, "PunchType_Id" int) LANGUAGE sql AS $$
    SELECT p.Value || '-' || p.PunchType, p.PunchType_Id FROM TA_Tbl_PunchType p JOIN TA_Tbl_Terminal t ON t.Terminal_Id = p.Terminal_Id
    WHERE t.Terminal_ReaderID = $1 AND NOT p.IsDeleted
      AND lower(replace(p.PunchType, ' ', '')) IN (CASE WHEN lower($2) = 'in' THEN 'in' ELSE 'out' END,
                                                  CASE WHEN lower($2) = 'in' THEN 'shiftin' ELSE 'shiftout' END)
    ORDER BY p.PunchType_Id;
$$;

-- The terminal of a reader id: Reader_Id (the terminal id).
CREATE FUNCTION TA_SP_SelectMatchingDevice(ReaderId text, Reader text)
RETURNS TABLE("Reader_Id" int) LANGUAGE sql AS $$
    SELECT t.Terminal_Id FROM TA_Tbl_Terminal t WHERE t.Terminal_ReaderID = split_part($1, ',', 1) ORDER BY t.Terminal_Id LIMIT 1;
$$;

-- The shift of the employee (auto id) on a day (text date); -1 a weekly off, 1 none.
CREATE FUNCTION TA_SP_GetShiftIdBeforeWeekOff(EmployeeId int, ShiftDate text)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT a.ShiftId FROM TA_Vw_ShiftAllocation a WHERE a.EmployeeId = $1 AND a.ShiftDate = $2::timestamp::date LIMIT 1), 1);
$$;

CREATE FUNCTION TA_SP_GetShiftIdBeforeAfterWeekOff(EmployeeId int, FromDate timestamp, ToDate timestamp, Flag text)
RETURNS TABLE("ShiftId" int) LANGUAGE sql AS $$
    SELECT coalesce((SELECT a.ShiftId FROM TA_Vw_ShiftAllocation a WHERE a.EmployeeId = $1 AND a.ShiftDate = $2::date LIMIT 1), 1);
$$;

-- The shift of an employee (code) on a day, from the shift allocations (temporary over permanent),
-- else from the roster; no row when none: ShiftId and the times the on-duty and calendar pages read.
CREATE FUNCTION TA_SP_SelectShiftIdforOnduty(EmployeeCodeId text, Year text, Month text, Day text)
RETURNS TABLE("ShiftId" int, "Shift_StartTime" text, "Shift_EndTime" text, "Shift_FirstHalf_EndTime" text,
              "Shift_SecondHalf_StartTime" text) LANGUAGE sql AS $$
    SELECT d.ShiftId, s.Shift_StartTime::text, s.Shift_EndTime::text, s.Shift_FirstHalf_EndTime::text, s.Shift_SecondHalf_StartTime::text
    FROM (SELECT coalesce((SELECT a.ShiftId FROM TA_Vw_ShiftAllocation a
                           WHERE a.Employee_Code_Id = $1 AND a.ShiftDate = make_date($2::int, $3::int, $4::int) LIMIT 1),
                          (SELECT r.ShiftId FROM TA_Tbl_ShiftRoster r
                           WHERE r.Employee_Code_Id = $1 AND r.RosterDate = make_date($2::int, $3::int, $4::int))) AS ShiftId) d
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = d.ShiftId
    WHERE d.ShiftId IS NOT NULL;
$$;

-- Manual entries of the employee (code) at that in (or, without one, out) date and time, to the
-- minute; the dates are MM/dd/yyyy text, the times any time text. (49_geofence_timesheets.sql defines
-- the same procedure for T28; either copy serves both.)
CREATE OR REPLACE FUNCTION TA_SP_CheckManualEntry(EmployeeId text, InDate text, InTime text, OutDate text, OutTime text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ManualEntry m
    WHERE upper(m.EmployeeId) = upper($1)
      AND ((coalesce($2, '') <> '' AND coalesce($3, '') <> '' AND coalesce(m.InDate, '') <> ''
            AND date_trunc('minute', m.InDate::date + m.InTime::time) = date_trunc('minute', $2::date + $3::time))
        OR (NOT (coalesce($2, '') <> '' AND coalesce($3, '') <> '') AND coalesce($4, '') <> '' AND coalesce($5, '') <> ''
            AND coalesce(m.OutDate, '') <> ''
            AND date_trunc('minute', m.OutDate::date + m.OutTime::time) = date_trunc('minute', $4::date + $5::time)));
$$;

-- Approved or pending permissions of the employee that cover that date and time.
CREATE FUNCTION TA_SP_CheckPermissionForManualEntry(EmployeeId text, InDate text, InTime text, OutDate text, OutTime text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    WHERE e.Employee_Code_Id = $1 AND p.IsDeleted = 0 AND coalesce(p.Status, '') NOT IN ('Rejected', 'Cancelled')
      AND ((coalesce($3, '') <> '' AND p.Permission_Date::date = $2::date AND $3::time >= p.Permission_FromTime::time AND $3::time < p.Permission_ToTime::time)
        OR (coalesce($5, '') <> '' AND p.Permission_Date::date = $4::date AND $5::time > p.Permission_FromTime::time AND $5::time <= p.Permission_ToTime::time));
$$;

-- The discrepancies (days with an in punch and no out, "O", or an out punch and no in, "I") or
-- the absent days ("A") of the processed attendance in the period, of the employees that match
-- the filters under the organisation entry chosen. Each row carries the shift of the day, the
-- punch that is there and its reader (else a reader with in and out punch types, the employee's
-- own first; an absent day's as "reader,terminal id"), and whether a manual entry not yet decided exists that day.
CREATE FUNCTION TA_Fn_DiscrepancyRows(FromDate text, ToDate text, EmployeeId text, ShiftId int, EmployeeName text,
    EmpCategory int, EmpType int, SwipeCard text, ParentLevelId int, Absent boolean)
RETURNS TABLE("CLK_ID" int, "Employee_Code_Id" text, "EmployeeAutoId" int, "Employee_Name" text, "ClockDate" text,
    "Shift_Id" int, "Shift_Name" text, "Shift_StartTime" text, "Shift_EndTime" text, "ShiftInDateTime" text,
    "MaxHoursBeforeShift" text, "WeeklyOffStartHours" text, "InDate" text, "InTime" text, "InPunchType" text, "InReaderID" text,
    "OutDate" text, "OutTime" text, "OutPunchType" text, "OutReaderID" text, "Reason" text, "DiscrepancyType" text,
    "ManualEntryExists" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    WITH d AS (
        SELECT p.ProcessedData_Id, p.Date::date AS day, p.InTime AS pin, p.OutTime AS pout, e.Employee_Id, e.Employee_Code_Id AS code,
               trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS ename,
               coalesce(nullif(p.Shift_Id, -1), 1) AS sid, p.Shift_Id AS pshift,
               CASE WHEN $10 THEN 'A' WHEN p.InTime = '0' THEN 'I' ELSE 'O' END AS dtype,
               TA_Fn_EmployeeCompanyOn(e.Employee_Id, p.Date::date) AS company
        FROM TA_Tbl_ProcessedData p JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id AND e.IsDeleted = 0
        WHERE p.Date::date BETWEEN coalesce(nullif($1, '')::date, '1900-01-01') AND coalesce(nullif($2, '')::date, '2999-12-31')
          AND CASE WHEN $10 THEN p.LeaveType = 'A' ELSE p.LeaveType IN ('P', 'WO', 'H') AND (p.InTime = '0') <> (p.OutTime = '0') END
          AND (coalesce($3, '') = '' OR e.Employee_Code_Id ILIKE '%' || $3 || '%')
          AND (coalesce($5, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || $5 || '%')
          AND (coalesce($4, 0) = 0 OR p.Shift_Id = $4)
          AND (coalesce($6, 0) = 0 OR e.CategoryId = $6)
          AND (coalesce($7, 0) = 0 OR e.TypeId = $7)
          AND (coalesce($8, '') = '' OR e.SwipeCardNo = $8)
          AND (coalesce($9, 0) = 0 OR $9 = ANY (TA_Fn_LevelPath(TA_Fn_EmployeeLevelOn(e.Employee_Id, p.Date::date))))
    ), r AS (
        SELECT d.*, s.Shift_Name AS sname, s.Shift_StartTime AS sstart, s.Shift_EndTime AS send,
               coalesce(nullif(c.maxHoursBeforeShift, ''), '04:00') AS before, coalesce(nullif(c.WeeklyOffStartHours, ''), '04:00') AS woff,
               x.pt, x.rid,
               (SELECT t.Terminal_ReaderID || CASE WHEN d.dtype = 'A' THEN ',' || t.Terminal_Id ELSE '' END FROM TA_Tbl_Terminal t
                WHERE TA_Fn_ReaderPunchType(t.Terminal_ReaderID, 'In') <> '' AND TA_Fn_ReaderPunchType(t.Terminal_ReaderID, 'Out') <> ''
                ORDER BY EXISTS (SELECT 1 FROM TA_Tbl_RawData rd WHERE rd.Employee_Code_Id = d.code AND rd.Terminal_Id = t.Terminal_Id) DESC,
                         t.Terminal_Id LIMIT 1) AS anyreader
        FROM d JOIN TA_Tbl_Shift s ON s.Shift_Id = d.sid
        LEFT JOIN TA_Tbl_CompanyShiftSettings c ON c.CompanyId = d.company
        LEFT JOIN LATERAL (SELECT rd.PunchType AS pt, t.Terminal_ReaderID AS rid FROM TA_Tbl_RawData rd
                           LEFT JOIN TA_Tbl_Terminal t ON t.Terminal_Id = rd.Terminal_Id
                           WHERE rd.Employee_Code_Id = d.code AND NOT rd.IsVoid AND rd.PunchDate BETWEEN d.day - 1 AND d.day + 1
                             AND to_char(rd.PunchDate + rd.PunchTime, 'HH24:MI') = CASE WHEN d.dtype = 'I' THEN d.pout ELSE d.pin END
                           ORDER BY abs(rd.PunchDate - d.day) LIMIT 1) x ON true
    )
    SELECT r.ProcessedData_Id::int, r.code::text, r.Employee_Id, r.ename, to_char(r.day, 'MM/DD/YYYY'),
           r.pshift, r.sname::text, r.sstart::text, r.send::text,
           to_char(r.day + coalesce(r.sstart, '12:00 AM')::time, 'MM/DD/YYYY HH12:MI AM'),
           r.before::text, r.woff::text,
           CASE WHEN r.dtype = 'I' THEN '' WHEN r.dtype = 'A' THEN to_char(r.day, 'MM/DD/YYYY') ELSE to_char(r.day, 'MM/DD/YYYY') END,
           CASE WHEN r.dtype = 'I' THEN '' WHEN r.dtype = 'A' THEN r.sstart::text ELSE r.pin || ':00' END,
           CASE WHEN r.dtype = 'O' THEN coalesce(r.pt, 'In') ELSE 'In' END::text,
           coalesce(CASE WHEN r.dtype = 'O' THEN r.rid ELSE NULL END, r.anyreader)::text,
           CASE WHEN r.dtype = 'O' THEN '' ELSE to_char(r.day, 'MM/DD/YYYY') END,
           CASE WHEN r.dtype = 'O' THEN '' WHEN r.dtype = 'A' THEN r.send::text ELSE r.pout || ':00' END,
           CASE WHEN r.dtype = 'I' THEN coalesce(r.pt, 'Out') ELSE 'Out' END::text,
           coalesce(CASE WHEN r.dtype = 'I' THEN r.rid ELSE NULL END, r.anyreader)::text,
           ''::text, r.dtype,
           CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_ManualEntry m WHERE m.EmployeeId = r.code AND m.PunchDate = r.day
                             AND coalesce(m.WorkFlowStatus, 'Pending') NOT IN ('Approved', 'Rejected')) THEN 'Yes' ELSE 'No' END
    FROM r ORDER BY r.code, r.day;
END $$;

CREATE FUNCTION TA_SP_SelectDiscrepancyList(FromDate text, ToDate text, EmployeeId text, ShiftId int, EmployeeName text,
    Status text, EmpCategory int, EmpType int, UserGroupName text, GradeLevel text, SwipeCard text, CompanyId int,
    ParentLevelId int, EmpAutoId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'discrepancies';
BEGIN
    OPEN c FOR SELECT * FROM TA_Fn_DiscrepancyRows(FromDate, ToDate, EmployeeId, ShiftId, EmployeeName, EmpCategory, EmpType,
                                                    SwipeCard, ParentLevelId, false);
    RETURN NEXT c;
END $$;

CREATE FUNCTION TA_SP_SelectAbsentRecords(FromDate text, ToDate text, EmployeeId text, ShiftId int, EmployeeName text,
    Status text, EmpCategory int, EmpType int, UserGroupName text, GradeLevel text, SwipeCard text, CompanyId int,
    ParentLevelId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'absents';
BEGIN
    OPEN c FOR SELECT * FROM TA_Fn_DiscrepancyRows(FromDate, ToDate, EmployeeId, ShiftId, EmployeeName, EmpCategory, EmpType,
                                                    SwipeCard, ParentLevelId, true);
    RETURN NEXT c;
END $$;

-- The discrepancy of one employee (code) on a day, for the discrepancy pop-up.
CREATE FUNCTION TA_SP_SelectDiscrepancyData(EmployeeId text, Date text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'discrepancy';
BEGIN
    OPEN c FOR SELECT r."Employee_Code_Id", r."Employee_Name", r."ClockDate",
                      r."Shift_StartTime" || ' - ' || r."Shift_EndTime" AS "ShiftTime",
                      r."InDate", r."InTime", r."OutDate", r."OutTime", r."Reason", r."DiscrepancyType"
               FROM TA_Fn_DiscrepancyRows(Date, Date, EmployeeId, 0, '', 0, 0, '', 0, false) r
               WHERE r."Employee_Code_Id" = EmployeeId;
    RETURN NEXT c;
END $$;

-- The corrected punches of a discrepancy as a manual entry (dates MM/dd/yyyy, times as the page
-- sends them) with the status of the approval settings; the day is marked for processing again,
-- and an approved entry is processed at once.
CREATE FUNCTION TA_SP_InsertDiscrepancy(EmployeeCodeId text, InDate text, InTime text, InPunchType text, InReader int,
    OutDate text, OutTime text, OutPunchType text, OutReader int, NightPunch int, Status text, Remarks text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_in timestamp := CASE WHEN coalesce(InDate, '') <> '' AND coalesce(InTime, '') <> '' THEN InDate::date + InTime::time END;
    v_out timestamp := CASE WHEN coalesce(OutDate, '') <> '' AND coalesce(OutTime, '') <> '' THEN OutDate::date + OutTime::time END;
    v_day date;
BEGIN
    v_day := coalesce(v_in, v_out)::date;
    -- The shift day: the processed day the out punch of a night shift belongs to.
    IF v_in IS NULL THEN
        v_day := coalesce((SELECT p.Date::date FROM TA_Tbl_ProcessedData p WHERE p.Employee_Code_Id = EmployeeCodeId
                           AND p.Date::date BETWEEN v_day - 1 AND v_day AND p.InTime <> '0' AND p.OutTime = '0'
                           ORDER BY p.Date DESC LIMIT 1), v_day);
    END IF;
    INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, InTerminal, OutDate, OutTime,
        OutPunchType, OutTerminal, Reason, WorkFlowStatus, WorkFlowDate, AddedBy, EntryType, YearSettingsId)
    VALUES (EmployeeCodeId, v_day, to_char(v_in, 'MM/DD/YYYY'), to_char(v_in, 'HH24:MI:SS'), nullif(InPunchType, ''), coalesce(InReader, 0),
        to_char(v_out, 'MM/DD/YYYY'), to_char(v_out, 'HH24:MI:SS'), nullif(OutPunchType, ''), coalesce(OutReader, 0),
        Remarks, coalesce(nullif(Status, ''), 'Pending'), to_char(localtimestamp, 'MM/DD/YYYY HH24:MI:SS'), NightPunch, 1,
        (SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 ORDER BY y.YearSettings_Id DESC LIMIT 1));
    UPDATE TA_Tbl_ProcessedData p SET IsProcessed = 0 WHERE p.Employee_Code_Id = EmployeeCodeId AND p.Date::date = v_day;
    IF Status = 'Approved' THEN
        PERFORM TA_Fn_ProcessDay(EmployeeCodeId, v_day);
    END IF;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Month closure (T21). TA_Tbl_MonthClosure and TA_Tbl_PayrollProcess are defined in 51_news_approval_settings.sql.
-- ---------------------------------------------------------------------------------------------

-- The payroll of the last preview of a closure (and the user who asked for it).
CREATE TABLE TA_Tbl_TempPayrollProcess (LIKE TA_Tbl_PayrollProcess INCLUDING DEFAULTS);
ALTER TABLE TA_Tbl_TempPayrollProcess ADD COLUMN UserId int NOT NULL DEFAULT 0;

-- Minutes of hh:mm text ('0' or empty: 0).
CREATE FUNCTION TA_Fn_HmMinutes(Value text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce($1, '') IN ('', '0') THEN 0 ELSE TA_Fn_Minutes($1) END;
$$;

-- hh:mm of minutes, '00:00' for none.
CREATE FUNCTION TA_Fn_HhMm0(Minutes bigint)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT lpad((coalesce($1, 0) / 60)::text, 2, '0') || ':' || lpad((coalesce($1, 0) % 60)::text, 2, '0');
$$;

-- The employees of a company (their level on the day given lies under it).
CREATE FUNCTION TA_Fn_CompanyEmployees(CompanyId int, Day date)
RETURNS TABLE(Employee_Id int, Employee_Code_Id text) LANGUAGE sql STABLE AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND $1 = ANY (TA_Fn_LevelPath(TA_Fn_EmployeeLevelOn(e.Employee_Id, $2)));
$$;

-- The payroll figures of the employees of a closure (all when Codes is empty) from their processed
-- days in the period: days present (on duty counts), absent, on leave, weekly off, holidays, loss
-- of pay (absent days), late-ins; hours worked, extra, short, OT (normal, weekly off, holiday, all),
-- approved permission hours, late-in and early-out hours.
CREATE FUNCTION TA_Fn_MonthPayroll(MonthClosureId int, Codes text[])
RETURNS TABLE(Employee_Id int, PresentDays numeric, AbsentDays numeric, LeaveDays numeric, WeekOffs numeric, Holidays numeric,
    LateIns int, OTHours text, LOPDays numeric, HoursWorked text, ExtraHours text, LessHours text, NormalOT text, WeeklyOffOT text,
    HolidayOT text, PermissionHours text, LateInHours text, EarlyOutHours text)
LANGUAGE sql STABLE AS $$
    SELECT e.Employee_Id,
           count(*) FILTER (WHERE p.LeaveType IN ('P', 'OD'))::numeric, count(*) FILTER (WHERE p.LeaveType = 'A')::numeric,
           count(*) FILTER (WHERE p.LeaveType = 'L')::numeric, count(*) FILTER (WHERE p.LeaveType = 'WO')::numeric,
           count(*) FILTER (WHERE p.LeaveType = 'H')::numeric, count(*) FILTER (WHERE coalesce(p.LateIn, '0') <> '0')::int,
           TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.HrsOT) + TA_Fn_HmMinutes(p.OffOT) + TA_Fn_HmMinutes(p.HolOT))),
           count(*) FILTER (WHERE p.LeaveType = 'A')::numeric,
           TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.HrsWork))), TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.HrsExtra))),
           TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.HrsLess))), TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.HrsOT))),
           TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.OffOT))), TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.HolOT))),
           TA_Fn_HhMm0((SELECT sum(extract(epoch FROM x.Permission_ToTime - x.Permission_FromTime) / 60)::bigint
                        FROM TA_Tbl_Permission x WHERE x.Employee_Id = e.Employee_Id AND x.IsDeleted = 0 AND x.Status = 'Approved'
                          AND x.Permission_Date::date BETWEEN m.MonthClosure_StartDate AND m.MonthClosure_EndDate)),
           TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.LateIn))), TA_Fn_HhMm0(sum(TA_Fn_HmMinutes(p.EarlyOut)))
    FROM TA_Tbl_MonthClosure m
    CROSS JOIN LATERAL TA_Fn_CompanyEmployees(m.CompanyId, m.MonthClosure_EndDate) e
    LEFT JOIN TA_Tbl_ProcessedData p ON p.Employee_Code_Id = e.Employee_Code_Id
         AND p.Date::date BETWEEN m.MonthClosure_StartDate AND m.MonthClosure_EndDate
    WHERE m.MonthClosure_Id = $1 AND (coalesce(array_length($2, 1), 0) = 0 OR e.Employee_Code_Id = ANY ($2))
    GROUP BY e.Employee_Id, m.MonthClosure_StartDate, m.MonthClosure_EndDate;
$$;

-- The month closures: MonthClosure_Id, LevelName (the company), MonthClosure_StartDate,
-- MonthClosure_EndDate, MonthClosure_ClosingDate (MM/dd/yyyy), newest first.
CREATE FUNCTION TA_SP_SelectMonthClosure()
RETURNS TABLE("MonthClosure_Id" int, "LevelName" text, "MonthClosure_Month" text, "MonthClosure_Year" int,
              "MonthClosure_StartDate" text, "MonthClosure_EndDate" text, "MonthClosure_ClosingDate" text)
LANGUAGE sql AS $$
    SELECT m.MonthClosure_Id, o.LevelName::text, m.MonthClosure_Month::text, m.MonthClosure_Year,
           to_char(m.MonthClosure_StartDate, 'MM/DD/YYYY'), to_char(m.MonthClosure_EndDate, 'MM/DD/YYYY'),
           to_char(coalesce(m.MonthClosure_ClosingDate, m.MonthClosure_EndDate), 'MM/DD/YYYY')
    FROM TA_Tbl_MonthClosure m LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = m.CompanyId
    ORDER BY m.MonthClosure_StartDate DESC, m.MonthClosure_Id DESC;
$$;

-- Closures of the company whose period overlaps the one given (MM/dd/yyyy).
CREATE FUNCTION TA_SP_CheckMonthClosure_Insert(CompanyId int, StartDate text, EndDate text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_MonthClosure m
    WHERE m.CompanyId = $1 AND m.MonthClosure_StartDate <= $3::date AND m.MonthClosure_EndDate >= $2::date;
$$;

CREATE FUNCTION TA_SP_InsertMonthClosureDetails(CompanyId int, Month text, Year int, StartDate text, EndDate text,
    ClosingDate text, CreatedBy int, CreatedDate text, YearSettingsId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_MonthClosure (CompanyId, MonthClosure_Month, MonthClosure_Year, MonthClosure_StartDate, MonthClosure_EndDate,
        MonthClosure_ClosingDate, YearSettings_Id, CreatedBy)
    VALUES ($1, $2, $3, $4::date, $5::date, nullif($6, '')::date, $9, $7);
$$;

CREATE FUNCTION TA_SP_CheckMonthClosureProcessFlag(MonthClosureId int)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT m.ProcessFlag FROM TA_Tbl_MonthClosure m WHERE m.MonthClosure_Id = $1), 0);
$$;

CREATE FUNCTION TA_SP_UpdateMonthClosureProcessFlag(MonthClosureId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_MonthClosure SET ProcessFlag = 1 WHERE MonthClosure_Id = $1;
$$;

-- Deletes the closure and its payroll; its days can be processed again.
CREATE FUNCTION TA_SP_DeleteMonthCloureDetails(MonthClosureId text, UserId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_PayrollProcess WHERE MonthClosure_Id = $1::int;
    DELETE FROM TA_Tbl_TempPayrollProcess WHERE MonthClosure_Id = $1::int;
    DELETE FROM TA_Tbl_MonthClosure WHERE MonthClosure_Id = $1::int;
$$;

-- Before a re-process: the closure's payroll is dropped.
CREATE FUNCTION TA_SP_DeletePayrollLeaveDetails(MonthClosureId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_PayrollProcess WHERE MonthClosure_Id = $1;
$$;

-- The additional weekly offs of the employee's organisation entries: Addl_WeekOff_Day, Addl_WeekOff_Week.
CREATE FUNCTION TA_SP_GetAdditionalWeekOff(EmployeeId text, Date text)
RETURNS TABLE("Addl_WeekOff_Day" text, "Addl_WeekOff_Week" text) LANGUAGE sql AS $$
    SELECT w.Addl_WeekOff_Day::text, w.Addl_WeekOff_Week::text
    FROM TA_Tbl_Additional_WeeklyOff w JOIN TA_Tbl_AddlWeekOff_Levels l ON l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = $1
    WHERE w.IsDeleted = 0 AND l.LevelId = ANY (TA_Fn_LevelPath(TA_Fn_EmployeeLevelOn(e.Employee_Id, $2::timestamp::date)));
$$;

-- The discrepancies (missing in or out) of the company's employees in the period.
CREATE FUNCTION TA_SP_GetDiscrepanciesForPayroll(StartDate text, EndDate text, Levels text, UserGroupName text, LevelId int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "ClockDate" text, "InTime" text, "OutTime" text, "DiscrepancyType" text)
LANGUAGE sql AS $$
    SELECT r."Employee_Code_Id", r."Employee_Name", r."ClockDate", r."InTime", r."OutTime", r."DiscrepancyType"
    FROM TA_Fn_DiscrepancyRows($1, $2, '', 0, '', 0, 0, '', $5, false) r;
$$;

-- '' when every day of the period (up to today) of the company's employees is processed, else the
-- message naming those with days to process. The employees list (XML of EmployeeId) limits it.
CREATE FUNCTION TA_SP_ProcessDataCountEmployees(Levels text, StartDate timestamp, EndDate timestamp, Employees text,
    UserGroupName text, LevelId int)
RETURNS TABLE("Message" text) LANGUAGE sql AS $$
    SELECT coalesce('Data is not processed for the employees ' || string_agg(DISTINCT e.Employee_Code_Id, ', '), '')
    FROM TA_Fn_CompanyEmployees($6, $3::date) e
    CROSS JOIN generate_series($2::date, least($3::date, current_date), interval '1 day') d
    WHERE (cardinality(xpath('//EmployeeId/text()', coalesce(nullif($4, ''), '<r/>')::xml)) = 0
           OR e.Employee_Code_Id IN (SELECT x::text FROM unnest(xpath('//EmployeeId/text()', $4::xml)) x))
      AND NOT EXISTS (SELECT 1 FROM TA_Tbl_ProcessedData p WHERE p.Employee_Code_Id = e.Employee_Code_Id
                      AND p.Date::date = d::date AND p.IsProcessed = 1);
$$;

-- Builds the payroll of the closure's employees: Process stores it (replacing theirs), after
-- building again the days of the period (up to today) of the employees named (the payroll
-- reprocess pop-up's pick; days of a closed month stay as they are), Preview keeps it as the
-- closure's preview. Returns the figures. BindGrid lists the company's employees on the end day
-- (Employee_Code_Id, Employee_Name), narrowed by code and name, and changes nothing.
CREATE FUNCTION TA_SP_Select_EmployeeDetailsForMonthClosure(EndDate text, Levels text, UserGroupName text, LevelId int,
    MonthClosureId int, UserId int, IsProcessed int, Type text, Employees text, EmployeeId text, EmployeeName text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_codes text[] := (SELECT array_agg(x::text) FROM unnest(xpath('//EmployeeId/text()', coalesce(nullif(Employees, ''), '<r/>')::xml)) x);
    c refcursor := 'payroll';
    m record; v_code text; v_day date;
BEGIN
    IF Type = 'BindGrid' THEN
        OPEN c FOR SELECT e.Employee_Code_Id::text AS "Employee_Code_Id",
                          trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS "Employee_Name"
                   FROM TA_Fn_CompanyEmployees(LevelId, EndDate::timestamp::date) ce JOIN TA_Tbl_Employee e ON e.Employee_Id = ce.Employee_Id
                   WHERE (coalesce(EmployeeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeId || '%')
                     AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
                   ORDER BY e.Employee_Code_Id;
        RETURN NEXT c;
        RETURN;
    END IF;
    IF Type = 'Process' AND coalesce(array_length(v_codes, 1), 0) > 0 THEN
        SELECT * INTO m FROM TA_Tbl_MonthClosure x WHERE x.MonthClosure_Id = MonthClosureId;
        FOREACH v_code IN ARRAY v_codes LOOP
            FOR v_day IN SELECT g::date FROM generate_series(m.MonthClosure_StartDate, least(m.MonthClosure_EndDate, current_date), interval '1 day') g LOOP
                IF TA_Fn_ProcessDay(v_code, v_day) THEN
                    UPDATE TA_Tbl_RawData x SET IsProcessed = 1 WHERE x.Employee_Code_Id = v_code AND x.PunchDate = v_day;
                    UPDATE TA_Tbl_ManualEntry x SET IsProcessed = 1 WHERE x.EmployeeId = v_code AND x.PunchDate = v_day AND x.WorkFlowStatus = 'Approved';
                END IF;
            END LOOP;
        END LOOP;
    END IF;
    IF Type = 'Preview' THEN
        DELETE FROM TA_Tbl_TempPayrollProcess t WHERE t.MonthClosure_Id = MonthClosureId;
        INSERT INTO TA_Tbl_TempPayrollProcess (MonthClosure_Id, Employee_Id, PresentDays, AbsentDays, LeaveDays, WeekOffs, Holidays,
            LateIns, OTHours, LOPDays, HoursWorked, ExtraHours, LessHours, NormalOT, WeeklyOffOT, HolidayOT, PermissionHours,
            LateInHours, EarlyOutHours, UserId)
        SELECT MonthClosureId, p.*, UserId FROM TA_Fn_MonthPayroll(MonthClosureId, v_codes) p;
    ELSE
        DELETE FROM TA_Tbl_PayrollProcess t WHERE t.MonthClosure_Id = MonthClosureId
            AND (coalesce(array_length(v_codes, 1), 0) = 0
                 OR t.Employee_Id IN (SELECT e.Employee_Id FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = ANY (v_codes)));
        INSERT INTO TA_Tbl_PayrollProcess (MonthClosure_Id, Employee_Id, PresentDays, AbsentDays, LeaveDays, WeekOffs, Holidays,
            LateIns, OTHours, LOPDays, HoursWorked, ExtraHours, LessHours, NormalOT, WeeklyOffOT, HolidayOT, PermissionHours,
            LateInHours, EarlyOutHours)
        SELECT MonthClosureId, p.* FROM TA_Fn_MonthPayroll(MonthClosureId, v_codes) p;
    END IF;
    OPEN c FOR SELECT * FROM TA_Fn_MonthPayroll(MonthClosureId, v_codes);
    RETURN NEXT c;
END $$;

-- The payroll rows of a closure (or of its last preview) with the employee's code and name.
CREATE FUNCTION TA_Fn_PayrollRows(MonthClosureId int, Preview boolean, UserId int)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "PresentDays" numeric, "AbsentDays" numeric, "LeaveDays" numeric,
    "WeekOffs" numeric, "LOPDays" numeric, "Holidays" numeric, "HoursWorked" text, "ExtraHours" text, "LessHours" text,
    "NormalOT" text, "WeeklyOffOT" text, "HolidayOT" text, "PermissionHours" text, "LateInHours" text, "EarlyOutHours" text)
LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           p.PresentDays, p.AbsentDays, p.LeaveDays, p.WeekOffs, p.LOPDays, p.Holidays, p.HoursWorked::text, p.ExtraHours::text,
           p.LessHours::text, p.NormalOT::text, p.WeeklyOffOT::text, p.HolidayOT::text, p.PermissionHours::text,
           p.LateInHours::text, p.EarlyOutHours::text
    FROM (SELECT x.MonthClosure_Id, x.Employee_Id, x.PresentDays, x.AbsentDays, x.LeaveDays, x.WeekOffs, x.LOPDays, x.Holidays,
                 x.HoursWorked, x.ExtraHours, x.LessHours, x.NormalOT, x.WeeklyOffOT, x.HolidayOT, x.PermissionHours,
                 x.LateInHours, x.EarlyOutHours FROM TA_Tbl_PayrollProcess x WHERE NOT $2
          UNION ALL
          SELECT x.MonthClosure_Id, x.Employee_Id, x.PresentDays, x.AbsentDays, x.LeaveDays, x.WeekOffs, x.LOPDays, x.Holidays,
                 x.HoursWorked, x.ExtraHours, x.LessHours, x.NormalOT, x.WeeklyOffOT, x.HolidayOT, x.PermissionHours,
                 x.LateInHours, x.EarlyOutHours FROM TA_Tbl_TempPayrollProcess x WHERE $2) p
    JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    WHERE p.MonthClosure_Id = $1 ORDER BY e.Employee_Code_Id;
$$;

CREATE FUNCTION TA_SP_SelectMonthClosureDetailsForModifyGrid(MonthClosureId int, LevelId int, StartDate text, EndDate text, ClosedDate text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'payroll';
BEGIN
    OPEN c FOR SELECT * FROM TA_Fn_PayrollRows(MonthClosureId, false, 0);
    RETURN NEXT c;
END $$;

-- The preview of a closure, filtered by employee code and name.
CREATE FUNCTION TA_SP_SelectTempPayrollDetails(MonthClosureId int, EmployeeId text, EmployeeName text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'preview';
BEGIN
    OPEN c FOR SELECT * FROM TA_Fn_PayrollRows(MonthClosureId, true, 0) r
               WHERE (coalesce(EmployeeId, '') = '' OR r."Employee_Code_Id" ILIKE '%' || EmployeeId || '%')
                 AND (coalesce(EmployeeName, '') = '' OR r."Employee_Name" ILIKE '%' || EmployeeName || '%');
    RETURN NEXT c;
END $$;

-- The temporary and the permanent shift of an employee (code) on a day.
CREATE FUNCTION TA_SP_SelectTemporaryShiftId(EmployeeId text, Year text, Month text, Day text)
RETURNS TABLE("ShiftId" int) LANGUAGE sql AS $$
    SELECT TA_Fn_TemporaryShiftOn(e.Employee_Id, make_date($2::int, $3::int, $4::int)) FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = $1;
$$;

CREATE FUNCTION TA_SP_SelectPermanentShiftId(EmployeeId text, Year text, Month text, Day text)
RETURNS TABLE("ShiftId" int) LANGUAGE sql AS $$
    SELECT TA_Fn_PermanentShiftOn(e.Employee_Id, make_date($2::int, $3::int, $4::int)) FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = $1;
$$;
