-- Reports foundation (R01, R13, R15): the report viewer's date header and the employee master
-- report computed from the employee masters.

-- The report period as shown in a report header: from and to date as dd/MM/yyyy (empty when not given;
-- the daily attendance report passes no to-date).
CREATE OR REPLACE FUNCTION TA_SP_GetDateMonth(FromDate text, ToDate text DEFAULT NULL)
RETURNS TABLE("FromDate" text, "ToDate" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT coalesce(to_char(NULLIF(trim(FromDate), '')::date, 'DD/MM/YYYY'), ''),
                        coalesce(to_char(NULLIF(trim(ToDate), '')::date, 'DD/MM/YYYY'), '');
END $$;

-- The employees a report may list for a requester: all, or when the requester's group has reports
-- based on the reporting-to mapping (ReportsBasedOn true), the requester and those reporting to it.
CREATE OR REPLACE FUNCTION TA_Fn_ReportEmployees(EmpAutoId int)
RETURNS TABLE(Employee_Id int) LANGUAGE plpgsql AS $$
DECLARE v_own boolean;
BEGIN
    SELECT coalesce(g.ReportsBasedOn, false) INTO v_own
    FROM TA_Tbl_Employee e JOIN TA_Tbl_Usergroup g ON g.groupId = e.UserGroup_Id
    WHERE e.Employee_Id = coalesce(TA_Fn_ReportEmployees.EmpAutoId, 0);
    RETURN QUERY SELECT e.Employee_Id FROM TA_Tbl_Employee e
    WHERE NOT coalesce(v_own, false) OR e.Employee_Id = TA_Fn_ReportEmployees.EmpAutoId
       OR e.Reporting_To = TA_Fn_ReportEmployees.EmpAutoId;
END $$;

-- The organisation level an employee is in now (its latest level row).
CREATE OR REPLACE FUNCTION TA_Fn_EmployeeLevel(EmployeeId int)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = $1
    ORDER BY el.EffectiveDate DESC NULLS LAST, el.EmployeeLevelId DESC LIMIT 1
$$;

-- Employee details report: the employees matching the filters (empty/0/'Both'/'All' = any): code
-- and name (name words joined by %), organisation nodes (Level, else ParentLevelId's subtree),
-- category, type, designation, gender, status, card (SwipOpt Exists/NotExists, SwipeCard), joined
-- between the dates, and with ExpiryDays > 0 only those whose passport or visa expires within that
-- many days; limited to the employees the requester (EmpAutoId) may report on.
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployee(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    Level text, EmployeeCategory int, EmployeeType int, EmpStatus text, UserGroupName text, GradeLevel text,
    SwipOpt text, SwipeCard text, ParentLevelId int, Designation int, Gender text, EmpAutoId int, ExpiryDays int)
RETURNS TABLE("empAutoId" int, "employee_id" text, "empname" text, "TitleName" text, "name" text, "CategoryName" text,
    "Gender" text, "Employee_Status" text, "CardNo" text, "dateJoin" text, "dateOfBirth" text, "Passport_No" text,
    "Passport_expirydate" text, "Visa_No" text, "Visa_expirydate" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE v_nodes int[]; v_from date; v_to date;
BEGIN
    IF coalesce(trim(Level), '') <> '' THEN
        v_nodes := string_to_array(regexp_replace(Level, '\s', '', 'g'), ',')::int[];
    ELSIF coalesce(ParentLevelId, 0) <> 0 THEN
        v_nodes := string_to_array((SELECT n."Nodes" FROM TA_SP_GetNodes(ParentLevelId, '') n), ',')::int[];
    END IF;
    v_from := NULLIF(trim(FromDate), '')::date;
    v_to := NULLIF(trim(ToDate), '')::date;
    RETURN QUERY
    SELECT e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           d.TitleName::text, l.LevelName::text, c.CategoryName::text, e.Gender::text, e.Employee_Status::text, e.CardNo::text,
           to_char(e.DateOfJoining, 'DD/MM/YYYY'), to_char(e.DateofBirth, 'DD/MM/YYYY'), e.Passport_No::text,
           to_char(e.Passport_expirydate, 'DD/MM/YYYY'), e.Visa_No::text, to_char(e.Visa_expirydate, 'DD/MM/YYYY')
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    LEFT JOIN TA_Tbl_Org_Levels l ON l.LevelId = TA_Fn_EmployeeLevel(e.Employee_Id)
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = e.CategoryId
    WHERE e.IsDeleted = 0
      AND e.Employee_Id IN (SELECT r.Employee_Id FROM TA_Fn_ReportEmployees(EmpAutoId) r)
      AND (coalesce(EmpId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmpId || '%')
      AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (v_nodes IS NULL OR TA_Fn_EmployeeLevel(e.Employee_Id) = ANY (v_nodes))
      AND (coalesce(EmployeeCategory, 0) = 0 OR e.CategoryId = EmployeeCategory)
      AND (coalesce(EmployeeType, 0) = 0 OR e.TypeId = EmployeeType)
      AND (coalesce(Designation, 0) = 0 OR e.Designation_Id = Designation)
      AND (coalesce(TA_SP_SelectEmployee.Gender, '') IN ('', 'Both') OR lower(e.Gender) = lower(TA_SP_SelectEmployee.Gender))
      AND (coalesce(EmpStatus, '') IN ('', 'All') OR lower(coalesce(e.Employee_Status, 'Active')) = lower(EmpStatus))
      AND (coalesce(SwipOpt, '') NOT IN ('Exists', 'NotExists')
           OR (SwipOpt = 'Exists') = (coalesce(e.CardNo, '') <> ''))
      AND (coalesce(SwipeCard, '') = '' OR e.CardNo ILIKE '%' || SwipeCard || '%')
      AND (v_from IS NULL OR e.DateOfJoining >= v_from)
      AND (v_to IS NULL OR e.DateOfJoining <= v_to)
      AND (coalesce(ExpiryDays, 0) <= 0
           OR e.Passport_expirydate BETWEEN current_date AND current_date + ExpiryDays
           OR e.Visa_expirydate BETWEEN current_date AND current_date + ExpiryDays)
    ORDER BY e.Employee_Code_Id;
END $$;

-- The audited tables of the configuration (Y05) for the audit trail report's list, now also with
-- their description ("TableDescription", the table list's description, else the table name).
DROP FUNCTION IF EXISTS TA_SP_SelectAllAuditTableNames();
CREATE FUNCTION TA_SP_SelectAllAuditTableNames()
RETURNS TABLE("TableID" int, "TableName" text, "Status" boolean, "TableDescription" text) LANGUAGE sql AS $$
    SELECT t.TableID, t.TableName::text, t.Status, coalesce(l.Description, t.TableName)::text
    FROM TA_Tbl_AuditTrail_Tables t LEFT JOIN TA_Tbl_AuditTrail_TableList l ON lower(l.TableName) = lower(t.TableName)
    ORDER BY t.TableID;
$$;

-- Audit trail report: the audit log entries logged between the dates (inclusive days; empty = open),
-- of the table with that description ('All'/empty = any) and operation (I, U, D; 'All'/empty = any).
CREATE OR REPLACE FUNCTION TA_SP_SelectAuditTrailReport(FromDate text, ToDate text, TableDescription text, Operation text)
RETURNS TABLE("TableDescription" text, "FieldName" text, "Operation" text, "OldValue" text, "NewValue" text, "LoggedDate" timestamp)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT coalesce(l.Description, a.TableName)::text, coalesce(c.Description, a.FieldName)::text,
           CASE a.Action WHEN 'I' THEN 'Insert' WHEN 'U' THEN 'Update' ELSE 'Delete' END,
           a.OldValue, a.NewValue, a.LoggedDate
    FROM TA_Tbl_AuditTrail_Log a
    LEFT JOIN TA_Tbl_AuditTrail_TableList l ON lower(l.TableName) = lower(a.TableName)
    LEFT JOIN TA_Tbl_AuditTrail_ColumnList c ON c.id = l.id AND lower(c.ColumnName) = lower(a.FieldName)
    WHERE (NULLIF(trim(FromDate), '') IS NULL OR a.LoggedDate >= NULLIF(trim(FromDate), '')::date)
      AND (NULLIF(trim(ToDate), '') IS NULL OR a.LoggedDate < NULLIF(trim(ToDate), '')::date + 1)
      AND (coalesce(TableDescription, '') IN ('', 'All', '0') OR coalesce(l.Description, a.TableName) = TableDescription)
      AND (coalesce(Operation, '') IN ('', 'All', '0') OR a.Action = upper(left(Operation, 1)))
    ORDER BY a.LoggedDate, a.Log_Id;
END $$;

-- Document expiry report: the employees of the filters (as the employee report) whose passport or
-- visa expires between the dates (empty = open), with the expiry dates.
CREATE OR REPLACE FUNCTION TA_SP_SelectDocumentExpiry(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, SwipeCard text,
    ParentLevelId int, Designation int, Gender text, EmpAutoId int)
RETURNS TABLE("empAutoId" int, "Employee_Id" text, "EmpName" text, "Gender" text, "TitleName" text, "Passport_No" text,
    "Passport_expiryDate" text, "Visa_No" text, "Visa_expiryDate" text)
LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(FromDate), '')::date; v_to date := NULLIF(trim(ToDate), '')::date;
BEGIN
    RETURN QUERY
    SELECT s."empAutoId", s."employee_id", s."empname", s."Gender", s."TitleName", s."Passport_No",
           s."Passport_expirydate", s."Visa_No", s."Visa_expirydate"
    FROM TA_SP_SelectEmployee('', '', EmpId, Shift, EmployeeName, Level, EmployeeCategory, EmployeeType, 'All', UserGroupName,
                              GradeLevel, '', SwipeCard, ParentLevelId, Designation, TA_SP_SelectDocumentExpiry.Gender, EmpAutoId, 0) s
    JOIN TA_Tbl_Employee e ON e.Employee_Id = s."empAutoId"
    WHERE (e.Passport_expirydate IS NOT NULL AND (v_from IS NULL OR e.Passport_expirydate >= v_from) AND (v_to IS NULL OR e.Passport_expirydate <= v_to))
       OR (e.Visa_expirydate IS NOT NULL AND (v_from IS NULL OR e.Visa_expirydate >= v_from) AND (v_to IS NULL OR e.Visa_expirydate <= v_to))
    ORDER BY s."employee_id";
END $$;

-- Employee history report: the transfers (T25's TA_Tbl_EmployeeTransfer, not deleted) of the
-- employees of the filters (as the employee report) that took effect between the dates (empty =
-- open): from which unit to which, with the new designation, oldest first.
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeeHistory(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, SwipeCard text,
    ParentLevelId int, Designation int, Gender text, EmpAutoId int)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "TransferDate" text, "FromOrganization" text, "ToOrganization" text,
    "FromDesignation" text, "ToDesignation" text)
LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(FromDate), '')::date; v_to date := NULLIF(trim(ToDate), '')::date;
BEGIN
    RETURN QUERY
    SELECT s."employee_id", s."empname", to_char(t.EmployeeTrans_fr_Date, 'DD/MM/YYYY'), t.OrganizationLevels::text,
           t.NwOrganizationLevels::text, od.TitleName::text, coalesce(t.NwDsgton, nd.TitleName)::text
    FROM TA_SP_SelectEmployee('', '', EmpId, Shift, EmployeeName, Level, EmployeeCategory, EmployeeType, 'All', UserGroupName,
                              GradeLevel, '', SwipeCard, ParentLevelId, Designation, TA_SP_SelectEmployeeHistory.Gender, EmpAutoId, 0) s
    JOIN TA_Tbl_EmployeeTransfer t ON t.Employeeid = s."empAutoId" AND t.IsDelete = 0
    LEFT JOIN TA_Tbl_Designation od ON od.TitleId = t.OldDsgtonID
    LEFT JOIN TA_Tbl_Designation nd ON nd.TitleId = t.NwDsgtonID
    WHERE (v_from IS NULL OR t.EmployeeTrans_fr_Date >= v_from) AND (v_to IS NULL OR t.EmployeeTrans_fr_Date <= v_to)
    ORDER BY s."employee_id", t.EmployeeTrans_fr_Date, t.EmployeeTransfer_Id;
END $$;

-- The same in the Arabic session (the names as stored).
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeeHistory_Arabic(FromDate text, ToDate text, EmpId text, Shift int, EmployeeName text,
    Level text, EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, SwipeCard text,
    ParentLevelId int, Designation int, Gender text, EmpAutoId int)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "TransferDate" text, "FromOrganization" text, "ToOrganization" text,
    "FromDesignation" text, "ToDesignation" text)
LANGUAGE sql AS $$
    SELECT * FROM TA_SP_SelectEmployeeHistory($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15)
$$;

-- T28's timesheet entries (defined by 49_geofence_timesheets.sql; the same here for the timesheet report).
CREATE TABLE IF NOT EXISTS TA_Tbl_TimeSheetEntry (
    ProjectTaskID   serial PRIMARY KEY,
    Employee_Id     int NOT NULL,
    EntryDate       date NOT NULL,
    Project_Id      int NOT NULL,
    TaskID          int NOT NULL,
    TaskHours       varchar(20),
    TaskDescription varchar(1000),
    SpentHours      varchar(20),
    SpentMinutes    int NOT NULL DEFAULT 0,
    Status          varchar(20),
    IsSubmitted     int NOT NULL DEFAULT 0,
    SubmittedDate   timestamp,
    CreatedDate     timestamp NOT NULL DEFAULT now(),
    UNIQUE (Employee_Id, EntryDate, Project_Id, TaskID)
);

-- Timesheet report: the timesheet entries of the employees of the filters (as the employee report)
-- between the dates, of the status (All = any; entries not submitted have none), with the project
-- and task and the hours spent; the employee's total hours of the period on each row.
CREATE OR REPLACE FUNCTION TA_SP_TimeSheetReport(FromDate text, ToDate text, EmployeeName text, Level text, EmpId text,
    EmployeeCategory int, EmployeeType int, UserGroupName text, GradeLevel text, SwipeCard text, ParentLevelId int,
    Designation int, Gender text, EmpAutoId int, ReportType int, Status text)
RETURNS TABLE("Employee_Id" text, "EmpName" text, "EntryDate" text, "Project_Name" text, "TaskName" text,
    "TaskDescription" text, "SpentHours" text, "Status" text, "TotalHours" text)
LANGUAGE plpgsql AS $$
DECLARE v_from date := NULLIF(trim(FromDate), '')::date; v_to date := NULLIF(trim(ToDate), '')::date;
BEGIN
    RETURN QUERY
    WITH e AS (
        SELECT t.*, s."employee_id" AS code, s."empname" AS ename
        FROM TA_SP_SelectEmployee('', '', EmpId, 0, EmployeeName, Level, EmployeeCategory, EmployeeType, 'All', UserGroupName,
                                  GradeLevel, '', SwipeCard, ParentLevelId, Designation, TA_SP_TimeSheetReport.Gender, EmpAutoId, 0) s
        JOIN TA_Tbl_TimeSheetEntry t ON t.Employee_Id = s."empAutoId"
        WHERE (v_from IS NULL OR t.EntryDate >= v_from) AND (v_to IS NULL OR t.EntryDate <= v_to)
          AND (coalesce(TA_SP_TimeSheetReport.Status, '') IN ('', 'All') OR lower(coalesce(t.Status, '')) = lower(TA_SP_TimeSheetReport.Status))
    )
    SELECT e.code, e.ename, to_char(e.EntryDate, 'DD/MM/YYYY'), p.Project_Name::text, k.TaskName::text, e.TaskDescription::text,
           e.SpentHours::text, coalesce(e.Status, '')::text,
           (sum(e.SpentMinutes) OVER (PARTITION BY e.Employee_Id) / 60) || ':' ||
               lpad((sum(e.SpentMinutes) OVER (PARTITION BY e.Employee_Id) % 60)::text, 2, '0')
    FROM e
    LEFT JOIN TA_Tbl_Project p ON p.Project_Id = e.Project_Id
    LEFT JOIN TA_Tbl_ProjectTask k ON k.Project_Id = e.Project_Id AND k.TaskID = e.TaskID
    ORDER BY e.code, e.EntryDate, p.Project_Name, k.TaskName;
END $$;
