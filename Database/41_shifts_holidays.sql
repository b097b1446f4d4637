-- Shifts (M09) and holidays (M12): the shift master with its timings, breaks, grace and overtime
-- fields; the holidays of each year with the organisation levels they apply to.

-- ---------------------------------------------------------------------------------------------
-- Tables
-- ---------------------------------------------------------------------------------------------

-- One row per shift of a company (Level_Id, a top-level TA_Tbl_Org_Levels entry). Times are text
-- as the pages write them: "hh:mm tt" for clock times, "hh:mm" for durations (grace, overtime,
-- working hours). The flags are 0/1; the procedures hand them to the pages as booleans.
CREATE TABLE TA_Tbl_Shift (
    Shift_Id                     serial PRIMARY KEY,
    Level_Id                     int,
    Shift_Name                   varchar(100) NOT NULL,
    Shift_ShortName              varchar(20) NOT NULL,
    Shift_Description            varchar(500),
    Shift_StartTime              varchar(20),
    Shift_EndTime                varchar(20),
    Shift_FirstHalf_StartTime    varchar(20),
    Shift_FirstHalf_EndTime      varchar(20),
    Shift_SecondHalf_StartTime   varchar(20),
    Shift_SecondHalf_EndTime     varchar(20),
    Shift_GraceInTime            varchar(10),
    Shift_GraceOutTime           varchar(10),
    Shift_BreakStartTime1        varchar(20),
    Shift_BreakEndTime1          varchar(20),
    Shift_BreakStartTime2        varchar(20),
    Shift_BreakEndTime2          varchar(20),
    Shift_BreakStartTime3        varchar(20),
    Shift_BreakEndTime3          varchar(20),
    Shift_MinTimeOT              varchar(10),
    Shift_MaxTimeOT              varchar(10),
    Shift_WorkingDay_OverTime    real NOT NULL DEFAULT 0,
    Shift_TotalWorkingHours      varchar(10),
    Shift_FirstHalfWorkingHours  varchar(10),
    Shift_SecondHalfWorkingHours varchar(10),
    DefaultShift                 int NOT NULL DEFAULT 0,
    ShiftType                    int NOT NULL DEFAULT 1,   -- 1 free scan, 0 function key
    Is24HrsShift                 int NOT NULL DEFAULT 0,
    isStraightShift              int NOT NULL DEFAULT 0,
    straightPresentTime          varchar(10),
    BreakHours                   varchar(10),
    empCategory                  int NOT NULL DEFAULT 0,
    specialOvertime_start1       varchar(10),
    specialOvertime_start2       varchar(10),
    MaxShiftWorkHours            varchar(10),
    Isdeleted                    int NOT NULL DEFAULT 0,
    CreatedBy                    varchar(50),
    CreatedDate                  timestamp NOT NULL DEFAULT now(),
    ModifiedBy                   varchar(50),
    ModifiedDate                 timestamp
);

-- ---------------------------------------------------------------------------------------------
-- Product data
-- ---------------------------------------------------------------------------------------------

-- The built-in "No Shift" (short name NOS), Shift_Id 1: the shift of a day without one. Data
-- processing reads it by its id.
INSERT INTO TA_Tbl_Shift (Shift_Id, Level_Id, Shift_Name, Shift_ShortName, Shift_Description,
    Shift_StartTime, Shift_EndTime, Shift_TotalWorkingHours, CreatedBy)
VALUES (1, 0, 'No Shift', 'NOS', 'No Shift', '12:00 AM', '12:00 AM', '00:00', 'system');
SELECT setval(pg_get_serial_sequence('ta_tbl_shift', 'shift_id'), 1);

-- The holidays of a year setting. Holiday_Type is G (global) or Y (restricted); dates inclusive.
CREATE TABLE TA_Tbl_Holiday (
    Holiday_Id          serial PRIMARY KEY,
    Holiday_Type        varchar(1) NOT NULL,
    Holiday_FromDate    date NOT NULL,
    Holiday_ToDate      date NOT NULL,
    Holiday_Description varchar(250) NOT NULL,
    YearSettings_Id     int,
    IsDeleted           int NOT NULL DEFAULT 0,
    CreatedBy           varchar(50),
    CreatedDate         timestamp NOT NULL DEFAULT now(),
    ModifiedBy          varchar(50),
    ModifiedDate        timestamp
);

