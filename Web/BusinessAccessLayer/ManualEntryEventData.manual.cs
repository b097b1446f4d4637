using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class ManualEntryEventData
{
    /// <summary>
    /// The processed attendance of an employee (code) on a duty date (MM/dd/yyyy), with the day type,
    /// the OT hours and the comp-off status the company's half/full-day hours give it.
    /// </summary>
    public DataTable SelectEmployeeShiftDateDetails(string employeeCode, string shiftDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@ShiftDate", shiftDate);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeShiftDateDetails", param);
        return ds.Tables.Count > 0 ? ds.Tables[0] : null;
    }
}
