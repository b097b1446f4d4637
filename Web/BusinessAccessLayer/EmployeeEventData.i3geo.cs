using System;
using System.Collections;
using System.Data;

public partial class EmployeeEventData
{
    /// <summary>The live employee's date of joining (by code): DateOfJoining.</summary>
    public DataSet GetEmployeeDateOfJoining(string employeeCode, string fromDate, string toDate, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Mode", mode);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeDateOfJoining", param);
    }
}
