-- System settings: change and reset password (Y01, Y02), language and date/time format
-- (Y03), branding (Y04), audit trail (Y05), mail configuration and database information (Y06),
-- the Oracle export (Y09), and the first-run database configuration (L02).

-- Y01 change password ---------------------------------------------------------------------------

-- 1 when the hash is the password of the employee (by auto id), otherwise 0.
CREATE FUNCTION TA_SP_CheckPassword(EmployeeId int, Password text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1 AND e.Password = $2 AND e.IsDeleted = 0;
$$;

CREATE FUNCTION TA_SP_UpdatePassword(EmployeeId int, Password text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_Employee SET Password = $2 WHERE Employee_Id = $1;
$$;

-- Y02 reset password ----------------------------------------------------------------------------

-- The employee codes picked for a sign-in session, until the reset page clears them.
CREATE TABLE TA_Tbl_TempEmployeeDetails (
    SessionId        varchar(100) NOT NULL,
    Employee_Code_Id varchar(50) NOT NULL
);

CREATE FUNCTION TA_SP_GetTempEmployeeCode(SessionId text)
RETURNS TABLE("Employee_Code_Id" varchar) LANGUAGE sql AS $$
    SELECT t.Employee_Code_Id FROM TA_Tbl_TempEmployeeDetails t WHERE t.SessionId = $1 LIMIT 1;
$$;

CREATE FUNCTION TA_SP_DeleteTempEmployeeDetails(SessionId text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_TempEmployeeDetails t WHERE t.SessionId = $1;
$$;

-- The levels (ids) a signed-in user may see: all for a group with all rights (SuperAdmin, Admin),
-- otherwise the user's level and those below it.
CREATE FUNCTION TA_Fn_VisibleEmployee(EmployeeAutoId int, UserGroupName text, EmployeeId int)
RETURNS boolean LANGUAGE sql AS $$
    SELECT $2 IN ('SuperAdmin', 'Admin') OR $1 = $3 OR EXISTS (
        WITH RECURSIVE lv AS (
            SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l WHERE l.EmployeeId = $1
            UNION SELECT o.LevelId FROM TA_Tbl_Org_Levels o JOIN lv ON o.ParentLevelId = lv.LevelId)
        SELECT 1 FROM TA_Tbl_EmployeeLevel x JOIN lv ON lv.LevelId = x.LevelId WHERE x.EmployeeId = $3);
$$;

-- Y03 language and date/time format -------------------------------------------------------------

CREATE FUNCTION TA_SP_GetLanguageDetails()
RETURNS TABLE("Language_Id" int, "Language_Name" varchar) LANGUAGE sql AS $$
    SELECT l.Language_Id, l.Language_Name FROM TA_Tbl_Language l ORDER BY l.Language_Id;
$$;

CREATE FUNCTION TA_SP_GetActiveLanguageDetails()
RETURNS TABLE("Language_Id" int, "Resource_File_Name" varchar) LANGUAGE sql AS $$
    SELECT l.Language_Id, l.Resource_File_Name FROM TA_Tbl_Language l WHERE l.IsActive = 1 ORDER BY l.Language_Id LIMIT 1;
$$;

CREATE FUNCTION TA_SP_InsertorUpdateEmployeeLingual(LanguageId int, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id) VALUES ($2, $1)
    ON CONFLICT (Employee_Id) DO UPDATE SET Language_Id = EXCLUDED.Language_Id;
$$;

-- The one settings row: date and time format, who set them, and the domain settings (kept as they
-- are when no domain name is given).
CREATE FUNCTION TA_SP_InsertorUpdate_DateandTimeFormat(DateFormat text, TimeFormat text, EmpAutoID int, isDomain int,
    DomainName text, DomainAdminUserName text, DomainAdminPassword text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_DateandTimeFormat) THEN
        INSERT INTO TA_Tbl_DateandTimeFormat (DateFormat, TimeFormat) VALUES ($1, $2);
    END IF;
    UPDATE TA_Tbl_DateandTimeFormat f SET DateFormat = $1, TimeFormat = $2, EmpAutoID = $3;
    IF coalesce($5, '') <> '' THEN
        UPDATE TA_Tbl_DateandTimeFormat f SET isDomain = $4, DomainName = $5, DomainAdminUserName = $6, DomainAdminPassword = $7;
    END IF;
END $$;

-- Y04 branding ----------------------------------------------------------------------------------

CREATE FUNCTION TA_SP_InsertCustomerLogo(Cus_Image bytea)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_Branding;
    INSERT INTO TA_Tbl_Branding (Cus_Image) VALUES ($1);
$$;

CREATE FUNCTION TA_SP_DeleteLogo()
RETURNS int LANGUAGE plpgsql AS $$
DECLARE n int;
BEGIN
    DELETE FROM TA_Tbl_Branding;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END $$;

-- Y06 mail configuration and database information ---------------------------------------------

-- The mail server settings (the one settings row); the page also writes them into web.config.
CREATE TABLE TA_Tbl_MailConfiguration (
    FromId                   varchar(200),
    SMTPClientHost           varchar(200),
    SMTPPort                 varchar(10),
    SSLEnable                int NOT NULL DEFAULT 0,
    MailAuthentication       int NOT NULL DEFAULT 0,
    MailAuthenticateUser     varchar(200),
    MailAuthenticatePassword varchar(500),
    IsRequiredEmail          int NOT NULL DEFAULT 1
);

CREATE FUNCTION TA_SP_InsertMailConfiguration(FromId text, SMTPClientHost text, SMTPPort text, SSLEnable int,
    MailAuthentication int, MailAuthenticateUser text, MailAuthenticatePassword text, IsRequiredEmail int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_MailConfiguration;
    INSERT INTO TA_Tbl_MailConfiguration VALUES ($1, $2, $3, $4, $5, $6, $7, $8);
$$;

-- The versions of the database schema and of the application it belongs to.
CREATE TABLE TA_Tbl_DatabaseVersion (
    DatabaseVersionName    varchar(50) NOT NULL,
    ApplicationVersionName varchar(50) NOT NULL
);
INSERT INTO TA_Tbl_DatabaseVersion VALUES ('DB 1.3 (PostgreSQL 15)', 'V1.3');

CREATE FUNCTION TA_SP_DatabaseInformation()
RETURNS TABLE("DatabaseVersionName" varchar, "ApplicationVersionName" varchar) LANGUAGE sql AS $$
    SELECT v.DatabaseVersionName, v.ApplicationVersionName FROM TA_Tbl_DatabaseVersion v LIMIT 1;
$$;

-- L02 first-run database configuration ---------------------------------------------------------

-- 1 when the user (code) is a Super Admin with that password hash, otherwise 0.
CREATE FUNCTION TA_SP_CheckSuperAdminUser(UserName text, Password text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e JOIN TA_Tbl_Usergroup g ON g.groupId = e.UserGroup_Id
    WHERE lower(e.Employee_Code_Id) = lower($1) AND e.Password = $2 AND g.groupName = 'SuperAdmin' AND e.IsDeleted = 0;
$$;

-- Y09 Oracle export -----------------------------------------------------------------------------

-- The Oracle (ERP) database the attendance goes to (the one settings row).
CREATE TABLE TA_Tbl_OracleDbDetails (
    HostName    varchar(200) NOT NULL,
    Port        varchar(10) NOT NULL,
    ServiceName varchar(200) NOT NULL,
    UserName    varchar(200) NOT NULL,
    Pwd         varchar(200) NOT NULL
);

CREATE FUNCTION TA_SP_GetOracleDbDetails()
RETURNS TABLE("HostName" varchar, "Port" varchar, "ServiceName" varchar, "UserName" varchar, "Pwd" varchar) LANGUAGE sql AS $$
    SELECT o.HostName, o.Port, o.ServiceName, o.UserName, o.Pwd FROM TA_Tbl_OracleDbDetails o LIMIT 1;
$$;

CREATE FUNCTION TA_SP_InsertOracleDatabaseDetails(HostName text, Port text, ServiceName text, UserName text, Pwd text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_OracleDbDetails;
    INSERT INTO TA_Tbl_OracleDbDetails VALUES ($1, $2, $3, $4, $5);
$$;

-- The FTP server the export files go to (the one settings row; the password encrypted).
CREATE TABLE TA_Tbl_FTPConfiguration (
    Address  varchar(250) NOT NULL,
    UserName varchar(100),
    Password varchar(200),
    Port     varchar(5)
);

CREATE FUNCTION TA_SP_SelectFTPConfiguration()
RETURNS TABLE("Address" varchar, "UserName" varchar, "Password" varchar, "Port" varchar) LANGUAGE sql AS $$
    SELECT f.Address, f.UserName, f.Password, f.Port FROM TA_Tbl_FTPConfiguration f LIMIT 1;
$$;

CREATE FUNCTION TA_SP_InsertUpdateFTPConfiguration(Address text, UserName text, Password text, Port text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_FTPConfiguration;
    INSERT INTO TA_Tbl_FTPConfiguration VALUES ($1, $2, $3, $4);
$$;
