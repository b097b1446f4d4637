-- Masters of leave types (M13), attendance codes (M15), overtime types (M16), entrances (M20)
-- and punch types (M21): their tables and the functions their business classes call.
-- Lists of ids come from the pages as comma-separated text ("3,7,9").

CREATE OR REPLACE FUNCTION TA_Fn_IdList(Ids text)
RETURNS SETOF int LANGUAGE sql IMMUTABLE AS $$
    SELECT trim(s)::int FROM unnest(string_to_array(COALESCE(Ids, ''), ',')) s WHERE trim(s) ~ '^[0-9]+$';
$$;

------------------------------------------------------------------------------------------------
-- M13 Leave types. Category, type and religion 0 and gender "All" mean the type is for everyone.
------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_LeaveType (
    LeaveType_Id       serial PRIMARY KEY,
    LeaveType          varchar(100) NOT NULL,
    LeaveDescription   varchar(500),
    EmployeeCategorys  int NOT NULL DEFAULT 0,
    EmployeeTypes      int NOT NULL DEFAULT 0,
    Gender             varchar(20) NOT NULL DEFAULT 'All',
    Religions          int NOT NULL DEFAULT 0,
    CountFactor        boolean NOT NULL DEFAULT false,
    IsProrataRequired  boolean NOT NULL DEFAULT false,
    IsDocProofRequired boolean NOT NULL DEFAULT false,
    IsDeleted          boolean NOT NULL DEFAULT false,
    CreatedBy          int,
    CreatedDate        timestamp DEFAULT now(),
    ModifiedBy         int,
    ModifiedDate       timestamp
);

-- Leave types with the names of their category, type and religion. LeaveTypeId 0 gives all of
-- them; deleted ones only to SuperAdmin.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveTypeDetailsById(LeaveTypeId int, UserGroupName text)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" varchar, "LeaveDescription" varchar,
              "EmployeeCategorys" int, "EmployeeTypes" int, "Gender" varchar, "Religions" int,
              "EmployeeCategory" varchar, "EmployeeType" varchar, "Religion" varchar,
              "CountFactor" boolean, "IsProrataRequired" boolean, "IsDocProofRequired" boolean,
              "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT l.LeaveType_Id, l.LeaveType, l.LeaveDescription, l.EmployeeCategorys, l.EmployeeTypes,
           l.Gender, l.Religions, c.CategoryName, t.TypeName, r.Name,
           l.CountFactor, l.IsProrataRequired, l.IsDocProofRequired, l.IsDeleted
    FROM TA_Tbl_LeaveType l
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = l.EmployeeCategorys
    LEFT JOIN TA_Tbl_EmployeeType t ON t.TypeId = l.EmployeeTypes
    LEFT JOIN TA_Tbl_Religion r ON r.Id = l.Religions
    WHERE (LeaveTypeId = 0 OR l.LeaveType_Id = LeaveTypeId)
      AND (l.IsDeleted = false OR UserGroupName = 'SuperAdmin')
    ORDER BY l.LeaveType;
END $$;

