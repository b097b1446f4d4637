using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift settings: the week and month boundaries used for cumulative hours, and the company settings.
/// </summary>
public partial class ShiftSettingsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>CumulativeWeekStartDay, CumulativeWeekEndDay, MonthStartDay, MonthEndDay.</summary>
    public DataSet GetShiftSettings()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GetShiftSettings");
    }
}
