using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Organisation level definitions (O07): the chain of depths of the organisation tree (company,
/// branch, department, ...), each level the child of the one above it.
/// </summary>
public partial class levelsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The live level definitions from the top down: LevelId, LevelName, ParentId.</summary>
    public DataSet GetLevels()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLevels", param);
    }

    /// <summary>The child level of a definition: LevelId, levelName, ParentId; no row when it has none.</summary>
    public DataSet selectLevelDetails(short levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_selectLevelDetails", param);
    }

    /// <summary>Adds a level under ParentId (0 = top); recCount is the live levels of that name already there (then nothing is added).</summary>
    public DataSet insertNewLevel(string levelName, int parentId, string createdBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelName", levelName);
        param.Add("@ParentId", parentId);
        param.Add("@CreatedBy", createdBy);
        return objDataAccess.GetStoredProcCommand("TA_SP_insertNewLevel", param);
    }

    /// <summary>Flag "C": checkFlag, the live organisation entries at the level or below it.</summary>
    public DataSet CheckForDelLev(string levelId, string flag)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelIds", levelId);
        param.Add("@Flag", flag);
        return objDataAccess.GetStoredProcCommand("TA_SP_DelLev", param);
    }

    /// <summary>Flag "D": deletes the levels (comma-separated ids) and every level below them.</summary>
    public void DelLev(string levelIds, string flag)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelIds", levelIds);
        param.Add("@Flag", flag);
        objDataAccess.GetStoredProcCommand("TA_SP_DelLev", param);
    }

    /// <summary>The organisation level definitions (level names, in order), for the import template.</summary>
    public DataSet selectLevels()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_selectLevels");
    }
}
