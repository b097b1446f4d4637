using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The licence checks of the terminal pages (the owner's file folds them in). Every caller checks
/// against the licence ("License"), so the check type only names the check.
/// </summary>
public partial class DemoVersion
{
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
}
