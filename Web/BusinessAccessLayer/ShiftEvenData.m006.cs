using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class ShiftEvenData
{
    /// <summary>The companies (top organisation entries) the user group sees, or just companyId: CompanyId, CompanyName.</summary>
    public DataSet SelectCompany(string userGroupName, string levelRights, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCompany", param);
    }
}
