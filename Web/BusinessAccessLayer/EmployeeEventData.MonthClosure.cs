using System;
using System.Collections;
using System.Data;

/// <summary>Members of EmployeeEventData that the month closure (T21) calls.</summary>
public partial class EmployeeEventData
{
    /// <summary>
    /// Builds the payroll of the closure's employees (all, or those of the XML list): type Process
    /// stores it, Preview keeps it as the closure's preview.
    /// </summary>
    public DataSet Select_EmployeeDetailsForMonthClosure(string endDate, string levels, string userGroupName, int levelId,
        int monthClosureId, int userId, int isProcessed, string type, string employees, string employeeId, string employeeName)
    {
        Hashtable param = new Hashtable();
        param.Add("@EndDate", endDate ?? "");
        param.Add("@Levels", levels ?? "");
        param.Add("@UserGroupName", userGroupName ?? "");
        param.Add("@LevelId", levelId);
        param.Add("@MonthClosureId", monthClosureId);
        param.Add("@UserId", userId);
        param.Add("@IsProcessed", isProcessed);
        param.Add("@Type", type ?? "");
        param.Add("@Employees", employees ?? "");
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_EmployeeDetailsForMonthClosure", param);
    }

    /// <summary>The user group name of the employee (auto id).</summary>
    public string GetEmployeeGroupName(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeGroupName", param);
        return ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["GroupName"]) : string.Empty;
    }
}
