-- Comp-off credits (T11): a credit is earned by the extra hours worked on a processed day (the
-- whole day on a weekly off or holiday, the OT of a working day) measured against the company's
-- half-day and full-day comp-off hours; it needs approval when the company's leave sanction is on.

-- Comp-off credits. Availed_Days is what leave applications have taken of the credit.
CREATE TABLE IF NOT EXISTS TA_Tbl_CompensationEntry (
    Compensation_Id  serial PRIMARY KEY,
    Employee_Id      int NOT NULL,
    Process_RecID    int,
    ApplicationDate  date NOT NULL DEFAULT current_date,
    CompensationDate date NOT NULL,
    DayWorked        varchar(20),
    InTime           varchar(20),
    OutTime          varchar(20),
    WorkedHours      varchar(10),
    ExtraMins        int NOT NULL DEFAULT 0,
    CompOffDays      numeric(3, 1) NOT NULL DEFAULT 0,
    ExpiryDate       date,
    OverTimeStatus   varchar(20),
    CompanyId        int,
    Reason           varchar(500),
    Comp_Status      varchar(20) NOT NULL DEFAULT 'Pending',
    Availed_Days     numeric(4, 1) NOT NULL DEFAULT 0,
    CreatedDate      timestamp DEFAULT now()
);

-- 'HH:MM' (or a number of hours) in minutes; empty is 0.
CREATE OR REPLACE FUNCTION TA_Fn_ManMinutes(hhmm text) RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce(trim(hhmm), '') = '' THEN 0
                WHEN hhmm LIKE '%:%' THEN split_part(hhmm, ':', 1)::int * 60 + split_part(hhmm, ':', 2)::int
                ELSE round(hhmm::numeric * 60)::int END;
$$;

-- The company (top organisation level) of a level.
CREATE OR REPLACE FUNCTION TA_Fn_ManCompany(LevelId int) RETURNS int LANGUAGE sql AS $$
    WITH RECURSIVE up AS (SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o WHERE o.LevelId = $1
                          UNION SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o JOIN up ON o.LevelId = up.ParentLevelId)
    SELECT up.LevelId FROM up WHERE coalesce(up.ParentLevelId, 0) = 0 LIMIT 1;
$$;

-- The latest level of an employee (auto id).
CREATE OR REPLACE FUNCTION TA_Fn_ManLevel(EmployeeId int) RETURNS int LANGUAGE sql AS $$
    SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = $1
    ORDER BY el.EffectiveDate DESC NULLS LAST, el.EmployeeLevelId DESC LIMIT 1;
$$;

-- (The permission and calendar modules define this too; one shape with all their columns.)
DROP FUNCTION IF EXISTS TA_SP_GetEmployeeDetails(int);
CREATE FUNCTION TA_SP_GetEmployeeDetails(EmployeeId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_id" text, "Employee_FirstName" text, "Employee_LastName" text, "EmailId" text,
              "LevelId" int, "levelName" text, "Designation_Id" int, "ReportingToEmailID" text, "ApprovalAuthorityEmailID" text,
              "DateOfJoining" text)
LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, e.Employee_FirstName::text, e.Employee_LastName::text, e.EmailId::text,
           coalesce(TA_Fn_ManLevel(e.Employee_Id), 0), coalesce(o.LevelName, '')::text, coalesce(e.Designation_Id, 0),
           coalesce(r.EmailId, '')::text, coalesce(s.EmailId, '')::text, coalesce(to_char(e.DateOfJoining, 'MM/DD/YYYY'), '')
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = TA_Fn_ManLevel(e.Employee_Id)
    LEFT JOIN TA_Tbl_Employee r ON r.Employee_Id = e.Reporting_To
    LEFT JOIN TA_Tbl_Employee s ON s.Employee_Id = e.Leave_Sanc_Authority
    WHERE e.Employee_Id = $1;
$$;

-- (The leave and permission modules define this too; one shape with all their columns.)
DROP FUNCTION IF EXISTS TA_SP_Select_EmployeeDetailsNewbyId(int);
CREATE FUNCTION TA_SP_Select_EmployeeDetailsNewbyId(EmployeeId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee_FirstName" text, "Employee_LastName" text, "EmailId" text,
    "LevelId" int, "DesignationId" int)
LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, e.Employee_FirstName::text, e.Employee_LastName::text, e.EmailId::text,
           coalesce((SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = e.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1), 0),
           coalesce(e.Designation_Id, 0)
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1;
$$;

-- 1 when the company lets its employees request comp-off.
CREATE OR REPLACE FUNCTION TA_SP_GetShiftSettingsByComIdForCompOff(CompanyId int)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT CASE WHEN s.isRequestingforCompOff = 1 THEN 1 ELSE 0 END FROM TA_Tbl_CompanyShiftSettings s
                     WHERE s.CompanyId = $1), 0);
$$;

-- The processed day of an employee (code) on a duty date (MM/dd/yyyy): the extra time worked
-- (all of a weekly off or holiday, the OT of a working day) and what it earns against the
-- company's half/full-day comp-off hours ('Full Day', 'Half Day' or 'Not Reached').
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeeShiftDateDetails(EmployeeCode text, ShiftDate text)
RETURNS TABLE("Employee Name" text, "InTime" text, "OutTime" text, "WeekofftypeNormOt" text, "NormOt" text, "OffOt" text,
              "HolOt" text, "Process_Rec_ID" int, "Employee_Id" int, "LevelName" text, "OverTimeStatus" text, "TopLevelID" int,
              "ExtraMins" int, "ComStatus" text, "LeavePolicyStatus" text)
LANGUAGE plpgsql AS $$
DECLARE
    d date := to_date(nullif(trim(ShiftDate), ''), 'MM/DD/YYYY');
BEGIN
    RETURN QUERY
    WITH day AS (
        SELECT p.*, e.Employee_Id AS emp, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS ename,
               TA_Fn_ManLevel(e.Employee_Id) AS lv,
               CASE p.LeaveType WHEN 'WO' THEN 'Weekly Off' WHEN 'H' THEN 'Holiday' ELSE 'Week Day' END AS daytype,
               TA_Fn_ManMinutes(CASE p.LeaveType WHEN 'WO' THEN coalesce(nullif(p.OffOT, '0'), p.HrsWork)
                                  WHEN 'H' THEN coalesce(nullif(p.HolOT, '0'), p.HrsWork) ELSE p.NormOT END) AS extra
        FROM TA_Tbl_ProcessedData p JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id AND e.IsDeleted = 0
        WHERE lower(p.Employee_Code_Id) = lower(trim(EmployeeCode)) AND p.Date::date = d)
    SELECT day.ename, coalesce(day.InTime, '')::text, coalesce(day.OutTime, '')::text, day.daytype,
           coalesce(day.NormOT, '00:00')::text, coalesce(nullif(day.OffOT, '0'), day.HrsWork, '00:00')::text,
           coalesce(nullif(day.HolOT, '0'), day.HrsWork, '00:00')::text,
           day.ProcessedData_Id, day.emp, o.LevelName::text, coalesce(day.OverTimeStatus, 'Pending')::text, c.comp, day.extra,
           CASE WHEN day.extra > 0 AND day.extra >= TA_Fn_ManMinutes(s.FullDayCompOff) AND TA_Fn_ManMinutes(s.FullDayCompOff) > 0 THEN 'Full Day'
                WHEN day.extra > 0 AND day.extra >= TA_Fn_ManMinutes(s.HalfDayCompOff) THEN 'Half Day'
                ELSE 'Not Reached' END,
           CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy lp WHERE lp.Employee_Id = day.emp
                               AND (lp.FromDate IS NULL OR lp.FromDate <= d) AND (lp.ToDate IS NULL OR lp.ToDate >= d))
                THEN 'LeavePolicyAssigned' ELSE 'LeavePolicyNotAssign' END
    FROM day
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = day.lv
    LEFT JOIN LATERAL (SELECT TA_Fn_ManCompany(day.lv) AS comp) c ON true
    LEFT JOIN TA_Tbl_CompanyShiftSettings s ON s.CompanyId = c.comp
    ORDER BY day.ProcessedData_Id DESC LIMIT 1;
END $$;

-- Records (Mode 'I') or changes the comp-off credit of a processed day. What the day earns is
-- worked out here from the processed attendance, not taken from the page: '1' saved, '0' a
-- credit of that day already stands, 'Not Reached' the day earns nothing, 'Availed' the credit
-- being changed has been taken as leave.
CREATE OR REPLACE FUNCTION TA_SP_InsertCompoff(ProcessRecId int, EmployeeId int, ApplicationDate text, CompensationDate text,
    WorkedHours text, ExtraMins int, OverTimeStatus text, CompanyId int, DayWorked text, InTime text, OutTime text, Reason text,
    CompOffId int, Mode text)
RETURNS TABLE("Result" text) LANGUAGE plpgsql AS $$
DECLARE
    code text;
    det record;
    d date := to_date(nullif(trim(CompensationDate), ''), 'MM/DD/YYYY');
    days numeric;
    status text;
    valid int;
