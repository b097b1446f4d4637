-- Terminal data types (M18, raw-data sources) and the WhatsApp schedule list (M32).
SET check_function_bodies = off;

-------------------------------------------------------------------------------------------------
-- M18 terminal data types: a delimited or fixed-length punch file (source and backup folders,
-- where each field is), or a database (SQL Server through OLE DB, MariaDB, PostgreSQL, Access)
-- with the table and column names of each field. Terminals (TA_Tbl_Terminal) read with one.
-------------------------------------------------------------------------------------------------
-- The device brands a data type is for (product data: the brands the pages name).
CREATE TABLE TA_Tbl_TerminalBrand (
    KeyValue    serial PRIMARY KEY,
    DisplayName varchar(100) NOT NULL UNIQUE
);
INSERT INTO TA_Tbl_TerminalBrand (DisplayName) VALUES ('ESSL'), ('Suprema'), ('Suprema-Biostar 2');

CREATE TABLE IF NOT EXISTS TA_Tbl_TerminalDatatype (
    TerminalDatatype_ID                   serial PRIMARY KEY,
    Raw_Data_Format                       varchar(100) NOT NULL,
    FileType                              varchar(20),
    BrandId                               int,
    ConnectionString                      varchar(1000),
    IsDeleted                             boolean NOT NULL DEFAULT false,
    File_SourcePath                       varchar(500),
    File_BackupPath                       varchar(500),
    File_BackupType                       varchar(2),
    Delimiter_NoOfFields                  int,
    Delimiter_Delimiter                   varchar(10),
    Delimiter_StringEnclosedBy            varchar(10),
    Delimiter_ReaderNo                    varchar(20),
    Delimiter_CardNo                      varchar(20),
    Delimiter_DateTimeBit                 boolean,
    Delimiter_Date                        varchar(20),
    Delimiter_Time                        varchar(20),
    Delimiter_DateTime                    varchar(20),
    Delimiter_Type                        varchar(20),
    Delimiter_TransactionIdentifier       varchar(20),
    FixedLength_ReaderNoFrom              int,
    FixedLength_ReaderNoTo                int,
    FixedLength_CardNoFrom                int,
    FixedLength_CardNoTo                  int,
    FixedLength_DateTimeBit               boolean,
    FixedLength_DateFrom                  int,
    FixedLength_DateTo                    int,
    FixedLength_TimeFrom                  int,
    FixedLength_TimeTo                    int,
    FixedLength_DateTimeFrom              int,
    FixedLength_DateTimeTo                int,
    FixedLength_TypeFrom                  int,
    FixedLength_TypeTo                    int,
    FixedLength_TransactionIdentifierFrom int,
    FixedLength_TransactionIdentifierTo   int,
    TableName                             varchar(100),
    MDB_ReaderNo                          varchar(100),
    MDB_CardNo                            varchar(100),
    MDB_DateTimeBit                       boolean,
    MDB_Date                              varchar(100),
    MDB_Time                              varchar(100),
    MDB_DateTime                          varchar(100),
    MDB_Type                              varchar(100),
    MDB_TransactionIdentifier             varchar(100),
    RDBMS_ReaderNo                        varchar(100),
    RDBMS_CardNo                          varchar(100),
    RDBMS_DateTimeBit                     boolean,
    RDBMS_Date                            varchar(100),
    RDBMS_Time                            varchar(100),
    RDBMS_DateTime                        varchar(100),
    RDBMS_Type                            varchar(100),
    RDBMS_TransactionIdentifier           varchar(100),
    RDBMS_MDB_Flag                        varchar(100),
    IsEmployeeId                          boolean NOT NULL DEFAULT false,
    DateTimeFormat                        varchar(50),
    DateFormat                            varchar(50),
    TimeFormat                            varchar(50),
    IsEncrypted                           boolean NOT NULL DEFAULT false,
    TransactionIdentifierBit              boolean NOT NULL DEFAULT false,
    TransactionIdentifierValue            varchar(50),
    IsFreeScan                            int NOT NULL DEFAULT 0,
    ISUTCTime                             int NOT NULL DEFAULT 0,
    CreatedBy                             int,
    CreatedDate                           timestamp DEFAULT now(),
    ModifiedBy                            int,
    ModifiedDate                          timestamp
);

