using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Members of EmailConfiguration that the WhatsApp schedule page (M32) calls.
/// </summary>
public partial class EmailConfiguration
{
    /// <summary>The reports the group may schedule for WhatsApp: pageId, displayName, path.</summary>
    public DataSet SelectReportsForWhatsAppSchedule(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportsForWhatsAppSchedule", param);
    }

    /// <summary>One WhatsApp schedule with its filters.</summary>
    public DataSet SelectWhatsAppScheduleBasedOnId(int scheduleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectWhatsAppScheduleBasedOnId", param);
    }

    /// <summary>Adds (mode I) or changes (U) a WhatsApp schedule: its id, or 0 when another has the name.</summary>
    public int InsertUpdateWhatsAppScheduleDetails(string scheduleName, int reportId, string frequency, string dayToSend, string dayFrom,
        string dayTo, int dateToSend, int dateFrom, int dateTo, string timeToSend, int createdBy, int whatsAppSendType, string fileType,
        int isActive, int scheduleId, string mode, string reportName, int toWhom, int timeSendOption, int reminderAfterDays)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleName", scheduleName);
        param.Add("@ReportId", reportId);
        param.Add("@Frequency", frequency);
        param.Add("@DayToSend", dayToSend);
        param.Add("@DayFrom", dayFrom);
        param.Add("@DayTo", dayTo);
        param.Add("@DateToSend", dateToSend);
        param.Add("@DateFrom", dateFrom);
        param.Add("@DateTo", dateTo);
        param.Add("@TimeToSend", timeToSend);
        param.Add("@CreatedBy", createdBy);
        param.Add("@WhatsAppSendType", whatsAppSendType);
        param.Add("@FileType", fileType);
        param.Add("@IsActive", isActive);
        param.Add("@ScheduleId", scheduleId);
        param.Add("@Mode", mode);
        param.Add("@ReportName", reportName);
        param.Add("@ToWhom", toWhom);
        param.Add("@TimeSendOption", timeSendOption);
        param.Add("@Reminder_afterDays", reminderAfterDays);
        return objDataAccess.ExecuteScaler("TA_SP_InsertUpdateWhatsAppScheduleDetails", param);
    }

    /// <summary>The report filters (and report type, company) of a WhatsApp schedule.</summary>
    public void InsertUpdateWhatsAppScheduleFilters(int scheduleId, string filters, string reportType, string mode, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        param.Add("@Filters", filters);
        param.Add("@ReportType", reportType);
        param.Add("@Mode", mode);
        param.Add("@CompanyId", companyId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateWhatsAppScheduleFilters");
    }

    /// <summary>Removes the recipients of a WhatsApp schedule before they are written again.</summary>
    public void DeleteWhatsAppIDBeforeInserting(int scheduleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteWhatsAppIDBeforeInserting");
    }

    /// <summary>The recipients of a WhatsApp schedule: the rows flagged WhatsAppScheduler_flag in the employee list's XML.</summary>
    public void InsertAndUpdatWhatsAppEmployeeDetails(int scheduleId, string employeeXml)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        param.Add("@EmployeeXml", employeeXml);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertAndUpdatWhatsAppEmployeeDetails");
    }
}
