using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of Email_Triggering that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class Email_Triggering
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>PassingEmpDetailsAndModuleForEmailTriggering (called by TA_UI_Master_Employee.aspx.cs).</summary>
    public int PassingEmpDetailsAndModuleForEmailTriggering(string param1, string empID)
    {
        Hashtable param = new Hashtable();
        param.Add("@Param1", param1);
        param.Add("@EmpID", empID);
        return objDataAccess.ExecuteScaler("TA_SP_PassingEmpDetailsAndModuleForEmailTriggering", param);
    }
}
