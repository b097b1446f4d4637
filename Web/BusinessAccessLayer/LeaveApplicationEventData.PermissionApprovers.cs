using System.Collections;
using System.Data;

public partial class LeaveApplicationEventData
{
    /// <summary>The reporting person and sanction authority (auto ids) of a permission's employee: Reporting_To, Leave_Sanc_Authority.</summary>
    public DataSet SelectReportingToSanctionAuthorityForPermission(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportingToSanctionAuthorityForPermission", param);
    }
}
