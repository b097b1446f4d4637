using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class EmployeeEventData
{
    /// <summary>
    /// Records the logout time of a user logged out from the list of logged-in users.
    /// </summary>
    public void UpdateLastLogout(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateLastLogout");
    }
}
