-- Employee masters: employee categories, employee types, designations, grades, religions,
-- countries/states/cities and the organisation units. The category, type and designation tables
-- come from 30_OrgLevels.sql, the grade table from 10_Login.sql; this file adds the columns the
-- master pages keep.

-- Ids as the pages pass them: a comma-separated list.
CREATE OR REPLACE FUNCTION TA_Fn_IdArray(Ids text)
RETURNS int[] LANGUAGE sql IMMUTABLE AS $$
    SELECT COALESCE(array_agg(trim(s)::int), '{}')
    FROM unnest(string_to_array(COALESCE(Ids, ''), ',')) s
    WHERE trim(s) ~ '^[0-9]+$';
$$;

-- What an employee is (the employee master fills these).
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS CategoryId int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS TypeId int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Designation_Id int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS ReligionId int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Country int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS State int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Native_Place int;

-- ---------------------------------------------------------------------------------------------
-- Employee categories (page 94)
-- ---------------------------------------------------------------------------------------------
ALTER TABLE TA_Tbl_EmployeeCategory ADD COLUMN IF NOT EXISTS IsFlexible boolean NOT NULL DEFAULT false;
ALTER TABLE TA_Tbl_EmployeeCategory ADD COLUMN IF NOT EXISTS MonToSat_WorkHrs varchar(10);
ALTER TABLE TA_Tbl_EmployeeCategory ADD COLUMN IF NOT EXISTS WeekDay_WorkHrs varchar(10);
ALTER TABLE TA_Tbl_EmployeeCategory ADD COLUMN IF NOT EXISTS Sat_WorkHrs numeric(6, 2) NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_EmployeeCategory ADD COLUMN IF NOT EXISTS ARMIS_WorkHrs numeric(6, 2) NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_EmployeeCategory ADD COLUMN IF NOT EXISTS CreatedBy varchar(50);
ALTER TABLE TA_Tbl_EmployeeCategory ADD COLUMN IF NOT EXISTS ModifiedBy varchar(50);
ALTER TABLE TA_Tbl_EmployeeCategory ADD COLUMN IF NOT EXISTS DeletedBy int;

