-- Organisation settings: the year setting (O01), holiday settings (O02), company
-- settings (O03), additional weekly offs (O04), temporary working weekdays (O05) and the
-- organisation level hierarchy (O07). The year table (TA_Tbl_YearSettings) is in 20_Menu.sql and
-- the level definitions (TA_Tbl_Levels) in 30_OrgLevels.sql.

-- Year setting (O01) ------------------------------------------------------------------------------

-- Every live year, oldest first.
CREATE FUNCTION TA_SP_GetYearsettings()
RETURNS TABLE("YearSettings_Id" int, "YearSetting" text) LANGUAGE sql AS $$
    SELECT y.YearSettings_Id, y.StartMonth || ' ' || y.StartYear || ' - ' || y.EndMonth || ' ' || y.EndYear
    FROM TA_Tbl_YearSettings y WHERE y.IsDeleted = 0
    ORDER BY y.FromDate, y.YearSettings_Id;
$$;

-- The year becomes the only active one.
CREATE FUNCTION TA_SP_UpdateYearSettingId(YearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_YearSettings y SET IsActive = CASE WHEN y.YearSettings_Id = TA_SP_UpdateYearSettingId.YearSettingsId THEN 1 ELSE 0 END
    WHERE y.IsDeleted = 0;
END $$;

-- YearType 'P': the live years overlapping FromDate-ToDate (M/D/YYYY). 'A': 1 when the year is the
-- active one.
CREATE FUNCTION TA_SP_CheckYearSettingExists(FromDate text, ToDate text, YearType text, YearSettingsId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    IF YearType = 'A' THEN
        RETURN (SELECT count(*)::int FROM TA_Tbl_YearSettings y
                WHERE y.YearSettings_Id = TA_SP_CheckYearSettingExists.YearSettingsId AND y.IsActive = 1 AND y.IsDeleted = 0);
    END IF;
    RETURN (SELECT count(*)::int FROM TA_Tbl_YearSettings y
            WHERE y.IsDeleted = 0
              AND y.FromDate <= to_date(TA_SP_CheckYearSettingExists.ToDate, 'MM/DD/YYYY')
              AND y.ToDate >= to_date(TA_SP_CheckYearSettingExists.FromDate, 'MM/DD/YYYY'));
END $$;

-- A new year, inactive until it is set as the current year; returns its id.
CREATE FUNCTION TA_SP_InsertYearsettingDetails(StartMonth text, StartYear int, EndMonth text, EndYear int,
                                               FromDate text, ToDate text, AddedBy text)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE v_id int;
BEGIN
    INSERT INTO TA_Tbl_YearSettings (StartMonth, StartYear, EndMonth, EndYear, FromDate, ToDate, IsActive, AddedBy)
    VALUES (StartMonth, StartYear, EndMonth, EndYear, to_date(FromDate, 'MM/DD/YYYY'), to_date(ToDate, 'MM/DD/YYYY'), 0,
            nullif(AddedBy, '')::int)
    RETURNING YearSettings_Id INTO v_id;
    RETURN v_id;
END $$;

-- The live holidays of one year copied into another, their dates moved by the years between the
-- two years' starts, with their organisation entries.
CREATE FUNCTION TA_SP_AutoInsertHoliday(ActiveYearSettingsId int, NewYearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
    v_shift interval;
    h record;
    v_id int;
BEGIN
    SELECT make_interval(years => n.StartYear - a.StartYear) INTO v_shift
    FROM TA_Tbl_YearSettings a, TA_Tbl_YearSettings n
    WHERE a.YearSettings_Id = ActiveYearSettingsId AND n.YearSettings_Id = NewYearSettingsId;
    IF v_shift IS NULL THEN
        RETURN;
    END IF;
    FOR h IN SELECT * FROM TA_Tbl_Holiday x WHERE x.YearSettings_Id = ActiveYearSettingsId AND x.IsDeleted = 0 LOOP
        INSERT INTO TA_Tbl_Holiday (Holiday_Type, Holiday_FromDate, Holiday_ToDate, Holiday_Description, YearSettings_Id, CreatedBy)
        VALUES (h.Holiday_Type, (h.Holiday_FromDate + v_shift)::date, (h.Holiday_ToDate + v_shift)::date,
                h.Holiday_Description, NewYearSettingsId, h.CreatedBy)
        RETURNING Holiday_Id INTO v_id;
        INSERT INTO TA_Tbl_Holiday_Levels (Holiday_Id, LevelId)
        SELECT v_id, l.LevelId FROM TA_Tbl_Holiday_Levels l WHERE l.Holiday_Id = h.Holiday_Id;
    END LOOP;
END $$;

-- Each employee's last rostered shift carried over the new year's days up to ToDate, the weekly
-- off days (1 = Sunday ... 7 = Saturday, comma-separated) left out, days already rostered kept.
CREATE FUNCTION TA_SP_AutoInsertShiftAllocation(ToDate text, YearSettingsId int, UserGroupName text,
                                                LevelRights text, AddedBy text, WeekOffDays text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_ShiftRoster (Employee_Code_Id, RosterDate, ShiftId)
    SELECT last.Employee_Code_Id, d::date, last.ShiftId
    FROM (SELECT DISTINCT ON (r.Employee_Code_Id) r.Employee_Code_Id, r.ShiftId
          FROM TA_Tbl_ShiftRoster r ORDER BY r.Employee_Code_Id, r.RosterDate DESC) last
    CROSS JOIN TA_Tbl_YearSettings y
    CROSS JOIN generate_series(y.FromDate, to_date(TA_SP_AutoInsertShiftAllocation.ToDate, 'MM/DD/YYYY'), interval '1 day') d
    WHERE y.YearSettings_Id = TA_SP_AutoInsertShiftAllocation.YearSettingsId
      AND (extract(dow FROM d)::int + 1)::text <> ALL (string_to_array(coalesce(WeekOffDays, ''), ','))
    ON CONFLICT (Employee_Code_Id, RosterDate) DO NOTHING;
END $$;

-- The holidays, holiday settings and shift roster of a year that is not the active one.
CREATE FUNCTION TA_SP_DeleteShiftHolidayYearSetting(YearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE y record;
BEGIN
    SELECT * INTO y FROM TA_Tbl_YearSettings t
    WHERE t.YearSettings_Id = TA_SP_DeleteShiftHolidayYearSetting.YearSettingsId AND t.IsActive = 0 AND t.IsDeleted = 0;
    IF NOT FOUND THEN
        RETURN;
    END IF;
    UPDATE TA_Tbl_Holiday h SET IsDeleted = 1 WHERE h.YearSettings_Id = y.YearSettings_Id;
    DELETE FROM TA_Tbl_HolidaySettings s WHERE s.YearSettings_Id = y.YearSettings_Id;
    DELETE FROM TA_Tbl_ShiftRoster r WHERE r.RosterDate BETWEEN y.FromDate AND y.ToDate
        AND NOT EXISTS (SELECT 1 FROM TA_Tbl_YearSettings o WHERE o.IsDeleted = 0 AND o.YearSettings_Id <> y.YearSettings_Id
                        AND r.RosterDate BETWEEN o.FromDate AND o.ToDate);
END $$;

CREATE FUNCTION TA_SP_DeleteYearSettingYearSetting(YearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_YearSettings y SET IsDeleted = 1 WHERE y.YearSettings_Id = TA_SP_DeleteYearSettingYearSetting.YearSettingsId;
END $$;

-- The demo allows one year setting: 1 while none is there.
CREATE FUNCTION TA_SP_DVCheckYearSetting()
RETURNS int LANGUAGE sql AS $$
    SELECT CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_YearSettings y WHERE y.IsDeleted = 0) THEN 0 ELSE 1 END;
$$;

-- Holiday settings (O02) --------------------------------------------------------------------------

-- The most global and restricted holidays a year may have (one row per year).
CREATE TABLE TA_Tbl_HolidaySettings (
    HolidaySettings_Id serial PRIMARY KEY,
    Global_Maxdays     int NOT NULL,
    Yearly_Maxdays     int NOT NULL,
    YearSettings_Id    int NOT NULL UNIQUE
);

CREATE FUNCTION TA_SP_GetNumberofGlobalHolidays()
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Holiday h
    WHERE h.IsDeleted = 0 AND h.Holiday_Type = 'G' AND h.YearSettings_Id = TA_Fn_ActiveYearId();
$$;

CREATE FUNCTION TA_SP_GetNumberofYearlyHolidays()
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Holiday h
    WHERE h.IsDeleted = 0 AND h.Holiday_Type = 'Y' AND h.YearSettings_Id = TA_Fn_ActiveYearId();
$$;

CREATE FUNCTION TA_SP_GetHolidaySettings()
RETURNS TABLE("Global_Maxdays" int, "Yearly_Maxdays" int) LANGUAGE sql AS $$
    SELECT s.Global_Maxdays, s.Yearly_Maxdays FROM TA_Tbl_HolidaySettings s
    WHERE s.YearSettings_Id = TA_Fn_ActiveYearId();
$$;

-- The most restricted holidays of the active year that one employee's live applications take.
CREATE FUNCTION TA_SP_GetNumberOfRestrictedHolidaysCount()
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT coalesce(max(n), 0)::int FROM (
        SELECT count(DISTINCT a.LeaveApplication_LeaveRestrictedHoliday) AS n
        FROM TA_Tbl_LeaveApplication a JOIN TA_Tbl_Holiday h ON h.Holiday_Id = a.LeaveApplication_LeaveRestrictedHoliday
        WHERE a.IsDeleted = 0 AND h.YearSettings_Id = TA_Fn_ActiveYearId()
        GROUP BY a.Employee_Id) t);
END $$;

CREATE FUNCTION TA_SP_InsertHolidaySettings(GlobalMaxdays int, YearlyMaxdays int, YearSettingsId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_HolidaySettings (Global_Maxdays, Yearly_Maxdays, YearSettings_Id)
    VALUES (GlobalMaxdays, YearlyMaxdays, YearSettingsId)
    ON CONFLICT (YearSettings_Id) DO UPDATE SET Global_Maxdays = EXCLUDED.Global_Maxdays, Yearly_Maxdays = EXCLUDED.Yearly_Maxdays;
END $$;

-- Organisation level hierarchy (O07) ---------------------------------------------------------------

-- The live level definitions from the top down.
CREATE FUNCTION TA_SP_GetLevels()
RETURNS TABLE("LevelId" int, "LevelName" text, "ParentId" int) LANGUAGE sql AS $$
    WITH RECURSIVE chain AS (
        SELECT l.LevelId, l.LevelName, l.ParentId, 0 AS depth FROM TA_Tbl_Levels l WHERE l.IsDeleted = 0 AND l.ParentId = 0
        UNION ALL
        SELECT l.LevelId, l.LevelName, l.ParentId, c.depth + 1 FROM TA_Tbl_Levels l JOIN chain c ON l.ParentId = c.LevelId
        WHERE l.IsDeleted = 0
    )
    SELECT c.LevelId, c.LevelName::text, c.ParentId FROM chain c ORDER BY c.depth, c.LevelId;
$$;

-- A level under ParentId, unless a live level of that name exists: recCount is how many do.
CREATE FUNCTION TA_SP_insertNewLevel(LevelName text, ParentId int, CreatedBy text)
RETURNS TABLE("recCount" int) LANGUAGE plpgsql AS $$
DECLARE v_count int;
BEGIN
    SELECT count(*) INTO v_count FROM TA_Tbl_Levels l WHERE l.IsDeleted = 0 AND lower(l.LevelName) = lower(TA_SP_insertNewLevel.LevelName);
    IF v_count = 0 THEN
        INSERT INTO TA_Tbl_Levels (LevelName, ParentId, CreatedBy) VALUES (TA_SP_insertNewLevel.LevelName, TA_SP_insertNewLevel.ParentId, TA_SP_insertNewLevel.CreatedBy);
    END IF;
    RETURN QUERY SELECT v_count;
END $$;

-- Flag 'C': checkFlag, the live organisation entries at the levels (comma-separated ids) or below.
-- Flag 'D': the levels and every level below them are deleted.
CREATE FUNCTION TA_SP_DelLev(LevelIds text, Flag text)
RETURNS TABLE("checkFlag" int) LANGUAGE plpgsql AS $$
DECLARE v_ids int[];
BEGIN
    WITH RECURSIVE below AS (
        SELECT l.LevelId FROM TA_Tbl_Levels l
        WHERE l.LevelId IN (SELECT trim(s)::int FROM unnest(string_to_array(LevelIds, ',')) s WHERE trim(s) ~ '^[0-9]+$')
        UNION
        SELECT l.LevelId FROM TA_Tbl_Levels l JOIN below b ON l.ParentId = b.LevelId WHERE l.IsDeleted = 0
    )
    SELECT array_agg(b.LevelId) INTO v_ids FROM below b;
    IF Flag = 'D' THEN
        UPDATE TA_Tbl_Levels l SET IsDeleted = 1 WHERE l.LevelId = ANY (v_ids);
        RETURN;
    END IF;
    RETURN QUERY SELECT count(*)::int FROM TA_Tbl_Org_Levels o WHERE o.IsDeleted = 0 AND o.OrgLevelId = ANY (v_ids);
END $$;

-- Additional weekly offs (O04) ---------------------------------------------------------------------

-- A weekly off on one day (Sunday ... Saturday) of one week of the month (First Week ... Fifth
-- Week), for the organisation entries of TA_Tbl_AddlWeekOff_Levels.
CREATE TABLE TA_Tbl_Additional_WeeklyOff (
    Addl_WeeklyOff_Id  serial PRIMARY KEY,
    Addl_WeekOff_Day   varchar(20) NOT NULL,
    Addl_WeekOff_Week  varchar(20) NOT NULL,
    IsDeleted          int NOT NULL DEFAULT 0,
    CreatedBy          int,
    CreatedDate        timestamp NOT NULL DEFAULT now(),
    ModifiedBy         int,
    ModifiedDate       timestamp
);

CREATE TABLE TA_Tbl_AddlWeekOff_Levels (
    Addl_WeekOff_Id int NOT NULL REFERENCES TA_Tbl_Additional_WeeklyOff ON DELETE CASCADE,
    LevelId         int NOT NULL,
    PRIMARY KEY (Addl_WeekOff_Id, LevelId)
);

-- The organisation entries (comma-separated LevelId) of a weekly off with its day and week.
DROP FUNCTION IF EXISTS TA_SP_SelectAdditionalWeekOffLevelRights(int);
CREATE FUNCTION TA_SP_SelectAdditionalWeekOffLevelRights(AddWeekOffId int)
RETURNS TABLE("LevelId" text, "Addl_WeekOff_Day" text, "Addl_WeekOff_Week" text) LANGUAGE sql AS $$
    SELECT string_agg(l.LevelId::text, ',' ORDER BY l.LevelId), w.Addl_WeekOff_Day::text, w.Addl_WeekOff_Week::text
    FROM TA_Tbl_Additional_WeeklyOff w JOIN TA_Tbl_AddlWeekOff_Levels l ON l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id
    WHERE w.Addl_WeeklyOff_Id = AddWeekOffId
    GROUP BY w.Addl_WeeklyOff_Id;
$$;

-- The ids of a comma-separated list.
CREATE FUNCTION list_ids(ids text)
RETURNS int[] LANGUAGE sql IMMUTABLE AS $$
    SELECT coalesce(array_agg(trim(s)::int), '{}') FROM unnest(string_to_array(coalesce(ids, ''), ',')) s WHERE trim(s) ~ '^[0-9]+$';
$$;

-- An organisation entry with every entry below it.
CREATE FUNCTION level_and_below(LevelId int)
RETURNS int[] LANGUAGE sql AS $$
    WITH RECURSIVE below AS (
        SELECT o.LevelId FROM TA_Tbl_Org_Levels o WHERE o.LevelId = level_and_below.LevelId
        UNION
        SELECT o.LevelId FROM TA_Tbl_Org_Levels o JOIN below b ON o.ParentLevelId = b.LevelId
    )
    SELECT array_agg(b.LevelId) FROM below b;
$$;

-- A live weekly off on the day and week for one of the entries, other than the record itself.
CREATE FUNCTION weekoff_clash(AddlWeekOffId int, Day text, Week text, LevelIds int[])
RETURNS int LANGUAGE sql AS $$
    SELECT count(DISTINCT w.Addl_WeeklyOff_Id)::int
    FROM TA_Tbl_Additional_WeeklyOff w JOIN TA_Tbl_AddlWeekOff_Levels l ON l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id
    WHERE w.IsDeleted = 0 AND w.Addl_WeeklyOff_Id <> AddlWeekOffId
      AND w.Addl_WeekOff_Day = Day AND w.Addl_WeekOff_Week = Week AND l.LevelId = ANY (LevelIds);
$$;

-- Saves a weekly off for the entries of the XML (<Addl_WeeklyOff_Id> elements holding LevelIds);
-- with AddWeekOffId other than 0 that record is changed. "1" saved, "0" clash.
CREATE FUNCTION TA_SP_InsertAddWeeklyOff(Day text, Week text, CreatedBy int, LevelsXml text, AddWeekOffId int)
RETURNS TABLE("Result" text) LANGUAGE plpgsql AS $$
DECLARE v_levels int[]; v_id int := AddWeekOffId;
BEGIN
    SELECT array_agg(x::text::int) INTO v_levels FROM unnest(xpath('//Addl_WeeklyOff_Id/text()', LevelsXml::xml)) x;
    IF weekoff_clash(v_id, Day, Week, v_levels) > 0 THEN
        RETURN QUERY SELECT '0';
        RETURN;
    END IF;
    IF v_id = 0 THEN
        INSERT INTO TA_Tbl_Additional_WeeklyOff (Addl_WeekOff_Day, Addl_WeekOff_Week, CreatedBy)
        VALUES (Day, Week, TA_SP_InsertAddWeeklyOff.CreatedBy) RETURNING Addl_WeeklyOff_Id INTO v_id;
    ELSE
        UPDATE TA_Tbl_Additional_WeeklyOff w SET Addl_WeekOff_Day = Day, Addl_WeekOff_Week = Week,
            ModifiedBy = TA_SP_InsertAddWeeklyOff.CreatedBy, ModifiedDate = now() WHERE w.Addl_WeeklyOff_Id = v_id;
        DELETE FROM TA_Tbl_AddlWeekOff_Levels l WHERE l.Addl_WeekOff_Id = v_id;
    END IF;
    INSERT INTO TA_Tbl_AddlWeekOff_Levels (Addl_WeekOff_Id, LevelId) SELECT DISTINCT v_id, unnest(v_levels);
    RETURN QUERY SELECT '1';
END $$;

-- The list; SuperAdmin sees the deleted records too (to restore them). A ParentLevelId other than
-- 0 keeps the records of that entry and the entries below it.
CREATE FUNCTION TA_SP_Select_AddlWeekoffdetails(UserGroupName text, ParentLevelId int, Day text, Week text)
RETURNS TABLE("Addl_WeeklyOff_Id" int, "LevelName" text, "DayWeek" text, "IsDeleted" text) LANGUAGE sql AS $$
    SELECT w.Addl_WeeklyOff_Id,
           (SELECT string_agg(o.LevelName, ', ' ORDER BY o.LevelName) FROM TA_Tbl_AddlWeekOff_Levels l
            JOIN TA_Tbl_Org_Levels o ON o.LevelId = l.LevelId WHERE l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id),
           w.Addl_WeekOff_Day || ' - ' || w.Addl_WeekOff_Week,
           CASE WHEN w.IsDeleted = 1 THEN 'True' ELSE 'False' END
    FROM TA_Tbl_Additional_WeeklyOff w
    WHERE (w.IsDeleted = 0 OR UserGroupName = 'SuperAdmin')
      AND (coalesce(Day, 'All') = 'All' OR w.Addl_WeekOff_Day = Day)
      AND (coalesce(Week, 'All') = 'All' OR w.Addl_WeekOff_Week = Week)
      AND (coalesce(ParentLevelId, 0) = 0 OR EXISTS (SELECT 1 FROM TA_Tbl_AddlWeekOff_Levels l
           WHERE l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id AND l.LevelId = ANY (level_and_below(ParentLevelId))))
    ORDER BY w.Addl_WeeklyOff_Id;
$$;

CREATE FUNCTION TA_SP_Select_AddlWeekoffdetails_view(AddlWeekOffId int, UserGroupName text)
RETURNS TABLE("Name" text, "LevelId" int, "Addl_WeekOff_Day" text, "Addl_WeekOff_Week" text, "Isdeleted" text) LANGUAGE sql AS $$
    SELECT string_agg(o.LevelName, ', ' ORDER BY o.LevelName), min(l.LevelId),
           w.Addl_WeekOff_Day::text, w.Addl_WeekOff_Week::text, CASE WHEN w.IsDeleted = 1 THEN 'True' ELSE 'False' END
    FROM TA_Tbl_Additional_WeeklyOff w
    JOIN TA_Tbl_AddlWeekOff_Levels l ON l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id
    JOIN TA_Tbl_Org_Levels o ON o.LevelId = l.LevelId
    WHERE w.Addl_WeeklyOff_Id = AddlWeekOffId
    GROUP BY w.Addl_WeeklyOff_Id;
$$;

CREATE FUNCTION TA_SP_Select_AddlWeekoffdetails_Modify(AddlWeekOffId int)
RETURNS TABLE("LevelId_Id" int, "Addl_WeekOff_Day" text, "Addl_WeekOff_Week" text) LANGUAGE sql AS $$
    SELECT (SELECT min(l.LevelId) FROM TA_Tbl_AddlWeekOff_Levels l WHERE l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id),
           w.Addl_WeekOff_Day::text, w.Addl_WeekOff_Week::text
    FROM TA_Tbl_Additional_WeeklyOff w WHERE w.Addl_WeeklyOff_Id = AddlWeekOffId;
$$;

CREATE FUNCTION TA_SP_CheckAddlWeekoff_Update(AddlWeekOffId int, LevelId int, Day text, Week text)
RETURNS int LANGUAGE sql AS $$
    SELECT weekoff_clash(AddlWeekOffId, Day, Week, ARRAY[LevelId]);
$$;

CREATE FUNCTION TA_SP_Update_AddlWeekoffDetails(AddlWeekOffId int, LevelId int, Day text, Week text, ModifiedBy int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Additional_WeeklyOff w SET Addl_WeekOff_Day = Day, Addl_WeekOff_Week = Week,
        ModifiedBy = TA_SP_Update_AddlWeekoffDetails.ModifiedBy, ModifiedDate = now()
    WHERE w.Addl_WeeklyOff_Id = AddlWeekOffId;
    DELETE FROM TA_Tbl_AddlWeekOff_Levels l WHERE l.Addl_WeekOff_Id = AddlWeekOffId;
    INSERT INTO TA_Tbl_AddlWeekOff_Levels (Addl_WeekOff_Id, LevelId) VALUES (AddlWeekOffId, TA_SP_Update_AddlWeekoffDetails.LevelId);
END $$;

-- Flag 'R': the record's own day and week; 'V': the day and week given.
CREATE FUNCTION TA_SP_CheckRestoreAddlWeekoff(AddlWeekOffId int, Day text, Week text, Flag text)
RETURNS int LANGUAGE sql AS $$
    SELECT weekoff_clash(w.Addl_WeeklyOff_Id,
               CASE WHEN Flag = 'R' THEN w.Addl_WeekOff_Day ELSE Day END,
               CASE WHEN Flag = 'R' THEN w.Addl_WeekOff_Week ELSE Week END,
               ARRAY(SELECT l.LevelId FROM TA_Tbl_AddlWeekOff_Levels l WHERE l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id))
    FROM TA_Tbl_Additional_WeeklyOff w WHERE w.Addl_WeeklyOff_Id = AddlWeekOffId;
$$;

CREATE FUNCTION TA_SP_CheckRestoreAddlWeekoffGroup(AddlWeekOffIds text)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce(max(n), 0)::int FROM (
        SELECT count(*) AS n FROM TA_Tbl_Additional_WeeklyOff w
        JOIN TA_Tbl_AddlWeekOff_Levels l ON l.Addl_WeekOff_Id = w.Addl_WeeklyOff_Id
        WHERE w.Addl_WeeklyOff_Id = ANY (list_ids(AddlWeekOffIds))
        GROUP BY w.Addl_WeekOff_Day, w.Addl_WeekOff_Week, l.LevelId) t;
$$;

-- Flag 'D' delete, 'R' restore, 'P' permanent delete.
CREATE FUNCTION TA_SP_DeleteRestore_AddlWeekoff(AddlWeekOffIds text, ModifiedBy int, Flag text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Flag = 'P' THEN
        DELETE FROM TA_Tbl_Additional_WeeklyOff w WHERE w.Addl_WeeklyOff_Id = ANY (list_ids(AddlWeekOffIds));
        RETURN;
    END IF;
    UPDATE TA_Tbl_Additional_WeeklyOff w SET IsDeleted = CASE WHEN Flag = 'D' THEN 1 ELSE 0 END,
        ModifiedBy = TA_SP_DeleteRestore_AddlWeekoff.ModifiedBy, ModifiedDate = now()
    WHERE w.Addl_WeeklyOff_Id = ANY (list_ids(AddlWeekOffIds));
END $$;

-- Temporary working weekdays (O05) -----------------------------------------------------------------

-- Days worked although they are weekly offs (TempWeekDate up to TempWeekToDate), for the
-- organisation entries of TA_Tbl_TemporaryWeekday_Levels, closing at ClosingTime, with the shifts
-- of TA_Tbl_TemporaryWeekday_Shifts.
CREATE TABLE TA_Tbl_TemporaryWeekday (
    TempWeekday_Id serial PRIMARY KEY,
    TempWeekDate   date NOT NULL,
    TempWeekToDate date NOT NULL,
    ClosingTime    varchar(10),
    Reason         varchar(500),
    IsDeleted      int NOT NULL DEFAULT 0,
    CreatedBy      int,
    CreatedDate    timestamp NOT NULL DEFAULT now(),
    ModifiedBy     int,
    ModifiedDate   timestamp
);

CREATE TABLE TA_Tbl_TemporaryWeekday_Levels (
    TempWeekday_Id int NOT NULL REFERENCES TA_Tbl_TemporaryWeekday ON DELETE CASCADE,
    LevelId        int NOT NULL,
    PRIMARY KEY (TempWeekday_Id, LevelId)
);

CREATE TABLE TA_Tbl_TemporaryWeekday_Shifts (
    TempWeekday_Id int NOT NULL REFERENCES TA_Tbl_TemporaryWeekday ON DELETE CASCADE,
    ShiftId        int NOT NULL,
    PRIMARY KEY (TempWeekday_Id, ShiftId)
);

-- The list, filtered as the weekly-off list is.
CREATE FUNCTION TA_SP_SelectTempweekday(UserGroupName text, ParentLevelId int, StartDate text, EndDate text)
RETURNS TABLE("tempWeekday_Id" int, "TemporaryFromDate" text, "TemporaryToDate" text, "ClosingTime" text,
              "Reason" text, "IsDeleted" text) LANGUAGE sql AS $$
    SELECT t.TempWeekday_Id, to_char(t.TempWeekDate, 'MM/DD/YYYY'), to_char(t.TempWeekToDate, 'MM/DD/YYYY'),
           t.ClosingTime::text, t.Reason::text, CASE WHEN t.IsDeleted = 1 THEN 'True' ELSE 'False' END
    FROM TA_Tbl_TemporaryWeekday t
    WHERE (t.IsDeleted = 0 OR UserGroupName = 'SuperAdmin')
      AND (coalesce(StartDate, '') = '' OR t.TempWeekToDate >= to_date(StartDate, 'MM/DD/YYYY'))
      AND (coalesce(EndDate, '') = '' OR t.TempWeekDate <= to_date(EndDate, 'MM/DD/YYYY'))
      AND (coalesce(ParentLevelId, 0) = 0 OR EXISTS (SELECT 1 FROM TA_Tbl_TemporaryWeekday_Levels l
           WHERE l.TempWeekday_Id = t.TempWeekday_Id AND l.LevelId = ANY (level_and_below(ParentLevelId))))
    ORDER BY t.TempWeekDate, t.TempWeekday_Id;
$$;

-- Live holidays of the entries on the days: flag 'R' the record's own, 'I' those given.
CREATE FUNCTION TA_SP_CheckTempWeekDayHoliday_Insert(TempWeekdayId int, FromDate text, ToDate text, Flag text, LevelIds text)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE v_from date; v_to date; v_levels int[];
BEGIN
    IF Flag = 'R' THEN
        SELECT t.TempWeekDate, t.TempWeekToDate INTO v_from, v_to FROM TA_Tbl_TemporaryWeekday t WHERE t.TempWeekday_Id = TempWeekdayId;
        v_levels := ARRAY(SELECT l.LevelId FROM TA_Tbl_TemporaryWeekday_Levels l WHERE l.TempWeekday_Id = TempWeekdayId);
    ELSE
        v_from := to_date(FromDate, 'MM/DD/YYYY'); v_to := to_date(ToDate, 'MM/DD/YYYY'); v_levels := list_ids(LevelIds);
    END IF;
    RETURN (SELECT count(*)::int FROM TA_Tbl_Holiday h
            WHERE h.IsDeleted = 0 AND h.Holiday_FromDate <= v_to AND h.Holiday_ToDate >= v_from
              AND (NOT EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels hl WHERE hl.Holiday_Id = h.Holiday_Id)
                   OR EXISTS (SELECT 1 FROM TA_Tbl_Holiday_Levels hl WHERE hl.Holiday_Id = h.Holiday_Id AND hl.LevelId = ANY (v_levels))));
END $$;

-- Live records on the deleted record's days sharing one of its entries.
CREATE FUNCTION TA_SP_CheckRestoreWeekdate(TempWeekdayId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(DISTINCT o.TempWeekday_Id)::int
    FROM TA_Tbl_TemporaryWeekday t
    JOIN TA_Tbl_TemporaryWeekday_Levels tl ON tl.TempWeekday_Id = t.TempWeekday_Id
    JOIN TA_Tbl_TemporaryWeekday_Levels ol ON ol.LevelId = tl.LevelId AND ol.TempWeekday_Id <> t.TempWeekday_Id
    JOIN TA_Tbl_TemporaryWeekday o ON o.TempWeekday_Id = ol.TempWeekday_Id AND o.IsDeleted = 0
    WHERE t.TempWeekday_Id = TempWeekdayId AND o.TempWeekDate <= t.TempWeekToDate AND o.TempWeekToDate >= t.TempWeekDate;
$$;

CREATE FUNCTION TA_SP_GetTempWeeklyOffProcessedDays(TempWeekdayId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*)::int FROM TA_Tbl_ProcessedData p JOIN TA_Tbl_TemporaryWeekday t ON t.TempWeekday_Id = TempWeekdayId
            WHERE p.IsProcessed = 1 AND p.Date::date BETWEEN t.TempWeekDate AND t.TempWeekToDate);
END $$;

-- Flag 'D' delete, 'R' restore, 'P' permanent delete.
CREATE FUNCTION TA_SP_DeleteRestore_TempWeekday(TempWeekdayIds text, ModifiedBy int, Flag text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Flag = 'P' THEN
        DELETE FROM TA_Tbl_TemporaryWeekday t WHERE t.TempWeekday_Id = ANY (list_ids(TempWeekdayIds));
        RETURN;
    END IF;
    UPDATE TA_Tbl_TemporaryWeekday t SET IsDeleted = CASE WHEN Flag = 'D' THEN 1 ELSE 0 END,
        ModifiedBy = TA_SP_DeleteRestore_TempWeekday.ModifiedBy, ModifiedDate = now()
    WHERE t.TempWeekday_Id = ANY (list_ids(TempWeekdayIds));
END $$;

-- Company settings (O03) ---------------------------------------------------------------------------

-- The shift, OT, comp-off and attendance rules of a company (one row per company). Times are
-- hh:mm text as the page sends them.
CREATE TABLE TA_Tbl_CompanyShiftSettings (
    ShiftSettingId                 serial PRIMARY KEY,
    CompanyId                      int NOT NULL UNIQUE,
    maxHoursBeforeShift            varchar(10), maxHoursAfterShift varchar(10),
    ShiftBreak                     varchar(10), ShiftMaxBreak varchar(10),
    WorkingHoursMonth              varchar(10), WorkingHoursWeek varchar(10),
    HolidayOT                      varchar(10), WeekOffOT varchar(10),
    MaxHoursBeforeShift_24HrsShift varchar(10), WeeklyOffStartHours_24HrsShift varchar(10),
    otOption                       varchar(20), DefaultMonthClosureDate varchar(20),
    IsFlexible int, FlexibleFlag int, OTRoundoffEnable int, FullDayAttendance int, halfdayAttendance int,
    WeeklyOffStartHours            varchar(10), IgnoreDuplicatePunch int, PunchInterval varchar(10),
    AfterShiftTime int, BeforeShiftTime int, DefinedWorkhrs int, RepConfig int,
    CompensationValitityDays int, HalfDayCompOff varchar(10), FullDayCompOff varchar(10), VaildityCompOffDays int,
    LateEntry int, EarlyEntry int, EarlyExit int, LateExit int,
    IsLunchDeduction boolean, LunchDeductionHours varchar(10),
    Flexi_AfterShiftTime int, Flexi_BeforeShiftTime int, Flexi_DefinedWorkhrs int,
    CumulativeWeekStartDay varchar(2), CumulativeWeekEndDay varchar(2),
    DefaultLunchHours varchar(10), MaxLunchHours varchar(10), MaxWorkPlaceInHours varchar(10),
    Carry_Forward_COff_Year int, isRequestingforCompOff int, FirstAndLast boolean,
    SpecialOverTime1 int, SpecialOverTime2 int,
    LATEMINSPERDAY int, LATEDAYSPERMONTH int, EarlyExitMinsPerDay int, EarlyExitDaysPerMonth int,
    EnableAbsent int, isLOPDisplayed int, isRemindRrd int, reminderDays int, NoOfSuccessiveDaysInYear int,
    sun int, mon int, tues int, wed int, thurs int, fri int, satur int,
    CreatedBy varchar(50), ModifiedDate timestamp DEFAULT now()
);

-- The OT round-off ranges of a company's settings.
CREATE TABLE TA_Tbl_OTRoundoff (
    OTRoundoffId   serial PRIMARY KEY,
    ShiftSettingId int NOT NULL REFERENCES TA_Tbl_CompanyShiftSettings ON DELETE CASCADE,
    StartTime      varchar(10), EndTime varchar(10),
    StartMinutes   real, EndMinutes real,
    RoundedAs      varchar(10)
);

CREATE FUNCTION TA_SP_insertShiftSetting(Tab text, CompanyId int, BeforeShiftMax text, AfterShiftMax text, ShiftBreak text, ShiftMaxBreak text,
    WorkingHoursMonth text, WorkingHoursWeek text, CreatedBy text, OvertimeOnHolidays text, OvertimeOnWeeklyOff text,
    BeforeShiftMax24Hrs text, WeekOffStartHours24Hrs text, WeeklyFlexibilityRoster text, MonthClosureDate text, Flexibility int,
    OTFlag int, OvertimeSettings int, FullDayAttendance int, HalfDayAttendance int, WeekOffStartHours text, IgnoreDuplicates int,
    TimeInterval text, IsAfterShift int, IsBeforeShift int, IsDefinedWorkHours int, RepConfig int, CompensateDays int,
    HalfDayCompOff text, FullDayCompOff text, ValidDays int, IsLateEntry int, IsEarlyEntry int, IsEarlyExit int, IsLateExit int,
    LunchDeduction boolean, LunchDeductionHours text, FlexiAfterShift int, FlexiBeforeShift int, FlexiDefinedWorkHours int,
    WeekStartDay text, WeekEndDay text, DefaultLunch text, MaxLunchHours text, ExceptionHours text, CompOffCarryForward int,
    CompOffRequest int, FirstAndLast boolean, SpecialOverTime1 int, SpecialOverTime2 int, LateMinsPerDay int, LateDaysPerMonth int,
    EarlyExitMinsPerDay int, EarlyExitDaysPerMonth int, EnableAbsent int, LOPDisplayed int, RemindPassVisa int, ReminderDays int,
    Sun int, Mon int, Tue int, Wed int, Thu int, Fri int, Sat int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_id int; o TA_Tbl_CompanyShiftSettings; v_rows TA_Tbl_OTRoundoff[];
BEGIN
    -- Each tab sends the other tab's own settings as defaults: those stay as stored, and so do the
    -- OT round-off ranges on a general save (the OT save writes them again).
    SELECT * INTO o FROM TA_Tbl_CompanyShiftSettings s WHERE s.CompanyId = TA_SP_insertShiftSetting.CompanyId;
    IF FOUND AND Tab = 'OT' THEN
        Flexibility := o.IsFlexible; OTFlag := o.FlexibleFlag; FullDayAttendance := o.FullDayAttendance; HalfDayAttendance := o.halfdayAttendance;
        IgnoreDuplicates := o.IgnoreDuplicatePunch; RepConfig := o.RepConfig; LunchDeduction := o.IsLunchDeduction; LunchDeductionHours := o.LunchDeductionHours;
        IsLateEntry := o.LateEntry; IsEarlyEntry := o.EarlyEntry; IsEarlyExit := o.EarlyExit; IsLateExit := o.LateExit;
        LateMinsPerDay := o.LATEMINSPERDAY; LateDaysPerMonth := o.LATEDAYSPERMONTH; EarlyExitMinsPerDay := o.EarlyExitMinsPerDay;
        EarlyExitDaysPerMonth := o.EarlyExitDaysPerMonth; EnableAbsent := o.EnableAbsent; ShiftBreak := o.ShiftBreak; ShiftMaxBreak := o.ShiftMaxBreak;
        WorkingHoursMonth := o.WorkingHoursMonth; WorkingHoursWeek := o.WorkingHoursWeek;
    ELSIF FOUND THEN
        WeeklyFlexibilityRoster := o.otOption; OvertimeSettings := o.OTRoundoffEnable; IsAfterShift := o.AfterShiftTime; IsBeforeShift := o.BeforeShiftTime;
        IsDefinedWorkHours := o.DefinedWorkhrs; CompensateDays := o.CompensationValitityDays; CompOffCarryForward := o.Carry_Forward_COff_Year;
        CompOffRequest := o.isRequestingforCompOff; SpecialOverTime1 := o.SpecialOverTime1; SpecialOverTime2 := o.SpecialOverTime2;
        OvertimeOnHolidays := o.HolidayOT; OvertimeOnWeeklyOff := o.WeekOffOT;
        SELECT array_agg(r) INTO v_rows FROM TA_Tbl_OTRoundoff r WHERE r.ShiftSettingId = o.ShiftSettingId;
    END IF;
    DELETE FROM TA_Tbl_CompanyShiftSettings s WHERE s.CompanyId = TA_SP_insertShiftSetting.CompanyId RETURNING s.ShiftSettingId INTO v_id;
    INSERT INTO TA_Tbl_CompanyShiftSettings (ShiftSettingId, CompanyId, maxHoursBeforeShift, maxHoursAfterShift, ShiftBreak, ShiftMaxBreak,
        WorkingHoursMonth, WorkingHoursWeek, HolidayOT, WeekOffOT, MaxHoursBeforeShift_24HrsShift, WeeklyOffStartHours_24HrsShift,
        otOption, DefaultMonthClosureDate, IsFlexible, FlexibleFlag, OTRoundoffEnable, FullDayAttendance, halfdayAttendance,
        WeeklyOffStartHours, IgnoreDuplicatePunch, PunchInterval, AfterShiftTime, BeforeShiftTime, DefinedWorkhrs, RepConfig,
        CompensationValitityDays, HalfDayCompOff, FullDayCompOff, VaildityCompOffDays, LateEntry, EarlyEntry, EarlyExit, LateExit,
        IsLunchDeduction, LunchDeductionHours, Flexi_AfterShiftTime, Flexi_BeforeShiftTime, Flexi_DefinedWorkhrs,
        CumulativeWeekStartDay, CumulativeWeekEndDay, DefaultLunchHours, MaxLunchHours, MaxWorkPlaceInHours,
        Carry_Forward_COff_Year, isRequestingforCompOff, FirstAndLast, SpecialOverTime1, SpecialOverTime2,
        LATEMINSPERDAY, LATEDAYSPERMONTH, EarlyExitMinsPerDay, EarlyExitDaysPerMonth, EnableAbsent, isLOPDisplayed,
        isRemindRrd, reminderDays, sun, mon, tues, wed, thurs, fri, satur, CreatedBy, NoOfSuccessiveDaysInYear)
    VALUES (coalesce(v_id, nextval('ta_tbl_companyshiftsettings_shiftsettingid_seq')::int), CompanyId, BeforeShiftMax, AfterShiftMax, ShiftBreak, ShiftMaxBreak,
        WorkingHoursMonth, WorkingHoursWeek, OvertimeOnHolidays, OvertimeOnWeeklyOff, BeforeShiftMax24Hrs, WeekOffStartHours24Hrs,
        WeeklyFlexibilityRoster, nullif(MonthClosureDate, ''), Flexibility, OTFlag, OvertimeSettings, FullDayAttendance, HalfDayAttendance,
        WeekOffStartHours, IgnoreDuplicates, TimeInterval, IsAfterShift, IsBeforeShift, IsDefinedWorkHours, RepConfig,
        CompensateDays, HalfDayCompOff, FullDayCompOff, ValidDays, IsLateEntry, IsEarlyEntry, IsEarlyExit, IsLateExit,
        LunchDeduction, LunchDeductionHours, FlexiAfterShift, FlexiBeforeShift, FlexiDefinedWorkHours,
        WeekStartDay, WeekEndDay, DefaultLunch, MaxLunchHours, ExceptionHours,
        CompOffCarryForward, CompOffRequest, FirstAndLast, SpecialOverTime1, SpecialOverTime2,
        LateMinsPerDay, LateDaysPerMonth, EarlyExitMinsPerDay, EarlyExitDaysPerMonth, EnableAbsent, LOPDisplayed,
        RemindPassVisa, ReminderDays, Sun, Mon, Tue, Wed, Thu, Fri, Sat, CreatedBy, RepConfig)
    RETURNING ShiftSettingId INTO v_id;
    INSERT INTO TA_Tbl_OTRoundoff SELECT * FROM unnest(v_rows);
    RETURN v_id;
END $$;

CREATE FUNCTION TA_SP_DeleteOTRoundoffSetting(ShiftSettingId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_OTRoundoff r WHERE r.ShiftSettingId = TA_SP_DeleteOTRoundoffSetting.ShiftSettingId;
$$;

CREATE FUNCTION TA_SP_InsertOTRoundoffSetting(ShiftSettingId int, StartTime text, EndTime text, StartMinutes real, EndMinutes real, RoundedAs text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_OTRoundoff (ShiftSettingId, StartTime, EndTime, StartMinutes, EndMinutes, RoundedAs)
    VALUES (ShiftSettingId, StartTime, EndTime, StartMinutes, EndMinutes, RoundedAs);
$$;

CREATE FUNCTION TA_SP_GetOTRoundoffByShiftSettingId(ShiftSettingId int)
RETURNS TABLE("StartTime" text, "EndTime" text, "RoundedAs" text) LANGUAGE sql AS $$
    SELECT r.StartTime::text, r.EndTime::text, r.RoundedAs::text FROM TA_Tbl_OTRoundoff r
    WHERE r.ShiftSettingId = TA_SP_GetOTRoundoffByShiftSettingId.ShiftSettingId ORDER BY r.StartMinutes;
$$;

-- The week and month boundaries (TA_Tbl_ShiftSettings of 10_Login.sql) and the map key; 1 when saved.
ALTER TABLE TA_Tbl_ShiftSettings ADD COLUMN IF NOT EXISTS MapKey varchar(200);

CREATE FUNCTION TA_SP_UpdateShiftReportSetting(WeekStartDay text, WeekEndDay text, MonthStartDay text, MonthEndDay text, MapKey text)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE n int;
BEGIN
    UPDATE TA_Tbl_ShiftSettings s SET CumulativeWeekStartDay = WeekStartDay::int, CumulativeWeekEndDay = WeekEndDay::int,
        MonthStartDay = TA_SP_UpdateShiftReportSetting.MonthStartDay::int, MonthEndDay = TA_SP_UpdateShiftReportSetting.MonthEndDay::int,
        MapKey = TA_SP_UpdateShiftReportSetting.MapKey;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN least(n, 1);
END $$;

-- The mail triggers of a company (absent, late in, early out: Yes/No and the time); none set
-- gives one row of 0 and empty times.
CREATE TABLE TA_Tbl_EmailTriggerSetting (
    CompanyId int PRIMARY KEY,
    AbsentYES int NOT NULL DEFAULT 0, AbsentNo int NOT NULL DEFAULT 1, AbsentTime varchar(10),
    LateINYes int NOT NULL DEFAULT 0, LateINNo int NOT NULL DEFAULT 1, LateINTime varchar(10),
    EarlyOutYes int NOT NULL DEFAULT 0, EarlyOutNo int NOT NULL DEFAULT 1, EarlyOutTime varchar(10)
);

CREATE FUNCTION TA_SP_SelectEmailTriggerSetting(CompanyId text)
RETURNS TABLE("AbsentYES" int, "AbsentNo" int, "AbsentTime" text, "LateINYes" int, "LateINNo" int, "LateINTime" text,
              "EarlyOutYes" int, "EarlyOutNo" int, "EarlyOutTime" text) LANGUAGE sql AS $$
    SELECT coalesce(t.AbsentYES, 0), coalesce(t.AbsentNo, 1), coalesce(t.AbsentTime, '')::text,
           coalesce(t.LateINYes, 0), coalesce(t.LateINNo, 1), coalesce(t.LateINTime, '')::text,
           coalesce(t.EarlyOutYes, 0), coalesce(t.EarlyOutNo, 1), coalesce(t.EarlyOutTime, '')::text
    FROM (SELECT 1) x LEFT JOIN TA_Tbl_EmailTriggerSetting t ON t.CompanyId = nullif(TA_SP_SelectEmailTriggerSetting.CompanyId, '')::int;
$$;

-- Approval settings: which requests of a company go through approval (TA_Tbl_ApprovalSettings of
-- 20_Menu.sql holds the web punch flag).
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS Pattern int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS Roster int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS OTApproval int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS LeaveSanction int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS PermissionSanction int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS ManualEntry int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS ODEntry int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS Approval int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS ShiftRequisition int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_ApprovalSettings ADD COLUMN IF NOT EXISTS ModifiedBy int;

CREATE FUNCTION TA_SP_InsertUpdateApprovalSettings(CompanyId int, Pattern int, Roster int, OTApproval int, LeaveSanction int,
    PermissionSanction int, ManualEntry int, OnDutyEntry int, Shift int, ModifiedBy int, WebClockInOut boolean, ShiftApproval int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO TA_Tbl_ApprovalSettings (CompanyId, webClockInOut, Pattern, Roster, OTApproval, LeaveSanction, PermissionSanction,
        ManualEntry, ODEntry, Approval, ShiftRequisition, ModifiedBy)
    VALUES (CompanyId, WebClockInOut, Pattern, Roster, OTApproval, LeaveSanction, PermissionSanction, ManualEntry, OnDutyEntry,
        Shift, ShiftApproval, ModifiedBy)
    ON CONFLICT ON CONSTRAINT ta_tbl_approvalsettings_companyid_key DO UPDATE SET webClockInOut = EXCLUDED.webClockInOut, Pattern = EXCLUDED.Pattern, Roster = EXCLUDED.Roster,
        OTApproval = EXCLUDED.OTApproval, LeaveSanction = EXCLUDED.LeaveSanction, PermissionSanction = EXCLUDED.PermissionSanction,
        ManualEntry = EXCLUDED.ManualEntry, ODEntry = EXCLUDED.ODEntry, Approval = EXCLUDED.Approval,
        ShiftRequisition = EXCLUDED.ShiftRequisition, ModifiedBy = EXCLUDED.ModifiedBy;
END $$;

-- The approval settings of a company, the web punch flag first (as the master page reads it).
DROP FUNCTION IF EXISTS TA_SP_SelectApprovalSettings(int);
CREATE FUNCTION TA_SP_SelectApprovalSettings(CompanyId int)
RETURNS TABLE("webClockInOut" boolean, "Pattern" int, "Roster" int, "OTApproval" int, "LeaveSanction" int, "PermissionSanction" int,
              "ManualEntry" int, "ODEntry" int, "Approval" int, "ShiftRequisition" int) LANGUAGE sql AS $$
    SELECT a.webClockInOut, a.Pattern, a.Roster, a.OTApproval, a.LeaveSanction, a.PermissionSanction, a.ManualEntry, a.ODEntry,
           a.Approval, a.ShiftRequisition
    FROM TA_Tbl_ApprovalSettings a WHERE a.CompanyId = TA_SP_SelectApprovalSettings.CompanyId;
$$;

-- The payroll allowances of a company.
CREATE TABLE TA_Tbl_PayrollConfigSetting (
    CompanyId int PRIMARY KEY,
    D_Allowance float, HRA_NonMetro float, HRA_Metro float,
    isMedicalflag int, MedicalAmount bigint, MedicalPercent float,
    isCEAflag int, CEAAmount bigint, CEAPercentage float,
    ModifiedBy int, ModifiedDate timestamp DEFAULT now()
);

-- tag 'S' the company's row; 'I' adds it, 'U' changes it.
CREATE FUNCTION TA_SP_InsertPayrollConfigSetting(tag text, CompanyID text, DA float DEFAULT NULL, HRANonMetro float DEFAULT NULL,
    HRAMetro float DEFAULT NULL, isMedicalFlag int DEFAULT NULL, MedicalAmount bigint DEFAULT NULL, MedicalPercentage float DEFAULT NULL,
    isCEAFlag int DEFAULT NULL, CEAAmount bigint DEFAULT NULL, CEAPercentage float DEFAULT NULL, EmployeeId int DEFAULT NULL)
RETURNS TABLE("CompanyId" int, "D_Allowance" float, "HRA_NonMetro" float, "HRA_Metro" float, "isMedicalflag" int, "MedicalAmount" bigint,
              "MedicalPercent" float, "isCEAflag" int, "CEAAmount" bigint, "CEAPercentage" float) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_company int := CompanyID::int;
BEGIN
    IF tag IN ('I', 'U') THEN
        INSERT INTO TA_Tbl_PayrollConfigSetting AS p (CompanyId, D_Allowance, HRA_NonMetro, HRA_Metro, isMedicalflag, MedicalAmount,
            MedicalPercent, isCEAflag, CEAAmount, CEAPercentage, ModifiedBy)
        VALUES (v_company, DA, HRANonMetro, HRAMetro, isMedicalFlag, MedicalAmount, MedicalPercentage, isCEAFlag, CEAAmount, CEAPercentage, EmployeeId)
        ON CONFLICT ON CONSTRAINT ta_tbl_payrollconfigsetting_pkey DO UPDATE SET D_Allowance = EXCLUDED.D_Allowance,
            HRA_NonMetro = EXCLUDED.HRA_NonMetro, HRA_Metro = EXCLUDED.HRA_Metro, isMedicalflag = EXCLUDED.isMedicalflag,
            MedicalAmount = EXCLUDED.MedicalAmount, MedicalPercent = EXCLUDED.MedicalPercent, isCEAflag = EXCLUDED.isCEAflag,
            CEAAmount = EXCLUDED.CEAAmount, CEAPercentage = EXCLUDED.CEAPercentage, ModifiedBy = EXCLUDED.ModifiedBy, ModifiedDate = now();
    END IF;
    RETURN QUERY SELECT p.CompanyId, p.D_Allowance, p.HRA_NonMetro, p.HRA_Metro, p.isMedicalflag, p.MedicalAmount, p.MedicalPercent,
        p.isCEAflag, p.CEAAmount, p.CEAPercentage FROM TA_Tbl_PayrollConfigSetting p WHERE p.CompanyId = v_company;
END $$;

-- The device API (URL, user, password, employee sync) and the WhatsApp sender (one row).
CREATE TABLE TA_Tbl_APIConfiguration (
    APIURL varchar(300), BiostarUsername varchar(200), BiostarPassword varchar(200), syncEmp varchar(1),
    WhatsAPP_SID varchar(200), WhatsApp_authToken varchar(200), WhatsApp_SenderNumber varchar(50),
    ModifiedBy varchar(50), ModifiedDate timestamp DEFAULT now()
);

CREATE FUNCTION TA_SP_InsertUpdatingAPIConfigDetails(tag text, Apiurl text, userName text, Password text, syncFlag text, EmpId text,
    WhatsAppSID text, WhatsApp_authToken text, WhatsApp_SenderNumber text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM TA_Tbl_APIConfiguration;
    INSERT INTO TA_Tbl_APIConfiguration (APIURL, BiostarUsername, BiostarPassword, syncEmp, WhatsAPP_SID, WhatsApp_authToken, WhatsApp_SenderNumber, ModifiedBy)
    VALUES (Apiurl, userName, Password, syncFlag, WhatsAppSID, WhatsApp_authToken, WhatsApp_SenderNumber, EmpId);
END $$;

CREATE FUNCTION TA_SP_SelectApIConfiguration(tag text)
RETURNS TABLE("APIURL" text, "BiostarUsername" text, "BiostarPassword" text, "syncEmp" text, "WhatsAPP_SID" text,
              "WhatsApp_authToken" text, "WhatsApp_SenderNumber" text) LANGUAGE sql AS $$
    SELECT a.APIURL::text, a.BiostarUsername::text, a.BiostarPassword::text, a.syncEmp::text, a.WhatsAPP_SID::text,
           a.WhatsApp_authToken::text, a.WhatsApp_SenderNumber::text
    FROM TA_Tbl_APIConfiguration a;
$$;
