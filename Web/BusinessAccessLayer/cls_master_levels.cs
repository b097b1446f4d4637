using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Level definitions (the depths of the organisation tree) and the organisation entries the
/// level pickers offer.
/// </summary>
public partial class cls_master_levels
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The organisation entries a user group sees through its level rights: id, name, ParentId
    /// (0 at the top). A levelId or parentId other than 0 narrows them to one level definition or
    /// to the entries under one entry.
    /// </summary>
    public DataSet getOrgLevelUpdated(int levelId, string levelRights, int parentId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@LevelRights", levelRights);
        param.Add("@ParentId", parentId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOrgLevelUpdated", param);
    }

    /// <summary>The deepest level definition; 0 when none is defined.</summary>
    public int getMaxLevel()
    {
        return objDataAccess.ExecuteScaler("TA_SP_GetMaxLevel");
    }

    /// <summary>The number of level definitions.</summary>
    public int getNoLevel()
    {
        return objDataAccess.ExecuteScaler("TA_SP_GetNoLevel");
    }

    /// <summary>The live organisation entries of one level definition: LevelId, LevelName, ParentLevelId.</summary>
    public DataSet getLevel(int level)
    {
        Hashtable param = new Hashtable();
        param.Add("@Level", level);
        return objDataAccess.GetStoredProcCommand("TA_SP_getLevel", param);
    }
}
