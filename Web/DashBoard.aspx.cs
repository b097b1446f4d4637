using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Resources;
using System.Threading;
using System.Configuration.Provider;
using System.Drawing;
using System.Web.Configuration;
using Microsoft.Win32;
using System.IO;


public partial class DashBoard : Base.BasePage
{    
    #region Page Init
    
    #region Variable Declaration
    
    /// <summary>
    /// Shared helper used by Page_Load, UTCDatetimeProjectLoad, getReport, ExportXLPDF and LoadNews
    /// for the menu call, the license lookup, the time-zone time, date conversion and news rows.
    /// GenerateMenu and CheckMandatoryPage create their own local instances instead of using this
    /// one.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Used only by lbtn_logout_Click, which passes it the employee code id before the matching
    /// cache entry is removed.
    /// </summary>
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    userRightsEventData objUserRight = new userRightsEventData();
    Dashboard objDash = new Dashboard();
    DataSet dstAttendance = new DataSet();
    /// <summary>
    /// Runs the recent-punches stored procedure through GetDatSet, with a Hashtable of named
    /// parameters, in LoadRecentEntryPunches.
    /// </summary>
    GetReports objReport = new GetReports();
    /// <summary>
    /// Second instance of the same report class; ExportXLPDF uses it for every Excel query
    /// (SelectAbsent, SelectLeave, SelectMonthlyAttendanceReport and the rest).
    /// </summary>
    GetReports rptEmp = new GetReports();
    /// <summary>
    /// getNodes on this object combines parentLevelId and the LevelRights string into the Level
    /// value that every report URL and export query carries.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// intIndividualUser holds the result of CheckIndividualUser; a value of 1 or more hides the
    /// organisation filter and makes reports send EmployeeCodeId as empid. payrollConfig is set on
    /// every request from the license check, and only the value 1 sends leave and permission
    /// redirects to the _Angler pages.
    /// </summary>
    int intIndividualUser, payrollConfig;
    /// <summary>
    /// Rebuilt from the session language at the start of Page_Load and again in each RowDataBound
    /// and OnDataBound handler, because page fields start empty on every request.
    /// </summary>
    System.Resources.ResourceManager rm;
    /// <summary>
    /// Supplies CheckIndividualUser for the individual-user flag and checkRights for the view-right
    /// test in UserRightsFromID.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Taken from the current thread culture, not from the session language. The language only
    /// chooses which resource set rm reads, while ci chooses the culture passed to every GetString
    /// call.
    /// </summary>
    System.Globalization.CultureInfo ci;

    /// <summary>
    /// Shift id appended to every sanction redirect. It is filled from the Shift query value on
    /// first load, or from a non-"All" dropdown choice on any request, and stays empty otherwise.
    /// </summary>
    string SelectedShift = string.Empty;
    /// <summary>
    /// Set only on first load from the From_Date query value. When it is not empty it overwrites
    /// both date boxes, so a link that carries From_Date opens the dashboard on that day.
    /// </summary>
    string From_Date = string.Empty;
    /// <summary>
    /// Filled from the LevelId query value in Page_Load, or from Session parentLevelId in
    /// imgbtnSearch_Click when that query value is present.
    /// </summary>
    string LevelId = string.Empty;
    /// <summary>
    /// Collects the marquee HTML in LoadNews before it is assigned to litLeftNews.
    /// </summary>
    string marqText = string.Empty;
    /// <summary>
    /// Employee auto id passed to several export queries as a number. It stays "0" unless
    /// ExportXLPDF finds ReportsBasedOn set to something other than "False", so it must always hold
    /// digits for Convert.ToInt64 and ToInt32 to succeed.
    /// </summary>
    string strEmpAutoId = "0";
    #endregion Variable Declaration

    #region Page Init Events

    /// <summary>
    /// Runs on every request, with first-load work and postback work interleaved. Later steps read
    /// values that earlier ones write: LevelRights must be set before fillShift and the org-level
    /// lookup, and rm and ci before LoadStrings and fillShift. The order of the blocks below
    /// therefore matters.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page's own load logic runs before anything here, so any Session values it
        // prepares are already available below.
        base.Page_Load(sender, e);

        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The ResourceManager's base name is the session language value itself, and its resources
        // load from the App_GlobalResources assembly. GetString returns null for a key that is
        // missing, and a null shows as empty text in labels.
        rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Control texts, the validation script and the default dates are set only on the first
        // GET. On postbacks the controls keep their posted and view-state values.
        if (!Page.IsPostBack)
        {
            // The license-expiry alert is shown only on first load, so it is not repeated on every
            // postback.
            CheckDemoVersion();

            News.Visible = false;
            // The page starts in the Bootstrap board mode; btnGridView_Click and
            // btnDashBoard_Click switch this value later.
            ViewState["Board"] = "Bootstrap";
            // Creates the key with an empty value, so later reads of SessionDashboardType get a
            // string instead of null.
            if (Session["SessionDashboardType"] == null)
            {
                Session.Add("SessionDashboardType", "");
            }

            // Reset to "No" on each fresh load. LoadLeave, LoadOnduty and LoadPermission set it to
            // "Yes" just before they redirect to the sanction pages.
            Session["isDashBoard"] = "No";
            objCommon.menu("Dashboard", "179");
           
            // Needs rm and ci from the lines above; every label, tooltip and tab title text comes
            // from this call.
            LoadStrings(ci);

            #region Set Validation Message

            // Builds one inline script that passes localized alert texts to client functions. The
            // arguments are positional, so the order of the GetString calls must match the
            // parameter order of MaxLengthh, SetAlertMessages and SetAlertCheckDate.
            String strMDYDate = "";
            strMDYDate += "<script language='javascript'>";
            strMDYDate = strMDYDate + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

            // Three messages, in this order: missing from date, missing to date, missing shift
            // date.
            strMDYDate += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" +
               rm.GetString("Alert_Selectshiftdate", ci) + "');";

            // Sixteen date and time messages in a fixed order. Alert_PleaseentervalidDateandTime,
            // Alert_Invalidvalueforhours and Alert_Invalidvalueforminites each appear twice, so
            // any change to this list must keep every text in the position the client function
            // reads.
            strMDYDate += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) +
               "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) +
               "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) +
               "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) +
               "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) +
               "','" +
               rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

            strMDYDate += "</script>";

            // Page.RegisterStartupScript keeps only the first script registered under a given key.
            // LoadDash later registers its tab script under the same "SetAlertMessages" key, so on
            // first load this validation script is emitted and the tab script is dropped; on
            // postbacks only the tab script appears.
            Page.RegisterStartupScript("SetAlertMessages", strMDYDate);

