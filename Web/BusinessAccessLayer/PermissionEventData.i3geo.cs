using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class PermissionEventData
{
    /// <summary>The mail address of the employee's reporting manager: EmailId.</summary>
    public DataSet SelectMailIdOfReportingTo(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return new DataAccess().GetStoredProcCommand("TA_SP_SelectMailIdOfReportingTo", param);
    }

    /// <summary>The mail address of the employee's leave sanction authority: EmailId.</summary>
    public DataSet SelectMailIdOfSanctionAuthority(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return new DataAccess().GetStoredProcCommand("TA_SP_SelectMailIdOfSanctionAuthority", param);
    }
}
