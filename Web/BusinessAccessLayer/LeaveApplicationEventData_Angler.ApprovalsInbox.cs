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

    /// <summary>An employee's (auto id) first and last name.</summary>
    public string GetEmployeeName(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        DataTable dt = objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeNameById", param).Tables[0];
        return dt.Rows.Count > 0 ? System.Convert.ToString(dt.Rows[0]["EmployeeName"]) : "";
    }

    /// <summary>The mail script of a kind: ScriptText.</summary>
    public DataTable GetEmailScripts(string scriptType)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScriptType", scriptType);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmailScripts", param).Tables[0];
    }

    /// <summary>Keeps a request's mail that could not be sent.</summary>
    public void InsertLeaveApplicationDetailsInEmailTrigger(int applicationId, string fromId, string toId, string ccId, string subject, string body, string bccId, string type)
    {
        Hashtable param = new Hashtable();
        param.Add("@ApplicationId", applicationId);
        param.Add("@FromId", fromId ?? "");
        param.Add("@ToId", toId ?? "");
        param.Add("@CcId", ccId ?? "");
        param.Add("@Subject", subject ?? "");
        param.Add("@Body", body ?? "");
        param.Add("@BccId", bccId ?? "");
        param.Add("@Type", type ?? "");
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertLeaveApplicationDetailsInEmailTrigger");
    }

    /// <summary>The employee's (auto id) reporting person and sanction authority: Reporting_To, ReportingToEmployee, Leave_Sanc_Authority, SanctioningEmployee.</summary>
    public DataTable GetApprovalAuthorityIds(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetApprovalAuthorityIds", param).Tables[0];
    }

    /// <summary>Marks the employee's processed days of the period (MM/dd/yyyy) as due for processing again.</summary>
    public void UpdateProcessedDataFlag(int employeeId, string fromDate, string toDate, int isProcessed)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@IsProcessed", isProcessed);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateProcessedDataFlagWithOutEmployeeID");
    }
}

