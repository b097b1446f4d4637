-- Organisation levels: the level definitions (the depths of the tree: company, division,
-- department, ...), the organisation tree itself (TA_Tbl_Org_Levels of 00_Core), the level rights
-- of the user groups, and the look-ups of the organisation-level pickers and the report filter.

-- One row per depth of the organisation tree. ParentId is the definition one step up (0 at the
-- top), so the definitions form one chain from the top level down.
CREATE TABLE TA_Tbl_Levels (
    LevelId   serial PRIMARY KEY,
    LevelName varchar(100) NOT NULL,
    ParentId  int NOT NULL DEFAULT 0,
    CreatedBy varchar(50),
    IsDeleted int NOT NULL DEFAULT 0
);

-- The depth of each organisation entry: a TA_Tbl_Levels.LevelId.
ALTER TABLE TA_Tbl_Org_Levels ADD COLUMN IF NOT EXISTS OrgLevelId int;

-- The organisation entries a user group may see, one row per entry.
CREATE TABLE TA_Tbl_LevelRights (
    LevelRightsId serial PRIMARY KEY,
    GroupId       int NOT NULL,
    LevelId       int NOT NULL,
    emp_id        varchar(50)
);

-- Employee designations, categories and types, as the report filter lists them.
CREATE TABLE TA_Tbl_Designation (
    TitleId   serial PRIMARY KEY,
    TitleName varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);

CREATE TABLE TA_Tbl_EmployeeCategory (
    CategoryId   serial PRIMARY KEY,
    CategoryName varchar(100) NOT NULL,
    IsDeleted    int NOT NULL DEFAULT 0
);

CREATE TABLE TA_Tbl_EmployeeType (
    TypeId    serial PRIMARY KEY,
    TypeName  varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);

-- The parent chain of an organisation entry, the entry itself last (top level first).
CREATE OR REPLACE FUNCTION TA_SP_GetOrgParentLevels(LevelId int)
RETURNS TABLE("LevelID" int, "LevelName" varchar) LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    WITH RECURSIVE chain AS (
        SELECT o.LevelId, o.LevelName, o.ParentLevelId, 0 AS depth
        FROM TA_Tbl_Org_Levels o
        WHERE o.LevelId = TA_SP_GetOrgParentLevels.LevelId
        UNION ALL
        SELECT p.LevelId, p.LevelName, p.ParentLevelId, c.depth + 1
        FROM TA_Tbl_Org_Levels p
        JOIN chain c ON p.LevelId = c.ParentLevelId
    )
    SELECT chain.LevelId, chain.LevelName FROM chain ORDER BY chain.depth DESC;
END $$;

-- The parent chain of a level definition, the definition itself last (top level first).
CREATE OR REPLACE FUNCTION TA_SP_GetParentLevels(LevelId int)
RETURNS TABLE("LevelId" int, "LevelName" varchar) LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    WITH RECURSIVE chain AS (
        SELECT l.LevelId, l.LevelName, l.ParentId, 0 AS depth
        FROM TA_Tbl_Levels l
        WHERE l.LevelId = TA_SP_GetParentLevels.LevelId AND l.IsDeleted = 0
        UNION ALL
        SELECT p.LevelId, p.LevelName, p.ParentId, c.depth + 1
        FROM TA_Tbl_Levels p
        JOIN chain c ON p.LevelId = c.ParentId
        WHERE p.IsDeleted = 0
    )
    SELECT chain.LevelId, chain.LevelName FROM chain ORDER BY chain.depth DESC;
END $$;

