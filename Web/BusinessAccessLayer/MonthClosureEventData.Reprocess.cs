using System;
using System.Collections;
using System.Data;

/// <summary>
/// The processed days that the payroll reprocess pop-up's own day-by-day recalculation reads and
/// writes (its ReProcess method; the pop-up's Reprocess button rebuilds through the database).
/// </summary>
public partial class MonthClosureEventData
{
    /// <summary>The employee's (code) processed days in the period: Process_Rec_ID, Employee_Code_Id, SwipeCardNo, Date, InTime, OutTime, Attendance, OT_Eligible.</summary>
    public DataTable SelectUnProcessedData(string type, string employeeId, string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@Type", type);
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectUnProcessedData", param).Tables[0];
    }

    /// <summary>The in/out pairs of the card on the day: Clk_InDate, Clk_InTime, Clk_OutDate, Clk_OutTime.</summary>
    public DataTable GetClockDetails(string swipeCardNo, string date)
    {
        Hashtable param = new Hashtable();
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@Date", date);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetClockDetails", param).Tables[0];
    }

    /// <summary>The approved permission of the card on the day: Permission_FromTime, Permission_ToTime.</summary>
    public DataTable CheckPermission(string swipeCardNo, string date)
    {
        Hashtable param = new Hashtable();
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@Date", date);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckPermission", param).Tables[0];
    }

    /// <summary>The approved half-day leave of the card on the day: Leave_SessionFrom.</summary>
    public DataTable CheckLeave(string swipeCardNo, string date)
    {
        Hashtable param = new Hashtable();
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@Date", date);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckLeave", param).Tables[0];
    }

    /// <summary>Stores the figures worked out for a processed day (record id).</summary>
    public void UpdateProcessedData(string inTime, string outTime, int shiftId, string workedHours, string inOT, string outOT, string weekOffOT,
        string holidayOT, string earlyOut, string lateIn, string processedTime, string minOT, string maxOT, float lateInMinutes,
        float earlyOutMinutes, double otMinutes, long processRecId)
    {
        Hashtable param = new Hashtable();
        param.Add("@InTime", inTime);
        param.Add("@OutTime", outTime);
        param.Add("@ShiftId", shiftId);
        param.Add("@WorkedHours", workedHours);
        param.Add("@InOT", inOT);
        param.Add("@OutOT", outOT);
        param.Add("@WeekOffOT", weekOffOT);
        param.Add("@HolidayOT", holidayOT);
        param.Add("@EarlyOut", earlyOut);
        param.Add("@LateIn", lateIn);
        param.Add("@ProcessedTime", processedTime);
        param.Add("@MinOT", minOT);
        param.Add("@MaxOT", maxOT);
        param.Add("@LateInMinutes", lateInMinutes);
        param.Add("@EarlyOutMinutes", earlyOutMinutes);
        param.Add("@OTMinutes", otMinutes);
        param.Add("@ProcessRecId", processRecId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateProcessedData");
    }

    /// <summary>Stores the attendance (P, A, WO, H, a leave) of a processed day (record id).</summary>
    public void UpdateAttendanceInProcessedData(int shiftId, string processedTime, string attendance, long processRecId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftId", shiftId);
        param.Add("@ProcessedTime", processedTime);
        param.Add("@Attendance", attendance);
        param.Add("@ProcessRecId", processRecId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateAttendanceInProcessedData");
    }
}
