using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Organisation levels. GetOrgParentLevels_FromID keeps the level id in the instance and
/// GetOrgParentLevels reads the parent chain for it, so their order matters.
/// </summary>
public partial class org_levelsEventData
{
    DataAccess objDataAccess = new DataAccess();
    int levelId;

    public void GetOrgParentLevels_FromID(int levelId)
    {
        this.levelId = levelId;
    }

    /// <summary>The parent chain of the kept level, top level first: LevelID, LevelName.</summary>
    public DataSet GetOrgParentLevels()
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOrgParentLevels", param);
    }

    /// <summary>
    /// The organisation entry a level filter starts from (column MaxLevel): the chosen
    /// parentLevelId when the group sees it, else the deepest entry its level rights leave no
    /// choice about; NULL when none.
    /// </summary>
    public DataSet SelectMaxUserLevel(string levelRights, string userGroupName, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelRights", levelRights);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMaxUserLevel", param);
    }
}
