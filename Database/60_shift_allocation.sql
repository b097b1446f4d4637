-- Shift allocation (T13): which shift an employee works on which date.
-- * TA_Tbl_PermanentShiftAllocation: one row per employee (auto id) and month, the shift of each
--   day in Day1Shift ... Day31Shift (a TA_Tbl_Shift id; -1 a weekly off; NULL or 0 none). The
--   allocation page writes the days with its own UPDATE text.
-- * TA_Tbl_TemporaryShiftAllocation: a shift over a date range; it wins over the permanent one.
-- * TA_Vw_ShiftAllocation: the two read as one plain list, a row per employee and date.
-- * TA_Tbl_TempShiftAllocation: the employees a user has picked for the next allocation.

-- Some bodies read the shift pattern and roster tables (M10, M11) and the processed data, which load later.
SET check_function_bodies = off;

-- ---------------------------------------------------------------------------------------------
-- Tables
-- ---------------------------------------------------------------------------------------------

CREATE TABLE TA_Tbl_TempShiftAllocation (
    TempShiftAllocationId serial PRIMARY KEY,
    EmpID           int NOT NULL,
    EmployeeId      varchar(50) NOT NULL,
    EmployeeName    varchar(200),
    LoginEmployeeId int NOT NULL,
    UNIQUE (EmpID, LoginEmployeeId)
);

CREATE TABLE TA_Tbl_PermanentShiftAllocation (
    PermanentShiftAllocationId serial PRIMARY KEY,
    EmployeeId       int NOT NULL,
    Year             int NOT NULL,
    Month            int NOT NULL,
    PermanentPattern varchar(20),
    Day1Shift int, Day2Shift int, Day3Shift int, Day4Shift int, Day5Shift int, Day6Shift int,
    Day7Shift int, Day8Shift int, Day9Shift int, Day10Shift int, Day11Shift int, Day12Shift int,
    Day13Shift int, Day14Shift int, Day15Shift int, Day16Shift int, Day17Shift int, Day18Shift int,
    Day19Shift int, Day20Shift int, Day21Shift int, Day22Shift int, Day23Shift int, Day24Shift int,
    Day25Shift int, Day26Shift int, Day27Shift int, Day28Shift int, Day29Shift int, Day30Shift int,
    Day31Shift int,
    CreatedBy   int,
    CreatedDate timestamp NOT NULL DEFAULT now(),
    UNIQUE (EmployeeId, Year, Month)
);

CREATE TABLE TA_Tbl_TemporaryShiftAllocation (
    TemporaryShiftAllocationId serial PRIMARY KEY,
    EmployeeId  int NOT NULL,
    FromDate    date NOT NULL,
    ToDate      date NOT NULL,
    ShiftId     int NOT NULL,
    CreatedBy   int,
    CreatedDate timestamp NOT NULL DEFAULT now(),
    CHECK (FromDate <= ToDate)
);

-- The work location (a landmark) of an employee's allocated day.
CREATE TABLE TA_Tbl_ShiftAllocationLocation (
    EmployeeId int NOT NULL,
    ShiftDate  date NOT NULL,
    LocationId int NOT NULL,
    PRIMARY KEY (EmployeeId, ShiftDate)
);

-- The permanent shift of an employee on a day; NULL when none is allocated.
CREATE FUNCTION TA_Fn_PermanentShiftOn(EmpId int, ShiftDate date)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT nullif((to_jsonb(p) ->> ('day' || extract(day FROM $2)::int || 'shift'))::int, 0)
    FROM TA_Tbl_PermanentShiftAllocation p
    WHERE p.EmployeeId = $1 AND p.Year = extract(year FROM $2) AND p.Month = extract(month FROM $2);
$$;

-- The temporary shift of an employee on a day (the latest one given); NULL when none.
CREATE FUNCTION TA_Fn_TemporaryShiftOn(EmpId int, ShiftDate date)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT t.ShiftId FROM TA_Tbl_TemporaryShiftAllocation t
    WHERE t.EmployeeId = $1 AND $2 BETWEEN t.FromDate AND t.ToDate
    ORDER BY t.TemporaryShiftAllocationId DESC LIMIT 1;
$$;

