using System;
using System.Collections;
using System.Data;

/// <summary>Members of LeaveApplicationEventData that the discrepancy list (T18) calls.</summary>
public partial class LeaveApplicationEventData
{
    /// <summary>The shift of the employee (auto id) on the day: ShiftId (-1 a weekly off).</summary>
    public DataSet GetShiftIdBeforeAfterWeekOff(int employeeId, DateTime fromDate, DateTime toDate, string flag)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Flag", flag);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetShiftIdBeforeAfterWeekOff", param);
    }
}
