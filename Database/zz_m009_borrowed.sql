-- Borrowed by m009 for the terminal pages; the lead reconciles and drops this file at merge.
-- Terminal data types (raw-data sources, job M18): only the columns the terminal pages read.
CREATE TABLE IF NOT EXISTS TA_Tbl_TerminalDatatype (
    TerminalDatatype_ID serial PRIMARY KEY,
    Raw_Data_Format     varchar(100) NOT NULL,
    FileType            varchar(20),
    BrandId             int,
    ConnectionString    varchar(1000),
    IsDeleted           boolean NOT NULL DEFAULT false
);

-- The data types; deleted ones only for SuperAdmin.
DROP FUNCTION IF EXISTS TA_SP_Select_TerminalDatatype(text);
CREATE OR REPLACE FUNCTION TA_SP_Select_TerminalDatatype(Param1 text)
RETURNS TABLE("TerminalDatatype_ID" int, "Raw_Data_Format" varchar, "FileType" varchar, "BrandId" int,
              "ConnectionString" varchar, "IsDeleted" boolean)
LANGUAGE sql AS $$
    SELECT d.TerminalDatatype_ID, d.Raw_Data_Format, d.FileType, d.BrandId, d.ConnectionString, d.IsDeleted
    FROM TA_Tbl_TerminalDatatype d
    WHERE NOT d.IsDeleted OR Param1 = 'SuperAdmin'
    ORDER BY d.TerminalDatatype_ID;
$$;

-- Reader mappings (which terminal feeds which entrance): only the terminal they use.
CREATE TABLE IF NOT EXISTS TA_Tbl_ReaderMapping (
    ReaderMapping_Id serial PRIMARY KEY,
    Terminal_Id      int NOT NULL
);

-- Employee master columns the device sync writes (as the employee helper m019 defines them).
ALTER TABLE TA_Tbl_Employee
    ADD COLUMN IF NOT EXISTS DateOfJoining  date,
    ADD COLUMN IF NOT EXISTS Designation_Id int;

