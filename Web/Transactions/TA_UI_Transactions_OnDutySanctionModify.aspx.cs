/*
 * Lets an approver change the status of one on-duty request, picked by the ODID query value, add
 * remarks, and record the change. Page_Load checks the edition, loads culture and year settings,
 * and on first load checks rights, builds the menu and fills the labels from SelectODEntryById.
 * SanctionViewDetails then sets which status radio buttons the viewer may use, based on their
 * role. The conversation table is rebuilt on every request. On save the entry and employee details
 * are read again into page fields that UpdatedManualTimeEntryStatus and SendMail use, so they must
 * be filled before the update. Session carries the entry table from first load to the save
 * postback, and ViewState carries the loaded status and the table SendMail uses for CC lookups.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.UI;
using System.Net.Mail;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Configuration.Provider;
using System.Web.Configuration;
using System.Collections.Generic;

using DataControlEventData;
using TimeAttendanceLogEventData;
using DataControlEventData.App_Code;

#endregion

public partial class Transactions_TA_UI_Transactions_OnDutySanctionModify : Base.BasePage
{

    #region MEMBERVARIABLES

    /// <summary>
    /// Data access for the on-duty entry: SelectODEntryById reads it,
    /// UpdateOndutyEntrySanction_Approvel and UpdateOnDutyApplicationConversation write the new
    /// status and remarks, and GetOndutyConversation feeds the comment history table.
    /// </summary>
    private ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    private PermissionEventData objPermissionEventData = new PermissionEventData();
    /// <summary>
    /// Used only in the SMS part of btn_Save_Click, for the template check, gateway details,
    /// receiver lookup, sending and logging.
    /// </summary>
    SMSNotification objsms = new SMSNotification();
    private bool blnCheckSMS = true;
    /// <summary>
    /// Gives the extra CC addresses that SendMail adds, looked up by the entry's level and
    /// designation.
    /// </summary>
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();

    /// <summary>
    /// Holds the first table of SelectODEntryById. It is filled in SanctionViewDetails and again in
    /// btn_Save_Click. SendMail replaces it with the copy saved in ViewState on first load.
    /// </summary>
    private DataTable dtSanctionView = new DataTable();
    /// <summary>
    /// Shared helper for license page checks, year settings, the Approvals menu call and the actual
    /// mail send used by SendMail.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Supplies the rights row that UserRights checks for the viewPrv privilege.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();

    private DataSet ds_Checkuser = new DataSet();
    private DataSet dsYear = new DataSet();
    private DataSet dsOnDutyConversation = new DataSet();
    private DataSet dsLeavePrivateNotes = new DataSet();
    string NewTimeFormat = string.Empty;
    /// <summary>
    /// Set only inside SendMail. btn_Save_Click reads it afterwards to format the times in the SMS
    /// period text, so it keeps its empty start value when SendMail has not run in this request.
    /// </summary>
    string TimeFormatMail = string.Empty;
    /// <summary>
    /// Receives the HTML built by buildPage from the conversation rows in ControlCreation; stays
    /// empty when the entry has no conversation.
    /// </summary>
    string strHtml = string.Empty;
    string strHtmlPrivateNotes = string.Empty;
    string strHtmlLeaveDetails = string.Empty;
    string strCrossdate = string.Empty;
    string strMonthValue = string.Empty;
    private bool checkEmail = true;
    /// <summary>
    /// Starts true. SendMail sets it false when no mail script is found or any step of building or
    /// sending fails. UpdatedManualTimeEntryStatus reads it after SendMail to pick the alert text.
    /// </summary>
    private bool blnCheckEmail = true;
    string gstrDateFormat = string.Empty;
    
    /// <summary>
    /// Built in Page_Load, and again in loadMenu, from the session language name. Every label,
    /// alert and mail text goes through rm.GetString with ci.
    /// </summary>
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Id of the on-duty entry this page shows and updates, read from the ODID query value on every
    /// request, postbacks included.
    /// </summary>
    long gintManualTimeEntryId;
    long gintUserId;

    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();

    DataSet dsManualTimeEntry;
    string LeaveApplicationIDs;

    /// <summary>
    /// Filled in btn_Save_Click from the employee details and passed to SendMail, where it becomes
    /// the LevelId value of the approval link.
    /// </summary>
    int LevelID;
    int LeaveApplication_Id;
    int Employee_Id;
    int LeaveTypeId;
    int intCount;
    int EmployeeCategory;
    int EmployeeType;
    string strEmpFirstName;
    string strEmpLastName;
    string strEmployeeCodeId;
    string strEmployeeName;
    string strlevelName;
    /// <summary>
    /// The applicant and authority addresses are filled in btn_Save_Click from GetEmployeeDetails
    /// before UpdatedManualTimeEntryStatus passes them on to SendMail.
    /// </summary>
    string strEmployeeEmailId;
    string strEmailIdSanctioningAuthority;
    string strReportingToEmailId;
    bool CheckGrid;
    bool statusProcess;
    bool Isprocessedrecord;
    /// <summary>
    /// Date texts chosen in btn_Save_Click from the single-day or multi-day labels; they become the
    /// From and To dates in the mail and the SMS period text.
    /// </summary>
    string strInDate;
    string strOutDate;
    string strEntryDate;
    bool blnPrivateNotes;
    int intApproval;
    int intAuthorityLevel;
    int intFirstLevelAuthorityId;
    int intSecondLevelAuthorityId;
    int intInsertCount;
    int intLoginEmpId;
    int intAuditEmpId;
    string Status;
    string Remarks;
    string strEmailIdSanctionAuthority;
    string EmployeeName;
    /// <summary>
    /// Applicant address taken from the entry's Emailid column in btn_Save_Click. SendMail reads
    /// this field for the applicant's To and CC entries, not its strEmployeeEmailId parameter.
    /// </summary>
    string empEmailId;
    /// <summary>
    /// Set from the entry in GetManualEntryDetails; the SMS code compares receiver SwipeCardNo
    /// values against it and logs with it.
    /// </summary>
    string Employee_Code_Id;
    string strOnDutyApplicationDate;
    string reportingToEmployee;
    string sanctioningEmployee;
    string levelName;
    string strYearSettingsFromdate;
    string strYearSettingsTodate;
    string Fromdatettime;
    string Todatettime;
    /// <summary>
    /// Set in the first-load block of Page_Load before UserRights runs, because UserRights reads it
    /// to choose between page id 248 and 174.
    /// </summary>
    int payrollConfig;

    #endregion

    #region PROPERTIES

    private static string prevPage = String.Empty;


    /// <summary>
    /// Typed access to the request's profile object through the context.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    /// <summary>
    /// Typed access to the running application instance through the context.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion

    /// <summary>
    /// Page Load Event
    /// </summary>
    /// <param name="sender">passed by runtime</param>
    /// <param name="e">passed by runtime</param>
    protected override void Page_Load(Object sender, EventArgs e)
    {
        // The base page's load logic runs before anything here reads session values.
        base.Page_Load(sender, e);


        #region License Edition

        // Edition "1" sends the user away to the landing page before any other setup.
        if (Session["Edition"].ToString() == "1")
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }

        #endregion
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        #region Page Culture

        // The session language string is used as the resource base name, for example
        // "Resources.Resource_AR", inside the App_GlobalResources assembly. The culture itself
        // comes from the current thread, not from this name.
        string strDestCurrCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strDestCurrCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);


        // Must come after rm and ci are set, since every label text is looked up through them.
        LoadStrings(ci);

        #endregion

        #region Year

        DataControlEventData.cls_Common objYearCommon = new DataControlEventData.cls_Common();
        // Without a year settings row the page registers a script that alerts and moves the
        // browser to the organization year setting page. The rest of the load still runs on the
        // server, because the move happens only in the browser.
        dsYear = objYearCommon.GetYearsetting();
        if( dsYear.Tables[0].Rows.Count <= 0 )
        {
            string strJava = "";
            strJava += "<script language='javascript'>";
            strJava = strJava + "alert('" + rm.GetString("Msg_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            strJava += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", strJava);
        }
        else
        {
            strYearSettingsFromdate = dsYear.Tables[0].Rows[0]["FromDate"].ToString();
            strYearSettingsTodate = dsYear.Tables[0].Rows[0]["ToDate"].ToString();
            dsYear.Dispose();

        }

        #endregion
        // Convert.ToInt64 turns a missing ODID into 0 and throws FormatException for a value that
        // is not numeric.
        gintManualTimeEntryId = Convert.ToInt64(Request.QueryString["ODID"]);
        // The logged-in employee id must be in session; int.Parse throws if it is missing or not
        // numeric.
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());
        btn_Modify.Focus();

       
      
        Session["SanctionSelected"] = "3";

        // A session time format of "%H:%M" selects a 24-hour pattern such as 14:05:00. Any other
        // value selects a 12-hour pattern such as 02:05:00 PM.
        if(Session["ITimeFormat"].ToString() =="%H:%M")
        {
            NewTimeFormat = "HH:mm:ss";
        }
        else
        {
            NewTimeFormat = "hh:mm:ss tt";
        }


        if (!IsPostBack)
        {
            #region New Menu

            // This must be set before UserRights, which reads the field to pick the page id whose
            // rights are checked.
            payrollConfig = objCommon.CheckPageExistsInLicense(185);

            // The parent level id is taken from the query only when the session has none yet.
            // SendMail later puts it in the approval link as ParentID.
            if (Session["parentLevelId"] == null && Request.QueryString["LevelId"] != null )
            {
                Session["parentLevelId"] = Request.QueryString["LevelId"];
            }


            if (Session["SanctionUrl"] != null)
            {
                Session["SanctionUrl"] = null;
            }
            
            
            // Response.Redirect ends the response by default, so when rights are missing nothing
            // below runs.
            UserRights();
            // The menu HTML is built once per session; TopMenuPrevious is set by loadMenu, so
            // later pages reuse it.
            if (Convert.ToString(Session["TopMenuPrevious"]) == "")
            {
                GenerateMenu();
                loadMenu();
                LoadYear();
            }
            // The same license result picks page id 248 or 174 for the Approvals menu, the same
            // pair UserRights uses for the rights check.
            if (payrollConfig == 0)
            {
                objCommon.menu("Approvals", "248");
            }
            else
            {
                objCommon.menu("Approvals", "174");
            }

            #endregion

            // Both calls read the same entry. The first fills the labels and stores the table in
            // Session; the second sets the status radio buttons and stores the table in ViewState
            // for the save postback.
            GetManualEntryDetails();
            SanctionViewDetails();

        }
        // Controls that are added in code are not kept across postbacks, so the conversation table
        // is rebuilt on every request, not only on first load.
        ControlCreation();

    }

    private void GetManualEntryDetails()
    {
        dsManualTimeEntry = new DataSet();
        DataTable dtManualTimeEntryDetails = new DataTable();

        // The result holds the entry row in table 0 and a comment row in table 1; both are read
        // below.
        dsManualTimeEntry = objManualTimeEntry.SelectODEntryById(gintManualTimeEntryId);

        dtManualTimeEntryDetails = dsManualTimeEntry.Tables[0];
        // Kept in Session so UpdatedManualTimeEntryStatus can read it on the save postback without
        // another query. It holds whichever entry this session loaded last.
        Session["DataManualEntrySanction"] = dtManualTimeEntryDetails;
        
        if (dtManualTimeEntryDetails.Rows.Count > 0)
        {
            // Each label is set only when its column is neither DBNull nor empty, so a missing
            // value leaves the label with its markup text.
            if (dtManualTimeEntryDetails.Rows[0]["Employee_Code_Id"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Employee_Code_Id"].ToString() != string.Empty)
            {
                lbl_EmpId.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Employee_Code_Id"]);
                Employee_Code_Id = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Employee_Code_Id"]);
            }

            if (dtManualTimeEntryDetails.Rows[0]["Employee_Name"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Employee_Name"].ToString() != string.Empty)
            {
                lbl_EmpName.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Employee_Name"]);
            }

            if (dtManualTimeEntryDetails.Rows[0]["Onduty_EntryDate"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Onduty_EntryDate"].ToString() != string.Empty)
            {
                lbl_EntryDate.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Onduty_EntryDate"]);
            }

            if (dtManualTimeEntryDetails.Rows[0]["Onduty_FromDate"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Onduty_FromDate"].ToString() != string.Empty)
            {
                lbl_InDate.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Onduty_FromDate"]);

            }



            if (dtManualTimeEntryDetails.Rows[0]["Onduty_FromTime"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Onduty_FromTime"].ToString() != string.Empty)
            {
                lbl_InTime.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Onduty_FromTime"]);
            }



            if (dtManualTimeEntryDetails.Rows[0]["Onduty_ToDate"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Onduty_ToDate"].ToString() != string.Empty)
            {
                lbl_OutDate.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Onduty_ToDate"]);
            }

            if (dtManualTimeEntryDetails.Rows[0]["Onduty_ToTime"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Onduty_ToTime"].ToString() != string.Empty)
            {
                lbl_OutTime.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Onduty_ToTime"]);
            }

            if (dtManualTimeEntryDetails.Rows[0]["Onduty_Reason"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Onduty_Reason"].ToString() != string.Empty)
            {
                lbl_Reason.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Onduty_Reason"]);
                lbl_Reason.ToolTip = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Onduty_Reason"]);
            }


            if (dtManualTimeEntryDetails.Rows[0]["Onduty_Status"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Onduty_Status"].ToString() != string.Empty)
            {
                lbl_Status.Text = Convert.ToString(dtManualTimeEntryDetails.Rows[0]["Onduty_Status"]);
            }


            lbl_EntryType.Text = "On Duty";

            if (dtManualTimeEntryDetails.Rows[0]["Onduty_Type"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["Onduty_Type"].ToString() != string.Empty)
            {
                // Type 1 shows the single-day panel. Any other value shows the multi-day panel
                // with from and to dates and sessions. btn_Save_Click compares the texts "Single
                // Day" and "Multiple Days" to choose its dates, so these literals must stay in
                // step.
                int OndutyType = Convert.ToInt32(dtManualTimeEntryDetails.Rows[0]["Onduty_Type"]);

                if (OndutyType == 1)
                {
                    divSingle.Visible = true;
                    divMulti.Visible = false;
                    lblOnDutyTypeName.Text = "Single Day";
                }
                else
                {
                    divSingle.Visible = false;
                    divMulti.Visible = true;
                    lblOnDutyTypeName.Text = "Multiple Days";
                    lblFromDate.Text = dtManualTimeEntryDetails.Rows[0]["Onduty_FromDate"].ToString();
                    lblToDate.Text = dtManualTimeEntryDetails.Rows[0]["Onduty_ToDate"].ToString();
                    if (dtManualTimeEntryDetails.Rows[0]["From_Session"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["From_Session"].ToString() != string.Empty)
                    {
                        lblFromSession.Text = dtManualTimeEntryDetails.Rows[0]["From_Session"].ToString();
                    }

                    if (dtManualTimeEntryDetails.Rows[0]["To_Session"] != DBNull.Value && dtManualTimeEntryDetails.Rows[0]["To_Session"].ToString() != string.Empty)
                    {
                        lblTosession.Text = dtManualTimeEntryDetails.Rows[0]["To_Session"].ToString();
                    }
                }



            }

        }

        // The first comment row from table 1, if any, fills the remarks box before the approver
        // edits it.
        if (dsManualTimeEntry.Tables[1].Rows.Count > 0)
        {
            txtRemarks.Text = Convert.ToString(dsManualTimeEntry.Tables[1].Rows[0]["Comments"]);
        }


    }

    private void LoadStrings(CultureInfo ci)
    {
        // All caption texts come from the resource manager with the current culture, so a missing
        // key yields a null text, shown as an empty label.
        lbl_Header.Text = rm.GetString("OnDutyApproval_Header", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EntranceName1.Text = rm.GetString("EntranceMaster_Entrance_Name", ci);
        lbl_InDate1.Text = rm.GetString("ManualTimeEntry_InDate", ci);
        lbl_InTime1.Text = rm.GetString("ManualTimeEntry_InTime", ci);
        lbl_InPunchType1.Text = rm.GetString("ManualTimeEntry_InPunchType", ci);
        lbl_ManualTimeEntryDate.Text = rm.GetString("ODEntry_ODEntryDate", ci);
        lbl_OutDate1.Text = rm.GetString("ManualTimeEntry_OutDate", ci);
        lbl_OutTime1.Text = rm.GetString("ManualTimeEntry_OutTime", ci);
        lbl_OutPunchType1.Text = rm.GetString("ManualTimeEntry_OutPunchType", ci);
        lbl_Reason1.Text = rm.GetString("email_Reason", ci);
        lbl_Status1.Text = rm.GetString("email_Status", ci);
        lblEntryType.Text = rm.GetString("ManualTimeEntryType", ci);
        btn_Modify.Text = rm.GetString("btn_Modify", ci);
        // The save and back captions get two non-breaking spaces in front to leave a gap after the
        // button icon.
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        lbl_Man.Text = rm.GetString("IndicatesMandatoryFields", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lbl_Shiftname1.Text = rm.GetString("ShiftTiming_ShiftShortName", ci);
        lblLoading.Text = rm.GetString("ProgressBarText", ci);

        lbl_OnDutyType.Text = rm.GetString("lbl_SingleDay", ci);
        lblFromDate1.Text = rm.GetString("OnDuty_InDate", ci);
        lblToDate1.Text = rm.GetString("OnDuty_OutDate", ci);
        lblFromSession1.Text = rm.GetString("lbl_FromSession", ci);
        lblTosession1.Text = rm.GetString("lbl_ToSession", ci);
        lbl_Remarks.Text = rm.GetString("email_Remarks", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);

        rbApproved.Text = rm.GetString("btn_Approved", ci);
        rbForwarded.Text = rm.GetString("btn_Forwarded", ci);
        rbPending.Text = rm.GetString("btn_Pending", ci);
        rbRejected.Text = rm.GetString("btn_Reject", ci);

    }

    #region New Menu Function

    protected void GenerateMenu()
    {
        DataControlEventData.cls_Common objCommon = new DataControlEventData.cls_Common();
        DataSet dsYear = new DataSet();
        string yearFromCal = string.Empty;

        string strStartYear = string.Empty;
        string strStartMonth = string.Empty;
        string strEndYear = string.Empty;
        string strEndMonth = string.Empty;


        // The year settings row fills session values used elsewhere and the year label text that
        // is cached below.
        dsYear = objCommon.GetYearsetting();
        if (dsYear.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(dsYear.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(dsYear.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(dsYear.Tables[0].Rows[0]["YearSettingToDate"]);

            strStartYear = dsYear.Tables[0].Rows[0]["StartYear"].ToString();
            strStartMonth = dsYear.Tables[0].Rows[0]["StartMonth"].ToString();

            strEndYear = dsYear.Tables[0].Rows[0]["EndYear"].ToString();
            strEndMonth = dsYear.Tables[0].Rows[0]["EndMonth"].ToString();


            // With a year row this session value is a DateTime. In the no-year branch it is a
            // string formatted with MDateFormat, so readers must handle both types.
            Session["SearchFromDate"] = Convert.ToDateTime(dsYear.Tables[0].Rows[0]["FromDate"]);

            // The label text is start month and year, a dash, then end month and year, for example
            // "April Y1 - March Y2".
            yearFromCal = strStartMonth + " " + strStartYear + " - " + strEndMonth + " " + strEndYear;

            // The year text lives in the application-wide Cache, shared by all users, under one
            // key.
            string YearCache = Convert.ToString(Cache["ActiveYearSetting"]);

            if (YearCache == null || YearCache == string.Empty)
            {
                // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so a
                // 20-minute session timeout gives a 20-minute sliding expiry. DateTime.MaxValue
                // means no absolute expiry.
                TimeSpan timeout = new TimeSpan(0, 0, (HttpContext.Current.Session.Timeout), 0, 0);
                HttpContext.Current.Cache.Insert("ActiveYearSetting", yearFromCal, null, DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else
            {
                // The cached text is replaced only when the current settings give a different
                // text, so later pages show the newest year range.
                if (yearFromCal != YearCache)
                {
                    TimeSpan timeout = new TimeSpan(0, 0, (HttpContext.Current.Session.Timeout), 0, 0);
                    HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    HttpContext.Current.Cache.Insert("ActiveYearSetting", yearFromCal, null, DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }
            }
        }
        else
        {
            // Without year settings the cached text is set to empty, which makes LoadYear blank
            // the year label.
            TimeSpan timeout = new TimeSpan(0, 0, (HttpContext.Current.Session.Timeout), 0, 0);
            HttpContext.Current.Cache.Remove("ActiveYearSetting");
            HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, DateTime.MaxValue, timeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            Session["SearchFromDate"] = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }

    }
    private void LoadYear()
    {
        // Both labels come from the master page. FindControl returns null when a label is missing,
        // and the code then fails on Text.
        Label lblYear = (Label)Master.FindControl("lblYear");
        Label lblYearData = (Label)Master.FindControl("lblYearData");
        string lblYearCache = Convert.ToString(Cache["ActiveYearSetting"]);
        if (lblYearCache != null && lblYearCache != "")
        {
            lblYear.Text = rm.GetString("Year", ci);
            lblYearData.Text = lblYearCache;

            // Full month names are shortened to three letters, so "January" becomes "Jan".
            if (lblYearData.Text.Contains("January"))
            {
                lblYearData.Text = lblYearData.Text.Replace("January", "Jan");
            }

            if (lblYearData.Text.Contains("February"))
            {
                lblYearData.Text = lblYearData.Text.Replace("February", "Feb");
            }

            if (lblYearData.Text.Contains("March"))
            {
                lblYearData.Text = lblYearData.Text.Replace("March", "Mar");
            }

            if (lblYearData.Text.Contains("April"))
            {
                lblYearData.Text = lblYearData.Text.Replace("April", "Apr");
            }

            if (lblYearData.Text.Contains("May"))
            {
                lblYearData.Text = lblYearData.Text.Replace("May", "May");
            }

            if (lblYearData.Text.Contains("June"))
            {
                lblYearData.Text = lblYearData.Text.Replace("June", "Jun");
            }

            if (lblYearData.Text.Contains("July"))
            {
                lblYearData.Text = lblYearData.Text.Replace("July", "Jul");
            }

            if (lblYearData.Text.Contains("August"))
            {
                lblYearData.Text = lblYearData.Text.Replace("August", "Aug");
            }

            if (lblYearData.Text.Contains("September"))
            {
                lblYearData.Text = lblYearData.Text.Replace("September", "Sep");
            }

            if (lblYearData.Text.Contains("October"))
            {
                lblYearData.Text = lblYearData.Text.Replace("October", "Oct");
            }

            if (lblYearData.Text.Contains("November"))
            {
                lblYearData.Text = lblYearData.Text.Replace("November", "Nov");
            }

            if (lblYearData.Text.Contains("December"))
            {
                lblYearData.Text = lblYearData.Text.Replace("December", "Dec");
            }


        }
        else
        {
            lblYearData.Text = string.Empty;
        }


    }

    private void loadMenu()
    {
        // This local ci hides the field for the rest of the method. The field rm is rebuilt from
        // the session language.
        CultureInfo ci;

        string strDestCurrCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strDestCurrCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        string Platform = string.Empty;
        // The Demo session value maps to "Standard" or "Express". Any other value, or none, leaves
        // Platform empty, and every getUserMenu call below gets that value.
        if (Session["Demo"] != null)
        {
            if (Session["Demo"].ToString() == "Standard")
            {
                Platform = "Standard";
            }
            else if (Session["Demo"].ToString() == "Express")
            {
                Platform = "Express";
            }
        }

        DataControlEventData.cls_Common objCommon = new DataControlEventData.cls_Common();
        DataSet dsMenu = new DataSet();
        DataSet dsSubMenu = new DataSet();
        DataSet dsLastMenu = new DataSet();
        DataSet dsReport = new DataSet();
        int index = 1;
        string strMainMenu = string.Empty;

        #region Arabic Language

        // The Arabic resource set gets its own markup. Here third-level entries come from
        // getReportMenu, matched on ParentIdForSubMenu, and not from getUserMenu.
        if (strDestCurrCulture == "Resources.Resource_AR")
        {
            strMainMenu += "<ul class='sidebar-menu' id='MainMenu' runat='server'>";

            strMainMenu = "<ul class='treeview-menu'>";
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                // getUserMenu is called with 0 for the first level and with a row's pageid for
                // that row's children, always for the session's user group.
                dsMenu = objCommon.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), Platform);

                for (int intM = 0; intM <= dsMenu.Tables[0].Rows.Count - 1; intM++)
                {
                    string menuText = dsMenu.Tables[0].Rows[intM]["displayName"].ToString();
                    strMainMenu += "<li class='hasmore'><a href='" + dsMenu.Tables[0].Rows[intM]["path"] +
                         "' title='" + rm.GetString(menuText, ci) + " '><span>" + rm.GetString(menuText, ci) + "</span> </a>";


                    dsSubMenu = objCommon.getUserMenu(Convert.ToInt32(dsMenu.Tables[0].Rows[intM]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), Platform);
                    strMainMenu += "<ul class='treeview-menu'>";

                    for (int intS = 0; intS <= dsSubMenu.Tables[0].Rows.Count - 1; intS++)
                    {
                        string menuname = dsSubMenu.Tables[0].Rows[intS]["displayName"].ToString();

                        string[] paths = dsMenu.Tables[0].Rows[intM]["path"].ToString().Split("/".ToCharArray());
                        if (dsSubMenu.Tables[0].Rows[intS]["path"].ToString() != "")
                        {
                            strMainMenu += "<li class='hasmore'><a href='" + dsSubMenu.Tables[0].Rows[intS]["path"] +
                            "' title='" + rm.GetString(menuname, ci) + " '>" + rm.GetString(menuname, ci) + " </a>";
                        }
                        else
                        {
                            strMainMenu += "<li class='hasmore'><a title='" + rm.GetString(menuname, ci) + " '><span class='nav-arrow'>" + rm.GetString(menuname, ci) + " </span></a>";
                        }




                        // The report list for the user group is fetched for every submenu row.
                        // Only reports whose ParentIdForSubMenu equals the submenu's pageId open a
                        // nested dropdown.
                        dsReport = objCommon.getReportMenu("ReportsMenu", Convert.ToInt16(Session["userGroup_Id"]));


                        for (int intR = 0; intR <= dsReport.Tables[0].Rows.Count - 1; intR++)
                        {
                            if (dsSubMenu.Tables[0].Rows[intS]["pageId"].ToString() == dsReport.Tables[0].Rows[intR]["ParentIdForSubMenu"].ToString())
                            {
                                dsLastMenu = objCommon.getReportMenu(dsReport.Tables[0].Rows[intR]["ParentIdForSubMenu"].ToString(), Convert.ToInt16(Session["userGroup_Id"]));

                                strMainMenu += "<ul class='dropdown'>";
                                for (int intL = 0; intL <= dsLastMenu.Tables[0].Rows.Count - 1; intL++)
                                {
                                    menuname = dsLastMenu.Tables[0].Rows[intL]["displayName"].ToString();
                                    strMainMenu += "<li class='hasmore'><a href='" + dsLastMenu.Tables[0].Rows[intL]["path"] +
                                        "' title='" + rm.GetString(menuname, ci) + " '>" + rm.GetString(menuname, ci) + "</a></li>";
                                }

                                strMainMenu += "</ul>";
                            }
                        }

                        strMainMenu += "</li>";


                    }
                    strMainMenu += "</ul>";
                    strMainMenu += "</li>";

                    dsSubMenu.Dispose();
                    index++;
                }
            }


            strMainMenu += "</ul>";
            strMainMenu += "</div>";


        }
        else
        {
            // A user group id of 0 builds no entries, so the session menu ends up empty.
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                dsMenu = objCommon.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), Platform);
                for (int intM = 0; intM <= dsMenu.Tables[0].Rows.Count - 1; intM++)
                {
                    // Resource keys are made from displayName with suffixes. A displayName of
                    // "Reports" reads "Reports" for the text, "Reports_Title" for the tooltip and
                    // "Reports_Icon" for the image file name.
                    string menuText = Convert.ToString(dsMenu.Tables[0].Rows[intM]["displayName"]);
                    string value = menuText + "_Title";
                    string icon = menuText + "_Icon";

                    dsSubMenu = objCommon.getUserMenu(Convert.ToInt32(dsMenu.Tables[0].Rows[intM]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), Platform);

                    // A top item with children gets the right-arrow icon and opens a nested list.
                    // That list is closed after the child loop under the same row-count test.
                    if (dsSubMenu.Tables[0].Rows.Count > 0)
                    {
                        strMainMenu += "<li id='" + Convert.ToString(dsMenu.Tables[0].Rows[intM]["displayName"]) + "'><a class='menu-hed' href='" + dsMenu.Tables[0].Rows[intM]["path"] +
                           "' id='" + Convert.ToString(dsMenu.Tables[0].Rows[intM]["pageid"]) + "' title='" + rm.GetString(value, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(icon, ci) + "'>" +
                           "<span>" + rm.GetString(menuText, ci) + "</span><i class='fa fa-angle-right pull-right'></i></a>";


                        strMainMenu += "<ul class='treeview-menu'>";


                    }
                    else
                    {
                        strMainMenu += "<li id='" + Convert.ToString(dsMenu.Tables[0].Rows[intM]["displayName"]) + "'><a class='menu-hed' href='" + dsMenu.Tables[0].Rows[intM]["path"] +
                       "' id='" + Convert.ToString(dsMenu.Tables[0].Rows[intM]["pageid"]) + "' title='" + rm.GetString(value, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(icon, ci) + "'>" +
                       "<span>" + rm.GetString(menuText, ci) + "</span></a>";
                    }




                    for (int intS = 0; intS <= dsSubMenu.Tables[0].Rows.Count - 1; intS++)
                    {
                        string menuname = Convert.ToString(dsSubMenu.Tables[0].Rows[intS]["displayName"]);
                        string subValue = menuname + "_Title";
                        string[] paths = Convert.ToString(dsMenu.Tables[0].Rows[intM]["path"]).Split("/".ToCharArray());
                        // A child with an empty path gets an anchor with no href and an arrow, so
                        // it only expands its own children.
                        if (dsSubMenu.Tables[0].Rows[intS]["path"].ToString() != string.Empty)
                        {
                            strMainMenu += "<li id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[intS]["displayName"]) + "'><a href='" + dsSubMenu.Tables[0].Rows[intS]["path"] +
                                "' id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[intS]["pageid"]) + "' title='" + rm.GetString(subValue, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(menuname, ci) + " </a>";
                        }
                        else
                        {
                            strMainMenu += "<li id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[intS]["displayName"]) + "'><a id='" + Convert.ToString(dsSubMenu.Tables[0].Rows[intS]["pageid"]) + "' title='" + rm.GetString(subValue, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(menuname, ci) + " <i class='fa fa-angle-right pull-right' style='padding-left:10px' ></i></a>";
                        }




                        // Each child's own children are fetched by its pageId to form the third
                        // level.
                        dsLastMenu = objCommon.getUserMenu(Convert.ToInt32(dsSubMenu.Tables[0].Rows[intS]["pageId"]), Convert.ToInt16(Session["userGroup_Id"]), Platform);





                        if (dsLastMenu.Tables[0].Rows.Count > 0)
                        {
                            //start reports

                            strMainMenu = strMainMenu + "<ul class='treeview-menu' id='" + dsSubMenu.Tables[0].Rows[intS]["displayname"].ToString() + "' style='padding:10px'>";
                            for (int intL = 0; intL <= dsLastMenu.Tables[0].Rows.Count - 1; intL++)
                            {
                                menuname = Convert.ToString(dsLastMenu.Tables[0].Rows[intL]["displayName"]);
                                string lastValue = menuname + "_Title";
                                strMainMenu += "<li class='active' id='" + Convert.ToString(dsLastMenu.Tables[0].Rows[intL]["displayName"]) + "' style='padding-left:8px'><a href='" + dsLastMenu.Tables[0].Rows[intL]["path"] +
                                    "' id='" + Convert.ToString(dsLastMenu.Tables[0].Rows[intL]["pageid"]) + "' title='" + rm.GetString(lastValue, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(menuname, ci) + "</a></li>";
                            }

                            // When there are exactly two third-level entries, a separator item is
                            // added after them.
                            if (dsLastMenu.Tables[0].Rows.Count == 2)
                            {
                                strMainMenu += "<li class='line-spec'></li>";
                            }

                            strMainMenu += "</ul>";

                        }
                        strMainMenu += "</li>";
                    }



                    if (dsSubMenu.Tables[0].Rows.Count > 0)
                    {
                        strMainMenu += "</ul>";

                    }

                    strMainMenu += "</li>";

                    dsSubMenu.Dispose();
                    index++;
                }
            }
        }

        #endregion

        dsMenu.Clear();
        dsMenu.Dispose();

        // TopMenuPrevious is the value Page_Load and UserRights test to skip rebuilding the menu
        // in this session.
        Session["TopMenu"] = strMainMenu;
        Session["TopMenuPrevious"] = strMainMenu;

    }
    #endregion

    #region User Rights

    private void UserRights()
    {
        int intSanctionPageId = 0;

        // The license result selects which page id's rights are checked; 248 and 174 match the ids
        // given to objCommon.menu in Page_Load.
        if (payrollConfig == 0)
        {
            intSanctionPageId = 248;
        }
        else
        {
            intSanctionPageId = 174;
        }
        ds_Checkuser = objCheckUser.checkRights(Convert.ToInt32(intSanctionPageId), Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A rights row whose viewPrv is DBNull or anything other than 1 sends the user to the
            // manual time entry page.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Transactions_ManualTimeEntry.aspx");
            }
        }
        else
        {
            // With no rights row at all, the menu is built if the session lacks it and the user is
            // sent to the landing page.
            if (Convert.ToString(Session["TopMenuPrevious"]) == "")
            {
                GenerateMenu();
                loadMenu();
                LoadYear();
            }

            if (payrollConfig == 0)
            {
                objCommon.menu("Approvals", "248");
            }
            else
            {
                objCommon.menu("Approvals", "174");
            }


            Response.Redirect("TransactionLandingPage.aspx");

        }



    }


    #endregion

    #region Sanction View Details

    private void SanctionViewDetails()
    {

        DataSet dsEmpData = new DataSet();
        DataSet dsManualEntry = new DataSet();

        // Group data of the logged-in employee. It is read only at the end, to check for the
        // SuperAdmin group before hiding Save, and needs at least one row there.
        dsEmpData = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));

        int ReportingToEmployeeID = 0;
        int SanctioningEmployeeID = 0;


        int ViewFlag = 0;
        int CommentBy = 0;

        // The entry is read again and kept in ViewState, because SendMail on the save postback
        // needs its levelid and DesignationID columns.
        dsManualEntry = objManualTimeEntry.SelectODEntryById(gintManualTimeEntryId);

        dtSanctionView = dsManualEntry.Tables[0];
        this.ViewState["dtSanctionView"] = dtSanctionView;

        int selectedEmployeeId = 0;
        // The entry must exist; with no row, Rows[0] throws.
        if (dtSanctionView.Rows[0]["Employee_Id"] != DBNull.Value)
        {
            selectedEmployeeId = int.Parse(dtSanctionView.Rows[0]["Employee_Id"].ToString());
            this.ViewState["vSEmployeeId"] = selectedEmployeeId;
        }

        int LoginEmpId = Convert.ToInt32(Session["EmpAutoId"]);

        // Applicants cannot act on their own entry; a match sends them to the landing page.
        if (selectedEmployeeId == LoginEmpId)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }

        DataTable dtApprovalAuthority = new DataTable();
        // One row gives the applicant's reporting-to and sanctioning authority ids and names. A
        // missing or empty value leaves that id at 0.
        dtApprovalAuthority = objLeaveApplicationEventData.GetApprovalAuthorityIds(selectedEmployeeId);


        if (dtApprovalAuthority.Rows.Count > 0)
        {
            if (dtApprovalAuthority.Rows[0]["Reporting_To"] != DBNull.Value && dtApprovalAuthority.Rows[0]["Reporting_To"].ToString() != string.Empty)
            {
                ReportingToEmployeeID = int.Parse(dtApprovalAuthority.Rows[0]["Reporting_To"].ToString());
                reportingToEmployee = dtApprovalAuthority.Rows[0]["ReportingToEmployee"].ToString();

                this.ViewState["reportingToEmployee"] = dtApprovalAuthority.Rows[0]["ReportingToEmployee"].ToString();
            }


            if (dtApprovalAuthority.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && dtApprovalAuthority.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
            {
                SanctioningEmployeeID = int.Parse(dtApprovalAuthority.Rows[0]["Leave_Sanc_Authority"].ToString());
                sanctioningEmployee = dtApprovalAuthority.Rows[0]["SanctioningEmployee"].ToString();

                this.ViewState["sanctioningEmployee"] = dtApprovalAuthority.Rows[0]["SanctioningEmployee"].ToString();
            }
        }



        // CommentBy is 1 for the reporting-to person and 2 for the sanctioning authority. With
        // reporting 10 and sanctioning 20, login 10 gives 1, login 20 gives 2, and login 30 keeps
        // 0. With both ids 15, login 15 gives 2 and any other login gives 3.
        if (ReportingToEmployeeID != SanctioningEmployeeID)
        {
            if (LoginEmpId == ReportingToEmployeeID)
            {
                CommentBy = 1;
            }
            else if (LoginEmpId == SanctioningEmployeeID)
            {
                CommentBy = 2;
            }
        }
        else if (ReportingToEmployeeID == SanctioningEmployeeID)
        {
            if (LoginEmpId == SanctioningEmployeeID)
            {
                CommentBy = 2;
            }
            else
            {
                CommentBy = 3;
            }
        }
        else
        {
            CommentBy = 3;
        }


        // The role code is kept in ViewState for this page's postbacks.
        this.ViewState["vsCommentsBy"] = CommentBy;

        if (CommentBy == 1)
        {
            if (ViewFlag == 1)
            {
                rbApproved.Enabled = true;
                rbForwarded.Enabled = true;
                rbPending.Enabled = true;
                rbRejected.Enabled = true;
            }
            else
            {
                rbApproved.Enabled = false;
                rbForwarded.Enabled = true;
                rbPending.Enabled = true;
                rbRejected.Enabled = true;
            }
        }
        else if (CommentBy == 2)
        {
            if (ViewFlag == 1)
            {
                rbApproved.Enabled = true;
                rbForwarded.Enabled = false;
                rbPending.Enabled = true;
                rbRejected.Enabled = true;
            }
            else
            {
                rbApproved.Enabled = true;
                rbForwarded.Enabled = false;
                rbPending.Enabled = false;
                rbRejected.Enabled = true;
            }
        }
        else if (CommentBy == 3)
        {
            rbApproved.Enabled = true;
            rbForwarded.Enabled = false;
            rbPending.Enabled = true;
            rbRejected.Enabled = true;
        }
        // SuperAdmin users, or sessions marked with special rights, can always edit the remarks
        // box.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            rbApproved.Enabled = true;
            rbForwarded.Enabled = true;
            rbPending.Enabled = true;
            rbRejected.Enabled = true;
            txtRemarks.ReadOnly = false;
        }

        rbApproved.Enabled = true;
        rbForwarded.Enabled = true;
        rbPending.Enabled = true;
        rbRejected.Enabled = true;
        bool isForwarded = false;
        bool isPending = false;

        // The status at load is kept so btn_Save_Click can refuse a save that leaves the status
        // unchanged.
        this.ViewState["StatusOnLoad"] = dtSanctionView.Rows[0]["Onduty_Status"].ToString();

        // The radio that matches the stored status is checked. Forwarded, Rejected, Approved,
        // Resend and Reply also unlock the remarks box; Pending leaves its read-only state as set
        // above.
        if (dtSanctionView.Rows[0]["Onduty_Status"].ToString() == "Pending")
        {
            rbPending.Checked = true;
        }
        else if (dtSanctionView.Rows[0]["Onduty_Status"].ToString() == "Forwarded")
        {
            isForwarded = true;
            rbForwarded.Checked = true;

            txtRemarks.ReadOnly = false;
        }
        else if (dtSanctionView.Rows[0]["Onduty_Status"].ToString() == "Rejected")
        {
            rbRejected.Checked = true;
            txtRemarks.ReadOnly = false;
        }
        else if (dtSanctionView.Rows[0]["Onduty_Status"].ToString() == "Approved")
        {
            rbApproved.Checked = true;
            txtRemarks.ReadOnly = false;
        }
        else if (dtSanctionView.Rows[0]["Onduty_Status"].ToString() == "Resend")
        {
            rbResend.Checked = true;
            txtRemarks.ReadOnly = false;
        }
        else if (dtSanctionView.Rows[0]["Onduty_Status"].ToString() == "Reply")
        {
            rbReply.Checked = true;
            txtRemarks.ReadOnly = false;
        }


        // For Approved, Forwarded, Pending, Reply and Resend, the radio of the current status is
        // disabled, so that status cannot be chosen again.
        if (rbApproved.Checked == true)
        {
            rbApproved.Enabled = false;
        }
        if (rbForwarded.Checked == true)
        {
            rbForwarded.Enabled = false;
        }
        if (rbPending.Checked == true)
        {
            rbPending.Enabled = false;
        }
        if (rbRejected.Checked == true)
        {
            rbRejected.Enabled = true;
        }
        if (rbReply.Checked == true)
        {
            rbReply.Enabled = false;
        }
        if (rbResend.Checked == true)
        {
            rbResend.Enabled = false;
        }

        // The sanctioning authority never gets the forward option.
        if (CommentBy == 2)
        {
            rbForwarded.Enabled = false;
        }

        if (isPending == true)
        {
            rbRejected.Enabled = true;
        }

        // The reporting-to person cannot approve, and cannot forward again an entry that is
        // already Forwarded.
        if (CommentBy == 1) //if logged on person is reporting to 
        {
            rbApproved.Enabled = false; //disable the approved button
            rbRejected.Enabled = true;
            if (isForwarded == true)
            {
                rbForwarded.Enabled = false;
            }
        }
        // These hidden fields tell the page's client side that a sanctioning authority is acting
        // on a Pending entry.
        if (CommentBy == 2 && dtSanctionView.Rows[0]["Onduty_Status"].ToString() == "Pending")
        {
            hdnStatusofApplication.Value = "Pending";
            hdnAutorityLevel.Value = "2";
        }

        // For anyone outside the SuperAdmin session group, Save is shown when ReportsBasedOn is
        // "False". Otherwise it is hidden from viewers who are neither authority and whose own
        // group name is not SuperAdmin.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" )
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                btn_Save.Visible = true;
            }
            else
            {
                if (LoginEmpId != ReportingToEmployeeID && LoginEmpId != SanctioningEmployeeID)
                {
                    if (dsEmpData.Tables[0].Rows[0]["GroupName"].ToString() != "SuperAdmin")
                    {
                        btn_Save.Visible = false;
                    }
                 }
            }
        }

    }

    #endregion

    #region Updated manualTimeEntry Status
    /// <summary>
    /// This Function is used to Updated manualTimeEntry Status
    /// </summary>
    /// <param name="Status">Status</param>
    protected void UpdatedManualTimeEntryStatus(string Status)
    {
        intInsertCount = 0;
        Isprocessedrecord = false;
        string Remarks = string.Empty;
        DataTable dtManualTimeEntryDetails = new DataTable();

        // The table stored by GetManualEntryDetails on first load; only its row count is used. The
        // update itself goes by gintManualTimeEntryId. If the session has lost the table, Rows
        // throws.
        dtManualTimeEntryDetails = (DataTable)Session["DataManualEntrySanction"];

        // Single quotes are doubled in the remarks before they are stored, so a remark such as
        // it's is passed on as it''s.
        Remarks = txtRemarks.Text.Trim().Replace("'", "''");

        intCount = dtManualTimeEntryDetails.Rows.Count;

        int payrollConfig = 0;
        // Checked again here because the field value from first load is not kept across postbacks.
        // A zero result sends the browser to the general sanctions list after the alert; any other
        // value goes to the on-duty sanction page.
        payrollConfig = objCommon.CheckPageExistsInLicense(185);

        if (dtManualTimeEntryDetails.Rows.Count > 0)
        {
            DataTable dtUniqueEmployee = new DataTable();
            dtUniqueEmployee = dtManualTimeEntryDetails.DefaultView.ToTable();

            if (dtUniqueEmployee.Rows.Count > 0)
            {
                CheckGrid = true;

                string strJava;
                // The status label keeps its first-load text through ViewState. An entry that was
                // not Approved is updated for anyone who reaches this point; an Approved one only
                // for the SuperAdmin group.
                if (lbl_Status.Text != "Approved")
                {
                    // The entry's status is written first and then a conversation row is added
                    // with the same status and remarks, so the history table shows the new comment
                    // on the next load.
                    objManualTimeEntry.UpdateOndutyEntrySanction_Approvel(Convert.ToInt32(gintManualTimeEntryId), Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                    statusProcess = true;
                    objManualTimeEntry.UpdateOnDutyApplicationConversation(gintManualTimeEntryId, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                    intInsertCount = 1;


                    // Convert.ToInt32 turns a missing isRequiredEmail setting into 0, so mail is
                    // sent only when the setting is exactly 1.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        // SendMail must run before the alert below, because it sets blnCheckEmail,
                        // which picks between the saved and the saved-but-mail-not-sent messages.
                        SendMail(Convert.ToInt32(gintManualTimeEntryId), LevelID, strEmployeeEmailId, strReportingToEmailId, strEmailIdSanctioningAuthority,
                        strInDate, lbl_InTime.Text, strOutDate, lbl_OutTime.Text, strEntryDate, strEmployeeName, strEmployeeCodeId, txtRemarks.Text.Trim().Replace("'", "''"), strlevelName, Status, strlevelName);
                    }


                    // The alert script runs in the browser after the response. location.replace
                    // swaps the current history entry, so Back does not return to this form.
                    if (payrollConfig == 0)
                    {
                        strJava = "<script language=\"javascript\">";

                        if (blnCheckEmail == true)
                        {
                            strJava = strJava + "alert('" + rm.GetString("Alert_OndutyApplicationsavedSanction", ci) + "');location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Onduty');";
                        }
                        else
                        {
                            strJava = strJava + "alert('" + rm.GetString("Alert_OndutyApplicationsavedSanctionButemailnotsend", ci) + "');location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Onduty');";
                        }

                        strJava += "</script>";
                        Page.RegisterStartupScript("alert", strJava);
                    }
                    else
                    {
                        strJava = "<script language=\"javascript\">";

                        if (blnCheckEmail == true)
                        {
                            strJava = strJava + "alert('" + rm.GetString("Alert_OndutyApplicationsavedSanction", ci) + "');location.replace('TA_UI_Transactions_OnDutySanction.aspx');";
                        }
                        else
                        {
                            strJava = strJava + "alert('" + rm.GetString("Alert_OndutyApplicationsavedSanctionButemailnotsend", ci) + "');location.replace('TA_UI_Transactions_OnDutySanction.aspx');";
                        }

                        strJava += "</script>";
                        Page.RegisterStartupScript("alert", strJava);
                    }
                }
                else
                {
                    // SuperAdmin takes the same path as a non-approved entry: status update,
                    // conversation row, optional mail and alert with redirect.
                    if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
                    {
                        objManualTimeEntry.UpdateOndutyEntrySanction_Approvel(Convert.ToInt32(gintManualTimeEntryId), Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                        statusProcess = true;
                        objManualTimeEntry.UpdateOnDutyApplicationConversation(gintManualTimeEntryId, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                        intInsertCount = 1;

                        if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                        {
                            SendMail(Convert.ToInt32(gintManualTimeEntryId), LevelID, strEmployeeEmailId, strReportingToEmailId, strEmailIdSanctioningAuthority,
                            strInDate, lbl_InTime.Text, strOutDate, lbl_OutTime.Text, strEntryDate, strEmployeeName, strEmployeeCodeId, txtRemarks.Text.Trim().Replace("'", "''"), strlevelName, Status, strlevelName);
                        }


                        if (payrollConfig == 0)
                        {
                            strJava = "<script language=\"javascript\">";

                            if (blnCheckEmail == true)
                            {
                                strJava = strJava + "alert('" + rm.GetString("Alert_OndutyApplicationsavedSanction", ci) + "');location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Onduty');";
                            }
                            else
                            {
                                strJava = strJava + "alert('" + rm.GetString("Alert_OndutyApplicationsavedSanctionButemailnotsend", ci) + "');location.replace('TA_UI_Transaction_Sanctions.aspx?Type=Onduty');";
                            }

                            strJava += "</script>";
                            Page.RegisterStartupScript("alert", strJava);
                        }
                        else
                        {
                            strJava = "<script language=\"javascript\">";

                            if (blnCheckEmail == true)
                            {
                                strJava = strJava + "alert('" + rm.GetString("Alert_OndutyApplicationsavedSanction", ci) + "');location.replace('TA_UI_Transactions_OnDutySanction.aspx');";
                            }
                            else
                            {
                                strJava = strJava + "alert('" + rm.GetString("Alert_OndutyApplicationsavedSanctionButemailnotsend", ci) + "');location.replace('TA_UI_Transactions_OnDutySanction.aspx');";
                            }

                            strJava += "</script>";
                            Page.RegisterStartupScript("alert", strJava);
                        }



                    }
                    else
                    {
                        // Other users only see a message that approved entries cannot be modified;
                        // nothing is written and the page stays.
                        strJava = "<script language=\"javascript\">";
                        strJava = strJava + "alert('" + rm.GetString("Alert_ApprovedOnDutyEntryCannotbeModified", ci) + "');";
                        strJava += "</script>";
                        Page.RegisterStartupScript("alert", strJava);
                    }
                }

            }
        }
    }

    #endregion

    /// <summary>
    /// Splits a semicolon-separated list: "a;b" gives two items, and "a;" gives "a" and an empty
    /// item.
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string s = CCTo;
        string[] ccTOs = s.Split(';');
        return ccTOs;


    }

    #region ControlCreation

    private void ControlCreation()
    {
        // A plain table with Date, Comments By and Comments columns that mirrors the on-screen
        // rows, so buildPage can turn the same history into standalone HTML.
        DataTable dtPasteConversation = new DataTable();

        dtPasteConversation.TableName = "dtReplyResend";

        DataColumn dtcolDateConversation = new DataColumn("Date");
        DataColumn dtcolCommentdBy = new DataColumn("Comments By");
        DataColumn dtcolComments = new DataColumn("Comments");


        dtPasteConversation.Columns.Add(dtcolDateConversation);
        dtPasteConversation.Columns.Add(dtcolCommentdBy);
        dtPasteConversation.Columns.Add(dtcolComments);



        // The container is cleared first, because this runs on every request and must not add the
        // table twice.
        divLeaveConversation.Controls.Clear();
        DataRow dr;

        DataSet dsConversation = new DataSet();

        dsConversation = objManualTimeEntry.GetOndutyConversation(gintManualTimeEntryId);
        // Only a non-null result is drawn. When it is non-null, table 0 must exist.
        if (dsConversation  != null)
        {

            if (dsConversation.Tables[0].Rows.Count > 0)
            {

                Table tblLeaveConversation = new Table();

                tblLeaveConversation.BorderWidth = 1;
                tblLeaveConversation.CellPadding = 5;
                tblLeaveConversation.CellSpacing = 0;
                tblLeaveConversation.CssClass = "table das-table1";
                tblLeaveConversation.Attributes.Add("border", "1");

                TableHeaderRow thrConversationHeader = new TableHeaderRow();
                thrConversationHeader.CssClass = "empheader";


                TableHeaderCell thConversationDate = new TableHeaderCell();
                thConversationDate.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
                thConversationDate.HorizontalAlign = HorizontalAlign.Left;
                thrConversationHeader.Cells.Add(thConversationDate);

                TableHeaderCell thConversationCommentsBy = new TableHeaderCell();
                thConversationCommentsBy.Text = rm.GetString("leaveConversationHeading1", ci);
                thConversationCommentsBy.HorizontalAlign = HorizontalAlign.Left;
                thrConversationHeader.Cells.Add(thConversationCommentsBy);


                TableHeaderCell thConversationComments = new TableHeaderCell();
                thConversationComments.Text = rm.GetString("leaveConversationHeading2", ci);
                thConversationComments.HorizontalAlign = HorizontalAlign.Left;
                thrConversationHeader.Cells.Add(thConversationComments);

                tblLeaveConversation.Rows.Add(thrConversationHeader);


                if (dsConversation.Tables[0].Rows.Count > 0)
                {
                    int iConversationControls = 0;

                    foreach (DataRow drowPermission in dsConversation.Tables[0].Rows)
                    {

                        dr = dtPasteConversation.NewRow();

                        TableRow tRowConversation = new TableRow();

                        TableCell tCellConversationDate = new TableCell();
                        Label lblConversationDate = new Label();
                        tCellConversationDate.BorderWidth = 1;
                        tCellConversationDate.Width = 200;
                        tCellConversationDate.BorderColor = System.Drawing.Color.White;


                        // An index suffix keeps the IDs of the dynamic labels unique, for example
                        // lblLeaveConversationRepliedOn0 and lblLeaveConversationRepliedOn1.
                        lblConversationDate.ID = "lblLeaveConversationRepliedOn" + iConversationControls;
                        // The timestamp is shown with the session date format, a space and the
                        // session time format. Both session values must be set, or ToString() on
                        // them throws.
                        lblConversationDate.Text = (Convert.ToDateTime(drowPermission["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(drowPermission["TimeStamp"]).ToString(Session["MTimeFormat"].ToString()));
                        dr["Date"] = (Convert.ToDateTime(drowPermission["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(drowPermission["TimeStamp"]).ToString(Session["MTimeFormat"].ToString()));
                        tCellConversationDate.Controls.Add(lblConversationDate);
                        tRowConversation.Cells.Add(tCellConversationDate);

                        TableCell tCellConversationCommentsBy = new TableCell();
                        Label lblConversationCommentsBy = new Label();
                        tCellConversationCommentsBy.Width = 200;
                        lblConversationCommentsBy.ID = "lblLeaveConversationCommentsBy" + iConversationControls;
                        // The commenter's name is looked up from Emp_Id for each row, once for the
                        // label and once for the HTML copy.
                        lblConversationCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drowPermission["Emp_Id"].ToString()));
                        dr["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drowPermission["Emp_Id"].ToString()));
                        tCellConversationCommentsBy.Controls.Add(lblConversationCommentsBy);
                        tRowConversation.Cells.Add(tCellConversationCommentsBy);

                        TableCell tCellConversationComment = new TableCell();
                        Label lblConversationComment = new Label();
                        lblConversationComment.ID = "lblLeaveConversationComments" + iConversationControls;
                        // The on-screen comment is HTML-encoded, so markup typed into a comment
                        // shows as text.
                        lblConversationComment.Text = HttpUtility.HtmlEncode(drowPermission["Comments"].ToString());
                        dr["Comments"] = drowPermission["Comments"].ToString();
                        tCellConversationComment.Controls.Add(lblConversationComment);
                        tRowConversation.Cells.Add(tCellConversationComment);

                        tblLeaveConversation.Rows.Add(tRowConversation);

                        iConversationControls = iConversationControls + 1;
                        dtPasteConversation.Rows.Add(dr);
                    }

                }
                divLeaveConversation.Controls.Add(tblLeaveConversation);

            }
        }

        if(dsConversation != null && dsConversation.Tables[0].Rows.Count > 0)
        {
            // The HTML copy is built only when there were conversation rows; otherwise strHtml
            // keeps its empty value.
            strHtml = buildPage("Test", dtPasteConversation);
        }
        

    }

    /// <summary>
    /// Builds a full HTML page with a styled header row taken from the column names, then one row
    /// per data row in column order.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {
        StringBuilder sbHTML = new StringBuilder();

        sbHTML.Append("<html>");
        sbHTML.Append("<head>");
        sbHTML.Append("<title>");
        sbHTML.Append(strPageTitle);
        sbHTML.Append("</title>");
        sbHTML.Append("<style type='text/css'>");
        sbHTML.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        sbHTML.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        sbHTML.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        sbHTML.Append("</style>");
        sbHTML.Append("</head>");

        sbHTML.Append("<body>");
        sbHTML.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");
        sbHTML.Append("  <tr bgcolor='#003466'>");

        //Table Header
        foreach (DataColumn column in myDT.Columns)
        {
            sbHTML.Append("<td><span class='Header'>" + column.ColumnName.ToString() + "</span></td>");
        }
        sbHTML.Append("  </tr>");

        //Table body
        int iCmd = 0;
        int cc = 0;
        foreach (DataRow row in myDT.Rows)
        {
            iCmd = 0;
            //Alternative Rows starts
            if (cc % 2 == 0)
            {
                sbHTML.Append("  <tr>");
            }
            else
            {
                sbHTML.Append("  <tr>");
            }
            //Alternative Rows Ends

            foreach (DataColumn column in myDT.Columns)
            {
                // The third column, the comments in ControlCreation's table, gets 60 percent of
                // the table width; the others size to content.
                if (iCmd == 2)
                {
                    sbHTML.Append("<td width='60%'><font face='Arial' size='2'>" + row[column.ColumnName].ToString() + "</font></td>");
                }
                else
                {
                    sbHTML.Append("<td><font face='Arial' size='2'>" + row[column.ColumnName].ToString() + "</font></td>");

                }
                iCmd++;
            }
            sbHTML.Append("  </tr>");
            cc++;
        }

        sbHTML.Append("</table>");
        sbHTML.Append("</body>");
        sbHTML.Append("</html>");

        return sbHTML.ToString();
    }



    #endregion

    /// <summary>
    /// Function for handling Close click event
    /// </summary>
    /// <param name="sender">passed by runtime</param>
    /// <param name="e">passed by runtime</param>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // A LevelId query value is copied to the session only when the session has none.
        if (Convert.ToString(Request.QueryString["LevelId"]) != null && Convert.ToString(Session["LevelId"]) == String.Empty)
        {
            Session["LevelId"] = Request.QueryString["LevelId"].ToString();
        }

        // An unset on-duty status filter in the session defaults to "All" before leaving.
        if (Convert.ToString(Session["OndutyStatus"]) == string.Empty)
        {
            Session["OndutyStatus"] = "All";
        }

        int payrollConfig = 0;
        // The same license check as after saving picks the list page to return to: a zero result
        // goes to the general sanctions page with Type=Onduty, anything else to the on-duty
        // sanction page.
        payrollConfig = objCommon.CheckPageExistsInLicense(185);

        if (payrollConfig == 0)
        {
            Response.Redirect("../Transactions/TA_UI_Transaction_Sanctions.aspx?Type=Onduty");
        }
        else
        {
            Response.Redirect("../Transactions/TA_UI_Transactions_OnDutySanction.aspx");

        }

    }

    /// <summary>
    /// Function for handling Save click event
    /// </summary>
    /// <param name="sender">passed by runtime</param>
    /// <param name="e">passed by runtime</param>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        string strRemarks = string.Empty;

        // Remarks are trimmed and quote-doubled as in the status update, then limited to 250
        // characters.
        strRemarks = txtRemarks.Text.Trim().Replace("'", "''");

        if (strRemarks.Length > 250)
        {
            Message("Maximum character for Reason is 250");
            return;
        }

        // The chosen status is read from the hidden field hfstatus, not from the radio buttons, so
        // whatever sets that field decides the new status.
        Status = hfstatus.Value;

        if (Status == string.Empty)
        {
            Message(rm.GetString("Alert_SelectAnyOtherOption", ci));
            return;
        }

        // StatusOnLoad was saved in SanctionViewDetails on first load; saving the same status
        // again is refused with a message.
        if (this.ViewState["StatusOnLoad"].ToString() == Status)
        {
            Message("Please change the status");
            return;
        }

        DataSet dsManual = new DataSet();
        string strstatus = string.Empty;


        // The entry is read fresh so the mail and SMS use current values, not the ones shown when
        // the page loaded.
        dsManual = objManualTimeEntry.SelectODEntryById(gintManualTimeEntryId);

        dtSanctionView = dsManual.Tables[0];


        this.ViewState["vwReason"] = dtSanctionView.Rows[0]["Onduty_Reason"].ToString();
        EmployeeName = dtSanctionView.Rows[0]["Employee_Name"].ToString();
        Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
        // SendMail reads this field as the applicant's address for the To and CC lines.
        empEmailId = dtSanctionView.Rows[0]["Emailid"].ToString();
        Fromdatettime = dtSanctionView.Rows[0]["Onduty_FromDate"].ToString() + " " + dtSanctionView.Rows[0]["Onduty_FromTime"].ToString();
        Todatettime = dtSanctionView.Rows[0]["Onduty_ToDate"].ToString() + " " + dtSanctionView.Rows[0]["Onduty_ToTime"].ToString();
        levelName = dtSanctionView.Rows[0]["LevelName"].ToString();

        if (Convert.ToInt32(dtSanctionView.Rows[0]["Onduty_Type"].ToString()) == 1)
        {
            string strdataYes = rm.GetString("rbSingleDayYes", ci);

        }
        else if (Convert.ToInt32(dtSanctionView.Rows[0]["Onduty_Type"].ToString()) == 2)
        {
            string strdataNO = rm.GetString("rbSingleDayNo", ci);

        }


        string strID = dtSanctionView.Rows[0]["Employee_Code_Id"].ToString();


        DataSet dsEmployeeData = new DataSet();
        // Names, code, department level, the three mail addresses and LevelID come from the
        // applicant's details. With no row these fields stay null.
        dsEmployeeData = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(Employee_Id));

        if (dsEmployeeData.Tables[0].Rows.Count > 0)
        {
            strEmpFirstName = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["Employee_FirstName"]);
            strEmpLastName = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["Employee_LastName"]);
            strEmployeeCodeId = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["Employee_Code_Id"]);
            strEmployeeName = strEmpFirstName + " " + strEmpLastName;
            strlevelName = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["levelName"]);

            strEmployeeEmailId = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["EmailID"]);
            strEmailIdSanctioningAuthority = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
            strReportingToEmailId = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["ReportingToEmailID"]);
            LevelID = Convert.ToInt32(dsEmployeeData.Tables[0].Rows[0]["LevelID"]);
        }


        // A single-day entry uses its in-date for both ends. A multi-day entry uses the from and
        // to date labels. The label texts survive the postback through ViewState.
        if (lblOnDutyTypeName.Text == "Single Day")
        {
            strInDate = lbl_InDate.Text;
            strOutDate = lbl_InDate.Text;

        }
        else if (lblOnDutyTypeName.Text == "Multiple Days")
        {
            strInDate = lblFromDate.Text;
            strOutDate = lblToDate.Text;
        }
        strEntryDate = lbl_EntryDate.Text;

        if (Convert.ToString(Session["OndutyStatus"]) == string.Empty)
        {
            Session["OndutyStatus"] = "All";
        }


        // Every field set above must be filled before this call, since it hands them to SendMail.
        UpdatedManualTimeEntryStatus(Status);

        try
        {
            int payrollConfig = 0;
            // SMS sending runs only when the license check for page 244 returns a value above
            // zero.
            payrollConfig = objCommon.CheckPageExistsInLicense(244);

            if (payrollConfig > 0)
            {
                DataSet dsGateway = new DataSet();
                DataSet dsChk = new DataSet();
                Boolean blnIsUserMsg = false;
                String DestinationKey = String.Empty;
                String MessageKey = String.Empty;
                String ServiceUrl = String.Empty;
                String mobilenumber = String.Empty;
                String pagename = String.Empty;
                Boolean blnUserNotified = false;



                // The new status picks the SMS template name. Any other status leaves it empty,
                // and the template check then decides whether anything is sent.
                if (Status == "Pending")
                {
                    pagename = "OnDuty - Apply";
                }
                else if (Status == "Forwarded")
                {
                    pagename = "OnDuty - Forward";
                }
                else if (Status == "Approved")
                {
                    pagename = "OnDuty - Approved";
                }
                else if (Status == "Rejected")
                {
                    pagename = "OnDuty - Rejected";
                }





                // A template row whose Status column is true is required before gateway details
                // are read and messages are sent.
                dsChk = objsms.GetTemplateStauts(pagename);

                if (dsChk.Tables.Count > 0)
                {
                    if (dsChk.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToBoolean(dsChk.Tables[0].Rows[0]["Status"]) == true)
                        {
                            dsGateway = objsms.SelectGatewayDetails();
                            if (dsGateway.Tables.Count > 0)
                            {
                                if (dsGateway.Tables[0].Rows.Count > 0)
                                {
                                    if (dsGateway.Tables[0].Rows[0]["ServiceUrl"] != null)
                                    {
                                        ServiceUrl = Convert.ToString(dsGateway.Tables[0].Rows[0]["ServiceUrl"]);
                                    }
                                    if (dsGateway.Tables[0].Rows[0]["DestinationKey"] != null)
                                    {
                                        DestinationKey = Convert.ToString(dsGateway.Tables[0].Rows[0]["DestinationKey"]);
                                    }
                                    if (dsGateway.Tables[0].Rows[0]["MessageKey"] != null)
                                    {
                                        MessageKey = Convert.ToString(dsGateway.Tables[0].Rows[0]["MessageKey"]);
                                    }

                                    // ToEmployee marks whether the applicant also receives the
                                    // SMS; if so, their mobile number is read from the employee
                                    // details.
                                    if (dsChk.Tables[0].Rows[0]["ToEmployee"] != null)
                                    {
                                        blnIsUserMsg = Convert.ToBoolean(dsChk.Tables[0].Rows[0]["ToEmployee"]);
                                    }

                                    if (blnIsUserMsg == true)
                                    {
                                        if (dsEmployeeData.Tables.Count > 0)
                                        {
                                            if (dsEmployeeData.Tables[0].Rows.Count > 0)
                                            {
                                                mobilenumber = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["Mobile_Number"]);
                                            }
                                        }
                                    }

                                    if (dsEmployeeData.Tables.Count > 0)
                                    {
                                        if (dsEmployeeData.Tables[0].Rows.Count > 0)
                                        {
                                            EmployeeName = Convert.ToString(dsEmployeeData.Tables[0].Rows[0]["Employee_FirstName"]);
                                        }
                                    }

                                    DataSet dsReceiverdetails = new DataSet();

                                    // The period text is "in-date in-time To out-date out-time".
                                    // Times are formatted with TimeFormatMail, and an empty time
                                    // label gives an empty part.
                                    dsReceiverdetails = objsms.GetReceiversDetails(pagename, strEmployeeCodeId, strEmpFirstName, (strInDate + " " + (lbl_InTime.Text.Trim() != string.Empty ? Convert.ToDateTime(lbl_InTime.Text).ToString(TimeFormatMail) : string.Empty) + " To " + strOutDate + " " + (lbl_OutTime.Text.Trim() != string.Empty ? Convert.ToDateTime(lbl_OutTime.Text).ToString(TimeFormatMail) : string.Empty)), string.Empty, Convert.ToString(""));

                                    if (dsReceiverdetails.Tables.Count > 0)
                                    {
                                        // Table 1 lists receivers and table 0 holds the message
                                        // text. Each receiver with a mobile number gets an SMS; a
                                        // receiver whose SwipeCardNo matches the applicant's code
                                        // counts as the applicant already notified.
                                        if (dsReceiverdetails.Tables[1].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in dsReceiverdetails.Tables[1].Rows)
                                            {
                                                if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                {
                                                    blnCheckSMS = objsms.SendSMSNotifications(ServiceUrl, DestinationKey, MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsReceiverdetails.Tables[0].Rows[0]["Message"]),
                                                        Convert.ToString(dr["Mobile_Number"]), strEmployeeCodeId, pagename, Convert.ToString(dr["SwipeCardNo"]));

                                                    if (blnIsUserMsg == true && Convert.ToString(dr["SwipeCardNo"]) == Employee_Code_Id)
                                                    {
                                                        blnUserNotified = true;
                                                    }

                                                }
                                                else
                                                {
                                                    // A receiver with no mobile number gets a log row
                                                    // with the failure text and no SMS.
                                                    objsms.InsertLogDetails(pagename, Convert.ToString(dr["SwipeCardNo"]), Employee_Code_Id, false, Convert.ToString(dsReceiverdetails.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // When no receivers come back, one log row records
                                            // that none have the configured user group.
                                            objsms.InsertLogDetails(pagename, "", Employee_Code_Id, false, Convert.ToString(dsReceiverdetails.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");
                                        }
                                    }

                                    // The applicant gets their own SMS only if no receiver row
                                    // already covered them. Without a mobile number this is logged
                                    // instead.
                                    if (blnIsUserMsg == true)
                                    {
                                        if (mobilenumber != string.Empty && blnUserNotified == false)
                                        {

                                            blnCheckSMS = objsms.SendSMSNotifications(ServiceUrl, DestinationKey, MessageKey, EmployeeName, Convert.ToString(dsReceiverdetails.Tables[0].Rows[0]["Message"]),
                                                Convert.ToString(mobilenumber), strEmployeeCodeId, pagename, Convert.ToString(strEmployeeCodeId));

                                        }
                                        else if (mobilenumber == string.Empty && blnUserNotified == false)
                                        {
                                            objsms.InsertLogDetails(pagename, Convert.ToString(Employee_Code_Id), Employee_Code_Id, false, Convert.ToString(dsReceiverdetails.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                        }
                                    }







                                }
                            }
                        }

                    }
                }
            }
        }
        catch (Exception ex) { throw ex; }
    }


    private void SendMail(int OnDutyID, int LevelID, string strEmployeeEmailId, string ToMailId, string strSanctionEmailId, string FromDate,string FromTime, string ToDate,string ToTime, string ApplicationDate,
      string EmployeeName, string Employee_Code_Id,string strReason ,string strlevelName,   string OndutyStatus,string Levelname)
    {
        
        string strResult = string.Empty;
        MailMessage objmail = new MailMessage();
       
        string strSubject = string.Empty;
        try
        {
            string ScriptText1;
            DataTable dtEmailScripts = new DataTable();
            // The mail body template is loaded by this fixed script name. Without it nothing is
            // sent and blnCheckEmail turns false.
            string rptYear = "Onduty Application Modify";
            dtEmailScripts = objLeaveApplicationEventData.GetEmailScripts(rptYear);

            if (dtEmailScripts.Rows.Count > 0)
            {
                ScriptText1 = Convert.ToString(dtEmailScripts.Rows[0]["ScriptText"]);

                // The sender comes from the FromId app setting. A missing or badly formed value
                // makes MailAddress throw, which is caught below.
                objmail.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                string strFromMailID = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));

                // A forwarded entry goes To the sanctioning authority with the applicant in CC.
                if (OndutyStatus == "Forwarded")
                {
                    if (strSanctionEmailId != string.Empty)
                    {
                        objmail.To.Add(new MailAddress(strSanctionEmailId));
                    }
                    if (empEmailId != string.Empty)
                    {
                        objmail.CC.Add(new MailAddress(empEmailId));
                    }
                }


                //for status approved and rejected

                if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
                {
                    // For other statuses with a known login address and different authority
                    // addresses: when the sanctioning authority acts, mail goes To the applicant
                    // with reporting-to in CC; when the reporting-to person acts, it goes only To
                    // the applicant. Equal authority addresses, or no login address, send it To
                    // the applicant.
                    if (strSanctionEmailId != strReportingToEmailId)
                    {
                        if (OndutyStatus != "Forwarded")
                        {
                            if (Session["loginEmailId"].ToString() == strSanctionEmailId)     //Sanction status
                            {
                                if (empEmailId != string.Empty)
                                {
                                    objmail.To.Add(new MailAddress(empEmailId));
                                }
                                if (strReportingToEmailId != string.Empty)
                                {
                                    objmail.CC.Add(new MailAddress(strReportingToEmailId));
                                }
                            }
                            if (Session["loginEmailId"].ToString() == strReportingToEmailId)  //reporting status
                            {
                                if (empEmailId != string.Empty)
                                {
                                    objmail.To.Add(new MailAddress(empEmailId));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (OndutyStatus != "Forwarded")
                        {
                            if (empEmailId != string.Empty)
                            {
                                objmail.To.Add(new MailAddress(empEmailId));
                            }
                        }
                    }
                }
                else
                {
                    if (OndutyStatus != "Forwarded")
                    {
                        if (empEmailId != string.Empty)
                        {
                            objmail.To.Add(new MailAddress(empEmailId));
                        }
                    }
                }



                DataSet DSCC = new DataSet();
                // The table comes from ViewState as saved on first load; its levelid and
                // DesignationID must fit Int16 for the CC lookup.
                dtSanctionView = (DataTable)this.ViewState["dtSanctionView"];
                 DSCC = objCCGroup.GetCCEmailIds(Convert.ToInt16(dtSanctionView.Rows[0]["levelid"].ToString()), Convert.ToInt16(dtSanctionView.Rows[0]["DesignationID"].ToString()), "O");
                if (DSCC != null)
                {
                    if (DSCC.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DSCC.Tables[0].Rows)
                        {
                            MailAddressCollection cc = objmail.CC;
                            // Every non-empty CC address from the group lookup is added. A badly
                            // formed one throws and is caught below, so no mail is sent.
                            if (dr["EmailId"].ToString() != string.Empty)
                            {
                                MailAddress madd = new MailAddress(dr["EmailId"].ToString());

                                cc.Add(madd);
                            }
                        }
                    }
                }

                TimeFormatMail = Convert.ToString(Session["ITimeFormat"]);

                // A session time format of "HH:mm" keeps 24-hour times; anything else uses 12-hour
                // times, so 14:30 becomes 02:30 PM.
                if (TimeFormatMail == "HH:mm")
                {
                    TimeFormatMail = "HH:mm";
                }
                else
                {
                    TimeFormatMail = "hh:mm tt";
                }




                {
                    // The subject reads label text, application date, employee code and name, then
                    // level name and status, separated by dashes and bars.
                    objmail.Subject = (rm.GetString("email_YourOndutyApplicationFor", ci) + " - " + ApplicationDate + " | " +  Employee_Code_Id  + " - " + EmployeeName + " | " + strlevelName + " - " + OndutyStatus);
                    // Each Replace swaps every copy of a <<...>> placeholder in the template for a
                    // resource text or a value.
                    objmail.Body = ScriptText1.Replace("<<lblOndutyForm>>", rm.GetString("email_OndutyApplicationForm", ci));
                    objmail.Body = objmail.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                    objmail.Body = objmail.Body.Replace("<<lblEmployeeID>>", rm.GetString("email_EmployeeId", ci));
                    objmail.Body = objmail.Body.Replace("<<EmployeeID>>", Employee_Code_Id);
                    objmail.Body = objmail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                    objmail.Body = objmail.Body.Replace("<<EmployeeName>>", EmployeeName);
                    objmail.Body = objmail.Body.Replace("<<lbldepartment>>", "Department");
                    objmail.Body = objmail.Body.Replace("<<department>>",Levelname);
                    objmail.Body = objmail.Body.Replace("<<lblApplicationDate>>", rm.GetString("ODEntry_ODEntryDate", ci));
                    objmail.Body = objmail.Body.Replace("<<ApplicationDate>>", ApplicationDate);
                    objmail.Body = objmail.Body.Replace("<<lblODDate>>", rm.GetString("OnDutyDate", ci));
                    objmail.Body = objmail.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                    // The time labels are parsed by Convert.ToDateTime. An empty label throws
                    // FormatException, which ends in the catch with blnCheckEmail false.
                    objmail.Body = objmail.Body.Replace("<<FromDate>>", FromDate + " " + Convert.ToDateTime(FromTime).ToString(TimeFormatMail));
                    objmail.Body = objmail.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                    objmail.Body = objmail.Body.Replace("<<ToDate>>", ToDate + " " + Convert.ToDateTime(ToTime).ToString(TimeFormatMail));
                    objmail.Body = objmail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                    objmail.Body = objmail.Body.Replace("<<Status>>", OndutyStatus); // status
                    objmail.Body = objmail.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                    // The reason comes from the on-screen label, while the Remarks placeholder
                    // takes the quote-doubled remarks argument.
                    objmail.Body = objmail.Body.Replace("<<Reason>>", lbl_Reason.Text);
                    objmail.Body = objmail.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                    objmail.Body = objmail.Body.Replace("<<Remarks>>", strReason);


                    // Forwarded and Pending mails get an approval link made of HostServerURL plus
                    // ODID, LevelId, Status, ApprovalType=Onduty and ParentID. For other statuses
                    // the exact link markup is removed; a template whose link markup differs keeps
                    // the placeholder text.
                    if (OndutyStatus == "Forwarded" || OndutyStatus == "Pending")
                    {

                        objmail.Body = objmail.Body.Replace("<<LinkData>>", System.Convert.ToString(Session["HostServerURL"]) + "?ODID=" + System.Convert.ToString(OnDutyID) + "&LevelId=" + LevelID + "&Status=" + OndutyStatus + "&ApprovalType=Onduty&ParentID=" + System.Convert.ToString(Session["parentLevelId"]));


                    }
                    else
                    {
                        string strLinkData = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval </a></font>";
                        objmail.Body = objmail.Body.Replace(strLinkData, string.Empty);
                    }
                    // Sending goes through the common helper; any exception it throws lands in the
                    // catch below.
                    objCommon.SendMail(objmail);
                }
            }
            else
            {
                blnCheckEmail = false;
            }
        }
        catch
        {
            // Any failure while building or sending only sets blnCheckEmail to false. The status
            // change already written stays, and the alert reports that the mail was not sent.
            blnCheckEmail = false;

        }
    }
}
