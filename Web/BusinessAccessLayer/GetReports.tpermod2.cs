using System.Collections;
using System.Data;

/// <summary>
/// The late-in / absent / early-exit reason mails: the permission sanction page opens one when the
/// sign-in page carried the mail link's fields (hdnEmpID, HdnReportName, HdnFrom).
/// </summary>
public partial class GetReports
{
    /// <summary>The mailed reason entry of the employee on the day, of the kind given (LateEntryApproval, AbsentApproval, EarlyExitApproval).</summary>
    public DataSet SelectAbsentForEmailNotification(string employeeId, string fromDate, string reportName, string type)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ReportName", reportName);
        param.Add("@Type", type);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAbsentForEmailNotification", param);
    }

    /// <summary>The e-mail addresses (EmployeeEmail, EmployeeCodes) of the employee, his reporting person, sanction authority and department.</summary>
    public DataSet SelectTriggerEmail(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTriggerEmail", param);
    }

    /// <summary>Stores the decision and remarks on a mailed reason entry.</summary>
    public void ReasonEntry_ApprovalUpdateEmailTrigger(int emailTriggerId, string status, string remarks)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmailTriggerId", emailTriggerId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks ?? "");
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ReasonEntry_ApprovalUpdateEmailTrigger");
    }
}
