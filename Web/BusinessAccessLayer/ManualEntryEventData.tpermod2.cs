using System.Collections;
using System.Data;

/// <summary>On-duty requests to sanction, their decisions and the remarks given on them.</summary>
public partial class ManualEntryEventData
{
    /// <summary>Every employee's on-duty requests (groups with all rights), narrowed by the filters given.</summary>
    public DataTable GetOnDutyEntrySanctionForSuperAdmin(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, int parentLevelId)
    {
        return OnDutySanction("TA_SP_GetOnDutyEntrySanctionForSuperAdmin", empAutoId, levelId, status, employeeId, employeeName, fromDate, toDate, swipeCard);
    }

    /// <summary>The on-duty requests whose turn it is with the employee (auto id), narrowed by the filters given.</summary>
    public DataTable GetOnDutySanctionForUser(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, int parentLevelId)
    {
        return OnDutySanction("TA_SP_GetOnDutySanctionForUser", empAutoId, levelId, status, employeeId, employeeName, fromDate, toDate, swipeCard);
    }

    DataTable OnDutySanction(string procedure, int empAutoId, string levelId, string status, string employeeId, string employeeName,
        string fromDate, string toDate, string swipeCard)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelId", levelId ?? "");
        param.Add("@Status", status ?? "");
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@FromDate", fromDate ?? "");
        param.Add("@ToDate", toDate ?? "");
        param.Add("@SwipeCard", swipeCard ?? "");
        return objDataAccess.GetStoredProcCommand(procedure, param).Tables[0];
    }

}
