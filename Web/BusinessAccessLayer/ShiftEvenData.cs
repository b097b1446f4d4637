using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift data: the approval settings of a company.
/// </summary>
public partial class ShiftEvenData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The approval settings of a company: webClockInOut; no row when none are set.</summary>
    public DataSet SelectApprovalSettings(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectApprovalSettings", param);
    }
}
