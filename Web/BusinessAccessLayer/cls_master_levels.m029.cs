using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of cls_master_levels that the level lookup (S05) calls.
/// </summary>
public partial class cls_master_levels
{
    /// <summary>The live organisation entries of one level definition: LevelId, LevelName, ParentLevelId.</summary>
    public DataSet getLevel(int level)
    {
        Hashtable param = new Hashtable();
        param.Add("@Level", level);
        return objDataAccess.GetStoredProcCommand("TA_SP_getLevel", param);
    }
}
