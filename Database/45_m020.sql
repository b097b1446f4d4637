-- Masters of m020: employee categories, employee types, designations, grades, religions,
-- countries/states/cities and the organisation units. The category, type and designation tables
-- come from 30_OrgLevels.sql, the grade table from 10_Login.sql; this file adds the columns the
-- master pages keep.

-- Ids as the pages pass them: a comma-separated list.
CREATE OR REPLACE FUNCTION TA_Fn_IdList(Ids text)
RETURNS int[] LANGUAGE sql IMMUTABLE AS $$
    SELECT COALESCE(array_agg(trim(s)::int), '{}')
    FROM unnest(string_to_array(COALESCE(Ids, ''), ',')) s
    WHERE trim(s) ~ '^[0-9]+$';
$$;

-- What an employee is (the employee master fills these).
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS EmployeeCategory int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS EmployeeType int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS DesignationID int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS ReligionId int;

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
    WHERE c.CategoryId = ANY (TA_Fn_IdList(CategoryIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_RestoreCategory(CategoryIds text, RestoredBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_EmployeeCategory c SET IsDeleted = 0, DeletedBy = NULL, ModifiedBy = RestoredBy::text
    WHERE c.CategoryId = ANY (TA_Fn_IdList(CategoryIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DeletePermanentCategory(CategoryIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_EmployeeCategory c WHERE c.CategoryId = ANY (TA_Fn_IdList(CategoryIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CountCategory(CategoryId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Employee e WHERE e.EmployeeCategory = CategoryId AND e.IsDeleted = 0)::int;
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
    WHERE t.TypeId = ANY (TA_Fn_IdList(TypeIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_RestoreType(TypeIds text, RestoredBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_EmployeeType t SET IsDeleted = 0, DeletedBy = NULL, ModifiedBy = RestoredBy::text
    WHERE t.TypeId = ANY (TA_Fn_IdList(TypeIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DeletePermanentType(TypeIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_EmployeeType t WHERE t.TypeId = ANY (TA_Fn_IdList(TypeIds));
END $$;

-- ---------------------------------------------------------------------------------------------
-- Religions (page 229)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_Religion (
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
    WHERE r.ID = ANY (TA_Fn_IdList(ReligionIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_RestoreReligionTypes(ReligionIds text, RestoredBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Religion r SET IsDeleted = 0, DeletedBy = NULL WHERE r.ID = ANY (TA_Fn_IdList(ReligionIds));
END $$;

CREATE OR REPLACE FUNCTION TA_SP_PermanentDeletereligionTypes(ReligionIds text, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_Religion r WHERE r.ID = ANY (TA_Fn_IdList(ReligionIds));
END $$;