-- The data types; deleted ones only for SuperAdmin. The employee pages copy a card into each
-- source's table through its card column (updateBioAdmin).
DROP FUNCTION IF EXISTS TA_SP_Select_TerminalDatatype(text);
CREATE OR REPLACE FUNCTION TA_SP_Select_TerminalDatatype(Param1 text)
RETURNS TABLE("TerminalDatatype_ID" int, "Raw_Data_Format" varchar, "FileType" varchar, "BrandId" int,
              "ConnectionString" varchar, "IsDeleted" boolean, "TableName" varchar, "RDBMS_MDB_Flag" varchar,
              "RDBMS_CardNo" varchar, "MDB_CardNo" varchar)
LANGUAGE sql AS $$
    SELECT d.TerminalDatatype_ID, d.Raw_Data_Format, d.FileType, d.BrandId, d.ConnectionString, d.IsDeleted,
           d.TableName, d.RDBMS_MDB_Flag, d.RDBMS_CardNo, d.MDB_CardNo
    FROM TA_Tbl_TerminalDatatype d
    WHERE NOT d.IsDeleted OR Param1 = 'SuperAdmin'
    ORDER BY d.TerminalDatatype_ID;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectBrandDetails()
RETURNS TABLE("KeyValue" int, "DisplayName" varchar) LANGUAGE sql AS $$
    SELECT b.KeyValue, b.DisplayName FROM TA_Tbl_TerminalBrand b ORDER BY b.KeyValue;
$$;

