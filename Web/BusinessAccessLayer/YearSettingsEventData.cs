using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Year settings (O01): the attendance and leave years, the active (current) one, their creation,
/// overlap check and deletion. Dates are M/d/yyyy text as the page builds them.
/// </summary>
public partial class YearSettingsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The active year: YearSettings_Id, StartMonth, StartYear, EndMonth, EndYear, YearSetting, FromDate, ToDate.</summary>
    public DataSet GetActiveYearSettings()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetActiveYearSettings", param);
    }

    /// <summary>Every live year: YearSettings_Id, YearSetting ("January 2026 - December 2026").</summary>
    public DataSet GetYearsettings()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetYearsettings", param);
    }

    /// <summary>Makes the year the only active one.</summary>
    public void UpdateYearSettingId(short yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateYearSettingId");
    }

    /// <summary>
    /// Type 'P': the live years overlapping FromDate-ToDate. Type 'A': 1 when the year is the active
    /// one (which may not be deleted), else 0.
    /// </summary>
    public int CheckYearSettingExists(string fromDate, string toDate, char yearType, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@YearType", yearType.ToString());
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckYearSettingExists", param);
    }

    /// <summary>Saves a new (inactive) year and returns its YearSettings_Id.</summary>
    public int InsertYearsettingDetails(string startMonth, int startYear, string endMonth, int endYear, string fromDate, string toDate, string addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@StartMonth", startMonth);
        param.Add("@StartYear", startYear);
        param.Add("@EndMonth", endMonth);
        param.Add("@EndYear", endYear);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@AddedBy", addedBy);
        return objDataAccess.ExecuteScaler("TA_SP_InsertYearsettingDetails", param);
    }

    /// <summary>Copies the holidays (with their organisation entries) of one year into a new year, dates moved by the years between.</summary>
    public void AutoInsertHoliday(int activeYearSettingsId, int newYearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ActiveYearSettingsId", activeYearSettingsId);
        param.Add("@NewYearSettingsId", newYearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_AutoInsertHoliday");
    }

    /// <summary>
    /// Carries each employee's last rostered shift forward over the new year, up to ToDate, leaving out
    /// the weekly-off days (comma-separated day numbers, 1 = Sunday ... 7 = Saturday).
    /// </summary>
    public void AutoInsertShiftAllocation(string toDate, int yearSettingsId, string userGroupName, string levelRights, string addedBy, string weekOffDays)
    {
        Hashtable param = new Hashtable();
        param.Add("@ToDate", toDate);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelRights", levelRights);
        param.Add("@AddedBy", addedBy);
        param.Add("@WeekOffDays", weekOffDays);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_AutoInsertShiftAllocation");
    }

    /// <summary>Removes the holidays, holiday settings and shift roster of a year that is not the active one.</summary>
    public void DeleteShiftHolidayYearSetting(int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteShiftHolidayYearSetting");
    }

    /// <summary>Marks the year deleted.</summary>
    public void DeleteYearSettingYearSetting(int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteYearSettingYearSetting");
    }
}
