using System;
using System.Collections;
using System.Data;
using System.Configuration;
using System.Net.Mail;
using DataAccessLayer;

/// <summary>
/// Mail triggering: the mails of the employee pages' events. The landmark page only holds an instance of it.
/// </summary>
public partial class Email_Triggering
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>
    /// Mails the employee (by employee code) about the event of the module ("ResetPassword": the
    /// password was reset). 1 mailed, 2 the mail server refused, -1 the employee has no e-mail
    /// address, 0 no such employee.
    /// </summary>
    public int PassingEmpDetailsAndModuleForEmailTriggering(string module, string employeeCode)
    {
        Hashtable param = new Hashtable();
        param.Add("@Module", module);
        param.Add("@EmployeeCode", employeeCode);
        DataSet ds = objDataAccess.GetStoredProcCommand("TA_SP_PassingEmpDetailsAndModuleForEmailTriggering", param);
        if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
        {
            return 0;
        }
        DataRow row = ds.Tables[0].Rows[0];
        if (Convert.ToString(row["EmailId"]).Trim() == string.Empty)
        {
            return -1;
        }
        try
        {
            MailMessage message = new MailMessage(ConfigurationManager.AppSettings["FromId"], Convert.ToString(row["EmailId"]).Trim());
            message.Subject = Convert.ToString(row["Subject"]);
            message.Body = Convert.ToString(row["Body"]);
            new cls_Common().SendMail(message);
            return 1;
        }
        catch (SmtpException)
        {
            return 2;
        }
    }
}
