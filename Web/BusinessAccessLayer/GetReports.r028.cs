using System.Collections;
using System.Data;

/// <summary>Members of GetReports that the employee schedule and total hours list reports call.</summary>
public partial class GetReports
{
    /// <summary>Procedure TA_SP_SelectEmpSchedule (employee schedule report).</summary>
    public DataSet SelectEmpSchedule(string fromDate, string toDate, string empId, int status, string employeeName, int parentLevelId)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmpId", empId);
        param.Add("@Status", status);
        param.Add("@EmployeeName", employeeName);
        param.Add("@ParentLevelId", parentLevelId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmpSchedule", param);
    }

    /// <summary>Procedure TA_SP_SelectTotalHrsList_Angler (total hours list report).</summary>
    public DataSet SelectTotalHrsList_Angler(string minWorkHours, string fromDate, string toDate, string empId, string employeeName, string level,
        int employeeCategory, int employeeType, string userGroupName, string gradeLevel, long empAutoId, string breakLate, int parentLevelId,
        int designation, string gender)
    {
        Hashtable param = new Hashtable();
        param.Add("@MinWorkHours", minWorkHours);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@EmpId", empId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Level", level);
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        param.Add("@empAutoId", empAutoId);
        param.Add("@BreakLate", breakLate);
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@Designation", designation);
        param.Add("@Gender", gender);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTotalHrsList_Angler", param);
    }
}
