-- Employees (M01), their import (M02) and my profile (L05): the employee's own columns, family,
-- leave policies, profile requests, the import staging table, and the functions the employee
-- pages call. Every parameter has a default: SqlClient sends no parameter whose value is null
-- (no photo chosen, an unset text).

-- A date typed on the pages arrives as MM/dd/yyyy text (cls_Common.DateConvertion); empty is none.
CREATE OR REPLACE FUNCTION page_date(value text)
RETURNS date LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
    IF value IS NULL OR btrim(value) = '' THEN
        RETURN NULL;
    END IF;
    RETURN to_date(split_part(btrim(value), ' ', 1), 'MM/DD/YYYY');
END $$;

-- The employee's personal, official and payroll details.
ALTER TABLE TA_Tbl_Employee
    ADD COLUMN IF NOT EXISTS Employee_MiddleName varchar(100),
    ADD COLUMN IF NOT EXISTS Father_name         varchar(100),
    ADD COLUMN IF NOT EXISTS Mother_name         varchar(100),
    ADD COLUMN IF NOT EXISTS DateofBirth         date,
    ADD COLUMN IF NOT EXISTS DateofBirth_Record  date,
    ADD COLUMN IF NOT EXISTS Blood_Group         varchar(20),
    ADD COLUMN IF NOT EXISTS Contact_Address     varchar(500),
    ADD COLUMN IF NOT EXISTS Permanent_Address   varchar(500),
    ADD COLUMN IF NOT EXISTS Phone_Number        varchar(50),
    ADD COLUMN IF NOT EXISTS Mobile_Number       varchar(50),
    ADD COLUMN IF NOT EXISTS Gender              varchar(10),
    ADD COLUMN IF NOT EXISTS Marital_status      varchar(20),
    ADD COLUMN IF NOT EXISTS Nationality         varchar(100),
    ADD COLUMN IF NOT EXISTS ReligionId          int,
    ADD COLUMN IF NOT EXISTS Personal_mailid     varchar(200),
    ADD COLUMN IF NOT EXISTS Passport_No         varchar(50),
    ADD COLUMN IF NOT EXISTS Passport_expirydate date,
    ADD COLUMN IF NOT EXISTS Visa_No             varchar(50),
    ADD COLUMN IF NOT EXISTS Visa_expirydate     date,
    ADD COLUMN IF NOT EXISTS Vehicle_Type        varchar(50),
    ADD COLUMN IF NOT EXISTS Vehicle_No          varchar(50),
    ADD COLUMN IF NOT EXISTS Anniversary_Date    date,
    ADD COLUMN IF NOT EXISTS Native_Place        int,
    ADD COLUMN IF NOT EXISTS District            varchar(100),
    ADD COLUMN IF NOT EXISTS State               int,
    ADD COLUMN IF NOT EXISTS Country             int,
    ADD COLUMN IF NOT EXISTS Spouse_No           int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS Children_No         int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS DateOfJoining       date,
    ADD COLUMN IF NOT EXISTS Designation_Id      int,
    ADD COLUMN IF NOT EXISTS Bus_Id              int,
    ADD COLUMN IF NOT EXISTS Reporting_To        int,
    ADD COLUMN IF NOT EXISTS Leave_Sanc_Authority int,
    ADD COLUMN IF NOT EXISTS Prev_Experience     double precision,
    ADD COLUMN IF NOT EXISTS Basic_Salary        double precision,
    ADD COLUMN IF NOT EXISTS Hostel              boolean NOT NULL DEFAULT false,
    ADD COLUMN IF NOT EXISTS UserName            varchar(100),
    ADD COLUMN IF NOT EXISTS StaticIp            varchar(100),
    ADD COLUMN IF NOT EXISTS Qual_JoiningTime    varchar(200),
    ADD COLUMN IF NOT EXISTS Qual_Employment     varchar(200),
    ADD COLUMN IF NOT EXISTS OutDoorJob          int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS CompOff_Eligible    int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS OT_Eligible         int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS ESI_Eligible        int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS PF_Eligible         int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS Report_Exclude      int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS SwipeCardNo         varchar(50),
    ADD COLUMN IF NOT EXISTS CategoryId          int,
    ADD COLUMN IF NOT EXISTS TypeId              int,
    ADD COLUMN IF NOT EXISTS EPayEffectDate      date,
    ADD COLUMN IF NOT EXISTS EDesigEffectDate    date,
    ADD COLUMN IF NOT EXISTS LevelEffDate        date,
    ADD COLUMN IF NOT EXISTS CategoryEffDate     date,
    ADD COLUMN IF NOT EXISTS TypeEffDate         date,
    ADD COLUMN IF NOT EXISTS IsFlexible          int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS InActiveDate        date,
    ADD COLUMN IF NOT EXISTS CustomField1        varchar(300),
    ADD COLUMN IF NOT EXISTS CustomField2        varchar(300),
    ADD COLUMN IF NOT EXISTS CustomField3        varchar(300),
    ADD COLUMN IF NOT EXISTS CustomField4        varchar(300),
    ADD COLUMN IF NOT EXISTS CustomField5        varchar(300),
    ADD COLUMN IF NOT EXISTS Penalty             int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS MobileClockInOUt    int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS SMSEnabled          int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS PassportRemindReq   boolean NOT NULL DEFAULT false,
    ADD COLUMN IF NOT EXISTS PassportRemindDays  int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS VisaRemindReq       boolean NOT NULL DEFAULT false,
    ADD COLUMN IF NOT EXISTS VisaRemindDays      int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS HRA                 int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS IsHraApplicable     int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS CA                  int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS CEDAllowance        int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS PF_Policy           int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS Tax_Policy          int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS MedicalAlllowance   int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS Emp_Ctc             bigint NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS Entrance_Name       varchar(100),
    ADD COLUMN IF NOT EXISTS AddedBy             int,
    ADD COLUMN IF NOT EXISTS DeletedBy           int;

-- Spouses and children.
CREATE TABLE TA_Tbl_Employee_Spouse (
    Spouse_Id   serial PRIMARY KEY,
    Employee_Id int NOT NULL,
    Name        varchar(100) NOT NULL,
    DOB         date,
    AddedBy     int
);

CREATE TABLE TA_Tbl_Employee_Children (
    Children_Id serial PRIMARY KEY,
    Employee_Id int NOT NULL,
    Name        varchar(100) NOT NULL,
    DOB         date,
    AddedBy     int
);

-- Countries, states and cities as the employee pages list them.
CREATE TABLE IF NOT EXISTS TA_Tbl_Country (
    ID        serial PRIMARY KEY,
    Title     varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);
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

-- The leave policy an employee follows over a period.
CREATE TABLE TA_Tbl_EmpLeavePolicy (
    LeavePolicy_Id serial PRIMARY KEY,
    Employee_Id    int NOT NULL,
    Policy_Id      int NOT NULL,
    FromDate       date,
    ToDate         date,
    AddedBy        int
);

-- A self-service profile change (L05), pending until approved.
CREATE TABLE TA_Tbl_MyProfile (
    myprofileID         serial PRIMARY KEY,
    Employee_Id         int NOT NULL,
    SwipeCardNo         varchar(50),
    Employee_FirstName  varchar(100),
    Employee_MiddleName varchar(100),
    Employee_LastName   varchar(100),
    Father_name         varchar(100),
    Mother_name         varchar(100),
    DateofBirth         date,
    DateofBirth_Record  date,
    Blood_Group         varchar(20),
    EmailId             varchar(200),
    Personal_mailid     varchar(200),
    Contact_Address     varchar(500),
    Permanent_Address   varchar(500),
    Phone_Number        varchar(50),
    Mobile_Number       varchar(50),
    Marital_status      varchar(20),
    Nationality         varchar(100),
    ReligionId          int,
    Country             int,
    State               int,
    Native_Place        int,
    District            varchar(100),
    Status              varchar(20) NOT NULL DEFAULT 'Pending',
    Path                varchar(500),
    AddedDate           timestamp NOT NULL DEFAULT now()
);

-- Rows of an uploaded import sheet waiting for review (M02), with the reason a row was refused;
-- the columns carry the names of the review grid.
CREATE TABLE TA_Tbl_ImportEmployee (
    Id        serial PRIMARY KEY,
    Emp_FirstName              text,
    Emp_MiddleName             text,
    Emp_LastName               text,
    Father_Name                text,
    Mother_Name                text,
    DateOfBirth                text,
    DateOfBirth_Record         text,
    Blood_Group                text,
    Email_Id                   text,
    Contact_Address            text,
    Permanent_Address          text,
    Phone_Number               text,
    Mobile_Number              text,
    Gender                     text,
    Marital_Status             text,
    Nationality                text,
    Religion                   text,
    Personal_EmailID           text,
    Passport_No                text,
    Passport_ExpiryDate        text,
    Visa_No                    text,
    Visa_ExpiryDate            text,
    Employee_Code              text,
    Card_Number                text,
    DateOfJoining              text,
    Qualification_joiningtime  text,
    Qualification_Employement  text,
    CompOff_Eligible           text,
    OT_Eligible                text,
    Report_Exclude             text,
    Employee_Status            text,
    IsDeleted                  text,
    Hostel                     text,
    Designation                text,
    Grade                      text,
    GradeNo                    text,
    Employee_Type              text,
    Employee_Category          text,
    BasicSalary                text,
    Level1                     text,
    Level2                     text,
    Level3                     text,
    Level4                     text,
    Level5                     text,
    Level6                     text,
    Level7                     text,
    Level8                     text,
    Level9                     text,
    Level10                    text,
    ErrorText                  text
);

-- Employees -------------------------------------------------------------------------------------

