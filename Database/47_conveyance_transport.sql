-- Shared lookups (S05), conveyance allowances (M28), transport (M29) and WhatsApp report schedules
-- (M32).

-------------------------------------------------------------------------------------------------
-- S05 shared lookups
-------------------------------------------------------------------------------------------------

-- The organisation entry an employee belongs to (the latest), 0 when none.
CREATE OR REPLACE FUNCTION TA_SP_GettingParentLevelidUsingEmpAutoID(EmployeeId int)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = $1
                     ORDER BY el.EffectiveDate DESC NULLS LAST, el.EmployeeLevelId DESC LIMIT 1), 0);
$$;

-- One organisation entry by id.
CREATE OR REPLACE FUNCTION TA_SP_GetOrgLevel_FromLevelID(LevelId int)
RETURNS TABLE("levelName" varchar, "ParentLevelId" int) LANGUAGE sql AS $$
    SELECT o.LevelName, o.ParentLevelId FROM TA_Tbl_Org_Levels o WHERE o.LevelId = $1;
$$;

-- The live organisation entries of one level definition.
CREATE OR REPLACE FUNCTION TA_SP_getLevel(Level int)
RETURNS TABLE("LevelId" int, "LevelName" varchar, "ParentLevelId" int) LANGUAGE sql AS $$
    SELECT o.LevelId, o.LevelName, o.ParentLevelId FROM TA_Tbl_Org_Levels o
    WHERE o.OrgLevelId = $1 AND o.IsDeleted = 0 ORDER BY o.LevelName;
$$;

-------------------------------------------------------------------------------------------------
-- M28 conveyance allowances
-------------------------------------------------------------------------------------------------
-- EmployeeCategory, EmployeeType 0 = all; Gender '0' both, '1' male, '2' female. Con_type tells
-- which of conAmount and conPercentage holds the allowance; LimitAmount is its ceiling.
CREATE TABLE TA_Tbl_ConveyancePolicy (
    C_Id             serial PRIMARY KEY,
    ConPolicyName    varchar(200) NOT NULL,
    companyID        int NOT NULL DEFAULT 0,
    EmployeeCategory int NOT NULL DEFAULT 0,
    EmployeeType     int NOT NULL DEFAULT 0,
    Gender           varchar(10) NOT NULL DEFAULT '0',
    Con_type         varchar(20) NOT NULL DEFAULT 'Amount',
    conAmount        bigint NOT NULL DEFAULT 0,
    conPercentage    numeric(9, 2) NOT NULL DEFAULT 0,
    LimitAmount      int NOT NULL DEFAULT 0,
    IsDeleted        int NOT NULL DEFAULT 0,
    AddedDate        timestamp NOT NULL DEFAULT now(),
    ModifiedDate     timestamp
);

-- By tag: PolicyName (the live policy of that name), SL (the list, PFESI_Id being the policy
-- id), S (the live policies of a company, LevelID, or the one asked for, CAPolicyid; all when
-- neither is given: the employee pages' lists), I (add), U (modify), D (delete: D_count rows
-- deleted). One result set each. This one function serves the employee pages too, so a
-- two-parameter stand-in of it goes.
DROP FUNCTION IF EXISTS TA_SP_InsertandupdateConveyancePolicyDetails(text, int);
CREATE OR REPLACE FUNCTION TA_SP_InsertandupdateConveyancePolicyDetails(tag text, CAPolicyName text DEFAULT NULL,
    CAPolicyid int DEFAULT 0, companyID int DEFAULT 0, EmployeeCategory int DEFAULT 0, EmployeeType int DEFAULT 0,
    Gender text DEFAULT '0', CAAmount bigint DEFAULT 0, CAPercentage numeric DEFAULT 0, CAFixAmount int DEFAULT 0,
    LevelID int DEFAULT 0)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c refcursor;
    n int;
