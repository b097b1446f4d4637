-- Permissions (T04, T05) and on-duty requests (T06, T07): the requests, the monthly permission
-- allowance of the employee's leave policy, the overlap checks and the approval chain
-- (employee -> reporting person (Forwarded) -> sanction authority (Approved/Rejected)).
-- Approved permissions and on-duty days are what attendance processing reads.

ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Mobile_Number varchar(50);
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Designation_Id int;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS PermissionSanction int NOT NULL DEFAULT 0;

-- A permission: hours away within a day, from Permission_FromTime to Permission_ToTime.
CREATE TABLE IF NOT EXISTS TA_Tbl_Permission (
    Permission_Id       serial PRIMARY KEY,
    Employee_Id         int NOT NULL,
    Permission_Date     timestamp NOT NULL,
    PermissionType_Id   int NOT NULL DEFAULT 1,
    Permission_FromTime timestamp NOT NULL,
    Permission_ToTime   timestamp NOT NULL,
    NoOfHours           varchar(10),
    Reason              text,
    CCTo                text,
    Status              varchar(20) NOT NULL DEFAULT 'Pending',
    Remarks             text,
    UnPlanned           int NOT NULL DEFAULT 0,
    YearSettings_Id     int,
    AddedBy             int,
    AddedDate           timestamp NOT NULL DEFAULT now(),
    ApprovedBy          int,
    ApprovedDate        timestamp,
    IsDeleted           int NOT NULL DEFAULT 0
);