-- A row per employee and allocated date: the shift (-1 weekly off), temporary over permanent.
CREATE VIEW TA_Vw_ShiftAllocation AS
    SELECT a.EmployeeId, e.Employee_Code_Id, a.ShiftDate,
           coalesce(TA_Fn_TemporaryShiftOn(a.EmployeeId, a.ShiftDate), TA_Fn_PermanentShiftOn(a.EmployeeId, a.ShiftDate)) AS ShiftId,
           TA_Fn_TemporaryShiftOn(a.EmployeeId, a.ShiftDate) IS NOT NULL AS IsTemporary
    FROM (SELECT p.EmployeeId, make_date(p.Year, p.Month, 1) + (d - 1) AS ShiftDate
          FROM TA_Tbl_PermanentShiftAllocation p, generate_series(1, 31) d
          WHERE d <= extract(day FROM make_date(p.Year, p.Month, 1) + interval '1 month - 1 day')
            AND nullif((to_jsonb(p) ->> ('day' || d || 'shift'))::int, 0) IS NOT NULL
          UNION
          SELECT t.EmployeeId, g::date FROM TA_Tbl_TemporaryShiftAllocation t,
                 generate_series(t.FromDate, t.ToDate, interval '1 day') g) a
    JOIN TA_Tbl_Employee e ON e.Employee_Id = a.EmployeeId;

-- ---------------------------------------------------------------------------------------------
-- The shift-transaction menu and the licence check
-- ---------------------------------------------------------------------------------------------

CREATE FUNCTION Proc_TA_ShiftRequsitionApprovalShow(EmployeeId int)
RETURNS TABLE("groupName" text) LANGUAGE sql AS $$
    SELECT g.groupName::text FROM TA_Tbl_Employee e JOIN TA_Tbl_Usergroup g ON g.groupId = e.UserGroup_Id
    WHERE e.Employee_Id = $1;
$$;

-- 1 when the period (MM/DD/YYYY) lies inside the active year setting, else 0.
CREATE FUNCTION TA_SP_CheckDVShiftAllocation(FromDate text, ToDate text)
RETURNS int LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_YearSettings y
                             WHERE y.IsActive = 1 AND y.IsDeleted = 0
                               AND to_date($1, 'MM/DD/YYYY') >= y.FromDate::date
                               AND to_date($2, 'MM/DD/YYYY') <= y.ToDate::date)
                THEN 1 ELSE 0 END;
$$;

CREATE FUNCTION TA_SP_SelectLocation()
RETURNS TABLE("LocationId" int, "LocationName" text) LANGUAGE sql AS $$
    SELECT l.LandmarkId, l.LocationName::text FROM TA_Tbl_Landmark l ORDER BY l.LocationName;
$$;

-- ---------------------------------------------------------------------------------------------
-- The picked employees
-- ---------------------------------------------------------------------------------------------

