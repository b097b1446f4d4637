using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Permission requests as the second-layout bulk sanction page (T05) reads and decides them.</summary>
public partial class PermissionEventData_Angler
{

    /// <summary>How many live employees have the employee (auto id) as sanction authority (first column).</summary>
    public DataSet CheckSanctioningPerson(int employeeId)
    {
        return ByEmployee("TA_SP_CheckSanctioningPerson", employeeId);
    }

    /// <summary>How many live employees report to the employee (auto id) (first column).</summary>
    public DataSet CheckReportingPerson(int employeeId)
    {
        return ByEmployee("TA_SP_CheckReportingPerson", employeeId);
    }

    DataSet ByEmployee(string procedure, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand(procedure, param);
    }
}