-- The employee list: filters of the search panel; the SuperAdmin also sees deleted employees
-- (to restore or remove them for good). ScheduleId is the e-mail schedule of the list ("To whom"):
-- emailScheduler_flag is 1 for the employees it already goes to. SwipeOpt "Select" (the schedule's)
-- is no filter, as 0 is; a blank SwipeCard is none.
CREATE OR REPLACE FUNCTION TA_SP_Search_EmployeeDetailsbyName(
    EmpName text DEFAULT NULL, EmployeeCode text DEFAULT NULL, UserGroupName text DEFAULT NULL, LevelRights text DEFAULT NULL, GradeLevel text DEFAULT NULL,
    SwipeOpt text DEFAULT NULL, SwipeCard text DEFAULT NULL, ParentLevelId int DEFAULT NULL, UserEmployeeId int DEFAULT NULL, ApplnMode boolean DEFAULT NULL,
    Advanced int DEFAULT NULL, CategoryId int DEFAULT NULL, TypeId int DEFAULT NULL, Gender text DEFAULT NULL, EmpAutoID int DEFAULT NULL, ScheduleId int DEFAULT NULL,
    UserGroupId int DEFAULT NULL, LeavePolicyId int DEFAULT NULL, ReportingTo int DEFAULT NULL, LeaveSancAuthority int DEFAULT NULL,
    EmailNotUpdated int DEFAULT NULL, Days int DEFAULT NULL)
RETURNS TABLE("Employee_Id" int, "Employee_Code_Id" varchar, "Employee_FirstName" varchar,
              "Employee_LastName" varchar, "EmailId" varchar, "SwipeCardNo" varchar,
              "LevelName" varchar, "TitleName" varchar, "CategoryName" varchar, "TypeName" varchar,
              "groupName" varchar, "Employee_Status" varchar, "IsDeleted" boolean, "emailScheduler_flag" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT e.Employee_Id, e.Employee_Code_Id, e.Employee_FirstName, e.Employee_LastName, e.EmailId,
           e.SwipeCardNo, l.LevelName, d.TitleName, c.CategoryName, t.TypeName, g.groupName,
           e.Employee_Status, e.IsDeleted = 1,
           CASE WHEN EXISTS (SELECT 1 FROM TA_Tbl_EmailScheduleEmployee se
                             WHERE se.ScheduleId = ScheduleId AND se.Employee_Code_Id = e.Employee_Code_Id) THEN 1 ELSE 0 END
    FROM TA_Tbl_Employee e
    LEFT JOIN LATERAL (SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = e.Employee_Id
                       ORDER BY el.EmployeeLevelId DESC LIMIT 1) cur ON true
    LEFT JOIN TA_Tbl_Org_Levels l ON l.LevelId = cur.LevelId
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = e.CategoryId
    LEFT JOIN TA_Tbl_EmployeeType t ON t.TypeId = e.TypeId
    LEFT JOIN TA_Tbl_Usergroup g ON g.groupId = e.UserGroup_Id
    WHERE (e.IsDeleted = 0 OR UserGroupName = 'SuperAdmin')
      AND (coalesce(EmpName, '') = '' OR (coalesce(e.Employee_FirstName, '') || ' ' || coalesce(e.Employee_LastName, '')) ILIKE '%' || EmpName || '%')
      AND (coalesce(EmployeeCode, '') = '' OR e.Employee_Code_Id ILIKE '%' || EmployeeCode || '%')
      AND (coalesce(SwipeOpt, '0') NOT IN ('2', '3')
           OR (SwipeOpt = '2' AND coalesce(e.SwipeCardNo, '') <> '')
           OR (SwipeOpt = '3' AND coalesce(e.SwipeCardNo, '') = ''))
      AND (coalesce(btrim(SwipeCard), '') = '' OR e.SwipeCardNo ILIKE '%' || SwipeCard || '%')
      AND (coalesce(ParentLevelId, 0) = 0 OR cur.LevelId = ParentLevelId)
      AND (coalesce(Advanced, 0) = 0 OR (Advanced = 1 AND e.Employee_Status = 'Active')
           OR (Advanced = 2 AND e.Employee_Status <> 'Active'))
      AND (coalesce(CategoryId, 0) = 0 OR e.CategoryId = CategoryId)
      AND (coalesce(TypeId, 0) = 0 OR e.TypeId = TypeId)
      AND (coalesce(Gender, 'Both') IN ('Both', '', '0') OR e.Gender = Gender)
      AND (coalesce(UserGroupId, 0) = 0 OR e.UserGroup_Id = UserGroupId)
      AND (coalesce(LeavePolicyId, 0) = 0 OR EXISTS (SELECT 1 FROM TA_Tbl_EmpLeavePolicy p
                                                  WHERE p.Employee_Id = e.Employee_Id AND p.Policy_Id = LeavePolicyId))
      AND (coalesce(ReportingTo, 0) = 0 OR e.Reporting_To = ReportingTo)
      AND (coalesce(LeaveSancAuthority, 0) = 0 OR e.Leave_Sanc_Authority = LeaveSancAuthority)
      AND (coalesce(EmailNotUpdated, 0) = 0 OR (EmailNotUpdated = 1 AND coalesce(e.EmailId, '') <> '')
           OR (EmailNotUpdated = 2 AND coalesce(e.EmailId, '') = ''))
      AND (coalesce(Days, 0) = 0 OR e.Passport_expirydate <= current_date + Days
           OR e.Visa_expirydate <= current_date + Days)
    ORDER BY e.Employee_Id;
END $$;

-- How many employees name this one as reporting person or leave sanctioning authority; such an
-- employee can't be deleted.
CREATE OR REPLACE FUNCTION TA_SP_CountEmployee(EmployeeId int DEFAULT NULL)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_Employee e
            WHERE e.IsDeleted = 0 AND e.Employee_Id <> EmployeeId
              AND (e.Reporting_To = EmployeeId OR e.Leave_Sanc_Authority = EmployeeId));
END $$;

-- Deletes ("TemporaryDelete"), removes for good ("PermanentDelete" of a deleted employee; the list's
-- delete marks an active one deleted first) or restores the comma-separated employees.
CREATE OR REPLACE FUNCTION TA_SP_delete_Employees(EmployeeIds text DEFAULT NULL, Mode text DEFAULT NULL, DeletedBy int DEFAULT NULL, ApplnMode boolean DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE ids int[] := (SELECT array_agg(x::int) FROM unnest(string_to_array(EmployeeIds, ',')) x WHERE btrim(x) <> '');
BEGIN
    IF Mode = 'Restore' THEN
        UPDATE TA_Tbl_Employee SET IsDeleted = 0, DeletedBy = NULL WHERE Employee_Id = ANY (ids);
    ELSIF Mode = 'PermanentDelete' THEN
        DELETE FROM TA_Tbl_Employee_Spouse s WHERE s.Employee_Id = ANY (ids)
            AND EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Id = s.Employee_Id AND e.IsDeleted = 1);
        DELETE FROM TA_Tbl_Employee_Children c WHERE c.Employee_Id = ANY (ids)
            AND EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Id = c.Employee_Id AND e.IsDeleted = 1);
        DELETE FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = ANY (ids)
            AND EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Id = p.Employee_Id AND e.IsDeleted = 1);
        DELETE FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = ANY (ids)
            AND EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.Employee_Id = el.EmployeeId AND e.IsDeleted = 1);
        DELETE FROM TA_Tbl_Employee WHERE Employee_Id = ANY (ids) AND IsDeleted = 1;
        UPDATE TA_Tbl_Employee SET IsDeleted = 1, DeletedBy = DeletedBy WHERE Employee_Id = ANY (ids);
    ELSE
        UPDATE TA_Tbl_Employee SET IsDeleted = 1, DeletedBy = DeletedBy WHERE Employee_Id = ANY (ids);
    END IF;
END $$;

-- Code and status of an employee, before a restore.
CREATE OR REPLACE FUNCTION TA_SP_GetEmployeesDetailsForDuplicationChecking(EmpId text DEFAULT NULL)
RETURNS TABLE("Employee_Code_Id" varchar, "Employee_Status" boolean) LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id, e.Employee_Status = 'Active' FROM TA_Tbl_Employee e WHERE e.Employee_Id = EmpId::int;
$$;

