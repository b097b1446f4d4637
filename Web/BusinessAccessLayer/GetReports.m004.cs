using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Report data: the organisation entries a group may pick (holiday pages' level tree).
/// </summary>
public partial class GetReports
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The organisation entries the group may pick: id, Name, parentid (0 at the top).</summary>
    public DataSet SelectLevelDetailsBasedOnRights(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelDetailsBasedOnRights", param);
    }
}
