using System.Collections;
using System.Data;

/// <summary>Bulk leave approval and leave sanction modify of the second layout (T03): the same decisions as the first layout, and the private notes.</summary>
public partial class LeaveApplicationEventData_Angler
{
    readonly LeaveApplicationEventData objLeave = new LeaveApplicationEventData();

    /// <summary>The application row (id) with its employee, level, mail and its request's intimation type.</summary>
    public DataTable GetLeaveApplicationByLeaveApplicationId(int leaveApplicationId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveApplicationByLeaveApplicationId_Angler", Params("@LeaveApplicationId", leaveApplicationId)).Tables[0];
    }

    public DataTable GetLeaveSanctionDetails(int empAutoId, string levelId, string status, string fromDate, string toDate, string swipeCardNo,
        string employeeName, string employeeCodeId, string userGroupName, int parentLevelId)
    {
        return GetLeaveSanctionDetails(empAutoId, levelId, status, fromDate, toDate, swipeCardNo, employeeName, employeeCodeId, userGroupName, (short)parentLevelId);
    }

    public DataSet GetRemainingNumberOfLeaves(int employeeId, int leaveTypeId)
    {
        return GetRemainingNumberOfLeaves(employeeId, leaveTypeId, 0, "01/01/1900");
    }

    public DataSet SelectReportingToSanctionAuthority(int leaveApplicationId) { return objLeave.SelectReportingToSanctionAuthority(leaveApplicationId); }

    public int CheckLeaveExistsBeforeBorrow(string fromDate, string toDate, int leaveTypeId, int employeeId) { return objLeave.CheckLeaveExistsBeforeBorrow(fromDate, toDate, leaveTypeId, employeeId); }

    public int CheckBorrowLeaveExists(string fromDate, string toDate, int leaveTypeId, int employeeId) { return objLeave.CheckBorrowLeaveExists(fromDate, toDate, leaveTypeId, employeeId); }

    public void UpdateYearClosureByLeaveSanction(double numberOfDays, int leaveTypeId, int employeeId, string mode, int modifiedBy, int yearSettingsId)
    {
        objLeave.UpdateYearClosureByLeaveSanction(numberOfDays, leaveTypeId, employeeId, mode, modifiedBy, yearSettingsId);
    }

    /// <summary>A decision on an application row: status, remarks and approver (the request's intimation type is not stored again).</summary>
    public void UpdateLeaveApplicationSanction(int leaveApplicationId, string status, string remarks, int approvedBy, string intimationType)
    {
        objLeave.UpdateLeaveApplicationSanction(leaveApplicationId, status, 0, remarks, approvedBy);
    }

    /// <summary>The private notes on an application: TimeStamp, NotesBy, Notes, ToMailIds, CcMailIds.</summary>
    public DataSet GetLeavePrivateNotes(int leaveApplicationId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeavePrivateNotes", Params("@LeaveApplicationId", leaveApplicationId));
    }

    public void UpdateLeaveApplicationPrivateNotes(int leaveApplicationId, string status, int notesBy, string notes, int addedBy, string toMailIds, string ccMailIds)
    {
        objDataAccess.GetStoredProcCommand(Params("@LeaveApplicationId", leaveApplicationId, "@Status", status ?? "", "@NotesBy", notesBy, "@Notes", notes ?? "",
            "@AddedBy", addedBy, "@ToMailIds", toMailIds ?? "", "@CcMailIds", ccMailIds ?? ""), "TA_SP_UpdateLeaveApplicationPrivateNotes");
    }
}
