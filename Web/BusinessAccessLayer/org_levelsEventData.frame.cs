using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The time-zone and today's-punch look-ups of the master page.
/// </summary>
public partial class org_levelsEventData
{
    /// <summary>
    /// Today's punches of an employee (code) for one punch type: InTime and OutTime ("Shift In"
    /// with its "Shift Out"), BreakIN, BreakOut; "NO" where the punch is not yet made.
    /// </summary>
    public DataSet GetManualTimeLoadToday(string employeeId, string punchType)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PunchType", punchType);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetManualTimeLoadToday", param);
    }

    /// <summary>The server's time zone: TimezoneId, TimeZoneName, TimeZoneValue, HoursToBeAdded, MinToBeAdded.</summary>
    public DataSet GetUTCTimeZoneServerUTC(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetUTCTimeZoneServerUTC", param);
    }

    /// <summary>The time zone of the employee's (code) organisation level, same columns; no row when it has none.</summary>
    public DataSet GetUTCTimeZoneEmployeeCheck(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetUTCTimeZoneEmployeeCheck", param);
    }
}
