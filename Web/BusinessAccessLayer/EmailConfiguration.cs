using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// E-mailed report schedules: the schedule, its mail template, report filters, recipients and
/// employees, and the sample date ranges of its frequency.
/// </summary>
public partial class EmailConfiguration
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>Rows when the e-mailed link cannot be used (a domain registered for link sign-in); the page then offers no send type.</summary>
    public DataSet LDAPLinkValidation()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_LDAPLinkValidation");
    }

    /// <summary>The reports the group may schedule: pageId, displayName, path.</summary>
    public DataSet SelectReportsForEmailSchedule(string userGroupName)
    {
        Hashtable param = new Hashtable();
        param.Add("@UserGroupName", userGroupName);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReportsForEmailSchedule", param);
    }

    /// <summary>One schedule with its template, filters and ";"-joined To and CC lists.</summary>
    public DataSet SelectEmailScheduleBasedOnId(int scheduleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectEmailScheduleBasedOnId", param);
    }

    /// <summary>
    /// Adds (mode "I") or changes (mode "U", scheduleId) a schedule; returns its id, or 0 when
    /// another schedule has the name.
    /// </summary>
    public int InsertUpdateEmailScheduleDetails(string scheduleName, int reportId, string frequency, string dayToSend, string dayFrom,
        string dayTo, int dateToSend, int dateFrom, int dateTo, string timeToSend, int createdBy, int emailSendType, int authentication,
        string fileType, int isActive, int scheduleId, string mode, string reportName, int toWhom, int timeSendOption, int reminderAfterDays)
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
        param.Add("@EmailSendType", emailSendType);
        param.Add("@Authentication", authentication);
        param.Add("@FileType", fileType);
        param.Add("@IsActive", isActive);
        param.Add("@ScheduleId", scheduleId);
        param.Add("@Mode", mode);
        param.Add("@ReportName", reportName);
        param.Add("@ToWhom", toWhom);
        param.Add("@TimeSendOption", timeSendOption);
        param.Add("@Reminder_afterDays", reminderAfterDays);
        return objDataAccess.ExecuteScaler("TA_SP_InsertUpdateEmailScheduleDetails", param);
    }

    /// <summary>Saves the subject and HTML body of a schedule's mail.</summary>
    public void InsertUpdateEmailTemplate(int scheduleId, string subject, string emailContent, string mode)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        param.Add("@Subject", subject);
        param.Add("@EmailContent", emailContent);
        param.Add("@Mode", mode);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateEmailTemplate");
    }

    /// <summary>Saves the report filters of a schedule.</summary>
    public void InsertUpdateEmailScheduleFilters(int scheduleId, string filters, string reportType, string mode, int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        param.Add("@Filters", filters);
        param.Add("@ReportType", reportType);
        param.Add("@Mode", mode);
        param.Add("@CompanyId", companyId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdateEmailScheduleFilters");
    }

    /// <summary>Forgets a schedule's To and CC addresses before they are saved again.</summary>
    public void DeleteMailIDBeforeInserting(int scheduleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteMailIDBeforeInserting");
    }

    /// <summary>Adds a To or CC address of a schedule.</summary>
    public void InsertMailIds(int scheduleId, string mailType, string emailId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        param.Add("@MailType", mailType);
        param.Add("@EmailId", emailId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertMailIds");
    }

    /// <summary>Saves the employees a schedule mails (the XML of the employee list, emailScheduler_flag 1 = chosen).</summary>
    public void InsertAndUpdatEmployeeDetails(int scheduleId, string employeeXml)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        param.Add("@EmployeeXml", employeeXml);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertAndUpdatEmployeeDetails");
    }

    /// <summary>Forgets the employees a schedule mails.</summary>
    public void DeleteEmployeeDetails(int scheduleId)
    {
        Hashtable param = new Hashtable();
        param.Add("@ScheduleId", scheduleId);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_DeleteEmailScheduleEmployees");
    }

    /// <summary>
    /// The date range a schedule would report today: Fromdate, Todate (dd/MM/yyyy) and frequency,
    /// for frequency 1 daily (yesterday), 2 weekly (the previous week from dayFrom to dayTo) or 3
    /// monthly (the previous month from day prevDateFrom to day prevDateTo).
    /// </summary>
    public DataSet GetSampleWeekDays(int frequency, string dayFrom, string dayTo, int prevDateFrom, int prevDateTo)
    {
        Hashtable param = new Hashtable();
        param.Add("@Frequency", frequency);
        param.Add("@DayFrom", dayFrom);
        param.Add("@DayTo", dayTo);
        param.Add("@Prev_DateFrom", prevDateFrom);
        param.Add("@Prev_DateTo", prevDateTo);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetSampleWeekDays", param);
    }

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
