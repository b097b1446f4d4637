-- TEMPORARY, for the sign-in branch only: the licensed-page and rights tables and the two
-- functions of the menu module (getUserMenu, CheckPageExistsInLicense) that sign-in calls, as the
-- menu module defines them. Its own file (20_Menu.sql) replaces this one at merge; drop this file
-- then.

CREATE TABLE TA_Tbl_Page (
    PageId             int PRIMARY KEY,
    displayName        varchar(200) NOT NULL,
    path               varchar(500),
    ParentId           int NOT NULL DEFAULT 0,
    OrderBy            numeric(10, 2) NOT NULL DEFAULT 0,
    ParentIdForSubMenu int,
    Css                varchar(100)
);

CREATE TABLE TA_Tbl_UserRights (
    UserRightsId serial PRIMARY KEY,
    groupId      int NOT NULL,
    PageId       int NOT NULL,
    viewPrv      int NOT NULL DEFAULT 0,
    addPrv       int NOT NULL DEFAULT 0,
    modifyPrv    int NOT NULL DEFAULT 0,
    deletePrv    int NOT NULL DEFAULT 0,
    UNIQUE (groupId, PageId)
);

CREATE FUNCTION TA_SP_GetUserMenu(ParentPageId int, UserGroupId int, Edition text)
RETURNS TABLE("pageid" int, "displayName" text, "path" text, "Css" text)
LANGUAGE sql AS $$
    SELECT p.PageId, p.displayName::text, coalesce(p.path, '')::text, coalesce(p.Css, '')::text
    FROM TA_Tbl_Page p
    JOIN TA_Tbl_UserRights r ON r.PageId = p.PageId AND r.groupId = UserGroupId AND r.viewPrv = 1
    WHERE p.ParentId = ParentPageId
    ORDER BY p.OrderBy, p.PageId;
$$;

CREATE FUNCTION TA_SP_CheckPageExistsInLicense(PageId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Page p WHERE p.PageId = TA_SP_CheckPageExistsInLicense.PageId;
$$;
