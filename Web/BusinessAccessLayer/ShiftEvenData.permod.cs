using System;
using System.Collections;
using System.Data;

public partial class ShiftEvenData
{
    /// <summary>
    /// The status a request starts with when the signed-in employee (auto id) raises it for the
    /// employee given (auto id): Approved from the sanction authority, Forwarded from the reporting
    /// person, else Pending.
    /// </summary>
    public string GetApprovalStatus(int loginEmployeeId, string employeeId, bool reportsBasedOn)
    {
        Hashtable param = new Hashtable();
        param.Add("@LoginEmployeeId", loginEmployeeId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@ReportsBasedOn", reportsBasedOn);
        return Convert.ToString(objDataAccess.GetStoredProcCommand("TA_SP_GetApprovalStatus", param).Tables[0].Rows[0][0]);
    }
}
