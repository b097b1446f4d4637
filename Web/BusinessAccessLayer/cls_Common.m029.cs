using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of cls_Common that the level-name lookup (S05) calls.
/// </summary>
public partial class cls_Common
{
    /// <summary>The organisation entry with this id: levelName, ParentLevelId.</summary>
    public DataSet GetOrgLevel_FromLevelID(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOrgLevel_FromLevelID", param);
    }
}
