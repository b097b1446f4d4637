-- Manual time entries (T08): the list, the entry of missed punches and their deletion. The punches
-- themselves are rows of TA_Tbl_ManualEntry (20_Menu.sql): employee code, punch date, in and/or
-- out date, time and punch type, terminal (787 = web punch), reason and workflow status.

-- The manual entries for the list, filtered by employee name, code, card number, entry type (1 manual,
-- 2 on duty, 0 all) and punch dates (MM/dd/yyyy, both or neither); a group of individual users sees
-- only the signed-in employee's own entries.
CREATE FUNCTION TA_SP_SelectManualTimeEntry(EmployeeName text, EmployeeId text, SwipeCardNo text, EntryType int,
    StartDate text, EndDate text, UserGroupName text, EmpAutoId int)
RETURNS TABLE("ManualTimeEntry_Id" int, "Employee_Code_Id" text, "Employee_Name" text,
    "ManualTimeEntry_InPunchType" text, "InDate" text, "ManualTimeEntry_InTime" text,
    "ManualTimeEntry_OutPunchType" text, "OutDate" text, "ManualTimeEntry_OutTime" text,
    "ManualTimeEntry_Reason" text, "ManualTimeEntry_Status" text, "Mdate" text, "ManualTimeEntry_Source" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_individual int := (SELECT coalesce(max(g.IndividualUsers), 0) FROM TA_Tbl_Usergroup g
                         WHERE g.groupName = UserGroupName AND g.IsDeleted = 0);
BEGIN
    RETURN QUERY
    SELECT m.ManualEntryId, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           m.InPunchType::text, m.InDate::text, m.InTime::text, m.OutPunchType::text, m.OutDate::text, m.OutTime::text,
           m.Reason::text, coalesce(m.WorkFlowStatus, 'Pending')::text, to_char(m.PunchDate, 'MM/DD/YYYY'),
           CASE WHEN m.InTerminal = 787 OR m.OutTerminal = 787 THEN 'Web' ELSE 'Manual' END
    FROM TA_Tbl_ManualEntry m
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = m.EmployeeId
    WHERE (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (coalesce(EmployeeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeId || '%')
      AND (coalesce(SwipeCardNo, '') = '' OR e.SwipeCardNo = SwipeCardNo)
      AND (coalesce(EntryType, 0) = 0 OR m.EntryType = EntryType - 1)
      AND (coalesce(StartDate, '') = '' OR coalesce(EndDate, '') = ''
           OR m.PunchDate BETWEEN StartDate::date AND EndDate::date)
      AND (v_individual = 0 OR e.Employee_Id = EmpAutoId)
    ORDER BY m.PunchDate DESC, m.ManualEntryId DESC;
END $$;

-- Records a missed punch pair (or one side of it) as a pending manual entry and returns its id.
-- Refused: an unknown employee, a punch in the future, an out punch not after the in punch or more
-- than 24 hours after it, and a punch the employee already has at that date and time.
CREATE FUNCTION TA_SP_AddManualTimeEntry(EmployeeId text, InDate text, InTime text, InPunchType text,
    OutDate text, OutTime text, OutPunchType text, Reason text, AddedBy int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_in timestamp;
    v_out timestamp;
    v_id int;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = EmployeeId AND e.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Employee ID does not exist';
    END IF;
    IF coalesce(InDate, '') <> '' THEN v_in := InDate::date + InTime::time; END IF;
    IF coalesce(OutDate, '') <> '' THEN v_out := OutDate::date + OutTime::time; END IF;
    IF v_in > localtimestamp OR v_out > localtimestamp THEN
        RAISE EXCEPTION 'Punch time cannot be in the future';
    END IF;
    IF v_in IS NOT NULL AND v_out IS NOT NULL AND (v_out <= v_in OR v_out - v_in > interval '24 hours') THEN
        RAISE EXCEPTION 'Out time must be after in time and within 24 hours';
    END IF;
    IF EXISTS (SELECT 1 FROM TA_Tbl_ManualEntry m WHERE m.EmployeeId = EmployeeId
               AND ((v_in IS NOT NULL AND m.InDate IS NOT NULL AND m.InDate::date + m.InTime::time = v_in)
                 OR (v_out IS NOT NULL AND m.OutDate IS NOT NULL AND m.OutDate::date + m.OutTime::time = v_out))) THEN
        RAISE EXCEPTION 'Manual entry already added for this date and time';
    END IF;
    INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType,
        Reason, WorkFlowStatus, WorkFlowDate, AddedBy, YearSettingsId)
    VALUES (EmployeeId, coalesce(v_in, v_out)::date, to_char(v_in, 'MM/DD/YYYY'), to_char(v_in, 'HH24:MI:SS'),
        CASE WHEN v_in IS NULL THEN NULL ELSE InPunchType END, to_char(v_out, 'MM/DD/YYYY'), to_char(v_out, 'HH24:MI:SS'),
        CASE WHEN v_out IS NULL THEN NULL ELSE OutPunchType END, Reason, 'Pending',
        to_char(localtimestamp, 'MM/DD/YYYY HH24:MI:SS'), AddedBy,
        (SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 ORDER BY y.YearSettings_Id DESC LIMIT 1))
    RETURNING ManualEntryId INTO v_id;
    RETURN v_id;
END $$;

-- Deletes a manual entry; the page allows an approved one only to SuperAdmin and special rights.
CREATE FUNCTION TA_SP_DeleteManualTimeEntry(ManualTimeEntryId int, DeletedBy int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_ManualEntry WHERE ManualEntryId = ManualTimeEntryId;
$$;

-- Sanction of manual time entries (T09) ---------------------------------------------------------

ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS Remarks varchar(500);

-- The manual entries waiting for (or given) a decision, for the approval pop-up: status ('All' or
-- empty for any), punch dates, employee code, name and card, and the levels given (comma-separated,
-- empty for all). AllEmployees = 0 keeps them to the approver's own: entries of the employees who
-- report to the approver, and forwarded (or later) entries of those whose sanction authority the
-- approver is. In and out as "MM/dd/yyyy - hh:mm:ss AM", the four parts the pop-up splits.
-- SelectedRecords starts at 0 for the page's ticks.
CREATE FUNCTION TA_SP_GetManualEntrySanctionDetails(EmpAutoId int, LevelId text, Status text, EmployeeId text,
    EmployeeName text, EmployeeCategory int, EmployeeType int, FromDate text, ToDate text, SwipeCard text,
    UserGroupName text, ParentLevelId int, AllEmployees int)
RETURNS TABLE("ManualTimeEntry_Id" int, "name" text, "Employee_Code_Id" text, "Employee_FirstName" text,
    "ManualTimeEntry_Date" text, "InDateTime" text, "OutDateTime" text, "ManualTimeEntry_Status" text,
    "ManualTimeEntry_Reason" text, "SelectedRecords" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT m.ManualEntryId, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           e.Employee_Code_Id::text, e.Employee_FirstName::text, to_char(m.PunchDate, 'MM/DD/YYYY'),
           coalesce(to_char(nullif(m.InDate, '')::date, 'MM/DD/YYYY') || ' - ' || to_char(TA_Fn_TimeOfDay(m.InTime), 'HH12:MI:SS AM'), ''),
           coalesce(to_char(nullif(m.OutDate, '')::date, 'MM/DD/YYYY') || ' - ' || to_char(TA_Fn_TimeOfDay(m.OutTime), 'HH12:MI:SS AM'), ''),
           coalesce(m.WorkFlowStatus, 'Pending')::text, m.Reason::text, 0
    FROM TA_Tbl_ManualEntry m
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = m.EmployeeId AND e.IsDeleted = 0
    WHERE (coalesce(Status, '') IN ('', 'All') OR coalesce(m.WorkFlowStatus, 'Pending') = Status)
      AND m.PunchDate BETWEEN FromDate::date AND ToDate::date
      AND (coalesce(EmployeeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeId || '%')
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (coalesce(SwipeCard, '') = '' OR e.SwipeCardNo = SwipeCard)
      AND (coalesce(LevelId, '') = '' OR EXISTS (
            SELECT 1 FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = e.Employee_Id
              AND el.LevelId = ANY (string_to_array(LevelId, ',')::int[])))
      AND (AllEmployees = 1 OR e.Reporting_To = EmpAutoId
           OR (e.Leave_Sanc_Authority = EmpAutoId AND m.WorkFlowStatus IN ('Forwarded', 'Approved', 'Rejected')))
    ORDER BY m.PunchDate, e.Employee_Code_Id, m.ManualEntryId;
END $$;

-- Gives the ticked entries (DataTable XML holding ManualTimeEntry_Id elements) the status, remarks
-- and approver. An entry already approved or rejected changes only for SuperAdmin or a group with
-- special rights; the others are counted as already processed and left as they are.
CREATE FUNCTION TA_SP_UpdateManualTimeEntrySanction_Group(Status text, Remarks text, ApprovedBy int, XmlData text)
RETURNS TABLE("UpdateCount" int, "ProcessedDataCount" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_ids int[] := (SELECT array_agg(x::text::int) FROM unnest(xpath('//ManualTimeEntry_Id/text()', XmlData::xml)) x);
    v_special boolean := EXISTS (SELECT 1 FROM TA_Tbl_Employee e JOIN TA_Tbl_Usergroup g ON g.groupId = e.UserGroup_Id
                                 WHERE e.Employee_Id = ApprovedBy AND (g.groupName = 'SuperAdmin' OR g.hasSpecialRights = 1));
    v_processed int;
    v_updated int;
BEGIN
    SELECT count(*) INTO v_processed FROM TA_Tbl_ManualEntry m
    WHERE m.ManualEntryId = ANY (v_ids) AND m.WorkFlowStatus IN ('Approved', 'Rejected') AND NOT v_special;
    UPDATE TA_Tbl_ManualEntry m SET WorkFlowStatus = Status, Remarks = TA_SP_UpdateManualTimeEntrySanction_Group.Remarks,
        ApprovedBy = TA_SP_UpdateManualTimeEntrySanction_Group.ApprovedBy, WorkFlowDate = to_char(localtimestamp, 'MM/DD/YYYY HH24:MI:SS')
    WHERE m.ManualEntryId = ANY (v_ids) AND (v_special OR coalesce(m.WorkFlowStatus, 'Pending') NOT IN ('Approved', 'Rejected'));
    GET DIAGNOSTICS v_updated = ROW_COUNT;
    RETURN QUERY SELECT v_updated, v_processed;
END $$;

-- Self clock-in (T29) ---------------------------------------------------------------------------

-- How many live punch types of each kind are set up (TA_Tbl_PunchType.PunchType, written with or
-- without the space: ShiftIn or Shift In, ...); the web clock-in page shows a button for each kind.
CREATE FUNCTION TA_SP_CheckingPunchTypes_Available()
RETURNS TABLE("ShiftIn" int, "ShiftOut" int, "LunchOut" int, "LunchIn" int, "BreakOut" int, "BreakIn" int)
LANGUAGE sql AS $$
    SELECT count(*) FILTER (WHERE k IN ('shiftin', 'in'))::int, count(*) FILTER (WHERE k IN ('shiftout', 'out'))::int,
           count(*) FILTER (WHERE k = 'lunchout')::int, count(*) FILTER (WHERE k = 'lunchin')::int,
           count(*) FILTER (WHERE k = 'breakout')::int, count(*) FILTER (WHERE k = 'breakin')::int
    FROM (SELECT lower(replace(p.PunchType, ' ', '')) AS k FROM TA_Tbl_PunchType p WHERE NOT p.IsDeleted) t;
$$;

-- Raw swipes and their void flag (T19) -----------------------------------------------------------

-- One swipe as a terminal sent it: the card, the employee it maps to (none when the card is not
-- mapped), the punch date and time, the punch type, the terminal and where it came from; IsVoid
-- marks a swipe that attendance processing ignores, IsProcessed = 0 one to (re)process.
CREATE TABLE IF NOT EXISTS TA_Tbl_RawData (
    Clk_ID           serial PRIMARY KEY,
    Employee_Code_Id varchar(50),
    CardNo           varchar(50),
    PunchDate        date NOT NULL,
    PunchTime        time NOT NULL,
    PunchType        varchar(50),
    Terminal_Id      int,
    Source           varchar(20) NOT NULL DEFAULT 'Device',
    IsVoid           boolean NOT NULL DEFAULT false,
    IsProcessed      int NOT NULL DEFAULT 0
);

-- The swipes for the swipes-handling list: employee code, name, category, type and card, punch
-- dates (MM/dd/yyyy, either may be empty), mapped (to an employee) or not, void or not, within the
-- levels given (swipes of unmapped cards belong to no level); an individual user's group sees only
-- the signed-in employee's own swipes.
CREATE FUNCTION TA_SP_SelectPunches(EmpAutoId int, EmployeeId text, FullName text, EmpCategory int, EmpType int,
    FromDate text, ToDate text, SwipesType text, VoidUnVoid text, LevelNode text, SwipeCard text, UserGroupName text,
    ParentLevelId int)
RETURNS TABLE("Clk_ID" int, "Employee_Code_Id" text, "name" text, "InDate" text, "InTime" text, "IsVoid" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_individual int := (SELECT coalesce(max(g.IndividualUsers), 0) FROM TA_Tbl_Usergroup g
                         WHERE g.groupName = UserGroupName AND g.IsDeleted = 0);
BEGIN
    RETURN QUERY
    SELECT r.Clk_ID, coalesce(e.Employee_Code_Id, r.Employee_Code_Id, '')::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           to_char(r.PunchDate, 'MM/DD/YYYY'), to_char(r.PunchTime, 'HH24:MI:SS'),
           CASE WHEN r.IsVoid THEN 'True' ELSE 'False' END
    FROM TA_Tbl_RawData r
    LEFT JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = r.Employee_Code_Id AND e.IsDeleted = 0
    WHERE (coalesce(FromDate, '') = '' OR r.PunchDate >= FromDate::date)
      AND (coalesce(ToDate, '') = '' OR r.PunchDate <= ToDate::date)
      AND (coalesce(EmployeeId, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeId || '%')
      AND (coalesce(FullName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || FullName || '%')
      AND (coalesce(EmpCategory, 0) = 0 OR e.CategoryId = EmpCategory)
      AND (coalesce(EmpType, 0) = 0 OR e.TypeId = EmpType)
      AND (coalesce(SwipeCard, '') = '' OR r.CardNo = SwipeCard)
      AND (coalesce(SwipesType, 'All') = 'All' OR (SwipesType = 'Mapped') = (e.Employee_Id IS NOT NULL))
      AND (coalesce(VoidUnVoid, 'All') = 'All' OR (VoidUnVoid = 'Void') = r.IsVoid)
      AND (coalesce(LevelNode, '') = '' OR e.Employee_Id IS NULL OR EXISTS (
            SELECT 1 FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = e.Employee_Id
              AND el.LevelId = ANY (string_to_array(LevelNode, ',')::int[])))
      AND (v_individual = 0 OR e.Employee_Id = EmpAutoId)
    ORDER BY r.PunchDate, r.PunchTime, r.Clk_ID;
END $$;

-- Voids ('Void') or restores ('UnVoid') swipes; a changed swipe is due for processing again.
CREATE FUNCTION TA_Fn_SetSwipesVoid(Ids int[], Flag text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Flag NOT IN ('Void', 'UnVoid') THEN
        RAISE EXCEPTION 'Unknown swipe flag %', Flag;
    END IF;
    UPDATE TA_Tbl_RawData r SET IsVoid = (Flag = 'Void'), IsProcessed = 0
    WHERE r.Clk_ID = ANY (Ids) AND r.IsVoid <> (Flag = 'Void');
END $$;

CREATE FUNCTION TA_SP_UpdateSwipes(ClkId int, Flag text)
RETURNS void LANGUAGE sql AS $$ SELECT TA_Fn_SetSwipesVoid(ARRAY[ClkId], Flag); $$;

-- The swipes of a DataTable's XML (Clk_ID elements).
CREATE FUNCTION TA_SP_UpdateSwipes_Group(Flag text, XmlData text)
RETURNS void LANGUAGE sql AS $$
    SELECT TA_Fn_SetSwipesVoid((SELECT array_agg(x::text::int) FROM unnest(xpath('//Clk_ID/text()', XmlData::xml)) x), Flag);
$$;

-- One manual entry for the view, modify and sanction pages; the entrance is the one holding the in
-- (else the out) terminal; an entry type 1 is an on-duty entry.
CREATE FUNCTION TA_SP_SelectManualEntryById(ManualTimeEntryId int)
RETURNS TABLE("ManualTimeEntry_Id" int, "Employee_Code_Id" text, "Employee_Name" text, "Mdate" text, "InDate" text,
    "ManualTimeEntry_InTime" text, "ManualTimeEntry_InPunchType" text, "OutDate" text, "ManualTimeEntry_OutTime" text,
    "ManualTimeEntry_OutPunchType" text, "ManualTimeEntry_Reason" text, "ManualTimeEntry_Remarks" text,
    "ManualTimeEntry_Status" text, "Entrance_Id" int, "Entrance_Name" text, "ManualTimeEntry_InReaderID" int,
    "ManualTimeEntry_OutReaderID" int, "IsOnDuty" text)
LANGUAGE sql AS $$
    SELECT m.ManualEntryId, m.EmployeeId::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           to_char(m.PunchDate, 'MM/DD/YYYY'), m.InDate::text, m.InTime::text, m.InPunchType::text, m.OutDate::text,
           m.OutTime::text, m.OutPunchType::text, m.Reason::text, m.Remarks::text, coalesce(m.WorkFlowStatus, 'Pending')::text,
           en.Entrance_Id, en.Entrance_Name::text, nullif(m.InTerminal, 0), nullif(m.OutTerminal, 0),
           CASE WHEN m.EntryType = 1 THEN 'True' ELSE 'False' END
    FROM TA_Tbl_ManualEntry m
    LEFT JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = m.EmployeeId
    LEFT JOIN LATERAL (SELECT x.Entrance_Id, x.Entrance_Name FROM TA_Tbl_EntranceTerminal et
                       JOIN TA_Tbl_Entrance x ON x.Entrance_Id = et.Entrance_Id
                       WHERE et.Terminal_Id IN (m.InTerminal, m.OutTerminal) ORDER BY et.Terminal_Id = m.InTerminal DESC LIMIT 1) en ON true
    WHERE m.ManualEntryId = TA_SP_SelectManualEntryById.ManualTimeEntryId;
$$;

-- Attendance processing (T20) sets IsProcessed on the manual entries it has used; 0 = not yet (or
-- due again).
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS IsProcessed int NOT NULL DEFAULT 0;

-- One entry's new status, remarks and approver, unless processing has used it: 1 then, and the
-- entry stays as it is; 0 when it was changed.
CREATE FUNCTION TA_SP_UpdateManualTimeEntrySanction(ManualTimeEntryId int, Status text, Remarks text, ApprovedBy int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_ManualEntry m WHERE m.ManualEntryId = ManualTimeEntryId AND m.IsProcessed = 1) THEN
        RETURN 1;
    END IF;
    UPDATE TA_Tbl_ManualEntry m SET WorkFlowStatus = Status, Remarks = TA_SP_UpdateManualTimeEntrySanction.Remarks,
        ApprovedBy = TA_SP_UpdateManualTimeEntrySanction.ApprovedBy, WorkFlowDate = to_char(localtimestamp, 'MM/DD/YYYY HH24:MI:SS')
    WHERE m.ManualEntryId = ManualTimeEntryId;
    RETURN 0;
END $$;

-- How many live employees report to the employee (auto id), and how many have it as sanction
-- authority.
CREATE FUNCTION TA_SP_GetRecordsCountLeaveReportingTo(EmployeeId int)
RETURNS TABLE("RecordsCount" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e WHERE e.Reporting_To = EmployeeId AND e.IsDeleted = 0;
$$;

CREATE FUNCTION TA_SP_GetRecordsCountLeaveSanction(EmployeeId int)
RETURNS TABLE("RecordsCount" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e WHERE e.Leave_Sanc_Authority = EmployeeId AND e.IsDeleted = 0;
$$;
