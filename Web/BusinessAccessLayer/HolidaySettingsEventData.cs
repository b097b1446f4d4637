using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Holiday settings (O02): the most global and restricted holidays of the active year, and the
/// counts the page checks them against.
/// </summary>
public partial class HolidaySettingsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The live global holidays (type G) of the active year.</summary>
    public int GetNumberofGlobalHolidays()
    {
        return objDataAccess.ExecuteScaler("TA_SP_GetNumberofGlobalHolidays");
    }

    /// <summary>The live restricted holidays (type Y) of the active year.</summary>
    public int GetNumberofYearlyHolidays()
    {
        return objDataAccess.ExecuteScaler("TA_SP_GetNumberofYearlyHolidays");
    }

    /// <summary>The settings of the active year: Global_Maxdays, Yearly_Maxdays.</summary>
    public DataSet GetHolidaySettings()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetHolidaySettings", param);
    }

    /// <summary>The most restricted holidays of the active year that one employee's live leave applications take.</summary>
    public int GetNumberOfRestrictedHolidaysCount()
    {
        return objDataAccess.ExecuteScaler("TA_SP_GetNumberOfRestrictedHolidaysCount");
    }

    /// <summary>Saves the settings of a year (replacing what it had).</summary>
    public void InsertHolidaySettings(short globalMaxDays, short yearlyMaxDays, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@GlobalMaxdays", globalMaxDays);
        param.Add("@YearlyMaxdays", yearlyMaxDays);
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertHolidaySettings");
    }
}
