using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of ShiftEvenData that the penalty pages call (the owner's file folds them in; the
/// shift helper m004 writes the same member).
/// </summary>
public partial class ShiftEvenData
{
    /// <summary>The companies the group sees: CompanyId, CompanyName (companyId 0 = all of them).</summary>
    public DataSet SelectCompany(string userGroupName, string levelRights, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCompany", param);
    }
}
