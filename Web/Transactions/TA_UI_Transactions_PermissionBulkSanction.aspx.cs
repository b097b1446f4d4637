/*
 * Lists permission applications awaiting sanction in a grid and lets an approver advance many of
 * them in one save. On every request, Page_Load rebuilds its filters and binds the grid. Filters
 * come from the query string the first time and from session values after that, and missing dates
 * fall back to the active year. Sorting and paging re-sort the table kept in ViewState.
 * btnSave_Click takes the selected IDs from a hidden field and works out each record's next status
 * from the approver's role. It saves that status and then sends mail through SendMailToApplicant
 * and SMS notices. SendMailToApplicant reads page fields that btnSave_Click fills for the record
 * being processed, so it must run before the loop moves on to the next record.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Net.Mail;
using Base;

/// <summary>
/// Code-behind page that inherits BasePage; Page_Load overrides the base handler and calls it
/// first.
/// </summary>
public class Transactions_TA_UI_Transactions_PermissionBulkSanction : BasePage
{
    protected Label lbl_HeaderPermissionSanction;
    protected SiteMapPath site;
    protected HiddenField hdnSelectRow;
    protected HiddenField hdnGetAllid;
    protected DevExpress.Web.ASPxGridView gdPermissionSanctionView;
    protected LinkButton btnSave;
    protected LinkButton btnBack;
    /// <summary>
    /// Shared by every record in a bulk save; its calls look up SMS templates and gateway settings,
    /// send each message and write log rows.
    /// </summary>
    SMSNotification objsms = new SMSNotification();
    /// <summary>
    /// Holds the result of the most recent SMS send; it is overwritten per receiver and nothing
    /// here reads it afterwards.
    /// </summary>
    private bool blnCheckSMS = true;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    LeaveEventData objLeave = new LeaveEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();
    DataTable dtPermissionSanctionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    DataTable dtSanctionView = new DataTable();
    /// <summary>
    /// Level filter passed to the grid query; Page_Load sets it from getNodes or from session, and
    /// turns "0" into null when the page is not opened from the dashboard.
    /// </summary>
    string LevelId = "";
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    string strSwipeCardNo = string.Empty;
    string strEmployeeName = string.Empty;
    string strEmployeeCodeId = string.Empty;
    string SelectedShift = string.Empty;
    /// <summary>
    /// Typed view of the request's profile, cast from Context.Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    /// <summary>
    /// Typed view of the running application object, cast from Context.ApplicationInstance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    int vmonthValue;
    string startDate;
    string endDate;
    string gstrDateFormat;
    /// <summary>
    /// Starts true for each request; SendMailToApplicant sets it false when mail could not be built
    /// or sent and was queued instead, which makes btnSave_Click record the employee code for the
    /// bulk warning.
    /// </summary>
    bool checkEmail = true;
    /// <summary>
    /// Status written back for the record being saved; it starts as the stored status and is then
    /// raised according to the approver's role.
    /// </summary>
    string NewStatus;
    string Status;
    string StartMonth;
    string EndMonth;
    string StartYear;
    string EndYear;
    string From_Date;
    string To_Date;
    /// <summary>
    /// The next three fields hold the current record's date and from/to times, already formatted
    /// with the session formats, for the mail subject and body.
    /// </summary>
    string lblPermissionDate;
    string lblPermissionFromTime;
    string lblPermissionToTime;
    /// <summary>
    /// ID of the record being processed; SendMailToApplicant uses it for the approval link and for
    /// the queued-mail row.
    /// </summary>
    int Permission_Id;
    int Employee_Id;
    string Remarks;
    string EmployeeEamilId;
    string strEmailIdSanctionAuthority;
    string EmployeeName;
    string Employee_Code_Id;
    string strlevelName;
    string gstrTimeFormat;
    string source_Language;
    /// <summary>
    /// Permission IDs split from the hidden field's comma-separated value; one loop pass per entry.
    /// </summary>
    string[] chkBoxIDs;
    string LastName = "";
    /// <summary>
    /// Runs on every request, postbacks included, so the grid is always bound with the current
    /// filters before any click handler runs.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Loads grid styling and the resource manager for the session language before LoadStrings,
        // because LoadStrings reads rm and ci.
        gdPermissionSanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        string strEmployeeId="";
        // Checks view rights before any filter work; a user without rights is redirected, and
        // Response.Redirect(string) ends the response there.
        UserRights();
        // The menu call runs only on the first load, not on postbacks.
        if (!IsPostBack)
        {
            objcls_Common.menu("PermissionTransaction", "248");
        }
        // Takes the level from the query string when the session has none or a LevelId parameter
        // is present; otherwise it reuses the Level and LevelId values cached in session.
        if (Convert.ToString(Session["LevelId"]) == string.Empty || !string.IsNullOrEmpty(Request.QueryString["LevelId"]))
        {
            LevelId = Request.QueryString["LevelId"].ToString();
            // Both the employee node string and LevelId are set from the same getNodes call, and
            // both results are cached in session for later postbacks.
            strEmployeeId = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString(Session["LevelRights"]));
            LevelId = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString(Session["LevelRights"]));
            Session["Level"] = strEmployeeId;
            Session["LevelId"] = LevelId;
        }
        else
        {
            strEmployeeId = Convert.ToString(Session["Level"]);
            LevelId = Convert.ToString(Session["LevelId"]);
        }
        // Status, swipe card, name, code and date filters all follow one pattern: if the session
        // slot is empty, read the query string (or use "" when it is absent) and store it;
        // otherwise reuse the session value. That is why btnBack_Click clears these keys before
        // leaving.
        if (Convert.ToString(Session["PermissionSanctionStatus"]) == string.Empty)
        {
            Status = Convert.ToString(Request.QueryString["Status"]);
            Session["PermissionSanctionStatus"] = Status;
        }
        else
        {
            Status = Convert.ToString(Session["PermissionSanctionStatus"]);
        }
                   
        if (Convert.ToString(Session["strSwipeCardNo"]) == string.Empty)
        {
            if (Request.QueryString["strSwipeCardNo"] != null)
            {
                strSwipeCardNo = Convert.ToString(Request.QueryString["strSwipeCardNo"]);
            }
            else
            {
                strSwipeCardNo = "";
            }
            Session["strSwipeCardNo"] = strSwipeCardNo;
        }
        else
        {
            strSwipeCardNo = Convert.ToString(Session["strSwipeCardNo"]);
        }
        
        if (Convert.ToString(Session["strEmployeeName"]) == string.Empty)
        {
            if (Request.QueryString["strEmployeeName"] != null)
            {
                strEmployeeName = Convert.ToString(Request.QueryString["strEmployeeName"]);
            }
            else
            {
                strEmployeeName = "";
            }
            Session["strEmployeeName"] = strEmployeeName;
        }
        else
        {
            strEmployeeName = Convert.ToString(Session["strEmployeeName"]);
        }
        // The session key for the employee code is filled only when the query string carries
        // strEmployeeName.
        if (Convert.ToString(Session["strEmployeeCodeId"]) == string.Empty)
        {
            if (Request.QueryString["strEmployeeName"] != null)
            {
                strEmployeeCodeId = Convert.ToString(Request.QueryString["strEmployeeCodeId"]);
            }
            else
            {
                strEmployeeCodeId = "";
            }
            Session["strEmployeeCodeId"] = strEmployeeCodeId;
        }
        else
        {
            strEmployeeCodeId = Convert.ToString(Session["strEmployeeCodeId"]);
        }

        // The session date format is used to convert the user-entered filter dates, and later to
        // format grid and mail dates.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
       
        if (Convert.ToString(Session["PermissionFrom_Date"]) == null || Convert.ToString(Session["PermissionFrom_Date"]) == "")
        {
            if (Request.QueryString["From_Date"] != null)
            {
                From_Date = Convert.ToString(Request.QueryString["From_Date"]);
            }
            else
            {
                From_Date = "";
            }
            Session["PermissionFrom_Date"] = From_Date;
        }
        else
        {
            From_Date = Convert.ToString(Session["PermissionFrom_Date"]);
        }
        if (Convert.ToString(Session["PermissionTo_Date"]) == null || Convert.ToString(Session["PermissionTo_Date"]) == "")
        {
            if (Request.QueryString["To_Date"] != null)
            {
                To_Date = Convert.ToString(Request.QueryString["To_Date"]);
            }
            else
            {
                To_Date = "";
            }
            Session["PermissionTo_Date"] = To_Date;
        }
        else
        {
            To_Date = Convert.ToString(Session["PermissionTo_Date"]);
        }
        // Shift is not cached in session; it is only carried back to the dashboard link in
        // btnBack_Click.
        if (Request.QueryString["Shift"] != null)
        {
            SelectedShift = Convert.ToString(Request.QueryString["Shift"]);
        }

        // An empty date is left empty so that the active-year fallback below can replace it.
        if (From_Date != "")
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }

        if (To_Date != "")
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }

        // Without an active year setting the method returns before binding, so the grid stays
        // unbound for that request.
        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
        if (dsYearSetting.Tables[0].Rows.Count <= 0)
        {
            return;
        }
        StartMonth = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["StartMonth"]);
        StartYear = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["StartYear"]);
        // Converts the English month name to a number; startDate is always day 1 in month/day/year
        // text, for example "April" gives "4/1/" followed by StartYear.
        vmonthValue = MonthValue(StartMonth);
        startDate = vmonthValue.ToString() + "/1/" + StartYear;
        EndMonth = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["EndMonth"]);
        EndYear = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["EndYear"]);
        vmonthValue = MonthValue(EndMonth);
        // The end day is the real length of the month, for example 29 for February in a leap year;
        // an unrecognised month name gives 0, and then the day falls back to 31.
        endDate = vmonthValue.ToString() + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;
        // LevelId "0" becomes null only when the page was not opened from the dashboard.
        if (Convert.ToString(Session["isDashBoard"]) != "Yes")
        {
            if (LevelId == "0")
            {
                LevelId = null;
            }
        }
        // The "-Select Status-" and "All" choices both become null, so the query receives null
        // instead of a label text.
        if (Status == "-Select Status-")
        {
            Status = null;
        }
        else if (Status == "All")
        {
            Status = null;
        }

        // Missing filter dates default to the whole active year range built above.
        if (From_Date == "")
        {
            From_Date = startDate;
        }
        if (To_Date == "")
        {
            To_Date = endDate;
        }
        // The PermissionChecked session value is cleared only on the first load; btnSave_Click
        // reads it back as a DataTable.
        if (!IsPostBack)
        {
            Session["PermissionChecked"] = null;
        }
        bindpermissionsanctiondetails();
    }
    /// <summary>
    /// Paging rebinds the grid in Page_Load without order, so this re-applies the last sort; if no
    /// sort column was ever chosen, nothing is done here.
    /// </summary>
    protected void gdPermissionSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (this.ViewState["SortExpression"] != null)
            {
                string sortExpression = Convert.ToString(this.ViewState["SortExpression"]);
                string sortOrder = Convert.ToString(Session["SortOrder"]);

                this.SortGrid(sortExpression, sortOrder);
            }
        }
        catch (Exception ex) { throw ex; }
    }
    /// <summary>
    /// Each sort click toggles one session-wide order: empty gives Asc, Asc gives Desc, and
    /// anything else gives Asc. The order therefore flips even when the user picks a different
    /// column.
    /// </summary>
    protected void gdPermissionSanctionView_Sorting(object sender, GridViewSortEventArgs e)
    {
        this.ViewState["SortExpression"] = e.SortExpression;
        if (Convert.ToString(Session["SortOrder"]) == string.Empty)
        {
            Session["SortOrder"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrder"]) == "Asc")
        {
            Session["SortOrder"] = "Desc";
        }
        else
        {
            Session["SortOrder"] = "Asc";
        }
        this.SortGrid(e.SortExpression, Convert.ToString(Session["SortOrder"]));
    }

    /// <summary>
    /// Formats each data row after it is created: it builds the Duration cell text and replaces the
    /// English status text with the localized one.
    /// </summary>
    protected void gdPermissionSanctionView_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            // The resource manager is rebuilt for every data row from the session language.
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            // This direct cast needs Permission_AppliedDate to be a string or null in the bound
            // data, or it throws InvalidCastException.
            string Permission_AppliedDate = (string)e.GetValue("Permission_AppliedDate");
            string Permission_FromTime = e.GetValue("Permission_FromTime").ToString();
            string Permission_ToTime = e.GetValue("Permission_ToTime").ToString();
            string FromTime,ToTime;
            Label lblPermissionStatus;
            // Duration shows the from date and time but only the to time, for example
            // "date&nbsp;09:00 To 11:00"; cell index 4 must stay the Duration column set in
            // LoadStrings.
            ToTime = DateTime.Parse(Permission_ToTime).ToString(Session["MTimeFormat"].ToString());
            FromTime = (DateTime.Parse(Permission_FromTime).ToString(Session["MDateFormat"].ToString()) + "&nbsp;" + DateTime.Parse(Permission_FromTime).ToString(Session["MTimeFormat"].ToString()));
            e.Row.Cells[4].Text = FromTime + " To " + ToTime;
            // Finds the status label in the row's template; a status other than the four listed
            // keeps its raw text.
            lblPermissionStatus = (Label)this.gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus");
            if (lblPermissionStatus.Text == "Approved")
            {
                lblPermissionStatus.Text = rm.GetString("btn_Approved", ci);
            }
            else if (lblPermissionStatus.Text == "Forwarded")
            {
                lblPermissionStatus.Text = rm.GetString("btn_Forwarded", ci);
            }
            else if (lblPermissionStatus.Text == "Pending")
            {
                lblPermissionStatus.Text = rm.GetString("btn_Pending", ci);
            }
            else if (lblPermissionStatus.Text == "Rejected")
            {
                lblPermissionStatus.Text = rm.GetString("btn_Reject", ci);
            }
        }
    }

    /// <summary>
    /// Resets the filter keys that Page_Load caches, so the next visit reads its filters from the
    /// query string again; the sort order and the date format are left as they are.
    /// </summary>
    public void clearAllSession()
    {
        Session["LevelId"] = string.Empty;
        Session["PermissionSanctionStatus"] = string.Empty;
        Session["strSwipeCardNo"] = string.Empty;
        Session["strEmployeeName"] = string.Empty;
        Session["strEmployeeCodeId"] = string.Empty;
        Session["PermissionFrom_Date"] = string.Empty;
        Session["PermissionTo_Date"] = string.Empty;
    }
    /// <summary>
    /// Column indexes 1 to 5 must match the grid markup order; index 4 is also the cell that
    /// HtmlRowCreated rewrites.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_HeaderPermissionSanction.Text = rm.GetString("Transaction_PermissionSanction_PermissionSanction", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        gdPermissionSanctionView.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        gdPermissionSanctionView.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        gdPermissionSanctionView.Columns[3].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gdPermissionSanctionView.Columns[4].Caption = rm.GetString("Report_Duration", ci);
        gdPermissionSanctionView.Columns[5].Caption = rm.GetString("email_Status", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
    }
    /// <summary>
    /// Sorts the last table bound by bindpermissionsanctiondetails, read back from ViewState,
    /// without querying again; SortColumn must be a column of that table, for example
    /// "Employee_Code_Id Desc".
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        // The table created here is replaced by the ViewState copy on the next line.
        System.Data.DataTable objDataTable = new System.Data.DataTable();
        System.Data.DataView objDataView = new System.Data.DataView();
        objDataTable = (System.Data.DataTable)this.ViewState["DataPermissionSanction"];
        objDataView.Table = objDataTable;
        objDataView.Sort = SortColumn + " " + SortOrder;
        gdPermissionSanctionView.DataSource = objDataView;
        gdPermissionSanctionView.DataBind();
    }
    /// <summary>
    /// Maps an English month name to 1 to 12 by exact, case-sensitive match; any other text,
    /// including null, returns 0.
    /// </summary>
    public int MonthValue(String monthName)
    {
        if (monthName == "January")
        {
            return 1;
        }
        else if (monthName == "February")
        {
            return 2;
        }
        else if (monthName == "March")
        {
            return 3;
        }
        else if (monthName == "April")
        {
            return 4;
        }
        else if (monthName == "May")
        {
            return 5;
        }
        else if (monthName == "June")
        {
            return 6;
        }
        else if (monthName == "July")
        {
            return 7;
        }
        else if (monthName == "August")
        {
            return 8;
        }
        else if (monthName == "September")
        {
            return 9;
        }
        else if (monthName == "October")
        {
            return 10;
        }
        else if (monthName == "November")
        {
            return 11;
        }
        else if (monthName == "December")
        {
            return 12;
        }

        return 0;

    }
    /// <summary>
    /// Checks the view privilege for menu 248 and the session user group; an empty result table
    /// sends the user to the landing page.
    /// </summary>
    private void UserRights()
    {
        //UserRights
        ds_Checkuser = objCheckUser.checkRights(248, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// Both branches bind the grid and cache the same table in ViewState for SortGrid. They also
    /// store the row count in the TotalPermissionID session key. Super admins and users with
    /// special rights use the SuperAdmin query.
    /// </summary>
    public void bindpermissionsanctiondetails()
    {
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            // parentLevelId is converted with ToInt16 here and with ToInt32 in the other branch,
            // so a value outside the Int16 range throws only for super admins.
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]), LevelId, Status, From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]),0,0);
            gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
            this.ViewState["DataPermissionSanction"] = dtPermissionSanctionView;
            Session["TotalPermissionID"] = dtPermissionSanctionView.Rows.Count;
            gdPermissionSanctionView.DataBind();

        }
        else
        {
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, Convert.ToString(From_Date), Convert.ToString(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(Session["parentLevelId"]), 0, 0);
            gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
            this.ViewState["DataPermissionSanction"] = dtPermissionSanctionView;
            Session["TotalPermissionID"] = dtPermissionSanctionView.Rows.Count;

            gdPermissionSanctionView.DataBind();
        }

    }
    /// <summary>
    /// Subtracts the start from the end and cuts the seconds from the TimeSpan text. For example,
    /// 09:00 to 11:30 gives "02:30:00", and removing from the last colon leaves "02:30". A span of
    /// a day or more keeps its day prefix, as in "1.02:30", and an end before the start gives a
    /// leading minus.
    /// </summary>
    public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
    {
        TimeSpan span = new TimeSpan();
        DateTime dtStartTime = DateTime.Parse(startTime);
        DateTime dtEndTime = DateTime.Parse(EndTime);
        span = dtEndTime.Subtract(dtStartTime);
        string strNumberOfHours = span.ToString();
        int index = strNumberOfHours.LastIndexOf(':');
        string NumberOfHours = strNumberOfHours.Remove(index);
        return NumberOfHours;
    }
    /// <summary>
    /// Builds and sends the decision mail for the current record. The template comes from
    /// GetEmailScripts and the recipients depend on the status and on whether the logged-in user is
    /// the reporting-to person or the sanction authority. The subject and some fields come from
    /// page fields that btnSave_Click filled. If no template exists or any step throws, the mail is
    /// written to the email trigger table instead and checkEmail becomes false.
    /// </summary>
    private void SendMailToApplicant(string EmployeeEamilId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string Status, string Remarks, string EmployeeCodeId, string TotalHours, string levelName, string employeename)
    {
        MailMessage Message = new MailMessage();
        string ScriptText;
        DataTable dtEmailScriptNotification = new DataTable();
        string strSenderEmailId = string.Empty;
        try
        {
            
            string Module = "Permission Application Sanction By Reporting to Person";
            dtEmailScriptNotification = objLeaveApplicationEventData.GetEmailScripts(Module);
            if (dtEmailScriptNotification.Rows.Count > 0)
            {
                ScriptText = dtEmailScriptNotification.Rows[0]["ScriptText"].ToString();
                // The FromId app setting is both the sender address and the sender text saved with
                // a queued mail; when it is missing, MailAddress throws and the catch queues the
                // mail.
                Message.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
                strSenderEmailId = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
                // A Forwarded record goes to the sanction authority, with the applicant in copy;
                // the branches below add recipients only for other statuses.
                if (Status == "Forwarded")
                {
                    if (strEmailIdSanctionAuthority != string.Empty)
                    {
                        Message.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                    }
                    if (EmployeeEamilId != string.Empty)
                    {
                        Message.CC.Add(new MailAddress(EmployeeEamilId));
                    }
                }
                if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
                {
                    // When the reporting-to person and the sanction authority differ, the
                    // logged-in user's role picks the copy list. The sanction authority's action
                    // copies the reporting-to person, while the reporting-to person's action goes
                    // to the applicant alone. A logged-in user who is neither adds no recipient.
                    if (strEmailIdSanctionAuthority != strEmailIdReportingTo)
                    {
                        if (Status != "Forwarded")
                        {
                            if (Session["loginEmailId"].ToString() == strEmailIdSanctionAuthority)
                            {
                                if (EmployeeEamilId != string.Empty)
                                {
                                    Message.To.Add(new MailAddress(EmployeeEamilId));
                                }
                                if (strEmailIdReportingTo != string.Empty)
                                {
                                    Message.CC.Add(new MailAddress(strEmailIdReportingTo));
                                }
                            }
                            if (Session["loginEmailId"].ToString() == strEmailIdReportingTo)
                            {
                                if (EmployeeEamilId != string.Empty)
                                {
                                    Message.To.Add(new MailAddress(EmployeeEamilId));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Status != "Forwarded")
                        {
                            if (EmployeeEamilId != string.Empty)
                            {
                                Message.To.Add(new MailAddress(EmployeeEamilId));
                            }
                        }
                    }
                }
                else
                {
                    // Without a login email on the session, a decision other than Forwarded goes
                    // only to the applicant.
                    if (Status != "Forwarded")
                    {
                        if (EmployeeEamilId != string.Empty)
                        {
                            Message.To.Add(new MailAddress(EmployeeEamilId));
                        }
                    }
                }
                // Status is localized after recipient selection. Later comparisons must therefore
                // use the localized strings, and the queued-mail subject carries the localized
                // text.
                if (Status == "Approved")
                {
                    Status = rm.GetString("btn_Approved", ci);
                }
                else if (Status == "Forwarded")
                {
                    Status = rm.GetString("btn_Forwarded", ci);
                }
                else if (Status == "Pending")
                {
                    Status = rm.GetString("btn_Pending", ci);
                }
                else if (Status == "Rejected")
                {
                    Status = rm.GetString("btn_Reject", ci);
                }
                // Subject combines the permission date, the employee code and name, the level name
                // and the localized status, separated by " | ".
                Message.Subject = rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + @levelName + " - " + Status;
                
                // Each <<...>> marker in the template is replaced in turn. Labels come from
                // resources and values come from the arguments or page fields. The Remarks marker
                // always gets the literal "Ok", and the Reason marker gets the Remarks argument.
                Message.Body = ScriptText.Replace("<<lblPermissionSanction>>", rm.GetString("email_PermissionForm", ci));
                Message.Body = Message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                Message.Body = Message.Body.Replace("<<EmployeeId>>", EmployeeCodeId);
                Message.Body = Message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                Message.Body = Message.Body.Replace("<<EmployeeName>>", employeename);
                Message.Body = Message.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
                Message.Body = Message.Body.Replace("<<PermissionDate>>", lblPermissionDate);
                Message.Body = Message.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
                Message.Body = Message.Body.Replace("<<NumberOfHoursApplied>>", TotalHours);
                Message.Body = Message.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
                Message.Body = Message.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
                Message.Body = Message.Body.Replace("<<FromTime>>", lblPermissionFromTime);
                Message.Body = Message.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
                Message.Body = Message.Body.Replace("<<ToTime>>", lblPermissionToTime);
                Message.Body = Message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                Message.Body = Message.Body.Replace("<<Status>>", Status);
                Message.Body = Message.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                Message.Body = Message.Body.Replace("<<Reason>>", Remarks);
                Message.Body = Message.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                Message.Body = Message.Body.Replace("<<Remarks>>", "Ok");
                // Forwarded and pending records get an approval link with the permission ID, the
                // session LevelId and the status. For other statuses the whole anchor prefix is
                // removed, which works only if the template contains that exact text.
                if (Status == rm.GetString("btn_Forwarded", ci) || Status == rm.GetString("btn_Pending", ci))
                {
                    Message.Body = Message.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?Permission_Id=" + Convert.ToString(Permission_Id) + "&LevelId=" + Session["LevelId"] + "&Status=" + Status + "&ApprovalType=Permission");
                }
                else
                {
                    string Url;
                    Url = "<a href=<<LinkData>>><font face=\"Arial\" size=\"2\">Click here for approval</font>";
                    Message.Body = Message.Body.Replace(Url, string.Empty);
                }
               

                objClassCommon.SendMail(Message);
            }
            else
            {

                // No template for this module: the mail details go to the email trigger table
                // under "PermissionSanction", and checkEmail turns false so that the caller
                // reports the employee code.
                objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(Permission_Id, strSenderEmailId, EmployeeEamilId, strEmailIdReportingTo, rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate + " | " + Status, Message.Body.ToString(), "", "PermissionSanction");
                checkEmail = false;
            }
        }
        catch
        {
            // Any failure while building or sending takes the same queueing path as a missing
            // template.
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(Permission_Id, strSenderEmailId, EmployeeEamilId, strEmailIdReportingTo, rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate + " | " + Status, Message.Body.ToString(), "", "PermissionSanction");
            checkEmail = false;
        }
        
    }
    /// <summary>
    /// Loads one record and fills LastName, the applicant email and the formatted date and time
    /// fields. The from and to values are split on spaces and expected to hold at least a date, a
    /// time and a marker such as AM/PM; fewer parts, or no row, throws.
    /// </summary>
    private void SanctionViewDetails(int PermissionID)
    {
        Permission_Id = Convert.ToInt32(PermissionID);
        dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);
        if (dtSanctionView.Rows[0]["Employee_LastName"] != DBNull.Value)
        {
            LastName = dtSanctionView.Rows[0]["Employee_LastName"].ToString();
        }
        EmployeeEamilId = dtSanctionView.Rows[0]["EmailId"].ToString();
        lblPermissionDate = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]).ToString(Session["MDateFormat"].ToString());
        string[] PermissionFromDateTime = dtSanctionView.Rows[0]["Permission_FromTime"].ToString().Split(" ".ToCharArray());
        string PermissionFromTime = PermissionFromDateTime[1].ToString() + " " + PermissionFromDateTime[2].ToString();
        lblPermissionFromTime = Convert.ToDateTime(PermissionFromDateTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(PermissionFromTime).ToString(Session["MTimeFormat"].ToString());
        string[] PermissionToDateTime = dtSanctionView.Rows[0]["Permission_ToTime"].ToString().Split(" ".ToCharArray());
        string PermissionToTime = PermissionToDateTime[1].ToString() + " " + PermissionToDateTime[2].ToString();
        lblPermissionToTime = Convert.ToDateTime(PermissionToDateTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(PermissionToTime).ToString(Session["MTimeFormat"].ToString());
    }
    /// <summary>
    /// Bulk sanction. For each selected ID it loads the record and computes the formatted times and
    /// the hours. It then decides the new status, saves it and flags processed data for that date.
    /// After that it looks up the authority emails, sends mail when enabled and sends SMS. It ends
    /// by showing an alert and rebinding the grid. With nothing selected, it only shows an alert.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty)
        {
            DataTable dtselPermissionSanctionView = new DataTable();
            dtselPermissionSanctionView = (DataTable)Session["PermissionChecked"];

            // The hidden field holds comma-separated permission IDs, for example "12,15"; each
            // must convert to Int32, or the loop throws.
            chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < chkBoxIDs.Length; i++)
            {
                Permission_Id = Convert.ToInt32(chkBoxIDs[i]);

                    dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);
                    // An ID with no stored record is skipped without a message.
                    if (dtSanctionView.Rows.Count > 0)
                    {
                        // The email and first name are reset for each record so that a null column
                        // does not carry the previous record's value. The code, employee ID and
                        // level name are not reset and keep the last non-null value.
                        EmployeeEamilId = string.Empty;
                        EmployeeName = string.Empty;
                        if (dtSanctionView.Rows[0]["EmailId"] != DBNull.Value)
                        {
                            EmployeeEamilId = dtSanctionView.Rows[0]["EmailId"].ToString();
                        }
                        if (dtSanctionView.Rows[0]["Employee_Id"] != DBNull.Value)
                        {
                            Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
                        }
                        if (dtSanctionView.Rows[0]["Employee_Code_Id"] != DBNull.Value)
                        {
                            Employee_Code_Id = dtSanctionView.Rows[0]["Employee_Code_Id"].ToString();
                        }
                        if (dtSanctionView.Rows[0]["Employee_FirstName"] != DBNull.Value)
                        {
                            EmployeeName = dtSanctionView.Rows[0]["Employee_FirstName"].ToString();
                        }
                        if (dtSanctionView.Rows[0]["name"] != DBNull.Value)
                        {
                            strlevelName = dtSanctionView.Rows[0]["name"].ToString();
                        }
                        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                        gstrTimeFormat = Session["MTimeFormat"].ToString();
                        string strPermissionFromTime = string.Empty;
                        string strPermissionToTime = string.Empty;
                        // The display strings join the date part with the parsed time in the
                        // session formats; DateTimeConvertion with "B" then turns them back into
                        // parseable text for the hours calculation and the SMS text.
                        string[] PermissionFromDateTime = dtSanctionView.Rows[0]["Permission_FromTime"].ToString().Split(" ".ToCharArray());
                        string PermissionFromTime = dtSanctionView.Rows[0]["Permission_FromTime"].ToString();
                        lblPermissionFromTime = Convert.ToDateTime(PermissionFromDateTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(PermissionFromTime).ToString(Session["MTimeFormat"].ToString());
                        string[] PermissionToDateTime = dtSanctionView.Rows[0]["Permission_ToTime"].ToString().Split(" ".ToCharArray());
                        string PermissionToTime = dtSanctionView.Rows[0]["Permission_ToTime"].ToString();
                        lblPermissionToTime = Convert.ToDateTime(PermissionToDateTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(PermissionToTime).ToString(Session["MTimeFormat"].ToString());
                        lblPermissionDate = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]).ToString(Session["MDateFormat"].ToString());
                        NewStatus = dtSanctionView.Rows[0]["Permission_Status"].ToString();
                        strPermissionFromTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionFromTime, "B");
                        strPermissionToTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionToTime, "B");
                        string strNumberOfHoursApplied = string.Empty;
                        strNumberOfHoursApplied = CalculateNumberOfHoursApplied(strPermissionFromTime, strPermissionToTime);
                        ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.SelectReportingToSanctionAuthorityForPermission(Permission_Id);

                        // A regular approver's new status depends on their role for this record.
                        // If they are both the reporting-to person and the sanction authority, it
                        // becomes Approved. If they are only the reporting-to person, it becomes
                        // Forwarded, and if they are only the sanction authority, it becomes
                        // Approved. Anyone else, or an empty lookup, keeps the stored status.
                        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
                        {
                            if (ds_ReportingToSanctionAuthorityList.Tables.Count > 0)
                            {
                                if (ds_ReportingToSanctionAuthorityList.Tables[0].Rows.Count > 0)
                                {
                                    if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                                    {
                                        if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                                        {
                                            NewStatus = "Approved";
                                        }
                                        else
                                        {
                                            NewStatus = "Forwarded";
                                        }
                                    }
                                    else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                                    {
                                        NewStatus = "Approved";
                                    }                                    
                                }
                            }
                        }
                        else
                        {
                            // For super admins the two checks run in this order, so a record moves
                            // one step per save. Pending becomes Forwarded and not Approved,
                            // because the Forwarded check has already run; Forwarded becomes
                            // Approved.
                            if (NewStatus == "Forwarded")
                            {
                                NewStatus = "Approved";
                            }
                            if (NewStatus == "Pending")
                            {
                                NewStatus = "Forwarded";
                            }
                        }
                        // Bulk sanction always saves an empty remark.
                        Remarks = "";
                        try
                        {
                            // The save runs first, and the processed-data flag is then reset for
                            // that employee, with the permission date as both start and end.
                            objPermissionEventData.UpdatePermissionSanction(Permission_Id, NewStatus, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                            cls_Common objcls_Common = new cls_Common();
                            string strCommonPermissionDate = objcls_Common.DateConvertion(gstrDateFormat, lblPermissionDate);
                            objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, strCommonPermissionDate, strCommonPermissionDate, 0);
                            strEmailIdSanctionAuthority = string.Empty;
                            // Reporting-to and sanction-authority emails default to empty when the
                            // lookup has no row or a null or empty EmailId; SendMailToApplicant
                            // then leaves that recipient out.
                            ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);
                            if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                            {
                                if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                                {
                                    if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
                                    {
                                        strEmailIdSanctionAuthority = ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                                    }
                                }
                            }
                            dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);
                            string strReportingToEmailId = string.Empty;
                            if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0)
                            {
                                if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                                {
                                    if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                                    {
                                        strReportingToEmailId = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                                    }
                                }
                            }

                            // Mail is sent only when the isRequiredEmail app setting converts to
                            // 1; a missing setting converts to 0, so no mail is sent.
                            if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                            {
                                SendMailToApplicant(EmployeeEamilId, strReportingToEmailId, strEmailIdSanctionAuthority, NewStatus, Remarks, Employee_Code_Id, strNumberOfHoursApplied, strlevelName, EmployeeName);
                            }
                            try
                            {
                                DataSet dsGatewayDetails = new DataSet();
                                DataSet dsTemplateStatus = new DataSet();
                                bool ToEmployee = false;
                                string DestinationKey = string.Empty;
                                string MessageKey = string.Empty;
                                string url = string.Empty;
                                string MobileNumber = string.Empty;
                                string TemplateName = string.Empty;
                                bool Sendsms = false;

                                // The SMS template is picked from the new status; any other status
                                // leaves the name empty for the template lookup.
                                if (NewStatus == "Pending")
                                {
                                    TemplateName = "Permission Application - Apply";
                                }
                                else if (NewStatus == "Forwarded")
                                {
                                    TemplateName = "Permission Application - Forward";
                                }
                                else if (NewStatus == "Approved")
                                {
                                    TemplateName = "Permission Application - Approved";
                                }
                                else if (NewStatus == "Rejected")
                                {
                                    TemplateName = "Permission Application - Rejected";
                                }
                                
                                dsTemplateStatus = objsms.GetTemplateStauts(TemplateName);
                                // SMS is sent only when the template's Status column is true and
                                // gateway details exist.
                                if (dsTemplateStatus.Tables.Count > 0 && dsTemplateStatus.Tables[0].Rows.Count > 0)
                                {
                                    if (Convert.ToBoolean(dsTemplateStatus.Tables[0].Rows[0]["Status"]) == true)
                                    {
                                        dsGatewayDetails = objsms.SelectGatewayDetails();
                                        if (dsGatewayDetails.Tables.Count > 0 && dsGatewayDetails.Tables[0].Rows.Count > 0)
                                        {
                                            url = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["ServiceUrl"]);
                                            DestinationKey = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["DestinationKey"]);
                                            MessageKey = Convert.ToString(dsGatewayDetails.Tables[0].Rows[0]["MessageKey"]);
                                            ToEmployee = Convert.ToBoolean(dsTemplateStatus.Tables[0].Rows[0]["ToEmployee"]);

                                            if (dtSanctionView.Rows.Count > 0)
                                            {
                                                // MobileNumber and the first name are read again
                                                // here from the record loaded for this pass.
                                                if (dtSanctionView.Rows.Count > 0)
                                                {
                                                    MobileNumber = Convert.ToString(dtSanctionView.Rows[0]["Mobile_Number"]);
                                                    EmployeeName = Convert.ToString(dtSanctionView.Rows[0]["Employee_FirstName"]);
                                                }
                                            }
                                            DataSet ds = new DataSet();
                                            // GetReceiversDetails returns the message text in the
                                            // first table and the receivers in the second. The
                                            // code reads the second table when the result has any
                                            // tables, so a single-table result throws
                                            // IndexOutOfRangeException.
                                            ds = objsms.GetReceiversDetails(TemplateName, Employee_Code_Id, EmployeeName, strPermissionFromTime + " To " + strPermissionToTime, "", Convert.ToString(strNumberOfHoursApplied));
                                            if (ds.Tables.Count > 0)
                                            {
                                                if (ds.Tables[1].Rows.Count > 0)
                                                {
                                                    foreach (DataRow dr in ds.Tables[1].Rows)
                                                    {
                                                        if (Convert.ToString(dr["Mobile_Number"]) != "")
                                                        {
                                                            // A receiver whose SwipeCardNo equals the
                                                            // applicant's code marks the applicant as already
                                                            // messaged, so the separate applicant send below is
                                                            // skipped.
                                                            blnCheckSMS = objsms.SendSMSNotifications(url, DestinationKey, MessageKey, Convert.ToString(dr["Receivers"]), Convert.ToString(ds.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), Employee_Code_Id, TemplateName, Convert.ToString(dr["SwipeCardNo"]));
                                                            if (ToEmployee)
                                                            {
                                                                if (Convert.ToString(dr["SwipeCardNo"]) == Employee_Code_Id)
                                                                {
                                                                    Sendsms = true;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            objsms.InsertLogDetails(TemplateName, Convert.ToString(dr["SwipeCardNo"]), Employee_Code_Id, false, Convert.ToString(ds.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    objsms.InsertLogDetails(TemplateName, "", Employee_Code_Id, false, Convert.ToString(ds.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");
                                                }
                                                // When the template targets the employee and the
                                                // receiver loop did not reach them, the applicant's
                                                // own number is used, or a failure is logged if it
                                                // is empty.
                                                if (ToEmployee)
                                                {
                                                    // Send to employee
                                                    if ((MobileNumber != string.Empty) && (!Sendsms))
                                                    {
                                                        blnCheckSMS = objsms.SendSMSNotifications(url, DestinationKey, MessageKey, "", Convert.ToString(ds.Tables[0].Rows[0]["Message"]), Convert.ToString(MobileNumber), Employee_Code_Id, TemplateName, Convert.ToString(Employee_Code_Id));
                                                    }
                                                    else if ((MobileNumber == string.Empty) && (!Sendsms))
                                                    {
                                                        objsms.InsertLogDetails(TemplateName, Convert.ToString(Employee_Code_Id), Employee_Code_Id, false, Convert.ToString(ds.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            // With mail sent, the alert and redirect script is registered under a
                            // fixed key. Repeated calls in the loop reuse that key, so only one
                            // script is emitted.
                            if (checkEmail == true)
                            {
                                hdnSelectRow.Value = "";
                                string strscript = string.Empty;
                                strscript += "<script language='javascript'>";
                                strscript += "alert('" + rm.GetString("Alert_PermissionApplicationsaved", ci) + "');";
                                strscript += "location.replace('TA_UI_Transactions_PermissionSanction.aspx');";
                                strscript += "</script>";
                                Page.RegisterStartupScript("AlertPsaved36774", strscript);
                            }
                            else
                            {
                                // Collects the employee codes whose mail was queued into a comma
                                // list without repeats; for example "E1", then "E2", then "E1"
                                // again gives "E1,E2".
                                if (NotSendedEmployeeCodeId == "")
                                {
                                    NotSendedEmployeeCodeId = Employee_Code_Id;
                                }
                                else
                                {
                                    string[] strarrayNotSentCodeId = NotSendedEmployeeCodeId.Split((','));

                                    if (strarrayNotSentCodeId.Length > 0)
                                    {
                                        int index = Array.IndexOf(strarrayNotSentCodeId, Employee_Code_Id);
                                        if (index <= -1)
                                        {
                                            NotSendedEmployeeCodeId = NotSendedEmployeeCodeId + ',' + Employee_Code_Id;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
            }
            // If any mail was queued, a second alert lists those employee codes; it has no
            // redirect and uses a different key from the success script.
            if (!string.IsNullOrEmpty(NotSendedEmployeeCodeId))
            {
                hdnSelectRow.Value = "";
                string strscript = string.Empty;
                strscript += "<script language='javascript'>";
                strscript += "alert('" + rm.GetString("Alert_PermissionApplicationsavedEmailnotsent_Bulk", ci) + NotSendedEmployeeCodeId + "');";                
                strscript += "</script>";
                Page.RegisterStartupScript("AlertPAdd3674", strscript); 
            }
            
            // Rebinds the grid after saving so that the changed statuses show on this response.
            bindpermissionsanctiondetails();
        }
        else
        {
            // Nothing selected: only the select-an-application alert is registered, and no record
            // is changed.
            string script = string.Empty;
            script += "<script language='javascript'>";
            script += "alert('" + rm.GetString("Alert_SelectAnyOneApplication", ci) + "');";
            script += "</script>";
            Page.RegisterStartupScript("AlertPAdd3674", script);
        }
    }
    /// <summary>
    /// Handler for the grid's empty-data label; it sets the localized no-records text on the label
    /// that raised the event.
    /// </summary>
    public void GetEmptyText(Object sender, EventArgs e)
    {
        Label lblEmptyHeader = (Label)sender;
        lblEmptyHeader.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    /// <summary>
    /// Clears the cached filters and leaves the page. Outside the dashboard it goes to the sanction
    /// list. From the dashboard it returns with the LevelId, the converted From_Date and Shift.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        
        clearAllSession();
        if (Convert.ToString(Session["isDashBoard"]) != "Yes")
        {
            Response.Redirect("TA_UI_Transactions_PermissionSanction.aspx");
        }
        else
        {
            string strFromDate = "";
            if (Request.QueryString["From_Date"] != null)
            {
                strFromDate = objcls_Common.DateConvertion(gstrDateFormat, Request.QueryString["From_Date"]);
            }
            // The packageID check converts the session value only when it is not empty. A value of
            // 168 chooses Dashboard_Quavilor, and Response.Redirect ends the response there, so
            // the general dashboard redirect is not reached.
            if (Convert.ToString(Session["packageID"]) !="" && Convert.ToInt32(Session["packageID"]) == 168)
            {
                Response.Redirect("../Dashboard_Quavilor.aspx?LevelId=" + Request.QueryString["LevelId"] + "&From_Date=" + strFromDate + "&Shift=" + SelectedShift);
            }
            Response.Redirect("../DashBoard.aspx?LevelId=" + Request.QueryString["LevelId"] + "&From_Date=" + strFromDate + "&Shift=" + SelectedShift);
        }

    }

    DataSet dsRecordsCount = new DataSet();
    /// <summary>
    /// Comma-separated employee codes whose mail was queued during the current save; it starts
    /// empty on each request.
    /// </summary>
    string NotSendedEmployeeCodeId="";
    DataSet ds_ReportingToSanctionAuthorityList = new DataSet();
   
    /// <summary>
    /// Separate cls_Common instance used for the mail sending and date-time conversion calls in the
    /// save path.
    /// </summary>
    private cls_Common objClassCommon = new cls_Common();
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    DataSet dsEmailIdOfReportingTo = new DataSet();
}