-- The organisation entries a holiday applies to; a holiday without rows applies to all.
CREATE TABLE TA_Tbl_Holiday_Levels (
    HolidayLevel_Id serial PRIMARY KEY,
    Holiday_Id      int NOT NULL,
    LevelId         int NOT NULL
);

-- ---------------------------------------------------------------------------------------------
-- Shift functions
-- ---------------------------------------------------------------------------------------------

-- The companies (top-level organisation entries) the group sees: CompanyId, CompanyName. A
-- CompanyId other than 0 keeps that company only.
CREATE FUNCTION TA_SP_SelectCompany(UserGroupName text, LevelRights text, CompanyId int)
RETURNS TABLE("CompanyId" int, "CompanyName" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT v.LevelId, v.LevelName::text
    FROM TA_Fn_VisibleOrgLevels(LevelRights, UserGroupName) v
    WHERE v.ParentLevelId = 0 AND (TA_SP_SelectCompany.CompanyId = 0 OR v.LevelId = TA_SP_SelectCompany.CompanyId)
    ORDER BY v.LevelName;
END $$;

-- Live shifts of a company with the given name / short name (any case), other than ShiftId.
CREATE FUNCTION TA_Fn_ShiftNameCount(CompanyId int, ShiftId int, ShiftName text, ShiftShortName text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Shift s
    WHERE s.Isdeleted = 0 AND s.Level_Id = CompanyId AND s.Shift_Id <> ShiftId
      AND (ShiftName IS NULL OR lower(s.Shift_Name) = lower(ShiftName))
      AND (ShiftShortName IS NULL OR lower(s.Shift_ShortName) = lower(ShiftShortName));
$$;

CREATE FUNCTION TA_SP_CheckShiftName(CompanyId int, ShiftName text)
RETURNS int LANGUAGE sql AS $$ SELECT TA_Fn_ShiftNameCount(CompanyId, 0, ShiftName, NULL); $$;

CREATE FUNCTION TA_SP_CheckShiftShortName(CompanyId int, ShiftShortName text)
RETURNS int LANGUAGE sql AS $$ SELECT TA_Fn_ShiftNameCount(CompanyId, 0, NULL, ShiftShortName); $$;

CREATE FUNCTION TA_SP_CheckShiftNameUpdate(CompanyId int, ShiftId int, ShiftName text)
RETURNS int LANGUAGE sql AS $$ SELECT TA_Fn_ShiftNameCount(CompanyId, ShiftId, ShiftName, NULL); $$;

CREATE FUNCTION TA_SP_CheckShiftShortNameUpdate(CompanyId int, ShiftId int, ShiftShortName text)
RETURNS int LANGUAGE sql AS $$ SELECT TA_Fn_ShiftNameCount(CompanyId, ShiftId, NULL, ShiftShortName); $$;

-- Live default shifts of a company (other than ShiftId).
CREATE FUNCTION TA_SP_SelectDefaultShiftcount(CompanyId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Shift s WHERE s.Isdeleted = 0 AND s.DefaultShift = 1 AND s.Level_Id = CompanyId;
$$;

CREATE FUNCTION TA_SP_SelectDefaultShiftcountForUpdate(CompanyId int, ShiftId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Shift s
    WHERE s.Isdeleted = 0 AND s.DefaultShift = 1 AND s.Level_Id = CompanyId AND s.Shift_Id <> ShiftId;
$$;

-- Adds a shift (ShiftId 0) or saves an existing one. A default shift replaces the company's
-- earlier default.
CREATE FUNCTION TA_SP_InsertShift(CompanyId int, ShiftId int, ShiftName text, ShiftShortName text,
    ShiftDescription text, ShiftStartTime text, ShiftEndTime text, FirstHalfStartTime text,
    FirstHalfEndTime text, SecondHalfStartTime text, SecondHalfEndTime text, GraceInTime text,
    GraceOutTime text, BreakStartTime1 text, BreakEndTime1 text, BreakStartTime2 text,
    BreakEndTime2 text, BreakStartTime3 text, BreakEndTime3 text, MinTimeOT text, MaxTimeOT text,
    WorkingDayOverTime real, TotalWorkingHours text, FirstHalfWorkingHours text,
    SecondHalfWorkingHours text, AddedBy text, DefaultShift int, ShiftType int, Is24HrsShift int,
    IsStraightShift int, StraightPresentTime text, BreakHours text, EmpCategory int,
    SpecialOvertimeStart1 text, SpecialOvertimeStart2 text, MaxShiftWorkHours text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_id int := ShiftId;
BEGIN
    IF DefaultShift = 1 THEN
        UPDATE TA_Tbl_Shift s SET DefaultShift = 0 WHERE s.Level_Id = CompanyId AND s.Shift_Id <> v_id;
    END IF;
    IF v_id = 0 THEN
        INSERT INTO TA_Tbl_Shift (Level_Id, Shift_Name, Shift_ShortName, CreatedBy)
        VALUES (CompanyId, ShiftName, ShiftShortName, AddedBy) RETURNING TA_Tbl_Shift.Shift_Id INTO v_id;
    ELSE
        UPDATE TA_Tbl_Shift s SET ModifiedBy = AddedBy, ModifiedDate = now() WHERE s.Shift_Id = v_id;
    END IF;
    UPDATE TA_Tbl_Shift s SET
        Level_Id = CompanyId, Shift_Name = ShiftName, Shift_ShortName = ShiftShortName,
        Shift_Description = ShiftDescription, Shift_StartTime = ShiftStartTime, Shift_EndTime = ShiftEndTime,
        Shift_FirstHalf_StartTime = FirstHalfStartTime, Shift_FirstHalf_EndTime = FirstHalfEndTime,
        Shift_SecondHalf_StartTime = SecondHalfStartTime, Shift_SecondHalf_EndTime = SecondHalfEndTime,
        Shift_GraceInTime = GraceInTime, Shift_GraceOutTime = GraceOutTime,
        Shift_BreakStartTime1 = BreakStartTime1, Shift_BreakEndTime1 = BreakEndTime1,
        Shift_BreakStartTime2 = BreakStartTime2, Shift_BreakEndTime2 = BreakEndTime2,
        Shift_BreakStartTime3 = BreakStartTime3, Shift_BreakEndTime3 = BreakEndTime3,
        Shift_MinTimeOT = MinTimeOT, Shift_MaxTimeOT = MaxTimeOT, Shift_WorkingDay_OverTime = WorkingDayOverTime,
        Shift_TotalWorkingHours = TotalWorkingHours, Shift_FirstHalfWorkingHours = FirstHalfWorkingHours,
        Shift_SecondHalfWorkingHours = SecondHalfWorkingHours, DefaultShift = TA_SP_InsertShift.DefaultShift,
        ShiftType = TA_SP_InsertShift.ShiftType, Is24HrsShift = TA_SP_InsertShift.Is24HrsShift,
        isStraightShift = IsStraightShift, straightPresentTime = StraightPresentTime, BreakHours = TA_SP_InsertShift.BreakHours,
        empCategory = EmpCategory, specialOvertime_start1 = SpecialOvertimeStart1,
        specialOvertime_start2 = SpecialOvertimeStart2, MaxShiftWorkHours = TA_SP_InsertShift.MaxShiftWorkHours
    WHERE s.Shift_Id = v_id;
END $$;

-- One shift with its company (Name, Level_Id) and employee category; the flags as booleans.
CREATE FUNCTION TA_SP_SelectShiftById(ShiftId int)
RETURNS TABLE("Shift_Id" int, "Level_Id" int, "Name" text, "Shift_Name" text, "Shift_ShortName" text,
    "Shift_Description" text, "Shift_StartTime" text, "Shift_EndTime" text,
    "Shift_FirstHalf_StartTime" text, "Shift_FirstHalf_EndTime" text, "Shift_SecondHalf_StartTime" text,
    "Shift_SecondHalf_EndTime" text, "Shift_GraceInTime" text, "Shift_GraceOutTime" text,
    "Shift_BreakStartTime1" text, "Shift_BreakEndTime1" text, "Shift_BreakStartTime2" text,
    "Shift_BreakEndTime2" text, "Shift_BreakStartTime3" text, "Shift_BreakEndTime3" text,
    "Shift_MinTimeOT" text, "Shift_MaxTimeOT" text, "Shift_WorkingDay_OverTime" real,
    "Shift_TotalWorkingHours" text, "Shift_FirstHalfWorkingHours" text, "Shift_SecondHalfWorkingHours" text,
    "DefaultShift" boolean, "ShiftType" boolean, "24HrsShift" boolean, "isStraightShift" boolean,
    "straightPresentTime" text, "BreakHours" text, "empCategory" int, "CategoryName" text,
    "specialOvertime_start1" text, "specialOvertime_start2" text, "MaxShiftWorkHours" text, "Isdeleted" boolean)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s.Shift_Id, s.Level_Id, o.LevelName::text, s.Shift_Name::text, s.Shift_ShortName::text,
        s.Shift_Description::text, s.Shift_StartTime::text, s.Shift_EndTime::text,
        s.Shift_FirstHalf_StartTime::text, s.Shift_FirstHalf_EndTime::text, s.Shift_SecondHalf_StartTime::text,
        s.Shift_SecondHalf_EndTime::text, s.Shift_GraceInTime::text, s.Shift_GraceOutTime::text,
        s.Shift_BreakStartTime1::text, s.Shift_BreakEndTime1::text, s.Shift_BreakStartTime2::text,
        s.Shift_BreakEndTime2::text, s.Shift_BreakStartTime3::text, s.Shift_BreakEndTime3::text,
        s.Shift_MinTimeOT::text, s.Shift_MaxTimeOT::text, s.Shift_WorkingDay_OverTime,
        s.Shift_TotalWorkingHours::text, s.Shift_FirstHalfWorkingHours::text, s.Shift_SecondHalfWorkingHours::text,
        s.DefaultShift = 1, s.ShiftType = 1, s.Is24HrsShift = 1, s.isStraightShift = 1,
        s.straightPresentTime::text, s.BreakHours::text, s.empCategory, c.CategoryName::text,
        s.specialOvertime_start1::text, s.specialOvertime_start2::text, s.MaxShiftWorkHours::text, s.Isdeleted = 1
    FROM TA_Tbl_Shift s
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = s.Level_Id
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = s.empCategory
    WHERE s.Shift_Id = TA_SP_SelectShiftById.ShiftId;
END $$;

-- How often a shift is in use (rostered days); the built-in No Shift always is.
CREATE FUNCTION TA_SP_CheckShift_Delete(ShiftId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (CASE WHEN ShiftId = 1 THEN 1 ELSE 0 END)
         + (SELECT count(*)::int FROM TA_Tbl_ShiftRoster r WHERE r.ShiftId = TA_SP_CheckShift_Delete.ShiftId);
END $$;

-- A deleted shift cannot come back while a live shift of its company has its name or short name.
CREATE FUNCTION TA_SP_CheckShift_Restore(ShiftId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Shift d
    JOIN TA_Tbl_Shift s ON s.Level_Id = d.Level_Id AND s.Shift_Id <> d.Shift_Id AND s.Isdeleted = 0
        AND (lower(s.Shift_Name) = lower(d.Shift_Name) OR lower(s.Shift_ShortName) = lower(d.Shift_ShortName))
    WHERE d.Shift_Id = TA_SP_CheckShift_Restore.ShiftId;
$$;

-- Marks the shifts (comma-separated ids) deleted (TemporaryDelete), live again (Restore), or
-- removes them (PermanentDelete).
CREATE FUNCTION TA_SP_DeleteShiftAll(ShiftIds text, Mode text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_ids int[] := (SELECT array_agg(trim(x)::int) FROM unnest(string_to_array(ShiftIds, ',')) x WHERE trim(x) <> '');
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_Shift s WHERE s.Shift_Id = ANY (v_ids);
    ELSE
        UPDATE TA_Tbl_Shift s SET Isdeleted = CASE WHEN Mode = 'Restore' THEN 0 ELSE 1 END,
            ModifiedBy = EmpId::text, ModifiedDate = now()
        WHERE s.Shift_Id = ANY (v_ids);
    END IF;
END $$;

-- The shift list: ShiftId 0 = every shift, CompId 0 = every company; ShortName '' = any.
-- A row of the shift list.
CREATE TYPE TA_Typ_ShiftList AS ("Shift_Id" int, "CompanyName" text, "Shift_Name" text, "Shift_ShortName" text,
    "shiftstart" text, "shiftend" text, "ShiftType" text, "Shift24Hrs" text, "Shift_GraceInTime" text,
    "Shift_GraceOutTime" text, "Shift_MinTimeOT" text, "Shift_MaxTimeOT" text, "Shift_WorkingDay_OverTime" real,
    "Shift_FirstHalf_StartTime" text, "Shift_FirstHalf_EndTime" text, "Shift_SecondHalf_StartTime" text,
    "Shift_SecondHalf_EndTime" text, "Shift_BreakStartTime1" text, "Shift_BreakEndTime1" text,
    "Shift_BreakStartTime2" text, "Shift_BreakEndTime2" text, "Shift_BreakStartTime3" text,
    "Shift_BreakEndTime3" text, "DefaultShift" text, "CreatedDate" text, "ModifiedDate" text, "IsDeleted" boolean);

CREATE FUNCTION TA_Fn_ShiftList(ShiftId int, CompId int, ShortName text)
RETURNS SETOF TA_Typ_ShiftList
LANGUAGE sql AS $$
    SELECT s.Shift_Id, coalesce(o.LevelName, '')::text, s.Shift_Name::text, s.Shift_ShortName::text,
        s.Shift_StartTime::text, s.Shift_EndTime::text,
        CASE WHEN s.ShiftType = 1 THEN 'Free Scan' ELSE 'Function Key' END,
        CASE WHEN s.Is24HrsShift = 1 THEN 'Yes' ELSE 'No' END,
        s.Shift_GraceInTime::text, s.Shift_GraceOutTime::text, s.Shift_MinTimeOT::text, s.Shift_MaxTimeOT::text,
        s.Shift_WorkingDay_OverTime, s.Shift_FirstHalf_StartTime::text, s.Shift_FirstHalf_EndTime::text,
        s.Shift_SecondHalf_StartTime::text, s.Shift_SecondHalf_EndTime::text, s.Shift_BreakStartTime1::text,
        s.Shift_BreakEndTime1::text, s.Shift_BreakStartTime2::text, s.Shift_BreakEndTime2::text,
        s.Shift_BreakStartTime3::text, s.Shift_BreakEndTime3::text,
        CASE WHEN s.DefaultShift = 1 THEN 'Yes' ELSE 'No' END,
        to_char(s.CreatedDate, 'MM/DD/YYYY'), coalesce(to_char(s.ModifiedDate, 'MM/DD/YYYY'), ''), s.Isdeleted = 1
    FROM TA_Tbl_Shift s
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = s.Level_Id
    WHERE (ShiftId = 0 OR s.Shift_Id = ShiftId) AND (CompId = 0 OR s.Level_Id = CompId)
      AND (coalesce(ShortName, '') = '' OR s.Shift_ShortName ILIKE '%' || ShortName || '%')
    ORDER BY s.Shift_Id;
$$;

-- The list of one shift or all (ShiftId 0) of one company or all (CompId 0); a CompId of no
-- company (the list page's -1 before one is chosen) gives no rows.
CREATE FUNCTION TA_SP_SearchShift(ShiftId int, CompId int)
RETURNS SETOF TA_Typ_ShiftList LANGUAGE sql AS $$ SELECT * FROM TA_Fn_ShiftList(ShiftId, CompId, ''); $$;

-- The list rows whose short name holds the text ('' = all), of one company or all (CompId 0 or
-- less); no rows when no text is given at all (the search grid before a search).
CREATE FUNCTION TA_SP_SearchShiftByShortName(ShiftShortname text DEFAULT NULL, CompId int DEFAULT 0)
RETURNS SETOF TA_Typ_ShiftList LANGUAGE sql AS $$
    SELECT * FROM TA_Fn_ShiftList(0, greatest(CompId, 0), ShiftShortname) WHERE ShiftShortname IS NOT NULL;
$$;

-- The live shifts of a company for a drop-down: Shift_Id, Shift_Name, Shift_ShortName.
CREATE FUNCTION TA_SP_SelectShiftByCompany(CompanyId int)
RETURNS TABLE("Shift_Id" int, "Shift_Name" text, "Shift_ShortName" text) LANGUAGE sql AS $$
    SELECT s.Shift_Id, s.Shift_Name::text, s.Shift_ShortName::text FROM TA_Tbl_Shift s
    WHERE s.Isdeleted = 0 AND s.Level_Id = CompanyId ORDER BY s.Shift_ShortName;
$$;

-- ---------------------------------------------------------------------------------------------
-- Holiday functions. Dates arrive as MM/dd/yyyy text.
-- ---------------------------------------------------------------------------------------------

-- The active year setting's id.
CREATE FUNCTION TA_Fn_ActiveYearId()
RETURNS int LANGUAGE sql AS $$
    SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 AND y.IsDeleted = 0
    ORDER BY y.YearSettings_Id DESC LIMIT 1;
$$;

-- The LevelId values of the level list a page sends: the XML of a TA_Tbl_Holiday_Levels table
-- (<LevelId> elements), or "0" / "" for none.
CREATE FUNCTION TA_Fn_HolidayLevelIds(Levels text)
RETURNS SETOF int LANGUAGE sql AS $$
    SELECT DISTINCT (x::text)::int
    FROM unnest(CASE WHEN coalesce(Levels, '') LIKE '<%'
                     THEN xpath('//LevelId/text()', Levels::xml) ELSE ARRAY[]::xml[] END) x;
$$;

-- Holidays of the given type (G or Y), live, whose dates overlap the range, other than HolidayId;
-- with LevelId other than 0 only those that apply to that level (or to all).
CREATE FUNCTION TA_Fn_HolidayOverlaps(HolidayId int, HolidayType text, FromDate text, ToDate text, LevelId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Holiday h
    WHERE h.IsDeleted = 0 AND h.Holiday_Id <> HolidayId AND h.Holiday_Type = HolidayType
      AND h.Holiday_FromDate <= to_date(ToDate, 'MM/DD/YYYY') AND h.Holiday_ToDate >= to_date(FromDate, 'MM/DD/YYYY')
      AND (LevelId = 0
           OR NOT EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels l WHERE l.Holiday_Id = h.Holiday_Id)
           OR EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels l WHERE l.Holiday_Id = h.Holiday_Id AND l.LevelId = TA_Fn_HolidayOverlaps.LevelId));
$$;

CREATE FUNCTION TA_SP_checkHoliday(HolidayType text, FromDate text, ToDate text, Description text, LevelId int)
RETURNS int LANGUAGE sql AS $$ SELECT TA_Fn_HolidayOverlaps(0, HolidayType, FromDate, ToDate, LevelId); $$;

CREATE FUNCTION TA_SP_checkHolidayUp(HolidayId int, HolidayType text, FromDate text, ToDate text, Description text, LevelId int)
RETURNS int LANGUAGE sql AS $$ SELECT TA_Fn_HolidayOverlaps(HolidayId, HolidayType, FromDate, ToDate, LevelId); $$;

-- Before a restore: live holidays of the same type overlapping the deleted one's dates.
-- HolidayType comes as the list shows it ("Global Holiday" / "Restricted Holiday").
CREATE FUNCTION TA_SP_checkHolidayRestore(HolidayId int, HolidayType text, FromDate text, ToDate text, Description text)
RETURNS int LANGUAGE sql AS $$
    SELECT TA_Fn_HolidayOverlaps(HolidayId, CASE WHEN HolidayType = 'Global Holiday' THEN 'G' ELSE 'Y' END, FromDate, ToDate, 0);
$$;

-- Holiday days (inclusive) of a type declared in the active year, other than HolidayId.
CREATE FUNCTION TA_SP_HoildayCountUpdate(HolidayId int, HolidayType text)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce(sum(h.Holiday_ToDate - h.Holiday_FromDate + 1), 0)::int FROM TA_Tbl_Holiday h
    WHERE h.IsDeleted = 0 AND h.Holiday_Type = HolidayType AND h.Holiday_Id <> HolidayId
      AND h.YearSettings_Id = TA_Fn_ActiveYearId();
$$;

CREATE FUNCTION TA_SP_HoildayCount(HolidayType text)
RETURNS int LANGUAGE sql AS $$ SELECT TA_SP_HoildayCountUpdate(0, HolidayType); $$;

-- Writes the levels of a holiday from the page's level list.
CREATE FUNCTION TA_Fn_SetHolidayLevels(HolidayId int, Levels text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_Holiday_Levels l WHERE l.Holiday_Id = HolidayId;
    INSERT INTO TA_Tbl_Holiday_Levels (Holiday_Id, LevelId) SELECT HolidayId, x FROM TA_Fn_HolidayLevelIds(Levels) x;
$$;

CREATE FUNCTION TA_SP_InsertHoliday(HolidayType text, FromDate text, ToDate text, Description text,
    YearSettingsId text, AddedBy text, Levels text)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_id int;
BEGIN
    INSERT INTO TA_Tbl_Holiday (Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description, YearSettings_Id, CreatedBy)
    VALUES (HolidayType, to_date(FromDate, 'MM/DD/YYYY'), to_date(ToDate, 'MM/DD/YYYY'), Description,
            nullif(YearSettingsId, '')::int, AddedBy)
    RETURNING Holiday_Id INTO v_id;
    PERFORM TA_Fn_SetHolidayLevels(v_id, Levels);
END $$;

CREATE FUNCTION TA_SP_UpdateHolidayDetails(HolidayId int, HolidayType text, FromDate text, ToDate text,
    Description text, YearSettingsId text, ModifiedBy text, Levels text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_Holiday h SET Holiday_Type = HolidayType, Holiday_FromDate = to_date(FromDate, 'MM/DD/YYYY'),
        Holiday_ToDate = to_date(ToDate, 'MM/DD/YYYY'), Holiday_Description = Description,
        YearSettings_Id = nullif(YearSettingsId, '')::int, ModifiedBy = TA_SP_UpdateHolidayDetails.ModifiedBy,
        ModifiedDate = now()
    WHERE h.Holiday_Id = HolidayId;
    PERFORM TA_Fn_SetHolidayLevels(HolidayId, Levels);
END $$;

-- Marks holidays (comma-separated ids) deleted (TemporaryDelete), live again (Restore), or
-- removes them with their levels (PermanentDelete).
CREATE FUNCTION TA_SP_DeleteHolidayDetails(HolidayIds text, Mode text, EmpId int)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_ids int[] := (SELECT array_agg(trim(x)::int) FROM unnest(string_to_array(HolidayIds, ',')) x WHERE trim(x) <> '');
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_Holiday_Levels l WHERE l.Holiday_Id = ANY (v_ids);
        DELETE FROM TA_Tbl_Holiday h WHERE h.Holiday_Id = ANY (v_ids);
    ELSE
        UPDATE TA_Tbl_Holiday h SET IsDeleted = CASE WHEN Mode = 'Restore' THEN 0 ELSE 1 END,
            ModifiedBy = EmpId::text, ModifiedDate = now()
        WHERE h.Holiday_Id = ANY (v_ids);
    END IF;
END $$;

-- The holiday list of a year setting: one row per holiday, with the organisation entries it
-- applies to ("All" when none) and its type as the list shows it.
CREATE FUNCTION TA_SP_SelectHolidayDetails(YearSettingsId int)
RETURNS TABLE("Holiday_Id" int, "Holiday_Description" text, "HolidayDate" text, "Holiday_Type" text,
    "IsDeleted" boolean, "Levels" text, "Holiday_FromDate" timestamp)
LANGUAGE sql AS $$
    SELECT h.Holiday_Id, h.Holiday_Description::text,
        to_char(h.Holiday_FromDate, 'MM/DD/YYYY') || CASE WHEN h.Holiday_ToDate <> h.Holiday_FromDate
            THEN ' - ' || to_char(h.Holiday_ToDate, 'MM/DD/YYYY') ELSE '' END,
        CASE WHEN h.Holiday_Type = 'G' THEN 'Global Holiday' ELSE 'Restricted Holiday' END,
        h.IsDeleted = 1,
        coalesce((SELECT string_agg(o.LevelName, ', ' ORDER BY o.LevelName) FROM TA_Tbl_Holiday_Levels l
                  JOIN TA_Tbl_Org_Levels o ON o.LevelId = l.LevelId WHERE l.Holiday_Id = h.Holiday_Id), 'All'),
        h.Holiday_FromDate::timestamp
    FROM TA_Tbl_Holiday h
    WHERE h.YearSettings_Id = coalesce(nullif(YearSettingsId, 0), TA_Fn_ActiveYearId())
    ORDER BY h.Holiday_FromDate, h.Holiday_Id;
$$;

-- One holiday, one row per organisation entry it applies to (LevelId 0 when it applies to all):
-- Holiday_Type G or Y. The location filter, when given, keeps the rows of that entry.
CREATE FUNCTION TA_SP_SelectHolidayDetailsById(HolidayId int, LocationFilter text, YearSettingsId int)
RETURNS TABLE("Holiday_Id" int, "Holiday_Type" text, "Holiday_FromDate" timestamp, "Holiday_ToDate" timestamp,
    "Holiday_Description" text, "LevelId" int, "YearSettings_Id" int)
LANGUAGE sql AS $$
    SELECT h.Holiday_Id, h.Holiday_Type::text, h.Holiday_FromDate::timestamp, h.Holiday_ToDate::timestamp,
        h.Holiday_Description::text, coalesce(l.LevelId, 0), h.YearSettings_Id
    FROM TA_Tbl_Holiday h
    LEFT JOIN TA_Tbl_Holiday_Levels l ON l.Holiday_Id = h.Holiday_Id
    WHERE h.Holiday_Id = HolidayId
      AND (coalesce(LocationFilter, '') = '' OR l.LevelId::text = LocationFilter)
    ORDER BY l.LevelId;
$$;

-- One holiday for a restore: its type as the list shows it, its description and its dates as
-- MM/dd/yyyy text.
CREATE FUNCTION TA_SP_GetHolidayDetailsByHolidayID(HolidayId int)
RETURNS TABLE("Holiday_Id" int, "Holiday_Type" text, "Holiday_Description" text, "Holiday_FromDate" text,
    "Holiday_ToDate" text)
LANGUAGE sql AS $$
    SELECT h.Holiday_Id, CASE WHEN h.Holiday_Type = 'G' THEN 'Global Holiday' ELSE 'Restricted Holiday' END,
        h.Holiday_Description::text, to_char(h.Holiday_FromDate, 'MM/DD/YYYY'), to_char(h.Holiday_ToDate, 'MM/DD/YYYY')
    FROM TA_Tbl_Holiday h WHERE h.Holiday_Id = HolidayId;
$$;

-- The organisation entries a user group may pick (its level rights, what lies below and above
-- them; all for SuperAdmin and groups with special rights): id, Name, parentid.
CREATE FUNCTION TA_SP_SelectLevelDetailsBasedOnRights(UserGroupName text)
RETURNS TABLE("id" int, "Name" text, "parentid" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT v.LevelId, v.LevelName::text, v.ParentLevelId
    FROM TA_Fn_VisibleOrgLevels(
        (SELECT string_agg(r.LevelId::text, ',') FROM TA_Tbl_LevelRights r
         JOIN TA_Tbl_Usergroup g ON g.groupId = r.GroupId WHERE g.groupName = UserGroupName),
        UserGroupName) v
    ORDER BY v.LevelName, v.LevelId;
END $$;

-- The holiday limits of the active year (organisation holiday settings): Global_Maxdays,
-- Yearly_Maxdays; no row when none are set.
CREATE FUNCTION TA_SP_MaxHoliday()
RETURNS TABLE("Global_Maxdays" int, "Yearly_Maxdays" int) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s.Global_Maxdays, s.Yearly_Maxdays FROM TA_Tbl_HolidaySettings s
    WHERE s.YearSettings_Id = TA_Fn_ActiveYearId()
    ORDER BY s.HolidaySettings_Id DESC LIMIT 1;
END $$;

-- How many live leave applications take this (restricted) holiday.
CREATE FUNCTION TA_SP_GetRestrictedHolidayCount(HolidayId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*)::int FROM TA_Tbl_LeaveApplication a
            WHERE a.LeaveApplication_LeaveRestrictedHoliday = HolidayId AND a.IsDeleted = 0);
END $$;

-- Live temporary working weekdays within the date range.
CREATE FUNCTION TA_SP_checkHolidayTempWeekDay(FromDate text, ToDate text)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*)::int FROM TA_Tbl_TemporaryWeekday t
            WHERE t.IsDeleted = 0
              AND t.TempWeekDate BETWEEN to_date(FromDate, 'MM/DD/YYYY') AND to_date(ToDate, 'MM/DD/YYYY'));
END $$;

-- A holiday on days already processed: those days of every employee are marked for processing
-- again.
CREATE FUNCTION TA_SP_UpdateProcessedDataFlag(FromDate text, ToDate text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_ProcessedData p SET IsProcessed = 0
    WHERE p.Date::date BETWEEN to_date(FromDate, 'MM/DD/YYYY') AND to_date(ToDate, 'MM/DD/YYYY');
END $$;

