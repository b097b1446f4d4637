using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Copy of the leave helper's members (branch leave, LeaveApplicationEventData.leave.cs) that the calendar's leave form calls;
/// drop this file when that branch is merged.
/// </summary>
public partial class LeaveApplicationEventData
{
    static Hashtable P(params object[] kv)
    {
        Hashtable param = new Hashtable();
        for (int i = 0; i < kv.Length; i += 2) param.Add(kv[i], kv[i + 1]);
        return param;
    }

    public DataSet SelectLeaveApplication(int leaveApplicationId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveApplication", P("@LeaveApplicationId", leaveApplicationId));
    }

    public DataTable GetLeaveApplicationByLeaveApplicationId(int leaveApplicationId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveApplicationByLeaveApplicationId", P("@LeaveApplicationId", leaveApplicationId)).Tables[0];
    }

    public void Delete_LeaveApplication(int leaveApplicationId, int deletedBy)
    {
        objDataAccess.GetStoredProcCommand(P("@LeaveApplicationId", leaveApplicationId, "@DeletedBy", deletedBy), "TA_SP_Delete_LeaveApplication");
    }

    public int CheckBorrowLeaveExists(string fromDate, string toDate, int leaveTypeId, int employeeId)
    {
        return objDataAccess.ExecuteScaler("TA_SP_CheckBorrowLeaveExists", P("@FromDate", fromDate, "@ToDate", toDate, "@LeaveTypeId", leaveTypeId, "@EmployeeId", employeeId));
    }

    public DataSet EditLeaveApplication_FileUpload(int leaveApplicationId, string command)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_LeaveApplication_FileUpload", P("@LeaveApplicationId", leaveApplicationId, "@Command", command,
            "@DocName", "", "@FilePath", "", "@EmployeeId", 0));
    }

    public void InsertLeaveApplication_FileUpload(string docName, string filePath, int employeeId, int leaveApplicationId, string command)
    {
        objDataAccess.GetStoredProcCommand("TA_SP_LeaveApplication_FileUpload", P("@LeaveApplicationId", leaveApplicationId, "@Command", command,
            "@DocName", docName ?? "", "@FilePath", filePath ?? "", "@EmployeeId", employeeId));
    }

    public DataSet GetLeaveApplication_Id()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveApplication_Id", new Hashtable());
    }

    /// <summary>Name, code, level, mail, joining date and comp-off/ESI eligibility of an employee (auto id).</summary>
    /// <summary>Applications of the employee overlapping the period (any leave type): their count.</summary>
    public int CheckLeaveApplication(int employeeId, string fromDate, string toDate, int leaveTypeId)
    {
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveApplication", P("@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate, "@LeaveTypeId", leaveTypeId));
    }

    /// <summary>Overlapping applications whose sessions clash with the sessions asked for: their count.</summary>
    public int CheckHalfDayLeave(int employeeId, string fromDate, string toDate, string sessionFrom, string sessionTo)
    {
        return objDataAccess.ExecuteScaler("TA_SP_CheckHalfDayLeave", P("@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate,
            "@SessionFrom", sessionFrom ?? "", "@SessionTo", sessionTo ?? ""));
    }

    public int CheckLeaveWithPermission(string fromDate, string toDate, int employeeId)
    {
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveWithPermission", P("@FromDate", fromDate, "@ToDate", toDate, "@EmployeeId", employeeId));
    }

    public DataSet CheckLeaveBeforeAfterWithPermission(string fromDate, string toDate, string mode, int employeeId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckLeaveBeforeAfterWithPermission", P("@FromDate", fromDate, "@ToDate", toDate, "@Mode", mode, "@EmployeeId", employeeId));
    }

    public int CheckLeaveApplicationRestrictedHolidays(int employeeId, int holidayId)
    {
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveApplicationRestrictedHolidays", P("@EmployeeId", employeeId, "@HolidayId", holidayId));
    }

    /// <summary>The employee's policy terms of the leave type over the period: Eligible, MaxDays_Avail, MinDays_Avail, Spells.</summary>
    public DataSet GetLeavePolicyDetailsLeaveApplication(int employeeId, int leaveTypeId, DateTime fromDate, DateTime toDate)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeavePolicyDetailsLeaveApplication", P("@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId,
            "@FromDate", fromDate, "@ToDate", toDate));
    }

    public DataSet GetSpellCountByLeaveType(int employeeId, int leaveTypeId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetSpellCountByLeaveType", P("@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId));
    }

    public DataSet GetTotalLeavesAvailedDetails_Employee(long employeeId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetTotalLeavesAvailedDetails_Employee", P("@EmployeeId", employeeId));
    }

    /// <summary>Saves an application: LeaveApplicationId, LeaveApplicationStatus, LevelID. Refuses overlaps and days beyond the balance.</summary>
    public DataSet InsertLeaveApplication(int employeeId, string applicationDate, int leaveTypeId, string type, string fromDate, string toDate,
        string sessionFrom, string sessionTo, decimal numberOfDays, string reason, int isBorrow, string addedBy, string yearSettingsId,
        string approvalStatus, int isSuccessiveYear, string intervening, int isWFH)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_InsertLeaveApplication", P("@EmployeeId", employeeId, "@ApplicationDate", applicationDate,
            "@LeaveTypeId", leaveTypeId, "@Type", type, "@FromDate", fromDate, "@ToDate", toDate, "@SessionFrom", sessionFrom ?? "", "@SessionTo", sessionTo ?? "",
            "@NumberOfDays", numberOfDays, "@Reason", reason ?? "", "@IsBorrow", isBorrow, "@AddedBy", addedBy, "@YearSettingsId", yearSettingsId,
            "@ApprovalStatus", approvalStatus ?? "", "@IsSuccessiveYear", isSuccessiveYear, "@Intervening", intervening ?? "", "@IsWFH", isWFH));
    }

    /// <summary>
    /// Moves the days of an application in the employee's balance of the leave type: A/AB take them
    /// (approved), R/RB give them back (deleted or rejected after approval); B marks borrowed days.
    /// </summary>
    public void UpdateYearClosureByLeaveSanction(double numberOfDays, int leaveTypeId, int employeeId, string mode, int modifiedBy, int yearSettingsId)
    {
        objDataAccess.GetStoredProcCommand(P("@NumberOfDays", numberOfDays, "@LeaveTypeId", leaveTypeId, "@EmployeeId", employeeId, "@Mode", mode,
            "@ModifiedBy", modifiedBy, "@YearSettingsId", yearSettingsId), "TA_SP_UpdateYearClosureByLeaveSanction");
    }

}
