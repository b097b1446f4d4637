using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of EmployeeEventData that the e-mail schedule pages call (the owner's file folds them
/// in; the employee helper m019 writes the same Search_EmployeeDetailsbyName).
/// </summary>
public partial class EmployeeEventData
{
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
}
