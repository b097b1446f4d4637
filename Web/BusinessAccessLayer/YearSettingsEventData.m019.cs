using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of YearSettingsEventData that the employee pages call (the owner's file folds them in).
/// </summary>
public partial class YearSettingsEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>GetActiveYearSettings (called by TA_UI_Master_EmployeeAdd.aspx.cs).</summary>
    public DataSet GetActiveYearSettings()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetActiveYearSettings", param);
    }
}
