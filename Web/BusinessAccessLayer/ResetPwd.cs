using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Password reset.
/// </summary>
public partial class ResetPwd
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>Sets the password hash of an employee by employee code; returns the rows changed (0 = no such employee).</summary>
    public int ResetPassword(string employeeCodeId, string password)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@Password", password);
        return objDataAccess.ExecuteScaler("TA_SP_ResetPassword", param);
    }
}
