/*
 * Answers each request with plain text and ends the response, so no page markup is rendered. If
 * the form posts a non-empty DomainName, it runs an LDAP search with the posted user and password
 * and writes Success or the exception message. Otherwise getAPIDetails reads the first API
 * configuration row from objSMS and writes its fields as one dollar-separated string, or Fail when
 * no row comes back. ConcatenateString holds that string as getAPIDetails builds it, and starts
 * empty for each page instance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.DirectoryServices;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Globalization;

public partial class Organization_Settings_GetAPIDetails : Base.BasePage
{
    //*** Class Declaration

    SMSNotification objSMS = new SMSNotification();

    string ConcatenateString = String.Empty;
    int CompanyID;

    ResourceManager rm;
    CultureInfo ci;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string ActiveLanguage;
        ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new ResourceManager(ActiveLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Null and empty both count as absent, so a post with an empty DomainName gets the
        // configuration string instead.
        if (Request.Form["DomainName"] != null && Request.Form["DomainName"] != "")
        {
            string User;
            string DomainName;
            string Password;
            DirectoryEntry entry;
            DirectorySearcher searcher;
            DomainName = "";
            User = "";
            Password = "";
            DomainName = Convert.ToString(Request.Form["DomainName"]);
            User = Convert.ToString(Request.Form["User"]);
            Password = Convert.ToString(Request.Form["Password"]);
            try
            {
                // The bind with the posted credentials happens when the search runs, so a bad
                // domain, user or password throws there and the catch writes the message. The
                // results are not read, so Success only means the search finished.
                entry = new DirectoryEntry("LDAP://" + DomainName, User, Password);
                // The user name is escaped first so that parentheses, asterisks and backslashes in
                // it match literally and cannot change the filter's structure.
                searcher = new DirectorySearcher(entry, "(&(SAMAccountName=" + EscapeLdapFilterValue(User) + ")(objectClass=user)(objectCategory=person))");
                searcher.FindAll();
                Response.Write("Success");
            }
            catch (Exception exc)
            {
                Response.Write(exc.Message.ToString());
                Response.End();
            }

            Response.End();
            return;
        }

        string responseMesage = string.Empty;
        responseMesage = getAPIDetails();
        Response.Write(responseMesage);
        Response.End();
    }
    /// <summary>
    /// Replaces each LDAP filter special character with a backslash and its two-digit hex code.
    /// Backslash goes first; replacing it later would re-escape the backslashes the other
    /// replacements add. Example: a(b* becomes a\28b\2a. Null gives an empty string.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (value == null)
        {
            return string.Empty;
        }
        return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
    }
    private string getAPIDetails()
    {
        Response.Clear();
        DataSet dsRecord = new DataSet();
        DataSet dsResult = new DataSet();
        Hashtable ht = new Hashtable();
        ht.Add("@tag", "S");
        dsResult = objSMS.SelectApIConfiguration(ht);
        if (dsResult != null)
        {
            if (dsResult.Tables[0].Rows.Count > 0)
            {
                // The test is against a single space, not an empty string, so only a value of
                // exactly one space becomes 0.
                if (dsResult.Tables[0].Rows[0]["APIURL"].ToString() != " ")
                {
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["APIURL"]);
                }
                else
                {
                    ConcatenateString = ConcatenateString + "$" + "0";
                }
                if (dsResult.Tables[0].Rows[0]["BiostarUsername"] != DBNull.Value)
                {
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["BiostarUsername"]);
                }
                else
                {
                    ConcatenateString = ConcatenateString + "$" + "0";
                }
                if (dsResult.Tables[0].Rows[0]["BiostarPassword"] != DBNull.Value)
                {
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["BiostarPassword"]);
                }
                else
                {
                    ConcatenateString = ConcatenateString + "$" + "0";
                }
                if (dsResult.Tables[0].Rows[0]["syncEmp"] != DBNull.Value)
                {
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["syncEmp"]);
                }
                else
                {
                    ConcatenateString = ConcatenateString + "$" + "0";
                }
                // The first four fields always take a slot, with 0 for a missing value. The three
                // WhatsApp fields are added only when present, so the result holds four to seven
                // fields. Example: APIURL u, null username, password p, syncEmp 1 and no WhatsApp
                // values give $u$0$p$1.
                if (dsResult.Tables[0].Rows[0]["WhatsAPP_SID"] != DBNull.Value)
                {
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["WhatsAPP_SID"]);
                }
                if (dsResult.Tables[0].Rows[0]["WhatsApp_authToken"] != DBNull.Value)
                {
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["WhatsApp_authToken"]);
                }
                if (dsResult.Tables[0].Rows[0]["WhatsApp_SenderNumber"] != DBNull.Value)
                {
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["WhatsApp_SenderNumber"]);
                }
            }
            else
            {
                Response.Clear();
                Response.Write("Fail");
                Response.End();
            }
        }
        else
        {
            Response.Clear();
            Response.Write("Fail");
            Response.End();
        }
        dsResult.Clear();
        dsRecord.Clear(); dsRecord.Dispose();
        return ConcatenateString;
    }

}