BEGIN
    IF tag = 'PolicyName' THEN
        OPEN c FOR SELECT p.C_Id AS "C_Id" FROM TA_Tbl_ConveyancePolicy p
            WHERE p.IsDeleted = 0 AND lower(p.ConPolicyName) = lower(trim(CAPolicyName));
    ELSIF tag = 'SL' THEN
        OPEN c FOR SELECT p.C_Id AS "PFESI_Id", p.ConPolicyName AS "ConPolicyName",
                coalesce(o.LevelName, '') AS "CompanyName", p.conAmount AS "conAmount", p.LimitAmount AS "LimitAmount",
                CASE WHEN p.IsDeleted = 1 THEN 'True' ELSE 'False' END AS "IsDeleted"
            FROM TA_Tbl_ConveyancePolicy p LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.companyID
            ORDER BY p.IsDeleted, p.ConPolicyName;
    ELSIF tag = 'S' THEN
        OPEN c FOR SELECT p.C_Id AS "C_Id", p.ConPolicyName AS "ConPolicyName" FROM TA_Tbl_ConveyancePolicy p
            WHERE p.IsDeleted = 0 AND (coalesce(CAPolicyid, 0) = 0 OR p.C_Id = CAPolicyid)
              AND (coalesce(LevelID, 0) = 0 OR p.companyID IN (0, LevelID))
            ORDER BY p.ConPolicyName;
    ELSIF tag = 'I' THEN
        INSERT INTO TA_Tbl_ConveyancePolicy (ConPolicyName, companyID, EmployeeCategory, EmployeeType, Gender,
                                             Con_type, conAmount, conPercentage, LimitAmount)
        VALUES (trim(CAPolicyName), companyID, EmployeeCategory, EmployeeType, Gender,
                CASE WHEN CAPercentage <> 0 THEN 'Percentage' ELSE 'Amount' END, CAAmount, CAPercentage, CAFixAmount);
        OPEN c FOR SELECT 1 AS "Result";
    ELSIF tag = 'U' THEN
        UPDATE TA_Tbl_ConveyancePolicy p
        SET ConPolicyName = trim(CAPolicyName), companyID = TA_SP_InsertandupdateConveyancePolicyDetails.companyID,
            EmployeeCategory = TA_SP_InsertandupdateConveyancePolicyDetails.EmployeeCategory,
            EmployeeType = TA_SP_InsertandupdateConveyancePolicyDetails.EmployeeType,
            Gender = TA_SP_InsertandupdateConveyancePolicyDetails.Gender,
            Con_type = CASE WHEN CAPercentage <> 0 THEN 'Percentage' ELSE 'Amount' END,
            conAmount = CAAmount, conPercentage = CAPercentage, LimitAmount = CAFixAmount, ModifiedDate = now()
        WHERE p.C_Id = CAPolicyid;
        OPEN c FOR SELECT 1 AS "Result";
    ELSIF tag = 'D' THEN
        UPDATE TA_Tbl_ConveyancePolicy p SET IsDeleted = 1, ModifiedDate = now() WHERE p.C_Id = CAPolicyid AND p.IsDeleted = 0;
        GET DIAGNOSTICS n = ROW_COUNT;
        OPEN c FOR SELECT n AS "D_count";
    ELSE
        RAISE EXCEPTION 'Unknown tag %', tag;
    END IF;
    RETURN NEXT c;
END $$;

-- Type P: one policy with the names of its company, category and type (empty = all).
CREATE OR REPLACE FUNCTION TA_SP_SelectConveyancePolicyDetails(Type text, Policy_Id bigint, UserGroupName text DEFAULT NULL)
RETURNS TABLE("C_Id" int, "companyID" int, "CompanyName" text, "ConPolicyName" text, "EmployeeCategory" int,
              "EmployeeCategorys" text, "EmployeeType" int, "EmployeeTypes" text, "Gender" text, "Con_type" text,
              "conAmount" bigint, "conPercentage" numeric, "LimitAmount" int, "IsDeleted" int)
LANGUAGE sql AS $$
    SELECT p.C_Id, p.companyID, coalesce(o.LevelName, '')::text, p.ConPolicyName::text, p.EmployeeCategory,
           coalesce(c.CategoryName, '')::text, p.EmployeeType, coalesce(t.TypeName, '')::text, p.Gender::text,
           p.Con_type::text, p.conAmount, p.conPercentage, p.LimitAmount, p.IsDeleted
    FROM TA_Tbl_ConveyancePolicy p
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.companyID
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = p.EmployeeCategory
    LEFT JOIN TA_Tbl_EmployeeType t ON t.TypeId = p.EmployeeType
    WHERE p.C_Id = TA_SP_SelectConveyancePolicyDetails.Policy_Id
      AND (p.IsDeleted = 0 OR UserGroupName = 'SuperAdmin');
$$;

