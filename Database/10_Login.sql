-- Sign-in: login names and passwords, account lock, last login and logout, languages, the
-- application's date/time format and domain settings, shift settings, grades, and the licence
-- tables (protection row, licence requests). The licence tables ship empty: only a licence
-- activation fills them.

ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS IsMyProfileRqrd int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS GradeId int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS IsLicensed int NOT NULL DEFAULT 1;

-- Grades; an employee's grade level limits what the reports show.
CREATE TABLE IF NOT EXISTS TA_Tbl_Grade (
    GradeId    serial PRIMARY KEY,
    GradeName  varchar(100) NOT NULL,
    GradeLevel int NOT NULL DEFAULT 0,
    IsDeleted  int NOT NULL DEFAULT 0
);

-- Lock state of a login name: IsActive false while locked, from LockedTime on.
CREATE TABLE TA_Tbl_LoginLock (
    EmployeeId varchar(50) NOT NULL,
    IsActive   boolean NOT NULL DEFAULT true,
    LockedTime timestamp
);
CREATE UNIQUE INDEX UX_TA_Tbl_LoginLock ON TA_Tbl_LoginLock (lower(EmployeeId));

-- Last login and logout of a login name.
CREATE TABLE TA_Tbl_LastLogin (
    EmployeeId     varchar(50) NOT NULL,
    LastLoginTime  timestamp,
    LastLogoutTime timestamp
);
CREATE UNIQUE INDEX UX_TA_Tbl_LastLogin ON TA_Tbl_LastLogin (lower(EmployeeId));

-- Languages of the application (Resource_File_Name is the global resource base name without
-- "Resources.") and the one each employee has chosen.
CREATE TABLE TA_Tbl_Language (
    Language_Id        serial PRIMARY KEY,
    Language_Name      varchar(50) NOT NULL,
    Resource_File_Name varchar(50) NOT NULL,
    IsActive           int NOT NULL DEFAULT 0
);
CREATE TABLE TA_Tbl_EmployeeLingual (
    Employee_Id int PRIMARY KEY,
    Language_Id int NOT NULL
);

-- The application's date and time format, and the domain sign-in settings (the domain
-- administrator's password is stored encrypted).
CREATE TABLE TA_Tbl_DateandTimeFormat (
    DateFormat          varchar(20) NOT NULL,
    TimeFormat          varchar(20) NOT NULL,
    EmpAutoID           int,
    isDomain            int NOT NULL DEFAULT 0,
    DomainName          varchar(200) NOT NULL DEFAULT '',
    DomainAdminUserName varchar(200) NOT NULL DEFAULT '',
    DomainAdminPassword varchar(500) NOT NULL DEFAULT ''
);

-- Week and month boundaries for cumulative hours (week days 1 = Sunday .. 7 = Saturday).
CREATE TABLE TA_Tbl_ShiftSettings (
    CumulativeWeekStartDay int NOT NULL,
    CumulativeWeekEndDay   int NOT NULL,
    MonthStartDay          int NOT NULL,
    MonthEndDay            int NOT NULL
);

-- The installed licence: the values of the licence file, each encrypted, keyed by the encrypted
-- MAC address of the machine.
CREATE TABLE TA_Tbl_Protection (
    ProtectionId          serial PRIMARY KEY,
    CustomerId            text,
    PackageId             text,
    PackageVersion        text,
    NoOfConcurrentUser    text,
    NoOfEmployee          text,
    NoOfTerminal          text,
    MACAddress            text,
    LicenseGenerationDate text,
    ExpiryDate            text,
    Others1               text,
    Others2               text,
    Others3               text,
    Others4               text,
    Others5               text,
    Others6               text,
    NotGrantedPageIds     text,
    CreatedDate           timestamp NOT NULL DEFAULT now()
);

-- Licence requests sent to the licensing service. Status: Pending, Forwarded, Activated.
-- ResponseStatus: the service's response is still to be taken up.
CREATE TABLE TA_Tbl_LicenseRequest (
    RequestID      bigint PRIMARY KEY,
    MACAddress     text,
    RequestDate    timestamp NOT NULL DEFAULT now(),
    Status         varchar(20) NOT NULL DEFAULT 'Pending',
    ResponseStatus boolean NOT NULL DEFAULT false
);

