/*
 * Wraps the stored procedures of the Angler permission pages. They read a permission and its
 * conversation, find the mail ids of the reporting and sanction people, list the permissions to
 * sanction, record a decision, add a reply and delete. The two list methods differ only in the
 * procedure and the employee id they pass. Both go through SanctionDetails, which builds the
 * shared parameter set and returns the first result table.
 */
using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Permission sanction of the Angler customer variant (view and modify pages): the same requests,
/// decisions and remarks as <see cref="PermissionEventData"/>, with the list filtered by level
/// and dates as the variant's pages pass them.
/// </summary>
public partial class PermissionEventData_Angler
{
    /// <summary>
    /// Created with each instance and used by every method; the class keeps no other state.
    /// </summary>
    DataAccess objDataAccess = new DataAccess();

    public DataTable GetPermissionByPermissionId(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        // Only the first table is kept. A result with no table at all makes Tables[0] throw
        // IndexOutOfRangeException.
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPermissionByPermissionId", param).Tables[0];
    }

    public DataSet SelectMailIdOfReportingTo(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMailIdOfReportingTo", param);
    }

    public DataSet SelectMailIdOfSanctionAuthority(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectMailIdOfSanctionAuthority", param);
    }

    /// <summary>The permissions whose turn it is with the employee (auto id), narrowed by level, status, days, card, name and code.</summary>
    public DataTable GetPermissionSanctionDetails(int empAutoId, string levelId, string status, DateTime fromDate, DateTime toDate,
        string swipeCardNo, string employeeName, string employeeCodeId, string userGroupName, int parentLevelId)
    {
        return SanctionDetails("TA_SP_GetPermissionSanctionDetails", empAutoId, levelId, status, fromDate, toDate, swipeCardNo, employeeName, employeeCodeId);
    }

    /// <summary>Every employee's permissions (groups with all rights), narrowed as above.</summary>
    public DataTable GetPermissionSanctionDetailsForSuperAdmin(string levelId, string status, DateTime fromDate, DateTime toDate,
        string swipeCardNo, string employeeName, string employeeCodeId, string userGroupName, int parentLevelId)
    {
        // The super-admin list sends 0 as the auto id, because its procedure covers every
        // employee's permissions rather than one approver's.
        return SanctionDetails("TA_SP_GetPermissionSanctionDetailsForSuperAdmin", 0, levelId, status, fromDate, toDate, swipeCardNo, employeeName, employeeCodeId);
    }

    /// <summary>
    /// Shared by both list methods. The procedure name decides which list comes back, and every
    /// other value is sent the same way.
    /// </summary>
    DataTable SanctionDetails(string procedure, int empAutoId, string levelId, string status, DateTime fromDate, DateTime toDate,
        string swipeCardNo, string employeeName, string employeeCodeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelId", levelId);
        param.Add("@Status", status);
        // Dates go as MM/dd/yyyy text under the invariant culture, so month comes before day and
        // the digits stay Latin whatever the server's culture is. The time part of the DateTime is
        // dropped.
        param.Add("@FromDate", fromDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
        param.Add("@ToDate", toDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
        param.Add("@SwipeCardNo", swipeCardNo);
        param.Add("@EmployeeName", employeeName);
        // The employeeCodeId argument is sent under the key @EmployeeCode.
        param.Add("@EmployeeCode", employeeCodeId);
        return objDataAccess.GetStoredProcCommand(procedure, param).Tables[0];
    }

    public void UpdatePermissionSanction(int permissionId, string status, string remarks, int sanctionedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks);
        param.Add("@SanctionedBy", sanctionedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatePermissionSanction");
    }

    public DataSet GetPermissionConversation(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPermissionConversation", param);
    }

    public void UpdatePermissionApplicationConversation(int permissionId, string status, int commentsBy, string remarks, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@Status", status);
        param.Add("@CommentsBy", commentsBy);
        // A null remark becomes an empty string, so the procedure receives an empty string instead
        // of null.
        param.Add("@Remarks", remarks ?? "");
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatePermissionApplicationConversation");
    }

    public DataSet SelectLeavePermissionByPermissionId(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePermissionByPermissionId", param);
    }

    public void Delete_PermissionApplication(int permissionId, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Delete_PermissionApplication");
    }
}
