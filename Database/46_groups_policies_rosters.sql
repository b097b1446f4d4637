-- Masters: user groups and their dashboard and level rights (M23), projects and tasks (M24),
-- PF/ESI policies (M26), employee loans (M25), shift patterns and rosters (M10, M11) and tax
-- policies (M27).

-- ---------------------------------------------------------------------------------------------
-- User groups (M23)
-- ---------------------------------------------------------------------------------------------

-- ReportsBasedOn (a bit) is true when the group's reports follow the reporting-to mapping and
-- false when they follow the level rights, as the pages read it (Convert.ToBoolean, "False").
ALTER TABLE TA_Tbl_Usergroup ADD COLUMN IF NOT EXISTS AllowLeaveApprovalPastEntry int NOT NULL DEFAULT 0;
ALTER TABLE TA_Tbl_Usergroup ADD COLUMN IF NOT EXISTS AddedBy varchar(50);
ALTER TABLE TA_Tbl_Usergroup ADD COLUMN IF NOT EXISTS AddedDate timestamp;
ALTER TABLE TA_Tbl_Usergroup ADD COLUMN IF NOT EXISTS ModifiedBy varchar(50);
ALTER TABLE TA_Tbl_Usergroup ADD COLUMN IF NOT EXISTS ModifiedDate timestamp;

-- The boards of the dashboard, by board (AttendanceData, ApprovalData, ExceptionData).
CREATE TABLE TA_Tbl_DashboardData (
    DataId         int PRIMARY KEY,
    BoardName      varchar(50) NOT NULL,
    BoardChildName varchar(100) NOT NULL
);

-- Which boards a group sees, and whether the dashboard shows as tiles, grid and/or chart.
CREATE TABLE TA_Tbl_DashboardRights (
    DashboardRightsId serial PRIMARY KEY,
    GroupId           int NOT NULL,
    DataId            int NOT NULL,
    ViewPrev          int NOT NULL DEFAULT 0,
    Dashboard         int NOT NULL DEFAULT 0,
    Grid              int NOT NULL DEFAULT 0,
    Chart             int NOT NULL DEFAULT 0,
    AddedBy           int,
    AddedDate         timestamp NOT NULL DEFAULT now(),
    UNIQUE (GroupId, DataId)
);

INSERT INTO TA_Tbl_DashboardData (DataId, BoardName, BoardChildName) VALUES
    (1, 'AttendanceData', 'Present'), (2, 'AttendanceData', 'Absent'), (3, 'AttendanceData', 'Leave Taken'),
    (4, 'AttendanceData', 'OnDuty'), (5, 'AttendanceData', 'Punctuality'), (6, 'AttendanceData', 'Attendance Summary'),
    (7, 'AttendanceData', 'Approved Leave'), (8, 'AttendanceData', 'Approved Onduty'),
    (9, 'ApprovalData', 'Leave'), (10, 'ApprovalData', 'Onduty'), (11, 'ApprovalData', 'Permission'),
    (12, 'ExceptionData', 'Late Entry'), (13, 'ExceptionData', 'Early Exit'), (14, 'ExceptionData', 'Less Hours Worked'),
    (15, 'ExceptionData', 'Overtime'), (16, 'ExceptionData', 'Discrepancy'), (17, 'ExceptionData', 'Approved Overtime'),
    (18, 'ExceptionData', 'Non Processed Record');

-- The group of that name that is not deleted.
CREATE FUNCTION TA_SP_CheckUserGroupDuplication(GroupName text)
RETURNS TABLE("groupId" int) LANGUAGE sql AS $$
    SELECT g.groupId FROM TA_Tbl_Usergroup g
    WHERE g.IsDeleted = 0 AND lower(g.groupName) = lower(trim(TA_SP_CheckUserGroupDuplication.GroupName));
$$;

