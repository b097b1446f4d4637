using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Bonus leave quotas of the employees per leave year (T24).</summary>
public partial class BonusLeave
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The employees of the levels given (nodes) that the user may see, filtered by code, name (a
    /// LIKE pattern), category, type and card, with their bonus leave quota of the year:
    /// EmployeeId (code), EmpAutoId, EmployeeName, DepartmentName, BonusLeaveQuota, BonusLeaveTaken,
    /// BonusLeaveAvailable, DateOfJoining.
    /// </summary>
    public DataSet SelectBonusLeaveDetails(int empAutoId, string employeeId, string employeeName, string nodes, int categoryId, int typeId,
        string userGroupName, string gradeLevel, int yearSettingsId, string swipeCardNo, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@EmployeeId", employeeId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Nodes", nodes);
        param.Add("@CategoryId", categoryId);
        param.Add("@TypeId", typeId);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectBonusLeaveDetails", param);
    }

    /// <summary>The days the employee (code) took as bonus leave in the period: BonusLeaveCount.</summary>
    public DataTable SelectProcessDataBonusLeaveDetails(string employeeCode, DateTime fromDate, DateTime toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectProcessDataBonusLeaveDetails", param).Tables[0];
    }

    /// <summary>Sets the employee's (auto id) bonus leave quota of the year.</summary>
    public void InsertUpdateBonusLeave(int yearSettingsId, int empAutoId, int bonusLeaveQuota, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@BonusLeaveQuota", bonusLeaveQuota);
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateBonusLeave");
    }

    /// <summary>Marks the employee's (code) processed days from the date given for processing again.</summary>
    public void UpdateProcessFlagForBonusLeave(string employeeCode, string fromDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@FromDate", Convert.ToDateTime(fromDate));
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateProcessFlagForBonusLeave");
    }
}
