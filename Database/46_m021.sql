-- Masters of part m021: user groups and their dashboard and level rights (M23).

-- ---------------------------------------------------------------------------------------------
-- User groups (M23)
-- ---------------------------------------------------------------------------------------------

-- ReportsBasedOn holds 'True' when the group's reports follow the reporting-to mapping and
-- 'False' when they follow the level rights, as the pages read it (Convert.ToBoolean, "False").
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
        VALUES (GroupName, HasSpecialRights, CASE WHEN ReportsBasedOn = 1 THEN 'True' ELSE 'False' END,
                IndividualUsers, IsDeleted, AllowLeaveApprovalPastEntry, AddedBy, AddedDate);
    ELSE
        IF EXISTS (SELECT 1 FROM TA_Tbl_Usergroup g WHERE g.IsDeleted = 0 AND g.groupId <> GroupId
                   AND lower(g.groupName) = lower(trim(GroupName))) THEN
            RAISE EXCEPTION 'Group name already exists';
        END IF;
        UPDATE TA_Tbl_Usergroup g
        SET groupName = TA_SP_InsertUserGroup.GroupName, hasSpecialRights = TA_SP_InsertUserGroup.HasSpecialRights,
            ReportsBasedOn = CASE WHEN TA_SP_InsertUserGroup.ReportsBasedOn = 1 THEN 'True' ELSE 'False' END,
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
           coalesce(g.ReportsBasedOn, '') = 'True', g.AllowLeaveApprovalPastEntry = 1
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