-- Number of leave types with this name.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveType_Insert(LeaveType text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeaveType l WHERE lower(l.LeaveType) = lower(trim($1));
$$;

-- Number of other leave types with this name.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveType_Update(LeaveType text, LeaveTypeId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeaveType l
    WHERE lower(l.LeaveType) = lower(trim($1)) AND l.LeaveType_Id <> $2;
$$;

-- "count,name" of the active count-factor leave types other than LeaveTypeId (only one may be).
CREATE OR REPLACE FUNCTION TA_SP_CheckCountFacorLeaveTypes(LeaveTypeId int)
RETURNS TABLE("Result" text) LANGUAGE sql AS $$
    SELECT count(*)::text || ',' || COALESCE(string_agg(l.LeaveType, ' '), '')
    FROM TA_Tbl_LeaveType l
    WHERE l.CountFactor AND l.IsDeleted = false AND l.LeaveType_Id <> $1;
$$;

-- Adds a leave type (LeaveTypeId 0) or changes one.
CREATE OR REPLACE FUNCTION TA_SP_InsertLeaveTypeDetails(LeaveType text, LeaveDescription text, EmployeeId int,
    EmployeeCategory int, EmployeeType int, Gender text, Religion int, CountFactor int,
    IsProrataRequired int, IsDocProofRequired int, LeaveTypeId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF LeaveTypeId = 0 THEN
        INSERT INTO TA_Tbl_LeaveType (LeaveType, LeaveDescription, EmployeeCategorys, EmployeeTypes, Gender,
            Religions, CountFactor, IsProrataRequired, IsDocProofRequired, CreatedBy)
        VALUES (trim(LeaveType), LeaveDescription, EmployeeCategory, EmployeeType, Gender, Religion,
            CountFactor = 1, IsProrataRequired = 1, IsDocProofRequired = 1, EmployeeId);
    ELSE
        UPDATE TA_Tbl_LeaveType l SET LeaveType = trim(TA_SP_InsertLeaveTypeDetails.LeaveType),
            LeaveDescription = TA_SP_InsertLeaveTypeDetails.LeaveDescription,
            EmployeeCategorys = EmployeeCategory, EmployeeTypes = EmployeeType,
            Gender = TA_SP_InsertLeaveTypeDetails.Gender, Religions = Religion,
            CountFactor = TA_SP_InsertLeaveTypeDetails.CountFactor = 1,
            IsProrataRequired = TA_SP_InsertLeaveTypeDetails.IsProrataRequired = 1,
            IsDocProofRequired = TA_SP_InsertLeaveTypeDetails.IsDocProofRequired = 1,
            ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE l.LeaveType_Id = LeaveTypeId;
    END IF;
END $$;

-- Marks leave types deleted (Mode 'Delete'), active again ('Restore') or removes them ('PermanentDelete').
CREATE OR REPLACE FUNCTION TA_SP_DeleteLeaveTypes(Mode text, LeaveTypeIds text, EmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_LeaveType WHERE LeaveType_Id IN (SELECT TA_Fn_IdList(LeaveTypeIds));
    ELSE
        UPDATE TA_Tbl_LeaveType SET IsDeleted = (Mode = 'Delete'), ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE LeaveType_Id IN (SELECT TA_Fn_IdList(LeaveTypeIds));
    END IF;
END $$;

-- Number of active leave types with the name of this deleted one (restoring it would repeat it).
CREATE OR REPLACE FUNCTION TA_SP_CheckRestoreLeaveType(LeaveTypeId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeaveType l JOIN TA_Tbl_LeaveType d ON lower(d.LeaveType) = lower(l.LeaveType)
    WHERE d.LeaveType_Id = $1 AND l.LeaveType_Id <> $1 AND l.IsDeleted = false;
$$;

------------------------------------------------------------------------------------------------
-- M15 Attendance codes: a code that stands for Absent, Present or Leave, per company (0 = all).
------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_AttandanceCode (
    AttandanceID    serial PRIMARY KEY,
    AttandanceCode  varchar(50) NOT NULL,
    AttandanceValue varchar(20) NOT NULL,
    CompanyID       int NOT NULL DEFAULT 0,
    IsDeleted       boolean NOT NULL DEFAULT false,
    CreatedBy       int,
    CreatedDate     timestamp DEFAULT now(),
    ModifiedBy      int,
    ModifiedDate    timestamp
);

-- Attendance codes: one (AttandanceID) or all (0); IsDeleted 'No' leaves deleted ones out.
-- Code and value filter by part of the text, CompanyId (0 = any) by company.
CREATE OR REPLACE FUNCTION TA_SP_SelectAttandanceByID(AttandanceID int, IsDeleted text, AttandanceCode text,
    Attandance text, CompanyId int)
RETURNS TABLE("AttandanceID" int, "AttandanceCode" varchar, "AttandanceValue" varchar, "CompanyID" int,
              "CompanyName" varchar, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT a.AttandanceID, a.AttandanceCode, a.AttandanceValue, a.CompanyID, o.LevelName, a.IsDeleted
    FROM TA_Tbl_AttandanceCode a LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = a.CompanyID
    WHERE (TA_SP_SelectAttandanceByID.AttandanceID = 0 OR a.AttandanceID = TA_SP_SelectAttandanceByID.AttandanceID)
      AND (TA_SP_SelectAttandanceByID.IsDeleted <> 'No' OR a.IsDeleted = false)
      AND a.AttandanceCode ILIKE '%' || COALESCE(TA_SP_SelectAttandanceByID.AttandanceCode, '') || '%'
      AND a.AttandanceValue ILIKE '%' || COALESCE(Attandance, '') || '%'
      AND (TA_SP_SelectAttandanceByID.CompanyId = 0 OR a.CompanyID = TA_SP_SelectAttandanceByID.CompanyId)
    ORDER BY a.AttandanceCode;
END $$;

-- RecCount: active codes other than AttandanceID with the same code in the same company. An empty
-- code (a restore) checks the stored code of AttandanceID.
CREATE OR REPLACE FUNCTION TA_SP_CheckAttandance(AttandanceID int, AttandanceCode text, Attandance text,
    CompanyId int, Mode text)
RETURNS TABLE("RecCount" int) LANGUAGE plpgsql AS $$
DECLARE
    v_code text := trim(COALESCE(AttandanceCode, ''));
    v_company int := CompanyId;
BEGIN
    IF v_code = '' THEN
        SELECT a.AttandanceCode, a.CompanyID INTO v_code, v_company FROM TA_Tbl_AttandanceCode a
        WHERE a.AttandanceID = TA_SP_CheckAttandance.AttandanceID;
    END IF;
    RETURN QUERY
    SELECT count(*)::int FROM TA_Tbl_AttandanceCode a
    WHERE lower(a.AttandanceCode) = lower(v_code) AND a.CompanyID = v_company AND a.IsDeleted = false
      AND (Mode = 'I' OR a.AttandanceID <> TA_SP_CheckAttandance.AttandanceID);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertAttandance(AttandanceCode text, Attandance text, CompanyId int, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_AttandanceCode (AttandanceCode, AttandanceValue, CompanyID, CreatedBy)
    VALUES (trim($1), $2, $3, $4);
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateAttandance(AttandanceID int, AttandanceCode text, Attandance text,
    CompanyId int, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_AttandanceCode SET AttandanceCode = trim($2), AttandanceValue = $3, CompanyID = $4,
        ModifiedBy = $5, ModifiedDate = now()
    WHERE AttandanceID = $1;
$$;

-- Marks codes deleted ('Delete'), active again ('Restore') or removes them ('PermanentDelete').
CREATE OR REPLACE FUNCTION TA_SP_DeleteAttandance(Mode text, AttandanceIds text, EmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_AttandanceCode WHERE AttandanceID IN (SELECT TA_Fn_IdList(AttandanceIds));
    ELSE
        UPDATE TA_Tbl_AttandanceCode SET IsDeleted = (Mode = 'Delete'), ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE AttandanceID IN (SELECT TA_Fn_IdList(AttandanceIds));
    END IF;
END $$;

------------------------------------------------------------------------------------------------
-- M16 Overtime types: a name for overtime on a WorkingDay, WeeklyOff or Holiday, per company.
------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_OtType (
    OtTypeID     serial PRIMARY KEY,
    OtType       varchar(100) NOT NULL,
    OtValue      varchar(20) NOT NULL,
    CompanyID    int NOT NULL DEFAULT 0,
    IsDeleted    boolean NOT NULL DEFAULT false,
    CreatedBy    int,
    CreatedDate  timestamp DEFAULT now(),
    ModifiedBy   int,
    ModifiedDate timestamp
);

-- Overtime types: one (OtTypeID) or all (0); IsDeleted 'No' leaves deleted ones out.
CREATE OR REPLACE FUNCTION TA_SP_SelectOtTypeByID(OtTypeID int, IsDeleted text, OtType text, OtValue text, CompanyId int)
RETURNS TABLE("OtTypeID" int, "OtType" varchar, "OtValue" varchar, "CompanyID" int, "CompanyName" varchar,
              "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT t.OtTypeID, t.OtType, t.OtValue, t.CompanyID, o.LevelName, t.IsDeleted
    FROM TA_Tbl_OtType t LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = t.CompanyID
    WHERE (TA_SP_SelectOtTypeByID.OtTypeID = 0 OR t.OtTypeID = TA_SP_SelectOtTypeByID.OtTypeID)
      AND (TA_SP_SelectOtTypeByID.IsDeleted <> 'No' OR t.IsDeleted = false)
      AND t.OtType ILIKE '%' || COALESCE(TA_SP_SelectOtTypeByID.OtType, '') || '%'
      AND t.OtValue ILIKE '%' || COALESCE(TA_SP_SelectOtTypeByID.OtValue, '') || '%'
      AND (TA_SP_SelectOtTypeByID.CompanyId = 0 OR t.CompanyID = TA_SP_SelectOtTypeByID.CompanyId)
    ORDER BY t.OtType;
END $$;

-- RecCount: active overtime types other than OtTypeID with the same name in the same company.
CREATE OR REPLACE FUNCTION TA_SP_CheckOtType(OtType text, OtValue text, CompanyId int, OtTypeID int, Mode text)
RETURNS TABLE("RecCount" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_OtType t
    WHERE lower(t.OtType) = lower(trim($1)) AND t.CompanyID = $3 AND t.IsDeleted = false
      AND ($5 = 'I' OR t.OtTypeID <> $4);
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertOtType(OtType text, OtValue text, CompanyId int, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_OtType (OtType, OtValue, CompanyID, CreatedBy) VALUES (trim($1), $2, $3, $4);
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateOtType(OtTypeID int, OtType text, OtValue text, CompanyId int, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_OtType SET OtType = trim($2), OtValue = $3, CompanyID = $4, ModifiedBy = $5, ModifiedDate = now()
    WHERE OtTypeID = $1;
$$;

-- Marks an overtime type deleted ('Delete'), active again ('Restore') or removes it
-- ('PermanentDelete'); returns the rows changed.
CREATE OR REPLACE FUNCTION TA_SP_DeleteOtType(Mode text, OtTypeID int, EmployeeId int)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE
    n int;
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_OtType t WHERE t.OtTypeID = TA_SP_DeleteOtType.OtTypeID;
    ELSE
        UPDATE TA_Tbl_OtType t SET IsDeleted = (Mode = 'Delete'), ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE t.OtTypeID = TA_SP_DeleteOtType.OtTypeID;
    END IF;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END $$;

------------------------------------------------------------------------------------------------
-- M20 Entrances: a named door of an organisation entry with its in and out terminals.
------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_Entrance (
    Entrance_Id          serial PRIMARY KEY,
    Entrance_Name        varchar(100) NOT NULL,
    Entrance_Description varchar(500),
    LevelId              int NOT NULL DEFAULT 0,
    NoOfInTerminals      int NOT NULL DEFAULT 0,
    NoOfOutTerminals     int NOT NULL DEFAULT 0,
    IsDeleted            boolean NOT NULL DEFAULT false,
    CreatedBy            int,
    CreatedDate          timestamp DEFAULT now(),
    ModifiedBy           int,
    ModifiedDate         timestamp
);

-- The terminals of an entrance, In or Out, in the order they were picked.
CREATE TABLE TA_Tbl_EntranceTerminal (
    EntranceTerminal_Id serial PRIMARY KEY,
    Entrance_Id         int NOT NULL REFERENCES TA_Tbl_Entrance (Entrance_Id) ON DELETE CASCADE,
    Terminal_Id         int NOT NULL,
    InOut               varchar(3) NOT NULL
);

-- Entrances with their organisation entry (ID, Name): one or all (EntranceId 0); deleted ones
-- only to SuperAdmin.
CREATE OR REPLACE FUNCTION TA_SP_SelectEntranceDetailsByID(EntranceId int, UserGroupName text)
RETURNS TABLE("Entrance_Id" int, "Entrance_Name" varchar, "Entrance_Description" varchar, "ID" int,
              "Name" varchar, "NoOfInTerminals" int, "NoOfOutTerminals" int, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT e.Entrance_Id, e.Entrance_Name, e.Entrance_Description, e.LevelId, o.LevelName,
           e.NoOfInTerminals, e.NoOfOutTerminals, e.IsDeleted
    FROM TA_Tbl_Entrance e LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = e.LevelId
    WHERE (EntranceId = 0 OR e.Entrance_Id = EntranceId)
      AND (e.IsDeleted = false OR UserGroupName = 'SuperAdmin')
    ORDER BY e.Entrance_Name;
END $$;

-- Number of active entrances of the organisation entry with this name.
CREATE OR REPLACE FUNCTION TA_SP_CheckEntrance_Insert(EntranceName text, LevelId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Entrance e
    WHERE lower(e.Entrance_Name) = lower(trim($1)) AND e.LevelId = $2 AND e.IsDeleted = false;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckEntrance_Update(EntranceId int, EntranceName text, LevelId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Entrance e
    WHERE lower(e.Entrance_Name) = lower(trim($2)) AND e.LevelId = $3 AND e.IsDeleted = false
      AND e.Entrance_Id <> $1;
$$;

-- Number of manual punches made on the entrance's terminals (an entrance in use is kept).
CREATE OR REPLACE FUNCTION TA_SP_CheckEntrance_Delete(EntranceId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ManualEntry m
    WHERE m.InTerminal IN (SELECT et.Terminal_Id FROM TA_Tbl_EntranceTerminal et WHERE et.Entrance_Id = $1 AND et.InOut = 'In')
       OR m.OutTerminal IN (SELECT et.Terminal_Id FROM TA_Tbl_EntranceTerminal et WHERE et.Entrance_Id = $1 AND et.InOut = 'Out');
$$;

-- Number of active entrances with the name and organisation entry of this deleted one.
CREATE OR REPLACE FUNCTION TA_SP_CheckRestoreEntrance(EntranceId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Entrance e JOIN TA_Tbl_Entrance d
        ON lower(d.Entrance_Name) = lower(e.Entrance_Name) AND d.LevelId = e.LevelId
    WHERE d.Entrance_Id = $1 AND e.Entrance_Id <> $1 AND e.IsDeleted = false;
$$;

-- Adds (Mode 'I') or changes ('U') an entrance; its terminals are the comma-separated ids.
CREATE OR REPLACE FUNCTION TA_SP_InsertEntranceDetails(Mode text, EntranceId int, EntranceName text,
    EntranceDescription text, LevelId int, NoOfInTerminals int, NoOfOutTerminals int,
    InTerminalIds text, OutTerminalIds text, EmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_id int := EntranceId;
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_Entrance (Entrance_Name, Entrance_Description, LevelId, NoOfInTerminals, NoOfOutTerminals, CreatedBy)
        VALUES (trim(EntranceName), EntranceDescription, TA_SP_InsertEntranceDetails.LevelId,
                TA_SP_InsertEntranceDetails.NoOfInTerminals, TA_SP_InsertEntranceDetails.NoOfOutTerminals, EmployeeId)
        RETURNING Entrance_Id INTO v_id;
    ELSE
        UPDATE TA_Tbl_Entrance e SET Entrance_Name = trim(EntranceName), Entrance_Description = EntranceDescription,
            LevelId = TA_SP_InsertEntranceDetails.LevelId, NoOfInTerminals = TA_SP_InsertEntranceDetails.NoOfInTerminals,
            NoOfOutTerminals = TA_SP_InsertEntranceDetails.NoOfOutTerminals, ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE e.Entrance_Id = v_id;
        DELETE FROM TA_Tbl_EntranceTerminal et WHERE et.Entrance_Id = v_id;
    END IF;
    INSERT INTO TA_Tbl_EntranceTerminal (Entrance_Id, Terminal_Id, InOut)
    SELECT v_id, i, 'In' FROM TA_Fn_IdList(InTerminalIds) i;
    INSERT INTO TA_Tbl_EntranceTerminal (Entrance_Id, Terminal_Id, InOut)
    SELECT v_id, i, 'Out' FROM TA_Fn_IdList(OutTerminalIds) i;
END $$;

-- Marks entrances deleted ('TemporaryDelete'), active again ('Restore') or removes them ('PermanentDelete').
CREATE OR REPLACE FUNCTION TA_SP_DeleteEntrances(Mode text, EntranceIds text, EmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_Entrance WHERE Entrance_Id IN (SELECT TA_Fn_IdList(EntranceIds));
    ELSE
        UPDATE TA_Tbl_Entrance SET IsDeleted = (Mode = 'TemporaryDelete'), ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE Entrance_Id IN (SELECT TA_Fn_IdList(EntranceIds));
    END IF;
END $$;

-- The active terminals an entrance may take: those of no active entrance ('I'), or of none but
-- this one ('U').
CREATE OR REPLACE FUNCTION TA_SP_SelectTerminalDetailsForEntrance(Mode text, EntranceId int)
RETURNS TABLE("Terminal_Id" int, "Terminal_ReaderID" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT t.Terminal_Id, t.Terminal_ReaderID FROM TA_Tbl_Terminal t
    WHERE t.IsDeleted = false
      AND NOT EXISTS (SELECT 1 FROM TA_Tbl_EntranceTerminal et JOIN TA_Tbl_Entrance e ON e.Entrance_Id = et.Entrance_Id
                      WHERE et.Terminal_Id = t.Terminal_Id AND e.IsDeleted = false
                        AND (Mode = 'I' OR e.Entrance_Id <> EntranceId))
    ORDER BY t.Terminal_ReaderID;
END $$;

------------------------------------------------------------------------------------------------
-- M21 Punch types: the code (Value) a terminal sends for a punch type (In, Out, ShiftIn, ...).
------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_PunchType (
    PunchType_Id serial PRIMARY KEY,
    Terminal_Id  int NOT NULL,
    PunchType    varchar(20) NOT NULL,
    Value        varchar(50) NOT NULL,
    IsDeleted    boolean NOT NULL DEFAULT false,
    CreatedBy    int,
    CreatedDate  timestamp DEFAULT now(),
    ModifiedBy   int,
    ModifiedDate timestamp
);

-- Punch types with their terminal: one or all (PunchTypeId 0); deleted ones only to SuperAdmin.
CREATE OR REPLACE FUNCTION TA_SP_Select_PunchTypeDetailsById(PunchTypeId int, UserGroupName text)
RETURNS TABLE("PunchType_Id" int, "Terminal_Id" int, "Terminal_ReaderID" varchar, "PunchType" varchar,
              "Value" varchar, "IsDeleted" boolean) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT p.PunchType_Id, p.Terminal_Id, t.Terminal_ReaderID, p.PunchType, p.Value, p.IsDeleted
    FROM TA_Tbl_PunchType p LEFT JOIN TA_Tbl_Terminal t ON t.Terminal_Id = p.Terminal_Id
    WHERE (PunchTypeId = 0 OR p.PunchType_Id = PunchTypeId)
      AND (p.IsDeleted = false OR UserGroupName = 'SuperAdmin')
    ORDER BY t.Terminal_ReaderID, p.PunchType;
END $$;

-- Adds (Mode 'I') or changes ('U') a punch type. Returns 1 without saving when another active
-- punch type of the terminal has the same punch type or the same value, else 0.
CREATE OR REPLACE FUNCTION TA_SP_Update_PunchTypeDetails(Mode text, PunchTypeId int, TerminalId int,
    PunchType text, Value text, EmployeeId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_PunchType p
               WHERE p.Terminal_Id = TerminalId AND p.IsDeleted = false AND p.PunchType_Id <> PunchTypeId
                 AND (p.PunchType = TA_SP_Update_PunchTypeDetails.PunchType
                      OR lower(p.Value) = lower(trim(TA_SP_Update_PunchTypeDetails.Value)))) THEN
        RETURN 1;
    END IF;
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_PunchType (Terminal_Id, PunchType, Value, CreatedBy)
        VALUES (TerminalId, TA_SP_Update_PunchTypeDetails.PunchType, trim(TA_SP_Update_PunchTypeDetails.Value), EmployeeId);
    ELSE
        UPDATE TA_Tbl_PunchType p SET Terminal_Id = TerminalId, PunchType = TA_SP_Update_PunchTypeDetails.PunchType,
            Value = trim(TA_SP_Update_PunchTypeDetails.Value), ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE p.PunchType_Id = PunchTypeId;
    END IF;
    RETURN 0;
END $$;

-- Number of manual punches made with this punch type on its terminal (a punch type in use is kept).
CREATE OR REPLACE FUNCTION TA_SP_CheckPunchTypes_Delete(PunchTypeId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ManualEntry m JOIN TA_Tbl_PunchType p ON p.PunchType_Id = $1
    WHERE (m.InTerminal = p.Terminal_Id AND m.InPunchType = p.PunchType)
       OR (m.OutTerminal = p.Terminal_Id AND m.OutPunchType = p.PunchType);
$$;

-- Number of active punch types of the terminal that the deleted one would repeat.
CREATE OR REPLACE FUNCTION TA_SP_CheckRestorePunchTypes(PunchTypeId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_PunchType p JOIN TA_Tbl_PunchType d ON d.Terminal_Id = p.Terminal_Id
        AND (d.PunchType = p.PunchType OR lower(d.Value) = lower(p.Value))
    WHERE d.PunchType_Id = $1 AND p.PunchType_Id <> $1 AND p.IsDeleted = false;
$$;

-- Marks punch types deleted ('TemporaryDelete'), active again ('Restore') or removes them ('PermanentDelete').
CREATE OR REPLACE FUNCTION TA_SP_DeletePunchTypes(Mode text, PunchTypeIds text, EmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_PunchType WHERE PunchType_Id IN (SELECT TA_Fn_IdList(PunchTypeIds));
    ELSE
        UPDATE TA_Tbl_PunchType SET IsDeleted = (Mode = 'TemporaryDelete'), ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE PunchType_Id IN (SELECT TA_Fn_IdList(PunchTypeIds));
    END IF;
END $$;

------------------------------------------------------------------------------------------------
-- Look-ups and in-use checks of the leave types.
------------------------------------------------------------------------------------------------
-- Active religions (Id, Name).
CREATE OR REPLACE FUNCTION TA_SP_SelectReligion()
RETURNS TABLE("Id" int, "Name" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT r.Id, r.Name FROM TA_Tbl_Religion r WHERE r.IsDeleted = 0 ORDER BY r.Name;
END $$;

-- Number of leave policies that give this leave type.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveType(LeaveTypeId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_LeavePolicyDetails d WHERE d.LeaveType_Id = LeaveTypeId)::int;
END $$;

-- Number of leave applications of this leave type.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveType_LeaveApp(LeaveTypeId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_LeaveApplication a WHERE a.LeaveType_Id = LeaveTypeId)::int;
END $$;

-- Number of leave policies and leave applications that use any of these leave types.
CREATE OR REPLACE FUNCTION TA_SP_CheckPermanentDeleteLeaveTypes(LeaveTypeIds text)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN ((SELECT count(*) FROM TA_Tbl_LeavePolicyDetails d WHERE d.LeaveType_Id IN (SELECT TA_Fn_IdList(LeaveTypeIds)))
          + (SELECT count(*) FROM TA_Tbl_LeaveApplication a WHERE a.LeaveType_Id IN (SELECT TA_Fn_IdList(LeaveTypeIds))))::int;
END $$;

------------------------------------------------------------------------------------------------
-- M14 Leave policies: a policy for a company and an employee category, type, gender and religion
-- (0 and "All" = any), its permission and comp-off rules, and its rules per leave type.
------------------------------------------------------------------------------------------------
-- Work-from-home leave types take only the counting rules of a policy.
ALTER TABLE TA_Tbl_LeaveType ADD COLUMN IF NOT EXISTS isWFH int NOT NULL DEFAULT 0;
-- The leave policy a designation gives its employees.
ALTER TABLE TA_Tbl_Designation ADD COLUMN IF NOT EXISTS LeavePolicyId int;

CREATE TABLE TA_Tbl_LeavePolicy (
    LeavePolicy_Id                serial PRIMARY KEY,
    PolicyName                    varchar(100) NOT NULL,
    Permission_MaxHrs_Month       varchar(10),
    Permission_MaxInstances_Month int NOT NULL DEFAULT 0,
    Permission_MaxHrs_Instance    varchar(10),
    Permission_MinHrs_Instance    varchar(10),
    PermissionBeforeLeave         boolean NOT NULL DEFAULT false,
    PermissionAfterLeave          boolean NOT NULL DEFAULT false,
    OtHourWise                    boolean NOT NULL DEFAULT false,
    OtDayWise                     boolean NOT NULL DEFAULT false,
    OtMinHrs                      varchar(10),
    FullDayOTMinHrs               varchar(10),
    CompOffValidDays              int NOT NULL DEFAULT 0,
    EmployeeCategory              int NOT NULL DEFAULT 0,
    EmployeeType                  int NOT NULL DEFAULT 0,
    Gender                        varchar(20) NOT NULL DEFAULT 'All',
    Religion                      int NOT NULL DEFAULT 0,
    CompanyID                     int NOT NULL DEFAULT 0,
    IsDeleted                     boolean NOT NULL DEFAULT false,
    CreatedBy                     int,
    CreatedDate                   timestamp DEFAULT now(),
    ModifiedBy                    int,
    ModifiedDate                  timestamp
);

CREATE TABLE TA_Tbl_LeavePolicyDetails (
    LeavePolicyDetails_Id serial PRIMARY KEY,
    LeavePolicy_Id        int NOT NULL REFERENCES TA_Tbl_LeavePolicy (LeavePolicy_Id) ON DELETE CASCADE,
    LeaveType_Id          int NOT NULL,
    MaxDays_applicable    real NOT NULL DEFAULT 0,
    MaxDays_Month         real NOT NULL DEFAULT 0,
    MaxDays_avail         real NOT NULL DEFAULT 0,
    MinDays_avail         real NOT NULL DEFAULT 0,
    Spells                int NOT NULL DEFAULT 0,
    MaxDays_Acc           real NOT NULL DEFAULT 0,
    LossOfPay             boolean NOT NULL DEFAULT false,
    Max_LOP_Days          real NOT NULL DEFAULT 0,
    Count_BeforeWeeklyOff boolean NOT NULL DEFAULT false,
    Count_AfterWeeklyOff  boolean NOT NULL DEFAULT false,
    Count_Intervening     boolean NOT NULL DEFAULT false,
    Borrow_FromNextYear   boolean NOT NULL DEFAULT false,
    Carry_ToNextYear      boolean NOT NULL DEFAULT false,
    Encashment            boolean NOT NULL DEFAULT false,
    Calc_Factor           real NOT NULL DEFAULT 0,
    MinWorkDays           real NOT NULL DEFAULT 0,
    WeekDays              boolean NOT NULL DEFAULT false,
    WeekOff               boolean NOT NULL DEFAULT false,
    Leave                 boolean NOT NULL DEFAULT false,
    Holidays              boolean NOT NULL DEFAULT false,
    ApplicableAfterDays   real NOT NULL DEFAULT 0,
    AvailServicePeriod    int NOT NULL DEFAULT 0,
    CreatedBy             int
);

-- The active leave types, or those whose name contains the text.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveTypeDetails(LeaveType text)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" varchar, "LeaveDescription" varchar, "CountFactor" boolean, "isWFH" int)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT l.LeaveType_Id, l.LeaveType, l.LeaveDescription, l.CountFactor, l.isWFH FROM TA_Tbl_LeaveType l
    WHERE l.IsDeleted = false AND l.LeaveType ILIKE '%' || COALESCE(TA_SP_SelectLeaveTypeDetails.LeaveType, '') || '%'
    ORDER BY l.LeaveType_Id;
END $$;

-- The active leave types a policy for this category, type, gender and religion may give: those
-- open to everyone or to the chosen value. An empty, 0 or "All" choice takes every leave type.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveTypesForPolicy(LeaveType text, EmployeeCategory text DEFAULT NULL, EmployeeType text DEFAULT NULL,
    Gender text DEFAULT NULL, Religion text DEFAULT NULL)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" varchar, "CountFactor" boolean, "isWFH" int)
LANGUAGE plpgsql AS $$
DECLARE
    v_cat int := CASE WHEN EmployeeCategory ~ '^[0-9]+$' THEN EmployeeCategory::int ELSE 0 END;
    v_type int := CASE WHEN EmployeeType ~ '^[0-9]+$' THEN EmployeeType::int ELSE 0 END;
    v_rel int := CASE WHEN Religion ~ '^[0-9]+$' THEN Religion::int ELSE 0 END;
    v_gender text := COALESCE(NULLIF(Gender, ''), 'All');
BEGIN
    RETURN QUERY
    SELECT l.LeaveType_Id, l.LeaveType, l.CountFactor, l.isWFH FROM TA_Tbl_LeaveType l
    WHERE l.IsDeleted = false
      AND l.LeaveType ILIKE '%' || COALESCE(TA_SP_SelectLeaveTypesForPolicy.LeaveType, '') || '%'
      AND (v_cat = 0 OR l.EmployeeCategorys IN (0, v_cat))
      AND (v_type = 0 OR l.EmployeeTypes IN (0, v_type))
      AND (v_gender = 'All' OR l.Gender IN ('All', v_gender))
      AND (v_rel = 0 OR l.Religions IN (0, v_rel))
    ORDER BY l.LeaveType_Id;
END $$;

-- Policies (one, or all for PolicyId 0) with their company and the ids (EmployeeCategory, ...)
-- and names (EmployeeCategorys, ...) of their category, type and religion; deleted ones for
-- SuperAdmin only.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeavePolicyByID(PolicyId int, UserGroupName text)
RETURNS TABLE("Policy_Id" int, "PolicyName" varchar, "CompanyID" int, "CompanyName" varchar,
              "EmployeeCategory" text, "EmployeeCategorys" varchar, "EmployeeType" text, "EmployeeTypes" varchar,
              "Gender" varchar, "Religion" text, "Religions" varchar,
              "Permission_MaxHrs_Month" varchar, "Permission_MaxInstances_Month" int,
              "Permission_MaxHrs_Instance" varchar, "Permission_MinHrs_Instance" varchar,
              "PermissionBeforeLeave" boolean, "PermissionAfterLeave" boolean, "OtHourWise" boolean,
              "OtDayWise" boolean, "OtMinHrs" varchar, "FullDayOTMinHrs" varchar, "CompOffValidDays" int,
              "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT p.LeavePolicy_Id, p.PolicyName, p.CompanyID, o.LevelName,
           p.EmployeeCategory::text, c.CategoryName, p.EmployeeType::text, t.TypeName,
           p.Gender, p.Religion::text, r.Name,
           NULLIF(p.Permission_MaxHrs_Month, '')::varchar, p.Permission_MaxInstances_Month,
           p.Permission_MaxHrs_Instance, p.Permission_MinHrs_Instance,
           p.PermissionBeforeLeave, p.PermissionAfterLeave, p.OtHourWise, p.OtDayWise,
           NULLIF(p.OtMinHrs, '')::varchar, p.FullDayOTMinHrs, p.CompOffValidDays, p.IsDeleted
    FROM TA_Tbl_LeavePolicy p
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.CompanyID
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = p.EmployeeCategory
    LEFT JOIN TA_Tbl_EmployeeType t ON t.TypeId = p.EmployeeType
    LEFT JOIN TA_Tbl_Religion r ON r.Id = p.Religion
    WHERE (PolicyId = 0 OR p.LeavePolicy_Id = PolicyId)
      AND (p.IsDeleted = false OR UserGroupName = 'SuperAdmin')
    ORDER BY p.PolicyName;
END $$;

-- Number of policies with this name.
CREATE OR REPLACE FUNCTION TA_SP_LeavePolicyName(PolicyName text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeavePolicy p WHERE lower(p.PolicyName) = lower(trim($1));
$$;

-- Number of other policies with this name.
CREATE OR REPLACE FUNCTION TA_SP_CheckPolicyName(PolicyId int, PolicyName text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeavePolicy p WHERE lower(p.PolicyName) = lower(trim($2)) AND p.LeavePolicy_Id <> $1;
$$;

-- Number of designations that give this policy (a policy in use is not changed or removed).
CREATE OR REPLACE FUNCTION TA_SP_CheckLeavePolicy(PolicyId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Designation d WHERE d.LeavePolicyId = PolicyId AND d.IsDeleted = 0)::int;
END $$;

-- For restoring a deleted policy: Count, the active policies with its name; Count1, the active
-- policies for the same company, category, type, gender and religion.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeavePolicyDuplicate(PolicyId int)
RETURNS TABLE("Count" int, "Count1" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT (SELECT count(*) FROM TA_Tbl_LeavePolicy p
            WHERE lower(p.PolicyName) = lower(d.PolicyName) AND p.IsDeleted = false AND p.LeavePolicy_Id <> d.LeavePolicy_Id)::int,
           (SELECT count(*) FROM TA_Tbl_LeavePolicy p
            WHERE p.CompanyID = d.CompanyID AND p.EmployeeCategory = d.EmployeeCategory AND p.EmployeeType = d.EmployeeType
              AND p.Gender = d.Gender AND p.Religion = d.Religion AND p.IsDeleted = false
              AND p.LeavePolicy_Id <> d.LeavePolicy_Id)::int
    FROM TA_Tbl_LeavePolicy d WHERE d.LeavePolicy_Id = PolicyId;
END $$;

-- Adds (Mode 'I') or changes ('U') a policy, and returns its id.
CREATE OR REPLACE FUNCTION TA_SP_UpdateLeavePolicy(Mode text, PolicyId int, PolicyName text, MaxHrsPerMonth text,
    MaxInstancePerMonth int, MaxHrsPerInstance text, EmployeeId int, IsBeforeLeave int, IsAfterLeave int,
    OtHourWise int, OtDayWise int, FullDayCompOff text, EmployeeCategory int, EmployeeType int, Gender text,
    Religion int, HalfDayCompOff text, CompOffValidDays int, CompanyId int, MinHrsPerInstance text)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_id int := PolicyId;
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_LeavePolicy (PolicyName, Permission_MaxHrs_Month, Permission_MaxInstances_Month,
            Permission_MaxHrs_Instance, Permission_MinHrs_Instance, PermissionBeforeLeave, PermissionAfterLeave,
            OtHourWise, OtDayWise, OtMinHrs, FullDayOTMinHrs, CompOffValidDays, EmployeeCategory, EmployeeType,
            Gender, Religion, CompanyID, CreatedBy)
        VALUES (trim(PolicyName), MaxHrsPerMonth, MaxInstancePerMonth, MaxHrsPerInstance, MinHrsPerInstance,
            IsBeforeLeave = 1, IsAfterLeave = 1, OtHourWise = 1, OtDayWise = 1, HalfDayCompOff, FullDayCompOff,
            CompOffValidDays, EmployeeCategory, EmployeeType, COALESCE(NULLIF(Gender, ''), 'All'), Religion, CompanyId, EmployeeId)
        RETURNING TA_Tbl_LeavePolicy.LeavePolicy_Id INTO v_id;
    ELSE
        UPDATE TA_Tbl_LeavePolicy p SET PolicyName = trim(TA_SP_UpdateLeavePolicy.PolicyName),
            Permission_MaxHrs_Month = MaxHrsPerMonth, Permission_MaxInstances_Month = MaxInstancePerMonth,
            Permission_MaxHrs_Instance = MaxHrsPerInstance, Permission_MinHrs_Instance = MinHrsPerInstance,
            PermissionBeforeLeave = IsBeforeLeave = 1, PermissionAfterLeave = IsAfterLeave = 1,
            OtHourWise = TA_SP_UpdateLeavePolicy.OtHourWise = 1, OtDayWise = TA_SP_UpdateLeavePolicy.OtDayWise = 1,
            OtMinHrs = HalfDayCompOff, FullDayOTMinHrs = FullDayCompOff,
            CompOffValidDays = TA_SP_UpdateLeavePolicy.CompOffValidDays,
            EmployeeCategory = TA_SP_UpdateLeavePolicy.EmployeeCategory, EmployeeType = TA_SP_UpdateLeavePolicy.EmployeeType,
            Gender = COALESCE(NULLIF(TA_SP_UpdateLeavePolicy.Gender, ''), 'All'), Religion = TA_SP_UpdateLeavePolicy.Religion,
            CompanyID = CompanyId, ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE p.LeavePolicy_Id = PolicyId;
    END IF;
    RETURN v_id;
END $$;

-- Adds the rules of one leave type to a policy.
CREATE OR REPLACE FUNCTION TA_SP_InsertLeavePolicyDetails(PolicyId int, LeaveTypeId int, ApplicableDays real,
    MaxDaysPerMonth real, MaxDaysPerSpell real, MinDaysPerSpell real, SpellsPerYear int, MaxAccDays real,
    LossOfPay boolean, MaxLopDays real, CountBefore boolean, CountAfter boolean, CountIntervening boolean,
    Borrow boolean, Carry boolean, Encash boolean, CalcFactor real, MinWorkedDays real, WeekDays boolean,
    WeekOff boolean, Leave boolean, Holidays boolean, ApplicableAfterDays real, EmployeeId int, AvailTimes int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO TA_Tbl_LeavePolicyDetails (LeavePolicy_Id, LeaveType_Id, MaxDays_applicable, MaxDays_Month,
        MaxDays_avail, MinDays_avail, Spells, MaxDays_Acc, LossOfPay, Max_LOP_Days, Count_BeforeWeeklyOff,
        Count_AfterWeeklyOff, Count_Intervening, Borrow_FromNextYear, Carry_ToNextYear, Encashment, Calc_Factor,
        MinWorkDays, WeekDays, WeekOff, Leave, Holidays, ApplicableAfterDays, AvailServicePeriod, CreatedBy)
    VALUES (PolicyId, LeaveTypeId, ApplicableDays, MaxDaysPerMonth, MaxDaysPerSpell, MinDaysPerSpell, SpellsPerYear,
        MaxAccDays, LossOfPay, MaxLopDays, CountBefore, CountAfter, CountIntervening, Borrow, Carry, Encash, CalcFactor,
        MinWorkedDays, WeekDays, WeekOff, Leave, Holidays, ApplicableAfterDays, AvailTimes, EmployeeId);
END $$;

-- Removes the rules of a policy (before they are written anew).
CREATE OR REPLACE FUNCTION TA_SP_PermanentDeleteLeavePolicyDetails(PolicyId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_LeavePolicyDetails WHERE LeavePolicy_Id = $1;
$$;

-- Makes deleted policies active again ('Restore') or removes them ('PermanentDelete').
CREATE OR REPLACE FUNCTION TA_SP_DeleteLeavePolicies(Mode text, PolicyIds text, EmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_LeavePolicy WHERE LeavePolicy_Id IN (SELECT TA_Fn_IdList(PolicyIds));
    ELSE
        UPDATE TA_Tbl_LeavePolicy SET IsDeleted = false, ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE LeavePolicy_Id IN (SELECT TA_Fn_IdList(PolicyIds));
    END IF;
END $$;

-- Taking punch types over from a device database needs a link to that database, which the
-- database server here does not have; the page gets the reason as its error.
CREATE OR REPLACE FUNCTION TA_SP_PunchTypeSync(ConnectionString text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    RAISE EXCEPTION 'No link to the device database is configured';
END $$;
