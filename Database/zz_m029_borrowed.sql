-- BORROWED by m029 until the owners' modules land; the lead reconciles and drops this file at merge.
-- The successive-day limit of leave per organisation entry (leave settings, not yet landed).
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveSuccessiveDays (
    LevelId        int PRIMARY KEY,
    SuccessiveDays int NOT NULL DEFAULT 0
);
CREATE OR REPLACE FUNCTION TA_SP_GetSuccessiveDaysCount(LevelId int)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT s.SuccessiveDays FROM TA_Tbl_LeaveSuccessiveDays s WHERE s.LevelId = $1), 0);
$$;
