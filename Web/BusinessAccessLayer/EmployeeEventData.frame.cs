using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The employee look-ups of the master page's web punch and profile link.
/// </summary>
public partial class EmployeeEventData
{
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
}
