/*
 * Answers a query-string request for a schedule's sample week or month range with plain text
 * instead of a page. Page_Load reads Frequency, DayFrom, DayTo, Prev_DateFrom and Prev_DateTo from
 * the query string into fields, keeping "" or 0 for any that are missing or empty, then calls
 * getValue. getValue asks EmailConfiguration.GetSampleWeekDays for data and writes back the first
 * row's Fromdate, Todate and frequency values, each prefixed with "$". It writes the word "Fail"
 * when no data comes back.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
public partial class Masters_EmailSchedule_GetWeekMonthData : Base.BasePage
{
    private ResourceManager rm;
    private CultureInfo ci;
    string DayFrom = "";
    string DayTo = "";
    int Frequency;
    int Prev_DateFrom;
    int Prev_DateTo;
    string ConcatenateString = string.Empty;

    protected override void Page_Load(object sender, EventArgs e)
    {
        GC.Collect();
        base.Page_Load(sender, e);
        string strSelectedLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strSelectedLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;        
        if (Request.QueryString["Frequency"] != null && Request.QueryString["Frequency"] != "")
        {
            // Convert.ToInt32 throws FormatException on a non-numeric value, so only empty or
            // absent parameters fall back to the default 0.
            Frequency = Convert.ToInt32(Request.QueryString["Frequency"]);
        }
        if (Request.QueryString["DayFrom"] != null && Request.QueryString["DayFrom"] != "")
        {
            DayFrom = Convert.ToString(Request.QueryString["DayFrom"]);
        }
        if (Request.QueryString["DayTo"] != null && Request.QueryString["DayTo"] != "")
        {
            DayTo = Convert.ToString(Request.QueryString["DayTo"]);
        }
        if (Request.QueryString["Prev_DateFrom"] != null && Request.QueryString["Prev_DateFrom"] != "")
        {
            Prev_DateFrom = Convert.ToInt32(Request.QueryString["Prev_DateFrom"]);
        }
        if (Request.QueryString["Prev_DateTo"] != null && Request.QueryString["Prev_DateTo"] != "")
        {
            Prev_DateTo = Convert.ToInt32(Request.QueryString["Prev_DateTo"]);
        }

        getValue(Frequency, DayFrom, DayTo, Prev_DateFrom, Prev_DateTo);
        
    }
    private void getValue(int Frequency, string DayFrom, string DayTo, int DateFrom, int DateTo)
    {
        EmailConfiguration EmailConf = new EmailConfiguration();
        DataSet ds = new DataSet();       
        ds = EmailConf.GetSampleWeekDays(Frequency, DayFrom, DayTo, Prev_DateFrom, Prev_DateTo);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is read, and a null column is skipped entirely: with Fromdate
                // A, Todate null and frequency 2 the reply is "$A$2", so a caller splitting on "$"
                // cannot assume three parts.
                if (ds.Tables[0].Rows[0]["Fromdate"] != DBNull.Value)
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["Fromdate"]);
                if (ds.Tables[0].Rows[0]["Todate"] != DBNull.Value)
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["Todate"]);
                if (ds.Tables[0].Rows[0]["frequency"] != DBNull.Value)
                    ConcatenateString = ConcatenateString + "$" + Convert.ToString(ds.Tables[0].Rows[0]["frequency"]);
            }
            else
            {
                // Response.End stops the request here, so the "Fail" reply is never followed by
                // the concatenated string written below.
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
        Response.Write(ConcatenateString);
        Response.End();
    }

}
