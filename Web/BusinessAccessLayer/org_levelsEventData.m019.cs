using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of org_levelsEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class org_levelsEventData
{

    /// <summary>The organisation entries directly under an entry.</summary>
    public DataSet selectChildLevel(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_selectChildLevel", param);
    }
}
