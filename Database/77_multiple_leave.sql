-- Multiple leave application (T01): one application (TA_Tbl_LeaveApplicationMaster) holding several
-- leave rows, each a TA_Tbl_LeaveApplication row of its own (Master_Id) under the rules of single
-- applications (balance, clashes, loss of pay, sanction). The master's id comes from the same
-- sequence as the rows' ids, so that the conversation (TA_Tbl_LeaveConversation) keyed by it never
-- meets a single application's. Also the days count and quota answers of the leave pages, and
-- permission view/modify (T04).

CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveApplicationMaster (
    LeaveApplication_Id int PRIMARY KEY DEFAULT nextval(pg_get_serial_sequence('ta_tbl_leaveapplication', 'leaveapplication_id')),
    Employee_Id         int NOT NULL,
    ApplicationDate     timestamp NOT NULL DEFAULT localtimestamp,
    Reason              varchar(1000),
    AddedBy             int,
    YearSettings_Id     int,
    Status              varchar(20) NOT NULL DEFAULT 'Pending',
    IntimationType      varchar(50),
    CCMail              text,
    InformTo            text,
    YearAvailed         numeric(10, 2) NOT NULL DEFAULT 0,
    MonthAvailed        numeric(10, 2) NOT NULL DEFAULT 0,
    IsDeleted           int NOT NULL DEFAULT 0,
    DeletedBy           int
);
ALTER TABLE TA_Tbl_LeaveApplication ADD COLUMN IF NOT EXISTS Master_Id int;

ALTER TABLE TA_Tbl_Permission ADD COLUMN IF NOT EXISTS DeletedBy int;

-- ---------------------------------------------------------------------------------------------
-- Days count (NumberofDaysCount.aspx) and the checks of the add pages
-- ---------------------------------------------------------------------------------------------

-- 'Y' when the employee has served the leave type's "applicable after" days (policy in force on the
-- date) by FromDate, else 'N'.
CREATE OR REPLACE FUNCTION TA_SP_GetApplicableAfterDays(EmployeeId int, LeaveTypeId int, FromDate text)
RETURNS TABLE("RemainingNoOfLeaves" text, "ApplicableAfterDays" numeric, "DaysOfService" int) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_after numeric; v_served int;
BEGIN
    SELECT coalesce(max(d.ApplicableAfterDays), 0) INTO v_after FROM TA_Tbl_EmpLeavePolicy p
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.LeaveType_Id = LeaveTypeId
    WHERE p.Employee_Id = EmployeeId AND (p.FromDate IS NULL OR p.FromDate <= FromDate::date) AND (p.ToDate IS NULL OR p.ToDate >= FromDate::date);
    SELECT FromDate::date - e.DateOfJoining::date INTO v_served FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmployeeId;
    RETURN QUERY SELECT CASE WHEN coalesce(v_served, 0) >= v_after THEN 'Y' ELSE 'N' END, v_after, coalesce(v_served, 0);
END $$;

-- 'wrong' when the leave year asked for (its id) does not hold both dates, else 'right'.
CREATE OR REPLACE FUNCTION TA_SP_GetGivenDatesExistsYearsettings(FromDate text, ToDate text, ApplicationYear int)
RETURNS TABLE("Result" text) LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_YearSettings y WHERE y.YearSettings_Id = $3 AND y.IsDeleted = 0
                                AND ($1::date < y.FromDate OR $2::date > y.ToDate)) THEN 'wrong' ELSE 'right' END;
$$;

-- The employee's leave policies in force over the period: 0 when a date has none, 1 when one policy
-- holds both dates, 2 when the period runs over two.
CREATE OR REPLACE FUNCTION TA_Fn_PolicyCount(EmployeeId int, FromDate date, ToDate date)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN NOT EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = $1
                                    AND (p.FromDate IS NULL OR p.FromDate <= $2) AND (p.ToDate IS NULL OR p.ToDate >= $2))
                  OR NOT EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = $1
                                    AND (p.FromDate IS NULL OR p.FromDate <= $3) AND (p.ToDate IS NULL OR p.ToDate >= $3)) THEN 0
                WHEN EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = $1
                                    AND (p.FromDate IS NULL OR p.FromDate <= $2) AND (p.ToDate IS NULL OR p.ToDate >= $3)) THEN 1
                ELSE 2 END;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetLeavePolicyDatesExists(EmployeeId int, FromDate text, ToDate text, LevelId int)
RETURNS TABLE("PolicyCount" int) LANGUAGE sql AS $$
    SELECT TA_Fn_PolicyCount($1, $2::date, $3::date);
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetLeavePolicyDatesExists_Angler(EmployeeId int, FromDate text, ToDate text)
RETURNS TABLE("PolicyCount" int) LANGUAGE sql AS $$
    SELECT TA_Fn_PolicyCount($1, $2::date, $3::date);
$$;

-- The company (of the employee, auto id) settings the quota pop-up reads.
CREATE OR REPLACE FUNCTION TA_SP_GetCompanyDetailsUsingEmpCodeForShiftSettings(EmployeeId text)
RETURNS TABLE("CompanyId" int, "isLOPDisplayed" int) LANGUAGE sql AS $$
    SELECT c, coalesce((SELECT s.isLOPDisplayed FROM TA_Tbl_CompanyShiftSettings s WHERE s.CompanyId = c LIMIT 1), 0)
    FROM (SELECT TA_Fn_EmployeeCompanyId(nullif($1, '')::int) AS c) x WHERE c IS NOT NULL;
