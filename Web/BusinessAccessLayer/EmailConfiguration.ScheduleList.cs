using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>Members of EmailConfiguration that the WhatsApp schedule list calls.</summary>
public partial class EmailConfiguration
{
    /// <summary>The WhatsApp schedules with report, frequency, creator and Enabled/Disabled status.</summary>
    public DataSet SelectWhatsAppScheduleDetails()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectWhatsAppScheduleDetails");
    }

    /// <summary>Enables, disables or deletes (mode "Enable", "Disable", "Delete") the WhatsApp schedules of the comma-separated ids.</summary>
    public void UpdateWhatsAppScheduleStatus(string scheduleIds, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleIds", scheduleIds);
        param.Add("@Mode", mode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateWhatsAppScheduleStatus");
    }

    /// <summary>Enables, disables or deletes the e-mail schedules of the comma-separated ids.</summary>
    public void UpdateScheduleStatus(string scheduleIds, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleIds", scheduleIds);
        param.Add("@Mode", mode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdateScheduleStatus");
    }

    /// <summary>The rows of a scheduled report for its saved filters (the report procedure's parameters).</summary>
    public DataSet SelectReportData(string filters, string reportName, string reportType)
    {
        Hashtable param = new Hashtable();
        param.Add("@Filters", filters);
        param.Add("@ReportName", reportName);
        param.Add("@ReportType", reportType);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportData", param);
    }
}
