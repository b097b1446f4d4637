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

-- The application with the employee's mail and mobile, for the mails and SMS after saving.
CREATE OR REPLACE FUNCTION TA_SP_GetLeaveApplicationByLeaveApplicationId(LeaveApplicationId int)
RETURNS TABLE("LeaveApplication_Id" int, "LeaveType" text, "emailId" text, "Mobile_Number" text, "Employee_FirstName" text,
    "Employee_LastName" text, "Employee_Code_Id" text, "Employee_Id" int, "Status" text, "NumberOfDays" numeric,
    "Leave_FromDate" text, "Leave_ToDate" text, "Reason" text, "Type" text, "LeaveType_Id" int, "IsBorrow" int, "YearSettings_Id" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT a.LeaveApplication_Id, CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END,
           e.EmailId::text, e.Mobile_Number::text, e.Employee_FirstName::text, e.Employee_LastName::text, e.Employee_Code_Id::text,
           e.Employee_Id, a.Status::text, a.NumberOfDays, to_char(a.Leave_FromDate, 'MM/DD/YYYY'), to_char(a.Leave_ToDate, 'MM/DD/YYYY'),
           a.Reason::text, a.Type::text, coalesce(a.LeaveType_Id, 0), a.IsBorrow, a.YearSettings_Id
    FROM TA_Tbl_LeaveApplication a
    JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.LeaveApplication_Id = LeaveApplicationId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Delete_LeaveApplication(LeaveApplicationId int, DeletedBy int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_LeaveApplication SET IsDeleted = 1, DeletedBy = TA_SP_Delete_LeaveApplication.DeletedBy
    WHERE LeaveApplication_Id = LeaveApplicationId;
$$;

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
    "levelName" text, "levelID" int, "DateOfJoining" text, "CompOff_Eligible" int, "ESI_Eligible" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT e.Employee_Id, e.Employee_Code_Id::text, e.Employee_FirstName::text, e.Employee_LastName::text, e.EmailId::text,
           l.LevelName::text, l.LevelId, to_char(e.DateOfJoining, 'MM/DD/YYYY'), e.CompOff_Eligible, e.ESI_Eligible
    FROM TA_Tbl_Employee e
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

-- Moves an application's days in the balance: A (approved) and AB (approved, borrowed) take them,
-- R and RB give them back.
CREATE OR REPLACE FUNCTION TA_SP_UpdateYearClosureByLeaveSanction(NumberOfDays numeric, LeaveTypeId int, EmployeeId int, Mode text,
    ModifiedBy int, YearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_days numeric := CASE WHEN Mode IN ('A', 'AB') THEN NumberOfDays ELSE -NumberOfDays END;
    v_borrow numeric := CASE WHEN Mode IN ('AB', 'RB') THEN v_days ELSE 0 END;
BEGIN
    IF coalesce(LeaveTypeId, 0) = 0 THEN RETURN; END IF;
    UPDATE TA_Tbl_Emp_LeaveType x SET LeaveTaken = x.LeaveTaken + v_days, BorrowedDays = x.BorrowedDays + v_borrow
    WHERE x.Employee_Id = EmployeeId AND x.LeaveType_Id = LeaveTypeId AND x.YearSettings_Id = YearSettingsId;
    IF NOT FOUND THEN
        INSERT INTO TA_Tbl_Emp_LeaveType (Employee_Id, LeaveType_Id, PrevYearBalance, LeaveTaken, YearSettings_Id, BorrowedDays)
        VALUES (EmployeeId, LeaveTypeId, 0, v_days, YearSettingsId, v_borrow);
    END IF;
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
    "LossOfPay" boolean, "Borrow_FromNextYear" boolean)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT (SELECT b.Quota FROM TA_Fn_LeaveBalance(EmployeeId, LeaveTypeId, TA_Fn_ActiveYear()) b),
           d.MaxDays_avail::numeric, d.MinDays_avail::numeric, d.Spells, d.ApplicableAfterDays::numeric, d.LossOfPay, d.Borrow_FromNextYear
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
-- days, a half day already taken, and (leave, not borrowed) more days than the balance has left.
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

-- Mail ids of the employee's reporting manager and sanction authority.
CREATE OR REPLACE FUNCTION TA_SP_SelectMailIdOfReportingTo(EmployeeId int)
RETURNS TABLE("EmailId" text, "Employee_Id" int) LANGUAGE sql AS $$
    SELECT m.EmailId::text, m.Employee_Id FROM TA_Tbl_Employee e JOIN TA_Tbl_Employee m ON m.Employee_Id = e.Reporting_To
    WHERE e.Employee_Id = EmployeeId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectMailIdOfSanctionAuthority(EmployeeId int)
RETURNS TABLE("EmailId" text, "Employee_Id" int) LANGUAGE sql AS $$
    SELECT m.EmailId::text, m.Employee_Id FROM TA_Tbl_Employee e JOIN TA_Tbl_Employee m ON m.Employee_Id = e.Leave_Sanc_Authority
    WHERE e.Employee_Id = EmployeeId;
$$;

-- Whether the employee's leave policy lets a permission stand before or after a leave.
CREATE OR REPLACE FUNCTION TA_SP_GetMaxNoOfHours_ByLeavePolicy(EmployeeId int)
RETURNS TABLE("PermissionBeforeLeave" boolean, "PermissionAfterLeave" boolean, "Permission_MaxHrs_Month" text,
    "Permission_MaxInstances_Month" int, "Permission_MaxHrs_Instance" text, "Permission_MinHrs_Instance" text)
LANGUAGE sql AS $$
    SELECT l.PermissionBeforeLeave, l.PermissionAfterLeave, l.Permission_MaxHrs_Month::text, l.Permission_MaxInstances_Month,
           l.Permission_MaxHrs_Instance::text, l.Permission_MinHrs_Instance::text
    FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_LeavePolicy l ON l.LeavePolicy_Id = p.Policy_Id
    WHERE p.Employee_Id = EmployeeId AND (p.ToDate IS NULL OR p.ToDate >= current_date)
    ORDER BY p.FromDate DESC NULLS LAST LIMIT 1;
$$;

-- The shift allocated to the employee (code) on a day; 0 when none.
CREATE OR REPLACE FUNCTION TA_SP_GetShiftID(EmployeeCodeId text, Year int, Month int, Day int)
RETURNS TABLE("Shift_Id" int) LANGUAGE sql AS $$
    SELECT coalesce((SELECT v.ShiftId FROM TA_Vw_ShiftAllocation v WHERE v.Employee_Code_Id = EmployeeCodeId
                     AND v.ShiftDate = make_date(Year, Month, Day) LIMIT 1), 0);
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetShiftTime(ShiftId int)
RETURNS TABLE("shift_StartTime" text, "shift_EndTime" text, "Shift_FirstHalf_StartTime" text, "Shift_FirstHalf_EndTime" text,
    "Shift_SecondHalf_StartTime" text, "Shift_SecondHalf_EndTime" text) LANGUAGE sql AS $$
    SELECT s.Shift_StartTime::text, s.Shift_EndTime::text, s.Shift_FirstHalf_StartTime::text, s.Shift_FirstHalf_EndTime::text,
           s.Shift_SecondHalf_StartTime::text, s.Shift_SecondHalf_EndTime::text
    FROM TA_Tbl_Shift s WHERE s.Shift_Id = ShiftId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_Select_EmployeeDetailsNewbyId(EmployeeId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee_FirstName" text, "Employee_LastName" text, "EmailId" text)
LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, e.Employee_FirstName::text, e.Employee_LastName::text, e.EmailId::text
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmployeeId;
$$;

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
CREATE OR REPLACE FUNCTION TA_SP_GetRemainingNumberOfLeavesForLeaveApplication(EmployeeId int, LeaveTypeId int, YearSettingsId int)
RETURNS TABLE("RemainingNoOfLeaves" numeric(10, 2), "AvailedLeave" numeric(10, 2), "Quota" numeric(10, 2))
LANGUAGE sql AS $$
    SELECT (b.Quota - b.Taken - b.Waiting)::numeric(10, 2), (b.Taken + b.Waiting)::numeric(10, 2), b.Quota::numeric(10, 2)
    FROM TA_Fn_LeaveBalance(EmployeeId, LeaveTypeId, coalesce(nullif(YearSettingsId, 0), TA_Fn_ActiveYear())) b;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckBorrowExists(EmployeeId int, LeaveTypeId int)
RETURNS TABLE("Borrow" text) LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id
                             WHERE p.Employee_Id = EmployeeId AND d.LeaveType_Id = LeaveTypeId AND d.Borrow_FromNextYear
                               AND (p.ToDate IS NULL OR p.ToDate >= current_date)) THEN 'True' ELSE 'False' END;
$$;

-- Mail templates of leave applications; <<...>> marks the values the pages put in.
INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('New Leave Application Form',
     '<div dir="<<ltr_rtl>>"><p><<lblleaveapplicationform>></p><table><tr><td><<lblemployeeid>></td><td><<employeeid>></td></tr>'
     '<tr><td><<lblemployeename>></td><td><<employeename>></td></tr><tr><td><<lblapplicationdate>></td><td><<applicationdate>></td></tr>'
     '<tr><td><<lblleavetype>></td><td><<leavetype>></td></tr><tr><td><<lblnumberdaysapplied>></td><td><<numberdaysapplied>></td></tr>'
     '<tr><td><<lblfromdate>></td><td><<fromdate>> <<fromsession>></td></tr><tr><td><<lbltodate>></td><td><<todate>> <<tosession>></td></tr>'
     '<tr><td><<lblreason>></td><td><<reason>></td></tr></table>'
     '<a href=<<LinkData>>><font face="Arial" size="2">Click here for approval</font></a></div>')
ON CONFLICT (ScriptType) DO NOTHING;
