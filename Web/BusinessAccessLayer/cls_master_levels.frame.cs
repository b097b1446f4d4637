using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The organisation levels a user may see, which the masters and Landing keep in Session["OrgLevels"].
/// </summary>
public partial class cls_master_levels
{
    /// <summary>
    /// The organisation entries visible with the level rights and user group: id, name, ParentId.
    /// </summary>
    public DataSet getOrgLevelUpdated(int levelId, string levelRights, int parentId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@LevelRights", levelRights);
        param.Add("@ParentId", parentId);
        param.Add("@UserGroupName", userGroupName);
        return new DataAccess().GetStoredProcCommand("TA_SP_GetOrgLevelUpdated", param);
    }
}
