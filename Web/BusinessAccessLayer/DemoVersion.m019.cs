using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The licence checks of the employee pages (the owner's file folds them in). Every caller checks
/// against the licence ("License"), so the check type only names the check.
/// </summary>
public partial class DemoVersion
{
    /// <summary>True while one more active employee still fits in the licensed count.</summary>
    public bool DVCheckEmployeeCreation(string checkType, int allowedEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@AllowedEmployees", allowedEmployees);
        return objDataAccess.ExecuteScaler("TA_SP_DVCheckEmployeeCreation", param) == 1;
    }

    /// <summary>
    /// On modify: true unless an inactive employee is being made active (wasActive false,
    /// activeness 1) and no licensed place is left.
    /// </summary>
    public bool DVCheckEmployeeCreation(string checkType, int allowedEmployees, bool wasActive, int activeness)
    {
        Hashtable param = new Hashtable();
        param.Add("@AllowedEmployees", allowedEmployees);
        param.Add("@WasActive", wasActive);
        param.Add("@Activeness", activeness);
        return objDataAccess.ExecuteScaler("TA_SP_DVCheckEmployeeModification", param) == 1;
    }

    /// <summary>The number of active employees, to which the import adds its rows.</summary>
    public int DVCheckEmployeeCreationImport(string checkType, int allowedEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@AllowedEmployees", allowedEmployees);
        return objDataAccess.ExecuteScaler("TA_SP_DVCheckEmployeeCreationImport", param);
    }

    /// <summary>True while one more active employee (a restored one) still fits in the licensed count.</summary>
    public bool RestoreCheckEmployeeCreation(string checkType, int allowedEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@AllowedEmployees", allowedEmployees);
        return objDataAccess.ExecuteScaler("TA_SP_DVCheckEmployeeCreation", param) == 1;
    }
}
