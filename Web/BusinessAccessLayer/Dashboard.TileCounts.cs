using System.Collections;
using System.Data;

public partial class Dashboard
{
    /// <summary>One row: the dashboard's tile counts of a day (MM/dd/yyyy) and shift (0 all), and the approval counts.</summary>
    public DataSet GetDashboardDetails(string fromDate, int shiftId, string employeeCodeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ShiftId", shiftId);
        param.Add("@EmployeeCodeId", employeeCodeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDashboardDetails", param);
    }
}
