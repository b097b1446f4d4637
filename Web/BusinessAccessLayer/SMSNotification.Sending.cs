using System;
using System.Collections;
using System.Data;
using System.Net;

/// <summary>The SMS notices that leave applications (T01, T03) send through the HTTP SMS gateway.</summary>
public partial class SMSNotification
{
    /// <summary>Whether the template is on and goes to the employee: Status, ToEmployee.</summary>
    public DataSet GetTemplateStauts(string templateName)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateName", templateName);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetTemplateStauts", param);
    }

    /// <summary>The message with its tags filled (table 0: Message) and its receivers (table 1: Receivers, Mobile_Number, SwipeCardNo).</summary>
    public DataSet GetReceiversDetails(string templateName, string employeeCodeId, string employeeName, string dates, string leaveType, string days)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateName", templateName);
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@EmployeeName", employeeName);
        param.Add("@Dates", dates);
        param.Add("@LeaveType", leaveType);
        param.Add("@Days", days);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetReceiversDetails", param);
    }

    public void InsertLogDetails(string templateName, string receiver, string employeeCodeId, bool status, string message, string remarks)
    {
        Hashtable param = new Hashtable();
        param.Add("@TemplateName", templateName);
        param.Add("@Receivers", receiver);
        param.Add("@EmployeeCodeId", employeeCodeId);
        param.Add("@Status", status ? 1 : 2);
        param.Add("@Message", message);
        param.Add("@Remarks", remarks);
        objDataAccess.GetStoredProcCommand(param, "TA_SP_InsertSMSLogDetails");
    }

    /// <summary>Sends one message through the gateway (GET url?destinationKey=mobile&amp;messageKey=text) and logs it.</summary>
    public bool SendSMSNotifications(string url, string destinationKey, string messageKey, string receiverName, string message,
        string mobileNumber, string employeeCodeId, string templateName, string receiverCode)
    {
        string text = Convert.ToString(message).Replace("{User Name}", receiverName);
        bool sent;
        try
        {
            string address = url + (url.Contains("?") ? "&" : "?") + destinationKey + "=" + Uri.EscapeDataString(mobileNumber) + "&" + messageKey + "=" + Uri.EscapeDataString(text);
            using (WebClient client = new WebClient()) client.DownloadString(address);
            sent = true;
        }
        catch (Exception)
        {
            sent = false;
        }
        InsertLogDetails(templateName, receiverCode, employeeCodeId, sent, text, sent ? "" : "Gateway not reached");
        return sent;
    }
}
