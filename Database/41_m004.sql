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
