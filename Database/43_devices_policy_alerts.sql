-- Devices, sync, landmarks, attendance policy, SMS alerts and e-mailed report schedules.
-- Some tables come from later files, so bodies are checked when called.
SET check_function_bodies = off;

-------------------------------------------------------------------------------------------------
-- M17 terminals
-------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_Terminal (
    Terminal_Id          serial PRIMARY KEY,
    Terminal_ReaderID    varchar(50) NOT NULL,
    Terminal_Name        varchar(100) NOT NULL,
    Terminal_Description varchar(500),
    TerminalDatatype_ID  int,
    IsDeleted            boolean NOT NULL DEFAULT false,
    CreatedBy            int,
    CreatedDate          timestamp DEFAULT now(),
    ModifiedBy           int,
    ModifiedDate         timestamp
);

-- Terminals with their raw data format; deleted ones only for SuperAdmin. Terminal_Id first.
CREATE FUNCTION TA_SP_SelectTerminalDetails(UserGroupName text)
RETURNS TABLE("Terminal_Id" int, "Terminal_ReaderID" varchar, "Terminal_Name" varchar,
              "Terminal_Description" varchar, "Raw_Data_Format" varchar, "IsDeleted" boolean)
LANGUAGE sql AS $$
    SELECT t.Terminal_Id, t.Terminal_ReaderID, t.Terminal_Name, t.Terminal_Description, d.Raw_Data_Format, t.IsDeleted
    FROM TA_Tbl_Terminal t
    LEFT JOIN TA_Tbl_TerminalDatatype d ON d.TerminalDatatype_ID = t.TerminalDatatype_ID
    WHERE NOT t.IsDeleted OR UserGroupName = 'SuperAdmin'
    ORDER BY t.Terminal_Id;
$$;

CREATE FUNCTION TA_SP_SelectTerminalDetailsBYId(Terminal_Id int, UserGroupName text)
RETURNS TABLE("Terminal_ReaderID" varchar, "Terminal_Name" varchar, "Terminal_Description" varchar,
              "TerminalDatatype_ID" int)
LANGUAGE sql AS $$
    SELECT t.Terminal_ReaderID, t.Terminal_Name, t.Terminal_Description, t.TerminalDatatype_ID
    FROM TA_Tbl_Terminal t
    WHERE t.Terminal_Id = $1 AND (NOT t.IsDeleted OR UserGroupName = 'SuperAdmin');
$$;

CREATE FUNCTION TA_SP_SelectTerminalDetailsBYIdView(Terminal_Id int)
RETURNS TABLE("Terminal_ReaderID" varchar, "Terminal_Name" varchar, "Terminal_Description" varchar,
              "Raw_Data_Format" varchar, "IsDeleted" boolean)
LANGUAGE sql AS $$
    SELECT t.Terminal_ReaderID, t.Terminal_Name, t.Terminal_Description, d.Raw_Data_Format, t.IsDeleted
    FROM TA_Tbl_Terminal t
    LEFT JOIN TA_Tbl_TerminalDatatype d ON d.TerminalDatatype_ID = t.TerminalDatatype_ID
    WHERE t.Terminal_Id = $1;
$$;

CREATE FUNCTION TA_SP_SelectRawDataFormats()
RETURNS TABLE("TerminalDatatype_ID" int, "Raw_Data_Format" varchar)
LANGUAGE sql AS $$
    SELECT d.TerminalDatatype_ID, d.Raw_Data_Format FROM TA_Tbl_TerminalDatatype d
    WHERE NOT d.IsDeleted ORDER BY d.Raw_Data_Format;
$$;

