-- Organization settings: news (O08), logged-in users (O10), leave/approval settings and CC mail
-- groups (O06), flexi eligibility (O09), payroll export (O11), folder configuration and API list (Y08).
-- Lists of ids come from the pages as comma-separated text (TA_Fn_IdList of 42_leave_attendance_masters.sql).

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

------------------------------------------------------------------------------------------------
-- O06 Leave settings of each company, mail ids of each department, approval settings of each
-- company (TA_Tbl_ApprovalSettings of 20_Menu.sql) and CC mail groups.
------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_LeaveSettings (
    CompanyId             int PRIMARY KEY,
    Approval              boolean NOT NULL DEFAULT false,
    FirstLevelIntimation  boolean NOT NULL DEFAULT false,
    SecondLevelIntimation boolean NOT NULL DEFAULT false,
    ApprovalCC            varchar(2000),
    ToMail_DailyReport    varchar(2000),
    CCMail_DailyReport    varchar(2000)
);

CREATE OR REPLACE FUNCTION TA_SP_GetLeaveSettingsByComId(CompanyId int)
RETURNS TABLE("Approval" boolean, "FirstLevelIntimation" boolean, "SecondLevelIntimation" boolean, "ApprovalCC" varchar,
              "ToMail_DailyReport" varchar, "CCMail_DailyReport" varchar)
