/*
 * Runs six report stored procedures and returns each one's result as a DataSet. Each method copies
 * its arguments into a new Hashtable keyed by the procedure's parameter names. It then hands the
 * procedure name and that table to objDataAccess.GetStoredProcCommand. No state is kept between
 * calls, so the methods can be called in any order. Dates and most filters travel as the caller's
 * strings and are never parsed here, so their format is whatever the page passes.
 */
using System.Collections;
using System.Data;

/// <summary>Members of GetReports that the employee schedule and total hours list reports call.</summary>
public partial class GetReports
{
    /// <summary>Procedure TA_SP_SelectEmpSchedule (employee schedule report).</summary>
    public DataSet SelectEmpSchedule(string fromDate, string toDate, string empId, int status, string employeeName, int parentLevelId)
    {
        // Hashtable.Add throws on a repeated key, so each parameter name can appear only once per
        // call. The keys are passed as written, including the leading @.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmpId", empId);
        // Status is the only numeric filter here; the name and code filters go as strings, even
        // when empty.
        param.Add("@Status", status);
        param.Add("@EmployeeName", employeeName);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmpSchedule", param);
    }

    /// <summary>Procedure TA_SP_SelectTotalHrsList_Angler (total hours list report).</summary>
    public DataSet SelectTotalHrsList_Angler(string minWorkHours, string fromDate, string toDate, string empId, string employeeName, string level,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, long empAutoId, string breakLate, int parentLevelId,
        int designation, string gender)
    {
        Hashtable param = new Hashtable();
        // The minimum hours arrive as text and are sent unconverted, so any check on their form
        // happens in the procedure, not here.
        param.Add("@MinWorkHours", minWorkHours);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        // This key is spelled with a lowercase e, unlike the "@EmpAutoId" key the other methods
        // send.
        param.Add("@empAutoId", empAutoId);
        param.Add("@BreakLate", breakLate);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTotalHrsList_Angler", param);
    }

    /// <summary>Procedure TA_SP_SelectLeavePermissionDailyReport_Leaves_Angler (daily leave and permission report).</summary>
    public DataSet SelectLeavePermissionDailyReport_Leaves_Angler(string fromDate, string level, string type, long empAutoId, long reportingTo,
        long sanctioningAuthority, int parentLevelId, string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@Level", level);
        // The type argument is sent under the name @PlanType, not @Type.
        param.Add("@PlanType", type);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@ReportingTo", reportingTo);
        param.Add("@SanctioningAuthority", sanctioningAuthority);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePermissionDailyReport_Leaves_Angler", param);
    }

    /// <summary>Procedure TA_SP_SelectLeavePermissionDailyReport_Permission_Angler (daily leave and permission report).</summary>
    public DataSet SelectLeavePermissionDailyReport_Permission_Angler(string fromDate, string level, string type, long empAutoId, long reportingTo,
        long sanctioningAuthority, int parentLevelId, string userGroupName)
    {
        // Sends the same eight parameters as the daily leaves method; only the procedure name
        // differs. A change to one parameter list does not carry over to the other.
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@Level", level);
        param.Add("@PlanType", type);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@ReportingTo", reportingTo);
        param.Add("@SanctioningAuthority", sanctioningAuthority);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePermissionDailyReport_Permission_Angler", param);
    }

    /// <summary>Procedure TA_SP_getHeader1_Angler: the daily report's company identification.</summary>
    public DataSet getHeader1_Angler(int companyId)
    {
        Hashtable param = new Hashtable();
        // The company id is the only input, so the header does not depend on any report filter.
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_getHeader1_Angler", param);
    }

    /// <summary>Procedure TA_SP_GetNearestShiftDetails: the nearest shift of each employee's first punch of a day (shift report).</summary>
    public DataSet GetNearestShiftDetails(string fromDate, string employeeId, int shift, string employeeName, int employeeCategory, int employeeType,
        string userGroupName, string gradeLevel, int parentId, int designationId, string gender, long empAutoId)
    {
        Hashtable param = new Hashtable();
        // The employee code goes as @EmployeeId and the level parent as @ParentId here, while the
        // other report methods use @EmpId and @ParentLevelId.
        param.Add("@FromDate", fromDate);
        param.Add("@EmployeeId", employeeId);
        param.Add("@Shift", shift);
        param.Add("@EmployeeName", employeeName);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@ParentId", parentId);
        param.Add("@DesignationId", designationId);
        param.Add("@Gender", gender);
        param.Add("@EmpAutoId", empAutoId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNearestShiftDetails", param);
    }
}
