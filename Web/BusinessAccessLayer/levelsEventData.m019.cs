using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of levelsEventData that the employee import calls (the owner's file folds them in).
/// </summary>
public partial class levelsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The organisation level definitions (level names, in order), for the import template.</summary>
    public DataSet selectLevels()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_selectLevels");
    }
}
