-- Organization settings: news (O08), logged-in users (O10), leave/approval settings and CC mail
-- groups (O06), flexi eligibility (O09), payroll export (O11), folder configuration and API list (Y08).
-- Lists of ids come from the pages as comma-separated text (TA_Fn_IdList of 42_m006.sql).

------------------------------------------------------------------------------------------------
-- O08 News and banners (TA_Tbl_NewsEvent of 20_Menu.sql). A banner has no title; its image is
-- stored as Banners/<NewsEventId><extension>.
------------------------------------------------------------------------------------------------
ALTER TABLE TA_Tbl_NewsEvent ADD COLUMN IF NOT EXISTS ModifiedBy int;
ALTER TABLE TA_Tbl_NewsEvent ADD COLUMN IF NOT EXISTS ModifiedDate timestamp;

CREATE OR REPLACE FUNCTION TA_SP_CheckDateYearSettings(FromDate date, ToDate date)
RETURNS TABLE("RESULT" int) LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 AND y.IsDeleted = 0
                                 AND FromDate BETWEEN y.FromDate AND y.ToDate AND ToDate BETWEEN y.FromDate AND y.ToDate)
                THEN 1 ELSE 0 END;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertNewsEvent(FromDate date, ToDate date, Title text, Description text, Active int,
    Image text, LeftNews int, RightNews int, IsDeleted int, IsPermanentDeleted int, AddedBy text, Mode text, NewsEventId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    vId int := NewsEventId;
    vExt text := substring(COALESCE(Image, '') from '(\.[^.\\/]*)$');
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_NewsEvent (NewsEventFromDate, NewsEventToDate, NewsEventTitle, NewsEventDescription, NewsEventActive,
                                      LeftNewsEvent, RightNewsEvent, IsDeleted, AddedBy)
        VALUES (FromDate, ToDate, Title, Description, Active, LeftNews, RightNews, IsDeleted, NULLIF(AddedBy, '')::int)
        RETURNING TA_Tbl_NewsEvent.NewsEventId INTO vId;
    ELSE
        UPDATE TA_Tbl_NewsEvent n SET NewsEventFromDate = FromDate, NewsEventToDate = ToDate, NewsEventTitle = Title,
               NewsEventDescription = Description, NewsEventActive = Active, LeftNewsEvent = LeftNews,
               RightNewsEvent = RightNews, ModifiedBy = NULLIF(AddedBy, '')::int, ModifiedDate = now()
        WHERE n.NewsEventId = vId;
    END IF;
    IF COALESCE(Image, '') <> '' THEN
        UPDATE TA_Tbl_NewsEvent n SET NewsEventImage = vId::text || COALESCE(vExt, '') WHERE n.NewsEventId = vId;
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectAllNewsEvent()
RETURNS TABLE("NewsEvent_Id" int, "NewsEventFromDate" date, "NewsEventToDate" date, "NewsEventTitle" varchar,
              "NewsEventDescription" text, "NewsEventActive" int, "NewsEventImage" varchar, "IsDeleted" boolean)
LANGUAGE sql AS $$
    SELECT n.NewsEventId, n.NewsEventFromDate, n.NewsEventToDate, n.NewsEventTitle, n.NewsEventDescription,
           n.NewsEventActive, n.NewsEventImage, n.IsDeleted = 1
    FROM TA_Tbl_NewsEvent n ORDER BY n.NewsEventId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectNewsEventList(UserGroupName text)
RETURNS TABLE("NewsEvent_Id" int, "NewsEventFromDate" text, "NewsEventToDate" text, "NewsEventTitle" varchar,
              "NewsEventDescription" text, "IsDeleted" boolean)
LANGUAGE sql AS $$
    SELECT n.NewsEventId, to_char(n.NewsEventFromDate, 'MM/DD/YYYY'), to_char(n.NewsEventToDate, 'MM/DD/YYYY'),
           COALESCE(NULLIF(n.NewsEventTitle, ''), n.NewsEventImage), n.NewsEventDescription, n.IsDeleted = 1
    FROM TA_Tbl_NewsEvent n
    WHERE n.IsDeleted = 0 OR UserGroupName = 'SuperAdmin'
    ORDER BY n.NewsEventFromDate DESC, n.NewsEventId DESC;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetNewsEvent(NewsEventId int)
RETURNS TABLE("NewsEventId" int, "NewsEventFromDate" date, "NewsEventToDate" date, "NewsEventTitle" varchar,
              "NewsEventDescription" text, "NewsEventActive" int, "NewsEventImage" varchar,
              "LeftNewsEvent" int, "RightNewsEvent" int)
LANGUAGE sql AS $$
    SELECT n.NewsEventId, n.NewsEventFromDate, n.NewsEventToDate, n.NewsEventTitle, n.NewsEventDescription,
           n.NewsEventActive, n.NewsEventImage, n.LeftNewsEvent, n.RightNewsEvent
    FROM TA_Tbl_NewsEvent n WHERE n.NewsEventId = TA_SP_GetNewsEvent.NewsEventId;
$$;

-- Mode D marks deleted, R restores, P removes deleted items for good.
CREATE OR REPLACE FUNCTION TA_SP_DeleteNewsEvent(NewsEventIds text, ModifiedBy text, Mode text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Mode = 'P' THEN
        DELETE FROM TA_Tbl_NewsEvent n WHERE n.IsDeleted = 1 AND n.NewsEventId IN (SELECT TA_Fn_IdList(NewsEventIds));
    ELSE
        UPDATE TA_Tbl_NewsEvent n SET IsDeleted = CASE Mode WHEN 'D' THEN 1 ELSE 0 END,
               ModifiedBy = NULLIF(TA_SP_DeleteNewsEvent.ModifiedBy, '')::int, ModifiedDate = now()
        WHERE n.NewsEventId IN (SELECT TA_Fn_IdList(NewsEventIds));
    END IF;
END $$;

------------------------------------------------------------------------------------------------
-- Y08 Folder configuration: one row of folder paths.
------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_FolderConfiguration (
    FolderConfigurationId int PRIMARY KEY DEFAULT 1 CHECK (FolderConfigurationId = 1),
    EmployeeFolderPath    varchar(500),
    OndutyFolderPath      varchar(500),
    LeaveFolderPath       varchar(500),
    AttendanceData        varchar(500),
    ModifiedBy            int,
    ModifiedDate          timestamp DEFAULT now()
);

CREATE OR REPLACE FUNCTION TA_SP_InsertFolderPath(EmployeeFolderPath text, OndutyFolderPath text, LeaveFolderPath text,
    AttendanceData text, AddedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO TA_Tbl_FolderConfiguration AS f (FolderConfigurationId, EmployeeFolderPath, OndutyFolderPath, LeaveFolderPath, AttendanceData, ModifiedBy)
    VALUES (1, EmployeeFolderPath, OndutyFolderPath, LeaveFolderPath, AttendanceData, AddedBy)
    ON CONFLICT (FolderConfigurationId) DO UPDATE SET EmployeeFolderPath = EXCLUDED.EmployeeFolderPath,
        OndutyFolderPath = EXCLUDED.OndutyFolderPath, LeaveFolderPath = EXCLUDED.LeaveFolderPath,
        AttendanceData = EXCLUDED.AttendanceData, ModifiedBy = EXCLUDED.ModifiedBy, ModifiedDate = now();
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetFolderPathDetails()
RETURNS TABLE("EmployeeFolderPath" varchar, "OndutyFolderPath" varchar, "LeaveFolderPath" varchar, "AttendanceData" varchar)
LANGUAGE sql AS $$
    SELECT f.EmployeeFolderPath, f.OndutyFolderPath, f.LeaveFolderPath, f.AttendanceData FROM TA_Tbl_FolderConfiguration f;
$$;