-- Other live employees with the code.
CREATE OR REPLACE FUNCTION TA_SP_CheckDuplicateEmployeeCodeupdate(EmpCode text DEFAULT NULL, AutoID int DEFAULT NULL, ApplnMode boolean DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e
    WHERE upper(e.Employee_Code_Id) = upper(btrim(EmpCode)) AND e.Employee_Id <> AutoID AND e.IsDeleted = 0;
$$;

-- Employees with the code, for a new one (the code is unique over all employees).
CREATE OR REPLACE FUNCTION TA_SP_CheckDuplicateEmployeeCode(EmpCode text DEFAULT NULL, LevelId int DEFAULT NULL, ApplnMode boolean DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e WHERE upper(e.Employee_Code_Id) = upper(btrim(EmpCode));
$$;

-- Other employees with the e-mail address ("I" new employee: AutoID 0). The address is the
-- argument, not the column of the same name.
CREATE OR REPLACE FUNCTION TA_SP_CheckDuplicateEmailID(Tag text DEFAULT NULL, AutoID int DEFAULT NULL, EmailID text DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e
    WHERE lower(e.EmailId) = lower(btrim(TA_SP_CheckDuplicateEmailID.EmailID)) AND e.Employee_Id <> coalesce(AutoID, 0) AND e.IsDeleted = 0;
$$;

-- Other employees with the swipe card ("Add": AutoId empty or 0).
CREATE OR REPLACE FUNCTION TA_SP_CheckDuplicateEmployeeSwipeCardAddupdate(SwipeCard text DEFAULT NULL, AutoId text DEFAULT NULL, Type text DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e
    WHERE e.SwipeCardNo = btrim(SwipeCard) AND e.IsDeleted = 0
      AND e.Employee_Id <> coalesce(nullif(btrim(AutoId), '')::int, 0);
$$;

-- Adds ("I") or changes ("U") an employee with all the details of the employee form.
CREATE OR REPLACE FUNCTION TA_SP_InsertUpdateEmployeeDetails(
    Mode text DEFAULT NULL,
    EmployeeAutoId int DEFAULT NULL,
    LevelID int DEFAULT NULL,
    SelectedValueForUserGroup text DEFAULT NULL,
    Designation int DEFAULT NULL,
    Busroute int DEFAULT NULL,
    EmployeeFirstName text DEFAULT NULL,
    EmployeeMidName text DEFAULT NULL,
    EmployeeLastName text DEFAULT NULL,
    FatherName text DEFAULT NULL,
    MotherName text DEFAULT NULL,
    BasicSalEffDate text DEFAULT NULL,
    RecordsDOB text DEFAULT NULL,
    BloodGroup text DEFAULT NULL,
    EmailID text DEFAULT NULL,
    ContactAddress text DEFAULT NULL,
    PermanentAddress text DEFAULT NULL,
    PhoneNo text DEFAULT NULL,
    MobileNo text DEFAULT NULL,
    Gender text DEFAULT NULL,
    Marital_status text DEFAULT NULL,
    Nationality text DEFAULT NULL,
    Religion int DEFAULT NULL,
    Image bytea DEFAULT NULL,
    PersonalMailID text DEFAULT NULL,
    PassportNo text DEFAULT NULL,
    PExpiryDate text DEFAULT NULL,
    VisaNo text DEFAULT NULL,
    VExpiryDate text DEFAULT NULL,
    VehicleType text DEFAULT NULL,
    VehicleNo text DEFAULT NULL,
    AnniversaryDate text DEFAULT NULL,
    Nativeplace int DEFAULT NULL,
    District text DEFAULT NULL,
    State int DEFAULT NULL,
    Country int DEFAULT NULL,
    SpouseNo int DEFAULT NULL,
    ChildrenNo int DEFAULT NULL,
    EmployeeCode text DEFAULT NULL,
    DOJ text DEFAULT NULL,
    Reporting int DEFAULT NULL,
    LeaveSancAuthority int DEFAULT NULL,
    Experience double precision DEFAULT NULL,
    BasicSalary double precision DEFAULT NULL,
    HostelWorker boolean DEFAULT NULL,
    UserName text DEFAULT NULL,
    StaticIp text DEFAULT NULL,
    QualAtJoiningTime text DEFAULT NULL,
    QualDurEmployment text DEFAULT NULL,
    OutdoorEmployee int DEFAULT NULL,
    CompOffApplicable int DEFAULT NULL,
    OTApplicable int DEFAULT NULL,
    ESI int DEFAULT NULL,
    PF int DEFAULT NULL,
    ReportsExcl int DEFAULT NULL,
    Active int DEFAULT NULL,
    SwipecardNo text DEFAULT NULL,
    EmployeeCategory int DEFAULT NULL,
    EmployeeType int DEFAULT NULL,
    EmployeeID int DEFAULT NULL,
    BasicSalEffectiveDate text DEFAULT NULL,
    DesigEffdate text DEFAULT NULL,
    YearSettingsId int DEFAULT NULL,
    EffDateLevel text DEFAULT NULL,
    EmpCatEffDate text DEFAULT NULL,
    EmpTypEffDate text DEFAULT NULL,
    Flexible int DEFAULT NULL,
    InActiveDate text DEFAULT NULL,
    PdfViewer1 text DEFAULT NULL,
    PdfViewer2 text DEFAULT NULL,
    PdfViewer3 text DEFAULT NULL,
    PdfViewer4 text DEFAULT NULL,
    PdfViewer5 text DEFAULT NULL,
    ApplnMode boolean DEFAULT NULL,
    PenaltyCategory int DEFAULT NULL,
    MobileFlag int DEFAULT NULL,
    MobileSMS int DEFAULT NULL,
    PassportRemindReq boolean DEFAULT NULL,
    PassportRemindDays int DEFAULT NULL,
    VisaRemindReq boolean DEFAULT NULL,
    VisaRemindDays int DEFAULT NULL,
    HRA int DEFAULT NULL,
    IsHraApplicable int DEFAULT NULL,
    PF_ESI_ConvApplicable int DEFAULT NULL,
    PF_ESI_ConvPolicy int DEFAULT NULL,
    PF_ESI_Policy int DEFAULT NULL,
    SelTaxPolicy int DEFAULT NULL,
    TaxMetro int DEFAULT NULL,
    CTC bigint DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE empId int := EmployeeAutoId;
BEGIN
    IF Mode = 'I' THEN
        INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Password, AddedBy)
        VALUES (btrim(EmployeeCode), encode(digest_md5(btrim(EmployeeCode)), 'base64'), EmployeeID)
        RETURNING Employee_Id INTO empId;
    END IF;
    UPDATE TA_Tbl_Employee e SET
        Employee_Code_Id = btrim(EmployeeCode), UserGroup_Id = nullif(SelectedValueForUserGroup, '')::int,
        Designation_Id = nullif(Designation, 0), Bus_Id = nullif(Busroute, 0),
        Employee_FirstName = EmployeeFirstName, Employee_MiddleName = EmployeeMidName,
        Employee_LastName = EmployeeLastName, Father_name = FatherName, Mother_name = MotherName,
        DateofBirth = page_date(BasicSalEffDate), DateofBirth_Record = page_date(RecordsDOB),
        Blood_Group = BloodGroup, EmailId = EmailID, Contact_Address = ContactAddress,
        Permanent_Address = PermanentAddress, Phone_Number = PhoneNo, Mobile_Number = MobileNo,
        Gender = Gender, Marital_status = Marital_status, Nationality = Nationality,
        ReligionId = nullif(Religion, 0), Photo = coalesce(Image, e.Photo), Personal_mailid = PersonalMailID,
        Passport_No = PassportNo, Passport_expirydate = page_date(PExpiryDate), Visa_No = VisaNo,
        Visa_expirydate = page_date(VExpiryDate), Vehicle_Type = VehicleType, Vehicle_No = VehicleNo,
        Anniversary_Date = page_date(AnniversaryDate), Native_Place = nullif(Nativeplace, 0),
        District = District, State = nullif(State, 0), Country = nullif(Country, 0),
        Spouse_No = coalesce(SpouseNo, 0), Children_No = coalesce(ChildrenNo, 0),
        DateOfJoining = page_date(DOJ), Reporting_To = nullif(Reporting, 0),
        Leave_Sanc_Authority = nullif(LeaveSancAuthority, 0), Prev_Experience = Experience,
        Basic_Salary = BasicSalary, Hostel = coalesce(HostelWorker, false), UserName = UserName,
        StaticIp = StaticIp, Qual_JoiningTime = QualAtJoiningTime, Qual_Employment = QualDurEmployment,
        OutDoorJob = OutdoorEmployee, CompOff_Eligible = CompOffApplicable, OT_Eligible = OTApplicable,
        ESI_Eligible = ESI, PF_Eligible = PF, Report_Exclude = ReportsExcl,
        Employee_Status = CASE WHEN Active = 1 THEN 'Active' ELSE 'InActive' END,
        SwipeCardNo = nullif(btrim(SwipecardNo), ''), CategoryId = nullif(EmployeeCategory, 0),
        TypeId = nullif(EmployeeType, 0), EPayEffectDate = page_date(BasicSalEffectiveDate),
        EDesigEffectDate = page_date(DesigEffdate), LevelEffDate = page_date(EffDateLevel),
        CategoryEffDate = page_date(EmpCatEffDate), TypeEffDate = page_date(EmpTypEffDate),
        IsFlexible = Flexible, InActiveDate = page_date(InActiveDate),
        CustomField1 = PdfViewer1, CustomField2 = PdfViewer2, CustomField3 = PdfViewer3,
        CustomField4 = PdfViewer4, CustomField5 = PdfViewer5, Penalty = PenaltyCategory,
        MobileClockInOUt = MobileFlag, SMSEnabled = MobileSMS,
        PassportRemindReq = PassportRemindReq, PassportRemindDays = PassportRemindDays,
        VisaRemindReq = VisaRemindReq, VisaRemindDays = VisaRemindDays, HRA = HRA,
        IsHraApplicable = IsHraApplicable, CA = PF_ESI_ConvApplicable, CEDAllowance = PF_ESI_ConvPolicy,
        PF_Policy = PF_ESI_Policy, Tax_Policy = SelTaxPolicy, MedicalAlllowance = TaxMetro, Emp_Ctc = CTC
    WHERE e.Employee_Id = empId;
    IF coalesce(LevelID, 0) <> 0 AND NOT EXISTS (
        SELECT 1 FROM (SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = empId
                       ORDER BY el.EmployeeLevelId DESC LIMIT 1) cur WHERE cur.LevelId = LevelID) THEN
        INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
        VALUES (empId, LevelID, coalesce(page_date(EffDateLevel), page_date(DOJ), current_date));
    END IF;
END $$;

-- The password of a new employee is the Base64 MD5 of the code, as Index hashes what is typed.
CREATE OR REPLACE FUNCTION digest_md5(value text)
RETURNS bytea LANGUAGE sql IMMUTABLE AS $$
    SELECT decode(md5(value), 'hex');
$$;

-- The last employee added.
CREATE OR REPLACE FUNCTION TA_SP_select_MaxEmpID()
RETURNS int LANGUAGE sql AS $$
    SELECT max(Employee_Id) FROM TA_Tbl_Employee;
$$;

-- All details of an employee (modify, view, my profile), with the id of the employee's pending
-- profile request (L05) when there is one.
CREATE OR REPLACE FUNCTION TA_SP_Select_EmployeeDetailsbyId(Empid int DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE c1 refcursor := 'c1';
BEGIN
    OPEN c1 FOR
    SELECT e.Employee_Id AS "Employee_Id", e.Employee_Code_Id AS "Employee_Code_Id",
           e.Employee_FirstName AS "Employee_FirstName", e.Employee_MiddleName AS "Employee_MiddleName",
           e.Employee_LastName AS "Employee_LastName", e.Father_name AS "Father_name", e.Mother_name AS "Mother_name",
           to_char(e.DateofBirth, 'MM/DD/YYYY') AS "DateofBirth", to_char(e.DateofBirth_Record, 'MM/DD/YYYY') AS "DateofBirth_Record",
           e.Blood_Group AS "Blood_Group", e.EmailId AS "EmailId", e.Contact_Address AS "Contact_Address",
           e.Permanent_Address AS "Permanent_Address", e.Phone_Number AS "Phone_Number", e.Mobile_Number AS "Mobile_Number",
           e.Gender AS "Gender", e.Marital_status AS "Marital_status", e.Nationality AS "Nationality",
           e.ReligionId AS "ReligionId", r.Name AS "Religion", e.Photo AS "Photo", e.Personal_mailid AS "Personal_mailid",
           e.Passport_No AS "Passport_No", to_char(e.Passport_expirydate, 'MM/DD/YYYY') AS "Passport_expirydate",
           e.Visa_No AS "Visa_No", to_char(e.Visa_expirydate, 'MM/DD/YYYY') AS "Visa_expirydate",
           e.Vehicle_Type AS "Vehicle_Type", e.Vehicle_No AS "Vehicle_No",
           to_char(e.Anniversary_Date, 'MM/DD/YYYY') AS "Anniversary_Date", e.Native_Place AS "Native_Place",
           ci.Title AS "City", e.District AS "District", e.State AS "state", st.Title AS "StateName",
           e.Country AS "country", co.Title AS "CountryName", e.Spouse_No AS "Spouse_No", e.Children_No AS "Children_No",
           to_char(e.DateOfJoining, 'MM/DD/YYYY') AS "DateOfJoining", e.Designation_Id AS "Designation_Id",
           d.TitleName AS "TitleName", e.Bus_Id AS "Bus_Id", e.Bus_Id AS "Bus", e.Reporting_To AS "Reporting_To",
           rp.Employee_FirstName AS "Reporting", e.Leave_Sanc_Authority AS "Leave_Sanc_Authority",
           sa.Employee_FirstName AS "SancAuth", e.Prev_Experience AS "Prev_Experience", e.Basic_Salary AS "Basic_Salary",
           e.Hostel AS "Hostel", e.UserName AS "UserName", e.Password AS "Emp_password",
           e.Qual_JoiningTime AS "Qual_JoiningTime", e.Qual_Employment AS "Qual_Employment",
           e.OutDoorJob AS "OutDoorJob", e.CompOff_Eligible AS "CompOff_Eligible", e.OT_Eligible AS "OT_Eligible",
           e.ESI_Eligible AS "ESI_Eligible", e.PF_Eligible AS "PF_Eligible", e.Report_Exclude AS "Report_Exclude",
           e.Employee_Status = 'Active' AS "Employee_Status", e.SwipeCardNo AS "SwipeCardNo",
           e.CategoryId AS "CategoryId", c.CategoryName AS "CategoryName", e.TypeId AS "TypeId", t.TypeName AS "TypeName",
           e.UserGroup_Id AS "UserGroup_Id", g.groupName AS "groupName",
           to_char(e.EPayEffectDate, 'MM/DD/YYYY') AS "EPayEffectDate", to_char(e.EDesigEffectDate, 'MM/DD/YYYY') AS "EDesigEffectDate",
           to_char(e.LevelEffDate, 'MM/DD/YYYY') AS "LevelEffDate", to_char(e.CategoryEffDate, 'MM/DD/YYYY') AS "CategoryEffDate",
           to_char(e.TypeEffDate, 'MM/DD/YYYY') AS "TypeEffDate", e.IsFlexible AS "IsFlexible",
           to_char(e.InActiveDate, 'MM/DD/YYYY') AS "InActiveDate",
           e.CustomField1 AS "CustomField1", e.CustomField2 AS "CustomField2", e.CustomField3 AS "CustomField3",
           e.CustomField4 AS "CustomField4", e.CustomField5 AS "CustomField5", e.Penalty AS "penalty",
           e.MobileClockInOUt AS "MobileClockInOUt", e.SMSEnabled AS "SMSEnabled", e.HRA AS "HRA", e.CA AS "CA",
           e.CEDAllowance AS "CEDAllowance", e.PF_Policy AS "PF_Policy", e.Tax_Policy AS "Tax_Policy",
           e.MedicalAlllowance AS "MedicalAlllowance", e.Emp_Ctc AS "Emp_Ctc", e.Entrance_Name AS "Entrance_Name",
           cur.LevelId AS "LevelID", l.LevelName AS "LevelName", e.IsDeleted = 1 AS "Isdeleted",
           e.PassportRemindReq AS "PassportRemindReq", e.PassportRemindDays AS "PassportRemindDays",
           e.VisaRemindReq AS "VisaRemindReq", e.VisaRemindDays AS "VisaRemindDays",
           (SELECT max(p.myprofileID) FROM TA_Tbl_MyProfile p WHERE p.Employee_Id = e.Employee_Id AND p.Status = 'Pending') AS "myprofileID"
    FROM TA_Tbl_Employee e
    LEFT JOIN LATERAL (SELECT el.LevelId FROM TA_Tbl_EmployeeLevel el WHERE el.EmployeeId = e.Employee_Id
                       ORDER BY el.EmployeeLevelId DESC LIMIT 1) cur ON true
    LEFT JOIN TA_Tbl_Org_Levels l ON l.LevelId = cur.LevelId
    LEFT JOIN TA_Tbl_Designation d ON d.TitleId = e.Designation_Id
    LEFT JOIN TA_Tbl_EmployeeCategory c ON c.CategoryId = e.CategoryId
    LEFT JOIN TA_Tbl_EmployeeType t ON t.TypeId = e.TypeId
    LEFT JOIN TA_Tbl_Usergroup g ON g.groupId = e.UserGroup_Id
    LEFT JOIN TA_Tbl_Religion r ON r.ID = e.ReligionId
    LEFT JOIN TA_Tbl_Country co ON co.ID = e.Country
    LEFT JOIN TA_Tbl_State st ON st.ID = e.State
    LEFT JOIN TA_Tbl_City ci ON ci.ID = e.Native_Place
    LEFT JOIN TA_Tbl_Employee rp ON rp.Employee_Id = e.Reporting_To
    LEFT JOIN TA_Tbl_Employee sa ON sa.Employee_Id = e.Leave_Sanc_Authority
    WHERE e.Employee_Id = Empid;
    RETURN NEXT c1;
END $$;

-- Licensed count (from the protection table, encrypted, as the licence wrote it) against the
-- employees added.
CREATE OR REPLACE FUNCTION TA_SP_SelectLICEmployeCount()
RETURNS TABLE("LICEmpCount" text, "NoofEmployee" int, "ActiveEmployee" int, "InActiveEmployee" int)
LANGUAGE sql AS $$
    SELECT (SELECT p.NoOfEmployee FROM TA_Tbl_Protection p LIMIT 1),
           (SELECT count(*)::int FROM TA_Tbl_Employee WHERE IsDeleted = 0),
           (SELECT count(*)::int FROM TA_Tbl_Employee WHERE IsDeleted = 0 AND Employee_Status = 'Active'),
           (SELECT count(*)::int FROM TA_Tbl_Employee WHERE IsDeleted = 0 AND Employee_Status <> 'Active')
    WHERE EXISTS (SELECT 1 FROM TA_Tbl_Protection);
$$;

-- Licence: one more active employee fits.
CREATE OR REPLACE FUNCTION TA_SP_DVCheckEmployeeCreation(AllowedEmployees int DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT CASE WHEN (SELECT count(*) FROM TA_Tbl_Employee e
                      WHERE e.IsDeleted = 0 AND e.Employee_Status = 'Active') < AllowedEmployees
                THEN 1 ELSE 0 END;
$$;

-- Licence on modify: only an inactive employee made active needs a free place.
CREATE OR REPLACE FUNCTION TA_SP_DVCheckEmployeeModification(AllowedEmployees int DEFAULT NULL, WasActive boolean DEFAULT NULL, Activeness int DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT CASE WHEN WasActive OR Activeness <> 1 THEN 1
                ELSE TA_SP_DVCheckEmployeeCreation(AllowedEmployees) END;
$$;

-- Licence on import: the active employees, to which the page adds the rows of the sheet.
CREATE OR REPLACE FUNCTION TA_SP_DVCheckEmployeeCreationImport(AllowedEmployees int DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT count(*)::int FROM TA_Tbl_Employee e WHERE e.IsDeleted = 0 AND e.Employee_Status = 'Active';
$$;

-- Drop-down sources ------------------------------------------------------------------------------

CREATE OR REPLACE FUNCTION TA_SP_select_Usergroupdetails()
RETURNS TABLE("groupId" int, "groupName" varchar) LANGUAGE sql AS $$
    SELECT g.groupId, g.groupName FROM TA_Tbl_Usergroup g WHERE g.IsDeleted = 0 ORDER BY g.groupName;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectCountries()
RETURNS TABLE("ID" int, "Title" varchar) LANGUAGE sql AS $$
    SELECT c.ID, c.Title FROM TA_Tbl_Country c WHERE c.IsDeleted = 0 ORDER BY c.Title;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectStates(Country int DEFAULT NULL)
RETURNS TABLE("ID" int, "Title" varchar) LANGUAGE sql AS $$
    SELECT s.ID, s.Title FROM TA_Tbl_State s WHERE s.CountryId = Country AND s.IsDeleted = 0 ORDER BY s.Title;
$$;

CREATE OR REPLACE FUNCTION TA_SP_SelectCities(State int DEFAULT NULL)
RETURNS TABLE("ID" int, "Title" varchar) LANGUAGE sql AS $$
    SELECT c.ID, c.Title FROM TA_Tbl_City c WHERE c.StateId = State AND c.IsDeleted = 0 ORDER BY c.Title;
$$;

-- Designations (the level is not a filter of designations here: all are offered).
CREATE OR REPLACE FUNCTION TA_SP_select_Designationdetails(LevelID int DEFAULT NULL)
RETURNS TABLE("TitleId" int, "TitleName" varchar) LANGUAGE sql AS $$
    SELECT d.TitleId, d.TitleName FROM TA_Tbl_Designation d WHERE d.IsDeleted = 0 ORDER BY d.TitleName;
$$;

-- Who an employee of the designation may report to: the live employees.
CREATE OR REPLACE FUNCTION TA_SP_SelectReportingPerson(TitleID int DEFAULT NULL)
RETURNS TABLE("Employee_Id" int, "Employee_FirstName" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_FirstName || coalesce(' ' || e.Employee_LastName, '') || ' (' || e.Employee_Code_Id || ')'
    FROM TA_Tbl_Employee e WHERE e.IsDeleted = 0 AND e.Employee_Status = 'Active' ORDER BY e.Employee_FirstName;
$$;

-- The reporting persons and sanctioning authorities named by employees (list filters).
CREATE OR REPLACE FUNCTION TA_SP_SelectReportingPersonReport()
RETURNS TABLE("Employee_Id" int, "Employee_FirstName" text) LANGUAGE sql AS $$
    SELECT e.Employee_Id, e.Employee_FirstName || coalesce(' ' || e.Employee_LastName, '')
    FROM TA_Tbl_Employee e
    WHERE EXISTS (SELECT 1 FROM TA_Tbl_Employee x WHERE x.Reporting_To = e.Employee_Id OR x.Leave_Sanc_Authority = e.Employee_Id)
    ORDER BY e.Employee_FirstName;
$$;

-- Family -----------------------------------------------------------------------------------------

CREATE OR REPLACE FUNCTION TA_SP_InsertSpouseDetails(EmployeeId int DEFAULT NULL, Name text DEFAULT NULL, DateOfBirth text DEFAULT NULL, AddedBy int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_Employee_Spouse (Employee_Id, Name, DOB, AddedBy) VALUES (EmployeeId, Name, page_date(DateOfBirth), AddedBy);
$$;

CREATE OR REPLACE FUNCTION TA_SP_InsertChildrenDetails(EmployeeId int DEFAULT NULL, Name text DEFAULT NULL, DateOfBirth text DEFAULT NULL, AddedBy int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_Employee_Children (Employee_Id, Name, DOB, AddedBy) VALUES (EmployeeId, Name, page_date(DateOfBirth), AddedBy);
$$;

CREATE OR REPLACE FUNCTION TA_SP_select_SpouseDetails(EmpID int DEFAULT NULL)
RETURNS TABLE("Name" varchar, "DOB" text) LANGUAGE sql AS $$
    SELECT s.Name, to_char(s.DOB, 'MM/DD/YYYY') FROM TA_Tbl_Employee_Spouse s WHERE s.Employee_Id = EmpID ORDER BY s.Spouse_Id;
$$;

CREATE OR REPLACE FUNCTION TA_SP_select_ChildrenDetails(EmpID int DEFAULT NULL)
RETURNS TABLE("Name" varchar, "DOB" text) LANGUAGE sql AS $$
    SELECT c.Name, to_char(c.DOB, 'MM/DD/YYYY') FROM TA_Tbl_Employee_Children c WHERE c.Employee_Id = EmpID ORDER BY c.Children_Id;
$$;

CREATE OR REPLACE FUNCTION TA_SP_delete_EmployeeSpouse(Empid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_Employee_Spouse WHERE Employee_Id = Empid;
$$;

CREATE OR REPLACE FUNCTION TA_SP_delete_EmployeeChildren(Empid int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_Employee_Children WHERE Employee_Id = Empid;
$$;

-- Documents --------------------------------------------------------------------------------------

-- Clears a document field of the employee with the swipe card once its file is deleted.
CREATE OR REPLACE FUNCTION TA_SP_updateEmployeeDocument(SwipeCardNo text DEFAULT NULL, FileName text DEFAULT NULL, FieldName text DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_Employee e SET
        CustomField1 = CASE WHEN FieldName = 'cusField1' THEN NULL ELSE e.CustomField1 END,
        CustomField2 = CASE WHEN FieldName = 'cusField2' THEN NULL ELSE e.CustomField2 END,
        CustomField3 = CASE WHEN FieldName = 'cusField3' THEN NULL ELSE e.CustomField3 END,
        CustomField4 = CASE WHEN FieldName = 'cusField4' THEN NULL ELSE e.CustomField4 END,
        CustomField5 = CASE WHEN FieldName = 'cusField5' THEN NULL ELSE e.CustomField5 END
    WHERE e.SwipeCardNo = SwipeCardNo;
END $$;

-- Punches read for the swipe card (none are kept by this module).
CREATE OR REPLACE FUNCTION TA_SP_RawDataCountEmployee(SwipeCardNo text DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    SELECT 0;
$$;

-- Leave policies ---------------------------------------------------------------------------------

CREATE OR REPLACE FUNCTION TA_SP_InsertLeavePolicy(EmployeeId int DEFAULT NULL, PolicyId int DEFAULT NULL, FromDate text DEFAULT NULL, ToDate text DEFAULT NULL, AddedBy int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_EmpLeavePolicy (Employee_Id, Policy_Id, FromDate, ToDate, AddedBy)
    VALUES (EmployeeId, PolicyId, page_date(FromDate), page_date(ToDate), AddedBy);
$$;

-- The employee's policy rows with their days per leave type (the modify save writes them anew).
CREATE OR REPLACE FUNCTION TA_SP_delete_EmployeeLeavePolicy(Empid int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_EmpLeavePolicyDetails d WHERE d.Employee_Id = Empid;
    DELETE FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = Empid;
END $$;

-- The employee's policy rows: the leave policy ("LeavePolicy_Id", as the policy rows of the modify
-- page and hdf_Policy take it; "Policy_Id" the same), its name and the row's dates.
CREATE OR REPLACE FUNCTION TA_SP_select_EmpLeavepolicyDetails(EmpID int DEFAULT NULL)
RETURNS TABLE("LeavePolicy_Id" int, "Policy_Id" int, "PolicyName" text, "FromDate" text, "ToDate" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT p.Policy_Id, p.Policy_Id, coalesce(lp.PolicyName::text, ''), to_char(p.FromDate, 'MM/DD/YYYY'), to_char(p.ToDate, 'MM/DD/YYYY')
    FROM TA_Tbl_EmpLeavePolicy p LEFT JOIN TA_Tbl_LeavePolicy lp ON lp.LeavePolicy_Id = p.Policy_Id
    WHERE p.Employee_Id = EmpID ORDER BY p.FromDate;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_select_EmpLP(Empid int DEFAULT NULL)
RETURNS TABLE("LeavePolicy_Id" int, "Policy_Id" int, "FromDate" text, "ToDate" text) LANGUAGE sql AS $$
    SELECT p.LeavePolicy_Id, p.Policy_Id, to_char(p.FromDate, 'MM/DD/YYYY'), to_char(p.ToDate, 'MM/DD/YYYY')
    FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = Empid ORDER BY p.FromDate;
$$;

CREATE OR REPLACE FUNCTION TA_SP_select_MaxEmpLeavepolicyID()
RETURNS int LANGUAGE sql AS $$
    SELECT coalesce(max(LeavePolicy_Id), 0) FROM TA_Tbl_EmpLeavePolicy;
$$;

-- The leave days per leave type of the employee's policies: the days stored for the employee's
-- row (pro rata over a shorter period), the policy's where the row has none stored (a year closure's).
CREATE OR REPLACE FUNCTION TA_SP_select_EmpLeavepolicyLeaveDetails(EmpID int DEFAULT NULL)
RETURNS TABLE("Emp_LeavePolicyId" int, "policy_Id" int, "PolicyName" varchar, "LeaveType" varchar, "No_Of_Days" real)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT p.LeavePolicy_Id, p.Policy_Id, lp.PolicyName, t.LeaveType, coalesce(e.MaxDays::real, d.MaxDays_applicable)
    FROM TA_Tbl_EmpLeavePolicy p
    JOIN TA_Tbl_LeavePolicy lp ON lp.LeavePolicy_Id = p.Policy_Id
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.Policy_Id
    LEFT JOIN TA_Tbl_EmpLeavePolicyDetails e ON e.LeavePolicy_Id = p.LeavePolicy_Id AND e.LeaveType_Id = d.LeaveType_Id
    JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id
    WHERE p.Employee_Id = EmpID ORDER BY p.FromDate, t.LeaveType;
END $$;

-- The live leave policies whose name has the text.
CREATE OR REPLACE FUNCTION TA_SP_SelectAllLeavePolicy(Search text DEFAULT NULL)
RETURNS TABLE("Policy_Id" int, "PolicyName" text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT p.LeavePolicy_Id, p.PolicyName::text FROM TA_Tbl_LeavePolicy p
    WHERE NOT p.IsDeleted AND (coalesce(Search, '') = '' OR p.PolicyName ILIKE '%' || Search || '%')
    ORDER BY p.PolicyName;
END $$;

-- The live leave policies that apply to the category, type, gender and religion (0 and 'All' apply to all).
CREATE OR REPLACE FUNCTION TA_SP_SelectLeavePolicyDetailsBasedOnFilter(EmployeeCategory int DEFAULT NULL, EmployeeType int DEFAULT NULL,
    Gender text DEFAULT NULL, Religion int DEFAULT NULL)
RETURNS TABLE("Policy_Id" int, "PolicyName" text, "Details" text) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY SELECT p.LeavePolicy_Id, p.PolicyName::text, p.PolicyName::text FROM TA_Tbl_LeavePolicy p
    WHERE NOT p.IsDeleted
      AND (p.EmployeeCategory = 0 OR p.EmployeeCategory = coalesce(EmployeeCategory, 0))
      AND (p.EmployeeType = 0 OR p.EmployeeType = coalesce(EmployeeType, 0))
      AND (p.Gender IN ('All', '') OR p.Gender = Gender)
      AND (p.Religion = 0 OR p.Religion = coalesce(Religion, 0))
    ORDER BY p.PolicyName;
END $$;

-- 1 when the leave policy applies to the category, type, gender and religion, else 0.
CREATE OR REPLACE FUNCTION TA_SP_ValidateLeavePolicyByFilters(EmployeeCategory int DEFAULT NULL, EmployeeType int DEFAULT NULL,
    Gender text DEFAULT NULL, Religion int DEFAULT NULL, PolicyID int DEFAULT NULL)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_SP_SelectLeavePolicyDetailsBasedOnFilter(EmployeeCategory, EmployeeType, Gender, Religion) f
            WHERE f."Policy_Id" = PolicyID);
END $$;

-- Profile requests (L05) ----------------------------------------------------------------------------

-- Conveyance policies, routes, entrances, attendance codes -------------------------------------------

CREATE OR REPLACE FUNCTION TA_SP_SelectTransportationRouteDetails(Route_Code text DEFAULT NULL)
RETURNS TABLE("Id" int, "Route_Name" varchar) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY SELECT r.Id, r.Route_Name FROM TA_Tbl_TransportationRoute r
    WHERE r.IsDeleted = 0 AND (coalesce(Route_Code, '') = '' OR r.Route_Code ILIKE '%' || Route_Code || '%')
    ORDER BY r.Route_Name;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_LoadInEntrance()
RETURNS TABLE("Terminal_ReaderID" int, "Entrance_Name" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT t.Entrance_Id, t.Entrance_Name FROM TA_Tbl_Entrance t WHERE NOT t.IsDeleted ORDER BY t.Entrance_Name;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_Insert_EmployeeEntranceDetails(EmployeeCode text DEFAULT NULL, EntranceName int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE TA_Tbl_Employee e SET Entrance_Name = (SELECT t.Entrance_Name FROM TA_Tbl_Entrance t WHERE t.Entrance_Id = EntranceName)
    WHERE e.Employee_Code_Id = EmployeeCode;
END $$;

-- The attendance codes (the page picks its customizable document fields out of them).
CREATE OR REPLACE FUNCTION TA_SP_SelectAllAttandance(CodeId int DEFAULT NULL, Show text DEFAULT NULL, UserGroupName text DEFAULT NULL, Search text DEFAULT NULL, Deleted int DEFAULT NULL)
RETURNS TABLE("AttandanceCode" varchar, "AttandanceValue" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT a.AttandanceCode, a.AttandanceValue FROM TA_Tbl_AttandanceCode a WHERE NOT a.IsDeleted
    ORDER BY a.AttandanceID;
END $$;

-- The organisation entries directly under an entry (AjaxEmpCodeValid walks the tree with them).
CREATE OR REPLACE FUNCTION TA_SP_selectChildLevel(LevelId int DEFAULT NULL)
RETURNS TABLE("id" int) LANGUAGE sql AS $$
    SELECT l.LevelId FROM TA_Tbl_Org_Levels l WHERE coalesce(l.ParentLevelId, 0) = $1 AND l.IsDeleted = 0 AND l.LevelId <> $1;
$$;

-- The mail for an employee event: address, subject and text ("ResetPassword").
CREATE OR REPLACE FUNCTION TA_SP_PassingEmpDetailsAndModuleForEmailTriggering(Module text DEFAULT NULL, EmployeeCode text DEFAULT NULL)
RETURNS TABLE("EmailId" varchar, "Subject" text, "Body" text) LANGUAGE sql AS $$
    SELECT coalesce(e.EmailId, ''), 'Password reset',
           'Dear ' || coalesce(e.Employee_FirstName, '') || ',<br/>the password of your account ' || e.Employee_Code_Id
           || ' has been reset by the administrator. Sign in and change it.'
    FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = EmployeeCode AND Module = 'ResetPassword';
$$;

-- Leave types, quotas and the year closure of an employee ---------------------------------------------

-- The leave types of the active year with the employee's previous-year balance and leave taken.
CREATE OR REPLACE FUNCTION TA_SP_FillLeaveTypesforEmployee(Empid int DEFAULT NULL, YearSettingsId int DEFAULT NULL)
RETURNS TABLE("Emp_LeaveType_Id" int, "LeaveType_Id" int, "LeaveTypes" varchar, "PrevYearBalance" numeric, "LeaveTaken" numeric)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY SELECT coalesce(x.Emp_LeaveType_Id, 0), t.LeaveType_Id, t.LeaveType, coalesce(x.PrevYearBalance, 0), coalesce(x.LeaveTaken, 0)
    FROM TA_Tbl_LeaveType t
    LEFT JOIN TA_Tbl_Emp_LeaveType x ON x.LeaveType_Id = t.LeaveType_Id AND x.Employee_Id = Empid AND x.YearSettings_Id = YearSettingsId
    WHERE NOT t.IsDeleted ORDER BY t.LeaveType_Id;
END $$;

-- The leave types of the active year for a new employee.
CREATE OR REPLACE FUNCTION TA_SP_LoadLeaveType(YearSettingsId int DEFAULT NULL)
RETURNS TABLE("Emp_LeaveType_Id" int, "LeaveTypes" varchar) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT t.LeaveType_Id, t.LeaveType FROM TA_Tbl_LeaveType t WHERE NOT t.IsDeleted ORDER BY t.LeaveType_Id;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertEmployeeLeavetypeDetails(EmployeeId int DEFAULT NULL, Emp_LeaveType_Id int DEFAULT NULL,
    PreviousYearBalance numeric DEFAULT NULL, NoOffLeaveAvailed numeric DEFAULT NULL, YearSettingsId int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_Emp_LeaveType (Employee_Id, LeaveType_Id, PrevYearBalance, LeaveTaken, YearSettings_Id)
    VALUES (EmployeeId, Emp_LeaveType_Id, coalesce(PreviousYearBalance, 0), coalesce(NoOffLeaveAvailed, 0), YearSettingsId);
END $$;

CREATE OR REPLACE FUNCTION TA_SP_DeleteLeaveType(EmployeeId int DEFAULT NULL, YearSettingsId int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_Emp_LeaveType x WHERE x.Employee_Id = EmployeeId AND x.YearSettings_Id = YearSettingsId;
END $$;

-- The quota and the leave taken of one leave type this year.
CREATE OR REPLACE FUNCTION TA_SP_GetCurrentLeaveQuota(ModifiyEmployeeID int DEFAULT NULL, LeaveType_ID int DEFAULT NULL)
RETURNS TABLE("LeaveType" varchar, "Leave_Taken" numeric) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT t.LeaveType, coalesce(sum(x.LeaveTaken), 0)
    FROM TA_Tbl_LeaveType t LEFT JOIN TA_Tbl_Emp_LeaveType x ON x.LeaveType_Id = t.LeaveType_Id AND x.Employee_Id = ModifiyEmployeeID
    WHERE t.LeaveType_Id = LeaveType_ID GROUP BY t.LeaveType;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_InsertEmpLeavePolicyDetails(EmployeeId int DEFAULT NULL, EmpLeavePolicyId int DEFAULT NULL,
    PolicyId int DEFAULT NULL, LeaveTypeId int DEFAULT NULL, MaxDays numeric DEFAULT NULL, AddedBy int DEFAULT NULL,
    MaxDaysMonth numeric DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_EmpLeavePolicyDetails (Employee_Id, LeavePolicy_Id, Policy_Id, LeaveType_Id, MaxDays, MaxDays_month, AddedBy)
    VALUES (EmployeeId, EmpLeavePolicyId, PolicyId, LeaveTypeId, coalesce(MaxDays, 0), coalesce(MaxDaysMonth, 0), AddedBy);
END $$;

-- The leave types of a leave policy as the policy gives them: the days a year and a month, and
-- whether the days go pro rata over a shorter period (the employee form's policy rows, EmpLeave_Remote).
CREATE OR REPLACE FUNCTION TA_SP_select_EmpLeavePolicyDetailsOfPolicy(PolicyId int DEFAULT NULL)
RETURNS TABLE("PolicyName" text, "LeaveType_Id" int, "LeaveType" varchar, "MaxDays_applicable" numeric, "IsProrataRequired" boolean,
              "MaxDays_Month" numeric)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT p.PolicyName::text, d.LeaveType_Id, t.LeaveType, d.MaxDays_applicable::numeric, t.IsProrataRequired,
           d.MaxDays_Month::numeric
    FROM TA_Tbl_LeavePolicy p
    JOIN TA_Tbl_LeavePolicyDetails d ON d.LeavePolicy_Id = p.LeavePolicy_Id
    JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = d.LeaveType_Id
    WHERE p.LeavePolicy_Id = PolicyId ORDER BY d.LeaveType_Id;
END $$;

-- The leave days per type of the employee's policy that the year closure carries.
CREATE OR REPLACE FUNCTION TA_SP_select_EmpLeavepolicyDetailsForUpdateYearClosure(MaxID int DEFAULT NULL)
RETURNS TABLE("LeaveType_Id" int, "No_Of_Days" numeric) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT d.LeaveType_Id, sum(d.MaxDays) FROM TA_Tbl_EmpLeavePolicyDetails d
    WHERE d.Employee_Id = MaxID GROUP BY d.LeaveType_Id;
END $$;

-- The latest leave-policy row of the employee within the given dates.
CREATE OR REPLACE FUNCTION TA_SP_select_MaxEmpLeavepolicyIDUpdated(LeavePolicyTable_Start text DEFAULT NULL,
    LeavePolicyTable_End text DEFAULT NULL, MaxID int DEFAULT NULL)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN coalesce((SELECT max(p.LeavePolicy_Id) FROM TA_Tbl_EmpLeavePolicy p WHERE p.Employee_Id = MaxID
        AND (page_date(LeavePolicyTable_Start) IS NULL OR p.FromDate = page_date(LeavePolicyTable_Start))), 0);
END $$;

-- Leave applications and permissions of the employee inside the period of a policy row (such a
-- row can't be removed). The dates are MM/dd/yyyy, with or without a time after them.
CREATE OR REPLACE FUNCTION TA_SP_CheckLeaveAndPermissionIsExistsWhileDeleteEmpLeavePolicy(EmpId int DEFAULT NULL,
    Fromdate text DEFAULT NULL, Todate text DEFAULT NULL)
RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_LeaveApplication a WHERE a.Employee_Id = EmpId AND a.IsDeleted = 0
              AND a.Leave_FromDate <= page_date(Todate) AND a.Leave_ToDate >= page_date(Fromdate))
         + (SELECT count(*) FROM TA_Tbl_Permission x WHERE x.Employee_Id = EmpId AND x.IsDeleted = 0
              AND x.Permission_Date::date BETWEEN page_date(Fromdate) AND page_date(Todate));
END $$;

-- The opening of the year closure: the leave days of each type the employee starts the year with.
CREATE OR REPLACE FUNCTION TA_SP_InsertYearclosure(LevelID int DEFAULT NULL, EmployeeId int DEFAULT NULL, LeaveTypeId int DEFAULT NULL,
    MaxDays numeric DEFAULT NULL, AddedBy int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_YearClosure (LevelID, Employee_Id, LeaveType_Id, No_Of_Days, YearSettings_Id, AddedBy)
    VALUES (LevelID, EmployeeId, LeaveTypeId, coalesce(MaxDays, 0),
            (SELECT y.YearSettings_Id FROM TA_Tbl_YearSettings y WHERE y.IsActive = 1 ORDER BY y.YearSettings_Id DESC LIMIT 1), AddedBy);
END $$;

-- On modify: the leave days of the type are replaced.
CREATE OR REPLACE FUNCTION TA_SP_InsertYearclosure_Modify(LevelID int DEFAULT NULL, EmployeeId int DEFAULT NULL, LeaveTypeId int DEFAULT NULL,
    MaxDays numeric DEFAULT NULL, AddedBy int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_YearClosure c WHERE c.Employee_Id = EmployeeId AND c.LeaveType_Id = LeaveTypeId AND c.IsClosed = 0;
    PERFORM TA_SP_InsertYearclosure(LevelID, EmployeeId, LeaveTypeId, MaxDays, AddedBy);
END $$;

-- Removes the open year-closure rows of the comma-separated leave types.
CREATE OR REPLACE FUNCTION TA_SP_DeleteYearClosureLeaveTypedetails(EmployeeId int DEFAULT NULL, LeaveTypeId text DEFAULT NULL,
    YearSettingsId int DEFAULT NULL, DeletedBy int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_YearClosure c WHERE c.Employee_Id = EmployeeId AND c.IsClosed = 0
      AND c.LeaveType_Id::text = ANY (string_to_array(LeaveTypeId, ','));
END $$;

-- Year closures already done for the employee (then the leave policy can't change).
CREATE OR REPLACE FUNCTION TA_SP_CheckYearClosed(EmpID int DEFAULT NULL)
RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT count(*) FROM TA_Tbl_YearClosure c WHERE c.Employee_Id = EmpID AND c.IsClosed = 1);
END $$;

-- The import (M02) ---------------------------------------------------------------------------------

-- A date of the sheet: dd-MMM-yyyy as the template has it, or MM/dd/yyyy.
CREATE OR REPLACE FUNCTION sheet_date(value text)
RETURNS date LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
    IF value IS NULL OR btrim(value) = '' THEN
        RETURN NULL;
    ELSIF btrim(value) ~ '^[0-9]{1,2}-[A-Za-z]{3}-[0-9]{4}$' THEN
        RETURN to_date(btrim(value), 'DD-Mon-YYYY');
    END IF;
    RETURN page_date(value);
END $$;

-- A flag column of the sheet (0/1, True/False, Yes/No) as 0 or 1.
CREATE OR REPLACE FUNCTION sheet_flag(value text)
RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN upper(btrim(coalesce(value, ''))) IN ('1', 'TRUE', 'YES') THEN 1 ELSE 0 END;
$$;

-- Writes one row of the sheet as an employee, or keeps it waiting for review with the reason
-- (a row that already waits, given by Id, gets the reason or leaves the queue once written).
CREATE OR REPLACE FUNCTION TA_SP_ImportEmployeeRow(
    Id text DEFAULT NULL,
    Emp_FirstName text DEFAULT NULL,
    Emp_MiddleName text DEFAULT NULL,
    Emp_LastName text DEFAULT NULL,
    Father_Name text DEFAULT NULL,
    Mother_Name text DEFAULT NULL,
    DateOfBirth text DEFAULT NULL,
    DateOfBirth_Record text DEFAULT NULL,
    Blood_Group text DEFAULT NULL,
    Email_Id text DEFAULT NULL,
    Contact_Address text DEFAULT NULL,
    Permanent_Address text DEFAULT NULL,
    Phone_Number text DEFAULT NULL,
    Mobile_Number text DEFAULT NULL,
    Gender text DEFAULT NULL,
    Marital_Status text DEFAULT NULL,
    Nationality text DEFAULT NULL,
    Religion text DEFAULT NULL,
    Personal_EmailID text DEFAULT NULL,
    Passport_No text DEFAULT NULL,
    Passport_ExpiryDate text DEFAULT NULL,
    Visa_No text DEFAULT NULL,
    Visa_ExpiryDate text DEFAULT NULL,
    Employee_Code text DEFAULT NULL,
    Card_Number text DEFAULT NULL,
    DateOfJoining text DEFAULT NULL,
    Qualification_joiningtime text DEFAULT NULL,
    Qualification_Employement text DEFAULT NULL,
    CompOff_Eligible text DEFAULT NULL,
    OT_Eligible text DEFAULT NULL,
    Report_Exclude text DEFAULT NULL,
    Employee_Status text DEFAULT NULL,
    IsDeleted text DEFAULT NULL,
    Hostel text DEFAULT NULL,
    Designation text DEFAULT NULL,
    Grade text DEFAULT NULL,
    GradeNo text DEFAULT NULL,
    Employee_Type text DEFAULT NULL,
    Employee_Category text DEFAULT NULL,
    BasicSalary text DEFAULT NULL,
    Level1 text DEFAULT NULL,
    Level2 text DEFAULT NULL,
    Level3 text DEFAULT NULL,
    Level4 text DEFAULT NULL,
    Level5 text DEFAULT NULL,
    Level6 text DEFAULT NULL,
    Level7 text DEFAULT NULL,
    Level8 text DEFAULT NULL,
    Level9 text DEFAULT NULL,
    Level10 text DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    err text;
    titleId int;
    levelName text := coalesce(nullif(btrim(Level10), ''), nullif(btrim(Level9), ''), nullif(btrim(Level8), ''),
        nullif(btrim(Level7), ''), nullif(btrim(Level6), ''), nullif(btrim(Level5), ''), nullif(btrim(Level4), ''),
        nullif(btrim(Level3), ''), nullif(btrim(Level2), ''), nullif(btrim(Level1), ''));
    levelId int;
    joined date;
    empId int;
BEGIN
    SELECT d.TitleId INTO titleId FROM TA_Tbl_Designation d WHERE upper(d.TitleName) = upper(btrim(Designation)) AND d.IsDeleted = 0;
    SELECT l.LevelId INTO levelId FROM TA_Tbl_Org_Levels l WHERE upper(l.LevelName) = upper(levelName) AND l.IsDeleted = 0;
    BEGIN
        joined := sheet_date(DateOfJoining);
    EXCEPTION WHEN others THEN
        err := 'Date of joining ' || DateOfJoining || ' is not a date';
    END;
    err := CASE
        WHEN err IS NOT NULL THEN err
        WHEN coalesce(btrim(Emp_FirstName), '') = '' THEN 'First name is missing'
        WHEN coalesce(btrim(Employee_Code), '') = '' THEN 'Employee ID is missing'
        WHEN coalesce(btrim(Card_Number), '') = '' THEN 'Card number is missing'
        WHEN joined IS NULL THEN 'Date of joining is missing'
        WHEN EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE upper(e.Employee_Code_Id) = upper(btrim(Employee_Code)))
            THEN 'Employee ID ' || btrim(Employee_Code) || ' already exists'
        WHEN EXISTS (SELECT 1 FROM TA_Tbl_Employee e WHERE e.SwipeCardNo = btrim(Card_Number) AND e.IsDeleted = 0)
            THEN 'Card number ' || btrim(Card_Number) || ' already exists'
        WHEN titleId IS NULL THEN 'Designation ' || coalesce(Designation, '') || ' does not exist'
        WHEN levelId IS NULL THEN 'Organisation level ' || coalesce(levelName, '') || ' does not exist'
    END;
    IF err IS NOT NULL THEN
        IF Id IS NOT NULL THEN
            UPDATE TA_Tbl_ImportEmployee i SET ErrorText = err WHERE i.Id = Id::int;
        ELSE
            INSERT INTO TA_Tbl_ImportEmployee (Emp_FirstName, Emp_MiddleName, Emp_LastName, Father_Name, Mother_Name, DateOfBirth, DateOfBirth_Record, Blood_Group, Email_Id, Contact_Address, Permanent_Address, Phone_Number, Mobile_Number, Gender, Marital_Status, Nationality, Religion, Personal_EmailID, Passport_No, Passport_ExpiryDate, Visa_No, Visa_ExpiryDate, Employee_Code, Card_Number, DateOfJoining, Qualification_joiningtime, Qualification_Employement, CompOff_Eligible, OT_Eligible, Report_Exclude, Employee_Status, IsDeleted, Hostel, Designation, Grade, GradeNo, Employee_Type, Employee_Category, BasicSalary, Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10, ErrorText)
            VALUES (Emp_FirstName, Emp_MiddleName, Emp_LastName, Father_Name, Mother_Name, DateOfBirth, DateOfBirth_Record, Blood_Group, Email_Id, Contact_Address, Permanent_Address, Phone_Number, Mobile_Number, Gender, Marital_Status, Nationality, Religion, Personal_EmailID, Passport_No, Passport_ExpiryDate, Visa_No, Visa_ExpiryDate, Employee_Code, Card_Number, DateOfJoining, Qualification_joiningtime, Qualification_Employement, CompOff_Eligible, OT_Eligible, Report_Exclude, Employee_Status, IsDeleted, Hostel, Designation, Grade, GradeNo, Employee_Type, Employee_Category, BasicSalary, Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10, err);
        END IF;
        RETURN;
    END IF;
    INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Password, Employee_FirstName, Employee_MiddleName, Employee_LastName,
        Father_name, Mother_name, DateofBirth, DateofBirth_Record, Blood_Group, EmailId, Contact_Address,
        Permanent_Address, Phone_Number, Mobile_Number, Gender, Marital_status, Nationality, ReligionId,
        Personal_mailid, Passport_No, Passport_expirydate, Visa_No, Visa_expirydate, SwipeCardNo, DateOfJoining,
        Qual_JoiningTime, Qual_Employment, Designation_Id, CategoryId, TypeId, Basic_Salary, UserName, UserGroup_Id,
        Employee_Status, CompOff_Eligible, OT_Eligible, Report_Exclude, Hostel)
    VALUES (btrim(Employee_Code), encode(digest_md5(btrim(Employee_Code)), 'base64'), btrim(Emp_FirstName),
        Emp_MiddleName, Emp_LastName, Father_Name, Mother_Name, sheet_date(DateOfBirth),
        sheet_date(DateOfBirth_Record), Blood_Group, Email_Id, Contact_Address, Permanent_Address, Phone_Number,
        Mobile_Number, coalesce(nullif(btrim(Gender), ''), 'Male'), Marital_Status, Nationality,
        (SELECT r.ID FROM TA_Tbl_Religion r WHERE upper(r.Name) = upper(btrim(Religion))), Personal_EmailID, Passport_No,
        sheet_date(Passport_ExpiryDate), Visa_No, sheet_date(Visa_ExpiryDate), btrim(Card_Number), joined,
        Qualification_joiningtime, Qualification_Employement, titleId,
        (SELECT c.CategoryId FROM TA_Tbl_EmployeeCategory c WHERE upper(c.CategoryName) = upper(btrim(Employee_Category)) AND c.IsDeleted = 0),
        (SELECT t.TypeId FROM TA_Tbl_EmployeeType t WHERE upper(t.TypeName) = upper(btrim(Employee_Type)) AND t.IsDeleted = 0),
        nullif(btrim(BasicSalary), '')::double precision, btrim(Employee_Code),
        (SELECT g.groupId FROM TA_Tbl_Usergroup g WHERE g.groupName = 'Employee'),
        CASE WHEN upper(coalesce(Employee_Status, 'Active')) IN ('INACTIVE', '0', 'FALSE') THEN 'InActive' ELSE 'Active' END,
        sheet_flag(CompOff_Eligible), sheet_flag(OT_Eligible), sheet_flag(Report_Exclude), sheet_flag(Hostel) = 1)
    RETURNING Employee_Id INTO empId;
    INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate) VALUES (empId, levelId, joined);
    IF Id IS NOT NULL THEN
        DELETE FROM TA_Tbl_ImportEmployee i WHERE i.Id = Id::int;
    END IF;
END $$;

-- Keeps an uploaded row waiting for review (the advanced import).
CREATE OR REPLACE FUNCTION TA_SP_StageImportRow(
    Emp_FirstName text DEFAULT NULL,
    Emp_MiddleName text DEFAULT NULL,
    Emp_LastName text DEFAULT NULL,
    Father_Name text DEFAULT NULL,
    Mother_Name text DEFAULT NULL,
    DateOfBirth text DEFAULT NULL,
    DateOfBirth_Record text DEFAULT NULL,
    Blood_Group text DEFAULT NULL,
    Email_Id text DEFAULT NULL,
    Contact_Address text DEFAULT NULL,
    Permanent_Address text DEFAULT NULL,
    Phone_Number text DEFAULT NULL,
    Mobile_Number text DEFAULT NULL,
    Gender text DEFAULT NULL,
    Marital_Status text DEFAULT NULL,
    Nationality text DEFAULT NULL,
    Religion text DEFAULT NULL,
    Personal_EmailID text DEFAULT NULL,
    Passport_No text DEFAULT NULL,
    Passport_ExpiryDate text DEFAULT NULL,
    Visa_No text DEFAULT NULL,
    Visa_ExpiryDate text DEFAULT NULL,
    Employee_Code text DEFAULT NULL,
    Card_Number text DEFAULT NULL,
    DateOfJoining text DEFAULT NULL,
    Qualification_joiningtime text DEFAULT NULL,
    Qualification_Employement text DEFAULT NULL,
    CompOff_Eligible text DEFAULT NULL,
    OT_Eligible text DEFAULT NULL,
    Report_Exclude text DEFAULT NULL,
    Employee_Status text DEFAULT NULL,
    IsDeleted text DEFAULT NULL,
    Hostel text DEFAULT NULL,
    Designation text DEFAULT NULL,
    Grade text DEFAULT NULL,
    GradeNo text DEFAULT NULL,
    Employee_Type text DEFAULT NULL,
    Employee_Category text DEFAULT NULL,
    BasicSalary text DEFAULT NULL,
    Level1 text DEFAULT NULL,
    Level2 text DEFAULT NULL,
    Level3 text DEFAULT NULL,
    Level4 text DEFAULT NULL,
    Level5 text DEFAULT NULL,
    Level6 text DEFAULT NULL,
    Level7 text DEFAULT NULL,
    Level8 text DEFAULT NULL,
    Level9 text DEFAULT NULL,
    Level10 text DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO TA_Tbl_ImportEmployee (Emp_FirstName, Emp_MiddleName, Emp_LastName, Father_Name, Mother_Name, DateOfBirth, DateOfBirth_Record, Blood_Group, Email_Id, Contact_Address, Permanent_Address, Phone_Number, Mobile_Number, Gender, Marital_Status, Nationality, Religion, Personal_EmailID, Passport_No, Passport_ExpiryDate, Visa_No, Visa_ExpiryDate, Employee_Code, Card_Number, DateOfJoining, Qualification_joiningtime, Qualification_Employement, CompOff_Eligible, OT_Eligible, Report_Exclude, Employee_Status, IsDeleted, Hostel, Designation, Grade, GradeNo, Employee_Type, Employee_Category, BasicSalary, Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10)
    VALUES (Emp_FirstName, Emp_MiddleName, Emp_LastName, Father_Name, Mother_Name, DateOfBirth, DateOfBirth_Record, Blood_Group, Email_Id, Contact_Address, Permanent_Address, Phone_Number, Mobile_Number, Gender, Marital_Status, Nationality, Religion, Personal_EmailID, Passport_No, Passport_ExpiryDate, Visa_No, Visa_ExpiryDate, Employee_Code, Card_Number, DateOfJoining, Qualification_joiningtime, Qualification_Employement, CompOff_Eligible, OT_Eligible, Report_Exclude, Employee_Status, IsDeleted, Hostel, Designation, Grade, GradeNo, Employee_Type, Employee_Category, BasicSalary, Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10);
END $$;

-- What was corrected in the review grid (the grid has no card number: the stored one stays when none is given).
CREATE OR REPLACE FUNCTION TA_SP_EditImportErrorData(
    Id text DEFAULT NULL,
    Emp_FirstName text DEFAULT NULL,
    Emp_MiddleName text DEFAULT NULL,
    Emp_LastName text DEFAULT NULL,
    Father_Name text DEFAULT NULL,
    Mother_Name text DEFAULT NULL,
    DateOfBirth text DEFAULT NULL,
    DateOfBirth_Record text DEFAULT NULL,
    Blood_Group text DEFAULT NULL,
    Email_Id text DEFAULT NULL,
    Contact_Address text DEFAULT NULL,
    Permanent_Address text DEFAULT NULL,
    Phone_Number text DEFAULT NULL,
    Mobile_Number text DEFAULT NULL,
    Gender text DEFAULT NULL,
    Marital_Status text DEFAULT NULL,
    Nationality text DEFAULT NULL,
    Religion text DEFAULT NULL,
    Personal_EmailID text DEFAULT NULL,
    Passport_No text DEFAULT NULL,
    Passport_ExpiryDate text DEFAULT NULL,
    Visa_No text DEFAULT NULL,
    Visa_ExpiryDate text DEFAULT NULL,
    Employee_Code text DEFAULT NULL,
    Card_Number text DEFAULT NULL,
    DateOfJoining text DEFAULT NULL,
    Qualification_joiningtime text DEFAULT NULL,
    Qualification_Employement text DEFAULT NULL,
    CompOff_Eligible text DEFAULT NULL,
    OT_Eligible text DEFAULT NULL,
    Report_Exclude text DEFAULT NULL,
    Employee_Status text DEFAULT NULL,
    IsDeleted text DEFAULT NULL,
    Hostel text DEFAULT NULL,
    Designation text DEFAULT NULL,
    Grade text DEFAULT NULL,
    GradeNo text DEFAULT NULL,
    Employee_Type text DEFAULT NULL,
    Employee_Category text DEFAULT NULL,
    BasicSalary text DEFAULT NULL,
    Level1 text DEFAULT NULL,
    Level2 text DEFAULT NULL,
    Level3 text DEFAULT NULL,
    Level4 text DEFAULT NULL,
    Level5 text DEFAULT NULL,
    Level6 text DEFAULT NULL,
    Level7 text DEFAULT NULL,
    Level8 text DEFAULT NULL,
    Level9 text DEFAULT NULL,
    Level10 text DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE TA_Tbl_ImportEmployee i SET Emp_FirstName = Emp_FirstName, Emp_MiddleName = Emp_MiddleName, Emp_LastName = Emp_LastName, Father_Name = Father_Name, Mother_Name = Mother_Name, DateOfBirth = DateOfBirth, DateOfBirth_Record = DateOfBirth_Record, Blood_Group = Blood_Group, Email_Id = Email_Id, Contact_Address = Contact_Address, Permanent_Address = Permanent_Address, Phone_Number = Phone_Number, Mobile_Number = Mobile_Number, Gender = Gender, Marital_Status = Marital_Status, Nationality = Nationality, Religion = Religion, Personal_EmailID = Personal_EmailID, Passport_No = Passport_No, Passport_ExpiryDate = Passport_ExpiryDate, Visa_No = Visa_No, Visa_ExpiryDate = Visa_ExpiryDate, Employee_Code = Employee_Code, Card_Number = coalesce(Card_Number, i.Card_Number), DateOfJoining = DateOfJoining, Qualification_joiningtime = Qualification_joiningtime, Qualification_Employement = Qualification_Employement, CompOff_Eligible = CompOff_Eligible, OT_Eligible = OT_Eligible, Report_Exclude = Report_Exclude, Employee_Status = Employee_Status, IsDeleted = IsDeleted, Hostel = Hostel, Designation = Designation, Grade = Grade, GradeNo = GradeNo, Employee_Type = Employee_Type, Employee_Category = Employee_Category, BasicSalary = BasicSalary, Level1 = Level1, Level2 = Level2, Level3 = Level3, Level4 = Level4, Level5 = Level5, Level6 = Level6, Level7 = Level7, Level8 = Level8, Level9 = Level9, Level10 = Level10
    WHERE i.Id = Id::int;
END $$;

CREATE OR REPLACE FUNCTION TA_SP_SelectImportErrorData()
RETURNS TABLE("Id" int, "Emp_FirstName" text, "Emp_MiddleName" text, "Emp_LastName" text, "Father_Name" text, "Mother_Name" text, "DateOfBirth" text, "DateOfBirth_Record" text, "Blood_Group" text, "Email_Id" text, "Contact_Address" text, "Permanent_Address" text, "Phone_Number" text, "Mobile_Number" text, "Gender" text, "Marital_Status" text, "Nationality" text, "Religion" text, "Personal_EmailID" text, "Passport_No" text, "Passport_ExpiryDate" text, "Visa_No" text, "Visa_ExpiryDate" text, "Employee_Code" text, "Card_Number" text, "DateOfJoining" text, "Qualification_joiningtime" text, "Qualification_Employement" text, "CompOff_Eligible" text, "OT_Eligible" text, "Report_Exclude" text, "Employee_Status" text, "IsDeleted" text, "Hostel" text, "Designation" text, "Grade" text, "GradeNo" text, "Employee_Type" text, "Employee_Category" text, "BasicSalary" text, "Level1" text, "Level2" text, "Level3" text, "Level4" text, "Level5" text, "Level6" text, "Level7" text, "Level8" text, "Level9" text, "Level10" text, "ErrorText" text) LANGUAGE sql AS $$
    SELECT i.Id, i.Emp_FirstName AS "Emp_FirstName", i.Emp_MiddleName AS "Emp_MiddleName", i.Emp_LastName AS "Emp_LastName", i.Father_Name AS "Father_Name", i.Mother_Name AS "Mother_Name", i.DateOfBirth AS "DateOfBirth", i.DateOfBirth_Record AS "DateOfBirth_Record", i.Blood_Group AS "Blood_Group", i.Email_Id AS "Email_Id", i.Contact_Address AS "Contact_Address", i.Permanent_Address AS "Permanent_Address", i.Phone_Number AS "Phone_Number", i.Mobile_Number AS "Mobile_Number", i.Gender AS "Gender", i.Marital_Status AS "Marital_Status", i.Nationality AS "Nationality", i.Religion AS "Religion", i.Personal_EmailID AS "Personal_EmailID", i.Passport_No AS "Passport_No", i.Passport_ExpiryDate AS "Passport_ExpiryDate", i.Visa_No AS "Visa_No", i.Visa_ExpiryDate AS "Visa_ExpiryDate", i.Employee_Code AS "Employee_Code", i.Card_Number AS "Card_Number", i.DateOfJoining AS "DateOfJoining", i.Qualification_joiningtime AS "Qualification_joiningtime", i.Qualification_Employement AS "Qualification_Employement", i.CompOff_Eligible AS "CompOff_Eligible", i.OT_Eligible AS "OT_Eligible", i.Report_Exclude AS "Report_Exclude", i.Employee_Status AS "Employee_Status", i.IsDeleted AS "IsDeleted", i.Hostel AS "Hostel", i.Designation AS "Designation", i.Grade AS "Grade", i.GradeNo AS "GradeNo", i.Employee_Type AS "Employee_Type", i.Employee_Category AS "Employee_Category", i.BasicSalary AS "BasicSalary", i.Level1 AS "Level1", i.Level2 AS "Level2", i.Level3 AS "Level3", i.Level4 AS "Level4", i.Level5 AS "Level5", i.Level6 AS "Level6", i.Level7 AS "Level7", i.Level8 AS "Level8", i.Level9 AS "Level9", i.Level10 AS "Level10", i.ErrorText FROM TA_Tbl_ImportEmployee i ORDER BY i.Id;
$$;

CREATE OR REPLACE FUNCTION TA_SP_ToremoveImportErrorData()
RETURNS void LANGUAGE sql AS $$
    DELETE FROM TA_Tbl_ImportEmployee;
$$;

CREATE OR REPLACE FUNCTION TA_SP_GetEmployeeInformation()
RETURNS TABLE("Employee_Code_Id" varchar, "SwipeCardNo" varchar) LANGUAGE sql AS $$
    SELECT e.Employee_Code_Id, e.SwipeCardNo FROM TA_Tbl_Employee e;
$$;

-- The leave policy details given to each employee (max days a year and a month per leave type).
CREATE TABLE IF NOT EXISTS TA_Tbl_EmpLeavePolicyDetails (
    EmpLeavePolicyDetails_Id serial PRIMARY KEY,
    Employee_Id              int NOT NULL,
    LeavePolicy_Id           int NOT NULL,
    Policy_Id                int NOT NULL,
    LeaveType_Id             int NOT NULL,
    MaxDays                  numeric(10, 2) NOT NULL DEFAULT 0,
    MaxDays_month            numeric(10, 2) NOT NULL DEFAULT 0,
    AddedBy                  int
);
