using System;
using System.Collections;
using System.Data;

/// <summary>Members of ShiftExchangeEventData that the month closure (T21) calls.</summary>
public partial class ShiftExchangeEventData
{
    /// <summary>The temporary shift of an employee (code) on a day: ShiftId.</summary>
    public DataTable SelectTemporaryShiftId(string employeeId, string year, string month, string day)
    {
        return ShiftOn("TA_SP_SelectTemporaryShiftId", employeeId, year, month, day);
    }

    /// <summary>The permanent shift of an employee (code) on a day: ShiftId.</summary>
    public DataTable SelectPermanentShiftId(string employeeId, string year, string month, string day)
    {
        return ShiftOn("TA_SP_SelectPermanentShiftId", employeeId, year, month, day);
    }

    DataTable ShiftOn(string procedure, string employeeId, string year, string month, string day)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@Day", day);
        return objDataAccess.GetStoredProcCommand(procedure, param).Tables[0];
    }
}