-- The list: live categories, and for SuperAdmin the deleted ones too.
CREATE OR REPLACE FUNCTION TA_SP_SelectCategoryList(UserGroupName text)
RETURNS TABLE("CategoryId" int, "CategoryName" varchar, "IsFlexible" boolean, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT c.CategoryId, c.CategoryName, c.IsFlexible, c.IsDeleted = 1
    FROM TA_Tbl_EmployeeCategory c
    WHERE c.IsDeleted = 0 OR UserGroupName = 'SuperAdmin'
    ORDER BY c.CategoryName, c.CategoryId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectCategory(CategoryId int)
RETURNS TABLE("CategoryName" varchar, "MonToSat_WorkHrs" varchar, "WeekDay_WorkHrs" varchar, "IsFlexible" boolean,
              "Sat_WorkHrs" numeric, "ARMIS_WorkHrs" numeric)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT c.CategoryName, c.MonToSat_WorkHrs, c.WeekDay_WorkHrs, c.IsFlexible, c.Sat_WorkHrs, c.ARMIS_WorkHrs
    FROM TA_Tbl_EmployeeCategory c WHERE c.CategoryId = TA_SP_SelectCategory.CategoryId;
END $$;

-- A live category of the same name other than the one modified; with no name (before a
-- restore) the name of the given category.
CREATE OR REPLACE FUNCTION TA_SP_CheckDuplicateCategory(Mode text, CategoryName text, CategoryId int)
RETURNS TABLE("CategoryId" int) LANGUAGE plpgsql AS $$
DECLARE
    v_name text := CategoryName;
BEGIN
    IF v_name IS NULL THEN
        SELECT c.CategoryName INTO v_name FROM TA_Tbl_EmployeeCategory c WHERE c.CategoryId = TA_SP_CheckDuplicateCategory.CategoryId;
    END IF;
    RETURN QUERY
    SELECT c.CategoryId FROM TA_Tbl_EmployeeCategory c
    WHERE c.IsDeleted = 0 AND lower(c.CategoryName) = lower(v_name)
      AND (Mode = 'I' OR c.CategoryId <> TA_SP_CheckDuplicateCategory.CategoryId);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateCategory(Mode text, CategoryName text, CreatedBy text, CategoryId int,
    IsFlexible boolean, MonToSat_WorkHrs text, WeekDay_WorkHrs text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_EmployeeCategory (CategoryName, IsFlexible, MonToSat_WorkHrs, WeekDay_WorkHrs, CreatedBy)
        VALUES (CategoryName, IsFlexible, MonToSat_WorkHrs, WeekDay_WorkHrs, CreatedBy);
    ELSE
        UPDATE TA_Tbl_EmployeeCategory c
        SET CategoryName = TA_SP_InsertUpdateCategory.CategoryName, IsFlexible = TA_SP_InsertUpdateCategory.IsFlexible,
            MonToSat_WorkHrs = TA_SP_InsertUpdateCategory.MonToSat_WorkHrs, WeekDay_WorkHrs = TA_SP_InsertUpdateCategory.WeekDay_WorkHrs,
            ModifiedBy = TA_SP_InsertUpdateCategory.CreatedBy
        WHERE c.CategoryId = TA_SP_InsertUpdateCategory.CategoryId;
    END IF;
END $$;

-- The hours come as decimals (8.30 for 8:30) and are kept as hh:mm.
CREATE OR REPLACE FUNCTION TA_Fn_HoursText(Hours numeric)
RETURNS varchar LANGUAGE sql IMMUTABLE AS $$
    SELECT lpad(trunc(Hours)::int::text, 2, '0') || ':' || lpad(round((Hours - trunc(Hours)) * 100)::int::text, 2, '0');
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateCategory_Angler(Mode text, CategoryName text, CreatedBy text, CategoryId int,
    IsFlexible boolean, MonToSat_WorkHrs numeric, Sat_WorkHrs numeric, WeekDay_WorkHrs numeric, ARMIS_WorkHrs numeric)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_EmployeeCategory (CategoryName, IsFlexible, MonToSat_WorkHrs, WeekDay_WorkHrs, Sat_WorkHrs, ARMIS_WorkHrs, CreatedBy)
        VALUES (CategoryName, IsFlexible, TA_Fn_HoursText(MonToSat_WorkHrs), TA_Fn_HoursText(WeekDay_WorkHrs), Sat_WorkHrs, ARMIS_WorkHrs, CreatedBy);
    ELSE
        UPDATE TA_Tbl_EmployeeCategory c
        SET CategoryName = TA_SP_InsertUpdateCategory_Angler.CategoryName, IsFlexible = TA_SP_InsertUpdateCategory_Angler.IsFlexible,
            MonToSat_WorkHrs = TA_Fn_HoursText(TA_SP_InsertUpdateCategory_Angler.MonToSat_WorkHrs),
            WeekDay_WorkHrs = TA_Fn_HoursText(TA_SP_InsertUpdateCategory_Angler.WeekDay_WorkHrs),
            Sat_WorkHrs = TA_SP_InsertUpdateCategory_Angler.Sat_WorkHrs, ARMIS_WorkHrs = TA_SP_InsertUpdateCategory_Angler.ARMIS_WorkHrs,
            ModifiedBy = TA_SP_InsertUpdateCategory_Angler.CreatedBy
        WHERE c.CategoryId = TA_SP_InsertUpdateCategory_Angler.CategoryId;
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DeleteCategory(CategoryIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_EmployeeCategory c SET IsDeleted = 1, DeletedBy = TA_SP_DeleteCategory.DeletedBy
    WHERE c.CategoryId = ANY (TA_Fn_IdArray(CategoryIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_RestoreCategory(CategoryIds text, RestoredBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_EmployeeCategory c SET IsDeleted = 0, DeletedBy = NULL, ModifiedBy = RestoredBy::text
    WHERE c.CategoryId = ANY (TA_Fn_IdArray(CategoryIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DeletePermanentCategory(CategoryIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_EmployeeCategory c WHERE c.CategoryId = ANY (TA_Fn_IdArray(CategoryIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CountCategory(CategoryId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Employee e WHERE e.CategoryId = TA_SP_CountCategory.CategoryId AND e.IsDeleted = 0)::int;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Employee types (page 95)
-- ---------------------------------------------------------------------------------------------
ALTER TABLE TA_Tbl_EmployeeType ADD COLUMN IF NOT EXISTS IsFlexible boolean NOT NULL DEFAULT false;
ALTER TABLE TA_Tbl_EmployeeType ADD COLUMN IF NOT EXISTS Isdisply_MyProf int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_EmployeeType ADD COLUMN IF NOT EXISTS CreatedBy varchar(50);
ALTER TABLE TA_Tbl_EmployeeType ADD COLUMN IF NOT EXISTS ModifiedBy varchar(50);
ALTER TABLE TA_Tbl_EmployeeType ADD COLUMN IF NOT EXISTS DeletedBy int;

CREATE OR REPLACE FUNCTION TA_SP_SelectTypeList(UserGroupName text)
RETURNS TABLE("TypeId" int, "TypeName" varchar, "IsFlexible" boolean, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT t.TypeId, t.TypeName, t.IsFlexible, t.IsDeleted = 1
    FROM TA_Tbl_EmployeeType t
    WHERE t.IsDeleted = 0 OR UserGroupName = 'SuperAdmin'
    ORDER BY t.TypeName, t.TypeId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectType(TypeId int)
RETURNS TABLE("TypeName" varchar, "IsFlexible" boolean, "Isdisply_MyProf" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT t.TypeName, t.IsFlexible, t.Isdisply_MyProf = 1
    FROM TA_Tbl_EmployeeType t WHERE t.TypeId = TA_SP_SelectType.TypeId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CheckDuplicateType(Mode text, TypeName text, TypeId int)
RETURNS TABLE("TypeId" int) LANGUAGE plpgsql AS $$
DECLARE
    v_name text := TypeName;
BEGIN
    IF v_name IS NULL THEN
        SELECT t.TypeName INTO v_name FROM TA_Tbl_EmployeeType t WHERE t.TypeId = TA_SP_CheckDuplicateType.TypeId;
    END IF;
    RETURN QUERY
    SELECT t.TypeId FROM TA_Tbl_EmployeeType t
    WHERE t.IsDeleted = 0 AND lower(t.TypeName) = lower(v_name)
      AND (Mode = 'I' OR t.TypeId <> TA_SP_CheckDuplicateType.TypeId);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateType(Mode text, TypeName text, CreatedBy text, TypeId int,
    IsFlexible boolean, Isdisply_MyProf int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_EmployeeType (TypeName, IsFlexible, Isdisply_MyProf, CreatedBy)
        VALUES (TypeName, IsFlexible, Isdisply_MyProf, CreatedBy);
    ELSE
        UPDATE TA_Tbl_EmployeeType t
        SET TypeName = TA_SP_InsertUpdateType.TypeName, IsFlexible = TA_SP_InsertUpdateType.IsFlexible,
            Isdisply_MyProf = TA_SP_InsertUpdateType.Isdisply_MyProf, ModifiedBy = TA_SP_InsertUpdateType.CreatedBy
        WHERE t.TypeId = TA_SP_InsertUpdateType.TypeId;
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DeleteType(TypeIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_EmployeeType t SET IsDeleted = 1, DeletedBy = TA_SP_DeleteType.DeletedBy
    WHERE t.TypeId = ANY (TA_Fn_IdArray(TypeIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_RestoreType(TypeIds text, RestoredBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_EmployeeType t SET IsDeleted = 0, DeletedBy = NULL, ModifiedBy = RestoredBy::text
    WHERE t.TypeId = ANY (TA_Fn_IdArray(TypeIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DeletePermanentType(TypeIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_EmployeeType t WHERE t.TypeId = ANY (TA_Fn_IdArray(TypeIds));
END $$;

-- ---------------------------------------------------------------------------------------------
-- Religions (page 229)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS TA_Tbl_Religion (
    ID          serial PRIMARY KEY,
    Name        varchar(100) NOT NULL,
    Description varchar(500),
    IsDeleted   int NOT NULL DEFAULT 0,
    DeletedBy   int
);

CREATE OR REPLACE FUNCTION TA_SP_SelectReligionList(UserGroupName text)
RETURNS TABLE("ID" int, "Name" varchar, "Description" varchar, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT r.ID, r.Name, r.Description, r.IsDeleted = 1
    FROM TA_Tbl_Religion r
    WHERE r.IsDeleted = 0 OR UserGroupName = 'SuperAdmin'
    ORDER BY r.Name, r.ID;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectReligionDetailsById(ReligionId int, UserGroupName text)
RETURNS TABLE("Name" varchar, "Description" varchar, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT r.Name, r.Description, r.IsDeleted = 1
    FROM TA_Tbl_Religion r
    WHERE r.ID = ReligionId AND (r.IsDeleted = 0 OR UserGroupName = 'SuperAdmin');
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertReligionDetails(Name text, Description text)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_id int;
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_Religion r WHERE r.IsDeleted = 0 AND lower(r.Name) = lower(Name)) THEN
        RETURN -1;
    END IF;
    INSERT INTO TA_Tbl_Religion (Name, Description) VALUES (Name, Description) RETURNING ID INTO v_id;
    RETURN v_id;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateReligionDetails(Name text, Description text, ReligionId int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_Religion r WHERE r.IsDeleted = 0 AND lower(r.Name) = lower(Name) AND r.ID <> ReligionId) THEN
        RETURN -1;
    END IF;
    UPDATE TA_Tbl_Religion r SET Name = TA_SP_UpdateReligionDetails.Name, Description = TA_SP_UpdateReligionDetails.Description
    WHERE r.ID = ReligionId;
    RETURN ReligionId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CheckReligionReferance(ReligionId int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Employee e WHERE e.ReligionId = ReligionId AND e.IsDeleted = 0)::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CheckRestoreReligionType(ReligionId int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Religion r JOIN TA_Tbl_Religion d ON lower(d.Name) = lower(r.Name)
            WHERE d.ID = ReligionId AND r.ID <> d.ID AND r.IsDeleted = 0)::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Delete_ReligionTypes(ReligionIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Religion r SET IsDeleted = 1, DeletedBy = TA_SP_Delete_ReligionTypes.DeletedBy
    WHERE r.ID = ANY (TA_Fn_IdArray(ReligionIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_RestoreReligionTypes(ReligionIds text, RestoredBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Religion r SET IsDeleted = 0, DeletedBy = NULL WHERE r.ID = ANY (TA_Fn_IdArray(ReligionIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_PermanentDeletereligionTypes(ReligionIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_Religion r WHERE r.ID = ANY (TA_Fn_IdArray(ReligionIds));
END $$;

-- ---------------------------------------------------------------------------------------------
-- Countries (page 168), states (169) and cities (170): the look-up data of the generic masters.
-- The three tables draw their ids from one sequence, so that an id names one entry of the three,
-- as the pages' *_lookupdata calls expect.
-- ---------------------------------------------------------------------------------------------
CREATE SEQUENCE IF NOT EXISTS TA_Seq_LookupData;
CREATE TABLE IF NOT EXISTS TA_Tbl_Country (
    ID        serial PRIMARY KEY,
    Title     varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_State (
    ID        serial PRIMARY KEY,
    CountryId int NOT NULL,
    Title     varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_City (
    ID        serial PRIMARY KEY,
    StateId   int NOT NULL,
    Title     varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);
ALTER TABLE TA_Tbl_Country ALTER COLUMN ID SET DEFAULT nextval('TA_Seq_LookupData');
ALTER TABLE TA_Tbl_State ALTER COLUMN ID SET DEFAULT nextval('TA_Seq_LookupData');
ALTER TABLE TA_Tbl_City ALTER COLUMN ID SET DEFAULT nextval('TA_Seq_LookupData');
ALTER TABLE TA_Tbl_Country ADD COLUMN IF NOT EXISTS CreatedBy int, ADD COLUMN IF NOT EXISTS ModifiedBy int;
ALTER TABLE TA_Tbl_State ADD COLUMN IF NOT EXISTS CreatedBy int, ADD COLUMN IF NOT EXISTS ModifiedBy int;
ALTER TABLE TA_Tbl_City ADD COLUMN IF NOT EXISTS CreatedBy int, ADD COLUMN IF NOT EXISTS ModifiedBy int;

-- All entries of the three, with their parents: one row per entry.
CREATE OR REPLACE VIEW TA_View_LookupData AS
    SELECT c.ID, 1 AS LookupLevel, c.Title, 0 AS ParentId, c.IsDeleted,
           c.Title AS country, NULL::varchar AS state, NULL::varchar AS city, c.ID AS countryID, NULL::int AS stateID
    FROM TA_Tbl_Country c
    UNION ALL
    SELECT s.ID, 2, s.Title, s.CountryId, s.IsDeleted, c.Title, s.Title, NULL, s.CountryId, s.ID
    FROM TA_Tbl_State s LEFT JOIN TA_Tbl_Country c ON c.ID = s.CountryId
    UNION ALL
    SELECT ci.ID, 3, ci.Title, ci.StateId, ci.IsDeleted, c.Title, s.Title, ci.Title, s.CountryId, ci.StateId
    FROM TA_Tbl_City ci LEFT JOIN TA_Tbl_State s ON s.ID = ci.StateId LEFT JOIN TA_Tbl_Country c ON c.ID = s.CountryId;

-- The lists: live entries, and for SuperAdmin the deleted ones too.
CREATE OR REPLACE FUNCTION TA_SP_SelectLookupList(LookupLevel int, UserGroupName text)
RETURNS TABLE("ID" int, "country" varchar, "state" varchar, "city" varchar, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT v.ID, v.country, v.state, v.city, v.IsDeleted = 1
    FROM TA_View_LookupData v
    WHERE v.LookupLevel = TA_SP_SelectLookupList.LookupLevel AND (v.IsDeleted = 0 OR UserGroupName = 'SuperAdmin')
    ORDER BY v.country, v.state, v.city, v.ID;
END $$;

-- One entry with its parents (country, state, city, countryID, stateID, Isdeleted); a deleted
-- one only for SuperAdmin, or when no group is given.
CREATE OR REPLACE FUNCTION TA_SP_GetLookupData(ID int, UserGroupName text)
RETURNS TABLE("ID" int, "country" varchar, "state" varchar, "city" varchar, "countryID" int, "stateID" int, "Isdeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT v.ID, v.country, v.state, v.city, v.countryID, v.stateID, v.IsDeleted = 1
    FROM TA_View_LookupData v
    WHERE v.ID = TA_SP_GetLookupData.ID
      AND (v.IsDeleted = 0 OR COALESCE(UserGroupName, '') IN ('', 'SuperAdmin'));
END $$;

-- The live countries for the drop-downs.
CREATE OR REPLACE FUNCTION TA_SP_Getcountries(DisplayString text)
RETURNS TABLE("ID" int, "country" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT c.ID, c.Title FROM TA_Tbl_Country c WHERE c.IsDeleted = 0 ORDER BY c.Title;
END $$;

-- How many live countries other than the given one have the name.
CREATE OR REPLACE FUNCTION TA_SP_CheckCountryInsertUpdate(Mode text, ID int, Name text)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Country c
            WHERE c.IsDeleted = 0 AND lower(c.Title) = lower(btrim(Name))
              AND (Mode = 'I' OR c.ID <> TA_SP_CheckCountryInsertUpdate.ID))::int;
END $$;

-- How many live states (LookupLevel 2) or cities (3) under the same parent other than the given
-- one have the name.
CREATE OR REPLACE FUNCTION TA_SP_CheckStateCityInsertUpdate(Mode text, ID int, Name text, ParentId int, LookupLevel int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_View_LookupData v
            WHERE v.LookupLevel = TA_SP_CheckStateCityInsertUpdate.LookupLevel AND v.IsDeleted = 0
              AND v.ParentId = TA_SP_CheckStateCityInsertUpdate.ParentId AND lower(v.Title) = lower(btrim(Name))
              AND (Mode = 'I' OR v.ID <> TA_SP_CheckStateCityInsertUpdate.ID))::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Insertcountry(Name text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_Country (Title, CreatedBy) VALUES (btrim(Name), EmpId);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Updatecountry(ID int, Name text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Country c SET Title = btrim(Name), ModifiedBy = EmpId WHERE c.ID = TA_SP_Updatecountry.ID;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Insertstate(Name text, CountryId int, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_State (Title, CountryId, CreatedBy) VALUES (btrim(Name), TA_SP_Insertstate.CountryId, EmpId);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Updatestate(ID int, Name text, CountryId int, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_State s SET Title = btrim(Name), CountryId = TA_SP_Updatestate.CountryId, ModifiedBy = EmpId
    WHERE s.ID = TA_SP_Updatestate.ID;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Insertcity(Name text, StateId int, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_City (Title, StateId, CreatedBy) VALUES (btrim(Name), TA_SP_Insertcity.StateId, EmpId);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Updatecity(ID int, Name text, StateId int, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_City c SET Title = btrim(Name), StateId = TA_SP_Updatecity.StateId, ModifiedBy = EmpId
    WHERE c.ID = TA_SP_Updatecity.ID;
END $$;

-- What still uses an entry: its live states or cities, and the employees whose country, state
-- or native place it is.
CREATE OR REPLACE FUNCTION TA_SP_CountLookup(ID int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_View_LookupData v WHERE v.ParentId = TA_SP_CountLookup.ID AND v.LookupLevel > 1 AND v.IsDeleted = 0)::int
         + (SELECT count(*) FROM TA_Tbl_Employee e
            WHERE e.IsDeleted = 0 AND TA_SP_CountLookup.ID IN (e.Country, e.State, e.Native_Place))::int;
END $$;

-- Delete, restore and permanent delete of entries (comma-separated ids) of any of the three.
CREATE OR REPLACE FUNCTION TA_SP_TemporaryDelete_lookupdata(IDs text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Country SET IsDeleted = 1, ModifiedBy = EmpId WHERE TA_Tbl_Country.ID = ANY (TA_Fn_IdArray(IDs));
    UPDATE TA_Tbl_State SET IsDeleted = 1, ModifiedBy = EmpId WHERE TA_Tbl_State.ID = ANY (TA_Fn_IdArray(IDs));
    UPDATE TA_Tbl_City SET IsDeleted = 1, ModifiedBy = EmpId WHERE TA_Tbl_City.ID = ANY (TA_Fn_IdArray(IDs));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Restore_lookupdata(IDs text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Country SET IsDeleted = 0, ModifiedBy = EmpId WHERE TA_Tbl_Country.ID = ANY (TA_Fn_IdArray(IDs));
    UPDATE TA_Tbl_State SET IsDeleted = 0, ModifiedBy = EmpId WHERE TA_Tbl_State.ID = ANY (TA_Fn_IdArray(IDs));
    UPDATE TA_Tbl_City SET IsDeleted = 0, ModifiedBy = EmpId WHERE TA_Tbl_City.ID = ANY (TA_Fn_IdArray(IDs));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_PermanentDelete_lookupdata(IDs text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_Country WHERE TA_Tbl_Country.ID = ANY (TA_Fn_IdArray(IDs));
    DELETE FROM TA_Tbl_State WHERE TA_Tbl_State.ID = ANY (TA_Fn_IdArray(IDs));
    DELETE FROM TA_Tbl_City WHERE TA_Tbl_City.ID = ANY (TA_Fn_IdArray(IDs));
END $$;

-- ---------------------------------------------------------------------------------------------
-- Grades (page 171); the table comes from 10_Login.sql.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS TA_Tbl_Grade (
    GradeId    serial PRIMARY KEY,
    GradeName  varchar(100) NOT NULL,
    GradeLevel int NOT NULL DEFAULT 0,
    IsDeleted  int NOT NULL DEFAULT 0
);
ALTER TABLE TA_Tbl_Grade ADD COLUMN IF NOT EXISTS IsDeleted int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_Grade ADD COLUMN IF NOT EXISTS ModifiedBy int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS GradeId int;

CREATE OR REPLACE FUNCTION TA_SP_SelectGradeList(UserGroupName text)
RETURNS TABLE("Grade_ID" int, "Grade_Name" varchar, "Grade_Level" int, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT g.GradeId, g.GradeName, g.GradeLevel, g.IsDeleted = 1
    FROM TA_Tbl_Grade g
    WHERE g.IsDeleted = 0 OR UserGroupName = 'SuperAdmin'
    ORDER BY g.GradeLevel, g.GradeName;
END $$;

-- One grade; a deleted one for SuperAdmin, or when no group is given.
CREATE OR REPLACE FUNCTION TA_SP_Getgrade(GradeId int, UserGroupName text)
RETURNS TABLE("Grade_Name" varchar, "Grade_Level" int, "Isdeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT g.GradeName, g.GradeLevel, g.IsDeleted = 1 FROM TA_Tbl_Grade g
    WHERE g.GradeId = TA_SP_Getgrade.GradeId AND (g.IsDeleted = 0 OR COALESCE(UserGroupName, '') IN ('', 'SuperAdmin'));
END $$;

-- The employees of a grade.
CREATE OR REPLACE FUNCTION TA_SP_CountGrade(GradeId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Employee e WHERE e.GradeId = TA_SP_CountGrade.GradeId AND e.IsDeleted = 0)::int;
END $$;

-- Before a restore: how many live grades have the name of the given one.
CREATE OR REPLACE FUNCTION TA_SP_CheckGradeName_Update(GradeId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Grade g JOIN TA_Tbl_Grade d ON lower(d.GradeName) = lower(g.GradeName)
            WHERE d.GradeId = TA_SP_CheckGradeName_Update.GradeId AND g.GradeId <> d.GradeId AND g.IsDeleted = 0)::int;
END $$;

-- How many live grades other than the given one have the name.
CREATE OR REPLACE FUNCTION TA_SP_CheckGradeName_Updates(GradeId int, GradeName text)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Grade g
            WHERE g.IsDeleted = 0 AND lower(g.GradeName) = lower(btrim(TA_SP_CheckGradeName_Updates.GradeName))
              AND g.GradeId <> TA_SP_CheckGradeName_Updates.GradeId)::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertGrade(GradeName text, GradeLevel int, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_Grade (GradeName, GradeLevel, ModifiedBy) VALUES (btrim(TA_SP_InsertGrade.GradeName), TA_SP_InsertGrade.GradeLevel, EmpId);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateGrade(GradeId int, GradeName text, GradeLevel int, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Grade g SET GradeName = btrim(TA_SP_UpdateGrade.GradeName), GradeLevel = TA_SP_UpdateGrade.GradeLevel, ModifiedBy = EmpId
    WHERE g.GradeId = TA_SP_UpdateGrade.GradeId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_TemporaryDeleteGrade(GradeIds text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Grade g SET IsDeleted = 1, ModifiedBy = EmpId WHERE g.GradeId = ANY (TA_Fn_IdArray(GradeIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_RestoreGrade(GradeIds text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Grade g SET IsDeleted = 0, ModifiedBy = EmpId WHERE g.GradeId = ANY (TA_Fn_IdArray(GradeIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_PermanentDeleteGrade(GradeIds text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_Grade g WHERE g.GradeId = ANY (TA_Fn_IdArray(GradeIds));
END $$;

-- ---------------------------------------------------------------------------------------------
-- Designations (page 17); the table comes from 30_OrgLevels.sql. LevelID is the company (a top
-- organisation entry), LeavePolicyId the leave policy that goes with the designation.
-- ---------------------------------------------------------------------------------------------
ALTER TABLE TA_Tbl_Designation ADD COLUMN IF NOT EXISTS TitleDescription varchar(500);
ALTER TABLE TA_Tbl_Designation ADD COLUMN IF NOT EXISTS LevelID int;
ALTER TABLE TA_Tbl_Designation ADD COLUMN IF NOT EXISTS GradeID int;
ALTER TABLE TA_Tbl_Designation ADD COLUMN IF NOT EXISTS LeavePolicyId int;
ALTER TABLE TA_Tbl_Designation ADD COLUMN IF NOT EXISTS CreatedBy int;
ALTER TABLE TA_Tbl_Designation ADD COLUMN IF NOT EXISTS ModifiedBy int;

CREATE OR REPLACE FUNCTION TA_SP_SelectTitleList(Designation text, UserGroupName text)
RETURNS TABLE("TitleId" int, "TitleName" varchar, "TitleDescription" varchar, "CompanyName" varchar,
              "Grade_Name" varchar, "Grade_Level" int, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.TitleId, d.TitleName, d.TitleDescription, o.LevelName, g.GradeName, g.GradeLevel, d.IsDeleted = 1
    FROM TA_Tbl_Designation d
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = d.LevelID
    LEFT JOIN TA_Tbl_Grade g ON g.GradeId = d.GradeID
    WHERE (d.IsDeleted = 0 OR UserGroupName = 'SuperAdmin')
      AND d.TitleName ILIKE '%' || COALESCE(Designation, '') || '%'
    ORDER BY d.TitleName, d.TitleId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTitleFirstDetailsById(TitleId int, UserGroupName text)
RETURNS TABLE("TitleName" varchar, "TitleDescription" varchar, "LevelID" int, "Name" varchar, "GradeID" int,
              "Grade_Name" varchar, "LeavePolicyId" int, "PolicyName" text, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.TitleName, d.TitleDescription, d.LevelID, o.LevelName, d.GradeID, g.GradeName, d.LeavePolicyId,
           p."PolicyName", d.IsDeleted = 1
    FROM TA_Tbl_Designation d
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = d.LevelID
    LEFT JOIN TA_Tbl_Grade g ON g.GradeId = d.GradeID
    LEFT JOIN TA_SP_SelectAllLeavePolicy('') p ON p."Policy_Id" = d.LeavePolicyId
    WHERE d.TitleId = TA_SP_SelectTitleFirstDetailsById.TitleId AND (d.IsDeleted = 0 OR UserGroupName = 'SuperAdmin');
END $$;

-- The standard edition has no grade master: it gets one default grade when it has none.
CREATE OR REPLACE FUNCTION TA_SP_CheckGradeNamesStandard()
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Grade g WHERE g.IsDeleted = 0) THEN
        INSERT INTO TA_Tbl_Grade (GradeName, GradeLevel) VALUES ('Default', 1);
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectGrades(Filter text)
RETURNS TABLE("Grade_Id" int, "Grade_Name" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT g.GradeId, g.GradeName FROM TA_Tbl_Grade g WHERE g.IsDeleted = 0 ORDER BY g.GradeLevel, g.GradeName;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectGradesStandard(Filter text)
RETURNS TABLE("Grade_Id" int, "Grade_Name" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT * FROM TA_SP_SelectGrades(Filter);
END $$;

-- How many live designations of the company other than TitleId have the name.
CREATE OR REPLACE FUNCTION TA_SP_CheckTitleName(TitleName text, TitleId int, CompanyId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Designation d
            WHERE d.IsDeleted = 0 AND lower(d.TitleName) = lower(btrim(TA_SP_CheckTitleName.TitleName))
              AND COALESCE(d.LevelID, 0) = CompanyId AND d.TitleId <> TA_SP_CheckTitleName.TitleId)::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CheckTitleName_Update(TitleId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Designation d JOIN TA_Tbl_Designation t
              ON lower(t.TitleName) = lower(d.TitleName) AND COALESCE(t.LevelID, 0) = COALESCE(d.LevelID, 0)
            WHERE t.TitleId = TA_SP_CheckTitleName_Update.TitleId AND d.TitleId <> t.TitleId AND d.IsDeleted = 0)::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertTitleFirstDetails(TitleName text, TitleDescription text, CompanyId int,
    LeavePolicyId int, GradeId int, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_Designation (TitleName, TitleDescription, LevelID, LeavePolicyId, GradeID, CreatedBy)
    VALUES (btrim(TA_SP_InsertTitleFirstDetails.TitleName), TA_SP_InsertTitleFirstDetails.TitleDescription, CompanyId,
            NULLIF(TA_SP_InsertTitleFirstDetails.LeavePolicyId, 0), NULLIF(TA_SP_InsertTitleFirstDetails.GradeId, 0), EmpId);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateTitleFirstDetails(TitleName text, TitleDescription text, CompanyId int,
    LeavePolicyId int, GradeId int, EmpId int, TitleId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Designation d
    SET TitleName = btrim(TA_SP_UpdateTitleFirstDetails.TitleName), TitleDescription = TA_SP_UpdateTitleFirstDetails.TitleDescription,
        LevelID = CompanyId, LeavePolicyId = NULLIF(TA_SP_UpdateTitleFirstDetails.LeavePolicyId, 0),
        GradeID = NULLIF(TA_SP_UpdateTitleFirstDetails.GradeId, 0), ModifiedBy = EmpId
    WHERE d.TitleId = TA_SP_UpdateTitleFirstDetails.TitleId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CountTitle(TitleId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Employee e WHERE e.Designation_Id = TA_SP_CountTitle.TitleId AND e.IsDeleted = 0)::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DeleteTitles(TitleIds text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Designation d SET IsDeleted = 1, ModifiedBy = EmpId WHERE d.TitleId = ANY (TA_Fn_IdArray(TitleIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_RestoreTitles(TitleIds text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Designation d SET IsDeleted = 0, ModifiedBy = EmpId WHERE d.TitleId = ANY (TA_Fn_IdArray(TitleIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_PermanentDeleteTitles(TitleIds text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_Designation d WHERE d.TitleId = ANY (TA_Fn_IdArray(TitleIds));
END $$;

-- ---------------------------------------------------------------------------------------------
-- Organisation units (page 6): the entries of TA_Tbl_Org_Levels at each level definition of
-- TA_Tbl_Levels (30_OrgLevels.sql), with their address, logo and time zone.
-- ---------------------------------------------------------------------------------------------
ALTER TABLE TA_Tbl_Org_Levels
    ADD COLUMN IF NOT EXISTS Description varchar(500),
    ADD COLUMN IF NOT EXISTS City        varchar(100),
    ADD COLUMN IF NOT EXISTS State       varchar(100),
    ADD COLUMN IF NOT EXISTS Country     varchar(100),
    ADD COLUMN IF NOT EXISTS Zip         varchar(20),
    ADD COLUMN IF NOT EXISTS Phone1      varchar(30),
    ADD COLUMN IF NOT EXISTS Phone2      varchar(30),
    ADD COLUMN IF NOT EXISTS Fax1        varchar(30),
    ADD COLUMN IF NOT EXISTS Fax2        varchar(30),
    ADD COLUMN IF NOT EXISTS Email       varchar(200),
    ADD COLUMN IF NOT EXISTS WebAddress  varchar(200),
    ADD COLUMN IF NOT EXISTS Logo        bytea,
    ADD COLUMN IF NOT EXISTS TimezoneId  int,
    ADD COLUMN IF NOT EXISTS CreatedBy   varchar(50);

-- The level definitions with their parents (the employee import reads LevelId and levelName of
-- the same function).
DROP FUNCTION IF EXISTS TA_SP_selectLevels();
CREATE OR REPLACE FUNCTION TA_SP_selectLevels()
RETURNS TABLE("LevelId" int, "levelName" varchar, "parentlevelid" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT l.LevelId, l.LevelName, l.ParentId FROM TA_Tbl_Levels l WHERE l.IsDeleted = 0 ORDER BY l.LevelId;
END $$;

-- A level definition may carry contact details of its own (the level modify page).
ALTER TABLE TA_Tbl_Levels
    ADD COLUMN IF NOT EXISTS Description varchar(500),
    ADD COLUMN IF NOT EXISTS City        varchar(100),
    ADD COLUMN IF NOT EXISTS State       varchar(100),
    ADD COLUMN IF NOT EXISTS Country     varchar(100),
    ADD COLUMN IF NOT EXISTS Zip         varchar(20),
    ADD COLUMN IF NOT EXISTS Phone1      varchar(30),
    ADD COLUMN IF NOT EXISTS Phone2      varchar(30),
    ADD COLUMN IF NOT EXISTS Fax1        varchar(30),
    ADD COLUMN IF NOT EXISTS Fax2        varchar(30),
    ADD COLUMN IF NOT EXISTS Email       varchar(200),
    ADD COLUMN IF NOT EXISTS WebAddress  varchar(200);

-- OrgLevelId given: that level definition with its parent (0 at the top) and contact details (M20);
-- LevelId given: the child level of that definition (O25); neither: every live organisation entry
-- (TA_Tbl_Org_Levels; M21 level rights, the organisation trees), parent 0 at the top. Each row gives
-- its id and name twice (LevelId/id, levelName/Name), as the pages read one or the other.
CREATE OR REPLACE FUNCTION TA_SP_selectLevelDetails(OrgLevelId int DEFAULT NULL, UserGroupName text DEFAULT NULL,
    LevelRights text DEFAULT NULL, ParentLevelId int DEFAULT NULL, LevelId int DEFAULT NULL)
RETURNS TABLE("LevelId" int, "id" int, "levelName" text, "Name" text, "ParentId" int, "description" varchar, "city" varchar,
              "state" varchar, "country" varchar, "zip" varchar, "phone1" varchar, "phone2" varchar, "fax1" varchar, "fax2" varchar,
              "email" varchar, "webAddress" varchar)
LANGUAGE plpgsql AS $$
BEGIN
    IF TA_SP_selectLevelDetails.OrgLevelId IS NOT NULL OR TA_SP_selectLevelDetails.LevelId IS NOT NULL THEN
        RETURN QUERY
        SELECT l.LevelId, l.LevelId, l.LevelName::text, l.LevelName::text, l.ParentId, l.Description, l.City, l.State, l.Country,
               l.Zip, l.Phone1, l.Phone2, l.Fax1, l.Fax2, l.Email, l.WebAddress
        FROM TA_Tbl_Levels l
        WHERE l.IsDeleted = 0 AND CASE WHEN TA_SP_selectLevelDetails.OrgLevelId IS NOT NULL THEN l.LevelId = TA_SP_selectLevelDetails.OrgLevelId
                                       ELSE l.ParentId = TA_SP_selectLevelDetails.LevelId END
        ORDER BY l.LevelId;
    ELSE
        RETURN QUERY
        SELECT o.LevelId, o.LevelId, o.LevelName::text, o.LevelName::text, coalesce(o.ParentLevelId, 0), NULL::varchar, NULL::varchar,
               NULL::varchar, NULL::varchar, NULL::varchar, NULL::varchar, NULL::varchar, NULL::varchar, NULL::varchar, NULL::varchar,
               NULL::varchar
        FROM TA_Tbl_Org_Levels o WHERE o.IsDeleted = 0 ORDER BY o.LevelId;
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_ModifyLevel(OrgLevelId int, LevelName text, Description text, City text, State text, Country text,
    Zip text, Phone1 text, Phone2 text, Fax1 text, Fax2 text, Email text, WebAddress text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_Levels l
    SET LevelName = btrim(TA_SP_ModifyLevel.LevelName), Description = TA_SP_ModifyLevel.Description, City = TA_SP_ModifyLevel.City,
        State = TA_SP_ModifyLevel.State, Country = TA_SP_ModifyLevel.Country, Zip = TA_SP_ModifyLevel.Zip,
        Phone1 = TA_SP_ModifyLevel.Phone1, Phone2 = TA_SP_ModifyLevel.Phone2, Fax1 = TA_SP_ModifyLevel.Fax1,
        Fax2 = TA_SP_ModifyLevel.Fax2, Email = TA_SP_ModifyLevel.Email, WebAddress = TA_SP_ModifyLevel.WebAddress
    WHERE l.LevelId = OrgLevelId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_selectLevelName(OrgLevelId int, UserGroupName text, LevelRights text)
RETURNS TABLE("levelName" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT l.LevelName FROM TA_Tbl_Levels l WHERE l.LevelId = OrgLevelId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_selectParentLevel(OrgLevelId int)
RETURNS TABLE("levelName" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT p.LevelName FROM TA_Tbl_Levels l JOIN TA_Tbl_Levels p ON p.LevelId = l.ParentId WHERE l.LevelId = OrgLevelId;
END $$;

-- The entries of a definition the group sees, under the chosen entry (directly or deeper; 0 for all).
CREATE OR REPLACE FUNCTION TA_SP_selectOrgUnits(OrgLevelId int, ParentLevelId int, UserGroupName text, LevelRights text)
RETURNS TABLE("id" int, "levelid" int, "LevelName" varchar, "Description" varchar, "IsDeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    WITH RECURSIVE under AS (
        SELECT o.LevelId FROM TA_Tbl_Org_Levels o WHERE o.ParentLevelId = TA_SP_selectOrgUnits.ParentLevelId
        UNION
        SELECT o.LevelId FROM TA_Tbl_Org_Levels o JOIN under u ON o.ParentLevelId = u.LevelId
    )
    SELECT o.LevelId, o.OrgLevelId, o.LevelName, o.Description, o.IsDeleted = 1
    FROM TA_Tbl_Org_Levels o
    JOIN TA_Fn_VisibleOrgLevels(LevelRights, UserGroupName) v ON v.LevelId = o.LevelId
    WHERE o.OrgLevelId = TA_SP_selectOrgUnits.OrgLevelId
      AND (COALESCE(TA_SP_selectOrgUnits.ParentLevelId, 0) = 0 OR o.LevelId IN (SELECT u.LevelId FROM under u))
    ORDER BY o.LevelName, o.LevelId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_selectOrgDetails(LevelId int)
RETURNS TABLE("levelId" int, "parentId" int, "name" varchar, "description" varchar, "city" varchar, "state" varchar,
              "country" varchar, "zip" varchar, "phone1" varchar, "phone2" varchar, "fax1" varchar, "fax2" varchar,
              "email" varchar, "webAddress" varchar, "logo" bytea, "TimezoneId" int, "Isdeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT o.OrgLevelId, o.ParentLevelId, o.LevelName, o.Description, o.City, o.State, o.Country, o.Zip, o.Phone1, o.Phone2,
           o.Fax1, o.Fax2, o.Email, o.WebAddress, o.Logo, o.TimezoneId, o.IsDeleted = 1
    FROM TA_Tbl_Org_Levels o WHERE o.LevelId = TA_SP_selectOrgDetails.LevelId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetUTCTimeZone()
RETURNS TABLE("TimeZoneID" int, "CountryName" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT t.TimezoneId, t.TimeZoneName FROM TA_Tbl_TimeZone t ORDER BY t.TimezoneId;
END $$;

-- The time zones the level pages offer: the UTC offsets, numbered from 0 in list order (the add page
-- stores the position picked, the modify page the id).
INSERT INTO TA_Tbl_TimeZone (TimezoneId, TimeZoneName, TimeZoneValue, HoursToBeAdded, MinToBeAdded)
SELECT a.n - 1, 'UTC' || v.Value, v.Value, a.m / 60, a.m % 60
FROM unnest(ARRAY[-720, -660, -600, -570, -540, -480, -420, -360, -300, -240, -210, -180, -120, -60, 0, 60, 120, 180, 210, 240,
                  270, 300, 330, 345, 360, 390, 420, 480, 525, 540, 570, 600, 630, 660, 720, 765, 780, 840]) WITH ORDINALITY a(m, n),
     LATERAL (SELECT CASE WHEN a.m < 0 THEN '-' ELSE '+' END || to_char(make_interval(mins => abs(a.m)), 'HH24:MI') AS Value) v
ON CONFLICT (TimezoneId) DO NOTHING;

-- 1 when the parent entry is of the definition just above (or, at the top definition, there is
-- no parent); 0 otherwise, so that every level above is chosen first.
CREATE OR REPLACE FUNCTION TA_SP_SelectMinLevel(OrgLevelId int, ParentLevelId int)
RETURNS TABLE("Result" int) LANGUAGE plpgsql AS $$
DECLARE
    v_parentdef int;
BEGIN
    SELECT l.ParentId INTO v_parentdef FROM TA_Tbl_Levels l WHERE l.LevelId = TA_SP_SelectMinLevel.OrgLevelId;
    IF COALESCE(v_parentdef, 0) = 0 THEN
        RETURN QUERY SELECT CASE WHEN COALESCE(TA_SP_SelectMinLevel.ParentLevelId, 0) = 0 THEN 1 ELSE 0 END;
    ELSE
        RETURN QUERY SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_Org_Levels o
                                              WHERE o.LevelId = TA_SP_SelectMinLevel.ParentLevelId AND o.OrgLevelId = v_parentdef AND o.IsDeleted = 0)
                                 THEN 1 ELSE 0 END;
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CheckLevelName(ParentLevelId int, OrgLevelId int, LevelId int, LevelName text)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Org_Levels o
            WHERE o.IsDeleted = 0 AND COALESCE(o.ParentLevelId, 0) = COALESCE(TA_SP_CheckLevelName.ParentLevelId, 0)
              AND o.OrgLevelId = TA_SP_CheckLevelName.OrgLevelId AND o.LevelId <> TA_SP_CheckLevelName.LevelId
              AND lower(o.LevelName) = lower(btrim(TA_SP_CheckLevelName.LevelName)))::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertChildLevel(Mode text, OrgLevelId int, LevelName text, ParentLevelId int, Description text,
    City text, State text, Country text, Zip text, Phone1 text, Phone2 text, Fax1 text, Fax2 text, Email text, WebAddress text,
    LevelId int, Logo bytea, CreatedBy text, TimezoneId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_Org_Levels (LevelName, ParentLevelId, OrgLevelId, Description, City, State, Country, Zip, Phone1, Phone2,
                                       Fax1, Fax2, Email, WebAddress, Logo, TimezoneId, CreatedBy)
        VALUES (btrim(LevelName), COALESCE(ParentLevelId, 0), OrgLevelId, Description, City, State, Country, Zip, Phone1, Phone2,
                Fax1, Fax2, Email, WebAddress, Logo, CASE WHEN OrgLevelId = 2 THEN TimezoneId END, CreatedBy);
    ELSE
        UPDATE TA_Tbl_Org_Levels o
        SET LevelName = btrim(TA_SP_InsertChildLevel.LevelName), ParentLevelId = COALESCE(TA_SP_InsertChildLevel.ParentLevelId, 0),
            Description = TA_SP_InsertChildLevel.Description, City = TA_SP_InsertChildLevel.City, State = TA_SP_InsertChildLevel.State,
            Country = TA_SP_InsertChildLevel.Country, Zip = TA_SP_InsertChildLevel.Zip, Phone1 = TA_SP_InsertChildLevel.Phone1,
            Phone2 = TA_SP_InsertChildLevel.Phone2, Fax1 = TA_SP_InsertChildLevel.Fax1, Fax2 = TA_SP_InsertChildLevel.Fax2,
            Email = TA_SP_InsertChildLevel.Email, WebAddress = TA_SP_InsertChildLevel.WebAddress,
            Logo = COALESCE(TA_SP_InsertChildLevel.Logo, o.Logo),
            TimezoneId = CASE WHEN TA_SP_InsertChildLevel.OrgLevelId = 2 THEN TA_SP_InsertChildLevel.TimezoneId END
        WHERE o.LevelId = TA_SP_InsertChildLevel.LevelId;
    END IF;
END $$;

-- What still uses an entry (Type "C"): live entries under it and employees placed in it. Before
-- a restore (Type "R"): live entries of the same name under the same parent.
CREATE OR REPLACE FUNCTION TA_SP_CheckForDel(LevelId int, Type text, Filter text)
RETURNS TABLE("checkFlag" int) LANGUAGE plpgsql AS $$
BEGIN
    IF Type = 'R' THEN
        RETURN QUERY SELECT count(*)::int FROM TA_Tbl_Org_Levels o JOIN TA_Tbl_Org_Levels d
            ON lower(d.LevelName) = lower(o.LevelName) AND COALESCE(d.ParentLevelId, 0) = COALESCE(o.ParentLevelId, 0)
            WHERE d.LevelId = TA_SP_CheckForDel.LevelId AND o.LevelId <> d.LevelId AND o.IsDeleted = 0;
        RETURN;
    END IF;
    -- No entry (id 0) has nothing under it.
    RETURN QUERY SELECT ((SELECT count(*) FROM TA_Tbl_Org_Levels o WHERE o.ParentLevelId = TA_SP_CheckForDel.LevelId AND o.IsDeleted = 0
                            AND TA_SP_CheckForDel.LevelId <> 0)
                       + (SELECT count(*) FROM TA_Tbl_EmployeeLevel el WHERE el.LevelId = TA_SP_CheckForDel.LevelId))::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DelLevel(LevelId int, Mode text, Action text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Action = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_LevelRights r WHERE r.LevelId = TA_SP_DelLevel.LevelId;
        DELETE FROM TA_Tbl_Org_Levels o WHERE o.LevelId = TA_SP_DelLevel.LevelId;
    ELSE
        UPDATE TA_Tbl_Org_Levels o SET IsDeleted = CASE WHEN Action = 'Restore' THEN 0 ELSE 1 END
        WHERE o.LevelId = TA_SP_DelLevel.LevelId;
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetLevelId(LevelId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN COALESCE((SELECT o.OrgLevelId FROM TA_Tbl_Org_Levels o WHERE o.LevelId = TA_SP_GetLevelId.LevelId), 0);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_getPrevLevelCount(OrgLevelId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN COALESCE((SELECT l.ParentId FROM TA_Tbl_Levels l WHERE l.LevelId = OrgLevelId), 0);
END $$;
