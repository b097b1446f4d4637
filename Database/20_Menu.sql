-- The site frame: licensed pages and the menu built from them, user rights per group and page,
-- the year setting, news, branding, the error log, time zones and the web punch of the master page.

-- ---------------------------------------------------------------------------------------------
-- Tables
-- ---------------------------------------------------------------------------------------------

-- The licensed pages with the menu structure. Only the licence import (Licensing.InsertIntoTATblPage)
-- writes them; ParentId 0 is a top-level entry, ParentIdForSubMenu groups report pages under a
-- child entry. Css is the icon class of the older menus; the import leaves it empty.
CREATE TABLE TA_Tbl_Page (
    PageId             int PRIMARY KEY,
    displayName        varchar(200) NOT NULL,
    path               varchar(500),
    ParentId           int NOT NULL DEFAULT 0,
    OrderBy            numeric(10, 2) NOT NULL DEFAULT 0,
    ParentIdForSubMenu int,
    Css                varchar(100)
);

-- What each user group may do on each page. No row means no access.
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

-- Attendance and leave years; the active one is the current year of the application.
CREATE TABLE TA_Tbl_YearSettings (
    YearSettings_Id serial PRIMARY KEY,
    StartMonth      varchar(20) NOT NULL,
    StartYear       int NOT NULL,
    EndMonth        varchar(20) NOT NULL,
    EndYear         int NOT NULL,
    FromDate        date NOT NULL,
    ToDate          date NOT NULL,
    IsActive        int NOT NULL DEFAULT 0,
    IsDeleted       int NOT NULL DEFAULT 0,
    AddedBy         int,
    AddedDate       timestamp DEFAULT now()
);

-- News and announcements, shown in the left and/or right banner of the header while current.
CREATE TABLE TA_Tbl_NewsEvent (
    NewsEventId          serial PRIMARY KEY,
    NewsEventFromDate    date,
    NewsEventToDate      date,
    NewsEventTitle       varchar(200),
    NewsEventDescription text,
    NewsEventActive      int NOT NULL DEFAULT 1,
    NewsEventImage       varchar(200),
    LeftNewsEvent        int NOT NULL DEFAULT 0,
    RightNewsEvent       int NOT NULL DEFAULT 0,
    IsDeleted            int NOT NULL DEFAULT 0,
    AddedBy              int,
    AddedDate            timestamp DEFAULT now()
);

-- The customer logo shown in the header.
CREATE TABLE TA_Tbl_Branding (
    BrandingId serial PRIMARY KEY,
    Cus_Image  bytea,
    AddedDate  timestamp DEFAULT now()
);

-- The product version and client name that error reports carry, and the errors reported.
CREATE TABLE TA_Tbl_ErrorVersion (
    Version    varchar(20) NOT NULL,
    ClientName varchar(100) NOT NULL
);

CREATE TABLE TA_Tbl_ErrorLog (
    ErrorLogId       serial PRIMARY KEY,
    ErrorDate        timestamp NOT NULL DEFAULT now(),
    PageName         varchar(200),
    TrackingPlatform varchar(200),
    ErrorMsg         text,
    ErrorText        text,
    Version          varchar(20),
    ClientName       varchar(100)
);

-- Time zones; an organisation level (branch) may have one, and its employees then see its time.
CREATE TABLE TA_Tbl_TimeZone (
    TimezoneId     serial PRIMARY KEY,
    TimeZoneName   varchar(100) NOT NULL,
    TimeZoneValue  varchar(20) NOT NULL,
    HoursToBeAdded int NOT NULL DEFAULT 0,
    MinToBeAdded   int NOT NULL DEFAULT 0
);

ALTER TABLE TA_Tbl_Org_Levels ADD COLUMN IF NOT EXISTS TimezoneId int;

-- The employee's reporting manager and leave sanction authority (employee ids).
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Reporting_To int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Leave_Sanc_Authority int;

-- The shift each employee works on a day; no row means no shift that day.
CREATE TABLE TA_Tbl_ShiftRoster (
    ShiftRosterId    serial PRIMARY KEY,
    Employee_Code_Id varchar(50) NOT NULL,
    RosterDate       date NOT NULL,
    ShiftId          int NOT NULL,
    UNIQUE (Employee_Code_Id, RosterDate)
);

-- Approval settings per company: webClockInOut sends web punches through the approval chain.
CREATE TABLE TA_Tbl_ApprovalSettings (
    ApprovalSettingsId serial PRIMARY KEY,
    CompanyId          int NOT NULL UNIQUE,
    webClockInOut      boolean NOT NULL DEFAULT false
);

