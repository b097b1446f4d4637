-- Borrowed from branch y031 (Database/52_y031.sql) for the API list page of o025b: the lead drops this
-- copy at merge.
CREATE OR REPLACE FUNCTION TA_SP_GetActiveLanguageDetails()
RETURNS TABLE("Language_Id" int, "Resource_File_Name" varchar) LANGUAGE sql AS $$
    SELECT l.Language_Id, l.Resource_File_Name FROM TA_Tbl_Language l WHERE l.IsActive = 1 ORDER BY l.Language_Id LIMIT 1;
$$;

-- Minimal copy of the company shift settings of branch o025a (50_o025a.sql, the company settings job) for
-- the flexi pages of o025b: whether a company allows flexible hours (FlexibleFlag 1: all its employees,
-- 2: chosen ones). Skipped where o025a's table and function are there.
CREATE TABLE IF NOT EXISTS TA_Tbl_CompanyShiftSettings (
    ShiftSettingId serial PRIMARY KEY,
    CompanyId      int NOT NULL UNIQUE,
    IsFlexible     int,
    FlexibleFlag   int
);

DO $do$
BEGIN
    IF to_regprocedure('ta_sp_getshiftsettingsbycomid(integer)') IS NULL THEN
        CREATE FUNCTION TA_SP_GetShiftSettingsByComId(CompanyId int)
        RETURNS TABLE("IsFlexible" boolean, "FlexibleFlag" int) LANGUAGE sql AS $$
            SELECT s.IsFlexible = 1, s.FlexibleFlag FROM TA_Tbl_CompanyShiftSettings s WHERE s.CompanyId = $1;
        $$;
    END IF;
END $do$;

-- m019's TA_SP_SelectFlexibleEmployeeDetails answers 0 for every company; the flexible-timings
-- endpoint (O09) asks whether the company allows flexible hours.
CREATE OR REPLACE FUNCTION TA_SP_SelectFlexibleEmployeeDetails(ParentId int DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_CompanyShiftSettings s WHERE s.CompanyId = ParentId AND s.IsFlexible = 1;
$$;
