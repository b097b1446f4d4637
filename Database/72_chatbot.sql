-- C01, the chat bot (ChatBot/ChatBotAI.aspx). Its SQL is written in the page itself (no stored
-- procedures): these are the tables it reads and writes and the SQL Server functions its SQL calls.

-- The PDF manual cut into chunks, each with its embedding (a JSON array of floats), which the
-- manual search compares by cosine similarity.
CREATE TABLE IF NOT EXISTS ManualEmbeddings (
    Id         serial PRIMARY KEY,
    ChunkText  text NOT NULL,
    Embedding  text NOT NULL,
    FileName   varchar(500),
    ChunkIndex int,
    CreatedAt  timestamp DEFAULT now(),
    UpdatedAt  timestamp DEFAULT now()
);

-- The query cache: a normalized question (its MD5 is the key) and the intent the AI gave for it.
CREATE TABLE IF NOT EXISTS TA_ChatBot_QueryCache (
    Id          serial PRIMARY KEY,
    CacheKey    varchar(32) NOT NULL UNIQUE,
    NormalizedQ varchar(500) NOT NULL,
    IntentJson  text,
    QueryType   varchar(50),
    ResultType  varchar(20),
    DateType    varchar(50),
    HitCount    int DEFAULT 1,
    CreatedAt   timestamp DEFAULT now(),
    LastUsed    timestamp DEFAULT now()
);

-- SQL Server's built-in functions that the page's SQL calls, each made only where no other
-- module has made it.
DO $$ BEGIN
    CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN
    CREATE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
-- ISNULL of a bit column with a number (ISNULL(g.ReportsBasedOn,0)): a bit, the first argument's type.
DO $$ BEGIN
    CREATE FUNCTION isnull(boolean, int) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2 <> 0)';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN
    CREATE FUNCTION year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::int';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN
    CREATE FUNCTION month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::int';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN
    CREATE FUNCTION datefromparts(int, int, int) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT make_date($1, $2, $3)';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;

-- The date functions, with the unit as text: the SQL Server stand-in writes DATEADD(DAY, …) as
-- dateadd('day', …). DATEPART(WEEKDAY) counts from Sunday = 1, as SQL Server does by default.
CREATE FUNCTION dateadd(unit text, n int, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS
    'SELECT d + n * (''1 '' || CASE unit WHEN ''dd'' THEN ''day'' WHEN ''d'' THEN ''day'' WHEN ''mm'' THEN ''month''
                                     WHEN ''mi'' THEN ''minute'' WHEN ''hh'' THEN ''hour'' WHEN ''yy'' THEN ''year'' ELSE unit END)::interval';
