-- Employee transfers (T25) and the monthly attendance entry (T27).

-- One row per transfer: the employee, the unit and designation before and after, the period, and
-- the placing row (TA_Tbl_EmployeeLevel) the transfer added, so that a deletion can take it back.
CREATE TABLE TA_Tbl_EmployeeTransfer (
    EmployeeTransfer_Id     serial PRIMARY KEY,
    Employeeid              int NOT NULL,
    Employee_Code           varchar(50),
    Employee_Name           varchar(200),
    Trnsfr_From             varchar(50),
    OrganizationLevels      varchar(500),
    Trnsfr_EtyDteTme        varchar(50),
    Trnsfr_Emp_ID           int,
    NwOrganizationLevels    varchar(500),
    NwDsgton                varchar(100),
    NwDsgtonID              int,
    OldLevelID              int,
    NwLevelID               int NOT NULL,
    Flag                    int NOT NULL DEFAULT 0,
    EmployeeTrans_fr_Date   date NOT NULL,
    EmployeeTrans_To_Date   date,
    OldDsgtonID             int,
    IsDelete                int NOT NULL DEFAULT 0,
    EmployeeLevelId         int
);

-- The names of an organisation entry's chain, top level first, joined with '/'.
CREATE OR REPLACE FUNCTION TA_Fn_OrgPath(p_LevelId int) RETURNS text LANGUAGE sql AS $$
    SELECT string_agg(c."LevelName", '/' ORDER BY ord) FROM TA_SP_GetOrgParentLevels(p_LevelId) WITH ORDINALITY AS c(id, "LevelName", ord);
$$;

