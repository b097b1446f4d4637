using System;
using System.Collections;
using System.Data;

/// <summary>Members of ManualEntryEventData that the discrepancy list (T18) calls.</summary>
public partial class ManualEntryEventData
{
    /// <summary>Manual entries (not rejected) of the employee at that in or out date and time.</summary>
    public int CheckManualEntry(string employeeId, string inDate, string inTime, string outDate, string outTime)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@InDate", inDate ?? "");
        param.Add("@InTime", inTime ?? "");
        param.Add("@OutDate", outDate ?? "");
        param.Add("@OutTime", outTime ?? "");
        return objDataAccess.ExecuteScaler("TA_SP_CheckManualEntry", param);
    }

    /// <summary>Permissions of the employee that cover that in or out date and time.</summary>
    public int CheckPermissionForManualEntry(string employeeId, string inDate, string inTime, string outDate, string outTime)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@InDate", inDate ?? "");
        param.Add("@InTime", inTime ?? "");
        param.Add("@OutDate", outDate ?? "");
        param.Add("@OutTime", outTime ?? "");
        return objDataAccess.ExecuteScaler("TA_SP_CheckPermissionForManualEntry", param);
    }

    /// <summary>
    /// The shift of an employee (code) on a day (allocation, else roster): ShiftId, Shift_StartTime, Shift_EndTime,
    /// Shift_FirstHalf_EndTime, Shift_SecondHalf_StartTime; no row when none.
    /// </summary>
    public DataSet SelectShiftIdforOnduty(string employeeCodeId, string year, string month, string day)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@Day", day);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftIdforOnduty", param);
    }
}
