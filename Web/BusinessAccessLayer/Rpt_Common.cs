using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shared report look-ups.
/// </summary>
public partial class Rpt_Common
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The ids, comma-separated, of a level and every level below it, kept to the comma-separated
    /// level ids given (all when that is empty).
    /// </summary>
    public string getNodes(int parentLevelId, string levelIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@LevelIds", levelIds);
        DataSet ds = new DataAccess().GetStoredProcCommand("TA_SP_GetNodes", param);
        return Convert.ToString(ds.Tables[0].Rows[0]["Nodes"]);
    }
}
