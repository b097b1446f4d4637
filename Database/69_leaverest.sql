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