$$;

-- ---------------------------------------------------------------------------------------------
-- Multiple leave application
-- ---------------------------------------------------------------------------------------------

CREATE OR REPLACE FUNCTION TA_SP_GetLeaveTypesOfEmployees_Angler(EmployeeId int)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" text) LANGUAGE sql AS $$
    SELECT DISTINCT t.LeaveType_Id, t.LeaveType::text
    FROM TA_Tbl_EmpLeavePolicy p
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND NOT d.LossOfPay
    JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id AND NOT t.IsDeleted
    WHERE p.Employee_Id = $1 AND (p.ToDate IS NULL OR p.ToDate >= current_date)
    ORDER BY 2;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetLOPLeaveTypeDetails_Angler(EmployeeId int)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" text, "Max_LOP_Days" real) LANGUAGE sql AS $$
    SELECT DISTINCT t.LeaveType_Id, t.LeaveType::text, d.Max_LOP_Days
    FROM TA_Tbl_EmpLeavePolicy p
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.LossOfPay
    JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id AND NOT t.IsDeleted
    WHERE p.Employee_Id = $1 AND (p.ToDate IS NULL OR p.ToDate >= current_date)
    ORDER BY 2;
$$;

-- The restricted holidays ('Y') of the year (0: the active one) from the date on.
CREATE OR REPLACE FUNCTION TA_SP_GetRestrictedHoliday_Angler(HolidayStatus text, YearSettingsId int, Date text)
RETURNS TABLE("LeaveType_Id" int, "LeaveType" text) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE y record;
BEGIN
    SELECT s.* INTO y FROM TA_Tbl_YearSettings s WHERE s.YearSettings_Id = coalesce(nullif(YearSettingsId, 0), TA_Fn_ActiveYear());
    RETURN QUERY SELECT h.Holiday_Id, h.Holiday_Description::text FROM TA_Tbl_Holiday h
    WHERE h.IsDeleted = 0 AND h.Holiday_Type = coalesce(nullif(HolidayStatus, ''), 'Y') AND h.Holiday_FromDate BETWEEN y.FromDate AND y.ToDate
    ORDER BY h.Holiday_FromDate;
END $$;

-- Every employee's name, for the "inform to" list.
CREATE OR REPLACE FUNCTION TA_SP_GetInformToEmployee()
RETURNS TABLE("Employee_Id" int, "EmployeeName" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, ''))
    FROM TA_Tbl_Employee e WHERE e.IsDeleted = 0 ORDER BY 2;
$$;

-- Days of live leave (not rejected) of the employee within the period.
CREATE OR REPLACE FUNCTION TA_SP_GetLeaveSummary(FromDate timestamp, ToDate timestamp, EmployeeId int)
RETURNS TABLE("NumberOfDays" numeric) LANGUAGE sql AS $$
    SELECT coalesce(sum(a.NumberOfDays), 0) FROM TA_Tbl_LeaveApplication a
    WHERE a.Employee_Id = $3 AND a.IsDeleted = 0 AND a.Status <> 'Rejected' AND a.Leave_FromDate <= $2::date AND a.Leave_ToDate >= $1::date;
$$;

