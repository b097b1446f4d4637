using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Permission requests as the second-layout bulk sanction page (T05) reads and decides them.</summary>
public partial class PermissionEventData_Angler
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>How many live employees have the employee (auto id) as sanction authority (first column).</summary>
    public DataSet CheckSanctioningPerson(int employeeId)
    {
        return ByEmployee("TA_SP_CheckSanctioningPerson", employeeId);
    }

    /// <summary>How many live employees report to the employee (auto id) (first column).</summary>
    public DataSet CheckReportingPerson(int employeeId)
    {
        return ByEmployee("TA_SP_CheckReportingPerson", employeeId);
    }

    /// <summary>Every employee's permissions under the levels given with a status, between two days.</summary>
    public DataTable GetPermissionSanctionDetailsForSuperAdmin(string levelId, string status, DateTime fromDate, DateTime toDate, string swipeCardNo,
        string employeeName, string employeeCodeId, string userGroupName, short parentLevelId)
    {
        return SanctionDetails("TA_SP_GetPermissionSanctionDetailsForSuperAdmin", 0, levelId, status, fromDate, toDate, swipeCardNo, employeeName, employeeCodeId);
    }

    /// <summary>As <see cref="GetPermissionSanctionDetailsForSuperAdmin"/>, those whose turn is with the employee (auto id).</summary>
    public DataTable GetPermissionSanctionDetails(int empAutoId, string levelId, string status, DateTime fromDate, DateTime toDate, string swipeCardNo,
        string employeeName, string employeeCodeId, string userGroupName, int parentLevelId)
    {
        return SanctionDetails("TA_SP_GetPermissionSanctionDetails", empAutoId, levelId, status, fromDate, toDate, swipeCardNo, employeeName, employeeCodeId);
    }

    DataTable SanctionDetails(string procedure, int empAutoId, string levelId, string status, DateTime fromDate, DateTime toDate,
        string swipeCardNo, string employeeName, string employeeCodeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmpAutoId", empAutoId);
        param.Add("@LevelId", levelId ?? "");
        param.Add("@Status", status ?? "");
        param.Add("@FromDate", fromDate.ToString("MM/dd/yyyy"));
        param.Add("@ToDate", toDate.ToString("MM/dd/yyyy"));
        param.Add("@SwipeCardNo", swipeCardNo ?? "");
        param.Add("@EmployeeName", employeeName ?? "");
        param.Add("@EmployeeCode", employeeCodeId ?? "");
        return objDataAccess.GetStoredProcCommand(procedure, param).Tables[0];
    }

    /// <summary>The remarks given on a permission: TimeStamp, CommentsBy, Emp_Id, Comments, Status.</summary>
    public DataSet GetPermissionConversation(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPermissionConversation", param);
    }

    /// <summary>A permission with its employee, level and hours.</summary>
    public DataTable GetPermissionByPermissionId(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPermissionByPermissionId", param).Tables[0];
    }

    /// <summary>Keeps a decision with its remarks and the part the commenter plays (1 reporting person, 2 sanction authority).</summary>
    public void UpdatePermissionApplicationConversation(int permissionId, string status, int commentsBy, string remarks, int addedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@Status", status);
        param.Add("@CommentsBy", commentsBy);
        param.Add("@Remarks", remarks ?? "");
        param.Add("@AddedBy", addedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatePermissionApplicationConversation");
    }

    /// <summary>Sets a permission's status and remarks as decided by the employee (auto id) given.</summary>
    public void UpdatePermissionSanction(int permissionId, string status, string remarks, int sanctionedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@Status", status);
        param.Add("@Remarks", remarks ?? "");
        param.Add("@SanctionedBy", sanctionedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatePermissionSanction");
    }

    /// <summary>The mail address of the employee's reporting person.</summary>
    public DataSet SelectMailIdOfReportingTo(int employeeId)
    {
        return ByEmployee("TA_SP_SelectMailIdOfReportingTo", employeeId);
    }

    /// <summary>The mail address of the employee's sanction authority.</summary>
    public DataSet SelectMailIdOfSanctionAuthority(int employeeId)
    {
        return ByEmployee("TA_SP_SelectMailIdOfSanctionAuthority", employeeId);
    }

    DataSet ByEmployee(string procedure, int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand(procedure, param);
    }
}
