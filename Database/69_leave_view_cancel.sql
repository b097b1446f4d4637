-- Leave application view and cancel (T01 leftovers). Tables and balance functions are leave's (63_leave.sql).

-- The leave figures printed with an application: its employee's quota of the leave type in the
-- application's year (EarnedLeave), the approved days of that type before this application
-- (LeaveTaken), the loss-of-pay days approved in the year (LOP), the balance left (LeaveBal), waived
-- days (none are kept: 0) and the employee's company (ConcernName).
CREATE OR REPLACE FUNCTION TA_SP_GetPreviousLeaveApplicationDaysValues(LeaveApplicationId bigint)
RETURNS TABLE("LeaveTaken" numeric, "EarnedLeave" numeric, "LOP" numeric, "LeaveBal" numeric, "WaiveOff" numeric, "ConcernName" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE a record; q numeric; t numeric; l numeric;
BEGIN
    SELECT x.* INTO a FROM TA_Tbl_LeaveApplication x WHERE x.LeaveApplication_Id = LeaveApplicationId;
    IF NOT FOUND THEN RETURN; END IF;
    SELECT b.Quota INTO q FROM TA_Fn_LeaveBalance(a.Employee_Id, coalesce(a.LeaveType_Id, 0), a.YearSettings_Id) b;
    SELECT coalesce(sum(p.NumberOfDays), 0) INTO t FROM TA_Tbl_LeaveApplication p
    WHERE p.Employee_Id = a.Employee_Id AND p.LeaveType_Id = a.LeaveType_Id AND p.Type = 'Leave' AND p.IsDeleted = 0
      AND p.Status = 'Approved' AND p.YearSettings_Id = a.YearSettings_Id AND p.Leave_FromDate < a.Leave_FromDate;
    SELECT coalesce(sum(p.NumberOfDays), 0) INTO l FROM TA_Tbl_LeaveApplication p
    WHERE p.Employee_Id = a.Employee_Id AND p.Type = 'LOP' AND p.IsDeleted = 0 AND p.Status = 'Approved'
      AND p.YearSettings_Id = a.YearSettings_Id;
    RETURN QUERY SELECT t, coalesce(q, 0), l, coalesce(q, 0) - t, 0::numeric,
        (SELECT o.LevelName::text FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
         WHERE el.EmployeeId = a.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1);
END $$;

-- The leave availed pop-up: the approved, live leave applications of the employee (by code) in the
-- active year, oldest first; the page sums their days.
CREATE OR REPLACE FUNCTION TA_SP_LoadEmployeeLeaveAvailed(EmployeeId text)
RETURNS TABLE("LeaveType" text, "Leave_FromDate" text, "Leave_ToDate" text, "NumberOfDays" numeric)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE a.Type::text END,
           to_char(a.Leave_FromDate, 'MM/DD/YYYY'), to_char(a.Leave_ToDate, 'MM/DD/YYYY'), a.NumberOfDays
    FROM TA_Tbl_LeaveApplication a
    JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    WHERE e.Employee_Code_Id = EmployeeId AND a.IsDeleted = 0 AND a.Status = 'Approved' AND a.YearSettings_Id = TA_Fn_ActiveYear()
    ORDER BY a.Leave_FromDate;
END $$;

-- The comp-off days the employee can still apply for up to ToDate (empty: today): the approved credits of
-- the year (0: the active one) earned by then and not expired, less the live comp-off applications of the year.
CREATE OR REPLACE FUNCTION TA_SP_GetCompOffDays(EmployeeId int, YearSettingsId int, ToDate text)
RETURNS TABLE("CompOffDays" numeric) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE y record; d date := coalesce(to_date(nullif(trim(ToDate), ''), 'MM/DD/YYYY'), current_date);
BEGIN
    SELECT s.* INTO y FROM TA_Tbl_YearSettings s WHERE s.YearSettings_Id = coalesce(nullif(YearSettingsId, 0), TA_Fn_ActiveYear());
    RETURN QUERY SELECT
        coalesce((SELECT sum(c.CompOffDays) FROM TA_Tbl_CompensationEntry c
                  WHERE c.Employee_Id = EmployeeId AND c.Comp_Status = 'Approved' AND c.CompensationDate BETWEEN y.FromDate AND y.ToDate
                    AND c.CompensationDate <= d AND (c.ExpiryDate IS NULL OR c.ExpiryDate >= d)), 0)
      - coalesce((SELECT sum(a.NumberOfDays) FROM TA_Tbl_LeaveApplication a
                  WHERE a.Employee_Id = EmployeeId AND a.Type = 'Comp Off' AND a.IsDeleted = 0 AND a.Status <> 'Rejected'
                    AND a.YearSettings_Id = y.YearSettings_Id), 0);
END $$;

-- Restricted holidays ('Y' holidays an employee may take by a leave application): the most of them
-- a year allows (holiday settings' Yearly_Maxdays of the year, 0: the active one).
CREATE OR REPLACE FUNCTION TA_SP_GetMaximumNoOfHolidays(YearSettingsId int)
RETURNS TABLE("RetrictedHolidays" int) LANGUAGE sql AS $$
    SELECT coalesce((SELECT s.Yearly_Maxdays FROM TA_Tbl_HolidaySettings s
                     WHERE s.YearSettings_Id = coalesce(nullif($1, 0), TA_Fn_ActiveYear())), 0);
$$;

-- The restricted holidays of the year the employee has taken (a live application, not rejected) and the
-- one asked about (HolidayId; -1: none), each with HolidaysTaken 1 when taken; NumberOfDays is the number taken.
CREATE OR REPLACE FUNCTION TA_SP_GetNumberOfHolidaysTaken(EmployeeId int, HolidayId int, YearSettingsId int)
RETURNS TABLE("holiday_Id" int, "Holiday_FromDate" text, "Holiday_ToDate" text, "HolidaysTaken" int, "NumberOfDays" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    WITH h AS (
        SELECT x.Holiday_Id, x.Holiday_FromDate, x.Holiday_ToDate,
               CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = EmployeeId
                                   AND a.LeaveApplication_LeaveRestrictedHoliday = x.Holiday_Id
                                   AND a.IsDeleted = 0 AND a.Status <> 'Rejected') THEN 1 ELSE 0 END AS taken
        FROM TA_Tbl_Holiday x
        WHERE x.IsDeleted = 0 AND x.Holiday_Type = 'Y' AND x.YearSettings_Id = coalesce(nullif(YearSettingsId, 0), TA_Fn_ActiveYear()))
    SELECT h.Holiday_Id, to_char(h.Holiday_FromDate, 'MM/DD/YYYY'), to_char(h.Holiday_ToDate, 'MM/DD/YYYY'), h.taken,
           (SELECT sum(t.taken) FROM h t)::int
    FROM h WHERE h.taken = 1 OR h.Holiday_Id = HolidayId
    ORDER BY h.Holiday_FromDate;
END $$;
