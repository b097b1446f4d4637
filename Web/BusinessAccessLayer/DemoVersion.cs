using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The licence limits checked inside the application: licensed modules and employees.
/// </summary>
public partial class DemoVersion
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The number of licensed pages (modules) the database holds.</summary>
    public int LicenseModuleCheck()
    {
        return objDataAccess.ExecuteScaler("TA_SP_LicenseModuleCheck");
    }

    /// <summary>
    /// True while the active employees are no more than the licence allows. Every caller checks
    /// against the licence ("License"), so the check type only names the check.
    /// </summary>
    public bool LoginCheckEmployeeCreation(string checkType, int allowedEmployees)
    {
        Hashtable param = new Hashtable();
        param.Add("@AllowedEmployees", allowedEmployees);
        return objDataAccess.ExecuteScaler("TA_SP_LoginCheckEmployeeCreation", param) == 1;
    }

    /// <summary>True while one more terminal still fits in the licensed terminal count.</summary>
    public bool DVCheckTerminalCreation(string checkType, int allowedTerminals)
    {
        Hashtable param = new Hashtable();
        param.Add("@AllowedTerminals", allowedTerminals);
        return objDataAccess.ExecuteScaler("TA_SP_DVCheckTerminalCreation", param) == 1;
    }

    /// <summary>True while one more terminal (a restored one) still fits in the licensed terminal count.</summary>
    public bool RestoreCheckTerminalCreation(string checkType, int allowedTerminals)
    {
        Hashtable param = new Hashtable();
        param.Add("@AllowedTerminals", allowedTerminals);
        return objDataAccess.ExecuteScaler("TA_SP_DVCheckTerminalCreation", param) == 1;
    }

    /// <summary>True while the demo's single year setting has not been made yet.</summary>
    public bool DVCheckYearSetting()
    {
        return objDataAccess.ExecuteScaler("TA_SP_DVCheckYearSetting") == 1;
    }

    /// <summary>
    /// Without a licence file: true while the period (MM/dd/yyyy) lies inside the active year
    /// setting, the only period a demo installation may allocate shifts for.
    /// </summary>
    public bool CheckDVShiftAllocation(string fromDate, string toDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        return objDataAccess.ExecuteScaler("TA_SP_CheckDVShiftAllocation", param) == 1;
    }
}
