using System.Collections;
using System.Data;

/// <summary>
/// The late-in / absent / early-exit reason mails: the permission sanction page opens one when the
/// sign-in page carried the mail link's fields (hdnEmpID, HdnReportName, HdnFrom).
/// </summary>
public partial class GetReports
{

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
