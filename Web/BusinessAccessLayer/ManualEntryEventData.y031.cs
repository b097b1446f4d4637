using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of ManualEntryEventData that the reset-password page calls (folded in at merge).
/// </summary>
public partial class ManualEntryEventData
{
    /// <summary>
    /// The employee of the code (Employee_Code_Id, EmployeeName) when the signed-in user may see
    /// it: every employee for a group with all rights, otherwise the employees of the user's levels
    /// (the given parent level and those below it when a level is given); no row otherwise.
    /// </summary>
    public DataSet SelectEmpName(int employeeAutoId, string employeeCode, string userGroupName, string gradeLevel,
        string levelIds, int parentLevelId, string employeeStatus)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeAutoId", employeeAutoId);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@LevelIds", levelIds);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@EmployeeStatus", employeeStatus);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmpName", param);
    }
}
