using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Temporary working weekdays (O05): days that are worked although they are weekly offs, for
/// organisation entries, with a closing time and the shifts to use. Dates are MM/dd/yyyy text;
/// ids of several records come comma-separated.
/// </summary>
public partial class TempWeekdayEvendata
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The list: tempWeekday_Id, TemporaryFromDate, TemporaryToDate, ClosingTime, Reason, IsDeleted
    /// ("True"/"False"). SuperAdmin sees deleted records too; a ParentLevelId other than 0 keeps
    /// the records of that entry, the dates (empty for none) the records within them.
    /// </summary>
    public DataSet SelectTempweekday(string userGroupName, short parentLevelId, string startDate, string endDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@StartDate", startDate);
        param.Add("@EndDate", endDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTempweekday", param);
    }

    /// <summary>Marks the records deleted.</summary>
    public void TemporaryDeleteTempWeekday(string tempWeekdayIds, int modifiedBy)
    {
        SetDeleted(tempWeekdayIds, modifiedBy, "D");
    }

    /// <summary>Brings the records back.</summary>
    public void RestoreTempWeekday(string tempWeekdayIds, int modifiedBy)
    {
        SetDeleted(tempWeekdayIds, modifiedBy, "R");
    }

    /// <summary>Removes the records with their entries and shifts.</summary>
    public void PermanentDeleteTempWeekday(string tempWeekdayIds, int modifiedBy)
    {
        SetDeleted(tempWeekdayIds, modifiedBy, "P");
    }

    /// <summary>
    /// The live holidays on the days of a temporary weekday for its entries: flag "R" the record's
    /// own days and entries, "I" the dates and entries (comma-separated LevelIds) given.
    /// </summary>
    public int CheckTempWeekDayHoliday_Insert(int tempWeekdayId, string fromDate, string toDate, string flag, string levelIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@TempWeekdayId", tempWeekdayId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Flag", flag);
        param.Add("@LevelIds", levelIds);
        return objDataAccess.ExecuteScaler("TA_SP_CheckTempWeekDayHoliday_Insert", param);
    }

    /// <summary>The live records on the same days that share an entry with the deleted record.</summary>
    public int CheckRestoreWeekdate(int tempWeekdayId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TempWeekdayId", tempWeekdayId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckRestoreWeekdate", param);
    }

    /// <summary>The processed attendance days within the record's days (then it may not be deleted).</summary>
    public int GetTempWeeklyOffProcessedDays(int tempWeekdayId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TempWeekdayId", tempWeekdayId);
        return objDataAccess.ExecuteScaler("TA_SP_GetTempWeeklyOffProcessedDays", param);
    }

    /// <summary>Flag "D" delete, "R" restore, "P" permanent delete of the records given.</summary>
    void SetDeleted(string tempWeekdayIds, int modifiedBy, string flag)
    {
        Hashtable param = new Hashtable();
        param.Add("@TempWeekdayIds", tempWeekdayIds);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@Flag", flag);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteRestore_TempWeekday");
    }
}