-- Mode I adds a group, mode U changes one (another group may not carry the same name).
CREATE FUNCTION TA_SP_InsertUserGroup(Mode text, GroupId int, GroupName text, IsDeleted int, IndividualUsers int,
    HasSpecialRights int, AddedBy text, AddedDate timestamp, ReportsBasedOn int, AllowLeaveApprovalPastEntry int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_Usergroup (groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers, IsDeleted,
                                      AllowLeaveApprovalPastEntry, AddedBy, AddedDate)
        VALUES (GroupName, HasSpecialRights, ReportsBasedOn = 1,
                IndividualUsers, IsDeleted, AllowLeaveApprovalPastEntry, AddedBy, AddedDate);
    ELSE
        IF EXISTS (SELECT 1 FROM TA_Tbl_Usergroup g WHERE g.IsDeleted = 0 AND g.groupId <> GroupId
                   AND lower(g.groupName) = lower(trim(GroupName))) THEN
            RAISE EXCEPTION 'Group name already exists';
        END IF;
        UPDATE TA_Tbl_Usergroup g
        SET groupName = TA_SP_InsertUserGroup.GroupName, hasSpecialRights = TA_SP_InsertUserGroup.HasSpecialRights,
            ReportsBasedOn = TA_SP_InsertUserGroup.ReportsBasedOn = 1,
            IndividualUsers = TA_SP_InsertUserGroup.IndividualUsers,
            AllowLeaveApprovalPastEntry = TA_SP_InsertUserGroup.AllowLeaveApprovalPastEntry,
            ModifiedBy = AddedBy, ModifiedDate = AddedDate
        WHERE g.groupId = TA_SP_InsertUserGroup.GroupId;
    END IF;
END $$;

CREATE FUNCTION TA_SP_SelectUserGroupById(GroupId int)
RETURNS TABLE("groupId" int, "groupName" text) LANGUAGE sql AS $$
    SELECT g.groupId, g.groupName::text FROM TA_Tbl_Usergroup g WHERE g.groupId = TA_SP_SelectUserGroupById.GroupId;
$$;

-- The list of groups (name containing the search text), with the flags the edit link carries.
CREATE FUNCTION TA_SP_SelectUserGroups(GroupName text)
RETURNS TABLE("groupId" int, "groupName" text, "IndividualUsers" boolean, "hasSpecialRights" boolean,
              "ReportsBasedOn" boolean, "AllowLeaveApprovalPastEntry" boolean)
LANGUAGE sql AS $$
    SELECT g.groupId, g.groupName::text, g.IndividualUsers = 1, g.hasSpecialRights = 1,
           coalesce(g.ReportsBasedOn, false), g.AllowLeaveApprovalPastEntry = 1
    FROM TA_Tbl_Usergroup g
    WHERE g.IsDeleted = 0 AND g.groupName ILIKE '%' || coalesce(TA_SP_SelectUserGroups.GroupName, '') || '%'
    ORDER BY g.groupName;
$$;

-- Mode C: how many employees (not deleted) belong to the group.
CREATE FUNCTION TA_SP_CheckUserGroupForDel(GroupId int, Mode text)
RETURNS TABLE("recCount" int) LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e
    WHERE e.UserGroup_Id = TA_SP_CheckUserGroupForDel.GroupId AND e.IsDeleted = 0;
$$;

-- Mode D: the group is marked deleted and loses its rights.
CREATE FUNCTION TA_SP_DeleteUserGroup(GroupId int, Mode text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_Usergroup g SET IsDeleted = 1 WHERE g.groupId = GroupId;
    DELETE FROM TA_Tbl_UserRights r WHERE r.groupId = GroupId;
    DELETE FROM TA_Tbl_LevelRights l WHERE l.GroupId = GroupId;
    DELETE FROM TA_Tbl_DashboardRights d WHERE d.GroupId = GroupId;
END $$;

-- Five result sets: the attendance, approval and exception boards with the group's ViewPrev,
-- the display options (Dashboard, Grid, Chart) and the group name.
CREATE FUNCTION TA_SP_SelectDashboardRights(GroupId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c1 refcursor; c2 refcursor; c3 refcursor; c4 refcursor; c5 refcursor;
BEGIN
    OPEN c1 FOR SELECT b.DataId AS "DataId", b.BoardChildName AS "BoardChildName", coalesce(r.ViewPrev, 0) AS "ViewPrev"
        FROM TA_Tbl_DashboardData b LEFT JOIN TA_Tbl_DashboardRights r ON r.DataId = b.DataId AND r.GroupId = GroupId
        WHERE b.BoardName = 'AttendanceData' ORDER BY b.DataId;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT b.DataId AS "DataId", b.BoardChildName AS "BoardChildName", coalesce(r.ViewPrev, 0) AS "ViewPrev"
        FROM TA_Tbl_DashboardData b LEFT JOIN TA_Tbl_DashboardRights r ON r.DataId = b.DataId AND r.GroupId = GroupId
        WHERE b.BoardName = 'ApprovalData' ORDER BY b.DataId;
    RETURN NEXT c2;
    OPEN c3 FOR SELECT b.DataId AS "DataId", b.BoardChildName AS "BoardChildName", coalesce(r.ViewPrev, 0) AS "ViewPrev"
        FROM TA_Tbl_DashboardData b LEFT JOIN TA_Tbl_DashboardRights r ON r.DataId = b.DataId AND r.GroupId = GroupId
        WHERE b.BoardName = 'ExceptionData' ORDER BY b.DataId;
    RETURN NEXT c3;
    OPEN c4 FOR SELECT r.Dashboard AS "Dashboard", r.Grid AS "Grid", r.Chart AS "Chart"
        FROM TA_Tbl_DashboardRights r WHERE r.GroupId = GroupId ORDER BY r.AddedDate DESC, r.DashboardRightsId DESC LIMIT 1;
    RETURN NEXT c4;
    OPEN c5 FOR SELECT g.groupName AS "groupName" FROM TA_Tbl_Usergroup g WHERE g.groupId = GroupId;
    RETURN NEXT c5;
END $$;

CREATE FUNCTION TA_SP_InsertDashboardRights(GroupName text, DataId int, Dashboard int, Grid int, Chart int, AddedBy int, ViewPrev int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_group int;
BEGIN
    SELECT g.groupId INTO v_group FROM TA_Tbl_Usergroup g WHERE g.groupName = GroupName AND g.IsDeleted = 0;
    INSERT INTO TA_Tbl_DashboardRights AS r (GroupId, DataId, ViewPrev, Dashboard, Grid, Chart, AddedBy)
    VALUES (v_group, DataId, ViewPrev, Dashboard, Grid, Chart, AddedBy)
    ON CONFLICT ON CONSTRAINT ta_tbl_dashboardrights_groupid_dataid_key DO UPDATE
    SET ViewPrev = EXCLUDED.ViewPrev, Dashboard = EXCLUDED.Dashboard, Grid = EXCLUDED.Grid,
        Chart = EXCLUDED.Chart, AddedBy = EXCLUDED.AddedBy, AddedDate = now();
END $$;

CREATE FUNCTION TA_SP_DeleteLevelWiseRights(GroupId int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM TA_Tbl_LevelRights l WHERE l.GroupId = GroupId;
END $$;

CREATE FUNCTION TA_SP_InsertLevelRights(GroupId int, LevelId int, EmpId text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_LevelRights (GroupId, LevelId, emp_id) VALUES (GroupId, LevelId, EmpId);
$$;

-- ---------------------------------------------------------------------------------------------
-- Projects and tasks (M24)
-- ---------------------------------------------------------------------------------------------

CREATE TABLE TA_Tbl_Project (
    Project_Id          serial PRIMARY KEY,
    Project_Code        varchar(50),
    Project_Name        varchar(200) NOT NULL,
    Client_Name         varchar(200),
    Project_Description varchar(1000),
    Project_Status      varchar(50) NOT NULL DEFAULT 'In Progress',
    Project_StartTime   date,
    Project_EndTime     date,
    LevelID             int NOT NULL DEFAULT 0,
    Mandays             varchar(20),
    ManHours            varchar(20),
    IsDeleted           int NOT NULL DEFAULT 0,
    AddedBy             int,
    AddedDate           timestamp NOT NULL DEFAULT now(),
    ModifiedBy          int,
    ModifiedDate        timestamp
);

CREATE TABLE TA_Tbl_ProjectTask (
    ProjectTaskId serial PRIMARY KEY,
    Project_Id    int NOT NULL REFERENCES TA_Tbl_Project (Project_Id) ON DELETE CASCADE,
    TaskID        int NOT NULL,
    TaskName      varchar(200),
    Hours         varchar(20)
);

CREATE FUNCTION TA_SP_CheckDuplicateProject(Project_Name text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Project p
    WHERE p.IsDeleted = 0 AND lower(p.Project_Name) = lower(trim(TA_SP_CheckDuplicateProject.Project_Name));
$$;

-- Project id 0 adds a project; another id changes it. The tasks of the XML (a DataSet with
-- TaskDetails rows of TaskID, TaskName, Hours) replace the project's tasks. Dates are MM/dd/yyyy.
CREATE FUNCTION TA_SP_InsertUpdateProjectDetails(Project_Id text, Project_Name text, Project_Code text, Client_Name text,
    Project_Description text, Project_Status text, Project_StartTime text, Project_EndTime text, AddedBy int,
    LevelID text, Mandays text, ManHours text, Task_XML text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_id int := coalesce(nullif(Project_Id, ''), '0')::int;
BEGIN
    IF v_id = 0 THEN
        INSERT INTO TA_Tbl_Project (Project_Code, Project_Name, Client_Name, Project_Description, Project_Status,
                                    Project_StartTime, Project_EndTime, LevelID, Mandays, ManHours, AddedBy)
        VALUES (Project_Code, Project_Name, Client_Name, Project_Description, Project_Status,
                to_date(nullif(Project_StartTime, ''), 'MM/DD/YYYY'), to_date(nullif(Project_EndTime, ''), 'MM/DD/YYYY'),
                coalesce(nullif(LevelID, ''), '0')::int, Mandays, ManHours, AddedBy)
        RETURNING TA_Tbl_Project.Project_Id INTO v_id;
    ELSE
        UPDATE TA_Tbl_Project p
        SET Project_Code = TA_SP_InsertUpdateProjectDetails.Project_Code, Project_Name = TA_SP_InsertUpdateProjectDetails.Project_Name,
            Client_Name = TA_SP_InsertUpdateProjectDetails.Client_Name,
            Project_Description = TA_SP_InsertUpdateProjectDetails.Project_Description,
            Project_Status = TA_SP_InsertUpdateProjectDetails.Project_Status,
            Project_StartTime = to_date(nullif(TA_SP_InsertUpdateProjectDetails.Project_StartTime, ''), 'MM/DD/YYYY'),
            Project_EndTime = to_date(nullif(TA_SP_InsertUpdateProjectDetails.Project_EndTime, ''), 'MM/DD/YYYY'),
            LevelID = coalesce(nullif(TA_SP_InsertUpdateProjectDetails.LevelID, ''), '0')::int,
            Mandays = TA_SP_InsertUpdateProjectDetails.Mandays, ManHours = TA_SP_InsertUpdateProjectDetails.ManHours,
            ModifiedBy = AddedBy, ModifiedDate = now()
        WHERE p.Project_Id = v_id;
        DELETE FROM TA_Tbl_ProjectTask t WHERE t.Project_Id = v_id;
    END IF;
    INSERT INTO TA_Tbl_ProjectTask (Project_Id, TaskID, TaskName, Hours)
    SELECT v_id, (xpath('/TaskDetails/TaskID/text()', x))[1]::text::int, (xpath('/TaskDetails/TaskName/text()', x))[1]::text,
           (xpath('/TaskDetails/Hours/text()', x))[1]::text
    FROM unnest(xpath('//TaskDetails', Task_XML::xml)) AS x
    WHERE (xpath('/TaskDetails/TaskID/text()', x))[1] IS NOT NULL;
END $$;

-- Two result sets: the project with its level name, and its tasks.
CREATE FUNCTION TA_SP_ViewProjectByProjectId(Project_Id int, EmployeeId int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c1 refcursor; c2 refcursor;
BEGIN
    OPEN c1 FOR SELECT p.Project_Id AS "Project_Id", p.Project_Code AS "Project_Code", p.Project_Name AS "Project_Name",
            p.Client_Name AS "Client_Name", p.Project_Description AS "Project_Description", p.Project_Status AS "Project_Status",
            coalesce(to_char(p.Project_StartTime, 'MM/DD/YYYY'), '') AS "Project_StartTime",
            coalesce(to_char(p.Project_EndTime, 'MM/DD/YYYY'), '') AS "Project_EndTime",
            p.Mandays AS "Mandays", p.ManHours AS "ManHours", p.LevelID AS "LevelID", coalesce(o.LevelName, '') AS "LevelName"
        FROM TA_Tbl_Project p LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.LevelID
        WHERE p.Project_Id = Project_Id;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT t.TaskID::text AS "TaskID", t.TaskName AS "TaskName", t.Hours AS "Hours"
        FROM TA_Tbl_ProjectTask t WHERE t.Project_Id = Project_Id ORDER BY t.TaskID;
    RETURN NEXT c2;
END $$;

CREATE FUNCTION TA_SP_SelectProjectDetails(EmployeeId int)
RETURNS TABLE("Project_Id" int, "Project_Code" text, "Project_Name" text, "Project_StartTime" text, "Project_EndTime" text,
              "Project_Status" text, "IsDeleted" text)
LANGUAGE sql AS $$
    SELECT p.Project_Id, p.Project_Code::text, p.Project_Name::text, coalesce(to_char(p.Project_StartTime, 'MM/DD/YYYY'), ''),
           coalesce(to_char(p.Project_EndTime, 'MM/DD/YYYY'), ''), p.Project_Status::text,
           CASE WHEN p.IsDeleted = 1 THEN 'True' ELSE 'False' END
    FROM TA_Tbl_Project p ORDER BY p.IsDeleted, p.Project_Name;
$$;

CREATE FUNCTION TA_SP_DeleteProject(Project_Id int, EmployeeId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_Project p SET IsDeleted = 1, ModifiedBy = EmployeeId, ModifiedDate = now()
    WHERE p.Project_Id = TA_SP_DeleteProject.Project_Id;
$$;

CREATE FUNCTION TA_SP_CountProject(Project_Id int, UserGroupName text)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Project p WHERE p.Project_Id = TA_SP_CountProject.Project_Id AND p.IsDeleted = 0;
$$;

-- ---------------------------------------------------------------------------------------------
-- PF/ESI policies (M26)
-- ---------------------------------------------------------------------------------------------

-- EmployeeCategory, EmployeeType 0 = all; Gender '0' both, '1' male, '2' female. The shares are
-- percentages.
CREATE TABLE TA_Tbl_PFESIPolicy (
    PFESI_Id         serial PRIMARY KEY,
    PFESI_PolicyName varchar(200) NOT NULL,
    companyID        int NOT NULL DEFAULT 0,
    EmployeeCategory int NOT NULL DEFAULT 0,
    EmployeeType     int NOT NULL DEFAULT 0,
    Gender           varchar(10) NOT NULL DEFAULT '0',
    PF_Employer      numeric(9, 2) NOT NULL DEFAULT 0,
    PF_Employee      numeric(9, 2) NOT NULL DEFAULT 0,
    ESI_Employer     numeric(9, 2) NOT NULL DEFAULT 0,
    ESI_Employee     numeric(9, 2) NOT NULL DEFAULT 0,
    IsDeleted        int NOT NULL DEFAULT 0,
    AddedDate        timestamp NOT NULL DEFAULT now(),
    ModifiedDate     timestamp
);

-- By tag: policyName (the live policy of that name), S (the list; with PFPolicyid that policy,
-- with LevelID the live policies of that entry's company), I (add), U (modify), D (delete:
-- D_count rows deleted). One result set each. It replaces the employee pages' temporary version.
DROP FUNCTION IF EXISTS TA_SP_InsertPFESIPolicyDetails(text, int, int);
CREATE FUNCTION TA_SP_InsertPFESIPolicyDetails(tag text, PFESIPolicyName text DEFAULT NULL, PFPolicyid int DEFAULT 0, LevelID int DEFAULT 0,
    companyID int DEFAULT 0, EmployeeCategory int DEFAULT 0, EmployeeType int DEFAULT 0, Gender text DEFAULT '0',
    PFEmployer numeric DEFAULT 0, PFEmployee numeric DEFAULT 0, ESIEmployer numeric DEFAULT 0, ESIEmployee numeric DEFAULT 0)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c refcursor;
    n int;
BEGIN
    IF tag = 'policyName' THEN
        OPEN c FOR SELECT p.PFESI_Id AS "PFESI_Id" FROM TA_Tbl_PFESIPolicy p
            WHERE p.IsDeleted = 0 AND lower(p.PFESI_PolicyName) = lower(trim(PFESIPolicyName));
    ELSIF tag = 'S' THEN
        OPEN c FOR SELECT p.PFESI_Id AS "PFESI_Id", p.PFESI_PolicyName AS "PFESI_PolicyName",
                coalesce(o.LevelName, '') AS "CompanyName",
                CASE WHEN p.IsDeleted = 1 THEN 'True' ELSE 'False' END AS "IsDeleted"
            FROM TA_Tbl_PFESIPolicy p LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.companyID
            WHERE (coalesce(PFPolicyid, 0) = 0 OR p.PFESI_Id = PFPolicyid)
              AND (coalesce(LevelID, 0) = 0 OR (p.IsDeleted = 0 AND (p.companyID = 0
                   OR p.companyID IN (SELECT c."LevelID" FROM TA_SP_GetOrgParentLevels(LevelID) c))))
            ORDER BY p.IsDeleted, p.PFESI_PolicyName;
    ELSIF tag = 'I' THEN
        INSERT INTO TA_Tbl_PFESIPolicy (PFESI_PolicyName, companyID, EmployeeCategory, EmployeeType, Gender,
                                        PF_Employer, PF_Employee, ESI_Employer, ESI_Employee)
        VALUES (trim(PFESIPolicyName), companyID, EmployeeCategory, EmployeeType, Gender,
                PFEmployer, PFEmployee, ESIEmployer, ESIEmployee);
        OPEN c FOR SELECT 1 AS "Result";
    ELSIF tag = 'U' THEN
        UPDATE TA_Tbl_PFESIPolicy p
        SET PFESI_PolicyName = trim(PFESIPolicyName), companyID = TA_SP_InsertPFESIPolicyDetails.companyID,
            EmployeeCategory = TA_SP_InsertPFESIPolicyDetails.EmployeeCategory,
            EmployeeType = TA_SP_InsertPFESIPolicyDetails.EmployeeType, Gender = TA_SP_InsertPFESIPolicyDetails.Gender,
            PF_Employer = PFEmployer, PF_Employee = PFEmployee, ESI_Employer = ESIEmployer, ESI_Employee = ESIEmployee,
            ModifiedDate = now()
        WHERE p.PFESI_Id = PFPolicyid;
        OPEN c FOR SELECT 1 AS "Result";
    ELSIF tag = 'D' THEN
        UPDATE TA_Tbl_PFESIPolicy p SET IsDeleted = 1, ModifiedDate = now() WHERE p.PFESI_Id = PFPolicyid AND p.IsDeleted = 0;
        GET DIAGNOSTICS n = ROW_COUNT;
        OPEN c FOR SELECT n AS "D_count";
    ELSE
        RAISE EXCEPTION 'Unknown tag %', tag;
    END IF;
    RETURN NEXT c;
END $$;

-- Type P: one policy with the names of its company, category and type (empty = all).
CREATE FUNCTION TA_SP_SelectPFESIPolicyDetails(type text, Policy_Id bigint, UserGroupName text DEFAULT NULL)
RETURNS TABLE("PFESI_Id" int, "companyID" int, "CompanyName" text, "PFESI_PolicyName" text, "EmployeeCategory" int,
              "EmployeeCategorys" text, "EmployeeType" int, "EmployeeTypes" text, "Gender" text,
              "PF_Employer" numeric, "PF_Employee" numeric, "ESI_Employer" numeric, "ESI_Employee" numeric, "IsDeleted" int)
LANGUAGE sql AS $$
    SELECT p.PFESI_Id, p.companyID, coalesce(o.LevelName, '')::text, p.PFESI_PolicyName::text, p.EmployeeCategory,
           coalesce(c.CategoryName, '')::text, p.EmployeeType, coalesce(t.TypeName, '')::text, p.Gender::text,
           p.PF_Employer, p.PF_Employee, p.ESI_Employer, p.ESI_Employee, p.IsDeleted
    FROM TA_Tbl_PFESIPolicy p
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.companyID
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = p.EmployeeCategory
    LEFT JOIN TA_Tbl_EmployeeType t ON t.TypeId = p.EmployeeType
    WHERE p.PFESI_Id = TA_SP_SelectPFESIPolicyDetails.Policy_Id;
$$;

-- Removes the policies of the comma-separated ids for good: PermentDeleteCAPolicy the deleted
-- conveyance policies, PermanentDeletePFPolicy the deleted
-- PF/ESI policies, PermanentDeleteLoan the deleted loans, PermanentDeleteTaxPolicy the deleted tax
-- policies (created before those tables, hence plpgsql).
CREATE FUNCTION TA_SP_PermanentDeletePolicy(Type text, PolicyId text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Type = 'PermentDeleteCAPolicy' THEN
        DELETE FROM TA_Tbl_ConveyancePolicy p
        WHERE p.IsDeleted = 1 AND p.C_Id::text = ANY (string_to_array(replace(PolicyId, ' ', ''), ','));
    ELSIF Type = 'PermanentDeletePFPolicy' THEN
        DELETE FROM TA_Tbl_PFESIPolicy p
        WHERE p.IsDeleted = 1 AND p.PFESI_Id::text = ANY (string_to_array(replace(PolicyId, ' ', ''), ','));
    ELSIF Type = 'PermanentDeleteLoan' THEN
        DELETE FROM TA_Tbl_LoanDetails l
        WHERE l.IsDeleted = 1 AND l.Loan_ID::text = ANY (string_to_array(replace(PolicyId, ' ', ''), ','));
    ELSIF Type = 'PermanentDeleteTaxPolicy' THEN
        DELETE FROM TA_Tbl_TaxPolicy t
        WHERE t.IsDeleted = 1 AND t.TaxPolicy_Id::text = ANY (string_to_array(replace(PolicyId, ' ', ''), ','));
    ELSE
        RAISE EXCEPTION 'Unknown type %', Type;
    END IF;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Employee loans (M25)
-- ---------------------------------------------------------------------------------------------

ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS DateOfJoining date;

-- A loan paid back in Total_DeductionMonth monthly deductions from Deduction_StartMonth on.
CREATE TABLE TA_Tbl_LoanDetails (
    Loan_ID              serial PRIMARY KEY,
    Employee_Id          int NOT NULL,
    Loan_Amount          bigint NOT NULL,
    Total_DeductionMonth int NOT NULL,
    Deduction_StartMonth date NOT NULL,
    Monthly_DeductAmount numeric(12, 2),
    Loan_Description     varchar(500),
    Loan_BalanceAmount   numeric(12, 2) NOT NULL,
    IsDeleted            int NOT NULL DEFAULT 0,
    AddedDate            timestamp NOT NULL DEFAULT now(),
    ModifiedDate         timestamp
);

-- By tag: DOJ (the employee's code and date of joining, MM/dd/yyyy), I (add), U (modify the
-- loan), S (one loan with loanId, else the list), D (delete), R (restore). Deduction months come as MMM/yyyy.
CREATE FUNCTION TA_SP_InsertLoanDetails(tag text, employeeID text DEFAULT NULL, loanId int DEFAULT 0, loanAmount bigint DEFAULT 0,
    totalDeductionMonth int DEFAULT 0, deductionStartMonth text DEFAULT NULL, monthlyDedcutAmount text DEFAULT NULL,
    loandescription text DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c refcursor;
    v_emp int;
    v_pay numeric := coalesce(nullif(trim(monthlyDedcutAmount), ''),
                              round(loanAmount::numeric / nullif(totalDeductionMonth, 0), 2)::text)::numeric;
BEGIN
    SELECT e.Employee_Id INTO v_emp FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = trim(employeeID) AND e.IsDeleted = 0;
    IF tag = 'DOJ' THEN
        OPEN c FOR SELECT e.Employee_Code_Id AS "Employee_Code_Id", coalesce(to_char(e.DateOfJoining, 'MM/DD/YYYY'), '') AS "DateOfJoining"
            FROM TA_Tbl_Employee e WHERE e.Employee_Id = v_emp;
    ELSIF tag = 'I' THEN
        INSERT INTO TA_Tbl_LoanDetails (Employee_Id, Loan_Amount, Total_DeductionMonth, Deduction_StartMonth,
                                        Monthly_DeductAmount, Loan_Description, Loan_BalanceAmount)
        VALUES (v_emp, loanAmount, totalDeductionMonth, to_date(deductionStartMonth, 'Mon/YYYY'), v_pay, loandescription, loanAmount);
        OPEN c FOR SELECT 1 AS "Result";
    ELSIF tag = 'U' THEN
        UPDATE TA_Tbl_LoanDetails l
        SET Employee_Id = v_emp, Loan_Amount = loanAmount, Total_DeductionMonth = totalDeductionMonth,
            Deduction_StartMonth = to_date(deductionStartMonth, 'Mon/YYYY'), Monthly_DeductAmount = v_pay,
            Loan_Description = loandescription, Loan_BalanceAmount = loanAmount, ModifiedDate = now()
        WHERE l.Loan_ID = loanId;
        OPEN c FOR SELECT 1 AS "Result";
    ELSIF tag = 'S' THEN
        OPEN c FOR SELECT l.Loan_ID AS "Loan_ID", e.Employee_Code_Id AS "Employee_Code_Id",
                e.Employee_FirstName AS "Employee_FirstName", l.Loan_Amount AS "Loan_Amount",
                l.Total_DeductionMonth AS "Total_DeductionMonth", to_char(l.Deduction_StartMonth, 'Mon/YYYY') AS "Deduction_StartMonth",
                l.Monthly_DeductAmount AS "Monthly_DeductAmount", l.Loan_Description AS "Loan_Description",
                l.Loan_BalanceAmount AS "Loan_BalanceAmount", CASE WHEN l.IsDeleted = 1 THEN 'True' ELSE 'False' END AS "IsDeleted"
            FROM TA_Tbl_LoanDetails l JOIN TA_Tbl_Employee e ON e.Employee_Id = l.Employee_Id
            WHERE loanId = 0 OR l.Loan_ID = loanId
            ORDER BY l.IsDeleted, l.Loan_ID;
    ELSIF tag IN ('D', 'R') THEN
        UPDATE TA_Tbl_LoanDetails l SET IsDeleted = (tag = 'D')::int, ModifiedDate = now() WHERE l.Loan_ID = loanId;
        OPEN c FOR SELECT 1 AS "Result";
    ELSE
        RAISE EXCEPTION 'Unknown tag %', tag;
    END IF;
    RETURN NEXT c;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Shift patterns (M10) and shift rosters (M11)
-- ---------------------------------------------------------------------------------------------

-- A cycle of Shift_days days for a company (Level_Id): the shift of each day (TA_Tbl_Shift of
-- the shift master), -1 for a day off, 0 for a day beyond the cycle.
CREATE TABLE TA_Tbl_ShiftPattern (
    ShiftPattern_Id serial PRIMARY KEY,
    Pattern_Name    varchar(100) NOT NULL,
    Shift_days      int NOT NULL,
    Day1_Shift int NOT NULL DEFAULT 0,
    Day2_Shift int NOT NULL DEFAULT 0,
    Day3_Shift int NOT NULL DEFAULT 0,
    Day4_Shift int NOT NULL DEFAULT 0,
    Day5_Shift int NOT NULL DEFAULT 0,
    Day6_Shift int NOT NULL DEFAULT 0,
    Day7_Shift int NOT NULL DEFAULT 0,
    Day8_Shift int NOT NULL DEFAULT 0,
    Day9_Shift int NOT NULL DEFAULT 0,
    Day10_Shift int NOT NULL DEFAULT 0,
    Day11_Shift int NOT NULL DEFAULT 0,
    Day12_Shift int NOT NULL DEFAULT 0,
    Day13_Shift int NOT NULL DEFAULT 0,
    Day14_Shift int NOT NULL DEFAULT 0,
    Day15_Shift int NOT NULL DEFAULT 0,
    Day16_Shift int NOT NULL DEFAULT 0,
    Day17_Shift int NOT NULL DEFAULT 0,
    Day18_Shift int NOT NULL DEFAULT 0,
    Day19_Shift int NOT NULL DEFAULT 0,
    Day20_Shift int NOT NULL DEFAULT 0,
    Day21_Shift int NOT NULL DEFAULT 0,
    Day22_Shift int NOT NULL DEFAULT 0,
    Day23_Shift int NOT NULL DEFAULT 0,
    Day24_Shift int NOT NULL DEFAULT 0,
    Day25_Shift int NOT NULL DEFAULT 0,
    Day26_Shift int NOT NULL DEFAULT 0,
    Day27_Shift int NOT NULL DEFAULT 0,
    Day28_Shift int NOT NULL DEFAULT 0,
    Day29_Shift int NOT NULL DEFAULT 0,
    Day30_Shift int NOT NULL DEFAULT 0,
    Day31_Shift int NOT NULL DEFAULT 0,
    Level_Id        int NOT NULL DEFAULT 0,
    IsDeleted       int NOT NULL DEFAULT 0,
    AddedBy         int,
    AddedDate       timestamp NOT NULL DEFAULT now()
);

-- A roster: up to ten shift patterns run one after the other (0 = no pattern).
CREATE TABLE TA_Tbl_ShiftRoaster (
    ShiftRoaster_Id   serial PRIMARY KEY,
    ShiftRoaster_Name varchar(100) NOT NULL,
    NumberOfPatterns  int NOT NULL DEFAULT 1,
    Level_Id          int NOT NULL DEFAULT 0,
    Pattern1 int NOT NULL DEFAULT 0,
    Pattern2 int NOT NULL DEFAULT 0,
    Pattern3 int NOT NULL DEFAULT 0,
    Pattern4 int NOT NULL DEFAULT 0,
    Pattern5 int NOT NULL DEFAULT 0,
    Pattern6 int NOT NULL DEFAULT 0,
    Pattern7 int NOT NULL DEFAULT 0,
    Pattern8 int NOT NULL DEFAULT 0,
    Pattern9 int NOT NULL DEFAULT 0,
    Pattern10 int NOT NULL DEFAULT 0,
    IsDeleted       int NOT NULL DEFAULT 0,
    AddedBy         varchar(50),
    AddedDate       timestamp NOT NULL DEFAULT now()
);

-- Pattern id 0 gives every pattern. Columns 3 to 33 are the days, as the pages read them.
CREATE FUNCTION TA_SP_SelectPatternDetails(PatternId int)
RETURNS TABLE("ShiftPattern_Id" int, "Pattern_Name" text, "Shift_days" int, "Day1_Shift" int, "Day2_Shift" int, "Day3_Shift" int, "Day4_Shift" int, "Day5_Shift" int, "Day6_Shift" int, "Day7_Shift" int, "Day8_Shift" int, "Day9_Shift" int, "Day10_Shift" int, "Day11_Shift" int, "Day12_Shift" int, "Day13_Shift" int, "Day14_Shift" int, "Day15_Shift" int, "Day16_Shift" int, "Day17_Shift" int, "Day18_Shift" int, "Day19_Shift" int, "Day20_Shift" int, "Day21_Shift" int, "Day22_Shift" int, "Day23_Shift" int, "Day24_Shift" int, "Day25_Shift" int, "Day26_Shift" int, "Day27_Shift" int, "Day28_Shift" int, "Day29_Shift" int, "Day30_Shift" int, "Day31_Shift" int,
              "Level_Id" int, "Name" text, "IsDeleted" boolean, "AddedBy" text, "AddedDate" timestamp)
LANGUAGE sql AS $$
    SELECT p.ShiftPattern_Id, p.Pattern_Name::text, p.Shift_days, p.Day1_Shift, p.Day2_Shift, p.Day3_Shift, p.Day4_Shift, p.Day5_Shift, p.Day6_Shift, p.Day7_Shift, p.Day8_Shift, p.Day9_Shift, p.Day10_Shift, p.Day11_Shift, p.Day12_Shift, p.Day13_Shift, p.Day14_Shift, p.Day15_Shift, p.Day16_Shift, p.Day17_Shift, p.Day18_Shift, p.Day19_Shift, p.Day20_Shift, p.Day21_Shift, p.Day22_Shift, p.Day23_Shift, p.Day24_Shift, p.Day25_Shift, p.Day26_Shift, p.Day27_Shift, p.Day28_Shift, p.Day29_Shift, p.Day30_Shift, p.Day31_Shift,
           p.Level_Id, coalesce(o.LevelName, '')::text, p.IsDeleted = 1, p.AddedBy::text, p.AddedDate
    FROM TA_Tbl_ShiftPattern p LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.Level_Id
    WHERE TA_SP_SelectPatternDetails.PatternId = 0 OR p.ShiftPattern_Id = TA_SP_SelectPatternDetails.PatternId
    ORDER BY p.IsDeleted, p.Pattern_Name;
$$;

CREATE FUNCTION TA_SP_SelectRosterPatterns()
RETURNS TABLE("Pattern1" int, "Pattern2" int, "Pattern3" int, "Pattern4" int, "Pattern5" int, "Pattern6" int, "Pattern7" int, "Pattern8" int, "Pattern9" int, "Pattern10" int) LANGUAGE sql AS $$
    SELECT r.Pattern1, r.Pattern2, r.Pattern3, r.Pattern4, r.Pattern5, r.Pattern6, r.Pattern7, r.Pattern8, r.Pattern9, r.Pattern10 FROM TA_Tbl_ShiftRoaster r WHERE r.IsDeleted = 0;
$$;

-- The live rosters the group sees (by its level rights when it has any), with their patterns.
CREATE FUNCTION TA_SP_SelectShiftRoaster(UserGroupName text, LevelRights text, ParentLevelId int)
RETURNS TABLE("ShiftRoaster_Id" int, "ShiftRoaster_Name" text, "Level_Id" int, "Pattern1" int, "Pattern2" int, "Pattern3" int, "Pattern4" int, "Pattern5" int, "Pattern6" int, "Pattern7" int, "Pattern8" int, "Pattern9" int, "Pattern10" int)
LANGUAGE sql AS $$
    SELECT r.ShiftRoaster_Id, r.ShiftRoaster_Name::text, r.Level_Id, r.Pattern1, r.Pattern2, r.Pattern3, r.Pattern4, r.Pattern5, r.Pattern6, r.Pattern7, r.Pattern8, r.Pattern9, r.Pattern10
    FROM TA_Tbl_ShiftRoaster r
    WHERE r.IsDeleted = 0 AND (coalesce(TA_SP_SelectShiftRoaster.ParentLevelId, 0) = 0 OR r.Level_Id = TA_SP_SelectShiftRoaster.ParentLevelId)
    ORDER BY r.ShiftRoaster_Name;
$$;

CREATE FUNCTION TA_SP_SelectShiftForShiftPattern(CompanyId int)
RETURNS TABLE("Shift_Id" int, "Shift_ShortName" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT s.Shift_Id, s.Shift_ShortName::text FROM TA_Tbl_Shift s
    WHERE s.IsDeleted = 0 AND (TA_SP_SelectShiftForShiftPattern.CompanyId = 0 OR s.Level_Id = TA_SP_SelectShiftForShiftPattern.CompanyId)
    ORDER BY s.Shift_ShortName;
END $$;

CREATE FUNCTION TA_SP_SelectShiftName(ShiftId int)
RETURNS TABLE("Shift_Id" int, "Shift_Name" text, "Shift_ShortName" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT s.Shift_Id, s.Shift_Name::text, s.Shift_ShortName::text FROM TA_Tbl_Shift s
    WHERE TA_SP_SelectShiftName.ShiftId = 0 OR s.Shift_Id = TA_SP_SelectShiftName.ShiftId
    ORDER BY s.Shift_Id;
END $$;

-- Adds a pattern unless the company has a live one of that name; returns that count. DayShifts
-- holds the shift of each day in order, comma-separated.
CREATE FUNCTION TA_SP_InsertShiftPattern(CompanyId int, PatternName text, ShiftDays int, DayShifts text, AddedBy int)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_count int;
    v_days text[] := string_to_array(DayShifts, ',');
BEGIN
    SELECT count(*) INTO v_count FROM TA_Tbl_ShiftPattern p
    WHERE p.IsDeleted = 0 AND p.Level_Id = CompanyId AND lower(p.Pattern_Name) = lower(trim(PatternName));
    IF v_count = 0 THEN
        INSERT INTO TA_Tbl_ShiftPattern (Pattern_Name, Shift_days, Level_Id, AddedBy) VALUES (trim(PatternName), ShiftDays, CompanyId, AddedBy)
        RETURNING ShiftPattern_Id INTO v_count;
        UPDATE TA_Tbl_ShiftPattern SET
        Day1_Shift = coalesce(v_days[1], '0')::int,
        Day2_Shift = coalesce(v_days[2], '0')::int,
        Day3_Shift = coalesce(v_days[3], '0')::int,
        Day4_Shift = coalesce(v_days[4], '0')::int,
        Day5_Shift = coalesce(v_days[5], '0')::int,
        Day6_Shift = coalesce(v_days[6], '0')::int,
        Day7_Shift = coalesce(v_days[7], '0')::int,
        Day8_Shift = coalesce(v_days[8], '0')::int,
        Day9_Shift = coalesce(v_days[9], '0')::int,
        Day10_Shift = coalesce(v_days[10], '0')::int,
        Day11_Shift = coalesce(v_days[11], '0')::int,
        Day12_Shift = coalesce(v_days[12], '0')::int,
        Day13_Shift = coalesce(v_days[13], '0')::int,
        Day14_Shift = coalesce(v_days[14], '0')::int,
        Day15_Shift = coalesce(v_days[15], '0')::int,
        Day16_Shift = coalesce(v_days[16], '0')::int,
        Day17_Shift = coalesce(v_days[17], '0')::int,
        Day18_Shift = coalesce(v_days[18], '0')::int,
        Day19_Shift = coalesce(v_days[19], '0')::int,
        Day20_Shift = coalesce(v_days[20], '0')::int,
        Day21_Shift = coalesce(v_days[21], '0')::int,
        Day22_Shift = coalesce(v_days[22], '0')::int,
        Day23_Shift = coalesce(v_days[23], '0')::int,
        Day24_Shift = coalesce(v_days[24], '0')::int,
        Day25_Shift = coalesce(v_days[25], '0')::int,
        Day26_Shift = coalesce(v_days[26], '0')::int,
        Day27_Shift = coalesce(v_days[27], '0')::int,
        Day28_Shift = coalesce(v_days[28], '0')::int,
        Day29_Shift = coalesce(v_days[29], '0')::int,
        Day30_Shift = coalesce(v_days[30], '0')::int,
        Day31_Shift = coalesce(v_days[31], '0')::int,
        Shift_days = ShiftDays
        WHERE ShiftPattern_Id = v_count;
        v_count := 0;
    END IF;
    RETURN v_count;
END $$;

CREATE FUNCTION TA_SP_DeleteShiftPattern(PatternId int)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_ShiftPattern p SET IsDeleted = 1 WHERE p.ShiftPattern_Id = TA_SP_DeleteShiftPattern.PatternId;
$$;

CREATE FUNCTION TA_SP_PermanentDeleteShiftPattern(PatternId int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_ShiftPattern p WHERE p.ShiftPattern_Id = TA_SP_PermanentDeleteShiftPattern.PatternId;
$$;

CREATE FUNCTION TA_SP_CheckShiftPattern_Restore(PatternId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ShiftPattern d JOIN TA_Tbl_ShiftPattern p
        ON p.IsDeleted = 0 AND p.Level_Id = d.Level_Id AND lower(p.Pattern_Name) = lower(d.Pattern_Name) AND p.ShiftPattern_Id <> d.ShiftPattern_Id
    WHERE d.ShiftPattern_Id = TA_SP_CheckShiftPattern_Restore.PatternId;
$$;

CREATE FUNCTION TA_SP_CheckShiftPattern_Delete(ShiftId int)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*)::int FROM TA_Tbl_Shift s WHERE s.Shift_Id = TA_SP_CheckShiftPattern_Delete.ShiftId AND s.IsDeleted = 1);
END $$;

CREATE FUNCTION TA_SP_RestoreShiftPattern(PatternIds text)
RETURNS void LANGUAGE sql AS $$
    UPDATE TA_Tbl_ShiftPattern p SET IsDeleted = 0
    WHERE p.ShiftPattern_Id::text = ANY (string_to_array(replace(TA_SP_RestoreShiftPattern.PatternIds, ' ', ''), ','));
$$;

-- Two shifts overlap when the second starts before the first ends (the first ending past
-- midnight counts on the next day). An id that is no shift (Off, -1) overlaps nothing: one row of 0.
CREATE FUNCTION TA_SP_CheckShiftOverLapping(ShiftId1 int, ShiftId2 int)
RETURNS TABLE("ShiftOverLapping" int, "Shift1" text, "Shift2" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT CASE WHEN s1.Shift_EndTime::time < s1.Shift_StartTime::time
                 AND s2.Shift_StartTime::time < s1.Shift_EndTime::time THEN 1 ELSE 0 END,
           s1.Shift_ShortName::text, s2.Shift_ShortName::text
    FROM TA_Tbl_Shift s1, TA_Tbl_Shift s2
    WHERE s1.Shift_Id = TA_SP_CheckShiftOverLapping.ShiftId1 AND s2.Shift_Id = TA_SP_CheckShiftOverLapping.ShiftId2;
    IF NOT FOUND THEN RETURN QUERY SELECT 0, NULL::text, NULL::text; END IF;
END $$;

-- The companies of TA_SP_SelectCompany (shift master); the screen type selects nothing further.
CREATE FUNCTION TA_SP_SelectCompanyWithApprovalSettings(UserGroupName text, LevelRights text, CompanyId int, Type text)
RETURNS TABLE("CompanyId" int, "CompanyName" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT * FROM TA_SP_SelectCompany(UserGroupName, LevelRights, CompanyId);
END $$;

-- ---------------------------------------------------------------------------------------------
-- Tax policies (M27): a policy per company (category, type, gender: 0 = all) with its TDS and
-- professional-tax slabs
-- ---------------------------------------------------------------------------------------------

CREATE TABLE TA_Tbl_TaxPolicy (
    TaxPolicy_Id     serial PRIMARY KEY,
    TaxPolicyName    varchar(200) NOT NULL,
    companyID        int NOT NULL DEFAULT 0,
    EmployeeCategory int NOT NULL DEFAULT 0,
    EmployeeType     int NOT NULL DEFAULT 0,
    Gender           varchar(10) NOT NULL DEFAULT '',
    IsDeleted        int NOT NULL DEFAULT 0,
    AddedBy          int,
    AddedDate        timestamp NOT NULL DEFAULT now()
);

CREATE TABLE TA_Tbl_TaxPolicy_TDS (
    TdsSlabId          serial PRIMARY KEY,
    TaxPolicy_Id       int NOT NULL REFERENCES TA_Tbl_TaxPolicy (TaxPolicy_Id) ON DELETE CASCADE,
    Tds_SlabNo         varchar(50),
    Tds_RangeFrom      bigint,
    Tds_RangeTo        bigint,
    Tds_Percentage     numeric(6, 2),
    Tds_CessPercentage numeric(6, 2)
);

CREATE TABLE TA_Tbl_TaxPolicy_Prof (
    ProfSlabId     serial PRIMARY KEY,
    TaxPolicy_Id   int NOT NULL REFERENCES TA_Tbl_TaxPolicy (TaxPolicy_Id) ON DELETE CASCADE,
    Prof_SlabName  varchar(50),
    Prof_RangeFrom bigint,
    Prof_RangeTO   bigint,
    Prof_Amount    numeric(14, 2),
    Prof_IsPercentage int NOT NULL DEFAULT 0
);

-- By tag: P (three result sets: the policy with the names of its company, category, type and
-- gender (empty = all), its TDS slabs, its professional-tax slabs), SL (the list), D (delete:
-- D_count rows deleted), CP (the live policy of that name), I (add: PolicyID), U (modify:
-- PolicyID). Gender is the
-- text of the page's choice (Both, Male, Female). It replaces the employee pages' temporary version.
DROP FUNCTION IF EXISTS TA_SP_InsertTaxPolicy(text, int);
CREATE FUNCTION TA_SP_InsertTaxPolicy(tag text, TaxPolicyID int DEFAULT 0, TaxPolicyName text DEFAULT NULL, companyID int DEFAULT 0,
    EmployeeCategory int DEFAULT 0, EmployeeType int DEFAULT 0, Gender text DEFAULT NULL, Employee_Id int DEFAULT NULL,
    TdsSlabCount int DEFAULT 0)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c1 refcursor; c2 refcursor; c3 refcursor;
    n int;
BEGIN
    IF tag = 'CP' THEN
        OPEN c1 FOR SELECT t.TaxPolicy_Id AS "TaxPolicy_Id" FROM TA_Tbl_TaxPolicy t
            WHERE t.IsDeleted = 0 AND lower(t.TaxPolicyName) = lower(trim(TaxPolicyName));
        RETURN NEXT c1;
        RETURN;
    ELSIF tag = 'I' THEN
        INSERT INTO TA_Tbl_TaxPolicy (TaxPolicyName, companyID, EmployeeCategory, EmployeeType, Gender, AddedBy)
        VALUES (trim(TaxPolicyName), companyID, EmployeeCategory, EmployeeType, coalesce(Gender, ''), Employee_Id)
        RETURNING TA_Tbl_TaxPolicy.TaxPolicy_Id INTO n;
        OPEN c1 FOR SELECT n AS "PolicyID";
        RETURN NEXT c1;
        RETURN;
    ELSIF tag = 'U' THEN
        UPDATE TA_Tbl_TaxPolicy t SET TaxPolicyName = trim(TA_SP_InsertTaxPolicy.TaxPolicyName), companyID = TA_SP_InsertTaxPolicy.companyID,
            EmployeeCategory = TA_SP_InsertTaxPolicy.EmployeeCategory, EmployeeType = TA_SP_InsertTaxPolicy.EmployeeType,
            Gender = coalesce(TA_SP_InsertTaxPolicy.Gender, '')
        WHERE t.TaxPolicy_Id = TaxPolicyID;
        OPEN c1 FOR SELECT TaxPolicyID AS "PolicyID";
        RETURN NEXT c1;
        RETURN;
    ELSIF tag = 'SL' THEN
        OPEN c1 FOR SELECT t.TaxPolicy_Id AS "TaxPolicy_Id", t.TaxPolicyName AS "TaxPolicyName",
                coalesce(o.LevelName, '') AS "CompanyName", CASE WHEN t.IsDeleted = 1 THEN 'True' ELSE 'False' END AS "IsDeleted"
            FROM TA_Tbl_TaxPolicy t LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = t.companyID
            ORDER BY t.IsDeleted, t.TaxPolicyName;
        RETURN NEXT c1;
        RETURN;
    ELSIF tag = 'D' THEN
        UPDATE TA_Tbl_TaxPolicy t SET IsDeleted = 1 WHERE t.TaxPolicy_Id = TaxPolicyID AND t.IsDeleted = 0;
        GET DIAGNOSTICS n = ROW_COUNT;
        OPEN c1 FOR SELECT n AS "D_count";
        RETURN NEXT c1;
        RETURN;
    ELSIF tag <> 'P' THEN
        RAISE EXCEPTION 'Unknown tag %', tag;
    END IF;
    OPEN c1 FOR SELECT coalesce(o.LevelName, '') AS "CompanyName", t.TaxPolicyName AS "TaxPolicyName",
            coalesce(c.CategoryName, '') AS "EmployeeCategorys", coalesce(ty.TypeName, '') AS "EmployeeTypes",
            CASE WHEN t.Gender IN ('Male', 'Female') THEN t.Gender::text ELSE '' END AS "Gender",
            t.companyID AS "companyid", t.EmployeeCategory AS "EmployeeCategory", t.EmployeeType AS "EmployeeType"
        FROM TA_Tbl_TaxPolicy t
        LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = t.companyID
        LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = t.EmployeeCategory
        LEFT JOIN TA_Tbl_EmployeeType ty ON ty.TypeId = t.EmployeeType
        WHERE t.TaxPolicy_Id = TaxPolicyID;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT s.Tds_SlabNo AS "Tds_SlabNo", s.Tds_RangeFrom AS "Tds_RangeFrom", s.Tds_RangeTo AS "Tds_RangeTo",
            s.Tds_Percentage AS "Tds_Percentage", s.Tds_CessPercentage AS "Tds_CessPercentage"
        FROM TA_Tbl_TaxPolicy_TDS s WHERE s.TaxPolicy_Id = TaxPolicyID ORDER BY s.TdsSlabId;
    RETURN NEXT c2;
    OPEN c3 FOR SELECT s.Prof_SlabName AS "Prof_SlabName", s.Prof_RangeFrom AS "Prof_RangeFrom", s.Prof_RangeTO AS "Prof_RangeTO",
            s.Prof_Amount AS "Prof_Amount", s.Prof_IsPercentage AS "IsPercentage"
        FROM TA_Tbl_TaxPolicy_Prof s WHERE s.TaxPolicy_Id = TaxPolicyID ORDER BY s.ProfSlabId;
    RETURN NEXT c3;
END $$;

-- ---------------------------------------------------------------------------------------------
-- Shift rosters (M11)
-- ---------------------------------------------------------------------------------------------

-- Roster id 0 gives every roster, deleted ones included.
CREATE FUNCTION TA_SP_GetShiftRoasterDetailsById(ShiftRoasterId int)
RETURNS TABLE("ShiftRoaster_Id" int, "ShiftRoaster_Name" text, "NumberOfPatterns" int, "Pattern1" int, "Pattern2" int, "Pattern3" int, "Pattern4" int, "Pattern5" int, "Pattern6" int, "Pattern7" int, "Pattern8" int, "Pattern9" int, "Pattern10" int,
              "Level_Id" int, "Name" text, "IsDeleted" text)
LANGUAGE sql AS $$
    SELECT r.ShiftRoaster_Id, r.ShiftRoaster_Name::text, r.NumberOfPatterns, r.Pattern1, r.Pattern2, r.Pattern3, r.Pattern4, r.Pattern5, r.Pattern6, r.Pattern7, r.Pattern8, r.Pattern9, r.Pattern10,
           r.Level_Id, coalesce(o.LevelName, '')::text, CASE WHEN r.IsDeleted = 1 THEN 'True' ELSE 'False' END
    FROM TA_Tbl_ShiftRoaster r LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = r.Level_Id
    WHERE TA_SP_GetShiftRoasterDetailsById.ShiftRoasterId = 0 OR r.ShiftRoaster_Id = TA_SP_GetShiftRoasterDetailsById.ShiftRoasterId
    ORDER BY r.IsDeleted, r.ShiftRoaster_Name;
$$;

-- The live patterns of a company for the roster pickers: ShiftPattern_Id, Pattern_Name.
CREATE FUNCTION TA_SP_SelectShiftPatternForShiftRoster(CompanyId int)
RETURNS TABLE("ShiftPattern_Id" int, "Pattern_Name" text) LANGUAGE sql AS $$
    SELECT p.ShiftPattern_Id, p.Pattern_Name::text FROM TA_Tbl_ShiftPattern p
    WHERE p.IsDeleted = 0 AND p.Level_Id = TA_SP_SelectShiftPatternForShiftRoster.CompanyId ORDER BY p.Pattern_Name;
$$;

-- Every live pattern the group sees (of the level given, 0 = all): ShiftPattern_Id, Pattern_Name.
CREATE FUNCTION TA_SP_SelectShiftPattern(UserGroupName text, LevelRights text, ParentLevelId int)
RETURNS TABLE("ShiftPattern_Id" int, "Pattern_Name" text) LANGUAGE sql AS $$
    SELECT p.ShiftPattern_Id, p.Pattern_Name::text FROM TA_Tbl_ShiftPattern p
    WHERE p.IsDeleted = 0 AND (coalesce(TA_SP_SelectShiftPattern.ParentLevelId, 0) = 0 OR p.Level_Id = TA_SP_SelectShiftPattern.ParentLevelId)
    ORDER BY p.ShiftPattern_Id;
$$;

-- Live rosters of the company with that name other than the roster given.
CREATE FUNCTION TA_SP_CheckShiftRoasterNameUpdate(CompanyId int, ShiftRoasterName text, ShiftRoasterId int)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_ShiftRoaster r
    WHERE r.IsDeleted = 0 AND r.Level_Id = TA_SP_CheckShiftRoasterNameUpdate.CompanyId
      AND lower(r.ShiftRoaster_Name) = lower(trim(TA_SP_CheckShiftRoasterNameUpdate.ShiftRoasterName))
      AND r.ShiftRoaster_Id <> TA_SP_CheckShiftRoasterNameUpdate.ShiftRoasterId;
$$;

-- Roster id 0 adds a roster, another id changes it.
CREATE FUNCTION TA_SP_UpdateShiftRoaster(CompanyId int, ShiftRoasterId int, ShiftRoasterName text, NumberOfPatterns int,
    Pattern1 int, Pattern2 int, Pattern3 int, Pattern4 int, Pattern5 int, Pattern6 int, Pattern7 int, Pattern8 int, Pattern9 int, Pattern10 int, AddedBy text)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF ShiftRoasterId = 0 THEN
        INSERT INTO TA_Tbl_ShiftRoaster (Level_Id, ShiftRoaster_Name, NumberOfPatterns, Pattern1, Pattern2, Pattern3, Pattern4, Pattern5, Pattern6, Pattern7, Pattern8, Pattern9, Pattern10, AddedBy)
        VALUES (CompanyId, trim(ShiftRoasterName), NumberOfPatterns, TA_SP_UpdateShiftRoaster.Pattern1, TA_SP_UpdateShiftRoaster.Pattern2, TA_SP_UpdateShiftRoaster.Pattern3, TA_SP_UpdateShiftRoaster.Pattern4, TA_SP_UpdateShiftRoaster.Pattern5, TA_SP_UpdateShiftRoaster.Pattern6, TA_SP_UpdateShiftRoaster.Pattern7, TA_SP_UpdateShiftRoaster.Pattern8, TA_SP_UpdateShiftRoaster.Pattern9, TA_SP_UpdateShiftRoaster.Pattern10, AddedBy);
    ELSE
        UPDATE TA_Tbl_ShiftRoaster SET Level_Id = TA_SP_UpdateShiftRoaster.CompanyId,
            ShiftRoaster_Name = trim(TA_SP_UpdateShiftRoaster.ShiftRoasterName),
            NumberOfPatterns = TA_SP_UpdateShiftRoaster.NumberOfPatterns, Pattern1 = TA_SP_UpdateShiftRoaster.Pattern1, Pattern2 = TA_SP_UpdateShiftRoaster.Pattern2, Pattern3 = TA_SP_UpdateShiftRoaster.Pattern3, Pattern4 = TA_SP_UpdateShiftRoaster.Pattern4, Pattern5 = TA_SP_UpdateShiftRoaster.Pattern5, Pattern6 = TA_SP_UpdateShiftRoaster.Pattern6, Pattern7 = TA_SP_UpdateShiftRoaster.Pattern7, Pattern8 = TA_SP_UpdateShiftRoaster.Pattern8, Pattern9 = TA_SP_UpdateShiftRoaster.Pattern9, Pattern10 = TA_SP_UpdateShiftRoaster.Pattern10
        WHERE TA_Tbl_ShiftRoaster.ShiftRoaster_Id = TA_SP_UpdateShiftRoaster.ShiftRoasterId;
    END IF;
END $$;

-- Deletes the rosters of the comma-separated ids: marked deleted, or for good when Permanent.
CREATE FUNCTION TA_SP_DeleteShiftRoaster(ShiftRoasterIds text, Permanent boolean)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF Permanent THEN
        DELETE FROM TA_Tbl_ShiftRoaster r WHERE r.ShiftRoaster_Id::text = ANY (string_to_array(replace(ShiftRoasterIds, ' ', ''), ','));
    ELSE
        UPDATE TA_Tbl_ShiftRoaster r SET IsDeleted = 1 WHERE r.ShiftRoaster_Id::text = ANY (string_to_array(replace(ShiftRoasterIds, ' ', ''), ','));
    END IF;
END $$;

-- Restores the deleted rosters of the ids unless a live roster of the company has the name:
-- one row, "Exists" or "Restored".
CREATE FUNCTION TA_SP_RestoreShiftRoaster(ShiftRoasterIds text)
RETURNS TABLE("Status" text) LANGUAGE plpgsql AS $$
DECLARE
    v_ids text[] := string_to_array(replace(ShiftRoasterIds, ' ', ''), ',');
BEGIN
    IF EXISTS (SELECT 1 FROM TA_Tbl_ShiftRoaster d JOIN TA_Tbl_ShiftRoaster r
               ON r.IsDeleted = 0 AND r.Level_Id = d.Level_Id AND lower(r.ShiftRoaster_Name) = lower(d.ShiftRoaster_Name)
               WHERE d.ShiftRoaster_Id::text = ANY (v_ids)) THEN
        RETURN QUERY SELECT 'Exists'::text;
        RETURN;
    END IF;
    UPDATE TA_Tbl_ShiftRoaster r SET IsDeleted = 0 WHERE r.ShiftRoaster_Id::text = ANY (v_ids);
    RETURN QUERY SELECT 'Restored'::text;
END $$;

-- A slab of a tax policy by tag: TDS adds a TDS slab (salary range, TDS and cess percentages),
-- PROF a professional-tax slab (salary range and the tax, an amount or with ProfISFlag 1 a
-- percentage, given as text; empty = 0); UTS and UPS save the slab of that name (added when the
-- policy has none), TDD and PSD delete it.
CREATE FUNCTION TA_SP_InsertTaxSlabValues(tag text, TaxPolicyId int, TDSSlabName text DEFAULT NULL, TDSSalaryFrom bigint DEFAULT NULL,
    TDSSalaryTO bigint DEFAULT NULL, TDSPercentage numeric DEFAULT NULL, TDSCessPercentage numeric DEFAULT NULL,
    ProfSlabName text DEFAULT NULL, ProfSalaryFrom bigint DEFAULT NULL, ProfSalaryTo bigint DEFAULT NULL,
    ProfTaxAmount text DEFAULT NULL, ProfTaxPercentage text DEFAULT NULL, ProfISFlag int DEFAULT 0)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_tax numeric := coalesce(nullif(trim(coalesce(ProfTaxAmount, ProfTaxPercentage)), ''), '0')::numeric;
BEGIN
    IF tag IN ('UTS', 'TDD') THEN
        DELETE FROM TA_Tbl_TaxPolicy_TDS s WHERE s.TaxPolicy_Id = TaxPolicyId AND s.Tds_SlabNo = TDSSlabName;
    ELSIF tag IN ('UPS', 'PSD') THEN
        DELETE FROM TA_Tbl_TaxPolicy_Prof s WHERE s.TaxPolicy_Id = TaxPolicyId AND s.Prof_SlabName = ProfSlabName;
    ELSIF tag NOT IN ('TDS', 'PROF') THEN
        RAISE EXCEPTION 'Unknown tag %', tag;
    END IF;
    IF tag IN ('TDS', 'UTS') THEN
        INSERT INTO TA_Tbl_TaxPolicy_TDS (TaxPolicy_Id, Tds_SlabNo, Tds_RangeFrom, Tds_RangeTo, Tds_Percentage, Tds_CessPercentage)
        VALUES (TaxPolicyId, TDSSlabName, TDSSalaryFrom, TDSSalaryTO, TDSPercentage, TDSCessPercentage);
    ELSIF tag IN ('PROF', 'UPS') THEN
        INSERT INTO TA_Tbl_TaxPolicy_Prof (TaxPolicy_Id, Prof_SlabName, Prof_RangeFrom, Prof_RangeTO, Prof_Amount, Prof_IsPercentage)
        VALUES (TaxPolicyId, ProfSlabName, ProfSalaryFrom, ProfSalaryTo, v_tax, ProfISFlag);
    END IF;
END $$;

-- The live shifts (of a company, 0 = all) for the pattern builders.
CREATE FUNCTION TA_SP_SelectShiftForPatterns(UserGroupName text, LevelRights text, CompanyId int)
RETURNS TABLE("Shift_Id" int, "Shift_Name" text, "Shift_ShortName" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT s.Shift_Id, s.Shift_Name::text, s.Shift_ShortName::text FROM TA_Tbl_Shift s
    WHERE s.IsDeleted = 0 AND (TA_SP_SelectShiftForPatterns.CompanyId = 0 OR s.Level_Id = TA_SP_SelectShiftForPatterns.CompanyId)
    ORDER BY s.Shift_Name;
END $$;

