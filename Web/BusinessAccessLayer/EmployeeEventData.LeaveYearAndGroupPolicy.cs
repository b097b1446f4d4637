/*
 * Wraps the leave-year and group leave-policy stored procedures. Each method copies its arguments
 * into a Hashtable keyed by procedure parameter name and passes it to objDataAccess. The look-ups
 * return the DataSet or scalar that comes back, and the writes use the parameter-first overload
 * and return nothing. Monthly policy rows are cleared per employee by one call and written per
 * leave type by another. Monthly closure rows have separate insert and update calls with the same
 * keys, so the caller picks the one that applies.
 */
using System.Collections;
using System.Data;

/// <summary>The employee look-ups of leave applications (T01).</summary>
public partial class EmployeeEventData
{

    /// <summary>The leave year holding both dates (MM/dd/yyyy); "Apply Induvial records" when they fall in two years.</summary>
    public DataSet GetYearSettingsId(string fromDate, string toDate)
    {
        // Both dates go through as the caller's strings. Nothing here parses or compares them, so
        // keeping the stated format is up to the caller.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetYearSettingsId", param);
    }
}

/// <summary>The employee look-ups and policy writes of the group leave-policy pages (T26).</summary>
public partial class EmployeeEventData
{
    /// <summary>
    /// Employees of the organisation nodes given (comma-separated level ids) for the pop-up, filtered by
    /// designation, code and name; includeAllocated 1 keeps those holding no leave policy.
    /// </summary>
    public DataSet Select_EmployeeForGroupPolicy(int empAutoId, string orgStructureId, string userGroupName, string gradeLevel, string designationId,
        string leavePolicy, int levelId, string employeeCodeId, string employeeName, int includeAllocated)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        // Every text filter is coalesced to an empty string, so a null argument reaches the
        // procedure as "" and not as null. The int filters go through as given.
        param.Add("@OrgStructureId", orgStructureId ?? "");
        param.Add("@UserGroupName", userGroupName ?? "");
        param.Add("@GradeLevel", gradeLevel ?? "");
        param.Add("@DesignationId", designationId ?? "");
        param.Add("@LeavePolicy", leavePolicy ?? "");
        param.Add("@LevelId", levelId);
        param.Add("@EmployeeCodeId", employeeCodeId ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@IncludeAllocated", includeAllocated);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_EmployeeForGroupPolicy", param);
    }

    /// <summary>The company (level id) a leave policy belongs to, by its name; 0 for one of every company.</summary>
    public int ValidateSelectedLeavePolicy(string leavePolicy)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeavePolicy", leavePolicy);
        // Unlike the select above, leavePolicy is not coalesced, so a null name is sent as null.
        return objDataAccess.ExecuteScaler("TA_SP_ValidateSelectedLeavePolicy", param);
    }

    public void delete_EmployeeMonthlyLeavePolicy(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        // The call's result is not kept. The method returns nothing, so a caller learns of a
        // failure only if the call throws.
        objDataAccess.GetStoredProcCommand(param, "TA_SP_delete_EmployeeMonthlyLeavePolicy");
    }

    public void InsertEmpLeavePolicyDetailsMonthly(int employeeId, int empLeavePolicyId, int policyId, int leaveTypeId, int yearSettingsId,
        float month1, float month2, float month3, float month4, float month5, float month6, float month7, float month8, float month9,
        float month10, float month11, float month12, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmpLeavePolicyId", empLeavePolicyId);
        param.Add("@PolicyId", policyId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@YearSettingsId", yearSettingsId);
        // The twelve values are gathered so that the loop can name them: index 0 becomes "@Month1"
        // and index 11 becomes "@Month12", each boxed as a float.
        float[] months = { month1, month2, month3, month4, month5, month6, month7, month8, month9, month10, month11, month12 };
        for (int i = 0; i < 12; i++) param.Add("@Month" + (i + 1), months[i]);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertEmpLeavePolicyDetailsMonthly");
    }

    public void InsertMonthlyLeaveClosure(int levelId, int employeeId, int leaveTypeId, System.DateTime month, decimal noOfDays, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@LeaveTypeId", leaveTypeId);
        // month is a DateTime and noOfDays a decimal, so both reach the procedure typed, not as
        // the date or number strings the look-ups send.
        param.Add("@Month", month);
        param.Add("@NoOfDays", noOfDays);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertMonthlyLeaveClosure");
    }

    public void UpdateMonthlyLeaveClosure(int levelId, int employeeId, int leaveTypeId, System.DateTime month, decimal noOfDays, int modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@Month", month);
        param.Add("@NoOfDays", noOfDays);
        // The keys match the insert, except that the user goes under "@ModifiedBy" in place of
        // "@AddedBy".
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateMonthlyLeaveClosure");
    }
}
