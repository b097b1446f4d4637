using System.Collections;
using System.Data;

/// <summary>The add page of temporary working weekdays (O05).</summary>
public partial class TempWeekdayEvendata
{
    /// <summary>The shifts of a record: ShiftId.</summary>
    public DataSet GetShiftByWeekDayId(int tempWeekdayId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TempWeekdayId", tempWeekdayId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetShiftByWeekDayId", param);
    }

    /// <summary>
    /// The shifts of the companies of the entries (comma-separated ids): Shift_Id, Shift_ShortName,
    /// Shift_StartTime and Shift_EndTime on 1900-01-01 (the end on the next day past midnight).
    /// </summary>
    public DataSet LoadShiftByLevels(string levelIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelIds", levelIds);
        return objDataAccess.GetStoredProcCommand("TA_SP_LoadShiftByLevels", param);
    }

    /// <summary>A record, one row per entry, by position: from date, to date, closing time, reason, LevelId.</summary>
    public DataSet GetTemporaryWeekdayLevels(int tempWeekdayId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TempWeekdayId", tempWeekdayId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetTemporaryWeekdayLevels", param);
    }

    /// <summary>The live records on the same days sharing an entry of the level XML (0 = none).</summary>
    public int CheckTempWeekDay_Insert(string fromDate, string toDate, string levelXml, string closingTime, string shiftIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@LevelXml", levelXml);
        param.Add("@ClosingTime", closingTime);
        param.Add("@ShiftIds", shiftIds);
        return objDataAccess.ExecuteScaler("TA_SP_CheckTempWeekDay_Insert", param);
    }

    /// <summary>Adds a record (id 0: "1" when saved) or updates one ("updated" when changed).</summary>
    public DataSet InsertWeekday(string fromDate, string toDate, string closingTime, string reason, int empId, string levelXml, int tempWeekdayId, string shiftIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@ClosingTime", closingTime);
        param.Add("@Reason", reason);
        param.Add("@EmpId", empId);
        param.Add("@LevelXml", levelXml);
        param.Add("@TempWeekdayId", tempWeekdayId);
        param.Add("@ShiftIds", shiftIds);
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertWeekday", param);
    }
}
