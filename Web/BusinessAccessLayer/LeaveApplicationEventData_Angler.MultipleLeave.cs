/*
 * Wraps the stored procedures behind the multiple leave pages and unpacks their scalar results.
 * Prm pairs names with values, and Sp runs a procedure and returns its DataSet. SpInt and the
 * double readers take the first cell of the first table and fall back to 0 when there is no table,
 * row or value. InsertLeaveApplicationMaster returns the master's id that way, and
 * InsertLeaveApplication takes a leaveApplicationId for each leave row. No state is held between
 * calls beyond objDataAccess.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>
/// Multiple leave application (T01): one application (master) holding several leave rows, each row a
/// TA_Tbl_LeaveApplication row of its own; the checks the add and modify pages run row by row.
/// </summary>
public partial class LeaveApplicationEventData_Angler
{
    static Hashtable Prm(params object[] kv)
    {
        Hashtable param = new Hashtable();
        for (int i = 0; i + 1 < kv.Length; i += 2)
            param.Add(kv[i], kv[i + 1] ?? DBNull.Value);
        return param;
    }

    /// <summary>
    /// The procedure name goes first and the parameters second, the same order GetReports uses for
    /// this call.
    /// </summary>
    DataSet Sp(string name, params object[] kv) { return objDataAccess.GetStoredProcCommand(name, Prm(kv)); }

    /// <summary>
    /// Example: a first cell of 3 returns 3, while no table, no row or a DBNull cell all return 0.
    /// So 0 cannot tell "none found" from "nothing returned". Convert.ToInt32 rounds decimals half
    /// to even (2.5 gives 2, 3.5 gives 4) and throws on non-numeric text.
    /// </summary>
    int SpInt(string name, params object[] kv)
    {
        DataSet ds = Sp(name, kv);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value ? Convert.ToInt32(ds.Tables[0].Rows[0][0]) : 0;
    }

    /// <summary>Applications (not rejected) of the employee that take a half of a day the row asks for; the application itself is left out.</summary>
    public int CheckLeaveApplication(int leaveApplicationId, int employeeId, string fromDate, string toDate, string sessionFrom, string sessionTo)
    { return SpInt("TA_SP_CheckLeaveApplication_Angler", "@LeaveApplicationId", leaveApplicationId, "@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate, "@SessionFrom", sessionFrom, "@SessionTo", sessionTo); }

    /// <summary>
    /// Returns the count from TA_SP_CheckHalfDayLeave, or 0 when the procedure returns nothing.
    /// </summary>
    public int CheckHalfDayLeave(int employeeId, string fromDate, string toDate, string sessionFrom, string sessionTo)
    { return SpInt("TA_SP_CheckHalfDayLeave", "@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate, "@SessionFrom", sessionFrom, "@SessionTo", sessionTo); }

    /// <summary>
    /// Sends the same procedure and parameters as CheckLeaveApplication, so both return the same
    /// count; nothing here singles out Saturdays.
    /// </summary>
    public int CheckLeaveApplicationAlreadyExistsOnSat(int leaveApplicationId, int employeeId, string fromDate, string toDate, string sessionFrom, string sessionTo)
    { return SpInt("TA_SP_CheckLeaveApplication_Angler", "@LeaveApplicationId", leaveApplicationId, "@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate, "@SessionFrom", sessionFrom, "@SessionTo", sessionTo); }

    /// <summary>
    /// Returns the procedure's tables as they are; callers read the rows themselves.
    /// </summary>
    public DataSet CheckLeavePermissionOnSameDate(int employeeId, string fromDate, string toDate)
    { return Sp("TA_SP_CheckLeavePermissionOnSameDate", "@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate); }

    /// <summary>Mode "A": the whole application; "I": its row of the dates and sessions given.</summary>
    public DataSet Delete_LeaveApplication(int leaveApplicationId, int deletedBy, DateTime fromDate, DateTime toDate, string sessionFrom, string sessionTo, string mode)
    { return Sp("TA_SP_Delete_LeaveApplication_Angler", "@LeaveApplicationId", leaveApplicationId, "@DeletedBy", deletedBy, "@FromDate", fromDate, "@ToDate", toDate, "@SessionFrom", sessionFrom, "@SessionTo", sessionTo, "@Mode", mode); }

    /// <summary>
    /// The procedure's result is discarded.
    /// </summary>
    public void Delete_LeaveApplicationChildDetails(int leaveApplicationId, int deletedBy)
    { Sp("TA_SP_Delete_LeaveApplicationChildDetails", "@LeaveApplicationId", leaveApplicationId, "@DeletedBy", deletedBy); }

    public DataSet GetApplicableAfterDays(int employeeId, int leaveTypeId, string fromDate)
    { return Sp("TA_SP_GetApplicableAfterDays", "@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId, "@FromDate", fromDate); }

    public DataSet GetCompOffDays_Angler(int employeeId)
    { return Sp("TA_SP_GetCompOffDays_Angler", "@EmployeeId", employeeId); }

    /// <summary>The hours the employee's category works on a Saturday (0: none).</summary>
    public double GetEmployeeCategoryDetailForSat(int employeeId, DateTime date)
    {
        DataSet ds = Sp("TA_SP_GetEmployeeCategoryDetailForSat", "@EmployeeId", employeeId, "@Date", date);
        // Same first-cell rule as SpInt, but as a double, so 4.5 hours stays 4.5; a missing or
        // DBNull value gives 0.
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[0].Rows[0][0]) : 0;
    }

    public DataSet GetEmployeeDetails(int employeeId)
    { return Sp("TA_SP_GetEmployeeDetailsForLeave", "@EmployeeId", employeeId); }

    public DataSet GetEmployeeLevel(int employeeId)
    { return Sp("TA_SP_GetEmployeeLevel", "@EmployeeId", employeeId); }

    /// <summary>
    /// With no pairs, Prm returns an empty Hashtable, so the procedure runs without parameters.
    /// </summary>
    public DataSet GetInformToEmployee()
    { return Sp("TA_SP_GetInformToEmployee"); }

    public DataSet GetLOPLeaveTypeDetails(int employeeId)
    { return Sp("TA_SP_GetLOPLeaveTypeDetails_Angler", "@EmployeeId", employeeId); }

    public DataSet GetLeaveConversation(int leaveApplicationId)
    { return Sp("TA_SP_GetLeaveConversation_Angler", "@LeaveApplicationId", leaveApplicationId); }

    public DataSet GetLeavePolicyDatesExists_Angler(int employeeId, string fromDate, string toDate)
    { return Sp("TA_SP_GetLeavePolicyDatesExists_Angler", "@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate); }

    public DataSet GetLeavePolicyDetailsLeaveApplication(int employeeId, int leaveTypeId, DateTime fromDate, DateTime toDate)
    { return Sp("TA_SP_GetLeavePolicyDetailsLeaveApplication", "@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId, "@FromDate", fromDate, "@ToDate", toDate); }

    /// <summary>Days of leave (not rejected) the employee has in the period.</summary>
    public double GetLeaveSummary(DateTime fromDate, DateTime toDate, int employeeId)
    {
        // The dates come before the employee here, in both the signature and the parameter list.
        DataSet ds = Sp("TA_SP_GetLeaveSummary", "@FromDate", fromDate, "@ToDate", toDate, "@EmployeeId", employeeId);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[0].Rows[0][0]) : 0;
    }

    public double GetLeaveTakenInMonth(string employeeId, string leaveTypeId, string fromDate, string toDate, int leaveApplicationId)
    {
        // The employee and leave type are sent as strings here, not ints, so any conversion
        // happens in the procedure.
        DataSet ds = Sp("TA_SP_GetLeaveTakenInMonth", "@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId, "@FromDate", fromDate, "@ToDate", toDate, "@LeaveApplicationId", leaveApplicationId);
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[0].Rows[0][0]) : 0;
    }

    public DataSet GetLeaveTypesOfEmployees_Angler(int employeeId)
    { return Sp("TA_SP_GetLeaveTypesOfEmployees_Angler", "@EmployeeId", employeeId); }

    public string GetMaxDaysPerMonth(int employeeId, int leaveTypeId, string date, bool isNextMonth, int leaveApplicationId)
    {
        DataSet ds = Sp("TA_SP_GetMaxDaysPerMonth", "@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId, "@Date", date, "@IsNextMonth", isNextMonth, "@LeaveApplicationId", leaveApplicationId);
        // Gives "0" only when there is no row. A DBNull first cell becomes an empty string through
        // Convert.ToString, not "0".
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0][0]) : "0";
    }

    /// <summary>Mode "P": the leave types of the year and of the month (two tables); "M": the leave of the month.</summary>
    public DataSet GetPreviousLeaveDetails(int employeeId, string leaveTypeId, string mode)
    { return Sp("TA_SP_GetPreviousLeaveDetails", "@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId, "@Mode", mode); }

    public DataSet GetRemainingNumberOfLeaves(int employeeId, int leaveTypeId, int leaveApplicationId, string fromDate)
    { return Sp("TA_SP_GetRemainingNumberOfLeaves_Angler", "@EmployeeId", employeeId, "@LeaveTypeId", leaveTypeId, "@LeaveApplicationId", leaveApplicationId, "@FromDate", fromDate); }

    public DataSet GetRestrictedHoliday(string holidayStatus, int yearSettingsId, string date)
    { return Sp("TA_SP_GetRestrictedHoliday_Angler", "@HolidayStatus", holidayStatus, "@YearSettingsId", yearSettingsId, "@Date", date); }

    public DataSet GetShiftIdBeforeAfterWeekOff(int employeeId, DateTime fromDate, DateTime toDate, string flag)
    { return Sp("TA_SP_GetShiftIdBeforeAfterWeekOff", "@EmployeeId", employeeId, "@FromDate", fromDate, "@ToDate", toDate, "@Flag", flag); }

    /// <summary>
    /// Goes through ExecuteScaler rather than Sp, so SpInt's 0 fallback does not apply here.
    /// </summary>
    public int GetSuccessiveDaysCount(int levelId)
    { return objDataAccess.ExecuteScaler("TA_SP_GetSuccessiveDaysCount", Prm("@LevelId", levelId)); }

    public DataSet HolidayRecursion(DateTime date)
    { return Sp("TA_SP_HolidayRecursion", "@Date", date); }

    /// <summary>One leave row of the application; the balance, clash and LOP rules of TA_SP_InsertLeaveApplication apply.</summary>
    public DataSet InsertLeaveApplication(int leaveApplicationId, int employeeId, string applicationDate, int leaveTypeId, string type, string fromDate,
        string toDate, string sessionFrom, string sessionTo, decimal numberOfDays, string reason, int isBorrow, string addedBy, string yearSettingsId,
        string approvalStatus, string intimationType, string ccMail, string informTo)
    {
        // All eighteen values are sent under their own names; any null string (reason, ccMail,
        // informTo and so on) becomes DBNull.
        return Sp("TA_SP_InsertLeaveApplication_Angler", "@LeaveApplicationId", leaveApplicationId, "@EmployeeId", employeeId, "@ApplicationDate", applicationDate,
            "@LeaveTypeId", leaveTypeId, "@Type", type, "@FromDate", fromDate, "@ToDate", toDate, "@SessionFrom", sessionFrom, "@SessionTo", sessionTo,
            "@NumberOfDays", numberOfDays, "@Reason", reason, "@IsBorrow", isBorrow, "@AddedBy", addedBy, "@YearSettingsId", yearSettingsId,
            "@ApprovalStatus", approvalStatus, "@IntimationType", intimationType, "@CCMail", ccMail, "@InformTo", informTo);
    }

    public int InsertLeaveApplicationMaster(int employeeId, string applicationDate, string reason, string addedBy, string yearSettingsId, string status,
        string intimationType, string ccMail, decimal yearAvailed, decimal monthAvailed)
    {
        // Returns the first cell of the result as the master's id, or 0 when the procedure returns
        // nothing.
        return SpInt("TA_SP_InsertLeaveApplicationMaster", "@EmployeeId", employeeId, "@ApplicationDate", applicationDate, "@Reason", reason, "@AddedBy", addedBy,
            "@YearSettingsId", yearSettingsId, "@Status", status, "@IntimationType", intimationType, "@CCMail", ccMail, "@YearAvailed", yearAvailed, "@MonthAvailed", monthAvailed);
    }

    /// <summary>
    /// Tables[0] is read without a check, so a result with no table throws here, unlike the SpInt
    /// readers.
    /// </summary>
    public DataTable LoadEmployeeLeaveAvailedinMonth(int leaveApplicationId)
    { return Sp("TA_SP_LoadEmployeeLeaveAvailedinMonth", "@LeaveApplicationId", leaveApplicationId).Tables[0]; }

    public DataSet RecursionLeaveDays(int employeeId, DateTime datePre, DateTime dateNext)
    { return Sp("TA_SP_RecursionLeaveDays", "@EmployeeId", employeeId, "@DatePre", datePre, "@DateNext", dateNext); }

    /// <summary>The application's rows with its employee, reason and status.</summary>
    public DataSet SelectLeaveApplication(int leaveApplicationId)
    { return Sp("TA_SP_SelectLeaveApplication_Angler", "@LeaveApplicationId", leaveApplicationId); }

    public DataSet SelectLeaveApplicationWithCancellation(int leaveApplicationId)
    { return Sp("TA_SP_SelectLeaveApplicationWithCancellation", "@LeaveApplicationId", leaveApplicationId); }

    /// <summary>
    /// The procedure's result is discarded.
    /// </summary>
    public void UpdateLeaveApplicationConversation(int leaveApplicationId, string status, int commentsBy, string remarks, int addedBy)
    { Sp("TA_SP_UpdateLeaveApplicationConversation", "@LeaveApplicationId", leaveApplicationId, "@Status", status, "@CommentsBy", commentsBy, "@Remarks", remarks, "@AddedBy", addedBy); }

    /// <summary>
    /// Only the reason is updated; the leave rows are not touched by this call.
    /// </summary>
    public void UpdateLeaveApplicationMaster(int leaveApplicationId, string reason)
    { Sp("TA_SP_UpdateLeaveApplicationMaster", "@LeaveApplicationId", leaveApplicationId, "@Reason", reason); }

    /// <summary>
    /// Returns the procedure's tables unchanged.
    /// </summary>
    public DataSet dsGetSaturdayWorkHrs(int employeeId)
    { return Sp("TA_SP_GetSaturdayWorkHrs", "@EmployeeId", employeeId); }
}

public partial class LeaveApplicationEventData_Angler
{
    /// <summary>
    /// The admin leave list (its object data sources): the rows of the multiple leave applications, newest
    /// first, each with its application's id; SuperAdmin sees all, others their own; filtered by name, code,
    /// card and a period (MM/dd/yyyy) the leave touches.
    /// </summary>
    public DataSet SelectLeaveApplicationAdminList(int empAutoId, string groupName, string employeeName, string employeeId, string swipeCardNo,
        string fromDate, string toDate)
    {
        // Null filters are turned into empty strings before Prm, so they reach the procedure as ""
        // rather than DBNull. The group name is not, so a null group name is sent as DBNull.
        return Sp("TA_SP_SelectLeaveApplicationAdminList", "@EmpAutoId", empAutoId, "@GroupName", groupName, "@EmployeeName", employeeName ?? "",
            "@EmployeeId", employeeId ?? "", "@SwipeCardNo", swipeCardNo ?? "", "@FromDate", fromDate ?? "", "@ToDate", toDate ?? "");
    }
}
