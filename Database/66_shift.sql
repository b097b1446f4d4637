-- Shift allocation, the rest of T13 to T17: the month view and modify pop-up,
-- import/export of monthly shift sheets, re-allocation, requisitions and exchanges. The allocation
-- stays in the tables of 60_shift_allocation.sql (TA_Tbl_PermanentShiftAllocation / TA_Tbl_TemporaryShiftAllocation, read
-- together through TA_Vw_ShiftAllocation).

SET check_function_bodies = off;

-- ---------------------------------------------------------------------------------------------
-- Month rows of the allocation (view/modify pop-up, export)
-- ---------------------------------------------------------------------------------------------

-- The company (the top level) above a level.
CREATE OR REPLACE FUNCTION TA_Fn_CompanyOfLevel(LevelId int)
RETURNS int LANGUAGE sql STABLE AS $$
    WITH RECURSIVE up AS (
        SELECT l.LevelId, l.ParentLevelId FROM TA_Tbl_Org_Levels l WHERE l.LevelId = $1
        UNION ALL
        SELECT p.LevelId, p.ParentLevelId FROM TA_Tbl_Org_Levels p JOIN up ON p.LevelId = up.ParentLevelId)
    SELECT up.LevelId FROM up WHERE coalesce(up.ParentLevelId, 0) = 0 LIMIT 1;
$$;

-- The levels a month-row query covers: the page's list (the chosen company's levels kept to the
-- group's level rights); a group without level rights (LevelRights "0", which the list drops)
-- covers every level of the chosen company.
CREATE OR REPLACE FUNCTION TA_Fn_ShiftLevels(LevelIds text, ParentId int, UserGroupName text)
RETURNS text LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN coalesce($1, '') <> '' OR EXISTS (SELECT 1 FROM TA_Tbl_LevelRights r JOIN TA_Tbl_Usergroup g ON g.groupId = r.GroupId
                                                         WHERE g.groupName = $3) THEN coalesce($1, '')
                ELSE (SELECT n."Nodes" FROM TA_SP_GetNodes($2, '') n) END;
$$;

-- A row per employee and month of the period (MM/dd/yyyy) with the 31 days' shift ids: the
-- permanent allocation (Temporary false) or the temporary one laid out per day. The employees
-- are those of the levels given (comma-separated ids), narrowed by code, name, category, type,
-- swipe card and religion where given; a group of individual users sees only EmpAutoId.
CREATE OR REPLACE FUNCTION TA_Fn_ShiftAllocationMonths(FromDate text, ToDate text, EmployeeName text, LevelIds text,
    EmployeeCode text, CategoryId int, TypeId int, UserGroupName text, SwipeCard text, ReligionId int,
    EmpAutoId bigint, Gender text, Temporary boolean)
