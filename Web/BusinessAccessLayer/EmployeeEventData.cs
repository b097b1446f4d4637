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
    public DataSet SelectEmployeeEmailId(string parentLevelId, string employeeCode, string employeeName, string userGroupName, string gradeLevel)
    {
        DataAccess objDataAccess = new DataAccess();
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
        DataAccess objDataAccess = new DataAccess();
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodes", employeeCodes);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeEmailIds", param);
    }

    /// <summary>Search_EmployeeDetailsbyName (as the employee pages call it).</summary>
    public DataSet Search_EmployeeDetailsbyName(string empName, string employeeCode, string userGroupName, string levelRights, string gradeLevel, string swipeOpt, string swipeCard, int parentLevelId, int userEmployeeId, bool applnMode, int advanced, int categoryId, int typeId, string gender, int empAutoID, int designationId, int userGroupId, int leavePolicyId, int reportingTo, int leaveSancAuthority, int emailNotUpdated, int days)
    {
        DataAccess objDataAccess = new DataAccess();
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
        param.Add("@DesignationId", designationId);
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
}