CREATE FUNCTION TA_SP_DeleteEmpShiftDetails(LoginEmployeeId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_TempShiftAllocation t WHERE t.LoginEmployeeId = $1;
$$;

CREATE FUNCTION TA_SP_SelectEmployeeDetails(LoginEmployeeId int)
RETURNS TABLE("EmpID" int, "EmployeeId" text, "EmployeeName" text, "LoginEmployeeId" int) LANGUAGE sql AS $$
    SELECT t.EmpID, t.EmployeeId::text, t.EmployeeName::text, t.LoginEmployeeId
    FROM TA_Tbl_TempShiftAllocation t WHERE t.LoginEmployeeId = $1 ORDER BY t.EmployeeId;
$$;

-- Some callers double the quotes of the name for SQL text; they are stored single.
CREATE FUNCTION TA_SP_InsertEmpDetails(EmpId int, EmpCode text, EmpName text, LoginEmployeeId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_TempShiftAllocation (EmpID, EmployeeId, EmployeeName, LoginEmployeeId)
    VALUES ($1, $2, replace($3, '''''', ''''), $4)
    ON CONFLICT (EmpID, LoginEmployeeId) DO NOTHING;
$$;

CREATE FUNCTION TA_SP_DeleteEmpDetails(EmpId int, LoginEmployeeId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_TempShiftAllocation t WHERE t.EmpID = $1 AND t.LoginEmployeeId = $2;
$$;

CREATE FUNCTION TA_SP_GetEmployeeForShiftAllocation(EmpId int)
RETURNS TABLE("Employee_Code_Id" text, "Employee Name" text) LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1 AND e.IsDeleted = 0;
$$;

-- The employee's organisation level: the latest placement.
CREATE FUNCTION TA_Fn_EmployeeLevelId(EmpId int)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l WHERE l.EmployeeId = $1
    ORDER BY l.EffectiveDate DESC NULLS LAST, l.EmployeeLevelId DESC LIMIT 1;
$$;

-- A live employee by code whom the signed-in user's group may allocate to: groups of individual
-- users only themselves; groups with level rights the employees under those levels; others all.
-- parentLevelID is the employee's company (the pages look up its settings with it).
CREATE FUNCTION TA_SP_GetEmployeeUsingCode(EmployeeCode text, UserGroupName text, LoginEmployeeId int)
RETURNS TABLE("Employee_ID" int, "Employee_Code_Id" text, "EmployeeName" text, "parentLevelID" int)
LANGUAGE sql AS $$
    WITH g AS (SELECT u.groupId, u.IndividualUsers FROM TA_Tbl_Usergroup u WHERE u.groupName = $2 LIMIT 1),
    allowed AS (
        WITH RECURSIVE sub AS (
            SELECT r.LevelId FROM TA_Tbl_LevelRights r JOIN g ON r.GroupId = g.groupId
            UNION
            SELECT o.LevelId FROM TA_Tbl_Org_Levels o JOIN sub ON o.ParentLevelId = sub.LevelId)
        SELECT LevelId FROM sub)
    SELECT e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           coalesce((SELECT c."LevelID" FROM TA_SP_GetOrgParentLevels(TA_Fn_EmployeeLevelId(e.Employee_Id)) c LIMIT 1), 0)
    FROM TA_Tbl_Employee e
    WHERE lower(e.Employee_Code_Id) = lower(trim($1)) AND e.IsDeleted = 0 AND e.Employee_Status = 'Active'
      AND (CASE WHEN coalesce((SELECT IndividualUsers FROM g), 0) = 1 THEN e.Employee_Id = $3
                WHEN EXISTS (SELECT 1 FROM allowed) THEN TA_Fn_EmployeeLevelId(e.Employee_Id) IN (SELECT LevelId FROM allowed)
                ELSE true END);
$$;

-- ---------------------------------------------------------------------------------------------
-- Patterns and rosters to allocate
-- ---------------------------------------------------------------------------------------------

CREATE FUNCTION TA_SP_SelectShiftPatternForShiftAllocation(CompanyId int)
RETURNS TABLE("ShiftPattern_Id" int, "Pattern_Name" text) LANGUAGE sql AS $$
    SELECT p.ShiftPattern_Id, p.Pattern_Name::text FROM TA_Tbl_ShiftPattern p
    WHERE p.IsDeleted = 0 AND p.Level_Id = $1 ORDER BY p.Pattern_Name;
$$;

CREATE FUNCTION TA_SP_SelectShiftRoasterForShiftAllocation(CompanyId int)
RETURNS TABLE("ShiftRoaster_Id" int, "ShiftRoaster_Name" text) LANGUAGE sql AS $$
    SELECT r.ShiftRoaster_Id, r.ShiftRoaster_Name::text FROM TA_Tbl_ShiftRoaster r
    WHERE r.IsDeleted = 0 AND r.Level_Id = $1 ORDER BY r.ShiftRoaster_Name;
$$;

-- The working days of a pattern in order (off days left out): the shift id and its short name.
CREATE FUNCTION TA_SP_SelectShiftPattern_ShiftAllocDetails(PatternId int)
RETURNS TABLE("id" int, "name" text) LANGUAGE sql AS $$
    SELECT d.shift, CASE WHEN d.shift = -1 THEN 'Off' ELSE coalesce(s.Shift_ShortName::text, '') END
    FROM TA_Tbl_ShiftPattern p
    CROSS JOIN LATERAL (SELECT n, (to_jsonb(p) ->> ('day' || n || '_shift'))::int AS shift
                        FROM generate_series(1, p.Shift_days) n) d
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = d.shift
    WHERE p.ShiftPattern_Id = $1 AND d.shift > 0 ORDER BY d.n;
$$;

-- A pattern with Shift_days and Day1_Shift ... Day31_Shift (the pages read the names in any case).
CREATE FUNCTION TA_SP_Shiftpattern(PatternId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'pattern';
BEGIN
    OPEN c FOR SELECT * FROM TA_Tbl_ShiftPattern p WHERE p.ShiftPattern_Id = PatternId;
    RETURN NEXT c;
END $$;

-- A roster with NumberOfPatterns and Pattern1 ... Pattern10 (read in any case).
CREATE FUNCTION TA_SP_SelectShiftRoasterById(ShiftRoasterId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'roster';
BEGIN
    OPEN c FOR SELECT * FROM TA_Tbl_ShiftRoaster r WHERE r.ShiftRoaster_Id = TA_SP_SelectShiftRoasterById.ShiftRoasterId;
    RETURN NEXT c;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Allocating
-- ---------------------------------------------------------------------------------------------

-- The shifts already on the day before (FromDate) and the day after (ToDate) a new allocation.
CREATE FUNCTION TA_SP_SelectPermanentTemporaryShiftDates(FromDate timestamp, ToDate timestamp, EmployeeId text)
RETURNS TABLE("P_FromShiftId" int, "P_ToShiftId" int, "T_FromShiftId" int, "T_ToShiftId" int) LANGUAGE sql AS $$
    SELECT TA_Fn_PermanentShiftOn($3::int, $1::date), TA_Fn_PermanentShiftOn($3::int, $2::date),
           TA_Fn_TemporaryShiftOn($3::int, $1::date), TA_Fn_TemporaryShiftOn($3::int, $2::date);
$$;

-- The month's row of each employee of the list (XML with EmpID elements) that has none yet.
CREATE FUNCTION TA_SP_InsertShiftAllocation(Year int, Month int, UserId int, CreatedDate text,
                                            PermanentPattern text, Employees text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_PermanentShiftAllocation (EmployeeId, Year, Month, PermanentPattern, CreatedBy)
    SELECT DISTINCT (x::text)::int, $1, $2, $5, $3
    FROM unnest(xpath('//EmpID/text()', $6::xml)) x
    ON CONFLICT (EmployeeId, Year, Month) DO NOTHING;
$$;

-- After an allocation the picked employees' days in the period are processed again: their
-- processed days are marked, and so are their manual entries, clock details and raw swipes
-- where attendance processing keeps those with an IsProcessed flag.
CREATE FUNCTION TA_SP_ShiftAllocationReprocess_ProcessedData(FromDate timestamp, ToDate timestamp, LoginEmployeeId text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_ProcessedData p SET IsProcessed = 0
    WHERE p.Date::date BETWEEN $1::date AND $2::date
      AND p.Employee_Code_Id IN (SELECT t.EmployeeId FROM TA_Tbl_TempShiftAllocation t WHERE t.LoginEmployeeId = $3::int);
$$;

CREATE FUNCTION TA_Fn_MarkForReprocess(TableName text, CodeColumn text, DateColumn text,
                                       FromDate timestamp, ToDate timestamp, LoginEmployeeId text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM information_schema.columns c
               WHERE c.table_name = lower(TableName) AND c.column_name = 'isprocessed') THEN
        EXECUTE format('UPDATE %I SET IsProcessed = 0 WHERE %I::date BETWEEN $1::date AND $2::date
                        AND %I::text IN (SELECT t.EmployeeId FROM TA_Tbl_TempShiftAllocation t WHERE t.LoginEmployeeId = $3::int)',
                       lower(TableName), lower(DateColumn), lower(CodeColumn))
        USING FromDate, ToDate, LoginEmployeeId;
    END IF;
END $$;

CREATE FUNCTION TA_SP_ShiftAllocationReprocess_ManualEntry(FromDate timestamp, ToDate timestamp, LoginEmployeeId text)
RETURNS void LANGUAGE sql AS $$ SELECT TA_Fn_MarkForReprocess('TA_Tbl_ManualEntry', 'EmployeeId', 'PunchDate', $1, $2, $3); $$;

CREATE FUNCTION TA_SP_ShiftAllocationReprocess_ClockDetails(FromDate timestamp, ToDate timestamp, LoginEmployeeId text)
RETURNS void LANGUAGE sql AS $$ SELECT TA_Fn_MarkForReprocess('TA_Tbl_ClockDetails', 'Employee_Code_Id', 'ClockDate', $1, $2, $3); $$;

CREATE FUNCTION TA_SP_ShiftAllocationReprocess_RawData(FromDate timestamp, ToDate timestamp, LoginEmployeeId text)
RETURNS void LANGUAGE sql AS $$ SELECT TA_Fn_MarkForReprocess('TA_Tbl_RawData', 'Employee_Code_Id', 'PunchDate', $1, $2, $3); $$;

CREATE FUNCTION TA_SP_UpdateShiftAddLocation(LocationId int, Date timestamp, LoginEmployeeId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_ShiftAllocationLocation (EmployeeId, ShiftDate, LocationId)
    SELECT t.EmpID, $2::date, $1 FROM TA_Tbl_TempShiftAllocation t WHERE t.LoginEmployeeId = $3
    ON CONFLICT (EmployeeId, ShiftDate) DO UPDATE SET LocationId = excluded.LocationId;
$$;

-- ---------------------------------------------------------------------------------------------
-- Import of a monthly shift sheet
-- ---------------------------------------------------------------------------------------------

-- Particulars: XML of Tbl_ShiftAlloc rows (Employee_Code_Id, Year, Mon as a number or a month
-- name, Day1 ... Day31 as shift short names; empty = leave the day). The weekdays listed in
-- WeeklyOffDays (1 Sunday ... 7 Saturday) become weekly offs (-1). Skip keeps the days that
-- already have a shift. Returns the rows not imported (Employee_Id, Year, Month, Reason), or a
-- single Message row when every row went in.
CREATE FUNCTION TA_SP_EmployeeShiftAllcationImport(Particulars text, WeeklyOffDays text, Skip boolean)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    r record; emp int; yr int; mon int; d int; val text; shift int; dt date;
    offs int[] := coalesce(array_remove(string_to_array(replace(coalesce(WeeklyOffDays, ''), ' ', ''), ','), '')::int[], '{}');
    c refcursor := 'import';
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS tmp_shift_import_errors ("Employee_Id" text, "Year" text, "Month" text, "Reason" text) ON COMMIT DROP;
    DELETE FROM tmp_shift_import_errors;
    FOR r IN SELECT x AS row, (xpath('/*/Employee_Code_Id/text()', x))[1]::text AS code,
                    (xpath('/*/Year/text()', x))[1]::text AS y, (xpath('/*/Mon/text()', x))[1]::text AS m
             FROM unnest(xpath('/*/Tbl_ShiftAlloc', Particulars::xml)) x LOOP
        SELECT e.Employee_Id INTO emp FROM TA_Tbl_Employee e WHERE lower(e.Employee_Code_Id) = lower(trim(r.code)) AND e.IsDeleted = 0;
        yr := CASE WHEN trim(r.y) ~ '^\d{4}$' THEN trim(r.y)::int END;
        mon := CASE WHEN trim(r.m) ~ '^\d{1,2}$' THEN trim(r.m)::int
                    WHEN trim(r.m) ~* '^[a-z]{3}' THEN extract(month FROM to_date(substr(trim(r.m), 1, 3) || ' 2000', 'Mon YYYY'))::int END;
        IF emp IS NULL THEN
            INSERT INTO tmp_shift_import_errors VALUES (r.code, r.y, r.m, 'Employee not found'); CONTINUE;
        ELSIF yr IS NULL OR mon IS NULL OR mon NOT BETWEEN 1 AND 12 THEN
            INSERT INTO tmp_shift_import_errors VALUES (r.code, r.y, r.m, 'Invalid year or month'); CONTINUE;
        END IF;
        -- Every shift name of the row must be known before any day is written.
        SELECT string_agg(v, ',') INTO val FROM (
            SELECT trim((xpath('/*/Day' || n || '/text()', r.row))[1]::text) v FROM generate_series(1, 31) n) s
        WHERE coalesce(v, '') <> '' AND NOT EXISTS (SELECT 1 FROM TA_Tbl_Shift t WHERE t.Isdeleted = 0 AND lower(t.Shift_ShortName) = lower(v));
        IF val IS NOT NULL THEN
            INSERT INTO tmp_shift_import_errors VALUES (r.code, r.y, r.m, 'Unknown shift ' || val); CONTINUE;
        END IF;
        INSERT INTO TA_Tbl_PermanentShiftAllocation (EmployeeId, Year, Month, PermanentPattern)
        VALUES (emp, yr, mon, mon || '/1/' || yr) ON CONFLICT (EmployeeId, Year, Month) DO NOTHING;
        FOR d IN 1 .. extract(day FROM make_date(yr, mon, 1) + interval '1 month - 1 day')::int LOOP
            dt := make_date(yr, mon, d);
            val := trim((xpath('/*/Day' || d || '/text()', r.row))[1]::text);
            shift := CASE WHEN extract(dow FROM dt)::int + 1 = ANY (offs) THEN -1
                          WHEN coalesce(val, '') = '' THEN NULL
                          ELSE (SELECT t.Shift_Id FROM TA_Tbl_Shift t WHERE t.Isdeleted = 0 AND lower(t.Shift_ShortName) = lower(val)
                                ORDER BY t.Shift_Id LIMIT 1) END;
            CONTINUE WHEN shift IS NULL OR (Skip AND TA_Fn_PermanentShiftOn(emp, dt) IS NOT NULL);
            EXECUTE format('UPDATE TA_Tbl_PermanentShiftAllocation SET Day%sShift = $1 WHERE EmployeeId = $2 AND Year = $3 AND Month = $4', d)
            USING shift, emp, yr, mon;
        END LOOP;
    END LOOP;
    IF EXISTS (SELECT 1 FROM tmp_shift_import_errors) THEN
        OPEN c FOR SELECT * FROM tmp_shift_import_errors;
    ELSE
        OPEN c FOR SELECT 'Msg: Shifts imported'::text AS "Message";
    END IF;
    RETURN NEXT c;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Deleting allocated days
-- ---------------------------------------------------------------------------------------------

-- Whether a table has all the columns named (the leave and permission tables come with their
-- own jobs; until they carry the dates the check finds nothing).
CREATE FUNCTION TA_Fn_HasColumns(TableName text, VARIADIC ColumnNames text[])
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT count(*) = cardinality($2) FROM information_schema.columns c
    WHERE c.table_name = lower($1) AND c.column_name = ANY (SELECT lower(n) FROM unnest($2) n);
$$;

-- A picked employee with leave (a leave day) or permission in the period: the resource key of
-- the refusal (ShiftDelete_Check_Leave); no row when none. The re-allocation (mode SRA) passes
-- its employees as XML (EmployeeAutoID elements) in place of the signed-in employee, the shift
-- exchange (mode SEC) their ids comma-separated.
CREATE FUNCTION TA_SP_CheckLeaveAndPermissionWhileDeleteEmpShift(LoginEmployeeId text, FromDate text, ToDate text, Mode text)
RETURNS TABLE("Message" text) LANGUAGE plpgsql AS $$
DECLARE found boolean := false; emps int[];
BEGIN
    IF Mode = 'SRA' THEN
        emps := ARRAY(SELECT x::text::int FROM unnest(xpath('//EmployeeAutoID/text()', LoginEmployeeId::xml)) x);
    ELSIF Mode = 'SEC' THEN
        emps := string_to_array(replace(LoginEmployeeId, ' ', ''), ',')::int[];
    ELSE
        emps := ARRAY(SELECT t.EmpID FROM TA_Tbl_TempShiftAllocation t WHERE t.LoginEmployeeId = TA_SP_CheckLeaveAndPermissionWhileDeleteEmpShift.LoginEmployeeId::int);
    END IF;
    IF TA_Fn_HasColumns('TA_Tbl_LeaveApplication', 'Employee_Id', 'LeaveApplication_LeaveApplicationDate', 'IsDeleted') THEN
        EXECUTE 'SELECT EXISTS (SELECT 1 FROM TA_Tbl_LeaveApplication l
                 WHERE l.Employee_Id = ANY ($1) AND l.IsDeleted = 0
                   AND l.LeaveApplication_LeaveApplicationDate::date BETWEEN to_date($2, ''MM/DD/YYYY'') AND to_date($3, ''MM/DD/YYYY''))'
        INTO found USING emps, FromDate, ToDate;
    END IF;
    IF NOT found AND TA_Fn_HasColumns('TA_Tbl_Permission', 'Employee_Id', 'Permission_Date') THEN
        EXECUTE 'SELECT EXISTS (SELECT 1 FROM TA_Tbl_Permission p
                 WHERE p.Employee_Id = ANY ($1)
                   AND p.Permission_Date::date BETWEEN to_date($2, ''MM/DD/YYYY'') AND to_date($3, ''MM/DD/YYYY''))'
        INTO found USING emps, FromDate, ToDate;
    END IF;
    IF found THEN
        RETURN QUERY SELECT 'ShiftDelete_Check_Leave'::text;
    END IF;
END $$;

-- Clears days of the picked employees' month; Columns is the page's "DayNShift=0" list.
CREATE FUNCTION TA_SP_Update_ShiftAllocation(Columns text, Year int, Month int, LoginEmployeeId text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Columns !~* '^Day([1-9]|[12][0-9]|3[01])Shift=0(,Day([1-9]|[12][0-9]|3[01])Shift=0)*$' THEN
        RAISE EXCEPTION 'Invalid day columns';
    END IF;
    EXECUTE 'UPDATE TA_Tbl_PermanentShiftAllocation p SET ' || Columns ||
            ' WHERE p.Year = $1 AND p.Month = $2
                AND p.EmployeeId IN (SELECT t.EmpID FROM TA_Tbl_TempShiftAllocation t WHERE t.LoginEmployeeId = $3::int)'
    USING Year, Month, LoginEmployeeId;
END $$;

-- The processed days in the period (MM/DD/YYYY) get the processed flag given: every employee's
-- when EmployeeId is 0, else that employee's (auto id).
CREATE FUNCTION TA_SP_UpdateProcessedDataFlagWithOutEmployeeID(EmployeeId int, FromDate text, ToDate text, IsProcessed int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_ProcessedData p SET IsProcessed = TA_SP_UpdateProcessedDataFlagWithOutEmployeeID.IsProcessed
    WHERE p.Date::date BETWEEN to_date(FromDate, 'MM/DD/YYYY') AND to_date(ToDate, 'MM/DD/YYYY')
      AND (TA_SP_UpdateProcessedDataFlagWithOutEmployeeID.EmployeeId = 0
           OR p.Employee_Code_Id = (SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e
                                    WHERE e.Employee_Id = TA_SP_UpdateProcessedDataFlagWithOutEmployeeID.EmployeeId));
END $$;

-- ---------------------------------------------------------------------------------------------
-- The employee picker
-- ---------------------------------------------------------------------------------------------

-- The live employees of the levels given (comma-separated ids), narrowed by code, name,
-- category, type and religion where given (0 = any); a group of individual users sees only the
-- signed-in employee, also with no levels given (the self manual entry).
-- A code or name not given arrives as no parameter at all.
CREATE FUNCTION TA_SP_SelectEmployeeForShiftAlloc(LoginEmployeeId int DEFAULT NULL, LevelIds text DEFAULT NULL,
    UserGroupName text DEFAULT NULL, GradeLevel text DEFAULT NULL, EmployeeCode text DEFAULT NULL, LevelId int DEFAULT NULL,
    EmployeeName text DEFAULT NULL, CategoryId int DEFAULT 0, TypeId int DEFAULT 0, ReligionId int DEFAULT 0)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee Name" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND e.Employee_Status = 'Active'
      AND (TA_Fn_EmployeeLevelId(e.Employee_Id)::text = ANY (string_to_array(replace(coalesce($2, ''), ' ', ''), ','))
           OR (coalesce($2, '') = '' AND coalesce((SELECT g.IndividualUsers FROM TA_Tbl_Usergroup g WHERE g.groupName = $3 LIMIT 1), 0) = 1))
      AND (coalesce($5, '') = '' OR lower(e.Employee_Code_Id) LIKE lower($5) || '%')
      AND (coalesce($7, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower($7) || '%')
      AND (coalesce($8, 0) = 0 OR e.CategoryId = $8)
      AND (coalesce($9, 0) = 0 OR e.TypeId = $9)
      AND (coalesce($10, 0) = 0 OR e.ReligionId = $10)
      AND (coalesce((SELECT g.IndividualUsers FROM TA_Tbl_Usergroup g WHERE g.groupName = $3 LIMIT 1), 0) = 0
           OR e.Employee_Id = $1)
    ORDER BY e.Employee_Code_Id;
$$;
