-- Approvals inbox (T10) and the approval variants of leave (T03), permission (T05) and on-duty
-- (T07): the on-duty requests in the approvers' lists and their decisions, the conversations of
-- permission and on-duty requests, who reports on or sanctions whom, and the timesheet approval.

-- ---------------------------------------------------------------------------------------------
-- On-duty requests (TA_Tbl_OnDuty, 64_permissions_onduty.sql) in the approval lists
-- ---------------------------------------------------------------------------------------------

-- The on-duty requests touching the period (MM/dd/yyyy) with a status ('' or All = any; several
-- comma-separated, quoted or not), narrowed
-- by code, name, card and the levels given (comma-separated, with the levels under them; none:
-- the parent level, 0: all). AllEmployees = 0 keeps those whose turn is with the approver
-- (auto id): Pending ones of the employees reporting to it (or sanctioned by it when they report to
-- no one), Forwarded ones of those it sanctions, and those it decided. "name" is the employee's level.
CREATE OR REPLACE FUNCTION TA_SP_GetOnDutySanctionForUser(EmpAutoId int, LevelId text, Status text, EmployeeId text, EmployeeName text,
    EmployeeCategory int, EmployeeType int, FromDate text, ToDate text, SwipeCard text, ParentLevelId int, AllEmployees int)