-- Product data
INSERT INTO TA_Tbl_Language (Language_Name, Resource_File_Name, IsActive) VALUES
    ('English', 'resource_en', 1),
    ('Arabic', 'Resource_AR', 0),
    ('French', 'Resource_FR', 0);
INSERT INTO TA_Tbl_DateandTimeFormat (DateFormat, TimeFormat) VALUES ('MM/dd/yyyy', 'hh:mm:ss tt');
INSERT INTO TA_Tbl_ShiftSettings VALUES (1, 7, 1, 31);

-- The Super Admin that exists before anything is configured (employee 1 of group SuperAdmin): admin /
-- admin@123, the password stored as Index hashes it (Base64 of MD5).
INSERT INTO TA_Tbl_Usergroup (groupId, groupName, hasSpecialRights, ReportsBasedOn) VALUES (1, 'SuperAdmin', 1, 'False');
INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password)
    VALUES (1, 'admin', 'System', 'Administrator', 'admin@localhost', 1, '5uBhg4hWv0fh3nMHGfsmCQ==');
SELECT setval(pg_get_serial_sequence('ta_tbl_usergroup', 'groupid'), 1);
SELECT setval(pg_get_serial_sequence('ta_tbl_employee', 'employee_id'), 1);

-- The employee columns sign-in reads.
CREATE FUNCTION TA_SP_UserAuthenticate(Password text, UserName text)
RETURNS TABLE("Employee_Id" int, "EmployeeName" text, "Photo" bytea, "Employee_Code_Id" text,
              "EmailId" text, "UserGroup_Id" int, "IsMyProfileRqrd" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    SELECT e.Employee_Id, trim(concat_ws(' ', e.Employee_FirstName, e.Employee_LastName)), e.Photo,
           e.Employee_Code_Id::text, e.EmailId::text, e.UserGroup_Id, e.IsMyProfileRqrd
    FROM TA_Tbl_Employee e
    WHERE lower(e.Employee_Code_Id) = lower(TA_SP_UserAuthenticate.UserName)
      AND e.Password = TA_SP_UserAuthenticate.Password
      AND e.IsDeleted = 0 AND e.Employee_Status = 'Active';
END $$;

-- A domain account is its mail address or its account name (the employee code).
CREATE FUNCTION TA_SP_UserAuthenticateDomain(UserName text)
RETURNS TABLE("Employee_Id" int, "EmployeeName" text, "Photo" bytea, "Employee_Code_Id" text,
              "EmailId" text, "UserGroup_Id" int, "IsMyProfileRqrd" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    SELECT e.Employee_Id, trim(concat_ws(' ', e.Employee_FirstName, e.Employee_LastName)), e.Photo,
           e.Employee_Code_Id::text, e.EmailId::text, e.UserGroup_Id, e.IsMyProfileRqrd
    FROM TA_Tbl_Employee e
    WHERE (lower(e.EmailId) = lower(TA_SP_UserAuthenticateDomain.UserName)
           OR lower(e.Employee_Code_Id) = lower(TA_SP_UserAuthenticateDomain.UserName))
      AND e.IsDeleted = 0 AND e.Employee_Status = 'Active';
END $$;

CREATE FUNCTION TA_SP_SelectGroupName(UserGroupId int)
RETURNS TABLE("groupName" text, "hasSpecialRights" boolean, "ReportsBasedOn" boolean, "IndividualUsers" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT g.groupName::text, g.hasSpecialRights = 1, g.ReportsBasedOn, g.IndividualUsers = 1
    FROM TA_Tbl_Usergroup g WHERE g.groupId = UserGroupId;
END $$;

CREATE FUNCTION TA_SP_GetEmployeeGroupName(EmployeeId int)
RETURNS TABLE("GroupName" text, "hasSpecialRights" boolean, "ReportsBasedOn" boolean, "IndividualUsers" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT g.groupName::text, g.hasSpecialRights = 1, g.ReportsBasedOn, g.IndividualUsers = 1
    FROM TA_Tbl_Employee e JOIN TA_Tbl_Usergroup g ON g.groupId = e.UserGroup_Id
    WHERE e.Employee_Id = EmployeeId;
END $$;

CREATE FUNCTION TA_SP_GetLockLogin(EmployeeId text)
RETURNS TABLE("IsActive" boolean, "LockedTime" timestamp)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    SELECT l.IsActive, l.LockedTime FROM TA_Tbl_LoginLock l
    WHERE lower(l.EmployeeId) = lower(TA_SP_GetLockLogin.EmployeeId);
END $$;

-- IsActive 1 unlocks a login; 0 locks it from now.
CREATE FUNCTION TA_SP_InsertUpdateLockLogin(EmployeeId text, IsActive int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    INSERT INTO TA_Tbl_LoginLock (EmployeeId, IsActive, LockedTime)
    VALUES (TA_SP_InsertUpdateLockLogin.EmployeeId, TA_SP_InsertUpdateLockLogin.IsActive = 1,
            CASE WHEN TA_SP_InsertUpdateLockLogin.IsActive = 1 THEN NULL ELSE now()::timestamp END)
    ON CONFLICT ((lower(EmployeeId))) DO UPDATE
    SET IsActive = EXCLUDED.IsActive,
        LockedTime = COALESCE(EXCLUDED.LockedTime, TA_Tbl_LoginLock.LockedTime);
END $$;

CREATE FUNCTION TA_SP_GetLastLoginTime(EmployeeId text)
RETURNS TABLE("LastLoginTime" timestamp, "LastLogoutTime" timestamp)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    SELECT l.LastLoginTime, l.LastLogoutTime FROM TA_Tbl_LastLogin l
    WHERE lower(l.EmployeeId) = lower(TA_SP_GetLastLoginTime.EmployeeId);
END $$;

CREATE FUNCTION TA_SP_InsertUpdateLastLogin(EmployeeId text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    INSERT INTO TA_Tbl_LastLogin (EmployeeId, LastLoginTime)
    VALUES (TA_SP_InsertUpdateLastLogin.EmployeeId, now()::timestamp)
    ON CONFLICT ((lower(EmployeeId))) DO UPDATE SET LastLoginTime = EXCLUDED.LastLoginTime;
END $$;

CREATE FUNCTION TA_SP_InsertUpdateLastLogout(EmployeeId text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    INSERT INTO TA_Tbl_LastLogin (EmployeeId, LastLogoutTime)
    VALUES (TA_SP_InsertUpdateLastLogout.EmployeeId, now()::timestamp)
    ON CONFLICT ((lower(EmployeeId))) DO UPDATE SET LastLogoutTime = EXCLUDED.LastLogoutTime;
END $$;

CREATE FUNCTION TA_SP_SelectGradeLevel(EmployeeAutoId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN COALESCE((SELECT g.GradeLevel FROM TA_Tbl_Employee e JOIN TA_Tbl_Grade g ON g.GradeId = e.GradeId
                     WHERE e.Employee_Id = EmployeeAutoId), 0);
END $$;

CREATE FUNCTION TA_SP_GetEmployeeLingual(EmployeeId int)
RETURNS TABLE("Language_Id" int, "Resource_File_Name" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT l.Language_Id, l.Resource_File_Name::text
    FROM TA_Tbl_EmployeeLingual el JOIN TA_Tbl_Language l ON l.Language_Id = el.Language_Id
    WHERE el.Employee_Id = EmployeeId;
END $$;

CREATE FUNCTION TA_SP_Select_DateandTimeFormat()
RETURNS TABLE("DateFormat" text, "TimeFormat" text, "isDomain" int, "DomainName" text,
              "DomainAdminUserName" text, "DomainAdminPassword" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT f.DateFormat::text, f.TimeFormat::text, f.isDomain, f.DomainName::text,
           f.DomainAdminUserName::text, f.DomainAdminPassword::text
    FROM TA_Tbl_DateandTimeFormat f LIMIT 1;
END $$;

CREATE FUNCTION TA_SP_GetShiftSettings()
RETURNS TABLE("CumulativeWeekStartDay" int, "CumulativeWeekEndDay" int, "MonthStartDay" int, "MonthEndDay" int)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s.CumulativeWeekStartDay, s.CumulativeWeekEndDay, s.MonthStartDay, s.MonthEndDay
    FROM TA_Tbl_ShiftSettings s LIMIT 1;
END $$;

CREATE FUNCTION TA_SP_SelectEmailByEmpId(EmployeeCodeId text)
RETURNS TABLE("EmailId" text, "Employee_FirstName" text, "Employee_code_ID" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT e.EmailId::text, e.Employee_FirstName::text, e.Employee_Code_Id::text
    FROM TA_Tbl_Employee e
    WHERE lower(e.Employee_Code_Id) = lower(EmployeeCodeId) AND e.IsDeleted = 0;
END $$;

-- Returns the number of employees whose password was set.
CREATE FUNCTION TA_SP_ResetPassword(EmployeeCodeId text, Password text)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE n int;
BEGIN
    UPDATE TA_Tbl_Employee SET Password = TA_SP_ResetPassword.Password
    WHERE lower(Employee_Code_Id) = lower(TA_SP_ResetPassword.EmployeeCodeId) AND IsDeleted = 0;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END $$;

-- A level and all levels below it, kept to the given comma-separated ids when there are any ('0',
-- which Landing sets for a group without level rights, keeps all, as the empty text does).
CREATE FUNCTION TA_SP_GetNodes(ParentLevelId int, LevelIds text)
RETURNS TABLE("Nodes" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    WITH RECURSIVE tree AS (
        SELECT l.LevelId FROM TA_Tbl_Org_Levels l
        WHERE l.LevelId = TA_SP_GetNodes.ParentLevelId AND l.IsDeleted = 0
        UNION
        SELECT c.LevelId FROM TA_Tbl_Org_Levels c JOIN tree t ON c.ParentLevelId = t.LevelId
        WHERE c.IsDeleted = 0
    )
    SELECT COALESCE(string_agg(t.LevelId::text, ',' ORDER BY t.LevelId), '')
    FROM tree t
    WHERE COALESCE(NULLIF(TA_SP_GetNodes.LevelIds, '0'), '') = ''
       OR t.LevelId::text = ANY (string_to_array(replace(TA_SP_GetNodes.LevelIds, ' ', ''), ','));
END $$;

-- Licence

CREATE FUNCTION TA_SP_SelectFromProtectionTable(MACAddress text)
RETURNS TABLE("CustomerId" text, "PackageId" text, "PackageVersion" text, "NoOfConcurrentUser" text,
              "NoOfEmployee" text, "NoOfTerminal" text, "MACAddress" text,
              "LicenseGenerationDate" text, "ExpiryDate" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    RETURN QUERY
    SELECT p.CustomerId, p.PackageId, p.PackageVersion, p.NoOfConcurrentUser, p.NoOfEmployee,
           p.NoOfTerminal, p.MACAddress, p.LicenseGenerationDate, p.ExpiryDate
    FROM TA_Tbl_Protection p WHERE p.MACAddress = TA_SP_SelectFromProtectionTable.MACAddress;
END $$;

CREATE FUNCTION TA_SP_SelectLicenseExpiryDate()
RETURNS TABLE("expirydate" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT p.ExpiryDate FROM TA_Tbl_Protection p ORDER BY p.ProtectionId DESC LIMIT 1;
END $$;

CREATE FUNCTION TA_SP_SelectLicenseRequestIDReactivation()
RETURNS TABLE("RequestID" bigint)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT r.RequestID FROM TA_Tbl_LicenseRequest r WHERE r.Status = 'Activated'
    ORDER BY r.RequestDate DESC LIMIT 1;
END $$;

CREATE FUNCTION TA_SP_UpdateResponseDetails(RequestID bigint, ResponseStatus boolean)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    UPDATE TA_Tbl_LicenseRequest SET ResponseStatus = TA_SP_UpdateResponseDetails.ResponseStatus
    WHERE RequestID = TA_SP_UpdateResponseDetails.RequestID;
END $$;

-- A message for each request that was forwarded and is still pending.
CREATE FUNCTION TA_SP_SelectLICPendingForwardedRecords()
RETURNS TABLE("Result" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT 'Licence request ' || r.RequestID || ' has been forwarded and is still pending.'
    FROM TA_Tbl_LicenseRequest r WHERE r.Status = 'Forwarded' ORDER BY r.RequestDate DESC;
END $$;

CREATE FUNCTION TA_SP_InsertIntoProtectionTable(CustomerId text, PackageId text, PackageVersion text,
    NoOfConcurrentUser text, NoOfEmployee text, NoOfTerminal text, MACAddress text,
    LicenseGenerationDate text, ExpiryDate text, Others1 text, Others2 text, Others3 text,
    Others4 text, Others5 text, Others6 text, NotGrantedPageIds text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_Protection;
    INSERT INTO TA_Tbl_Protection (CustomerId, PackageId, PackageVersion, NoOfConcurrentUser,
        NoOfEmployee, NoOfTerminal, MACAddress, LicenseGenerationDate, ExpiryDate, Others1, Others2,
        Others3, Others4, Others5, Others6, NotGrantedPageIds)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16);
END $$;

-- TA_Tbl_Page (the licensed pages) belongs to the menu module.
CREATE FUNCTION TA_SP_DeleteTATblPage()
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_Page;
END $$;

CREATE FUNCTION TA_SP_InsertIntoTATblPage(pageId numeric, displayName text, path text, parentId int,
    orderBy numeric, ParentIdForSubMenu numeric)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_Page (pageId, displayName, path, parentId, orderBy, ParentIdForSubMenu)
    VALUES ($1, $2, $3, $4, $5, $6);
END $$;

CREATE FUNCTION TA_SP_LicenseModuleCheck()
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Page);
END $$;

-- 1 while the active employees are no more than allowed.
CREATE FUNCTION TA_SP_LoginCheckEmployeeCreation(AllowedEmployees int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN CASE WHEN (SELECT count(*) FROM TA_Tbl_Employee e
                      WHERE e.IsDeleted = 0 AND e.Employee_Status = 'Active') <= AllowedEmployees
                THEN 1 ELSE 0 END;
END $$;

-- The first active employees, as many as licensed, are licensed; the others are not.
CREATE FUNCTION TA_SP_ActivateEmployeeBasedOnLicence(NoOfEmployee int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Employee e SET IsLicensed = CASE WHEN r.n <= NoOfEmployee THEN 1 ELSE 0 END
    FROM (SELECT Employee_Id, row_number() OVER (ORDER BY Employee_Id) AS n
          FROM TA_Tbl_Employee WHERE IsDeleted = 0 AND Employee_Status = 'Active') r
    WHERE e.Employee_Id = r.Employee_Id;
END $$;

CREATE FUNCTION TA_SP_UpdateDefaultGradeForSE(GradeName text, GradeLevel int, EmployeeAutoId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE gid int;
BEGIN
    SELECT g.GradeId INTO gid FROM TA_Tbl_Grade g
    WHERE g.GradeName = TA_SP_UpdateDefaultGradeForSE.GradeName AND g.IsDeleted = 0;
    IF gid IS NULL THEN
        INSERT INTO TA_Tbl_Grade (GradeName, GradeLevel)
        VALUES (TA_SP_UpdateDefaultGradeForSE.GradeName, TA_SP_UpdateDefaultGradeForSE.GradeLevel)
        RETURNING GradeId INTO gid;
    ELSE
        UPDATE TA_Tbl_Grade SET GradeLevel = TA_SP_UpdateDefaultGradeForSE.GradeLevel WHERE GradeId = gid;
    END IF;
    UPDATE TA_Tbl_Employee SET GradeId = gid WHERE Employee_Id = TA_SP_UpdateDefaultGradeForSE.EmployeeAutoId;
END $$;

-- The employee's user group gets full rights on the pages and parent pages listed
-- (comma-separated). TA_Tbl_UserRights belongs to the menu module.
CREATE FUNCTION TA_SP_UpdateDefaultRights(PageIds text, ParentIds text, EmployeeAutoId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT DISTINCT e.UserGroup_Id, ids.id::int, 1, 1, 1, 1
    FROM TA_Tbl_Employee e,
         unnest(string_to_array(replace(COALESCE(TA_SP_UpdateDefaultRights.PageIds, '') || ',' ||
                                        COALESCE(TA_SP_UpdateDefaultRights.ParentIds, ''), ' ', ''), ',')) AS ids(id)
    WHERE e.Employee_Id = TA_SP_UpdateDefaultRights.EmployeeAutoId AND e.UserGroup_Id IS NOT NULL AND ids.id <> ''
    ON CONFLICT (groupId, PageId) DO UPDATE SET viewPrv = 1, addPrv = 1, modifyPrv = 1, deletePrv = 1;
END $$;
