using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of ManualEntryEventData that the employee-name lookup (S05) and the route pop-up (M29) call.
/// </summary>
public partial class ManualEntryEventData
{
    /// <summary>
    /// The live employee with this code among those the signed-in user may see (the level ids
    /// given, comma-separated, or all; under parentLevelId when it is not 0): "Employee Name",
    /// Employee_Id, TitleName, ReportingTo_Name, LeaveApproval_Name, DepartmentName.
    /// </summary>
    public DataSet SelectEmpName(int empAutoId, string empCode, string userGroupName, string gradeLevel, string levelIds, int parentLevelId, string isFrom)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@EmpCode", empCode);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@LevelIds", levelIds);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@IsFrom", isFrom);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmpName", param);
    }

    /// <summary>The organisation entry an employee belongs to; 0 when none.</summary>
    public int GettingParentLevelidUsingEmpAutoID(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.ExecuteScaler("TA_SP_GettingParentLevelidUsingEmpAutoID", param);
    }

    /// <summary>The live employees who ride the route: Employee_Code_Id, EmployeeName.</summary>
    public DataSet SelectEmployeesBasedOnRoutes(int routeId, string inDate, int empAutoId, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@RouteId", routeId);
        param.Add("@InDate", inDate);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeesBasedOnRoutes", param);
    }
}
