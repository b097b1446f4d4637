-- BORROWED by m029 until the owners' modules land; the lead reconciles and drops this file at merge.
-- Employee columns, designations, states and cities as the employee helper (m019) defines them;
-- its lookup functions verbatim.
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Designation_Id int;
ALTER TABLE TA_Tbl_Employee ADD COLUMN IF NOT EXISTS Bus_Id int;
CREATE TABLE IF NOT EXISTS TA_Tbl_State (
    ID        serial PRIMARY KEY,
    CountryId int NOT NULL,
    Title     varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TA_Tbl_City (
    ID        serial PRIMARY KEY,
    StateId   int NOT NULL,
    Title     varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);
CREATE OR REPLACE FUNCTION TA_SP_SelectStates(Country int DEFAULT NULL)
RETURNS TABLE("ID" int, "Title" varchar) LANGUAGE sql AS $$
    SELECT s.ID, s.Title FROM TA_Tbl_State s WHERE s.CountryId = Country AND s.IsDeleted = 0 ORDER BY s.Title;
$$;
CREATE OR REPLACE FUNCTION TA_SP_SelectCities(State int DEFAULT NULL)
RETURNS TABLE("ID" int, "Title" varchar) LANGUAGE sql AS $$
    SELECT c.ID, c.Title FROM TA_Tbl_City c WHERE c.StateId = State AND c.IsDeleted = 0 ORDER BY c.Title;
$$;
CREATE OR REPLACE FUNCTION TA_SP_select_Designationdetails(LevelID int DEFAULT NULL)
RETURNS TABLE("TitleId" int, "TitleName" varchar) LANGUAGE sql AS $$
    SELECT d.TitleId, d.TitleName FROM TA_Tbl_Designation d WHERE d.IsDeleted = 0 ORDER BY d.TitleName;
$$;
CREATE OR REPLACE FUNCTION TA_SP_SelectReportingPerson(TitleID int DEFAULT NULL)
RETURNS TABLE("Employee_Id" int, "Employee_FirstName" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_FirstName || coalesce(' ' || e.Employee_LastName, '') || ' (' || e.Employee_Code_Id || ')'
    FROM TA_Tbl_Employee e WHERE e.IsDeleted = 0 AND e.Employee_Status = 'Active' ORDER BY e.Employee_FirstName;
$$;

-- PF/ESI policies (M26, m021): the table as m021 defines it; the organisation lookup asks for the
-- policies of a company with tag S and LevelID, which m021's function (tag and policy fields,
-- no LevelID) does not take: this overload answers that call.
CREATE TABLE IF NOT EXISTS TA_Tbl_PFESIPolicy (
    PFESI_Id         serial PRIMARY KEY,
    PFESI_PolicyName varchar(200) NOT NULL,
    companyID        int NOT NULL DEFAULT 0,
    IsDeleted        int NOT NULL DEFAULT 0
);
CREATE OR REPLACE FUNCTION TA_SP_InsertPFESIPolicyDetails(tag text, LevelID int)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    c refcursor;
BEGIN
    OPEN c FOR SELECT p.PFESI_Id AS "PFESI_Id", p.PFESI_PolicyName AS "PFESI_PolicyName"
        FROM TA_Tbl_PFESIPolicy p WHERE p.IsDeleted = 0 AND (LevelID = 0 OR p.companyID = LevelID)
        ORDER BY p.PFESI_PolicyName;
    RETURN NEXT c;
END $$;

-- m021's permanent delete of policies, with the conveyance policies (type PermentDeleteCAPolicy,
-- as the conveyance list names it) added; the other branches are m021's verbatim.
CREATE OR REPLACE FUNCTION TA_SP_PermanentDeletePolicy(Type text, PolicyId text)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF Type = 'PermentDeleteCAPolicy' THEN
        DELETE FROM TA_Tbl_ConveyancePolicy p
        WHERE p.IsDeleted = 1 AND p.CAPolicy_Id::text = ANY (string_to_array(replace(PolicyId, ' ', ''), ','));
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
