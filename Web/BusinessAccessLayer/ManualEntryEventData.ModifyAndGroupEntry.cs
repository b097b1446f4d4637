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

    /// <summary>1 when attendance processing has already used the manual entry, else 0.</summary>
    public int CheckProcessedManualEntry(int manualTimeEntryId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ManualTimeEntryId", manualTimeEntryId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckProcessedManualEntry", param);
    }

    /// <summary>The last day of the latest month closure (MM/dd/yyyy), or "" when none.</summary>
    public string SelectMaxPayrollClosureDate()
    {
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_SelectMaxPayrollClosureDate", new Hashtable());
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0][0]) : "";
    }

    /// <summary>How many other manual entries of the employee (code) have the in or out punch given (dates MM/dd/yyyy).</summary>
    public int CheckManualEntryUpdate(int manualTimeEntryId, string employeeId, string inDate, string inTime, string outDate, string outTime)
    {
        Hashtable param = new Hashtable();
        param.Add("@ManualTimeEntryId", manualTimeEntryId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        param.Add("@EntryType", 0);
        return objDataAccess.ExecuteScaler("TA_SP_CheckManualEntryUpdate", param);
    }

    /// <summary>As <see cref="CheckManualEntryUpdate"/>, among the employee's on-duty entries.</summary>
    public int CheckManualODEntryUpdate(int manualTimeEntryId, string employeeId, string inDate, string inTime, string outDate, string outTime)
    {
        Hashtable param = new Hashtable();
        param.Add("@ManualTimeEntryId", manualTimeEntryId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        param.Add("@EntryType", 1);
        return objDataAccess.ExecuteScaler("TA_SP_CheckManualEntryUpdate", param);
    }

    /// <summary>Changes a manual entry's punches (dates MM/dd/yyyy), punch types, terminals and reason.</summary>
    public void UpdateManualEntry(int manualTimeEntryId, string employeeId, string entryDate, string inDate, string inTime, string inPunchType,
        string outDate, string outTime, string outPunchType, int inTerminal, int outTerminal, string reason, string modifiedDate, int modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@ManualTimeEntryId", manualTimeEntryId);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@InPunchType", inPunchType);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        param.Add("@OutPunchType", outPunchType);
        param.Add("@InTerminal", inTerminal);
        param.Add("@OutTerminal", outTerminal);
        param.Add("@Reason", reason);
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateManualEntry");
    }

    /// <summary>Marks the employee's (code) processed days of the period for processing again.</summary>
    public void ReprocessEmployeeData(DateTime fromDate, DateTime toDate, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_ReprocessEmployeeData");
    }

    /// <summary>The employees rostered on the shift on the day (year, month, day): Employee_Id, Employee_Code_Id, EmployeeName.</summary>
    public DataSet SelectEmployeeForGroupManual(string year, string month, string day, int shiftId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Year", Convert.ToInt32(year));
        param.Add("@Month", Convert.ToInt32(month));
        param.Add("@Day", Convert.ToInt32(day));
        param.Add("@ShiftId", shiftId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeeForGroupManual", param);
    }

    /// <summary>The employees of the comma-separated auto ids: Employee_Id, Employee_Code_Id, EmployeeName (a fourth column is the page's).</summary>
    public DataSet SelectEmployeesByIds(string employeeIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeIds", employeeIds ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmployeesByIds", param);
    }
}
