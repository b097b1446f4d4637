using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Shift exchange data: the shift an employee works on a day.
/// </summary>
public partial class ShiftExchangeEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The shift id of an employee (code) on a day; 0 when the employee has no shift.</summary>
    public int SelectShiftId(string employeeId, string year, string month, string day)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@Day", day);
        return objDataAccess.ExecuteScaler("TA_SP_SelectShiftId", param);
    }
}
