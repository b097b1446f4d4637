using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// User-group rights: the organisation level a group is limited to.
/// </summary>
public partial class userRightsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The organisation level the group is limited to: LevelId.</summary>
    public DataSet SelectLevelRights(int userGroupId)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupId", userGroupId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelRights", param);
    }
}
