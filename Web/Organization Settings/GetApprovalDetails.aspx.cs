/*
 * Serves two plain-text replies, chosen by the request. When the form carries a non-empty
 * DomainName, it tests the posted user name and password against that LDAP domain and writes
 * "Success" or the error message. Otherwise, when the query string carries a non-empty CompanyID,
 * it writes that company's approval flags as a "$"-joined string. getApprovalDetails builds that
 * string in the ConcatenateString field, and Page_Load writes it out. Each branch ends the
 * response, so the page's normal markup is not rendered for these requests.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

public partial class Organization_Settings_GetApprovalDetails : Base.BasePage
{
    private int CompanyID;
    private ResourceManager rm;
    private CultureInfo ci;
    ShiftEvenData objShift = new ShiftEvenData();
    /// <summary>
    /// Collects the flag string for one request; ASP.NET creates a new page instance per request,
    /// so it starts empty each time.
    /// </summary>
    string ConcatenateString = string.Empty;

    protected override void Page_Load(object sender, EventArgs e)
    {
        GC.Collect();
        base.Page_Load(sender, e);
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(lang, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // The DomainName form field takes priority: if it is present, the CompanyID query value is
        // never looked at.
        if (Request.Form["DomainName"] != null && Request.Form["DomainName"] != "")
        {
            String Domain, UserName, Password;
            Domain = Convert.ToString(Request.Form["DomainName"]);
            UserName = Convert.ToString(Request.Form["User"]);
            Password = Convert.ToString(Request.Form["Password"]);
            try
            {
                DirectoryEntry entry = new DirectoryEntry();
                DirectorySearcher search = new DirectorySearcher();
                // Binds with the posted credentials rather than the process identity. The bind
                // happens when the search runs, so a wrong password or an unknown domain surfaces
                // as an exception from FindAll.
                entry = new DirectoryEntry("LDAP://" + Domain, UserName, Password);
                // The user name goes through EscapeLdapFilterValue, so characters such as * or )
                // in it are matched literally instead of changing the filter's structure.
                search = new DirectorySearcher(entry, "(&(SAMAccountName=" + EscapeLdapFilterValue(UserName) + ")(objectClass=user)(objectCategory=person))");
                // The results are not read; reaching the next line without an exception is what
                // counts as a successful login check.
                search.FindAll();
                Response.Write("Success");
            }
            catch (Exception exception)
            {
                Response.Write(exception.Message.ToString());
                Response.End();
            }
            Response.End();
        }
        else if (Request.QueryString["CompanyID"] != null && Request.QueryString["CompanyID"] != "")
        {
            string returnValue = string.Empty;
            // A non-numeric CompanyID makes Convert.ToInt32 throw before any settings are read.
            returnValue = getApprovalDetails(Convert.ToInt32(Request.QueryString["CompanyID"]));
            Response.Write(returnValue);
            Response.End();
        }
    }

    /// <summary>
    /// Replaces each character with special meaning in an LDAP filter by a backslash and its
    /// two-digit hex code, leaving all other characters as they are; for example a*b( becomes
    /// a\2ab\28. Null or empty input is returned unchanged.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        StringBuilder escaped = new StringBuilder();
        foreach (char c in value)
        {
            switch (c)
            {
                case '\\': escaped.Append("\\5c"); break;
                case '*': escaped.Append("\\2a"); break;
                case '(': escaped.Append("\\28"); break;
                case ')': escaped.Append("\\29"); break;
                case '\0': escaped.Append("\\00"); break;
                default: escaped.Append(c); break;
            }
        }
        return escaped.ToString();
    }

    /// <summary>
    /// Reads the company's approval settings and appends one "$true" or "$false" per column of the
    /// first row, in the fixed order Pattern, Roster, ManualEntry, LeaveSanction, ODEntry,
    /// PermissionSanction, OTApproval, Approval, webClockInOut, ShiftRequisition. With only Pattern
    /// set, the result is "$true$false$false$false$false$false$false$false$false$false", so
    /// splitting on "$" yields an empty first item and then ten values. A null DataSet, no table or
    /// no row writes "Fail" and ends the response, so in those cases the method does not return.
    /// </summary>
    protected string getApprovalDetails(int CompanyID)
    {
        // Discards any output buffered so far, so the reply holds only the flag string or "Fail".
        Response.Clear(); 
        DataSet dsapproval = new DataSet();
        dsapproval = objShift.SelectApprovalSettings(CompanyID);
        if (dsapproval != null)
        {
            if (dsapproval.Tables.Count > 0)
            {
                if (dsapproval.Tables[0].Rows.Count > 0)
                {

                    // A DBNull in any of these columns makes Convert.ToBoolean throw
                    // InvalidCastException instead of yielding false.
                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["Pattern"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["Roster"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["ManualEntry"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["LeaveSanction"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["ODEntry"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["PermissionSanction"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["OTApproval"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["Approval"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["webClockInOut"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
                    }

                    if (Convert.ToBoolean(dsapproval.Tables[0].Rows[0]["ShiftRequisition"]) == true)
                    {
                        ConcatenateString += "$" + "true";
                    }
                    else
                    {
                        ConcatenateString += "$" + "false";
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
        }
        else
        {
            Response.Clear();
            Response.Write("Fail");
            Response.End();
        }
        // Reached only on the success path, because every failure branch ends the response first.
        dsapproval.Clear();
        dsapproval.Dispose();

        return ConcatenateString;
    }
}
