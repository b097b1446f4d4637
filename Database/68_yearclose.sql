-- Leave-year closure (T22). Closing a company's year works out, per employee and leave type of
-- the policy the employee follows in the year, the carried-in balance (TA_Tbl_Emp_LeaveType
-- PrevYearBalance), borrowed days, the year's quota (TA_Tbl_YearClosure.No_Of_Days), the leave
-- taken (approved applications of the year) and the encashed days; the closing figures are kept on
-- the year's TA_Tbl_YearClosure row, which is then closed (IsClosed 1). The page then gives the
-- employee the policy again for the successive year, with its quota and the carried balance.

ALTER TABLE TA_Tbl_YearClosure ADD COLUMN IF NOT EXISTS Carry_PrevYear numeric(10, 2);
ALTER TABLE TA_Tbl_YearClosure ADD COLUMN IF NOT EXISTS Current_Quota numeric(10, 2);
ALTER TABLE TA_Tbl_YearClosure ADD COLUMN IF NOT EXISTS Borrow_NextYear numeric(10, 2);
ALTER TABLE TA_Tbl_YearClosure ADD COLUMN IF NOT EXISTS Leave_Taken numeric(10, 2);
ALTER TABLE TA_Tbl_YearClosure ADD COLUMN IF NOT EXISTS Available_Leaves numeric(10, 2);
ALTER TABLE TA_Tbl_YearClosure ADD COLUMN IF NOT EXISTS Encashment numeric(10, 2);
ALTER TABLE TA_Tbl_YearClosure ADD COLUMN IF NOT EXISTS ClosedYear varchar(100);
ALTER TABLE TA_Tbl_YearClosure ADD COLUMN IF NOT EXISTS ClosedDate date;

-- The live employees whose level lies under the company, with that level.
CREATE OR REPLACE FUNCTION TA_Fn_YearCloseEmployees(CompanyId int)
RETURNS TABLE(EmpId int, LevelId int) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE tree AS (
        SELECT l.LevelId FROM TA_Tbl_Org_Levels l WHERE l.LevelId = $1 AND l.IsDeleted = 0
        UNION
        SELECT c.LevelId FROM TA_Tbl_Org_Levels c JOIN tree t ON c.ParentLevelId = t.LevelId WHERE c.IsDeleted = 0)
    SELECT e.Employee_Id, TA_Fn_EmployeeLevelId(e.Employee_Id) FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0 AND TA_Fn_EmployeeLevelId(e.Employee_Id) IN (SELECT t.LevelId FROM tree t);
$$;

-- The leave-policy rows the employee follows in the year (the latest policy overlapping it).
CREATE OR REPLACE FUNCTION TA_SP_selectLeavedetails_Yearclosure(EmpId int, YearSettingsId int)
RETURNS TABLE("Policy_Id" int, "LeaveType_Id" int, "MaxDays_applicable" real, "MaxDays_Month" real, "MaxDays_Acc" real,
              "Carry_ToNextYear" boolean, "Calc_Factor" real, "MinWorkDays" real, "WeekDays" boolean, "WeekOff" boolean,
              "Leave" boolean, "Holidays" boolean)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT d.LeavePolicy_Id, d.LeaveType_Id, d.MaxDays_applicable, d.MaxDays_Month, d.MaxDays_Acc, d.Carry_ToNextYear,
           d.Calc_Factor, d.MinWorkDays, d.WeekDays, d.WeekOff, d.Leave, d.Holidays
    FROM TA_Tbl_LeavePolicyDetails d
    WHERE d.LeavePolicy_Id = (SELECT p.Policy_Id FROM TA_Tbl_EmpLeavePolicy p, TA_Tbl_YearSettings y
                              WHERE p.Employee_Id = EmpId AND y.YearSettings_Id = YearSettingsId
                                AND (p.FromDate IS NULL OR p.FromDate <= y.ToDate) AND (p.ToDate IS NULL OR p.ToDate >= y.FromDate)
                              ORDER BY p.LeavePolicy_Id DESC LIMIT 1)
    ORDER BY d.LeavePolicyDetails_Id;
END $$;

