using System.Collections;
using System.Data;

public partial class HolidayEventData
{
    /// <summary>The holidays of the employee's (code) organisation on the day (M/d/yyyy): Holiday_Id, Holiday_Description.</summary>
    public DataTable CheckDateForHoliday(string date, string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Date", date);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_CheckDateForHoliday", param).Tables[0];
    }
}
