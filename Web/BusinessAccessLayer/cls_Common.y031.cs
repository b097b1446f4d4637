using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of cls_Common that the change-password page calls (folded into cls_Common.cs at merge).
/// </summary>
public partial class cls_Common
{
    /// <summary>1 when the password hash is the employee's (by auto id), otherwise 0.</summary>
    public int CheckPassword(string employeeId, string password)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", Convert.ToInt32(employeeId));
        param.Add("@Password", password);
        return objDataAccess.ExecuteScaler("TA_SP_CheckPassword", param);
    }

    /// <summary>Sets the password hash of the employee (by auto id).</summary>
    public void UpdatePassword(string employeeId, string password)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", Convert.ToInt32(employeeId));
        param.Add("@Password", password);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatePassword");
    }
}
