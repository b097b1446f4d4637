using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Report data. Landing.aspx creates it; none of its members is called yet.
/// </summary>
public partial class GetReports
{

    DataAccess objDataAccess = new DataAccess();

    /// <summary>The organisation entries the group may pick: id, Name, parentid (0 at the top).</summary>
    public DataSet SelectLevelDetailsBasedOnRights(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelDetailsBasedOnRights", param);
    }

    /// <summary>Every live organisation entry: id, Name, parentid (0 at the top).</summary>
    public DataSet SelectLevelDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLevelDetails", new Hashtable());
    }

    /// <summary>The user group of an employee (auto id): groupName; no row for an unknown employee.</summary>
    public DataSet Proc_TA_ShiftRequsitionApprovalShow(int employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        return objDataAccess.GetStoredProcCommand("Proc_TA_ShiftRequsitionApprovalShow", param);
    }
}