BEGIN
    SELECT e.Employee_Code_Id INTO code FROM TA_Tbl_Employee e WHERE e.Employee_Id = TA_SP_InsertCompoff.EmployeeId;
    SELECT * INTO det FROM TA_SP_SelectEmployeeShiftDateDetails(code, CompensationDate);
    IF NOT FOUND THEN
        RAISE EXCEPTION 'The duty date has no processed attendance';
    END IF;
    IF det."ComStatus" = 'Not Reached' THEN
        RETURN QUERY SELECT 'Not Reached'::text; RETURN;
    END IF;
    IF EXISTS (SELECT 1 FROM TA_Tbl_CompensationEntry c WHERE c.Employee_Id = TA_SP_InsertCompoff.EmployeeId
                 AND c.CompensationDate = d AND c.Comp_Status <> 'Rejected'
                 AND (Mode = 'I' OR c.Compensation_Id <> TA_SP_InsertCompoff.CompOffId)) THEN
        RETURN QUERY SELECT '0'::text; RETURN;
    END IF;
    IF Mode <> 'I' AND EXISTS (SELECT 1 FROM TA_Tbl_CompensationEntry c WHERE c.Compensation_Id = TA_SP_InsertCompoff.CompOffId AND c.Availed_Days > 0) THEN
        RETURN QUERY SELECT 'Availed'::text; RETURN;
    END IF;
    days := CASE det."ComStatus" WHEN 'Full Day' THEN 1 ELSE 0.5 END;
    status := CASE WHEN coalesce((SELECT a.LeaveSanction FROM TA_Tbl_ApprovalSettings a WHERE a.CompanyId = det."TopLevelID"), 0) = 1
                   THEN 'Pending' ELSE 'Approved' END;
    SELECT nullif(s.CompensationValitityDays, 0) INTO valid FROM TA_Tbl_CompanyShiftSettings s WHERE s.CompanyId = det."TopLevelID";
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_CompensationEntry (Employee_Id, Process_RecID, ApplicationDate, CompensationDate, DayWorked, InTime, OutTime,
            WorkedHours, ExtraMins, CompOffDays, ExpiryDate, OverTimeStatus, CompanyId, Reason, Comp_Status)
        VALUES (det."Employee_Id", det."Process_Rec_ID", coalesce(to_date(nullif(left(trim(ApplicationDate), 10), ''), 'MM/DD/YYYY'), current_date), d,
            det."WeekofftypeNormOt", det."InTime", det."OutTime", lpad((det."ExtraMins" / 60)::text, 2, '0') || ':' || lpad((det."ExtraMins" % 60)::text, 2, '0'),
            det."ExtraMins", days, d + valid, det."OverTimeStatus", det."TopLevelID", Reason, status);
    ELSE
        UPDATE TA_Tbl_CompensationEntry c SET Process_RecID = det."Process_Rec_ID", CompensationDate = d, DayWorked = det."WeekofftypeNormOt",
            InTime = det."InTime", OutTime = det."OutTime",
            WorkedHours = lpad((det."ExtraMins" / 60)::text, 2, '0') || ':' || lpad((det."ExtraMins" % 60)::text, 2, '0'),
            ExtraMins = det."ExtraMins", CompOffDays = days, ExpiryDate = d + valid, Reason = TA_SP_InsertCompoff.Reason, Comp_Status = status
        WHERE c.Compensation_Id = TA_SP_InsertCompoff.CompOffId;
    END IF;
    RETURN QUERY SELECT '1'::text;
END $$;

-- The comp-off credits of the employees the user may see ('Own': only the user's), newest first.
CREATE OR REPLACE FUNCTION TA_SP_SelectCompensationEntry(EmpAutoId int, UserGroupName text, EmployeeName text, EmployeeId text,
    SwipeCard text, FromDate text, ToDate text)
RETURNS TABLE("Compensation_Id" int, "ApplicationDate" text, "Employee_Id" text, "Employee_Name" text, "LevelName" text,
              "FromDate" text, "DayWorked" text, "WorkedHours" text, "Comp_Status" text, "Reason" text, "CompOffDays" numeric)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT c.Compensation_Id, to_char(c.ApplicationDate, 'MM/DD/YYYY'), e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), o.LevelName::text,
           to_char(c.CompensationDate, 'MM/DD/YYYY'), c.DayWorked::text, c.WorkedHours::text, c.Comp_Status::text, c.Reason::text, c.CompOffDays
    FROM TA_Tbl_CompensationEntry c
    JOIN TA_Tbl_Employee e ON e.Employee_Id = c.Employee_Id
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = TA_Fn_ManLevel(e.Employee_Id)
    WHERE (CASE WHEN UserGroupName = 'Own' THEN e.Employee_Id = EmpAutoId ELSE TA_Fn_VisibleEmployee(EmpAutoId, UserGroupName, e.Employee_Id) END)
      AND (coalesce(EmployeeId, '') = '' OR lower(e.Employee_Code_Id) = lower(trim(EmployeeId)))
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || trim(EmployeeName) || '%')
      AND (coalesce(SwipeCard, '') = '' OR e.SwipeCardNo = trim(SwipeCard))
      AND (coalesce(FromDate, '') = '' OR c.CompensationDate >= to_date(FromDate, 'MM/DD/YYYY'))
      AND (coalesce(ToDate, '') = '' OR c.CompensationDate <= to_date(ToDate, 'MM/DD/YYYY'))
    ORDER BY c.CompensationDate DESC, c.Compensation_Id DESC;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectCompensationDatabyid(CompensationId int)
RETURNS TABLE("Compensation_Id" int, "E_Employee_Id" int, "Employee_Id" text, "Employee_FirstName" text, "ApplicationDate" text,
              "FromDate" text, "DayWorked" text, "InTime" text, "OutTime" text, "WorkedHours" text, "Comp_Status" text, "Reason" text,
              "Process_RecID" int, "CompOffDays" numeric, "ExpiryDate" text)
LANGUAGE sql AS $$
    SELECT c.Compensation_Id, c.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           to_char(c.ApplicationDate, 'MM/DD/YYYY'), to_char(c.CompensationDate, 'MM/DD/YYYY'), c.DayWorked::text, c.InTime::text,
           c.OutTime::text, c.WorkedHours::text, c.Comp_Status::text, c.Reason::text, c.Process_RecID, c.CompOffDays,
           to_char(c.ExpiryDate, 'MM/DD/YYYY')
    FROM TA_Tbl_CompensationEntry c JOIN TA_Tbl_Employee e ON e.Employee_Id = c.Employee_Id
    WHERE c.Compensation_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckCompensationMapped(CompensationId int)
RETURNS TABLE("Result" text) LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_CompensationEntry c WHERE c.Compensation_Id = $1 AND c.Availed_Days > 0)
                THEN 'Availed' ELSE '1' END;
$$;

CREATE OR REPLACE FUNCTION TA_SP_DeletedCompensationEntrybyID(CompensationId int)
RETURNS TABLE("Result" text) LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_CompensationEntry c WHERE c.Compensation_Id = $1 AND c.Availed_Days > 0) THEN
        RETURN QUERY SELECT 'Availed'::text; RETURN;
    END IF;
    DELETE FROM TA_Tbl_CompensationEntry c WHERE c.Compensation_Id = $1;
    RETURN QUERY SELECT '1'::text;
END $$;

-- The employee look-ups of the comp-off pages filter on "CompOff_Eligible": the two functions of
-- 47_conveyance_transport.sql and 52_system_settings.sql, with that column added.
DROP FUNCTION IF EXISTS TA_SP_SelectEmpName(int, text, text, text, text, int, text);
CREATE OR REPLACE FUNCTION TA_SP_SelectEmpName(EmpAutoId int, EmpCode text, UserGroupName text, GradeLevel text,
    LevelIds text, ParentLevelId int, IsFrom text)
