/*
 * Answers a request with a report date range: two dates in the session's MDateFormat joined by
 * "$", start first. Page_Load reads the Type query value and the session's month start and end
 * days. GetDate then builds the string in the ConcatenateString field, and Page_Load writes it as
 * the whole response. Types 0 and 1 give the current or previous week, bounded by the session's
 * week start and end days. Type 3 runs from a cls_Common month start to today, and types 4 and 5
 * give a configured month period around now or one month back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using BusinessAccessLayer;
using System.Data.SqlClient;


public partial class Reports_GetWeekMonthDate : Base.BasePage,System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Holds the response body; it stays empty when intType matches none of the branches in
    /// GetDate.
    /// </summary>
    string ConcatenateString=string.Empty;
    cls_Common objCommon=new cls_Common();
    /// <summary>
    /// Stays 0 when the Type query value is absent or empty, and GetDate treats 0 as the current
    /// week.
    /// </summary>
    int intType;
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// GetDate lowers intMonthStartDay and intMonthEndDay in place to fit short months; days holds
    /// the length of the month being examined.
    /// </summary>
    int delta,intMonthStartDay,intMonthEndDay,days;

    protected override void Page_Load(object sender, EventArgs e)
    {
        GC.Collect();  
        base.Page_Load(sender, e);       
        string sessstr;
        sessstr = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(sessstr, Assembly.Load("App_GlobalResources"));      
        ci = Thread.CurrentThread.CurrentCulture;
        
        if (Request.QueryString["Type"] != null && Request.QueryString["Type"] !="")
        {
            intType = Convert.ToInt32(Request.QueryString["Type"].ToString());
        }
        // Missing session values convert to 0, so types 4 and 5 need both values from 1 to 31,
        // because they become day numbers passed to the DateTime constructor.
        intMonthStartDay =Convert.ToInt32(Session["MonthStartDay"]);
        intMonthEndDay =Convert.ToInt32(Session["MonthEndDay"]);
        GetDate();
        Response.Write(ConcatenateString);
        // Ending the response here keeps the page's own markup out of it, so the caller receives
        // only the date string.
        Response.End() ;
    }
    private void GetDate()
    {   
        DateTime dtSystemDate,dtDate;
        DateTime dtToday = DateTime.Now;
        
        ConcatenateString = string.Empty;        
        dtSystemDate=DateTime.Now;
        if (intType == 1)
        {            
            // Moving the reference day back seven days lets the same walk below find the previous
            // week.
            dtSystemDate = dtSystemDate.AddDays(-7);
        }

        if (intType == 1 || intType == 0)
        {
            DateTime dtWeekStart=dtSystemDate,dtWeekEnd=dtSystemDate;
            // WeekStartDay values "1" to "7" map to Sunday through Saturday. The walk goes back at
            // most six days and stops on the reference day itself if it matches; any other value
            // leaves the start on the reference day.
            switch (Convert.ToString(Session["WeekStartDay"]))
            {
                case "1":
                    while (dtWeekStart.DayOfWeek != DayOfWeek.Sunday)
                    {
                        dtWeekStart = dtWeekStart.AddDays(-1);
                    }
                    break;
                case "2":
                    while (dtWeekStart.DayOfWeek != DayOfWeek.Monday)
                    {
                        dtWeekStart = dtWeekStart.AddDays(-1);
                    }
                    break;
                case "3":
                    while (dtWeekStart.DayOfWeek != DayOfWeek.Tuesday)
                    {
                        dtWeekStart = dtWeekStart.AddDays(-1);
                    }
                    break;
                case "4":
                    while (dtWeekStart.DayOfWeek != DayOfWeek.Wednesday)
                    {
                        dtWeekStart = dtWeekStart.AddDays(-1);
                    }
                    break;
                case "5":
                    while (dtWeekStart.DayOfWeek != DayOfWeek.Thursday)
                    {
                        dtWeekStart = dtWeekStart.AddDays(-1);
                    }
                    break;
                case "6":
                    while (dtWeekStart.DayOfWeek != DayOfWeek.Friday)
                    {
                        dtWeekStart = dtWeekStart.AddDays(-1);
                    }
                    break;
                case "7":
                    while (dtWeekStart.DayOfWeek != DayOfWeek.Saturday)
                    {
                        dtWeekStart = dtWeekStart.AddDays(-1);
                    }
                    break;
            }

            ConcatenateString = Convert.ToDateTime(dtWeekStart).ToString(Convert.ToString(Session["MDateFormat"]));
            // The end walk starts from the week start, so the end is the first WeekEndDay on or
            // after it. Example: start "2" (Monday), end "1" (Sunday), reference day Wednesday
            // gives Monday through the following Sunday.
            dtWeekEnd = dtWeekStart;

            switch (Convert.ToString(Session["WeekEndDay"]))
            {
                case "1":
                    while (dtWeekEnd.DayOfWeek != DayOfWeek.Sunday)
                    {
                        dtWeekEnd = dtWeekEnd.AddDays(1);
                    }
                  break;
                case "2":
                    while (dtWeekEnd.DayOfWeek != DayOfWeek.Monday)
                    {
                        dtWeekEnd = dtWeekEnd.AddDays(1);
                    }
                    break;
                case "3":
                    while (dtWeekEnd.DayOfWeek != DayOfWeek.Tuesday)
                    {
                        dtWeekEnd = dtWeekEnd.AddDays(1);
                    }
                    break;
                case "4":
                    while (dtWeekEnd.DayOfWeek != DayOfWeek.Wednesday)
                    {
                        dtWeekEnd = dtWeekEnd.AddDays(1);
                    }
                    break;
                case "5":
                    while (dtWeekEnd.DayOfWeek != DayOfWeek.Thursday)
                    {
                        dtWeekEnd = dtWeekEnd.AddDays(1);
                    }
                    break;
                case "6":
                    while (dtWeekEnd.DayOfWeek != DayOfWeek.Friday)
                    {
                        dtWeekEnd = dtWeekEnd.AddDays(1);
                    }
                    break;
                case "7":
                    while (dtWeekEnd.DayOfWeek != DayOfWeek.Saturday)
                    {
                        dtWeekEnd = dtWeekEnd.AddDays(1);
                    }
                    break;
            }
            // Caps the end at today. In that example, Wednesday is before Sunday, so today's date
            // is written. For type 1, the week end is always at least a day before today.
            if (dtToday < dtWeekEnd)
                ConcatenateString = ConcatenateString + "$" + Convert.ToDateTime(dtToday).ToString(Convert.ToString(Session["MDateFormat"]));
            else
                ConcatenateString = ConcatenateString + "$" + Convert.ToDateTime(dtWeekEnd).ToString(Convert.ToString(Session["MDateFormat"]));
        }
        else if (intType == 3)
        {
            // The end is today's short date string parsed back, which drops the time of day.
            ConcatenateString = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            ConcatenateString = ConcatenateString + "$" + Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        }
        else if (intType == 4 || intType == 5)
        {
            // Type 4 uses the current moment and type 5 the same moment one month back.
            if (intType == 4)
                dtDate = DateTime.Now;
            else
                dtDate = DateTime.Now.AddMonths(-1);
            DateTime dtStart, dtEnd;
            days = DateTime.DaysInMonth(dtDate.Year, dtDate.Month);
            
            // Keeps the unclamped start day so that a start moved into the previous month can use
            // it in full where that month is longer.
            int intConfiguredStartDay = intMonthStartDay;
            // Example: a start day of 31 in a 30-day month becomes 30.
            if (days < intMonthStartDay)
                intMonthStartDay = days;
            if (days < intMonthEndDay)
                intMonthEndDay = days;
            dtStart = new DateTime(dtDate.Year, dtDate.Month, intMonthStartDay);
            dtEnd = new DateTime(dtDate.Year, dtDate.Month, intMonthEndDay);
            // dtStart is at midnight and dtDate carries a time, so on the start day itself the
            // start stays put; before that day, the period began in the previous month. Example:
            // start 26, end 25, now the 10th gives a start on the previous month's 26th, and the
            // end stays on this month's 25th.
            if (dtDate < dtStart)
            {
                DateTime dtPrevMonth = dtStart.AddMonths(-1);
                dtStart = new DateTime(dtPrevMonth.Year, dtPrevMonth.Month, Math.Min(intConfiguredStartDay, DateTime.DaysInMonth(dtPrevMonth.Year, dtPrevMonth.Month)));
            }
            if (dtDate < dtEnd)
            {
                dtEnd = dtEnd;   
            }
            else if (dtDate > dtEnd)
            {
                // A start after the end means the period began this month and crosses into the
                // next. Example: start 26, end 25, now the 28th gives an end on the 25th of the
                // next month.
                if (dtStart > dtEnd)
                {
                    DateTime dtNextMonth = dtDate.AddMonths(1);
                    days = DateTime.DaysInMonth(dtNextMonth.Year, dtNextMonth.Month);
                    if (days < intMonthEndDay)
                        intMonthEndDay = days;
                    dtEnd = new DateTime(dtNextMonth.Year, dtNextMonth.Month, intMonthEndDay);
                }
                else
                {
                    // Start and end fall in the same month, so the end stays in dtDate's month.
                    days = DateTime.DaysInMonth(dtDate.Year, dtDate.Month);
                    if (days < intMonthEndDay)
                        intMonthEndDay = days;
                    dtEnd = new DateTime(dtDate.Year, dtDate.Month, intMonthEndDay);
                }
            }
            else
            {
                // Reached only when dtDate equals dtEnd to the tick, which needs the clock to read
                // exactly midnight.
                dtEnd = dtEnd.AddMonths(1);
            }

            ConcatenateString = Convert.ToDateTime(dtStart).ToString(Convert.ToString(Session["MDateFormat"]));
            // Caps the end at today as the week branch does. In the 28th example, the range
            // written is the 26th to the 28th.
            if (dtToday < dtEnd)
                ConcatenateString = ConcatenateString + "$" + Convert.ToDateTime(dtToday).ToString(Convert.ToString(Session["MDateFormat"]));
            else
                ConcatenateString = ConcatenateString + "$" + Convert.ToDateTime(dtEnd).ToString(Convert.ToString(Session["MDateFormat"]));
        }
    }

   

}
