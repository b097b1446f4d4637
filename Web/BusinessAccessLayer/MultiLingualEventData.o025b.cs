using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class MultiLingualEventData
{
    /// <summary>The application's active language: Language_Id, Resource_File_Name (also on branch y031).</summary>
    public DataSet GetActiveLanguageDetails()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_GetActiveLanguageDetails", new Hashtable());
    }
}