-- Manual and web punches. An in punch fills the In columns, an out punch the Out columns.
CREATE TABLE TA_Tbl_ManualEntry (
    ManualEntryId  serial PRIMARY KEY,
    EmployeeId     varchar(50) NOT NULL,
    PunchDate      date NOT NULL,
    InDate         varchar(20),
    InTime         varchar(20),
    InPunchType    varchar(50),
    OutDate        varchar(20),
    OutTime        varchar(20),
    OutPunchType   varchar(50),
    InTerminal     int NOT NULL DEFAULT 0,
    OutTerminal    int NOT NULL DEFAULT 0,
    Reason         varchar(500),
    ApprovedBy     int NOT NULL DEFAULT 0,
    WorkFlowStatus varchar(20),
    WorkFlowDate   varchar(30),
    AddedBy        int,
    YearSettingsId int,
    SpecialEntry   int NOT NULL DEFAULT 0,
    EntryType      int NOT NULL DEFAULT 0,
    AddedDate      timestamp NOT NULL DEFAULT now()
);

-- ---------------------------------------------------------------------------------------------
-- Product data
-- ---------------------------------------------------------------------------------------------

INSERT INTO TA_Tbl_ErrorVersion (Version, ClientName) VALUES ('V1.3', 'General');

-- ---------------------------------------------------------------------------------------------
-- Functions
-- ---------------------------------------------------------------------------------------------

