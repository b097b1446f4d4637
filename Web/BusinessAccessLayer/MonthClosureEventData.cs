using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Month closures (payroll periods) and their processed payroll data, as the payroll export reads them.
/// </summary>
public partial class MonthClosureEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The closed months of a company: MonthClosure_Id, Duration.
    /// </summary>
    public DataSet SelectPayrollDurtaion(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectPayrollDurtaion", param);
    }

    /// <summary>
    /// One month closure: MonthClosure_Month, MonthClosure_Year, MonthClosure_StartDate, MonthClosure_EndDate.
    /// </summary>
    public DataSet SelectMonthCloseDetailsByIDview(int monthClosureId)
    {
        Hashtable param = new Hashtable();
        param.Add("@MonthClosureId", monthClosureId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMonthCloseDetailsByIDview", param);
    }

    /// <summary>
    /// The payroll fields that can be exported (FieldName), for summarized or daily data.
    /// </summary>
    public DataSet GetPayrollFieldNames(string dailyOrSummarized, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@DailyOrSummarized", dailyOrSummarized);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPayrollFieldNames", param);
    }

    /// <summary>
    /// The processed payroll of the month closure for the employees of the company nodes, with the chosen
    /// fields (comma-separated) as columns.
    /// </summary>
    public DataSet Payroll(string fieldNames, string monthName, int year, int companyId, string nodes, string monthValue,
        int monthClosureId, string userGroupName, int levelId, string dailyOrSummarized)
    {
        Hashtable param = PayrollParameters(fieldNames, monthName, year, companyId, nodes, monthValue, monthClosureId, userGroupName, levelId);
        param.Add("@DailyOrSummarized", dailyOrSummarized);
        return objDataAccess.GetStoredProcCommand("TA_SP_Payroll", param);
    }

    /// <summary>
    /// The overtime of the month closure per employee, with the chosen fields as columns.
    /// </summary>
    public DataSet PayrollByOverTime(string fieldNames, string monthName, int year, int companyId, string nodes, string monthValue,
        int monthClosureId, string userGroupName, int levelId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_PayrollByOverTime",
            PayrollParameters(fieldNames, monthName, year, companyId, nodes, monthValue, monthClosureId, userGroupName, levelId));
    }

    /// <summary>
    /// The attendance days of the month closure per employee, with the chosen fields as columns.
    /// </summary>
    public DataSet PayrollByAttandance(string fieldNames, string monthName, int year, int companyId, string nodes, string monthValue,
        int monthClosureId, string userGroupName, int levelId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_PayrollByAttandance",
            PayrollParameters(fieldNames, monthName, year, companyId, nodes, monthValue, monthClosureId, userGroupName, levelId));
    }

    Hashtable PayrollParameters(string fieldNames, string monthName, int year, int companyId, string nodes, string monthValue,
        int monthClosureId, string userGroupName, int levelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FieldNames", fieldNames);
        param.Add("@MonthName", monthName);
        param.Add("@Year", year);
        param.Add("@CompanyId", companyId);
        param.Add("@Nodes", nodes);
        param.Add("@MonthValue", monthValue);
        param.Add("@MonthClosureId", monthClosureId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@LevelId", levelId);
        return param;
    }
}
