using System;
using System.Collections;
using System.Data;

/// <summary>Timesheet approval in the approvals inbox (T10): submitted task hours approved or rejected.</summary>
public partial class TimeSheetEntry
{
    /// <summary>
    /// The submitted task entries of the period (MM/dd/yyyy) with a status (All = any) of the employees who report to or are
    /// sanctioned by the employee (auto id); SuperAdmin sees all: RecordID (the employee and day), ProjectTaskID,
    /// Employee_Id, Employee_Code_Id, Employee_Name, ShiftDate, Project_Name, TaskName, SpentHours, ApprovedHours, Status.
    /// </summary>
    public DataTable GetTimesheetEntryDetailsForSanction(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        short employeeCategory, short employeeType, string fromDate, string toDate, string userGroupName, short parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelId", levelId ?? "");
        param.Add("@Status", status ?? "");
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@FromDate", fromDate ?? "");
        param.Add("@ToDate", toDate ?? "");
        param.Add("@UserGroupName", userGroupName ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_GetTimesheetEntryDetailsForSanction", param).Tables[0];
    }

    /// <summary>A decision on one task entry with the hours approved (HH:mm).</summary>
    public void UpdateApprovalStatus(int projectTaskId, string approvedHours, string status, long approvedBy, long employeeId, string remarks)
    {
        Hashtable param = new Hashtable();
        param.Add("@ProjectTaskId", projectTaskId);
        param.Add("@ApprovedHours", approvedHours);
        param.Add("@Status", status);
        param.Add("@ApprovedBy", approvedBy);
        param.Add("@EmployeeId", employeeId);
        param.Add("@Remarks", remarks ?? "");
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateApprovalStatus");
    }

    /// <summary>The approved minutes of the employee's (auto id) day become the day's worked hours of its processed attendance.</summary>
    public void UpdateClockTimingsBasedOnApprovedHours(string shiftDate, short approvedMinutes, string status, string approvedBy, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ShiftDate", shiftDate);
        param.Add("@ApprovedMinutes", (int)approvedMinutes);
        param.Add("@Status", status);
        param.Add("@ApprovedBy", approvedBy);
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateClockTimingsBasedOnApprovedHours");
    }
}
