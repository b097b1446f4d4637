using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Holiday master (M12): the holidays of a year with the organisation entries they apply to,
/// the duplicate, limit and temporary-weekday checks, delete and restore. Dates are MM/dd/yyyy
/// text; the holiday type is "G" (global) or "Y" (restricted).
/// </summary>
public partial class HolidayEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The holiday list of a year setting (0 = the active one): one row per holiday.</summary>
    public DataSet SelectHolidayDetails(int YearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", YearSettingsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectHolidayDetails", param);
    }

    /// <summary>One holiday, one row per organisation entry (LevelId 0 when it applies to all).</summary>
    public DataSet SelectHolidayDetailsById(int holidayId, string locationFilter, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayId", holidayId);
        param.Add("@LocationFilter", locationFilter);
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectHolidayDetailsById", param);
    }

    /// <summary>One holiday for a restore: Holiday_Type as listed, Holiday_Description, the dates as text.</summary>
    public DataSet GetHolidayDetailsByHolidayID(int holidayId)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayId", holidayId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetHolidayDetailsByHolidayID", param);
    }

    /// <summary>Adds a holiday; levels is the XML of the chosen entries, or "0" for all.</summary>
    public void InsertHoliday(string holidayType, string fromDate, string toDate, string description,
        string yearSettingsId, string addedBy, string levels)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayType", holidayType);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Description", description);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@AddedBy", addedBy);
        param.Add("@Levels", levels);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertHoliday");
    }

    /// <summary>Saves a holiday; levels as for InsertHoliday.</summary>
    public void UpdateHolidayDetails(int holidayId, string holidayType, string fromDate, string toDate,
        string description, string yearSettingsId, string modifiedBy, string levels)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayId", holidayId);
        param.Add("@HolidayType", holidayType);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Description", description);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@Levels", levels);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateHolidayDetails");
    }

    /// <summary>Deletes (TemporaryDelete / PermanentDelete) or restores (Restore) holidays, comma-separated ids.</summary>
    public void DeleteHolidayDetails(string holidayIds, string mode, int empId)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayIds", holidayIds);
        param.Add("@Mode", mode);
        param.Add("@EmpId", empId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteHolidayDetails");
    }

    /// <summary>Leave applications that take this holiday; above 0 it cannot be deleted.</summary>
    public int GetRestrictedHolidayCount(int holidayId)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayId", holidayId);
        return objDataAccess.ExecuteScaler("TA_SP_GetRestrictedHolidayCount", param);
    }

    /// <summary>Holiday days of the type declared in the active year.</summary>
    public int HoildayCount(string holidayType)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayType", holidayType);
        return objDataAccess.ExecuteScaler("TA_SP_HoildayCount", param);
    }

    /// <summary>Holiday days of the type declared in the active year, other than this holiday.</summary>
    public int HoildayCountUpdate(int holidayId, string holidayType)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayId", holidayId);
        param.Add("@HolidayType", holidayType);
        return objDataAccess.ExecuteScaler("TA_SP_HoildayCountUpdate", param);
    }

    /// <summary>The holiday limits of the active year: Global_Maxdays, Yearly_Maxdays; no row when unset.</summary>
    public DataSet MaxHoliday()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_MaxHoliday", new Hashtable());
    }

    /// <summary>Live holidays of the type overlapping the dates (for the entry levelId, 0 = any).</summary>
    public int checkHoliday(string holidayType, string fromDate, string toDate, string description, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayType", holidayType);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Description", description);
        param.Add("@LevelId", levelId);
        return objDataAccess.ExecuteScaler("TA_SP_checkHoliday", param);
    }

    /// <summary>As checkHoliday, leaving the holiday being modified out.</summary>
    public int checkHolidayUp(int holidayId, string holidayType, string fromDate, string toDate, string description, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayId", holidayId);
        param.Add("@HolidayType", holidayType);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Description", description);
        param.Add("@LevelId", levelId);
        return objDataAccess.ExecuteScaler("TA_SP_checkHolidayUp", param);
    }

    /// <summary>Live holidays that keep a deleted one from coming back (same type, overlapping dates).</summary>
    public int checkHolidayRestore(int holidayId, string holidayType, string fromDate, string toDate, string description)
    {
        Hashtable param = new Hashtable();
        param.Add("@HolidayId", holidayId);
        param.Add("@HolidayType", holidayType);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Description", description);
        return objDataAccess.ExecuteScaler("TA_SP_checkHolidayRestore", param);
    }

    /// <summary>Temporary working weekdays within the dates.</summary>
    public int checkHolidayTempWeekDay(string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.ExecuteScaler("TA_SP_checkHolidayTempWeekDay", param);
    }

    /// <summary>Marks the processed attendance of the dates for processing again.</summary>
    public void UpdateProcessedDataFlag(string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateProcessedDataFlag");
    }
}
