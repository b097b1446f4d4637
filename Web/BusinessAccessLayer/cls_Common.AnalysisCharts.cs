/*
 * Supplies chart and dashboard figures. Each method builds a Hashtable of named procedure
 * parameters and returns the DataSet that objDataAccess.GetStoredProcCommand produces for one
 * fixed stored procedure. Five public methods share the private PredectionChart helper: they send
 * the same year, login-type and employee parameters and differ only in the procedure they run.
 * Date ranges arrive as strings and are passed on without parsing, so the caller decides their
 * format. Nothing is cached, so every call runs its procedure afresh.
 */
using System.Collections;
using System.Data;

// Analysis report (D04): the figures its charts draw.
public partial class cls_Common
{
    public DataSet SelectDepartmentwiseChart(int levelId, int companyId, string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@CompanyId", companyId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDepartmentwiseChart", param);
    }

    public DataSet SelectAbsentDepartmentwiseChart(int levelId, int companyId, string fromDate, string toDate, string reportType)
    {
        Hashtable param = new Hashtable();
        param.Add("@LevelId", levelId);
        param.Add("@CompanyId", companyId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        // reportType is sent under the underscored name @Report_Type, unlike the other parameters
        // in this method.
        param.Add("@Report_Type", reportType);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAbsentDepartmentwiseChart", param);
    }

    public DataSet SelectDashBoardYear()
    {
        // The procedure takes no parameters, so an empty Hashtable is passed.
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectDashBoardYear", new Hashtable());
    }

    public DataSet SelectNewDashBoardemployeeGet(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectNewDashBoardemployeeGet", param);
    }

    public DataSet SelectNewDashBoardReportToEmployee(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectNewDashBoardReportToEmployee", param);
    }

    /// <summary>
    /// Only the procedure name varies between its callers. Another chart of the same
    /// year/login-type/employee shape therefore needs just one more one-line wrapper.
    /// </summary>
    DataSet PredectionChart(string procedure, string year, string loginType, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Year", year);
        param.Add("@Login_Type", loginType);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand(procedure, param);
    }

    public DataSet SelectPredectionChart(string year, string loginType, int employeeId)
    {
        return PredectionChart("TA_SP_SelectPredectionChart", year, loginType, employeeId);
    }

    public DataSet SelectPredectionChartforLateIN(string year, string loginType, int employeeId)
    {
        return PredectionChart("TA_SP_SelectPredectionChartforLateIN", year, loginType, employeeId);
    }

    public DataSet SelectPredectionChartforAbsnet(string year, string loginType, int employeeId)
    {
        return PredectionChart("TA_SP_SelectPredectionChartforAbsnet", year, loginType, employeeId);
    }

    public DataSet SelectPredectionChartforEarlyExit(string year, string loginType, int employeeId)
    {
        return PredectionChart("TA_SP_SelectPredectionChartforEarlyExit", year, loginType, employeeId);
    }

    public DataSet getEmployeeDetailForYearGrid(string year, string loginType, int employeeId)
    {
        return PredectionChart("TA_SP_getEmployeeDetailForYearGrid", year, loginType, employeeId);
    }

    /// <summary>
    /// This query takes a month string and no login type, so it does not fit the PredectionChart
    /// parameter set.
    /// </summary>
    public DataSet getEmployeeDetailForMonthGrid(string month, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Month", month);
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_getEmployeeDetailForMonthGrid", param);
    }

    public DataSet getEmployeeAutoId(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        // The procedure name carries a ById suffix that the method name lacks.
        return objDataAccess.GetStoredProcCommand("TA_SP_getEmployeeAutoIdById", param);
    }

    public DataSet getEmployeeFilterEmpCode(string employeeCode)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        return objDataAccess.GetStoredProcCommand("TA_SP_getEmployeeFilterEmpCode", param);
    }

    /// <summary>
    /// shiftId goes as an int, while the hours filter is a string passed through as given.
    /// </summary>
    public DataSet SelectPeiChartForCheckINChart(string fromDate, string toDate, int shiftId, string hours)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@ShiftId", shiftId);
        param.Add("@Hours", hours);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPeiChartForCheckINChart", param);
    }
}
