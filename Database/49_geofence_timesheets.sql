-- Geofence allocation (M33), geo attendance and the self manual entry (T29), timesheets (T28).
-- Procedures other modules define too (entrances and punch types for a manual entry, leave checks,
-- approvers' mail ids) come from those modules' files.

-------------------------------------------------------------------------------------------------
-- M33 geofence allocation
-------------------------------------------------------------------------------------------------
-- An employee's geofence over a date range (the table is 43_devices_policy_alerts.sql's; the allocation adds the
-- range): one geofence per employee on any day.
ALTER TABLE TA_Tbl_GeoFencingEmployee ADD COLUMN IF NOT EXISTS AllocationId serial;
ALTER TABLE TA_Tbl_GeoFencingEmployee ADD COLUMN IF NOT EXISTS FromDate date;
ALTER TABLE TA_Tbl_GeoFencingEmployee ADD COLUMN IF NOT EXISTS ToDate date;
ALTER TABLE TA_Tbl_GeoFencingEmployee ADD COLUMN IF NOT EXISTS CreatedBy int;
ALTER TABLE TA_Tbl_GeoFencingEmployee ADD COLUMN IF NOT EXISTS CreatedDate timestamp DEFAULT now();

CREATE FUNCTION TA_SP_SelectGeoFencing()
RETURNS TABLE("FencingId" int, "Fencing_Name" text) LANGUAGE sql AS $$
    SELECT f.FencingId, f.Fencing_Name::text FROM TA_Tbl_GeoFencing f ORDER BY f.Fencing_Name, f.FencingId;
$$;

-- Allocates the geofence to the employee (auto id) from FromDate to Todate (MM/dd/yyyy) and returns
-- the allocation's id. Refused: an unknown employee or geofence, a missing or reversed range, and a
-- range overlapping another allocation of the employee. The months/years and modify fields are not
-- used: the dates say it all.
CREATE FUNCTION TA_SP_GeoFencingInsert(EmployeeId text, FencingId text, FromDate text, Todate text, CreatedBy int,
    CreatedOn text, ModifyBy text, ModifyOn text, months text, years text)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_emp int := nullif(trim(EmployeeId), '')::int;
    v_fence int := nullif(trim(FencingId), '')::int;
    v_from date := nullif(trim(FromDate), '')::date;
    v_to date := nullif(trim(Todate), '')::date;
    v_id int;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Id = v_emp AND e.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Employee does not exist';
    END IF;
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_GeoFencing f WHERE f.FencingId = v_fence) THEN
        RAISE EXCEPTION 'Geofence does not exist';
    END IF;
    IF v_from IS NULL OR v_to IS NULL OR v_to < v_from THEN
        RAISE EXCEPTION 'From date must not be after to date';
    END IF;
    IF EXISTS (SELECT 1 FROM TA_Tbl_GeoFencingEmployee g WHERE g.EmployeeId = v_emp
               AND g.FromDate <= v_to AND g.ToDate >= v_from) THEN
        RAISE EXCEPTION 'A geofence is already allocated to the employee in this period';
    END IF;
    INSERT INTO TA_Tbl_GeoFencingEmployee (FencingId, EmployeeId, FromDate, ToDate, CreatedBy)
    VALUES (v_fence, v_emp, v_from, v_to, CreatedBy) RETURNING AllocationId INTO v_id;
    RETURN v_id;
END $$;

