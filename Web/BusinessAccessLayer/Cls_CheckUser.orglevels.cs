using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Whether a user group is one of individual (self-service) users, as the report filter asks.
/// </summary>
public partial class Cls_CheckUser
{
    /// <summary>The group's IndividualUsers flag; callers treat 1 or more as individual users.</summary>
    public int CheckIndividualUser(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.ExecuteScaler("TA_SP_CheckIndividualUser", param);
    }
}
