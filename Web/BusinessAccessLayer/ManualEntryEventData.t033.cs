using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Manual time entries: the list, the entry of missed punches and their deletion.
/// </summary>
public partial class ManualEntryEventData
{
    /// <summary>
    /// The manual entries matching the list's filters (name, code, card, entry type 0 all / 1 manual /
    /// 2 on duty, punch dates MM/dd/yyyy); an individual user's group sees only its own entries.
    /// </summary>
    public DataSet SelectManualTimeEntry(string employeeName, string employeeId, string swipeCardNo, int entryType,
        string startDate, string endDate, string userGroupName, int empAutoId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeId", employeeId);
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@EntryType", entryType);
        param.Add("@StartDate", startDate);
        param.Add("@EndDate", endDate);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@EmpAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectManualTimeEntry", param);
    }

    /// <summary>
    /// Records a missed in and/or out punch (dates MM/dd/yyyy) of an employee (code) as a pending
    /// manual entry and returns its id; the database refuses duplicates and impossible times.
    /// </summary>
    public int AddManualTimeEntry(string employeeId, string inDate, string inTime, string inPunchType, string outDate,
        string outTime, string outPunchType, string reason, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@InDate", inDate);
        param.Add("@InTime", inTime);
        param.Add("@InPunchType", inPunchType);
        param.Add("@OutDate", outDate);
        param.Add("@OutTime", outTime);
        param.Add("@OutPunchType", outPunchType);
        param.Add("@Reason", reason);
        param.Add("@AddedBy", addedBy);
        return objDataAccess.ExecuteScaler("TA_SP_AddManualTimeEntry", param);
    }

    /// <summary>
    /// Deletes a manual entry.
    /// </summary>
    public void DeleteManualTimeEntry(int manualTimeEntryId, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@ManualTimeEntryId", manualTimeEntryId);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteManualTimeEntry");
    }
}
