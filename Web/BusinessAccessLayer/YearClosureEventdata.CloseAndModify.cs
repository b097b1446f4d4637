/*
 * Wraps the stored procedures behind leave-balance year closure. Each method packs its arguments
 * into a Hashtable keyed by procedure parameter names and passes it, with a fixed procedure name,
 * to the class's objDataAccess member. Read methods return either the procedure's DataSet or the
 * first cell of its first table as a string. Write methods run ExecuteDataSet and discard what it
 * returns. The methods keep no state between calls, so the calling pages decide the order of
 * checks, inserts and updates.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Members of YearClosureEventdata that the year-closure add/modify pages (T22) call.</summary>
public partial class YearClosureEventdata
{
    public string SelectLICPendingForwardedRecords_YearClosure(int companyId, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@YearSettingsId", yearSettingsId);
        DataSet ds = objDataAccess.ExecuteDataSet("TA_SP_SelectLICPendingForwardedRecords_YearClosure", param);
        // The result is the first column of the first row as text. It is an empty string when the
        // procedure returns no table or no rows. A DBNull cell also comes back empty, because
        // Convert.ToString turns DBNull into an empty string.
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0][0]) : string.Empty;
    }

    public string ProcessDataCountEmployeesYearClsoure(string levels, DateTime fromDate, DateTime toDate, string employeeIds, string userGroupName, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Levels", levels);
        // Both dates are sent as invariant month-first strings with the time dropped. The text the
        // procedure receives therefore does not depend on the server's culture settings.
        param.Add("@FromDate", fromDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
        param.Add("@ToDate", toDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
        param.Add("@EmployeeIds", employeeIds);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@CompanyId", companyId);
        DataSet ds = objDataAccess.ExecuteDataSet("TA_SP_ProcessDataCountEmployeesYearClsoure", param);
        // This uses the same first-cell-or-empty rule as
        // SelectLICPendingForwardedRecords_YearClosure.
        return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0][0]) : string.Empty;
    }

    public string ProcessDataCountEmployeesYearClsoure_Arabic(string levels, DateTime fromDate, DateTime toDate, string employeeIds, string userGroupName, int companyId)
    {
        // Every argument is forwarded unchanged, so this variant always returns exactly what the
        // non-suffixed method returns.
        return ProcessDataCountEmployeesYearClsoure(levels, fromDate, toDate, employeeIds, userGroupName, companyId);
    }

    public DataSet selectYearClosuredetails(int yearSettingsId, string companyId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@CompanyId", companyId);
        param.Add("@UserGroupName", userGroupName);
        // The DataSet is returned as is, so callers must check table and row counts themselves
        // before indexing into it.
        return objDataAccess.ExecuteDataSet("TA_SP_selectYearClosuredetails", param);
    }

    public DataSet selectLeavedetails_Yearclosure(int empId, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.ExecuteDataSet("TA_SP_selectLeavedetails_Yearclosure", param);
    }

    /// <summary>
    /// closedYear and closedDate are passed through as caller-formatted strings. Unlike
    /// ProcessDataCountEmployeesYearClsoure, no date formatting happens here.
    /// </summary>
    public void updateYearClosure(int levelId, int empId, int yearSettingsId, int leaveTypeId, float carryForward, string closedYear, string closedDate, int addedBy, float encashment)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@EmpId", empId);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@CarryForward", carryForward);
        param.Add("@ClosedYear", closedYear);
        param.Add("@ClosedDate", closedDate);
        param.Add("@AddedBy", addedBy);
        param.Add("@Encashment", encashment);
        // The DataSet that ExecuteDataSet returns is ignored. Nothing in this method catches
        // exceptions.
        objDataAccess.ExecuteDataSet("TA_SP_updateYearClosure", param);
    }

    public void InsertLeavePolicyYearClosure(int empId, int policyId, string fromDate, string toDate, int addedBy, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpId", empId);
        param.Add("@PolicyId", policyId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@AddedBy", addedBy);
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.ExecuteDataSet("TA_SP_InsertLeavePolicyYearClosure", param);
    }

    public void InsertAfterYearClosure(int yearSettingsId, int levelId, int empId, int leaveTypeId, float prevYearBalance, float eligibleDays, float leaveApplicable, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@LevelId", levelId);
        param.Add("@EmpId", empId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@PrevYearBalance", prevYearBalance);
        param.Add("@EligibleDays", eligibleDays);
        param.Add("@LeaveApplicable", leaveApplicable);
        param.Add("@AddedBy", addedBy);
        objDataAccess.ExecuteDataSet("TA_SP_InsertAfterYearClosure", param);
    }

    public int CheckYearClosureExistOrNot(int levelId, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@YearSettingsId", yearSettingsId);
        // Returns the procedure's scalar as an int through ExecuteScaler. What each value means is
        // decided by TA_SP_CheckYearClosureExistOrNot.
        return objDataAccess.ExecuteScaler("TA_SP_CheckYearClosureExistOrNot", param);
    }

    /// <summary>
    /// All nine filters are always sent, empty strings included, so the procedure receives the full
    /// parameter set on every call.
    /// </summary>
    public DataSet selectYearclosureDetailsForModify(string employeeName, string employeeCode, string levels, string category, string type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@Levels", levels);
        param.Add("@Category", category);
        param.Add("@Type", type);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@SwipeCard", swipeCard);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.ExecuteDataSet("TA_SP_selectYearclosureDetailsForModify", param);
    }

    /// <summary>
    /// One closure row, identified by yearClosureId, receives all six figures exactly as given. No
    /// check is made here that availableLeaves agrees with the quota, carry, borrow and taken
    /// values.
    /// </summary>
    public void updateYearClosureModify(int yearClosureId, float carryPrevYear, float currentQuota, float borrowNextYear, float leaveTaken, float availableLeaves, float encashment)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearClosureId", yearClosureId);
        param.Add("@CarryPrevYear", carryPrevYear);
        param.Add("@CurrentQuota", currentQuota);
        param.Add("@BorrowNextYear", borrowNextYear);
        param.Add("@LeaveTaken", leaveTaken);
        param.Add("@AvailableLeaves", availableLeaves);
        param.Add("@Encashment", encashment);
        objDataAccess.ExecuteDataSet("TA_SP_updateYearClosureModify", param);
    }
}
