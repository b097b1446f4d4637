using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Leave application data, and the employee look-ups (level, group) that leave and sign-in use.
/// </summary>
public partial class LeaveApplicationEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The employee's organisation level: column levelID.</summary>
    public DataSet GetEmployeeLevel(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeLevel", param);
    }

    /// <summary>The user group of an employee: GroupName, hasSpecialRights, ReportsBasedOn, IndividualUsers.</summary>
    public DataSet GetEmployeeGroupName(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeGroupName", param);
    }
}
