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

    /// <summary>
    /// Temporary copy until the owner's member lands: a date typed in the user's format as a
    /// MM/dd/yyyy string; text that is not a date in that format comes back as it is.
    /// </summary>
    public string DateConvertion(string format, string date)
    {
        DateTime value;
        if (DateTime.TryParseExact(Convert.ToString(date).Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
        {
            return value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }
        return date;
    }
}
