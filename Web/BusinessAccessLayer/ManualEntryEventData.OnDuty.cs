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
    /// <summary>
    /// The on-duty days of every employee (groups with all rights) under the levels given, with the
    /// statuses given (comma-separated; empty or All = any), by employee and day (MM/dd/yyyy).
    /// </summary>
    public DataTable GetOnDutyEntrySanctionDetailsForSuperAdmin(string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, short parentLevelId)
    {
        return OnDutySanction(0, levelId, status, employeeId, employeeName, employeeCategory, employeeType, fromDate, toDate, swipeCard, userGroupName, parentLevelId, 1);
    }

    /// <summary>As <see cref="GetOnDutyEntrySanctionDetailsForSuperAdmin"/>, the days the employee (auto id) reports on or sanctions.</summary>
    public DataTable GetOnDutySanctionDetails(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, short parentLevelId)
    {
        return OnDutySanction(empAutoId, levelId, status, employeeId, employeeName, employeeCategory, employeeType, fromDate, toDate, swipeCard, userGroupName, parentLevelId, 0);
    }

    DataTable OnDutySanction(int empAutoId, string levelId, string status, string employeeId, string employeeName, int employeeCategory,
        int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, short parentLevelId, int allEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelId", levelId);
        param.Add("@Status", status);
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@SwipeCard", swipeCard);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@AllEmployees", allEmployees);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOnDutySanctionDetails", param).Tables[0];
    }
    /// <summary>
    /// An on-duty request: Onduty_Id, Employee_Id (auto id), Employee_Code_Id, Onduty_EntryDate, Onduty_FromDate,
    /// Onduty_FromTime, Onduty_ToDate, Onduty_ToTime, Onduty_Reason, Onduty_Status, Onduty_Remarks (and the
    /// employee's name, e-mail and department, the request's type and sessions); then its last remark (Comments).
    /// </summary>
    public DataSet SelectODEntryById(long onDutyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectODEntryById", param);
    }

    /// <summary>Deletes an on-duty request and its days (by the employee, auto id, given).</summary>
    public void DeleteOndutyEntry(long onDutyId, long deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteOndutyEntry");
    }

    /// <summary>
    /// The on-duty list (the list page's grid): the signed-in employee's own requests (allEmployees
    /// false) or every employee's, narrowed by name, code, card and a range of days (MM/dd/yyyy).
    /// </summary>
    public DataSet SelectOnDutyEntries(string employeeName, string employeeId, string swipeCardNo, string fromDate, string toDate,
        int empAutoId, bool allEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCode", employeeId);
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@AllEmployees", allEmployees);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectOnDutyEntries", param);
    }
}