CREATE FUNCTION datepart(unit text, d timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS
    'SELECT CASE WHEN unit IN (''weekday'', ''dw'') THEN extract(dow FROM d)::int + 1
                 WHEN unit IN (''dd'', ''d'') THEN extract(day FROM d)::int
                 ELSE date_part(CASE unit WHEN ''mm'' THEN ''month'' WHEN ''yy'' THEN ''year'' ELSE unit END, d)::int END';
CREATE FUNCTION datename(unit text, d timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS
    'SELECT CASE WHEN unit IN (''weekday'', ''dw'') THEN trim(to_char(d, ''Day''))
                 WHEN unit IN (''month'', ''mm'') THEN trim(to_char(d, ''Month'')) ELSE datepart(unit, d)::text END';
CREATE FUNCTION datediff(unit text, a timestamp, b timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS
    'SELECT CASE WHEN unit IN (''day'', ''dd'', ''d'') THEN b::date - a::date
                 WHEN unit IN (''month'', ''mm'') THEN (extract(year FROM b)::int - extract(year FROM a)::int) * 12 + extract(month FROM b)::int - extract(month FROM a)::int
                 WHEN unit IN (''year'', ''yy'') THEN extract(year FROM b)::int - extract(year FROM a)::int
                 WHEN unit IN (''hour'', ''hh'') THEN (extract(epoch FROM date_trunc(''hour'', b) - date_trunc(''hour'', a)) / 3600)::int
                 ELSE (extract(epoch FROM date_trunc(''minute'', b) - date_trunc(''minute'', a)) / 60)::int END';

-- Strings joined with +, as SQL Server joins them.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

-- Text compared with a number: as SQL Server does, the text as a number; the employee's status,
-- kept as text ('Active'/'InActive') where SQL Server kept a bit, as that bit (Employee_Status=1).
CREATE FUNCTION TA_Fn_TextEqualsInt(value text, n int) RETURNS boolean LANGUAGE sql IMMUTABLE AS
    'SELECT CASE WHEN value ~ ''^\s*-?[0-9]+\s*$'' THEN value::int = n ELSE (value = ''Active'') = (n = 1) END';
CREATE OPERATOR = (LEFTARG = text, RIGHTARG = int, FUNCTION = TA_Fn_TextEqualsInt);

-- sysobjects, for the page's IF NOT EXISTS (… WHERE name='…' AND xtype='U'): the tables, their
-- names compared without regard to case.
CREATE COLLATION IF NOT EXISTS ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false);
CREATE VIEW sysobjects AS
    SELECT c.relname::text COLLATE ci AS name, 'U'::text AS xtype
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
    WHERE c.relkind = 'r' AND n.nspname = 'public';

-- The organisation tree under the names the page's SQL uses (TA_Tbl_Org_Levels of 00_Core).
CREATE VIEW Ta_Tbl_LevelDetails AS
    SELECT LevelId AS Id, ParentLevelId AS ParentId, LevelName AS Name, IsDeleted AS isDeleted FROM TA_Tbl_Org_Levels;

-- The company of an organisation entry: the top of the tree above it.
CREATE FUNCTION Func_TA_GetParentIds(level int) RETURNS int LANGUAGE sql STABLE AS $$
    WITH RECURSIVE up AS (
        SELECT LevelId, ParentLevelId FROM TA_Tbl_Org_Levels WHERE LevelId = level
        UNION ALL
        SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o JOIN up ON o.LevelId = up.ParentLevelId)
    SELECT LevelId FROM up WHERE coalesce(ParentLevelId, 0) = 0 LIMIT 1;
$$;

-- The processed attendance as the bot asks for it: one row per employee and day with the
-- employee's name, department (latest organisation entry), shift, the day's status in words,
-- late/early/OT minutes, and the day's leave, on-duty and permission with their status. No punch
-- location is kept, so InLocation/OutLocation are empty.
CREATE VIEW VW_FetchDataFromProcessedData_Bot AS
SELECT e.Employee_Id, p.Employee_Code_Id, e.Employee_FirstName, e.Employee_LastName, p.Date,
       p.InTime, p.OutTime, p.HrsWork,
       CASE p.LeaveType WHEN 'P' THEN 'Present' WHEN 'A' THEN 'Absent' WHEN 'WO' THEN 'Weekly Off'
            WHEN 'H' THEN 'Holiday' WHEN 'L' THEN 'Leave' WHEN 'OD' THEN 'On Duty' ELSE p.LeaveType END AS Attendance,
       p.LeaveType AS FNAttendanceCode, p.LeaveType AS ANAttendanceCode,
       TA_Fn_Minutes(p.LateIn) AS LateInMins, TA_Fn_Minutes(p.EarlyOut) AS EarlyOutMins,
       TA_Fn_Minutes(p.HrsOT) AS OtMins, TA_Fn_Minutes(p.HrsOT) AS ActOTMins, p.NormOT, p.HolOT, p.OffOT,
       s.Shift_StartTime, s.Shift_EndTime, s.BreakHours AS LunchHrs, TA_Fn_Minutes(s.BreakHours) AS TotalBreakmin, s.BreakHours AS BreakHrs,
       lt.LeaveType, la.Status AS LeaveStatus,
       CASE WHEN od.OnDutyId IS NULL THEN 'No' ELSE 'Yes' END AS On_DutyEntry, od.Status AS On_DutyStatus,
       pm.NoOfHours AS PermissionHrs, TA_Fn_Minutes(pm.NoOfHours) AS PermissionHrsInMins, pm.Status AS PermissionStatus,
       NULL::varchar AS InLocation, NULL::varchar AS OutLocation,
       l.LevelName AS Department, el.LevelId AS levelId
FROM TA_Tbl_ProcessedData p
JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id
LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = p.Shift_Id
LEFT JOIN LATERAL (SELECT LevelId FROM TA_Tbl_EmployeeLevel x WHERE x.EmployeeId = e.Employee_Id
                   ORDER BY x.EffectiveDate DESC NULLS LAST LIMIT 1) el ON true
LEFT JOIN TA_Tbl_Org_Levels l ON l.LevelId = el.LevelId
LEFT JOIN LATERAL (SELECT a.LeaveType_Id, a.Status FROM TA_Tbl_LeaveApplication a
                   WHERE a.Employee_Id = e.Employee_Id AND a.IsDeleted = 0 AND p.Date::date BETWEEN a.Leave_FromDate AND a.Leave_ToDate
                   ORDER BY a.LeaveApplication_Id DESC LIMIT 1) la ON true
LEFT JOIN TA_Tbl_LeaveType lt ON lt.LeaveType_Id = la.LeaveType_Id
LEFT JOIN LATERAL (SELECT o.OnDutyId, o.Status FROM TA_Tbl_OnDuty o
                   WHERE o.EmployeeId = p.Employee_Code_Id AND o.IsDeleted = 0 AND p.Date::date BETWEEN o.FromDate AND o.ToDate
                   ORDER BY o.OnDutyId DESC LIMIT 1) od ON true
LEFT JOIN LATERAL (SELECT x.NoOfHours, x.Status FROM TA_Tbl_Permission x
                   WHERE x.Employee_Id = e.Employee_Id AND x.IsDeleted = 0 AND x.Permission_Date::date = p.Date::date
                   ORDER BY x.Permission_Id DESC LIMIT 1) pm ON true
WHERE e.IsDeleted = 0;
