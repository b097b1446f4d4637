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

    /// <summary>The remarks given on the on-duty request, oldest first: TimeStamp, Emp_Id, Comments, Status.</summary>
    public DataSet GetOndutyConversation(long onDutyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOndutyConversation", param);
    }

    /// <summary>Adds a remark of the employee (auto id) to the on-duty request's conversation.</summary>
    public void UpdateOnDutyApplicationConversation(long onDutyId, string status, string remarks, int commentsBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks ?? "");
        param.Add("@CommentsBy", commentsBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateOnDutyApplicationConversation");
    }

    /// <summary>Gives the on-duty request and its days the status and remarks decided by the employee (auto id).</summary>
    public void UpdateOndutyEntrySanction_Approvel(int onDutyId, string status, string remarks, int approvedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks ?? "");
        param.Add("@ApprovedBy", approvedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateOndutyEntrySanction_Approvel");
    }
}
