using System;
using System.Collections;
using System.Data;

/// <summary>On-duty requests in the approvals inbox (T10) and the on-duty approval pages (T07).</summary>
public partial class ManualEntryEventData
{
    /// <summary>
    /// The on-duty requests of every employee under the levels given (groups with all rights), with a status (All = any),
    /// narrowed by code, name, category, type, card and days (MM/dd/yyyy): Onduty_Id, Employee_Id, Employee_Code_Id,
    /// Employee_Name, Onduty_EntryDate, Onduty_FromDate, Onduty_FromTime, Onduty_ToDate, Onduty_ToTime, Onduty_Status, Onduty_Reason.
    /// </summary>
    public DataTable GetOnDutyEntrySanctionForSuperAdmin(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, short parentLevelId)
    {
        return OnDutyRequests(empAutoId, levelId, status, employeeId, employeeName, employeeCategory, employeeType, fromDate, toDate, swipeCard, parentLevelId, 1);
    }

    /// <summary>As <see cref="GetOnDutyEntrySanctionForSuperAdmin"/>, the requests whose turn is with the employee (auto id).</summary>
    public DataTable GetOnDutySanctionForUser(int empAutoId, string levelId, string status, string employeeId, string employeeName,
        int employeeCategory, int employeeType, string fromDate, string toDate, string swipeCard, string userGroupName, short parentLevelId)
    {
        return OnDutyRequests(empAutoId, levelId, status, employeeId, employeeName, employeeCategory, employeeType, fromDate, toDate, swipeCard, parentLevelId, 0);
    }

    DataTable OnDutyRequests(int empAutoId, string levelId, string status, string employeeId, string employeeName, int employeeCategory,
        int employeeType, string fromDate, string toDate, string swipeCard, short parentLevelId, int allEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelId", levelId ?? "");
        param.Add("@Status", status ?? "");
        param.Add("@EmployeeId", employeeId ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@EmployeeCategory", employeeCategory);
        param.Add("@EmployeeType", employeeType);
        param.Add("@FromDate", fromDate ?? "");
        param.Add("@ToDate", toDate ?? "");
        param.Add("@SwipeCard", swipeCard ?? "");
        param.Add("@ParentLevelId", (int)parentLevelId);
        param.Add("@AllEmployees", allEmployees);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOnDutySanctionForUser", param).Tables[0];
    }

    /// <summary>A decision (Forwarded, Approved, Rejected) on an on-duty request and its days, by the employee (auto id).</summary>
    public void UpdateOndutyEntrySanction_Approvel(int onDutyId, string status, string remarks, int approvedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks ?? "");
        param.Add("@ApprovedBy", approvedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateOndutyEntrySanction_Approvel");
    }

    /// <summary>Keeps a decision on an on-duty request with its remarks in the request's conversation.</summary>
    public void UpdateOnDutyApplicationConversation(long onDutyId, string status, string remarks, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks ?? "");
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateOnDutyApplicationConversation");
    }

    /// <summary>The conversation of an on-duty request: Name, Status, Comments, AddedDate.</summary>
    public DataSet GetOndutyConversation(long onDutyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OnDutyId", onDutyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetOndutyConversation", param);
    }

}
