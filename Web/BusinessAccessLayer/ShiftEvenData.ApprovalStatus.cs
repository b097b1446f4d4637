using System.Collections;
using System.Data;

/// <summary>The approval step an application starts at (T01).</summary>
public partial class ShiftEvenData
{
    /// <summary>
    /// The status an application of the employee (auto id, as text) gets when the signed-in employee
    /// (auto id) raises it: Approved by the sanction authority, Forwarded by the reporting manager,
    /// else Pending.
    /// </summary>
    public string GetApprovalStatus(int applierAutoId, string employeeId, bool reportsBasedOn)
    {
        Hashtable param = new Hashtable();
        param.Add("@ApplierId", applierAutoId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@ReportsBasedOn", reportsBasedOn ? 1 : 0);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_GetApprovalStatus", param);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? System.Convert.ToString(ds.Tables[0].Rows[0][0]) : string.Empty;
    }
}
