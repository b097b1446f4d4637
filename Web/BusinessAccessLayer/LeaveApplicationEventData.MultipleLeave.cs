using System.Collections;
using System.Data;

/// <summary>Days count (T01) and the restricted holidays of the admin leave list (T02).</summary>
public partial class LeaveApplicationEventData
{
    /// <summary>The leave type's "applicable after" days of service and the employee's days of service on the date.</summary>
    public DataSet GetApplicableAfterDays(int employeeId, int leaveTypeId, string fromDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@FromDate", fromDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetApplicableAfterDays", param);
    }

    /// <summary>The leave year (YearSettings_Id) holding both dates.</summary>
    public DataSet GetGivenDatesExistsYearsettings(string fromDate, string toDate, int applicationYear)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@ApplicationYear", applicationYear);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetGivenDatesExistsYearsettings", param);
    }

    /// <summary>The employee's leave policies covering the period (one row each).</summary>
    public DataSet GetLeavePolicyDatesExists(int employeeId, string fromDate, string toDate, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeavePolicyDatesExists", param);
    }

    public DataSet SelectRestrictedHolidayDetails(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectRestrictedHolidayDetails", param);
    }
}