-- Minutes of an HH:MM text (empty = 0).
CREATE OR REPLACE FUNCTION TA_Fn_HHMMToMinutes(Hhmm text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce(trim($1), '') = '' THEN 0
                ELSE split_part(trim($1), ':', 1)::int * 60 + coalesce(nullif(split_part(trim($1), ':', 2), ''), '0')::int END;
$$;

CREATE OR REPLACE FUNCTION TA_Fn_MinutesToHHMM(Minutes int)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT lpad((coalesce($1, 0) / 60)::text, 2, '0') || ':' || lpad((coalesce($1, 0) % 60)::text, 2, '0');
$$;

-- The company (top level) of an employee (auto id).
CREATE OR REPLACE FUNCTION TA_Fn_EmployeeCompanyId(EmpId int)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT c."LevelID" FROM TA_SP_GetOrgParentLevels(TA_Fn_EmployeeLevelId($1)) c LIMIT 1;
$$;

-- The year setting after the active one.
CREATE OR REPLACE FUNCTION TA_SP_GetNextYearsetting()
RETURNS TABLE("YearSettings_Id" int, "FromDate" timestamp, "ToDate" timestamp) LANGUAGE sql AS $$
    SELECT n.YearSettings_Id, n.FromDate::timestamp, n.ToDate::timestamp
    FROM TA_Tbl_YearSettings n
    WHERE n.IsDeleted = 0
      AND n.FromDate > (SELECT a.ToDate FROM TA_Tbl_YearSettings a WHERE a.IsActive = 1 AND a.IsDeleted = 0
                        ORDER BY a.YearSettings_Id DESC LIMIT 1)
    ORDER BY n.FromDate LIMIT 1;
$$;

-- The leave policy in force for an employee (auto id) today.
CREATE OR REPLACE FUNCTION TA_SP_GetMaxNoOfHours_ByLeavePolicy(EmployeeId int)
RETURNS TABLE("LeavePolicy_Id" int, "Permission_MaxHrs_Month" text, "Permission_MaxInstances_Month" int,
              "Permission_MaxHrs_Instance" text, "Permission_MinHrs_Instance" text,
              "PermissionBeforeLeave" boolean, "PermissionAfterLeave" boolean) LANGUAGE sql AS $$
    SELECT p.LeavePolicy_Id, coalesce(p.Permission_MaxHrs_Month, '')::text, p.Permission_MaxInstances_Month,
           coalesce(p.Permission_MaxHrs_Instance, '')::text, coalesce(p.Permission_MinHrs_Instance, '')::text,
           p.PermissionBeforeLeave, p.PermissionAfterLeave
    FROM TA_Tbl_EmpLeavePolicy ep JOIN TA_Tbl_LeavePolicy p ON p.LeavePolicy_Id = ep.Policy_Id
    WHERE ep.Employee_Id = $1 AND NOT p.IsDeleted
      AND (ep.FromDate IS NULL OR ep.FromDate <= current_date) AND (ep.ToDate IS NULL OR ep.ToDate >= current_date)
    ORDER BY ep.FromDate DESC NULLS LAST, ep.LeavePolicy_Id DESC LIMIT 1;
$$;

-- The permissions (not rejected, not deleted) of an employee in the month of the date.
CREATE OR REPLACE FUNCTION TA_SP_GetHoursAlreadyTaken(EmployeeId int, PermissionDate timestamp)
RETURNS TABLE("InstancesTaken" int, "HoursTakenInMinutes" text) LANGUAGE sql AS $$
    SELECT count(*)::int, TA_Fn_MinutesToHHMM(coalesce(sum(TA_Fn_HHMMToMinutes(p.NoOfHours)), 0)::int)
    FROM TA_Tbl_Permission p
    WHERE p.Employee_Id = $1 AND p.IsDeleted = 0 AND p.Status <> 'Rejected'
      AND date_trunc('month', p.Permission_Date) = date_trunc('month', $2);
$$;

-- The employee's (code) shift on a day: the roster, else the permanent allocation; 0 = none.
CREATE OR REPLACE FUNCTION TA_SP_GetShiftID(EmployeeCodeId text, Year int, Month int, Day int)
RETURNS TABLE("ShiftId" int) LANGUAGE plpgsql AS $$
DECLARE v int;
BEGIN
    SELECT r.ShiftId INTO v FROM TA_Tbl_ShiftRoster r
    WHERE r.Employee_Code_Id = EmployeeCodeId AND r.RosterDate = make_date(Year, Month, Day);
    IF v IS NULL THEN
        EXECUTE format('SELECT a.Day%sShift FROM TA_Tbl_PermanentShiftAllocation a JOIN TA_Tbl_Employee e ON e.Employee_Id = a.EmployeeId
                        WHERE e.Employee_Code_Id = $1 AND a.Year = $2 AND a.Month = $3', Day)
        INTO v USING EmployeeCodeId, Year, Month;
    END IF;
    RETURN QUERY SELECT coalesce(v, 0);
END $$;

-- A shift's times as hh:mm AM text, with its breaks and whether it runs round the clock.
CREATE OR REPLACE FUNCTION TA_SP_GetShiftTime(ShiftId int)
RETURNS TABLE("shift_StartTime" text, "shift_EndTime" text, "Shift_FirstHalf_StartTime" text, "Shift_FirstHalf_EndTime" text,
              "Shift_SecondHalf_StartTime" text, "Shift_SecondHalf_EndTime" text,
              "Shift_BreakStartTime1" text, "Shift_BreakEndTime1" text, "Shift_BreakStartTime2" text, "Shift_BreakEndTime2" text,
              "Shift_BreakStartTime3" text, "Shift_BreakEndTime3" text, "24HrsShift" boolean) LANGUAGE sql AS $$
    SELECT to_char(s.Shift_StartTime::time, 'HH12:MI AM'), to_char(s.Shift_EndTime::time, 'HH12:MI AM'),
           to_char(nullif(s.Shift_FirstHalf_StartTime, '')::time, 'HH12:MI AM'), to_char(nullif(s.Shift_FirstHalf_EndTime, '')::time, 'HH12:MI AM'),
           to_char(nullif(s.Shift_SecondHalf_StartTime, '')::time, 'HH12:MI AM'), to_char(nullif(s.Shift_SecondHalf_EndTime, '')::time, 'HH12:MI AM'),
           to_char(nullif(s.Shift_BreakStartTime1, '')::time, 'HH12:MI AM'), to_char(nullif(s.Shift_BreakEndTime1, '')::time, 'HH12:MI AM'),
           to_char(nullif(s.Shift_BreakStartTime2, '')::time, 'HH12:MI AM'), to_char(nullif(s.Shift_BreakEndTime2, '')::time, 'HH12:MI AM'),
           to_char(nullif(s.Shift_BreakStartTime3, '')::time, 'HH12:MI AM'), to_char(nullif(s.Shift_BreakEndTime3, '')::time, 'HH12:MI AM'),
           s.Is24HrsShift = 1
    FROM TA_Tbl_Shift s WHERE s.Shift_Id = $1 AND nullif(s.Shift_StartTime, '') IS NOT NULL AND nullif(s.Shift_EndTime, '') IS NOT NULL;
$$;

-- Live leave of the employee (auto id) that is not rejected: on the permission's day (PermissionOnLeave),
-- on the day after it (PermissionBeforeLeave) or on the day before it (PermissionAfterLeave).
CREATE OR REPLACE FUNCTION TA_SP_CheckPermissionBeforeAfterWithLeave(FromDate text, ToDate text, Mode text, EmployeeId int, ApplicationDate text)
RETURNS TABLE("Leave_SessionFrom" text, "Leave_SessionTo" text) LANGUAGE plpgsql AS $$
DECLARE d date := to_date(ApplicationDate, 'MM/DD/YYYY');
BEGIN
    d := d + CASE Mode WHEN 'PermissionBeforeLeave' THEN 1 WHEN 'PermissionAfterLeave' THEN -1 ELSE 0 END;
    RETURN QUERY
    SELECT l.Leave_SessionFrom::text, l.Leave_SessionTo::text FROM TA_Tbl_LeaveApplication l
    WHERE l.Employee_Id = $4 AND l.IsDeleted = 0 AND d BETWEEN l.Leave_FromDate AND l.Leave_ToDate
      AND coalesce(l.Status, '') NOT IN ('Rejected', 'Cancelled');
END $$;

-- Live permissions of the employee whose time overlaps the one given (MM/dd/yyyy hh:mm AM, or
-- hh:mm AM on the application day, as the Nordanix variant sends it).
CREATE OR REPLACE FUNCTION TA_SP_CheckPermissionHours(EmployeeId int, ApplicationDate text, FromTime text, ToTime text)
RETURNS TABLE("Count" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Permission p
    WHERE p.Employee_Id = $1 AND p.IsDeleted = 0 AND p.Status <> 'Rejected'
      AND p.Permission_FromTime < CASE WHEN $4 LIKE '%/%' THEN $4::timestamp ELSE $2::date + $4::time END
      AND p.Permission_ToTime > CASE WHEN $3 LIKE '%/%' THEN $3::timestamp ELSE $2::date + $3::time END;
$$;

-- The status of a new request of a company's approval kind (the ApprovalSettings column given):
-- no approval wanted = Approved; raised by the sanction authority = Approved, by the reporting
-- person = Forwarded, else Pending.
CREATE OR REPLACE FUNCTION TA_Fn_NewRequestStatus(EmpId int, AddedBy int, Kind text)
RETURNS text LANGUAGE plpgsql AS $$
DECLARE wanted int; e record;
BEGIN
    EXECUTE format('SELECT %I FROM TA_Tbl_ApprovalSettings WHERE CompanyId = $1', Kind) INTO wanted USING TA_Fn_EmployeeCompanyId(EmpId);
    IF coalesce(wanted, 0) = 0 THEN RETURN 'Approved'; END IF;
    SELECT x.Reporting_To, x.Leave_Sanc_Authority INTO e FROM TA_Tbl_Employee x WHERE x.Employee_Id = EmpId;
    IF e.Leave_Sanc_Authority = AddedBy THEN RETURN 'Approved'; END IF;
    IF e.Reporting_To = AddedBy AND AddedBy <> EmpId THEN RETURN 'Forwarded'; END IF;
    RETURN 'Pending';
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertPermissionHours(EmployeeId int, PermissionDate text, PermissionTypeId int, FromTime text, ToTime text,
    Reason text, AddedBy text, YearSettingsId text, Status text, CCTo text, NoOfHours text)
RETURNS TABLE("Permission_Id" int, "LevelId" int, "Status" text, "UnPlanned" int) LANGUAGE plpgsql AS $$
DECLARE v_id int; v_status text; v_added int := nullif(AddedBy, '')::int;
BEGIN
    IF FromTime::timestamp >= ToTime::timestamp THEN
        RAISE EXCEPTION 'The permission must end after it starts';
    END IF;
    v_status := coalesce(nullif(Status, ''), TA_Fn_NewRequestStatus(EmployeeId, v_added, 'PermissionSanction'));
    INSERT INTO TA_Tbl_Permission (Employee_Id, Permission_Date, PermissionType_Id, Permission_FromTime, Permission_ToTime, NoOfHours,
                                   Reason, CCTo, Status, UnPlanned, YearSettings_Id, AddedBy, ApprovedBy, ApprovedDate)
    VALUES (EmployeeId, to_date(PermissionDate, 'MM/DD/YYYY'), PermissionTypeId, FromTime::timestamp, ToTime::timestamp, NoOfHours,
            Reason, CCTo, v_status, CASE WHEN to_date(PermissionDate, 'MM/DD/YYYY') <= current_date THEN 1 ELSE 0 END,
            nullif(YearSettingsId, '')::int, v_added,
            CASE WHEN v_status = 'Approved' THEN v_added END, CASE WHEN v_status = 'Approved' THEN now() END)
    RETURNING TA_Tbl_Permission.Permission_Id INTO v_id;
    RETURN QUERY SELECT p.Permission_Id, coalesce(TA_Fn_EmployeeLevelId(p.Employee_Id), 0), p.Status::text, p.UnPlanned
                 FROM TA_Tbl_Permission p WHERE p.Permission_Id = v_id;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetPermissionByPermissionId(PermissionId int)
RETURNS TABLE("Permission_Id" int, "Employee_Id" int, "Employee_Code_Id" text, "EmailId" text, "Mobile_Number" text,
              "Employee_FirstName" text, "Employee_LastName" text, "name" text, "Permission_Date" timestamp,
              "Permission_FromTime" timestamp, "Permission_ToTime" timestamp, "NoOfHours" text, "Permission_Status" text,
              "Reason" text, "Remarks" text, "Permission_Reason" text, "IsDeleted" text, "Emp_Id" int, "LevelId" int,
              "DesignationId" int, "Permission_AppliedDate" timestamp, "Permission_Hours" text) LANGUAGE sql AS $$
    SELECT p.Permission_Id, e.Employee_Id, e.Employee_Code_Id::text, e.EmailId::text, e.Mobile_Number::text, e.Employee_FirstName::text,
           e.Employee_LastName::text, coalesce(o.LevelName, '')::text, p.Permission_Date, p.Permission_FromTime, p.Permission_ToTime,
           p.NoOfHours::text, p.Status::text, p.Reason, p.Remarks, p.Reason, CASE WHEN p.IsDeleted = 1 THEN 'True' ELSE 'False' END,
           coalesce(p.AddedBy, e.Employee_Id), coalesce(TA_Fn_EmployeeLevelId(e.Employee_Id), 0), coalesce(e.Designation_Id, 0),
           p.AddedDate, p.NoOfHours::text
    FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = TA_Fn_EmployeeLevelId(e.Employee_Id)
    WHERE p.Permission_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectMailIdOfReportingTo(EmployeeId int)
RETURNS TABLE("EmailId" text, "Employee_Id" int) LANGUAGE sql AS $$
    SELECT r.EmailId::text, r.Employee_Id FROM TA_Tbl_Employee e JOIN TA_Tbl_Employee r ON r.Employee_Id = e.Reporting_To
    WHERE e.Employee_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectMailIdOfSanctionAuthority(EmployeeId int)
RETURNS TABLE("EmailId" text, "Employee_Id" int) LANGUAGE sql AS $$
    SELECT s.EmailId::text, s.Employee_Id FROM TA_Tbl_Employee e JOIN TA_Tbl_Employee s ON s.Employee_Id = e.Leave_Sanc_Authority
    WHERE e.Employee_Id = $1;
$$;

-- The CC group of the company of a level and a designation: the mails of the employees of the
-- user groups copied on the kind of mail, and the group's second-level flags.
CREATE OR REPLACE FUNCTION TA_SP_GetCCEmailIds(LevelId int, DesignationId int, Kind text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'cc_mails'; c2 refcursor := 'cc_group'; v_company int;
BEGIN
    SELECT c."LevelID" INTO v_company FROM TA_SP_GetOrgParentLevels(TA_SP_GetCCEmailIds.LevelId) c LIMIT 1;
    OPEN c1 FOR SELECT DISTINCT e.EmailId::text AS "EmailId"
        FROM TA_Tbl_CCGroup g JOIN TA_Tbl_CCGroup_UserGroup u ON u.CCGroupId = g.CCGroupId AND u.Kind = TA_SP_GetCCEmailIds.Kind
        JOIN TA_Tbl_Employee e ON e.UserGroup_Id = u.UserGroupId AND e.IsDeleted = 0 AND coalesce(e.EmailId, '') <> ''
        WHERE g.LevelID = v_company AND g.DesignationID = TA_SP_GetCCEmailIds.DesignationId;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT (g.MailTo_SecondLevel_Planned = 1) AS "MailTo_SecondLevel_Planned",
                       (g.MailTo_SecondLevel_UnPlanned = 1) AS "MailTo_SecondLevel_UnPlanned"
        FROM TA_Tbl_CCGroup g WHERE g.LevelID = v_company AND g.DesignationID = TA_SP_GetCCEmailIds.DesignationId;
    RETURN NEXT c2;
END $$;

-- The permission list: the employee's own, or every employee's, narrowed by name, code, card
-- and a date range (MM/dd/yyyy, both or none).
CREATE OR REPLACE FUNCTION TA_SP_SelectPermissionDetails(EmployeeName text, EmployeeCode text, SwipeCardNo text, FromDate text, ToDate text,
    EmpAutoId int, AllEmployees boolean)
RETURNS TABLE("Permission_Id" int, "Employee_Code_Id" text, "Employee_Name" text, "LevelName" text, "Permission_Date" timestamp,
              "Permission_FromTime" timestamp, "Permission_ToTime" timestamp, "NoOfHours" text, "Status" text, "Reason" text, "Remarks" text)
LANGUAGE sql AS $$
    SELECT p.Permission_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           coalesce(o.LevelName, '')::text, p.Permission_Date, p.Permission_FromTime, p.Permission_ToTime, p.NoOfHours::text,
           p.Status::text, p.Reason, p.Remarks
    FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = TA_Fn_EmployeeLevelId(e.Employee_Id)
    WHERE p.IsDeleted = 0
      AND (AllEmployees OR p.Employee_Id = EmpAutoId)
      AND (coalesce(EmployeeName, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower(EmployeeName) || '%')
      AND (coalesce(EmployeeCode, '') = '' OR lower(e.Employee_Code_Id) LIKE lower(EmployeeCode) || '%')
      AND (coalesce(SwipeCardNo, '') = '' OR e.Employee_Code_Id = SwipeCardNo)
      AND (coalesce(FromDate, '') = '' OR coalesce(ToDate, '') = ''
           OR p.Permission_Date::date BETWEEN to_date(FromDate, 'MM/DD/YYYY') AND to_date(ToDate, 'MM/DD/YYYY'))
    ORDER BY p.Permission_Date DESC, p.Permission_Id DESC;
$$;

-- The mail template of a new permission request (its text; the tags are the page's).
INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('New Permission Form',
     '<p><<PermissionForm>></p><table><tr><td><<lblEmployeeId>></td><td><<EmployeeId>></td></tr>'
     '<tr><td><<lblEmployeeName>></td><td><<EmployeeName>></td></tr><tr><td><<lblDepartment>></td><td><<Department>></td></tr>'
     '<tr><td><<lblApplicationDate>></td><td><<ApplicationDate>></td></tr><tr><td><<lblPermissionDate>></td><td><<PermissionDate>></td></tr>'
     '<tr><td><<lblFromTime>></td><td><<FromTime>></td></tr><tr><td><<lblToTime>></td><td><<ToTime>></td></tr>'
     '<tr><td><<lblNumberOfHoursApplied>></td><td><<NumberOfHoursApplied>></td></tr><tr><td><<lblStatus>></td><td><<Status>></td></tr>'
     '<tr><td><<lblReason>></td><td><<Reason>></td></tr></table><p><<LinkData>></p>')
ON CONFLICT (ScriptType) DO NOTHING;

-- ---------------------------------------------------------------------------------------------
-- Permission sanction (T05)
-- ---------------------------------------------------------------------------------------------

ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS Approval int NOT NULL DEFAULT 0;

-- The permissions under the levels given (comma-separated ids, '' = all) with one of the statuses given (comma-separated,
-- as quoted for an IN list by the view page or not; NULL/'' = all) between two
-- dates (MM/dd/yyyy or M/d/yyyy), narrowed by card, name and code; with Sanctioner the employee
-- (auto id) whose turn it is: the reporting person for Pending (the sanction authority when the
-- employee has none), the sanction authority for Forwarded.
CREATE OR REPLACE FUNCTION TA_Fn_PermissionSanctionRows(EmpAutoId int, LevelId text, Status text, FromDate text, ToDate text,
    SwipeCardNo text, EmployeeName text, EmployeeCode text, Everyone boolean)
RETURNS TABLE("Permission_Id" int, "Employee_Id" int, "Employee_Code_Id" text, "Employee_Name" text, "name" text,
              "Permission_AppliedDate" text, "Permission_Date" timestamp, "Permission_FromTime" timestamp, "Permission_ToTime" timestamp,
              "NoOfHours" text, "Permission_Status" text, "Reason" text, "Remarks" text)
LANGUAGE sql AS $$
    SELECT p.Permission_Id, e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), coalesce(o.LevelName, '')::text,
           to_char(p.AddedDate, 'MM/DD/YYYY'), p.Permission_Date, p.Permission_FromTime, p.Permission_ToTime, p.NoOfHours::text,
           p.Status::text, p.Reason, p.Remarks
    FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = TA_Fn_EmployeeLevelId(e.Employee_Id)
    WHERE p.IsDeleted = 0
      AND (coalesce($2, '') IN ('', '0') OR EXISTS (SELECT 1 FROM TA_SP_GetOrgParentLevels(TA_Fn_EmployeeLevelId(e.Employee_Id)) c
                                                     WHERE c."LevelID"::text = ANY (string_to_array(replace($2, ' ', ''), ','))))
      AND (coalesce($3, '') IN ('', 'All') OR p.Status = ANY (string_to_array(replace($3, '''', ''), ',')))
      AND (coalesce($4, '') = '' OR p.Permission_Date::date >= $4::date)
      AND (coalesce($5, '') = '' OR p.Permission_Date::date <= $5::date)
      AND (coalesce($6, '') = '' OR e.Employee_Code_Id = $6)
      AND (coalesce($7, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower($7) || '%')
      AND (coalesce($8, '') = '' OR lower(e.Employee_Code_Id) LIKE lower($8) || '%')
      AND ($9 OR (p.Status = 'Pending' AND $1 = coalesce(e.Reporting_To, e.Leave_Sanc_Authority))
              OR (p.Status = 'Pending' AND $1 = e.Leave_Sanc_Authority)
              OR (p.Status = 'Forwarded' AND $1 = e.Leave_Sanc_Authority)
              OR (p.Status IN ('Approved', 'Rejected') AND p.ApprovedBy = $1))
    ORDER BY p.Permission_Date, p.Permission_Id;
$$;

-- The bulk page leaves Status out for All.
CREATE OR REPLACE FUNCTION TA_SP_GetPermissionSanctionDetails(EmpAutoId int, LevelId text, Status text = NULL, FromDate text = NULL, ToDate text = NULL,
    SwipeCardNo text = NULL, EmployeeName text = NULL, EmployeeCode text = NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'permission_sanction';
BEGIN
    OPEN c FOR SELECT * FROM TA_Fn_PermissionSanctionRows(EmpAutoId, LevelId, Status, FromDate, ToDate, SwipeCardNo, EmployeeName, EmployeeCode, false);
    RETURN NEXT c;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetPermissionSanctionDetailsForSuperAdmin(EmpAutoId int, LevelId text, Status text = NULL, FromDate text = NULL, ToDate text = NULL,
    SwipeCardNo text = NULL, EmployeeName text = NULL, EmployeeCode text = NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor := 'permission_sanction_all';
BEGIN
    OPEN c FOR SELECT * FROM TA_Fn_PermissionSanctionRows(EmpAutoId, LevelId, Status, FromDate, ToDate, SwipeCardNo, EmployeeName, EmployeeCode, true);
    RETURN NEXT c;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectReportingToSanctionAuthorityForPermission(PermissionId int)
RETURNS TABLE("Reporting_To" int, "Leave_Sanc_Authority" int) LANGUAGE sql AS $$
    SELECT e.Reporting_To, e.Leave_Sanc_Authority FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    WHERE p.Permission_Id = $1;
$$;

-- A sanction: the status and remarks, who decided and when. A rejected or approved permission
-- that processing has already used stays as it is unless it is set back to pending.
CREATE OR REPLACE FUNCTION TA_SP_UpdatePermissionSanction(PermissionId int, Status text, Remarks text, SanctionedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Status NOT IN ('Pending', 'Forwarded', 'Approved', 'Rejected') THEN
        RAISE EXCEPTION 'Unknown permission status %', Status;
    END IF;
    UPDATE TA_Tbl_Permission p
    SET Status = TA_SP_UpdatePermissionSanction.Status,
        Remarks = coalesce(nullif(TA_SP_UpdatePermissionSanction.Remarks, ''), p.Remarks),
        ApprovedBy = SanctionedBy, ApprovedDate = now()
    WHERE p.Permission_Id = TA_SP_UpdatePermissionSanction.PermissionId;
END $$;

-- Mails of requests that could not be sent.
CREATE TABLE IF NOT EXISTS TA_Tbl_EmailTrigger (
    EmailTriggerId serial PRIMARY KEY,
    RequestId      int,
    FromId         text,
    ToId           text,
    CCId           text,
    BCCId          text,
    Subject        text,
    Body           text,
    Module         varchar(50),
    IsSent         int NOT NULL DEFAULT 0,
    AddedDate      timestamp NOT NULL DEFAULT now()
);

INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('Permission Application Sanction By Reporting to Person',
     '<p><<lblPermissionSanction>></p><table><tr><td><<lblEmployeeId>></td><td><<EmployeeId>></td></tr>'
     '<tr><td><<lblEmployeeName>></td><td><<EmployeeName>></td></tr><tr><td><<lblPermissionDate>></td><td><<PermissionDate>></td></tr>'
     '<tr><td><<lblFromTime>></td><td><<FromTime>></td></tr><tr><td><<lblToTime>></td><td><<ToTime>></td></tr>'
     '<tr><td><<lblNumberOfHoursApplied>></td><td><<NumberOfHoursApplied>></td></tr><tr><td><<lblStatus>></td><td><<Status>></td></tr>'
     '<tr><td><<lblRemarks>></td><td><<Remarks>></td></tr></table><p><a href=<<LinkData>>><font face="Arial" size="2">Click here for approval</font></a></p>')
ON CONFLICT (ScriptType) DO NOTHING;

-- ---------------------------------------------------------------------------------------------
-- On-duty requests (T06)
-- ---------------------------------------------------------------------------------------------

-- An on-duty request over a range of days; each day of it is an in/out punch pair in
-- TA_Tbl_ManualEntry (EntryType 2, OnDutyId) with the request's status, which attendance
-- processing reads once approved.
CREATE TABLE IF NOT EXISTS TA_Tbl_OnDuty (
    OnDutyId     serial PRIMARY KEY,
    EmployeeId   varchar(50) NOT NULL,
    EntryDate    timestamp NOT NULL DEFAULT now(),
    DayType      int NOT NULL DEFAULT 1,
    NoOfWeekOff  int NOT NULL DEFAULT 1,
    FromDate     date NOT NULL,
    FromTime     varchar(20),
    ToDate       date NOT NULL,
    ToTime       varchar(20),
    SessionFrom  varchar(20),
    SessionTo    varchar(20),
    Reason       varchar(500),
    Status       varchar(20) NOT NULL DEFAULT 'Pending',
    Remarks      varchar(500),
    AddedBy      int,
    ApprovedBy   int,
    ApprovedDate timestamp,
    IsDeleted    int NOT NULL DEFAULT 0
);

ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS OnDutyId int;
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS ShiftId int;
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS ShiftDate date;
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS TimeLossType int NOT NULL DEFAULT 0;

-- A day and time texts (M/d/yyyy, hh:mm:ss AM) as a timestamp.
CREATE OR REPLACE FUNCTION TA_Fn_DayTime(Day text, Tm text)
RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce($1, '') = '' THEN NULL ELSE ($1 || ' ' || coalesce(nullif($2, ''), '00:00'))::timestamp END;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertOnDutyEntryForTable(Mode text, OnDutyId int, EmployeeId text, EntryDate timestamp, DayType int,
    NoOfWeekOff int, FromDate text, FromTime text, ToDate text, ToTime text, Reason text, Status text, AddedBy int,
    SessionFrom text, SessionTo text)
RETURNS TABLE("OnDutyId" int) LANGUAGE plpgsql AS $$
DECLARE v_id int;
BEGIN
    IF to_date(ToDate, 'MM/DD/YYYY') < to_date(FromDate, 'MM/DD/YYYY') THEN
        RAISE EXCEPTION 'The on-duty request must end on or after its first day';
    END IF;
    INSERT INTO TA_Tbl_OnDuty AS o (EmployeeId, EntryDate, DayType, NoOfWeekOff, FromDate, FromTime, ToDate, ToTime, SessionFrom, SessionTo,
                                    Reason, Status, AddedBy, ApprovedBy, ApprovedDate)
    VALUES ($3, coalesce($4, now()), coalesce($5, 1), coalesce($6, 1), to_date($7, 'MM/DD/YYYY'), $8, to_date($9, 'MM/DD/YYYY'), $10,
            nullif($14, ''), nullif($15, ''), $11, coalesce(nullif($12, ''), 'Pending'), $13,
            CASE WHEN $12 = 'Approved' THEN $13 END, CASE WHEN $12 = 'Approved' THEN now() END)
    RETURNING o.OnDutyId INTO v_id;
    RETURN QUERY SELECT v_id;
END $$;

-- One day of an on-duty request as a punch pair (entry type 2) with the request's status.
CREATE OR REPLACE FUNCTION TA_SP_InsertOnDutyEntry(EmployeeId text, PunchDate timestamp, InDate text, InTime text, InPunchType text,
    OutDate text, OutTime text, OutPunchType text, InTerminal int, OutTerminal int, Reason text, TimeLossType int, WorkFlowStatus text,
    AddedBy int, YearSettingsId text, EntryType int, ShiftId text, ShiftDate text, OnDutyId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType, InTerminal, OutTerminal,
                                    Reason, ApprovedBy, WorkFlowStatus, WorkFlowDate, AddedBy, YearSettingsId, EntryType, OnDutyId, ShiftId,
                                    ShiftDate, TimeLossType)
    VALUES ($1, coalesce($18::date, $3::date), $3, $4, nullif($5, ''), $6, $7, nullif($8, ''), coalesce($9, 0), coalesce($10, 0), $11,
            CASE WHEN $13 = 'Approved' THEN coalesce($14, 0) ELSE 0 END, coalesce(nullif($13, ''), 'Pending'), to_char(now(), 'MM/DD/YYYY'),
            $14, nullif($15, '')::int, 2, nullif($19, 0), nullif($17, '')::int, $18::date, coalesce($12, 0));
$$;

-- The employee's (code) leave on a day (M/d/yyyy) that is not rejected.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveForOnDuty(Date text, EmployeeId text)
RETURNS TABLE("Leave_SessionFrom" text, "Leave_SessionTo" text) LANGUAGE sql AS $$
    SELECT l."Leave_SessionFrom", l."Leave_SessionTo"
    FROM TA_Tbl_Employee e
    CROSS JOIN LATERAL TA_SP_CheckPermissionBeforeAfterWithLeave('', '', 'PermissionOnLeave', e.Employee_Id, to_char($1::date, 'MM/DD/YYYY')) l
    WHERE e.Employee_Code_Id = $2;
$$;

-- Live permissions of the employee (code) that overlap the time given.
CREATE OR REPLACE FUNCTION TA_SP_CheckPermissionForOnDuty(EmployeeId text, InDate text, InTime text, OutDate text, OutTime text)
RETURNS TABLE("Count" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    WHERE e.Employee_Code_Id = $1 AND p.IsDeleted = 0 AND p.Status <> 'Rejected'
      AND p.Permission_FromTime < TA_Fn_DayTime($4, $5) AND p.Permission_ToTime > TA_Fn_DayTime($2, $3);
$$;

-- Live on-duty days of the employee (code) that overlap the time given.
CREATE OR REPLACE FUNCTION TA_SP_CheckManualODEntry(EmployeeId text, InDate text, InTime text, OutDate text, OutTime text)
RETURNS TABLE("Count" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ManualEntry m
    WHERE m.EmployeeId = $1 AND m.EntryType = 2 AND coalesce(m.WorkFlowStatus, '') <> 'Rejected'
      AND TA_Fn_DayTime(m.InDate, m.InTime) < TA_Fn_DayTime($4, $5) AND TA_Fn_DayTime(m.OutDate, m.OutTime) > TA_Fn_DayTime($2, $3);
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckManualODEntryOnDay(EmployeeId text, Date text)
RETURNS TABLE("Count" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ManualEntry m
    WHERE m.EmployeeId = $1 AND m.EntryType = 2 AND coalesce(m.WorkFlowStatus, '') <> 'Rejected' AND m.PunchDate = $2::date;
$$;

-- The live employees of the codes given (comma-separated).
CREATE OR REPLACE FUNCTION TA_SP_getEmployeeAutoId(EmployeeCode text)
RETURNS TABLE("Employee_Id" int, "Employee_code_Id" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND e.Employee_Code_Id = ANY (string_to_array(replace(coalesce($1, ''), ' ', ''), ','))
    ORDER BY e.Employee_Id;
$$;

-- Holidays on a day: global ones and those of the employee's (code) organisation.
CREATE OR REPLACE FUNCTION TA_SP_CheckDateForHoliday(Date text, EmployeeId text)
RETURNS TABLE("Holiday_Id" int, "Holiday_Description" text) LANGUAGE sql AS $$
    SELECT h.Holiday_Id, h.Holiday_Description::text FROM TA_Tbl_Holiday h, TA_Tbl_Employee e
    WHERE e.Employee_Code_Id = $2 AND h.IsDeleted = 0 AND $1::date BETWEEN h.Holiday_FromDate AND h.Holiday_ToDate
      AND (h.Holiday_Type = 'G' OR EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels hl WHERE hl.Holiday_Id = h.Holiday_Id
               AND hl.LevelId IN (SELECT c."LevelID" FROM TA_SP_GetOrgParentLevels(TA_Fn_EmployeeLevelId(e.Employee_Id)) c)));
$$;

-- The time zone of an employee's (code) level, else of the nearest level above it that has one (the
-- level pages set it on the second level only); with TimeZoneDesc too (the permission and on-duty
-- pages put it in the session), a superset of the columns of 20_Menu.sql.
DROP FUNCTION IF EXISTS TA_SP_GetUTCTimeZoneEmployeeCheck(text);
CREATE FUNCTION TA_SP_GetUTCTimeZoneEmployeeCheck(EmployeeId text)
RETURNS TABLE("TimezoneId" int, "TimeZoneName" text, "TimeZoneValue" text, "HoursToBeAdded" int, "MinToBeAdded" int, "TimeZoneDesc" text)
LANGUAGE sql AS $$
    SELECT t.TimezoneId, t.TimeZoneName::text, t.TimeZoneValue::text, t.HoursToBeAdded, t.MinToBeAdded,
           t.TimeZoneName || ' (' || t.TimeZoneValue || ')'
    FROM TA_Tbl_Employee e
    JOIN LATERAL (SELECT t.* FROM TA_SP_GetOrgParentLevels(TA_Fn_EmployeeLevelId(e.Employee_Id)) WITH ORDINALITY c(LevelId, LevelName, n)
                  JOIN TA_Tbl_Org_Levels o ON o.LevelId = c.LevelId
                  JOIN TA_Tbl_TimeZone t ON t.TimezoneId = o.TimezoneId
                  ORDER BY c.n DESC LIMIT 1) t ON true
    WHERE upper(e.Employee_Code_Id) = upper(EmployeeId);
$$;

INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('Onduty Application From',
     '<p><<lblOndutyForm>></p><table><tr><td><<lblEmployeeID>></td><td><<EmployeeID>></td></tr>'
     '<tr><td><<lblEmployeeName>></td><td><<EmployeeName>></td></tr><tr><td><<lbldepartment>></td><td><<department>></td></tr>'
     '<tr><td><<lblApplicationDate>></td><td><<ApplicationDate>></td></tr><tr><td><<lblODDate>></td><td></td></tr>'
     '<tr><td><<lblFromDate>></td><td><<FromDate>></td></tr><tr><td><<lblToDate>></td><td><<ToDate>></td></tr>'
     '<tr><td><<lblStatus>></td><td><<Status>></td></tr><tr><td><<lblReason>></td><td><<Reason>></td></tr></table><p><<LinkData>></p>')
ON CONFLICT (ScriptType) DO NOTHING;

-- ---------------------------------------------------------------------------------------------
-- On-duty sanction (T07)
-- ---------------------------------------------------------------------------------------------

-- The on-duty days (entry type 2) among the manual entries a sanctioner sees (61_manual_time_entries.sql), with
-- the statuses given (comma-separated; '' or All = any); in and out as "MM/dd/yyyy - hh:mm:ss AM",
-- the four parts the approval page splits.
CREATE OR REPLACE FUNCTION TA_SP_GetOnDutySanctionDetails(EmpAutoId int, LevelId text, Status text, EmployeeId text, EmployeeName text,
    EmployeeCategory int, EmployeeType int, FromDate text, ToDate text, SwipeCard text, UserGroupName text, ParentLevelId int, AllEmployees int)
RETURNS TABLE("ManualTimeEntry_Id" int, "name" text, "Employee_Code_Id" text, "Employee_FirstName" text,
    "ManualTimeEntry_Date" text, "InDateTime" text, "OutDateTime" text, "ManualTimeEntry_Status" text,
    "ManualTimeEntry_Reason" text, "SelectedRecords" int)
LANGUAGE sql AS $$
    SELECT s."ManualTimeEntry_Id", s."name", s."Employee_Code_Id", s."Employee_FirstName", s."ManualTimeEntry_Date",
           coalesce(to_char(m.InDate::date, 'MM/DD/YYYY') || ' - ' || to_char(m.InTime::time, 'HH12:MI:SS AM'), ''),
           coalesce(to_char(m.OutDate::date, 'MM/DD/YYYY') || ' - ' || to_char(m.OutTime::time, 'HH12:MI:SS AM'), ''),
           s."ManualTimeEntry_Status", s."ManualTimeEntry_Reason", s."SelectedRecords"
    FROM TA_SP_GetManualEntrySanctionDetails($1, $2, '', $4, $5, $6, $7, $8, $9, $10, $11, $12, $13) s
    JOIN TA_Tbl_ManualEntry m ON m.ManualEntryId = s."ManualTimeEntry_Id" AND m.EntryType = 2
    WHERE coalesce($3, '') IN ('', 'All') OR s."ManualTimeEntry_Status" = ANY (string_to_array(replace($3, ' ', ''), ','));
$$;

-- A decision on an on-duty day is the decision on its request too.
CREATE OR REPLACE FUNCTION TA_Fn_OnDutyStatusFromDays()
RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_OnDuty o SET Status = NEW.WorkFlowStatus,
        ApprovedBy = CASE WHEN NEW.WorkFlowStatus IN ('Approved', 'Rejected') THEN nullif(NEW.ApprovedBy, 0) ELSE o.ApprovedBy END,
        ApprovedDate = CASE WHEN NEW.WorkFlowStatus IN ('Approved', 'Rejected') THEN now() ELSE o.ApprovedDate END
    WHERE o.OnDutyId = NEW.OnDutyId;
    RETURN NEW;
END $$;

DROP TRIGGER IF EXISTS TA_Trg_OnDutyStatusFromDays ON TA_Tbl_ManualEntry;
CREATE TRIGGER TA_Trg_OnDutyStatusFromDays AFTER UPDATE OF WorkFlowStatus ON TA_Tbl_ManualEntry
    FOR EACH ROW WHEN (NEW.OnDutyId IS NOT NULL AND NEW.WorkFlowStatus IS DISTINCT FROM OLD.WorkFlowStatus)
    EXECUTE FUNCTION TA_Fn_OnDutyStatusFromDays();

-- ---------------------------------------------------------------------------------------------
-- On-duty list (T06)
-- ---------------------------------------------------------------------------------------------

-- An on-duty request with its employee (name, e-mail, department), its type (DayType) and
-- sessions; then its last remark (Comments, 76_permission_onduty_sanction.sql's conversation).
CREATE OR REPLACE FUNCTION TA_SP_SelectODEntryById(OnDutyId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE c1 refcursor := 'onduty'; c2 refcursor := 'onduty_comments';
BEGIN
    OPEN c1 FOR
    SELECT o.OnDutyId AS "Onduty_Id", e.Employee_Id AS "Employee_Id", o.EmployeeId::text AS "Employee_Code_Id",
           to_char(o.EntryDate, 'MM/DD/YYYY HH12:MI AM') AS "Onduty_EntryDate", to_char(o.FromDate, 'MM/DD/YYYY') AS "Onduty_FromDate",
           o.FromTime::text AS "Onduty_FromTime", to_char(o.ToDate, 'MM/DD/YYYY') AS "Onduty_ToDate", o.ToTime::text AS "Onduty_ToTime",
           o.Reason::text AS "Onduty_Reason", o.Status::text AS "Onduty_Status", o.Remarks::text AS "Onduty_Remarks",
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS "Employee_Name",
           e.EmailId::text AS "Emailid", coalesce(l.LevelName, '')::text AS "LevelName", o.DayType AS "Onduty_Type",
           o.SessionFrom::text AS "From_Session", o.SessionTo::text AS "To_Session"
    FROM TA_Tbl_OnDuty o LEFT JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = o.EmployeeId
    LEFT JOIN TA_Tbl_Org_Levels l ON l.LevelId = TA_Fn_EmployeeLevelId(e.Employee_Id)
    WHERE o.OnDutyId = OnDutyId AND o.IsDeleted = 0;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT c.Comments::text AS "Comments" FROM TA_Tbl_OnDutyConversation c WHERE c.OnDutyId = OnDutyId
                ORDER BY c.TimeStamp DESC, c.ConversationId DESC LIMIT 1;
    RETURN NEXT c2;
END $$;

-- A request is marked deleted and the punches it made go.
CREATE OR REPLACE FUNCTION TA_SP_DeleteOndutyEntry(OnDutyId int, DeletedBy int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_ManualEntry m WHERE m.OnDutyId = $1;
    UPDATE TA_Tbl_OnDuty o SET IsDeleted = 1 WHERE o.OnDutyId = $1;
$$;

-- The on-duty requests: the employee's own or every employee's, narrowed by name, code, card and
-- days (MM/dd/yyyy, both or none).
CREATE OR REPLACE FUNCTION TA_SP_SelectOnDutyEntries(EmployeeName text, EmployeeCode text, SwipeCardNo text, FromDate text, ToDate text,
    EmpAutoId int, AllEmployees boolean)
RETURNS TABLE("Onduty_Id" int, "Employee_Id" int, "Employee_Code_Id" text, "Employee_Name" text, "Onduty_EntryDate" text,
              "Onduty_FromDate" text, "Onduty_FromTime" text, "Onduty_ToDate" text, "Onduty_ToTime" text, "Onduty_Status" text,
              "Onduty_Reason" text) LANGUAGE sql AS $$
    SELECT o.OnDutyId, e.Employee_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           to_char(o.EntryDate, 'MM/DD/YYYY'), to_char(o.FromDate, 'MM/DD/YYYY'), o.FromTime::text, to_char(o.ToDate, 'MM/DD/YYYY'),
           o.ToTime::text, o.Status::text, o.Reason::text
    FROM TA_Tbl_OnDuty o JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = o.EmployeeId
    WHERE o.IsDeleted = 0 AND ($7 OR e.Employee_Id = $6)
      AND (coalesce($1, '') = '' OR lower(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) LIKE '%' || lower($1) || '%')
      AND (coalesce($2, '') = '' OR lower(e.Employee_Code_Id) LIKE lower($2) || '%')
      AND (coalesce($3, '') = '' OR e.Employee_Code_Id = $3)
      AND (coalesce($4, '') = '' OR coalesce($5, '') = '' OR (o.FromDate <= $5::date AND o.ToDate >= $4::date))
    ORDER BY o.FromDate DESC, o.OnDutyId DESC;
$$;

-- ---------------------------------------------------------------------------------------------
-- Permission hours (T04)
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeCodeID(EmployeeId int)
RETURNS TABLE("Employee_code_Id" text, "SwipeCardNo" text, "DateOfJoining" text) LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id::text, coalesce(e.CardNo, e.Employee_Code_Id)::text, coalesce(to_char(e.DateOfJoining, 'MM/DD/YYYY'), '')
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1;
$$;