-- One data type with its brand's name; a deleted one only for SuperAdmin.
CREATE OR REPLACE FUNCTION TA_SP_Select_TerminalDatatypebyId(TerminalDatatype_ID int, UserGroupName text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    c refcursor := 'terminaldatatype';
BEGIN
    OPEN c FOR
        SELECT b.DisplayName AS "DisplayName",
               d.TerminalDatatype_ID AS "TerminalDatatype_ID",
               d.Raw_Data_Format AS "Raw_Data_Format",
               d.FileType AS "FileType",
               d.ConnectionString AS "ConnectionString",
               d.IsDeleted AS "IsDeleted",
               d.File_SourcePath AS "File_SourcePath",
               d.File_BackupPath AS "File_BackupPath",
               d.File_BackupType AS "File_BackupType",
               d.Delimiter_NoOfFields AS "Delimiter_NoOfFields",
               d.Delimiter_Delimiter AS "Delimiter_Delimiter",
               d.Delimiter_StringEnclosedBy AS "Delimiter_StringEnclosedBy",
               d.Delimiter_ReaderNo AS "Delimiter_ReaderNo",
               d.Delimiter_CardNo AS "Delimiter_CardNo",
               d.Delimiter_DateTimeBit AS "Delimiter_DateTimeBit",
               d.Delimiter_Date AS "Delimiter_Date",
               d.Delimiter_Time AS "Delimiter_Time",
               d.Delimiter_DateTime AS "Delimiter_DateTime",
               d.Delimiter_Type AS "Delimiter_Type",
               d.Delimiter_TransactionIdentifier AS "Delimiter_TransactionIdentifier",
               d.FixedLength_ReaderNoFrom AS "FixedLength_ReaderNoFrom",
               d.FixedLength_ReaderNoTo AS "FixedLength_ReaderNoTo",
               d.FixedLength_CardNoFrom AS "FixedLength_CardNoFrom",
               d.FixedLength_CardNoTo AS "FixedLength_CardNoTo",
               d.FixedLength_DateTimeBit AS "FixedLength_DateTimeBit",
               d.FixedLength_DateFrom AS "FixedLength_DateFrom",
               d.FixedLength_DateTo AS "FixedLength_DateTo",
               d.FixedLength_TimeFrom AS "FixedLength_TimeFrom",
               d.FixedLength_TimeTo AS "FixedLength_TimeTo",
               d.FixedLength_DateTimeFrom AS "FixedLength_DateTimeFrom",
               d.FixedLength_DateTimeTo AS "FixedLength_DateTimeTo",
               d.FixedLength_TypeFrom AS "FixedLength_TypeFrom",
               d.FixedLength_TypeTo AS "FixedLength_TypeTo",
               d.FixedLength_TransactionIdentifierFrom AS "FixedLength_TransactionIdentifierFrom",
               d.FixedLength_TransactionIdentifierTo AS "FixedLength_TransactionIdentifierTo",
               d.TableName AS "TableName",
               d.MDB_ReaderNo AS "MDB_ReaderNo",
               d.MDB_CardNo AS "MDB_CardNo",
               d.MDB_DateTimeBit AS "MDB_DateTimeBit",
               d.MDB_Date AS "MDB_Date",
               d.MDB_Time AS "MDB_Time",
               d.MDB_DateTime AS "MDB_DateTime",
               d.MDB_Type AS "MDB_Type",
               d.MDB_TransactionIdentifier AS "MDB_TransactionIdentifier",
               d.RDBMS_ReaderNo AS "RDBMS_ReaderNo",
               d.RDBMS_CardNo AS "RDBMS_CardNo",
               d.RDBMS_DateTimeBit AS "RDBMS_DateTimeBit",
               d.RDBMS_Date AS "RDBMS_Date",
               d.RDBMS_Time AS "RDBMS_Time",
               d.RDBMS_DateTime AS "RDBMS_DateTime",
               d.RDBMS_Type AS "RDBMS_Type",
               d.RDBMS_TransactionIdentifier AS "RDBMS_TransactionIdentifier",
               d.RDBMS_MDB_Flag AS "RDBMS_MDB_Flag",
               d.IsEmployeeId AS "IsEmployeeId",
               d.DateTimeFormat AS "DateTimeFormat",
               d.DateFormat AS "DateFormat",
               d.TimeFormat AS "TimeFormat",
               d.IsEncrypted AS "IsEncrypted",
               d.TransactionIdentifierBit AS "TransactionIdentifierBit",
               d.TransactionIdentifierValue AS "TransactionIdentifierValue",
               d.IsFreeScan AS "IsFreeScan",
               d.ISUTCTime AS "ISUTCTime"
        FROM TA_Tbl_TerminalDatatype d
        LEFT JOIN TA_Tbl_TerminalBrand b ON b.KeyValue = d.BrandId
        WHERE d.TerminalDatatype_ID = $1 AND (NOT d.IsDeleted OR $2 = 'SuperAdmin');
    RETURN NEXT c;
END $$;

-- 1 when another data type already has the name (any case); mode 'U' leaves the one changed out.
CREATE OR REPLACE FUNCTION TA_SP_CheckTerminalDatatype(Mode text, TerminalDatatype_ID int, RawDataFormat text, FileType text, SourcePath text, BackupPath text, NoOfFields int, Delimiter text, StringEnclosedBy text, ReaderNo text, CardNo text, DelDateTimeBit int, DelDate text, DelTime text, DelDateTime text, DelType text, ReaderNoFrom int, ReaderNoTo int, CardNoFrom int, CardNoTo int, FLDateTimeBit int, DateFrom int, DateTo int, TimeFrom int, TimeTo int, DateTimeFrom int, DateTimeTo int, TypeFrom int, TypeTo int, ConnectionString text, TableName text, MDBReaderNo text, MDBCardNo text, MDBDateTimeBit int, MDBDate text, MDBTime text, MDBDateTime text, MDBType text, RDBMSReaderNo text, RDBMSCardNo text, RDBMSDateTimeBit int, RDBMSDate text, RDBMSTime text, RDBMSDateTime text, RDBMSType text, Flag text)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_TerminalDatatype d
            WHERE lower(trim(d.Raw_Data_Format)) = lower(trim($3))
              AND ($1 = 'I' OR d.TerminalDatatype_ID <> $2))::int;
END $$;

