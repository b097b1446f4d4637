using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Shift master: the company list of the shift-pattern page.</summary>
public partial class ShiftEvenData
{
    /// <summary>The companies the group sees (companyId 0 = all), for a screen type ("P" = patterns): CompanyId, CompanyName.</summary>
    public DataSet SelectCompanyWithApprovalSettings(string userGroupName, string levelRights, int companyId, string type)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@CompanyId", companyId);
        param.Add("@Type", type);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCompanyWithApprovalSettings", param);
    }
}
