using System;
using System.Collections;
using System.Data;
using DataAccessLayer;
using System.Web;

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

    /// <summary>
    /// The employee code the pick-up left in the session for this sign-in session; empty when none.
    /// </summary>
    public string GetEmployeeCode()
    {
        Hashtable param = new Hashtable();
        param.Add("@SessionId", HttpContext.Current.Session.SessionID);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_GetTempEmployeeCode", param);
        if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
        {
            return string.Empty;
        }
        return Convert.ToString(ds.Tables[0].Rows[0]["Employee_Code_Id"]);
    }

    /// <summary>Deletes the temporary employee rows of this sign-in session.</summary>
    public void Delete_EmployeeDetails()
    {
        Hashtable param = new Hashtable();
        param.Add("@SessionId", HttpContext.Current.Session.SessionID);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteTempEmployeeDetails");
    }

    /// <summary>The database and application versions: DatabaseVersionName, ApplicationVersionName.</summary>
    public DataSet DatabaseInformation()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_DatabaseInformation", new Hashtable());
    }
}