-- Mode I adds a data type, U changes one (its brand stays when none is given). The date-time
-- bits are 1 combined, 0 separate, 2 not used (NULL).
CREATE OR REPLACE FUNCTION TA_SP_Update_TerminalDatatype(Mode text, TerminalDatatype_ID int, RawDataFormat text, FileType text, SourcePath text, BackupPath text, BackupType text, NoOfFields int, Delimiter text, StringEnclosedBy text, ReaderNo text, CardNo text, DelDateTimeBit int, DelDate text, DelTime text, DelDateTime text, DelType text, TransactionIdentifier text, ReaderNoFrom int, ReaderNoTo int, CardNoFrom int, CardNoTo int, FLDateTimeBit int, DateFrom int, DateTo int, TimeFrom int, TimeTo int, DateTimeFrom int, DateTimeTo int, TypeFrom int, TypeTo int, TIFrom int, TITo int, ConnectionString text, TableName text, MDBReaderNo text, MDBCardNo text, MDBDateTimeBit int, MDBDate text, MDBTime text, MDBDateTime text, MDBType text, MDBTransactionIdentifier text, RDBMSReaderNo text, RDBMSCardNo text, RDBMSDateTimeBit int, RDBMSDate text, RDBMSTime text, RDBMSDateTime text, RDBMSType text, RDBMSTransactionIdentifier text, Flag text, IsEmployeeId int, DateTimeFormat text, DateFormat text, TimeFormat text, IsEncrypted int, TIBit int, TIValue text, UserId int, BrandId text, IsFreeScan int, IsUTCTime int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_brand int := CASE WHEN BrandId ~ '^[0-9]+$' THEN BrandId::int END;
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_TerminalDatatype (Raw_Data_Format, FileType, BrandId, File_SourcePath, File_BackupPath, File_BackupType, Delimiter_NoOfFields, Delimiter_Delimiter, Delimiter_StringEnclosedBy, Delimiter_ReaderNo, Delimiter_CardNo, Delimiter_DateTimeBit, Delimiter_Date, Delimiter_Time, Delimiter_DateTime, Delimiter_Type, Delimiter_TransactionIdentifier, FixedLength_ReaderNoFrom, FixedLength_ReaderNoTo, FixedLength_CardNoFrom, FixedLength_CardNoTo, FixedLength_DateTimeBit, FixedLength_DateFrom, FixedLength_DateTo, FixedLength_TimeFrom, FixedLength_TimeTo, FixedLength_DateTimeFrom, FixedLength_DateTimeTo, FixedLength_TypeFrom, FixedLength_TypeTo, FixedLength_TransactionIdentifierFrom, FixedLength_TransactionIdentifierTo, ConnectionString, TableName, MDB_ReaderNo, MDB_CardNo, MDB_DateTimeBit, MDB_Date, MDB_Time, MDB_DateTime, MDB_Type, MDB_TransactionIdentifier, RDBMS_ReaderNo, RDBMS_CardNo, RDBMS_DateTimeBit, RDBMS_Date, RDBMS_Time, RDBMS_DateTime, RDBMS_Type, RDBMS_TransactionIdentifier, RDBMS_MDB_Flag, IsEmployeeId, DateTimeFormat, DateFormat, TimeFormat, IsEncrypted, TransactionIdentifierBit, TransactionIdentifierValue, IsFreeScan, ISUTCTime, CreatedBy)
        VALUES (trim(RawDataFormat), FileType, v_brand, SourcePath, BackupPath, NULLIF(BackupType, ''), NoOfFields, Delimiter, StringEnclosedBy, ReaderNo, CardNo, CASE DelDateTimeBit WHEN 1 THEN true WHEN 0 THEN false END, DelDate, DelTime, DelDateTime, DelType, TransactionIdentifier, ReaderNoFrom, ReaderNoTo, CardNoFrom, CardNoTo, CASE FLDateTimeBit WHEN 1 THEN true WHEN 0 THEN false END, DateFrom, DateTo, TimeFrom, TimeTo, DateTimeFrom, DateTimeTo, TypeFrom, TypeTo, TIFrom, TITo, ConnectionString, TableName, MDBReaderNo, MDBCardNo, CASE MDBDateTimeBit WHEN 1 THEN true WHEN 0 THEN false END, MDBDate, MDBTime, MDBDateTime, MDBType, MDBTransactionIdentifier, RDBMSReaderNo, RDBMSCardNo, CASE RDBMSDateTimeBit WHEN 1 THEN true WHEN 0 THEN false END, RDBMSDate, RDBMSTime, RDBMSDateTime, RDBMSType, RDBMSTransactionIdentifier, Flag, IsEmployeeId = 1, DateTimeFormat, DateFormat, TimeFormat, IsEncrypted = 1, TIBit = 1, TIValue, IsFreeScan, IsUTCTime, UserId);
    ELSE
        UPDATE TA_Tbl_TerminalDatatype d SET
        Raw_Data_Format = trim(RawDataFormat), FileType = FileType, BrandId = coalesce(v_brand, d.BrandId),
        File_SourcePath = SourcePath,
        File_BackupPath = BackupPath,
        File_BackupType = NULLIF(BackupType, ''),
        Delimiter_NoOfFields = NoOfFields,
        Delimiter_Delimiter = Delimiter,
        Delimiter_StringEnclosedBy = StringEnclosedBy,
        Delimiter_ReaderNo = ReaderNo,
        Delimiter_CardNo = CardNo,
        Delimiter_DateTimeBit = CASE DelDateTimeBit WHEN 1 THEN true WHEN 0 THEN false END,
        Delimiter_Date = DelDate,
        Delimiter_Time = DelTime,
        Delimiter_DateTime = DelDateTime,
        Delimiter_Type = DelType,
        Delimiter_TransactionIdentifier = TransactionIdentifier,
        FixedLength_ReaderNoFrom = ReaderNoFrom,
        FixedLength_ReaderNoTo = ReaderNoTo,
        FixedLength_CardNoFrom = CardNoFrom,
        FixedLength_CardNoTo = CardNoTo,
        FixedLength_DateTimeBit = CASE FLDateTimeBit WHEN 1 THEN true WHEN 0 THEN false END,
        FixedLength_DateFrom = DateFrom,
        FixedLength_DateTo = DateTo,
        FixedLength_TimeFrom = TimeFrom,
        FixedLength_TimeTo = TimeTo,
        FixedLength_DateTimeFrom = DateTimeFrom,
        FixedLength_DateTimeTo = DateTimeTo,
        FixedLength_TypeFrom = TypeFrom,
        FixedLength_TypeTo = TypeTo,
        FixedLength_TransactionIdentifierFrom = TIFrom,
        FixedLength_TransactionIdentifierTo = TITo,
        ConnectionString = ConnectionString,
        TableName = TableName,
        MDB_ReaderNo = MDBReaderNo,
        MDB_CardNo = MDBCardNo,
        MDB_DateTimeBit = CASE MDBDateTimeBit WHEN 1 THEN true WHEN 0 THEN false END,
        MDB_Date = MDBDate,
        MDB_Time = MDBTime,
        MDB_DateTime = MDBDateTime,
        MDB_Type = MDBType,
        MDB_TransactionIdentifier = MDBTransactionIdentifier,
        RDBMS_ReaderNo = RDBMSReaderNo,
        RDBMS_CardNo = RDBMSCardNo,
        RDBMS_DateTimeBit = CASE RDBMSDateTimeBit WHEN 1 THEN true WHEN 0 THEN false END,
        RDBMS_Date = RDBMSDate,
        RDBMS_Time = RDBMSTime,
        RDBMS_DateTime = RDBMSDateTime,
        RDBMS_Type = RDBMSType,
        RDBMS_TransactionIdentifier = RDBMSTransactionIdentifier,
        RDBMS_MDB_Flag = Flag,
        IsEmployeeId = IsEmployeeId = 1,
        DateTimeFormat = DateTimeFormat,
        DateFormat = DateFormat,
        TimeFormat = TimeFormat,
        IsEncrypted = IsEncrypted = 1,
        TransactionIdentifierBit = TIBit = 1,
        TransactionIdentifierValue = TIValue,
        IsFreeScan = IsFreeScan,
        ISUTCTime = IsUTCTime,
        ModifiedBy = UserId, ModifiedDate = now()
        WHERE d.TerminalDatatype_ID = TerminalDatatype_ID;
    END IF;
END $$;

-- TemporaryDelete marks the data types deleted, Restore takes the mark off, PermanentDelete
-- removes them. The pages first check that no terminal reads with them.
CREATE OR REPLACE FUNCTION TA_SP_PermanentDeleteTerminalDataTypes(Ids text, UserId int, Mode text)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_ids int[] := string_to_array(regexp_replace(Ids, '\s', '', 'g'), ',')::int[];
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_TerminalDatatype d WHERE d.TerminalDatatype_ID = ANY (v_ids);
    ELSE
        UPDATE TA_Tbl_TerminalDatatype d SET IsDeleted = (Mode = 'TemporaryDelete'), ModifiedBy = UserId, ModifiedDate = now()
        WHERE d.TerminalDatatype_ID = ANY (v_ids);
    END IF;
END $$;

-- A deleted data type cannot come back while another one in use has its name.
CREATE OR REPLACE FUNCTION TA_SP_CheckRestoreTerminalDataType(TerminalDatatype_ID int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TerminalDatatype d
    JOIN TA_Tbl_TerminalDatatype x ON lower(trim(x.Raw_Data_Format)) = lower(trim(d.Raw_Data_Format))
    WHERE d.TerminalDatatype_ID = $1 AND x.TerminalDatatype_ID <> $1 AND NOT x.IsDeleted;
$$;

-- The terminals in use that read with a data type; for a permanent delete the deleted ones too.
CREATE OR REPLACE FUNCTION TA_SP_GetCountTerminal(TerminalDatatype_ID int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Terminal t WHERE t.TerminalDatatype_ID = $1 AND NOT t.IsDeleted)::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetCountTerminalForPermanentDelete(TerminalDatatype_ID int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Terminal t WHERE t.TerminalDatatype_ID = $1)::int;
END $$;

-------------------------------------------------------------------------------------------------
-- M32 WhatsApp schedule list (the schedules are in 47_conveyance_transport.sql).
-------------------------------------------------------------------------------------------------
CREATE OR REPLACE FUNCTION TA_SP_SelectWhatsAppScheduleDetails()
RETURNS TABLE("WhatsAppScheduleID" int, "ScheduleName" varchar, "ReportName" varchar, "Frequency" varchar,
              "CreatedBy" text, "Status" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s.ScheduleId, s.ScheduleName, coalesce(s.ReportName, p.displayName)::varchar, s.Frequency,
           coalesce(e.Employee_FirstName || coalesce(' ' || e.Employee_LastName, ''), ''),
           CASE WHEN s.IsActive = 1 THEN 'Enabled' ELSE 'Disabled' END
    FROM TA_Tbl_WhatsAppSchedule s
    LEFT JOIN TA_Tbl_Page p ON p.PageId = s.ReportId
    LEFT JOIN TA_Tbl_Employee e ON e.Employee_Id = s.CreatedBy
    ORDER BY s.ScheduleId;
END $$;

-- Enable / Disable switch the schedules on and off; Delete removes them with their recipients.
CREATE OR REPLACE FUNCTION TA_SP_UpdateWhatsAppScheduleStatus(ScheduleIds text, Mode text)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_ids int[] := string_to_array(regexp_replace(ScheduleIds, '\s', '', 'g'), ',')::int[];
BEGIN
    IF Mode = 'Delete' THEN
        DELETE FROM TA_Tbl_WhatsAppSchedule s WHERE s.ScheduleId = ANY (v_ids);
    ELSE
        UPDATE TA_Tbl_WhatsAppSchedule s SET IsActive = CASE WHEN Mode = 'Enable' THEN 1 ELSE 0 END
        WHERE s.ScheduleId = ANY (v_ids);
    END IF;
END $$;

-- The same for e-mail schedules (43_devices_policy_alerts.sql); Delete removes them with their addresses and employees.
CREATE OR REPLACE FUNCTION TA_SP_UpdateScheduleStatus(ScheduleIds text, Mode text)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_ids int[] := string_to_array(regexp_replace(ScheduleIds, '\s', '', 'g'), ',')::int[];
BEGIN
    IF Mode = 'Delete' THEN
        DELETE FROM TA_Tbl_EmailScheduleMailIds m WHERE m.ScheduleId = ANY (v_ids);
        DELETE FROM TA_Tbl_EmailScheduleEmployee e WHERE e.ScheduleId = ANY (v_ids);
        DELETE FROM TA_Tbl_EmailSchedule s WHERE s.ScheduleId = ANY (v_ids);
    ELSE
        UPDATE TA_Tbl_EmailSchedule s SET IsActive = CASE WHEN Mode = 'Enable' THEN 1 ELSE 0 END
        WHERE s.ScheduleId = ANY (v_ids);
    END IF;
END $$;

-- The report header of a company (its top organisation level): the company name.
CREATE OR REPLACE FUNCTION TA_SP_getHeader(CompanyId int)
RETURNS TABLE("CompanyName" varchar, "CompanyId" int) LANGUAGE sql AS $$
    SELECT l.LevelName, l.LevelId FROM TA_Tbl_Org_Levels l WHERE l.LevelId = $1;
$$;
