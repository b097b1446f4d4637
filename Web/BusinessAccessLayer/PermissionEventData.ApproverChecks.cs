using System;
using System.Collections;
using System.Data;

/// <summary>Approvals inbox (T10) and on-duty bulk approval (T07): conversations and who may decide.</summary>
public partial class PermissionEventData
{

    /// <summary>How many live employees have the employee (auto id) as their sanction authority (first column).</summary>
    public DataSet CheckSanctioningPerson(int employeeId)
    {
        return Count("TA_SP_CheckSanctioningPerson", employeeId);
    }

    /// <summary>How many live employees report to the employee (auto id) (first column).</summary>
    public DataSet CheckReportingPerson(int employeeId)
    {
        return Count("TA_SP_CheckReportingPerson", employeeId);
    }

    /// <summary>Whether the employee (auto id) may forward on-duty requests: how many report to it (first column).</summary>
    public DataSet CheckODForwardingPerson(int employeeId)
    {
        return Count("TA_SP_CheckODForwardingPerson", employeeId);
    }

    /// <summary>Whether the employee (auto id) may approve on-duty requests: how many it sanctions (first column).</summary>
    public DataSet CheckODApprovalPerson(int employeeId)
    {
        return Count("TA_SP_CheckODApprovalPerson", employeeId);
    }

    DataSet Count(string procedure, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand(procedure, param);
    }
}
