/*
 * Each method puts its arguments into a Hashtable under the procedure's parameter names, runs one
 * stored procedure through the shared objDataAccess and returns the whole DataSet unread. The
 * calls share no state and need no order.
 */
using System.Collections;
using System.Data;

/// <summary>Leave application view (T01): the leave figures of the application's employee for the print;
/// the comp-off days an employee can still apply for; the restricted holidays allowed and taken.</summary>
public partial class LeaveApplicationEventData
{
    public DataSet GetPreviousLeaveApplicationDaysValues(long leaveApplicationId)
    {
        Hashtable param = new Hashtable();
        param.Add("@LeaveApplicationId", leaveApplicationId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPreviousLeaveApplicationDaysValues", param);
    }

    public DataSet GetCompOffDays(int employeeId, int yearSettingsId, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@YearSettingsId", yearSettingsId);
        // A null toDate is sent as an empty string, so the procedure always receives a value.
        param.Add("@ToDate", toDate ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_GetCompOffDays", param);
    }

    public DataSet GetMaximumNoOfHolidays(int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetMaximumNoOfHolidays", param);
    }

    /// <summary>
    /// Takes the same yearSettingsId as GetMaximumNoOfHolidays, so a caller can set holidays taken
    /// against the allowed count for one leave year.
    /// </summary>
    public DataSet GetNumberOfHolidaysTaken(int employeeId, int holidayId, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@HolidayId", holidayId);
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetNumberOfHolidaysTaken", param);
    }
}
