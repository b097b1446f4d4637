using System.Collections;
using System.Data;

public partial class LeaveApplicationEventData
{
    /// <summary>
    /// The reporting person and sanction authority of the employee (auto id): Reporting_To,
    /// ReportingToEmployee, Leave_Sanc_Authority, SanctioningEmployee (names).
    /// </summary>
    public DataTable GetApprovalAuthorityIds(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetApprovalAuthorityIds", param).Tables[0];
    }

    /// <summary>The approved leave of the card on the day: LeaveType_id, Type.</summary>
    public DataTable CheckLeaveForDate(string swipeCardNo, System.DateTime date)
    {
        Hashtable param = new Hashtable();
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@Date", date);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckLeaveForDate", param).Tables[0];
    }
}
