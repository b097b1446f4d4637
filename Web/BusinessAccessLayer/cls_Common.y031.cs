using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using DataAccessLayer;

/// <summary>
/// Members of cls_Common that the change-password and database-configuration pages call (folded into cls_Common.cs at merge).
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

    /// <summary>
    /// 1 when the database of the connection string has a Super Admin user of that name and
    /// password (hashed as the sign-in hashes it), otherwise 0. It asks the database being
    /// configured, not the one the application is set to.
    /// </summary>
    public int CheckSuperAdminUser(string connectionString, string userName, string password)
    {
        string passwordHash = Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(password)));
        using (SqlConnection connection = new SqlConnection(connectionString))
        using (SqlCommand command = new SqlCommand("TA_SP_CheckSuperAdminUser", connection))
        {
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@UserName", userName);
            command.Parameters.AddWithValue("@Password", passwordHash);
            connection.Open();
            return Convert.ToInt32(command.ExecuteScalar());
        }
    }
}
