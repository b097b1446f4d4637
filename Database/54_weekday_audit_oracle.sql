-- Organisation and system settings beyond 50_year_company_settings.sql and 52_system_settings.sql:
-- the temporary weekday add page (O05), the audit-trail configuration (Y05) and the Oracle export
-- (Y09).

-- Temporary working weekdays (O05): the add page -------------------------------------------------

-- The level ids of the add page's XML (<DocumentElement><...><LevelId>n</LevelId>...).
CREATE FUNCTION xml_level_ids(LevelXml text)
RETURNS int[] LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN coalesce(LevelXml, '') = '' THEN ARRAY[]::int[]
                ELSE ARRAY(SELECT (x::text)::int FROM unnest(xpath('//LevelId/text()', LevelXml::xml)) x) END;
$$;

-- The company (top-level entry) of an organisation entry.
CREATE FUNCTION level_company(LevelId int)
RETURNS int LANGUAGE sql STABLE AS $$
    WITH RECURSIVE up AS (
        SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o WHERE o.LevelId = level_company.LevelId
        UNION ALL
        SELECT o.LevelId, o.ParentLevelId FROM TA_Tbl_Org_Levels o JOIN up ON o.LevelId = up.ParentLevelId
    )
    SELECT up.LevelId FROM up WHERE coalesce(up.ParentLevelId, 0) = 0 LIMIT 1;
$$;

CREATE FUNCTION TA_SP_GetShiftByWeekDayId(TempWeekdayId int)
RETURNS TABLE("ShiftId" int) LANGUAGE sql AS $$
    SELECT s.ShiftId FROM TA_Tbl_TemporaryWeekday_Shifts s WHERE s.TempWeekday_Id = TempWeekdayId ORDER BY s.ShiftId;
$$;

-- The live shifts of the companies of the entries, their times on 1900-01-01 (an end at or before
-- the start is on the next day).
CREATE FUNCTION TA_SP_LoadShiftByLevels(LevelIds text)
RETURNS TABLE("Shift_Id" int, "Shift_ShortName" text, "Shift_StartTime" timestamp, "Shift_EndTime" timestamp)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s.Shift_Id, s.Shift_ShortName::text, t.st,
           CASE WHEN t.en <= t.st THEN t.en + interval '1 day' ELSE t.en END
    FROM TA_Tbl_Shift s
    CROSS JOIN LATERAL (SELECT ('1900-01-01 ' || s.Shift_StartTime)::timestamp AS st,
                               ('1900-01-01 ' || s.Shift_EndTime)::timestamp AS en) t
    WHERE s.Isdeleted = 0 AND s.Shift_Id <> 1
      AND s.Level_Id IN (SELECT level_company(l) FROM unnest(list_ids(LevelIds)) l)
    ORDER BY s.Shift_Id;
END $$;

CREATE FUNCTION TA_SP_GetTemporaryWeekdayLevels(TempWeekdayId int)
RETURNS TABLE("FromDate" text, "ToDate" text, "ClosingTime" text, "Reason" text, "LevelId" int) LANGUAGE sql AS $$
    SELECT to_char(t.TempWeekDate, 'MM/DD/YYYY'), to_char(t.TempWeekToDate, 'MM/DD/YYYY'), t.ClosingTime::text,
           t.Reason::text, l.LevelId
    FROM TA_Tbl_TemporaryWeekday t JOIN TA_Tbl_TemporaryWeekday_Levels l ON l.TempWeekday_Id = t.TempWeekday_Id
    WHERE t.TempWeekday_Id = TempWeekdayId ORDER BY l.LevelId;
$$;

-- The live records on the days that share one of the entries.
CREATE FUNCTION TA_SP_CheckTempWeekDay_Insert(FromDate text, ToDate text, LevelXml text, ClosingTime text, ShiftIds text)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(DISTINCT t.TempWeekday_Id)::int
            FROM TA_Tbl_TemporaryWeekday t JOIN TA_Tbl_TemporaryWeekday_Levels l ON l.TempWeekday_Id = t.TempWeekday_Id
            WHERE t.IsDeleted = 0 AND l.LevelId = ANY (xml_level_ids(LevelXml))
              AND t.TempWeekDate <= to_date(ToDate, 'MM/DD/YYYY') AND t.TempWeekToDate >= to_date(FromDate, 'MM/DD/YYYY'));
