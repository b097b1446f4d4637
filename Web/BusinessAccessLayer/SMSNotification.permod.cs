using System;
using System.Collections;
using System.Data;
using System.Net;

public partial class SMSNotification
{
    /// <summary>Whether a template (by name) is switched on: Status, ToEmployee.</summary>
    public DataSet GetTemplateStauts(string templateName)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateName", templateName);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetTemplateStauts", param);
    }

    /// <summary>
    /// A request's message for a template: table 0 the Message with the tags filled, table 1 the
    /// receivers of the template's groups over the employee (code): Receivers, Mobile_Number, SwipeCardNo.
    /// </summary>
    public DataSet GetReceiversDetails(string templateName, string employeeCode, string employeeName, string date, string leaveType, string status)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateName", templateName);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Date", date);
        param.Add("@LeaveType", leaveType);
        param.Add("@Status", status);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetReceiversDetails", param);
    }

    /// <summary>
    /// Sends one SMS through the gateway (GET of the service address with the number and the message
    /// under the gateway's keys) and logs it; true when the gateway answered.
    /// </summary>
    public bool SendSMSNotifications(string serviceUrl, string destinationKey, string messageKey, string receiver, string message,
        string mobileNumber, string employeeCode, string templateName, string swipeCardNo)
    {
        string text = Convert.ToString(message).Replace("{User Name}", receiver);
        bool sent;
        string reason = string.Empty;
        try
        {
            string url = serviceUrl + (serviceUrl.Contains("?") ? "&" : "?") + destinationKey + "=" + Uri.EscapeDataString(mobileNumber)
                + "&" + messageKey + "=" + Uri.EscapeDataString(text);
            using (WebClient client = new WebClient())
            {
                client.DownloadString(url);
            }
            sent = true;
        }
        catch (Exception ex)
        {
            sent = false;
            reason = ex.Message;
        }
        InsertLogDetails(templateName, swipeCardNo, employeeCode, sent, text, reason);
        return sent;
    }

    /// <summary>Logs an SMS of a template to a receiver (code) about an employee (code), sent or not and why.</summary>
    public void InsertLogDetails(string templateName, string receiverCode, string employeeCode, bool status, string message, string reason)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateName", templateName);
        param.Add("@Receivers", receiverCode);
        param.Add("@EmployeeCode", employeeCode);
        param.Add("@Status", status);
        param.Add("@Message", message);
        param.Add("@Reason", reason);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertSMSLogDetails");
    }
}
