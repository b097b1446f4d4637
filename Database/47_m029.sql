-- m029: shared lookups (S05), conveyance allowances (M28), transport (M29).

-------------------------------------------------------------------------------------------------
-- S05 shared lookups
-------------------------------------------------------------------------------------------------

-- The live employee with this code that the signed-in user may see: within the level ids given
-- (comma-separated; all when empty) and under ParentLevelId when it is not 0.
CREATE OR REPLACE FUNCTION TA_SP_SelectEmpName(EmpAutoId int, EmpCode text, UserGroupName text, GradeLevel text,
    LevelIds text, ParentLevelId int, IsFrom text)
RETURNS TABLE("Employee Name" text, "Employee_Id" int, "TitleName" text, "ReportingTo_Name" text,
              "LeaveApproval_Name" text, "DepartmentName" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT (e.Employee_FirstName || coalesce(' ' || e.Employee_LastName, ''))::text, e.Employee_Id,
           coalesce(d.TitleName, '')::text,
           coalesce(r.Employee_FirstName || coalesce(' ' || r.Employee_LastName, ''), '')::text,
           coalesce(a.Employee_FirstName || coalesce(' ' || a.Employee_LastName, ''), '')::text,
           coalesce(o.LevelName, '')::text
    FROM TA_Tbl_Employee e
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    LEFT JOIN TA_Tbl_Employee r ON r.Employee_Id = e.Reporting_To
    LEFT JOIN TA_Tbl_Employee a ON a.Employee_Id = e.Leave_Sanc_Authority
    LEFT JOIN LATERAL (SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = e.Employee_Id
                       ORDER BY el.EffectiveDate DESC NULLS LAST, el.EmployeeLevelId DESC LIMIT 1) lv ON true
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = lv.LevelId
    WHERE lower(e.Employee_Code_Id) = lower(trim(EmpCode)) AND e.IsDeleted = 0
      AND (coalesce(LevelIds, '') = '' OR lv.LevelId::text = ANY (string_to_array(replace(LevelIds, ' ', ''), ',')))
      AND (coalesce(TA_SP_SelectEmpName.ParentLevelId, 0) = 0 OR lv.LevelId IN (
            WITH RECURSIVE t AS (SELECT TA_SP_SelectEmpName.ParentLevelId AS id
                                 UNION SELECT c.LevelId FROM TA_Tbl_Org_Levels c JOIN t ON c.ParentLevelId = t.id)
            SELECT t.id FROM t));
END $$;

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
    CAPolicy_Id      serial PRIMARY KEY,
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
-- id), I (add), U (modify), D (delete: D_count rows deleted). One result set each.
CREATE OR REPLACE FUNCTION TA_SP_InsertandupdateConveyancePolicyDetails(tag text, CAPolicyName text DEFAULT NULL,
    CAPolicyid int DEFAULT 0, companyID int DEFAULT 0, EmployeeCategory int DEFAULT 0, EmployeeType int DEFAULT 0,
    Gender text DEFAULT '0', CAAmount bigint DEFAULT 0, CAPercentage numeric DEFAULT 0, CAFixAmount int DEFAULT 0)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    c refcursor;
    n int;
BEGIN
    IF tag = 'PolicyName' THEN
        OPEN c FOR SELECT p.CAPolicy_Id AS "CAPolicy_Id" FROM TA_Tbl_ConveyancePolicy p
            WHERE p.IsDeleted = 0 AND lower(p.ConPolicyName) = lower(trim(CAPolicyName));
    ELSIF tag = 'SL' THEN
        OPEN c FOR SELECT p.CAPolicy_Id AS "PFESI_Id", p.ConPolicyName AS "ConPolicyName",
                coalesce(o.LevelName, '') AS "CompanyName", p.conAmount AS "conAmount", p.LimitAmount AS "LimitAmount",
                CASE WHEN p.IsDeleted = 1 THEN 'True' ELSE 'False' END AS "IsDeleted"
            FROM TA_Tbl_ConveyancePolicy p LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.companyID
            ORDER BY p.IsDeleted, p.ConPolicyName;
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
        WHERE p.CAPolicy_Id = CAPolicyid;
        OPEN c FOR SELECT 1 AS "Result";
    ELSIF tag = 'D' THEN
        UPDATE TA_Tbl_ConveyancePolicy p SET IsDeleted = 1, ModifiedDate = now() WHERE p.CAPolicy_Id = CAPolicyid AND p.IsDeleted = 0;
        GET DIAGNOSTICS n = ROW_COUNT;
        OPEN c FOR SELECT n AS "D_count";
    ELSE
        RAISE EXCEPTION 'Unknown tag %', tag;
    END IF;
    RETURN NEXT c;
END $$;

-- Type P: one policy with the names of its company, category and type (empty = all).
CREATE OR REPLACE FUNCTION TA_SP_SelectConveyancePolicyDetails(Type text, Policy_Id bigint, UserGroupName text DEFAULT NULL)
RETURNS TABLE("CAPolicy_Id" int, "companyID" int, "CompanyName" text, "ConPolicyName" text, "EmployeeCategory" int,
              "EmployeeCategorys" text, "EmployeeType" int, "EmployeeTypes" text, "Gender" text, "Con_type" text,
              "conAmount" bigint, "conPercentage" numeric, "LimitAmount" int, "IsDeleted" int)
LANGUAGE sql AS $$
    SELECT p.CAPolicy_Id, p.companyID, coalesce(o.LevelName, '')::text, p.ConPolicyName::text, p.EmployeeCategory,
           coalesce(c.CategoryName, '')::text, p.EmployeeType, coalesce(t.TypeName, '')::text, p.Gender::text,
           p.Con_type::text, p.conAmount, p.conPercentage, p.LimitAmount, p.IsDeleted
    FROM TA_Tbl_ConveyancePolicy p
    LEFT JOIN TA_Tbl_Org_Levels o ON o.LevelId = p.companyID
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = p.EmployeeCategory
    LEFT JOIN TA_Tbl_EmployeeType t ON t.TypeId = p.EmployeeType
    WHERE p.CAPolicy_Id = TA_SP_SelectConveyancePolicyDetails.Policy_Id
      AND (p.IsDeleted = 0 OR UserGroupName = 'SuperAdmin');
$$;
