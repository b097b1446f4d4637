using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Employee data: the login bookkeeping (last login and logout, account lock) and the employee
/// look-ups the pages call.
/// </summary>
public partial class EmployeeEventData
{
    DataAccess objDataAccess = new DataAccess();

    public void InsertUpdateLastLogout(string employeeId)
    {
        Hashtable param = new Hashtable();
        param.Add("@EmployeeId", employeeId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateLastLogout");
    }
}