END $$;

-- Adds a record ('1') or changes one ('updated'); a record on processed attendance days is not
-- changed. The caller doubles the quotes of the reason.
CREATE FUNCTION TA_SP_InsertWeekday(FromDate text, ToDate text, ClosingTime text, Reason text, EmpId int,
    LevelXml text, TempWeekdayId int, ShiftIds text)
RETURNS TABLE("Result" text) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_id int := TempWeekdayId;
BEGIN
    IF coalesce(v_id, 0) = 0 THEN
        INSERT INTO TA_Tbl_TemporaryWeekday (TempWeekDate, TempWeekToDate, ClosingTime, Reason, CreatedBy)
        VALUES (to_date(FromDate, 'MM/DD/YYYY'), to_date(ToDate, 'MM/DD/YYYY'), ClosingTime, replace(Reason, '''''', ''''), EmpId)
        RETURNING TempWeekday_Id INTO v_id;
        RETURN QUERY SELECT '1';
    ELSE
        IF TA_SP_GetTempWeeklyOffProcessedDays(v_id) > 0 THEN
            RETURN QUERY SELECT '0';
            RETURN;
        END IF;
        UPDATE TA_Tbl_TemporaryWeekday t SET TempWeekDate = to_date(FromDate, 'MM/DD/YYYY'), TempWeekToDate = to_date(ToDate, 'MM/DD/YYYY'),
            ClosingTime = TA_SP_InsertWeekday.ClosingTime, Reason = replace(TA_SP_InsertWeekday.Reason, '''''', ''''), ModifiedBy = EmpId, ModifiedDate = now()
        WHERE t.TempWeekday_Id = v_id;
        DELETE FROM TA_Tbl_TemporaryWeekday_Levels l WHERE l.TempWeekday_Id = v_id;
        DELETE FROM TA_Tbl_TemporaryWeekday_Shifts s WHERE s.TempWeekday_Id = v_id;
        RETURN QUERY SELECT 'updated';
    END IF;
    INSERT INTO TA_Tbl_TemporaryWeekday_Levels (TempWeekday_Id, LevelId)
        SELECT DISTINCT v_id, x FROM unnest(xml_level_ids(LevelXml)) x;
    INSERT INTO TA_Tbl_TemporaryWeekday_Shifts (TempWeekday_Id, ShiftId)
        SELECT DISTINCT v_id, x FROM unnest(list_ids(ShiftIds)) x;
END $$;

-- Audit-trail configuration (Y05) ----------------------------------------------------------------

-- The tables that may be audited (with the page that edits them) and their fields (with their
-- labels): product data the page lists on its first configuration.
CREATE TABLE TA_Tbl_AuditTrail_TableList (
    id          serial PRIMARY KEY,
    TableName   varchar(128) NOT NULL UNIQUE,
    Description varchar(200)
);
CREATE TABLE TA_Tbl_AuditTrail_ColumnList (
    ColumnList_Id serial PRIMARY KEY,
    id            int NOT NULL REFERENCES TA_Tbl_AuditTrail_TableList ON DELETE CASCADE,
    ColumnName    varchar(128) NOT NULL,
    Description   varchar(200)
);
INSERT INTO TA_Tbl_AuditTrail_TableList (TableName, Description) VALUES
    ('TA_Tbl_Shift', 'Shift Master'), ('TA_Tbl_Holiday', 'Holiday');
INSERT INTO TA_Tbl_AuditTrail_ColumnList (id, ColumnName, Description)
    SELECT t.id, c.name, c.label FROM TA_Tbl_AuditTrail_TableList t JOIN (VALUES
        ('TA_Tbl_Shift', 'Shift_Name', 'Shift Name'), ('TA_Tbl_Shift', 'Shift_StartTime', 'Start Time'),
        ('TA_Tbl_Shift', 'Shift_EndTime', 'End Time'),
        ('TA_Tbl_Holiday', 'Holiday_FromDate', 'From Date'), ('TA_Tbl_Holiday', 'Holiday_ToDate', 'To Date'),
        ('TA_Tbl_Holiday', 'Holiday_Description', 'Description')) c(tbl, name, label) ON c.tbl = t.TableName;

-- The saved configuration: the tables (Status: audited) and their fields with the events audited.
CREATE TABLE TA_Tbl_AuditTrail_Tables (
    TableID   serial PRIMARY KEY,
    TableName varchar(128) NOT NULL,
    PageName  varchar(200),
    Status    boolean NOT NULL DEFAULT false
);
CREATE TABLE TA_Tbl_AuditTrail_Fields (
    FieldID   serial PRIMARY KEY,
    TableID   int NOT NULL REFERENCES TA_Tbl_AuditTrail_Tables ON DELETE CASCADE,
    FieldName varchar(128) NOT NULL,
    LabelName varchar(200),
    InsertBit boolean NOT NULL DEFAULT false,
    UpdateBit boolean NOT NULL DEFAULT false,
    DeleteBit boolean NOT NULL DEFAULT false,
    Status    boolean NOT NULL DEFAULT false
);

-- What the audit triggers write: one row per audited field of a row inserted (I), updated (U,
-- only a changed value) or deleted (D).
CREATE TABLE TA_Tbl_AuditTrail_Log (
    Log_Id     serial PRIMARY KEY,
    TableName  varchar(128) NOT NULL,
    FieldName  varchar(128) NOT NULL,
    Action     varchar(1) NOT NULL,
    OldValue   text,
    NewValue   text,
    LoggedDate timestamp NOT NULL DEFAULT now()
);

-- The audit trigger function; its arguments are the comma-separated fields audited on insert,
-- update and delete.
CREATE FUNCTION TA_Fn_AuditTrail_Log()
RETURNS trigger LANGUAGE plpgsql AS $$
DECLARE v_new jsonb; v_old jsonb; f text; v_fields text;
BEGIN
    v_new := CASE WHEN TG_OP <> 'DELETE' THEN to_jsonb(NEW) END;
    v_old := CASE WHEN TG_OP <> 'INSERT' THEN to_jsonb(OLD) END;
    v_fields := CASE TG_OP WHEN 'INSERT' THEN TG_ARGV[0] WHEN 'UPDATE' THEN TG_ARGV[1] ELSE TG_ARGV[2] END;
    FOREACH f IN ARRAY string_to_array(coalesce(v_fields, ''), ',') LOOP
        f := lower(trim(f));
        CONTINUE WHEN f = '';
        IF TG_OP = 'UPDATE' AND (v_old -> f) IS NOT DISTINCT FROM (v_new -> f) THEN
            CONTINUE;
        END IF;
        INSERT INTO TA_Tbl_AuditTrail_Log (TableName, FieldName, Action, OldValue, NewValue)
        VALUES (TG_TABLE_NAME, f, left(TG_OP, 1), v_old ->> f, v_new ->> f);
    END LOOP;
    RETURN NULL;
END $$;

CREATE FUNCTION TA_SP_IsAuditTrailBeforeSaved()
RETURNS int LANGUAGE sql AS $$ SELECT count(*)::int FROM TA_Tbl_AuditTrail_Tables; $$;

CREATE FUNCTION TA_SP_SelectAllTableNames()
RETURNS TABLE("id" int, "TableName" text, "Description" text) LANGUAGE sql AS $$
    SELECT t.id, t.TableName::text, t.Description::text FROM TA_Tbl_AuditTrail_TableList t ORDER BY t.id;
$$;

CREATE FUNCTION TA_SP_SelectAllColumnNames(id numeric)
RETURNS TABLE("id" int, "ColumnName" text, "Description" text) LANGUAGE sql AS $$
    SELECT c.id, c.ColumnName::text, c.Description::text FROM TA_Tbl_AuditTrail_ColumnList c
    WHERE c.id = TA_SP_SelectAllColumnNames.id ORDER BY c.ColumnList_Id;
$$;

CREATE FUNCTION TA_SP_SelectAllAuditColumnNames(TableID numeric)
RETURNS TABLE("FieldID" int, "TableID" int, "FieldName" text, "InsertBit" boolean, "UpdateBit" boolean, "DeleteBit" boolean, "Status" boolean)
LANGUAGE sql AS $$
    SELECT f.FieldID, f.TableID, f.FieldName::text, f.InsertBit, f.UpdateBit, f.DeleteBit, f.Status
    FROM TA_Tbl_AuditTrail_Fields f WHERE f.TableID = TA_SP_SelectAllAuditColumnNames.TableID ORDER BY f.FieldID;
$$;

CREATE FUNCTION TA_SP_SelectAllAuditLoadgrid()
RETURNS TABLE("FieldID" int, "TableID" int, "TableName" text, "PageName" text, "FieldName" text, "LabelName" text,
              "InsertBit" boolean, "UpdateBit" boolean, "DeleteBit" boolean, "Status" boolean)
LANGUAGE sql AS $$
    SELECT f.FieldID, t.TableID, t.TableName::text, t.PageName::text, f.FieldName::text, f.LabelName::text,
           f.InsertBit, f.UpdateBit, f.DeleteBit, t.Status
    FROM TA_Tbl_AuditTrail_Fields f JOIN TA_Tbl_AuditTrail_Tables t ON t.TableID = f.TableID
    ORDER BY t.TableID, f.FieldID;
$$;

CREATE FUNCTION TA_SP_InsertAuditTable(TableName text, PageName text, Status boolean)
RETURNS TABLE("TableID" int) LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_AuditTrail_Tables (TableName, PageName, Status) VALUES (TableName, PageName, Status) RETURNING TableID;
$$;

CREATE FUNCTION TA_SP_InsertAuditField(TableID numeric, FieldName text, LabelName text, InsertBit boolean,
    UpdateBit boolean, DeleteBit boolean, Status boolean)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_AuditTrail_Fields (TableID, FieldName, LabelName, InsertBit, UpdateBit, DeleteBit, Status)
    VALUES (TableID, FieldName, LabelName, InsertBit, UpdateBit, DeleteBit, Status);
$$;

-- Drops the table's audit trigger and, when some event has fields, creates it for them. Only a
-- table of the audit list may be given.
CREATE FUNCTION TA_SP_TriggerCreation(TableName text, InsertFields text, UpdateFields text, DeleteFields text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_table text;
BEGIN
    SELECT t.TableName INTO v_table FROM TA_Tbl_AuditTrail_TableList t WHERE lower(t.TableName) = lower(trim(TableName));
    IF v_table IS NULL THEN
        RAISE EXCEPTION 'The table % is not in the audit list', TableName;
    END IF;
    EXECUTE format('DROP TRIGGER IF EXISTS ta_audittrail ON %I', lower(v_table));
    IF coalesce(InsertFields, '') || coalesce(UpdateFields, '') || coalesce(DeleteFields, '') <> '' THEN
        EXECUTE format('CREATE TRIGGER ta_audittrail AFTER INSERT OR UPDATE OR DELETE ON %I FOR EACH ROW '
                       'EXECUTE FUNCTION TA_Fn_AuditTrail_Log(%L, %L, %L)', lower(v_table),
                       coalesce(InsertFields, ''), coalesce(UpdateFields, ''), coalesce(DeleteFields, ''));
    END IF;
END $$;

-- A saved field: its bits count only while its row's table box is ticked; the table is audited
-- while one of its fields has a bit.
CREATE FUNCTION TA_SP_AuditTrailUpdate(FieldID int, TableID int, InsertBit boolean, UpdateBit boolean,
    DeleteBit boolean, TableStatus boolean, Trigger boolean)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_AuditTrail_Fields f
    SET InsertBit = InsertBit AND TableStatus, UpdateBit = UpdateBit AND TableStatus, DeleteBit = DeleteBit AND TableStatus,
        Status = (InsertBit OR UpdateBit OR DeleteBit) AND TableStatus
    WHERE f.FieldID = FieldID AND f.TableID = TableID;
    UPDATE TA_Tbl_AuditTrail_Tables t
    SET Status = EXISTS (SELECT 1 FROM TA_Tbl_AuditTrail_Fields f WHERE f.TableID = t.TableID AND f.Status)
    WHERE t.TableID = TableID;
END $$;

-- Rebuilds a saved table's trigger from its saved fields.
CREATE FUNCTION TA_SP_AuditTrail(InsertBit boolean, UpdateBit boolean, DeleteBit boolean, TableID int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE v_table text; v_ins text; v_upd text; v_del text;
BEGIN
    SELECT t.TableName INTO v_table FROM TA_Tbl_AuditTrail_Tables t WHERE t.TableID = TableID;
    IF v_table IS NULL THEN RETURN; END IF;
    SELECT coalesce(string_agg(f.FieldName, ',' ORDER BY f.FieldID) FILTER (WHERE f.InsertBit), ''),
           coalesce(string_agg(f.FieldName, ',' ORDER BY f.FieldID) FILTER (WHERE f.UpdateBit), ''),
           coalesce(string_agg(f.FieldName, ',' ORDER BY f.FieldID) FILTER (WHERE f.DeleteBit), '')
    INTO v_ins, v_upd, v_del
    FROM TA_Tbl_AuditTrail_Fields f WHERE f.TableID = TableID;
    PERFORM TA_SP_TriggerCreation(v_table, v_ins, v_upd, v_del);
END $$;

-- Oracle export (Y09) ------------------------------------------------------------------------------

-- The attendance of a day: the processed days with the first and last valid swipe.
CREATE FUNCTION TA_SP_SelectAttendanceReport(Date timestamp)
RETURNS TABLE("Employee_Code_Id" text, "Employee_Name" text, "AttendanceDate" text, "Shift" text, "InTime" text, "OutTime" text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT e.Employee_Code_Id::text, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           to_char(p.Date, 'MM/DD/YYYY'), s.Shift_ShortName::text,
           to_char(min(r.PunchTime), 'HH24:MI'), to_char(CASE WHEN count(r.Clk_ID) > 1 THEN max(r.PunchTime) END, 'HH24:MI')
    FROM TA_Tbl_ProcessedData p
    JOIN TA_Tbl_Employee e ON e.Employee_Code_Id = p.Employee_Code_Id
    LEFT JOIN TA_Tbl_Shift s ON s.Shift_Id = p.Shift_Id
    LEFT JOIN TA_Tbl_RawData r ON r.Employee_Code_Id = p.Employee_Code_Id AND r.PunchDate = p.Date::date AND NOT r.IsVoid
    WHERE p.Date::date = Date::date AND p.IsProcessed = 1 AND e.IsDeleted = 0
    GROUP BY e.Employee_Code_Id, e.Employee_FirstName, e.Employee_LastName, p.Date, s.Shift_ShortName
    ORDER BY e.Employee_Code_Id;
END $$;

-- The leave of the company's employees within the month closure's dates: summary 'S' the days per
-- employee (Employee_Code_Id, NoOfDays), 'D' each application (Employee_Code_Id, Leave_FromDate,
-- Leave_Todate, LeaveType, NoOfDays, TransactionType: New, or Uploaded when sent before); with
-- FTPUpload '1' only the applications not uploaded yet. The chosen fields (comma-separated, the
-- defaults when none) are the columns. A second cursor has the ids of all the applications.
CREATE FUNCTION TA_SP_PayrollByLeave(FieldNames text, MonthClosureId int, UserGroupName text, CompanyId int,
    SummaryType text, FTPUpload text)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c1 refcursor := 'leave_rows'; c2 refcursor := 'leave_ids';
    v_allowed text[] := CASE WHEN SummaryType = 'S' THEN ARRAY['Employee_Code_Id', 'NoOfDays']
                             ELSE ARRAY['Employee_Code_Id', 'Leave_FromDate', 'Leave_Todate', 'LeaveType', 'NoOfDays', 'TransactionType'] END;
    v_cols text;
    v_source text := 'SELECT a.LeaveApplication_Id, e.Employee_Code_Id, a.Leave_FromDate, a.Leave_ToDate,
            t.LeaveType, a.NumberOfDays AS days, a.IsFTPUploaded
        FROM TA_Tbl_LeaveApplication a
        JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
        LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
        JOIN TA_Tbl_MonthClosure m ON m.MonthClosure_Id = $1
        WHERE a.IsDeleted = 0 AND e.IsDeleted = 0
          AND a.Leave_FromDate <= m.MonthClosure_EndDate AND a.Leave_ToDate >= m.MonthClosure_StartDate
          AND (SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l WHERE l.EmployeeId = e.Employee_Id
               ORDER BY l.EffectiveDate DESC LIMIT 1) = ANY (level_and_below($2))';
BEGIN
    SELECT string_agg(format('%I', trim(f)), ', ' ORDER BY n) INTO v_cols
    FROM unnest(string_to_array(coalesce(FieldNames, ''), ',')) WITH ORDINALITY AS x(f, n) WHERE trim(f) = ANY (v_allowed);
    IF v_cols IS NULL THEN
        SELECT string_agg(format('%I', f), ', ' ORDER BY n) INTO v_cols FROM unnest(v_allowed) WITH ORDINALITY AS x(f, n);
    END IF;
    IF SummaryType = 'S' THEN
        OPEN c1 FOR EXECUTE format('SELECT %s FROM (SELECT s.Employee_Code_Id AS "Employee_Code_Id", sum(s.days) AS "NoOfDays"
            FROM (%s) s WHERE $3 <> ''1'' OR s.IsFTPUploaded = 0 GROUP BY s.Employee_Code_Id ORDER BY s.Employee_Code_Id) v', v_cols, v_source)
            USING MonthClosureId, CompanyId, FTPUpload;
    ELSE
        OPEN c1 FOR EXECUTE format('SELECT %s FROM (SELECT s.Employee_Code_Id AS "Employee_Code_Id",
                to_char(s.Leave_FromDate, ''MM/DD/YYYY'') AS "Leave_FromDate", to_char(s.Leave_ToDate, ''MM/DD/YYYY'') AS "Leave_Todate",
                s.LeaveType AS "LeaveType", s.days AS "NoOfDays", CASE WHEN s.IsFTPUploaded = 1 THEN ''Uploaded'' ELSE ''New'' END AS "TransactionType"
            FROM (%s) s WHERE $3 <> ''1'' OR s.IsFTPUploaded = 0 ORDER BY s.Employee_Code_Id, s.Leave_FromDate) v', v_cols, v_source)
            USING MonthClosureId, CompanyId, FTPUpload;
    END IF;
    RETURN NEXT c1;
    OPEN c2 FOR EXECUTE format('SELECT s.LeaveApplication_Id AS "LeaveApplication_Id" FROM (%s) s ORDER BY 1', v_source)
        USING MonthClosureId, CompanyId;
    RETURN NEXT c2;
END $$;

-- Marks the applications of the XML as uploaded (TA_Tbl_LeaveApplication.IsFTPUploaded, 63_leave.sql).
CREATE FUNCTION TA_SP_UpdateFlagFTPUpload(ApplicationsXml text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_LeaveApplication a SET IsFTPUploaded = 1
    WHERE a.LeaveApplication_Id IN (SELECT (x::text)::int FROM unnest(xpath('//LeaveApplication_Id/text()', ApplicationsXml::xml)) x);
END $$;

-- The month's attendance that the Oracle synchronisation (Reports/TA_UI_DetailedAttendanceSync)
-- sends: per employee of the filters, the figures of the month closed for the month and year (the
-- processed payroll of TA_Tbl_PayrollProcess), the days of each leave type taken in the month (one
-- column per leave type, at most ten) and the pay days (present, weekly offs, holidays and leave).
-- The closure holds no early exits, OT split, permissions or worked minutes: those columns are
-- empty. Nodes (comma-separated, empty for any) limit the employees to those organisation entries.
CREATE FUNCTION TA_SP_GetDetailedAttendance_OracleSync(EmployeeCode text, EmployeeName text, Nodes text, UserGroupName text,
    GradeLevel text, ParentLevelId int, DesignationId int, Gender text, CategoryId int, TypeId int, EmpAutoId int,
    MonthNo int, YearNo int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c refcursor := 'detailed_attendance';
    v_leave text := '';
    r record;
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS oracle_sync_attendance (Employee_Id int, code text, name text, card text, gender text,
        present numeric, absent numeric, weekoffs numeric, holidays numeric, lateins int, othours text,
        leavedays numeric, totaldays int, month text, startdate date, enddate date) ON COMMIT DROP;
    DELETE FROM oracle_sync_attendance;
    INSERT INTO oracle_sync_attendance
    SELECT e.Employee_Id, e.Employee_Code_Id, trim(coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')),
           e.SwipeCardNo, e.Gender, p.PresentDays, p.AbsentDays, p.WeekOffs, p.Holidays, p.LateIns, p.OTHours, p.LeaveDays,
           m.MonthClosure_EndDate - m.MonthClosure_StartDate + 1, m.MonthClosure_Month, m.MonthClosure_StartDate, m.MonthClosure_EndDate
    FROM TA_Tbl_PayrollProcess p
    JOIN TA_Tbl_MonthClosure m ON m.MonthClosure_Id = p.MonthClosure_Id
    JOIN TA_Tbl_Employee e ON e.Employee_Id = p.Employee_Id
    WHERE extract(month FROM m.MonthClosure_StartDate) = MonthNo AND m.MonthClosure_Year = YearNo AND e.IsDeleted = 0
      AND (coalesce(EmployeeCode, '') = '' OR e.Employee_Code_Id ILIKE EmployeeCode || '%')
      AND (coalesce(EmployeeName, '') = '' OR (e.Employee_FirstName || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || replace(EmployeeName, '''''', '''') || '%')
      AND (coalesce(Nodes, '') = '' OR (SELECT l.LevelId FROM TA_Tbl_EmployeeLevel l WHERE l.EmployeeId = e.Employee_Id
                                         ORDER BY l.EffectiveDate DESC LIMIT 1) IN (SELECT TA_Fn_IdList(Nodes)))
      AND (coalesce(DesignationId, 0) = 0 OR e.Designation_Id = DesignationId)
      AND (coalesce(Gender, 'Both') IN ('Both', '', '0') OR left(lower(e.Gender), 1) = left(lower(Gender), 1))
      AND (coalesce(CategoryId, 0) = 0 OR e.CategoryId = CategoryId)
      AND (coalesce(TypeId, 0) = 0 OR e.TypeId = TypeId);

    -- The leave types taken in the month, their days counted within it.
    FOR r IN SELECT t.LeaveType_Id, t.LeaveType FROM TA_Tbl_LeaveType t
             WHERE EXISTS (SELECT 1 FROM TA_Tbl_LeaveApplication a JOIN oracle_sync_attendance s ON s.Employee_Id = a.Employee_Id
                           WHERE a.LeaveType_Id = t.LeaveType_Id AND a.IsDeleted = 0
                             AND a.Leave_FromDate <= s.enddate AND a.Leave_ToDate >= s.startdate)
             ORDER BY t.LeaveType_Id LIMIT 10
    LOOP
        v_leave := v_leave || format(', (SELECT coalesce(sum(least(a.Leave_ToDate, s.enddate) - greatest(a.Leave_FromDate, s.startdate) + 1), 0)
            FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = s.Employee_Id AND a.LeaveType_Id = %s AND a.IsDeleted = 0
              AND a.Leave_FromDate <= s.enddate AND a.Leave_ToDate >= s.startdate) AS %I', r.LeaveType_Id, r.LeaveType);
    END LOOP;

    OPEN c FOR EXECUTE 'SELECT s.code AS "Employee Id", s.name AS "Employee Name", s.card AS "SwipeCardNo", s.gender AS "Gender",
            s.present AS "Present", s.absent AS "Absent", s.weekoffs AS "WeeklyOff", s.holidays AS "Holiday",
            s.lateins AS "Total Late Days", NULL::text AS "Total Early Exit Days", NULL::text AS "Total OT Days",
            s.othours AS "Norm OT Hrs", NULL::text AS "WeekOff OT Hrs", NULL::text AS "Holiday OT Hrs", NULL::text AS "Others",
            NULL::text AS "Total_HoursWorkInMins", NULL::text AS "PermissionHours", NULL::text AS "PermissionDays",
            NULL::text AS "LOPCount", NULL::text AS "Total Late Hours", NULL::text AS "Total Early Exit Hours",
            s.othours AS "Total OT Hours", s.present + s.weekoffs + s.holidays + s.leavedays AS "PayDays",
            s.totaldays AS "TotalDays", s.month AS "Month"' || v_leave || '
        FROM oracle_sync_attendance s ORDER BY s.code';
    RETURN NEXT c;
END $$;