            #endregion Set Validation Message
        }

        // To check whether the page is exist in license or not
        payrollConfig = objCommon.CheckPageExistsInLicense(185);

        // Runs on every request, before the first-load branches. It copies the posted tab choices
        // into Session and writes the script that reopens those tabs.
        LoadDash();

        // The export frame's src is cleared on every request; getReport clears it the same way
        // when a count is zero.
        exportData.Attributes.Add("src", "");

        // A request without a session language is sent to Index.aspx. Response.Redirect(url) ends
        // the response, so nothing after it runs for that request.
        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("Index.aspx");
        }
        // Any URL stored in SanctionUrl takes priority over the dashboard: every request is
        // forwarded there while the key is set.
        if (Session["SanctionUrl"] != null)
        {
            Response.Redirect(Session["SanctionUrl"].ToString());
        }

        // Always true at this point, because the redirect above has already ended the response
        // when the language was missing.
        if (Session["Session_ActiveLanguage"] != null)
        {
            lang = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;

            userRightsEventData selEventData = new userRightsEventData();
            DataSet dsRights = new DataSet();
            // Reads the level rights of the user group; Convert.ToInt32 gives 0 when userGroup_Id
            // is missing.
            dsRights = selEventData.SelectLevelRights(Convert.ToInt32(Session["userGroup_Id"]));
            // Defaults to "0" and is replaced only when the first row has a non-null LevelId. This
            // way fillShift, getOrgLevelUpdated and getNodes always receive a string.
            Session["LevelRights"] = "0";
            if ((dsRights != null) && (dsRights.Tables.Count > 0) && (dsRights.Tables[0].Rows.Count > 0) && (dsRights.Tables[0].Rows[0]["LevelId"] != DBNull.Value))
            {
                String strLevelrights = Convert.ToString(dsRights.Tables[0].Rows[0]["LevelId"]);
                Session["LevelRights"] = strLevelrights;
            }

            // Sets the year-setting Session values and the shared ActiveYearSetting cache entry on
            // every request.
            GenerateMenu();
            // Recomputes Session CheckMandatoryPage on every request, using the ViewState copy
            // after the first lookup.
            CheckMandatoryPage();
        }

        // Passes the session's IDateFormat to the client through Hidden1, so client-side date
        // checks can read it.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        if (!Page.IsPostBack)
        {
            // Organisation levels are fetched only when UserGroupName is known; otherwise an empty
            // DataSet is stored. Session OrgLevels therefore holds a DataSet after every first
            // load.
            cls_master_levels clsLevels = new cls_master_levels();
            DataSet dsGetLevels = new DataSet();
            if (Session["UserGroupName"] != null)
            {
                dsGetLevels = clsLevels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
            }

            Session["OrgLevels"] = dsGetLevels;

            // On first load the box is empty, so both dates default to today. Converting the
            // short-date string back to a DateTime strips the time, and the result is formatted
            // with MDateFormat, which must be set or ToString on the null Session value throws.
            if (txtFrom.Text == "")
            {
                txtFrom.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
                // Stores the default from date in Session; txtTo is not stored.
                Session["txtFromDate"] = txtFrom.Text;
                txtTo.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
                lbldisplayShiftDate.Text = txtFrom.Text;
            }

            // Runs after LevelRights is set above, because the shift lookup is filtered by it.
            fillShift();

            // Query values are read after fillShift, so SelectedShift and From_Date are applied by
            // the steps below rather than during the list fill.
            if ((Request.QueryString["Shift"]) != null)
                SelectedShift = Convert.ToString(Request.QueryString["Shift"]);

            if ((Request.QueryString["From_Date"]) != null)
                From_Date = Convert.ToString(Request.QueryString["From_Date"]);


        }
        // From_Date is set only on a first load that carries that query value. Both boxes get the
        // same day, because every count and report on this page covers one date.
        if (From_Date != String.Empty)
        {
            txtFrom.Text = Convert.ToDateTime(From_Date).ToString(Convert.ToString(Session["MDateFormat"]));
            txtTo.Text = Convert.ToDateTime(From_Date).ToString(Convert.ToString(Session["MDateFormat"]));
        }
        if (Request.QueryString["LevelId"] != null)
            LevelId = Convert.ToString(Request.QueryString["LevelId"]);

        // Index 0 is the "All" item added by fillShift, so only a real shift choice replaces
        // SelectedShift.
        if (ddlShift.SelectedIndex > 0)
            SelectedShift = ddlShift.SelectedItem.Value;

        // Writes SelectedShift into the Value of whichever item is currently selected.
        if (SelectedShift != String.Empty)
            ddlShift.SelectedItem.Value = SelectedShift;

        if (!Page.IsPostBack)
        {


            // "Yes" shows the filter and dashboard rows and hides the landing row. Any other
            // value, including a missing key, shows the landing row and lblDemo with the text
            // CheckDemoVersion gave it.
            if (Convert.ToString(Session["IsDashboardEnable"]) == "Yes")
            {
                trFiller.Visible = true;
                trFilterShowHide.Visible = true;
                trDashboard.Visible = true;
                trLanding.Visible = false;
            }
            else
            {

                lblDemo.Visible = true;
                trDashboard.Visible = false;
                trFiller.Visible = false;
                trFilterShowHide.Visible = false;
                trLanding.Visible = true;
            }
            // Loads the dashboard counts and grids once per first load; searches and Timer1_Tick
            // call it again on postbacks.
            LoadDashBoardDetails();
        }

        // Convert.ToString of a missing ViewState entry is "", so the individual-user lookup runs
        // once per page and later postbacks reuse the stored int.
        if (Convert.ToString(ViewState["Dash_IndividualUser"]) == "")
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["Dash_IndividualUser"] = intIndividualUser;
        }
        else
        {
            intIndividualUser = Convert.ToInt32(ViewState["Dash_IndividualUser"]);
        }

        // Individual users see neither the organisation filter nor the shift-allocation link.
        if (intIndividualUser >= 1)
        {
            OrgFilter.Visible = false;
            lnkbtnshiftNotAllocation.Visible = false;
        }
        else
        {
            OrgFilter.Visible = true;
            lnkbtnshiftNotAllocation.Visible = true;
        }
        
        // A fixed alert is shown when LateEmailSave is set. Both registrations below use the key
        // "Alert", so at most one alert is emitted even when LateEmailSaves is also set.
        if (Convert.ToString(Session["LateEmailSave"]) != string.Empty)
        {
            if (Convert.ToString(Session["LateEmailSaves"]) != string.Empty)
            {

                String strJavaScript = "<script language='javascript'>";
                strJavaScript += "alert('Reason Save successfully');";
                strJavaScript += "</script>";

                Page.RegisterStartupScript("Alert", strJavaScript);
            }
            String strJavaScripts = "<script language='javascript'>";
            strJavaScripts += "alert('Reason Save successfully');";
            strJavaScripts += "</script>";

            Page.RegisterStartupScript("Alert", strJavaScripts);
        }

        // Refreshes the time-zone Session values and CurrentCountryDatetime on every request;
        // LoadRecentEntryPunches falls back to that time when the date box is empty.
        UTCDatetimeProjectLoad();

        // Overwrites any stored photo path with the default image on every request.
        Session["UserImageURL"] = "LoginImage/defaultPhoto.png";
    }

    /// <summary>
    /// Fetches the employee's time-zone row and stores its fields in Session. It then stores the
    /// current time in that zone, formatted with MDateFormat, as CurrentCountryDatetime; when there
    /// is no row, the server's local time is used instead.
    /// </summary>
    private void UTCDatetimeProjectLoad()
    {
        String empID = Convert.ToString(Session["EmployeeId"]);
        org_levelsEventData objData = new org_levelsEventData();
        DataSet ds = new DataSet();

        // For EmployeeId "1" or "admin" the zone name is preset; a row found below still
        // overwrites it.
        if (empID == "1" || empID == "admin")
        {
            Session["TimeZoneName"] = "India";
        }

        // Tables[0] must exist in the result, because its row count is read without a check.
        ds = objData.GetUTCTimeZoneEmployeeCheck(empID);

        Int32 Count = ds.Tables[0].Rows.Count;

        if (Count != 0)
        {
            Session["TimezoneId"] = ds.Tables[0].Rows[0]["TimezoneId"].ToString();
            Session["TimeZoneName"] = ds.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = ds.Tables[0].Rows[0]["TimeZoneDesc"].ToString();
            Session["HoursToBeAdded"] = ds.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = ds.Tables[0].Rows[0]["MinToBeAdded"].ToString();
            DateTime datetimeVal = new DateTime();
            // The hour and minute offsets come from the same row. Convert.ToInt32 throws on
            // DBNull, so the row must carry both values.
            Int32 HoursToBeAdded = Convert.ToInt32(ds.Tables[0].Rows[0]["HoursToBeAdded"]);
            Int32 MinToBeAdded = Convert.ToInt32(ds.Tables[0].Rows[0]["MinToBeAdded"]);

            // The offsets go to TimezoneGetDateTime, and the DateTime it returns is what gets
            // stored below.
            datetimeVal = objCommon.TimezoneGetDateTime(HoursToBeAdded, MinToBeAdded);
            // The pattern appends " HH:mm:ss tt" to the session date format, so the time is
            // written in 24-hour form followed by the AM/PM designator.
            Session["CurrentCountryDatetime"] = datetimeVal.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");
        }
        else
        {
            // With no time-zone row, the server's local clock is stored using the same pattern.
            Session["CurrentCountryDatetime"] = System.DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");
        }
    }
    /// <summary>
    /// Fills every static caption, tooltip and tab title from the resource set for the given
    /// culture. It runs only on first load, so these texts survive postbacks only through the
    /// controls' view state.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lnkbtnshiftNotAllocation.Text = rm.GetString("AllocateShift_Dashboard", ci);
        lblDataFor.Text = rm.GetString("AttendanceData_Dashboard", ci);
        lblPresent.Text = rm.GetString("AttendanceCode_Present", ci);
        lblAbsent.Text = rm.GetString("Dash_Absent", ci);
        lblAppLeave.Text = rm.GetString("Dash_ApprovedLeave", ci);
        lblAppOnduty.Text = rm.GetString("Dash_ApprovedOnDuty", ci);
        lblPunctuality.Text = rm.GetString("Dash_Punctuality", ci);
        lblAttSummary.Text = rm.GetString("Dashboard_AttSum", ci);
        lblAttData.Text = rm.GetString("Dashboard_AttData", ci);
        lblAppData.Text = rm.GetString("Dashboard_AppData", ci);
        lblExcData.Text = rm.GetString("Dashboard_ExcData", ci);
        lblLateEntry.Text = rm.GetString("Dashboard_Late", ci);
        lblEarlyExit.Text = rm.GetString("Dash_EarlyExit", ci);
        // This caption is fixed English text, not a resource lookup, so it does not change with
        // the session language; the chart and grid handlers match the same text.
        lblLessWorked.Text = "Shift Not Allocated";
        lblAppOverTime.Text = rm.GetString("Dash_ApprovedOverTime", ci);
        lblDiscrepancy.Text = rm.GetString("Dash_Discrepancy", ci);
        lblNonProcess.Text = rm.GetString("Dash_NonProcessedRecord", ci);

        // Every Excel image button shares the btn_ExporttoExcel tooltip, and every PDF button
        // shares the Export_To_PDF tooltip.
        ImgPermissionExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgAbsentExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgLeaveExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgOndutyExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgPunctualityExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        imgPresentExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgLateExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgEarlyExitExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgLessHoursWorkedExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgOverTimeExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgDiscrepancyExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci); ;
        ImgPermissionPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgAbsentPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgLeavePDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgOndutyPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgPunctualityPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        imgPresentPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgLatePDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgEarlyExitPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgLessHoursWorkedPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgOverTimePDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgDiscrepancyPDF.ToolTip = rm.GetString("Export_To_PDF", ci);

        lbl_Leave.Text = rm.GetString("LeaveApplication_Leave", ci);
        lbl_Onduty.Text = rm.GetString("Dash_OnDuty", ci);
        lbl_Permission.Text = rm.GetString("Dash_Permission", ci);

        // Three parallel label sets (no suffix, 2 and 1) receive the same leave, on-duty and
        // permission captions.
        lbl_Leave2.Text = rm.GetString("LeaveApplication_Leave", ci);
        lbl_Onduty2.Text = rm.GetString("Dash_OnDuty", ci);
        lbl_Permission2.Text = rm.GetString("Dash_Permission", ci);

        lbl_Leave1.Text = rm.GetString("LeaveApplication_Leave", ci);
        lbl_Onduty1.Text = rm.GetString("Dash_OnDuty", ci);
        lbl_Permission1.Text = rm.GetString("Dash_Permission", ci);

        // The Approved, Forwarded and Pending captions repeat for the leave, on-duty and
        // permission blocks.
        lbl_Lev_Approved.Text = rm.GetString("btn_Approved", ci);
        lbl_Lev_Forwarded.Text = rm.GetString("btn_Forwarded", ci);
        lbl_Lev_Pending.Text = rm.GetString("btn_Pending", ci);

        lbl_OD_Approved.Text = rm.GetString("btn_Approved", ci);
        lbl_OD_Forwarded.Text = rm.GetString("btn_Forwarded", ci);
        lbl_OD_Pending.Text = rm.GetString("btn_Pending", ci);

        lbl_Per_Approved.Text = rm.GetString("btn_Approved", ci);
        lbl_Per_Forwarded.Text = rm.GetString("btn_Forwarded", ci);
        lbl_Per_Pending.Text = rm.GetString("btn_Pending", ci);

        lbl_DashHeader.Text = rm.GetString("Menu_Master_Dashboard", ci);
        lbl_Filter.Text = rm.GetString("lblFilter", ci);
        lblShiftDate.Text = rm.GetString("ShiftDate", ci);
        lbl_ShiftName.Text = rm.GetString("ShiftTiming_ShiftName", ci);
        // The search button text starts with two &nbsp; entities ahead of the localized word.
        btnGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);

        // The titles on the Att_, App_ and Exp_ tab sets become their hover text; each set has a
        // dashboard, a grid and a chart entry.
        Att_Dash.Attributes.Add("title", rm.GetString("Menu_Master_Dashboard", ci));
        Att_Grid.Attributes.Add("title", rm.GetString("Dash_Grid", ci));
        Att_Chart.Attributes.Add("title", rm.GetString("Dash_Chart", ci));

        App_Dash.Attributes.Add("title", rm.GetString("Menu_Master_Dashboard", ci));
        App_Grid.Attributes.Add("title", rm.GetString("Dash_Grid", ci));
        App_Chart.Attributes.Add("title", rm.GetString("Dash_Chart", ci));

        Exp_Dash.Attributes.Add("title", rm.GetString("Menu_Master_Dashboard", ci));
        Exp_Grid.Attributes.Add("title", rm.GetString("Dash_Grid", ci));
        Exp_Chart.Attributes.Add("title", rm.GetString("Dash_Chart", ci));

        lblShiftDate.Text = rm.GetString("ShiftDate", ci);

        #region more...
        // Setting InnerText replaces the anchor's child controls, so the caret li must be added
        // after the text or it would be wiped. The same order is kept for A1 through A12.
        A1.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd7 = new HtmlGenericControl("li");
        dd7.Attributes.Add("class", "fa fa-caret-down");
        A1.Controls.Add(dd7);

        A2.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd1 = new HtmlGenericControl("li");
        dd1.Attributes.Add("class", "fa fa-caret-down");
        A2.Controls.Add(dd1);

        A3.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd2 = new HtmlGenericControl("li");
        dd2.Attributes.Add("class", "fa fa-caret-down");
        A3.Controls.Add(dd2);

        A4.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd3 = new HtmlGenericControl("li");
        dd3.Attributes.Add("class", "fa fa-caret-down");
        A4.Controls.Add(dd3);

        A5.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd4 = new HtmlGenericControl("li");
        dd4.Attributes.Add("class", "fa fa-caret-down");
        A5.Controls.Add(dd4);

        A6.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd5 = new HtmlGenericControl("li");
        dd5.Attributes.Add("class", "fa fa-caret-down");
        A6.Controls.Add(dd5);

        A7.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd6 = new HtmlGenericControl("li");
        dd6.Attributes.Add("class", "fa fa-caret-down");
        A7.Controls.Add(dd6);

        A8.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd8 = new HtmlGenericControl("li");
        dd8.Attributes.Add("class", "fa fa-caret-down");
        A8.Controls.Add(dd8);

        A9.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd9 = new HtmlGenericControl("li");
        dd9.Attributes.Add("class", "fa fa-caret-down");
        A9.Controls.Add(dd9);

        A10.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd10 = new HtmlGenericControl("li");
        dd10.Attributes.Add("class", "fa fa-caret-down");
        A10.Controls.Add(dd10);

        A11.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd11 = new HtmlGenericControl("li");
        dd11.Attributes.Add("class", "fa fa-caret-down");
        A11.Controls.Add(dd11);

        A12.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl dd12 = new HtmlGenericControl("li");
        dd12.Attributes.Add("class", "fa fa-caret-down");
        A12.Controls.Add(dd12);
        #endregion

    }
    #endregion Page Init Events

    /// <summary>
    /// Decides Session CheckMandatoryPage. A MandatoryChecking value of 0 gives "Not Required";
    /// DBNull, any other value, or no rows gives "Required". The lookup result is kept in
    /// ViewState, so it runs once per page.
    /// </summary>
    protected void CheckMandatoryPage()
    {
        cls_Common clsCommon = new cls_Common();
        DataSet dsMandatory = new DataSet();
        // A DataSet stored in ViewState is serialized into the page's hidden state field and
        // rebuilt on each postback, so it is not fetched again.
        if (Convert.ToString(ViewState["MandatoryPageDetails"]) == "")
        {
            dsMandatory = clsCommon.GetCheckMandatory();
            ViewState["MandatoryPageDetails"] = dsMandatory;
        }
        else
        {
            dsMandatory = (DataSet)ViewState["MandatoryPageDetails"];
        }

        // Tables[0] is read without checking the table count, so the lookup must return at least
        // one table whenever it returns a DataSet.
        if (dsMandatory != null && dsMandatory.Tables[0].Rows.Count > 0)
        {
            // The DBNull check comes first, so null values fall to "Required". Convert.ToInt16
            // throws for non-numeric text or values outside -32768..32767.
            if (dsMandatory.Tables[0].Rows[0]["MandatoryChecking"] != DBNull.Value && Convert.ToInt16(dsMandatory.Tables[0].Rows[0]["MandatoryChecking"]) == 0)
            {
                Session["CheckMandatoryPage"] = "Not Required";
            }
            else
            {
                Session["CheckMandatoryPage"] = "Required";
            }
        }
        else
        {
            Session["CheckMandatoryPage"] = "Required";
        }
    }
    /// <summary>
    /// Binds the shift list from a ViewState-cached lookup filtered by user group and level rights.
    /// It relabels the no-shift row and puts an "All" item with value "0" at the top.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objData = new ShiftEvenData();
        DataSet ds = new DataSet();
        if (Convert.ToString(ViewState["Dash_ShiftDetails"]) == "")
        {
            ds = objData.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
            ViewState["Dash_ShiftDetails"] = ds;
        }
        else
        {
            ds = (DataSet)ViewState["Dash_ShiftDetails"];
        }
        // The filter selects the row whose Shift_ShortName is 'NOS'. The edit made through the
        // view writes into the underlying row, so the localized caption is also what ViewState
        // keeps.
        ds.Tables[0].DefaultView.RowFilter = ("Shift_ShortName='NOS'");
        DataView objDataView = ds.Tables[0].DefaultView;
        if (objDataView != null && objDataView.Count > 0)
        {
            objDataView[0]["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
        }
        
        // With no rows the list is not bound, and it holds only the "All" item added below.
        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = ds;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }

        // Inserted after DataBind, because binding clears the existing items. Its value "0" is
        // what report URLs and queries receive as the shift when All is chosen.
        ListItem liItem = new ListItem();
        liItem.Value = "0";
        liItem.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, liItem);
        // Each option gets its own text as its title, so names cut off by the dropdown width still
        // show on hover.
        foreach (ListItem list in ddlShift.Items)
        {
            list.Attributes.Add("title", list.Text);
        }
        if ((Request.QueryString["Shift"]) != null)
            ddlShift.SelectedValue = SelectedShift;
    }
    #region Page Controll Event
    /// <summary>
    /// Loads the active year setting (cached in ViewState) and copies its id, date range and search
    /// start into Session. It also maintains an application-wide cache entry, ActiveYearSetting,
    /// that holds a display text in the form "StartMonth StartYear - EndMonth EndYear".
    /// </summary>
    protected void GenerateMenu()
    {
        // This local hides the field of the same name inside this method.
        cls_Common objCommon = new cls_Common();
        DataSet dsYerSettings = new DataSet();
        string strYear = string.Empty;
        string StartY = string.Empty;
        string EndY = string.Empty;
        string EndM = string.Empty;
        string StartM = string.Empty;

        if (Convert.ToString(ViewState["YearDetails"]) == "")
        {
            dsYerSettings = objCommon.GetYearsetting();
            ViewState["YearDetails"] = dsYerSettings;
        }
        else
        {
            dsYerSettings = (DataSet)ViewState["YearDetails"];
        }
        // When a row exists, Session SearchFromDate holds a DateTime; the else branch below stores
        // a formatted string instead, so code that reads it must accept either.
        if (dsYerSettings.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(dsYerSettings.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(dsYerSettings.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(dsYerSettings.Tables[0].Rows[0]["YearSettingToDate"]);

            StartY = Convert.ToString(dsYerSettings.Tables[0].Rows[0]["StartYear"]);
            EndY = Convert.ToString(dsYerSettings.Tables[0].Rows[0]["EndYear"]);

            StartM = Convert.ToString(dsYerSettings.Tables[0].Rows[0]["StartMonth"]);
            EndM = Convert.ToString(dsYerSettings.Tables[0].Rows[0]["EndMonth"]);

            Session["SearchFromDate"] = Convert.ToDateTime(dsYerSettings.Tables[0].Rows[0]["FromDate"]);
            strYear = StartM + " " + StartY + " - " + EndM + " " + EndY;

            // The cache is shared by all users of the application, not kept per session;
            // Convert.ToString turns a missing entry into "".
            String ActiveYearSetting = Convert.ToString(Context.Cache["ActiveYearSetting"]);

            if ((ActiveYearSetting == null) || (ActiveYearSetting == string.Empty))
            {
                // The sliding expiration equals the session timeout in minutes: with a timeout of
                // 20, the entry lives until 20 minutes pass without access. The absolute
                // expiration is DateTime.MaxValue, and NotRemovable keeps the entry from being
                // dropped under memory pressure.
                TimeSpan ActiveYearSettingExpires = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);

                System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strYear, null,
                                System.DateTime.MaxValue, ActiveYearSettingExpires, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else
            {
                // The entry is replaced only when the stored text differs from the year setting
                // read for this request.
                if (strYear != ActiveYearSetting)
                {
                    TimeSpan ActiveYearSettingExpires = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);

                    System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", strYear, null,
                                System.DateTime.MaxValue, ActiveYearSettingExpires, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }
            }
        }
        else
        {
            // With no year-setting row, the shared entry is reset to an empty string and the
            // search start falls back to today in MDateFormat.
            TimeSpan ActiveYearSettingExpires = new TimeSpan(0, 0, System.Web.HttpContext.Current.Session.Timeout, 0, 0);
            System.Web.HttpContext.Current.Cache.Remove("ActiveYearSetting");

            System.Web.HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null,
                               System.DateTime.MaxValue, ActiveYearSettingExpires, System.Web.Caching.CacheItemPriority.NotRemovable, null);

            Session["SearchFromDate"] = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        }
    }
    /// <summary>
    /// Looks for *.lic files in the LicenseFile folder under the application root;
    /// Directory.GetFiles throws if that folder does not exist.
    /// </summary>
    protected void CheckDemoVersion()
    {
        string[] files = Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
        int Countlic = files.Length;
        if (Countlic > 0)
        {
            // lblDemo is hidden in both branches. Page_Load makes it visible later only when the
            // dashboard is disabled, and it then shows whichever text was set here.
            lblDemo.Visible = false;
            lblDemo.Text = "Welcome<br />" + Convert.ToString(Session["user"]).ToUpper();
            // sExpiryDays is parsed as an int, so a missing value becomes 0 and triggers the
            // expires-today message.
            int DayVal = Convert.ToInt32(Session["sExpiryDays"]);
            string DayDat = Convert.ToString(Session["sExpiryDate"]);
            // Warns only within 0..5 days. For example, 0 gives the "Today" text, 3 gives "within
            // 3 day(s)", and 6 or any negative value shows nothing.
            if (DayVal <= 5 && DayVal >= 0)
            {
                if (DayVal == 0)
                {
                    Message("Your Software License will be expired Today, Please update license On / Before " + DayDat);
                }
                else
                {
                    Message("Your Software License will be expired within " + Convert.ToString(DayVal) + " day(s) , Please update license On / Before " + DayDat);
                }
            }
        }
        else
        {
            lblDemo.Visible = false;
            lblDemo.Text = "Demo Version";
        }
    }
    /// <summary>
    /// Binds grvRecentPunches from Proc_TA_EmployeeRecentPunchesInDashboard for one date: the date
    /// box text, or the session's time-zone date when the box is empty.
    /// </summary>
    private void LoadRecentEntryPunches()
    {
        string fromdate = string.Empty;
        // Convert.ToInt32 gives 0 when EmpAutoID is missing, which takes the individual branch
        // below with EmployeeID 0.
        int EmployeeId = Convert.ToInt32(Session["EmpAutoID"]);

        if (txtFrom.Text != "")
        {
            string tmp = Session["MDateFormat"].ToString();
            // The box text is passed as typed, in the session's display format, without
            // conversion.
            fromdate = Convert.ToString(txtFrom.Text);
        }
        else
        {
            string fmt = Convert.ToString(Session["MDateFormat"]);
            // CurrentCountryDatetime is the string written by UTCDatetimeProjectLoad; it is parsed
            // back and reformatted without the time part.
            fromdate = Convert.ToDateTime(Session["CurrentCountryDatetime"]).ToString(fmt);
        }

        string strEmployeeID = Convert.ToString(Session["UserGroupName"]);

        DataSet dsRecentEntryPunch = new DataSet();

        Hashtable htData = new Hashtable();
        htData.Add("@FromDate", fromdate);
        // Auto id 1 gets tag "A" with no EmployeeID parameter, while every other id gets tag "I"
        // plus its own id, so the procedure must accept both parameter sets.
        if (EmployeeId != 1)
        {
            htData.Add("@tag", "I");
            htData.Add("@EmployeeID", EmployeeId);
        }
        else
        {
            htData.Add("@tag", "A");
        }
        dsRecentEntryPunch = objReport.GetDatSet("Proc_TA_EmployeeRecentPunchesInDashboard", htData);
        grvRecentPunches.DataSource = dsRecentEntryPunch;
        grvRecentPunches.DataBind();
    }

    /// <summary>
    /// Returns true when checkRights finds at least one row granting viewPrv on the given page id
    /// for the current user group; Tables[0] must exist in the result.
    /// </summary>
    private Boolean UserRightsFromID(int pageID)
    {
        DataSet dsRights = new DataSet();
        dsRights = objCheckUser.checkRights(pageID, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (dsRights.Tables[0].Rows.Count == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Enables or disables the Approved, Forwarded and Pending buttons of each category whose flag
    /// is "1"; any other value leaves that category's buttons as they are. Each right is looked up
    /// once and then read back from its own ViewState key.
    /// </summary>
    private void GetSanctionPageRight(string leave, string onduty, string permission)
    {

        bool l = false;
        if (leave == "1")
        {
            // A bool stored in ViewState converts to "True" or "False", so the lookup runs only
            // while the key is absent.
            if (Convert.ToString(ViewState["blLeave"]) == "")
            {
                l = UserRightsFromID(248);
                ViewState["blLeave"] = l;
            }
            else
            {
                l = Convert.ToBoolean(ViewState["blLeave"]);
            }
            EnableDisableLeaveControls(l);
        }
        if (permission == "1")
        {
            bool p;
            if (Convert.ToString(ViewState["blPermission"]) == "")
            {
                p = UserRightsFromID(248);
                ViewState["blPermission"] = p;
            }
            else
            {
                p = Convert.ToBoolean(ViewState["blPermission"]);
            }
            EnableDisablePermissionControls(p);
        }
        if (onduty == "1")
        {
            bool od;
            if (Convert.ToString(ViewState["blOnduty"]) == "")
            {
                od = UserRightsFromID(248);
                ViewState["blOnduty"] = od;
            }
            else
            {
                od = Convert.ToBoolean(ViewState["blOnduty"]);
            }
            EnableDisableOndutyControls(od);
        }
    }
    /// <summary>
    /// Sets all three on-duty status buttons to the same enabled state; the permission and leave
    /// versions below do the same for their buttons.
    /// </summary>
    private void EnableDisableOndutyControls(bool isTrue)
    {
        btnOndutyApproved.Enabled = isTrue;
        btnOndutyForwarded.Enabled = isTrue;
        btnOndutyPending.Enabled = isTrue;
    }
    private void EnableDisablePermissionControls(bool isTrue)
    {
        btnPermissionApproved.Enabled = isTrue;
        btnPermissionForwarded.Enabled = isTrue;
        btnPermissionPending.Enabled = isTrue;
    }

    private void EnableDisableLeaveControls(bool isTrue)
    {
        btnLeaveApproved.Enabled = isTrue;
        btnLeaveForwarded.Enabled = isTrue;
        btnLeavePending.Enabled = isTrue;
    }

    /// <summary>
    /// Colours each slice of WebChartControl1 by its argument text, giving the slice and its legend
    /// marker the same fixed RGB value so they match. Arguments that match no case keep the chart's
    /// default colour, and any cast or drawing failure is shown through Message with the full
    /// exception text.
    /// </summary>
    protected void WebChartControl1_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        try
        {
            DevExpress.XtraCharts.PieDrawOptions myView = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
            DevExpress.XtraCharts.GradientFillOptionsBase gradientDrawOptions = (DevExpress.XtraCharts.GradientFillOptionsBase)myView.FillStyle.Options;
            // A solid fill turns off the gradient, so the single Color set below is what gets
            // painted.
            myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            switch (Convert.ToString(e.SeriesPoint.Argument))
            {
                case "Pending":
                    myView.Color = Color.FromArgb(0, 166, 90);
                    e.LegendDrawOptions.Color = Color.FromArgb(0, 166, 90);
                    break;
                case "Forwarded":
                    myView.Color = Color.FromArgb(210, 0, 0);
                    e.LegendDrawOptions.Color = Color.FromArgb(210, 0, 0);
                    break;
                case "Approved":
                    myView.Color = Color.FromArgb(60, 141, 188);
                    e.LegendDrawOptions.Color = Color.FromArgb(60, 141, 188);
                    break;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }


    /// <summary>
    /// Colours the attendance pie by the category names as they appear in the bound data (Present,
    /// Absent, LeaveTaken, OnDuty, AttendanceSummary, Punctuality) and places the labels inside the
    /// slices.
    /// </summary>
    protected void devPieChartAdd_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        // The casts assume a 2D pie series with a pie label; any other view type throws
        // InvalidCastException, and there is no try block here.
        DevExpress.XtraCharts.PieDrawOptions myView = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        ((DevExpress.XtraCharts.PieSeriesLabel)e.Series.Label).Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Inside;

        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Present":
                myView.Color = Color.FromArgb(131, 218, 246);
                e.LegendDrawOptions.Color = Color.FromArgb(131, 218, 246);
                break;
            case "Absent":
                myView.Color = Color.FromArgb(255, 174, 174);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 174, 174);
                break;

            case "LeaveTaken":
                myView.Color = Color.FromArgb(0, 204, 113);
                e.LegendDrawOptions.Color = Color.FromArgb(0, 204, 113);
                break;
            case "OnDuty":
                myView.Color = Color.FromArgb(171, 220, 131);
                e.LegendDrawOptions.Color = Color.FromArgb(171, 220, 131);
                break;

            case "AttendanceSummary":
                myView.Color = Color.FromArgb(203, 151, 225);
                e.LegendDrawOptions.Color = Color.FromArgb(203,151,225);
                break;

            case "Punctuality":
                myView.Color = Color.FromArgb(255, 182, 108);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 182, 108);
                break;
        }
    }

    /// <summary>
    /// Same colouring for the 3D attendance pie, but its argument texts differ ("Approved Leave",
    /// "Approved OnDuty"), so the data bound to this chart must use those exact strings.
    /// </summary>
    protected void devPieChartAssign_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.Pie3DDrawOptions myView = (DevExpress.XtraCharts.Pie3DDrawOptions)e.SeriesDrawOptions;
        myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Present":
                myView.Color = Color.FromArgb(131, 218, 246);
                e.LegendDrawOptions.Color = Color.FromArgb(131, 218, 246);
                break;
            case "Absent":
                myView.Color = Color.FromArgb(255, 174, 174);
                e.LegendDrawOptions.Color = Color.FromArgb(255,174,174);

                break;

            case "Approved Leave":
                myView.Color = Color.FromArgb(0, 204, 113);
                e.LegendDrawOptions.Color = Color.FromArgb(0, 204, 113);
                break;
            case "Approved OnDuty":
                myView.Color = Color.FromArgb(171, 220, 131);
                e.LegendDrawOptions.Color = Color.FromArgb(171, 220, 131);
                break;

            case "AttendanceSummary":
                myView.Color = Color.FromArgb(203, 151, 225);
                e.LegendDrawOptions.Color = Color.FromArgb(203, 151, 225);
                break;

            case "Punctuality":
                myView.Color = Color.FromArgb(255, 182, 108);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 182, 108);
                break;
        }
    }

    /// <summary>
    /// Clicking a pie slice toggles whether that point is exploded out of the pie; the selection is
    /// cancelled when the hit object is not a series.
    /// </summary>
    protected void devPieChartAssign_ObjectSelected(object sender, DevExpress.XtraCharts.HotTrackEventArgs e)
    {
        DevExpress.XtraCharts.Series selectedSeries = e.Object as DevExpress.XtraCharts.Series;

        if (selectedSeries != null)
        {
            DevExpress.XtraCharts.ExplodedSeriesPointCollection view = ((DevExpress.XtraCharts.PieSeriesViewBase)selectedSeries.View).ExplodedPoints;
            // When the hit object is a series, AdditionalObject carries the clicked point.
            DevExpress.XtraCharts.SeriesPoint point = (DevExpress.XtraCharts.SeriesPoint)e.AdditionalObject;

            view.ToggleExplodedState(point);
        }

        // e.Cancel is true only when the hit object was not a series.
        e.Cancel = selectedSeries == null;
    }

    /// <summary>
    /// Colours the 2D exception pie. Its arguments use "App Over Time" and "Non Process", whereas
    /// the 3D handler further down expects "Approved Over Time" and "Non Processed Record".
    /// </summary>
    protected void devchartException_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.PieDrawOptions myView = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Late Entry":
                myView.Color = Color.FromArgb(225, 81, 81);
                e.LegendDrawOptions.Color = Color.FromArgb(225, 81, 81);
                break;
            case "Early Exit":
                myView.Color = Color.FromArgb(208, 69, 123);
                e.LegendDrawOptions.Color = Color.FromArgb(208, 69, 123);

                break;

            case "Shift Not Allocated":
                myView.Color = Color.FromArgb(251, 177, 103);
                e.LegendDrawOptions.Color = Color.FromArgb(251, 177, 103);
                break;
            case "App Over Time":
                myView.Color = Color.FromArgb(47, 182, 123);
                e.LegendDrawOptions.Color = Color.FromArgb(47, 182, 123);
                break;

            case "Discrepancy":
                myView.Color = Color.FromArgb(131, 134, 255);
                e.LegendDrawOptions.Color = Color.FromArgb(131, 134, 255);
                break;

            case "Non Process":
                myView.Color = Color.FromArgb(47, 148, 209);
                e.LegendDrawOptions.Color = Color.FromArgb(47, 148, 209);
                break;
        }
    }
    /// <summary>
    /// The three 2D status pies share the Forwarded and Pending colours and differ only in the
    /// Approved colour, matching what GetLegendAndOptionColor does for the 3D charts.
    /// </summary>
    protected void devChartLeave_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.PieDrawOptions myView = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                myView.Color = Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                myView.Color = Color.FromArgb(0, 204, 113);
                e.LegendDrawOptions.Color = Color.FromArgb(0, 204, 113);

                break;

            case "Pending":
                myView.Color = Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = Color.FromArgb(221, 75, 57);
                break;
        }
    }
    protected void devChartOnduty_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.PieDrawOptions myView = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                myView.Color = Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                myView.Color = Color.FromArgb(91, 192, 222);
                e.LegendDrawOptions.Color = Color.FromArgb(91, 192, 222);

                break;

            case "Pending":
                myView.Color = Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = Color.FromArgb(221, 75, 57);
                break;
        }
    }

    protected void devChartPermission_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.PieDrawOptions myView = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                myView.Color = Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                myView.Color = Color.FromArgb(87, 154, 208);
                e.LegendDrawOptions.Color = Color.FromArgb(87, 154, 208);

                break;

            case "Pending":
                myView.Color = Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = Color.FromArgb(221, 75, 57);
                break;
        }
    }
    /// <summary>
    /// Delegates to the shared 3D handler, passing the type that selects the Approved colour.
    /// </summary>
    protected void devWebChartLeave_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        GetLegendAndOptionColor(e, "Leave");
    }
    /// <summary>
    /// Shared 3D colouring for the leave, on-duty and permission status pies. Forwarded and Pending
    /// use the same colour in all three charts, while Approved depends on type ("Leave", "Onduty"
    /// or "Permission"); any other type leaves Approved slices at the default colour.
    /// </summary>
    private static void GetLegendAndOptionColor(DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e, string type)
    {
        DevExpress.XtraCharts.Pie3DDrawOptions myView = (DevExpress.XtraCharts.Pie3DDrawOptions)e.SeriesDrawOptions;
        myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                myView.Color = Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                if (type == "Leave")
                {
                    myView.Color = Color.FromArgb(0, 204, 113);
                    e.LegendDrawOptions.Color = Color.FromArgb(0, 204, 113);
                }
                else if (type == "Onduty")
                {
                    myView.Color = Color.FromArgb(91, 192, 222);
                    e.LegendDrawOptions.Color = Color.FromArgb(91, 192, 222);
                }
                else if (type == "Permission")
                {
                    myView.Color = Color.FromArgb(87, 154, 208);
                    e.LegendDrawOptions.Color = Color.FromArgb(87, 154, 208);
                }
                break;

            case "Pending":
                myView.Color = Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = Color.FromArgb(221, 75, 57);
                break;
        }
    }
    protected void devWebChartOnduty_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        GetLegendAndOptionColor(e, "Onduty");
    }
    protected void devWebChartPermission_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        GetLegendAndOptionColor(e, "Permission");
    }

    /// <summary>
    /// Colours the 3D exception pie using "Approved Over Time" and "Non Processed Record", the same
    /// texts dgdLeaveDetails_RowDataBound switches on.
    /// </summary>
    protected void devxchartException_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.Pie3DDrawOptions myView = (DevExpress.XtraCharts.Pie3DDrawOptions)e.SeriesDrawOptions;
        myView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Late Entry":
                myView.Color = Color.FromArgb(225, 81, 81);
                e.LegendDrawOptions.Color = Color.FromArgb(225, 81, 81);
                break;
            case "Early Exit":
                myView.Color = Color.FromArgb(208, 69, 123);
                e.LegendDrawOptions.Color = Color.FromArgb(208, 69, 123);
                break;

            case "Shift Not Allocated":
                myView.Color = Color.FromArgb(251, 177, 103);
                e.LegendDrawOptions.Color = Color.FromArgb(251, 177, 103);
                break;
            case "Approved Over Time":
                myView.Color = Color.FromArgb(47, 182, 123);
                e.LegendDrawOptions.Color = Color.FromArgb(47, 182, 123);
                break;

            case "Discrepancy":
                myView.Color = Color.FromArgb(131, 134, 255);
                e.LegendDrawOptions.Color = Color.FromArgb(131, 134, 255);
                break;

            case "Non Processed Record":
                myView.Color = Color.FromArgb(47, 148, 209);
                e.LegendDrawOptions.Color = Color.FromArgb(47, 148, 209);
                break;
        }
    }

    /// <summary>
    /// Re-runs the dashboard load for the dates and shift now in the controls, and shows the chosen
    /// from date in lbldisplayShiftDate.
    /// </summary>
    protected void imgbtnSearch_Click(object sender, EventArgs e)
    {
        // LevelId switches to the session's parent level only when the page was opened with a
        // LevelId query value.
        if (Request.QueryString["LevelId"] != null)
            LevelId = Convert.ToString(Session["parentLevelId"]);
        LoadDashBoardDetails();
        lbldisplayShiftDate.Text = txtFrom.Text;
        // Sets trFiller's display style to an empty value, so the row keeps its default display
        // after a search.
        trFiller.Style.Add("display", "");
    }

    protected void btnCloseNews_Click(object sender, EventArgs e)
    {
        News.Visible = false;
        // Marks the news banner as closed in Session.
        Session["newsClose"] = "close";
    }

    /// <summary>
    /// Logs out. If a cache entry keyed by the upper-case EmployeeId exists, the logout is recorded
    /// through InsertUpdateLastLogout and the entry is removed; the session is then cleared and the
    /// user returns to Index.aspx.
    /// </summary>
    protected void lbtn_logout_Click(object sender, EventArgs e)
    {


        if (Session["EmployeeId"] != null)
        {
            String strEmployeeCodeId = Convert.ToString(Session["EmployeeId"]);


            // The key is upper-cased here and in Remove below, so the entry must have been stored
            // under the upper-case id to be found.
            String sLock = Convert.ToString(Context.Cache[Convert.ToString(Session["EmployeeId"]).ToUpper()]);


            if ((sLock != null) && (sLock != string.Empty))
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(strEmployeeCodeId);

                HttpContext.Current.Cache.Remove(Convert.ToString(Session["EmployeeId"]).ToUpper());
            }
            // Session.Clear runs only when EmployeeId was present; the redirect below happens
            // either way and ends the response.
            Session.Clear();
        }
        HttpContext.Current.Response.Redirect("~/Index.aspx");
    }

    /// <summary>
    /// Opens the present report. The count comes from lblCountPresent; non-numeric label text makes
    /// Convert.ToInt32 throw, and the catch reports the error through Message.
    /// </summary>
    protected void Present_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("MonthlyAttendance", Convert.ToInt32(lblCountPresent.Text));
        }

        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Same pattern for absentees, with lblCountAbsent as the count.
    /// </summary>
    protected void Absent_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("Absentees", Convert.ToInt32(lblCountAbsent.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void Leave_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("Leave", Convert.ToInt32(lblCountLeaveTaken.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void Late_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("LateEntry", Convert.ToInt32(lblCountLateEntry.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void Punctuality_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("Punctuality", Convert.ToInt32(lblCountPunctuality.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void EarlyExit_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("EarlyExit", Convert.ToInt32(lblCountEarlyExit.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void OnDutyEntry_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("OnDutyEntry", Convert.ToInt32(lblCountOnduty.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// The attendance-summary count comes from lblAttendanceSummary rather than a lblCount label,
    /// and it opens the MonthlyAttendance viewer with isPresentReport=0.
    /// </summary>
    protected void AttendanceSummary_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("AttendanceSummary", Convert.ToInt32(lblAttendanceSummary.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// The shift-not-allocated count opens the ShiftNotAllocated report; the label text must be an
    /// integer.
    /// </summary>
    protected void LessHoursWorked_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("ShiftNotAllocated", Convert.ToInt32(lblShiftNotAllocated.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void OverTime_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("OverTime", Convert.ToInt32(lblCountOverTime.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void Discrepancy_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("Discrepancy", Convert.ToInt32(lblCountDiscrepancy.Text));
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Opens the raw-data report; unlike the other count handlers, an exception here is discarded
    /// without any message.
    /// </summary>
    protected void NonProcessRecord_Click(object sender, EventArgs e)
    {
        try
        {
            getReport("NonProcessedData", Convert.ToInt32(lblCountNoProcessRecord.Text));
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Redirects to the leave sanction view for one status and day when the clicked count is not
    /// zero; a zero count shows the no-record alert instead.
    /// </summary>
    protected void LoadLeave(string status, int Counts)
    {
        if (Counts == 0)
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
            return;
        }

        btnLeaveApproved.OnClientClick = "document.forms[0].target = '_blank';";

        string fromdate = Convert.ToString(Session["MDateFormat"]);
        fromdate = txtFrom.Text;

        // Convert.ToInt32 gives 0 when parentLevelId is missing, and that 0 is sent as LevelId.
        int levelId = Convert.ToInt32(Session["parentLevelId"]);
        Session["isDashBoard"] = "Yes";


        // payrollConfig, from CheckPageExistsInLicense, chooses the target page: 1 selects the
        // _Angler view. From_Date and To_Date both carry the raw box text, so the target page
        // receives the date in the session display format.
        if (payrollConfig == 1)
        {
            // Redirect(url, false) does not end the response, so the rest of the page lifecycle
            // still runs for this request after the redirect header is set.
            Response.Redirect("Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx?LevelId=" + levelId + "&Status=" + status + "&From_Date=" + txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
        }
        else
        {
            Response.Redirect("Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=" + levelId + "&Status=" + status + "&From_Date=" + txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
        }
    }
    /// <summary>
    /// Redirects to the on-duty sanction view for the clicked status; both switch branches build
    /// the same URL with the status passed in. A zero count shows the no-record alert instead.
    /// </summary>
    protected void LoadOnduty(string status, int Counts)
    {
        if (Counts == 0)
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
            return;
        }

        string fromdate = Convert.ToString(Session["MDateFormat"]);
        fromdate = txtFrom.Text;

        Session["isDashBoard"] = "Yes";
        switch (status)
        {
            case "Approved":
                Response.Redirect("Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=" + txtFrom.Text + "&ToDate=" + txtFrom.Text + "&Status=" + status + "&SwipeCard=&Shift=" + SelectedShift + "", false);
                break;
            default:
                Response.Redirect("Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=" + txtFrom.Text + "&ToDate=" + txtFrom.Text + "&Status=" + status + "&SwipeCard=&Shift=" + SelectedShift + "", false);
                break;
        }
    }
    /// <summary>
    /// Redirects for permission counts: "Approved" opens the permission sanction view and any other
    /// status opens the bulk sanction page, each switched to its _Angler variant when payrollConfig
    /// is 1.
    /// </summary>
    protected void LoadPermission(string status, int Counts)
    {

        if (Counts == 0)
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
            return;
        }

        string fromdate = Convert.ToString(Session["MDateFormat"]);
        fromdate = txtFrom.Text;

        int levelId = Convert.ToInt32(Session["parentLevelId"]);
        Session["isDashBoard"] = "Yes";
        switch (status)
        {
            case "Approved":
                if (payrollConfig == 1)
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?LevelId=" + Convert.ToString(levelId) + "&Status=" + status + "&From_Date=" + txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
                }
                else
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=" + Convert.ToString(levelId) + "&Status=" + status + "&From_Date=" + txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
                }
                break;
            default:
                if (payrollConfig == 1)
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionBulkSanction_Angler.aspx?LevelId=" + Convert.ToString(levelId) + "&Status=" + status + "&From_Date=" + txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
                }
                else
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx?LevelId=" + Convert.ToString(levelId) + "&Status=" + status + "&From_Date=" + txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
                }
                break;
        }
    }
    /// <summary>
    /// Handles the on-duty status link buttons. CommandArgument names the status and the button
    /// text holds the count, so the text must be a plain integer; a sender that is not a LinkButton
    /// throws, and the catch reports it.
    /// </summary>
    protected void btnOndutyApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton obtn = (LinkButton)sender;
            switch (Convert.ToString(obtn.CommandArgument))
            {
                case "Approved":
                    LoadOnduty("Approved", Convert.ToInt32(obtn.Text));
                    break;
                case "Forwarded":
                    LoadOnduty("Forwarded", Convert.ToInt32(obtn.Text));
                    break;
                case "Pending":
                    LoadOnduty("Pending", Convert.ToInt32(obtn.Text));
                    break;

            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Same as above for the leave status links; an unknown CommandArgument does nothing.
    /// </summary>
    protected void btnLeaveApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton obtn = (LinkButton)sender;
            switch (Convert.ToString(obtn.CommandArgument))
            {
                case "Approved":
                    LoadLeave("Approved", Convert.ToInt32(obtn.Text));
                    break;
                case "Forwarded":
                    LoadLeave("Forwarded", Convert.ToInt32(obtn.Text));
                    break;
                case "Pending":
                    LoadLeave("Pending", Convert.ToInt32(obtn.Text));
                    break;

            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// One handler for the board grid's buttons: CommandName picks the category (Leave, Onduty or
    /// Permission) and CommandArgument picks the status. Both are matched exactly, including case.
    /// </summary>
    protected void btnBoardApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton obtn = (LinkButton)sender;
            switch (Convert.ToString(obtn.CommandName))
            {
                case "Leave":
                    switch (Convert.ToString(obtn.CommandArgument))
                    {
                        case "Approved":
                            LoadLeave("Approved", Convert.ToInt32(obtn.Text));
                            break;
                        case "Forwarded":
                            LoadLeave("Forwarded", Convert.ToInt32(obtn.Text));
                            break;
                        case "Pending":
                            LoadLeave("Pending", Convert.ToInt32(obtn.Text));
                            break;

                    }
                    break;

                case "Onduty":
                    switch (Convert.ToString(obtn.CommandArgument))
                    {
                        case "Approved":
                            LoadOnduty("Approved", Convert.ToInt32(obtn.Text));
                            break;
                        case "Forwarded":
                            LoadOnduty("Forwarded", Convert.ToInt32(obtn.Text));
                            break;
                        case "Pending":
                            LoadOnduty("Pending", Convert.ToInt32(obtn.Text));
                            break;

                    }
                    break;
                case "Permission":
                    switch (Convert.ToString(obtn.CommandArgument))
                    {
                        case "Approved":
                            LoadPermission("Approved", Convert.ToInt32(obtn.Text));
                            break;
                        case "Forwarded":
                            LoadPermission("Forwarded", Convert.ToInt32(obtn.Text));
                            break;
                        case "Pending":
                            LoadPermission("Pending", Convert.ToInt32(obtn.Text));
                            break;

                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Permission status links, routed to LoadPermission with the count taken from the link text.
    /// </summary>
    protected void btnPermissionApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton obtn = (LinkButton)sender;
            switch (Convert.ToString(obtn.CommandArgument))
            {
                case "Approved":
                    LoadPermission("Approved", Convert.ToInt32(obtn.Text));
                    break;
                case "Forwarded":
                    LoadPermission("Forwarded", Convert.ToInt32(obtn.Text));
                    break;
                case "Pending":
                    LoadPermission("Pending", Convert.ToInt32(obtn.Text));
                    break;

            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }


    /// <summary>
    /// Opens the report for a dashboard count in a new browser window by writing a script into the
    /// response; a zero count only shows the no-record alert and clears the export frame.
    /// </summary>
    protected void getReport(string ReportName, int countvalue)
    {
        if (countvalue == 0)
        {
            Message(rm.GetString("Alert_Thereisnorecord", ci));
            exportData.Attributes.Add("src", "");
            return;
        }

        // Looked up fresh here rather than read from ViewState, so the check reflects the current
        // user group.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        String empid = "";
        // Individual users send their EmployeeCodeId as empid, and all other users send it empty.
        if (intIndividualUser >= 1)
        {
            empid = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empid = "";
        }

        String dtFromDate = "";

        String fromdate = Convert.ToString(Session["MDateFormat"]);
        dtFromDate = txtFrom.Text;
        // The box text, in the session's MDateFormat, is converted by DateConvertion before use.
        // The same date goes into both dtFrom and dtTo, so every report covers one day.
        dtFromDate = objCommon.DateConvertion(fromdate, dtFromDate);

        // The value "0" comes from the "All" item.
        int shift = Convert.ToInt32(ddlShift.SelectedValue);

        // Level combines the parent level and the LevelRights string through getNodes.
        string Level = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        String strJavaScript = "";

        // Response.Write during event handling puts this text ahead of the page's rendered markup,
        // so the DOCTYPE and the IE=edge meta written here are the first things the browser reads.
        strJavaScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        strJavaScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        strJavaScript += "<script language='javascript'>";

        // Percent-encodes the converted date so separators such as '/' or spaces survive in the
        // query string; a null result becomes "".
        dtFromDate = Uri.EscapeDataString(dtFromDate ?? "");

        // Each case builds the viewer URL from the same base parameters (dates, empid, shift,
        // Level, parent level, user group, grade level) plus report-specific flags; a name with no
        // case produces an empty script block.
        switch (ReportName)
        {

            case "Absentees":

                // The absentee report adds Normal=True and absentType=3 to the base parameters.
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Absentees&dtFrom=" + dtFromDate +
                        "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                        "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                        "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                         "&Normal=True&SwipeCard=&Designation=0&Gender=Both&absentType=3','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            // Leave_Angler and Leave share one URL and keep ReportName as passed.
            case "Leave_Angler":
            case "Leave":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName + "&dtFrom=" + dtFromDate +
                       "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                        "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                        "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                        "&Normal=true&LeaveType=All&Status=Approved&SwipeCard=&Designation=0&Gender=Both&LeaveReportType=Details','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            // The present count uses the MonthlyAttendance viewer with isPresentReport=1 and
            // Dashboard=MonthlyAtt; AttendanceSummary below uses the same viewer with
            // isPresentReport=0.
            case "MonthlyAttendance":

                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName +
                        "&isPresentReport=1&MonthlydataLoadingVer=0&dtFrom=" + dtFromDate +
                        "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                        "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                        "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                         "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both&Dashboard=MonthlyAtt','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "LateEntry":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LateEntry&dtFrom=" + dtFromDate +
                        "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                        "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                        "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                         "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "Punctuality":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Punctuality&dtFrom=" + dtFromDate +
                        "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                        "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                        "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                        "&Normal=True&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "EarlyExit":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=EarlyExit&dtFrom=" + dtFromDate +
                              "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                              "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                              "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                              "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "OnDutyEntry":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OnDutyEntry&dtFrom=" + dtFromDate +
                        "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                        "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                        "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                        "&Status=Approved&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "AttendanceSummary":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=MonthlyAttendance&isPresentReport=0&MonthlydataLoadingVer=0&dtFrom=" + dtFromDate +
                       "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                       "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                       "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                        "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            // This window opens at a different position (left 10px, top 60px) from the other
            // reports.
            case "ShiftNotAllocated":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=ShiftNotAllocated&dtFrom=" + dtFromDate +
                   "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                   "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]) +
                   "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                   "&SwipeCard=&Designation=0&Gender=Both','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "LessHoursWorked":

                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LessHoursWorked&dtFrom=" + dtFromDate +
                      "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                      "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                      "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                      "&SwipeCard=&Designation=0&LessHoursWorked_SummaryOrDetail=D&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "OverTime":
                // The overtime report adds SanctionType=OverTime and Status=Approved.
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OverTime&dtFrom=" + dtFromDate +
                       "&dtTo=" + dtFromDate + "&SanctionType=OverTime&empid=" + empid + "&shft=" + shift +
                       "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                       "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                        "&Status=Approved&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "Discrepancy":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Discrepancy&dtFrom=" + dtFromDate +
                       "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                       "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                       "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                        "&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            // The non-processed count opens the RawData report with ProcessType=2 and
            // RawDataDashboard=1, and sends no shift or Level.
            case "NonProcessedData":
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=RawData&dtFrom=" + dtFromDate +
                       "&dtTo=" + dtFromDate + "&empid=" + empid + "&EmpName=&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                       "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) +
                       "&Designation=0&Gender=Both&RawDataDashboard=" + 1 + "&ProcessType=2','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
        }
        strJavaScript += "</script>";
        // Written straight into the response rather than registered, so it runs as soon as the
        // browser parses it.
        Response.Write(strJavaScript);

    }
    /// <summary>
    /// Uses the grid's Delete command as a per-row open action. The row's hidden fields give the
    /// report name and count, and a non-zero count writes the same kind of window.open script as
    /// getReport.
    /// </summary>
    protected void dgrdException_RowDeleting(Object sender, GridViewDeleteEventArgs e)
    {
        HiddenField hdfReportname = (HiddenField)dgrdException.Rows[e.RowIndex].FindControl("hdfReportname");
        HiddenField hdfCounts = (HiddenField)dgrdException.Rows[e.RowIndex].FindControl("hdfCount");
        // Convert.ToInt32 throws if the hidden count is empty or not a number.
        if (Convert.ToInt32(hdfCounts.Value) != 0)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

            String empid = "";
            if (intIndividualUser >= 1)
            {
                empid = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                empid = "";
            }

            // The row names matched below are MonthlyAttendance, Absentees, Leave_Angler or Leave,
            // OnDuty, AttendanceSummary and Punctuality; any other name writes an empty script
            // block.
            string Report = Convert.ToString((hdfReportname.Value).ToString());

            String dtFromDate = "";

            String fromdate = Convert.ToString(Session["MDateFormat"]);
            dtFromDate = txtFrom.Text;
            dtFromDate = objCommon.DateConvertion(fromdate, dtFromDate);

            int shift = Convert.ToInt32(ddlShift.SelectedValue);

            string Level = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

            String strJavaScript = "";

            strJavaScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strJavaScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strJavaScript += "<script language='javascript'>";

            dtFromDate = Uri.EscapeDataString(dtFromDate ?? "");

            if (Report == "MonthlyAttendance")
            {

                // Unlike getReport, this URL sends no isPresentReport value.
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + Report +
                       "&MonthlydataLoadingVer=0&dtFrom=" + dtFromDate +
                       "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                       "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                       "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                        "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both&Dashboard=MonthlyAtt','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";

            }
            else if (Report == "Absentees")
            {
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Absentees&dtFrom=" + dtFromDate +
                   "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                   "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                   "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                    "&Normal=True&SwipeCard=&Designation=0&Gender=Both&absentType=3','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "Leave_Angler" || Report == "Leave")
            {
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + Report + "&dtFrom=" + dtFromDate +
                   "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                   "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                   "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                     "&Normal=true&LeaveType=All&Status=Approved&SwipeCard=&Designation=0&Gender=Both&LeaveReportType=Details','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "OnDuty")
            {
                // A row named OnDuty opens the OnDutyEntry report.
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OnDutyEntry&dtFrom=" + dtFromDate +
                  "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                  "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                  "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                  "&Status=Approved&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "AttendanceSummary")
            {

                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=MonthlyAttendance&MonthlydataLoadingVer=0&dtFrom=" + dtFromDate +
                  "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                  "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                  "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                  "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "Punctuality")
            {
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Punctuality&dtFrom=" + dtFromDate +
                  "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                  "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                  "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                  "&Normal=True&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }


            strJavaScript += "</script>";
            Response.Write(strJavaScript);
        }
        else
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
        }
    }

    /// <summary>
    /// Same Delete-command pattern for the exceptions grid, whose row names are LateEntry,
    /// EarlyExit, LessHoursWorked, OverTime, Discrepancy and "Non Process".
    /// </summary>
    protected void dgdLeaveDetails_RowDeleting(Object sender, GridViewDeleteEventArgs e)
    {
        // This grid's report-name field is hdfLeaveReportname, while its count field has the same
        // id, hdfCount, as in the other grid.
        HiddenField hdfReportname = (HiddenField)dgdLeaveDetails.Rows[e.RowIndex].FindControl("hdfLeaveReportname");
        HiddenField hdfCounts = (HiddenField)dgdLeaveDetails.Rows[e.RowIndex].FindControl("hdfCount");
         
        if (Convert.ToInt32(hdfCounts.Value) != 0)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

            String empid = "";
            if (intIndividualUser >= 1)
            {
                empid = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                empid = "";
            }

            string Report = Convert.ToString((hdfReportname.Value).ToString());

            String dtFromDate = "";

            String fromdate = Convert.ToString(Session["MDateFormat"]);
            dtFromDate = txtFrom.Text;
            dtFromDate = objCommon.DateConvertion(fromdate, dtFromDate);

            int shift = Convert.ToInt32(ddlShift.SelectedValue);

            string Level = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

            String strJavaScript = "";

            strJavaScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strJavaScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strJavaScript += "<script language='javascript'>";

            dtFromDate = Uri.EscapeDataString(dtFromDate ?? "");

            if (Report == "LateEntry")
            {

                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LateEntry&dtFrom=" + dtFromDate +
                   "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                   "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                   "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                    "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "EarlyExit")
            {
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=EarlyExit&dtFrom=" + dtFromDate +
                 "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                 "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                 "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                 "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "LessHoursWorked")
            {
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LessHoursWorked&dtFrom=" + dtFromDate +
                  "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                  "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                  "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                  "&SwipeCard=&Designation=0&LessHoursWorked_SummaryOrDetail=D&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "OverTime")
            {

                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OverTime&SanctionType=OverTime&dtFrom=" + dtFromDate +
                   "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                   "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                   "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                   "&Status=Approved&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "Discrepancy")
            {
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Discrepancy&dtFrom=" + dtFromDate +
                     "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                     "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                     "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                      "&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (Report == "Non Process")
            {
                // "Non Process" opens the RawData report with the same flags getReport uses for
                // NonProcessedData.
                strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=RawData&dtFrom=" + dtFromDate +
                      "&dtTo=" + dtFromDate + "&empid=" + empid + "&EmpName=&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                      "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) +
                      "&Designation=0&Gender=Both&RawDataDashboard=" + 1 + "&ProcessType=2','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }

            strJavaScript += "</script>";
            Response.Write(strJavaScript);

        }
        else
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
        }
    }
    /// <summary>
    /// Switches to the grid view: removes the display style from trDashboard and records "GridView"
    /// in both ViewState and Session.
    /// </summary>
    protected void btnGridView_Click(object sender, EventArgs e)
    {
        try
        {
            trDashboard.Style.Remove("display");
            ViewState["Board"] = "GridView";
            Session["SessionDashboardType"] = "GridView";
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Switches back to the Bootstrap board: hides trDashboard and records "Bootstrap" in both
    /// places.
    /// </summary>
    protected void btnDashBoard_Click(object sender, EventArgs e)
    {
        try
        {
            trDashboard.Style.Add("display", "none");
            ViewState["Board"] = "Bootstrap";
            Session["SessionDashboardType"] = "Bootstrap";
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    #endregion Page Controll Event

    #region Upadted Part

    /// <summary>
    /// Shared export path for the image buttons. With ExportType "PDF" it writes a window.open
    /// script for the viewer with isPDFExcel set; with any other value it runs the report query
    /// itself and hands the DataSet to ExportToExcel, which redirects.
    /// </summary>
    protected void ExportXLPDF(string ReportName, int countvalue, string ExportType)
    {
        // ReportsBasedOn "False" forces auto id "0" and any other value uses EmpAutoID; with no
        // ReportsBasedOn key, strEmpAutoId keeps its "0" default.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                strEmpAutoId = "0";
            }
            else
            {
                strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
            }
        }

        // A zero count stops here, after the auto id is chosen but before any query runs.
        if (countvalue == 0)
        {
            Message(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        String empid = "";
        if (intIndividualUser >= 1)
        {
            empid = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empid = "";
        }

        DataSet ds = new DataSet();
        String dtFromDate = "";

        String fromdate = Convert.ToString(Session["MDateFormat"]);
        dtFromDate = txtFrom.Text;
        dtFromDate = objCommon.DateConvertion(fromdate, dtFromDate);

        int shift = Convert.ToInt32(ddlShift.SelectedValue);

        string Level = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        String strJavaScript = "";
        // Only the PDF path writes the script header and escapes the date; the Excel queries
        // receive the converted date unescaped.
        if (ExportType == "PDF")
        {

            strJavaScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strJavaScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strJavaScript += "<script language='javascript'>";
            dtFromDate = Uri.EscapeDataString(dtFromDate ?? "");
        }

        switch (ReportName)
        {
            case "Absentees":

                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Absentees&dtFrom=" + dtFromDate +
                       "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                       "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                       "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                        "&Normal=True&SwipeCard=&Designation=0&Gender=Both&absentType=3&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    // Absentee query for one day, narrowed by shift, Level and the chosen auto id.
                    ds = rptEmp.SelectAbsent(dtFromDate, dtFromDate, empid, shift, "", Level, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToString(""), Convert.ToInt32(Session["parentLevelId"]), 0, Convert.ToString("Both"), 3, Convert.ToInt64(strEmpAutoId), 1, 0);
                    ExportToExcel(ReportName, ds, txtFrom.Text);
                }
                break;
            case "Leave_Angler":
            case "Leave":
                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName + "&dtFrom=" + dtFromDate +
                       "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                       "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                       "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                       "&Normal=true&LeaveType=All&Status=Approved&SwipeCard=&Designation=0&Gender=Both&LeaveReportType=Details&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";

                }
                else
                {
                    // The leave query passes EmpAutoID directly rather than strEmpAutoId, so
                    // ReportsBasedOn does not affect it.
                    ds = rptEmp.SelectLeave(dtFromDate, dtFromDate, empid, shift, "", Level, "All", "Approved", 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt32(Session["EmpAutoID"]));

                    // The Excel export is always named Leave, even for Leave_Angler.
                    if (ReportName == "Leave_Angler")
                        ReportName = "Leave";

                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }
                break;
            case "MonthlyAttendance":
            case "AttendanceSummary":
                if (ExportType == "PDF")
                {
                    switch (ReportName)
                    {
                        case "MonthlyAttendance":
                            strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?Dashboard=MonthlyAtt&isPresentReport=1&ReportName=" + ReportName +
                               "&MonthlydataLoadingVer=0&dtFrom=" + dtFromDate +
                               "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                               "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                               "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                               "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                            break;
                        case "AttendanceSummary":
                            strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?Dashboard=MonthlyAtt&isPresentReport=0&ReportName=MonthlyAttendance&MonthlydataLoadingVer=0&dtFrom=" + dtFromDate +
                               "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                               "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                               "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                                "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                            break;
                    }
                }
                else
                {
                    if (ReportName == "MonthlyAttendance")
                    {
                        // A packageID of "161" routes the present export to
                        // SelectMonthlyAttendance_Torveza and returns at once, skipping the
                        // Present filter below. parentLevelId goes through Convert.ToInt16 there,
                        // so it must fit in -32768..32767.
                        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "161")
                        {
                            ds = rptEmp.SelectMonthlyAttendance_Torveza("", dtFromDate, dtFromDate, "", Level, empid, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt16(Session["parentLevelId"]), 0, "Both", shift, 0, Convert.ToInt64(strEmpAutoId), 1);
                            ExportToExcel(ReportName, ds, txtFrom.Text);
                            return;
                        }

                        ds = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance", "", dtFromDate, dtFromDate, "", Level, empid, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", shift, 0, Convert.ToInt64(strEmpAutoId), 0);

                        // When there are no rows, nothing is exported and no message is shown for
                        // the present report.
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            // Keeps only rows whose FIRSTSESSION is one of the four present texts.
                            // The match is exact, including the two spaces before '#' in one of
                            // them, so any change to those texts in the data drops rows.
                            ds.Tables[0].DefaultView.RowFilter = "FIRSTSESSION='Present (On Duty)' or FIRSTSESSION='Present (On Duty)  #' or FIRSTSESSION='Present' or FIRSTSESSION='Present #' ";
                            // AcceptChanges commits any pending edits in the DataSet; it does not
                            // change which rows the filter shows.
                            ds.AcceptChanges();
                            // ToTable copies the rows that pass the filter into a new table that
                            // keeps the source table's name, so ExportToExcel still finds a table
                            // called "Table".
                            DataTable dtPresent = ds.Tables[0].DefaultView.ToTable();

                            DataSet dsPresent = new DataSet();
                            dsPresent.Tables.Add(dtPresent);

                            // The exported file is named Present rather than MonthlyAttendance.
                            if (ReportName == "MonthlyAttendance")
                                ReportName = "Present";

                            ExportToExcel(ReportName, dsPresent, txtFrom.Text);


                        }
                    }
                    else
                    {
                        // The summary export uses the full attendance result without filtering,
                        // under the name "Attendance Summary".
                        if (ReportName == "AttendanceSummary")
                            ReportName = "Attendance Summary";

                        ds = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance", "", dtFromDate, dtFromDate, "", Level, empid, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", shift, 0, Convert.ToInt64(strEmpAutoId), 0);
                        ExportToExcel(ReportName, ds, txtFrom.Text);
                    }
                }
                break;
            case "LateEntry":
                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LateEntry&dtFrom=" + dtFromDate +
                    "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                    "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                    "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                     "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    // The late-entry query receives empid twice, in the first and eleventh
                    // positions.
                    ds = rptEmp.SelectLateInstanceReport(empid, Level, dtFromDate, dtFromDate, "", Convert.ToInt32(shift), 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), empid, Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt64(strEmpAutoId), 1, "");
                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }
                break;
            case "Punctuality":
                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Punctuality&dtFrom=" + dtFromDate +
                    "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                    "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                    "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                     "&Normal=True&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    ds = rptEmp.SelectPunctuality(dtFromDate, dtFromDate, empid, shift, "", Level, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt64(strEmpAutoId), 1);
                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }
                break;
            case "EarlyExit":
                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=EarlyExit&dtFrom=" + dtFromDate +
                                      "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                                      "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                                      "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                                      "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=PDF','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    // The early-exit query uses EmpAutoID from Session directly, not strEmpAutoId.
                    ds = rptEmp.SelectEarlyOutReportNew(dtFromDate, dtFromDate, empid, Convert.ToInt32(shift), "", Level, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), empid, Convert.ToInt32(Session["parentLevelId"]), 0, "Both", 1, "", Convert.ToInt32(Session["EmpAutoID"]));

                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }
                break;
            case "OnDutyEntry":
            case "OnDuty":
                if (ExportType == "PDF")
                {
                    // The on-duty PDF URL always sends an empty empid, and the Excel query below
                    // also passes "" in its employee positions, so EmployeeCodeId is never sent
                    // for this report.
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OnDutyEntry&dtFrom=" + dtFromDate +
                             "&dtTo=" + dtFromDate + "&empid=&shft=" + shift +
                             "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                             "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                             "&Status=Approved&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    ds = rptEmp.SelectOnDutyEntryReport("", "", dtFromDate, dtFromDate, Level, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "Approved", "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt32(Session["EmpAutoID"]));

                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }

                break;
            case "ShiftNotAllocated":
            case "Shift Not Allocated":
                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=ShiftNotAllocated&dtFrom=" + dtFromDate +
                     "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                     "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]) +
                     "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                     "&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    // The shift-not-allocated query takes no shift argument; the Excel name is
                    // whichever of the two spellings came in.
                    ds = rptEmp.SelectNotAllocationReport(dtFromDate, dtFromDate, "", Level, empid, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", 0);
                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }
                break;
            case "OverTime":
                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OverTime&dtFrom=" + dtFromDate +
                     "&dtTo=" + dtFromDate + "&SanctionType=OverTime&empid=" + empid + "&shft=" + shift +
                     "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                     "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                      "&Status=Approved&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    // strEmpAutoId goes through Convert.ToInt32 here instead of ToInt64, so it
                    // must fit in an int.
                    ds = rptEmp.SelectOverTime(dtFromDate, dtFromDate, empid, shift, "", Level, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "Approved", "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", "OverTime", Convert.ToInt32(strEmpAutoId));

                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }
                break;

            case "Discrepancy":
                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Discrepancy&dtFrom=" + dtFromDate +
                     "&dtTo=" + dtFromDate + "&empid=" + empid + "&shft=" + shift +
                     "&EmpName=&Level=" + Level + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                     "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) +
                      "&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    ds = rptEmp.SelectDiscrepancy(dtFromDate, dtFromDate, empid, shift, "", Level, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt32(strEmpAutoId), 1);

                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }
                break;
            case "RawData":
                if (ExportType == "PDF")
                {
                    strJavaScript += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=RawData&dtFrom=" + dtFromDate +
                     "&dtTo=" + dtFromDate + "&empid=" + empid + "&EmpName=&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() +
                     "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) +
                     "&Designation=0&Gender=Both&RawDataDashboard=" + 1 + "&ProcessType=2&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    // The raw-data query takes ProcessType 2 and takes EmpAutoID straight from
                    // Session.
                    ds = rptEmp.RawData(dtFromDate, dtFromDate, empid, "", Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(Session["parentLevelId"]), 0, 0, 0, "Both", 2, Convert.ToInt32(Session["EmpAutoID"]), "");
                    ExportToExcel(ReportName, ds, txtFrom.Text);

                }
                break;
        }

        // The closing tag and the write happen only for PDF; the Excel paths have already
        // redirected or shown a message.
        if (ExportType == "PDF")
        {
            strJavaScript += "</script>";
            Response.Write(strJavaScript);
        }
    }

    /// <summary>
    /// Hands the DataSet to Reports/Excel_Export.aspx through Session Export_ExcelData and
    /// redirects there, sending the report name and the display date as both the from and to date.
    /// Response.Redirect(url) ends the response.
    /// </summary>
    private void ExportToExcel(string ReportName, DataSet dsEmp, string strFromdate)
    {
        // Only the table named "Table", the default name of a filled first result, is checked; a
        // DataSet without it, or with zero rows, shows the no-record alert instead.
        if ((dsEmp.Tables["Table"] == null) || (dsEmp.Tables["Table"].Rows.Count == 0))
        {
            Message(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        // The DataSet travels in Session, not in the URL, so only the report name and dates appear
        // in the query string.
        Session["Export_ExcelData"] = dsEmp;
        Response.Redirect("Reports/Excel_Export.aspx?ReportName=" + ReportName + "&FrmDate=" + Convert.ToString(strFromdate) + "&toDate=" + Convert.ToString(strFromdate) + "");
    }
    /// <summary>
    /// All Excel image buttons share this handler: CommandArgument names the report,
    /// GetDataCountValue reads the matching count label, and ExportXLPDF does the rest.
    /// </summary>
    protected void ImgAbsentExcel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            ImageButton obtnPermissionDashboardExcel = (ImageButton)sender;
            int i = 0;
            i = GetDataCountValue(obtnPermissionDashboardExcel, i);
            ExportXLPDF(obtnPermissionDashboardExcel.CommandArgument.ToString(), Convert.ToInt32(i), "Excel");
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }

    }

    /// <summary>
    /// PDF twin of the handler above; only the ExportType differs.
    /// </summary>
    protected void ImgAbsentPDF_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            ImageButton obtnPermissionDashboardExcel = (ImageButton)sender;
            int i = 0;
            i = GetDataCountValue(obtnPermissionDashboardExcel, i);
            ExportXLPDF(obtnPermissionDashboardExcel.CommandArgument.ToString(), Convert.ToInt32(i), "PDF");
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }

    }
    /// <summary>
    /// Maps the report name to the label that shows its count and parses that label. Unknown names
    /// return the value passed in, which callers set to 0, so ExportXLPDF then shows the no-record
    /// alert.
    /// </summary>
    private int GetDataCountValue(ImageButton Export, int countValue)
    {
        switch (Export.CommandArgument.ToString())
        {
            case "MonthlyAttendance":
                countValue = Convert.ToInt32(lblCountPresent.Text);
                break;
            case "Absentees":
                countValue = Convert.ToInt32(lblCountAbsent.Text);
                break;
            case "Leave":
            case "Leave_Angler":
                countValue = Convert.ToInt32(lblCountLeaveTaken.Text);
                break;
            case "OnDutyEntry":
            case "OnDuty":
                countValue = Convert.ToInt32(lblCountOnduty.Text);
                break;
            case "AttendanceSummary":
                countValue = Convert.ToInt32(lblAttendanceSummary.Text);
                break;
            case "Punctuality":
                countValue = Convert.ToInt32(lblCountPunctuality.Text);
                break;
            case "LateEntry":
                countValue = Convert.ToInt32(lblCountLateEntry.Text);
                break;
            case "EarlyExit":
                countValue = Convert.ToInt32(lblCountEarlyExit.Text);
                break;
            case "ShiftNotAllocated":
            case "Shift Not Allocated":
                countValue = Convert.ToInt32(lblShiftNotAllocated.Text);
                break;
            case "OverTime":
                countValue = Convert.ToInt32(lblCountOverTime.Text);
                break;
            case "Discrepancy":
                countValue = Convert.ToInt32(lblCountDiscrepancy.Text);
                break;
            // RawData maps to the non-processed count label.
            case "RawData":
                countValue = Convert.ToInt32(lblCountNoProcessRecord.Text);
                break;
        }
        return countValue;
    }

    /// <summary>
    /// Localizes the attendance grid. The header shows Session TotalEmployee and a count caption,
    /// and each data row's English topic key is replaced by its resource text and given an icon;
    /// unknown topics keep their raw text and image.
    /// </summary>
    protected void dgrdException_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // rm and ci are rebuilt here so the handler works whenever the grid is bound, independent
        // of when Page_Load set them.
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblExHeader = (Label)e.Row.Cells[0].FindControl("lblHeaderName");
            Label lblCaption = (Label)e.Row.Cells[0].FindControl("lblHeadCount");
            lblExHeader.Text = Convert.ToString(Session["TotalEmployee"]);
            lblCaption.Text = rm.GetString("Dash_Count", ci);

        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbltopic = (Label)e.Row.Cells[0].FindControl("lbltopic");
            ImageButton imgtips = (ImageButton)e.Row.Cells[0].FindControl("imgtips");

            switch (lbltopic.Text)
            {
                case "Present":
                    // For example, a row whose topic is "Present" gets the AttendanceCode_Present
                    // text and the icon1 image.
                    lbltopic.Text = rm.GetString("AttendanceCode_Present", ci); imgtips.ImageUrl = "dist/img/icon1.jpg";
                    break;
                case "Absent":
                    lbltopic.Text = rm.GetString("Dash_Absent", ci); imgtips.ImageUrl = "dist/img/icon2.jpg";
                    break;

                case "Approved Leave":
                    lbltopic.Text = rm.GetString("Dash_ApprovedLeave", ci); imgtips.ImageUrl = "dist/img/icon3.jpg";
                    break;
                case "Approved OnDuty":
                    lbltopic.Text = rm.GetString("Dash_ApprovedOnDuty", ci); imgtips.ImageUrl = "dist/img/icon4.jpg";
                    break;

                case "Punctuality":
                    lbltopic.Text = rm.GetString("Dash_Punctuality", ci); imgtips.ImageUrl = "dist/img/icon5.jpg";
                    break;
                case "Attendance Summary":
                    lbltopic.Text = rm.GetString("Dash_AttendanceSummary", ci); imgtips.ImageUrl = "dist/img/icon6.jpg";
                    break;
            }
        }
    }

    #region GhridView Header

    /// <summary>
    /// Adds a second header row above the grid's normal header: an empty one-column cell, then
    /// Pending, Forwarded and Approved cells of two columns each. The grid therefore needs seven
    /// columns for these cells to line up.
    /// </summary>
    protected void OnDataBound(Object sender, EventArgs e)
    {
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

        TableHeaderCell HeaderCell = new TableHeaderCell();
        HeaderCell.Text = "";
        HeaderCell.ColumnSpan = 1;
        HeaderCell.CssClass = "head2";
        HeaderGridRow.Controls.Add(HeaderCell);

        ImageButton imgPending = new ImageButton();
        Label lblPending = new Label();
        imgPending.ImageUrl = "dist/img/pending-icon.jpg";
        imgPending.Style.Add("vertical-align", "middle");
        imgPending.Style.Add("padding-right", "2px");
        // The icons are disabled, so clicking them does not post back.
        imgPending.Enabled = false;
        HeaderCell = new TableHeaderCell();
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 pen-text";
        lblPending.Text = rm.GetString("btn_Pending", ci);
        HeaderCell.Controls.Add(imgPending);
        HeaderCell.Controls.Add(lblPending);
        HeaderGridRow.Controls.Add(HeaderCell);

        HeaderCell = new TableHeaderCell();
        ImageButton imgForwarded = new ImageButton();
        Label lblForwarded = new Label();
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 for-text";

        imgForwarded.ImageUrl = "dist/img/forwarded-icon.jpg";
        imgForwarded.Style.Add("vertical-align", "middle");
        imgForwarded.Style.Add("padding-right", "2px");
        imgForwarded.Enabled = false;

        lblForwarded.Text = rm.GetString("btn_Forwarded", ci);
        HeaderCell.Controls.Add(imgForwarded);
        HeaderCell.Controls.Add(lblForwarded);
        HeaderGridRow.Controls.Add(HeaderCell);


        HeaderCell = new TableHeaderCell();
        ImageButton imgApproved = new ImageButton();
        Label lblApproved = new Label();
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 app-text";

        imgApproved.ImageUrl = "dist/img/approved-icon.jpg";
        imgApproved.Style.Add("vertical-align", "middle");
        imgApproved.Style.Add("padding-right", "2px");
        imgApproved.Enabled = false;

        lblApproved.Text = rm.GetString("btn_Approved", ci);
        HeaderCell.Controls.Add(imgApproved);
        HeaderCell.Controls.Add(lblApproved);
        HeaderGridRow.VerticalAlign = VerticalAlign.Top;
        HeaderGridRow.Controls.Add(HeaderCell);

        // HeaderRow is null when the grid renders without a header, so this needs a bound grid
        // that shows one. The added row is not kept in view state and appears only in responses
        // where the grid is data-bound.
        gvBoardDetails.HeaderRow.Parent.Controls.AddAt(0, HeaderGridRow);

    }

    /// <summary>
    /// The header gets Session TotalEmployee and three count captions; data rows translate Leave,
    /// Onduty and Permission and set their icons.
    /// </summary>
    protected void gvBoardDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblHeaderName = (Label)e.Row.Cells[0].FindControl("lblHeaderNameBoard");
            lblHeaderName.Text = Convert.ToString(Session["TotalEmployee"]);

            Label lblBoardCount3 = (Label)e.Row.Cells[0].FindControl("lblBoardCount3");
            lblBoardCount3.Text = rm.GetString("Dash_Count", ci);

            Label lblBoardCount2 = (Label)e.Row.Cells[0].FindControl("lblBoardCount2");
            lblBoardCount2.Text = rm.GetString("Dash_Count", ci);

            Label lblBoardCount1 = (Label)e.Row.Cells[0].FindControl("lblBoardCount1");
            lblBoardCount1.Text = rm.GetString("Dash_Count", ci);
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblHeading = (Label)e.Row.Cells[0].FindControl("lblHeading");
            ImageButton imgbtnHeading = (ImageButton)e.Row.Cells[0].FindControl("imgbtn");
            switch (lblHeading.Text)
            {
                case "Leave":
                    lblHeading.Text = rm.GetString("LeaveApplication_Leave", ci);
                    imgbtnHeading.ImageUrl = "dist/img/lea-icon.jpg";
                    break;

                case "Onduty":
                    lblHeading.Text = rm.GetString("Dash_OnDuty", ci);
                    imgbtnHeading.ImageUrl = "dist/img/ond-icon.jpg";
                    break;

                case "Permission":
                    lblHeading.Text = rm.GetString("Dash_Permission", ci);
                    imgbtnHeading.ImageUrl = "dist/img/per-icon.jpg";
                    break;

            }
        }
    }

    /// <summary>
    /// Localizes the exceptions grid. The header uses Session TotalEmployeePer, and the Non
    /// Processed Record row also has its Excel and PDF buttons disabled.
    /// </summary>
    protected void dgdLeaveDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblHeaderName = (Label)e.Row.Cells[0].FindControl("lblHeaderNameBoard");
            lblHeaderName.Text = Convert.ToString(Session["TotalEmployeePer"]);

            Label lblCaption = (Label)e.Row.Cells[0].FindControl("lblHeadCount");
            lblCaption.Text = rm.GetString("Dash_Count", ci);
        }


        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbltopic = (Label)e.Row.Cells[0].FindControl("lbltopic");
            ImageButton imgbtnHeading = (ImageButton)e.Row.Cells[0].FindControl("imgbtn");
            // The export buttons are looked up in cells 3 and 4, so the column order in the markup
            // must keep them there.
            ImageButton btnimgexcel = (ImageButton)e.Row.Cells[3].FindControl("btnImagExcel");
            ImageButton btnimgPDF = (ImageButton)e.Row.Cells[4].FindControl("btnimgPDF");

            switch (lbltopic.Text)
            {
                case "Late Entry":
                    lbltopic.Text = rm.GetString("Dashboard_Late", ci); imgbtnHeading.ImageUrl = "dist/img/icon7.jpg";
                    break;
                case "Early Exit":
                    lbltopic.Text = rm.GetString("Dash_EarlyExit", ci); imgbtnHeading.ImageUrl = "dist/img/icon8.jpg";
                    break;

                case "Shift Not Allocated":
                    lbltopic.Text = rm.GetString("Alert_Shiftnotallocated", ci); imgbtnHeading.ImageUrl = "dist/img/icon9.jpg";
                    break;
                case "Approved Over Time":
                    lbltopic.Text = rm.GetString("Dash_ApprovedOverTime", ci); imgbtnHeading.ImageUrl = "dist/img/icon10.jpg";
                    break;

                case "Discrepancy":
                    lbltopic.Text = rm.GetString("Dash_Discrepancy", ci); imgbtnHeading.ImageUrl = "dist/img/icon11.jpg";
                    break;

                case "Non Processed Record":
                    lbltopic.Text = rm.GetString("Dash_NonProcessedRecord", ci); imgbtnHeading.ImageUrl = "dist/img/icon12.jpg";
                    btnimgexcel.Enabled = false;
                    btnimgPDF.Enabled = false;
                    break;
            }
        }
    }
    #endregion GhridView Header

    #region News Function

    /// <summary>
    /// Builds a scrolling news banner from the LeftNewsEvent rows; the panel is visible only when
    /// at least one row exists.
    /// </summary>
    private void LoadNews()
    {
        DataSet dsNews = new DataSet();
        dsNews = objCommon.getNewsBanner("LeftNewsEvent");
        if (dsNews.Tables[0].Rows.Count > 0)
        {
            News.Visible = true;
        }
        else
        {
            News.Visible = false;
        }
        litLeftNews.Text = "";
        marqText = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='2' height='100' style='text-align:center;'>";
        // Rows with a null title or description are skipped. The rest are concatenated as HTML,
        // with each title in red bold above its description.
        for (int i = 0; i <= dsNews.Tables[0].Rows.Count - 1; i++)
        {
            if (dsNews.Tables[0].Rows[i]["NewsEventTitle"] != DBNull.Value && dsNews.Tables[0].Rows[i]["NewsEventDescription"] != DBNull.Value)
            {
                marqText = marqText + ("<div class='config-hdr' style='margin:0;padding:0'> <b style='color:red'>" + dsNews.Tables[0].Rows[i]["NewsEventTitle"] + "</b></div>" + dsNews.Tables[0].Rows[i]["NewsEventDescription"] + "<br>");
            }
        }
        marqText += " </marquee>";
        // The literal receives the marquee markup exactly as built.
        litLeftNews.Text = marqText;
    }

    #endregion News Function


    #region Dash Details
    /// <summary>
    /// Keeps each of the three tab lists on its last chosen tab across postbacks and redirects. The
    /// hidden fields hold a tab number from 1 to 3 for each list, and the script shows the matching
    /// Bootstrap tab.
    /// </summary>
    private void LoadDash()
    {
        String strValue = Convert.ToString(hdAttendance.Value);
        String strAppValue = Convert.ToString(hdApproval.Value);
        String strExcValue = Convert.ToString(hdException.Value);

        // Only non-empty values overwrite Session, so a postback without a choice keeps the
        // earlier one.
        if (strValue != "")
        {
            Session["AttData"] = strValue;
        }
        if (strAppValue != "")
        {
            Session["AppData"] = strAppValue;
        }
        if (strExcValue != "")
        {
            Session["ExcData"] = strExcValue;
        }

        String strScript = "";
        strScript += "<script language='javascript'>";

        // With From_Date in the query the choices come from Session; on other requests they come
        // from this post's hidden fields. For example, hdApproval "2" shows #tab5 in #tablist2,
        // and values outside 1..3 add nothing.
        if ((Request.QueryString["From_Date"]) != null)
        {
            switch (Convert.ToString(Session["AttData"]))
            {
                case "1":
                    strScript += "$('#tablist1 a[href=\"#tab1\"]').tab('show');";
                    break;
                case "2":
                    strScript += "$('#tablist1 a[href=\"#tab2\"]').tab('show');";
                    break;
                case "3":
                    strScript += "$('#tablist1 a[href=\"#tab3\"]').tab('show');";
                    break;
            }
            switch (Convert.ToString(Session["AppData"]))
            {
                case "1":
                    strScript += "$('#tablist2 a[href=\"#tab4\"]').tab('show');";
                    break;
                case "2":
                    strScript += "$('#tablist2 a[href=\"#tab5\"]').tab('show');";
                    break;
                case "3":
                    strScript += "$('#tablist2 a[href=\"#tab6\"]').tab('show');";
                    break;
            }
            switch (Convert.ToString(Session["ExcData"]))
            {
                case "1":
                    strScript += "$('#tablist3 a[href=\"#tab7\"]').tab('show');";
                    break;
                case "2":
                    strScript += "$('#tablist3 a[href=\"#tab8\"]').tab('show');";
                    break;
                case "3":
                    strScript += "$('#tablist3 a[href=\"#tab9\"]').tab('show');";
                    break;
            }
        }
        else
        {
            switch (strValue)
            {
                case "1":
                    strScript += "$('#tablist1 a[href=\"#tab1\"]').tab('show');";
                    break;
                case "2":
                    strScript += "$('#tablist1 a[href=\"#tab2\"]').tab('show');";
                    break;
                case "3":
                    strScript += "$('#tablist1 a[href=\"#tab3\"]').tab('show');";
                    break;
            }
            switch (strAppValue)
            {
                case "1":
                    strScript += "$('#tablist2 a[href=\"#tab4\"]').tab('show');";
                    break;
                case "2":
                    strScript += "$('#tablist2 a[href=\"#tab5\"]').tab('show');";
                    break;
                case "3":
                    strScript += "$('#tablist2 a[href=\"#tab6\"]').tab('show');";
                    break;
            }
            switch (strExcValue)
            {
                case "1":
                    strScript += "$('#tablist3 a[href=\"#tab7\"]').tab('show');";
                    break;
                case "2":
                    strScript += "$('#tablist3 a[href=\"#tab8\"]').tab('show');";
                    break;
                case "3":
                    strScript += "$('#tablist3 a[href=\"#tab9\"]').tab('show');";
                    break;
            }
        }

        strScript += "</script>";

        // Registered under the same key as the first-load validation script, so on a first load
        // this tab script is the one dropped.
        Page.RegisterStartupScript("SetAlertMessages", strScript);
    }

    #endregion Dash Details

    #endregion Upadted Part

    /// <summary>
    /// Sends the user to the shift allocation page; Redirect ends the response.
    /// </summary>
    protected void lnkbtnshiftNotAllocation_Click(object sender, EventArgs e)
    {
        Response.Redirect("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx");
    }
    /// <summary>
    /// Timer postback: reloads the dashboard data and shows the server's local time, not the
    /// time-zone value from UTCDatetimeProjectLoad.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        LoadDashBoardDetails();
        TimeOfPrice.Text = DateTime.Now.ToLongTimeString();
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Only records "DashBoardChart" in Session DashBoard.
    /// </summary>
    protected void Label1_Click(object sender, EventArgs e)
    {
        Session["DashBoard"] = "DashBoardChart";
    }
    #endregion Page Init
}