-- Page authentication (BasePage.CheckPages): 1 when allowed. A page id must be a licensed page.
-- With page id 0 the page is found by its file name; a menu page must then be viewable by the
-- group, and a page that is not in the menu is allowed.
CREATE FUNCTION TA_SP_CheckPages(PageId int, PagePath text, UserGroupId int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_pageId int;
BEGIN
    IF PageId <> 0 THEN
        RETURN (SELECT count(*) FROM TA_Tbl_Page p WHERE p.PageId = TA_SP_CheckPages.PageId)::int;
    END IF;
    SELECT p.PageId INTO v_pageId FROM TA_Tbl_Page p
    WHERE lower(regexp_replace(coalesce(p.path, ''), '^.*/', '')) = lower(PagePath)
    ORDER BY p.PageId LIMIT 1;
    IF v_pageId IS NULL THEN
        RETURN 1;
    END IF;
    RETURN (SELECT count(*) FROM TA_Tbl_UserRights r
            WHERE r.PageId = v_pageId AND r.groupId = UserGroupId AND r.viewPrv = 1)::int;
END $$;

-- The rights of a group on a page. Privilege "" (or blank) returns the row as it is; a privilege
-- name (viewPrv, addPrv, modifyPrv, deletePrv, any case) returns it only when the group holds it.
CREATE FUNCTION TA_SP_CheckRights(PageId int, UserGroupId int, Privilege text)
RETURNS TABLE("viewPrv" int, "addPrv" int, "modifyPrv" int, "deletePrv" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT r.viewPrv, r.addPrv, r.modifyPrv, r.deletePrv
    FROM TA_Tbl_UserRights r
    WHERE r.PageId = TA_SP_CheckRights.PageId AND r.groupId = UserGroupId
      AND CASE lower(trim(coalesce(Privilege, '')))
              WHEN '' THEN true
              WHEN 'viewprv' THEN r.viewPrv = 1
              WHEN 'addprv' THEN r.addPrv = 1
              WHEN 'modifyprv' THEN r.modifyPrv = 1
              WHEN 'deleteprv' THEN r.deletePrv = 1
              ELSE false
          END;
END $$;

-- The menu entries under a parent page (0 = top level) that the group may view, in menu order.
-- The licensed pages already hold only the pages of the licensed edition, so the edition the
-- callers pass selects nothing further.
CREATE FUNCTION TA_SP_GetUserMenu(ParentPageId int, UserGroupId int, Edition text)
RETURNS TABLE("pageid" int, "displayName" text, "path" text, "Css" text)
LANGUAGE sql AS $$
    SELECT p.PageId, p.displayName::text, coalesce(p.path, '')::text, coalesce(p.Css, '')::text
    FROM TA_Tbl_Page p
    JOIN TA_Tbl_UserRights r ON r.PageId = p.PageId AND r.groupId = UserGroupId AND r.viewPrv = 1
    WHERE p.ParentId = ParentPageId
    ORDER BY p.OrderBy, p.PageId;
$$;

-- Report sub-menus. Parent "ReportsMenu" gives one row per sub-menu (its ParentIdForSubMenu and
-- the page it hangs under); any other parent is a ParentIdForSubMenu and gives the report pages
-- of that sub-menu. Only pages the group may view count. The edition selects nothing further
-- (see TA_SP_GetUserMenu).
CREATE FUNCTION TA_SP_GetReportMenu(Parent text, UserGroupId int, Edition text)
RETURNS TABLE("ParentIdForSubMenu" int, "displayName" text, "path" text)
LANGUAGE plpgsql AS $$
BEGIN
    IF Parent = 'ReportsMenu' THEN
        RETURN QUERY
        SELECT s.sub, coalesce(h.displayName, '')::text, coalesce(h.path, '')::text
        FROM (SELECT DISTINCT p.ParentIdForSubMenu AS sub
              FROM TA_Tbl_Page p
              JOIN TA_Tbl_UserRights r ON r.PageId = p.PageId AND r.groupId = UserGroupId AND r.viewPrv = 1
              WHERE p.ParentIdForSubMenu IS NOT NULL) s
        LEFT JOIN TA_Tbl_Page h ON h.PageId = s.sub
        ORDER BY s.sub;
    ELSE
        RETURN QUERY
        SELECT p.ParentIdForSubMenu, p.displayName::text, coalesce(p.path, '')::text
        FROM TA_Tbl_Page p
        JOIN TA_Tbl_UserRights r ON r.PageId = p.PageId AND r.groupId = UserGroupId AND r.viewPrv = 1
        WHERE p.ParentIdForSubMenu::text = Parent
        ORDER BY p.OrderBy, p.PageId;
    END IF;
END $$;

-- 1 when the page is among the licensed pages, else 0.
CREATE FUNCTION TA_SP_CheckPageExistsInLicense(PageId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Page p WHERE p.PageId = TA_SP_CheckPageExistsInLicense.PageId;
$$;

-- The active year setting; the dates as MM/dd/yyyy text too, and the year as the pages show it.
CREATE FUNCTION TA_SP_GetYearsetting()
RETURNS TABLE("YearSettings_Id" int, "FromDate" timestamp, "ToDate" timestamp,
              "YearSettingFromDate" text, "YearSettingToDate" text,
              "StartMonth" text, "StartYear" int, "EndMonth" text, "EndYear" int, "YearSetting" text)
LANGUAGE sql AS $$
    SELECT y.YearSettings_Id, y.FromDate::timestamp, y.ToDate::timestamp,
           to_char(y.FromDate, 'MM/DD/YYYY'), to_char(y.ToDate, 'MM/DD/YYYY'),
           y.StartMonth::text, y.StartYear, y.EndMonth::text, y.EndYear,
           y.StartMonth || ' ' || y.StartYear || ' - ' || y.EndMonth || ' ' || y.EndYear
    FROM TA_Tbl_YearSettings y
    WHERE y.IsActive = 1 AND y.IsDeleted = 0
    ORDER BY y.YearSettings_Id DESC
    LIMIT 1;
$$;

-- How many mandatory set-up steps are still open (0 = none). The step is an active year setting,
-- without which the pages cannot work out the current year.
CREATE FUNCTION TA_SP_GetCheckMandatory()
RETURNS TABLE("MandatoryChecking" int)
LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 AND y.IsDeleted = 0)
                THEN 0 ELSE 1 END;
$$;

-- Current active news of one banner: NewsPosition is "LeftNewsEvent" or "RightNewsEvent". The id comes
-- first: the master's news list reads it as the first column.
CREATE FUNCTION TA_SP_GetNewsBanner(NewsPosition text)
RETURNS TABLE("NewsEventId" int, "NewsEventTitle" text, "NewsEventDescription" text)
LANGUAGE sql AS $$
    SELECT n.NewsEventId, n.NewsEventTitle::text, n.NewsEventDescription
    FROM TA_Tbl_NewsEvent n
    WHERE n.IsDeleted = 0 AND n.NewsEventActive = 1
      AND CASE NewsPosition WHEN 'LeftNewsEvent' THEN n.LeftNewsEvent = 1
                            WHEN 'RightNewsEvent' THEN n.RightNewsEvent = 1
                            ELSE false END
      AND (n.NewsEventFromDate IS NULL OR n.NewsEventFromDate <= current_date)
      AND (n.NewsEventToDate IS NULL OR n.NewsEventToDate >= current_date)
    ORDER BY n.NewsEventFromDate DESC NULLS LAST, n.NewsEventId DESC;
$$;

-- Records an error a page raised and returns its report: the bug number, and how often the same
-- error has been seen on that page.
CREATE FUNCTION TA_SP_GetErrorVersionDetails(PageName text, TrackingPlatform text, ErrorMsg text, ErrorText text)
RETURNS TABLE("DateTime" text, "Version" text, "ClientName" text, "BugId" text, "BugHistory" text,
              "TrackingPlatform" text, "PageName" text, "ErrorMsg" text, "ErrorText" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_id int;
    v_date timestamp;
    v_version text;
    v_client text;
    v_seen int;
BEGIN
    SELECT v.Version, v.ClientName INTO v_version, v_client FROM TA_Tbl_ErrorVersion v LIMIT 1;
    INSERT INTO TA_Tbl_ErrorLog (PageName, TrackingPlatform, ErrorMsg, ErrorText, Version, ClientName)
    VALUES (PageName, TrackingPlatform, ErrorMsg, ErrorText, v_version, v_client)
    RETURNING ErrorLogId, ErrorDate INTO v_id, v_date;
    SELECT count(*) INTO v_seen FROM TA_Tbl_ErrorLog e
    WHERE e.PageName = TA_SP_GetErrorVersionDetails.PageName AND e.ErrorMsg = TA_SP_GetErrorVersionDetails.ErrorMsg;
    RETURN QUERY SELECT to_char(v_date, 'DD-Mon-YYYY HH12:MI:SS AM'), v_version, v_client,
                        'Bug No: ' || lpad(v_id::text, 4, '0'),
                        'Seen ' || v_seen || ' time(s) on this page',
                        TrackingPlatform, PageName, ErrorMsg, ErrorText;
END $$;

-- The organisation levels a user group is limited to (TA_Tbl_LevelRights of the organisation
-- levels module, created after this file, hence plpgsql): LevelId, first granted first.
CREATE FUNCTION TA_SP_SelectLevelRights(UserGroupId int)
RETURNS TABLE("LevelId" int)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT l.LevelId FROM TA_Tbl_LevelRights l WHERE l.GroupId = UserGroupId ORDER BY l.LevelRightsId;
END $$;

-- The customer logo, newest first.
CREATE FUNCTION TA_SP_SelectCusLogo()
RETURNS TABLE("Cus_Image" bytea)
LANGUAGE sql AS $$
    SELECT b.Cus_Image FROM TA_Tbl_Branding b ORDER BY b.BrandingId DESC LIMIT 1;
$$;

-- The shift an employee (code) works on a day: the shift allocation's (TA_Vw_ShiftAllocation,
-- 60_shift_allocation.sql), else the roster's; 0 when none.
CREATE FUNCTION TA_SP_SelectShiftId(EmployeeId text, Year int, Month int, Day int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN coalesce((SELECT a.ShiftId FROM TA_Vw_ShiftAllocation a
                     WHERE lower(a.Employee_Code_Id) = lower(TA_SP_SelectShiftId.EmployeeId) AND a.ShiftDate = make_date(Year, Month, Day) LIMIT 1),
                    (SELECT s.ShiftId FROM TA_Tbl_ShiftRoster s
                     WHERE s.Employee_Code_Id = TA_SP_SelectShiftId.EmployeeId AND s.RosterDate = make_date(Year, Month, Day)), 0);
END $$;

-- The reporting manager and leave sanction authority of an employee (code).
CREATE FUNCTION TA_SP_GetReportingToSanctionAuthorityByCodeID(EmployeeCodeId text)
RETURNS TABLE("Reporting_To" int, "Leave_Sanc_Authority" int)
LANGUAGE sql AS $$
    SELECT e.Reporting_To, e.Leave_Sanc_Authority FROM TA_Tbl_Employee e
    WHERE e.Employee_Code_Id = EmployeeCodeId AND e.IsDeleted = 0;
$$;

-- The signed-in employee (login code) for the profile view: Employee_Id first.
CREATE FUNCTION TA_SP_GetMyProfileDetails(EmployeeId text)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text)
LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text FROM TA_Tbl_Employee e
    WHERE upper(e.Employee_Code_Id) = upper(EmployeeId) AND e.IsDeleted = 0;
$$;

-- The time of day of a punch's time text, as its writers give it: with its date before it (the
-- web clock-in's "MM/dd/yyyy HH:mm:ss"), in 12 hours ("03:00:00 PM") or in 24 hours with the
-- AM/PM mark after it (the master's "HH:mm:ss tt", "14:05:33 PM", whose mark is left out).
CREATE FUNCTION TA_Fn_TimeOfDay(Tm text)
RETURNS time LANGUAGE sql IMMUTABLE AS $$
    SELECT nullif(regexp_replace(regexp_replace(trim($1), '^[^ :]+ ', ''), '^((1[3-9]|2[0-3]|00)[0-9:.]*) *[AaPp][Mm]$', '\1'), '')::time;
$$;

-- Records one manual or web punch, its in and out times as times of day (HH24:MI:SS), as the
-- other punches store InTime and OutTime.
CREATE FUNCTION TA_SP_InsertManualEntry(EmployeeId text, PunchDate timestamp, InDate text, InTime text,
    InPunchType text, OutDate text, OutTime text, OutPunchType text, InTerminal int, OutTerminal int,
    Reason text, ApprovedBy int, WorkFlowStatus text, WorkFlowDate text, AddedBy int,
    YearSettingsId text, SpecialEntry int, EntryType int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, OutDate, OutTime,
        OutPunchType, InTerminal, OutTerminal, Reason, ApprovedBy, WorkFlowStatus, WorkFlowDate, AddedBy,
        YearSettingsId, SpecialEntry, EntryType)
    VALUES (EmployeeId, PunchDate::date, nullif(InDate, ''), to_char(TA_Fn_TimeOfDay(InTime), 'HH24:MI:SS'), nullif(InPunchType, ''),
        nullif(OutDate, ''), to_char(TA_Fn_TimeOfDay(OutTime), 'HH24:MI:SS'), nullif(OutPunchType, ''), InTerminal, OutTerminal, Reason,
        ApprovedBy, WorkFlowStatus, WorkFlowDate, AddedBy, nullif(YearSettingsId, '')::int, SpecialEntry, EntryType);
$$;

-- Today's punches of an employee for the master's punch panel: the in punch of PunchType and its
-- out punch (Shift In pairs with Shift Out, a break type with itself), each "NO" when not yet made.
CREATE FUNCTION TA_SP_GetManualTimeLoadToday(EmployeeId text, PunchType text)
RETURNS TABLE("InTime" text, "OutTime" text, "BreakIN" text, "BreakOut" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_in text;
    v_out text;
BEGIN
    SELECT m.InTime INTO v_in FROM TA_Tbl_ManualEntry m
    WHERE m.EmployeeId = EmployeeId AND m.PunchDate = current_date AND m.InPunchType = PunchType
    ORDER BY m.ManualEntryId LIMIT 1;
    SELECT m.OutTime INTO v_out FROM TA_Tbl_ManualEntry m
    WHERE m.EmployeeId = EmployeeId AND m.PunchDate = current_date
      AND m.OutPunchType = CASE PunchType WHEN 'Shift In' THEN 'Shift Out' ELSE PunchType END
    ORDER BY m.ManualEntryId DESC LIMIT 1;
    RETURN QUERY SELECT coalesce(v_in, 'NO'), coalesce(v_out, 'NO'), coalesce(v_in, 'NO'), coalesce(v_out, 'NO');
END $$;

-- The organisation level of an employee (auto id), the latest placement: levelID. The master's web
-- punch (and BasePage.GetCompanyId) takes the company from it.
CREATE FUNCTION TA_SP_GetEmployeeLevel(EmployeeId int)
RETURNS TABLE("levelID" int)
LANGUAGE sql AS $$
    SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = TA_SP_GetEmployeeLevel.EmployeeId
    ORDER BY el.EffectiveDate DESC NULLS LAST, el.EmployeeLevelId DESC LIMIT 1;
$$;

-- The server's own time zone (the database server's), for the administrator.
CREATE FUNCTION TA_SP_GetUTCTimeZoneServerUTC(EmployeeId text)
RETURNS TABLE("TimezoneId" int, "TimeZoneName" text, "TimeZoneValue" text, "HoursToBeAdded" int, "MinToBeAdded" int)
LANGUAGE plpgsql AS $$
DECLARE
    v_offset interval := (now() AT TIME ZONE current_setting('TimeZone')) - (now() AT TIME ZONE 'UTC');
BEGIN
    RETURN QUERY SELECT 0, current_setting('TimeZone'),
        'GMT' || CASE WHEN v_offset < interval '0' THEN '-' ELSE '+' END || to_char(abs(extract(epoch FROM v_offset)) * interval '1 second', 'HH24:MI'),
        (extract(epoch FROM v_offset)::int / 3600), ((extract(epoch FROM v_offset)::int % 3600) / 60);
END $$;

