using System;
using System.Collections;
using System.Data;

/// <summary>The attendance of a day for the Oracle export view (Y09).</summary>
public partial class AttendanceEntry
{
    /// <summary>
    /// The processed attendance of the day: Employee_Code_Id, Employee_Name, AttendanceDate, Shift,
    /// InTime and OutTime (first and last valid swipe).
    /// </summary>
    public DataSet SelectAttendanceReport(DateTime date)
    {
        Hashtable param = new Hashtable();
        param.Add("@Date", date);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAttendanceReport", param);
    }
}
