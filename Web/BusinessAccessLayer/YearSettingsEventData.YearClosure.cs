/*
 * Wraps two year-settings procedures. One loads a single year's settings as a DataSet. The other
 * returns an int scalar that checks the given date range against a list of year-setting ids.
 */
using System;
using System.Collections;
using System.Data;

/// <summary>Members of YearSettingsEventData that the year-closure add page (T22) calls.</summary>
public partial class YearSettingsEventData
{
    public DataSet GetYearSettingsByID(int yearSettingsId)
    {
        Hashtable param = new Hashtable();
        param.Add("@YearSettingsId", yearSettingsId);
        return objDataAccess.ExecuteDataSet("TA_SP_GetYearSettingsByID", param);
    }

    /// <summary>
    /// The dates and the id list are caller-formatted strings and are passed on unchanged.
    /// </summary>
    public int CheckYearSettingExistsWhileYearClosing(string fromDate, string toDate, string yearSettingsIds)
    {
        Hashtable param = new Hashtable();
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@YearSettingsIds", yearSettingsIds);
        return objDataAccess.ExecuteScaler("TA_SP_CheckYearSettingExistsWhileYearClosing", param);
    }
}
