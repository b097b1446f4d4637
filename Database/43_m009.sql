-- Devices, sync, landmarks, attendance policy, SMS alerts and e-mailed report schedules (m009).
-- Some tables come from later files (zz_m009_borrowed.sql), so bodies are checked when called.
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
