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
}
