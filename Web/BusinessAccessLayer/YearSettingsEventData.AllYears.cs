/*
 * Fetches every year-settings row by running TA_SP_GetAllYearSettings through GetStoredProcCommand
 * with an empty parameter table.
 */
using System.Collections;
using System.Data;

public partial class YearSettingsEventData
{
    /// <summary>Procedure TA_SP_GetAllYearSettings: every year (YearSettings_Id, YearSetting).</summary>
    public DataSet GetAllYearSettings()
    {
        Hashtable param = new Hashtable();
        return objDataAccess.GetStoredProcCommand("TA_SP_GetAllYearSettings", param);
    }
}