-- Terminals (deleted ones too) that already use the reader id or the name.
CREATE FUNCTION TA_SP_Check_duplicateTerminal(Terminal_ReaderID text, Terminal_Name text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Terminal t
    WHERE lower(t.Terminal_ReaderID) = lower($1) OR lower(t.Terminal_Name) = lower($2);
$$;

CREATE FUNCTION TA_SP_Check_duplicateTerminalupdate(Terminal_Id int, Terminal_ReaderID text, Terminal_Name text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Terminal t
    WHERE t.Terminal_Id <> $1 AND (lower(t.Terminal_ReaderID) = lower($2) OR lower(t.Terminal_Name) = lower($3));
$$;

CREATE FUNCTION TA_SP_InsertTerminalDetails(Terminal_ReaderID text, Terminal_Name text, Terminal_Description text,
                                            TerminalDatatype_ID int, CreatedBy int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_Terminal (Terminal_ReaderID, Terminal_Name, Terminal_Description, TerminalDatatype_ID, CreatedBy)
    VALUES ($1, $2, $3, $4, $5);
$$;

CREATE FUNCTION TA_SP_UpdateTerminalDetails(Terminal_Id int, Terminal_ReaderID text, Terminal_Name text,
                                            Terminal_Description text, TerminalDatatype_ID int, ModifiedBy int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_Terminal SET Terminal_ReaderID = $2, Terminal_Name = $3, Terminal_Description = $4,
           TerminalDatatype_ID = $5, ModifiedBy = $6, ModifiedDate = now()
    WHERE TA_Tbl_Terminal.Terminal_Id = $1;
$$;

CREATE FUNCTION TA_SP_GetTerminalMappingCount(Terminal_Id int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ReaderMapping m WHERE m.Terminal_Id = $1;
$$;

-- Ids come as a comma-separated list.
CREATE FUNCTION TA_SP_DeleteTerminals(Terminal_Ids text, ModifiedBy int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_Terminal SET IsDeleted = true, ModifiedBy = $2, ModifiedDate = now()
    WHERE Terminal_Id::text = ANY (string_to_array($1, ','));
$$;

CREATE FUNCTION TA_SP_RestoreTerminals(Terminal_Ids text, ModifiedBy int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_Terminal SET IsDeleted = false, ModifiedBy = $2, ModifiedDate = now()
    WHERE Terminal_Id::text = ANY (string_to_array($1, ','));
$$;

CREATE FUNCTION TA_SP_PermanentDeleteTerminals(Terminal_Ids text, ModifiedBy int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_Terminal WHERE Terminal_Id::text = ANY (string_to_array($1, ','));
$$;

-- Active terminals that took the reader id or name of this deleted one meanwhile.
CREATE FUNCTION TA_SP_CheckRestoreTerminal(Terminal_Id int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Terminal a JOIN TA_Tbl_Terminal d ON d.Terminal_Id = $1
    WHERE NOT a.IsDeleted AND a.Terminal_Id <> d.Terminal_Id
      AND (lower(a.Terminal_ReaderID) = lower(d.Terminal_ReaderID) OR lower(a.Terminal_Name) = lower(d.Terminal_Name));
$$;

-- The terminals in use, which the licensed terminal count bounds.
CREATE FUNCTION TA_SP_TerminalCreationCount()
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Terminal WHERE NOT IsDeleted;
$$;

-- 1 while one more terminal fits in the licensed terminal count; none licensed refuses.
CREATE FUNCTION TA_SP_DVCheckTerminalCreation(AllowedTerminals int)
RETURNS int LANGUAGE sql AS $$
    SELECT CASE WHEN (SELECT count(*) FROM TA_Tbl_Terminal WHERE NOT IsDeleted) < coalesce(AllowedTerminals, 0)
                THEN 1 ELSE 0 END;
$$;

-------------------------------------------------------------------------------------------------
-- M19 employees synced from the iris terminals
-------------------------------------------------------------------------------------------------
-- Users read from a terminal, waiting to be added to the employee master.
CREATE TABLE TA_Tbl_CMITechEmployeeInfo (
    Id           serial PRIMARY KEY,
    EmployeeId   varchar(50) NOT NULL UNIQUE,
    EmployeeName varchar(200)
);

-- The active terminals; their names are the terminals' addresses.
CREATE FUNCTION TA_SP_SelectTerminalDetails_CMITech()
RETURNS TABLE("Terminal_Id" int, "Terminal_Name" varchar)
LANGUAGE sql AS $$
    SELECT t.Terminal_Id, t.Terminal_Name FROM TA_Tbl_Terminal t WHERE NOT t.IsDeleted ORDER BY t.Terminal_Name;
$$;

-- Stages the users of the XML of table "MyDt" (EmployeeName, EmployeeId); a staged user gets its new name.
CREATE FUNCTION TA_SP_InsertCMITechEmployeeInfo(EmployeeXml text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_CMITechEmployeeInfo (EmployeeId, EmployeeName)
    SELECT DISTINCT ON (x.id) x.id, x.name
    FROM xmltable('//MyDt' PASSING xmlparse(document $1)
                  COLUMNS id varchar PATH 'EmployeeId', name varchar PATH 'EmployeeName') x
    WHERE coalesce(x.id, '') <> ''
    ON CONFLICT (EmployeeId) DO UPDATE SET EmployeeName = EXCLUDED.EmployeeName;
$$;

-- Cursor 1: staged users not yet in the employee master; cursor 2: those already there.
CREATE FUNCTION TA_SP_ShowCMITechEmployeeInGrid()
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    c1 refcursor := 'cmitech_new';
    c2 refcursor := 'cmitech_existing';
BEGIN
    OPEN c1 FOR SELECT s.Id AS "Id", s.EmployeeId AS "EmployeeId", s.EmployeeName AS "EmployeeName"
        FROM TA_Tbl_CMITechEmployeeInfo s
        WHERE NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE lower(e.Employee_Code_Id) = lower(s.EmployeeId))
        ORDER BY s.Id;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT s.Id AS "Id", s.EmployeeId AS "EmployeeId", s.EmployeeName AS "EmployeeName"
        FROM TA_Tbl_CMITechEmployeeInfo s
        WHERE EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE lower(e.Employee_Code_Id) = lower(s.EmployeeId))
        ORDER BY s.Id;
    RETURN NEXT c2;
END $$;

CREATE FUNCTION TA_SP_SelectDesignationDetails_CMITech()
RETURNS TABLE("TitleId" int, "TitleName" varchar)
LANGUAGE sql AS $$
    SELECT d.TitleId, d.TitleName FROM TA_Tbl_Designation d WHERE d.IsDeleted = 0 ORDER BY d.TitleName;
$$;

-- Companies are the top organisation levels.
CREATE FUNCTION TA_SP_SelectCompanyDetails_CMITech()
RETURNS TABLE("LevelId" int, "name" varchar)
LANGUAGE sql AS $$
    SELECT o.LevelId, o.LevelName FROM TA_Tbl_Org_Levels o
    WHERE o.IsDeleted = 0 AND coalesce(o.ParentLevelId, 0) = 0 ORDER BY o.LevelName;
$$;

-- Adds one staged user to the employee master (name split at the first space), with the
-- designation and company chosen by name, and drops it from the staging table.
CREATE FUNCTION TA_SP_InsertCMITechtoEmployeeMaster(EmployeeCodeId text, EmployeeName text, DOJ text,
                                                    Designation text, CompanyName text)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_id int;
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE lower(e.Employee_Code_Id) = lower(EmployeeCodeId)) THEN
        RAISE EXCEPTION 'Employee % already exists', EmployeeCodeId;
    END IF;
    INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id,
                                 DateOfJoining, Designation_Id)
    VALUES (EmployeeCodeId, split_part(trim(EmployeeName), ' ', 1),
            nullif(trim(substr(trim(EmployeeName), length(split_part(trim(EmployeeName), ' ', 1)) + 1)), ''),
            (SELECT g.groupId FROM TA_Tbl_Usergroup g WHERE g.groupName = 'Employee'),
            CASE WHEN coalesce(DOJ, '') = '' THEN NULL ELSE DOJ::date END,
            (SELECT d.TitleId FROM TA_Tbl_Designation d WHERE d.TitleName = Designation AND d.IsDeleted = 0 LIMIT 1))
    RETURNING Employee_Id INTO v_id;
    INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT v_id, o.LevelId, current_date FROM TA_Tbl_Org_Levels o
    WHERE o.LevelName = CompanyName AND o.IsDeleted = 0 AND coalesce(o.ParentLevelId, 0) = 0 LIMIT 1;
    DELETE FROM TA_Tbl_CMITechEmployeeInfo s WHERE lower(s.EmployeeId) = lower(EmployeeCodeId);
END $$;

-------------------------------------------------------------------------------------------------
-- M34 attendance policy and number-of-days deductions
-------------------------------------------------------------------------------------------------
-- One row: the attendance policy checks, their values, and the device API settings.
CREATE TABLE TA_Tbl_PolicyConfig (
    PolicyConfigId  int PRIMARY KEY DEFAULT 1 CHECK (PolicyConfigId = 1),
    Daily_Rrd       boolean NOT NULL DEFAULT false,
    Daily_Min       int NOT NULL DEFAULT 0,
    Day_Rqrd        boolean NOT NULL DEFAULT false,
    Day_Value       int NOT NULL DEFAULT 0,
    Weekly_Rqrd     boolean NOT NULL DEFAULT false,
    Weekly_Hrs      int NOT NULL DEFAULT 0,
    Quarterly_Rqrd  boolean NOT NULL DEFAULT false,
    Quarterly_Hrs   int NOT NULL DEFAULT 0,
    Cont_Absent     boolean NOT NULL DEFAULT false,
    Cont_Value      int NOT NULL DEFAULT 0,
    ApproFolderPath varchar(500),
    EmpAPI1         varchar(500),
    EmpAPI2         varchar(500),
    EmpAPI3         varchar(500),
    BlockAPI        varchar(500),
    LogDownloadAPI  varchar(500),
    UserName        varchar(100),
    Password        varchar(100),
    DataProcessDate date,
    ModifiedBy      int,
    ModifiedDate    timestamp
);

CREATE FUNCTION TA_SP_GetPolicyConfigurationDetails()
RETURNS TABLE("Daily_Rrd" boolean, "Daily_Hrs" text, "Day_Rqrd" boolean, "Day_Value" int, "Weekly_Rqrd" boolean,
              "Weekly_Hrs" int, "Quarterly_Rqrd" boolean, "Quarterly_Hrs" int, "Cont_Absent" boolean, "Cont_Value" int,
              "ApproFolderPath" varchar, "EmpAPI1" varchar, "EmpAPI2" varchar, "EmpAPI3" varchar, "BlockAPI" varchar,
              "LogDownloadAPI" varchar, "userName" varchar, "password" varchar, "DataProcessDate" date)
LANGUAGE sql AS $$
    SELECT p.Daily_Rrd, lpad((p.Daily_Min / 60)::text, 2, '0') || ':' || lpad((p.Daily_Min % 60)::text, 2, '0'), p.Day_Rqrd, p.Day_Value, p.Weekly_Rqrd, p.Weekly_Hrs,
           p.Quarterly_Rqrd, p.Quarterly_Hrs, p.Cont_Absent, p.Cont_Value, p.ApproFolderPath, p.EmpAPI1, p.EmpAPI2, p.EmpAPI3,
           p.BlockAPI, p.LogDownloadAPI, p.UserName, p.Password, p.DataProcessDate
    FROM TA_Tbl_PolicyConfig p;
$$;

CREATE FUNCTION TA_SP_InsertUpdatingPolicyConfigDetails(Daily_Rrd int, Daily_Min int, Day_Rqrd int, Day_Value int,
    Weekly_Rqrd int, Weekly_Hrs int, Quarterly_Rqrd int, Quarterly_Hrs int, Cont_Absent int, Cont_Value int, ModifiedBy int,
    ApproFolderPath text, EmpAPI1 text, EmpAPI2 text, EmpAPI3 text, BlockAPI text, LogDownloadAPI text, UserName text,
    Password text, DataProcessDate text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_PolicyConfig AS p (PolicyConfigId, Daily_Rrd, Daily_Min, Day_Rqrd, Day_Value, Weekly_Rqrd, Weekly_Hrs,
        Quarterly_Rqrd, Quarterly_Hrs, Cont_Absent, Cont_Value, ModifiedBy, ApproFolderPath, EmpAPI1, EmpAPI2, EmpAPI3, BlockAPI,
        LogDownloadAPI, UserName, Password, DataProcessDate, ModifiedDate)
    VALUES (1, $1 = 1, $2, $3 = 1, $4, $5 = 1, $6, $7 = 1, $8, $9 = 1, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19,
            nullif($20, '')::date, now())
    ON CONFLICT (PolicyConfigId) DO UPDATE SET Daily_Rrd = EXCLUDED.Daily_Rrd, Daily_Min = EXCLUDED.Daily_Min,
        Day_Rqrd = EXCLUDED.Day_Rqrd, Day_Value = EXCLUDED.Day_Value, Weekly_Rqrd = EXCLUDED.Weekly_Rqrd,
        Weekly_Hrs = EXCLUDED.Weekly_Hrs, Quarterly_Rqrd = EXCLUDED.Quarterly_Rqrd, Quarterly_Hrs = EXCLUDED.Quarterly_Hrs,
        Cont_Absent = EXCLUDED.Cont_Absent, Cont_Value = EXCLUDED.Cont_Value, ModifiedBy = EXCLUDED.ModifiedBy,
        ApproFolderPath = EXCLUDED.ApproFolderPath, EmpAPI1 = EXCLUDED.EmpAPI1, EmpAPI2 = EXCLUDED.EmpAPI2,
        EmpAPI3 = EXCLUDED.EmpAPI3, BlockAPI = EXCLUDED.BlockAPI, LogDownloadAPI = EXCLUDED.LogDownloadAPI,
        UserName = EXCLUDED.UserName, Password = EXCLUDED.Password, DataProcessDate = EXCLUDED.DataProcessDate,
        ModifiedDate = now();
$$;

-- The number-of-days deduction bands, one row per kind (LateEntry, Armis, WorkHours): start and
-- end in minutes, and the days deducted.
CREATE TABLE TA_Tbl_NoDaysDeduction (
    ConfigType varchar(20) PRIMARY KEY,
    StartTime1 int, EndTime1 int, Day1 numeric(6, 2),
    StartTime2 int, EndTime2 int, Day2 numeric(6, 2),
    StartTime3 int, EndTime3 int, Day3 numeric(6, 2),
    StartTime4 int, EndTime4 int, Day4 numeric(6, 2),
    StartTime5 int, EndTime5 int, Day5 numeric(6, 2),
    StartTime6 int, EndTime6 int, Day6 numeric(6, 2)
);

-- Three cursors (late entry, Armis, work hours), each the one row of its kind with times as HH:MM.
CREATE FUNCTION TA_SP_GetNoDaysDeductionConfiguration()
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    c1 refcursor := 'nodays_lateentry';
    c2 refcursor := 'nodays_armis';
    c3 refcursor := 'nodays_workhours';
BEGIN
    OPEN c1 FOR SELECT lpad((d.StartTime1 / 60)::text, 2, '0') || ':' || lpad((d.StartTime1 % 60)::text, 2, '0') AS "StartTime1", lpad((d.EndTime1 / 60)::text, 2, '0') || ':' || lpad((d.EndTime1 % 60)::text, 2, '0') AS "EndTime1", d.Day1 AS "Day1", lpad((d.StartTime2 / 60)::text, 2, '0') || ':' || lpad((d.StartTime2 % 60)::text, 2, '0') AS "StartTime2", lpad((d.EndTime2 / 60)::text, 2, '0') || ':' || lpad((d.EndTime2 % 60)::text, 2, '0') AS "EndTime2", d.Day2 AS "Day2", lpad((d.StartTime3 / 60)::text, 2, '0') || ':' || lpad((d.StartTime3 % 60)::text, 2, '0') AS "StartTime3", lpad((d.EndTime3 / 60)::text, 2, '0') || ':' || lpad((d.EndTime3 % 60)::text, 2, '0') AS "EndTime3", d.Day3 AS "Day3", lpad((d.StartTime4 / 60)::text, 2, '0') || ':' || lpad((d.StartTime4 % 60)::text, 2, '0') AS "StartTime4", lpad((d.EndTime4 / 60)::text, 2, '0') || ':' || lpad((d.EndTime4 % 60)::text, 2, '0') AS "EndTime4", d.Day4 AS "Day4", lpad((d.StartTime5 / 60)::text, 2, '0') || ':' || lpad((d.StartTime5 % 60)::text, 2, '0') AS "StartTime5", lpad((d.EndTime5 / 60)::text, 2, '0') || ':' || lpad((d.EndTime5 % 60)::text, 2, '0') AS "EndTime5", d.Day5 AS "Day5", lpad((d.StartTime6 / 60)::text, 2, '0') || ':' || lpad((d.StartTime6 % 60)::text, 2, '0') AS "StartTime6", lpad((d.EndTime6 / 60)::text, 2, '0') || ':' || lpad((d.EndTime6 % 60)::text, 2, '0') AS "EndTime6", d.Day6 AS "Day6" FROM TA_Tbl_NoDaysDeduction d WHERE d.ConfigType = 'LateEntry';
    RETURN NEXT c1;
    OPEN c2 FOR SELECT lpad((d.StartTime1 / 60)::text, 2, '0') || ':' || lpad((d.StartTime1 % 60)::text, 2, '0') AS "StartTime1", lpad((d.EndTime1 / 60)::text, 2, '0') || ':' || lpad((d.EndTime1 % 60)::text, 2, '0') AS "EndTime1", d.Day1 AS "Day1", lpad((d.StartTime2 / 60)::text, 2, '0') || ':' || lpad((d.StartTime2 % 60)::text, 2, '0') AS "StartTime2", lpad((d.EndTime2 / 60)::text, 2, '0') || ':' || lpad((d.EndTime2 % 60)::text, 2, '0') AS "EndTime2", d.Day2 AS "Day2", lpad((d.StartTime3 / 60)::text, 2, '0') || ':' || lpad((d.StartTime3 % 60)::text, 2, '0') AS "StartTime3", lpad((d.EndTime3 / 60)::text, 2, '0') || ':' || lpad((d.EndTime3 % 60)::text, 2, '0') AS "EndTime3", d.Day3 AS "Day3", lpad((d.StartTime4 / 60)::text, 2, '0') || ':' || lpad((d.StartTime4 % 60)::text, 2, '0') AS "StartTime4", lpad((d.EndTime4 / 60)::text, 2, '0') || ':' || lpad((d.EndTime4 % 60)::text, 2, '0') AS "EndTime4", d.Day4 AS "Day4", lpad((d.StartTime5 / 60)::text, 2, '0') || ':' || lpad((d.StartTime5 % 60)::text, 2, '0') AS "StartTime5", lpad((d.EndTime5 / 60)::text, 2, '0') || ':' || lpad((d.EndTime5 % 60)::text, 2, '0') AS "EndTime5", d.Day5 AS "Day5" FROM TA_Tbl_NoDaysDeduction d WHERE d.ConfigType = 'Armis';
    RETURN NEXT c2;
    OPEN c3 FOR SELECT lpad((d.StartTime1 / 60)::text, 2, '0') || ':' || lpad((d.StartTime1 % 60)::text, 2, '0') AS "StartTime1", lpad((d.EndTime1 / 60)::text, 2, '0') || ':' || lpad((d.EndTime1 % 60)::text, 2, '0') AS "EndTime1", d.Day1 AS "Day1", lpad((d.StartTime2 / 60)::text, 2, '0') || ':' || lpad((d.StartTime2 % 60)::text, 2, '0') AS "StartTime2", lpad((d.EndTime2 / 60)::text, 2, '0') || ':' || lpad((d.EndTime2 % 60)::text, 2, '0') AS "EndTime2", d.Day2 AS "Day2", lpad((d.StartTime3 / 60)::text, 2, '0') || ':' || lpad((d.StartTime3 % 60)::text, 2, '0') AS "StartTime3", lpad((d.EndTime3 / 60)::text, 2, '0') || ':' || lpad((d.EndTime3 % 60)::text, 2, '0') AS "EndTime3", d.Day3 AS "Day3", lpad((d.StartTime4 / 60)::text, 2, '0') || ':' || lpad((d.StartTime4 % 60)::text, 2, '0') AS "StartTime4", lpad((d.EndTime4 / 60)::text, 2, '0') || ':' || lpad((d.EndTime4 % 60)::text, 2, '0') AS "EndTime4", d.Day4 AS "Day4", lpad((d.StartTime5 / 60)::text, 2, '0') || ':' || lpad((d.StartTime5 % 60)::text, 2, '0') AS "StartTime5", lpad((d.EndTime5 / 60)::text, 2, '0') || ':' || lpad((d.EndTime5 % 60)::text, 2, '0') AS "EndTime5", d.Day5 AS "Day5", lpad((d.StartTime6 / 60)::text, 2, '0') || ':' || lpad((d.StartTime6 % 60)::text, 2, '0') AS "StartTime6", lpad((d.EndTime6 / 60)::text, 2, '0') || ':' || lpad((d.EndTime6 % 60)::text, 2, '0') AS "EndTime6", d.Day6 AS "Day6" FROM TA_Tbl_NoDaysDeduction d WHERE d.ConfigType = 'WorkHours';
    RETURN NEXT c3;
END $$;

-- Saves the LateEntry bands; a band may not end before it starts. Returns 1.
CREATE FUNCTION TA_SP_InsertPayrollConfiguration_LateEntry(StartTime1 int, EndTime1 int, Day1 numeric, StartTime2 int, EndTime2 int, Day2 numeric, StartTime3 int, EndTime3 int, Day3 numeric, StartTime4 int, EndTime4 int, Day4 numeric, StartTime5 int, EndTime5 int, Day5 numeric, StartTime6 int, EndTime6 int, Day6 numeric)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    IF $2 < $1 OR $5 < $4 OR $8 < $7 OR $11 < $10 OR $14 < $13 OR $17 < $16 THEN
        RAISE EXCEPTION 'A LateEntry band ends before it starts';
    END IF;
    INSERT INTO TA_Tbl_NoDaysDeduction (ConfigType, StartTime1, EndTime1, Day1, StartTime2, EndTime2, Day2, StartTime3, EndTime3, Day3, StartTime4, EndTime4, Day4, StartTime5, EndTime5, Day5, StartTime6, EndTime6, Day6) VALUES ('LateEntry', $1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18)
    ON CONFLICT (ConfigType) DO UPDATE SET StartTime1 = EXCLUDED.StartTime1, EndTime1 = EXCLUDED.EndTime1, Day1 = EXCLUDED.Day1, StartTime2 = EXCLUDED.StartTime2, EndTime2 = EXCLUDED.EndTime2, Day2 = EXCLUDED.Day2, StartTime3 = EXCLUDED.StartTime3, EndTime3 = EXCLUDED.EndTime3, Day3 = EXCLUDED.Day3, StartTime4 = EXCLUDED.StartTime4, EndTime4 = EXCLUDED.EndTime4, Day4 = EXCLUDED.Day4, StartTime5 = EXCLUDED.StartTime5, EndTime5 = EXCLUDED.EndTime5, Day5 = EXCLUDED.Day5, StartTime6 = EXCLUDED.StartTime6, EndTime6 = EXCLUDED.EndTime6, Day6 = EXCLUDED.Day6;
    RETURN 1;
END $$;

-- Saves the Armis bands; a band may not end before it starts. Returns 1.
CREATE FUNCTION TA_SP_InsertPayrollConfiguration_Armis(StartTime1 int, EndTime1 int, Day1 numeric, StartTime2 int, EndTime2 int, Day2 numeric, StartTime3 int, EndTime3 int, Day3 numeric, StartTime4 int, EndTime4 int, Day4 numeric, StartTime5 int, EndTime5 int, Day5 numeric)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    IF $2 < $1 OR $5 < $4 OR $8 < $7 OR $11 < $10 OR $14 < $13 THEN
        RAISE EXCEPTION 'A Armis band ends before it starts';
    END IF;
    INSERT INTO TA_Tbl_NoDaysDeduction (ConfigType, StartTime1, EndTime1, Day1, StartTime2, EndTime2, Day2, StartTime3, EndTime3, Day3, StartTime4, EndTime4, Day4, StartTime5, EndTime5, Day5) VALUES ('Armis', $1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15)
    ON CONFLICT (ConfigType) DO UPDATE SET StartTime1 = EXCLUDED.StartTime1, EndTime1 = EXCLUDED.EndTime1, Day1 = EXCLUDED.Day1, StartTime2 = EXCLUDED.StartTime2, EndTime2 = EXCLUDED.EndTime2, Day2 = EXCLUDED.Day2, StartTime3 = EXCLUDED.StartTime3, EndTime3 = EXCLUDED.EndTime3, Day3 = EXCLUDED.Day3, StartTime4 = EXCLUDED.StartTime4, EndTime4 = EXCLUDED.EndTime4, Day4 = EXCLUDED.Day4, StartTime5 = EXCLUDED.StartTime5, EndTime5 = EXCLUDED.EndTime5, Day5 = EXCLUDED.Day5;
    RETURN 1;
END $$;

-- Saves the WorkHours bands; a band may not end before it starts. Returns 1.
CREATE FUNCTION TA_SP_InsertPayrollConfiguration_WorkHours(StartTime1 int, EndTime1 int, Day1 numeric, StartTime2 int, EndTime2 int, Day2 numeric, StartTime3 int, EndTime3 int, Day3 numeric, StartTime4 int, EndTime4 int, Day4 numeric, StartTime5 int, EndTime5 int, Day5 numeric, StartTime6 int, EndTime6 int, Day6 numeric)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    IF $2 < $1 OR $5 < $4 OR $8 < $7 OR $11 < $10 OR $14 < $13 OR $17 < $16 THEN
        RAISE EXCEPTION 'A WorkHours band ends before it starts';
    END IF;
    INSERT INTO TA_Tbl_NoDaysDeduction (ConfigType, StartTime1, EndTime1, Day1, StartTime2, EndTime2, Day2, StartTime3, EndTime3, Day3, StartTime4, EndTime4, Day4, StartTime5, EndTime5, Day5, StartTime6, EndTime6, Day6) VALUES ('WorkHours', $1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18)
    ON CONFLICT (ConfigType) DO UPDATE SET StartTime1 = EXCLUDED.StartTime1, EndTime1 = EXCLUDED.EndTime1, Day1 = EXCLUDED.Day1, StartTime2 = EXCLUDED.StartTime2, EndTime2 = EXCLUDED.EndTime2, Day2 = EXCLUDED.Day2, StartTime3 = EXCLUDED.StartTime3, EndTime3 = EXCLUDED.EndTime3, Day3 = EXCLUDED.Day3, StartTime4 = EXCLUDED.StartTime4, EndTime4 = EXCLUDED.EndTime4, Day4 = EXCLUDED.Day4, StartTime5 = EXCLUDED.StartTime5, EndTime5 = EXCLUDED.EndTime5, Day5 = EXCLUDED.Day5, StartTime6 = EXCLUDED.StartTime6, EndTime6 = EXCLUDED.EndTime6, Day6 = EXCLUDED.Day6;
    RETURN 1;
END $$;

-- Penalty (fine) percentages per company: penalty type 1 disruptive late, 2 non-disruptive late,
-- 3 early exit; three time bands (HH:mm) and the fines of the first to fourth time per band.
CREATE TABLE TA_Tbl_PenaltyConfig (
    CompanyId   int NOT NULL,
    PenaltyType int NOT NULL,
    StartTime1 varchar(5), EndTime1 varchar(5), StartTime2 varchar(5), EndTime2 varchar(5),
    StartTime3 varchar(5), EndTime3 varchar(5),
    Day1 numeric(6, 2), Day2 numeric(6, 2), Day3 numeric(6, 2), Day4 numeric(6, 2),
    Day5 numeric(6, 2), Day6 numeric(6, 2), Day7 numeric(6, 2), Day8 numeric(6, 2),
    Day9 numeric(6, 2), Day10 numeric(6, 2), Day11 numeric(6, 2), Day12 numeric(6, 2),
    PRIMARY KEY (CompanyId, PenaltyType)
);

-- Saves one penalty type of a company; a band may not end before it starts.
CREATE FUNCTION TA_SP_InsertUpdatePenalty(CompanyId int, PenaltyType int, StartTime1 text, EndTime1 text,
    StartTime2 text, EndTime2 text, StartTime3 text, EndTime3 text, Value11 numeric, Value12 numeric, Value13 numeric, Value14 numeric, Value21 numeric, Value22 numeric, Value23 numeric, Value24 numeric, Value31 numeric, Value32 numeric, Value33 numeric, Value34 numeric)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF EndTime1::time < StartTime1::time OR nullif(EndTime2, '')::time < nullif(StartTime2, '')::time
       OR nullif(EndTime3, '')::time < nullif(StartTime3, '')::time THEN
        RAISE EXCEPTION 'A penalty time band ends before it starts';
    END IF;
    INSERT INTO TA_Tbl_PenaltyConfig VALUES ($1, $2, $3, $4, nullif($5, ''), nullif($6, ''), nullif($7, ''), nullif($8, ''),
        $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20)
    ON CONFLICT ON CONSTRAINT ta_tbl_penaltyconfig_pkey DO UPDATE SET StartTime1 = EXCLUDED.StartTime1,
        EndTime1 = EXCLUDED.EndTime1, StartTime2 = EXCLUDED.StartTime2, EndTime2 = EXCLUDED.EndTime2,
        StartTime3 = EXCLUDED.StartTime3, EndTime3 = EXCLUDED.EndTime3,
        Day1 = EXCLUDED.Day1, Day2 = EXCLUDED.Day2, Day3 = EXCLUDED.Day3, Day4 = EXCLUDED.Day4, Day5 = EXCLUDED.Day5, Day6 = EXCLUDED.Day6, Day7 = EXCLUDED.Day7, Day8 = EXCLUDED.Day8, Day9 = EXCLUDED.Day9, Day10 = EXCLUDED.Day10, Day11 = EXCLUDED.Day11, Day12 = EXCLUDED.Day12;
END $$;

CREATE FUNCTION TA_SP_GetPenaltyPercentageDetails(CompanyId int)
RETURNS TABLE("PenaltyType" int, "StartTime1" varchar, "EndTime1" varchar, "StartTime2" varchar, "EndTime2" varchar,
              "StartTime3" varchar, "EndTime3" varchar, "Day1" numeric, "Day2" numeric, "Day3" numeric, "Day4" numeric, "Day5" numeric, "Day6" numeric, "Day7" numeric, "Day8" numeric, "Day9" numeric, "Day10" numeric, "Day11" numeric, "Day12" numeric)
LANGUAGE sql AS $$
    SELECT p.PenaltyType, p.StartTime1, p.EndTime1, p.StartTime2, p.EndTime2, p.StartTime3, p.EndTime3,
           p.Day1, p.Day2, p.Day3, p.Day4, p.Day5, p.Day6, p.Day7, p.Day8, p.Day9, p.Day10, p.Day11, p.Day12
    FROM TA_Tbl_PenaltyConfig p WHERE p.CompanyId = $1 ORDER BY p.PenaltyType;
$$;

-------------------------------------------------------------------------------------------------
-- M30 SMS alerts
-------------------------------------------------------------------------------------------------
-- The HTTP SMS gateway (one row): the service address and the names of its destination and
-- message parameters, and the phone number of the sender.
CREATE TABLE TA_Tbl_SMSGateway (
    GatewayId      int PRIMARY KEY DEFAULT 1 CHECK (GatewayId = 1),
    ServiceUrl     varchar(500) NOT NULL,
    DestinationKey varchar(100) NOT NULL,
    MessageKey     varchar(100) NOT NULL,
    PhNo           varchar(30) NOT NULL,
    ModifiedBy     int,
    ModifiedDate   timestamp
);

CREATE FUNCTION TA_SP_SelectGatewayDetails()
RETURNS TABLE("ServiceUrl" varchar, "DestinationKey" varchar, "MessageKey" varchar, "PhNo" varchar)
LANGUAGE sql AS $$
    SELECT g.ServiceUrl, g.DestinationKey, g.MessageKey, g.PhNo FROM TA_Tbl_SMSGateway g;
$$;

CREATE FUNCTION TA_SP_UpdatingGatewayDetails(ServiceUrl text, DestinationKey text, MessageKey text, PhNo text, ModifiedBy int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_SMSGateway (GatewayId, ServiceUrl, DestinationKey, MessageKey, PhNo, ModifiedBy, ModifiedDate)
    VALUES (1, $1, $2, $3, $4, $5, now())
    ON CONFLICT (GatewayId) DO UPDATE SET ServiceUrl = EXCLUDED.ServiceUrl, DestinationKey = EXCLUDED.DestinationKey,
        MessageKey = EXCLUDED.MessageKey, PhNo = EXCLUDED.PhNo, ModifiedBy = EXCLUDED.ModifiedBy, ModifiedDate = now();
$$;

-- The SMS templates (product data): who receives them (group names, ";"-separated), when they
-- trigger, the report filters, the message and its tags.
CREATE TABLE TA_Tbl_SMSTemplate (
    TemplateId            serial PRIMARY KEY,
    TemplateName          varchar(100) NOT NULL UNIQUE,
    TagType               varchar(50) NOT NULL,
    ReportType            varchar(50),
    Message               varchar(1000),
    Receivers             varchar(1000),
    Filters               varchar(2000),
    Tags                  varchar(500),
    First_TriggeringTime  varchar(10),
    Second_TriggeringTime varchar(10),
    LessHrsLimitation     varchar(10),
    Continue_AbsentDays   int NOT NULL DEFAULT 0,
    ToEmployee            boolean NOT NULL DEFAULT false,
    IsEnabled             boolean NOT NULL DEFAULT false,
    ModifiedBy            int,
    ModifiedDate          timestamp
);

INSERT INTO TA_Tbl_SMSTemplate (TemplateName, TagType, ReportType) VALUES
    ('Late Entry', 'LateEntry', 'LateEntry'), ('Early Exit', 'EarlyExit', 'EarlyExit'),
    ('Less Hours Worked', 'LessHours', 'LessHours'), ('Absent - Single Day', 'AbsentSingleDay', 'AbsentSingle'),
    ('Continuous Absent', 'AbsentContinuousDay', 'AbsentSingle'),
    ('Leave Application - Apply', 'LeaveApplication', NULL), ('Leave Application - Forward', 'LeaveApplication', NULL),
    ('Leave Application - Approved', 'LeaveApplication', NULL), ('Leave Application - Rejected', 'LeaveApplication', NULL),
    ('Permission Application - Apply', 'PermissionApplication', NULL), ('Permission Application - Forward', 'PermissionApplication', NULL),
    ('Permission Application - Approved', 'PermissionApplication', NULL), ('Permission Application - Rejected', 'PermissionApplication', NULL),
    ('OnDuty - Apply', 'OnDuty', NULL), ('OnDuty - Forward', 'OnDuty', NULL), ('OnDuty - Approved', 'OnDuty', NULL),
    ('OnDuty - Rejected', 'OnDuty', NULL);

-- The tags each kind of template may put in its message (product data).
CREATE TABLE TA_Tbl_SMSTags (
    TagType varchar(50) NOT NULL,
    Tags    varchar(50) NOT NULL,
    PRIMARY KEY (TagType, Tags)
);

INSERT INTO TA_Tbl_SMSTags (TagType, Tags)
    SELECT t.TagType, g.Tag
    FROM (VALUES ('LateEntry'), ('EarlyExit'), ('LessHours'), ('AbsentSingleDay'), ('AbsentContinuousDay'),
                 ('LeaveApplication'), ('PermissionApplication'), ('OnDuty')) t(TagType)
    CROSS JOIN (VALUES ('[EmployeeId]'), ('[EmployeeName]'), ('[Date]')) g(Tag)
    UNION ALL
    SELECT t.TagType, t.Tag FROM (VALUES ('LateEntry', '[InTime]'), ('EarlyExit', '[OutTime]'), ('LessHours', '[WorkedHours]'),
        ('AbsentContinuousDay', '[AbsentDays]'), ('LeaveApplication', '[LeaveType]'), ('LeaveApplication', '[Status]'),
        ('PermissionApplication', '[Status]'), ('OnDuty', '[Status]')) t(TagType, Tag);

CREATE FUNCTION TA_SP_SelectTemplateDetails(TemplateId int)
RETURNS TABLE("TemplateId" int, "TemplateName" varchar, "Message" varchar, "Status" text, "LastModified" text,
              "Receivers" varchar, "Filters" varchar, "ReportType" varchar, "Tags" varchar, "First_TriggeringTime" varchar,
              "Second_TriggeringTime" varchar, "LessHrsLimitation" varchar, "Continue_AbsentDays" int, "ToEmployee" boolean)
LANGUAGE sql AS $$
    SELECT t.TemplateId, t.TemplateName, t.Message, CASE WHEN t.IsEnabled THEN 'Enabled' ELSE 'Disabled' END,
           coalesce(to_char(t.ModifiedDate, 'MM/DD/YYYY HH24:MI'), ''), t.Receivers, t.Filters, t.ReportType, t.Tags,
           t.First_TriggeringTime, t.Second_TriggeringTime, t.LessHrsLimitation, t.Continue_AbsentDays, t.ToEmployee
    FROM TA_Tbl_SMSTemplate t
    WHERE $1 = 0 OR t.TemplateId = $1
    ORDER BY t.TemplateId;
$$;

-- Status "Enable" or "Disable" for the templates of a comma-separated id list.
CREATE FUNCTION TA_SP_UpdatingSMSTemplateStaus(TemplateIds text, Status text, ModifiedBy int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_SMSTemplate SET IsEnabled = ($2 = 'Enable'), ModifiedBy = $3, ModifiedDate = now()
    WHERE TemplateId::text = ANY (string_to_array($1, ','));
$$;

CREATE FUNCTION TA_SP_SelectTagDetailsUsingTemplate(TemplateType text)
RETURNS TABLE("Tags" varchar)
LANGUAGE sql AS $$
    SELECT g.Tags FROM TA_Tbl_SMSTags g WHERE g.TagType = $1 ORDER BY g.Tags;
$$;

CREATE FUNCTION TA_SP_UpdatingSMSTemplateDetails(TemplateId int, Receivers text, First_TriggeringTime text,
    Second_TriggeringTime text, Message text, ModifiedBy text, ToEmployee int, LessHrsLimitation text,
    Continue_AbsentDays int, Filters text, ReportType text, Tags text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_SMSTemplate SET Receivers = $2, First_TriggeringTime = $3, Second_TriggeringTime = $4, Message = $5,
           ModifiedBy = nullif($6, '')::int, ToEmployee = ($7 = 1), LessHrsLimitation = $8, Continue_AbsentDays = $9,
           Filters = $10, ReportType = coalesce(nullif($11, ''), ReportType), Tags = $12, ModifiedDate = now()
    WHERE TA_Tbl_SMSTemplate.TemplateId = $1;
$$;

-- The user groups, each with status 1 when it is among the template's receivers.
CREATE FUNCTION TA_SP_selectUserGroupForSMS(TemplateId int)
RETURNS TABLE("groupId" int, "groupName" varchar, "status" int)
LANGUAGE sql AS $$
    SELECT g.groupId, g.groupName,
           CASE WHEN g.groupName = ANY (string_to_array(coalesce(t.Receivers, ''), ';')) THEN 1 ELSE 0 END
    FROM TA_Tbl_Usergroup g
    LEFT JOIN TA_Tbl_SMSTemplate t ON t.TemplateId = $1
    ORDER BY g.groupName;
$$;

CREATE FUNCTION TA_SP_SelectReceiversDetails(TemplateId int)
RETURNS TABLE("UsergroupId" int, "Status" int)
LANGUAGE sql AS $$
    SELECT g.groupId, 1 FROM TA_Tbl_Usergroup g JOIN TA_Tbl_SMSTemplate t ON t.TemplateId = $1
    WHERE g.groupName = ANY (string_to_array(coalesce(t.Receivers, ''), ';'));
$$;

-- The SMS sent (written by the sender): template, receivers, message, time and result.
CREATE TABLE TA_Tbl_SMSLog (
    LogId            serial PRIMARY KEY,
    TemplateName     varchar(100) NOT NULL,
    Receivers        varchar(1000),
    Message          varchar(1000),
    TriggeredTimings timestamp NOT NULL DEFAULT now(),
    Status           int NOT NULL
);

-- The log between two dates (MM/dd/yyyy) of a template, with receivers containing the text and
-- a status (0 all, 1 sent, 2 failed).
CREATE FUNCTION TA_SP_SelectLogDetails(ParentLevelId int, TemplateName text, Receivers text, FromDate text, ToDate text,
                                       Status int, UserGroupName text, GradeLevel text)
RETURNS TABLE("LogId" int, "TemplateName" varchar, "Receivers" varchar, "Message" varchar, "TriggeredTimings" text, "Status" text)
LANGUAGE sql AS $$
    SELECT l.LogId, l.TemplateName, l.Receivers, l.Message, to_char(l.TriggeredTimings, 'MM/DD/YYYY HH24:MI'),
           CASE l.Status WHEN 1 THEN 'Sent' ELSE 'Failed' END
    FROM TA_Tbl_SMSLog l
    WHERE l.TemplateName = $2 AND l.Receivers ILIKE '%' || coalesce($3, '') || '%'
      AND l.TriggeredTimings::date BETWEEN to_date($4, 'MM/DD/YYYY') AND to_date($5, 'MM/DD/YYYY')
      AND ($6 = 0 OR l.Status = $6)
    ORDER BY l.TriggeredTimings DESC;
$$;

-------------------------------------------------------------------------------------------------
-- M31 e-mailed report schedules
-------------------------------------------------------------------------------------------------
-- Domains registered for signing in from an e-mailed link; while one is, schedules send no link
-- options (empty unless configured).
CREATE TABLE TA_Tbl_EmailLinkDomain (
    DomainName varchar(200) PRIMARY KEY
);

CREATE FUNCTION TA_SP_LDAPLinkValidation()
RETURNS TABLE("DomainName" varchar)
LANGUAGE sql AS $$ SELECT d.DomainName FROM TA_Tbl_EmailLinkDomain d; $$;

-- The report pages that can be e-mailed (product data; the pages themselves are licensed).
CREATE TABLE TA_Tbl_EmailReport (
    PageId int PRIMARY KEY
);
INSERT INTO TA_Tbl_EmailReport (PageId) VALUES (183), (248), (249);

-- The e-mailable reports the group may view.
CREATE FUNCTION TA_SP_SelectReportsForEmailSchedule(UserGroupName text)
RETURNS TABLE("pageId" int, "displayName" varchar, "path" varchar)
LANGUAGE sql AS $$
    SELECT p.PageId, p.displayName, p.path
    FROM TA_Tbl_EmailReport r
    JOIN TA_Tbl_Page p ON p.PageId = r.PageId
    JOIN TA_Tbl_UserRights u ON u.PageId = p.PageId AND u.viewPrv = 1
    JOIN TA_Tbl_Usergroup g ON g.groupId = u.groupId AND g.groupName = $1
    ORDER BY p.PageId;
$$;

CREATE TABLE TA_Tbl_EmailSchedule (
    ScheduleId         serial PRIMARY KEY,
    ScheduleName       varchar(100) NOT NULL,
    ReportId           int NOT NULL,
    ReportName         varchar(200),
    Frequency          varchar(10) NOT NULL,
    DayToSend          varchar(10),
    DayFrom            varchar(10),
    DayTo              varchar(10),
    DateToSend         int,
    DateFrom           int,
    DateTo             int,
    TimeToSend         varchar(10),
    EmailSendType      int NOT NULL DEFAULT 0,
    Authentication     int NOT NULL DEFAULT 0,
    FileType           varchar(10),
    IsActive           int NOT NULL DEFAULT 1,
    ToWhom             int NOT NULL DEFAULT 0,
    TimeSendOption     int NOT NULL DEFAULT 0,
    Reminder_afterDays int NOT NULL DEFAULT 0,
    CreatedBy          int,
    CreatedDate        timestamp DEFAULT now(),
    Subject            varchar(500),
    EmailContent       text,
    Filters            text,
    ReportType         varchar(20),
    CompanyId          int
);

CREATE TABLE TA_Tbl_EmailScheduleMailIds (
    ScheduleId int NOT NULL,
    MailType   varchar(5) NOT NULL,
    EmailId    varchar(200) NOT NULL
);

CREATE TABLE TA_Tbl_EmailScheduleEmployee (
    ScheduleId       int NOT NULL,
    Employee_Code_Id varchar(50) NOT NULL
);

-- Mode "I" adds, "U" changes ScheduleId; 0 when another schedule has the name (any case).
CREATE FUNCTION TA_SP_InsertUpdateEmailScheduleDetails(ScheduleName text, ReportId int, Frequency text, DayToSend text,
    DayFrom text, DayTo text, DateToSend int, DateFrom int, DateTo int, TimeToSend text, CreatedBy int, EmailSendType int,
    Authentication int, FileType text, IsActive int, ScheduleId int, Mode text, ReportName text, ToWhom int,
    TimeSendOption int, Reminder_afterDays int)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE
    v_id int;
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_EmailSchedule s
               WHERE lower(s.ScheduleName) = lower(trim($1)) AND (Mode = 'I' OR s.ScheduleId <> $16)) THEN
        RETURN 0;
    END IF;
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_EmailSchedule (ScheduleName, ReportId, Frequency, DayToSend, DayFrom, DayTo, DateToSend, DateFrom,
            DateTo, TimeToSend, CreatedBy, EmailSendType, Authentication, FileType, IsActive, ReportName, ToWhom, TimeSendOption,
            Reminder_afterDays)
        VALUES (trim($1), $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $18, $19, $20, $21)
        RETURNING TA_Tbl_EmailSchedule.ScheduleId INTO v_id;
        RETURN v_id;
    END IF;
    UPDATE TA_Tbl_EmailSchedule s SET ScheduleName = trim($1), ReportId = $2, Frequency = $3, DayToSend = $4, DayFrom = $5,
        DayTo = $6, DateToSend = $7, DateFrom = $8, DateTo = $9, TimeToSend = $10, EmailSendType = $12, Authentication = $13,
        FileType = $14, IsActive = $15, ReportName = $18, ToWhom = $19, TimeSendOption = $20, Reminder_afterDays = $21
    WHERE s.ScheduleId = $16;
    RETURN $16;
END $$;

CREATE FUNCTION TA_SP_InsertUpdateEmailTemplate(ScheduleId int, Subject text, EmailContent text, Mode text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_EmailSchedule s SET Subject = $2, EmailContent = $3 WHERE s.ScheduleId = $1;
$$;

CREATE FUNCTION TA_SP_InsertUpdateEmailScheduleFilters(ScheduleId int, Filters text, ReportType text, Mode text, CompanyId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_EmailSchedule s SET Filters = $2, ReportType = $3, CompanyId = $5 WHERE s.ScheduleId = $1;
$$;

CREATE FUNCTION TA_SP_DeleteMailIDBeforeInserting(ScheduleId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_EmailScheduleMailIds m WHERE m.ScheduleId = $1;
$$;

CREATE FUNCTION TA_SP_InsertMailIds(ScheduleId int, MailType text, EmailId text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_EmailScheduleMailIds (ScheduleId, MailType, EmailId) VALUES ($1, $2, $3);
$$;

-- The chosen employees (emailScheduler_flag 1) of the XML of the employee list.
CREATE FUNCTION TA_SP_InsertAndUpdatEmployeeDetails(ScheduleId int, EmployeeXml text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_EmailScheduleEmployee e WHERE e.ScheduleId = $1;
    INSERT INTO TA_Tbl_EmailScheduleEmployee (ScheduleId, Employee_Code_Id)
    SELECT $1, x.code FROM xmltable('/*/*' PASSING xmlparse(document $2)
        COLUMNS code varchar PATH 'Employee_Code_Id', flag varchar PATH 'emailScheduler_flag') x
    WHERE x.flag IN ('1', 'true');
$$;

CREATE FUNCTION TA_SP_DeleteEmailScheduleEmployees(ScheduleId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_EmailScheduleEmployee e WHERE e.ScheduleId = $1;
$$;

-- The range a schedule reports today: 1 daily (yesterday), 2 weekly (the previous week from
-- DayFrom to DayTo, day names), 3 monthly (the previous month from day Prev_DateFrom to day
-- Prev_DateTo, cut at its last day). Dates as dd/MM/yyyy.
CREATE FUNCTION TA_SP_GetSampleWeekDays(Frequency int, DayFrom text, DayTo text, Prev_DateFrom int, Prev_DateTo int)
RETURNS TABLE("Fromdate" text, "Todate" text, "Frequency" int)
LANGUAGE plpgsql AS $$
DECLARE
    v_from date;
    v_to date;
    v_week date := current_date - extract(dow FROM current_date)::int - 7;   -- the Sunday that starts last week
    v_month date := (date_trunc('month', current_date) - interval '1 month')::date;
    v_last date := (date_trunc('month', current_date) - interval '1 day')::date;
    days text[] := ARRAY['Sunday', 'Monday', 'Tuesday', 'Wednesday', 'Thursday', 'Friday', 'Saturday'];
BEGIN
    IF Frequency = 2 THEN
        v_from := v_week + (array_position(days, DayFrom) - 1);
        v_to := v_week + (array_position(days, DayTo) - 1);
        IF v_to < v_from THEN
            v_to := v_to + 7;
        END IF;
    ELSIF Frequency = 3 THEN
        v_from := least(v_month + (Prev_DateFrom - 1), v_last);
        v_to := least(v_month + (Prev_DateTo - 1), v_last);
    ELSE
        v_from := current_date - 1;
        v_to := current_date - 1;
    END IF;
    IF v_from IS NULL OR v_to IS NULL THEN
        RETURN;
    END IF;
    RETURN QUERY SELECT to_char(v_from, 'DD/MM/YYYY'), to_char(v_to, 'DD/MM/YYYY'), Frequency;
END $$;

CREATE FUNCTION TA_SP_GetEmployeeEmailIds(EmployeeCodes text)
RETURNS TABLE("Email" text)
LANGUAGE sql AS $$
    SELECT string_agg(e.EmailId, ';' ORDER BY e.Employee_Code_Id) FROM TA_Tbl_Employee e
    WHERE e.Employee_Code_Id = ANY (string_to_array($1, ',')) AND coalesce(e.EmailId, '') <> '';
$$;

-------------------------------------------------------------------------------------------------
-- M33 landmarks and geofences
-------------------------------------------------------------------------------------------------
-- Named places: a street address or map coordinates, with a radius in metres.
CREATE TABLE TA_Tbl_Landmark (
    LandmarkId   serial PRIMARY KEY,
    Options      varchar(50),
    LocationName varchar(200) NOT NULL,
    Radius       int NOT NULL DEFAULT 0,
    Description  varchar(500),
    Address      varchar(500),
    City         varchar(100),
    State        varchar(100),
    Country      varchar(100),
    Latitude     varchar(30),
    Longitude    varchar(30),
    CreatedBy    int,
    CreatedDate  timestamp DEFAULT now(),
    ModifiedDate timestamp
);

-- A company's geofence over landmarks (its polygon's corners), and the employees allocated to it.
CREATE TABLE TA_Tbl_GeoFencing (
    FencingId    serial PRIMARY KEY,
    Fencing_Name varchar(200) NOT NULL,
    CompanyId    int NOT NULL,
    LandmarkIds  varchar(1000) NOT NULL,
    CreatedBy    int,
    CreatedDate  timestamp DEFAULT now()
);

CREATE TABLE TA_Tbl_GeoFencingEmployee (
    FencingId  int NOT NULL,
    EmployeeId int NOT NULL
);

CREATE FUNCTION TA_SP_GetLandmarkDetails(LandmarkId int)
RETURNS TABLE("id" int, "Options" varchar, "LocationName" varchar, "Radius" int, "Description" varchar, "Address" varchar,
              "City" varchar, "State" varchar, "Country" varchar, "latitude" varchar, "longitude" varchar)
LANGUAGE sql AS $$
    SELECT l.LandmarkId, l.Options, l.LocationName, l.Radius, l.Description, l.Address, l.City, l.State, l.Country,
           l.Latitude, l.Longitude
    FROM TA_Tbl_Landmark l WHERE $1 = 0 OR l.LandmarkId = $1 ORDER BY l.LandmarkId;
$$;

CREATE FUNCTION TA_SP_CheckDuplicateLandmarkName(LocationName text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Landmark l WHERE lower(l.LocationName) = lower(trim($1));
$$;

CREATE FUNCTION TA_SP_InsertGeoLocationDetails(Options text, LocationName text, Radius int, Description text, Address text,
    City text, State text, Country text, Latitude text, Longitude text, CreatedBy text, Mode text, LandmarkId bigint)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'U' THEN
        UPDATE TA_Tbl_Landmark l SET Options = $1, LocationName = trim($2), Radius = $3, Description = $4, Address = $5,
            City = $6, State = $7, Country = $8, Latitude = $9, Longitude = $10, ModifiedDate = now()
        WHERE l.LandmarkId = $13;
    ELSE
        INSERT INTO TA_Tbl_Landmark (Options, LocationName, Radius, Description, Address, City, State, Country, Latitude,
                                     Longitude, CreatedBy)
        VALUES ($1, trim($2), $3, $4, $5, $6, $7, $8, $9, $10, nullif($11, '')::int);
    END IF;
END $$;

CREATE FUNCTION TA_SP_CheckGEOLocationUtilization(LandmarkId bigint)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_GeoFencing f WHERE $1::text = ANY (string_to_array(f.LandmarkIds, ','));
$$;

-- Landmarks of a comma-separated id list; one a geofence uses is kept.
CREATE FUNCTION TA_SP_DeleteGEOLocationDetails(LandmarkIds text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_Landmark l
    WHERE l.LandmarkId::text = ANY (string_to_array($1, ','))
      AND NOT EXISTS (SELECT 1 FROM TA_Tbl_GeoFencing f WHERE l.LandmarkId::text = ANY (string_to_array(f.LandmarkIds, ',')));
$$;

-- CompanyId is what the page stores: the position of the company in its company list.
CREATE FUNCTION TA_SP_GetFencingDetails(FencingId int)
RETURNS TABLE("FencingId" int, "Fencing_Name" varchar, "CompanyId" int, "CompanyName" varchar, "LandmarkId" varchar, "Landmarks" text)
LANGUAGE sql AS $$
    SELECT f.FencingId, f.Fencing_Name, f.CompanyId,
           (SELECT o.LevelName FROM TA_Tbl_Org_Levels o WHERE o.IsDeleted = 0 AND coalesce(o.ParentLevelId, 0) = 0
            ORDER BY o.LevelName OFFSET f.CompanyId LIMIT 1),
           f.LandmarkIds,
           (SELECT string_agg(l.LocationName, ', ' ORDER BY l.LandmarkId) FROM TA_Tbl_Landmark l
            WHERE l.LandmarkId::text = ANY (string_to_array(f.LandmarkIds, ',')))
    FROM TA_Tbl_GeoFencing f WHERE $1 = 0 OR f.FencingId = $1 ORDER BY f.FencingId;
$$;

-- Landmark ids come comma-separated, possibly with a trailing comma.
CREATE FUNCTION TA_SP_InsertUpdateGeoFencing(Mode text, Fencing_Name text, CompanyId int, CreatedBy int, LandmarkIds text,
                                             FencingId int)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_ids text := array_to_string(array_remove(string_to_array($5, ','), ''), ',');
BEGIN
    IF Mode = 'U' THEN
        UPDATE TA_Tbl_GeoFencing f SET Fencing_Name = trim($2), CompanyId = $3, LandmarkIds = v_ids WHERE f.FencingId = $6;
    ELSE
        INSERT INTO TA_Tbl_GeoFencing (Fencing_Name, CompanyId, LandmarkIds, CreatedBy) VALUES (trim($2), $3, v_ids, $4);
    END IF;
END $$;

CREATE FUNCTION TA_SP_CheckGEOFencingUtilization(FencingId bigint)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_GeoFencingEmployee e WHERE e.FencingId = $1;
$$;

CREATE FUNCTION TA_SP_DeleteGEOFencingDetails(FencingIds text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_GeoFencing f WHERE f.FencingId::text = ANY (string_to_array($1, ','))
      AND NOT EXISTS (SELECT 1 FROM TA_Tbl_GeoFencingEmployee e WHERE e.FencingId = f.FencingId);
$$;

-- Reader mappings (which terminal feeds which entrance): only the terminal they use.
CREATE TABLE IF NOT EXISTS TA_Tbl_ReaderMapping (
    ReaderMapping_Id serial PRIMARY KEY,
    Terminal_Id      int NOT NULL
);
