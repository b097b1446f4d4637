using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class ShiftEvenData
{
    /// <summary>
    /// Saves which transactions of a company go through approval (1) or not (0).
    /// </summary>
    public void InsertUpdateApprovalSettings(int companyId, int pattern, int roster, int otApproval, int leaveSanction,
        int permissionSanction, int manualEntry, int onDutyEntry, int approval, int modifiedBy, bool isActive, int shiftApproval)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@Pattern", pattern);
        param.Add("@Roster", roster);
        param.Add("@OTApproval", otApproval);
        param.Add("@LeaveSanction", leaveSanction);
        param.Add("@PermissionSanction", permissionSanction);
        param.Add("@ManualEntry", manualEntry);
        param.Add("@ODEntry", onDutyEntry);
        param.Add("@Approval", approval);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@IsActive", isActive ? 1 : 0);
        param.Add("@ShiftApproval", shiftApproval);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateApprovalSettings");
    }
}
