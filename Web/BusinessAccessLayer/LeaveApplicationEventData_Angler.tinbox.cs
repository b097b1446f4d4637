using System.Collections;
using System.Data;

/// <summary>Leave sanction filter of the second layout (T03): whether the employee reports on or sanctions anyone.</summary>
public partial class LeaveApplicationEventData_Angler
{
    /// <summary>How many live employees report to the employee (auto id): RecordsCount.</summary>
    public DataSet GetRecordsCountLeaveReportingTo(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRecordsCountLeaveReportingTo", param);
    }

    /// <summary>How many live employees have the employee (auto id) as sanction authority: RecordsCount.</summary>
    public DataSet GetRecordsCountLeaveSanction(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRecordsCountLeaveSanction", param);
    }
}
