using System;
using System.Collections;
using System.Data;

/// <summary>
/// Month closure (T21): the closures of a company's payroll periods, the checks before the payroll
/// is processed (discrepancies, days not processed) and the payroll figures stored per employee.
/// </summary>
public partial class MonthClosureEventData
{
    /// <summary>The closures: MonthClosure_Id, LevelName, MonthClosure_StartDate, MonthClosure_EndDate, MonthClosure_ClosingDate.</summary>
    public DataSet SelectMonthClosure()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthClosure", new Hashtable());
    }

    /// <summary>Closures of the company overlapping the period.</summary>
    public int CheckMonthClosure_Insert(int companyId, string startDate, string endDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@StartDate", startDate);
        param.Add("@EndDate", endDate);
        return objDataAccess.ExecuteScaler("TA_SP_CheckMonthClosure_Insert", param);
    }

    public void InsertMonthClosureDetails(int companyId, string month, int year, string startDate, string endDate,
        string closingDate, int createdBy, string createdDate, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        param.Add("@Month", month);
        param.Add("@Year", year);
        param.Add("@StartDate", startDate);
        param.Add("@EndDate", endDate);
        param.Add("@ClosingDate", closingDate);
        param.Add("@CreatedBy", createdBy);
        param.Add("@CreatedDate", createdDate);
        param.Add("@YearSettingsId", yearSettingsId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertMonthClosureDetails");
    }

    /// <summary>1 once the closure's payroll has been processed.</summary>
    public int CheckMonthClosureProcessFlag(int monthClosureId)
    {
        Hashtable param = new Hashtable();
        param.Add("@MonthClosureId", monthClosureId);
        return objDataAccess.ExecuteScaler("TA_SP_CheckMonthClosureProcessFlag", param);
    }

    public void UpdateMonthClosureProcessFlag(int monthClosureId)
    {
        Hashtable param = new Hashtable();
        param.Add("@MonthClosureId", monthClosureId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateMonthClosureProcessFlag");
    }

    public void DeleteMonthCloureDetails(string monthClosureId, int userId)
    {
        Hashtable param = new Hashtable();
        param.Add("@MonthClosureId", monthClosureId);
        param.Add("@UserId", userId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteMonthCloureDetails");
    }

    /// <summary>Drops the closure's payroll before it is processed again.</summary>
    public void DeletePayrollLeaveDetails(int monthClosureId)
    {
        Hashtable param = new Hashtable();
        param.Add("@MonthClosureId", monthClosureId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeletePayrollLeaveDetails");
    }

    /// <summary>The additional weekly offs of the employee's organisation entries: Addl_WeekOff_Day, Addl_WeekOff_Week.</summary>
    public DataTable GetAdditionalWeekOff(string employeeId, string date)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@Date", date);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetAdditionalWeekOff", param).Tables[0];
    }

    /// <summary>The discrepancies of the company's employees in the period.</summary>
    public DataTable GetDiscrepanciesForPayroll(string startDate, string endDate, string levels, string userGroupName, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@StartDate", startDate);
        param.Add("@EndDate", endDate);
        param.Add("@Levels", levels ?? "");
        param.Add("@UserGroupName", userGroupName ?? "");
        param.Add("@LevelId", levelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetDiscrepanciesForPayroll", param).Tables[0];
    }

    /// <summary>Empty when every day of the period is processed, else the message naming the employees.</summary>
    public string ProcessDataCountEmployees(string levels, DateTime startDate, DateTime endDate, string employees, string userGroupName, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@Levels", levels ?? "");
        param.Add("@StartDate", startDate);
        param.Add("@EndDate", endDate);
        param.Add("@Employees", employees ?? "");
        param.Add("@UserGroupName", userGroupName ?? "");
        param.Add("@LevelId", levelId);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_ProcessDataCountEmployees", param);
        return ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0]["Message"]) : string.Empty;
    }

    /// <summary>The same check for the Arabic pages (the message names the employees the same way).</summary>
    public string ProcessDataCountEmployees_Arabic(string levels, DateTime startDate, DateTime endDate, string employees, string userGroupName, int levelId)
    {
        return ProcessDataCountEmployees(levels, startDate, endDate, employees, userGroupName, levelId);
    }

    /// <summary>The closure's payroll per employee.</summary>
    public DataSet SelectMonthClosureDetailsForModifyGrid(int monthClosureId, int levelId, string startDate, string endDate, string closedDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@MonthClosureId", monthClosureId);
        param.Add("@LevelId", levelId);
        param.Add("@StartDate", startDate ?? "");
        param.Add("@EndDate", endDate ?? "");
        param.Add("@ClosedDate", closedDate ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthClosureDetailsForModifyGrid", param);
    }

    /// <summary>The closure's last preview, filtered by employee code and name.</summary>
    public DataSet SelectTempPayrollDetails(int monthClosureId, string employeeId, string employeeName)
    {
        Hashtable param = new Hashtable();
        param.Add("@MonthClosureId", monthClosureId);
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTempPayrollDetails", param);
    }
}
