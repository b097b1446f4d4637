using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Leave encashment requests (T23).</summary>
public partial class EncashmentEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The encashments of the user's own ("Own") or of all visible employees, filtered by name,
    /// code, card and application dates (MM/dd/yyyy).
    /// </summary>
    public DataSet SelectEncashment(int empAutoId, string groupName, string employeeName, string employeeId, string swipeCard, string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@GroupName", groupName ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@SwipeCard", swipeCard ?? "");
        param.Add("@FromDate", fromDate ?? "");
        param.Add("@ToDate", toDate ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEncashment", param);
    }

    /// <summary>Records an encashment of days of a leave type for the employee (auto id).</summary>
    public void InsertEncashmentDetails(int employeeId, int leaveTypeId, double numberOfDays, string reason)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@NumberOfDays", numberOfDays);
        param.Add("@Reason", reason);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertEncashmentDetails");
    }

    /// <summary>Changes the days and reason of an encashment.</summary>
    public void UpdateEncashmentDetails(int encashmentId, double numberOfDays, string reason)
    {
        Hashtable param = new Hashtable();
        param.Add("@EncashmentId", encashmentId);
        param.Add("@NumberOfDays", numberOfDays);
        param.Add("@Reason", reason);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateEncashmentDetails");
    }

    /// <summary>The days the encashment holds as stored (one row: NumberOfDays).</summary>
    public DataSet SelectEncashmentDays(int encashmentId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EncashmentId", encashmentId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEncashmentDays", param);
    }
}