-- The deepest level definition: the one no other definition has as parent; 0 when none.
CREATE OR REPLACE FUNCTION TA_SP_GetMaxLevel()
RETURNS TABLE("MaxLevel" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT COALESCE(MAX(l.LevelId), 0)
    FROM TA_Tbl_Levels l
    WHERE l.IsDeleted = 0
      AND NOT EXISTS (SELECT 1 FROM TA_Tbl_Levels c WHERE c.ParentId = l.LevelId AND c.IsDeleted = 0);
END $$;

-- The number of level definitions.
CREATE OR REPLACE FUNCTION TA_SP_GetNoLevel()
RETURNS TABLE("NoLevel" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT COUNT(*)::int FROM TA_Tbl_Levels l WHERE l.IsDeleted = 0;
END $$;

-- The organisation entries a user group sees. SuperAdmin, groups with special rights and groups
-- without level rights (LevelRights '0', as Landing sets it; TA_SP_GetNodes keeps all for it too)
-- see all of them. Any other group sees the entries of its level rights (the comma-separated ids in
-- LevelRights, as the session keeps them), everything below them, and the entries above them, so
-- that a picker can reach them from the top level.
CREATE OR REPLACE FUNCTION TA_Fn_VisibleOrgLevels(LevelRights text, UserGroupName text)
RETURNS TABLE(LevelId int, LevelName varchar, ParentLevelId int, OrgLevelId int) LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF UserGroupName = 'SuperAdmin' OR LevelRights = '0' OR EXISTS (
        SELECT 1 FROM TA_Tbl_Usergroup g
        WHERE g.groupName = TA_Fn_VisibleOrgLevels.UserGroupName AND g.hasSpecialRights = 1 AND g.IsDeleted = 0) THEN
        RETURN QUERY
        SELECT o.LevelId, o.LevelName, COALESCE(o.ParentLevelId, 0), o.OrgLevelId
        FROM TA_Tbl_Org_Levels o WHERE o.IsDeleted = 0;
        RETURN;
    END IF;

    RETURN QUERY
    WITH RECURSIVE granted AS (
        SELECT DISTINCT trim(s)::int AS id
        FROM unnest(string_to_array(COALESCE(LevelRights, ''), ',')) s
        WHERE trim(s) ~ '^[0-9]+$' AND trim(s)::int <> 0
    ),
    below AS (
        SELECT o.LevelId FROM TA_Tbl_Org_Levels o JOIN granted g ON o.LevelId = g.id
        UNION
        SELECT o.LevelId FROM TA_Tbl_Org_Levels o JOIN below b ON o.ParentLevelId = b.LevelId
    ),
    above AS (
        SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o JOIN granted g ON o.LevelId = g.id
        UNION
        SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o JOIN above a ON o.LevelId = a.ParentLevelId
    )
    SELECT o.LevelId, o.LevelName, COALESCE(o.ParentLevelId, 0), o.OrgLevelId
    FROM TA_Tbl_Org_Levels o
    WHERE o.IsDeleted = 0
      AND (o.LevelId IN (SELECT b.LevelId FROM below b) OR o.LevelId IN (SELECT a.LevelId FROM above a));
END $$;

-- The organisation entries the pickers offer (id, name, ParentId), in name order. A LevelId other
-- than 0 keeps the entries of that level definition only, a ParentId other than 0 the entries
-- directly under that entry.
CREATE OR REPLACE FUNCTION TA_SP_GetOrgLevelUpdated(LevelId int, LevelRights text, ParentId int, UserGroupName text)
RETURNS TABLE(id int, name varchar, "ParentId" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT v.LevelId, v.LevelName, v.ParentLevelId
    FROM TA_Fn_VisibleOrgLevels(TA_SP_GetOrgLevelUpdated.LevelRights, TA_SP_GetOrgLevelUpdated.UserGroupName) v
    WHERE (TA_SP_GetOrgLevelUpdated.LevelId = 0 OR v.OrgLevelId = TA_SP_GetOrgLevelUpdated.LevelId)
      AND (TA_SP_GetOrgLevelUpdated.ParentId = 0 OR v.ParentLevelId = TA_SP_GetOrgLevelUpdated.ParentId)
    ORDER BY v.LevelName, v.LevelId;
END $$;

-- The organisation entry a filter starts from: the chosen entry (ParentLevelId) when the group
-- sees it, otherwise the deepest entry the group's rights leave no choice about (from the top,
-- as long as exactly one entry is visible below); the top entry of lowest id when several are visible
-- at the top (a user who sees several companies). NULL when none is visible.
CREATE OR REPLACE FUNCTION TA_SP_SelectMaxUserLevel(LevelRights text, UserGroupName text, ParentLevelId int)
RETURNS TABLE("MaxLevel" int) LANGUAGE plpgsql AS $$
DECLARE
    ids int[];
    parents int[];
    cur_id int := 0;
    next_id int;
    n int;
BEGIN
    SELECT array_agg(v.LevelId), array_agg(v.ParentLevelId) INTO ids, parents
    FROM TA_Fn_VisibleOrgLevels(LevelRights, UserGroupName) v;

    IF TA_SP_SelectMaxUserLevel.ParentLevelId > 0 AND TA_SP_SelectMaxUserLevel.ParentLevelId = ANY (ids) THEN
        RETURN QUERY SELECT TA_SP_SelectMaxUserLevel.ParentLevelId;
        RETURN;
    END IF;

    LOOP
        SELECT COUNT(*), MIN(x.id) INTO n, next_id
        FROM unnest(ids, parents) AS x(id, parent) WHERE x.parent = cur_id;
        EXIT WHEN n <> 1;
        cur_id := next_id;
    END LOOP;
    RETURN QUERY SELECT COALESCE(NULLIF(cur_id, 0), next_id);
END $$;

-- Whether a user group is one of individual (self-service) users: its IndividualUsers flag.
CREATE OR REPLACE FUNCTION TA_SP_CheckIndividualUser(UserGroupName text)
RETURNS TABLE("IndividualUsers" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT COALESCE(MAX(g.IndividualUsers), 0)
    FROM TA_Tbl_Usergroup g
    WHERE g.groupName = UserGroupName AND g.IsDeleted = 0;
END $$;

-- Designations for the filters: TitleId, TitleName.
CREATE OR REPLACE FUNCTION TA_SP_SelectCommonDesignation()
RETURNS TABLE("TitleId" int, "TitleName" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.TitleId, d.TitleName FROM TA_Tbl_Designation d WHERE d.IsDeleted = 0 ORDER BY d.TitleName;
END $$;

-- Employee categories whose name contains CategoryName (all for an empty name).
CREATE OR REPLACE FUNCTION TA_SP_SelectCategoryDetailsEmployee(CategoryName text)
RETURNS TABLE("CategoryId" int, "CategoryName" varchar) LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    SELECT c.CategoryId, c.CategoryName FROM TA_Tbl_EmployeeCategory c
    WHERE c.IsDeleted = 0
      AND c.CategoryName ILIKE '%' || COALESCE(TA_SP_SelectCategoryDetailsEmployee.CategoryName, '') || '%'
    ORDER BY c.CategoryName;
END $$;

-- Employee types whose name contains TypeName (all for an empty name).
CREATE OR REPLACE FUNCTION TA_SP_SelectTypeDetailsEmployee(TypeName text)
RETURNS TABLE("TypeId" int, "TypeName" varchar) LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    SELECT t.TypeId, t.TypeName FROM TA_Tbl_EmployeeType t
    WHERE t.IsDeleted = 0
      AND t.TypeName ILIKE '%' || COALESCE(TA_SP_SelectTypeDetailsEmployee.TypeName, '') || '%'
    ORDER BY t.TypeName;
END $$;