-- The figures of one employee's leave type in the year, as they stand (not closed yet).
CREATE OR REPLACE FUNCTION TA_Fn_YearCloseFigures(EmpId int, LeaveTypeId int, YearSettingsId int,
    OUT Carry numeric, OUT Borrow numeric, OUT Quota numeric, OUT Taken numeric, OUT Encashed numeric)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    SELECT coalesce(sum(x.PrevYearBalance), 0), coalesce(sum(x.BorrowedDays), 0) INTO Carry, Borrow
    FROM TA_Tbl_Emp_LeaveType x WHERE x.Employee_Id = EmpId AND x.LeaveType_Id = LeaveTypeId AND x.YearSettings_Id = YearSettingsId;
    SELECT coalesce(sum(c.No_Of_Days), 0), coalesce(sum(c.Encashment), 0) INTO Quota, Encashed
    FROM TA_Tbl_YearClosure c WHERE c.Employee_Id = EmpId AND c.LeaveType_Id = LeaveTypeId AND c.YearSettings_Id = YearSettingsId;
    SELECT coalesce(sum(a.NumberOfDays), 0) INTO Taken
    FROM TA_Tbl_LeaveApplication a, TA_Tbl_YearSettings y
    WHERE y.YearSettings_Id = YearSettingsId AND a.Employee_Id = EmpId AND a.LeaveType_Id = LeaveTypeId
      AND a.IsDeleted = 0 AND a.Status = 'Approved' AND a.Leave_FromDate BETWEEN y.FromDate AND y.ToDate;
END $$;

-- One row per employee of the company and leave type of the employee's policy in the year.
CREATE OR REPLACE FUNCTION TA_SP_selectYearClosuredetails(YearSettingsId int, CompanyId text, UserGroupName text)
RETURNS TABLE("Employee_Id" int, "LeaveTypeID" int, "OrgLevelID" int, "Carry_PrevYear" numeric, "Borrow_NextYear" numeric,
              "Current_Quota" numeric, "Leave_Taken" numeric, "Encashment" numeric, "Available_Leaves" numeric)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT e.EmpId, d."LeaveType_Id", e.LevelId, f.Carry, f.Borrow, f.Quota, f.Taken, f.Encashed,
           f.Carry + f.Borrow + f.Quota - f.Taken - f.Encashed
    FROM TA_Fn_YearCloseEmployees(nullif(CompanyId, '')::int) e
    CROSS JOIN LATERAL TA_SP_selectLeavedetails_Yearclosure(e.EmpId, YearSettingsId) d
    CROSS JOIN LATERAL TA_Fn_YearCloseFigures(e.EmpId, d."LeaveType_Id", YearSettingsId) f
    ORDER BY e.EmpId, d."LeaveType_Id";
END $$;

-- Leave applications of the company's employees in the year still waiting for sanction: the year
-- cannot be closed while any wait.
CREATE OR REPLACE FUNCTION TA_SP_SelectLICPendingForwardedRecords_YearClosure(CompanyId int, YearSettingsId int)
RETURNS TABLE("Remarks" text) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v text;
BEGIN
    SELECT string_agg(DISTINCT em.Employee_Code_Id, ', ') INTO v
    FROM TA_Tbl_LeaveApplication a JOIN TA_Tbl_YearSettings y ON y.YearSettings_Id = YearSettingsId
    JOIN TA_Tbl_Employee em ON em.Employee_Id = a.Employee_Id
    WHERE a.IsDeleted = 0 AND a.Status IN ('Pending', 'Forwarded') AND a.Leave_FromDate BETWEEN y.FromDate AND y.ToDate
      AND a.Employee_Id IN (SELECT e.EmpId FROM TA_Fn_YearCloseEmployees(CompanyId) e);
    RETURN QUERY SELECT CASE WHEN v IS NULL THEN '' ELSE 'Leave applications pending or forwarded: ' || v END;
END $$;

-- Employees of the levels without any processed day in the period.
CREATE OR REPLACE FUNCTION TA_SP_ProcessDataCountEmployeesYearClsoure(Levels text, FromDate text, ToDate text, EmployeeIds text,
    UserGroupName text, CompanyId int)
RETURNS TABLE("Remarks" text) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v text;
BEGIN
    SELECT string_agg(em.Employee_Code_Id, ', ') INTO v
    FROM TA_Fn_YearCloseEmployees(CompanyId) e JOIN TA_Tbl_Employee em ON em.Employee_Id = e.EmpId
    WHERE (coalesce(Levels, '') = '' OR e.LevelId IN (SELECT TA_Fn_IdList(Levels)))
      AND NOT EXISTS (SELECT 1 FROM TA_Tbl_ProcessedData p WHERE p.Employee_Code_Id = em.Employee_Code_Id
                        AND p.Date::date BETWEEN FromDate::date AND ToDate::date);
    RETURN QUERY SELECT CASE WHEN v IS NULL THEN '' ELSE 'Data not processed for: ' || v END;
END $$;

-- Closes the employee's leave type for the year with the balance carried forward and encashed.
CREATE OR REPLACE FUNCTION TA_SP_updateYearClosure(LevelId int, EmpId int, YearSettingsId int, LeaveTypeId int, CarryForward numeric,
    ClosedYear text DEFAULT NULL, ClosedDate text DEFAULT NULL, AddedBy int DEFAULT NULL, Encashment numeric DEFAULT 0)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE f record; v_id int;
