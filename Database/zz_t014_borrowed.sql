-- Borrowed (t014): m021's shift pattern and roster tables and its overlap check, as on branch m021,
-- so the shift allocation runs before m021 lands. The lead drops this file at merge.

CREATE TABLE IF NOT EXISTS TA_Tbl_ShiftPattern (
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
CREATE TABLE IF NOT EXISTS TA_Tbl_ShiftRoaster (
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

-- Two shifts overlap when the second starts before the first ends (the first ending past
-- midnight counts on the next day).
CREATE OR REPLACE FUNCTION TA_SP_CheckShiftOverLapping(ShiftId1 int, ShiftId2 int)
RETURNS TABLE("ShiftOverLapping" int, "Shift1" text, "Shift2" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT CASE WHEN s1.Shift_EndTime::time < s1.Shift_StartTime::time
                 AND s2.Shift_StartTime::time < s1.Shift_EndTime::time THEN 1 ELSE 0 END,
           s1.Shift_ShortName::text, s2.Shift_ShortName::text
    FROM TA_Tbl_Shift s1, TA_Tbl_Shift s2
    WHERE s1.Shift_Id = TA_SP_CheckShiftOverLapping.ShiftId1 AND s2.Shift_Id = TA_SP_CheckShiftOverLapping.ShiftId2;
END $$;