RETURNS TABLE("Employee Name" text, "Employee_Id" int, "TitleName" text, "ReportingTo_Name" text,
              "LeaveApproval_Name" text, "DepartmentName" text, "Employee_Code_Id" varchar, "EmployeeName" text, "CompOff_Eligible" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT (e.Employee_FirstName || coalesce(' ' || e.Employee_LastName, ''))::text, e.Employee_Id,
           coalesce(d.TitleName, '')::text,
           coalesce(r.Employee_FirstName || coalesce(' ' || r.Employee_LastName, ''), '')::text,
           coalesce(a.Employee_FirstName || coalesce(' ' || a.Employee_LastName, ''), '')::text,
           coalesce(o.LevelName, '')::text, e.Employee_Code_Id,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           coalesce(e.CompOff_Eligible, 0) = 1
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    LEFT JOIN TA_Tbl_Employee r ON r.Employee_Id = e.Reporting_To
    LEFT JOIN TA_Tbl_Employee a ON a.Employee_Id = e.Leave_Sanc_Authority
    LEFT JOIN LATERAL (SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = e.Employee_Id
                       ORDER BY el.EffectiveDate DESC NULLS LAST, el.EmployeeLevelId DESC LIMIT 1) lv ON true
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = lv.LevelId
    WHERE lower(e.Employee_Code_Id) = lower(trim(EmpCode)) AND e.IsDeleted = 0
      AND (coalesce(LevelIds, '') = '' OR lv.LevelId::text = ANY (string_to_array(replace(LevelIds, ' ', ''), ',')))
      AND (coalesce(TA_SP_SelectEmpName.ParentLevelId, 0) = 0 OR lv.LevelId IN (
            WITH RECURSIVE t AS (SELECT TA_SP_SelectEmpName.ParentLevelId AS id
                                 UNION SELECT c.LevelId FROM TA_Tbl_Org_Levels c JOIN t ON c.ParentLevelId = t.id)
            SELECT t.id FROM t));
END $$;

DROP FUNCTION IF EXISTS TA_SP_SelectEmployeeByNodes(int, text, text, text, int);
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeeByNodes(EmployeeAutoId int, Nodes text, UserGroupName text, GradeLevel text, LevelId int)
RETURNS TABLE("Employee_Code_Id" varchar, "EmployeeName" text, "CompOff_Eligible" boolean) LANGUAGE sql AS $$
    SELECT DISTINCT e.Employee_Code_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           coalesce(e.CompOff_Eligible, 0) = 1
    FROM TA_Tbl_Employee e JOIN TA_Tbl_EmployeeLevel l ON l.EmployeeId = e.Employee_Id
    WHERE l.LevelId = ANY (string_to_array($2, ',')::int[]) AND e.IsDeleted = 0
      AND coalesce(e.Employee_Status, 'Active') = 'Active' AND TA_Fn_VisibleEmployee($1, $3, e.Employee_Id)
    ORDER BY 1;
$$;

-- Leave encashment (T23): days of a leave type that the employee's leave policy lets be encashed
-- are paid out of the leave balance. The balance is the year-closure quota of the active year
-- (with the previous year's balance) less the leave taken and the days of applications still
-- waiting; an encashment takes its days off the year-closure quota.
CREATE TABLE IF NOT EXISTS TA_Tbl_Encashment (
    Encashment_Id   serial PRIMARY KEY,
    Employee_Id     int NOT NULL,
    LeaveType_Id    int NOT NULL,
    NumberOfDays    numeric(6, 1) NOT NULL,
    Reason          varchar(500),
    ApplicationDate date NOT NULL DEFAULT current_date,
    YearSettings_Id int
);

-- The active year setting.
CREATE OR REPLACE FUNCTION TA_Fn_EncashmentYear() RETURNS int LANGUAGE sql AS $$
    SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 AND y.IsDeleted = 0 ORDER BY y.YearSettings_Id DESC LIMIT 1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetRemainingNumberOfLeave(EmployeeId int, LeaveTypeId int)
RETURNS TABLE("RemainingNoOfLeaves" numeric) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    y int := TA_Fn_EncashmentYear();
BEGIN
    RETURN QUERY SELECT
        coalesce((SELECT sum(c.No_Of_Days) FROM TA_Tbl_YearClosure c WHERE c.Employee_Id = EmployeeId AND c.LeaveType_Id = LeaveTypeId
                    AND c.IsClosed = 0 AND (c.YearSettings_Id = y OR c.YearSettings_Id IS NULL)), 0)
      + coalesce((SELECT sum(x.PrevYearBalance - x.LeaveTaken) FROM TA_Tbl_Emp_LeaveType x WHERE x.Employee_Id = EmployeeId
                    AND x.LeaveType_Id = LeaveTypeId AND (x.YearSettings_Id = y OR x.YearSettings_Id IS NULL)), 0)
      - coalesce((SELECT sum(a.NumberOfDays) FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = EmployeeId AND a.LeaveType_Id = LeaveTypeId
                    AND a.Type = 'Leave' AND a.IsDeleted = 0 AND a.Status IN ('Pending', 'Forwarded')
                    AND (a.YearSettings_Id = y OR a.YearSettings_Id IS NULL)), 0);
END $$;

-- The leave types of the employee's current leave policy that allow encashment.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeavetypeByEncashment(EmployeeId text)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" text) LANGUAGE sql AS $$
    SELECT DISTINCT t.LeaveType_Id, t.LeaveType::text
    FROM TA_Tbl_EmpLeavePolicy p
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.Encashment
    JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id AND NOT t.IsDeleted
    WHERE p.Employee_Id = $1::int AND (p.FromDate IS NULL OR p.FromDate <= current_date) AND (p.ToDate IS NULL OR p.ToDate >= current_date)
    ORDER BY 2;
$$;

-- Takes the days off the active year's quota (a negative number gives them back); more days than
-- the balance holds are refused.
CREATE OR REPLACE FUNCTION TA_SP_updateYearclosureEncashment(EmployeeId int, NumberOfDays numeric, LeaveTypeId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    y int := TA_Fn_EncashmentYear();
BEGIN
    IF NumberOfDays > (SELECT r."RemainingNoOfLeaves" FROM TA_SP_GetRemainingNumberOfLeave(EmployeeId, LeaveTypeId) r) THEN
        RAISE EXCEPTION 'Number of days applied exceeds the remaining leave';
    END IF;
    UPDATE TA_Tbl_YearClosure c SET No_Of_Days = c.No_Of_Days - NumberOfDays
    WHERE c.YearClosure_Id = (SELECT c2.YearClosure_Id FROM TA_Tbl_YearClosure c2 WHERE c2.Employee_Id = EmployeeId
                                AND c2.LeaveType_Id = LeaveTypeId AND c2.IsClosed = 0 AND (c2.YearSettings_Id = y OR c2.YearSettings_Id IS NULL)
                              ORDER BY c2.YearSettings_Id NULLS LAST, c2.YearClosure_Id LIMIT 1);
    IF NOT FOUND THEN
        INSERT INTO TA_Tbl_YearClosure (Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id) VALUES (EmployeeId, LeaveTypeId, -NumberOfDays, y);
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertEncashmentDetails(EmployeeId int, LeaveTypeId int, NumberOfDays numeric, Reason text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_Encashment (Employee_Id, LeaveType_Id, NumberOfDays, Reason, YearSettings_Id)
    VALUES ($1, $2, $3, $4, TA_Fn_EncashmentYear());
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateEncashmentDetails(EncashmentId int, NumberOfDays numeric, Reason text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_Encashment SET NumberOfDays = $2, Reason = $3 WHERE Encashment_Id = $1;
$$;

-- The days an encashment holds as stored (what a modify gives back to the balance).
CREATE OR REPLACE FUNCTION TA_SP_SelectEncashmentDays(EncashmentId int)
RETURNS TABLE("NumberOfDays" numeric) LANGUAGE sql AS $$
    SELECT n.NumberOfDays FROM TA_Tbl_Encashment n WHERE n.Encashment_Id = $1;
$$;

-- The encashments, newest first: the user's own ('Own') or those of the employees the user may see.
CREATE OR REPLACE FUNCTION TA_SP_SelectEncashment(EmpAutoId int, GroupName text, EmployeeName text, EmployeeId text, SwipeCard text,
    FromDate text, ToDate text)
RETURNS TABLE("Encashment_Id" int, "Employee_Id" int, "Employee_Code_Id" text, "Employee_Name" text, "ApplicationDate" text,
              "LevelName" text, "LeaveType_Id" int, "LeaveType" text, "NumberOfDays" numeric, "Reason" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT n.Encashment_Id, e.Employee_Id, e.Employee_Code_Id::text,
           trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), to_char(n.ApplicationDate, 'MM/DD/YYYY'),
           o.LevelName::text, n.LeaveType_Id, t.LeaveType::text, n.NumberOfDays, n.Reason::text
    FROM TA_Tbl_Encashment n
    JOIN TA_Tbl_Employee e ON e.Employee_Id = n.Employee_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = n.LeaveType_Id
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = TA_Fn_ManLevel(e.Employee_Id)
    WHERE (CASE WHEN GroupName = 'Own' THEN e.Employee_Id = EmpAutoId ELSE TA_Fn_VisibleEmployee(EmpAutoId, GroupName, e.Employee_Id) END)
      AND (coalesce(EmployeeId, '') = '' OR lower(e.Employee_Code_Id) = lower(trim(EmployeeId)))
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || trim(EmployeeName) || '%')
      AND (coalesce(SwipeCard, '') = '' OR e.SwipeCardNo = trim(SwipeCard))
      AND (coalesce(FromDate, '') = '' OR n.ApplicationDate >= to_date(FromDate, 'MM/DD/YYYY'))
      AND (coalesce(ToDate, '') = '' OR n.ApplicationDate <= to_date(ToDate, 'MM/DD/YYYY'))
    ORDER BY n.ApplicationDate DESC, n.Encashment_Id DESC;
END $$;

-- Bonus leave (T24): a quota of bonus leave days per employee and leave year. The days taken are
-- the processed days whose status (LeaveType) is bonus leave ('BL'); a new quota marks the
-- employee's processed days from the start of the year (or joining) for processing again.
CREATE TABLE IF NOT EXISTS TA_Tbl_BonusLeave (
    BonusLeave_Id   serial PRIMARY KEY,
    YearSettings_Id int NOT NULL,
    Employee_Id     int NOT NULL,
    BonusLeaveQuota int NOT NULL DEFAULT 0,
    AddedBy         int,
    ModifiedDate    timestamp DEFAULT now(),
    UNIQUE (YearSettings_Id, Employee_Id)
);

CREATE OR REPLACE FUNCTION TA_SP_SelectBonusLeaveDetails(EmpAutoId int, EmployeeId text, EmployeeName text, Nodes text, CategoryId int,
    TypeId int, UserGroupName text, GradeLevel text, YearSettingsId int, SwipeCardNo text, CompanyId int)
RETURNS TABLE("EmployeeId" text, "EmpAutoId" int, "EmployeeName" text, "DepartmentName" text, "BonusLeaveQuota" int,
              "BonusLeaveTaken" int, "BonusLeaveAvailable" int, "DateOfJoining" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT e.Employee_Code_Id::text, e.Employee_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           o.LevelName::text, coalesce(b.BonusLeaveQuota, 0), 0, coalesce(b.BonusLeaveQuota, 0),
           to_char(coalesce(e.DateOfJoining, DATE '1900-01-01'), 'MM/DD/YYYY')
    FROM TA_Tbl_Employee e
    JOIN LATERAL (SELECT TA_Fn_ManLevel(e.Employee_Id) AS lv) l ON true
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = l.lv
    LEFT JOIN TA_Tbl_BonusLeave b ON b.Employee_Id = e.Employee_Id AND b.YearSettings_Id = YearSettingsId
    WHERE e.IsDeleted = 0 AND coalesce(e.Employee_Status, 'Active') = 'Active'
      AND (coalesce(Nodes, '') = '' OR l.lv::text = ANY (string_to_array(replace(Nodes, ' ', ''), ',')))
      AND TA_Fn_VisibleEmployee(EmpAutoId, UserGroupName, e.Employee_Id)
      AND (coalesce(EmployeeId, '') = '' OR lower(e.Employee_Code_Id) = lower(trim(EmployeeId)))
      AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || replace(EmployeeName, '''''', '''') || '%')
      AND (coalesce(CategoryId, 0) = 0 OR e.CategoryId = CategoryId)
      AND (coalesce(TypeId, 0) = 0 OR e.TypeId = TypeId)
      AND (coalesce(SwipeCardNo, '') = '' OR e.SwipeCardNo = SwipeCardNo)
    ORDER BY e.Employee_Code_Id;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectProcessDataBonusLeaveDetails(EmployeeCode text, FromDate timestamp, ToDate timestamp)
RETURNS TABLE("BonusLeaveCount" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT count(*)::int FROM TA_Tbl_ProcessedData p
    WHERE p.Employee_Code_Id = $1 AND p.Date::date BETWEEN $2::date AND $3::date AND p.LeaveType = 'BL';
END $$;

-- A quota below the bonus leave already taken in the year is refused.
CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateBonusLeave(YearSettingsId int, EmpAutoId int, BonusLeaveQuota int, AddedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    taken int;
BEGIN
    SELECT count(*) INTO taken FROM TA_Tbl_ProcessedData p JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id
        JOIN TA_Tbl_YearSettings y ON y.YearSettings_Id = YearSettingsId
    WHERE e.Employee_Id = EmpAutoId AND p.LeaveType = 'BL' AND p.Date::date BETWEEN y.FromDate AND y.ToDate;
    IF BonusLeaveQuota < taken THEN
        RAISE EXCEPTION 'Bonus Leave Quota should not be less than Bonus Leave Taken';
    END IF;
    INSERT INTO TA_Tbl_BonusLeave (YearSettings_Id, Employee_Id, BonusLeaveQuota, AddedBy)
    VALUES (YearSettingsId, EmpAutoId, BonusLeaveQuota, AddedBy)
    ON CONFLICT (YearSettings_Id, Employee_Id) DO UPDATE SET BonusLeaveQuota = EXCLUDED.BonusLeaveQuota, AddedBy = EXCLUDED.AddedBy, ModifiedDate = now();
END $$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateProcessFlagForBonusLeave(EmployeeCode text, FromDate timestamp)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_ProcessedData p SET IsProcessed = 0 WHERE p.Employee_Code_Id = $1 AND p.Date >= $2::date;
END $$;

-- OT sanction (T12): the overtime of processed days (NormOT on a working day, OffOT on a weekly off,
-- HolOT on a holiday) is sanctioned as paid OT (the Act* hours kept) or turned into a comp-off credit
-- (the Act* hours set to 00:00 unless OT is also chosen), or rejected.

-- 'HH:MM' of minutes.
CREATE OR REPLACE FUNCTION TA_Fn_ManHHMM(Minutes int) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT lpad(($1 / 60)::text, 2, '0') || ':' || lpad(($1 % 60)::text, 2, '0');
$$;

-- The processed days with OT of the employees the user may see in the levels given (nodes).
CREATE OR REPLACE FUNCTION TA_Fn_OTDays(EmpAutoId int, FromDate text, ToDate text, EmployeeId text, EmployeeName text, Nodes text,
    CategoryId int, TypeId int, UserGroupName text, Status text, SwipeCard text)
RETURNS TABLE(id int, code text, emp int, day date, fname text, lname text, levelname text, kind text, shift int, hrswork text,
              normot text, offot text, holot text, actnorm text, actoff text, acthol text, ot_status text, extra int, actextra int, company int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT p.ProcessedData_Id, e.Employee_Code_Id::text, e.Employee_Id, p.Date::date, e.Employee_FirstName::text, e.Employee_LastName::text,
           o.LevelName::text, k.kind, p.Shift_Id, coalesce(p.HrsWork, '00:00')::text,
           TA_Fn_ManHHMM(TA_Fn_ManMinutes(p.NormOT)), TA_Fn_ManHHMM(k.offm), TA_Fn_ManHHMM(k.holm),
           coalesce(p.ActHrsOT, TA_Fn_ManHHMM(TA_Fn_ManMinutes(p.NormOT)))::text, coalesce(p.ActOffOT, TA_Fn_ManHHMM(k.offm))::text,
           coalesce(p.ActHolOT, TA_Fn_ManHHMM(k.holm))::text, coalesce(p.OverTimeStatus, 'Pending')::text,
           k.extra, TA_Fn_ManMinutes(CASE k.kind WHEN 'OffOT' THEN coalesce(p.ActOffOT, TA_Fn_ManHHMM(k.offm))
                                              WHEN 'HolOT' THEN coalesce(p.ActHolOT, TA_Fn_ManHHMM(k.holm))
                                              ELSE coalesce(p.ActHrsOT, p.NormOT) END),
           TA_Fn_ManCompany(l.lv)
    FROM TA_Tbl_ProcessedData p
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id AND e.IsDeleted = 0
    JOIN LATERAL (SELECT TA_Fn_ManLevel(e.Employee_Id) AS lv) l ON true
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = l.lv
    JOIN LATERAL (SELECT CASE p.LeaveType WHEN 'WO' THEN 'OffOT' WHEN 'H' THEN 'HolOT' ELSE 'HrsOT' END AS kind,
                         CASE WHEN p.LeaveType = 'WO' THEN TA_Fn_ManMinutes(coalesce(nullif(p.OffOT, '0'), p.HrsWork)) ELSE 0 END AS offm,
                         CASE WHEN p.LeaveType = 'H' THEN TA_Fn_ManMinutes(coalesce(nullif(p.HolOT, '0'), p.HrsWork)) ELSE 0 END AS holm,
                         CASE p.LeaveType WHEN 'WO' THEN TA_Fn_ManMinutes(coalesce(nullif(p.OffOT, '0'), p.HrsWork))
                                          WHEN 'H' THEN TA_Fn_ManMinutes(coalesce(nullif(p.HolOT, '0'), p.HrsWork))
                                          ELSE TA_Fn_ManMinutes(p.NormOT) END AS extra) k ON true
    WHERE k.extra > 0
      AND p.Date::date BETWEEN to_date(FromDate, 'MM/DD/YYYY') AND to_date(ToDate, 'MM/DD/YYYY')
      AND (coalesce(Nodes, '') = '' OR l.lv::text = ANY (string_to_array(replace(Nodes, ' ', ''), ',')))
      AND TA_Fn_VisibleEmployee(EmpAutoId, UserGroupName, e.Employee_Id)
      AND (coalesce(EmployeeId, '') = '' OR lower(e.Employee_Code_Id) = lower(trim(EmployeeId)))
      AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || trim(EmployeeName) || '%')
      AND (coalesce(CategoryId, 0) = 0 OR e.CategoryId = CategoryId)
      AND (coalesce(TypeId, 0) = 0 OR e.TypeId = TypeId)
      AND (coalesce(SwipeCard, '') = '' OR e.SwipeCardNo = trim(SwipeCard))
      AND (coalesce(Status, 'All') IN ('All', '') OR coalesce(p.OverTimeStatus, 'Pending') = Status);
END $$;

-- The OT days in the columns of the Excel export (the import's: code, name, level, day, the OT of
-- each kind with the hours sanctioned, the special OT with its modified hours, the status), then the
-- page's own; and the company's special OT as a second table: the special overtime starts its shifts
-- have. No allowance is kept, so none is hidden.
CREATE OR REPLACE FUNCTION TA_SP_SelectOverTimeEmployee(EmpAutoId int, FromDate text, ToDate text, EmployeeId text, EmployeeName text, Nodes text,
    CategoryId int, TypeId int, UserGroupName text, GradeLevel text, Status text, SwipeCard text, ParentLevelId int, SanctionType text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor := 'ot_days'; c2 refcursor := 'ot_special';
BEGIN
    OPEN c1 FOR
    SELECT d.code AS "Employee_Code_Id", d.fname AS "Employee_FirstName", d.levelname AS "Level Name", to_char(d.day, 'MM/DD/YYYY') AS "date",
           d.normot AS "HrsOT", d.actnorm AS "ActHrsOT", d.offot AS "OffOT", d.actoff AS "ActOffOT", d.holot AS "HolOT", d.acthol AS "ActHolOT",
           p.SPEC_NormOT1::text AS "SPEC_NormOT1", coalesce(p.Modified_Spec_NormOTHrs1, p.SPEC_NormOT1)::text AS "Modified_Spec_NormOTHrs1",
           p.SPEC_NormOT2::text AS "SPEC_NormOT2", coalesce(p.Modified_Spec_NormOTHrs2, p.SPEC_NormOT2)::text AS "Modified_Spec_NormOTHrs2",
           p.SPEC_OffOT1::text AS "SPEC_OffOT1", coalesce(p.Modified_Spec_OffOTHrs1, p.SPEC_OffOT1)::text AS "Modified_Spec_OffOTHrs1",
           p.SPEC_OffOT2::text AS "SPEC_OffOT2", coalesce(p.Modified_Spec_OffOTHrs2, p.SPEC_OffOT2)::text AS "Modified_Spec_OffOTHrs2",
           p.SPEC_HOLOT1::text AS "SPEC_HOLOT1", coalesce(p.Modified_Spec_HolOTHrs1, p.SPEC_HOLOT1)::text AS "Modified_Spec_HolOTHrs1",
           p.SPEC_HOLOT2::text AS "SPEC_HOLOT2", coalesce(p.Modified_Spec_HolOTHrs2, p.SPEC_HOLOT2)::text AS "Modified_Spec_HolOTHrs2",
           d.ot_status AS "OverTimeStatus", d.id AS "Process_Rec_ID", coalesce(c.Compensation_Id, 0) AS "ExtraTime_Id", d.emp AS "Employee_Id",
           d.shift AS "shift_id", d.hrswork AS "HrsWork", d.extra AS "OTMins", 0 AS "SelectedRecords",
           CASE WHEN SanctionType = 'CompOff' THEN 1 ELSE 0 END AS "isRequestCompOff", to_char(p.OTExpiryDate, 'MM/DD/YYYY') AS "ExpiryDate"
    FROM TA_Fn_OTDays(EmpAutoId, FromDate, ToDate, EmployeeId, EmployeeName, Nodes, CategoryId, TypeId, UserGroupName, Status, SwipeCard) d
    JOIN TA_Tbl_ProcessedData p ON p.ProcessedData_Id = d.id
    LEFT JOIN TA_Tbl_CompensationEntry c ON c.Process_RecID = d.id AND c.Comp_Status <> 'Rejected'
    WHERE SanctionType <> 'CompOff' OR c.Compensation_Id IS NOT NULL
    ORDER BY d.code, d.day;
    RETURN NEXT c1;
    OPEN c2 FOR
    SELECT f.s1 AS "isShownSpecialOT", f.s2 AS "NormalSPOT2", f.s1 AS "OffSPOT1", f.s2 AS "OffSPOT2", f.s1 AS "HolidaySPOT1", f.s2 AS "HolidaySPOT2",
           1 AS "ShiftAllow", 1 AS "FoodAllow", 1 AS "MealAllow", 1 AS "SHAllow"
    FROM (SELECT (count(*) FILTER (WHERE coalesce(nullif(trim(s.specialOvertime_start1), ''), '00:00') <> '00:00') > 0)::int AS s1,
                 (count(*) FILTER (WHERE coalesce(nullif(trim(s.specialOvertime_start2), ''), '00:00') <> '00:00') > 0)::int AS s2
          FROM TA_Tbl_Shift s WHERE s.Level_Id = TA_Fn_ManCompany(ParentLevelId) AND s.Isdeleted = 0) f;
    RETURN NEXT c2;
END $$;

-- Sets the OT status of the days of the XML; with IsRequestCompOff 1 the rows are comp-off credits
-- (ExtraTime_Id) whose status is set too.
CREATE OR REPLACE FUNCTION TA_SP_UpdateEmployeeOTStatus(Status text, XmlData text, IsRequestCompOff int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_ids int[] := (SELECT array_agg(x::text::int) FROM unnest(xpath('//Process_Rec_ID/text()', XmlData::xml)) x);
    v_credits int[] := (SELECT array_agg(x::text::int) FROM unnest(xpath('//ExtraTime_Id/text()', XmlData::xml)) x);
BEGIN
    UPDATE TA_Tbl_ProcessedData p SET OverTimeStatus = Status WHERE p.ProcessedData_Id = ANY (v_ids);
    IF IsRequestCompOff = 1 THEN
        UPDATE TA_Tbl_CompensationEntry c SET Comp_Status = Status WHERE c.Compensation_Id = ANY (v_credits) AND c.Availed_Days = 0;
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectOverTimeLeaveApplication(EmployeeId int)
RETURNS TABLE("OTMinsLeaveApplication" int, "OtMinHrs" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT 0, NULL::text WHERE false;
END $$;

-- The import file's rows (Employee_Code_Id, date MM/dd/yyyy, ActHrsOT, ActOffOT, ActHolOT, the
-- modified special OT hours, OverTimeStatus): each must name a processed day of a visible employee
-- with HH:mm hours not above the day's OT; when all do they are written and a message comes back,
-- else nothing is written and the rows in error come back.
CREATE OR REPLACE FUNCTION TA_SP_UpdateOvertimeHours_Import(XmlData text, EmpAutoId bigint, UserGroupName text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c refcursor := 'import';
    v_errors int;
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS ot_import (n int, code text, day text, act text, actoff text, acthol text, status text, id int, err text) ON COMMIT DROP;
    DELETE FROM ot_import;
    INSERT INTO ot_import (n, code, day, act, actoff, acthol, status)
    SELECT row_number() OVER (), x.code, x.day, x.act, x.actoff, x.acthol, x.status
    FROM xmltable('//dtOvertime' PASSING xmlparse(document XmlData)
                  COLUMNS code text PATH 'Employee_Code_Id', day text PATH 'date', act text PATH 'ActHrsOT', actoff text PATH 'ActOffOT',
                          acthol text PATH 'ActHolOT', status text PATH 'OverTimeStatus') x;
    UPDATE ot_import i SET id = p.ProcessedData_Id
    FROM TA_Tbl_ProcessedData p JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id
    WHERE p.Employee_Code_Id = trim(i.code) AND p.Date::date = to_date(trim(i.day), 'MM/DD/YYYY')
      AND TA_Fn_VisibleEmployee(EmpAutoId::int, UserGroupName, e.Employee_Id);
    UPDATE ot_import i SET err = CASE
        WHEN i.id IS NULL THEN 'No processed day of this employee on this date'
        WHEN coalesce(trim(i.act), '') !~ '^\d{2}:\d{2}$' OR coalesce(trim(i.actoff), '') !~ '^\d{2}:\d{2}$' OR coalesce(trim(i.acthol), '') !~ '^\d{2}:\d{2}$'
            THEN 'OT hours must be HH:mm'
        WHEN coalesce(trim(i.status), '') NOT IN ('Pending', 'Approved', 'Forwarded', 'Rejected') THEN 'Unknown status'
        END;
    UPDATE ot_import i SET err = 'Sanctioned OT is more than the OT worked'
    FROM TA_Tbl_ProcessedData p
    WHERE i.err IS NULL AND p.ProcessedData_Id = i.id
      AND (TA_Fn_ManMinutes(i.act) > TA_Fn_ManMinutes(p.NormOT)
           OR TA_Fn_ManMinutes(i.actoff) > CASE WHEN p.LeaveType = 'WO' THEN TA_Fn_ManMinutes(coalesce(nullif(p.OffOT, '0'), p.HrsWork)) ELSE 0 END
           OR TA_Fn_ManMinutes(i.acthol) > CASE WHEN p.LeaveType = 'H' THEN TA_Fn_ManMinutes(coalesce(nullif(p.HolOT, '0'), p.HrsWork)) ELSE 0 END);
    SELECT count(*) INTO v_errors FROM ot_import WHERE err IS NOT NULL;
    IF v_errors > 0 THEN
        OPEN c FOR SELECT i.n AS "Sl.no", e.Employee_Id AS "Employee_Id", i.code AS "Employee_Code_Id", i.day AS "date", i.err AS "ErrorText"
                   FROM ot_import i LEFT JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = trim(i.code) WHERE i.err IS NOT NULL ORDER BY i.n;
    ELSE
        UPDATE TA_Tbl_ProcessedData p SET ActHrsOT = trim(i.act), ActOffOT = trim(i.actoff), ActHolOT = trim(i.acthol), OverTimeStatus = trim(i.status),
            OTModifiedBy = EmpAutoId
        FROM ot_import i WHERE p.ProcessedData_Id = i.id;
        OPEN c FOR SELECT 'Msg: ' || count(*) || ' rows imported' AS "Message" FROM ot_import;
    END IF;
    RETURN NEXT c;
END $$;

-- The processed days with extra hours, each with the hours sanctioned so far, the kind of OT
-- (OTColumn), whether the day earns comp-off (the company's half-day hours reached) and the status
-- an approval gives.
CREATE OR REPLACE FUNCTION TA_SP_SelectCompOffAndOTEmployee(FromDate text, ToDate text, EmployeeId text, EmployeeName text, Nodes text,
    CategoryId int, TypeId int, UserGroupName text, GradeLevel text, Status text, SwipeCard text, ParentLevelId int, EmpAutoId int)
RETURNS TABLE("Process_Rec_ID" int, "date" text, "Employee_Code_Id" text, "Employee_FirstName" text, "Level Name" text, "HrsOT" text,
              "ActHrsOT" text, "OTColumn" text, "OTChecked" boolean, "CompOffChecked" boolean, "CompOffEligible" boolean, "Status" text,
              "OverTimeStatus" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT d.id, to_char(d.day, 'MM/DD/YYYY'), d.code, trim(coalesce(d.fname, '') || ' ' || coalesce(d.lname, '')), d.levelname,
           TA_Fn_ManHHMM(d.extra), TA_Fn_ManHHMM(d.actextra), d.kind, false, false,
           coalesce(s.isRequestingforCompOff, 0) = 1 AND d.actextra > 0 AND d.actextra >= TA_Fn_ManMinutes(s.HalfDayCompOff),
           'Approved'::text, d.ot_status
    FROM TA_Fn_OTDays(EmpAutoId, FromDate, ToDate, EmployeeId, EmployeeName, Nodes, CategoryId, TypeId, UserGroupName, Status, SwipeCard) d
    LEFT JOIN TA_Tbl_CompanyShiftSettings s ON s.CompanyId = d.company
    ORDER BY d.code, d.day;
END $$;

-- Sanctions the days of the XML marked IsUpdated 'U': the status given; approved with comp-off, a
-- comp-off credit (half or full day by the company's hours) of the hours sanctioned, which are then
-- no longer paid as OT unless OT is chosen as well.
CREATE OR REPLACE FUNCTION TA_SP_UpdateEmployeeCompOffOTStatus(XmlData text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    r record;
    d record;
    s record;
    v_days numeric;
BEGIN
    FOR r IN SELECT x.id, x.ot = 'true' AS ot, x.co = 'true' AS co, x.status
             FROM xmltable('//ColumnValues' PASSING xmlparse(document XmlData)
                           COLUMNS id int PATH 'Process_Rec_ID', ot text PATH 'OTChecked', co text PATH 'CompOffChecked',
                                   status text PATH 'Status', upd text PATH 'IsUpdated') x
             WHERE x.upd = 'U'
    LOOP
        SELECT k.* INTO d FROM TA_Tbl_ProcessedData p,
               TA_Fn_OTDays(0, to_char(p.Date, 'MM/DD/YYYY'), to_char(p.Date, 'MM/DD/YYYY'), p.Employee_Code_Id, '', '', 0, 0, 'SuperAdmin', 'All', '') k
        WHERE p.ProcessedData_Id = r.id AND k.id = r.id;
        IF NOT FOUND OR d.ot_status = 'Approved' THEN CONTINUE; END IF;
        UPDATE TA_Tbl_ProcessedData p SET OverTimeStatus = r.status WHERE p.ProcessedData_Id = r.id;
        IF r.status = 'Approved' AND r.co THEN
            SELECT * INTO s FROM TA_Tbl_CompanyShiftSettings c WHERE c.CompanyId = d.company;
            IF coalesce(s.isRequestingforCompOff, 0) = 1 AND d.actextra >= TA_Fn_ManMinutes(s.HalfDayCompOff) AND d.actextra > 0
               AND NOT EXISTS (SELECT 1 FROM TA_Tbl_CompensationEntry c WHERE c.Employee_Id = d.emp AND c.CompensationDate = d.day AND c.Comp_Status <> 'Rejected') THEN
                v_days := CASE WHEN TA_Fn_ManMinutes(s.FullDayCompOff) > 0 AND d.actextra >= TA_Fn_ManMinutes(s.FullDayCompOff) THEN 1 ELSE 0.5 END;
                INSERT INTO TA_Tbl_CompensationEntry (Employee_Id, Process_RecID, CompensationDate, DayWorked, WorkedHours, ExtraMins, CompOffDays,
                    ExpiryDate, OverTimeStatus, CompanyId, Reason, Comp_Status)
                SELECT d.emp, d.id, d.day, CASE d.kind WHEN 'OffOT' THEN 'Weekly Off' WHEN 'HolOT' THEN 'Holiday' ELSE 'Week Day' END,
                       TA_Fn_ManHHMM(d.actextra), d.actextra, v_days, d.day + nullif(s.CompensationValitityDays, 0), 'Approved', d.company,
                       'OT sanctioned as comp-off', 'Approved';
            END IF;
            IF NOT r.ot THEN
                UPDATE TA_Tbl_ProcessedData p SET ActHrsOT = CASE WHEN d.kind = 'HrsOT' THEN '00:00' ELSE p.ActHrsOT END,
                    ActOffOT = CASE WHEN d.kind = 'OffOT' THEN '00:00' ELSE p.ActOffOT END,
                    ActHolOT = CASE WHEN d.kind = 'HolOT' THEN '00:00' ELSE p.ActHolOT END
                WHERE p.ProcessedData_Id = r.id;
            END IF;
        END IF;
    END LOOP;
END $$;

-- Sets the sanctioned hours of the kind of OT named; more than the OT worked is refused.
CREATE OR REPLACE FUNCTION TA_SP_UpdateOTHours(OTColumn text, UpdatedHours text, UpdatedMinutes int, ProcessRecId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    d record;
BEGIN
    SELECT k.* INTO d FROM TA_Tbl_ProcessedData p,
           TA_Fn_OTDays(0, to_char(p.Date, 'MM/DD/YYYY'), to_char(p.Date, 'MM/DD/YYYY'), p.Employee_Code_Id, '', '', 0, 0, 'SuperAdmin', 'All', '') k
    WHERE p.ProcessedData_Id = ProcessRecId AND k.id = ProcessRecId;
    IF NOT FOUND THEN RETURN; END IF;
    IF d.ot_status = 'Approved' THEN RAISE EXCEPTION 'The OT of this day is already approved'; END IF;
    IF TA_Fn_ManMinutes(UpdatedHours) > d.extra THEN RAISE EXCEPTION 'Sanctioned OT is more than the OT worked'; END IF;
    UPDATE TA_Tbl_ProcessedData p SET ActHrsOT = CASE WHEN OTColumn = 'HrsOT' THEN UpdatedHours ELSE p.ActHrsOT END,
        ActOffOT = CASE WHEN OTColumn = 'OffOT' THEN UpdatedHours ELSE p.ActOffOT END,
        ActHolOT = CASE WHEN OTColumn = 'HolOT' THEN UpdatedHours ELSE p.ActHolOT END
    WHERE p.ProcessedData_Id = ProcessRecId;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateOvertimeHours(ProcessRecId int, ActHrsOT text, ActOffOT text, ActHolOT text, ModifiedSpecNormOT1 text,
    ModifiedSpecNormOT2 text, ModifiedSpecOffOT1 text, ModifiedSpecOffOT2 text, ModifiedSpecHolOT1 text, ModifiedSpecHolOT2 text,
    ModifiedBy bigint, ExpiryDate text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_ProcessedData p SET ActHrsOT = ActHrsOT, ActOffOT = ActOffOT, ActHolOT = ActHolOT,
        Modified_Spec_NormOTHrs1 = ModifiedSpecNormOT1, Modified_Spec_NormOTHrs2 = ModifiedSpecNormOT2,
        Modified_Spec_OffOTHrs1 = ModifiedSpecOffOT1, Modified_Spec_OffOTHrs2 = ModifiedSpecOffOT2,
        Modified_Spec_HolOTHrs1 = ModifiedSpecHolOT1, Modified_Spec_HolOTHrs2 = ModifiedSpecHolOT2,
        OTExpiryDate = to_date(nullif(trim(ExpiryDate), ''), 'MM/DD/YYYY'), OTModifiedBy = ModifiedBy
    WHERE p.ProcessedData_Id = ProcessRecId;
END $$;

-- Manual time entries, modify and view (T08): a changed entry keeps its status; its punches may
-- not repeat another entry's of the employee; an approved entry sends its days back for processing.
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS IsProcessed int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS ModifiedBy int;
ALTER TABLE TA_Tbl_ManualEntry ADD COLUMN IF NOT EXISTS ModifiedDate timestamp;

-- The punch types of a terminal, in ("I") or out ("O"): PunchType and its Value. One function for
-- every page that asks.
DROP FUNCTION IF EXISTS TA_SP_Select_PunchTypeDetailsByTerminalId(int, text);
CREATE FUNCTION TA_SP_Select_PunchTypeDetailsByTerminalId(TerminalId int, Direction text)
RETURNS TABLE("PunchType_Id" int, "PunchType" text, "PunchType_Value" text) LANGUAGE sql AS $$
    SELECT x.PunchType_Id, x.PunchType::text, x.Value::text FROM (
        SELECT p.PunchType_Id, p.PunchType, p.Value, regexp_replace(p.PunchType, '([a-z])([A-Z])', '\1 \2') AS n
        FROM TA_Tbl_PunchType p WHERE p.Terminal_Id = $1 AND NOT p.IsDeleted) x
    WHERE ($2 = 'I' AND x.n ILIKE '%In') OR ($2 = 'O' AND x.n ILIKE '%Out')
    ORDER BY x.PunchType_Id;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectEntranceDetailsForManualTimeEntry()
RETURNS TABLE("Entrance_Id" int, "Entrance_Name" text) LANGUAGE sql AS $$
    SELECT e.Entrance_Id, e.Entrance_Name::text FROM TA_Tbl_Entrance e
    WHERE NOT e.IsDeleted
      AND EXISTS (SELECT 1 FROM TA_Tbl_EntranceTerminal t WHERE t.Entrance_Id = e.Entrance_Id AND t.InOut = 'In')
      AND EXISTS (SELECT 1 FROM TA_Tbl_EntranceTerminal t WHERE t.Entrance_Id = e.Entrance_Id AND t.InOut = 'Out')
    ORDER BY 2;
$$;

-- The terminals of an entrance (42_leave_attendance_masters.sql's function, with the terminal's name that the manual
-- entry pages show).
DROP FUNCTION IF EXISTS TA_SP_SelectEntranceINOUTDetailsByIDview(int, text);
CREATE OR REPLACE FUNCTION TA_SP_SelectEntranceINOUTDetailsByIDview(EntranceId int, InOutType text)
RETURNS TABLE("Reader_Id" int, "Terminal_ReaderID" varchar, "Terminal_Name" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT t.Terminal_Id, t.Terminal_ReaderID, t.Terminal_Name
    FROM TA_Tbl_EntranceTerminal et JOIN TA_Tbl_Terminal t ON t.Terminal_Id = et.Terminal_Id
    WHERE et.Entrance_Id = EntranceId AND et.InOut = InOutType
    ORDER BY et.EntranceTerminal_Id;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeDateOfJoining(EmployeeCode text)
RETURNS TABLE("Employee_Code_Id" text, "DateOfJoining" text) LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id::text, to_char(e.DateOfJoining, 'MM/DD/YYYY') FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckProcessedManualEntry(ManualTimeEntryId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ManualEntry m WHERE m.ManualEntryId = $1 AND m.IsProcessed = 1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectMaxPayrollClosureDate()
RETURNS TABLE("MaxDate" text) LANGUAGE sql AS $$
    SELECT coalesce(to_char(max(c.MonthClosure_EndDate), 'MM/DD/YYYY'), '') FROM TA_Tbl_MonthClosure c;
$$;

-- Other entries of the employee (manual ones, EntryType 0, or on-duty ones, 1) with the same in or
-- out punch (dates MM/dd/yyyy, times as typed).
CREATE OR REPLACE FUNCTION TA_SP_CheckManualEntryUpdate(ManualTimeEntryId int, EmployeeId text, InDate text, InTime text, OutDate text,
    OutTime text, EntryType int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_in timestamp := CASE WHEN coalesce(InDate, '') <> '' AND coalesce(InTime, '') <> '' THEN InDate::date + InTime::time END;
    v_out timestamp := CASE WHEN coalesce(OutDate, '') <> '' AND coalesce(OutTime, '') <> '' THEN OutDate::date + OutTime::time END;
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_ManualEntry m
            WHERE m.EmployeeId = EmployeeId AND m.ManualEntryId <> ManualTimeEntryId AND m.EntryType = EntryType
              AND coalesce(m.WorkFlowStatus, 'Pending') <> 'Rejected'
              AND ((v_in IS NOT NULL AND coalesce(m.InDate, '') <> '' AND m.InDate::date + m.InTime::time = v_in)
                OR (v_out IS NOT NULL AND coalesce(m.OutDate, '') <> '' AND m.OutDate::date + m.OutTime::time = v_out)))::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateManualEntry(ManualTimeEntryId int, InDate text, InTime text, InPunchType text, OutDate text,
    OutTime text, OutPunchType text, InTerminal int, OutTerminal int, Reason text, ModifiedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_in timestamp := CASE WHEN coalesce(InDate, '') <> '' AND coalesce(InTime, '') <> '' THEN InDate::date + InTime::time END;
    v_out timestamp := CASE WHEN coalesce(OutDate, '') <> '' AND coalesce(OutTime, '') <> '' THEN OutDate::date + OutTime::time END;
BEGIN
    UPDATE TA_Tbl_ManualEntry m SET PunchDate = coalesce(v_in, v_out)::date,
        InDate = to_char(v_in, 'MM/DD/YYYY'), InTime = to_char(v_in, 'HH24:MI:SS'), InPunchType = CASE WHEN v_in IS NULL THEN NULL ELSE InPunchType END,
        OutDate = to_char(v_out, 'MM/DD/YYYY'), OutTime = to_char(v_out, 'HH24:MI:SS'), OutPunchType = CASE WHEN v_out IS NULL THEN NULL ELSE OutPunchType END,
        InTerminal = coalesce(InTerminal, 0), OutTerminal = coalesce(OutTerminal, 0), Reason = replace(Reason, '''''', ''''),
        ModifiedBy = ModifiedBy, ModifiedDate = localtimestamp
    WHERE m.ManualEntryId = ManualTimeEntryId;
END $$;

-- The manual entries of the export: 15 columns (the page numbers the rows in a 16th).
CREATE OR REPLACE FUNCTION TA_SP_SelectManualTimeEntryExport(EmpAutoId int, EmployeeName text, EmployeeId text, FromDate text, ToDate text,
    Nodes text, UserGroupName text, Status text)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "LevelName" text, "EntryDate" text, "InDate" text, "InTime" text,
              "InPunchType" text, "OutDate" text, "OutTime" text, "OutPunchType" text, "Reason" text, "Status" text, "Remarks" text,
              "ApprovedBy" text, "ManualTimeEntry_Id" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')), o.LevelName::text,
           to_char(m.PunchDate, 'MM/DD/YYYY'), m.InDate::text, m.InTime::text, m.InPunchType::text, m.OutDate::text, m.OutTime::text,
           m.OutPunchType::text, m.Reason::text, coalesce(m.WorkFlowStatus, 'Pending')::text, m.Remarks::text,
           nullif(trim(coalesce(a.Employee_FirstName, '') || ' ' || coalesce(a.Employee_LastName, '')), ''), m.ManualEntryId
    FROM TA_Tbl_ManualEntry m
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = m.EmployeeId
    JOIN LATERAL (SELECT TA_Fn_ManLevel(e.Employee_Id) AS lv) l ON true
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = l.lv
    LEFT JOIN TA_Tbl_Employee a ON a.Employee_Id = nullif(m.ApprovedBy, 0)
    WHERE TA_Fn_VisibleEmployee(EmpAutoId, UserGroupName, e.Employee_Id)
      AND (coalesce(Nodes, '') = '' OR l.lv::text = ANY (string_to_array(replace(Nodes, ' ', ''), ',')))
      AND (coalesce(EmployeeId, '') = '' OR lower(e.Employee_Code_Id) = lower(trim(EmployeeId)))
      AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || replace(EmployeeName, '''''', '''') || '%')
      AND (coalesce(FromDate, '') = '' OR m.PunchDate >= to_date(FromDate, 'MM/DD/YYYY'))
      AND (coalesce(ToDate, '') = '' OR m.PunchDate <= to_date(ToDate, 'MM/DD/YYYY'))
      AND (coalesce(Status, 'All') = 'All' OR coalesce(m.WorkFlowStatus, 'Pending') = Status)
    ORDER BY e.Employee_Code_Id, m.PunchDate, m.ManualEntryId;
END $$;

-- Group manual entry (T08): the live employees rostered on a shift on a day, and employees by ids.
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeeForGroupManual(Year int, Month int, Day int, ShiftId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "EmployeeName" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_ShiftRoster r JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = r.Employee_Code_Id AND e.IsDeleted = 0
    WHERE r.RosterDate = make_date($1, $2, $3) AND r.ShiftId = $4
    ORDER BY 2;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeesByIds(EmployeeIds text)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "EmployeeName" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e
    WHERE e.Employee_Id::text = ANY (string_to_array(replace(coalesce($1, ''), ' ', ''), ','))
    ORDER BY 2;
$$;

-- Profile change approval (T10): 44_employees.sql's function with the approver's remarks, "A" (the
-- request's values become the employee's) and "R", "SS" the inbox's list, the request's status with the
-- differences, and its proof path as a third table.
ALTER TABLE TA_Tbl_MyProfile ADD COLUMN IF NOT EXISTS Remarks varchar(500);
DROP FUNCTION IF EXISTS TA_SP_InsertUpdateMyProfileDetails(text, int, text, text, text, text, text, text, text, text, text, text, text, text, text, text, text, text, text, text, int, int, int, int, text, text, text);
CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateMyProfileDetails(
    tag text DEFAULT NULL, Employee_Id int DEFAULT NULL, myprofileID text DEFAULT NULL, SwipeCardNo text DEFAULT NULL,
    Employee_FirstName text DEFAULT NULL, Employee_MiddleName text DEFAULT NULL, Employee_LastName text DEFAULT NULL,
    Father_name text DEFAULT NULL, Mother_name text DEFAULT NULL, DateofBirth text DEFAULT NULL,
    DateofBirth_Record text DEFAULT NULL, Blood_Group text DEFAULT NULL, EmailId text DEFAULT NULL,
    Personal_mailid text DEFAULT NULL, Contact_Address text DEFAULT NULL, Permanent_Address text DEFAULT NULL,
    Phone_Number text DEFAULT NULL, Mobile_Number text DEFAULT NULL, Marital_status text DEFAULT NULL,
    Nationality text DEFAULT NULL, Religion int DEFAULT NULL, Country int DEFAULT NULL, State int DEFAULT NULL,
    City int DEFAULT NULL, District text DEFAULT NULL, Status text DEFAULT NULL, Path text DEFAULT NULL, Remarks text DEFAULT NULL,
    login_EmployeeID int DEFAULT NULL, LevelId text DEFAULT NULL, EmployeeId text DEFAULT NULL, EmployeeName text DEFAULT NULL,
    EmpCategory text DEFAULT NULL, EmpType text DEFAULT NULL, FromDate text DEFAULT NULL, ToDate text DEFAULT NULL,
    UserGroupName text DEFAULT NULL, ParentID text DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE c1 refcursor := 'c1'; c2 refcursor := 'c2'; c3 refcursor := 'c3'; req int;
BEGIN
    IF tag = 'I' THEN
        INSERT INTO TA_Tbl_MyProfile (Employee_Id, SwipeCardNo, Employee_FirstName, Employee_MiddleName, Employee_LastName,
            Father_name, Mother_name, DateofBirth, DateofBirth_Record, Blood_Group, EmailId, Personal_mailid,
            Contact_Address, Permanent_Address, Phone_Number, Mobile_Number, Marital_status, Nationality, ReligionId,
            Country, State, Native_Place, District, Status, Path)
        VALUES (Employee_Id, SwipeCardNo, Employee_FirstName, Employee_MiddleName, Employee_LastName, Father_name,
            Mother_name, page_date(DateofBirth), page_date(DateofBirth_Record), Blood_Group, EmailId, Personal_mailid,
            Contact_Address, Permanent_Address, Phone_Number, Mobile_Number, Marital_status, Nationality,
            nullif(Religion, 0), nullif(Country, 0), nullif(State, 0), nullif(City, 0), District,
            coalesce(Status, 'Pending'), Path);
        RETURN;
    ELSIF tag = 'U' THEN
        UPDATE TA_Tbl_MyProfile p SET SwipeCardNo = SwipeCardNo, Employee_FirstName = Employee_FirstName,
            Employee_MiddleName = Employee_MiddleName, Employee_LastName = Employee_LastName, Father_name = Father_name,
            Mother_name = Mother_name, DateofBirth = page_date(DateofBirth), DateofBirth_Record = page_date(DateofBirth_Record),
            Blood_Group = Blood_Group, EmailId = EmailId, Personal_mailid = Personal_mailid,
            Contact_Address = Contact_Address, Permanent_Address = Permanent_Address, Phone_Number = Phone_Number,
            Mobile_Number = Mobile_Number, Marital_status = Marital_status, Nationality = Nationality,
            ReligionId = nullif(Religion, 0), Country = nullif(Country, 0), State = nullif(State, 0),
            Native_Place = nullif(City, 0), District = District, Status = coalesce(Status, 'Pending'),
            Path = coalesce(nullif(Path, ''), p.Path), AddedDate = now()
        WHERE p.myprofileID = myprofileID::int;
        RETURN;
    ELSIF tag = 'A' THEN
        -- Approved: the pending request's values become the employee's.
        UPDATE TA_Tbl_Employee e SET SwipeCardNo = p.SwipeCardNo, Employee_FirstName = p.Employee_FirstName,
            Employee_MiddleName = p.Employee_MiddleName, Employee_LastName = p.Employee_LastName, Father_name = p.Father_name,
            Mother_name = p.Mother_name, DateofBirth = p.DateofBirth, DateofBirth_Record = p.DateofBirth_Record,
            Blood_Group = p.Blood_Group, EmailId = p.EmailId, Personal_mailid = p.Personal_mailid,
            Contact_Address = p.Contact_Address, Permanent_Address = p.Permanent_Address, Phone_Number = p.Phone_Number,
            Mobile_Number = p.Mobile_Number, Marital_status = p.Marital_status, Nationality = p.Nationality,
            ReligionId = p.ReligionId, Country = p.Country, State = p.State, Native_Place = p.Native_Place, District = p.District
        FROM TA_Tbl_MyProfile p
        WHERE p.myprofileID = myprofileID::int AND p.Status = 'Pending' AND e.Employee_Id = p.Employee_Id;
        UPDATE TA_Tbl_MyProfile p SET Status = 'Approved', Remarks = Remarks
        WHERE p.myprofileID = myprofileID::int AND p.Status = 'Pending';
        RETURN;
    ELSIF tag = 'R' THEN
        UPDATE TA_Tbl_MyProfile p SET Status = 'Rejected', Remarks = Remarks
        WHERE p.myprofileID = myprofileID::int AND p.Status = 'Pending';
        RETURN;
    ELSIF tag = 'SS' THEN
        -- The inbox: the requests of the employees under the chosen company whom the user reports on
        -- or sanctions (SuperAdmin all), with the status, code, name, category, type and dates asked.
        OPEN c1 FOR
        SELECT p.myprofileID AS "myprofileID", e.Employee_Id AS "Employee_Id", e.Employee_Code_Id::text AS "Employee_Code_Id",
               trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS "Employee_FirstName",
               p.Status::text AS "Status", to_char(p.AddedDate, 'MM/DD/YYYY') AS "AddedDate"
        FROM TA_Tbl_MyProfile p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
        WHERE (UserGroupName = 'SuperAdmin' OR login_EmployeeID IN (e.Reporting_To, e.Leave_Sanc_Authority))
          AND (coalesce(nullif(LevelId, ''), ParentID, '0') = '0' OR EXISTS (SELECT 1 FROM TA_SP_GetOrgParentLevels(TA_Fn_EmployeeLevelId(e.Employee_Id)) c
                                                                      WHERE c."LevelID"::text = coalesce(nullif(LevelId, ''), ParentID)))
          AND (coalesce(Status, '') IN ('', 'All') OR p.Status = Status)
          AND (coalesce(EmployeeId, '') = '' OR lower(e.Employee_Code_Id) = lower(EmployeeId))
          AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || replace(EmployeeName, '''''', '''') || '%')
          AND (coalesce(EmpCategory, '') IN ('', '0') OR e.CategoryId::text = EmpCategory)
          AND (coalesce(EmpType, '') IN ('', '0') OR e.TypeId::text = EmpType)
          AND (coalesce(FromDate, '') = '' OR p.AddedDate::date >= FromDate::date)
          AND (coalesce(ToDate, '') = '' OR p.AddedDate::date <= ToDate::date)
        ORDER BY e.Employee_Code_Id, p.myprofileID;
        RETURN NEXT c1;
        RETURN;
    END IF;
    SELECT max(p.myprofileID) INTO req FROM TA_Tbl_MyProfile p
    WHERE p.myprofileID = nullif(myprofileID, '')::int
       OR (p.Status = 'Pending' AND p.Employee_Id = Employee_Id);
    OPEN c1 FOR
    SELECT p.myprofileID AS "myprofileID", p.Employee_Id AS "Employee_Id", p.SwipeCardNo AS "SwipeCardNo",
           p.Employee_FirstName AS "Employee_FirstName", p.Employee_MiddleName AS "Employee_MiddleName",
           p.Employee_LastName AS "Employee_LastName", p.Father_name AS "Father_name", p.Mother_name AS "Mother_name",
           to_char(p.DateofBirth, 'MM/DD/YYYY') AS "DateofBirth", to_char(p.DateofBirth_Record, 'MM/DD/YYYY') AS "DateofBirth_Record",
           p.Blood_Group AS "Blood_Group", p.EmailId AS "EmailId", p.Personal_mailid AS "Personal_mailid",
           p.Contact_Address AS "Contact_Address", p.Permanent_Address AS "Permanent_Address",
           p.Phone_Number AS "Phone_Number", p.Mobile_Number AS "Mobile_Number", p.Marital_status AS "Marital_status",
           p.Nationality AS "Nationality", p.ReligionId AS "ReligionId", p.Country AS "country", p.State AS "state",
           p.Native_Place AS "Native_Place", p.District AS "District", p.Status AS "Status", p.Path AS "Path", p.Remarks AS "Remarks"
    FROM TA_Tbl_MyProfile p WHERE p.myprofileID = req;
    RETURN NEXT c1;
    OPEN c2 FOR
    SELECT CASE WHEN p.Employee_FirstName IS DISTINCT FROM e.Employee_FirstName THEN '1' ELSE '0' END AS "Employee_FirstName",
           CASE WHEN p.Employee_MiddleName IS DISTINCT FROM e.Employee_MiddleName THEN '1' ELSE '0' END AS "Employee_MiddleName",
           CASE WHEN p.Employee_LastName IS DISTINCT FROM e.Employee_LastName THEN '1' ELSE '0' END AS "Employee_LastName",
           CASE WHEN p.Father_name IS DISTINCT FROM e.Father_name THEN '1' ELSE '0' END AS "Father_name",
           CASE WHEN p.Mother_name IS DISTINCT FROM e.Mother_name THEN '1' ELSE '0' END AS "Mother_name",
           CASE WHEN p.DateofBirth IS DISTINCT FROM e.DateofBirth THEN '1' ELSE '0' END AS "DateofBirth",
           CASE WHEN p.DateofBirth_Record IS DISTINCT FROM e.DateofBirth_Record THEN '1' ELSE '0' END AS "DateofBirth_Record",
           CASE WHEN p.Blood_Group IS DISTINCT FROM e.Blood_Group THEN '1' ELSE '0' END AS "Blood_Group",
           CASE WHEN p.EmailId IS DISTINCT FROM e.EmailId THEN '1' ELSE '0' END AS "EmailId",
           CASE WHEN p.Personal_mailid IS DISTINCT FROM e.Personal_mailid THEN '1' ELSE '0' END AS "Personal_mailid",
           CASE WHEN p.Contact_Address IS DISTINCT FROM e.Contact_Address THEN '1' ELSE '0' END AS "Contact_Address",
           CASE WHEN p.Permanent_Address IS DISTINCT FROM e.Permanent_Address THEN '1' ELSE '0' END AS "Permanent_Address",
           CASE WHEN p.Phone_Number IS DISTINCT FROM e.Phone_Number THEN '1' ELSE '0' END AS "Phone_Number",
           CASE WHEN p.Mobile_Number IS DISTINCT FROM e.Mobile_Number THEN '1' ELSE '0' END AS "Mobile_Number",
           CASE WHEN p.Marital_status IS DISTINCT FROM e.Marital_status THEN '1' ELSE '0' END AS "Marital_status",
           CASE WHEN p.Nationality IS DISTINCT FROM e.Nationality THEN '1' ELSE '0' END AS "Nationality",
           CASE WHEN p.ReligionId IS DISTINCT FROM e.ReligionId THEN '1' ELSE '0' END AS "ReligionId",
           CASE WHEN p.Country IS DISTINCT FROM e.Country THEN '1' ELSE '0' END AS "country",
           CASE WHEN p.State IS DISTINCT FROM e.State THEN '1' ELSE '0' END AS "state",
           CASE WHEN p.Native_Place IS DISTINCT FROM e.Native_Place THEN '1' ELSE '0' END AS "Native_Place",
           CASE WHEN p.District IS DISTINCT FROM e.District THEN '1' ELSE '0' END AS "District",
           CASE WHEN p.SwipeCardNo IS DISTINCT FROM e.SwipeCardNo THEN '1' ELSE '0' END AS "SwipeCardNo",
           p.Status AS "Status"
    FROM TA_Tbl_MyProfile p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id WHERE p.myprofileID = req;
    RETURN NEXT c2;
    OPEN c3 FOR SELECT p.Path AS "isPath" FROM TA_Tbl_MyProfile p WHERE p.myprofileID = req;
    RETURN NEXT c3;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeDetailsbyId(EmployeeId int)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" text, "Employee_FirstName" text, "Employee_LastName" text, "myprofileID" int)
LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id::text, e.Employee_FirstName::text, e.Employee_LastName::text,
           (SELECT max(p.myprofileID) FROM TA_Tbl_MyProfile p WHERE p.Employee_Id = e.Employee_Id AND p.Status = 'Pending')
    FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetReportingToSanctionAuthorityforID(EmployeeId int)
RETURNS TABLE("Reporting_To" int, "Leave_Sanc_Authority" int) LANGUAGE sql AS $$
    SELECT e.Reporting_To, e.Leave_Sanc_Authority FROM TA_Tbl_Employee e WHERE e.Employee_Id = $1;
$$;