LANGUAGE sql AS $$
    SELECT s.Approval, s.FirstLevelIntimation, s.SecondLevelIntimation, s.ApprovalCC, s.ToMail_DailyReport, s.CCMail_DailyReport
    FROM TA_Tbl_LeaveSettings s WHERE s.CompanyId = TA_SP_GetLeaveSettingsByComId.CompanyId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateLeaveSettings(CompanyId int, Approval int, FirstLevelIntimation int,
    SecondLevelIntimation int, ApprovalCC text, ToMailDailyReport text, CCMailDailyReport text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_LeaveSettings (CompanyId, Approval, FirstLevelIntimation, SecondLevelIntimation, ApprovalCC,
                                      ToMail_DailyReport, CCMail_DailyReport)
    VALUES ($1, $2 = 1, $3 = 1, $4 = 1, $5, $6, $7)
    ON CONFLICT (CompanyId) DO UPDATE SET Approval = EXCLUDED.Approval, FirstLevelIntimation = EXCLUDED.FirstLevelIntimation,
        SecondLevelIntimation = EXCLUDED.SecondLevelIntimation, ApprovalCC = EXCLUDED.ApprovalCC,
        ToMail_DailyReport = EXCLUDED.ToMail_DailyReport, CCMail_DailyReport = EXCLUDED.CCMail_DailyReport;
$$;

-- The To and CC mail ids of each department (an organisation entry below a company).
CREATE TABLE TA_Tbl_DepartmentMailIds (
    LevelId   int PRIMARY KEY,
    ToMailIds varchar(2000),
    CCMailIds varchar(2000)
);

CREATE OR REPLACE FUNCTION TA_SP_GetDepartmentMailIds(LevelId int)
RETURNS TABLE("LevelId" int, "CompanyName" varchar, "DepartmentName" varchar, "ToMailIds" varchar, "CCMailIds" varchar)
LANGUAGE sql AS $$
    SELECT d.LevelId, c.LevelName, d.LevelName, m.ToMailIds, m.CCMailIds
    FROM TA_Tbl_Org_Levels d
    JOIN TA_Tbl_Org_Levels c ON c.LevelId = d.ParentLevelId
    LEFT JOIN TA_Tbl_DepartmentMailIds m ON m.LevelId = d.LevelId
    WHERE d.IsDeleted = 0 AND COALESCE(d.ParentLevelId, 0) <> 0
      AND (TA_SP_GetDepartmentMailIds.LevelId = 0 OR d.LevelId = TA_SP_GetDepartmentMailIds.LevelId)
    ORDER BY c.LevelName, d.LevelName;
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateDepartmentToCCMailIds(LevelId int, ToMailIds text, CCMailIds text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_DepartmentMailIds (LevelId, ToMailIds, CCMailIds) VALUES ($1, $2, $3)
    ON CONFLICT (LevelId) DO UPDATE SET ToMailIds = EXCLUDED.ToMailIds, CCMailIds = EXCLUDED.CCMailIds;
$$;

-- Approval settings: the columns and functions (TA_SP_SelectApprovalSettings, TA_SP_InsertUpdateApprovalSettings)
-- are those of 50_year_company_settings.sql, whose company settings page saves them too.

-- CC mail groups: one per company and designation, with the user groups copied on each kind of
-- mail (Kind P planned leave, U unplanned leave, O others, OD on-duty approval).
CREATE TABLE TA_Tbl_CCGroup (
    CCGroupId                    serial PRIMARY KEY,
    LevelID                      int NOT NULL,
    DesignationID                int NOT NULL,
    MailTo_SecondLevel_Planned   int NOT NULL DEFAULT 0,
    MailTo_SecondLevel_UnPlanned int NOT NULL DEFAULT 0
);

CREATE TABLE TA_Tbl_CCGroup_UserGroup (
    CCGroupId   int NOT NULL REFERENCES TA_Tbl_CCGroup ON DELETE CASCADE,
    Kind        varchar(2) NOT NULL,
    UserGroupId int NOT NULL,
    PRIMARY KEY (CCGroupId, Kind, UserGroupId)
);

CREATE OR REPLACE FUNCTION TA_SP_GetCCGroupDetails(UserGroupName text, LevelRights text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    c1 refcursor := 'ccgroup_companies';
    c2 refcursor := 'ccgroup_usergroups';
BEGIN
    OPEN c1 FOR SELECT c."CompanyId", c."CompanyName" FROM TA_SP_SelectCompany(UserGroupName, LevelRights, 0) c;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT g.groupId AS "UserGroupId", g.groupName AS "UserGroupName"
        FROM TA_Tbl_Usergroup g WHERE g.IsDeleted = 0 ORDER BY g.groupId;
    RETURN NEXT c2;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetCCGroupDesignation(LevelId int)
RETURNS TABLE("DesignationId" int, "DesignationName" varchar)
LANGUAGE sql AS $$
    SELECT d.TitleId, d.TitleName FROM TA_Tbl_Designation d WHERE d.IsDeleted = 0 ORDER BY d.TitleName;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckCcGroupExists(LevelId int, DesignationId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_CCGroup g WHERE g.LevelID = $1 AND g.DesignationID = $2;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateDelete_CCGroup(LevelId int, DesignationId int, MailToSecondLevelPlanned int,
    MailToSecondLevelUnPlanned int, Mode text)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE
    vId int;
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_CCGroup (LevelID, DesignationID, MailTo_SecondLevel_Planned, MailTo_SecondLevel_UnPlanned)
        VALUES ($1, $2, $3, $4) RETURNING CCGroupId INTO vId;
    ELSE
        UPDATE TA_Tbl_CCGroup g SET MailTo_SecondLevel_Planned = $3, MailTo_SecondLevel_UnPlanned = $4
        WHERE g.LevelID = $1 AND g.DesignationID = $2 RETURNING g.CCGroupId INTO vId;
    END IF;
    RETURN vId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertCCGroupChild(CCGroupId int, UserGroupId int, Kind text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_CCGroup_UserGroup (CCGroupId, Kind, UserGroupId) VALUES ($1, $3, $2) ON CONFLICT DO NOTHING;
$$;

CREATE OR REPLACE FUNCTION TA_SP_Delete_CCGroupsInChildTables(CCGroupIds text, Mode text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'A' THEN
        DELETE FROM TA_Tbl_CCGroup g WHERE g.CCGroupId IN (SELECT TA_Fn_IdList(CCGroupIds));
    ELSE
        DELETE FROM TA_Tbl_CCGroup_UserGroup u WHERE u.Kind = Mode AND u.CCGroupId IN (SELECT TA_Fn_IdList(CCGroupIds));
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetCCGroupById(CCGroupId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    c0 refcursor := 'ccgroup';
    c1 refcursor := 'ccgroup_planned';
    c2 refcursor := 'ccgroup_unplanned';
    c3 refcursor := 'ccgroup_others';
    c4 refcursor := 'ccgroup_odapproval';
BEGIN
    OPEN c0 FOR SELECT g.LevelID AS "LevelID", g.DesignationID AS "DesignationID",
        g.MailTo_SecondLevel_Planned AS "MailTo_SecondLevel_Planned", g.MailTo_SecondLevel_UnPlanned AS "MailTo_SecondLevel_UnPlanned"
        FROM TA_Tbl_CCGroup g WHERE g.CCGroupId = $1;
    RETURN NEXT c0;
    OPEN c1 FOR SELECT u.UserGroupId AS "CC_Planned" FROM TA_Tbl_CCGroup_UserGroup u WHERE u.CCGroupId = $1 AND u.Kind = 'P';
    RETURN NEXT c1;
    OPEN c2 FOR SELECT u.UserGroupId AS "CC_UnPlanned" FROM TA_Tbl_CCGroup_UserGroup u WHERE u.CCGroupId = $1 AND u.Kind = 'U';
    RETURN NEXT c2;
    OPEN c3 FOR SELECT u.UserGroupId AS "CC_Others" FROM TA_Tbl_CCGroup_UserGroup u WHERE u.CCGroupId = $1 AND u.Kind = 'O';
    RETURN NEXT c3;
    OPEN c4 FOR SELECT u.UserGroupId AS "CC_ODApproval" FROM TA_Tbl_CCGroup_UserGroup u WHERE u.CCGroupId = $1 AND u.Kind = 'OD';
    RETURN NEXT c4;
END $$;

-- SearchOption 1 searches the company name, 2 the designation name (any case, part of the name).
CREATE OR REPLACE FUNCTION TA_SP_GetCCGroupList(SearchOption text, SearchText text DEFAULT '', UserGroupName text DEFAULT '', LevelRights text DEFAULT '')
RETURNS TABLE("CCGroupId" int, "CompanyName" text, "DesignationName" varchar, "Planned" text, "UnPlanned" text,
              "Others" text, "ODApproval" text)
LANGUAGE sql AS $$
    SELECT g.CCGroupId, c."CompanyName", d.TitleName,
           (SELECT string_agg(ug.groupName, ', ' ORDER BY ug.groupName) FROM TA_Tbl_CCGroup_UserGroup u JOIN TA_Tbl_Usergroup ug ON ug.groupId = u.UserGroupId WHERE u.CCGroupId = g.CCGroupId AND u.Kind = 'P'),
           (SELECT string_agg(ug.groupName, ', ' ORDER BY ug.groupName) FROM TA_Tbl_CCGroup_UserGroup u JOIN TA_Tbl_Usergroup ug ON ug.groupId = u.UserGroupId WHERE u.CCGroupId = g.CCGroupId AND u.Kind = 'U'),
           (SELECT string_agg(ug.groupName, ', ' ORDER BY ug.groupName) FROM TA_Tbl_CCGroup_UserGroup u JOIN TA_Tbl_Usergroup ug ON ug.groupId = u.UserGroupId WHERE u.CCGroupId = g.CCGroupId AND u.Kind = 'O'),
           (SELECT string_agg(ug.groupName, ', ' ORDER BY ug.groupName) FROM TA_Tbl_CCGroup_UserGroup u JOIN TA_Tbl_Usergroup ug ON ug.groupId = u.UserGroupId WHERE u.CCGroupId = g.CCGroupId AND u.Kind = 'OD')
    FROM TA_Tbl_CCGroup g
    JOIN TA_SP_SelectCompany(UserGroupName, LevelRights, 0) c ON c."CompanyId" = g.LevelID
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = g.DesignationID
    WHERE COALESCE(SearchText, '') = ''
       OR (SearchOption = '1' AND c."CompanyName" ILIKE '%' || SearchText || '%')
       OR (SearchOption = '2' AND d.TitleName ILIKE '%' || SearchText || '%')
    ORDER BY c."CompanyName", d.TitleName;
$$;

------------------------------------------------------------------------------------------------
-- O09 Flexi-time eligibility: TA_Tbl_Employee.IsFlexible (44_employees.sql), 1 when flexible. Whether a
-- company allows flexible hours is in its shift settings (TA_Tbl_CompanyShiftSettings of 50_year_company_settings.sql).
------------------------------------------------------------------------------------------------
-- The company shift settings of 50_year_company_settings.sql, with IsFlexible as a boolean: the flexi pages compare it
-- with "True", the OT round-off endpoint converts it to a number; both read it so. Same cursors otherwise.
CREATE OR REPLACE FUNCTION TA_SP_GetShiftSettingsByComId(CompanyId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'c1'; c2 refcursor := 'c2'; cols text;
BEGIN
    SELECT string_agg(CASE WHEN c.column_name = 'isflexible' THEN '(s.isflexible = 1) AS isflexible'
                           ELSE 's.' || quote_ident(c.column_name) END, ', ' ORDER BY c.ordinal_position)
    INTO cols FROM information_schema.columns c
    WHERE c.table_schema = current_schema() AND c.table_name = 'ta_tbl_companyshiftsettings';
    OPEN c1 FOR EXECUTE 'SELECT ' || cols || ' FROM TA_Tbl_CompanyShiftSettings s WHERE s.CompanyId = $1' USING CompanyId;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT count(r.OTRoundoffId)::int AS "RecordCount" FROM TA_Tbl_CompanyShiftSettings s
        LEFT JOIN TA_Tbl_OTRoundoff r ON r.ShiftSettingId = s.ShiftSettingId WHERE s.CompanyId = TA_SP_GetShiftSettingsByComId.CompanyId;
    RETURN NEXT c2;
END $$;

-- The employee master's TA_SP_SelectFlexibleEmployeeDetails (44_employees.sql) answers 0 for every company; the
-- flexible-timings endpoint asks whether the company allows flexible hours.
CREATE OR REPLACE FUNCTION TA_SP_SelectFlexibleEmployeeDetails(ParentId int DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_CompanyShiftSettings s WHERE s.CompanyId = ParentId AND s.IsFlexible = 1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectFlexiEmployees(FromDate text, ToDate text, EmployeeCode text, EmployeeName text,
    Nodes text, CategoryId int, TypeId int, FlexiFlag int, UserGroupName text, ParentLevelId int, IsFlexible int, EmpAutoId int)
RETURNS TABLE("empAutoID" int, "Employee_Code_Id" varchar, "EmployeeName" text, "Designation" varchar, "LevelName" varchar,
              "IsFlexible" boolean)
LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id, trim(COALESCE(e.Employee_FirstName, '') || ' ' || COALESCE(e.Employee_LastName, '')),
           d.TitleName, o.LevelName, e.IsFlexible = 1
    FROM TA_Tbl_Employee e
    JOIN LATERAL (SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l WHERE l.EmployeeId = e.Employee_Id
                  ORDER BY l.EffectiveDate DESC LIMIT 1) el ON true
    JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    WHERE e.IsDeleted = 0
      AND el.LevelId IN (SELECT TA_Fn_IdList(Nodes))
      AND (COALESCE(EmployeeCode, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeCode || '%')
      AND (COALESCE(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || COALESCE(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (COALESCE($6, 0) = 0 OR e.CategoryId = $6)
      AND (COALESCE($7, 0) = 0 OR e.TypeId = $7)
      AND (FlexiFlag = 3 OR e.IsFlexible = FlexiFlag)
      AND (COALESCE($11, 0) = 0 OR ($11 = 1 AND e.IsFlexible = 0) OR ($11 = 2 AND e.IsFlexible = 1))
    ORDER BY e.Employee_Code_Id;
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateFlexi(EmployeeId int, IsFlexible int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_Employee e SET IsFlexible = $2 WHERE e.Employee_Id = $1;
$$;

-- EmployeesXml is a DataTable written as XML: one element per row holding an <empAutoID>.
CREATE OR REPLACE FUNCTION TA_SP_UpdateFlexi_All(IsFlexible int, EmployeesXml text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_Employee e SET IsFlexible = $1
    WHERE e.Employee_Id IN (SELECT (x::text)::int FROM unnest(xpath('//empAutoID/text()', EmployeesXml::xml)) x);
$$;

-- The employees the group sees that have an e-mail address, for the e-mail pickers (the company leave
-- settings' one, O06, reads Employee_Id and "Employee Name"). ParentLevelId holds the entries chosen
-- (comma-separated): their staff and their sub-entries' are listed; none or "0" (no company) lists all.
CREATE FUNCTION TA_SP_SelectEmployeeEmailId(ParentLevelId text, EmployeeCode text, EmployeeName text, UserGroupName text,
                                            GradeLevel text)
RETURNS TABLE("Employee_Code_Id" varchar, "EmployeeName" text, "Designation" varchar, "EmailId" varchar,
              "Employee_Id" int, "Employee Name" text)
LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           d.TitleName, e.EmailId, e.Employee_Id,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    WHERE e.IsDeleted = 0 AND coalesce(e.EmailId, '') <> ''
      AND (coalesce($1, '') IN ('', '0') OR (SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l WHERE l.EmployeeId = e.Employee_Id
                                             ORDER BY l.EffectiveDate DESC LIMIT 1)
                                            IN (SELECT TA_Fn_IdList(n."Nodes") FROM TA_Fn_IdList($1) p(id), TA_SP_GetNodes(p.id, '') n))
      AND e.Employee_Code_Id ILIKE coalesce($2, '') || '%'
      AND (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || coalesce($3, '') || '%'
    ORDER BY e.Employee_Code_Id;
$$;

------------------------------------------------------------------------------------------------
-- O11 Payroll export. The month closures and their processed payroll belong to the month-closure
-- job (T21, Database/67_process.sql computes and stores them); their one definition stays here,
-- where the export first reads them. Fields are exported by name; the fields a company renamed or
-- chose (System Settings/ExportData_FieldName.aspx) are kept in TA_Tbl_ExportCustomFields.
------------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS TA_Tbl_MonthClosure (
    MonthClosure_Id        serial PRIMARY KEY,
    CompanyId              int NOT NULL,
    MonthClosure_Month     varchar(20) NOT NULL,
    MonthClosure_Year      int NOT NULL,
    MonthClosure_StartDate date NOT NULL,
    MonthClosure_EndDate   date NOT NULL,
    MonthClosure_ClosingDate date,
    YearSettings_Id        int,
    ProcessFlag            int NOT NULL DEFAULT 0,   -- 1 once the payroll has been processed
    CreatedBy              int,
    CreatedDate            timestamp NOT NULL DEFAULT now()
);

CREATE TABLE IF NOT EXISTS TA_Tbl_PayrollProcess (
    MonthClosure_Id int NOT NULL,
    Employee_Id     int NOT NULL,
    PresentDays     numeric(5,1) NOT NULL DEFAULT 0,
    AbsentDays      numeric(5,1) NOT NULL DEFAULT 0,
    LeaveDays       numeric(5,1) NOT NULL DEFAULT 0,
    WeekOffs        numeric(5,1) NOT NULL DEFAULT 0,
    Holidays        numeric(5,1) NOT NULL DEFAULT 0,
    LateIns         int NOT NULL DEFAULT 0,
    OTHours         varchar(10) NOT NULL DEFAULT '00:00',
    LOPDays         numeric(5,1) NOT NULL DEFAULT 0,
    HoursWorked     varchar(10) NOT NULL DEFAULT '00:00',
    ExtraHours      varchar(10) NOT NULL DEFAULT '00:00',
    LessHours       varchar(10) NOT NULL DEFAULT '00:00',
    NormalOT        varchar(10) NOT NULL DEFAULT '00:00',
    WeeklyOffOT     varchar(10) NOT NULL DEFAULT '00:00',
    HolidayOT       varchar(10) NOT NULL DEFAULT '00:00',
    PermissionHours varchar(10) NOT NULL DEFAULT '00:00',
    LateInHours     varchar(10) NOT NULL DEFAULT '00:00',
    EarlyOutHours   varchar(10) NOT NULL DEFAULT '00:00',
    PRIMARY KEY (MonthClosure_Id, Employee_Id)
);

CREATE TABLE TA_Tbl_ExportCustomFields (
    ExportCustomFieldId  serial PRIMARY KEY,
    OptionType           varchar(20) NOT NULL,
    DailyOrSummarized    varchar(20) NOT NULL,
    CompanyId            int NOT NULL,
    FieldName            varchar(100) NOT NULL,
    UserDefinedFieldName varchar(100),
    FieldType            varchar(20),
    OrderNo              int NOT NULL DEFAULT 0
);

CREATE TABLE TA_Tbl_ExportCustomFormat (
    OptionType        varchar(20) NOT NULL,
    DailyOrSummarized varchar(20) NOT NULL,
    CompanyId         int NOT NULL,
    DateFormat        varchar(30),
    TimeFormat        varchar(30),
    DateTimeFormat    varchar(30),
    RootName          varchar(100),
    FirstChildName    varchar(100),
    PRIMARY KEY (OptionType, DailyOrSummarized, CompanyId)
);

-- The month closures of a company (the export pages), or with no company (the payroll report, R14)
-- the processed (payroll done) ones of every company: MonthClosure_Id, Duration.
CREATE OR REPLACE FUNCTION TA_SP_SelectPayrollDurtaion(CompanyId int DEFAULT NULL)
RETURNS TABLE("MonthClosure_Id" int, "Duration" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT m.MonthClosure_Id, m.MonthClosure_Month || ' ' || m.MonthClosure_Year || ' ('
                        || to_char(m.MonthClosure_StartDate, 'MM/DD/YYYY') || ' - ' || to_char(m.MonthClosure_EndDate, 'MM/DD/YYYY') || ')'
    FROM TA_Tbl_MonthClosure m
    WHERE coalesce(m.CompanyId = TA_SP_SelectPayrollDurtaion.CompanyId, m.ProcessFlag = 1)
    ORDER BY m.MonthClosure_StartDate DESC, m.MonthClosure_Id;
END $$;

-- One month closure, with its company (OrgLevel_Id, name) and closing date.
CREATE OR REPLACE FUNCTION TA_SP_SelectMonthCloseDetailsByIDview(MonthClosureId int)
RETURNS TABLE("MonthClosure_Month" varchar, "MonthClosure_Year" int, "MonthClosure_StartDate" date, "MonthClosure_EndDate" date,
              "OrgLevel_Id" int, "name" varchar, "MonthClosure_ClosingDate" date)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT m.MonthClosure_Month, m.MonthClosure_Year, m.MonthClosure_StartDate, m.MonthClosure_EndDate,
                        m.CompanyId, o.LevelName, coalesce(m.MonthClosure_ClosingDate, m.MonthClosure_EndDate)
    FROM TA_Tbl_MonthClosure m LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = m.CompanyId WHERE m.MonthClosure_Id = MonthClosureId;
END $$;

-- The exportable payroll fields, in their order.
CREATE OR REPLACE FUNCTION TA_Fn_PayrollFields()
RETURNS text[] LANGUAGE sql IMMUTABLE AS $$
    SELECT ARRAY['employee_code', 'employee_name', 'pay_month', 'pay_year', 'PresentDays', 'AbsentDays', 'LeaveDays',
                 'WeekOffs', 'Holidays', 'LateIns', 'OTHours'];
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetPayrollFieldNames(DailyOrSummarized text, CompanyId int)
RETURNS TABLE("FieldName" text, "UserDefinedFieldName" text, "FieldType" text) LANGUAGE sql AS $$
    SELECT f, NULL::text, NULL::text FROM unnest(TA_Fn_PayrollFields()) WITH ORDINALITY AS t(f, n) ORDER BY n;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetCustomFieldNamesForExportData(OptionType text, DailyOrSummarized text, CompanyId int)
RETURNS TABLE("FieldName" varchar, "column_name" varchar, "UserDefinedFieldName" varchar, "FieldType" varchar)
LANGUAGE sql AS $$
    SELECT c.FieldName, COALESCE(NULLIF(c.UserDefinedFieldName, ''), c.FieldName), c.UserDefinedFieldName, c.FieldType
    FROM TA_Tbl_ExportCustomFields c
    WHERE c.OptionType = $1 AND c.DailyOrSummarized = $2 AND c.CompanyId = $3
    ORDER BY c.OrderNo, c.ExportCustomFieldId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetCustomFormatsForExportData(OptionType text, DailyOrSummarized text, CompanyId int)
RETURNS TABLE("DateFormat" varchar, "TimeFormat" varchar, "DateTimeFormat" varchar, "XML_RootTag" varchar, "XML_FirstChildTag" varchar)
LANGUAGE sql AS $$
    SELECT f.DateFormat, f.TimeFormat, f.DateTimeFormat, f.RootName, f.FirstChildName
    FROM TA_Tbl_ExportCustomFormat f WHERE f.OptionType = $1 AND f.DailyOrSummarized = $2 AND f.CompanyId = $3;
$$;

-- One cursor over the processed payroll of the month closure, for the employees of the nodes, with the
-- requested fields (comma-separated; names outside the allowed list are left out) as columns in that order.
CREATE OR REPLACE FUNCTION TA_Fn_PayrollCursor(FieldNames text, MonthClosureId int, Nodes text, Allowed text[], CursorName text)
RETURNS refcursor LANGUAGE plpgsql AS $$
DECLARE
    c refcursor := CursorName;
    cols text;
BEGIN
    SELECT string_agg(format('%I', f), ', ' ORDER BY n) INTO cols
    FROM unnest(string_to_array(COALESCE(FieldNames, ''), ',')) WITH ORDINALITY AS t(f, n)
    WHERE trim(f) = ANY (Allowed);
    OPEN c FOR EXECUTE format(
        'SELECT %s FROM (SELECT e.Employee_Code_Id AS employee_code,
                trim(COALESCE(e.Employee_FirstName, '''') || '' '' || COALESCE(e.Employee_LastName, '''')) AS employee_name,
                m.MonthClosure_Month AS pay_month, m.MonthClosure_Year AS pay_year, p.PresentDays AS "PresentDays",
                p.AbsentDays AS "AbsentDays", p.LeaveDays AS "LeaveDays", p.WeekOffs AS "WeekOffs", p.Holidays AS "Holidays",
                p.LateIns AS "LateIns", p.OTHours AS "OTHours"
            FROM TA_Tbl_PayrollProcess p
            JOIN TA_Tbl_MonthClosure m ON m.MonthClosure_Id = p.MonthClosure_Id
            JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
            WHERE p.MonthClosure_Id = $1 AND e.IsDeleted = 0
              AND (SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l WHERE l.EmployeeId = e.Employee_Id
                   ORDER BY l.EffectiveDate DESC LIMIT 1) IN (SELECT TA_Fn_IdList($2))
            ORDER BY e.Employee_Code_Id) v', COALESCE(cols, 'employee_code'))
        USING MonthClosureId, Nodes;
    RETURN c;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Payroll(FieldNames text, MonthName text, Year int, CompanyId int, Nodes text, MonthValue text,
    MonthClosureId int, UserGroupName text, LevelId int, DailyOrSummarized text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
BEGIN
    RETURN NEXT TA_Fn_PayrollCursor(FieldNames, MonthClosureId, Nodes, TA_Fn_PayrollFields(), 'payroll');
END $$;

CREATE OR REPLACE FUNCTION TA_SP_PayrollByOverTime(FieldNames text, MonthName text, Year int, CompanyId int, Nodes text,
    MonthValue text, MonthClosureId int, UserGroupName text, LevelId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
BEGIN
    RETURN NEXT TA_Fn_PayrollCursor(FieldNames, MonthClosureId, Nodes,
        ARRAY['employee_code', 'employee_name', 'pay_month', 'pay_year', 'OTHours'], 'payroll_ot');
END $$;

CREATE OR REPLACE FUNCTION TA_SP_PayrollByAttandance(FieldNames text, MonthName text, Year int, CompanyId int, Nodes text,
    MonthValue text, MonthClosureId int, UserGroupName text, LevelId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
BEGIN
    RETURN NEXT TA_Fn_PayrollCursor(FieldNames, MonthClosureId, Nodes,
        ARRAY['employee_code', 'pay_month', 'pay_year', 'PresentDays', 'AbsentDays', 'LeaveDays'], 'payroll_attendance');
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateCustomFormatForExportData(OptionType text, DateFormat text, TimeFormat text,
    DateTimeFormat text, RootName text, FirstChildName text, DailyOrSummarized text, CompanyId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_ExportCustomFormat (OptionType, DailyOrSummarized, CompanyId, DateFormat, TimeFormat, DateTimeFormat, RootName, FirstChildName)
    VALUES ($1, $7, $8, $2, $3, $4, $5, $6)
    ON CONFLICT (OptionType, DailyOrSummarized, CompanyId) DO UPDATE SET DateFormat = EXCLUDED.DateFormat,
        TimeFormat = EXCLUDED.TimeFormat, DateTimeFormat = EXCLUDED.DateTimeFormat, RootName = EXCLUDED.RootName,
        FirstChildName = EXCLUDED.FirstChildName;
$$;

CREATE OR REPLACE FUNCTION TA_SP_DeleteCustomDataBasedOnOptionType(OptionType text, DailyOrSummarized text, CompanyId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_ExportCustomFields c WHERE c.OptionType = $1 AND c.DailyOrSummarized = $2 AND c.CompanyId = $3;
$$;

CREATE OR REPLACE FUNCTION TA_SP_Insert_CustomFieldData(OptionType text, FieldName text, UserDefinedFieldName text, FieldType text,
    DailyOrSummarized text, CompanyId int, OrderNo int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_ExportCustomFields (OptionType, DailyOrSummarized, CompanyId, FieldName, UserDefinedFieldName, FieldType, OrderNo)
    VALUES ($1, $5, $6, $2, NULLIF($3, ''), $4, $7);
$$;