RETURNS TABLE(name text, code text, yr int, mon int, days int[], gender text, company text, swipe text, empid int)
LANGUAGE sql STABLE AS $$
    WITH emp AS (
        SELECT e.* FROM TA_Tbl_Employee e
        WHERE e.IsDeleted = 0
          AND TA_Fn_EmployeeLevelId(e.Employee_Id)::text = ANY (string_to_array(replace(coalesce($4, ''), ' ', ''), ','))
          AND (coalesce($5, '') = '' OR lower(e.Employee_Code_Id) = lower($5))
          AND (coalesce($3, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower(replace($3, '''''', '''')) || '%')
          AND (coalesce($6, 0) = 0 OR e.CategoryId = $6)
          AND (coalesce($7, 0) = 0 OR e.TypeId = $7)
          AND (coalesce($9, '') = '' OR e.SwipeCardNo = $9)
          AND (coalesce($10, 0) = 0 OR e.ReligionId = $10)
          AND (coalesce($12, 'Both') = 'Both' OR e.Gender = $12)
          AND (coalesce((SELECT g.IndividualUsers FROM TA_Tbl_Usergroup g WHERE g.groupName = $8 LIMIT 1), 0) = 0
               OR coalesce($11, 0) = 0 OR e.Employee_Id = $11)),
    months AS (
        SELECT p.EmployeeId, p.Year, p.Month,
               ARRAY[p.Day1Shift, p.Day2Shift, p.Day3Shift, p.Day4Shift, p.Day5Shift, p.Day6Shift, p.Day7Shift,
                     p.Day8Shift, p.Day9Shift, p.Day10Shift, p.Day11Shift, p.Day12Shift, p.Day13Shift, p.Day14Shift,
                     p.Day15Shift, p.Day16Shift, p.Day17Shift, p.Day18Shift, p.Day19Shift, p.Day20Shift, p.Day21Shift,
                     p.Day22Shift, p.Day23Shift, p.Day24Shift, p.Day25Shift, p.Day26Shift, p.Day27Shift, p.Day28Shift,
                     p.Day29Shift, p.Day30Shift, p.Day31Shift] AS days
        FROM TA_Tbl_PermanentShiftAllocation p
        WHERE NOT $13
          AND make_date(p.Year, p.Month, 1) BETWEEN date_trunc('month', to_date($1, 'MM/DD/YYYY')) AND to_date($2, 'MM/DD/YYYY')
        UNION ALL
        SELECT t.EmployeeId, extract(year FROM m)::int, extract(month FROM m)::int,
               (SELECT array_agg(CASE WHEN d <= extract(day FROM m + interval '1 month - 1 day')
                                      THEN TA_Fn_TemporaryShiftOn(t.EmployeeId, (m + (d - 1) * interval '1 day')::date) END ORDER BY d)
                FROM generate_series(1, 31) d)
        FROM (SELECT DISTINCT t.EmployeeId FROM TA_Tbl_TemporaryShiftAllocation t
              WHERE t.FromDate <= to_date($2, 'MM/DD/YYYY') AND t.ToDate >= to_date($1, 'MM/DD/YYYY')) t,
             generate_series(date_trunc('month', to_date($1, 'MM/DD/YYYY')), to_date($2, 'MM/DD/YYYY'), interval '1 month') m
        WHERE $13 AND EXISTS (SELECT 1 FROM TA_Tbl_TemporaryShiftAllocation x WHERE x.EmployeeId = t.EmployeeId
                                  AND x.FromDate <= (m + interval '1 month - 1 day')::date AND x.ToDate >= m::date))
    SELECT trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), e.Employee_Code_Id::text,
           m.Year, m.Month, m.days, e.Gender::text,
           (SELECT l.LevelName::text FROM TA_Tbl_Org_Levels l WHERE l.LevelId = TA_Fn_CompanyOfLevel(TA_Fn_EmployeeLevelId(e.Employee_Id))),
           e.SwipeCardNo::text, e.Employee_Id
    FROM months m JOIN emp e ON e.Employee_Id = m.EmployeeId
    ORDER BY e.Employee_Code_Id, m.Year, m.Month;
$$;

-- The view pop-up's rows: name, code, Year, Month, the 31 days' shift ids, then three columns
-- the page does not read.
CREATE OR REPLACE FUNCTION TA_SP_SelectShiftAllocationReport(FromDate text, ToDate text, EmployeeName text, Level text,
    EmployeeId text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, SwipeCard text,
    ParentId int, DesignationId int, Gender text, ReligionId int, EmpAutoId bigint)
RETURNS TABLE("Employee_FirstName" text, "Employee_Id" text, "Year" int, "Month" int, "Day1Shift" int, "Day2Shift" int, "Day3Shift" int, "Day4Shift" int, "Day5Shift" int, "Day6Shift" int, "Day7Shift" int, "Day8Shift" int, "Day9Shift" int, "Day10Shift" int, "Day11Shift" int, "Day12Shift" int, "Day13Shift" int, "Day14Shift" int, "Day15Shift" int, "Day16Shift" int, "Day17Shift" int, "Day18Shift" int, "Day19Shift" int, "Day20Shift" int, "Day21Shift" int, "Day22Shift" int, "Day23Shift" int, "Day24Shift" int, "Day25Shift" int, "Day26Shift" int, "Day27Shift" int, "Day28Shift" int, "Day29Shift" int, "Day30Shift" int, "Day31Shift" int,
              "Employee_AutoId" int, "SwipeCardNo" text, "Company_Name" text) LANGUAGE sql AS $$
    SELECT m.name, m.code, m.yr, m.mon, m.days[1], m.days[2], m.days[3], m.days[4], m.days[5], m.days[6], m.days[7], m.days[8], m.days[9], m.days[10], m.days[11], m.days[12], m.days[13], m.days[14], m.days[15], m.days[16], m.days[17], m.days[18], m.days[19], m.days[20], m.days[21], m.days[22], m.days[23], m.days[24], m.days[25], m.days[26], m.days[27], m.days[28], m.days[29], m.days[30], m.days[31], m.empid, m.swipe, m.company
    FROM TA_Fn_ShiftAllocationMonths($1, $2, $3, TA_Fn_ShiftLevels($4, $11, $8), $5, $6, $7, $8, $10, $14, $15, $13, false) m;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTempShiftAllocationReport(FromDate text, ToDate text, EmployeeName text, Level text,
    EmployeeId text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, SwipeCard text,
    ParentId int, DesignationId int, Gender text, ReligionId int, EmpAutoId bigint)
RETURNS TABLE("Employee_FirstName" text, "Employee_Id" text, "Year" int, "Month" int, "Day1Shift" int, "Day2Shift" int, "Day3Shift" int, "Day4Shift" int, "Day5Shift" int, "Day6Shift" int, "Day7Shift" int, "Day8Shift" int, "Day9Shift" int, "Day10Shift" int, "Day11Shift" int, "Day12Shift" int, "Day13Shift" int, "Day14Shift" int, "Day15Shift" int, "Day16Shift" int, "Day17Shift" int, "Day18Shift" int, "Day19Shift" int, "Day20Shift" int, "Day21Shift" int, "Day22Shift" int, "Day23Shift" int, "Day24Shift" int, "Day25Shift" int, "Day26Shift" int, "Day27Shift" int, "Day28Shift" int, "Day29Shift" int, "Day30Shift" int, "Day31Shift" int,
              "Employee_AutoId" int, "SwipeCardNo" text, "Company_Name" text) LANGUAGE sql AS $$
    SELECT m.name, m.code, m.yr, m.mon, m.days[1], m.days[2], m.days[3], m.days[4], m.days[5], m.days[6], m.days[7], m.days[8], m.days[9], m.days[10], m.days[11], m.days[12], m.days[13], m.days[14], m.days[15], m.days[16], m.days[17], m.days[18], m.days[19], m.days[20], m.days[21], m.days[22], m.days[23], m.days[24], m.days[25], m.days[26], m.days[27], m.days[28], m.days[29], m.days[30], m.days[31], m.empid, m.swipe, m.company
    FROM TA_Fn_ShiftAllocationMonths($1, $2, $3, TA_Fn_ShiftLevels($4, $11, $8), $5, $6, $7, $8, $10, $14, $15, $13, true) m;
$$;

-- The export's rows: name, code, Year, Month, the 31 days, Gender, Company_Name, then three
-- columns the page does not copy.
CREATE OR REPLACE FUNCTION TA_SP_ExportShiftAllocation(EmpAutoId bigint, FromDate text, ToDate text, EmployeeName text,
    Level text, EmployeeId text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text,
    SwipeCard text, ParentId int, DesignationId int, Gender text)
RETURNS TABLE("Employee Name" text, "Employee Id" text, "Year" int, "Month" int, "1" int, "2" int, "3" int, "4" int, "5" int, "6" int, "7" int, "8" int, "9" int, "10" int, "11" int, "12" int, "13" int, "14" int, "15" int, "16" int, "17" int, "18" int, "19" int, "20" int, "21" int, "22" int, "23" int, "24" int, "25" int, "26" int, "27" int, "28" int, "29" int, "30" int, "31" int,
              "Gender" text, "Company_Name" text, "MonthNo" int, "SwipeCardNo" text, "Employee_AutoId" int) LANGUAGE sql AS $$
    SELECT m.name, m.code, m.yr, m.mon, m.days[1], m.days[2], m.days[3], m.days[4], m.days[5], m.days[6], m.days[7], m.days[8], m.days[9], m.days[10], m.days[11], m.days[12], m.days[13], m.days[14], m.days[15], m.days[16], m.days[17], m.days[18], m.days[19], m.days[20], m.days[21], m.days[22], m.days[23], m.days[24], m.days[25], m.days[26], m.days[27], m.days[28], m.days[29], m.days[30], m.days[31], m.gender, m.company, m.mon, m.swipe, m.empid
    FROM TA_Fn_ShiftAllocationMonths($2, $3, $4, TA_Fn_ShiftLevels($5, $12, $9), $6, $7, $8, $9, $11, 0, $1, $14, false) m;
$$;

CREATE OR REPLACE FUNCTION TA_SP_ExportTempShiftAllocation(EmpAutoId bigint, FromDate text, ToDate text, EmployeeName text,
    Level text, EmployeeId text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text,
    SwipeCard text, ParentId int, DesignationId int, Gender text)
RETURNS TABLE("Employee Name" text, "Employee Id" text, "Year" int, "Month" int, "1" int, "2" int, "3" int, "4" int, "5" int, "6" int, "7" int, "8" int, "9" int, "10" int, "11" int, "12" int, "13" int, "14" int, "15" int, "16" int, "17" int, "18" int, "19" int, "20" int, "21" int, "22" int, "23" int, "24" int, "25" int, "26" int, "27" int, "28" int, "29" int, "30" int, "31" int,
              "Gender" text, "Company_Name" text, "MonthNo" int, "SwipeCardNo" text, "Employee_AutoId" int) LANGUAGE sql AS $$
    SELECT m.name, m.code, m.yr, m.mon, m.days[1], m.days[2], m.days[3], m.days[4], m.days[5], m.days[6], m.days[7], m.days[8], m.days[9], m.days[10], m.days[11], m.days[12], m.days[13], m.days[14], m.days[15], m.days[16], m.days[17], m.days[18], m.days[19], m.days[20], m.days[21], m.days[22], m.days[23], m.days[24], m.days[25], m.days[26], m.days[27], m.days[28], m.days[29], m.days[30], m.days[31], m.gender, m.company, m.mon, m.swipe, m.empid
    FROM TA_Fn_ShiftAllocationMonths($2, $3, $4, TA_Fn_ShiftLevels($5, $12, $9), $6, $7, $8, $9, $11, 0, $1, $14, true) m;
$$;

-- Every shift's id and short name (the pages turn day ids into names with it).
CREATE OR REPLACE FUNCTION TA_SP_GetShiftShortName()
RETURNS TABLE("Shift_Id" int, "Shift_ShortName" text) LANGUAGE sql AS $$
    SELECT s.Shift_Id, s.Shift_ShortName::text FROM TA_Tbl_Shift s ORDER BY s.Shift_Id;
$$;

-- An employee by code: Employee_Id (the auto id).
CREATE OR REPLACE FUNCTION TA_SP_EmployeeInformation(EmployeeId text)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee_Name" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e WHERE lower(e.Employee_Code_Id) = lower($1) AND e.IsDeleted = 0;
$$;

-- After a change of an employee's (code) shifts the days of the period are processed again.
CREATE OR REPLACE FUNCTION TA_SP_ReprocessEmployeeData(FromDate timestamp, ToDate timestamp, EmployeeId text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_ProcessedData p SET IsProcessed = 0
    WHERE p.Date::date BETWEEN $1::date AND $2::date AND lower(p.Employee_Code_Id) = lower($3);
$$;

-- ---------------------------------------------------------------------------------------------
-- Re-allocation (T14): the page passes its employees as XML (EmployeeAutoID elements)
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE FUNCTION TA_Fn_XmlEmployeeIds(Employees text)
RETURNS int[] LANGUAGE sql IMMUTABLE AS $$
    SELECT coalesce(array_agg(x::text::int), '{}') FROM unnest(xpath('//EmployeeAutoID/text()', $1::xml)) x;
$$;

-- The employees of the company's levels (narrowed by code and name) allocated the current shift
-- on a day of the period; a group of individual users sees only itself. Each row carries the
-- period and the current shift, which the page's XML of the ticked rows hands to the overlap check.
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeeForShiftReAllocation(FromDate text, ToDate text, EmployeeId text, CurrentShiftId int,
    EmployeeName text, UserGroupName text, ParentLevelId int, EmpAutoId int)
RETURNS TABLE("Employee_Code_Id" text, "EmpName" text, "SelectedRecords" text, "EmployeeAutoID" int, "FromDate" text, "ToDate" text,
              "CurrentShiftId" int) LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), '0', e.Employee_Id, $1, $2, $4
    FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0
      AND TA_Fn_EmployeeLevelId(e.Employee_Id)::text = ANY (string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes($7, '') n), ','))
      AND (coalesce($3, '') = '' OR lower(e.Employee_Code_Id) = lower(trim($3)))
      AND (coalesce($5, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower(trim($5)) || '%')
      AND (coalesce((SELECT g.IndividualUsers FROM TA_Tbl_Usergroup g WHERE g.groupName = $6 LIMIT 1), 0) = 0 OR e.Employee_Id = $8)
      AND EXISTS (SELECT 1 FROM generate_series(to_date($1, 'MM/DD/YYYY'), to_date($2, 'MM/DD/YYYY'), interval '1 day') d
                  WHERE TA_Fn_PermanentShiftOn(e.Employee_Id, d::date) = $4)
    ORDER BY e.Employee_Code_Id;
$$;

-- The employees whose allocation the new shift would clash with. The days that change are those
-- of each row's period (FromDate, ToDate) that hold its current shift; a clash is a day next to
-- one that keeps its shift: the day before, when its shift runs into the new one (a night shift),
-- or the day after, when the new shift runs into it. First table the employees, second the first
-- clash named ("code on date").
CREATE OR REPLACE FUNCTION TA_SP_SelectOverLappedEmployee(ShiftId int, EmpAutoId int, Employees text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'overlapped'; c2 refcursor := 'clash';
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS tmp_shift_overlaps (EmployeeAutoID int, Clash text) ON COMMIT DROP;
    DELETE FROM tmp_shift_overlaps;
    INSERT INTO tmp_shift_overlaps
    WITH r AS (SELECT (xpath('/*/EmployeeAutoID/text()', x))[1]::text::int AS emp, (xpath('/*/CurrentShiftId/text()', x))[1]::text::int AS cur,
                      to_date((xpath('/*/FromDate/text()', x))[1]::text, 'MM/DD/YYYY') AS f, to_date((xpath('/*/ToDate/text()', x))[1]::text, 'MM/DD/YYYY') AS t
               FROM unnest(xpath('//EmployeeAutoID/..', Employees::xml)) x),
         c AS (SELECT r.emp, d::date AS day FROM r, generate_series(r.f, r.t, interval '1 day') d WHERE TA_Fn_PermanentShiftOn(r.emp, d::date) = r.cur)
    SELECT c.emp, e.Employee_Code_Id || ' on ' || to_char(n.day, 'MM/DD/YYYY')
    FROM c JOIN TA_Tbl_Employee e ON e.Employee_Id = c.emp
    CROSS JOIN LATERAL (VALUES (c.day - 1, true), (c.day + 1, false)) n(day, before)
    CROSS JOIN LATERAL (SELECT coalesce(TA_Fn_TemporaryShiftOn(c.emp, n.day), TA_Fn_PermanentShiftOn(c.emp, n.day)) AS id) s
    WHERE s.id > 0 AND NOT EXISTS (SELECT 1 FROM c k WHERE k.emp = c.emp AND k.day = n.day)
      AND (SELECT o."ShiftOverLapping" FROM TA_SP_CheckShiftOverLapping(CASE WHEN n.before THEN s.id ELSE TA_SP_SelectOverLappedEmployee.ShiftId END,
                                                                         CASE WHEN n.before THEN TA_SP_SelectOverLappedEmployee.ShiftId ELSE s.id END) o) = 1
    ORDER BY n.day, e.Employee_Code_Id;
    OPEN c1 FOR SELECT DISTINCT t.EmployeeAutoID AS "EmployeeAutoID" FROM tmp_shift_overlaps t;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT t.Clash AS "Clash" FROM tmp_shift_overlaps t LIMIT 1;
    RETURN NEXT c2;
END $$;

-- The page's SET list changes the days that hold the previous shift; only that form is run.
CREATE OR REPLACE FUNCTION TA_SP_ShiftReAllocation(Columns text, Year int, Month int, LoginEmployeeId text, Employees text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Columns !~* '^Day([1-9]|[12][0-9]|3[01])Shift = case Day([1-9]|[12][0-9]|3[01])Shift when -?[0-9]+ then -?[0-9]+ else Day([1-9]|[12][0-9]|3[01])Shift end(,Day([1-9]|[12][0-9]|3[01])Shift = case Day([1-9]|[12][0-9]|3[01])Shift when -?[0-9]+ then -?[0-9]+ else Day([1-9]|[12][0-9]|3[01])Shift end)*$' THEN
        RAISE EXCEPTION 'Invalid day columns';
    END IF;
    EXECUTE 'UPDATE TA_Tbl_PermanentShiftAllocation p SET ' || Columns ||
            ' WHERE p.Year = $1 AND p.Month = $2 AND p.EmployeeId = ANY ($3)'
    USING Year, Month, TA_Fn_XmlEmployeeIds(Employees);
END $$;

CREATE OR REPLACE FUNCTION TA_Fn_MarkEmployeesForReprocess(TableName text, CodeColumn text, DateColumn text,
                                                         FromDate timestamp, ToDate timestamp, Employees text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM information_schema.columns c
               WHERE c.table_name = lower(TableName) AND c.column_name = 'isprocessed') THEN
        EXECUTE format('UPDATE %I SET IsProcessed = 0 WHERE %I::date BETWEEN $1::date AND $2::date
                        AND %I::text IN (SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e WHERE e.Employee_Id = ANY ($3))',
                       lower(TableName), lower(DateColumn), lower(CodeColumn))
        USING FromDate, ToDate, TA_Fn_XmlEmployeeIds(Employees);
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_ShiftReAllocation_Reprocess_ProcessedData(FromDate timestamp, ToDate timestamp, Employees text, PreviousShiftId int)
RETURNS void LANGUAGE sql AS $$ SELECT TA_Fn_MarkEmployeesForReprocess('TA_Tbl_ProcessedData', 'Employee_Code_Id', 'Date', $1, $2, $3); $$;

CREATE OR REPLACE FUNCTION TA_SP_ShiftReAllocation_Reprocess_ClockDetails(FromDate timestamp, ToDate timestamp, Employees text)
RETURNS void LANGUAGE sql AS $$ SELECT TA_Fn_MarkEmployeesForReprocess('TA_Tbl_ClockDetails', 'Employee_Code_Id', 'ClockDate', $1, $2, $3); $$;

CREATE OR REPLACE FUNCTION TA_SP_ShiftReAllocation_Reprocess_ManualEntry(FromDate timestamp, ToDate timestamp, Employees text)
RETURNS void LANGUAGE sql AS $$ SELECT TA_Fn_MarkEmployeesForReprocess('TA_Tbl_ManualEntry', 'EmployeeId', 'PunchDate', $1, $2, $3); $$;

CREATE OR REPLACE FUNCTION TA_SP_ShiftReAllocation_Reprocess_RawData(FromDate timestamp, ToDate timestamp, Employees text)
RETURNS void LANGUAGE sql AS $$ SELECT TA_Fn_MarkEmployeesForReprocess('TA_Tbl_RawData', 'Employee_Code_Id', 'PunchDate', $1, $2, $3); $$;

-- ---------------------------------------------------------------------------------------------
-- Shift requisitions (T15) and their approval (T16)
-- ---------------------------------------------------------------------------------------------

-- A month's shifts asked for an employee: the month (its first day), the status (Pending,
-- Forwarded, Approved, Rejected), who asked, and per day the shift id asked (blank: none).
CREATE TABLE IF NOT EXISTS TA_Tbl_ShiftRequisition (
    ShiftRequisitionID serial PRIMARY KEY,
    EmployeeID      int NOT NULL,
    RequisitionDate date NOT NULL,
    Status          varchar(20) NOT NULL DEFAULT 'Pending',
    Emp_ID          int,
    Timestamp       timestamp NOT NULL DEFAULT now(),
    Day1 varchar(20),
    Day2 varchar(20),
    Day3 varchar(20),
    Day4 varchar(20),
    Day5 varchar(20),
    Day6 varchar(20),
    Day7 varchar(20),
    Day8 varchar(20),
    Day9 varchar(20),
    Day10 varchar(20),
    Day11 varchar(20),
    Day12 varchar(20),
    Day13 varchar(20),
    Day14 varchar(20),
    Day15 varchar(20),
    Day16 varchar(20),
    Day17 varchar(20),
    Day18 varchar(20),
    Day19 varchar(20),
    Day20 varchar(20),
    Day21 varchar(20),
    Day22 varchar(20),
    Day23 varchar(20),
    Day24 varchar(20),
    Day25 varchar(20),
    Day26 varchar(20),
    Day27 varchar(20),
    Day28 varchar(20),
    Day29 varchar(20),
    Day30 varchar(20),
    Day31 varchar(20),
    ApprovedDate    timestamp,
    Applied         boolean NOT NULL DEFAULT false
);

-- The days asked as (day, shift id) pairs.
CREATE OR REPLACE FUNCTION TA_Fn_RequisitionDays(ShiftRequisitionID int)
RETURNS TABLE(day int, shiftid int) LANGUAGE sql STABLE AS $$
    SELECT d, trim(v)::int
    FROM TA_Tbl_ShiftRequisition r, unnest(ARRAY[r.Day1, r.Day2, r.Day3, r.Day4, r.Day5, r.Day6, r.Day7, r.Day8, r.Day9, r.Day10, r.Day11, r.Day12, r.Day13, r.Day14, r.Day15, r.Day16, r.Day17, r.Day18, r.Day19, r.Day20, r.Day21, r.Day22, r.Day23, r.Day24, r.Day25, r.Day26, r.Day27, r.Day28, r.Day29, r.Day30, r.Day31]) WITH ORDINALITY AS x(v, d)
    WHERE r.ShiftRequisitionID = $1 AND trim(coalesce(v, '')) ~ '^-?[0-9]+$'
      AND d <= extract(day FROM r.RequisitionDate + interval '1 month - 1 day');
$$;

-- The requisitions to approve: of the levels given and those below them (the company's when
-- none), in the period,
-- with the status asked ("All" any), narrowed by code, name, category and type.
CREATE OR REPLACE FUNCTION TA_SP_ShiftRequisitionApprovalGet(EmpAutoId int, LevelId text, Status text, EmployeeId text,
    EmployeeName text, EmployeeCategory int, EmployeeType int, FromDate text, ToDate text, UserGroupName text, ParentLevelId int)
RETURNS TABLE("ShiftRequisitionID" int, "RequisitionDate" text, "SelectedRecords" text, "Employee_Code_Id" text,
              "EmployeeName" text, "ShiftMonth" text, "Shifts" text, "Status" text) LANGUAGE sql AS $$
    SELECT r.ShiftRequisitionID, to_char(r.RequisitionDate, 'MM/DD/YYYY'), '0', e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           to_char(r.RequisitionDate, 'Mon-YYYY'),
           (SELECT string_agg(d.day || ':' || coalesce(s.Shift_ShortName, CASE WHEN d.shiftid = -1 THEN 'Off' END, d.shiftid::text), ' ' ORDER BY d.day)
            FROM TA_Fn_RequisitionDays(r.ShiftRequisitionID) d LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = d.shiftid),
           r.Status::text
    FROM TA_Tbl_ShiftRequisition r JOIN TA_Tbl_Employee e ON e.Employee_Id = r.EmployeeID
    WHERE e.IsDeleted = 0
      AND TA_Fn_EmployeeLevelId(e.Employee_Id)::text = ANY (
            SELECT unnest(string_to_array(n."Nodes", ',')) FROM unnest(string_to_array(TA_Fn_ShiftLevels($2, $11, $10), ',')) l,
                   TA_SP_GetNodes(l::int, '') n)
      AND (coalesce($3, 'All') IN ('All', '') OR r.Status = $3)
      AND (coalesce($4, '') = '' OR lower(e.Employee_Code_Id) = lower(trim($4)))
      AND (coalesce($5, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower(trim($5)) || '%')
      AND (coalesce($6, 0) = 0 OR e.CategoryId = $6)
      AND (coalesce($7, 0) = 0 OR e.TypeId = $7)
      AND r.RequisitionDate BETWEEN date_trunc('month', to_date($8, 'MM/DD/YYYY')) AND to_date($9, 'MM/DD/YYYY')
    ORDER BY r.RequisitionDate, e.Employee_Code_Id;
$$;

-- Sets the status. An approval (Tag 1) of a requisition not yet applied writes the days asked
-- into the employee's permanent allocation of that month (the row is made when missing) and
-- marks those days for processing again.
CREATE OR REPLACE FUNCTION TA_SP_UpdateShiftRequisitionApprovalgrid(ShiftRequisitionID int, Status text, RequisitionDate text, Tag int)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE r TA_Tbl_ShiftRequisition; d record;
BEGIN
    SELECT * INTO r FROM TA_Tbl_ShiftRequisition x WHERE x.ShiftRequisitionID = TA_SP_UpdateShiftRequisitionApprovalgrid.ShiftRequisitionID;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'No such shift requisition';
    END IF;
    IF Status = 'Approved' AND Tag = 1 AND NOT r.Applied THEN
        INSERT INTO TA_Tbl_PermanentShiftAllocation (EmployeeId, Year, Month, PermanentPattern)
        VALUES (r.EmployeeID, extract(year FROM r.RequisitionDate), extract(month FROM r.RequisitionDate), 'Requisition')
        ON CONFLICT (EmployeeId, Year, Month) DO NOTHING;
        FOR d IN SELECT * FROM TA_Fn_RequisitionDays(r.ShiftRequisitionID) LOOP
            EXECUTE format('UPDATE TA_Tbl_PermanentShiftAllocation SET Day%sShift = $1 WHERE EmployeeId = $2 AND Year = $3 AND Month = $4', d.day)
            USING d.shiftid, r.EmployeeID, extract(year FROM r.RequisitionDate)::int, extract(month FROM r.RequisitionDate)::int;
        END LOOP;
        PERFORM TA_SP_ReprocessEmployeeData(r.RequisitionDate, (r.RequisitionDate + interval '1 month - 1 day')::timestamp,
                                            (SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e WHERE e.Employee_Id = r.EmployeeID));
    END IF;
    UPDATE TA_Tbl_ShiftRequisition x SET Status = TA_SP_UpdateShiftRequisitionApprovalgrid.Status,
        ApprovedDate = CASE WHEN TA_SP_UpdateShiftRequisitionApprovalgrid.Status = 'Approved' THEN now() ELSE x.ApprovedDate END,
        Applied = x.Applied OR (TA_SP_UpdateShiftRequisitionApprovalgrid.Status = 'Approved' AND Tag = 1)
    WHERE x.ShiftRequisitionID = TA_SP_UpdateShiftRequisitionApprovalgrid.ShiftRequisitionID;
END $$;

-- The company of the signed-in employee; one without a level (the administrator) raises them for
-- the company of the employees picked.
CREATE OR REPLACE FUNCTION TA_SP_SelectShiftRequisitionParentID(LoginEmployeeId int)
RETURNS TABLE("CompanyID" int) LANGUAGE sql AS $$
    SELECT coalesce(TA_Fn_CompanyOfLevel(TA_Fn_EmployeeLevelId($1)),
                    (SELECT TA_Fn_CompanyOfLevel(TA_Fn_EmployeeLevelId(t.EmpID)) FROM TA_Tbl_TempShiftAllocation t
                     WHERE t.LoginEmployeeId = $1 ORDER BY t.TempShiftAllocationId LIMIT 1), 0);
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectShiftRequisitionGridViewDll(CompanyId int)
RETURNS TABLE("Shift_Id" int, "Shift_ShortName" text) LANGUAGE sql AS $$
    SELECT s.Shift_Id, s.Shift_ShortName::text FROM TA_Tbl_Shift s
    WHERE s.IsDeleted = 0 AND ($1 = 0 OR s.Level_Id = coalesce(TA_Fn_CompanyOfLevel($1), $1)) ORDER BY s.Shift_ShortName;
$$;

-- The months of the active year setting.
CREATE OR REPLACE FUNCTION TA_SP_SelectShiftRequisitionMonth()
RETURNS TABLE("MonYear" text, "ROWID" int) LANGUAGE sql AS $$
    SELECT to_char(m, 'Mon-YYYY'), (row_number() OVER (ORDER BY m))::int
    FROM TA_Tbl_YearSettings y, generate_series(date_trunc('month', y.FromDate), y.ToDate, interval '1 month') m
    WHERE y.IsActive = 1 AND y.IsDeleted = 0
    ORDER BY m;
$$;

-- The picked employees of the level or company (0: any) with a code per day of the month ("Aug-2026"):
-- "0" no such day, "-1" a weekly off allocated, "1" a day a shift may be asked for.
CREATE OR REPLACE FUNCTION TA_SP_SelectShiftRequisitionGridView(Month text, CompanyId int)
RETURNS TABLE("EmpID" int, "LoginEmployeeId" int, "EmployeeId" text, "EmployeeName" text, "Shift1" text, "Shift2" text, "Shift3" text, "Shift4" text, "Shift5" text, "Shift6" text, "Shift7" text, "Shift8" text, "Shift9" text, "Shift10" text, "Shift11" text, "Shift12" text, "Shift13" text, "Shift14" text, "Shift15" text, "Shift16" text, "Shift17" text, "Shift18" text, "Shift19" text, "Shift20" text, "Shift21" text, "Shift22" text, "Shift23" text, "Shift24" text, "Shift25" text, "Shift26" text, "Shift27" text, "Shift28" text, "Shift29" text, "Shift30" text, "Shift31" text) LANGUAGE sql AS $$
    SELECT t.EmpID, t.LoginEmployeeId, t.EmployeeId::text, t.EmployeeName::text,
           CASE WHEN 1 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 0)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 2 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 1)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 3 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 2)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 4 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 3)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 5 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 4)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 6 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 5)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 7 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 6)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 8 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 7)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 9 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 8)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 10 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 9)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 11 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 10)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 12 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 11)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 13 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 12)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 14 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 13)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 15 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 14)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 16 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 15)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 17 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 16)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 18 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 17)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 19 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 18)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 20 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 19)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 21 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 20)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 22 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 21)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 23 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 22)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 24 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 23)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 25 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 24)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 26 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 25)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 27 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 26)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 28 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 27)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 29 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 28)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 30 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 29)::date) = -1 THEN '-1' ELSE '1' END,
           CASE WHEN 31 > m.days THEN '0' WHEN TA_Fn_PermanentShiftOn(t.EmpID, (m.first + 30)::date) = -1 THEN '-1' ELSE '1' END
    FROM TA_Tbl_TempShiftAllocation t,
         (SELECT to_date('1-' || $1, 'DD-Mon-YYYY') AS first,
                 extract(day FROM to_date('1-' || $1, 'DD-Mon-YYYY') + interval '1 month - 1 day')::int AS days) m
    WHERE $2 = 0 OR TA_Fn_EmployeeLevelId(t.EmpID)::text = ANY (string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes($2, '') n), ','))
    ORDER BY t.EmployeeId;
$$;

-- A new requisition (ShiftRequisitionID 0) of an employee for a month ("1-Aug-2026"); each day a
-- shift id, or blank / Off / NA for none.
CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateShiftRequisition(EmployeeID int, RequisitionDate text, Status text, EMP_ID int,
    "timestamp" timestamp, DAY1 text, DAY2 text, DAY3 text, DAY4 text, DAY5 text, DAY6 text, DAY7 text, DAY8 text, DAY9 text, DAY10 text, DAY11 text, DAY12 text, DAY13 text, DAY14 text, DAY15 text, DAY16 text, DAY17 text, DAY18 text, DAY19 text, DAY20 text, DAY21 text, DAY22 text, DAY23 text, DAY24 text, DAY25 text, DAY26 text, DAY27 text, DAY28 text, DAY29 text, DAY30 text, DAY31 text, Tag int, ShiftRequisitionID int, CompanyID int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_ShiftRequisition (EmployeeID, RequisitionDate, Status, Emp_ID, Timestamp, Day1, Day2, Day3, Day4, Day5, Day6, Day7, Day8, Day9, Day10, Day11, Day12, Day13, Day14, Day15, Day16, Day17, Day18, Day19, Day20, Day21, Day22, Day23, Day24, Day25, Day26, Day27, Day28, Day29, Day30, Day31)
    VALUES ($1, to_date($2, 'DD-Mon-YYYY'), $3, $4, coalesce($5, now()), nullif(trim($6), ''), nullif(trim($7), ''), nullif(trim($8), ''), nullif(trim($9), ''), nullif(trim($10), ''), nullif(trim($11), ''), nullif(trim($12), ''), nullif(trim($13), ''), nullif(trim($14), ''), nullif(trim($15), ''), nullif(trim($16), ''), nullif(trim($17), ''), nullif(trim($18), ''), nullif(trim($19), ''), nullif(trim($20), ''), nullif(trim($21), ''), nullif(trim($22), ''), nullif(trim($23), ''), nullif(trim($24), ''), nullif(trim($25), ''), nullif(trim($26), ''), nullif(trim($27), ''), nullif(trim($28), ''), nullif(trim($29), ''), nullif(trim($30), ''), nullif(trim($31), ''), nullif(trim($32), ''), nullif(trim($33), ''), nullif(trim($34), ''), nullif(trim($35), ''), nullif(trim($36), ''));
$$;

-- The requisitions the employee (auto id) raised, of the company's employees (0: any).
CREATE OR REPLACE FUNCTION TA_SP_SelectShiftRequisitionGridLoad(CompanyId int, EmployeeId text)
RETURNS TABLE("ShiftRequisitionID" int, "Employee_Code_Id" text, "RequisitionDate" text, "ShiftMonth" text, "Shifts" text, "Status" text)
LANGUAGE sql AS $$
    SELECT r.ShiftRequisitionID, e.Employee_Code_Id::text, to_char(r.RequisitionDate, 'MM/DD/YYYY'), to_char(r.RequisitionDate, 'Mon-YYYY'),
           (SELECT string_agg(d.day || ':' || coalesce(s.Shift_ShortName, d.shiftid::text), ' ' ORDER BY d.day)
            FROM TA_Fn_RequisitionDays(r.ShiftRequisitionID) d LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = d.shiftid),
           r.Status::text
    FROM TA_Tbl_ShiftRequisition r JOIN TA_Tbl_Employee e ON e.Employee_Id = r.EmployeeID
    WHERE r.Emp_ID::text = $2
      AND ($1 = 0 OR TA_Fn_EmployeeLevelId(e.Employee_Id)::text = ANY (string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes($1, '') n), ',')))
    ORDER BY r.ShiftRequisitionID;
$$;

-- An individual user picks himself.
CREATE OR REPLACE FUNCTION TA_SP_InsertShiftAllocationindi(EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_TempShiftAllocation (EmpID, EmployeeId, EmployeeName, LoginEmployeeId)
    SELECT e.Employee_Id, e.Employee_Code_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), e.Employee_Id
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1
    ON CONFLICT (EmpID, LoginEmployeeId) DO NOTHING;
$$;

-- ---------------------------------------------------------------------------------------------
-- Shift exchange (T17)
-- ---------------------------------------------------------------------------------------------

-- An exchange of a day between two employees, with the shift each had before it.
CREATE TABLE IF NOT EXISTS TA_Tbl_ShiftExchange (
    ShiftExchangeId serial PRIMARY KEY,
    CompanyId       int NOT NULL,
    ExchangeDate    date NOT NULL,
    Employee1       int NOT NULL,
    ShiftId1        int NOT NULL,
    Employee2       int NOT NULL,
    ShiftId2        int NOT NULL,
    CreatedBy       int,
    CreatedDate     timestamp NOT NULL DEFAULT now(),
    YearSettingsId  int
);

CREATE OR REPLACE FUNCTION TA_SP_SelectShiftNameForExchange(ShiftId int)
RETURNS TABLE("Shift_ShortName" text) LANGUAGE sql AS $$
    SELECT s.Shift_ShortName::text FROM TA_Tbl_Shift s WHERE s.Shift_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectPermanentShiftAllocationForDates(FromDate timestamp, ToDate timestamp, EmployeeId text)
RETURNS TABLE("EmployeeId" int, "ShiftDate" timestamp, "ShiftId" int) LANGUAGE sql AS $$
    SELECT $3::int, d, TA_Fn_PermanentShiftOn($3::int, d::date)
    FROM generate_series($1::date, $2::date, interval '1 day') d
    WHERE TA_Fn_PermanentShiftOn($3::int, d::date) IS NOT NULL;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTemporarayShiftAllocationForDates(FromDate timestamp, ToDate timestamp, EmployeeId text)
RETURNS TABLE("EmployeeId" int, "ShiftDate" timestamp, "ShiftId" int) LANGUAGE sql AS $$
    SELECT $3::int, d, TA_Fn_TemporaryShiftOn($3::int, d::date)
    FROM generate_series($1::date, $2::date, interval '1 day') d
    WHERE TA_Fn_TemporaryShiftOn($3::int, d::date) IS NOT NULL;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckTempShiftAllocation(EmployeeId int, Year int, Month int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TemporaryShiftAllocation t
    WHERE t.EmployeeId = $1 AND t.FromDate <= (make_date($2, $3, 1) + interval '1 month - 1 day')::date AND t.ToDate >= make_date($2, $3, 1);
$$;

-- The temporary allocation here holds date ranges, so a month needs no row of its own before a
-- day is set: opening one only checks that the employee and the month exist.
CREATE OR REPLACE FUNCTION TA_SP_InsertTempShiftAllocation(EmployeeId int, Year int, Month int, UserId int, CreatedDate text, MonthStart text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Id = TA_SP_InsertTempShiftAllocation.EmployeeId)
       OR make_date(Year, Month, 1) <> to_date(MonthStart, 'MM/DD/YYYY') THEN
        RAISE EXCEPTION 'No such employee or month';
    END IF;
END $$;

-- The employee works the shift given on the day: a temporary allocation of that day replaces the
-- one-day allocations of the day before it.
CREATE OR REPLACE FUNCTION TA_SP_UpdateTempShift_ShiftExch(EmployeeId int, ShiftId int, Day int, Month int, Year int, UserId int,
    CreatedDate text, MonthStart text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_TemporaryShiftAllocation t
    WHERE t.EmployeeId = $1 AND t.FromDate = make_date($5, $4, $3) AND t.ToDate = make_date($5, $4, $3);
    INSERT INTO TA_Tbl_TemporaryShiftAllocation (EmployeeId, FromDate, ToDate, ShiftId, CreatedBy)
    VALUES ($1, make_date($5, $4, $3), make_date($5, $4, $3), $2, $6);
    SELECT TA_SP_ReprocessEmployeeData(make_date($5, $4, $3), make_date($5, $4, $3),
                                       (SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1));
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertEmployeeShiftExchange(CompanyId int, ExchangeDate text, Employee1 int, ShiftId1 int,
    Employee2 int, ShiftId2 int, UserId int, CreatedDate text, YearSettingsId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_ShiftExchange (CompanyId, ExchangeDate, Employee1, ShiftId1, Employee2, ShiftId2, CreatedBy, YearSettingsId)
    VALUES ($1, to_date($2, 'MM/DD/YYYY'), $3, $4, $5, $6, $7, $9);
$$;

-- The exchanges of the period (dates as the year setting or the search gives them) in the
-- companies the group sees (the chosen company when one is).
CREATE OR REPLACE FUNCTION TA_SP_SelectShiftExchangeDetails(EmpAutoId int, Mode text, FromDate text, ToDate text, UserGroupName text,
    GradeLevel text, LevelRights text, ParentLevelId int)
RETURNS TABLE("ShiftExchangeId" int, "CompanyName" text, "ExchangeDate" text, "Employee1" text, "Shift1" text, "Employee2" text, "Shift2" text)
LANGUAGE sql AS $$
    SELECT x.ShiftExchangeId, c.LevelName::text, to_char(x.ExchangeDate, 'MM/DD/YYYY'),
           e1.Employee_Code_Id || ' - ' || trim(coalesce(e1.Employee_FirstName, '') || ' ' || coalesce(e1.Employee_LastName, '')),
           s1.Shift_ShortName::text,
           e2.Employee_Code_Id || ' - ' || trim(coalesce(e2.Employee_FirstName, '') || ' ' || coalesce(e2.Employee_LastName, '')),
           s2.Shift_ShortName::text
    FROM TA_Tbl_ShiftExchange x
    JOIN TA_Tbl_Org_Levels c ON c.LevelId = x.CompanyId
    JOIN TA_Tbl_Employee e1 ON e1.Employee_Id = x.Employee1
    JOIN TA_Tbl_Employee e2 ON e2.Employee_Id = x.Employee2
    LEFT JOIN TA_Tbl_Shift s1 ON s1.Shift_Id = x.ShiftId1
    LEFT JOIN TA_Tbl_Shift s2 ON s2.Shift_Id = x.ShiftId2
    WHERE x.ExchangeDate BETWEEN $3::timestamp::date AND $4::timestamp::date
      AND x.CompanyId IN (SELECT v."CompanyId" FROM TA_SP_SelectCompany($5, $7, 0) v)
      AND (coalesce($8, 0) = 0 OR x.CompanyId = coalesce(TA_Fn_CompanyOfLevel($8), $8))
    ORDER BY x.ExchangeDate DESC, x.ShiftExchangeId DESC;
$$;

-- ---------------------------------------------------------------------------------------------
-- Nearest-shift allocation (T14)
-- ---------------------------------------------------------------------------------------------

-- Minutes between two times of day, either way round midnight.
CREATE OR REPLACE FUNCTION TA_Fn_MinutesApart(a time, b time)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT least(abs(extract(epoch FROM a - b)), 86400 - abs(extract(epoch FROM a - b)))::int / 60;
$$;

-- Per employee and day of the period with a first in-punch (raw swipes, not void), the company
-- shift (not "No Shift") whose start is nearest to that punch; only that shift's days when one
-- is asked for. The employees: of the chosen level (all when none), narrowed by code, name,
-- category, type, designation and gender; a group of individual users sees only itself.
CREATE OR REPLACE FUNCTION TA_SP_GetNearestShiftDetails_ShiftAllocation(FromDate text, EmployeeId text, Shift int, EmployeeName text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, ParentId int, DesignationId int, Gender text,
    EmpAutoId bigint, ToDate text)
RETURNS TABLE("AutoID" int, "Employee_Code_Id" text, "EmployeeName" text, "ShiftDate" text, "ASIT" text, "SST" text, "NMS" text,
              "EmployeeAutoID" int, "Format" text, "CompanyId" int, "ShiftID" int) LANGUAGE sql AS $$
    WITH punches AS (
        SELECT e.Employee_Id, e.Employee_Code_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS name,
               r.PunchDate, min(r.PunchTime) AS firstin, TA_Fn_CompanyOfLevel(TA_Fn_EmployeeLevelId(e.Employee_Id)) AS company
        FROM TA_Tbl_RawData r JOIN TA_Tbl_Employee e ON lower(e.Employee_Code_Id) = lower(r.Employee_Code_Id)
        WHERE NOT r.IsVoid AND e.IsDeleted = 0
          AND r.PunchDate BETWEEN to_date($1, 'MM/DD/YYYY') AND to_date(coalesce(nullif($13, ''), $1), 'MM/DD/YYYY')
          AND (coalesce($9, 0) = 0 OR TA_Fn_EmployeeLevelId(e.Employee_Id)::text = ANY (string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes($9, '') n), ',')))
          AND (coalesce($2, '') = '' OR lower(e.Employee_Code_Id) = lower(trim($2)))
          AND (coalesce($4, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower(trim($4)) || '%')
          AND (coalesce($5, 0) = 0 OR e.CategoryId = $5)
          AND (coalesce($6, 0) = 0 OR e.TypeId = $6)
          AND (coalesce($10, 0) = 0 OR e.Designation_Id = $10)
          AND (coalesce($11, 'Both') = 'Both' OR e.Gender = $11)
          AND (coalesce((SELECT g.IndividualUsers FROM TA_Tbl_Usergroup g WHERE g.groupName = $7 LIMIT 1), 0) = 0
               OR coalesce($12, 0) = 0 OR e.Employee_Id = $12)
        GROUP BY e.Employee_Id, e.Employee_Code_Id, name, r.PunchDate),
    nearest AS (
        SELECT p.*, s.Shift_Id, s.Shift_ShortName,
               (SELECT c.Shift_StartTime FROM TA_Tbl_Shift c
                WHERE c.Shift_Id = TA_Fn_PermanentShiftOn(p.Employee_Id, p.PunchDate) AND c.Shift_Id > 0) AS current_start
        FROM punches p
        CROSS JOIN LATERAL (SELECT s.Shift_Id, s.Shift_ShortName FROM TA_Tbl_Shift s
                            WHERE s.IsDeleted = 0 AND s.Level_Id = p.company AND s.Shift_Name <> 'No Shift'
                            ORDER BY TA_Fn_MinutesApart(s.Shift_StartTime::time, p.firstin), s.Shift_Id LIMIT 1) s)
    SELECT (row_number() OVER (ORDER BY n.PunchDate, n.Employee_Code_Id))::int, n.Employee_Code_Id::text, n.name,
           to_char(n.PunchDate, 'MM/DD/YYYY'), to_char(n.firstin, 'HH24:MI'), coalesce(n.current_start, '')::text, n.Shift_ShortName::text,
           n.Employee_Id, to_char(n.PunchDate, 'MM/DD/YYYY'), n.company, n.Shift_Id
    FROM nearest n
    WHERE coalesce($3, 0) = 0 OR n.Shift_Id = $3
    ORDER BY n.PunchDate, n.Employee_Code_Id;
$$;

-- Allocates the shift to the employee on the day (the month's permanent row is made when
-- missing) and marks the day for processing again.
CREATE OR REPLACE FUNCTION TA_SP_InsertNearestShiftDetails(EmployeeId int, ShiftDate timestamp, ShiftId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE d date := TA_SP_InsertNearestShiftDetails.ShiftDate::date;
BEGIN
    INSERT INTO TA_Tbl_PermanentShiftAllocation (EmployeeId, Year, Month, PermanentPattern)
    VALUES (TA_SP_InsertNearestShiftDetails.EmployeeId, extract(year FROM d), extract(month FROM d), 'Nearest')
    ON CONFLICT (EmployeeId, Year, Month) DO NOTHING;
    EXECUTE format('UPDATE TA_Tbl_PermanentShiftAllocation SET Day%sShift = $1 WHERE EmployeeId = $2 AND Year = $3 AND Month = $4', extract(day FROM d)::int)
    USING TA_SP_InsertNearestShiftDetails.ShiftId, TA_SP_InsertNearestShiftDetails.EmployeeId, extract(year FROM d)::int, extract(month FROM d)::int;
    PERFORM TA_SP_ReprocessEmployeeData(d, d, (SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e WHERE e.Employee_Id = TA_SP_InsertNearestShiftDetails.EmployeeId));
END $$;

-- ---------------------------------------------------------------------------------------------
-- Auto-shift import (T13)
-- ---------------------------------------------------------------------------------------------

-- The shifts (up to five) attendance processing may choose from for an employee.
CREATE TABLE IF NOT EXISTS TA_Tbl_AutoShiftConfiguration (
    EmployeeId  int PRIMARY KEY,
    ShiftId1 int, ShiftId2 int, ShiftId3 int, ShiftId4 int, ShiftId5 int,
    ModifiedBy  int,
    ModifiedDate timestamp NOT NULL DEFAULT now()
);

-- A shift named in a sheet: its id, or its short name among the employee's company's shifts.
CREATE OR REPLACE FUNCTION TA_Fn_SheetShift(Value text, EmpId int)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT s.Shift_Id FROM TA_Tbl_Shift s
    WHERE s.IsDeleted = 0 AND s.Level_Id = TA_Fn_CompanyOfLevel(TA_Fn_EmployeeLevelId($2))
      AND (s.Shift_Id::text = trim($1) OR lower(s.Shift_ShortName) = lower(trim($1)))
    ORDER BY s.Shift_Id LIMIT 1;
$$;

-- Each row sets the employee's auto shifts. A row is refused whole when the employee is unknown,
-- names no shift, or names a shift that is not one of the employee's company.
CREATE OR REPLACE FUNCTION TA_SP_ImportAutoShiftDetails(Particulars text, LoginEmployeeId int, UserGroupName text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE r record; emp int; vals text[]; ids int[]; bad text; v text; c refcursor := 'autoshift';
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS tmp_autoshift_errors ("Employee_Id" text, "Employee_Name" text, "Reason" text) ON COMMIT DROP;
    DELETE FROM tmp_autoshift_errors;
    FOR r IN SELECT (xpath('/*/EmployeeId/text()', x))[1]::text AS code, (xpath('/*/Employee_Name/text()', x))[1]::text AS name, x
             FROM unnest(xpath('/*/Tbl_ShiftAlloc', Particulars::xml)) x LOOP
        SELECT e.Employee_Id INTO emp FROM TA_Tbl_Employee e WHERE lower(e.Employee_Code_Id) = lower(trim(r.code)) AND e.IsDeleted = 0;
        IF emp IS NULL THEN
            INSERT INTO tmp_autoshift_errors VALUES (r.code, r.name, 'Employee not found'); CONTINUE;
        END IF;
        vals := ARRAY(SELECT trim(coalesce((xpath('/*/ShiftId' || n || '/text()', r.x))[1]::text, '')) FROM generate_series(1, 5) n);
        ids := '{}'; bad := NULL;
        FOREACH v IN ARRAY vals LOOP
            CONTINUE WHEN v = '';
            IF TA_Fn_SheetShift(v, emp) IS NULL THEN bad := coalesce(bad || ',', '') || v;
            ELSE ids := ids || TA_Fn_SheetShift(v, emp); END IF;
        END LOOP;
        IF bad IS NOT NULL THEN
            INSERT INTO tmp_autoshift_errors VALUES (r.code, r.name, 'Unknown shift ' || bad); CONTINUE;
        ELSIF cardinality(ids) = 0 THEN
            INSERT INTO tmp_autoshift_errors VALUES (r.code, r.name, 'No shift'); CONTINUE;
        END IF;
        INSERT INTO TA_Tbl_AutoShiftConfiguration AS a (EmployeeId, ShiftId1, ShiftId2, ShiftId3, ShiftId4, ShiftId5, ModifiedBy)
        VALUES (emp, ids[1], ids[2], ids[3], ids[4], ids[5], LoginEmployeeId)
        ON CONFLICT (EmployeeId) DO UPDATE SET ShiftId1 = excluded.ShiftId1, ShiftId2 = excluded.ShiftId2, ShiftId3 = excluded.ShiftId3,
            ShiftId4 = excluded.ShiftId4, ShiftId5 = excluded.ShiftId5, ModifiedBy = excluded.ModifiedBy, ModifiedDate = now();
    END LOOP;
    IF EXISTS (SELECT 1 FROM tmp_autoshift_errors) THEN
        OPEN c FOR SELECT * FROM tmp_autoshift_errors;
    ELSE
        OPEN c FOR SELECT 'Msg: Auto shifts imported'::text AS "Message";
    END IF;
    RETURN NEXT c;
END $$;

-- ---------------------------------------------------------------------------------------------
-- The one-employee pickers (shift exchange, shift add grid)
-- ---------------------------------------------------------------------------------------------

-- The live employees of the levels given (the chosen level and those below it when none are
-- given, as for a group without level rights), narrowed by code, name, category and type; a
-- group of individual users sees only itself.
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeeforpopup(EmpAutoId int, LevelIds text, UserGroupName text, GradeLevel text, LevelId int,
    EmployeeCode text, EmployeeName text, CategoryId int, TypeId int, IsFrom text)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee Name" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND e.Employee_Status = 'Active'
      AND TA_Fn_EmployeeLevelId(e.Employee_Id)::text = ANY (string_to_array(TA_Fn_ShiftLevels($2, $5, $3), ','))
      AND (coalesce($6, '') = '' OR lower(e.Employee_Code_Id) LIKE lower(trim($6)) || '%')
      AND (coalesce($7, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower(trim($7)) || '%')
      AND (coalesce($8, 0) = 0 OR e.CategoryId = $8)
      AND (coalesce($9, 0) = 0 OR e.TypeId = $9)
      AND (coalesce((SELECT g.IndividualUsers FROM TA_Tbl_Usergroup g WHERE g.groupName = $3 LIMIT 1), 0) = 0 OR e.Employee_Id = $1)
    ORDER BY e.Employee_Code_Id;
$$;
