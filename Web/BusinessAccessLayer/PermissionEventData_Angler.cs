using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Permissions (short leave) as the Angler pages read them.
/// </summary>
public partial class PermissionEventData_Angler
{
    DataAccess objDataAccess = new DataAccess();

    public DataSet SelectLeavePermissionByPermissionId(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLeavePermissionByPermissionId", param);
    }

    public DataSet GetPermissionConversation(int permissionId)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetPermissionConversation", param);
    }

    public void Delete_PermissionApplication(int permissionId, int deletedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@PermissionId", permissionId);
        param.Add("@DeletedBy", deletedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_Delete_PermissionApplication");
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
}