BEGIN
    SELECT * INTO f FROM TA_Fn_YearCloseFigures(EmpId, LeaveTypeId, YearSettingsId);
    SELECT min(c.YearClosure_Id) INTO v_id FROM TA_Tbl_YearClosure c
    WHERE c.Employee_Id = EmpId AND c.LeaveType_Id = LeaveTypeId AND c.YearSettings_Id = YearSettingsId;
    IF v_id IS NULL THEN
        INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id, AddedBy)
        VALUES (LevelId, EmpId, LeaveTypeId, 0, YearSettingsId, AddedBy) RETURNING YearClosure_Id INTO v_id;
    END IF;
    UPDATE TA_Tbl_YearClosure c SET IsClosed = 1
    WHERE c.Employee_Id = EmpId AND c.LeaveType_Id = LeaveTypeId AND c.YearSettings_Id = YearSettingsId;
    UPDATE TA_Tbl_YearClosure c SET LevelID = LevelId, Carry_PrevYear = f.Carry, Current_Quota = f.Quota, Borrow_NextYear = f.Borrow,
           Leave_Taken = f.Taken, Available_Leaves = CarryForward, Encashment = Encashment, ClosedYear = ClosedYear,
           ClosedDate = nullif(ClosedDate, '')::date
    WHERE c.YearClosure_Id = v_id;
END $$;

-- Number of closed leave rows of the level in the year.
CREATE OR REPLACE FUNCTION TA_SP_CheckYearClosureExistOrNot(LevelId int, YearSettingsId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_YearClosure c WHERE c.LevelID = $1 AND c.YearSettings_Id = $2 AND c.IsClosed = 1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetYearSettingsByID(YearSettingsId int)
RETURNS TABLE("YearSettings_Id" int, "Fromdate" text, "Todate" text) LANGUAGE sql AS $$
    SELECT y.YearSettings_Id, to_char(y.FromDate, 'MM/DD/YYYY'), to_char(y.ToDate, 'MM/DD/YYYY')
    FROM TA_Tbl_YearSettings y WHERE y.YearSettings_Id = $1 AND y.IsDeleted = 0;
$$;

-- Live year settings other than the two given that lie in the gap or overlap between the current
-- year's end and the successive year's start.
CREATE OR REPLACE FUNCTION TA_SP_CheckYearSettingExistsWhileYearClosing(FromDate text, ToDate text, YearSettingsIds text)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE a date := least(FromDate::timestamp, ToDate::timestamp)::date; b date := greatest(FromDate::timestamp, ToDate::timestamp)::date;
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_YearSettings y
            WHERE y.IsDeleted = 0 AND y.YearSettings_Id NOT IN (SELECT TA_Fn_IdList(YearSettingsIds))
              AND y.FromDate <= b AND y.ToDate >= a)::int;
END $$;

-- The employee's policies of the successive year go (the closure gives them again).
CREATE OR REPLACE FUNCTION TA_SP_delete_EmployeeLeavePolicyOfYear(Empid int, YearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM TA_Tbl_EmpLeavePolicyDetails d WHERE d.LeavePolicy_Id IN (
        SELECT p.LeavePolicy_Id FROM TA_Tbl_EmpLeavePolicy p JOIN TA_Tbl_YearSettings y ON y.YearSettings_Id = YearSettingsId
        WHERE p.Employee_Id = Empid AND p.FromDate = y.FromDate);
    DELETE FROM TA_Tbl_EmpLeavePolicy p USING TA_Tbl_YearSettings y
    WHERE y.YearSettings_Id = YearSettingsId AND p.Employee_Id = Empid AND p.FromDate = y.FromDate;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertLeavePolicyYearClosure(EmpId int, PolicyId int, FromDate text, ToDate text, AddedBy int, YearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = EmpId AND p.FromDate = FromDate::date) THEN
        INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate, ToDate, AddedBy)
        VALUES (EmpId, PolicyId, FromDate::date, ToDate::date, AddedBy);
    END IF;
END $$;

