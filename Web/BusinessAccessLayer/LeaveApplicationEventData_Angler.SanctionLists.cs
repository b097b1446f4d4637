using System.Collections;
using System.Data;

/// <summary>
/// The leave and permission sanction pages of the Angler customer variant: the same lists,
/// approvers, names and mail texts as <see cref="LeaveApplicationEventData"/>.
/// </summary>
public partial class LeaveApplicationEventData_Angler
{
    static Hashtable Params(params object[] kv)
    {
        Hashtable param = new Hashtable();
        for (int i = 0; i < kv.Length; i += 2) param.Add(kv[i], kv[i + 1]);
        return param;
    }

    /// <summary>Every employee's leave applications (groups with all rights), narrowed by level, status, days (MM/dd/yyyy), card, name and code.</summary>
    public DataTable GetLeaveSanctionDetailsForSuperAdmin(string levelId, string status, string fromDate, string toDate, string swipeCardNo,
        string employeeName, string employeeCodeId, string userGroupName, short parentLevelId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveSanctionDetails", Params("@EmpAutoId", 0, "@LevelId", levelId ?? "", "@Status", status ?? "",
            "@FromDate", fromDate ?? "", "@ToDate", toDate ?? "", "@SwipeCardNo", swipeCardNo ?? "", "@EmployeeName", employeeName ?? "",
            "@EmployeeCodeId", employeeCodeId ?? "", "@UserGroupName", userGroupName ?? "", "@ParentLevelId", (int)parentLevelId, "@AllEmployees", 1)).Tables[0];
    }

    /// <summary>The leave applications whose turn it is with the employee (auto id), narrowed as above.</summary>
    public DataTable GetLeaveSanctionDetails(int empAutoId, string levelId, string status, string fromDate, string toDate, string swipeCardNo,
        string employeeName, string employeeCodeId, string userGroupName, short parentLevelId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetLeaveSanctionDetails", Params("@EmpAutoId", empAutoId, "@LevelId", levelId ?? "", "@Status", status ?? "",
            "@FromDate", fromDate ?? "", "@ToDate", toDate ?? "", "@SwipeCardNo", swipeCardNo ?? "", "@EmployeeName", employeeName ?? "",
            "@EmployeeCodeId", employeeCodeId ?? "", "@UserGroupName", userGroupName ?? "", "@ParentLevelId", (int)parentLevelId, "@AllEmployees", 0)).Tables[0];
    }

    /// <summary>The group of the employee (auto id): GroupName.</summary>
    public DataSet GetEmployeeGroupName(int employeeAutoId)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetEmployeeGroupName", Params("@EmployeeId", employeeAutoId));
    }

}