-------------------------------------------------------------------------------------------------
-- M29 transport: vehicles, routes (a vehicle's run for an organisation entry); employees ride a
-- route (TA_Tbl_Employee.Bus_Id).
-------------------------------------------------------------------------------------------------
CREATE TABLE TA_Tbl_TransportationVehicle (
    VehicleId          serial PRIMARY KEY,
    VehicleNo          varchar(50) NOT NULL,
    VehicleDescription varchar(500),
    IsDeleted          int NOT NULL DEFAULT 0,
    CreatedBy          int,
    CreatedDate        timestamp DEFAULT now(),
    ModifiedBy         int,
    ModifiedDate       timestamp
);

CREATE TABLE TA_Tbl_TransportationRoute (
    Id                serial PRIMARY KEY,
    Route_Code        varchar(50),
    Route_Name        varchar(100) NOT NULL,
    Route_Description varchar(500),
    Level_ID          int,
    VehicleID         int REFERENCES TA_Tbl_TransportationVehicle (VehicleId),
    IsDeleted         int NOT NULL DEFAULT 0,
    CreatedBy         int,
    CreatedDate       timestamp DEFAULT now(),
    ModifiedBy        int,
    ModifiedDate      timestamp
);

CREATE OR REPLACE FUNCTION TA_SP_CheckVehicleNO_Insert(VehicleNo text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TransportationVehicle v WHERE lower(v.VehicleNo) = lower(trim($1));
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckVehicleNO_Update(VehicleNo text, VehicleId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TransportationVehicle v WHERE lower(v.VehicleNo) = lower(trim($1)) AND v.VehicleId <> $2;
$$;

-- Live vehicles with the number of this deleted one.
CREATE OR REPLACE FUNCTION TA_SP_CheckVehicleNO_Restore(VehicleId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TransportationVehicle a JOIN TA_Tbl_TransportationVehicle d ON d.VehicleId = $1
    WHERE a.VehicleId <> d.VehicleId AND a.IsDeleted = 0 AND lower(a.VehicleNo) = lower(d.VehicleNo);
$$;

-- Routes (deleted ones too) that use the vehicles of the comma-separated ids.
CREATE OR REPLACE FUNCTION TA_SP_CheckVehicleNoBYVehicleID(VehicleIds text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TransportationRoute r
    WHERE r.VehicleID::text = ANY (string_to_array(replace($1, ' ', ''), ','));
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertTransportationVehicleDetails(VehicleNo text, VehicleDescription text, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_TransportationVehicle (VehicleNo, VehicleDescription, CreatedBy) VALUES (trim($1), $2, $3);
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateTransportationVehicleDetails(VehicleNo text, VehicleDescription text, VehicleId int, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_TransportationVehicle SET VehicleNo = trim($1), VehicleDescription = $2, ModifiedBy = $4, ModifiedDate = now()
    WHERE TA_Tbl_TransportationVehicle.VehicleId = $3;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTransportationVehicleDetailsById(VehicleId int)
RETURNS TABLE("VehicleNo" varchar, "VehicleDescription" varchar, "Isdeleted" boolean) LANGUAGE sql AS $$
    SELECT v.VehicleNo, v.VehicleDescription, v.IsDeleted = 1 FROM TA_Tbl_TransportationVehicle v WHERE v.VehicleId = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTransportationVehicleDetails(VehicleNo text)
RETURNS TABLE("VehicleId" int, "VehicleNo" varchar) LANGUAGE sql AS $$
    SELECT v.VehicleId, v.VehicleNo FROM TA_Tbl_TransportationVehicle v
    WHERE v.IsDeleted = 0 AND v.VehicleNo ILIKE coalesce($1, '') || '%' ORDER BY v.VehicleNo;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTransportationVehicleList(UserGroupName text)
RETURNS TABLE("VehicleId" int, "VehicleNo" varchar, "VehicleDescription" varchar, "IsDeleted" text) LANGUAGE sql AS $$
    SELECT v.VehicleId, v.VehicleNo, v.VehicleDescription, CASE WHEN v.IsDeleted = 1 THEN 'True' ELSE 'False' END
    FROM TA_Tbl_TransportationVehicle v
    WHERE v.IsDeleted = 0 OR $1 = 'SuperAdmin'
    ORDER BY v.IsDeleted, v.VehicleNo;
$$;

-- TemporaryDelete, Restore or PermanentDelete the vehicles of the comma-separated ids.
CREATE OR REPLACE FUNCTION TA_SP_Delete_Vehicles(Mode text, VehicleIds text, EmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_TransportationVehicle v WHERE v.VehicleId::text = ANY (string_to_array(replace(VehicleIds, ' ', ''), ','));
    ELSE
        UPDATE TA_Tbl_TransportationVehicle v SET IsDeleted = CASE WHEN Mode = 'Restore' THEN 0 ELSE 1 END,
            ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE v.VehicleId::text = ANY (string_to_array(replace(VehicleIds, ' ', ''), ','));
    END IF;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_CheckRouteName_Insert(VehicleId int, RouteName text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TransportationRoute r
    WHERE r.IsDeleted = 0 AND r.VehicleID = $1 AND lower(r.Route_Name) = lower(trim($2));
$$;

CREATE OR REPLACE FUNCTION TA_SP_CheckRouteName_Update(RouteName text, RouteId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TransportationRoute r
    WHERE r.IsDeleted = 0 AND lower(r.Route_Name) = lower(trim($1)) AND r.Id <> $2;
$$;

-- Live routes with the name of this deleted one.
CREATE OR REPLACE FUNCTION TA_SP_CheckRouteName_Restore(RouteId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_TransportationRoute a JOIN TA_Tbl_TransportationRoute d ON d.Id = $1
    WHERE a.Id <> d.Id AND a.IsDeleted = 0 AND lower(a.Route_Name) = lower(d.Route_Name);
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetRouteCountFromEmployee(RouteId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e WHERE e.Bus_Id = $1 AND e.IsDeleted = 0;
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertTransportationRouteDetails(LevelId int, VehicleId int, RouteName text, RouteDescription text, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_TransportationRoute (Level_ID, VehicleID, Route_Name, Route_Description, CreatedBy)
    VALUES ($1, $2, trim($3), $4, $5);
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateTransportationRouteDetails(LevelId int, VehicleId int, RouteName text, RouteDescription text,
    EmployeeId int, RouteId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_TransportationRoute SET Level_ID = $1, VehicleID = $2, Route_Name = trim($3), Route_Description = $4,
        ModifiedBy = $5, ModifiedDate = now()
    WHERE Id = $6;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTransportationRouteDetailsById(RouteId int)
RETURNS TABLE("Level_ID" int, "VehicleID" int, "Route_Name" varchar, "Route_Description" varchar) LANGUAGE sql AS $$
    SELECT r.Level_ID, r.VehicleID, r.Route_Name, r.Route_Description FROM TA_Tbl_TransportationRoute r WHERE r.Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTransportationRouteMasterDetailsById(RouteId int)
RETURNS TABLE("Name" varchar, "VehicleNo" varchar, "Route_Name" varchar, "Route_Description" varchar, "Isdeleted" boolean)
LANGUAGE sql AS $$
    SELECT o.LevelName, v.VehicleNo, r.Route_Name, r.Route_Description, r.IsDeleted = 1
    FROM TA_Tbl_TransportationRoute r
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = r.Level_ID
    LEFT JOIN TA_Tbl_TransportationVehicle v ON v.VehicleId = r.VehicleID
    WHERE r.Id = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectTransportationRouteList(UserGroupName text)
RETURNS TABLE("Id" int, "Route_Name" varchar, "Route_Description" varchar, "VehicleNo" varchar, "IsDeleted" text)
LANGUAGE sql AS $$
    SELECT r.Id, r.Route_Name, r.Route_Description, v.VehicleNo, CASE WHEN r.IsDeleted = 1 THEN 'True' ELSE 'False' END
    FROM TA_Tbl_TransportationRoute r LEFT JOIN TA_Tbl_TransportationVehicle v ON v.VehicleId = r.VehicleID
    WHERE r.IsDeleted = 0 OR $1 = 'SuperAdmin'
    ORDER BY r.IsDeleted, r.Route_Name;
$$;

-- TemporaryDelete, Restore or PermanentDelete the routes of the comma-separated ids.
CREATE OR REPLACE FUNCTION TA_SP_DeleteRouteDetails(Mode text, RouteIds text, EmployeeId int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_TransportationRoute r WHERE r.Id::text = ANY (string_to_array(replace(RouteIds, ' ', ''), ','));
    ELSE
        UPDATE TA_Tbl_TransportationRoute r SET IsDeleted = CASE WHEN Mode = 'Restore' THEN 0 ELSE 1 END,
            ModifiedBy = EmployeeId, ModifiedDate = now()
        WHERE r.Id::text = ANY (string_to_array(replace(RouteIds, ' ', ''), ','));
    END IF;
END $$;

-- The live employees who ride the route (the route pop-up of the manual entry).
CREATE OR REPLACE FUNCTION TA_SP_SelectEmployeesBasedOnRoutes(RouteId int, InDate text, EmpAutoId int, Mode text)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" varchar, "EmployeeName" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id, e.Employee_FirstName || coalesce(' ' || e.Employee_LastName, '')
    FROM TA_Tbl_Employee e WHERE e.Bus_Id = $1 AND e.IsDeleted = 0 ORDER BY e.Employee_Code_Id;
$$;

-------------------------------------------------------------------------------------------------
-- M32 WhatsApp report schedules: a report sent on a frequency to chosen employees or to the
-- people others report to, at their WhatsApp (mobile) numbers.
-------------------------------------------------------------------------------------------------
-- The report pages that can be sent over WhatsApp (product data; the pages are licensed).
CREATE TABLE TA_Tbl_WhatsAppReport (
    PageId int PRIMARY KEY
);
INSERT INTO TA_Tbl_WhatsAppReport (PageId) VALUES (183), (248), (249);

CREATE TABLE TA_Tbl_WhatsAppSchedule (
    ScheduleId         serial PRIMARY KEY,
    ScheduleName       varchar(100) NOT NULL,
    ReportId           int NOT NULL,
    ReportName         varchar(200),
    Frequency          varchar(10) NOT NULL,
    DayToSend          varchar(10),
    DayFrom            varchar(10),
    DayTo              varchar(10),
    DateToSend         int,
    DateFrom           int,
    DateTo             int,
    TimeToSend         varchar(10),
    WhatsAppSendType   int NOT NULL DEFAULT 0,
    FileType           varchar(10),
    IsActive           int NOT NULL DEFAULT 1,
    ToWhom             int NOT NULL DEFAULT 0,
    TimeSendOption     int NOT NULL DEFAULT 0,
    Reminder_afterDays int NOT NULL DEFAULT 0,
    Filters            text,
    ReportType         varchar(20),
    CompanyId          int,
    CreatedBy          int,
    CreatedDate        timestamp DEFAULT now()
);

CREATE TABLE TA_Tbl_WhatsAppScheduleEmployee (
    ScheduleId       int NOT NULL REFERENCES TA_Tbl_WhatsAppSchedule (ScheduleId) ON DELETE CASCADE,
    Employee_Code_Id varchar(50) NOT NULL
);

-- The WhatsApp reports the group may view.
CREATE OR REPLACE FUNCTION TA_SP_SelectReportsForWhatsAppSchedule(UserGroupName text)
RETURNS TABLE("pageId" int, "displayName" varchar, "path" varchar) LANGUAGE sql AS $$
    SELECT p.PageId, p.displayName, p.path
    FROM TA_Tbl_WhatsAppReport r
    JOIN TA_Tbl_Page p ON p.PageId = r.PageId
    JOIN TA_Tbl_UserRights u ON u.PageId = p.PageId AND u.viewPrv = 1
    JOIN TA_Tbl_Usergroup g ON g.groupId = u.groupId AND g.groupName = $1
    ORDER BY p.PageId;
$$;

-- Mode I adds, U changes ScheduleId; 0 when another schedule has the name (any case).
CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateWhatsAppScheduleDetails(ScheduleName text, ReportId int, Frequency text, DayToSend text,
    DayFrom text, DayTo text, DateToSend int, DateFrom int, DateTo int, TimeToSend text, CreatedBy int, WhatsAppSendType int,
    FileType text, IsActive int, ScheduleId int, Mode text, ReportName text, ToWhom int, TimeSendOption int, Reminder_afterDays int)
RETURNS int LANGUAGE plpgsql AS $$
DECLARE
    v_id int;
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_WhatsAppSchedule s
               WHERE lower(s.ScheduleName) = lower(trim($1)) AND (Mode = 'I' OR s.ScheduleId <> $15)) THEN
        RETURN 0;
    END IF;
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_WhatsAppSchedule (ScheduleName, ReportId, Frequency, DayToSend, DayFrom, DayTo, DateToSend, DateFrom,
            DateTo, TimeToSend, CreatedBy, WhatsAppSendType, FileType, IsActive, ReportName, ToWhom, TimeSendOption, Reminder_afterDays)
        VALUES (trim($1), $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $17, $18, $19, $20)
        RETURNING TA_Tbl_WhatsAppSchedule.ScheduleId INTO v_id;
        RETURN v_id;
    END IF;
    UPDATE TA_Tbl_WhatsAppSchedule s SET ScheduleName = trim($1), ReportId = $2, Frequency = $3, DayToSend = $4, DayFrom = $5,
        DayTo = $6, DateToSend = $7, DateFrom = $8, DateTo = $9, TimeToSend = $10, WhatsAppSendType = $12, FileType = $13,
        IsActive = $14, ReportName = $17, ToWhom = $18, TimeSendOption = $19, Reminder_afterDays = $20
    WHERE s.ScheduleId = $15;
    RETURN $15;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateWhatsAppScheduleFilters(ScheduleId int, Filters text, ReportType text, Mode text, CompanyId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_WhatsAppSchedule s SET Filters = $2, ReportType = $3, CompanyId = $5 WHERE s.ScheduleId = $1;
$$;

CREATE OR REPLACE FUNCTION TA_SP_DeleteWhatsAppIDBeforeInserting(ScheduleId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_WhatsAppScheduleEmployee e WHERE e.ScheduleId = $1;
$$;

-- The flagged rows (WhatsAppScheduler_flag 1) of the XML of the employee list.
CREATE OR REPLACE FUNCTION TA_SP_InsertAndUpdatWhatsAppEmployeeDetails(ScheduleId int, EmployeeXml text)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_WhatsAppScheduleEmployee e WHERE e.ScheduleId = $1;
    INSERT INTO TA_Tbl_WhatsAppScheduleEmployee (ScheduleId, Employee_Code_Id)
    SELECT $1, x.code FROM xmltable('/*/*' PASSING xmlparse(document $2)
        COLUMNS code varchar PATH 'Employee_Code_Id', flag varchar PATH 'WhatsAppScheduler_flag') x
    WHERE x.flag IN ('1', 'true');
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectWhatsAppScheduleBasedOnId(ScheduleId int)
RETURNS TABLE("ScheduleName" varchar, "ReportId" int, "FileType" varchar, "Frequency" varchar, "WhatsAppSendType" int,
              "Filters" text, "ReportType" varchar, "CompanyId" int, "ToWhom" int, "Reminder_afterDays" int,
              "TimeToSend" varchar, "TimeSendOption" int, "DateToSend" int, "DateFrom" int, "DateTo" int,
              "DayToSend" varchar, "DayFrom" varchar, "DayTo" varchar)
LANGUAGE sql AS $$
    SELECT s.ScheduleName, s.ReportId, s.FileType, s.Frequency, s.WhatsAppSendType, s.Filters, s.ReportType, s.CompanyId,
           s.ToWhom, s.Reminder_afterDays, s.TimeToSend, s.TimeSendOption, s.DateToSend, s.DateFrom, s.DateTo,
           s.DayToSend, s.DayFrom, s.DayTo
    FROM TA_Tbl_WhatsAppSchedule s WHERE s.ScheduleId = $1;
$$;

-- Tag ToEmployee: the employees; ReportingTo: the employees others report to. The flag marks
-- the recipients of the schedule (ScheduleId ' ' for a new one).
CREATE OR REPLACE FUNCTION TA_SP_GetReportingToWhatsAppIds(tag text, ScheduleId text)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" varchar, "Employee_Name" text, "Mobile_Number" varchar,
              "Employee_Status" varchar, "EmailId" varchar, "WhatsAppScheduler_flag" int)
LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_Code_Id, e.Employee_FirstName || coalesce(' ' || e.Employee_LastName, ''),
           coalesce(e.Mobile_Number, ''), e.Employee_Status, e.EmailId,
           CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_WhatsAppScheduleEmployee w
                             WHERE w.ScheduleId::text = trim($2) AND w.Employee_Code_Id = e.Employee_Code_Id) THEN 1 ELSE 0 END
    FROM TA_Tbl_Employee e
    WHERE e.IsDeleted = 0
      AND ($1 = 'ToEmployee' OR EXISTS (SELECT 1 FROM TA_Tbl_Employee x WHERE x.Reporting_To = e.Employee_Id AND x.IsDeleted = 0))
    ORDER BY e.Employee_Code_Id;
$$;

-- The successive-day limit of leave per organisation entry.
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveSuccessiveDays (
    LevelId        int PRIMARY KEY,
    SuccessiveDays int NOT NULL DEFAULT 0
);
CREATE OR REPLACE FUNCTION TA_SP_GetSuccessiveDaysCount(LevelId int)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT s.SuccessiveDays FROM TA_Tbl_LeaveSuccessiveDays s WHERE s.LevelId = $1), 0);
$$;
