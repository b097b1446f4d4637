using System.Collections;
using System.Data;

public partial class Dashboard
{
    /// <summary>
    /// The Quavilor dashboard's data (Dashboard_Quavilor.aspx): table 0 the rows of the flag (A and DD
    /// daily deviation, WD weekly, MD monthly, QD quarterly OT, BE blocked, ED expected) that its exports
    /// read; 1 to 3 the daily, weekly and monthly deviation charts; 4 the expected attendance rows;
    /// 5 to 7 the quarterly, blocked and expected charts.
    /// </summary>
    public DataSet GetDashboardData_Quavilor(string flag, string fromDate, string toDate, string empCardNo, string loginEmpId, string userGroupName,
        int daily, int present, int weekly, int quarterly, int absent, int isExport, int selectedYear)
    {
        Hashtable param = new Hashtable();
        param.Add("@Flag", flag);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmpCardNo", empCardNo);
        param.Add("@LoginEmpId", loginEmpId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@Daily", daily);
        param.Add("@Present", present);
        param.Add("@Weekly", weekly);
        param.Add("@Quarterly", quarterly);
        param.Add("@Absent", absent);
        param.Add("@IsExport", isExport);
        param.Add("@SelectedYear", selectedYear);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDashboardData_Quavilor", param);
    }
}
