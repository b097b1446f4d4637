using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class ExportData
{
    /// <summary>
    /// The fields a company has chosen to export for an option (All, OT, Attendance) and data type: FieldName,
    /// column_name (the name shown), UserDefinedFieldName, FieldType. No rows when it has chosen none.
    /// </summary>
    public DataSet GetCustomFieldNamesForExportData(string optionType, string dailyOrSummarized, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OptionType", optionType);
        param.Add("@DailyOrSummarized", dailyOrSummarized);
        param.Add("@CompanyId", companyId);
        return new DataAccess().GetStoredProcCommand("TA_SP_GetCustomFieldNamesForExportData", param);
    }

    /// <summary>
    /// The date, time and date-time formats (and XML tags) a company exports with: DateFormat, TimeFormat,
    /// DateTimeFormat, RootName, FirstChildName.
    /// </summary>
    public DataSet GetCustomFormatsForExportData(string optionType, string dailyOrSummarized, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OptionType", optionType);
        param.Add("@DailyOrSummarized", dailyOrSummarized);
        param.Add("@CompanyId", companyId);
        return new DataAccess().GetStoredProcCommand("TA_SP_GetCustomFormatsForExportData", param);
    }

    /// <summary>
    /// Saves the date, time and date-time formats and the XML tags a company exports an option with.
    /// </summary>
    public void InsertUpdateCustomFormatForExportData(string optionType, string dateFormat, string timeFormat, string dateTimeFormat,
        string rootName, string firstChildName, string dailyOrSummarized, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OptionType", optionType);
        param.Add("@DateFormat", dateFormat);
        param.Add("@TimeFormat", timeFormat);
        param.Add("@DateTimeFormat", dateTimeFormat);
        param.Add("@RootName", rootName);
        param.Add("@FirstChildName", firstChildName);
        param.Add("@DailyOrSummarized", dailyOrSummarized);
        param.Add("@CompanyId", companyId);
        new DataAccess().GetStoredProcCommand(param, "TA_SP_InsertUpdateCustomFormatForExportData");
    }

    /// <summary>
    /// Removes the fields a company had chosen for an option and data type.
    /// </summary>
    public void DeleteCustomDataBasedOnOptionType(string optionType, string dailyOrSummarized, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@OptionType", optionType);
        param.Add("@DailyOrSummarized", dailyOrSummarized);
        param.Add("@CompanyId", companyId);
        new DataAccess().GetStoredProcCommand(param, "TA_SP_DeleteCustomDataBasedOnOptionType");
    }

    /// <summary>
    /// Adds the chosen fields (OptionType, FieldName, UserDefinedFieldName, FieldType, DataType, CompanyID), in order.
    /// </summary>
    public void Insert_CustomFieldData(DataTable dtFieldData)
    {
        int order = 0;
        foreach (DataRow row in dtFieldData.Rows)
        {
            Hashtable param = new Hashtable();
            param.Add("@OptionType", row["OptionType"]);
            param.Add("@FieldName", row["FieldName"]);
            param.Add("@UserDefinedFieldName", row["UserDefinedFieldName"]);
            param.Add("@FieldType", row["FieldType"]);
            param.Add("@DailyOrSummarized", row["DataType"]);
            param.Add("@CompanyId", row["CompanyID"]);
            param.Add("@OrderNo", ++order);
            new DataAccess().GetStoredProcCommand(param, "TA_SP_Insert_CustomFieldData");
        }
    }

    /// <summary>The FTP server the export files go to: Address, UserName, Password (encrypted), Port; no row when none.</summary>
    public DataSet SelectFTPConfiguration()
    {
        return new DataAccess().GetStoredProcCommand("TA_SP_SelectFTPConfiguration", new Hashtable());
    }

    /// <summary>Saves the FTP server settings in place of the stored ones.</summary>
    public void InsertUpdateFTPConfiguration(string address, string userName, string password, string port)
    {
        Hashtable param = new Hashtable();
        param.Add("@Address", address);
        param.Add("@UserName", userName);
        param.Add("@Password", password);
        param.Add("@Port", port);
        new DataAccess().GetStoredProcCommand(param, "TA_SP_InsertUpdateFTPConfiguration");
    }
}
