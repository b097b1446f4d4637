using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of ShiftAllocationEvendata that the employee pick-up of the reset-password page calls
/// (folded in at merge).
/// </summary>
public partial class ShiftAllocationEvendata
{
    /// <summary>
    /// The active employees (Employee_Code_Id, EmployeeName) of the comma-separated level ids.
    /// </summary>
    public DataSet SelectEmployee(int employeeAutoId, string nodes, string userGroupName, string gradeLevel, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeAutoId", employeeAutoId);
        param.Add("@Nodes", nodes);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@LevelId", levelId);
        return new DataAccess().GetStoredProcCommand("TA_SP_SelectEmployeeByNodes", param);
    }
}