-- Mode 'P': the days availed of each leave type in the active year and in the current month (two
-- tables); 'M': the leave of the current month.
CREATE OR REPLACE FUNCTION TA_SP_GetPreviousLeaveDetails(EmployeeId int, LeaveTypeId text, Mode text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE c1 refcursor := 'c1'; c2 refcursor := 'c2'; y int := TA_Fn_ActiveYear();
    m1 date := date_trunc('month', current_date)::date; m2 date := (date_trunc('month', current_date) + interval '1 month - 1 day')::date;
BEGIN
    IF Mode = 'M' THEN
        OPEN c1 FOR SELECT CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END AS "Leave Type",
            to_char(a.Leave_FromDate, 'MM/DD/YYYY') AS "From", to_char(a.Leave_ToDate, 'MM/DD/YYYY') AS "To", a.NumberOfDays AS "Days"
        FROM TA_Tbl_LeaveApplication a LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
        WHERE a.Employee_Id = EmployeeId AND a.IsDeleted = 0 AND a.Status <> 'Rejected' AND a.Leave_FromDate <= m2 AND a.Leave_ToDate >= m1
        ORDER BY a.Leave_FromDate;
        RETURN NEXT c1;
        RETURN;
    END IF;
    OPEN c1 FOR SELECT CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END AS "Leave Type",
        sum(a.NumberOfDays) AS "Days"
    FROM TA_Tbl_LeaveApplication a LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.Employee_Id = EmployeeId AND a.IsDeleted = 0 AND a.Status <> 'Rejected' AND a.YearSettings_Id = y
    GROUP BY 1 ORDER BY 1;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END AS "Leave Type",
        sum(a.NumberOfDays) AS "Days"
    FROM TA_Tbl_LeaveApplication a LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.Employee_Id = EmployeeId AND a.IsDeleted = 0 AND a.Status <> 'Rejected' AND a.Leave_FromDate <= m2 AND a.Leave_ToDate >= m1
    GROUP BY 1 ORDER BY 1;
    RETURN NEXT c2;
END $$;

-- The balance of each leave type (LeaveTypeId -1: all of the employee's policy) in the year holding
-- FromDate (else the active one), less the application's own days when it is being modified.
CREATE OR REPLACE FUNCTION TA_SP_GetRemainingNumberOfLeaves_Angler(EmployeeId int, LeaveTypeId int, LeaveApplicationId int, FromDate text)
RETURNS TABLE("LeaveType_Id" int, "Leave Type" text, "Number Of Days" numeric) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE y int;
BEGIN
    SELECT s.YearSettings_Id INTO y FROM TA_Tbl_YearSettings s WHERE s.IsDeleted = 0 AND nullif(FromDate, '')::date BETWEEN s.FromDate AND s.ToDate LIMIT 1;
    y := coalesce(y, TA_Fn_ActiveYear());
    RETURN QUERY SELECT t.LeaveType_Id, t.LeaveType::text,
        (b.Quota - b.Taken - b.Waiting + coalesce((SELECT sum(a.NumberOfDays) FROM TA_Tbl_LeaveApplication a
            WHERE coalesce(LeaveApplicationId, 0) > 0 AND a.Master_Id = LeaveApplicationId AND a.LeaveType_Id = t.LeaveType_Id
              AND a.Type = 'Leave' AND a.IsDeleted = 0 AND a.Status IN ('Pending', 'Forwarded')), 0))::numeric(10, 2)
    FROM TA_Tbl_LeaveType t, TA_Fn_LeaveBalance(EmployeeId, t.LeaveType_Id, y) b
    WHERE t.LeaveType_Id IN (SELECT d.LeaveType_Id FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND NOT d.LossOfPay
                             WHERE p.Employee_Id = EmployeeId AND (p.ToDate IS NULL OR p.ToDate >= current_date))
      AND (LeaveTypeId = -1 OR t.LeaveType_Id = LeaveTypeId)
    ORDER BY t.LeaveType;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_GetCompOffDays_Angler(EmployeeId int)
RETURNS TABLE("CompOffDays" numeric) LANGUAGE sql AS $$
    SELECT c."CompOffDays" FROM TA_SP_GetCompOffDays($1, 0, '') c;
$$;

-- The hours the employee's category works on a Saturday.
CREATE OR REPLACE FUNCTION TA_SP_GetSaturdayWorkHrs(EmployeeId int)
RETURNS TABLE("Sat_WorkHrs" numeric) LANGUAGE sql AS $$
    SELECT c.Sat_WorkHrs FROM TA_Tbl_Employee e JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = e.CategoryId WHERE e.Employee_Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeCategoryDetailForSat(EmployeeId int, Date timestamp)
RETURNS TABLE("Sat_WorkHrs" numeric) LANGUAGE sql AS $$
    SELECT coalesce((SELECT c.Sat_WorkHrs FROM TA_Tbl_Employee e JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = e.CategoryId WHERE e.Employee_Id = $1), 8);
$$;

-- The most days of the leave type the policy in force on the date allows in a month; without a
-- monthly limit, the year's days of the leave type.
CREATE OR REPLACE FUNCTION TA_SP_GetMaxDaysPerMonth(EmployeeId int, LeaveTypeId int, Date text, IsNextMonth boolean, LeaveApplicationId int)
RETURNS TABLE("MaxDays_Month" numeric) LANGUAGE sql AS $$
    SELECT coalesce((SELECT coalesce(nullif(d.MaxDays_Month, 0), d.MaxDays_applicable)::numeric FROM TA_Tbl_EmpLeavePolicy p
                     JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id AND d.LeaveType_Id = $2
                     WHERE p.Employee_Id = $1 AND (p.FromDate IS NULL OR p.FromDate <= $3::date) AND (p.ToDate IS NULL OR p.ToDate >= $3::date)
                     ORDER BY p.FromDate DESC NULLS LAST LIMIT 1), 0);
$$;

-- Days of the leave type the employee already has (live) in the month of FromDate, the application
-- being modified left out.
CREATE OR REPLACE FUNCTION TA_SP_GetLeaveTakenInMonth(EmployeeId text, LeaveTypeId text, FromDate text, ToDate text, LeaveApplicationId int)
RETURNS TABLE("LeaveTaken" numeric) LANGUAGE sql AS $$
    SELECT coalesce(sum(a.NumberOfDays), 0) FROM TA_Tbl_LeaveApplication a
    WHERE a.Employee_Id = nullif($1, '')::int AND a.LeaveType_Id = nullif($2, '')::int AND a.IsDeleted = 0 AND a.Status <> 'Rejected'
      AND date_trunc('month', a.Leave_FromDate) = date_trunc('month', $3::date) AND coalesce(a.Master_Id, 0) <> coalesce($5, 0);
$$;

-- Live applications of the employee that take a half of a day the row asks for; those of the
-- application (master) given are left out.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveApplication_Angler(LeaveApplicationId int, EmployeeId int, FromDate text, ToDate text, SessionFrom text, SessionTo text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(DISTINCT a.LeaveApplication_Id)::int
    FROM TA_Tbl_LeaveApplication a, generate_series(greatest(a.Leave_FromDate, $3::date), least(a.Leave_ToDate, $4::date), interval '1 day') d
    WHERE a.Employee_Id = $2 AND a.IsDeleted = 0 AND a.Status <> 'Rejected' AND coalesce(a.Master_Id, 0) <> coalesce($1, 0)
      AND a.Leave_FromDate <= $4::date AND a.Leave_ToDate >= $3::date
      AND TA_Fn_LeaveHalves(d::date, a.Leave_FromDate, a.Leave_SessionFrom, a.Leave_ToDate, a.Leave_SessionTo)
        & TA_Fn_LeaveHalves(d::date, $3::date, $5, $4::date, $6) <> 0;
$$;

-- A live permission of the employee within the period.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeavePermissionOnSameDate(EmployeeId int, FromDate text, ToDate text)
RETURNS TABLE("Permission_Id" int, "Permission_Date" timestamp) LANGUAGE sql AS $$
    SELECT p.Permission_Id, p.Permission_Date FROM TA_Tbl_Permission p
    WHERE p.Employee_Id = $1 AND p.IsDeleted = 0 AND p.Status <> 'Rejected' AND p.Permission_Date::date BETWEEN $2::date AND $3::date
    ORDER BY p.Permission_Date LIMIT 1;
$$;

-- The employee's live leave days next to the period (the day before DatePre .. the day after DateNext):
-- the application (master) of each, its days, category and leave type, as the pages sum them.
CREATE OR REPLACE FUNCTION TA_SP_RecursionLeaveDays(EmployeeId int, DatePre timestamp, DateNext timestamp)
RETURNS TABLE("LeaveApplicationId" int, "Leave_FromDate" timestamp, "Leave_ToDate" timestamp, "NoOfDays" numeric, "Type" text, "LeaveType" text) LANGUAGE sql AS $$
    SELECT coalesce(a.Master_Id, 0), a.Leave_FromDate::timestamp, a.Leave_ToDate::timestamp, a.NumberOfDays, a.Type::text, coalesce(t.LeaveType, '')::text
    FROM TA_Tbl_LeaveApplication a LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.Employee_Id = $1 AND a.IsDeleted = 0 AND a.Status <> 'Rejected' AND a.Type <> 'LOP'
      AND (a.Leave_ToDate = $2::date OR a.Leave_FromDate = $3::date)
    ORDER BY a.Leave_FromDate;
$$;

-- A global holiday on the date (the pages step over holidays to find the next working day).
CREATE OR REPLACE FUNCTION TA_SP_HolidayRecursion(Date timestamp)
RETURNS TABLE("Holiday_Id" int, "Holiday_Description" text) LANGUAGE sql AS $$
    SELECT h.Holiday_Id, h.Holiday_Description::text FROM TA_Tbl_Holiday h
    WHERE h.IsDeleted = 0 AND h.Holiday_Type <> 'Y' AND $1::date BETWEEN h.Holiday_FromDate AND h.Holiday_ToDate;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertLeaveApplicationMaster(EmployeeId int, ApplicationDate text, Reason text, AddedBy text, YearSettingsId text,
    Status text, IntimationType text, CCMail text, YearAvailed numeric, MonthAvailed numeric)
RETURNS TABLE("LeaveApplication_Id" int) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_id int;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmployeeId AND e.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Employee does not exist';
    END IF;
    INSERT INTO TA_Tbl_LeaveApplicationMaster (Employee_Id, ApplicationDate, Reason, AddedBy, YearSettings_Id, Status, IntimationType, CCMail, YearAvailed, MonthAvailed)
    VALUES (EmployeeId, coalesce(nullif(ApplicationDate, '')::timestamp, localtimestamp), Reason, nullif(AddedBy, '')::int,
            coalesce(nullif(YearSettingsId, '')::int, TA_Fn_ActiveYear()), coalesce(nullif(Status, ''), 'Pending'), IntimationType, CCMail,
            coalesce(YearAvailed, 0), coalesce(MonthAvailed, 0))
    RETURNING TA_Tbl_LeaveApplicationMaster.LeaveApplication_Id INTO v_id;
    RETURN QUERY SELECT v_id;
END $$;

-- One row of the application: the rules of a single application (TA_SP_InsertLeaveApplication:
-- days against the dates, clashes, balance, loss of pay), then tied to its master. Category "1"
-- is leave, "2" loss of pay, "3" comp off.
CREATE OR REPLACE FUNCTION TA_SP_InsertLeaveApplication_Angler(LeaveApplicationId int, EmployeeId int, ApplicationDate text, LeaveTypeId int, Type text,
    FromDate text, ToDate text, SessionFrom text, SessionTo text, NumberOfDays numeric, Reason text, IsBorrow int, AddedBy text, YearSettingsId text,
    ApprovalStatus text, IntimationType text, CCMail text, InformTo text)
RETURNS TABLE("LeaveApplication_Id" int, "LeaveApplicationStatus" text, "LevelID" int) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE r record; v_type text;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_LeaveApplicationMaster m WHERE m.LeaveApplication_Id = LeaveApplicationId AND m.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Leave application does not exist';
    END IF;
    v_type := CASE Type WHEN '1' THEN 'Leave' WHEN '2' THEN 'LOP' WHEN '3' THEN 'Comp Off' ELSE Type END;
    SELECT * INTO r FROM TA_SP_InsertLeaveApplication(EmployeeId, ApplicationDate, CASE WHEN v_type = 'Comp Off' THEN 0 ELSE LeaveTypeId END, v_type,
        FromDate, ToDate, TA_Fn_SessionName(SessionFrom, 'Full day'), TA_Fn_SessionName(SessionTo, 'Full day'), NumberOfDays, Reason, IsBorrow, AddedBy,
        YearSettingsId, ApprovalStatus, 0, '', 0) x;
    UPDATE TA_Tbl_LeaveApplication a SET Master_Id = LeaveApplicationId WHERE a.LeaveApplication_Id = r."LeaveApplicationId";
    UPDATE TA_Tbl_LeaveApplicationMaster m SET InformTo = TA_SP_InsertLeaveApplication_Angler.InformTo WHERE m.LeaveApplication_Id = LeaveApplicationId;
    RETURN QUERY SELECT r."LeaveApplicationId", r."LeaveApplicationStatus", r."LevelID";
END $$;

-- The grid's session values ('1' first half, '2' second half) as the leave rows keep them ('First Half',
-- 'Second Half': a leave from the second half leaves the first day's morning free, one to the first
-- half the last day's afternoon).
CREATE OR REPLACE FUNCTION TA_Fn_SessionName(Session text, Dflt text)
RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE trim(coalesce($1, '')) WHEN '1' THEN 'First Half' WHEN '2' THEN 'Second Half' WHEN '' THEN $2 ELSE $1 END;
$$;

-- The days of the application in each month it touches.
CREATE OR REPLACE FUNCTION TA_SP_LoadEmployeeLeaveAvailedinMonth(LeaveApplicationId int)
RETURNS TABLE("MonthName" text, "NumberofDays" numeric) LANGUAGE sql AS $$
    SELECT trim(to_char(date_trunc('month', a.Leave_FromDate), 'Month')), sum(a.NumberOfDays)
    FROM TA_Tbl_LeaveApplication a WHERE a.Master_Id = $1 AND a.IsDeleted = 0
    GROUP BY date_trunc('month', a.Leave_FromDate) ORDER BY date_trunc('month', a.Leave_FromDate);
$$;

-- The application's live rows with its employee, reason and intimation (first table) and its
-- conversation (second).
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveApplication_Angler(LeaveApplicationId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE c1 refcursor := 'c1'; c2 refcursor := 'c2'; v_status text;
BEGIN
    SELECT coalesce((SELECT c.Status::text FROM TA_Tbl_LeaveConversation c WHERE c.LeaveApplication_Id = LeaveApplicationId
                     ORDER BY c.TimeStamp DESC, c.ConversationId DESC LIMIT 1),
                    (SELECT CASE WHEN bool_and(a.Status = 'Approved') THEN 'Approved' WHEN bool_and(a.Status = 'Rejected') THEN 'Rejected'
                                 WHEN bool_or(a.Status = 'Forwarded') THEN 'Forwarded' ELSE 'Pending' END
                     FROM TA_Tbl_LeaveApplication a WHERE a.Master_Id = LeaveApplicationId AND a.IsDeleted = 0), 'Pending') INTO v_status;
    OPEN c1 FOR SELECT a.LeaveApplication_Id AS "LeaveApplication_Id", m.LeaveApplication_Id AS "Master_Id", m.Employee_Id AS "Employee_Id",
        coalesce(m.AddedBy, m.Employee_Id) AS "Emp_Id", m.IntimationType::text AS "IntimationType", m.CCMail AS "CCMail", m.InformTo AS "InformTo", e.EmailId::text AS "emailId",
        coalesce(a.LeaveType_Id, 0) AS "LeaveType_Id", a.Leave_FromDate::timestamp AS "LeaveFrom", a.Leave_ToDate::timestamp AS "LeaveTo",
        a.Leave_SessionFrom::text AS "Leave_SessionFrom", a.Leave_SessionTo::text AS "Leave_SessionTo", a.NumberOfDays AS "NumberOfDays",
        a.Type::text AS "Type", CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') WHEN a.Type = 'Comp Off' THEN 'Others' ELSE coalesce(t.LeaveType::text, a.Type::text) END AS "LeaveType",
        a.Status::text AS "LeaveStatus", v_status AS "Status", m.Reason::text AS "Reason", a.IsBorrow AS "IsBorrow",
        e.Employee_Code_Id::text AS "Employee_Code_Id", e.Employee_FirstName::text AS "Employee_FirstName",
        trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS "EmployeeName",
        coalesce(l.LevelName, '')::text AS "LevelName", coalesce(l.LevelId, 0) AS "levelid", coalesce(e.Designation_Id, 0) AS "DesignationID",
        m.MonthAvailed AS "LeaveAvailedMonth", m.YearAvailed AS "LeaveAvailedYear",
        m.ApplicationDate AS "Leave_ApplicationDate", m.YearSettings_Id AS "YearSettings_Id"
    FROM TA_Tbl_LeaveApplicationMaster m
    JOIN TA_Tbl_Employee e ON e.Employee_Id = m.Employee_Id
    JOIN TA_Tbl_LeaveApplication a ON a.Master_Id = m.LeaveApplication_Id AND a.IsDeleted = 0
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    LEFT JOIN LATERAL (SELECT o.LevelName, o.LevelId FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
                       WHERE el.EmployeeId = e.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1) l ON true
    WHERE m.LeaveApplication_Id = LeaveApplicationId AND m.IsDeleted = 0
    ORDER BY a.Leave_FromDate;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT v_status AS "Status", m.Reason::text AS "Reason" FROM TA_Tbl_LeaveApplicationMaster m WHERE m.LeaveApplication_Id = LeaveApplicationId;
    RETURN NEXT c2;
END $$;

-- The application's rows, cancelled ones too (IsDeleted), for the mail after a cancellation.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveApplicationWithCancellation(LeaveApplicationId int)
RETURNS TABLE("Leave Category" text, "Leave Type" text, "From" text, "To" text, "Number Of Days" numeric, "Status" text, "IsDeleted" boolean,
    "LeaveFrom" timestamp, "LeaveTo" timestamp, "IntimationType" text) LANGUAGE sql AS $$
    SELECT a.Type::text, CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE coalesce(t.LeaveType::text, a.Type::text) END,
           '', '', a.NumberOfDays, a.Status::text, a.IsDeleted = 1, a.Leave_FromDate::timestamp, a.Leave_ToDate::timestamp, m.IntimationType::text
    FROM TA_Tbl_LeaveApplication a JOIN TA_Tbl_LeaveApplicationMaster m ON m.LeaveApplication_Id = a.Master_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE a.Master_Id = $1 ORDER BY a.Leave_FromDate;
$$;

-- Cancels the whole application (Mode 'A') or its row of the dates and sessions (Mode 'I', the
-- grid's row: LeaveApplicationId is the row's id); approved days go back to the balance.
-- LeaveCount: the live rows left.
CREATE OR REPLACE FUNCTION TA_SP_Delete_LeaveApplication_Angler(LeaveApplicationId int, DeletedBy int, FromDate timestamp, ToDate timestamp,
    SessionFrom text, SessionTo text, Mode text)
RETURNS TABLE("LeaveCount" int) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE r record; v_master int;
BEGIN
    IF Mode = 'A' THEN
        v_master := LeaveApplicationId;
        UPDATE TA_Tbl_LeaveApplicationMaster m SET IsDeleted = 1, DeletedBy = TA_SP_Delete_LeaveApplication_Angler.DeletedBy WHERE m.LeaveApplication_Id = v_master;
        FOR r IN SELECT a.LeaveApplication_Id FROM TA_Tbl_LeaveApplication a WHERE a.Master_Id = v_master AND a.IsDeleted = 0 LOOP
            PERFORM TA_SP_Delete_LeaveApplication(r.LeaveApplication_Id, DeletedBy);
        END LOOP;
    ELSE
        SELECT a.Master_Id INTO v_master FROM TA_Tbl_LeaveApplication a WHERE a.LeaveApplication_Id = LeaveApplicationId;
        IF v_master IS NULL THEN
            SELECT a.Master_Id, a.LeaveApplication_Id INTO v_master, LeaveApplicationId FROM TA_Tbl_LeaveApplication a
            WHERE a.Master_Id = LeaveApplicationId AND a.IsDeleted = 0 AND a.Leave_FromDate = FromDate::date AND a.Leave_ToDate = ToDate::date LIMIT 1;
        END IF;
        PERFORM TA_SP_Delete_LeaveApplication(LeaveApplicationId, DeletedBy);
        IF NOT EXISTS (SELECT 1 FROM TA_Tbl_LeaveApplication a WHERE a.Master_Id = v_master AND a.IsDeleted = 0) THEN
            UPDATE TA_Tbl_LeaveApplicationMaster m SET IsDeleted = 1, DeletedBy = TA_SP_Delete_LeaveApplication_Angler.DeletedBy WHERE m.LeaveApplication_Id = v_master;
        END IF;
    END IF;
    RETURN QUERY SELECT count(*)::int FROM TA_Tbl_LeaveApplication a WHERE a.Master_Id = v_master AND a.IsDeleted = 0;
END $$;

-- Modify: the rows go (their days back to the balance) before the grid's rows are saved again.
CREATE OR REPLACE FUNCTION TA_SP_Delete_LeaveApplicationChildDetails(LeaveApplicationId int, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE r record;
BEGIN
    FOR r IN SELECT a.LeaveApplication_Id FROM TA_Tbl_LeaveApplication a WHERE a.Master_Id = LeaveApplicationId AND a.IsDeleted = 0 LOOP
        PERFORM TA_SP_Delete_LeaveApplication(r.LeaveApplication_Id, DeletedBy);
    END LOOP;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateLeaveApplicationMaster(LeaveApplicationId int, Reason text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_LeaveApplicationMaster m SET Reason = $2 WHERE m.LeaveApplication_Id = $1;
$$;

-- The employee's restricted-holiday applications of the active year.
CREATE OR REPLACE FUNCTION TA_SP_SelectRestrictedHolidayDetails(EmployeeId int)
RETURNS TABLE("LeaveApplication_Id" int, "Holiday_Name" text, "Leave_FromDate" text, "Status" text) LANGUAGE sql AS $$
    SELECT a.LeaveApplication_Id, h.Holiday_Description::text, to_char(a.Leave_FromDate, 'MM/DD/YYYY'), a.Status::text
    FROM TA_Tbl_LeaveApplication a LEFT JOIN TA_Tbl_Holiday h ON h.Holiday_Id = a.LeaveApplication_LeaveRestrictedHoliday
    WHERE a.Employee_Id = $1 AND a.Type = 'Restricted Holiday' AND a.IsDeleted = 0 AND a.YearSettings_Id = TA_Fn_ActiveYear()
    ORDER BY a.Leave_FromDate;
$$;

-- ---------------------------------------------------------------------------------------------
-- Permission view and modify (T04)
-- ---------------------------------------------------------------------------------------------

-- A permission with its employee, level (department mail ids) and mail, as the view and modify pages read it.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeavePermissionByPermissionId(PermissionId int)
RETURNS TABLE("Permission_Id" int, "Employee_Id" int, "Employee_Code_Id" text, "Employee_FirstName" text, "Employee_LastName" text,
    "EmailId" text, "Mobile_Number" text, "SwipeCardNo" text, "LevelId" int, "name" text, "DesignationId" int, "ToMailIds" text, "CCMailIds" text,
    "Permission_Type" int, "Permission_Date" timestamp, "Permission_AppliedDate" timestamp, "Permission_FromTime" timestamp, "Permission_ToTime" timestamp,
    "Permission_Hours" text, "Permission_Reason" text, "Remarks" text, "Permission_Status" text, "CCMail" text, "UnPlanned" int, "YearSettings_Id" int)
LANGUAGE sql AS $$
    SELECT p.Permission_Id, p.Employee_Id, e.Employee_Code_Id::text, e.Employee_FirstName::text, e.Employee_LastName::text,
           e.EmailId::text, e.Mobile_Number::text, e.SwipeCardNo::text, coalesce(l.LevelId, 0), coalesce(l.LevelName, '')::text, coalesce(e.Designation_Id, 0),
           coalesce(m.ToMailIds, '')::text, coalesce(m.CCMailIds, '')::text,
           p.PermissionType_Id, p.Permission_Date, p.AddedDate, p.Permission_FromTime, p.Permission_ToTime,
           coalesce(p.NoOfHours, '')::text, p.Reason, p.Remarks, p.Status::text, p.CCTo, p.UnPlanned, p.YearSettings_Id
    FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    LEFT JOIN LATERAL (SELECT o.LevelName, o.LevelId FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
                       WHERE el.EmployeeId = e.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1) l ON true
    LEFT JOIN TA_Tbl_DepartmentMailIds m ON m.LevelId = l.LevelId
    WHERE p.Permission_Id = $1 AND p.IsDeleted = 0;
$$;

-- Cancels a permission that is not yet approved (an approved one stands in processed attendance).
CREATE OR REPLACE FUNCTION TA_SP_Delete_PermissionApplication(PermissionId int, DeletedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_Permission p SET IsDeleted = 1, DeletedBy = TA_SP_Delete_PermissionApplication.DeletedBy WHERE p.Permission_Id = PermissionId;
END $$;

-- Saves the changed permission: the overlap rule of new permissions (another live permission of the
-- employee in the hours) and the monthly allowance of the policy; a resent one goes back to Pending.
CREATE OR REPLACE FUNCTION TA_SP_EditPermissionApplication(PermissionId int, PermissionTypeId int, ApplicationDate text, FromDateTime text, ToDateTime text,
    Reason text, ModifiedBy text, LevelFlag text, ApprovalCC text, NoOfHours text, YearSettingsId text)
RETURNS TABLE("Permission_Id" int, "Status" text, "UnPlanned" int, "Reason" text, "LevelId" int) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE p TA_Tbl_Permission; v_from timestamp := FromDateTime::timestamp; v_to timestamp := ToDateTime::timestamp; v_max int; v_used int;
BEGIN
    SELECT * INTO p FROM TA_Tbl_Permission x WHERE x.Permission_Id = PermissionId AND x.IsDeleted = 0;
    IF p.Permission_Id IS NULL THEN
        RAISE EXCEPTION 'Permission does not exist';
    END IF;
    IF p.Status IN ('Approved', 'Rejected') THEN
        RAISE EXCEPTION 'A permission already decided cannot be modified';
    END IF;
    IF v_to <= v_from THEN
        RAISE EXCEPTION 'End time should be greater than start time';
    END IF;
    IF EXISTS (SELECT 1 FROM TA_Tbl_Permission x WHERE x.Employee_Id = p.Employee_Id AND x.Permission_Id <> PermissionId AND x.IsDeleted = 0
               AND x.Status <> 'Rejected' AND x.Permission_FromTime < v_to AND x.Permission_ToTime > v_from) THEN
        RAISE EXCEPTION 'Permission already applied for these hours';
    END IF;
    SELECT TA_Fn_HHMMToMinutes(m."Permission_MaxHrs_Month") INTO v_max FROM TA_SP_GetMaxNoOfHours_ByLeavePolicy(p.Employee_Id) m;
    SELECT coalesce(sum(TA_Fn_HHMMToMinutes(x.NoOfHours)), 0) INTO v_used FROM TA_Tbl_Permission x
    WHERE x.Employee_Id = p.Employee_Id AND x.Permission_Id <> PermissionId AND x.IsDeleted = 0 AND x.Status <> 'Rejected'
      AND date_trunc('month', x.Permission_Date) = date_trunc('month', v_from);
    IF coalesce(v_max, 0) > 0 AND v_used + TA_Fn_HHMMToMinutes(NoOfHours) > v_max THEN
        RAISE EXCEPTION 'Permission hours exceed the monthly allowance';
    END IF;
    UPDATE TA_Tbl_Permission x SET PermissionType_Id = coalesce(PermissionTypeId, x.PermissionType_Id), Permission_Date = v_from::date,
        Permission_FromTime = v_from, Permission_ToTime = v_to, NoOfHours = TA_SP_EditPermissionApplication.NoOfHours, Reason = TA_SP_EditPermissionApplication.Reason,
        CCTo = ApprovalCC, Status = CASE WHEN LevelFlag = 'Reply' THEN 'Pending' ELSE x.Status END
    WHERE x.Permission_Id = PermissionId;
    RETURN QUERY SELECT x.Permission_Id, x.Status::text, x.UnPlanned, x.Reason, TA_Fn_EmployeeLevelId(x.Employee_Id)
    FROM TA_Tbl_Permission x WHERE x.Permission_Id = PermissionId;
END $$;

-- The permission for the print grid.
CREATE OR REPLACE FUNCTION TA_SP_SelectPermissionDetailsUsingIDForPrint_Nordanix(PermissionId numeric)
RETURNS TABLE("Employee Code" text, "Employee Name" text, "Permission Date" text, "From" text, "To" text, "Hours" text, "Reason" text, "Status" text)
LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           to_char(p.Permission_Date, 'MM/DD/YYYY'), to_char(p.Permission_FromTime, 'HH24:MI'), to_char(p.Permission_ToTime, 'HH24:MI'),
           p.NoOfHours::text, p.Reason, p.Status::text
    FROM TA_Tbl_Permission p JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id WHERE p.Permission_Id = $1::int;
$$;

-- ---------------------------------------------------------------------------------------------
-- Manual entry import (T08)
-- ---------------------------------------------------------------------------------------------

-- One imported in/out entry of an employee (code), marked as imported (EntryType 1); an employee
-- that does not exist is refused.
CREATE OR REPLACE FUNCTION TA_SP_InsertManualEntryImport(EmployeeId text, PunchDate timestamp, InDate text, InTime text, InPunchType text,
    OutDate text, OutTime text, OutPunchType text, InTerminal int, OutTerminal int, Reason text, TransactionId int, Status text,
    AddedDate text, AddedBy int, YearSettingsId text, IsProcessed int, IsImport int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = EmployeeId AND e.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Employee % does not exist', EmployeeId;
    END IF;
    INSERT INTO TA_Tbl_ManualEntry (EmployeeId, PunchDate, InDate, InTime, InPunchType, OutDate, OutTime, OutPunchType, InTerminal, OutTerminal,
        Reason, ApprovedBy, WorkFlowStatus, WorkFlowDate, AddedBy, YearSettingsId, SpecialEntry, EntryType)
    VALUES (EmployeeId, PunchDate::date, nullif(InDate, ''), nullif(InTime, ''), nullif(InPunchType, ''), nullif(OutDate, ''), nullif(OutTime, ''),
        nullif(OutPunchType, ''), coalesce(InTerminal, 0), coalesce(OutTerminal, 0), Reason, coalesce(TransactionId, 0), Status, AddedDate, AddedBy,
        nullif(YearSettingsId, '')::int, coalesce(IsProcessed, 0), coalesce(IsImport, 1));
END $$;

-- The admin leave list (T02): the rows of the multiple leave applications, newest first, with the
-- application's id (rows of one application stand together); SuperAdmin sees all, others their own.
CREATE OR REPLACE FUNCTION TA_SP_SelectLeaveApplicationAdminList(EmpAutoId int, GroupName text, EmployeeName text, EmployeeId text, SwipeCardNo text,
    FromDate text, ToDate text)
RETURNS TABLE("LeaveApplication_Id" int, "LeaveApplicationDate" timestamp, "EmployeeName" text, "Employee_Code_Id" text, "LevelName" text,
    "Duration" text, "LeaveType" text, "NumberOfDays" numeric, "Status" text, "Remarks" text)
LANGUAGE sql AS $$
    SELECT m.LeaveApplication_Id, m.ApplicationDate, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           e.Employee_Code_Id::text,
           coalesce((SELECT o.LevelName::text FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
                     WHERE el.EmployeeId = e.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1), ''),
           to_char(a.Leave_FromDate, 'MM/DD/YYYY') || ' - ' || to_char(a.Leave_ToDate, 'MM/DD/YYYY'),
           CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END, a.NumberOfDays, a.Status::text, a.Remarks::text
    FROM TA_Tbl_LeaveApplicationMaster m
    JOIN TA_Tbl_Employee e ON e.Employee_Id = m.Employee_Id
    JOIN TA_Tbl_LeaveApplication a ON a.Master_Id = m.LeaveApplication_Id AND a.IsDeleted = 0
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE m.IsDeleted = 0
      AND ($2 = 'SuperAdmin' OR m.Employee_Id = $1 OR m.AddedBy = $1)
      AND (coalesce($3, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || $3 || '%')
      AND (coalesce($4, '') = '' OR e.Employee_Code_Id ILIKE '%' || $4 || '%')
      AND (coalesce($5, '') = '' OR e.SwipeCardNo ILIKE '%' || $5 || '%')
      AND (coalesce($6, '') = '' OR a.Leave_ToDate >= $6::date)
      AND (coalesce($7, '') = '' OR a.Leave_FromDate <= $7::date)
    ORDER BY m.ApplicationDate DESC, m.LeaveApplication_Id DESC, a.Leave_FromDate;
$$;

-- The conversation of a multiple leave application: who wrote (Emp_Id, the employee who added the
-- line) and in which role (CommentsBy: the code the pages pass, 0 the applicant).
CREATE OR REPLACE FUNCTION TA_SP_GetLeaveConversation_Angler(LeaveApplicationId int)
RETURNS TABLE("TimeStamp" timestamp, "Emp_Id" int, "Comments" text, "Status" text, "CommentsBy" int) LANGUAGE sql AS $$
    SELECT c.TimeStamp, coalesce(c.AddedBy, c.Emp_Id), c.Comments::text, c.Status::text, c.Emp_Id FROM TA_Tbl_LeaveConversation c
    WHERE c.LeaveApplication_Id = $1 ORDER BY c.TimeStamp, c.ConversationId;
$$;
