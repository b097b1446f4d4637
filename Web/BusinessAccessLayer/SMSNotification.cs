using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// SMS alerts and the attendance policy configuration they watch.
/// </summary>
public partial class SMSNotification
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// The attendance policy: the Daily/Day/Weekly/Quarterly/continuous-absence checks with their
    /// values (Daily_Hrs as HH:MM), the approved-attendance folder, the device API addresses and
    /// their account, and the data process date.
    /// </summary>
    public DataSet GetPolicyConfigurationDetails()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_GetPolicyConfigurationDetails");
    }

    /// <summary>Saves the attendance policy (one row, kept up to date).</summary>
    public void InsertUpdatingPolicyConfigDetails(int dailyRqrd, int dailyMinutes, int dayRqrd, int dayValue, int weeklyRqrd, int weeklyHrs,
        int quarterlyRqrd, int quarterlyHrs, int contAbsent, int contValue, int modifiedBy, string approFolderPath, string empApi1,
        string empApi2, string empApi3, string blockApi, string logDownloadApi, string userName, string password, string dataProcessDate)
    {
        Hashtable param = new Hashtable();
        param.Add("@Daily_Rrd", dailyRqrd);
        param.Add("@Daily_Min", dailyMinutes);
        param.Add("@Day_Rqrd", dayRqrd);
        param.Add("@Day_Value", dayValue);
        param.Add("@Weekly_Rqrd", weeklyRqrd);
        param.Add("@Weekly_Hrs", weeklyHrs);
        param.Add("@Quarterly_Rqrd", quarterlyRqrd);
        param.Add("@Quarterly_Hrs", quarterlyHrs);
        param.Add("@Cont_Absent", contAbsent);
        param.Add("@Cont_Value", contValue);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@ApproFolderPath", approFolderPath);
        param.Add("@EmpAPI1", empApi1);
        param.Add("@EmpAPI2", empApi2);
        param.Add("@EmpAPI3", empApi3);
        param.Add("@BlockAPI", blockApi);
        param.Add("@LogDownloadAPI", logDownloadApi);
        param.Add("@UserName", userName);
        param.Add("@Password", password);
        param.Add("@DataProcessDate", dataProcessDate);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdatingPolicyConfigDetails");
    }

    /// <summary>The SMS gateway: ServiceUrl, DestinationKey, MessageKey, PhNo.</summary>
    public DataSet SelectGatewayDetails()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectGatewayDetails");
    }

    /// <summary>Saves the SMS gateway (one row, kept up to date).</summary>
    public void UpdatingGatewayDetails(string serviceUrl, string destinationKey, string messageKey, string phNo, short modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@ServiceUrl", serviceUrl);
        param.Add("@DestinationKey", destinationKey);
        param.Add("@MessageKey", messageKey);
        param.Add("@PhNo", phNo);
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatingGatewayDetails");
    }

    /// <summary>
    /// The SMS templates (templateId 0 = all): TemplateId, TemplateName, Message, Status
    /// (Enabled/Disabled), LastModified, Receivers, Filters, ReportType, Tags, the triggering
    /// times, LessHrsLimitation, Continue_AbsentDays and ToEmployee.
    /// </summary>
    public DataSet SelectTemplateDetails(int templateId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateId", templateId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTemplateDetails", param);
    }

    /// <summary>Enables or disables ("Enable"/"Disable") the templates of a comma-separated id list.</summary>
    public void UpdatingSMSTemplateStaus(string templateIds, string status, int modifiedBy)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateIds", templateIds);
        param.Add("@Status", status);
        param.Add("@ModifiedBy", modifiedBy);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatingSMSTemplateStaus");
    }

    /// <summary>The tags a template's message may carry: Tags.</summary>
    public DataSet SelectTagDetailsUsingTemplate(string templateType)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateType", templateType);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectTagDetailsUsingTemplate", param);
    }

    /// <summary>Saves a template's receivers, triggers, message, filters and tags.</summary>
    public void UpdatingSMSTemplateDetails(int templateId, string receivers, string firstTriggeringTime, string secondTriggeringTime,
        string message, string modifiedBy, int toEmployee, string lessHrsLimitation, short continueAbsentDays, string filters,
        string reportType, string tags)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateId", templateId);
        param.Add("@Receivers", receivers);
        param.Add("@First_TriggeringTime", firstTriggeringTime);
        param.Add("@Second_TriggeringTime", secondTriggeringTime);
        param.Add("@Message", message);
        param.Add("@ModifiedBy", modifiedBy);
        param.Add("@ToEmployee", toEmployee);
        param.Add("@LessHrsLimitation", lessHrsLimitation);
        param.Add("@Continue_AbsentDays", continueAbsentDays);
        param.Add("@Filters", filters);
        param.Add("@ReportType", reportType);
        param.Add("@Tags", tags);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_UpdatingSMSTemplateDetails");
    }

    /// <summary>The user groups with, per template, whether they receive it: groupId, groupName, status (1/0).</summary>
    public DataSet selectUserGroupForSMS(int templateId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateId", templateId);
        return objDataAccess.GetStoredProcCommand("TA_SP_selectUserGroupForSMS", param);
    }

    /// <summary>The receiving groups of a template: UsergroupId, Status.</summary>
    public DataSet SelectReceiversDetails(int templateId)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateId", templateId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectReceiversDetails", param);
    }

    /// <summary>
    /// The SMS log between two dates (MM/dd/yyyy) of a template (name; "All" for every one), with
    /// receivers containing the text and a status (0 all, 1 sent, 2 failed): TemplateName,
    /// Receivers, Message, TriggeredTimings, Status.
    /// </summary>
    public DataSet SelectLogDetails(int parentLevelId, string templateName, string receivers, string fromDate, string toDate,
        int status, string userGroupName, string gradeLevel)
    {
        Hashtable param = new Hashtable();
        param.Add("@ParentLevelId", parentLevelId);
        param.Add("@TemplateName", templateName);
        param.Add("@Receivers", receivers);
        param.Add("@FromDate", fromDate);
        param.Add("@ToDate", toDate);
        param.Add("@Status", status);
        param.Add("@UserGroupName", userGroupName);
        param.Add("@GradeLevel", gradeLevel);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectLogDetails", param);
    }

    /// <summary>Saves the API settings (@Apiurl, @userName, @Password, @syncFlag, @EmpId, @WhatsAppSID, @WhatsApp_authToken, @WhatsApp_SenderNumber).</summary>
    public void InsertUpdatingAPIConfigDetails(Hashtable param)
    {
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertUpdatingAPIConfigDetails");
    }

    /// <summary>@tag "S": APIURL, BiostarUsername, BiostarPassword, syncEmp, WhatsAPP_SID, WhatsApp_authToken, WhatsApp_SenderNumber.</summary>
    public DataSet SelectApIConfiguration(Hashtable param)
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectApIConfiguration", param);
    }

    /// <summary>The Oracle (ERP) database settings: HostName, Port, ServiceName, UserName, Pwd; no row when none.</summary>
    public DataSet GetOracleDbDetails()
    {
        return new DataAccess().GetStoredProcCommand("TA_SP_GetOracleDbDetails", new Hashtable());
    }

    /// <summary>Saves the Oracle (ERP) database settings in place of the stored ones.</summary>
    public void InsertOracleDatabaseDetails(string hostName, string port, string serviceName, string userName, string password)
    {
        Hashtable param = new Hashtable();
        param.Add("@HostName", hostName);
        param.Add("@Port", port);
        param.Add("@ServiceName", serviceName);
        param.Add("@UserName", userName);
        param.Add("@Pwd", password);
        new DataAccess().GetStoredProcCommand(param, "TA_SP_InsertOracleDatabaseDetails");
    }
}
