using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class ShiftEvenData
{
    /// <summary>Saves which requests of a company go through approval, and whether web punches do (as on branch o025a).</summary>
    public void InsertUpdateApprovalSettings(int companyId, int pattern, int roster, int otApproval, int leaveSanction, int permissionSanction,
        int manualEntry, int onDutyEntry, int shift, int modifiedBy, bool webClockInOut, int shiftApproval)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@Pattern", pattern);
        param.Add("@Roster", roster);
        param.Add("@OTApproval", otApproval);
        param.Add("@LeaveSanction", leaveSanction);
        param.Add("@PermissionSanction", permissionSanction);
        param.Add("@ManualEntry", manualEntry);
        param.Add("@OnDutyEntry", onDutyEntry);
        param.Add("@Shift", shift);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@WebClockInOut", webClockInOut);
        param.Add("@ShiftApproval", shiftApproval);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateApprovalSettings");
    }
}
