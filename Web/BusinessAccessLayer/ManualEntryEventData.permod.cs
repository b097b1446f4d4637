using System;
using System.Collections;
using System.Data;

/// <summary>On-duty requests: a request (TA_Tbl_OnDuty) and its days as on-duty punches (entry type 2).</summary>
public partial class ManualEntryEventData
{
    /// <summary>
    /// Saves an on-duty request (mode I) of an employee (code) over a range (MM/dd/yyyy) and its in/out
    /// times; returns its id in the first column.
    /// </summary>
    public DataSet InsertOnDutyEntryForTable(string mode, int onDutyId, string employeeId, DateTime entryDate, int dayType, int noOfWeekOff,
        string fromDate, string fromTime, string toDate, string toTime, string reason, string status, int addedBy, string sessionFrom, string sessionTo)
    {
        Hashtable param = new Hashtable();
        param.Add("@Mode", mode);
        param.Add("@OnDutyId", onDutyId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@EntryDate", entryDate);
        param.Add("@DayType", dayType);
        param.Add("@NoOfWeekOff", noOfWeekOff);
        param.Add("@FromDate", fromDate);
        param.Add("@FromTime", fromTime);
        param.Add("@ToDate", toDate);
        param.Add("@ToTime", toTime);
        param.Add("@Reason", reason);
        param.Add("@Status", status);
        param.Add("@AddedBy", addedBy);
        param.Add("@SessionFrom", sessionFrom);
        param.Add("@SessionTo", sessionTo);
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertOnDutyEntryForTable", param);
    }

    /// <summary>Saves one day of an on-duty request as an in/out punch pair of the employee (code).</summary>
    public void InsertOnDutyEntry(string employeeId, DateTime punchDate, string inDate, string inTime, string inPunchType, string outDate,
        string outTime, string outPunchType, int inTerminal, int outTerminal, string reason, int timeLossType, string workFlowStatus,
        int addedBy, string yearSettingsId, int entryType, string shiftId, string shiftDate, int onDutyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PunchDate", punchDate);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@InPunchType", inPunchType);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        param.Add("@OutPunchType", outPunchType);
        param.Add("@InTerminal", inTerminal);
        param.Add("@OutTerminal", outTerminal);
        param.Add("@Reason", reason);
        param.Add("@TimeLossType", timeLossType);
        param.Add("@WorkFlowStatus", workFlowStatus);
        param.Add("@AddedBy", addedBy);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@EntryType", entryType);
        param.Add("@ShiftId", shiftId);
        param.Add("@ShiftDate", shiftDate);
        param.Add("@OnDutyId", onDutyId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertOnDutyEntry");
    }

    /// <summary>The employee's (code) leave on the day that is not rejected: Leave_SessionFrom, Leave_SessionTo.</summary>
    public DataTable CheckLeaveForOnDuty(string date, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Date", date);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckLeaveForOnDuty", param).Tables[0];
    }

    /// <summary>The number of the employee's (code) live permissions that overlap the time given.</summary>
    public int CheckPermissionForOnDuty(string employeeId, string inDate, string inTime, string outDate, string outTime)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        return Convert.ToInt32(objDataAccess.GetStoredProcCommand("TA_SP_CheckPermissionForOnDuty", param).Tables[0].Rows[0][0]);
    }

    /// <summary>The number of the employee's (code) live on-duty days that overlap the time given.</summary>
    public int CheckManualODEntry(string employeeId, string inDate, string inTime, string outDate, string outTime)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        return Convert.ToInt32(objDataAccess.GetStoredProcCommand("TA_SP_CheckManualODEntry", param).Tables[0].Rows[0][0]);
    }

    /// <summary>The last day of the latest payroll closure (MM/dd/yyyy); empty when none.</summary>
    public string SelectMaxPayrollClosureDate()
    {
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_SelectMaxPayrollClosureDate", new Hashtable());
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0][0]) : string.Empty;
    }

    /// <summary>The employee's (code) shift on a day: ShiftId (-1 = none) and its times (hh:mm AM).</summary>
    public DataSet SelectShiftIdforOnduty(string employeeCodeId, string year, string month, string day)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@Year", year);
        param.Add("@Month", month);
        param.Add("@Day", day);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectShiftIdforOnduty", param);
    }

    /// <summary>The live employee with the code: Employee_Id.</summary>
    public DataSet getEmployeeAutoIdForImport(string employeeCodeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCodeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_getEmployeeAutoId", param);
    }

    /// <summary>
    /// Saves the on-duty requests of an upload (the valid rows as DataTable XML) through the procedure
    /// named; returns the rows refused.
    /// </summary>
    public DataTable ImportOndutyData(string xmlData, string procedureName, string addedBy, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@XmlData", xmlData);
        param.Add("@AddedBy", addedBy);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand(procedureName, param).Tables[0];
    }
    /// <summary>The number of the employee's (code) live on-duty days on a day (MM/dd/yyyy) of an upload.</summary>
    public int CheckManualODEntry(string employeeId, int shiftId, string date)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Date", date);
        return Convert.ToInt32(objDataAccess.GetStoredProcCommand("TA_SP_CheckManualODEntryOnDay", param).Tables[0].Rows[0][0]);
    }
}