RETURNS TABLE("Onduty_Id" int, "Employee_Id" int, "Employee_Code_Id" text, "Employee_Name" text, "name" text, "Onduty_EntryDate" text,
              "Onduty_FromDate" text, "Onduty_FromTime" text, "Onduty_ToDate" text, "Onduty_ToTime" text, "Onduty_Status" text,
              "Onduty_Reason" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_levels int[] := coalesce(CASE WHEN coalesce(replace(LevelId, ' ', ''), '') IN ('', '0') THEN NULL
                                          ELSE string_to_array(replace(LevelId, ' ', ''), ',')::int[] END,
                                     CASE WHEN coalesce(ParentLevelId, 0) = 0 THEN NULL ELSE ARRAY[ParentLevelId] END);
BEGIN
    RETURN QUERY
    SELECT o.OnDutyId, e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), coalesce(lv.LevelName, '')::text,
           to_char(o.EntryDate, 'MM/DD/YYYY'), to_char(o.FromDate, 'MM/DD/YYYY'), coalesce(o.FromTime, '')::text,
           to_char(o.ToDate, 'MM/DD/YYYY'), coalesce(o.ToTime, '')::text, o.Status::text, o.Reason::text
    FROM TA_Tbl_OnDuty o
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = o.EmployeeId AND e.IsDeleted = 0
    LEFT JOIN TA_Tbl_Org_Levels lv ON lv.LevelId = TA_Fn_EmployeeLevelId(e.Employee_Id)
    WHERE o.IsDeleted = 0
      AND (coalesce(Status, '') IN ('', 'All') OR o.Status = ANY (string_to_array(replace(replace(Status, '''', ''), ' ', ''), ',')))
      AND (coalesce(FromDate, '') = '' OR o.ToDate >= FromDate::date)
      AND (coalesce(ToDate, '') = '' OR o.FromDate <= ToDate::date)
      AND (coalesce(EmployeeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeId || '%')
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (coalesce(SwipeCard, '') = '' OR e.SwipeCardNo = SwipeCard)
      AND (v_levels IS NULL OR TA_Fn_EmployeeLevelId(e.Employee_Id) IN (
              WITH RECURSIVE sub AS (SELECT l.LevelId FROM TA_Tbl_Org_Levels l WHERE l.LevelId = ANY (v_levels)
                                     UNION SELECT l.LevelId FROM TA_Tbl_Org_Levels l JOIN sub ON l.ParentLevelId = sub.LevelId)
              SELECT sub.LevelId FROM sub))
      AND (AllEmployees = 1
           OR (o.Status = 'Pending' AND EmpAutoId = coalesce(e.Reporting_To, e.Leave_Sanc_Authority))
           OR (o.Status = 'Forwarded' AND EmpAutoId = e.Leave_Sanc_Authority)
           OR (o.Status IN ('Approved', 'Rejected') AND o.ApprovedBy = EmpAutoId))
    ORDER BY o.FromDate, e.Employee_Code_Id, o.OnDutyId;
END $$;

-- The remarks given on permission and on-duty requests as they go through the approval.
-- CommentsBy is the part the commenter plays (second layout: 1 reporting person, 2 sanction
-- authority, 3 another approver; the inbox gives the commenter's id), Emp_Id who commented.
CREATE TABLE IF NOT EXISTS TA_Tbl_PermissionConversation (
    ConversationId serial PRIMARY KEY,
    Permission_Id  int NOT NULL,
    Status         varchar(20),
    CommentsBy     int,
    Emp_Id         int,
    Comments       varchar(1000),
    AddedBy        int,
    TimeStamp      timestamp NOT NULL DEFAULT localtimestamp
);

CREATE TABLE IF NOT EXISTS TA_Tbl_OnDutyConversation (
    ConversationId serial PRIMARY KEY,
    OnDutyId       int NOT NULL,
    Status         varchar(20),
    Emp_Id         int,
    Comments       varchar(1000),
    TimeStamp      timestamp NOT NULL DEFAULT localtimestamp
);

CREATE OR REPLACE FUNCTION TA_SP_UpdatePermissionApplicationConversation(PermissionId int, Status text, CommentsBy int, Remarks text, AddedBy int)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE v_id int;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Permission p WHERE p.Permission_Id = $1 AND p.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Permission does not exist';
    END IF;
    INSERT INTO TA_Tbl_PermissionConversation (Permission_Id, Status, CommentsBy, Emp_Id, Comments, AddedBy)
    VALUES ($1, $2, $3, $5, $4, $5) RETURNING ConversationId INTO v_id;
    RETURN v_id;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetPermissionConversation(PermissionId int)
RETURNS TABLE("TimeStamp" timestamp, "CommentsBy" int, "Emp_Id" int, "Comments" text, "Status" text, "EmailId" text) LANGUAGE sql AS $$
    SELECT c.TimeStamp, c.CommentsBy, c.Emp_Id, c.Comments::text, c.Status::text,
           (SELECT e.EmailId::text FROM TA_Tbl_Employee e WHERE e.Employee_Id = c.Emp_Id)
    FROM TA_Tbl_PermissionConversation c
    WHERE c.Permission_Id = $1 ORDER BY c.TimeStamp, c.ConversationId;
$$;

-- The reporting person and sanction authority of an employee (auto id) with their names.
CREATE OR REPLACE FUNCTION TA_SP_GetApprovalAuthorityIds(EmployeeId int)
RETURNS TABLE("Reporting_To" int, "ReportingToEmployee" text, "Leave_Sanc_Authority" int, "SanctioningEmployee" text) LANGUAGE sql AS $$
    SELECT e.Reporting_To, trim(coalesce(r.Employee_FirstName, '') || ' ' || coalesce(r.Employee_LastName, '')),
           e.Leave_Sanc_Authority, trim(coalesce(s.Employee_FirstName, '') || ' ' || coalesce(s.Employee_LastName, ''))
    FROM TA_Tbl_Employee e LEFT JOIN TA_Tbl_Employee r ON r.Employee_Id = e.Reporting_To
    LEFT JOIN TA_Tbl_Employee s ON s.Employee_Id = e.Leave_Sanc_Authority
    WHERE e.Employee_Id = $1;
$$;

-- A remark on an on-duty request; none for a final decision the request already holds from
-- before (the decision itself was refused).
CREATE OR REPLACE FUNCTION TA_SP_UpdateOnDutyApplicationConversation(OnDutyId int, Status text, Remarks text, AddedBy int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_OnDutyConversation (OnDutyId, Status, Emp_Id, Comments)
    SELECT $1, $2, $4, $3
    WHERE NOT ($2 IN ('Approved', 'Rejected')
               AND EXISTS (SELECT 1 FROM TA_Tbl_OnDutyConversation c WHERE c.OnDutyId = $1 AND c.Status IN ('Approved', 'Rejected')));
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetOndutyConversation(OnDutyId int)
RETURNS TABLE("TimeStamp" timestamp, "Emp_Id" int, "Name" text, "Comments" text, "Status" text) LANGUAGE sql AS $$
    SELECT c.TimeStamp, c.Emp_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           c.Comments::text, c.Status::text
    FROM TA_Tbl_OnDutyConversation c LEFT JOIN TA_Tbl_Employee e ON e.Employee_Id = c.Emp_Id
    WHERE c.OnDutyId = $1 ORDER BY c.TimeStamp, c.ConversationId;
$$;

-- Whom the employee (auto id) reports on or sanctions: how many live employees.
CREATE OR REPLACE FUNCTION TA_SP_CheckReportingPerson(EmployeeId int)
RETURNS TABLE("RecordsCount" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e WHERE e.Reporting_To = $1 AND e.IsDeleted = 0;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckSanctioningPerson(EmployeeId int)
RETURNS TABLE("RecordsCount" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e WHERE e.Leave_Sanc_Authority = $1 AND e.IsDeleted = 0;
$$;

-- On-duty: an employee's (auto id) reporting person forwards, the sanction authority approves:
-- whether it has one (first column) and who.
CREATE OR REPLACE FUNCTION TA_SP_CheckODForwardingPerson(EmployeeId int)
RETURNS TABLE("HasReportingTo" int, "Reporting_to" int) LANGUAGE sql AS $$
    SELECT (e.Reporting_To IS NOT NULL)::int, coalesce(e.Reporting_To, 0) FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckODApprovalPerson(EmployeeId int)
RETURNS TABLE("HasSanctionAuthority" int, "Leave_Sanc_Authority" int) LANGUAGE sql AS $$
    SELECT (e.Leave_Sanc_Authority IS NOT NULL)::int, coalesce(e.Leave_Sanc_Authority, 0) FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1;
$$;

-- ---------------------------------------------------------------------------------------------
-- Timesheet approval (TA_Tbl_TimeSheetEntry, 49_geofence_timesheets.sql)
-- ---------------------------------------------------------------------------------------------

ALTER TABLE TA_Tbl_TimeSheetEntry ADD COLUMN IF NOT EXISTS ApprovedHours varchar(20);
ALTER TABLE TA_Tbl_TimeSheetEntry ADD COLUMN IF NOT EXISTS ApprovedBy int;
ALTER TABLE TA_Tbl_TimeSheetEntry ADD COLUMN IF NOT EXISTS ApprovedDate timestamp;
ALTER TABLE TA_Tbl_TimeSheetEntry ADD COLUMN IF NOT EXISTS Remarks varchar(500);

-- The submitted task entries of the period with their decision status ('' or All = any; a
-- submitted entry without one is Pending) of the employees reporting to or sanctioned by the
-- approver (auto id), every employee's for SuperAdmin; RecordID groups an employee's day.
CREATE OR REPLACE FUNCTION TA_SP_GetTimesheetEntryDetailsForSanction(EmpAutoId int, LevelId text, Status text, EmployeeId text,
    EmployeeName text, FromDate text, ToDate text, UserGroupName text)
RETURNS TABLE("RecordID" bigint, "ProjectTaskID" int, "Employee_Id" int, "Employee_Code_Id" text, "Employee_Name" text, "ShiftDate" text,
              "Project_Name" text, "TaskName" text, "SpentHours" text, "ApprovedHours" text, "Status" text)
LANGUAGE sql AS $$
    SELECT (s.Employee_Id::bigint * 100000000 + to_char(s.EntryDate, 'YYYYMMDD')::bigint), s.ProjectTaskID, e.Employee_Id,
           e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           to_char(s.EntryDate, 'MM/DD/YYYY'), p.Project_Name::text, t.TaskName::text, s.SpentHours::text,
           coalesce(s.ApprovedHours, s.SpentHours)::text, coalesce(nullif(s.Status, ''), 'Pending')::text
    FROM TA_Tbl_TimeSheetEntry s
    JOIN TA_Tbl_Employee e ON e.Employee_Id = s.Employee_Id AND e.IsDeleted = 0
    LEFT JOIN TA_Tbl_Project p ON p.Project_Id = s.Project_Id
    LEFT JOIN TA_Tbl_ProjectTask t ON t.Project_Id = s.Project_Id AND t.TaskID = s.TaskID
    WHERE s.IsSubmitted = 1
      AND (coalesce($3, '') IN ('', 'All') OR coalesce(nullif(s.Status, ''), 'Pending') = $3)
      AND (coalesce($6, '') = '' OR s.EntryDate >= $6::date)
      AND (coalesce($7, '') = '' OR s.EntryDate <= $7::date)
      AND (coalesce($4, '') = '' OR e.Employee_Code_Id ILIKE '%' || $4 || '%')
      AND (coalesce($5, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || $5 || '%')
      AND ($8 = 'SuperAdmin' OR e.Reporting_To = $1 OR e.Leave_Sanc_Authority = $1)
    ORDER BY e.Employee_Code_Id, s.EntryDate, s.ProjectTaskID;
$$;

-- A decision on a task entry with the hours approved (HH:mm), which may not exceed the hours spent.
CREATE OR REPLACE FUNCTION TA_SP_UpdateApprovalStatus(ProjectTaskId int, ApprovedHours text, Status text, ApprovedBy bigint,
    EmployeeId bigint, Remarks text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_TimeSheetEntry s WHERE s.ProjectTaskID = ProjectTaskId
               AND TA_Fn_HHMMToMinutes(ApprovedHours) > s.SpentMinutes) THEN
        RAISE EXCEPTION 'Approved hours should not be greater than spent hours';
    END IF;
    UPDATE TA_Tbl_TimeSheetEntry s SET Status = TA_SP_UpdateApprovalStatus.Status, ApprovedHours = TA_SP_UpdateApprovalStatus.ApprovedHours,
        ApprovedBy = TA_SP_UpdateApprovalStatus.ApprovedBy::int, ApprovedDate = now(), Remarks = nullif(TA_SP_UpdateApprovalStatus.Remarks, '')
    WHERE s.ProjectTaskID = ProjectTaskId AND s.Employee_Id = EmployeeId;
END $$;

-- The approved minutes of an employee's (auto id) day become the worked hours of the day's
-- processed attendance.
CREATE OR REPLACE FUNCTION TA_SP_UpdateClockTimingsBasedOnApprovedHours(ShiftDate text, ApprovedMinutes int, Status text, ApprovedBy text,
    EmployeeId text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Status <> 'Approved' THEN
        RETURN;
    END IF;
    UPDATE TA_Tbl_ProcessedData p SET WorkHrs = TA_Fn_MinutesToHHMM(ApprovedMinutes), HrsWork = TA_Fn_MinutesToHHMM(ApprovedMinutes)
    WHERE p.Date::date = ShiftDate::date
      AND p.Employee_Code_Id = (SELECT e.Employee_Code_Id FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmployeeId::int);
END $$;