-- The successive year's quota and carried-in balance of the leave type.
CREATE OR REPLACE FUNCTION TA_SP_InsertAfterYearClosure(YearSettingsId int, LevelId int, EmpId int, LeaveTypeId int, PrevYearBalance numeric,
    EligibleDays numeric, LeaveApplicable numeric, AddedBy int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM TA_Tbl_YearClosure c WHERE c.Employee_Id = EmpId AND c.LeaveType_Id = LeaveTypeId AND c.YearSettings_Id = YearSettingsId AND c.IsClosed = 0;
    INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id, AddedBy)
    VALUES (LevelId, EmpId, LeaveTypeId, coalesce(LeaveApplicable, 0), YearSettingsId, AddedBy);
    DELETE FROM TA_Tbl_Emp_LeaveType x WHERE x.Employee_Id = EmpId AND x.LeaveType_Id = LeaveTypeId AND x.YearSettings_Id = YearSettingsId;
    INSERT INTO TA_Tbl_Emp_LeaveType (Employee_Id, LeaveType_Id, PrevYearBalance, LeaveTaken, YearSettings_Id)
    VALUES (EmpId, LeaveTypeId, coalesce(PrevYearBalance, 0), 0, YearSettingsId);
END $$;

-- Days of the employee (auto id) in the period whose processed status is one of the quoted list.
CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeWorkedDays(EmployeeId text, StatusList text, FromDate text, ToDate text)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE n int;
BEGIN
    IF coalesce(StatusList, '') = '' THEN RETURN 0; END IF;
    EXECUTE format('SELECT count(DISTINCT p.Date::date) FROM TA_Tbl_ProcessedData p JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id
                    WHERE e.Employee_Id = $1 AND p.Date::date BETWEEN $2 AND $3
                      AND (CASE WHEN p.LeaveType IN (''WO'', ''Weekly Off'') THEN ''Weekly Off'' WHEN p.LeaveType IN (''H'', ''Holiday'') THEN ''Holiday''
                                WHEN p.LeaveType = ''RH'' THEN ''RH'' WHEN coalesce(p.InTime, '''') <> '''' THEN ''Present'' ELSE p.LeaveType END) IN (%s)', StatusList)
    INTO n USING EmployeeId::int, FromDate::date, ToDate::date;
    RETURN coalesce(n, 0);
END $$;

-- The closed rows of the employees the filters pick, for review and adjustment.
CREATE OR REPLACE FUNCTION TA_SP_selectYearclosureDetailsForModify(EmployeeName text, EmployeeCode text, Levels text, Category text, Type text,
    UserGroupName text, GradeLevel text, SwipeCard text, ParentLevelId int)
RETURNS TABLE("YearClosureId" int, "Employee_code_Id" text, "EmployeeName" text, "LeaveType" text, "Carry_PrevYear" numeric,
              "Current_Quota" numeric, "Borrow_NextYear" numeric, "Leave_Taken" numeric, "Available_Leaves" numeric, "Encashment" numeric,
              "LeaveTypeID" int, "EmployeeAutoId" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT c.YearClosure_Id, e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           t.LeaveType::text, coalesce(c.Carry_PrevYear, 0), coalesce(c.Current_Quota, 0), coalesce(c.Borrow_NextYear, 0),
           coalesce(c.Leave_Taken, 0), coalesce(c.Available_Leaves, 0), coalesce(c.Encashment, 0), c.LeaveType_Id, e.Employee_Id
    FROM TA_Tbl_YearClosure c JOIN TA_Tbl_Employee e ON e.Employee_Id = c.Employee_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = c.LeaveType_Id
    WHERE c.IsClosed = 1 AND c.ClosedDate IS NOT NULL AND e.IsDeleted = 0
      AND (coalesce(EmployeeName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmployeeName || '%')
      AND (coalesce(EmployeeCode, '') = '' OR e.Employee_Code_Id ILIKE EmployeeCode || '%')
      AND (coalesce(Levels, '') = '' OR TA_Fn_EmployeeLevelId(e.Employee_Id) IN (SELECT TA_Fn_IdList(Levels)))
      AND (coalesce(Category, '') IN ('', '0') OR e.CategoryId = nullif(Category, '')::int)
      AND (coalesce(Type, '') IN ('', '0') OR e.TypeId = nullif(Type, '')::int)
      AND (coalesce(SwipeCard, '') = '' OR e.CardNo ILIKE SwipeCard || '%')
    ORDER BY e.Employee_Code_Id, c.LeaveType_Id;
END $$;

-- Adjusted closing figures of a closed row.
CREATE OR REPLACE FUNCTION TA_SP_updateYearClosureModify(YearClosureId int, CarryPrevYear numeric, CurrentQuota numeric, BorrowNextYear numeric,
    LeaveTaken numeric, AvailableLeaves numeric, Encashment numeric)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_YearClosure c SET Carry_PrevYear = CarryPrevYear, Current_Quota = CurrentQuota, Borrow_NextYear = BorrowNextYear,
           Leave_Taken = LeaveTaken, Available_Leaves = AvailableLeaves, Encashment = Encashment
    WHERE c.YearClosure_Id = YearClosureId;
END $$;
