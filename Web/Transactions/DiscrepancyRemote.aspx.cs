/*
 * Answers the request with plain text rather than page markup, saying whether an in date and time
 * comes after an out date and time. It reads four query-string values, converts both dates with
 * the session's MDateFormat through cls_Common.DateConvertion, and parses each date with its time.
 * It then writes "Success" or a message quoting both parsed values, and ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Base;

public partial class Transactions_DiscrepancyRemote : Base.BasePage
{
    #region PageLoad
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // A missing query value stays an empty string, so the parse below receives an empty or
        // partial date-time string.
        string IndDate = "";
        string InTime = "";
        string OutDate = "";
        string outTime = "";
        if (Request.QueryString["inDate"] != null)
        {
            IndDate = Convert.ToString(Request.QueryString["inDate"]);
        }
        if (Request.QueryString["inTime"] != null)
        {
            InTime = Convert.ToString(Request.QueryString["inTime"]);
        }
        if (Request.QueryString["outDate"] != null)
        {
            OutDate = Convert.ToString(Request.QueryString["outDate"]);
        }
        if (Request.QueryString["outTime"] != null)
        {
            outTime = Convert.ToString(Request.QueryString["outTime"]);
        }
        string Indate = "";
        string outdate = "";
        // One session format is applied to both dates, so the caller must send in and out dates
        // laid out the same way.
        string dateformat = Convert.ToString(Session["MDateFormat"]);
        cls_Common objclscommon = new cls_Common();
        Indate = objclscommon.DateConvertion(dateformat, IndDate);
        outdate = objclscommon.DateConvertion(dateformat, OutDate);

        IndDate = Indate;
        OutDate = outdate;

        // The converted date and the time are joined with one space and parsed with the current
        // culture; for example, the converted date followed by " 09:30".
        DateTime In = DateTime.Parse(IndDate + " " + InTime);
        DateTime Out = DateTime.Parse(OutDate + " " + outTime);
        // Compare is positive only when In is strictly later, so equal in and out values count as
        // success.
        if (DateTime.Compare(In, Out) > 0)
        {
            Response.Clear();
            Response.Write("InDate and Time is greater than OutDate and Time for " + Convert.ToString(In) + " And " + Convert.ToString(Out));
            // Response.End stops the page here, so nothing is written after the message.
            Response.End();
        }
        else
        {
            Response.Clear();
            Response.Write("Success");
            Response.End();
        }
    }
    #endregion
}
