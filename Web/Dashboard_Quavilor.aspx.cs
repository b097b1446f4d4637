/*
 * Drives an attendance dashboard page. On first load it checks session state, shows a
 * license-expiry notice, fills default date boxes and a year list, and binds the charts once with
 * flag "A". Each search button rebinds the charts for one report flag (DD, BE, WD, MD) using
 * dates, an employee ID and checkbox toggles read from the page. Each export button fetches data
 * through getDashboardDatas with the export switch set to 1. It then hands one result table to the
 * Excel export page by storing it in Session["Export_ExcelData"] and redirecting, or shows a
 * no-record alert when nothing came back. Dates travel between controls and the data layer as
 * strings formatted with the session's MDateFormat.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Web;
using System.Web.UI;
using DevExpress.XtraCharts;


/// <summary>
/// Quavilor Dashboard.aspx.cs
/// </summary>
public partial class Dashboard_Quavilor : Base.BasePage
{
    /// <summary>
    /// Shared helper used here for two things: setting up the menu on first load, and converting
    /// date strings before they reach the data layer in getDashboardDatas.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Data-access object; getDashboardDatas is the only method in this page that calls it, so
    /// every chart bind and export funnels its query through that one call.
    /// </summary>
    Dashboard objDash = new Dashboard();
    /// <summary>
    /// Filled from Session["MDateFormat"] on every load when that value is non-empty;
    /// getDashboardDatas declares its own local of the same name and reads the session directly
    /// instead of this field.
    /// </summary>
    string gstrDateFormat = "";

    #region Page Events

    /// <summary>
    /// Resource lookup built per request from the active language, so the resource base name
    /// changes with the user's language choice.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    string source_Language;
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Without an active language there is no resource set to load, so the user is sent back to
        // the entry page; Response.Redirect(url) ends the response, so the lines below do not run
        // in that case.
        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("index.aspx");
        }
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language string is used directly as the resource base name inside the
        // App_GlobalResources assembly; a language with no matching resource only fails later,
        // when a string is looked up.
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        // The input date format goes into a hidden field so client-side script can read it; when
        // the session value is missing or empty, the hidden field keeps whatever it already held.
        if (Convert.ToString(Session["IDateFormat"]) != "")
        {
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
        }
        if (Convert.ToString(Session["MDateFormat"]) != "")
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        }
        // A stored sanction URL takes priority over the dashboard, and the redirect happens on
        // postbacks as well as on first load.
        if (Session["SanctionUrl"] != null)
        {
            Response.Redirect(Convert.ToString(Session["SanctionUrl"]));
        }
        // Defaults are set only on the first request so that dates, checkboxes and the chosen year
        // typed by the user survive postbacks.
        if (!IsPostBack)
        {
            CheckDemoVersion();
            this.ViewState["Board"] = "Bootstrap";
            if (Session["SessionDashboardType"] == null)
            {
                Session.Add("SessionDashboardType", "");
            }
            Session["isDashBoard"] = "No";
            objCommon.menu("Dashboard_Quavilor", "312");
            UserRights();
            // The ToShortDateString/ToDateTime round trip drops the time part before formatting,
            // so the box shows yesterday's date; txtFromdate2 gets today's date the same way. Both
            // become the default range for the daily deviation search.
            txtFromdate1.Text = Convert.ToDateTime(DateTime.Now.AddDays(-1).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtFromdate2.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            // Must run before the initial chart bind, because that bind reads txtFromdate3, which
            // this call fills with the current week's start date.
            BindWeekStartDate_WeeklyDeviation();
            // Must also run before the bind, since ddlStartYear.SelectedItem is read there; on an
            // empty list it would be null and the call would throw.
            BindYears_MonthlyDeviation();
            // Initial bind uses flag "A" with only a start date and no employee filter, all five
            // toggles set to 1, export switch 0, and the year currently selected in the list (the
            // current year on first load, since it is added first).
            BindChartControls("A", Convert.ToString(txtFromdate3.Text), "", "", Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), 1, 1, 1, 1, 1, 0, Convert.ToInt32(ddlStartYear.SelectedItem.Value));
        }
    }

    protected void CheckDemoVersion()
    {
        // Looks only for *.lic files in the LicenseFile folder under the application;
        // Directory.GetFiles throws if that folder does not exist, and no warning is shown when no
        // license file is present.
        string[] licFiles = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
        if (licFiles.Length > 0)
        {
            // Warns only when 0 to 5 days remain; negative counts and counts above 5 show nothing.
            // Convert.ToInt32 turns a missing session value into 0, which falls into the "expires
            // today" branch.
            if (Convert.ToInt32(Session["sExpiryDays"]) <= 5 && Convert.ToInt32(Session["sExpiryDays"]) >= 0)
            {
                int intExpDays = Convert.ToInt32(Session["sExpiryDays"]);
                string exDate = Convert.ToString(Session["sExpiryDate"]);
                // Zero days gets its own wording; for example, sExpiryDays of 3 instead produces
                // "within 3 day(s)" followed by the stored expiry date.
                if (intExpDays == 0)
                {
                    Message("Your Software License will be expired Today, Please update license On / Before " + exDate + "");
                    return;
                }
                else
                {
                    Message("Your Software License will be expired within " + Convert.ToString(intExpDays) + " day(s) , Please update license On / Before " + exDate + "");
                }
            }
        }
    }

    private void UserRights()
    {
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin")
        {
            if (Convert.ToString(Session["IndividualUsers"]) == "False")
            {
            }
        }
    }
    #endregion Page Events

    #region Methods

    /// <summary>
    /// get Dashboard Data
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="fromdate"></param>
    /// <param name="todate"></param>
    /// <param name="empcardNo"></param>
    /// <param name="loginEmpId"></param>
    /// <param name="usergroupName"></param>
    /// <param name="daily"></param>
    /// <param name="present"></param>
    /// <param name="weekly"></param>
    /// <param name="quarterly"></param>
    /// <param name="absent"></param>
    /// <param name="isExport"></param>
    /// <param name="selectedYear"></param>
    /// <returns></returns>
    public DataSet getDashboardDatas(string flag, string fromdate, string todate, string empcardNo, string loginEmpId, string usergroupName, int daily, int present, int weekly, int quarterly, int absent, int isExport, int selectedYear)
    {
        DataSet ds_Dash = new DataSet();
        // Reads the format from the session on every call rather than from the gstrDateFormat
        // field, so it also works when called before Page_Load has set that field.
        string gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Both dates are converted with the session format before the query; an empty date string,
        // such as the todate passed by the initial "A" bind, is handed to DateConvertion as is.
        fromdate = objCommon.DateConvertion(gstrDateFormat, fromdate);
        todate = objCommon.DateConvertion(gstrDateFormat, todate);
        // Flag selects the report ("A" on first load, "DD", "BE", "WD", "MD", "QD" or "ED" from
        // the buttons). The five int toggles are 1 when their checkbox is ticked and 0 otherwise.
        // isExport is 1 for the export buttons and 0 for chart binds.
        ds_Dash = objDash.GetDashboardData_Quavilor(flag, fromdate, todate, empcardNo, loginEmpId, usergroupName, daily, present, weekly, quarterly, absent, isExport, selectedYear);//update new method to get all dashboard datas       
        return ds_Dash;
    }

    /// <summary>
    /// Builds a fixed five-row table of region names and decimal sales figures in a Region/Sales
    /// column layout; nothing else in this page calls it.
    /// </summary>
    public DataTable GetData()
    {
        DataTable table = new DataTable();
        table.Columns.AddRange(new DataColumn[2] { new DataColumn("Region", typeof(string)), new DataColumn("Sales", typeof(decimal)) });

        table.Rows.Add("Asia", 5.289m);
        table.Rows.Add("North America", 4.182m);
        table.Rows.Add("Europe", 3.725m);
        table.Rows.Add("Australia", 2.272m);
        table.Rows.Add("South America", 2.117m);
        return table;
    }

    /// <summary>
    /// Draws the third table of the result set as a bar chart. It reads exactly rows 0 to 6, so a
    /// table with fewer than seven rows throws IndexOutOfRangeException.
    /// </summary>
    public void getdatas(DataSet ds)
    {
        DataTable dt = new DataTable();
        dt = ds.Tables[2];
        // Clears the series of four weekly charts, but only the daily deviation chart gets the new
        // series below, so the other three are left empty after this call.
        devxBarChar_Weekly_DailyDeviation.Series.Clear();
        devxBarChar_Weekly_Present.Series.Clear();
        devxBarChar_Weekly_Absent.Series.Clear();
        devxBarChar_Weekly_Weekly.Series.Clear();
        // Create a new series. 
        Series barSeries1 = new Series("Series1", ViewType.Bar);
        // The points are added by hand below, so the data source does not by itself decide which
        // points are drawn.
        barSeries1.DataSource = dt;
        (barSeries1.View as BarSeriesView).BarWidth = 0.25;
        (barSeries1.View as BarSeriesView).ColorEach = true;
        // Qualitative arguments make each label its own category instead of a position on a date
        // or number axis.
        barSeries1.ArgumentScaleType = ScaleType.Qualitative;
        barSeries1.ValueScaleType = ScaleType.Numerical;
        // The argument label is four characters of column 4 starting at index 1; for a value
        // "a1234b" the label is "1234". A value shorter than five characters makes Substring
        // throw. The bar height comes from column 0 of the same row.
        barSeries1.Points.Add(new SeriesPoint(Convert.ToString(dt.Rows[0][4]).Substring(1, 4), new object[] { dt.Rows[0][0] }));
        barSeries1.Points.Add(new SeriesPoint(Convert.ToString(dt.Rows[1][4]).Substring(1, 4), new object[] { dt.Rows[1][0] }));
        barSeries1.Points.Add(new SeriesPoint(Convert.ToString(dt.Rows[2][4]).Substring(1, 4), new object[] { dt.Rows[2][0] }));
        barSeries1.Points.Add(new SeriesPoint(Convert.ToString(dt.Rows[3][4]).Substring(1, 4), new object[] { dt.Rows[3][0] }));
        barSeries1.Points.Add(new SeriesPoint(Convert.ToString(dt.Rows[4][4]).Substring(1, 4), new object[] { dt.Rows[4][0] }));
        barSeries1.Points.Add(new SeriesPoint(Convert.ToString(dt.Rows[5][4]).Substring(1, 4), new object[] { dt.Rows[5][0] }));
        barSeries1.Points.Add(new SeriesPoint(Convert.ToString(dt.Rows[6][4]).Substring(1, 4), new object[] { dt.Rows[6][0] }));
        barSeries1.PointOptions.PointView = PointView.Values;
        barSeries1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
        // With qualitative arguments this sorts the seven bars by their label text, not by row
        // order.
        barSeries1.SeriesPointsSortingKey = SeriesPointKey.Argument;
        barSeries1.Label.Visible = true;
        barSeries1.Label.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        // Shows each value with no decimal places, so 12.6 is labelled "13".
        barSeries1.PointOptions.Pattern = "{V:0}";
        devxBarChar_Weekly_DailyDeviation.Legend.Visible = false;
        devxBarChar_Weekly_DailyDeviation.Series.Add(barSeries1);
    }

    /// <summary>
    ///BindWeekStartDate_WeeklyDeviation
    ///Bind Previous Week Start & End from & to Dates.
    /// </summary>
    private void BindWeekStartDate_WeeklyDeviation()
    {
        // Computes the current week's range from two session settings, where codes "1" to "7"
        // stand for Sunday to Saturday (DayOfWeek 0 to 6).
        DateTime Nowdate = DateTime.Now;
        int iStart = 1;
        if (iStart == 1)
        {
            DateTime date_From = Nowdate;
            DateTime date_Till = Nowdate;
            // Steps back from today to the most recent configured start day, staying on today if
            // today already is that day. Example: on a Wednesday with WeekStartDay "2", it moves
            // two days back to Monday.
            switch (Convert.ToString(Session["WeekStartDay"]))
            {
                case "1":
                    while (date_Till.DayOfWeek != 0)//sun
                    {
                        date_Till = date_Till.AddDays(-1);
                    }
                    break;
                case "2":
                    while (date_Till.DayOfWeek != DayOfWeek.Monday)//mon
                    {
                        date_Till = date_Till.AddDays(-1);
                    }
                    break;
                case "3":
                    while (date_Till.DayOfWeek != DayOfWeek.Tuesday)//tue
                    {
                        date_Till = date_Till.AddDays(-1);
                    }
                    break;
                case "4":
                    while (date_Till.DayOfWeek != DayOfWeek.Wednesday)//wed
                    {
                        date_Till = date_Till.AddDays(-1);
                    }
                    break;
                case "5":
                    while (date_Till.DayOfWeek != DayOfWeek.Thursday)//thu
                    {
                        date_Till = date_Till.AddDays(-1);
                    }
                    break;
                case "6":
                    while (date_Till.DayOfWeek != DayOfWeek.Friday)//fri
                    {
                        date_Till = date_Till.AddDays(-1);
                    }
                    break;
                case "7":
                    while (date_Till.DayOfWeek != DayOfWeek.Saturday)//satday
                    {
                        date_Till = date_Till.AddDays(-1);
                    }
                    break;
            }
            // The end date is found by walking forward from the start date, so it is always on or
            // after the start. Example: start Monday and WeekEndDay "1" gives the Sunday six days
            // later.
            date_From = date_Till;
            // An unrecognised code in either setting matches no case, so that date stays where it
            // was: today for the start, or the start date for the end.
            switch (Convert.ToString(Session["WeekEndDay"]))
            {
                case "1":
                    while (date_From.DayOfWeek != 0)//sun
                    {
                        date_From = date_From.AddDays(1);
                    }
                    break;
                case "2":
                    while (date_From.DayOfWeek != DayOfWeek.Monday)//mon
                    {
                        date_From = date_From.AddDays(1);
                    }
                    break;
                case "3":
                    while (date_From.DayOfWeek != DayOfWeek.Tuesday)//tue
                    {
                        date_From = date_From.AddDays(1);
                    }
                    break;
                case "4":
                    while (date_From.DayOfWeek != DayOfWeek.Wednesday)//wed
                    {
                        date_From = date_From.AddDays(1);
                    }
                    break;
                case "5":
                    while (date_From.DayOfWeek != DayOfWeek.Thursday)//thu
                    {
                        date_From = date_From.AddDays(1);
                    }
                    break;
                case "6":
                    while (date_From.DayOfWeek != DayOfWeek.Friday)//fri
                    {
                        date_From = date_From.AddDays(1);
                    }
                    break;
                case "7":
                    while (date_From.DayOfWeek != DayOfWeek.Saturday)//satday
                    {
                        date_From = date_From.AddDays(1);
                    }
                    break;
            }

            // The box named 3 receives the start date (date_Till) and box 4 the end date
            // (date_From); the weekly search and export pass them in that order as from and to.
            txtFromdate3.Text = Convert.ToDateTime(date_Till).ToString(Convert.ToString(Session["MDateFormat"]));
            txtFromdate4.Text = Convert.ToDateTime(date_From).ToString(Convert.ToString(Session["MDateFormat"]));
        }
    }

    private void BindYears_MonthlyDeviation()
    {
        int startloopyear;
        int curyear;
        int year;
        DateTime cur_date = DateTime.Now;
        curyear = cur_date.Year;
        startloopyear = (DateTime.Now.Year) - 10;
        // Adds eleven years, newest first, from the current year down to ten years back; being
        // first, the current year is the default selection.
        for (year = curyear; year >= startloopyear; year--)
        {
            ddlStartYear.Items.Add(year.ToString());
        }
    }

    #endregion Methods

    #region Dashboard Data Page Events

    /// <summary>
    /// btnDailyDeviation_Click
    /// Return the DailyDeviation chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDailyDeviation_Click(object sender, EventArgs e)
    {
        try
        {
            // Reads the daily range from boxes 1 and 2 and the daily employee ID; the toggles come
            // from the general checkboxes and the export switch stays 0.
            this.BindChartControls("DD", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate2.Text), Convert.ToString(txtEmployeeID_Daily.Text), Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxDaily.Checked) ? 1 : 0, (chkboxPresent.Checked) ? 1 : 0, (chkboxWeekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 0, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//BindChartControls
        }
        catch (Exception ex)
        {
            // JavaScriptStringEncode with true wraps the message in quotes and escapes it, so any
            // exception text becomes a single valid JavaScript string in the alert.
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }

    /// <summary>
    /// btnDailyDeviationExport_Click
    /// Export the DailyDeviation chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDailyDeviationExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsExport = new DataSet();

            // Same arguments as the daily search except the export switch is 1, so the data layer
            // can return the export form of the data.
            dsExport = this.getDashboardDatas("DD", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate2.Text), Convert.ToString(txtEmployeeID_Daily.Text), Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxDaily.Checked) ? 1 : 0, (chkboxPresent.Checked) ? 1 : 0, (chkboxWeekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//get Dashboard Datas

            // Either an empty result set or an empty first table leads to the same no-record
            // alert.
            if (dsExport.Tables.Count > 0)
            {
                DataTable dt = new DataTable();
                dt = dsExport.Tables[0];

                if (dt.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    // A DataTable can belong to only one DataSet, and dt already belongs to
                    // dsExport, so a copy is added; adding dt itself would throw.
                    ds.Tables.Add(dt.Copy());
                    // The export page reads the data from this session key, so it must be set
                    // before the redirect; the report name and dates travel in the query string.
                    Session["Export_ExcelData"] = ds;
                    Response.Redirect("Reports/Excel_Export.aspx?ReportName=Daily Deviation&FrmDate=" + Convert.ToString(txtFromdate1.Text) + "&toDate=" + Convert.ToString(txtFromdate2.Text) + "");
                }
                else
                {
                    string Script = "alert('There is no record.');";
                    // Registered against the clicked control, so the alert runs when the page
                    // comes back after this postback.
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                    return;
                }
            }
            else
            {
                string Script = "alert('There is no record.');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                return;
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }

    /// <summary>
    /// btnBlockedsearch_Click
    /// Return the BlockedEmployees chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnBlockedsearch_Click(object sender, EventArgs e)
    {
        try
        {
            // Blocked employees are queried for a single day: box 2 (today after first load) is
            // passed as both from and to date.
            this.BindChartControls("BE", Convert.ToString(txtFromdate2.Text), Convert.ToString(txtFromdate2.Text), Convert.ToString(txtEmployeeID_Blocked.Text), Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxDaily.Checked) ? 1 : 0, (chkboxPresent.Checked) ? 1 : 0, (chkboxWeekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 0, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//BindChartControls
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }

    /// <summary>
    /// btnBlockedExport_Click
    /// Export the BlockedEmployees chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnBlockedExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsExport = new DataSet();

            // Same single-day range as the blocked search, with the export switch 1; the first
            // result table is what gets exported.
            dsExport = this.getDashboardDatas("BE", Convert.ToString(txtFromdate2.Text), Convert.ToString(txtFromdate2.Text), Convert.ToString(txtEmployeeID_Blocked.Text), Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxDaily.Checked) ? 1 : 0, (chkboxPresent.Checked) ? 1 : 0, (chkboxWeekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//get Dashboard Datas

            if (dsExport.Tables.Count > 0)
            {
                DataTable dt = new DataTable();
                dt = dsExport.Tables[0];

                if (dt.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt.Copy());
                    Session["Export_ExcelData"] = ds;
                    Response.Redirect("Reports/Excel_Export.aspx?ReportName=Today Blocked & Active Employees &FrmDate=" + Convert.ToString(txtFromdate2.Text) + "&toDate=" + Convert.ToString(txtFromdate2.Text) + "");
                }
                else
                {
                    string Script = "alert('There is no record.');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                    return;
                }
            }
            else
            {
                string Script = "alert('There is no record.');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                return;
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }

    /// <summary>
    /// btnWeekSearch_Click
    /// Return the WeeklyDeviation chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnWeekSearch_Click(object sender, EventArgs e)
    {
        try
        {
            // Uses the week range from boxes 3 and 4 computed on first load, or as the user edited
            // them, plus the weekly employee ID.
            this.BindChartControls("WD", Convert.ToString(txtFromdate3.Text), Convert.ToString(txtFromdate4.Text), Convert.ToString(txtEmployeeID_Weekly.Text), Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxDaily.Checked) ? 1 : 0, (chkboxPresent.Checked) ? 1 : 0, (chkboxWeekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 0, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//BindChartControls
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }

    /// <summary>
    /// btnWeekExport_Click
    /// Export the WeeklyDeviation chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnWeekExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsExport = new DataSet();

            // Unlike the weekly search, the daily, present, weekly and absent toggles here come
            // from the weekly section's own checkboxes; the quarterly toggle still comes from the
            // general checkbox.
            dsExport = this.getDashboardDatas("WD", Convert.ToString(txtFromdate3.Text), Convert.ToString(txtFromdate4.Text), Convert.ToString(txtEmployeeID_Weekly.Text), Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkbox_Weekly_Daily.Checked) ? 1 : 0, (chkbox_Weekly_Present.Checked) ? 1 : 0, (chkbox_Weekly_Weekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkbox_Weekly_Absent.Checked) ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//get Dashboard Datas

            if (dsExport.Tables.Count > 0)
            {
                DataTable dt = new DataTable();
                dt = dsExport.Tables[0];

                if (dt.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt.Copy());
                    Session["Export_ExcelData"] = ds;
                    // Box 3 is sent as both FrmDate and toDate in the query string, even though
                    // the query above used boxes 3 and 4.
                    Response.Redirect("Reports/Excel_Export.aspx?ReportName=Weekly Deviated&FrmDate=" + Convert.ToString(txtFromdate3.Text) + "&toDate=" + Convert.ToString(txtFromdate3.Text) + "");
                }
                else
                {
                    string Script = "alert('There is no record.');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                    return;
                }
            }
            else
            {
                string Script = "alert('There is no record.');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                return;
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }

    /// <summary>
    /// btnMonthSearch_Click
    /// Return the MonthlyDeviation chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnMonthSearch_Click(object sender, EventArgs e)
    {
        try
        {
            // Monthly search passes box 2 as both dates; the year chosen in ddlStartYear is passed
            // as the last argument.
            this.BindChartControls("MD", Convert.ToString(txtFromdate2.Text), Convert.ToString(txtFromdate2.Text), Convert.ToString(txtEmployeeID_Monthly.Text), Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxDaily.Checked) ? 1 : 0, (chkboxPresent.Checked) ? 1 : 0, (chkboxWeekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 0, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//BindChartControls
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }

    /// <summary>
    /// btnMonthExport_Click
    /// Export the MonthlyDeviation chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnMonthExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsExport = new DataSet();

            // The export uses box 1 as both dates and the month section's checkboxes for the first
            // four toggle positions, in the order Daily, Present, Absent, Weekly; the fifth still
            // comes from the general absent checkbox.
            dsExport = this.getDashboardDatas("MD", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate1.Text), Convert.ToString(txtEmployeeID_Monthly.Text), Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxMonth_Daily.Checked) ? 1 : 0, (chkboxMonth_Present.Checked) ? 1 : 0, (chkboxMonth_Absent.Checked) ? 1 : 0, (chkboxMonth_Weekly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//get Dashboard Datas

            if (dsExport.Tables.Count > 0)
            {
                DataTable dt = new DataTable();
                dt = dsExport.Tables[0];

                if (dt.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt.Copy());
                    Session["Export_ExcelData"] = ds;
                    Response.Redirect("Reports/Excel_Export.aspx?ReportName=Monthly Deviated&FrmDate=" + Convert.ToString(txtFromdate1.Text) + "&toDate=" + Convert.ToString(txtFromdate1.Text) + "");
                }
                else
                {
                    string Script = "alert('There is no record.');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                    return;
                }
            }
            else
            {
                string Script = "alert('There is no record.');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                return;
            }
        }
        catch (Exception ex)
        {
            // Unlike the other handlers, an error here is not shown as an alert; it is rethrown
            // and leaves the handler.
            throw ex;
        }
    }

    /// <summary>
    /// btnQuarterExport_Click
    /// Export the QuarterlyDeviation chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnQuarterExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsExport = new DataSet();

            DateTime Nowdate = DateTime.Now;

            string FromDate = "";

            string todate = "";
            // Splits the year into three four-month blocks starting in January, May and September,
            // and finds the first day of the block that contains today.
            if(Nowdate.Month == 1 || Nowdate.Month == 2 || Nowdate.Month == 3 || Nowdate.Month == 4 )
            {
                // Subtracting (day - 1) days gives the 1st of this month, then going back (month -
                // block start month) months gives the block's first day. Example: on 14 June,
                // AddDays(-13) gives 1 June, AddMonths(-1) gives 1 May.
                FromDate  = Convert.ToDateTime(DateTime.Now.AddDays(-DateTime.Now.Day+1).AddMonths(-(Nowdate.Month-1)).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            }
            else if(Nowdate.Month == 5 || Nowdate.Month == 6 || Nowdate.Month == 7 || Nowdate.Month == 8)
            {
                FromDate = Convert.ToDateTime(DateTime.Now.AddDays(-DateTime.Now.Day + 1).AddMonths(-(Nowdate.Month - 5)).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            }
            else if(Nowdate.Month == 9 || Nowdate.Month == 10 || Nowdate.Month == 11 || Nowdate.Month == 12)
            {
                FromDate = Convert.ToDateTime(DateTime.Now.AddDays(-DateTime.Now.Day + 1).AddMonths(-(Nowdate.Month - 9)).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            }
            // Today's date in the session format; together with FromDate it only appears in the
            // redirect query string.
            todate  = Nowdate.ToString(Convert.ToString(Session["MDateFormat"]));
            // The query itself uses box 1 for both dates with no employee filter; the block range
            // computed above is not passed to the data layer.
            dsExport = this.getDashboardDatas("QD", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate1.Text), "", Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxDaily.Checked) ? 1 : 0, (chkboxPresent.Checked) ? 1 : 0, (chkboxWeekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//get Dashboard Datas

            if (dsExport.Tables.Count > 0)
            {
                DataTable dt = new DataTable();
                dt = dsExport.Tables[0];

                if (dt.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt.Copy());
                    Session["Export_ExcelData"] = ds;
                    Response.Redirect("Reports/Excel_Export.aspx?ReportName=Quarterly Deviated&FrmDate=" + Convert.ToString(FromDate) + "&toDate=" + Convert.ToString(todate) + "");
                }
                else
                {
                    string Script = "alert('There is no record.');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                    return;
                }
            }
            else
            {
                string Script = "alert('There is no record.');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                return;
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }

    /// <summary>
    /// btnExpectedExport_Click
    /// Export the Expected attendance chart.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnExpectedExport_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsExport = new DataSet();

            dsExport = this.getDashboardDatas("ED", Convert.ToString(txtFromdate1.Text), Convert.ToString(txtFromdate1.Text), "", Convert.ToString(Session["EmpAutoID"]), Convert.ToString(Session["UserGroupName"]), (chkboxDaily.Checked) ? 1 : 0, (chkboxPresent.Checked) ? 1 : 0, (chkboxWeekly.Checked) ? 1 : 0, (chkboxQuarterly.Checked) ? 1 : 0, (chkboxAbsent.Checked) ? 1 : 0, 1, Convert.ToInt32(ddlStartYear.SelectedItem.Value));//get Dashboard Datas

            if (dsExport.Tables.Count > 0)
            {
                DataTable dt = new DataTable();
                // Only Tables.Count > 0 is checked, but the fifth table is read, so a result with
                // fewer than five tables throws and the catch block shows the error as an alert.
                dt = dsExport.Tables[4];

                if (dt.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt.Copy());
                    Session["Export_ExcelData"] = ds;
                    Response.Redirect("Reports/Excel_Export.aspx?ReportName=Expected Deviated&FrmDate=" + Convert.ToString(txtFromdate1.Text) + "&toDate=" + Convert.ToString(txtFromdate1.Text) + "");
                }
                else
                {
                    string Script = "alert('There is no record.');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                    return;
                }
            }
            else
            {
                string Script = "alert('There is no record.');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, GetType(), "alert", Script, true);
                return;
            }
        }
        catch (Exception ex)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "alert", "alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");", true);
        }
    }


    #endregion Dashboard Data page Events

    #region Chart Page Control Events

    protected void devxBarChar_Weekly_DailyDeviation_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
    }


    protected void devxChart_Expected_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
    {
    }
    #endregion Chart page control events
}
