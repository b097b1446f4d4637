using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Comp-off credits (T11) and the employee details their mails need.</summary>
public partial class LeaveApplicationEventData
{

    /// <summary>The comp-off credits the user may see, filtered by employee, swipe card and duty dates (MM/dd/yyyy).</summary>
    public DataSet SelectCompensationEntry(int empAutoId, string userGroupName, string employeeName, string employeeId, string swipeCard, string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@UserGroupName", userGroupName ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@SwipeCard", swipeCard ?? "");
        param.Add("@FromDate", fromDate ?? "");
        param.Add("@ToDate", toDate ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCompensationEntry", param);
    }

    /// <summary>The signed-in employee's own comp-off credits between the duty dates (MM/dd/yyyy).</summary>
    public DataSet SelectCompensationEntryByEmployee(int empAutoId, string fromDate, string toDate)
    {
        return SelectCompensationEntry(empAutoId, "Own", "", "", "", fromDate, toDate);
    }

    /// <summary>One comp-off credit with its employee.</summary>
    public DataSet SelectCompensationDatabyid(int compensationId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompensationId", compensationId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectCompensationDatabyid", param);
    }

    /// <summary>"1" when the credit may still change, "Availed" when leave has been taken against it.</summary>
    public DataSet CheckCompensationMapped(int compensationId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompensationId", compensationId);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckCompensationMapped", param);
    }

    /// <summary>Deletes the credit: "1", or "Availed" (nothing deleted) when leave has been taken against it.</summary>
    public DataSet DeletedCompensationEntrybyID(int compensationId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompensationId", compensationId);
        return objDataAccess.GetStoredProcCommand("TA_SP_DeletedCompensationEntrybyID", param);
    }

    /// <summary>The days of the leave type the employee (auto id) has left this year: RemainingNoOfLeaves.</summary>
    public DataSet GetRemainingNumberOfLeave(string employeeId, int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", Convert.ToInt32(employeeId));
        param.Add("@LeaveTypeId", leaveTypeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRemainingNumberOfLeave", param);
    }

    /// <summary>Takes the days encashed (negative: gives them back) off the employee's year-closure quota of the leave type.</summary>
    public void updateYearclosureEncashment(string employeeId, double numberOfDays, int leaveTypeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", Convert.ToInt32(employeeId));
        param.Add("@NumberOfDays", numberOfDays);
        param.Add("@LeaveTypeId", leaveTypeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_updateYearclosureEncashment");
    }

    /// <summary>The reporting manager and the leave sanction authority (auto ids) of the employee (auto id): Reporting_To, Leave_Sanc_Authority.</summary>
    public DataSet GetReportingToSanctionAuthorityforID(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetReportingToSanctionAuthorityforID", param);
    }
}
