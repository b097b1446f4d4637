-- Leave applications (T01) and their sanction (T03). An application covers Leave_FromDate to
-- Leave_ToDate; Leave_SessionFrom 'Second half' leaves the first half of the first day free,
-- Leave_SessionTo 'First half' the second half of the last day. Status: Pending, Forwarded,
-- Approved or Rejected. The balance of a leave type is the year-closure quota (TA_Tbl_YearClosure,
-- plus the previous year's balance) less the days taken (TA_Tbl_Emp_LeaveType.LeaveTaken, moved
-- on approval) and the days of applications still waiting.

CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplication (LeaveApplication_Id serial PRIMARY KEY);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Employee_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveType_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveApplication_LeaveRestrictedHoliday int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsDeleted int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS LeaveApplication_LeaveApplicationDate timestamp NOT NULL DEFAULT localtimestamp;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Type varchar(30) NOT NULL DEFAULT 'Leave';
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_FromDate date;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_ToDate date;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_SessionFrom varchar(20);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Leave_SessionTo varchar(20);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS NumberOfDays numeric(6, 1) NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Reason varchar(1000);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsBorrow int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Status varchar(20) NOT NULL DEFAULT 'Pending';
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Remarks varchar(1000);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS YearSettings_Id int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsSuccessiveYear int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Intervening varchar(200);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS isWFH int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS AddedBy int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS ApprovedBy int;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS ApprovedDate timestamp;
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS DeletedBy int;
-- 1 while the application's days stand in the employee's leave taken (TA_Tbl_Emp_LeaveType).
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsCounted int NOT NULL DEFAULT 0;
-- 1 once the Oracle export's FTP upload has sent the application (54_weekday_audit_oracle.sql).
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS IsFTPUploaded int NOT NULL DEFAULT 0;

-- The medical certificate (or other proof) uploaded with an application.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplicationFiles (
    FileId              serial PRIMARY KEY,
    LeaveApplication_Id int NOT NULL,
    Employee_Id         int,
    DocName             varchar(200),
    FilePath            varchar(500)
);

-- Mails of applications that could not be sent, kept to be sent again.
CREATE TABLE IF NOT EXISTS TA_Tbl_ApplicationEmailTrigger (
    TriggerId     serial PRIMARY KEY,
    ApplicationId int,
    FromId        varchar(200),
    ToId          varchar(500),
    CcId          varchar(500),
    BccId         varchar(500),
    Subject       varchar(1000),
    Body          text,
    Type          varchar(50),
    AddedDate     timestamp NOT NULL DEFAULT localtimestamp
);

-- The year-closure quota of each leave type of an employee, and the leave taken of each type
-- (year closure, T22, and the employee master, M02, write them too).
CREATE TABLE IF NOT EXISTS TA_Tbl_YearClosure (
    YearClosure_Id  serial PRIMARY KEY,
    LevelID         int,
    Employee_Id     int NOT NULL,
    LeaveType_Id    int NOT NULL,
    No_Of_Days      numeric(10, 2) NOT NULL DEFAULT 0,
    YearSettings_Id int,
    IsClosed        int NOT NULL DEFAULT 0,
    AddedBy         int
);
CREATE TABLE IF NOT EXISTS TA_Tbl_Emp_LeaveType (
    Emp_LeaveType_Id  serial PRIMARY KEY,
    Employee_Id       int NOT NULL,
    LeaveType_Id      int NOT NULL,
    PrevYearBalance   numeric(10, 2) NOT NULL DEFAULT 0,
    LeaveTaken        numeric(10, 2) NOT NULL DEFAULT 0,
    YearSettings_Id   int
);
ALTER TABLE TA_Tbl_Emp_LeaveType ADD COLUMN IF NOT EXISTS BorrowedDays numeric(10, 2) NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS CompOff_Eligible int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS ESI_Eligible int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Mobile_Number varchar(50);

