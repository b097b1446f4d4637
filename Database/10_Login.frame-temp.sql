-- TEMPORARY, for the sign-in branch only: the licensed-page table and the two functions of the
-- menu module (getUserMenu, CheckPageExistsInLicense) that sign-in calls. The menu module's own
-- file replaces this one at merge; drop this file then.

CREATE TABLE TA_Tbl_Page (
    pageId             numeric PRIMARY KEY,
    displayName        varchar(200),
    path               varchar(500),
    parentId           int,
    orderBy            numeric,
    ParentIdForSubMenu numeric
);

CREATE FUNCTION TA_SP_getUserMenu(ParentPageId int, UserGroupId int, Edition text)
RETURNS TABLE("PageID" int, "displayName" text, "path" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT p.pageId::int, p.displayName::text, p.path::text FROM TA_Tbl_Page p
    WHERE p.parentId = ParentPageId ORDER BY p.orderBy;
END $$;

CREATE FUNCTION TA_SP_CheckPageExistsInLicense(PageId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Page p WHERE p.pageId = $1);
END $$;
