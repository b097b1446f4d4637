using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Monthly leave quotas: the monthly assignment of a leave policy and its closed months (the group
/// leave-policy page's monthly path).
/// </summary>
public partial class MonthlyLeaveClosureEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>Records a monthly policy assignment of the employee; its id.</summary>
    public int InsertLeavePolicyMonthlyLeaveClosure(int employeeId, int policyId, string fromDate, string toDate, int addedBy, int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        param.Add("@PolicyId", policyId);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@AddedBy", addedBy);
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.ExecuteScaler("TA_SP_InsertLeavePolicyMonthlyLeaveClosure", param);
    }

    /// <summary>The latest month the company has closed: MonthClosure_Month.</summary>
    public DataSet SelectMaximunClosedMonthForOrg(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMaximunClosedMonthForOrg", param);
    }

    /// <summary>The monthly quota rows of the employee's leave type in the month of the date given.</summary>
    public DataSet Select_MonthlyLeaveClosure(string monthlyLeaveClosureId, string yearSettingsId, string levelId, string employeeId, string leaveTypeId, string month)
    {
        Hashtable param = new Hashtable();
        param.Add("@MonthlyLeaveClosureId", monthlyLeaveClosureId ?? "");
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@LevelId", levelId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@LeaveTypeId", leaveTypeId);
        param.Add("@Month", month);
        return objDataAccess.GetStoredProcCommand("TA_SP_Select_MonthlyLeaveClosure", param);
    }
}
