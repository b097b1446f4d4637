-- Permission and on-duty sanction view and modify pages (T05, T06, T07): the remarks given on a
-- request as it goes through the approval, the decision on an on-duty request (its days follow and
-- are processed again; the requests a sanctioner sees: 75_approvals_inbox.sql), the employee's approvers.

-- Permission sanction (T05) ------------------------------------------------------------------------


-- On-duty sanction (T07) ---------------------------------------------------------------------------


-- A decision on an on-duty request: its days get the status, remarks and decider (the request
-- follows them, 64_permissions_onduty.sql's trigger) and are processed again when approved or no longer
-- approved. Refused for a request deleted or unknown, an unknown status and the employee's own.
CREATE OR REPLACE FUNCTION TA_SP_UpdateOndutyEntrySanction_Approvel(OnDutyId int, Status text, Remarks text, ApprovedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE o TA_Tbl_OnDuty; v_emp int; d record;
BEGIN
    SELECT * INTO o FROM TA_Tbl_OnDuty x WHERE x.OnDutyId = OnDutyId;
    IF o.OnDutyId IS NULL OR o.IsDeleted = 1 THEN
        RAISE EXCEPTION 'On duty entry does not exist';
    END IF;
    IF Status NOT IN ('Pending', 'Forwarded', 'Approved', 'Rejected', 'Resend', 'Reply') THEN
        RAISE EXCEPTION 'Unknown on duty status %', Status;
    END IF;
    -- a decided request is not decided again, except by SuperAdmin or a group with special rights
    IF o.Status NOT IN ('Pending', 'Forwarded') AND NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e JOIN TA_Tbl_Usergroup g ON g.groupId = e.UserGroup_Id
            WHERE e.Employee_Id = ApprovedBy AND (g.groupName = 'SuperAdmin' OR g.hasSpecialRights = 1)) THEN
        RETURN;
    END IF;
    SELECT e.Employee_Id INTO v_emp FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = o.EmployeeId;
    IF v_emp = ApprovedBy THEN
        RAISE EXCEPTION 'An on duty entry cannot be sanctioned by its own employee';
    END IF;
    UPDATE TA_Tbl_ManualEntry m SET WorkFlowStatus = Status, Remarks = nullif(Remarks, ''),
        ApprovedBy = CASE WHEN Status IN ('Approved', 'Rejected') THEN ApprovedBy ELSE m.ApprovedBy END,
        WorkFlowDate = to_char(localtimestamp, 'MM/DD/YYYY HH24:MI:SS'), IsProcessed = 0
    WHERE m.OnDutyId = OnDutyId AND m.EntryType = 2;
    UPDATE TA_Tbl_OnDuty x SET Status = TA_SP_UpdateOndutyEntrySanction_Approvel.Status, Remarks = coalesce(nullif(Remarks, ''), x.Remarks),
        ApprovedBy = CASE WHEN Status IN ('Approved', 'Rejected') THEN ApprovedBy ELSE x.ApprovedBy END,
        ApprovedDate = CASE WHEN Status IN ('Approved', 'Rejected') THEN now() ELSE x.ApprovedDate END
    WHERE x.OnDutyId = OnDutyId;
    IF Status = 'Approved' OR o.Status = 'Approved' THEN
        FOR d IN SELECT DISTINCT m.PunchDate FROM TA_Tbl_ManualEntry m WHERE m.OnDutyId = OnDutyId AND m.PunchDate <= current_date LOOP
            IF TA_Fn_ProcessDay(o.EmployeeId, d.PunchDate) AND Status = 'Approved' THEN
                UPDATE TA_Tbl_ManualEntry x SET IsProcessed = 1 WHERE x.OnDutyId = OnDutyId AND x.PunchDate = d.PunchDate;
            END IF;
        END LOOP;
    END IF;
END $$;

-- Permission application of the Nordanix variant (T04) -------------------------------------------

-- The earlier permissions of the month printed with a new permission application.
CREATE TABLE IF NOT EXISTS TA_Tbl_PrevPermissionHours (
    PrevPermissionHoursId serial PRIMARY KEY,
    Permission_Id         int NOT NULL,
    PrevPermission_Id     int NOT NULL,
    Permission_Date       varchar(30),
    Permission_FromTime   varchar(30),
    Permission_ToTime     varchar(30),
    No_Of_Hours           varchar(10),
    Permission_Reason     text,
    Permission_AppliedDate varchar(30),
    UNIQUE (Permission_Id, PrevPermission_Id)
);

-- The employee's live permissions of the month of the day (MM/dd/yyyy), oldest first; then the
-- month's allowance of his leave policy and the hours already taken.
CREATE OR REPLACE FUNCTION TA_SP_SelectPrevPermissionDetails(EmployeeId text, PermissionDate text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_emp int := nullif(EmployeeId, '')::int;
    v_day date := to_date(PermissionDate, 'MM/DD/YYYY');
    c1 refcursor := 'permissions'; c2 refcursor := 'allowance';
BEGIN
    OPEN c1 FOR
    SELECT p.Permission_Id::text AS "Permission_Id", to_char(p.Permission_Date, 'MM/DD/YYYY') AS "Permission_Date",
           to_char(p.Permission_FromTime, 'HH12:MI AM') AS "Permission_FromTime", to_char(p.Permission_ToTime, 'HH12:MI AM') AS "Permission_ToTime",
           coalesce(p.Reason, '') AS "Permission_Reason", coalesce(p.NoOfHours, '')::text AS "No_Of_Hours",
           to_char(p.AddedDate, 'MM/DD/YYYY') AS "Permission_AppliedDate"
    FROM TA_Tbl_Permission p
    WHERE p.Employee_Id = v_emp AND p.IsDeleted = 0 AND p.Status <> 'Rejected'
      AND date_trunc('month', p.Permission_Date) = date_trunc('month', v_day)
    ORDER BY p.Permission_Date, p.Permission_FromTime;
    RETURN NEXT c1;
    OPEN c2 FOR
    SELECT coalesce((SELECT m."Permission_MaxHrs_Month" FROM TA_SP_GetMaxNoOfHours_ByLeavePolicy(v_emp) m LIMIT 1)::text, '') AS "Permission_MaxHrs_Month",
           TA_Fn_MinutesToHHMM(coalesce((SELECT sum(TA_Fn_HHMMToMinutes(p.NoOfHours)) FROM TA_Tbl_Permission p
                                         WHERE p.Employee_Id = v_emp AND p.IsDeleted = 0 AND p.Status <> 'Rejected'
                                           AND date_trunc('month', p.Permission_Date) = date_trunc('month', v_day)), 0)::int) AS "HoursTaken";
    RETURN NEXT c2;
END $$;

-- Refused for a permission (or an earlier one) that does not exist; kept once per pair.
CREATE OR REPLACE FUNCTION TA_SP_InsertPrevPermissionHours(PermissionId int, PrevPermissionId int, PermissionDate text, FromTime text,
    NoOfHours text, ToTime text, Reason text, AppliedDate text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Permission p WHERE p.Permission_Id = $1)
       OR NOT EXISTS (SELECT 1 FROM TA_Tbl_Permission p WHERE p.Permission_Id = $2) THEN
        RAISE EXCEPTION 'Permission does not exist';
    END IF;
    INSERT INTO TA_Tbl_PrevPermissionHours (Permission_Id, PrevPermission_Id, Permission_Date, Permission_FromTime, No_Of_Hours,
                                            Permission_ToTime, Permission_Reason, Permission_AppliedDate)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8) ON CONFLICT (Permission_Id, PrevPermission_Id) DO NOTHING;
END $$;

-- Payroll reprocess pop-up's own day-by-day recalculation (its ReProcess method, which the
-- pop-up's button does not call; the button rebuilds through 67_process.sql) ----------------------

-- The employee's (code) processed days in the period (M/d/yyyy); Type P = all of them.
CREATE OR REPLACE FUNCTION TA_SP_SelectUnProcessedData(Type text, EmployeeId text, FromDate text, ToDate text)
RETURNS TABLE("Process_Rec_ID" int, "Employee_Code_Id" text, "SwipeCardNo" text, "Date" timestamp, "InTime" text, "OutTime" text,
              "Attendance" text, "OT_Eligible" int) LANGUAGE sql AS $$
    SELECT p.ProcessedData_Id, p.Employee_Code_Id::text, coalesce(e.SwipeCardNo, e.CardNo, e.Employee_Code_Id)::text, p.Date,
           p.InTime::text, p.OutTime::text, p.LeaveType::text, coalesce(e.OT_Eligible, 0)
    FROM TA_Tbl_ProcessedData p JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id
    WHERE p.Employee_Code_Id = $2 AND p.Date::date BETWEEN $3::date AND $4::date
      AND ($1 = 'P' OR p.IsProcessed = 0)
    ORDER BY p.Date;
$$;

-- The in/out pairs of the card (code) on the day.
CREATE OR REPLACE FUNCTION TA_SP_GetClockDetails(SwipeCardNo text, Date text)
RETURNS TABLE("Clk_InDate" date, "Clk_InTime" text, "Clk_OutDate" date, "Clk_OutTime" text) LANGUAGE sql AS $$
    SELECT c.Clk_InDate, c.Clk_InTime::text, coalesce(c.ClockDate, c.Clk_InDate), c.Clk_OutTime::text
    FROM TA_Tbl_ClockDetails c JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = c.Clk_EmpId
    WHERE $1 IN (e.Employee_Code_Id, coalesce(e.SwipeCardNo, ''), coalesce(e.CardNo, '')) AND c.Clk_InDate = $2::date
    ORDER BY c.Clk_InTime;
$$;

-- The approved permission of the card (code) on the day.
CREATE OR REPLACE FUNCTION TA_SP_CheckPermission(SwipeCardNo text, Date text)
RETURNS TABLE("Permission_FromTime" timestamp, "Permission_ToTime" timestamp) LANGUAGE sql AS $$
    SELECT p.Permission_FromTime, p.Permission_ToTime FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    WHERE $1 IN (e.Employee_Code_Id, coalesce(e.SwipeCardNo, ''), coalesce(e.CardNo, '')) AND p.IsDeleted = 0
      AND p.Status = 'Approved' AND p.Permission_Date::date = $2::date
    ORDER BY p.Permission_FromTime;
$$;

-- The approved leave of the card (code) on the day: its first session.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeave(SwipeCardNo text, Date text)
RETURNS TABLE("Leave_SessionFrom" text) LANGUAGE sql AS $$
    SELECT l.Leave_SessionFrom::text FROM TA_Tbl_LeaveApplication l JOIN TA_Tbl_Employee e ON e.Employee_Id = l.Employee_Id
    WHERE $1 IN (e.Employee_Code_Id, coalesce(e.SwipeCardNo, ''), coalesce(e.CardNo, '')) AND l.IsDeleted = 0
      AND l.Status = 'Approved' AND $2::date BETWEEN l.Leave_FromDate AND l.Leave_ToDate;
$$;

-- The approved leave of the card (code) on the day: its type and kind.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveForDate(SwipeCardNo text, Date timestamp)
RETURNS TABLE("LeaveType_id" int, "Type" text) LANGUAGE sql AS $$
    SELECT l.LeaveType_Id, l.Type::text FROM TA_Tbl_LeaveApplication l JOIN TA_Tbl_Employee e ON e.Employee_Id = l.Employee_Id
    WHERE $1 IN (e.Employee_Code_Id, coalesce(e.SwipeCardNo, ''), coalesce(e.CardNo, '')) AND l.IsDeleted = 0
      AND l.Status = 'Approved' AND $2::date BETWEEN l.Leave_FromDate AND l.Leave_ToDate;
$$;

-- The figures worked out for a processed day (minutes as hh:mm texts as the page gives them).
CREATE OR REPLACE FUNCTION TA_SP_UpdateProcessedData(InTime text, OutTime text, ShiftId int, WorkedHours text, InOT text, OutOT text,
    WeekOffOT text, HolidayOT text, EarlyOut text, LateIn text, ProcessedTime text, MinOT text, MaxOT text, LateInMinutes real,
    EarlyOutMinutes real, OTMinutes float8, ProcessRecId bigint)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_ProcessedData p SET InTime = $1, OutTime = $2, Shift_Id = $3, HrsWork = $4, OffOT = $7, HolOT = $8,
        EarlyOut = $9, LateIn = $10, HrsOT = TA_Fn_MinutesToHHMM($16::int), NormOT = TA_Fn_MinutesToHHMM($16::int),
        IsProcessed = 1, ProcessedDate = now()
    WHERE p.ProcessedData_Id = $17;
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateAttendanceInProcessedData(ShiftId int, ProcessedTime text, Attendance text, ProcessRecId bigint)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_ProcessedData p SET Shift_Id = $1, LeaveType = $3, IsProcessed = 1, ProcessedDate = now() WHERE p.ProcessedData_Id = $4;
$$;
