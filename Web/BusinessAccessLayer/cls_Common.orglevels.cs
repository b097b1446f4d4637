using System;
using System.Collections;
using System.Data;
using System.Globalization;
using DataAccessLayer;

/// <summary>
/// The organisation-level members of cls_Common that the level pickers and the report filter use.
/// </summary>
public partial class cls_Common
{
    int parentLevelsLevelId;

    /// <summary>Keeps the level definition whose parent chain GetParentLevels reads.</summary>
    public void GetParentLevels_FromLevelID(int levelId)
    {
        parentLevelsLevelId = levelId;
    }

    /// <summary>
    /// The parent chain of the kept level definition, itself last (top level first): LevelId,
    /// LevelName.
    /// </summary>
    public DataSet GetParentLevels()
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", parentLevelsLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetParentLevels", param);
    }

    /// <summary>
    /// The ids of an organisation entry and of the entries above it (top level first), in the
    /// first column.
    /// </summary>
    public DataTable GetParentLevelIdsForEmailScheduler(int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOrgParentLevels", param).Tables[0];
    }

    /// <summary>The first day of the current month.</summary>
    public DateTime CurrentMonthStartDate()
    {
        DateTime today = DateTime.Today;
        return new DateTime(today.Year, today.Month, 1);
    }
}
