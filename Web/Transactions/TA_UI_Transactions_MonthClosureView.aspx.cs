/*
 * Code-behind for a page that shows one month-closure record, picked by the MonthClose_Id query
 * value, and lets the user view per-employee attendance totals, export them, delete the closure,
 * or run, preview and rerun payroll processing. Page_Load runs on every request: it checks the
 * language and the user's group, reloads the closure header into labels and turns its dates into
 * the fields strStartDate, strEndDate and closedDate. The click handlers read those fields, which
 * works because ASP.NET raises control events after Page_Load. The process, preview and reprocess
 * handlers follow one path: check the process flag, look for open discrepancies, run a
 * per-language employee check, then call PayrollProcess. The grid's DataSet is kept in Session
 * between requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using DevExpress.Web;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Drawing.Drawing2D;



public partial class Transactions_TA_UI_Transactions_MonthClosureView : Base.BasePage
{

    #region Declerations
    /// <summary>
    /// These helpers are instance fields, and ASP.NET builds a new page object per request, so
    /// every request gets fresh objects; only Session, view state and control values carry anything
    /// across postbacks.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    ShiftExchangeEventData objShiftExchangeEventData = new ShiftExchangeEventData();
    ShiftEvenData objShiftEvenData = new ShiftEvenData();
    HolidayEventData objHolidayEventData=new HolidayEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    LeaveEventData objLeaveEventData = new LeaveEventData();
    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// Assigned in Page_Load from the session's active language; every rm.GetString call in this
    /// class depends on that assignment having run first.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    string strGroupName = string.Empty;
    /// <summary>
    /// Filled by LoadMonthCloseDetails from the closure's level and the session's LevelRights, then
    /// passed to the discrepancy, count and payroll calls.
    /// </summary>
    string gstrLevels = string.Empty;
    string gstrEmployeeId = string.Empty;
    string gstrDate = string.Empty;
    int gintUserId;
    /// <summary>
    /// Read from the query string on every request; all closure queries, flag checks and deletes
    /// use it.
    /// </summary>
    int MonthCloseID;
    /// <summary>
    /// strStartDate, strEndDate and closedDate are set near the end of Page_Load from the date
    /// labels, so the handlers see the converted values of the current request.
    /// </summary>
    string strStartDate;
    string strEndDate;
    string gstrDateFormat;
    string closedDate;

    #endregion
    /// <summary>
    /// Typed views of the request's profile and application objects, cast from the HttpContext of
    /// the current request.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }


    /// <summary>
    /// Order matters: the resource manager must exist before LoadStrings and LoadMonthCloseDetails
    /// translate text, and the closure labels must be loaded before their dates are converted into
    /// the fields the handlers use.
    /// </summary>
    protected  override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        grv_MonthClosure.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
     
        #region Language Translations
        // A session without an active language is sent back to the login page; Response.Redirect
        // with one argument ends the response, so the rest of the method does not run.
        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("../index.aspx");
        }
        else
        {
            String strResource = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session value is the resource base name, looked up in the App_GlobalResources
            // assembly; ci is the thread's current culture at this point.
            rm = new System.Resources.ResourceManager(strResource, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        }
        #endregion

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Throws NullReferenceException when EmpAutoID is missing from the session, because
        // ToString is called on the raw session value.
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());

        // Convert.ToInt32 returns 0 when MonthClose_Id is absent and throws FormatException when
        // it is not numeric.
        MonthCloseID = Convert.ToInt32(Request.QueryString["MonthClose_Id"]);
        strGroupName = objEmployeeEventData.GetEmployeeGroupName(gintUserId);
        // Exact, case-sensitive match; only the SuperAdmin group sees the two reprocess buttons,
        // and this is worked out again on every request, postbacks included.
        if (strGroupName == "SuperAdmin") {
            btn_IndividualReprocess.Visible = true;
            btn_LevelwiseReprocess.Visible = true;
        } else {
            btn_IndividualReprocess.Visible = false;
            btn_LevelwiseReprocess.Visible = false;
        }
        if (!IsPostBack)
        {
            // The rights check, label texts, menu and client scripts are only set up on the first
            // request; on postbacks the control values come back through view state.
            userrights();
            LoadStrings(ci);
            objcls_Common.menu("ExportTran", "27");
            grv_MonthClosure.Visible = false;
            // The confirm box returns false when the user cancels, which stops the delete postback
            // before btn_Delete_Click runs.
            btn_Delete.OnClientClick = "javascript:return confirm('" + rm.GetString("Alert_confirmdeleteselectedmonthclosuredetails", ci) + "')";
            string strMsg = "";
            strMsg += "<script language='javascript'>";
            // Hands three localized alert texts to the client function SetAlertMessages when the
            // page starts up.
            strMsg += "SetAlertMessages('" + rm.GetString("Alert_MaximumValueis365", ci) + "','" + rm.GetString("Alert_Invalidentry", ci) + "','" + rm.GetString("Alert_Availableleavesshouldnotbeempty", ci) + "');";
            strMsg += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strMsg);
            
            
        }
        
        // Runs on every request, postbacks included, so the labels are filled from the database
        // before any click handler reads them.
        LoadMonthCloseDetails();
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // Turns the label text, shown in the session's MDateFormat, back into the form
        // DateConvertion returns; these strings go to the data calls and into redirect query
        // strings.
        strStartDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_StartDate.Text);
        strEndDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_EndDate.Text);
        closedDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_ClosedDate.Text);
        int IsProcessCompletedVar = 0;
        // A non-zero flag means the closure has already been processed; only then does the
        // individual reprocess button open its popup.
        IsProcessCompletedVar = objMonthClosure.CheckMonthClosureProcessFlag(MonthCloseID);
        if (IsProcessCompletedVar != 0) {
            // Points the popup iframe at the reprocess page with the closure id, level and date
            // range; the trailing return false stops the button from posting back, so
            // btn_IndividualReprocess_Click only runs while the flag is still zero.
            btn_IndividualReprocess.Attributes.Add("onclick", " document.getElementById('ctl00_BodyContentPH_iframePopup').src ='PayrollReprocessPopup.aspx?MonthCloseID=" + MonthCloseID + "&LevelId=" + Convert.ToInt16(lbl_LevelId.Text) + "&FromDate=" + strStartDate + "&ToDate=" + strEndDate + "','Test';return false;");
        }
        // Gives the grid back the DataSet that BindingMonthClosureGrid stored in Session, so
        // paging and export on later postbacks have data without querying again.
        if ((Session["MonthClosure"] != string.Empty)&& (Session["MonthClosure"] != string.Empty)) {
            grv_MonthClosure.DataSource = ((DataSet)Session["MonthClosure"]);
        }
    }

    /// <summary>
    /// Fills the header labels from the first row of the first table returned for MonthCloseID.
    /// Each column is copied only when it is not DBNull, so a null column leaves the label's
    /// earlier text in place.
    /// </summary>
    private void LoadMonthCloseDetails()
    {
        DataSet dsMonthClosure = new DataSet();
        DataTable dtMonthClosure = new DataTable();
        dsMonthClosure = objMonthClosure.SelectMonthCloseDetailsByIDview(MonthCloseID);
        dtMonthClosure = dsMonthClosure.Tables[0];
        if (dtMonthClosure.Rows.Count > 0) {
            if (dtMonthClosure.Rows[0]["OrgLevel_Id"] != DBNull.Value) {
                lbl_LevelId.Text = dtMonthClosure.Rows[0]["OrgLevel_Id"].ToString();
            }
            if (dtMonthClosure.Rows[0]["name"] != DBNull.Value) {
                lbl_LevelName.Text = dtMonthClosure.Rows[0]["name"].ToString();
            }
            if (dtMonthClosure.Rows[0]["MonthClosure_Month"] != DBNull.Value) {
                lbl_Month.Text = dtMonthClosure.Rows[0]["MonthClosure_Month"].ToString();
                // Only the stored English month name is translated, through a resource key of the
                // same name; any other value is shown as stored.
                switch (lbl_Month.Text)
                {
                    case "January":
                        lbl_Month.Text = rm.GetString("January", ci);
                        break;
                    case "February":
                        lbl_Month.Text = rm.GetString("February", ci);
                        break;
                    case "March":
                        lbl_Month.Text = rm.GetString("March", ci);
                        break;
                    case "April":
                        lbl_Month.Text = rm.GetString("April", ci);
                        break;
                    case "May":
                        lbl_Month.Text = rm.GetString("May", ci);
                        break;
                    case "June":
                        lbl_Month.Text = rm.GetString("June", ci);
                        break;
                    case "July":
                        lbl_Month.Text = rm.GetString("July", ci);
                        break;
                    case "August":
                        lbl_Month.Text = rm.GetString("August", ci);
                        break;
                    case "September":
                        lbl_Month.Text = rm.GetString("September", ci);
                        break;
                    case "October":
                        lbl_Month.Text = rm.GetString("October", ci);
                        break;
                    case "November":
                        lbl_Month.Text = rm.GetString("November", ci);
                        break;
                    case "December":
                        lbl_Month.Text = rm.GetString("December", ci);
                        break;
                }
            }
            if (dtMonthClosure.Rows[0]["MonthClosure_Year"] != DBNull.Value) {
                lbl_Year.Text = dtMonthClosure.Rows[0]["MonthClosure_Year"].ToString();
            }
            if (dtMonthClosure.Rows[0]["MonthClosure_StartDate"] != DBNull.Value) {
                // The stored value is parsed with the current culture and formatted with the
                // session's MDateFormat, and Page_Load later converts the label text back again.
                lbl_StartDate.Text = DateTime.Parse(dtMonthClosure.Rows[0]["MonthClosure_StartDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            }
            if (dtMonthClosure.Rows[0]["MonthClosure_EndDate"] != DBNull.Value) {
                lbl_EndDate.Text = DateTime.Parse(dtMonthClosure.Rows[0]["MonthClosure_EndDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            }
            if (dtMonthClosure.Rows[0]["MonthClosure_ClosingDate"] != DBNull.Value) {
                lbl_ClosedDate.Text = DateTime.Parse(dtMonthClosure.Rows[0]["MonthClosure_ClosingDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            }
        }
        // Convert.ToInt16 throws FormatException if no row gave the level label a value, so a
        // closure id with no record fails here.
        gstrLevels = rptcommon.getNodes(Convert.ToInt16(lbl_LevelId.Text), Convert.ToString(Session["LevelRights"]));
    }
    /// <summary>
    /// Runs the payroll step for this closure. inType "Process" marks the closure as processed
    /// afterwards, and "Preview" redirects to the preview page; strEmployees is the employee XML
    /// built by the caller. Errors are shown as a browser alert rather than thrown.
    /// </summary>
    public void PayrollProcess(string inType, string strEmployees)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            string strStartDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_StartDate.Text);
            string strEndDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_EndDate.Text);
            // Parsing both dates here makes an unreadable label fail inside the try, so it turns
            // into an alert instead of an unhandled error.
            DateTime dtStartDate = DateTime.Parse(strStartDate);
            DateTime dtEndDate = DateTime.Parse(strEndDate);
            DataSet dsEmployee = new DataSet();
            DataTable dtEmployee = new DataTable();
            int IsProcessCompletedVar = 0;
            // The current flag goes to the employee call along with inType, so the data layer
            // knows whether this closure has already been processed.
            IsProcessCompletedVar = objMonthClosure.CheckMonthClosureProcessFlag(MonthCloseID);

            objEmployeeEventData.Select_EmployeeDetailsForMonthClosure(strEndDate, gstrLevels, Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(lbl_LevelId.Text), MonthCloseID, gintUserId, IsProcessCompletedVar, inType, strEmployees, "", "");
            if (inType == "Process")
            {
                // Setting the flag only after the employee call succeeds means a failure leaves
                // the closure open to processing again.
                objMonthClosure.UpdateMonthClosureProcessFlag(MonthCloseID);
            }
            else if (inType == "Preview")
            {
                Response.Redirect("TA_UI_Transactions_MonthClosurePreview.aspx?MonthClose_Id=" + MonthCloseID);
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = string.Empty;
            string strMsg = "<script language='javascript' type='text/javascript'>";
            // The exception text is put straight inside a single-quoted JavaScript string.
            strMsg += "alert('" + ex.Message + "');";
            strMsg += "</script>";
            RegisterStartupScript("setScript", strMsg);
        }
    }

    /// <summary>
    /// Turns an "H:M" string into total minutes, for example "08:30" gives 8*60+30 = 510. A string
    /// without a colon throws IndexOutOfRangeException, and non-numeric parts, or parts outside the
    /// short range, make short.Parse throw.
    /// </summary>
    public double ConvertHoursMinsToMinutes(string inHoursMins)
    {
        int totalMinutes = 0;
        int hours = 0;
        int mins = 0;
        string[] strTimeSplit = inHoursMins.Split(':');
        hours = (short.Parse(strTimeSplit[0]));
        mins = (short.Parse(strTimeSplit[1]));
        totalMinutes = (hours * 60) + mins;

        return double.Parse(totalMinutes.ToString());
    }
    /// <summary>
    /// Formats minutes as "HH:MM", for example 510 gives "08:30". Hours are padded to at least two
    /// digits but not capped, so 6000 gives "100:00".
    /// </summary>
    public string TimeFormat(double TotMins)
    {
        string strtime = string.Empty;
        double dHrs = Math.Floor(TotMins / 60);
        double dMins = TotMins % 60;
        int inHrs = Convert.ToInt32(dHrs);
        int inMins = Convert.ToInt32(dMins);
        // Convert.ToInt32 rounds, so fractional minutes can round up to 60. For 119.6, dHrs is 1
        // and dMins is 59.6, which rounds to 60; this branch then gives 0 minutes and 2 hours, so
        // the result is "02:00" and not "01:60".
        if (Convert.ToInt32(dMins) >= 60)
        {
            inMins = Convert.ToInt32(dMins) % 60;
            inHrs = inHrs + (Convert.ToInt32(dMins) / 60);
        }
        strtime = inHrs.ToString("00") + ":" + inMins.ToString("00");
        return strtime;
    }
    /// <summary>
    /// Returns the employee's shift for the given day. A temporary shift wins over the permanent
    /// one, and 0 is returned when neither query gives a non-empty first cell. Both queries run
    /// every time, and a non-integer cell makes int.Parse throw.
    /// </summary>
    private int GetShiftId(string strEmployee, DateTime dtmDate)
    {
        int intShiftID = 0;
        DataTable dtbl;
        dtbl = new DataTable();
        dtbl = objShiftExchangeEventData.SelectTemporaryShiftId(strEmployee, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
        DataTable dtbl2;
        dtbl2 = new DataTable();
        dtbl2 = objShiftExchangeEventData.SelectPermanentShiftId(strEmployee, dtmDate.Year.ToString(), dtmDate.Month.ToString(), dtmDate.Day.ToString());
        if ((dtbl.Rows.Count > 0) && (dtbl.Rows[0][0]!=DBNull.Value) && (dtbl.Rows[0][0].ToString() != string.Empty))
        {
            intShiftID = int.Parse(dtbl.Rows[0][0].ToString());
        }
        // The permanent shift is used only when no temporary shift was found, which the intShiftID
        // == 0 test enforces.
        if ((intShiftID == 0) && (dtbl2.Rows.Count > 0) && (dtbl2.Rows[0][0] != DBNull.Value) && (dtbl2.Rows[0][0].ToString() != string.Empty))
        {
            intShiftID = int.Parse(dtbl2.Rows[0][0].ToString());
        }
        return intShiftID;
    }
    /// <summary>
    /// Same minutes-to-"HH:MM" arithmetic as TimeFormat, including the carry when rounded minutes
    /// reach 60; the "00:00" starting value is always replaced.
    /// </summary>
    public string ConvertMinutesToHoursMins(double inTotalMinutes)
    {
        string strHoursMins = "00:00";

        double dHrs = Math.Floor(inTotalMinutes / 60);
        double dMins = inTotalMinutes % 60;
        int inHrs = Convert.ToInt32(dHrs);
        int inMins = Convert.ToInt32(dMins);
        if (Convert.ToInt32(dMins) >= 60)
        {
            inMins = Convert.ToInt32(dMins) % 60;
            inHrs = inHrs + (Convert.ToInt32(dMins) / 60);
        }
        strHoursMins = inHrs.ToString("00") + ":" + inMins.ToString("00");
        return strHoursMins;
    }
    /// <summary>
    /// Returns 1 when dtmDate is the additional week-off day set for the employee, otherwise 0.
    /// Each returned row names a weekday and an ordinal week, and the matching date is the nth
    /// occurrence of that weekday in dtmDate's month.
    /// </summary>
    public int CheckAdditionalWeekOff(DateTime dtmDate, string EmployeeId)
    {

        DateTime dtmFirstDate;
        string strFirstWeek;
        int inFirstDayOfWeek;

        int inNoofWeek = 0;
        int inStartDay = 0;
        // Stays "NE" unless some row's computed date equals dtmDate; once set to "E" no later row
        // resets it.
        string blnOff = "NE"; //NE - Not Entitled //E - Entitled - Additional WeekOff
        try
        {
            DataTable dtbl = new DataTable();
            dtbl = objMonthClosure.GetAdditionalWeekOff(EmployeeId, dtmDate.ToShortDateString());
            if (dtbl.Rows.Count > 0) {
                foreach (DataRow drw in dtbl.Rows)
                {
                    if (drw["Addl_WeekOff_Day"] != DBNull.Value && drw["Addl_WeekOff_Day"].ToString() != string.Empty)
                    {
                        inStartDay = GetWeekDay(drw["Addl_WeekOff_Day"].ToString());
                    }
                    if (drw["Addl_WeekOff_Week"] != DBNull.Value && drw["Addl_WeekOff_Week"].ToString() != string.Empty)
                    {
                        string sWeeks = Convert.ToString(drw["Addl_WeekOff_Week"]);
                        // Only the five exact English labels give a week number; anything else
                        // gives 0, and such a row is never counted as a match.
                        switch (sWeeks)
                        {
                            case "First Week":
                                inNoofWeek = 1;
                                break;
                            case "Second Week":
                                inNoofWeek = 2;
                                break;
                            case "Third Week":
                                inNoofWeek = 3;
                                break;
                            case "Fourth Week":
                                inNoofWeek = 4;
                                break;
                            case "Fifth Week":
                                inNoofWeek = 5;
                                break;
                            default:
                                inNoofWeek = 0;
                                break;
                        }
                    }
                    if ((inNoofWeek != 0) && (inStartDay != 0))
                    {
                        // The first of dtmDate's month is built as text in month/day/year order
                        // and parsed with the current culture.
                        strFirstWeek = dtmDate.Month + "/01/" + dtmDate.Year;
                        dtmFirstDate = DateTime.Parse(strFirstWeek);
                        string s1 = dtmFirstDate.DayOfWeek.ToString();
                        inFirstDayOfWeek = GetWeekDay(s1);
                        // Days from the first of the month to the first wanted weekday, with
                        // Sunday=1 through Saturday=7. Example: the month starts on Wednesday (4)
                        // and the target is Friday (6): (4 + 7 - 6) % 7 = 5, 7 - 5 = 2, 2 % 7 = 2,
                        // so the first Friday is two days later. When the first day is already the
                        // target, the sum is 7, which gives 0.
                        int diff = (7 - (inFirstDayOfWeek + (7 - inStartDay)) % 7) % 7;
                        // Adds whole weeks for the ordinal; a fifth occurrence that falls in the
                        // next month can never equal a date inside dtmDate's month.
                        DateTime dtmActualEntitleDate = dtmFirstDate.AddDays(diff + (inNoofWeek - 1) * 7);

                        // DateTime equality includes the time of day, and the computed date is at
                        // midnight, so dtmDate must have no time part to match.
                        if (dtmActualEntitleDate == dtmDate)
                        {
                            blnOff = "E";
                        }
                    }
                }
            }
            if(blnOff == "E")
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }
    /// <summary>
    /// Maps English weekday names to Sunday=1 through Saturday=7 and any other string to 0.
    /// DayOfWeek.ToString returns these English enum names whatever the culture, so it works with
    /// CheckAdditionalWeekOff.
    /// </summary>
    public int GetWeekDay(string WeekDayName)
    {

        int WeekDayNumber = 0;

        switch (WeekDayName)
        {
            case "Sunday":
                WeekDayNumber = 1;
                break;
            case "Monday":
                WeekDayNumber = 2;
                break;
            case "Tuesday":
                WeekDayNumber = 3;
                break;
            case "Wednesday":
                WeekDayNumber = 4;
                break;
            case "Thursday":
                WeekDayNumber = 5;
                break;
            case "Friday":
                WeekDayNumber = 6;
                break;
            case "Saturday":
                WeekDayNumber = 7;
                break;

        }

        return WeekDayNumber;
    }
    #region Functions

    /// <summary>
    /// Sets every visible caption from resources for the given culture; grid columns are addressed
    /// by position, so their order in the markup must match the indexes 0 to 16 used here.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_MonthClosure", ci);
        lbl_ClosedDate1.Text = rm.GetString("PayrollProcess_ClosedDate", ci);
        lbl_EndDate1.Text = rm.GetString("PayrollProcess_EndDate", ci);
        lbl_Month1.Text = rm.GetString("PayrollProcess_Month", ci);
        lbl_StartDate1.Text = rm.GetString("PayrollProcess_StartDate", ci);
        lbl_Year1.Text = rm.GetString("PayrollProcess_Year", ci);
        lbl_LevelName1.Text = rm.GetString("LevelDetails_LevelName", ci);
        // The non-breaking-space prefixes only add room between each button's icon and its text.
        btn_Save.Text = "&nbsp&nbsp" + rm.GetString("btn_Process", ci);
        btn_LevelwiseReprocess.Text = "&nbsp" + rm.GetString("btn_LevelwiseReprocess", ci);
        btn_IndividualReprocess.Text = "&nbsp" + rm.GetString("btn_IndividualReprocess", ci);
        btnPreview.Text = "&nbsp&nbsp" + rm.GetString("btn_Preview", ci);
        btn_View.Text = "&nbsp&nbsp" + rm.GetString("btn_View", ci);
        btn_Delete.Text = "&nbsp&nbsp" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text ="&nbsp&nbsp"+ rm.GetString("btn_Back", ci);
        grv_MonthClosure.Columns[0].Caption = rm.GetString("lbl_EmpID", ci);
        grv_MonthClosure.Columns[1].Caption = rm.GetString("lbl_EmpName", ci);
        grv_MonthClosure.Columns[2].Caption = rm.GetString("lbl_P", ci);
        grv_MonthClosure.Columns[2].ToolTip = "Present Days";
        grv_MonthClosure.Columns[3].Caption = rm.GetString("lbl_A", ci);
        grv_MonthClosure.Columns[3].ToolTip = "Absent Days";
        grv_MonthClosure.Columns[4].Caption = rm.GetString("lbl_L", ci);
        grv_MonthClosure.Columns[4].ToolTip = "Leave Days";
        grv_MonthClosure.Columns[5].Caption = rm.GetString("lbl_Off", ci);
        grv_MonthClosure.Columns[5].ToolTip = "Week End Days";
        grv_MonthClosure.Columns[6].Caption = rm.GetString("lbl_LOP", ci);
        grv_MonthClosure.Columns[6].ToolTip = "LOP Days";
        grv_MonthClosure.Columns[7].Caption = rm.GetString("lbl_H", ci);
        grv_MonthClosure.Columns[7].ToolTip = "Holiday";
        grv_MonthClosure.Columns[8].Caption = rm.GetString("lbl_HW", ci);
        grv_MonthClosure.Columns[9].Caption = rm.GetString("lbl_EH", ci);
        grv_MonthClosure.Columns[10].Caption = rm.GetString("lbl_LH", ci);
        grv_MonthClosure.Columns[11].Caption = rm.GetString("lbl_NOT", ci);
        grv_MonthClosure.Columns[12].Caption = rm.GetString("lbl_WOT", ci);
        grv_MonthClosure.Columns[13].Caption = rm.GetString("lbl_HOT", ci);
        grv_MonthClosure.Columns[14].Caption = rm.GetString("lbl_PH", ci);
        grv_MonthClosure.Columns[15].Caption = rm.GetString("lbl_LIH", ci);
        grv_MonthClosure.Columns[16].Caption = rm.GetString("lbl_EOH", ci);
        lbl_Mon_Individual_Reprocess.Text = rm.GetString("lbl_Month_Closure_Individual", ci);
        lbl_PresentDays.Text = rm.GetString("MonthClose_Present", ci);
        lbl_AbsentDays.Text = rm.GetString("MonthClose_Absent", ci);
        lbl_LeaveDays.Text = rm.GetString("MonthClose_LeaveDays", ci);
        lbl_WeeklyOffDays.Text = rm.GetString("MonthClose_WeeklyOffDays", ci);
        lbl_LOPDays.Text = rm.GetString("MonthClose_LOPDays", ci);
        lbl_Holidays.Text = rm.GetString("MonthClose_Holidays", ci);
        lbl_HoursWorked.Text = rm.GetString("MonthClose_HoursWorked", ci);
        lbl_ExtraHours.Text = rm.GetString("MonthClose_ExtraHours", ci);
        lbl_LessHoursWorked.Text = rm.GetString("MonthClose_LessHoursWorked", ci);
        lbl_NormalOT.Text = rm.GetString("MonthClose_NormalOT", ci);
        lbl_WeeklyOffOT.Text = rm.GetString("MonthClose_WeeklyOffOT", ci);
        lbl_HolidayOT.Text = rm.GetString("MonthClose_HolidayOT", ci);
        lbl_PermissionHours.Text = rm.GetString("MonthClose_PermissionHours", ci);
        lbl_LateInHours.Text = rm.GetString("MonthClose_LateInHours", ci);
        lbl_EarlyOutHours.Text = rm.GetString("MonthClose_EarlyOutHours", ci);
    }

    #region "User Rights"
    /// <summary>
    /// The page needs view privilege on rights entry 27 for the user's group, else the user is sent
    /// back to the closure list. The delete button shows only when deletePrv is 1. Any exception
    /// while reading the rights is swallowed, which leaves hasViewRight false and so also
    /// redirects.
    /// </summary>
    private void userrights()
    {
        bool hasViewRight = false;
        try
        {
            ds_Checkuser = objCheckUser.checkRights(27, Convert.ToInt32(Session["userGroup_Id"]), string.Empty);
            // Each guard is checked before the next is read, so a missing table, missing row or
            // null viewPrv counts as no right instead of throwing.
            if (ds_Checkuser != null && ds_Checkuser.Tables.Count > 0 && ds_Checkuser.Tables[0].Rows.Count > 0
                && ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value
                && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                hasViewRight = true;
                btn_Delete.Visible = ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1;
            }

        }
        catch { }

        if (!hasViewRight)
        {
            Response.Redirect("TA_UI_Transactions_MonthClosure.aspx");
        }

    }
    #endregion
    #region "Function to display Grid"
    /// <summary>
    /// Queries the grid rows for the closure, binds them and stores the DataSet in Session, where
    /// Page_Load picks it up on later requests. Export buttons are enabled only when the first
    /// table has rows; an empty table shows the no-records message, and a DataSet with no tables
    /// does neither.
    /// </summary>
    private void BindingMonthClosureGrid(int monthClosureId, int levelId, string strStartDate, string strEndDate, string closedDate)
    {
        DataSet ds = objMonthClosure.SelectMonthClosureDetailsForModifyGrid(monthClosureId, levelId, strStartDate, strEndDate, closedDate);

        grv_MonthClosure.DataSource = ds;
        Session["MonthClosure"] = ds;
        
        grv_MonthClosure.DataBind();
        
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count == 0)
            {
                Message(rm.GetString("Alert_Norecordsfound", ci));
                
            }
            else
            {
                btnExport.Enabled = true;
                btnExportPdf.Enabled = true;
            }
        }
        // The legend is shown after every bind, whether or not rows came back.
        legends.Style.Add("display", "block");
    }
    #endregion
    #endregion Functions

    
    #region Control_Events
    /// <summary>
    /// Runs payroll processing only while the closure's process flag is 0; an already processed
    /// closure just gets a message. Open discrepancies send the user to the discrepancy grid, and a
    /// non-empty result from the employee check stops processing and shows that text.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
       
        lblMessage.Text = string.Empty;
        string strDate;
        strDate = string.Empty;
        DataTable dtbl = new DataTable();
        int IsProcessCompletedVar=0;
        IsProcessCompletedVar= objMonthClosure.CheckMonthClosureProcessFlag(MonthCloseID);
        if(IsProcessCompletedVar==0){
            // Uses the dates Page_Load converted; rows in the result are discrepancies that must
            // be closed before processing.
            dtbl = objMonthClosure.GetDiscrepanciesForPayroll(strStartDate, strEndDate,gstrLevels , Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
            if (dtbl.Rows.Count == 0) {
                try
                {
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    strStartDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_StartDate.Text);
                    strEndDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_EndDate.Text);
                    DateTime dtStartDate = DateTime.Parse(strStartDate);
                    DateTime dtEndDate = DateTime.Parse(strEndDate);
                    DataSet ds_EmployeeList = new DataSet();
                    // Builds a table named ReprocessEmployees with one string column EmployeeId
                    // and no rows, and serializes it to XML; that XML is passed to both the count
                    // check and PayrollProcess.
                    DataTable dt_EmployeeList = new DataTable("ReprocessEmployees");
                    DataColumn colEmployeeId = new DataColumn();
                    colEmployeeId.DataType = System.Type.GetType("System.String");
                    colEmployeeId.ColumnName = "EmployeeId";

                    dt_EmployeeList.Columns.Add(colEmployeeId);
                    ds_EmployeeList.Tables.Add(dt_EmployeeList);
                    StringWriter sw = new StringWriter();
                    ds_EmployeeList.Tables[0].WriteXml(sw);
                    string strValue = string.Empty;
                    // The count check is chosen by the session language; for a language other than
                    // these two, strValue stays empty and processing goes ahead without the check.
                    if (Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_EN")
                    {
                        strValue = objMonthClosure.ProcessDataCountEmployees(gstrLevels, dtStartDate, dtEndDate, sw.ToString(), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
                    }
                    else if (Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_AR")
                    {
                        strValue = objMonthClosure.ProcessDataCountEmployees_Arabic(gstrLevels, dtStartDate, dtEndDate, sw.ToString(), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
                    }
                    // An empty string from the check means processing may continue; any other text
                    // is shown to the user as the reason to stop.
                    if (strValue == string.Empty)
                    {
                        PayrollProcess("Process", sw.ToString());
                        Message(rm.GetString("Msg_DatahasbeenProcessedforPayroll", ci));
                    }
                    else
                    {
                        Message(strValue);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Message(ex.Message);
                }

            }
            else if (dtbl.Rows.Count > 0) {
                lblMessage.Text = rm.GetString("Alert_ClosealltheDiscrepanciestoprocesstheData", ci);
                // The query string carries the converted dates, the level and the closure id so
                // the discrepancy grid can open on the same range.
                Response.Redirect("TA_UI_Transactions_PayrollProcessGrid.aspx?StartDate=" + strStartDate + "&EndDate=" + strEndDate + "&LevelID=" + Convert.ToInt16(lbl_LevelId.Text) + "&MonClosureId=" + MonthCloseID);
                return;

            }
        }
        else
        {
            Message(rm.GetString("Msg_DatahasalreadybeenProcessed", ci));
        }
        
        
        }
    /// <summary>
    /// Same discrepancy and employee checks as btn_Save_Click but without checking the process
    /// flag, so a preview can be run before or after processing. Success ends in PayrollProcess
    /// redirecting to the preview page, and exceptions here are swallowed with no message.
    /// </summary>
    protected void btnPreview_Click(object sender, EventArgs e)
    {
        lblMessage.Text = string.Empty;
        string strDate;
        strDate = string.Empty;
        DataTable dtbl = new DataTable();
        dtbl = objMonthClosure.GetDiscrepanciesForPayroll(strStartDate, strEndDate, gstrLevels, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
        if (dtbl.Rows.Count == 0) {

            try
            {

                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strStartDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_StartDate.Text);
                strEndDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_EndDate.Text);
                DateTime dtStartDate = DateTime.Parse(strStartDate);
                DateTime dtEndDate = DateTime.Parse(strEndDate);
                DataSet ds_EmployeeList = new DataSet();
                DataTable dt_EmployeeList = new DataTable("ReprocessEmployees");
                DataColumn colEmployeeId = new DataColumn();
                colEmployeeId.DataType = System.Type.GetType("System.String");
                colEmployeeId.ColumnName = "EmployeeId";

                dt_EmployeeList.Columns.Add(colEmployeeId);
                ds_EmployeeList.Tables.Add(dt_EmployeeList);
                StringWriter sw = new StringWriter();
                ds_EmployeeList.Tables[0].WriteXml(sw);
                string strValue = string.Empty;
                if (Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_EN")
                {
                    strValue = objMonthClosure.ProcessDataCountEmployees(gstrLevels, dtStartDate, dtEndDate, sw.ToString(), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
                }
                else if (Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_AR")
                {
                    strValue = objMonthClosure.ProcessDataCountEmployees_Arabic(gstrLevels, dtStartDate, dtEndDate, sw.ToString(), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
                }
                if (strValue == string.Empty)
                {
                    PayrollProcess("Preview", sw.ToString());
                }
                else
                {
                    Message(strValue);
                    return;
                }
            }
            catch { }
        }
        else
        {
            if (dtbl.Rows.Count > 0)
            {
                lblMessage.Text = rm.GetString("Alert_ClosealltheDiscrepanciestopreviewtheData", ci);
                Response.Redirect("TA_UI_Transactions_PayrollProcessGrid.aspx?StartDate=" + strStartDate + "&EndDate=" + strEndDate + "&LevelID=" + Convert.ToInt16(lbl_LevelId.Text) + "&MonClosureId=" + MonthCloseID);
            }
        }
    }
    /// <summary>
    /// Reruns processing for a closure that has already been processed; a flag of 0 means the user
    /// must use Process first. After the same discrepancy and employee checks it clears the stored
    /// payroll leave details for this closure and then runs PayrollProcess with "Process" again.
    /// </summary>
    protected void btn_Reprocess_Click(object sender, EventArgs e)
    {
        lblMessage.Text = string.Empty;
        DataTable dtbl = new DataTable();
        try
        {
            int IsProcessCompletedVar = 0;
            IsProcessCompletedVar = objMonthClosure.CheckMonthClosureProcessFlag(MonthCloseID);
            if (IsProcessCompletedVar == 0)
            {
                Message(rm.GetString("Msg_CannotReProcessClickProcessButtontotheprocesstheData", ci));
                return;
            }

            dtbl = objMonthClosure.GetDiscrepanciesForPayroll(strStartDate, strEndDate, gstrLevels, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
            if (dtbl.Rows.Count == 0) {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strStartDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_StartDate.Text);
                strEndDate = objcls_Common.DateConvertion(gstrDateFormat, lbl_EndDate.Text);
                DateTime dtStartDate = DateTime.Parse(strStartDate);
                DateTime dtEndDate = DateTime.Parse(strEndDate);
                DataSet ds_EmployeeList = new DataSet();
                DataTable dt_EmployeeList = new DataTable("ReprocessEmployees");
                DataColumn colEmployeeId = new DataColumn();
                colEmployeeId.DataType = System.Type.GetType("System.String");
                colEmployeeId.ColumnName = "EmployeeId";

                dt_EmployeeList.Columns.Add(colEmployeeId);
                ds_EmployeeList.Tables.Add(dt_EmployeeList);
                StringWriter sw = new StringWriter();
                ds_EmployeeList.Tables[0].WriteXml(sw);
                string strValue = string.Empty;
                if (Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_EN")
                {
                    strValue = objMonthClosure.ProcessDataCountEmployees(gstrLevels, dtStartDate, dtEndDate, sw.ToString(), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
                }
                else if (Convert.ToString(Session["Session_ActiveLanguage"]) == "Resources.Resource_AR")
                {
                    strValue = objMonthClosure.ProcessDataCountEmployees_Arabic(gstrLevels, dtStartDate, dtEndDate, sw.ToString(), Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(lbl_LevelId.Text));
                }
                if (strValue == string.Empty)
                {
                    // The clear runs before the new run so the fresh process writes its leave
                    // details for this closure from scratch.
                    objMonthClosure.DeletePayrollLeaveDetails(MonthCloseID);
                    PayrollProcess("Process", sw.ToString());
                    Message(rm.GetString("Msg_DatahasbeensuccessfullyReprocessed", ci));
                }
                else
                {
                    Message(strValue);
                    return;
                }
            }
            else if (dtbl.Rows.Count > 0) {
                lblMessage.Text = rm.GetString("Alert_ClosealltheDiscrepanciestoprocesstheData", ci);
                Response.Redirect("TA_UI_Transactions_PayrollProcessGrid.aspx?StartDate=" + strStartDate + "&EndDate=" + strEndDate + "&LevelID=" + Convert.ToInt16(lbl_LevelId.Text) + "&MonClosureId=" + MonthCloseID);
                return;

            }
        }
        catch (Exception ex)
        {
            // Exceptions are written straight into the response output instead of going through
            // Message.
            Response.Write(ex.ToString());
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_MonthClosure.aspx");
    }
    /// <summary>
    /// Deletes the closure for the current user id, then shows an alert and leaves the page with
    /// location.replace, which takes the viewed record's page out of the browser history so Back
    /// does not return to it.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        objMonthClosure.DeleteMonthCloureDetails(MonthCloseID.ToString(), gintUserId);
        string strMsg1 = "";
        strMsg1 += "<script language='javascript'>";
        strMsg1 += "alert('" + rm.GetString("Alert_MonthClosureDatahasbeendeletedsuccessfully", ci) + "');";
        strMsg1 += "location.replace('TA_UI_Transactions_MonthClosure.aspx');";
        strMsg1 += "</script>";
        Page.RegisterStartupScript("AlertDelete", strMsg1);
    }
    /// <summary>
    /// Only reports that the closure must be processed first. Page_Load adds the popup onclick only
    /// when the flag is non-zero, and that script returns false, so this handler runs only in the
    /// unprocessed case.
    /// </summary>
    protected void btn_IndividualReprocess_Click(object sender, EventArgs e)
    {
        lblMessage.Text = string.Empty;
        int IsProcessCompletedVar = 0;
        IsProcessCompletedVar = objMonthClosure.CheckMonthClosureProcessFlag(MonthCloseID);
        if (IsProcessCompletedVar == 0)
        {
            Message(rm.GetString("Msg_CannotReProcessClickProcessButtontotheprocesstheData", ci));
            return;
        }
    }
    /// <summary>
    /// Shows the grid and rebinds it from the database with the closure dates converted in
    /// Page_Load.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        if (grv_MonthClosure.Visible == false)
        {
            grv_MonthClosure.Visible = true;
        }
        lblMessage.Text = string.Empty;
        BindingMonthClosureGrid(MonthCloseID, Convert.ToInt32(lbl_LevelId.Text), strStartDate, strEndDate,closedDate);
    }
    #endregion Control_Events


    #region Gridview_Events
    /// <summary>
    /// Paging sets the new index before rebinding, so the data bound afterwards is shown on the
    /// chosen page.
    /// </summary>
    protected void grv_MonthClosure_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grv_MonthClosure.PageIndex = e.NewPageIndex;
        BindingMonthClosureGrid(MonthCloseID, Convert.ToInt32(lbl_LevelId.Text),strStartDate,strEndDate,closedDate);
    }
    /// <summary>
    /// Editing and canceling do not change any data; they only reload the grid from the database.
    /// </summary>
    protected void grv_MonthClosure_RowEditing(object sender, GridViewEditEventArgs e)
    {
        BindingMonthClosureGrid(MonthCloseID, Convert.ToInt32(lbl_LevelId.Text), strStartDate, strEndDate, closedDate);
    }
    protected void grv_MonthClosure_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        BindingMonthClosureGrid(MonthCloseID, Convert.ToInt32(lbl_LevelId.Text), strStartDate, strEndDate, closedDate);
    }
    protected void grv_MonthClosure_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

    }
    #endregion Gridview_Events

    /// <summary>
    /// Exports the month-closure grid as Excel or PDF, landscape A4, with the translated month and
    /// year in the file name and page header. The format comes from the clicked LinkButton's
    /// CommandName: "excel" writes XLSX, "pdf" writes PDF, and any other name writes nothing. A
    /// sender that is not a LinkButton makes the cast throw.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {

        LinkButton lnkTarget = (LinkButton)sender;
        // The exporter finds the grid by its ID and exports the data source Page_Load reattached
        // from Session.
        ASPxGridViewExporter1.GridViewID = "grv_MonthClosure";
        ASPxGridViewExporter1.FileName = "Month Closure " + lbl_Month.Text + " " + lbl_Year.Text;
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 30;
        ASPxGridViewExporter1.RightMargin = 30;
        ASPxGridViewExporter1.MaxColumnWidth = 200;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A4;

        ASPxGridViewExporter1.PageHeader.Center = "Month Closure " + lbl_Month.Text + " " + lbl_Year.Text;


        switch (lnkTarget.CommandName)
        {

            case "excel":

                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":

                ASPxGridViewExporter1.WritePdfToResponse();
                break;
        }

    }
}
