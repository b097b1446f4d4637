/*
 * Serves two plain-text responses for client-side calls, chosen by the request. A POST carrying
 * DomainName tests directory credentials by binding with them and searching for the matching user
 * account, then writes "Success" or the error message. A CompanyID query string instead loads that
 * company's payroll configuration and writes it as one "$"-delimited string. Each branch ends the
 * response itself, so no page markup follows the text.
 */
using System;
using System.Data;
using System.Resources;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.DirectoryServices;

public class Organization_Settings_GetPayrollDetails : Base.BasePage
{
    protected HtmlForm form1;

    /// <summary>
    /// Data-access object whose InsertPayrollConfigSetting call returns the payroll settings read
    /// by getPayrollDetails.
    /// </summary>
    PayrollConfigurationEventData objPayrollData = new PayrollConfigurationEventData();
    /// <summary>
    /// Accumulates the "$"-prefixed output; it starts empty on each request because a new page
    /// instance is created per request.
    /// </summary>
    string ConcatenateString = string.Empty;
    int CompanyID;
    ResourceManager rm;
    CultureInfo ci;
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // The credential check takes precedence: when DomainName is posted, the CompanyID branch
        // is never reached.
        if (Request.Form["DomainName"] != null && Request.Form["DomainName"] != "")
        {
            string DomainName, UserName;
            string Password = "";

            DomainName = Convert.ToString(Request.Form["DomainName"]);
            UserName = Convert.ToString(Request.Form["User"]);
            Password = Convert.ToString(Request.Form["Password"]);

            try
            {
                DirectoryEntry obj = new DirectoryEntry();
                DirectorySearcher objSearcher = new DirectorySearcher();

                 // The DirectoryEntry only stores the path and credentials; the actual bind, and
                 // so any authentication failure, happens when the search below runs.
                 obj = new DirectoryEntry("LDAP://" + DomainName, UserName,Password);

                // The search root is the bound entry and the filter matches a person-category user
                // whose SAMAccountName equals the supplied user name.
                objSearcher = new DirectorySearcher(obj, "(&(SAMAccountName=" + EscapeLdapFilterValue(UserName) + ")(objectClass=user)(objectCategory=person))");
                // Results are not inspected: reaching the next line means the bind and search did
                // not throw, which is what "Success" reports even if no account matched.
                objSearcher.FindAll();

                Response.Write("Success");
            }
            catch (Exception ex)
            {
                // Any exception, including bad credentials or an unreachable domain, is reported
                // by writing its message as the whole response.
                Response.Write(ex.Message.ToString());
                Response.End();
            }

            Response.End();
            return;
        }
        if (Request.QueryString["CompanyID"] != null && Request.QueryString["CompanyID"] != "")
        {
            string str = string.Empty;
            // Convert.ToInt32 throws a FormatException for a non-numeric CompanyID.
            str = getPayrollDetails(Convert.ToInt32(Request.QueryString["CompanyID"]));
            Response.Write(str);
            Response.End();


        }
    }

    /// <summary>
    /// Escapes characters with special meaning in an LDAP search filter as backslash plus two hex
    /// digits; a null value becomes an empty string.
    /// </summary>
    private string EscapeLdapFilterValue(string value)
    {
        if (value == null)
        {
            return string.Empty;
        }
        // The backslash is replaced first so the backslashes introduced by the later replacements
        // are not escaped again.
        return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
    }

    /// <summary>
    /// Builds ten "$"-prefixed values in fixed order from the first row of the first returned
    /// table; the string carries no field names, so position alone identifies each value.
    /// </summary>
    private string getPayrollDetails(int CompanyID)
    {
        Response.Clear();
        DataSet dsMappingLevel = new DataSet();
        DataSet dsResult = new DataSet();
      

        System.Collections.Hashtable hashInput = new System.Collections.Hashtable();
        // Tag 'S' and the company ID are the only parameters passed to the data layer for this
        // read.
        hashInput.Add("@tag", 'S');
        hashInput.Add("@CompanyID", CompanyID);
        dsResult = objPayrollData.InsertPayrollConfigSetting(hashInput);
        if (dsResult != null)
        {
            if (dsResult.Tables[0].Rows.Count > 0)
            {

                    // Only a value whose text is exactly one space becomes "0"; a DBNull CompanyId
                    // converts to an empty string, giving just "$".
                    if (dsResult.Tables[0].Rows[0]["CompanyId"].ToString() != " ")
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["CompanyId"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    // For the allowance and HRA fields a null becomes "0", while a stored zero is
                    // written as whatever Convert.ToString produces for it.
                    if ((dsResult.Tables[0].Rows[0]["D_Allowance"] != DBNull.Value))
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["D_Allowance"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    if ((dsResult.Tables[0].Rows[0]["HRA_Metro"] != DBNull.Value))
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["HRA_Metro"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    if ((dsResult.Tables[0].Rows[0]["HRA_NonMetro"] != DBNull.Value))
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["HRA_NonMetro"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    // For the medical and CEA amounts and percentages, both null and zero become
                    // "0"; for example MedicalAmount 0 and CEAAmount 1500 give "$0" then later
                    // "$1500".
                    if ((dsResult.Tables[0].Rows[0]["MedicalAmount"] != DBNull.Value) && (Convert.ToDouble(dsResult.Tables[0].Rows[0]["MedicalAmount"]) != 0))
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["MedicalAmount"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    if ((dsResult.Tables[0].Rows[0]["MedicalPercent"] != DBNull.Value) && (Convert.ToDouble(dsResult.Tables[0].Rows[0]["MedicalPercent"]) != 0))
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["MedicalPercent"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    if ((dsResult.Tables[0].Rows[0]["CEAAmount"] != DBNull.Value) && (Convert.ToDouble(dsResult.Tables[0].Rows[0]["CEAAmount"]) != 0))
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["CEAAmount"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    if ((dsResult.Tables[0].Rows[0]["CEAPercentage"] != DBNull.Value) && (Convert.ToDouble(dsResult.Tables[0].Rows[0]["CEAPercentage"]) != 0))
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["CEAPercentage"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    // A bit column reading true converts to 1.0, so the flag is written as its
                    // text "True"; false or null give "0".
                    if (((dsResult.Tables[0].Rows[0]["isMedicalflag"] != DBNull.Value) && (Convert.ToDouble(dsResult.Tables[0].Rows[0]["isMedicalflag"]) != 0)) || Convert.ToString(dsResult.Tables[0].Rows[0]["isMedicalflag"]) == "True")
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["isMedicalflag"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                    if (((dsResult.Tables[0].Rows[0]["isCEAflag"] != DBNull.Value) && (Convert.ToDouble(dsResult.Tables[0].Rows[0]["isCEAflag"]) != 0)) || Convert.ToString(dsResult.Tables[0].Rows[0]["isCEAflag"]) == "True")
                    {
                        ConcatenateString = ConcatenateString + "$" + Convert.ToString(dsResult.Tables[0].Rows[0]["isCEAflag"]);
                    }
                    else
                    {
                        ConcatenateString += "$" + "0";
                    }
                
              
            }
            else
            {
                // Writes "Fail" and ends the response, so on this path the method does not return
                // to Page_Load.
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
        
        dsMappingLevel.Clear();
        dsMappingLevel.Dispose();
        // Full example: company 5 with D_Allowance 1000, nulls elsewhere and both flags true
        // yields "$5$1000$0$0$0$0$0$0$True$True".
        return ConcatenateString;
    }
}