-- The allocations overlapping the dates, by employee name and code (parts, empty for all). The
-- ManualTimeEntry_* columns are the grid's time columns, empty for an allocation.
CREATE FUNCTION TA_SP_SelectGeoFencingGrid(EmployeeName text, FromDate timestamp, ToDate timestamp, EmployeeId text)
RETURNS TABLE("AllocationId" int, "EmpId" int, "Employee_Code_Id" text, "Employee_Name" text, "Fencing_Name" text,
    "FromDate" text, "ToDate" text, "ManualTimeEntry_InTime" text, "ManualTimeEntry_OutTime" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT g.AllocationId, e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           f.Fencing_Name::text, to_char(g.FromDate, 'MM/DD/YYYY'), to_char(g.ToDate, 'MM/DD/YYYY'), NULL::text, NULL::text
    FROM TA_Tbl_GeoFencingEmployee g
    JOIN TA_Tbl_Employee e ON e.Employee_Id = g.EmployeeId
    JOIN TA_Tbl_GeoFencing f ON f.FencingId = g.FencingId
    WHERE g.FromDate <= ToDate::date AND g.ToDate >= FromDate::date
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (coalesce(EmployeeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeId || '%')
    ORDER BY e.Employee_Code_Id, g.FromDate;
END $$;

-- The corners of the geofence allocated to the employee (auto id) on the date, in the geofence's
-- order of landmarks.
CREATE FUNCTION TA_SP_GetEmployeeAllocatedFencingDetails(EmployeeId int, ShiftDate text, Mode text)
RETURNS TABLE("FencingId" int, "Fencing_Name" text, "LandmarkId" int, "latitude" text, "longitude" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT f.FencingId, f.Fencing_Name::text, l.LandmarkId, l.Latitude::text, l.Longitude::text
    FROM TA_Tbl_GeoFencingEmployee g
    JOIN TA_Tbl_GeoFencing f ON f.FencingId = g.FencingId
    CROSS JOIN LATERAL unnest(string_to_array(f.LandmarkIds, ',')) WITH ORDINALITY AS c(id, n)
    JOIN TA_Tbl_Landmark l ON l.LandmarkId::text = trim(c.id)
    WHERE g.EmployeeId = EmployeeId AND nullif(trim(ShiftDate), '')::date BETWEEN g.FromDate AND g.ToDate
    ORDER BY c.n;
END $$;

-------------------------------------------------------------------------------------------------
-- T29 geo attendance and the self manual entry
-------------------------------------------------------------------------------------------------
-- Geo punches keep where they were made; entry type 3 marks them. The self manual entry writes the
-- in/out date as the page's full date and time text ("12/14/2026 12:00:00 AM"), longer than 20.
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS Latitude varchar(30);
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS Longitude varchar(30);
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS Address varchar(500);
ALTER TABLE TA_Tbl_ManualEntry ALTER COLUMN InDate TYPE varchar(30), ALTER COLUMN OutDate TYPE varchar(30);

CREATE FUNCTION TA_SP_GetCurrentYear()
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1
                     ORDER BY y.YearSettings_Id DESC LIMIT 1), 0);
$$;

-- A geo punch, stored as TA_SP_InsertManualEntry stores a punch, with its position. Refused: an
-- unknown employee. A second punch of the same kind in the same minute is the same punch (a repeated
-- click) and is not stored again.
CREATE FUNCTION TA_SP_InsertGeoAttendanceManualEntry(EmployeeId text, PunchDate timestamp, InDate text, InTime text,
    InPunchType text, OutDate text, OutTime text, OutPunchType text, InTerminal int, OutTerminal int,
    Reason text, ApprovedBy int, WorkFlowStatus text, WorkFlowDate text, AddedBy int,
    YearSettingsId text, SpecialEntry int, EntryType int, Latitude text, Longitude text, Address text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = EmployeeId AND e.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Employee ID does not exist';
    END IF;
    IF EXISTS (SELECT 1 FROM TA_Tbl_ManualEntry m WHERE m.EmployeeId = EmployeeId AND m.PunchDate = PunchDate::date
               AND coalesce(m.InDate, '') = coalesce(nullif(InDate, ''), '') AND coalesce(m.InTime, '') = coalesce(nullif(InTime, ''), '')
               AND coalesce(m.InPunchType, '') = coalesce(nullif(InPunchType, ''), '')
               AND coalesce(m.OutDate, '') = coalesce(nullif(OutDate, ''), '') AND coalesce(m.OutTime, '') = coalesce(nullif(OutTime, ''), '')
               AND coalesce(m.OutPunchType, '') = coalesce(nullif(OutPunchType, ''), '')) THEN
        RETURN;
    END IF;
    INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, OutDate, OutTime,
        OutPunchType, InTerminal, OutTerminal, Reason, ApprovedBy, WorkFlowStatus, WorkFlowDate, AddedBy,
        YearSettingsId, SpecialEntry, EntryType, Latitude, Longitude, Address)
    VALUES (EmployeeId, PunchDate::date, nullif(InDate, ''), nullif(InTime, ''), nullif(InPunchType, ''),
        nullif(OutDate, ''), nullif(OutTime, ''), nullif(OutPunchType, ''), InTerminal, OutTerminal, Reason,
        ApprovedBy, WorkFlowStatus, WorkFlowDate, AddedBy, nullif(YearSettingsId, '')::int, SpecialEntry, EntryType,
        nullif(trim(Latitude), ''), nullif(trim(Longitude), ''), nullif(trim(Address), ''));
END $$;

-- Today's geo punches of the employee (code; empty for every employee), latest first.
CREATE FUNCTION TA_SP_GetEmployeeLiveAttendance(FromDate text, EmployeeCodeId text, ShiftDate text, ToDate text,
    AbsentStatus text, UserGroupName text, LevelRights text, Grade text, LevelId int, Alpha text, SearchType int, EmpAutoId int)
RETURNS TABLE("ManualTimeEntry_Id" int, "ManualTimeEntry_Date" text, "Emp_Id" int, "Employee_Code_Id" text, "PunchType" text,
    "PunchTime" text, "Latitude_value" text, "Longitude_value" text, "ManualTimeEntry_Status" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT m.ManualEntryId, to_char(m.PunchDate, 'MM/DD/YYYY'), e.Employee_Id, e.Employee_Code_Id::text,
           coalesce(m.InPunchType, m.OutPunchType)::text, coalesce(m.InTime, m.OutTime)::text,
           m.Latitude::text, m.Longitude::text, coalesce(m.WorkFlowStatus, 'Pending')::text
    FROM TA_Tbl_ManualEntry m
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = m.EmployeeId
    WHERE m.EntryType = 3 AND m.PunchDate = current_date
      AND (coalesce(EmployeeCodeId, '') = '' OR m.EmployeeId = EmployeeCodeId)
    ORDER BY m.ManualEntryId DESC;
END $$;

-- A punch's date and time from the texts the pages store (dates MM/dd/yyyy or yyyy/MM/dd, with or
-- without a time; times HH:mm[:ss], with or without AM/PM or a date); NULL when they say none.
CREATE FUNCTION TA_Fn_PunchAt(PunchDate text, PunchTime text)
RETURNS timestamp LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
    IF coalesce(trim(PunchDate), '') = '' THEN
        RETURN NULL;
    END IF;
    RETURN PunchDate::date + coalesce(nullif(trim(PunchTime), ''), '00:00')::time;
EXCEPTION WHEN others THEN
    RETURN NULL;
END $$;

-------------------------------------------------------------------------------------------------
-- T28 timesheets
-------------------------------------------------------------------------------------------------
-- An employee's hours on a project task on a day (SpentHours as H:mm); IsSubmitted once the day is
-- submitted for approval (Status Pending or Forwarded as the employee's approvers say).
CREATE TABLE TA_Tbl_TimeSheetEntry (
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

-- Spent time as hours and minutes (H:mm) or hours (a number) in minutes; other text is refused.
CREATE FUNCTION TA_Fn_SpentMinutes(SpentHours text)
RETURNS int LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
    IF trim(SpentHours) ~ '^\d{1,2}:\d{2}$' AND split_part(trim(SpentHours), ':', 2)::int < 60 THEN
        RETURN split_part(trim(SpentHours), ':', 1)::int * 60 + split_part(trim(SpentHours), ':', 2)::int;
    ELSIF trim(SpentHours) ~ '^\d{1,2}(\.\d+)?$' THEN
        RETURN round(trim(SpentHours)::numeric * 60)::int;
    END IF;
    RAISE EXCEPTION 'Spent hours must be given as hours and minutes (HH:mm)';
END $$;

CREATE FUNCTION TA_SP_FillProjectFilter()
RETURNS TABLE("Project_Id" int, "Project_Name" text) LANGUAGE sql AS $$
    SELECT p.Project_Id, p.Project_Name::text FROM TA_Tbl_Project p
    WHERE p.IsDeleted = 0 AND coalesce(p.Project_Status, '') NOT IN ('Completed', 'Closed')
    ORDER BY p.Project_Name;
$$;

CREATE FUNCTION TA_SP_GetTaskDetailsUsingProject_Task(ProjectId bigint, TaskId bigint)
RETURNS TABLE("TaskID" int, "TaskName" text, "TaskHours" text) LANGUAGE sql AS $$
    SELECT t.TaskID, t.TaskName::text, t.Hours::text FROM TA_Tbl_ProjectTask t
    WHERE t.Project_Id = $1 AND (coalesce($2, 0) = 0 OR t.TaskID = $2)
    ORDER BY t.TaskID;
$$;

CREATE FUNCTION TA_SP_GetCurrentDateProgressDetails(EntryDate text, EmployeeId bigint)
RETURNS TABLE("ProjectTaskID" int, "ProjectID" int, "Project_Name" text, "TaskID" int, "TaskName" text, "TaskHours" text,
    "TaskDescription" text, "SpentHours" text, "SpentMinuts" int, "Status" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT s.ProjectTaskID, s.Project_Id, p.Project_Name::text, s.TaskID, t.TaskName::text, s.TaskHours::text,
           s.TaskDescription::text, s.SpentHours::text, s.SpentMinutes, s.Status::text
    FROM TA_Tbl_TimeSheetEntry s
    JOIN TA_Tbl_Project p ON p.Project_Id = s.Project_Id
    LEFT JOIN TA_Tbl_ProjectTask t ON t.Project_Id = s.Project_Id AND t.TaskID = s.TaskID
    WHERE s.Employee_Id = EmployeeId AND s.EntryDate = nullif(trim(EntryDate), '')::date
    ORDER BY s.ProjectTaskID;
END $$;

CREATE FUNCTION TA_SP_ValidateTimeSheetAlreadyAvailable(EntryDate text, EmployeeId bigint)
RETURNS TABLE("ProjectTaskID" int) LANGUAGE sql AS $$
    SELECT s.ProjectTaskID FROM TA_Tbl_TimeSheetEntry s
    WHERE s.Employee_Id = $2 AND s.EntryDate = nullif(trim($1), '')::date AND s.IsSubmitted = 1;
$$;

-- Mode I adds the task's entry for the day, U changes it; the day holds one entry of a task (the
-- page's change finds it by the task), so a task added again that day changes its entry. A day
-- already submitted takes no change, nor does a day in the future; the task must belong to the
-- project.
CREATE FUNCTION TA_SP_InsertTimesheetEntry(TaskId bigint, ProjectId bigint, TaskHours text, TaskDescription text, SpentHours text,
    EmployeeId bigint, Status text, EntryDate text, Mode text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_date date := nullif(trim(EntryDate), '')::date;
    v_minutes int := TA_Fn_SpentMinutes(SpentHours);
BEGIN
    IF v_date IS NULL OR v_date > current_date THEN
        RAISE EXCEPTION 'Timesheet entry should not be allowed to enter for future date';
    END IF;
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_ProjectTask t WHERE t.Project_Id = ProjectId AND t.TaskID = TaskId) THEN
        RAISE EXCEPTION 'The task is not a task of the project';
    END IF;
    IF EXISTS (SELECT 1 FROM TA_Tbl_TimeSheetEntry s WHERE s.Employee_Id = EmployeeId AND s.EntryDate = v_date AND s.IsSubmitted = 1) THEN
        RAISE EXCEPTION 'Timesheet entry is already entered for this date';
    END IF;
    IF Mode = 'U' OR EXISTS (SELECT 1 FROM TA_Tbl_TimeSheetEntry s WHERE s.Employee_Id = EmployeeId AND s.EntryDate = v_date
                             AND s.Project_Id = ProjectId AND s.TaskID = TaskId) THEN
        UPDATE TA_Tbl_TimeSheetEntry s SET TaskHours = TA_SP_InsertTimesheetEntry.TaskHours,
            TaskDescription = TA_SP_InsertTimesheetEntry.TaskDescription, SpentHours = trim(TA_SP_InsertTimesheetEntry.SpentHours),
            SpentMinutes = v_minutes, Status = TA_SP_InsertTimesheetEntry.Status
        WHERE s.Employee_Id = EmployeeId AND s.EntryDate = v_date AND s.Project_Id = ProjectId AND s.TaskID = TaskId;
    ELSE
        INSERT INTO TA_Tbl_TimeSheetEntry (Employee_Id, EntryDate, Project_Id, TaskID, TaskHours, TaskDescription, SpentHours,
            SpentMinutes, Status)
        VALUES (EmployeeId, v_date, ProjectId, TaskId, TaskHours, TaskDescription, trim(SpentHours), v_minutes, Status);
    END IF;
END $$;

CREATE FUNCTION TA_SP_DeleteProgressTaskDetails(ProjectTaskId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_TimeSheetEntry s WHERE s.ProjectTaskID = $1 AND s.IsSubmitted = 0;
$$;

-- Submits the day: refused when the day's entries add up to more than 24 hours.
CREATE FUNCTION TA_SP_FinalProgressUpdation(EntryDate text, EmployeeId bigint)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_date date := nullif(trim(EntryDate), '')::date;
BEGIN
    IF (SELECT coalesce(sum(s.SpentMinutes), 0) FROM TA_Tbl_TimeSheetEntry s WHERE s.Employee_Id = EmployeeId AND s.EntryDate = v_date) > 1440 THEN
        RAISE EXCEPTION 'You have entered timesheet more than 24 hours, please correct the timing';
    END IF;
    UPDATE TA_Tbl_TimeSheetEntry s SET IsSubmitted = 1, SubmittedDate = localtimestamp
    WHERE s.Employee_Id = EmployeeId AND s.EntryDate = v_date AND s.IsSubmitted = 0;
END $$;

