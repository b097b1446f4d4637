using System.Collections;
using System.Data;

public partial class ShiftExchangeEventData
{
    /// <summary>The temporary shift of the employee (code) on a day: its id in the first column; no row when none.</summary>
    public DataTable SelectTemporaryShiftId(string employeeId, string year, string month, string day)
    {
        return ShiftOfDay("TA_SP_SelectTemporaryShiftId", employeeId, year, month, day);
    }

    /// <summary>The permanent shift of the employee (code) on a day: its id in the first column; no row when none.</summary>
    public DataTable SelectPermanentShiftId(string employeeId, string year, string month, string day)
    {
        return ShiftOfDay("TA_SP_SelectPermanentShiftId", employeeId, year, month, day);
    }

    DataTable ShiftOfDay(string procedure, string employeeId, string year, string month, string day)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@Day", day);
        return objDataAccess.GetStoredProcCommand(procedure, param).Tables[0];
    }
}