-- The halves of a day an application takes: 1 the first, 2 the second, 3 both.
CREATE OR REPLACE FUNCTION TA_Fn_LeaveHalves(Day date, FromDate date, SessionFrom text, ToDate date, SessionTo text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT 3 & (CASE WHEN Day = FromDate AND SessionFrom ILIKE 'Second half' THEN 2 ELSE 3 END)
             & (CASE WHEN Day = ToDate AND SessionTo ILIKE 'First half' THEN 1 ELSE 3 END);
$$;

-- Live applications of the employee (auto id) still standing (not rejected) that take a half of a
-- day in the period which the sessions asked for also take.
CREATE OR REPLACE FUNCTION TA_Fn_LeaveClashes(EmployeeId int, FromDate date, ToDate date, SessionFrom text, SessionTo text, ExceptId int DEFAULT 0)
RETURNS int LANGUAGE sql AS $$
    SELECT count(DISTINCT a.LeaveApplication_Id)::int
    FROM TA_Tbl_LeaveApplication a, generate_series(greatest(a.Leave_FromDate, FromDate), least(a.Leave_ToDate, ToDate), interval '1 day') d
    WHERE a.Employee_Id = EmployeeId AND a.IsDeleted = 0 AND a.Status <> 'Rejected' AND a.LeaveApplication_Id <> coalesce(ExceptId, 0)
      AND a.Leave_FromDate <= ToDate AND a.Leave_ToDate >= FromDate
      AND TA_Fn_LeaveHalves(d::date, a.Leave_FromDate, a.Leave_SessionFrom, a.Leave_ToDate, a.Leave_SessionTo)
        & TA_Fn_LeaveHalves(d::date, FromDate, SessionFrom, ToDate, SessionTo) <> 0;
$$;

-- The year-closure quota of a leave type (with the previous year's balance), the days taken and
-- the days of applications waiting, for the employee in the year.
CREATE OR REPLACE FUNCTION TA_Fn_LeaveBalance(EmployeeId int, LeaveTypeId int, YearSettingsId int,
    OUT Quota numeric, OUT Taken numeric, OUT Waiting numeric)
LANGUAGE sql AS $$
    SELECT coalesce((SELECT sum(c.No_Of_Days) FROM TA_Tbl_YearClosure c WHERE c.Employee_Id = EmployeeId AND c.LeaveType_Id = LeaveTypeId
                       AND c.IsClosed = 0 AND (c.YearSettings_Id = YearSettingsId OR c.YearSettings_Id IS NULL)), 0)
         + coalesce((SELECT sum(x.PrevYearBalance) FROM TA_Tbl_Emp_LeaveType x WHERE x.Employee_Id = EmployeeId AND x.LeaveType_Id = LeaveTypeId
                       AND (x.YearSettings_Id = YearSettingsId OR x.YearSettings_Id IS NULL)), 0),
           coalesce((SELECT sum(x.LeaveTaken) FROM TA_Tbl_Emp_LeaveType x WHERE x.Employee_Id = EmployeeId AND x.LeaveType_Id = LeaveTypeId
                       AND (x.YearSettings_Id = YearSettingsId OR x.YearSettings_Id IS NULL)), 0),
           coalesce((SELECT sum(a.NumberOfDays) FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = EmployeeId AND a.LeaveType_Id = LeaveTypeId
                       AND a.Type = 'Leave' AND a.IsDeleted = 0 AND a.Status IN ('Pending', 'Forwarded') AND a.YearSettings_Id = YearSettingsId), 0);
$$;

CREATE OR REPLACE FUNCTION TA_Fn_ActiveYear()
RETURNS int LANGUAGE sql AS $$
    SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 AND y.IsDeleted = 0 ORDER BY y.YearSettings_Id DESC LIMIT 1;
$$;

-- The applications of the list, newest first: all of them for SuperAdmin and special rights (GroupName
-- 'SuperAdmin'), else those of the signed-in employee and those it raised; filtered by name, code,
-- card and a period (MM/dd/yyyy, both or neither) the leave touches.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveApplicationList(EmpAutoId int, GroupName text, EmployeeName text, EmployeeId text,
    SwipeCardNo text, FromDate text, ToDate text)
RETURNS TABLE("LeaveApplication_Id" int, "Leave_ApplicationDate" text, "Employee_Code_Id" text, "Employee_Name" text, "LevelName" text,
    "Duration" text, "LeaveType" text, "Status" text, "Reason" text, "Remarks" text, "NumberOfDays" numeric)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT a.LeaveApplication_Id, to_char(a.LeaveApplication_LeaveApplicationDate, 'MM/DD/YYYY HH24:MI'), e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           (SELECT l.LevelName::text FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels l ON l.LevelId = el.LevelId
            WHERE el.EmployeeId = e.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1),
           to_char(a.Leave_FromDate, 'MM/DD/YYYY') || ' ' || coalesce(a.Leave_SessionFrom, '') || ' - ' ||
           to_char(a.Leave_ToDate, 'MM/DD/YYYY') || ' ' || coalesce(a.Leave_SessionTo, ''),
           CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END,
           a.Status::text, a.Reason::text, a.Remarks::text, a.NumberOfDays
    FROM TA_Tbl_LeaveApplication a
    JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.IsDeleted = 0
      AND (GroupName = 'SuperAdmin' OR a.Employee_Id = EmpAutoId OR a.AddedBy = EmpAutoId)
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (coalesce(EmployeeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeId || '%')
      AND (coalesce(SwipeCardNo, '') = '' OR e.SwipeCardNo = SwipeCardNo)
      AND (coalesce(FromDate, '') = '' OR coalesce(ToDate, '') = ''
           OR (a.Leave_FromDate <= to_date(ToDate, 'MM/DD/YYYY') AND a.Leave_ToDate >= to_date(FromDate, 'MM/DD/YYYY')))
    ORDER BY a.LeaveApplication_LeaveApplicationDate DESC, a.LeaveApplication_Id DESC;
END $$;

-- One application with its employee, for the list's delete, the view and the sanction.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveApplication(LeaveApplicationId int)
RETURNS TABLE("LeaveApplication_Id" int, "Employee_Id" int, "YearSettings_Id" int, "Status" text, "Type" text, "LeaveType_Id" int,
    "Leave_FromDate" text, "Leave_ToDate" text, "IsBorrow" boolean, "NumberOfDays" numeric, "Leave_ApplicationDate" text,
    "Reason" text, "LeaveType" text, "Leave_SessionFrom" text, "Leave_SessionTo" text, "isWFH" int, "Remarks" text,
    "Employee_Code_Id" text, "Employee_Name" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT a.LeaveApplication_Id, a.Employee_Id, a.YearSettings_Id, a.Status::text, a.Type::text, coalesce(a.LeaveType_Id, 0),
           to_char(a.Leave_FromDate, 'MM/DD/YYYY'), to_char(a.Leave_ToDate, 'MM/DD/YYYY'), a.IsBorrow = 1, a.NumberOfDays,
           to_char(a.LeaveApplication_LeaveApplicationDate, 'MM/DD/YYYY HH24:MI:SS'), a.Reason::text,
           CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END,
           a.Leave_SessionFrom::text, a.Leave_SessionTo::text, a.isWFH, a.Remarks::text, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_LeaveApplication a
    JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.LeaveApplication_Id = LeaveApplicationId;
END $$;

-- The application with the employee's mail, mobile and level, for the mails and SMS after saving
-- and for the sanction; Result 'Download' when a proof was uploaded.
CREATE OR REPLACE FUNCTION TA_SP_GetLeaveApplicationByLeaveApplicationId(LeaveApplicationId int)
RETURNS TABLE("LeaveApplication_Id" int, "LeaveType" text, "emailId" text, "Mobile_Number" text, "Employee_FirstName" text,
    "Employee_LastName" text, "Employee_Code_Id" text, "employeeid" text, "Employee_Id" int, "Status" text, "NumberOfDays" numeric,
    "Leave_FromDate" text, "Leave_ToDate" text, "Leave_SessionFrom" text, "Leave_SessionTo" text, "Leave_ApplicationDate" text,
    "Reason" text, "Remarks" text, "Type" text, "LeaveType_Id" int, "IsBorrow" boolean, "YearSettings_Id" int, "LevelName" text, "Result" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT a.LeaveApplication_Id, CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END,
           e.EmailId::text, e.Mobile_Number::text, e.Employee_FirstName::text, e.Employee_LastName::text, e.Employee_Code_Id::text,
           e.Employee_Code_Id::text, e.Employee_Id, a.Status::text, a.NumberOfDays, to_char(a.Leave_FromDate, 'MM/DD/YYYY'),
           to_char(a.Leave_ToDate, 'MM/DD/YYYY'), a.Leave_SessionFrom::text, a.Leave_SessionTo::text,
           to_char(a.LeaveApplication_LeaveApplicationDate, 'MM/DD/YYYY HH24:MI'), a.Reason::text, a.Remarks::text, a.Type::text,
           coalesce(a.LeaveType_Id, 0), a.IsBorrow = 1, a.YearSettings_Id,
           (SELECT o.LevelName::text FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
            WHERE el.EmployeeId = e.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1),
           CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_LeaveApplicationFiles f WHERE f.LeaveApplication_Id = a.LeaveApplication_Id) THEN 'Download' ELSE '' END
    FROM TA_Tbl_LeaveApplication a
    JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.LeaveApplication_Id = LeaveApplicationId;
END $$;

-- Deletes an application; approved days it held go back to the balance.
CREATE OR REPLACE FUNCTION TA_SP_Delete_LeaveApplication(LeaveApplicationId int, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE e int; t int;
BEGIN
    UPDATE TA_Tbl_LeaveApplication a SET IsDeleted = 1, DeletedBy = TA_SP_Delete_LeaveApplication.DeletedBy
    WHERE a.LeaveApplication_Id = LeaveApplicationId RETURNING a.Employee_Id, a.LeaveType_Id INTO e, t;
    PERFORM TA_Fn_LeaveReconcile(e, t);
END $$;

-- Borrowed applications of the leave type the employee raised for later dates than the period:
-- their count (the period's application cannot go while they stand).
CREATE OR REPLACE FUNCTION TA_SP_CheckBorrowLeaveExists(FromDate text, ToDate text, LeaveTypeId int, EmployeeId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeaveApplication a
    WHERE a.Employee_Id = EmployeeId AND a.LeaveType_Id = LeaveTypeId AND a.IsDeleted = 0 AND a.IsBorrow = 1
      AND a.Status <> 'Rejected' AND a.Leave_FromDate > ToDate::date;
$$;

-- The uploaded proof: 'SelectMedicalCertificate' gives FilePath/DocName, 'InsertMedicalCertificate' saves one.
CREATE OR REPLACE FUNCTION TA_SP_LeaveApplication_FileUpload(LeaveApplicationId int, Command text, DocName text, FilePath text, EmployeeId int)
RETURNS TABLE("FilePath" text, "DocName" text) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Command = 'InsertMedicalCertificate' THEN
        IF coalesce(FilePath, '') <> '' THEN
            INSERT INTO TA_Tbl_LeaveApplicationFiles (LeaveApplication_Id, Employee_Id, DocName, FilePath)
            VALUES (LeaveApplicationId, EmployeeId, DocName, FilePath);
        END IF;
        RETURN;
    END IF;
    RETURN QUERY SELECT f.FilePath::text, f.DocName::text FROM TA_Tbl_LeaveApplicationFiles f
    WHERE f.LeaveApplication_Id = LeaveApplicationId ORDER BY f.FileId DESC LIMIT 1;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetLeaveApplication_Id()
RETURNS TABLE("LeaveApplicationID" int) LANGUAGE sql AS $$
    SELECT coalesce(max(a.LeaveApplication_Id), 0) + 1 FROM TA_Tbl_LeaveApplication a;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeDetailsForLeave(EmployeeId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee_FirstName" text, "Employee_LastName" text, "emailId" text,
    "levelName" text, "levelID" int, "DateOfJoining" text, "CompOff_Eligible" int, "ESI_Eligible" int,
    "ReportingToEmailID" text, "ApprovalAuthorityEmailID" text, "Designation_Id" int, "SwipeCardNo" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT e.Employee_Id, e.Employee_Code_Id::text, e.Employee_FirstName::text, e.Employee_LastName::text, e.EmailId::text,
           coalesce(l.LevelName, '')::text, coalesce(l.LevelId, 0), to_char(e.DateOfJoining, 'MM/DD/YYYY'), e.CompOff_Eligible, e.ESI_Eligible,
           coalesce(r.EmailId, '')::text, coalesce(s.EmailId, '')::text, coalesce(e.Designation_Id, 0), coalesce(e.SwipeCardNo, '')::text
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Employee r ON r.Employee_Id = e.Reporting_To
    LEFT JOIN TA_Tbl_Employee s ON s.Employee_Id = e.Leave_Sanc_Authority
    LEFT JOIN LATERAL (SELECT o.LevelName, o.LevelId FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
                       WHERE el.EmployeeId = e.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1) l ON true
    WHERE e.Employee_Id = EmployeeId AND e.IsDeleted = 0;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertLeaveApplicationDetailsInEmailTrigger(ApplicationId int, FromId text, ToId text, CcId text,
    Subject text, Body text, BccId text, Type text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_ApplicationEmailTrigger (ApplicationId, FromId, ToId, CcId, BccId, Subject, Body, Type)
    VALUES (ApplicationId, FromId, ToId, CcId, BccId, Subject, Body, Type);
$$;

-- Brings the leave taken of the employee's leave type in line with the applications: the days of
-- an approved live application stand in it (borrowed ones in BorrowedDays too), those of any other
-- do not. Each application counts once (IsCounted), whatever order the pages change status and
-- call the year-closure update in.
CREATE OR REPLACE FUNCTION TA_Fn_LeaveReconcile(EmployeeId int, LeaveTypeId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE r record;
BEGIN
    FOR r IN SELECT a.YearSettings_Id AS y,
                    sum(CASE WHEN a.Status = 'Approved' AND a.IsDeleted = 0 THEN a.NumberOfDays ELSE -a.NumberOfDays END) AS d,
                    sum(CASE WHEN a.IsBorrow = 0 THEN 0 WHEN a.Status = 'Approved' AND a.IsDeleted = 0 THEN a.NumberOfDays ELSE -a.NumberOfDays END) AS b
             FROM TA_Tbl_LeaveApplication a
             WHERE a.Employee_Id = EmployeeId AND a.LeaveType_Id = LeaveTypeId AND a.Type = 'Leave'
               AND (a.Status = 'Approved' AND a.IsDeleted = 0) <> (a.IsCounted = 1)
             GROUP BY a.YearSettings_Id
    LOOP
        UPDATE TA_Tbl_Emp_LeaveType x SET LeaveTaken = x.LeaveTaken + r.d, BorrowedDays = x.BorrowedDays + r.b
        WHERE x.Employee_Id = EmployeeId AND x.LeaveType_Id = LeaveTypeId AND x.YearSettings_Id IS NOT DISTINCT FROM r.y;
        IF NOT FOUND THEN
            INSERT INTO TA_Tbl_Emp_LeaveType (Employee_Id, LeaveType_Id, PrevYearBalance, LeaveTaken, YearSettings_Id, BorrowedDays)
            VALUES (EmployeeId, LeaveTypeId, 0, r.d, r.y, r.b);
        END IF;
    END LOOP;
    UPDATE TA_Tbl_LeaveApplication a SET IsCounted = CASE WHEN a.Status = 'Approved' AND a.IsDeleted = 0 THEN 1 ELSE 0 END
    WHERE a.Employee_Id = EmployeeId AND a.LeaveType_Id = LeaveTypeId AND a.Type = 'Leave'
      AND (a.Status = 'Approved' AND a.IsDeleted = 0) <> (a.IsCounted = 1);
END $$;

-- The pages' year-closure update after approving (A, AB), deleting or rejecting (R, RB) leave:
-- the employee's leave taken of the type follows the applications as they now stand.
CREATE OR REPLACE FUNCTION TA_SP_UpdateYearClosureByLeaveSanction(NumberOfDays numeric, LeaveTypeId int, EmployeeId int, Mode text,
    ModifiedBy int, YearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM TA_Fn_LeaveReconcile(EmployeeId, LeaveTypeId);
END $$;

-- Standing applications of the employee touching the period (MM/dd/yyyy): their count.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveApplication(EmployeeId int, FromDate text, ToDate text, LeaveTypeId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeaveApplication a
    WHERE a.Employee_Id = EmployeeId AND a.IsDeleted = 0 AND a.Status <> 'Rejected'
      AND a.Leave_FromDate <= ToDate::date AND a.Leave_ToDate >= FromDate::date;
$$;

-- Standing applications of the employee that take a half day the sessions asked for take too.
CREATE OR REPLACE FUNCTION TA_SP_CheckHalfDayLeave(EmployeeId int, FromDate text, ToDate text, SessionFrom text, SessionTo text)
RETURNS int LANGUAGE sql AS $$
    SELECT TA_Fn_LeaveClashes(EmployeeId, FromDate::date, ToDate::date, SessionFrom, SessionTo);
$$;

-- Permissions (T04) the employee holds on the days inside the leave (the first and last day are
-- the before/after rules of CheckLeaveBeforeAfterWithPermission): their count.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveWithPermission(FromDate text, ToDate text, EmployeeId int)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE n int := 0;
BEGIN
    IF TA_Fn_HasColumns('TA_Tbl_Permission', 'Employee_Id', 'Permission_Date') THEN
        EXECUTE 'SELECT count(*)::int FROM TA_Tbl_Permission p WHERE p.Employee_Id = $1
                 AND p.Permission_Date::date > $2::date AND p.Permission_Date::date < $3::date'
        INTO n USING EmployeeId, FromDate, ToDate;
    END IF;
    RETURN n;
END $$;

-- A permission of the employee on the leave's first day (LeaveAfterPermission), last day
-- (LeaveBeforePermission) or a day inside it (LeaveOnPermission).
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveBeforeAfterWithPermission(FromDate text, ToDate text, Mode text, EmployeeId int)
RETURNS TABLE("permission_Date" timestamp, "Permission_FromTime" timestamp, "Permission_ToTime" timestamp)
LANGUAGE plpgsql AS $$
BEGIN
    IF TA_Fn_HasColumns('TA_Tbl_Permission', 'Employee_Id', 'Permission_Date', 'Permission_FromTime', 'Permission_ToTime') THEN
        RETURN QUERY EXECUTE 'SELECT p.Permission_Date::timestamp, (p.Permission_Date::date + p.Permission_FromTime::time)::timestamp,
                 (p.Permission_Date::date + p.Permission_ToTime::time)::timestamp FROM TA_Tbl_Permission p WHERE p.Employee_Id = $1
                 AND CASE $4 WHEN ''LeaveAfterPermission'' THEN p.Permission_Date::date = $2::date
                             WHEN ''LeaveBeforePermission'' THEN p.Permission_Date::date = $3::date
                             ELSE p.Permission_Date::date > $2::date AND p.Permission_Date::date < $3::date END LIMIT 1'
        USING EmployeeId, FromDate, ToDate, Mode;
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveApplicationRestrictedHolidays(EmployeeId int, HolidayId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeaveApplication a
    WHERE a.Employee_Id = EmployeeId AND a.LeaveApplication_LeaveRestrictedHoliday = HolidayId AND a.IsDeleted = 0 AND a.Status <> 'Rejected';
$$;

-- The leave policy the employee follows on the leave's dates, for the leave type: Eligible (the
-- year's quota), MaxDays_Avail and MinDays_Avail (days in one application), Spells (applications a year).
CREATE OR REPLACE FUNCTION TA_SP_GetLeavePolicyDetailsLeaveApplication(EmployeeId int, LeaveTypeId int, FromDate timestamp, ToDate timestamp)
RETURNS TABLE("Eligible" numeric, "MaxDays_Avail" numeric, "MinDays_Avail" numeric, "Spells" int, "ApplicableAfterDays" numeric,
    "LossOfPay" boolean, "Borrow_FromNextYear" boolean, "Count_AfterWeeklyOff" boolean, "Count_BeforeWeeklyOff" boolean, "Count_Intervening" boolean)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT (SELECT b.Quota FROM TA_Fn_LeaveBalance(EmployeeId, LeaveTypeId, TA_Fn_ActiveYear()) b),
           d.MaxDays_avail::numeric, d.MinDays_avail::numeric, d.Spells, d.ApplicableAfterDays::numeric, d.LossOfPay, d.Borrow_FromNextYear,
           d.Count_AfterWeeklyOff, d.Count_BeforeWeeklyOff, d.Count_Intervening
    FROM TA_Tbl_EmpLeavePolicy p
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.LeaveType_Id = LeaveTypeId
    WHERE p.Employee_Id = EmployeeId
      AND (p.FromDate IS NULL OR p.FromDate <= FromDate::date) AND (p.ToDate IS NULL OR p.ToDate >= ToDate::date)
    ORDER BY p.FromDate DESC NULLS LAST LIMIT 1;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetSpellCountByLeaveType(EmployeeId int, LeaveTypeId int)
RETURNS TABLE("SpellCount" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeaveApplication a
    WHERE a.Employee_Id = EmployeeId AND a.LeaveType_Id = LeaveTypeId AND a.IsDeleted = 0 AND a.Status <> 'Rejected'
      AND a.YearSettings_Id = TA_Fn_ActiveYear();
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetTotalLeavesAvailedDetails_Employee(EmployeeId bigint)
RETURNS TABLE("LeaveBal" numeric, "EarnedLeave" numeric, "LOP" numeric, "LeaveTaken" numeric, "WaiveOff" numeric, "ConcernName" text)
LANGUAGE sql AS $$
    SELECT sum(b.Quota - b.Taken), sum(b.Taken),
           coalesce((SELECT sum(a.NumberOfDays) FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = EmployeeId AND a.Type = 'LOP'
                     AND a.IsDeleted = 0 AND a.Status = 'Approved' AND a.YearSettings_Id = TA_Fn_ActiveYear()), 0),
           sum(b.Taken), 0::numeric,
           (SELECT o.LevelName::text FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
            WHERE el.EmployeeId = EmployeeId::int ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1)
    FROM (SELECT DISTINCT c.LeaveType_Id FROM TA_Tbl_YearClosure c WHERE c.Employee_Id = EmployeeId AND c.IsClosed = 0) t,
         TA_Fn_LeaveBalance(EmployeeId::int, t.LeaveType_Id, TA_Fn_ActiveYear()) b;
$$;

-- Saves an application and gives its id, status and the employee's level. Refused: no employee, no
-- days, a half day already taken, (leave, not borrowed) more days than the balance has left, and
-- (loss of pay) more days than the policy's loss-of-pay limit leaves.
CREATE OR REPLACE FUNCTION TA_SP_InsertLeaveApplication(EmployeeId int, ApplicationDate text, LeaveTypeId int, Type text, FromDate text,
    ToDate text, SessionFrom text, SessionTo text, NumberOfDays numeric, Reason text, IsBorrow int, AddedBy text, YearSettingsId text,
    ApprovalStatus text, IsSuccessiveYear int, Intervening text, IsWFH int)
RETURNS TABLE("LeaveApplicationId" int, "LeaveApplicationStatus" text, "LevelID" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_from date := FromDate::date;
    v_to date := ToDate::date;
    v_year int := coalesce(nullif(YearSettingsId, '')::int, TA_Fn_ActiveYear());
    v_status text := coalesce(nullif(ApprovalStatus, ''), 'Pending');
    v_span numeric;
    v_left numeric;
    v_id int;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmployeeId AND e.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Employee does not exist';
    END IF;
    v_span := (v_to - v_from + 1) - CASE WHEN SessionFrom ILIKE 'Second half' THEN 0.5 ELSE 0 END
                                  - CASE WHEN SessionTo ILIKE 'First half' THEN 0.5 ELSE 0 END;
    IF v_to < v_from OR NumberOfDays <= 0 OR NumberOfDays > v_span THEN
        RAISE EXCEPTION 'Number of days does not match the dates';
    END IF;
    IF TA_Fn_LeaveClashes(EmployeeId, v_from, v_to, SessionFrom, SessionTo) > 0 THEN
        RAISE EXCEPTION 'Leave already applied for these dates';
    END IF;
    IF Type = 'Leave' AND coalesce(IsBorrow, 0) = 0 THEN
        SELECT b.Quota - b.Taken - b.Waiting INTO v_left FROM TA_Fn_LeaveBalance(EmployeeId, LeaveTypeId, v_year) b;
        IF NumberOfDays > v_left THEN
            RAISE EXCEPTION 'Number of days applied exceeds the remaining leave (%)', v_left;
        END IF;
    END IF;
    IF Type = 'LOP' AND EXISTS (SELECT 1 FROM TA_Fn_LOPLeft(EmployeeId, LeaveTypeId, v_year) l WHERE l.MaxDays > 0 AND NumberOfDays > l.LeftDays) THEN
        RAISE EXCEPTION 'Number of days applied exceeds the loss of pay days left';
    END IF;
    INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveApplication_LeaveApplicationDate, LeaveType_Id, Type, Leave_FromDate, Leave_ToDate,
        Leave_SessionFrom, Leave_SessionTo, NumberOfDays, Reason, IsBorrow, AddedBy, YearSettings_Id, Status, IsSuccessiveYear, Intervening, isWFH,
        LeaveApplication_LeaveRestrictedHoliday, ApprovedDate)
    VALUES (EmployeeId, coalesce(nullif(ApplicationDate, '')::timestamp, localtimestamp), nullif(LeaveTypeId, 0), Type, v_from, v_to,
        SessionFrom, SessionTo, NumberOfDays, Reason, coalesce(IsBorrow, 0), nullif(AddedBy, '')::int, v_year, v_status,
        coalesce(IsSuccessiveYear, 0), Intervening, coalesce(IsWFH, 0),
        CASE WHEN Type = 'Restricted Holiday' THEN nullif(LeaveTypeId, 0) END,
        CASE WHEN v_status = 'Approved' THEN localtimestamp END)
    RETURNING LeaveApplication_Id INTO v_id;
    RETURN QUERY SELECT v_id, v_status,
        coalesce((SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = EmployeeId ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1), 0);
END $$;

-- The leave year holding both dates; 'Apply Induvial records' when they fall in different years.
CREATE OR REPLACE FUNCTION TA_SP_GetYearSettingsId(FromDate text, ToDate text)
RETURNS TABLE("YearSettings_Id" text) LANGUAGE sql AS $$
    SELECT CASE WHEN f.YearSettings_Id = t.YearSettings_Id THEN f.YearSettings_Id::text ELSE 'Apply Induvial records' END
    FROM (SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsDeleted = 0 AND FromDate::date BETWEEN y.FromDate AND y.ToDate LIMIT 1) f
    LEFT JOIN LATERAL (SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsDeleted = 0 AND ToDate::date BETWEEN y.FromDate AND y.ToDate LIMIT 1) t ON true;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetSuccessiveYearsetting()
RETURNS TABLE("YearSettings_Id" int) LANGUAGE sql AS $$
    SELECT n.YearSettings_Id FROM TA_Tbl_YearSettings a JOIN TA_Tbl_YearSettings n ON n.FromDate = a.ToDate + 1 AND n.IsDeleted = 0
    WHERE a.YearSettings_Id = TA_Fn_ActiveYear() LIMIT 1;
$$;

-- The status an application starts with when the signed-in employee raises it for the employee:
-- Approved from its sanction authority, Forwarded from its reporting manager, else Pending.
CREATE OR REPLACE FUNCTION TA_SP_GetApprovalStatus(ApplierId int, EmployeeId text, ReportsBasedOn int)
RETURNS TABLE("Status" text) LANGUAGE sql AS $$
    SELECT CASE WHEN e.Leave_Sanc_Authority = ApplierId THEN 'Approved'
                WHEN e.Reporting_To = ApplierId THEN 'Forwarded' ELSE 'Pending' END
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = nullif(EmployeeId, '')::int;
$$;

-- SMS notices: whether a template is on, its message with the application's values and its receivers.
CREATE OR REPLACE FUNCTION TA_SP_GetTemplateStauts(TemplateName text)
RETURNS TABLE("Status" boolean, "ToEmployee" boolean) LANGUAGE sql AS $$
    SELECT t.IsEnabled, t.ToEmployee FROM TA_Tbl_SMSTemplate t WHERE t.TemplateName = TA_SP_GetTemplateStauts.TemplateName;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetReceiversDetails(TemplateName text, EmployeeCodeId text, EmployeeName text, Dates text, LeaveType text, Days text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE c1 refcursor := 'receivers_message'; c2 refcursor := 'receivers_list';
BEGIN
    OPEN c1 FOR SELECT replace(replace(replace(replace(replace(coalesce(t.Message, ''), '[EmployeeID]', EmployeeCodeId), '[EmployeeName]', EmployeeName),
                '[Dates]', Dates), '[LeaveType]', LeaveType), '[Days]', Days)::text AS "Message"
        FROM TA_Tbl_SMSTemplate t WHERE t.TemplateName = TemplateName;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT trim(coalesce(m.Employee_FirstName, '') || ' ' || coalesce(m.Employee_LastName, ''))::text AS "Receivers",
               coalesce(m.Mobile_Number, '')::text AS "Mobile_Number", m.Employee_Code_Id::text AS "SwipeCardNo"
        FROM TA_Tbl_Employee e JOIN TA_Tbl_Employee m ON m.Employee_Id IN (e.Reporting_To, e.Leave_Sanc_Authority)
        WHERE e.Employee_Code_Id = EmployeeCodeId;
    RETURN NEXT c2;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertSMSLogDetails(TemplateName text, Receivers text, EmployeeCodeId text, Status int, Message text, Remarks text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_SMSLog (TemplateName, Receivers, Message, Status) VALUES (TemplateName, Receivers, Message, Status);
$$;

-- The service terms of the employee's policy for the leave type (table 0) and whether the employee
-- may take it over the period (table 1): 'Y', 'N' when the policy sets no service period, else the
-- date (MM/dd/yyyy) from which the employee may.
CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeRequiredPeriod(EmployeeId int, LeaveTypeId int, FromDate text, ToDate text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c1 refcursor := 'required_terms'; c2 refcursor := 'required_result';
    v_doj date := (SELECT e.DateOfJoining FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmployeeId);
    v_days int;
BEGIN
    SELECT d.AvailServicePeriod INTO v_days
    FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.LeaveType_Id = LeaveTypeId
    WHERE p.Employee_Id = EmployeeId AND (p.FromDate IS NULL OR p.FromDate <= FromDate::date) AND (p.ToDate IS NULL OR p.ToDate >= ToDate::date)
    ORDER BY p.FromDate DESC NULLS LAST LIMIT 1;
    OPEN c1 FOR SELECT coalesce(v_days, 0) AS "AvailServicePeriod", to_char(v_doj, 'MM/DD/YYYY') AS "DateOfJoining",
                       to_char(v_doj + coalesce(v_days, 0), 'MM/DD/YYYY') AS "EligibleFrom";
    RETURN NEXT c1;
    OPEN c2 FOR SELECT CASE WHEN coalesce(v_days, 0) = 0 THEN 'N'
                            WHEN v_doj IS NULL OR v_doj + v_days <= FromDate::date THEN 'Y'
                            ELSE to_char(v_doj + v_days, 'MM/DD/YYYY') END AS "RemainingNoOfLeaves";
    RETURN NEXT c2;
END $$;

-- The balance left of the leave type (quota less days taken and days waiting) in the year.
-- LeaveTypeId -1 (the quota pop-up): one row for each leave type of the employee's policy.
CREATE OR REPLACE FUNCTION TA_SP_GetRemainingNumberOfLeavesForLeaveApplication(EmployeeId int, LeaveTypeId int, YearSettingsId int)
RETURNS TABLE("RemainingNoOfLeaves" numeric(10, 2), "AvailedLeave" numeric(10, 2), "Quota" numeric(10, 2), "Leave Type" text)
LANGUAGE sql AS $$
    SELECT (b.Quota - b.Taken - b.Waiting)::numeric(10, 2), (b.Taken + b.Waiting)::numeric(10, 2), b.Quota::numeric(10, 2), ''::text
    FROM TA_Fn_LeaveBalance(EmployeeId, LeaveTypeId, coalesce(nullif(YearSettingsId, 0), TA_Fn_ActiveYear())) b
    WHERE LeaveTypeId <> -1
    UNION ALL
    SELECT (b.Quota - b.Taken - b.Waiting)::numeric(10, 2), (b.Taken + b.Waiting)::numeric(10, 2), b.Quota::numeric(10, 2), t.LeaveType::text
    FROM (SELECT DISTINCT t.LeaveType_Id, t.LeaveType FROM TA_Tbl_EmpLeavePolicy p
          JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND NOT d.LossOfPay
          JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id AND NOT t.IsDeleted
          WHERE p.Employee_Id = EmployeeId AND (p.ToDate IS NULL OR p.ToDate >= current_date)) t,
         TA_Fn_LeaveBalance(EmployeeId, t.LeaveType_Id, coalesce(nullif(YearSettingsId, 0), TA_Fn_ActiveYear())) b
    WHERE LeaveTypeId = -1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckBorrowExists(EmployeeId int, LeaveTypeId int)
RETURNS TABLE("Borrow" text) LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id
                             WHERE p.Employee_Id = EmployeeId AND d.LeaveType_Id = LeaveTypeId AND d.Borrow_FromNextYear
                               AND (p.ToDate IS NULL OR p.ToDate >= current_date)) THEN 'True' ELSE 'False' END;
$$;

-- Mail templates of leave applications; <<...>> marks the values the pages put in (the single
-- application page reads the marks in lower case, the multiple one as written; the multiple one puts
-- its table of rows, with their dates and days, at <<divMailThread>>).
INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('New Leave Application Form',
     '<div dir="<<ltr_rtl>>"><p><<lblLeaveApplicationForm>></p><table><tr><td><<lblEmployeeId>></td><td><<EmployeeId>></td></tr>'
     '<tr><td><<lblEmployeeName>></td><td><<EmployeeName>></td></tr><tr><td><<lblApplicationDate>></td><td><<ApplicationDate>></td></tr>'
     '<tr><td><<lblLeaveType>></td><td><<LeaveType>></td></tr><tr><td><<lblNumberDaysApplied>></td><td><<NumberDaysApplied>></td></tr>'
     '<tr><td><<lblFromDate>></td><td><<FromDate>> <<FromSession>></td></tr><tr><td><<lblToDate>></td><td><<ToDate>> <<ToSession>></td></tr>'
     '<tr><td><<lblReason>></td><td><<Reason>></td></tr></table><<divMailThread>>'
     '<a href=<<LinkData>>><font face="Arial" size="2">Click here for approval</font></a></div>')
ON CONFLICT (ScriptType) DO NOTHING;

-- Sanction (T03) ----------------------------------------------------------------------------------

-- The remarks given on applications as they go through the approval.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveConversation (
    ConversationId      serial PRIMARY KEY,
    LeaveApplication_Id int NOT NULL,
    Status              varchar(20),
    Emp_Id              int,
    Comments            varchar(1000),
    AddedBy             int,
    TimeStamp           timestamp NOT NULL DEFAULT localtimestamp
);

CREATE OR REPLACE FUNCTION TA_SP_SelectReportingToSanctionAuthority(LeaveApplicationId int)
RETURNS TABLE("Reporting_To" int, "Leave_Sanc_Authority" int) LANGUAGE sql AS $$
    SELECT e.Reporting_To, e.Leave_Sanc_Authority FROM TA_Tbl_LeaveApplication a JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
    WHERE a.LeaveApplication_Id = LeaveApplicationId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetLeaveConversation(LeaveApplicationId int)
RETURNS TABLE("TimeStamp" timestamp, "Emp_Id" int, "Comments" text, "Status" text) LANGUAGE sql AS $$
    SELECT c.TimeStamp, c.Emp_Id, c.Comments::text, c.Status::text FROM TA_Tbl_LeaveConversation c
    WHERE c.LeaveApplication_Id = LeaveApplicationId ORDER BY c.TimeStamp, c.ConversationId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeNameById(EmployeeId int)
RETURNS TABLE("EmployeeName" text) LANGUAGE sql AS $$
    SELECT trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmployeeId;
$$;

-- A decision on an application: its status, remarks and approver. Refused on a deleted one, and
-- the approval of leave the balance no longer holds (days approved since).
CREATE OR REPLACE FUNCTION TA_SP_UpdateLeaveApplicationSanction(LeaveApplicationId int, Status text, IsProcessed int, Remarks text, ApprovedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    a TA_Tbl_LeaveApplication;
    v_left numeric;
BEGIN
    SELECT * INTO a FROM TA_Tbl_LeaveApplication x WHERE x.LeaveApplication_Id = LeaveApplicationId;
    IF a.LeaveApplication_Id IS NULL OR a.IsDeleted = 1 THEN
        RAISE EXCEPTION 'Leave application does not exist';
    END IF;
    IF Status = 'Approved' AND a.Status <> 'Approved' AND a.Type = 'Leave' AND a.IsBorrow = 0 THEN
        SELECT b.Quota - b.Taken INTO v_left FROM TA_Fn_LeaveBalance(a.Employee_Id, a.LeaveType_Id, a.YearSettings_Id) b;
        IF a.NumberOfDays > v_left THEN
            RAISE EXCEPTION 'Number of days applied exceeds the remaining leave (%)', v_left;
        END IF;
    END IF;
    UPDATE TA_Tbl_LeaveApplication x SET Status = TA_SP_UpdateLeaveApplicationSanction.Status, Remarks = TA_SP_UpdateLeaveApplicationSanction.Remarks,
        ApprovedBy = TA_SP_UpdateLeaveApplicationSanction.ApprovedBy, ApprovedDate = localtimestamp
    WHERE x.LeaveApplication_Id = LeaveApplicationId;
    PERFORM TA_Fn_LeaveReconcile(a.Employee_Id, a.LeaveType_Id);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateLeaveApplicationConversation(LeaveApplicationId int, Status text, CommentsBy int, Remarks text, AddedBy int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_LeaveConversation (LeaveApplication_Id, Status, Emp_Id, Comments, AddedBy)
    VALUES (LeaveApplicationId, Status, CommentsBy, Remarks, AddedBy);
$$;

-- Waiting or approved applications of the leave type (not borrowed) of the employee dated before
-- a borrowed one: their count (they go first).
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveExistsBeforeBorrow(FromDate text, ToDate text, LeaveTypeId int, EmployeeId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_LeaveApplication a
    WHERE a.Employee_Id = EmployeeId AND a.LeaveType_Id = LeaveTypeId AND a.IsDeleted = 0 AND a.IsBorrow = 0
      AND a.Status IN ('Pending', 'Forwarded') AND a.Leave_FromDate < FromDate::date;
$$;

INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('Leave Application Sanction By Reporting to Person',
     '<div><p><<lblLeaveApplicationForm>></p><table><tr><td><<lblEmployeeId>></td><td><<EmployeeId>></td></tr>'
     '<tr><td><<lblEmployeeName>></td><td><<EmployeeName>></td></tr><tr><td><<lblApplicationDate>></td><td><<ApplicationDate>></td></tr>'
     '<tr><td><<lblLeaveType>></td><td><<LeaveType>></td></tr><tr><td><<lblFromDate>></td><td><<FromDate>> <<FromSession>></td></tr>'
     '<tr><td><<lblToDate>></td><td><<ToDate>> <<ToSession>></td></tr><tr><td><<lblNumberDaysApplied>></td><td><<NumberDaysApplied>></td></tr>'
     '<tr><td><<lblStatus>></td><td><<Status>></td></tr><tr><td><<lblreason>></td><td><<reason>></td></tr>'
     '<tr><td><<lblRemarks>></td><td><<Remarks>></td></tr></table>'
     '<font face="Arial" size="2"><a href="<<LinkData>>">Click here for approval</a></font></div>')
ON CONFLICT (ScriptType) DO NOTHING;

-- The applications for the sanction lists, touching the period (MM/dd/yyyy): status ('All' or empty
-- for any), employee code, name and card, and the levels given (one, or a comma-separated list; with
-- the levels under them; 0 or empty: the parent level, else all). AllEmployees = 0 keeps them to the
-- approver's own: those of the employees who report to it, and those forwarded (or decided) of the
-- employees whose sanction authority it is.
CREATE OR REPLACE FUNCTION TA_SP_GetLeaveSanctionDetails(EmpAutoId int, LevelId text, Status text, FromDate text, ToDate text,
    SwipeCardNo text, EmployeeName text, EmployeeCodeId text, UserGroupName text, ParentLevelId int, AllEmployees int)
RETURNS TABLE("LeaveApplication_Id" int, "Employee_Code_Id" text, "Employee_Name" text, "Employee_FirstName" text, "Leave_ApplicationDate" text,
    "Leave_FromDate" text, "Leave_ToDate" text, "Duration" text, "NumberOfDays" numeric, "LeaveType" text, "Status" text, "Reason" text,
    "LevelId" int, "SelectedRecords" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_levels int[] := coalesce(CASE WHEN coalesce(replace(LevelId, ' ', ''), '') IN ('', '0') THEN NULL
                                          ELSE string_to_array(replace(LevelId, ' ', ''), ',')::int[] END,
                                     CASE WHEN coalesce(ParentLevelId, 0) = 0 THEN NULL ELSE ARRAY[ParentLevelId] END);
BEGIN
    RETURN QUERY
    SELECT a.LeaveApplication_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           e.Employee_FirstName::text, to_char(a.LeaveApplication_LeaveApplicationDate, 'MM/DD/YYYY'),
           to_char(a.Leave_FromDate, 'MM/DD/YYYY'), to_char(a.Leave_ToDate, 'MM/DD/YYYY'),
           to_char(a.Leave_FromDate, 'MM/DD/YYYY') || ' - ' || to_char(a.Leave_ToDate, 'MM/DD/YYYY'), a.NumberOfDays,
           CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END, a.Status::text, a.Reason::text,
           el.LevelId, 0
    FROM TA_Tbl_LeaveApplication a
    JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id AND e.IsDeleted = 0
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    LEFT JOIN LATERAL (SELECT x.LevelId FROM TA_Tbl_EmployeeLevel x WHERE x.EmployeeId = e.Employee_Id
                       ORDER BY x.EffectiveDate DESC NULLS LAST LIMIT 1) el ON true
    WHERE a.IsDeleted = 0
      AND (coalesce(Status, '') IN ('', 'All') OR a.Status = Status)
      AND (coalesce(FromDate, '') = '' OR a.Leave_ToDate >= FromDate::date)
      AND (coalesce(ToDate, '') = '' OR a.Leave_FromDate <= ToDate::date)
      AND (coalesce(EmployeeCodeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeCodeId || '%')
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (coalesce(SwipeCardNo, '') = '' OR e.SwipeCardNo = SwipeCardNo)
      AND (v_levels IS NULL OR el.LevelId IN (WITH RECURSIVE sub AS (SELECT o.LevelId FROM TA_Tbl_Org_Levels o WHERE o.LevelId = ANY (v_levels)
                                                              UNION SELECT o.LevelId FROM TA_Tbl_Org_Levels o JOIN sub ON o.ParentLevelId = sub.LevelId)
                                             SELECT sub.LevelId FROM sub))
      AND (AllEmployees = 1 OR e.Reporting_To = EmpAutoId
           OR (e.Leave_Sanc_Authority = EmpAutoId AND a.Status IN ('Forwarded', 'Approved', 'Rejected')))
    ORDER BY a.Leave_FromDate, e.Employee_Code_Id, a.LeaveApplication_Id;
END $$;

-- Import of leave (T02) -----------------------------------------------------------------------------

-- Records the rows of an import sheet (DataSet XML: dsLeave/dtLeave rows of Employee_Code_Id,
-- FromDate, ToDate, LeaveType, NumberOfDays, Reason) as approved leave of full days. Every row is
-- checked as an application is (employee, dates, leave type, days, overlaps, balance), earlier rows
-- of the sheet included; one wrong row keeps the whole sheet out and the refused rows come back with
-- their reason (column Employee_Id holds the code), else the closing Message.
CREATE OR REPLACE FUNCTION TA_SP_ImportLeaveApplication(LeaveXml text, AddedBy bigint, UserGroupName text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c refcursor := 'import_result';
    r record;
    v_errors jsonb := '[]';
    v_err text;
    v_emp int;
    v_type int;
    v_kind text;
    v_from date;
    v_to date;
    v_days numeric;
    v_year int;
    v_left numeric;
    v_count int := 0;
BEGIN
    BEGIN
        FOR r IN SELECT x.* FROM XMLTABLE('/dsLeave/dtLeave' PASSING CAST(regexp_replace(LeaveXml, '^\s*<\?xml[^>]*\?>', '') AS xml)
                 COLUMNS code text PATH 'Employee_Code_Id', f text PATH 'FromDate', t text PATH 'ToDate', lt text PATH 'LeaveType',
                         d text PATH 'NumberOfDays', reason text PATH 'Reason') x
        LOOP
            v_err := NULL; v_emp := NULL; v_type := NULL; v_kind := 'Leave';
            SELECT e.Employee_Id INTO v_emp FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = trim(r.code) AND e.IsDeleted = 0;
            IF v_emp IS NULL THEN v_err := 'Employee ID does not exist'; END IF;
            IF v_err IS NULL THEN
                BEGIN
                    v_from := trim(r.f)::date; v_to := trim(r.t)::date; v_days := trim(r.d)::numeric;
                EXCEPTION WHEN others THEN v_err := 'Invalid date or number of days';
                END;
            END IF;
            IF v_err IS NULL AND v_to < v_from THEN v_err := 'To date is before from date'; END IF;
            IF v_err IS NULL THEN
                IF upper(trim(r.lt)) = 'LOP' THEN v_kind := 'LOP';
                ELSE
                    SELECT l.LeaveType_Id INTO v_type FROM TA_Tbl_LeaveType l WHERE l.LeaveType = trim(r.lt) AND NOT l.IsDeleted;
                    IF v_type IS NULL THEN v_err := 'Leave type does not exist'; END IF;
                END IF;
            END IF;
            IF v_err IS NULL AND (v_days <= 0 OR v_days > v_to - v_from + 1) THEN v_err := 'Number of days does not match the dates'; END IF;
            IF v_err IS NULL AND TA_Fn_LeaveClashes(v_emp, v_from, v_to, 'First half', 'Second half') > 0 THEN
                v_err := 'Leave already applied for these dates';
            END IF;
            IF v_err IS NULL THEN
                SELECT y.YearSettings_Id INTO v_year FROM TA_Tbl_YearSettings y WHERE y.IsDeleted = 0 AND v_from BETWEEN y.FromDate AND y.ToDate
                ORDER BY y.YearSettings_Id DESC LIMIT 1;
                IF v_year IS NULL THEN v_err := 'No leave year holds these dates'; END IF;
            END IF;
            IF v_err IS NULL AND v_kind = 'Leave' THEN
                SELECT b.Quota - b.Taken - b.Waiting INTO v_left FROM TA_Fn_LeaveBalance(v_emp, v_type, v_year) b;
                IF v_days > v_left THEN v_err := 'Number of days exceeds the remaining leave (' || v_left || ')'; END IF;
            END IF;
            IF v_err IS NOT NULL THEN
                v_errors := v_errors || jsonb_build_object('Employee_Id', r.code, 'FromDate', r.f, 'ToDate', r.t, 'LeaveType', r.lt,
                                                           'NumberOfDays', r.d, 'Reason', r.reason, 'Error', v_err);
            ELSE
                INSERT INTO TA_Tbl_LeaveApplication (Employee_Id, LeaveType_Id, Type, Leave_FromDate, Leave_ToDate, Leave_SessionFrom, Leave_SessionTo,
                    NumberOfDays, Reason, Status, YearSettings_Id, AddedBy, ApprovedBy, ApprovedDate, Remarks)
                VALUES (v_emp, v_type, v_kind, v_from, v_to, 'First half', 'Second half', v_days, r.reason, 'Approved', v_year, AddedBy, AddedBy,
                    localtimestamp, 'Imported');
                PERFORM TA_Fn_LeaveReconcile(v_emp, v_type);
                v_count := v_count + 1;
            END IF;
        END LOOP;
        IF jsonb_array_length(v_errors) > 0 THEN
            RAISE EXCEPTION 'import refused';
        END IF;
    EXCEPTION WHEN raise_exception THEN
        NULL;
    END;
    IF jsonb_array_length(v_errors) > 0 THEN
        OPEN c FOR SELECT * FROM jsonb_to_recordset(v_errors) AS e("Employee_Id" text, "FromDate" text, "ToDate" text, "LeaveType" text,
                                                                   "NumberOfDays" text, "Reason" text, "Error" text);
    ELSE
        OPEN c FOR SELECT ('Msg: ' || v_count || ' leave applications imported')::text AS "Message";
    END IF;
    RETURN NEXT c;
END $$;

-- Group leave policy (T26) --------------------------------------------------------------------------

-- The employees a user (LoginEmployeeId, auto id) has picked in the selection pop-up and not yet
-- given a policy.
CREATE TABLE IF NOT EXISTS TA_Tbl_EmpNameGroupPolicy (
    Id              serial PRIMARY KEY,
    EmpID           int NOT NULL,
    EmployeeId      varchar(50),
    EmployeeName    varchar(200),
    LoginEmployeeId int NOT NULL,
    DateOfJoining   date,
    LevelId         int,
    UNIQUE (LoginEmployeeId, EmpID)
);

CREATE OR REPLACE FUNCTION TA_SP_DeleteEmpNameGroupPolicy(LoginEmployeeId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_EmpNameGroupPolicy g WHERE g.LoginEmployeeId = TA_SP_DeleteEmpNameGroupPolicy.LoginEmployeeId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectEmpNameGroupPolicy(LoginEmployeeId int)
RETURNS TABLE("EmpID" int, "EmployeeId" text, "EmployeeName" text, "DateOfJoining" text, "LevelId" int, "LoginEmployeeId" int)
LANGUAGE sql AS $$
    SELECT g.EmpID, g.EmployeeId::text, g.EmployeeName::text, to_char(g.DateOfJoining, 'MM/DD/YYYY'), g.LevelId, g.LoginEmployeeId
    FROM TA_Tbl_EmpNameGroupPolicy g WHERE g.LoginEmployeeId = TA_SP_SelectEmpNameGroupPolicy.LoginEmployeeId
    ORDER BY g.EmployeeId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertEmpNameGroupPolicy(EmployeeId int, EmployeeCodeId text, EmployeeName text, LoginEmployeeId int,
    DateOfJoining text, LevelId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_EmpNameGroupPolicy (EmpID, EmployeeId, EmployeeName, LoginEmployeeId, DateOfJoining, LevelId)
    VALUES ($1, $2, replace($3, '''''', ''''), $4, to_date(nullif($5, ''), 'YYYY/MM/DD'), $6)
    ON CONFLICT (LoginEmployeeId, EmpID) DO NOTHING;
$$;

CREATE OR REPLACE FUNCTION TA_SP_DeleteEmpDetailsGroupPolicy(EmployeeId int, LoginEmployeeId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_EmpNameGroupPolicy g WHERE g.EmpID = $1 AND g.LoginEmployeeId = $2;
$$;

-- 'Exists' when the employee holds a leave policy that has not ended.
CREATE OR REPLACE FUNCTION TA_SP_SelectPolicyAllocatedEmployeeDetails(EmployeeId int)
RETURNS TABLE("Action" text) LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = $1 AND (p.ToDate IS NULL OR p.ToDate >= current_date))
                THEN 'Exists' ELSE '' END;
$$;

-- The company of a leave policy, by name (0: a policy of every company; -1: no such policy).
CREATE OR REPLACE FUNCTION TA_SP_ValidateSelectedLeavePolicy(LeavePolicy text)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT p.CompanyID FROM TA_Tbl_LeavePolicy p WHERE p.PolicyName = $1 AND NOT p.IsDeleted LIMIT 1), -1);
$$;

-- Live employees of the organisation nodes (comma-separated level ids) for the pop-up, filtered by
-- designation, code and name; the policy named (if any) keeps those of its category, type, gender
-- and religion; IncludeAllocated 1 keeps those holding no running leave policy.
CREATE OR REPLACE FUNCTION TA_SP_Select_EmployeeForGroupPolicy(EmpAutoId int, OrgStructureId text, UserGroupName text, GradeLevel text,
    DesignationId text, LeavePolicy text, LevelId int, EmployeeCodeId text, EmployeeName text, IncludeAllocated int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee Name" text, "DateOfJoining" timestamp, "LevelID" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE pol TA_Tbl_LeavePolicy;
BEGIN
    SELECT * INTO pol FROM TA_Tbl_LeavePolicy p WHERE p.PolicyName = LeavePolicy AND NOT p.IsDeleted LIMIT 1;
    RETURN QUERY
    SELECT e.Employee_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           coalesce(e.DateOfJoining, DATE '2000-01-01')::timestamp, el.LevelId
    FROM TA_Tbl_Employee e
    JOIN LATERAL (SELECT x.LevelId FROM TA_Tbl_EmployeeLevel x WHERE x.EmployeeId = e.Employee_Id ORDER BY x.EffectiveDate DESC NULLS LAST LIMIT 1) el ON true
    WHERE e.IsDeleted = 0
      AND (coalesce(OrgStructureId, '') = '' OR el.LevelId::text = ANY (string_to_array(OrgStructureId, ',')))
      AND (coalesce(DesignationId, '') = '' OR e.Designation_Id = DesignationId::int)
      AND (coalesce(EmployeeCodeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeCodeId || '%')
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (pol.LeavePolicy_Id IS NULL OR ((pol.EmployeeCategory = 0 OR e.CategoryId = pol.EmployeeCategory)
           AND (pol.EmployeeType = 0 OR e.TypeId = pol.EmployeeType) AND (pol.Gender = 'All' OR e.Gender = pol.Gender)
           AND (pol.Religion = 0 OR e.ReligionId = pol.Religion)))
      AND (IncludeAllocated = 0 OR NOT EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = e.Employee_Id
                                                AND (p.ToDate IS NULL OR p.ToDate >= current_date)))
    ORDER BY e.Employee_Code_Id;
END $$;

-- The policy's leave types as the policy pages read them, with whether each is pro-rated.
DROP FUNCTION IF EXISTS TA_SP_SelectLeavePolicyDetails(int);
CREATE FUNCTION TA_SP_SelectLeavePolicyDetails(PolicyId int)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" varchar, "MaxDays_applicable" real, "MaxDays_Month" real,
              "MaxDays_avail" real, "MinDays_avail" real, "Spells" int, "MaxDays_Acc" real, "LossOfPay" boolean,
              "Max_LOP_Days" real, "Count_BeforeWeeklyOff" boolean, "Count_AfterWeeklyOff" boolean,
              "Count_Intervening" boolean, "Borrow_FromNextYear" boolean, "Carry_ToNextYear" boolean,
              "Encashment" boolean, "ApplicableAfterDays" real, "Calc_Factor" real, "MinWorkDays" real,
              "WeekDays" boolean, "WeekOff" boolean, "Leave" boolean, "Holidays" boolean, "AvailServicePeriod" int,
              "CountFactor" boolean, "IsProrataRequired" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.LeaveType_Id, l.LeaveType, d.MaxDays_applicable, d.MaxDays_Month, d.MaxDays_avail, d.MinDays_avail,
           d.Spells, d.MaxDays_Acc, d.LossOfPay, d.Max_LOP_Days, d.Count_BeforeWeeklyOff, d.Count_AfterWeeklyOff,
           d.Count_Intervening, d.Borrow_FromNextYear, d.Carry_ToNextYear, d.Encashment, d.ApplicableAfterDays,
           d.Calc_Factor, d.MinWorkDays, d.WeekDays, d.WeekOff, d.Leave, d.Holidays, d.AvailServicePeriod, l.CountFactor,
           l.IsProrataRequired
    FROM TA_Tbl_LeavePolicyDetails d JOIN TA_Tbl_LeaveType l ON l.LeaveType_Id = d.LeaveType_Id
    WHERE d.LeavePolicy_Id = PolicyId
    ORDER BY d.LeaveType_Id;
END $$;

-- Monthly leave quotas (the monthly path of the group policy page).
CREATE TABLE IF NOT EXISTS TA_Tbl_EmpMonthlyLeavePolicy (
    MonthlyLeavePolicy_Id serial PRIMARY KEY,
    Employee_Id           int NOT NULL,
    Policy_Id             int NOT NULL,
    FromDate              date,
    ToDate                date,
    YearSettings_Id       int,
    AddedBy               int
);
CREATE TABLE IF NOT EXISTS TA_Tbl_EmpMonthlyLeavePolicyDetails (
    Id                    serial PRIMARY KEY,
    Employee_Id           int NOT NULL,
    MonthlyLeavePolicy_Id int NOT NULL,
    Policy_Id             int NOT NULL,
    LeaveType_Id          int NOT NULL,
    YearSettings_Id       int,
    Months                real[] NOT NULL,
    AddedBy               int
);
CREATE TABLE IF NOT EXISTS TA_Tbl_MonthlyLeaveClosure (
    MonthlyLeaveClosure_Id serial PRIMARY KEY,
    LevelID                int,
    Employee_Id            int NOT NULL,
    LeaveType_Id           int NOT NULL,
    Month                  date NOT NULL,
    No_Of_Days             numeric(10, 2) NOT NULL DEFAULT 0,
    YearSettings_Id        int,
    AddedBy                int,
    ModifiedBy             int
);

CREATE OR REPLACE FUNCTION TA_SP_delete_EmployeeMonthlyLeavePolicy(EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_EmpMonthlyLeavePolicyDetails d WHERE d.Employee_Id = $1;
    DELETE FROM TA_Tbl_EmpMonthlyLeavePolicy p WHERE p.Employee_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertLeavePolicyMonthlyLeaveClosure(EmployeeId int, PolicyId int, FromDate text, ToDate text, AddedBy int, YearSettingsId int)
RETURNS int LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_EmpMonthlyLeavePolicy (Employee_Id, Policy_Id, FromDate, ToDate, YearSettings_Id, AddedBy)
    VALUES ($1, $2, $3::timestamp::date, $4::timestamp::date, $6, $5) RETURNING MonthlyLeavePolicy_Id;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertEmpLeavePolicyDetailsMonthly(EmployeeId int, EmpLeavePolicyId int, PolicyId int, LeaveTypeId int,
    YearSettingsId int, Month1 real, Month2 real, Month3 real, Month4 real, Month5 real, Month6 real, Month7 real, Month8 real,
    Month9 real, Month10 real, Month11 real, Month12 real, AddedBy int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_EmpMonthlyLeavePolicyDetails (Employee_Id, MonthlyLeavePolicy_Id, Policy_Id, LeaveType_Id, YearSettings_Id, Months, AddedBy)
    VALUES ($1, $2, $3, $4, $5, ARRAY[$6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17], $18);
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertMonthlyLeaveClosure(LevelId int, EmployeeId int, LeaveTypeId int, Month timestamp, NoOfDays numeric, AddedBy int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_MonthlyLeaveClosure (LevelID, Employee_Id, LeaveType_Id, Month, No_Of_Days, YearSettings_Id, AddedBy)
    VALUES ($1, $2, $3, date_trunc('month', $4)::date, $5,
            (SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE $4::date BETWEEN y.FromDate AND y.ToDate AND y.IsDeleted = 0 LIMIT 1), $6);
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateMonthlyLeaveClosure(LevelId int, EmployeeId int, LeaveTypeId int, Month timestamp, NoOfDays numeric, ModifiedBy int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_MonthlyLeaveClosure c SET No_Of_Days = $5, LevelID = $1, ModifiedBy = $6
    WHERE c.Employee_Id = $2 AND c.LeaveType_Id = $3 AND c.Month = date_trunc('month', $4)::date;
$$;

CREATE OR REPLACE FUNCTION TA_SP_Select_MonthlyLeaveClosure(MonthlyLeaveClosureId text, YearSettingsId text, LevelId text, EmployeeId text,
    LeaveTypeId text, Month text)
RETURNS TABLE("MonthlyLeaveClosure_Id" int, "Employee_Id" int, "LeaveType_Id" int, "Month" date, "No_Of_Days" numeric)
LANGUAGE sql AS $$
    SELECT c.MonthlyLeaveClosure_Id, c.Employee_Id, c.LeaveType_Id, c.Month, c.No_Of_Days FROM TA_Tbl_MonthlyLeaveClosure c
    WHERE (coalesce($1, '') = '' OR c.MonthlyLeaveClosure_Id = $1::int)
      AND c.Employee_Id = nullif($4, '')::int AND c.LeaveType_Id = nullif($5, '')::int
      AND c.Month = date_trunc('month', $6::timestamp)::date;
$$;

-- The latest month the company closed (month closure, T21).
CREATE OR REPLACE FUNCTION TA_SP_SelectMaximunClosedMonthForOrg(CompanyId int)
RETURNS TABLE("MonthClosure_Month" timestamp) LANGUAGE plpgsql AS $$
BEGIN
    IF TA_Fn_HasColumns('TA_Tbl_MonthClosure', 'CompanyId', 'MonthClosure_Month') THEN
        RETURN QUERY EXECUTE 'SELECT max(m.MonthClosure_Month)::timestamp FROM TA_Tbl_MonthClosure m WHERE m.CompanyId = $1 HAVING max(m.MonthClosure_Month) IS NOT NULL'
        USING CompanyId;
    END IF;
END $$;

-- The active year as 50_year_company_settings.sql has it, with the dates also under the names the group leave-policy
-- page reads (YearSettingFromDate, YearSettingToDate).
DROP FUNCTION IF EXISTS TA_SP_GetActiveYearSettings();
CREATE FUNCTION TA_SP_GetActiveYearSettings()
RETURNS TABLE("YearSettings_Id" int, "FromDate" text, "ToDate" text, "StartMonth" text, "StartYear" int,
              "EndMonth" text, "EndYear" int, "YearSetting" text, "YearSettingFromDate" text, "YearSettingToDate" text) LANGUAGE sql AS $$
    SELECT y.YearSettings_Id, to_char(y.FromDate, 'MM/DD/YYYY'), to_char(y.ToDate, 'MM/DD/YYYY'),
           y.StartMonth::text, y.StartYear, y.EndMonth::text, y.EndYear,
           y.StartMonth || ' ' || y.StartYear || ' - ' || y.EndMonth || ' ' || y.EndYear,
           to_char(y.FromDate, 'MM/DD/YYYY'), to_char(y.ToDate, 'MM/DD/YYYY')
    FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 AND y.IsDeleted = 0
    ORDER BY y.YearSettings_Id DESC LIMIT 1;
$$;

-- Choices of the application form (AjaxLeaveOptions) ------------------------------------------------

-- The leave types of the policy the employee follows over the period; one row of LeaveType_Id 0 when
-- the period runs into a second policy.
CREATE OR REPLACE FUNCTION TA_SP_GetLeaveTypesOfEmployees(EmployeeId int, FromDate text, ToDate text)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" text, "IsDocProofRequired" boolean, "isWFH" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_policies int;
BEGIN
    SELECT count(DISTINCT p.Policy_Id) INTO v_policies FROM TA_Tbl_EmpLeavePolicy p
    WHERE p.Employee_Id = EmployeeId AND (p.FromDate IS NULL OR p.FromDate <= ToDate::date) AND (p.ToDate IS NULL OR p.ToDate >= FromDate::date);
    IF v_policies > 1 THEN
        RETURN QUERY SELECT 0, ''::text, false, 0;
        RETURN;
    END IF;
    RETURN QUERY
    SELECT t.LeaveType_Id, t.LeaveType::text, t.IsDocProofRequired, t.isWFH
    FROM TA_Tbl_EmpLeavePolicy p
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id
    JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id AND NOT t.IsDeleted
    WHERE p.Employee_Id = EmployeeId AND (p.FromDate IS NULL OR p.FromDate <= FromDate::date) AND (p.ToDate IS NULL OR p.ToDate >= ToDate::date)
    ORDER BY t.LeaveType;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetLOPLeaveTypeDetails(EmployeeId int, FromDate text, ToDate text)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" text, "Max_LOP_Days" real) LANGUAGE sql AS $$
    SELECT t.LeaveType_Id, t.LeaveType::text, d.Max_LOP_Days
    FROM TA_Tbl_EmpLeavePolicy p
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.LossOfPay
    JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id AND NOT t.IsDeleted
    WHERE p.Employee_Id = $1 AND (p.FromDate IS NULL OR p.FromDate <= $3::date) AND (p.ToDate IS NULL OR p.ToDate >= $2::date)
    ORDER BY t.LeaveType;
$$;

-- The restricted holidays ('Y') of the year (0: the active one) for the employee's level: those of
-- every level and those given to the level or a level above it.
CREATE OR REPLACE FUNCTION TA_SP_GetRestrictedHoliday(HolidayStatus text, YearName int, UserGroupName text, LevelId int, YearSettingsId int,
    ParentLevelId int, EmployeeId int)
RETURNS TABLE("Holiday_Id" int, "Holiday_Description" text, "Holiday_FromDate" text, "Holiday_ToDate" text) LANGUAGE sql AS $$
    WITH RECURSIVE up AS (SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o WHERE o.LevelId = $4
                          UNION SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o JOIN up ON o.LevelId = up.ParentLevelId)
    SELECT h.Holiday_Id, h.Holiday_Description::text, to_char(h.Holiday_FromDate, 'MM/DD/YYYY'), to_char(h.Holiday_ToDate, 'MM/DD/YYYY')
    FROM TA_Tbl_Holiday h
    WHERE h.IsDeleted = 0 AND h.Holiday_Type = coalesce(nullif($1, ''), 'Y')
      AND h.YearSettings_Id = coalesce(nullif($5, 0), TA_Fn_ActiveYear())
      AND (NOT EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels l WHERE l.Holiday_Id = h.Holiday_Id)
           OR EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels l JOIN up ON up.LevelId = l.LevelId WHERE l.Holiday_Id = h.Holiday_Id))
    ORDER BY h.Holiday_FromDate;
$$;

-- Loss of pay and borrowing (AjaxRemainingNoOfLOPDays, AjaxRemainingNoOfBorrowLeaves) --------------

-- The loss-of-pay days of the leave type the employee's policy allows a year (Max_LOP_Days; 0: no
-- limit) less those applied for and not rejected in the year.
CREATE OR REPLACE FUNCTION TA_Fn_LOPLeft(EmployeeId int, LeaveTypeId int, YearSettingsId int, OUT MaxDays numeric, OUT LeftDays numeric)
LANGUAGE sql AS $$
    SELECT m, m - coalesce((SELECT sum(a.NumberOfDays) FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = $1 AND a.LeaveType_Id = $2
                              AND a.Type = 'LOP' AND a.IsDeleted = 0 AND a.Status <> 'Rejected' AND a.YearSettings_Id = $3), 0)
    FROM (SELECT coalesce((SELECT d.Max_LOP_Days::numeric FROM TA_Tbl_EmpLeavePolicy p
                           JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.LeaveType_Id = $2 AND d.LossOfPay
                           WHERE p.Employee_Id = $1 AND (p.ToDate IS NULL OR p.ToDate >= current_date)
                           ORDER BY p.FromDate DESC NULLS LAST LIMIT 1), 0) AS m) x;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetRemainingNoOfLOP(EmployeeId int, LeaveTypeId int, FromDate text, ToDate text, YearSettingsId int)
RETURNS TABLE("RemainingNoOfLeaves" numeric(10, 2), "Max_LOP_Days" numeric(10, 2)) LANGUAGE sql AS $$
    SELECT l.LeftDays::numeric(10, 2), l.MaxDays::numeric(10, 2)
    FROM TA_Fn_LOPLeft($1, $2, coalesce(nullif($5, 0), TA_Fn_ActiveYear())) l WHERE l.MaxDays > 0;
$$;

-- Borrowing from next year: the leave type's yearly quota in the policy less the days borrowed.
CREATE OR REPLACE FUNCTION TA_SP_GetRemainingNumberOfBorrowLeaves(EmployeeId int, LeaveTypeId int)
RETURNS TABLE("RemainingNoOfLeaves" numeric(10, 2)) LANGUAGE sql AS $$
    SELECT (d.MaxDays_applicable - coalesce((SELECT sum(x.BorrowedDays) FROM TA_Tbl_Emp_LeaveType x WHERE x.Employee_Id = $1
                                              AND x.LeaveType_Id = $2 AND x.YearSettings_Id = TA_Fn_ActiveYear()), 0))::numeric(10, 2)
    FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.LeaveType_Id = $2 AND d.Borrow_FromNextYear
    WHERE p.Employee_Id = $1 AND (p.ToDate IS NULL OR p.ToDate >= current_date)
    ORDER BY p.FromDate DESC NULLS LAST LIMIT 1;
$$;

-- The employees the user may apply leave for (AjaxEmployeeForLeaveApplication): live employees of
-- the organisation nodes; every one for SuperAdmin, else those reporting to the user or whose
-- sanction authority the user is.
CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeForLeaveApplication(EmpAutoId int, LevelNodes text, UserGroupName text, GradeLevel text, LevelId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee_Name" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e
    JOIN LATERAL (SELECT x.LevelId FROM TA_Tbl_EmployeeLevel x WHERE x.EmployeeId = e.Employee_Id ORDER BY x.EffectiveDate DESC NULLS LAST LIMIT 1) el ON true
    WHERE e.IsDeleted = 0
      AND (coalesce($2, '') = '' OR el.LevelId::text = ANY (string_to_array(replace($2, ' ', ''), ',')))
      AND ($3 = 'SuperAdmin' OR e.Reporting_To = $1 OR e.Leave_Sanc_Authority = $1)
    ORDER BY e.Employee_Code_Id;
$$;
