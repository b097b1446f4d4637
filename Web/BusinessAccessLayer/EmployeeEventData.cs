using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Employee data: the login bookkeeping (last login and logout, account lock) and the employee
/// look-ups the pages call.
/// </summary>
public partial class EmployeeEventData
{
    DataAccess objDataAccess = new DataAccess();

    public void InsertUpdateLastLogout(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateLastLogout");
    }

    /// <summary>The lock state of a login: IsActive (false while locked) and LockedTime; no row when never locked.</summary>
    public DataSet GetLockLogin(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLockLogin", param);
    }

    /// <summary>Sets the lock state of a login: 1 unlocks it, 0 locks it from now.</summary>
    public void InsertUpdateLockLogin(string employeeId, int isActive)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@IsActive", isActive);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateLockLogin");
    }

    /// <summary>The grade level of an employee (by Employee_Id); 0 when the employee has no grade.</summary>
    public string SelectGradeLevel(string employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeAutoId", employeeAutoId);
        return Convert.ToString(objDataAccess.ExecuteScaler("TA_SP_SelectGradeLevel", param));
    }

    /// <summary>The previous login and logout of a login name: LastLoginTime, LastLogoutTime.</summary>
    public DataSet GetLastLoginTime(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLastLoginTime", param);
    }

    /// <summary>Records now as the last login of a login name.</summary>
    public void InsertUpdateLastLogin(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateLastLogin");
    }

    /// <summary>The mail address of an employee by employee code: EmailId, Employee_FirstName, Employee_code_ID.</summary>
    public DataSet SelectSelectEmailByEmpId(string employeeCodeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodeId", employeeCodeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmailByEmpId", param);
    }

    /// <summary>The reporting manager and leave sanction authority of an employee (code): Reporting_To, Leave_Sanc_Authority.</summary>
    public DataSet GetReportingToSanctionAuthorityByCodeID(string employeeCodeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodeId", employeeCodeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetReportingToSanctionAuthorityByCodeID", param);
    }

    /// <summary>The signed-in employee (login code): Employee_Id first, Employee_Code_Id.</summary>
    public DataSet GetMyProfileDetails(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetMyProfileDetails", param);
    }

    /// <summary>All designations: TitleId, TitleName.</summary>
    public DataSet select_CommonDesignation()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCommonDesignation", param);
    }

    /// <summary>Employee types whose name contains typeName (all for ""): TypeId, TypeName.</summary>
    public DataSet SelectTypeDetailsEmployee(string typeName)
    {
        Hashtable param = new Hashtable();
        param.Add("@TypeName", typeName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTypeDetailsEmployee", param);
    }

    /// <summary>Employee categories whose name contains categoryName (all for ""): CategoryId, CategoryName.</summary>
    public DataSet SelectCategoryDetailsEmployee(string categoryName)
    {
        Hashtable param = new Hashtable();
        param.Add("@CategoryName", categoryName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCategoryDetailsEmployee", param);
    }

    /// <summary>The employees the group sees with an e-mail address: Employee_Code_Id, EmployeeName, Designation, EmailId.</summary>
    public DataSet SelectEmployeeEmailId(string parentLevelId, string employeeName, string employeeCode, string userGroupName, string gradeLevel)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@EmployeeName", employeeName);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeEmailId", param);
    }

    /// <summary>The e-mail addresses of the employees of a comma-separated code list, ";"-joined in one row: Email.</summary>
    public DataSet GetEmployeeEmailIds(string employeeCodes)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodes", employeeCodes);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeEmailIds", param);
    }

    /// <summary>Search_EmployeeDetailsbyName (as the employee pages call it).</summary>
    public DataSet Search_EmployeeDetailsbyName(string empName, string employeeCode, string userGroupName, string levelRights, string gradeLevel, string swipeOpt, string swipeCard, int parentLevelId, int userEmployeeId, bool applnMode, int advanced, int categoryId, int typeId, string gender, int empAutoID, int scheduleId, int userGroupId, int leavePolicyId, int reportingTo, int leaveSancAuthority, int emailNotUpdated, int days)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpName", empName);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@SwipeOpt", swipeOpt);
        param.Add("@SwipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@UserEmployeeId", userEmployeeId);
        param.Add("@ApplnMode", applnMode);
        param.Add("@Advanced", advanced);
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@Gender", gender);
        param.Add("@EmpAutoID", empAutoID);
        param.Add("@ScheduleId", scheduleId);
        param.Add("@UserGroupId", userGroupId);
        param.Add("@LeavePolicyId", leavePolicyId);
        param.Add("@ReportingTo", reportingTo);
        param.Add("@LeaveSancAuthority", leaveSancAuthority);
        param.Add("@EmailNotUpdated", emailNotUpdated);
        param.Add("@Days", days);
        return objDataAccess.GetStoredProcCommand("TA_SP_Search_EmployeeDetailsbyName", param);
    }

    /// <summary>The active religions: Id, Name.</summary>
    public DataSet SelectReligion()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReligion", new Hashtable());
    }

    /// <summary>
    /// The people a WhatsApp schedule can go to (@tag ToEmployee: employees, ReportingTo: those
    /// others report to), with WhatsAppScheduler_flag 1 for the recipients of @ScheduleId.
    /// </summary>
    public DataSet GetReportingToWhatsAppIds(Hashtable htIn)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetReportingToWhatsAppIds", htIn);
    }

    /// <summary>
    /// Puts the employee's swipe card into a raw-data source (the device software's own table):
    /// its card-number column gets the card unless it is there already. An OleDb source (MDB) is
    /// reached through OleDb, any other through SqlClient.
    /// </summary>
    public void BioAdminUpdate(string connectionString, string tableName, string fieldName, string cardNumberColumn, string swipecardNo)
    {
        string sql = "IF NOT EXISTS (SELECT 1 FROM [" + tableName + "] WHERE [" + cardNumberColumn + "] = @Card) "
            + "INSERT INTO [" + tableName + "] ([" + cardNumberColumn + "]) VALUES (@Card)";
        if (connectionString.ToUpper().Contains("PROVIDER="))
        {
            using (System.Data.OleDb.OleDbConnection con = new System.Data.OleDb.OleDbConnection(connectionString))
            {
                con.Open();
                System.Data.OleDb.OleDbCommand check = new System.Data.OleDb.OleDbCommand("SELECT COUNT(*) FROM [" + tableName + "] WHERE [" + cardNumberColumn + "] = ?", con);
                check.Parameters.AddWithValue("@Card", swipecardNo);
                if (Convert.ToInt32(check.ExecuteScalar()) == 0)
                {
                    System.Data.OleDb.OleDbCommand insert = new System.Data.OleDb.OleDbCommand("INSERT INTO [" + tableName + "] ([" + cardNumberColumn + "]) VALUES (?)", con);
                    insert.Parameters.AddWithValue("@Card", swipecardNo);
                    insert.ExecuteNonQuery();
                }
            }
        }
        else
        {
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                con.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@Card", swipecardNo);
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>How many other employees have the e-mail address.</summary>
    public int CheckDuplicateEmailID(string tag, int autoID, string emailID)
    {
        Hashtable param = new Hashtable();
        param.Add("@Tag", tag);
        param.Add("@AutoID", autoID);
        param.Add("@EmailID", emailID);
        return objDataAccess.ExecuteScaler("TA_SP_CheckDuplicateEmailID", param);
    }

    /// <summary>How many employees have the code (a new employee).</summary>
    public int CheckDuplicateEmployeeCode(string empCode, int levelId, bool applnMode)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpCode", empCode);
        param.Add("@LevelId", levelId);
        param.Add("@ApplnMode", applnMode);
        return objDataAccess.ExecuteScaler("TA_SP_CheckDuplicateEmployeeCode", param);
    }

    /// <summary>How many other live employees have the code.</summary>
    public int CheckDuplicateEmployeeCodeupdate(string empCode, int autoID, bool applnMode)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpCode", empCode);
        param.Add("@AutoID", autoID);
        param.Add("@ApplnMode", applnMode);
        return objDataAccess.ExecuteScaler("TA_SP_CheckDuplicateEmployeeCodeupdate", param);
    }

    /// <summary>How many other live employees have the swipe card.</summary>
    public int CheckDuplicateEmployeeSwipeCardAddupdate(string swipeCard, string autoId, string type)
    {
        Hashtable param = new Hashtable();
        param.Add("@SwipeCard", swipeCard);
        param.Add("@AutoId", autoId);
        param.Add("@Type", type);
        return objDataAccess.ExecuteScaler("TA_SP_CheckDuplicateEmployeeSwipeCardAddupdate", param);
    }

    /// <summary>Leave taken that a leave-policy row of the employee covers (such a row stays).</summary>
    public int CheckLeaveAndPermissionIsExistsWhileDeleteEmpLeavePolicy(int empId, string fromdate, string todate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@Fromdate", fromdate);
        param.Add("@Todate", todate);
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveAndPermissionIsExistsWhileDeleteEmpLeavePolicy", param);
    }

    /// <summary>How many live employees report to the employee or have it as sanctioning authority.</summary>
    public int CountEmployee(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.ExecuteScaler("TA_SP_CountEmployee", param);
    }

    /// <summary>Drops the employee's leave-type rows of the year.</summary>
    public void DeleteLeaveType(int employeeId, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteLeaveType");
    }

    /// <summary>Drops the open year-closure rows of the comma-separated leave types.</summary>
    public void DeleteYearClosureLeaveTypedetails(int employeeId, string leaveTypeId, int yearSettingsId, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteYearClosureLeaveTypedetails");
    }

    /// <summary>The leave types with the employee's previous-year balance and leave taken.</summary>
    public DataSet FillLeaveTypesforEmployee(int empid, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Empid", empid);
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_FillLeaveTypesforEmployee", param);
    }

    /// <summary>The leave taken of one leave type.</summary>
    public DataSet GetCurrentLeaveQuota(int modifiyEmployeeID, int leaveType_ID)
    {
        Hashtable param = new Hashtable();
        param.Add("@ModifiyEmployeeID", modifiyEmployeeID);
        param.Add("@LeaveType_ID", leaveType_ID);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCurrentLeaveQuota", param);
    }

    /// <summary>Code and status of an employee.</summary>
    public DataSet GetEmployeesDetailsForDuplicationChecking(string empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeesDetailsForDuplicationChecking", param);
    }

    /// <summary>Adds a child (name, date of birth) to the employee's family.</summary>
    public void InsertChildrenDetails(int employeeId, string name, string dateOfBirth, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Name", name);
        param.Add("@DateOfBirth", dateOfBirth);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertChildrenDetails");
    }

    /// <summary>Adds a leave type's days of the employee's leave policy.</summary>
    public void InsertEmpLeavePolicyDetails(int employeeId, int empLeavePolicyId, int policyId, int leaveTypeId, decimal maxDays, int addedBy, decimal maxDaysMonth)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmpLeavePolicyId", empLeavePolicyId);
        param.Add("@PolicyId", policyId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@MaxDays", maxDays);
        param.Add("@AddedBy", addedBy);
        param.Add("@MaxDaysMonth", maxDaysMonth);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertEmpLeavePolicyDetails");
    }

    /// <summary>Gives the employee a leave policy for a period.</summary>
    public void InsertLeavePolicy(int employeeId, int policyId, string fromDate, string toDate, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PolicyId", policyId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLeavePolicy");
    }

    /// <summary>Records the employee's previous-year balance and leave taken of a leave type.</summary>
    public void InsertLeavetypeDetails(int employeeId, int emp_LeaveType_Id, decimal previousYearBalance, decimal noOffLeaveAvailed, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Emp_LeaveType_Id", emp_LeaveType_Id);
        param.Add("@PreviousYearBalance", previousYearBalance);
        param.Add("@NoOffLeaveAvailed", noOffLeaveAvailed);
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertEmployeeLeavetypeDetails");
    }

    /// <summary>Adds a spouse (name, date of birth) to the employee's family.</summary>
    public void InsertSpouseDetails(int employeeId, string name, string dateOfBirth, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Name", name);
        param.Add("@DateOfBirth", dateOfBirth);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertSpouseDetails");
    }

    /// <summary>Adds ("I") or changes ("U") an employee with every field of the employee form.</summary>
    public void InsertUpdateEmployeeDetails(string mode, int employeeAutoId, int levelID, string selectedValueForUserGroup, int designation, int busroute, string employeeFirstName, string employeeMidName, string employeeLastName, string fatherName, string motherName, string basicSalEffDate, string recordsDOB, string bloodGroup, string emailID, string contactAddress, string permanentAddress, string phoneNo, string mobileNo, string gender, string marital_status, string nationality, int religion, byte[] image, string personalMailID, string passportNo, string pExpiryDate, string visaNo, string vExpiryDate, string vehicleType, string vehicleNo, string anniversaryDate, int nativeplace, string district, int state, int country, int spouseNo, int childrenNo, string employeeCode, string dOJ, int reporting, int leaveSancAuthority, float experience, float basicSalary, bool hostelWorker, string userName, string staticIp, string qualAtJoiningTime, string qualDurEmployment, int outdoorEmployee, int compOffApplicable, int oTApplicable, int eSI, int pF, int reportsExcl, int active, string swipecardNo, int employeeCategory, int employeeType, int employeeID, string basicSalEffectiveDate, string desigEffdate, int yearSettingsId, string effDateLevel, string empCatEffDate, string empTypEffDate, int flexible, string inActiveDate, string pdfViewer1, string pdfViewer2, string pdfViewer3, string pdfViewer4, string pdfViewer5, bool applnMode, int penaltyCategory, int mobileFlag, int mobileSMS, bool passportRemindReq, int passportRemindDays, bool visaRemindReq, int visaRemindDays, int hRA, int isHraApplicable, int pF_ESI_ConvApplicable, int pF_ESI_ConvPolicy, int pF_ESI_Policy, int selTaxPolicy, int taxMetro, long cTC)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@EmployeeAutoId", employeeAutoId);
        param.Add("@LevelID", levelID);
        param.Add("@SelectedValueForUserGroup", selectedValueForUserGroup);
        param.Add("@Designation", designation);
        param.Add("@Busroute", busroute);
        param.Add("@EmployeeFirstName", employeeFirstName);
        param.Add("@EmployeeMidName", employeeMidName);
        param.Add("@EmployeeLastName", employeeLastName);
        param.Add("@FatherName", fatherName);
        param.Add("@MotherName", motherName);
        param.Add("@BasicSalEffDate", basicSalEffDate);
        param.Add("@RecordsDOB", recordsDOB);
        param.Add("@BloodGroup", bloodGroup);
        param.Add("@EmailID", emailID);
        param.Add("@ContactAddress", contactAddress);
        param.Add("@PermanentAddress", permanentAddress);
        param.Add("@PhoneNo", phoneNo);
        param.Add("@MobileNo", mobileNo);
        param.Add("@Gender", gender);
        param.Add("@Marital_status", marital_status);
        param.Add("@Nationality", nationality);
        param.Add("@Religion", religion);
        param.Add("@Image", image);
        param.Add("@PersonalMailID", personalMailID);
        param.Add("@PassportNo", passportNo);
        param.Add("@PExpiryDate", pExpiryDate);
        param.Add("@VisaNo", visaNo);
        param.Add("@VExpiryDate", vExpiryDate);
        param.Add("@VehicleType", vehicleType);
        param.Add("@VehicleNo", vehicleNo);
        param.Add("@AnniversaryDate", anniversaryDate);
        param.Add("@Nativeplace", nativeplace);
        param.Add("@District", district);
        param.Add("@State", state);
        param.Add("@Country", country);
        param.Add("@SpouseNo", spouseNo);
        param.Add("@ChildrenNo", childrenNo);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@DOJ", dOJ);
        param.Add("@Reporting", reporting);
        param.Add("@LeaveSancAuthority", leaveSancAuthority);
        param.Add("@Experience", experience);
        param.Add("@BasicSalary", basicSalary);
        param.Add("@HostelWorker", hostelWorker);
        param.Add("@UserName", userName);
        param.Add("@StaticIp", staticIp);
        param.Add("@QualAtJoiningTime", qualAtJoiningTime);
        param.Add("@QualDurEmployment", qualDurEmployment);
        param.Add("@OutdoorEmployee", outdoorEmployee);
        param.Add("@CompOffApplicable", compOffApplicable);
        param.Add("@OTApplicable", oTApplicable);
        param.Add("@ESI", eSI);
        param.Add("@PF", pF);
        param.Add("@ReportsExcl", reportsExcl);
        param.Add("@Active", active);
        param.Add("@SwipecardNo", swipecardNo);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@EmployeeID", employeeID);
        param.Add("@BasicSalEffectiveDate", basicSalEffectiveDate);
        param.Add("@DesigEffdate", desigEffdate);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@EffDateLevel", effDateLevel);
        param.Add("@EmpCatEffDate", empCatEffDate);
        param.Add("@EmpTypEffDate", empTypEffDate);
        param.Add("@Flexible", flexible);
        param.Add("@InActiveDate", inActiveDate);
        param.Add("@PdfViewer1", pdfViewer1);
        param.Add("@PdfViewer2", pdfViewer2);
        param.Add("@PdfViewer3", pdfViewer3);
        param.Add("@PdfViewer4", pdfViewer4);
        param.Add("@PdfViewer5", pdfViewer5);
        param.Add("@ApplnMode", applnMode);
        param.Add("@PenaltyCategory", penaltyCategory);
        param.Add("@MobileFlag", mobileFlag);
        param.Add("@MobileSMS", mobileSMS);
        param.Add("@PassportRemindReq", passportRemindReq);
        param.Add("@PassportRemindDays", passportRemindDays);
        param.Add("@VisaRemindReq", visaRemindReq);
        param.Add("@VisaRemindDays", visaRemindDays);
        param.Add("@HRA", hRA);
        param.Add("@IsHraApplicable", isHraApplicable);
        param.Add("@PF_ESI_ConvApplicable", pF_ESI_ConvApplicable);
        param.Add("@PF_ESI_ConvPolicy", pF_ESI_ConvPolicy);
        param.Add("@PF_ESI_Policy", pF_ESI_Policy);
        param.Add("@SelTaxPolicy", selTaxPolicy);
        param.Add("@TaxMetro", taxMetro);
        param.Add("@CTC", cTC);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateEmployeeDetails");
    }

    /// <summary>The profile request (L05): "I" adds, "U" changes, "E" reads it with its changed-field flags.</summary>
    public DataSet InsertUpdateMyProfileDetails(Hashtable htValues)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertUpdateMyProfileDetails", htValues);
    }

    /// <summary>Opens the year closure of a leave type for the employee.</summary>
    public void InsertYearclosure(int levelID, int employeeId, int leaveTypeId, decimal maxDays, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelID", levelID);
        param.Add("@EmployeeId", employeeId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@MaxDays", maxDays);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertYearclosure");
    }

    /// <summary>Replaces the open year closure of a leave type for the employee.</summary>
    public void InsertYearclosure_Modify(int levelID, int employeeId, int leaveTypeId, decimal maxDays, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelID", levelID);
        param.Add("@EmployeeId", employeeId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@MaxDays", maxDays);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertYearclosure_Modify");
    }

    /// <summary>Sets the employee's entrance.</summary>
    public void Insert_EmployeeEntranceDetails(string employeeCode, int entranceName)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@EntranceName", entranceName);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Insert_EmployeeEntranceDetails");
    }

    /// <summary>The entrances.</summary>
    public DataSet LoadInEntrance()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_LoadInEntrance", param);
    }

    /// <summary>The leave types of the year, for a new employee.</summary>
    public DataSet LoadLeaveType(int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_LoadLeaveType", param);
    }

    /// <summary>Punches read for the swipe card.</summary>
    public int RawDataCountEmployee(string swipeCardNo)
    {
        Hashtable param = new Hashtable();
        param.Add("@SwipeCardNo", swipeCardNo);
        return objDataAccess.ExecuteScaler("TA_SP_RawDataCountEmployee", param);
    }

    /// <summary>The cities of a state.</summary>
    public DataSet SelectCities(int state)
    {
        Hashtable param = new Hashtable();
        param.Add("@State", state);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCities", param);
    }

    /// <summary>The countries.</summary>
    public DataSet SelectCountries()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCountries", param);
    }

    /// <summary>Whether flexible timings are set for the organisation entry.</summary>
    public int SelectFlexibleEmployeeDetails(int parentId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentId", parentId);
        return objDataAccess.ExecuteScaler("TA_SP_SelectFlexibleEmployeeDetails", param);
    }

    /// <summary>The licensed employee count (encrypted) and the employees added, active and inactive.</summary>
    public DataSet SelectLICEmployeCount()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLICEmployeCount", param);
    }

    /// <summary>Who an employee of the designation may report to.</summary>
    public DataSet SelectReportingPerson(int titleID)
    {
        Hashtable param = new Hashtable();
        param.Add("@TitleID", titleID);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportingPerson", param);
    }

    /// <summary>The reporting persons and sanctioning authorities employees name.</summary>
    public DataSet SelectReportingPersonReport()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportingPersonReport", param);
    }

    /// <summary>The states of a country.</summary>
    public DataSet SelectStates(int country)
    {
        Hashtable param = new Hashtable();
        param.Add("@Country", country);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectStates", param);
    }

    /// <summary>Every detail of an employee, with its pending profile request.</summary>
    public DataSet Select_EmployeeDetailsbyId(int empid)
    {
        Hashtable param = new Hashtable();
        param.Add("@Empid", empid);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_EmployeeDetailsbyId", param);
    }

    /// <summary>Whether the leave policy applies to the category, type, gender and religion.</summary>
    public int ValidateLeavePolicyByFilters(int employeeCategory, int employeeType, string gender, int religion, int policyID)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@Gender", gender);
        param.Add("@Religion", religion);
        param.Add("@PolicyID", policyID);
        return objDataAccess.ExecuteScaler("TA_SP_ValidateLeavePolicyByFilters", param);
    }

    /// <summary>Drops the employee's children.</summary>
    public void delete_EmployeeChildren(int empid)
    {
        Hashtable param = new Hashtable();
        param.Add("@Empid", empid);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_delete_EmployeeChildren");
    }

    /// <summary>Drops the employee's leave policies.</summary>
    public void delete_EmployeeLeavePolicy(int empid)
    {
        Hashtable param = new Hashtable();
        param.Add("@Empid", empid);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_delete_EmployeeLeavePolicy");
    }

    /// <summary>Drops the employee's spouses.</summary>
    public void delete_EmployeeSpouse(int empid)
    {
        Hashtable param = new Hashtable();
        param.Add("@Empid", empid);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_delete_EmployeeSpouse");
    }

    /// <summary>Deletes ("TemporaryDelete"), removes for good ("PermanentDelete") or restores the comma-separated employees.</summary>
    public void delete_Employees(string employeeIds, string mode, int deletedBy, bool applnMode)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeIds", employeeIds);
        param.Add("@Mode", mode);
        param.Add("@DeletedBy", deletedBy);
        param.Add("@ApplnMode", applnMode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_delete_Employees");
    }

    /// <summary>The employee's children.</summary>
    public DataSet select_ChildrenDetails(int empID)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpID", empID);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_ChildrenDetails", param);
    }

    /// <summary>The designations offered at an organisation level.</summary>
    public DataSet select_Designationdetails(int levelID)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelID", levelID);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_Designationdetails", param);
    }

    /// <summary>The employee's leave-policy periods.</summary>
    public DataSet select_EmpLP(int empid)
    {
        Hashtable param = new Hashtable();
        param.Add("@Empid", empid);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_EmpLP", param);
    }

    /// <summary>The leave types of a leave policy.</summary>
    public DataSet select_EmpLeavePolicyDetails(int policyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PolicyId", policyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_EmpLeavePolicyDetailsOfPolicy", param);
    }

    /// <summary>The employee's leave-policy periods with the policy names.</summary>
    public DataSet select_EmpLeavepolicyDetails(int empID)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpID", empID);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_EmpLeavepolicyDetails", param);
    }

    /// <summary>The days per leave type of the employee's policy.</summary>
    public DataSet select_EmpLeavepolicyDetailsForUpdateYearClosure(int maxID)
    {
        Hashtable param = new Hashtable();
        param.Add("@MaxID", maxID);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_EmpLeavepolicyDetailsForUpdateYearClosure", param);
    }

    /// <summary>The leave days per type of the employee's policies.</summary>
    public DataSet select_EmpLeavepolicyLeaveDetails(int empID)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpID", empID);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_EmpLeavepolicyLeaveDetails", param);
    }

    /// <summary>The last employee added.</summary>
    public int select_MaxEmpID()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.ExecuteScaler("TA_SP_select_MaxEmpID", param);
    }

    /// <summary>The last leave-policy row added.</summary>
    public int select_MaxEmpLeavepolicyID()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.ExecuteScaler("TA_SP_select_MaxEmpLeavepolicyID", param);
    }

    /// <summary>The employee's latest leave-policy row starting on the date.</summary>
    public int select_MaxEmpLeavepolicyIDUpdated(string leavePolicyTable_Start, string leavePolicyTable_End, int maxID)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeavePolicyTable_Start", leavePolicyTable_Start);
        param.Add("@LeavePolicyTable_End", leavePolicyTable_End);
        param.Add("@MaxID", maxID);
        return objDataAccess.ExecuteScaler("TA_SP_select_MaxEmpLeavepolicyIDUpdated", param);
    }

    /// <summary>The employee's spouses.</summary>
    public DataSet select_SpouseDetails(int empID)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpID", empID);
        return objDataAccess.GetStoredProcCommand("TA_SP_select_SpouseDetails", param);
    }

    /// <summary>The user groups.</summary>
    public DataSet select_Usergroupdetails()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_select_Usergroupdetails", param);
    }

    /// <summary>Clears a document field of the employee with the swipe card once its file is deleted.</summary>
    public void updateEmployeeDocument(string swipeCardNo, string fileName, string fieldName)
    {
        Hashtable param = new Hashtable();
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@FileName", fileName);
        param.Add("@FieldName", fieldName);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_updateEmployeeDocument");
    }

    /// <summary>
    /// Records the logout time of a user logged out from the list of logged-in users.
    /// </summary>
    public void UpdateLastLogout(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateLastLogout");
    }

    /// <summary>
    /// Saves the folders of the employee, on-duty and leave files and the attendance data.
    /// </summary>
    public void InsertFolderPath(string employeeFolderPath, string ondutyFolderPath, string leaveFolderPath, string attendanceData, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeFolderPath", employeeFolderPath);
        param.Add("@OndutyFolderPath", ondutyFolderPath);
        param.Add("@LeaveFolderPath", leaveFolderPath);
        param.Add("@AttendanceData", attendanceData);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertFolderPath");
    }

    /// <summary>
    /// The configured folders: EmployeeFolderPath, OndutyFolderPath, LeaveFolderPath, AttendanceData.
    /// </summary>
    public DataSet GetFolderPathDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetFolderPathDetails", new Hashtable());
    }
}
