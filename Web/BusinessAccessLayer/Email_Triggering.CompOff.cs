/*
 * Builds one comp-off notice and hands it to cls_Common.SendMail. The employee is the only
 * recipient and the two approvers are copied when given. Every failure, from a missing sender
 * setting to an address the mail classes reject, becomes a false result instead of an exception.
 */
using System;
using System.Configuration;
using System.Net.Mail;

public partial class Email_Triggering
{
    /// <summary>
    /// Mails a comp-off credit's event (action: Add, Modify, Delete, Approved, ...) to the employee,
    /// copied to the reporting manager and the sanction authority. False when no mail went out.
    /// </summary>
    public bool SendMailCompOff(string emailId, string reportingToEmailId, string sanctionAuthorityEmailId, string employeeCode,
        string employeeName, string applicationDate, string compensationDate, string inTime, string outTime, string dayWorked,
        string workedHours, string reason, string status, string levelName, string action)
    {
        if (string.IsNullOrEmpty(emailId))
        {
            return false;
        }
        try
        {
            MailMessage message = new MailMessage(ConfigurationManager.AppSettings["FromId"], emailId.Trim());
            // Each copy address is trimmed, and a null or empty one is skipped, so mail still goes
            // out with one approver or none. An address of blanks only trims to empty, which makes
            // Add throw and ends in the catch.
            foreach (string cc in new[] { reportingToEmailId, sanctionAuthorityEmailId })
            {
                if (!string.IsNullOrEmpty(cc))
                {
                    message.CC.Add(cc.Trim());
                }
            }
            // For status "Approved" and action "Modify" the subject reads "Comp-off credit
            // Approved (Modify)". A null part joins as empty text.
            message.Subject = "Comp-off credit " + status + " (" + action + ")";
            message.Body = employeeCode + " " + employeeName + " (" + levelName + ")<br/>Applied: " + applicationDate +
                "<br/>Duty date: " + compensationDate + " " + inTime + " - " + outTime + "<br/>Day worked: " + dayWorked +
                "<br/>Extra worked hours: " + workedHours + "<br/>Reason: " + reason;
            new cls_Common().SendMail(message);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
