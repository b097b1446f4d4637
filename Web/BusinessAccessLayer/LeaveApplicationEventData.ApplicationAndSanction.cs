using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Leave applications (T01, T03): the list, the application with its balance, overlap and half-day
/// checks, the year-closure balance, and the sanction.
/// </summary>
public partial class LeaveApplicationEventData
{
    static Hashtable P(params object[] kv)
    {
        Hashtable param = new Hashtable();
        for (int i = 0; i < kv.Length; i += 2) param.Add(kv[i], kv[i + 1]);
        return param;
    }

    /// <summary>The applications for the list (ObjectDataSource): the employee's own, or all for SuperAdmin/special rights.</summary>
    public DataSet SelectLeaveApplicationList(int empAutoId, string groupName, string employeeName, string employeeId, string swipeCardNo, string fromDate, string toDate)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeaveApplicationList", P("@EmpAutoId", empAutoId, "@GroupName", groupName ?? "",
            "@EmployeeName", employeeName ?? "", "@EmployeeId", employeeId ?? "", "@SwipeCardNo", swipeCardNo ?? "", "@FromDate", fromDate ?? "", "@ToDate", toDate ?? ""));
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

    /// <summary>Name, code, level, mail, joining date, comp-off/ESI eligibility and the mails of the reporting manager and the sanction authority of an employee (auto id).</summary>
    public DataSet GetEmployeeDetails(int employeeId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeDetailsForLeave", P("@EmployeeId", employeeId));
    }

    public void InsertLeaveApplicationDetailsInEmailTrigger(int leaveApplicationId, string fromId, string toId, string ccId, string subject, string body, string bccId, string type)
    {
        objDataAccess.GetStoredProcCommand(P("@ApplicationId", leaveApplicationId, "@FromId", fromId ?? "", "@ToId", toId ?? "", "@CcId", ccId ?? "",
            "@Subject", subject ?? "", "@Body", body ?? "", "@BccId", bccId ?? "", "@Type", type ?? ""), "TA_SP_InsertLeaveApplicationDetailsInEmailTrigger");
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

    /// <summary>Marks the employee's processed days of the period (MM/dd/yyyy) as due for processing again.</summary>
    public void UpdateProcessedDataFlag(int employeeId, string fromDate, string toDate, int isProcessed)
    {
        UpdateProcessedDataFlagWithOutEmployeeID(employeeId, fromDate, toDate, isProcessed);
    }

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
    /// Whether the employee may take the leave type over the period: table 0 the policy's service
    /// terms, table 1 RemainingNoOfLeaves 'Y' (may), 'N' (no service terms) or the date the employee may from.
    /// </summary>
    public DataSet GetEmployeeRequiredPeriod(int employeeId, int leaveTypeId, string fromDate, string toDate)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeRequiredPeriod", P("@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId,
            "@FromDate", fromDate, "@ToDate", toDate));
    }

    /// <summary>The balance of the leave type in the year (0: the active one): RemainingNoOfLeaves, AvailedLeave, Quota.</summary>
    public DataSet GetRemainingNumberOfLeavesForLeaveApplication(int employeeId, int leaveTypeId, int yearSettingsId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRemainingNumberOfLeavesForLeaveApplication", P("@EmployeeId", employeeId,
            "@LeaveTypeId", leaveTypeId, "@YearSettingsId", yearSettingsId));
    }

    /// <summary>Whether the employee's policy lets the leave type borrow from next year: Borrow (True/False).</summary>
    public DataSet CheckBorrowExists(int employeeId, int leaveTypeId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckBorrowExists", P("@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId));
    }

    /// <summary>The reporting manager and sanction authority (auto ids) of the application's employee.</summary>
    public DataSet SelectReportingToSanctionAuthority(int leaveApplicationId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportingToSanctionAuthority", P("@LeaveApplicationId", leaveApplicationId));
    }

    /// <summary>The remarks given on the application, oldest first: TimeStamp, Emp_Id, Comments, Status.</summary>
    public DataSet GetLeaveConversation(int leaveApplicationId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveConversation", P("@LeaveApplicationId", leaveApplicationId));
    }

    public string GetEmployeeName(int employeeId)
    {
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeNameById", P("@EmployeeId", employeeId));
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0][0]) : string.Empty;
    }

    /// <summary>Gives the application its new status, remarks and approver.</summary>
    public void UpdateLeaveApplicationSanction(int leaveApplicationId, string status, int isProcessed, string remarks, int approvedBy)
    {
        objDataAccess.GetStoredProcCommand(P("@LeaveApplicationId", leaveApplicationId, "@Status", status, "@IsProcessed", isProcessed,
            "@Remarks", remarks ?? "", "@ApprovedBy", approvedBy), "TA_SP_UpdateLeaveApplicationSanction");
    }

    /// <summary>Adds a remark to the application's conversation.</summary>
    public void UpdateLeaveApplicationConversation(int leaveApplicationId, string status, int commentsBy, string remarks, int addedBy)
    {
        objDataAccess.GetStoredProcCommand(P("@LeaveApplicationId", leaveApplicationId, "@Status", status, "@CommentsBy", commentsBy,
            "@Remarks", remarks ?? "", "@AddedBy", addedBy), "TA_SP_UpdateLeaveApplicationConversation");
    }

    /// <summary>The balance left of the leave type in the active year: RemainingNoOfLeaves.</summary>
    public DataSet GetRemainingNumberOfLeaves(int employeeId, int leaveTypeId)
    {
        return GetRemainingNumberOfLeavesForLeaveApplication(employeeId, leaveTypeId, 0);
    }

    /// <summary>Applications of the leave type (not borrowed) of the employee before the period still waiting: their count.</summary>
    public int CheckLeaveExistsBeforeBorrow(string fromDate, string toDate, int leaveTypeId, int employeeId)
    {
        return objDataAccess.ExecuteScaler("TA_SP_CheckLeaveExistsBeforeBorrow", P("@FromDate", fromDate, "@ToDate", toDate, "@LeaveTypeId", leaveTypeId, "@EmployeeId", employeeId));
    }

    /// <summary>The applications waiting for (or given) a decision of the approver: those of the employees who report to it, and those forwarded (or later) to it as sanction authority.</summary>
    public DataTable GetLeaveSanctionDetails(int empAutoId, string levelId, string status, DateTime fromDate, DateTime toDate, string swipeCardNo,
        string employeeName, string employeeCodeId, string userGroupName, short parentLevelId, int pageIndex, int pageSize)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveSanctionDetails", P("@EmpAutoId", empAutoId, "@LevelId", levelId ?? "", "@Status", status ?? "",
            "@FromDate", fromDate.ToString("MM/dd/yyyy"), "@ToDate", toDate.ToString("MM/dd/yyyy"), "@SwipeCardNo", swipeCardNo ?? "", "@EmployeeName", employeeName ?? "",
            "@EmployeeCodeId", employeeCodeId ?? "", "@UserGroupName", userGroupName ?? "", "@ParentLevelId", (int)parentLevelId, "@AllEmployees", 0)).Tables[0];
    }

    /// <summary>The applications of the level's employees (SuperAdmin and special rights), any approver.</summary>
    public DataTable GetLeaveSanctionDetailsForSuperAdmin(int empAutoId, string levelId, string status, string fromDate, string toDate, string swipeCardNo,
        string employeeName, string employeeCodeId, string userGroupName, short parentLevelId, int pageIndex, int pageSize)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveSanctionDetails", P("@EmpAutoId", empAutoId, "@LevelId", levelId ?? "", "@Status", status ?? "",
            "@FromDate", fromDate ?? "", "@ToDate", toDate ?? "", "@SwipeCardNo", swipeCardNo ?? "", "@EmployeeName", employeeName ?? "",
            "@EmployeeCodeId", employeeCodeId ?? "", "@UserGroupName", userGroupName ?? "", "@ParentLevelId", (int)parentLevelId, "@AllEmployees", 1)).Tables[0];
    }

    /// <summary>
    /// Records the leave of an import sheet (DataSet XML of dtLeave rows): the refused rows with
    /// their reason (column Employee_Id) when any row is wrong, else the closing Message ("Msg: ...").
    /// </summary>
    public DataSet ImportLeaveApplication(string leaveXml, long addedBy, string userGroupName)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_ImportLeaveApplication", P("@LeaveXml", leaveXml, "@AddedBy", addedBy, "@UserGroupName", userGroupName ?? ""));
    }

    /// <summary>
    /// The leave types of the employee's policy over the period (MM/dd/yyyy): LeaveType_Id, LeaveType,
    /// IsDocProofRequired, isWFH; one row with LeaveType_Id 0 when the period crosses two policies.
    /// </summary>
    public DataSet GetLeaveTypesOfEmployees(int employeeId, string fromDate, string toDate)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveTypesOfEmployees", P("@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate));
    }

    /// <summary>The leave types of the employee's policy that allow loss of pay: LeaveType_Id, LeaveType, Max_LOP_Days.</summary>
    public DataSet GetLOPLeaveTypeDetails(int employeeId, string fromDate, string toDate)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLOPLeaveTypeDetails", P("@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate));
    }

    /// <summary>The restricted holidays of the employee's level in the year: Holiday_Id, Holiday_Description, the dates.</summary>
    public DataSet GetRestrictedHoliday(string holidayStatus, int yearName, string userGroupName, int levelId, int yearSettingsId, int parentLevelId, int employeeId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRestrictedHoliday", P("@HolidayStatus", holidayStatus, "@YearName", yearName,
            "@UserGroupName", userGroupName ?? "", "@LevelId", levelId, "@YearSettingsId", yearSettingsId, "@ParentLevelId", parentLevelId, "@EmployeeId", employeeId));
    }

    /// <summary>The leave types of the employee's policy that can be encashed: LeaveType_Id, LeaveType.</summary>
    public DataSet SelectLeavetypeByEncashment(string employeeId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavetypeByEncashment", P("@EmployeeId", employeeId));
    }

    /// <summary>The loss-of-pay days the employee's policy still allows for the leave type in the year (0: active): RemainingNoOfLeaves, Max_LOP_Days.</summary>
    public DataSet GetRemainingNoOfLOP(int employeeId, int leaveTypeId, string fromDate, string toDate, int yearSettingsId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRemainingNoOfLOP", P("@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId,
            "@FromDate", fromDate, "@ToDate", toDate, "@YearSettingsId", yearSettingsId));
    }

    /// <summary>The days of next year's quota of the leave type the employee may still borrow: RemainingNoOfLeaves (no row when the policy allows none).</summary>
    public DataSet GetRemainingNumberOfBorrowLeaves(int employeeId, int leaveTypeId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetRemainingNumberOfBorrowLeaves", P("@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId));
    }

    /// <summary>
    /// The employees the signed-in user may apply leave for among the organisation nodes given
    /// (comma-separated level ids): Employee_Id, Employee_Code_Id, Employee_Name; all of them for
    /// SuperAdmin, else those reporting to the user or whose sanction authority it is.
    /// </summary>
    public DataSet GetEmployeeForLeaveApplication(int empAutoId, string levelNodes, string userGroupName, string gradeLevel, int levelId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeForLeaveApplication", P("@EmpAutoId", empAutoId, "@LevelNodes", levelNodes ?? "",
            "@UserGroupName", userGroupName ?? "", "@GradeLevel", gradeLevel ?? "", "@LevelId", levelId));
    }
}