-- Flag 1: the live transfers, by employee code and name (blank = all), whose period begins
-- from..to (blank = open). Flag 2: the employee of the code with the unit it is in now.
CREATE OR REPLACE FUNCTION TA_SP_EmployeeDetailFetch(EmployeeCode text, EmployeeName text, FromDate text, ToDate text, Flag text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    c refcursor := 'transfers';
    v_code text := nullif(trim(EmployeeCode), '');
    v_name text := nullif(trim(EmployeeName), '');
    v_from date := nullif(trim(FromDate), '')::date;
    v_to   date := nullif(trim(ToDate), '')::date;
BEGIN
    IF trim(Flag) = '1' THEN
        OPEN c FOR
        SELECT t.EmployeeTransfer_Id AS "EmployeeTransfer_Id", t.Employeeid AS "Employeeid", t.Employee_Code AS "Employee_Code",
               t.Employee_Name AS "Employee_Name", t.OrganizationLevels AS "OrganizationLevels", t.Trnsfr_From AS "Trnsfr_From",
               t.NwOrganizationLevels AS "NwOrganizationLevels",
               to_char(t.EmployeeTrans_fr_Date, 'MM/DD/YYYY') || coalesce(' - ' || to_char(t.EmployeeTrans_To_Date, 'MM/DD/YYYY'), '') AS "Trnsfr_To",
               t.NwDsgton AS "NwDsgton", ''::text AS "Reason"
        FROM TA_Tbl_EmployeeTransfer t
        WHERE t.IsDelete = 0
          AND (v_code IS NULL OR t.Employee_Code ILIKE '%' || v_code || '%')
          AND (v_name IS NULL OR t.Employee_Name ILIKE '%' || v_name || '%')
          AND (v_from IS NULL OR t.EmployeeTrans_fr_Date >= v_from)
          AND (v_to IS NULL OR t.EmployeeTrans_fr_Date <= v_to)
        ORDER BY t.EmployeeTransfer_Id;
    ELSE
        OPEN c FOR
        SELECT e.Employee_Id::text AS "Employee_id",
               trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS "Employee_Name",
               TA_Fn_OrgPath(lv.LevelId) AS "ORGDetails",
               (SELECT p."LevelID" FROM TA_SP_GetOrgParentLevels(lv.LevelId) p LIMIT 1) AS "PerantID",
               lv.LevelId AS "LevelId", coalesce(e.Designation_Id, 0) AS "DesignationID", coalesce(d.TitleName, '')::text AS "Design"
        FROM TA_Tbl_Employee e
        JOIN LATERAL (SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = e.Employee_Id
                      ORDER BY el.EffectiveDate DESC NULLS LAST, el.EmployeeLevelId DESC LIMIT 1) lv ON true
        LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
        WHERE upper(e.Employee_Code_Id) = upper(v_code) AND e.IsDeleted = 0;
    END IF;
    RETURN NEXT c;
END $$;

-- The units under a company (every depth): LevelId, LevelName, ParentLevelId.
CREATE OR REPLACE FUNCTION TA_SP_TransferBranchandDepartment(ParentId text)
RETURNS TABLE("LevelId" int, "LevelName" text, "ParentLevelId" int) LANGUAGE sql AS $$
    WITH RECURSIVE u AS (
        SELECT o.LevelId, o.LevelName, o.ParentLevelId FROM TA_Tbl_Org_Levels o
        WHERE o.ParentLevelId = nullif(trim(ParentId), '')::int AND o.IsDeleted = 0
        UNION ALL
        SELECT o.LevelId, o.LevelName, o.ParentLevelId FROM TA_Tbl_Org_Levels o JOIN u ON o.ParentLevelId = u.LevelId
        WHERE o.IsDeleted = 0
    )
    SELECT u.LevelId, u.LevelName::text, u.ParentLevelId FROM u ORDER BY u.LevelName;
$$;

-- The designations an employee may be transferred to.
CREATE OR REPLACE FUNCTION TA_SP_TransferDesignation(ParentId text)
RETURNS TABLE("TitleId" int, "TitleName" text) LANGUAGE sql AS $$
    SELECT d.TitleId, d.TitleName::text FROM TA_Tbl_Designation d WHERE d.IsDeleted = 0 ORDER BY d.TitleName;
$$;

-- Records a transfer and places the employee in the new unit from the transfer date, with the new
-- designation. The new unit must be another unit of the tree, and the period must be given and
-- must not end before it begins.
CREATE OR REPLACE FUNCTION TA_SP_EmployeeTransferInsert(
    Employeeid text, Employee_Code text, Employee_Name text, Trnsfr_From text, OrganizationLevels text,
    Trnsfr_EtyDteTme text, Trnsfr_Emp_ID text, NwOrganizationLevels text, NwDsgton text, NwDsgtonID int,
    OldLevelID int, NwLevelID int, Flag int, EmployeeTrans_fr_Date text, EmployeeTrans_To_Date text,
    OldDsgtonID int, IsDelete int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_from date := nullif(trim(EmployeeTrans_fr_Date), '')::date;
    v_to   date := nullif(trim(EmployeeTrans_To_Date), '')::date;
    v_emp  int  := Employeeid::int;
    v_el   int;
BEGIN
    IF v_from IS NULL THEN
        RAISE EXCEPTION 'Enter the date the transfer begins';
    END IF;
    IF v_to IS NOT NULL AND v_to < v_from THEN
        RAISE EXCEPTION 'The transfer cannot end before it begins';
    END IF;
    IF NOT EXISTS (SELECT 1 FROM TA_Tbl_Org_Levels o WHERE o.LevelId = NwLevelID AND o.IsDeleted = 0) THEN
        RAISE EXCEPTION 'Choose the unit to transfer to';
    END IF;
    IF NwLevelID = OldLevelID THEN
        RAISE EXCEPTION 'The employee is already in this unit';
    END IF;
    INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate) VALUES (v_emp, NwLevelID, v_from)
    RETURNING EmployeeLevelId INTO v_el;
    UPDATE TA_Tbl_Employee SET Designation_Id = NwDsgtonID WHERE Employee_Id = v_emp;
    INSERT INTO TA_Tbl_EmployeeTransfer (Employeeid, Employee_Code, Employee_Name, Trnsfr_From, OrganizationLevels,
        Trnsfr_EtyDteTme, Trnsfr_Emp_ID, NwOrganizationLevels, NwDsgton, NwDsgtonID, OldLevelID, NwLevelID, Flag,
        EmployeeTrans_fr_Date, EmployeeTrans_To_Date, OldDsgtonID, IsDelete, EmployeeLevelId)
    VALUES (v_emp, Employee_Code, Employee_Name, Trnsfr_From, OrganizationLevels, Trnsfr_EtyDteTme,
        nullif(trim(Trnsfr_Emp_ID), '')::int, coalesce(TA_Fn_OrgPath(NwLevelID), NwOrganizationLevels), NwDsgton, NwDsgtonID,
        OldLevelID, NwLevelID, Flag, v_from, v_to, OldDsgtonID, IsDelete, v_el);
END $$;

-- Deletes a transfer: the placing it added goes, and the employee gets the old designation back.
CREATE OR REPLACE FUNCTION TA_SP_EmployeeTransferDelete(EmployeeTransfer_Id int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    t TA_Tbl_EmployeeTransfer%ROWTYPE;
BEGIN
    SELECT * INTO t FROM TA_Tbl_EmployeeTransfer x WHERE x.EmployeeTransfer_Id = EmployeeTransfer_Id AND x.IsDelete = 0;
    IF NOT FOUND THEN
        RETURN;
    END IF;
    UPDATE TA_Tbl_EmployeeTransfer x SET IsDelete = 1 WHERE x.EmployeeTransfer_Id = t.EmployeeTransfer_Id;
    DELETE FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeLevelId = t.EmployeeLevelId;
    UPDATE TA_Tbl_Employee SET Designation_Id = nullif(t.OldDsgtonID, 0) WHERE Employee_Id = t.Employeeid;
END $$;

-- T27 monthly attendance entry: an employee's present and other days of a month, beside the leave
-- days (OD, EL, CL, SL, LOP) of that month.
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Gender varchar(20);
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS CardNo varchar(50);

CREATE TABLE TA_Tbl_AttendanceEntry (
    AttendanceEntry_Id serial PRIMARY KEY,
    Employee_Id        int NOT NULL,
    Month              int NOT NULL,
    Year               int NOT NULL,
    PresentDays        numeric(5,1) NOT NULL DEFAULT 0,
    OD                 numeric(5,1) NOT NULL DEFAULT 0,
    EL                 numeric(5,1) NOT NULL DEFAULT 0,
    CL                 numeric(5,1) NOT NULL DEFAULT 0,
    SL                 numeric(5,1) NOT NULL DEFAULT 0,
    LOP                numeric(5,1) NOT NULL DEFAULT 0,
    DifferentDays      numeric(5,1) NOT NULL DEFAULT 0,
    UNIQUE (Employee_Id, Month, Year)
);

-- Select: the live employees matching the filters with their days of the month (0 where none is
-- entered yet). Update: stores the present and other days of employee EmpId; the days of the
-- month together cannot exceed the days the month has.
CREATE OR REPLACE FUNCTION TA_SP_GetAttendanceReport(SwipeCard text, EmployeeName text, EmployeeId text, CategoryId int, TypeId int,
    DesignationId int, Gender text, Month int, Year int, UserGroupName text, GradeLevel text, ParentLevelId int, EmpId text,
    PresentDays numeric, DifferentDays numeric, Mode text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c refcursor := 'attendance';
    v_days int := extract(day from (make_date(Year, Month, 1) + interval '1 month - 1 day'))::int;
    v_leave numeric;
BEGIN
    IF Mode = 'Update' THEN
        SELECT coalesce(a.OD + a.EL + a.CL + a.SL + a.LOP, 0) INTO v_leave FROM TA_Tbl_AttendanceEntry a
        WHERE a.Employee_Id = EmpId::int AND a.Month = Month AND a.Year = Year;
        IF PresentDays < 0 OR DifferentDays < 0 OR PresentDays + DifferentDays + coalesce(v_leave, 0) > 31 THEN
            RAISE EXCEPTION 'The days entered exceed the days of the month';
        END IF;
        UPDATE TA_Tbl_AttendanceEntry a SET PresentDays = TA_SP_GetAttendanceReport.PresentDays, DifferentDays = TA_SP_GetAttendanceReport.DifferentDays
        WHERE a.Employee_Id = EmpId::int AND a.Month = TA_SP_GetAttendanceReport.Month AND a.Year = TA_SP_GetAttendanceReport.Year;
        IF NOT FOUND THEN
            INSERT INTO TA_Tbl_AttendanceEntry (Employee_Id, Month, Year, PresentDays, DifferentDays)
            VALUES (EmpId::int, Month, Year, PresentDays, DifferentDays);
        END IF;
        OPEN c FOR SELECT '0'::text AS "Result";
    ELSE
        OPEN c FOR
        SELECT e.Employee_Id AS "Employee_Id", e.Employee_Code_Id::text AS "Employee_Code_Id",
               trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) AS "Employee_Name",
               v_days AS "TotalDays", coalesce(a.PresentDays, 0) AS "PresentDays", coalesce(a.OD, 0) AS "OD", coalesce(a.EL, 0) AS "EL",
               coalesce(a.CL, 0) AS "CL", coalesce(a.SL, 0) AS "SL", coalesce(a.LOP, 0) AS "LOP", coalesce(a.DifferentDays, 0) AS "DifferentDays"
        FROM TA_Tbl_Employee e
        LEFT JOIN TA_Tbl_AttendanceEntry a ON a.Employee_Id = e.Employee_Id AND a.Month = Month AND a.Year = Year
        WHERE e.IsDeleted = 0
          AND (coalesce(trim(SwipeCard), '') = '' OR e.CardNo ILIKE '%' || trim(SwipeCard) || '%')
          AND (coalesce(trim(EmployeeName), '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || trim(EmployeeName) || '%')
          AND (coalesce(trim(EmployeeId), '') = '' OR e.Employee_Code_Id ILIKE '%' || trim(EmployeeId) || '%')
          AND (coalesce(CategoryId, 0) = 0 OR e.CategoryId = CategoryId)
          AND (coalesce(TypeId, 0) = 0 OR e.TypeId = TypeId)
          AND (coalesce(DesignationId, 0) = 0 OR e.Designation_Id = DesignationId)
          AND (coalesce(Gender, 'All') IN ('All', '') OR e.Gender = Gender)
        ORDER BY e.Employee_Code_Id;
    END IF;
    RETURN NEXT c;
END $$;
