using System.Collections;
using System.Data;

public partial class MonthClosureEventData
{
    /// <summary>The additional weekly offs of the employee's (code) organisation: Addl_WeekOff_Day, Addl_WeekOff_Week.</summary>
    public DataTable GetAdditionalWeekOff(string employeeId, string date)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Date", date);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetAdditionalWeekOff", param).Tables[0];
    }
}
