-- BORROWED by m029 until the owners' modules land; the lead reconciles and drops this file at merge.
-- m021's permanent delete of policies, with the conveyance policies (type PermentDeleteCAPolicy,
-- as the conveyance list names it) added; the other branches are m021's verbatim.
CREATE OR REPLACE FUNCTION TA_SP_PermanentDeletePolicy(Type text, PolicyId text)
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

-- The successive-day limit of leave per organisation entry (leave settings, not yet landed).
CREATE TABLE IF NOT EXISTS TA_Tbl_LeaveSuccessiveDays (
    LevelId        int PRIMARY KEY,
    SuccessiveDays int NOT NULL DEFAULT 0
);
CREATE OR REPLACE FUNCTION TA_SP_GetSuccessiveDaysCount(LevelId int)
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce((SELECT s.SuccessiveDays FROM TA_Tbl_LeaveSuccessiveDays s WHERE s.LevelId = $1), 0);
$$;
