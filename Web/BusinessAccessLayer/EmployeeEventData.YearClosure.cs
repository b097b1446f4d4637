/*
 * Two year-closure wrappers. The first removes an employee's leave policy for one leave year
 * through ExecuteDataSet and ignores what comes back. The second returns the procedure's scalar
 * for an employee, a status list and a date range as a float.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Members of EmployeeEventData that the year-closure add page (T22) calls.</summary>
public partial class EmployeeEventData
{
    public void delete_EmployeeLeavePolicy(int empid, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Empid", empid);
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.ExecuteDataSet("TA_SP_delete_EmployeeLeavePolicyOfYear", param);
    }

    public float GetEmployeeWorkedDays(string employeeId, string statusList, string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        // statusList travels as a single string, unchanged.
        param.Add("@StatusList", statusList);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.ExecuteScaler("TA_SP_GetEmployeeWorkedDays", param);
    }
}
