using System.Collections;
using System.Data;

public partial class LeaveApplicationEventData
{
    /// <summary>
    /// The employee (auto id) with the level the requests go to: Employee_Code_id, Employee_FirstName,
    /// Employee_LastName, EmailId, LevelId, levelName, Designation_Id (0 = none), ReportingToEmailID, ApprovalAuthorityEmailID.
    /// </summary>
    public DataSet GetEmployeeDetails(int employeeAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeDetails", param);
    }

    /// <summary>The employee's (auto id) processed days in the period (MM/dd/yyyy) get the processed flag given.</summary>
    public void UpdateProcessedDataFlag(int employeeId, string fromDate, string toDate, int isProcessed)
    {
        UpdateProcessedDataFlagWithOutEmployeeID(employeeId, fromDate, toDate, isProcessed);
    }
}

public partial class LeaveApplicationEventData
{
    /// <summary>The reporting person and sanction authority (auto ids) of a permission's employee: Reporting_To, Leave_Sanc_Authority.</summary>
    public DataSet SelectReportingToSanctionAuthorityForPermission(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportingToSanctionAuthorityForPermission", param);
    }

    /// <summary>Keeps a mail of a request that could not be sent, to be sent again by the mail service.</summary>
    public void InsertLeaveApplicationDetailsInEmailTrigger(int requestId, string fromId, string toId, string ccId, string subject, string body,
        string bccId, string module)
    {
        Hashtable param = new Hashtable();
        param.Add("@RequestId", requestId);
        param.Add("@FromId", fromId);
        param.Add("@ToId", toId);
        param.Add("@CCId", ccId);
        param.Add("@Subject", subject);
        param.Add("@Body", body);
        param.Add("@BCCId", bccId);
        param.Add("@Module", module);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLeaveApplicationDetailsInEmailTrigger");
    }
}
