/*
 * Edits an existing multi-row leave application in which each grid row holds a category (codes 1,
 * 2, 3 for Leave, LOP, Comp Off), a leave type, from and to dates and half-day sessions. On the
 * first request the application is read by its query-string id into the grid and ViewState. Every
 * request rebuilds the conversation table and the next-year settings, because page fields do not
 * survive postbacks. Adding a row or saving runs one chain of checks per row, and passes the row's
 * values to CheckShift and CalculateNumberOfDaysApplied through shared fields such as
 * strLeaveFromDate and EmployeeCodeId. Saving replaces the detail rows, records a reply when the
 * status is Resend, mails the approvers and then redirects to the list page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Net.Mail;
using System.Net;
using System.Net.Sockets;
using System.Net.Mime;

public partial class Transactions_TA_UI_Transactions_MultipleLeaveApplicationModify : Base.BasePage
{
    /// <summary>
    /// These helpers are created fresh with each page instance, so nothing they hold lasts beyond
    /// the request. The leave helper serves nearly every read and write below. The holiday, shift
    /// exchange, permission and month closure helpers answer the per-day questions about holidays,
    /// shifts and additional weekly offs.
    /// </summary>
    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    cls_Common objcls_Common = new cls_Common();
    /// <summary>
    /// Filled only by bindGridFirstTime on the first request. During that first binding,
    /// RowDataBound reads its rows by SLNo minus one to preselect each row's category, leave type,
    /// sessions and day count. On postbacks it is an empty DataSet, and RowDataBound uses the
    /// session snapshot instead.
    /// </summary>
    DataSet gdsLeaveApplication_Original = new DataSet();
    DataSet dsLeaveTypesData = new DataSet();
    DataSet dsHolidays = new DataSet();
    /// <summary>
    /// Page_Load gives rm/ci and objResourceManager/objCultureInfo the same values: the resource
    /// set named by Session_ActiveLanguage in App_GlobalResources, and the current thread culture.
    /// The conversation tables use the first pair; labels and mail text use the second.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    System.Resources.ResourceManager objResourceManager;
    System.Globalization.CultureInfo objCultureInfo;

    DataSet dsLeaveTypesLOPDays = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    DataSet dsRemainingNoOfLeaves = new DataSet();
    HolidayEventData objHolidayEventData = new HolidayEventData();
    ShiftExchangeEventData objShiftExchangeEventData = new ShiftExchangeEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();

    /// <summary>
    /// Display format taken from Session MDateFormat. Grid textboxes hold dates in this format.
    /// Every check first validates them with the page's own DateConvertion, then converts them with
    /// objcls_Common.DateConvertion into a string that DateTime.Parse accepts.
    /// </summary>
    string gstrDateFormat = string.Empty;
    /// <summary>
    /// The current-year bounds are loaded from GetYearsetting inside the click handlers and
    /// DataChangedValidation. The next-year pair is loaded on every Page_Load. If a lookup returns
    /// no row the strings stay empty, and a later DateTime.Parse on them throws.
    /// </summary>
    string gstrYearSettingStartDate = string.Empty;
    string gstrYearSettingsEndDate = string.Empty;
    string gstrNextYearSettingStartDate = string.Empty;
    string gstrNextYearSettingsEndDate = string.Empty;
    /// <summary>
    /// Refreshed from GetEmployeeDetails for every validated row. EmployeeCodeId is the value that
    /// CheckShift, HolidayChecking and the shift-id lookups take. gstrSwipeCardNo is the value both
    /// callers hand to CheckAdditionalWeekOff.
    /// </summary>
    string gstrDateOfJoining = string.Empty;
    string EmployeeCodeId = String.Empty;
    string gstrSwipeCardNo = String.Empty;
    string gstrLeaveStatus = String.Empty;
    string strEmployeeName;
    string strEmployeeCodeId;
    string strEmpFirstName;
    string strEmpLastName;
    string strlevelName;
    string EmployeeEamilId;
    string strLeaveAvailedYear;
    string strLeaveAvailedMonth;
    /// <summary>
    /// These fields hold the row currently being validated or saved, and CheckShift,
    /// CalculateNumberOfDaysApplied and DataChangedValidation read them instead of taking
    /// arguments. After conversion the dates are parseable strings, the category is the text Leave,
    /// LOP or Comp Off, and the sessions are First Half or Second Half.
    /// </summary>
    string strLeaveFromDate = string.Empty;
    string strLeaveToDate = string.Empty;
    string strLeaveCategory = string.Empty;
    string strLeaveTypeId = string.Empty;
    string strLeaveFromSession = string.Empty;
    string strLeaveToSession = string.Empty;

    /// <summary>
    /// Filled during saving. strHtmlLeaveDetails is the HTML table of the saved rows, and strHtml
    /// is the conversation table built by ControlCreation. SendMail joins them with a line break
    /// into the divMailThread placeholder.
    /// </summary>
    string strHtmlLeaveDetails = string.Empty;
    string strHtml = string.Empty;

    /// <summary>
    /// Leave of the same type already taken in the From date's month, excluding this application,
    /// as returned by GetLeaveTakenInMonth. It is refreshed only for Leave rows. For other
    /// categories it keeps whatever an earlier row left in the same request, or 0.
    /// </summary>
    double fltLeaveTakenInMonth;
    double dblNoOfDaysApplied;
    /// <summary>
    /// strMonthValue keeps the From month of the first saved row. When a later row starts in
    /// another month, strCrossDate becomes Yes. That makes SendMail pick the cross-date script and
    /// fill both the first-month and second-month placeholders from
    /// LoadEmployeeLeaveAvailedinMonth.
    /// </summary>
    string strCrossDate = string.Empty;
    string strMonthValue = string.Empty;
    string strLeaveavailedinFirstMonth = string.Empty;
    string strLeaveavailedinSecondMonth = string.Empty;
    string strLeaveavailedinFirstMonthName = string.Empty;
    string strLeaveavailedinSecondMonthName = string.Empty;
    DataTable dtLeaveavailedinMonth = new DataTable();

    /// <summary>
    /// A side output of CalculateNumberOfDaysApplied: 1 after the after-weekly-off day is added, 2
    /// after the before-weekly-off day is added, 4 when intervening off days are counted, 3 when
    /// they are deducted. A later match overwrites an earlier one, and callers reset it to 0 before
    /// each call.
    /// </summary>
    int testvalue;
    string ScriptType = String.Empty;
    /// <summary>
    /// Number of days in the current range that are holidays or weekly offs, counted by
    /// CalculateNumberOfDaysApplied. It is reset at the start of each call and compared with the
    /// session-adjusted day count, so that a range falling entirely on off days is refused.
    /// </summary>
    int gintWeeklyOffHoliday = 0;
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    /// <summary>
    /// Parsed from the leaveApplicationId query string on every request and mirrored into ViewState
    /// vsLeaveApplicationId, which the event handlers read.
    /// </summary>
    int iLeaveApplication_Id = 0;
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    /// <summary>
    /// blnCheckEmail is set to true before the mail section. It is cleared when no approver address
    /// is found or when SendMail throws, and it decides which saved alert is shown. blnModifyStatus
    /// is set during a Resend save when rows changed, and is copied into ViewState for SendMail.
    /// </summary>
    bool blnCheckEmail;
    bool blnModifyStatus;
    bool isValidGrid = true;
    /// <summary>
    /// dtContinousDB holds the employee's existing leave between DatePre and DateNext. Those are
    /// the nearest days before and after the last processed row's From date that are neither
    /// holidays nor Sundays. Together they feed the rule that non-LOP, non-SL leave may not run
    /// more than 2 days in a row.
    /// </summary>
    DataSet dtContinousDB = new DataSet();
    DateTime DatePre = default(DateTime);
    DateTime DateNext = default(DateTime);
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet dsCheckuser = new DataSet();
    DataSet dsEmployeeDetails = new DataSet();

    /// <summary>
    /// Runs on every request before any click handler, so it must fill the fields those handlers
    /// read: the next-year bounds, the resource managers, and the employee id in hdnEmployeeId
    /// (restored from ViewState on postback). The grid itself is bound here only on the first
    /// request.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Session_ActiveLanguage names the resource set inside App_GlobalResources. A missing
        // session value makes ToString throw before anything else loads.
        string strPageName = Session["Session_ActiveLanguage"].ToString();
        objResourceManager = new System.Resources.ResourceManager(strPageName, System.Reflection.Assembly.Load("App_GlobalResources"));
        rm = new System.Resources.ResourceManager(strPageName, System.Reflection.Assembly.Load("App_GlobalResources"));
        objCultureInfo = Thread.CurrentThread.CurrentCulture;
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // A request without a referrer is sent back to the leave application page, and
        // Response.Redirect ends the response there. SendMail also reads UrlReferrer later to
        // build its link.
        if (Request.UrlReferrer != null)
        {
            string strUrl = Request.UrlReferrer.ToString();

        }
        else
        {
            Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        iLeaveApplication_Id = 0;
        // The query parameter is required: if it is missing or not numeric, the conversion throws.
        // ViewState keeps the same id for the event handlers.
        iLeaveApplication_Id = Convert.ToInt32(Request.QueryString["leaveApplicationId"].ToString());
        ViewState["vsLeaveApplicationId"] = iLeaveApplication_Id;

        // First request only. The Inform To list has to be bound before bindGridFirstTime, because
        // that method reselects entries from the stored names. On postbacks both the list and the
        // grid come back from ViewState.
        if (!IsPostBack)
        {
            // Consumes ParentLevelID once: its value moves into LeaveParentLevelID and
            // ParentLevelID is cleared. A later visit that brings no new ParentLevelID therefore
            // keeps the earlier level in LeaveParentLevelID.
            if (Session["ParentLevelID"] == null)
            {
                int intLevelID = Convert.ToInt32(Session["LeaveParentLevelID"]);
                Session["ParentLevelID"] = null;
            }
            else
            {
                int intLevelID = Convert.ToInt32(Session["ParentLevelID"]);
                Session["LeaveParentLevelID"] = Convert.ToInt32(Session["ParentLevelID"]);
                Session["ParentLevelID"] = null;
            }
            // Text and value are both the employee name. GetSelectedEmployee saves the selected
            // texts, and bindGridFirstTime finds them again by text.
            lstInformTo.DataSource = objLeaveApplicationEventData.GetInformToEmployee();
            lstInformTo.DataTextField = "EmployeeName";
            lstInformTo.DataValueField = "EmployeeName";
            lstInformTo.DataBind();
            ViewState["LeaveAvailedMonth"] = null;
            ViewState["LeaveAvailedYear"] = null;
            bindGridFirstTime();
        }
        // The conversation table is made of dynamically created controls. ASP.NET does not restore
        // those from ViewState, so the table is rebuilt on every request, postbacks included.
        CreateControlConversation();

        // The intimation-type radio buttons are shown only to the SuperAdmin group or to users
        // flagged with special rights. Both session values must be present, or ToString throws.
        if (Session["UserGroupName"].ToString() == "SuperAdmin" || Session["HasSpecialRights"].ToString() == "True")
            divIntimationType.Visible = true;
        else
            divIntimationType.Visible = false;



        // Reloaded on every request because both click handlers compare leave dates against these
        // fields. Without a next-year row the fields stay empty. In that case the handlers apply
        // the current-year limit, provided ViewState NextYearSettings_Id was never set.
        DataSet dsYearSettings = new DataSet();
        dsYearSettings = objcls_Common.GetNextYearsetting_Angler();

        if (dsYearSettings.Tables[0].Rows.Count > 0)
        {
            gstrNextYearSettingStartDate = dsYearSettings.Tables[0].Rows[0]["FromDate"].ToString();
            gstrNextYearSettingsEndDate = dsYearSettings.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["NextYearSettings_Id"] = dsYearSettings.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            dsYearSettings.Dispose();
        }
        // Must come after bindGridFirstTime. On the first request vwLeaveStatus is only in
        // ViewState after that call, and LoadStrings uses it to label the save button Reply for a
        // Resend application.
        LoadStrings(objCultureInfo);
        if (!Page.IsPostBack)
        {
            // Stored in ViewState on the first request only. SendMail reads it to decide whether
            // the sanction authority becomes the main recipient.
            ByWhomResend();
        }
        DataSet dsEmployeePreviousLeaveDetails;
        // Shows the employee's earlier leave: table 0 of the P lookup feeds grdFYLeave and table 1
        // feeds grdCMLeave. Without an employee id both grids are bound to null, so they render
        // empty.
        if (Convert.ToString(hdnEmployeeId.Value) != string.Empty)
        {
            dsEmployeePreviousLeaveDetails = objLeaveApplicationEventData.GetPreviousLeaveDetails((int)Convert.ToInt16(hdnEmployeeId.Value), string.Empty, "P");
            grdFYLeave.DataSource = dsEmployeePreviousLeaveDetails.Tables[0];
            grdFYLeave.DataBind();
            grdCMLeave.DataSource = dsEmployeePreviousLeaveDetails.Tables[1];
            grdCMLeave.DataBind();
        }
        else
        {
            grdFYLeave.DataSource = null;
            grdFYLeave.DataBind();
            grdCMLeave.DataSource = null;
            grdCMLeave.DataBind();
        }

        // Tells the client function DisabledInformTo whether the Inform To list is usable, which
        // is only for the UP-WI intimation type. On the first request bindGridFirstTime has
        // already registered this key from the stored type. The radio was set from that same
        // value, so the two agree.
        string strDisabled = "true";
        if (rbtnUPWI.Checked)
        {
            strDisabled = "false";
        }
        this.Page.RegisterStartupScript("Disabled", "<script type=\"text/javascript\"> DisabledInformTo(" + strDisabled + ");</script>");
    }

    #region called in page_load

    /// <summary>
    /// Assumes the application exists, with at least one detail row in table 0 and one conversation
    /// row in table 1; otherwise Rows[0] throws. The header values (employee, reason, status, CC,
    /// intimation type, InformTo) are read from the first detail row.
    /// </summary>
    protected void bindGridFirstTime()
    {
        DataSet dsLeaveApplication = new DataSet();
        dsLeaveApplication = objLeaveApplicationEventData.SelectLeaveApplication(iLeaveApplication_Id);
        ViewState["levelid"] = dsLeaveApplication.Tables[0].Rows[0]["levelid"].ToString();
        ViewState["DesignationID"] = dsLeaveApplication.Tables[0].Rows[0]["DesignationID"].ToString();
        #region Var Declaration
        // Empty month and year availed values default to the text 0.0, so the ViewState entries
        // always hold a number-like string.
        if (dsLeaveApplication.Tables[0].Rows[0]["LeaveAvailedMonth"].ToString() != string.Empty)
        {
            strLeaveAvailedMonth = dsLeaveApplication.Tables[0].Rows[0]["LeaveAvailedMonth"].ToString();
        }
        else
        {
            strLeaveAvailedMonth = "0.0";
        }
        if (dsLeaveApplication.Tables[0].Rows[0]["LeaveAvailedYear"].ToString() != string.Empty)
        {
            strLeaveAvailedYear = dsLeaveApplication.Tables[0].Rows[0]["LeaveAvailedYear"].ToString();
        }
        else
        {
            strLeaveAvailedYear = "0.0";
        }
        ViewState["LeaveAvailedMonth"] = strLeaveAvailedMonth;
        ViewState["LeaveAvailedYear"] = strLeaveAvailedYear;
        DataTable dtLeaveApplication = new DataTable();
        DataTable dtLeaveApplicationConversation = new DataTable();
        dtLeaveApplication = dsLeaveApplication.Tables[0];
        dtLeaveApplicationConversation = dsLeaveApplication.Tables[1];
        // DefaultView.ToTable returns a new sorted table, so the DataSet is emptied and refilled:
        // table 0 becomes the sorted copy and table 1 stays the conversation. Everything below,
        // including the serial numbers, follows LeaveFrom order.
        dtLeaveApplication.DefaultView.Sort = "LeaveFrom asc";
        dsLeaveApplication.Tables.Clear();
        dsLeaveApplication.Tables.Add(dtLeaveApplication.DefaultView.ToTable());
        dsLeaveApplication.Tables.Add(dtLeaveApplicationConversation);

        #endregion
        hdnEmployeeId.Value = dsLeaveApplication.Tables[0].Rows[0]["Employee_Id"].ToString();
        lblPreviousReason.Text = dsLeaveApplication.Tables[0].Rows[0]["Reason"].ToString();
        // The mail Reason placeholder uses this ViewState value. Here it is the first conversation
        // row's reason, while the label shows the application's own reason. A non-reply save
        // replaces it with the newly typed text.
        ViewState["vsReason"] = dsLeaveApplication.Tables[1].Rows[0]["Reason"].ToString();
        ViewState["vsLeaveApplicationDate"] = Convert.ToDateTime(dsLeaveApplication.Tables[0].Rows[0]["Leave_ApplicationDate"]).ToString(Session["MDateFormat"].ToString());
        lblEmployeeIdData.Text = dsLeaveApplication.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
        lblEmployeeNameData.Text = dsLeaveApplication.Tables[0].Rows[0]["Employee_FirstName"].ToString();
        gstrLeaveStatus = dsLeaveApplication.Tables[0].Rows[0]["Status"].ToString();
        ViewState["vwLeaveStatus"] = gstrLeaveStatus;
        //get approval cc
        txtApprovalCC.Text = dsLeaveApplication.Tables[0].Rows[0]["CCMail"].ToString();

        string strIntimationType = dsLeaveApplication.Tables[0].Rows[0]["IntimationType"].ToString();
        // Only the three known codes select a radio button. Any other stored value leaves all
        // three unchecked.
        if (strIntimationType == "P")
        {
            rbtnP.Checked = true;
        }
        else if (strIntimationType == "UP-WI")
        {
            rbtnUPWI.Checked = true;
        }
        else if (strIntimationType == "UP-WOI")
        {
            rbtnUPWOI.Checked = true;
        }
        // Assigned before DataBind because RowDataBound runs during binding and reads this sorted
        // copy to preselect each row.
        gdsLeaveApplication_Original = dsLeaveApplication;

        //assign serial number
        DataColumn dc = new DataColumn("SLNo", System.Type.GetType("System.Int64"));
        // The column is created as SLNo and written as SLNO. DataTable column lookup falls back to
        // a case-insensitive match, so both names reach the same column, as do the SLNO RowFilter
        // expressions elsewhere. Numbering starts at 1, which equals the grid row index plus one.
        dsLeaveApplication.Tables[0].Columns.Add(dc);
        int sNo = 1;
        foreach (DataRow dr in dsLeaveApplication.Tables[0].Rows)
        {
            dr["SLNO"] = sNo;
            sNo++;
        }

        gvTestGrid.DataSource = dsLeaveApplication;
        gvTestGrid.DataBind();
        // Called after DataBind, because the grid rows and the textboxes it fills exist only once
        // binding has run.
        LoadComboInGridFirstTime(((DataSet)gvTestGrid.DataSource).Tables[0]);
        // Kept as the before-picture for a Resend save. That save compares dates and sessions row
        // by row with what the database returns after the update.
        ViewState["LeaveDetailsTable"] = ((DataSet)gvTestGrid.DataSource).Tables[0];

        // GetSelectedEmployee stores InformTo as names joined with a comma and a space. Splitting
        // on the comma and trimming gives each name back, and names no longer in the list are
        // skipped.
        string StrInformTo = Convert.ToString(dsLeaveApplication.Tables[0].Rows[0]["InformTo"]);
        if (StrInformTo != string.Empty)
        {
            string[] informtoValues = StrInformTo.Split(',');
            foreach (string i in informtoValues)
            {
                ListItem liInformTo = lstInformTo.Items.FindByText(i.Trim());
                if (liInformTo != null)
                {
                    liInformTo.Selected = true;
                }
            }
        }

        string strDisabled = "true";
        if (strIntimationType.Contains("UP-WI"))
        {
            strDisabled = "false";
        }

        this.Page.RegisterStartupScript("Disabled", "<script type=\"text/javascript\"> DisabledInformTo(" + strDisabled + ");</script>");

    }

    /// <summary>
    /// Renders the conversation history under divLeaveConversation as a table of labels: date and
    /// time in the session formats, who commented, and the comment. Nothing is added when the
    /// application has no conversation rows.
    /// </summary>
    private void CreateControlConversation()
    {
        DataSet dsLeaveConversation = objLeaveApplicationEventData.GetLeaveConversation(iLeaveApplication_Id);
        if (dsLeaveConversation.Tables[0].Rows.Count > 0)
        {
            Table tbl = new Table();
            tbl.Width = Unit.Percentage(100);
            tbl.CssClass = "table das-table1";

            TableHeaderRow tblHeaderRow = new TableHeaderRow();
            tblHeaderRow.CssClass = "empheader";
            TableHeaderCell tblHeaderCellDateAndTime = new TableHeaderCell();
            tblHeaderCellDateAndTime.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            tblHeaderRow.Cells.Add(tblHeaderCellDateAndTime);
            TableHeaderCell tblHeaderCellCommentsBy = new TableHeaderCell();
            tblHeaderCellCommentsBy.Text = rm.GetString("leaveConversationHeading1", ci);
            tblHeaderRow.Cells.Add(tblHeaderCellCommentsBy);
            TableHeaderCell tblHeaderCellComments = new TableHeaderCell();
            tblHeaderCellComments.Text = rm.GetString("leaveConversationHeading2", ci);
            tblHeaderRow.Cells.Add(tblHeaderCellComments);
            tbl.Rows.Add(tblHeaderRow);
            if (dsLeaveConversation != null && dsLeaveConversation.Tables.Count > 0 && dsLeaveConversation.Tables[0].Rows.Count > 0)
            {
                int i = 0;
                foreach (DataRow dr in dsLeaveConversation.Tables[0].Rows)
                {
                    TableRow tblRow = new TableRow();
                    //date
                    TableCell tblCellReplied = new TableCell();
                    Label lblReplied = new Label();
                    // Each label gets an index suffix so the dynamically added controls have
                    // unique ids within the page.
                    lblReplied.ID = "lblLeaveConversationRepliedOn" + i;
                    lblReplied.Text = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    tblCellReplied.Controls.Add(lblReplied);
                    tblRow.Cells.Add(tblCellReplied);
                    //names 
                    TableCell tblCellCommentsBy = new TableCell();
                    Label lblCommentsBy = new Label();
                    lblCommentsBy.ID = "lblLeaveConversationCommentsBy" + i;
                    // CommentsBy 0 is the applicant, whose name is already on the page. Values 1,
                    // 2 and 3 are resolved by Emp_Id through GetEmployeeName. Any other value
                    // leaves the name empty.
                    if (dr["CommentsBy"].ToString() == "0")
                    {
                        lblCommentsBy.Text = lblEmployeeNameData.Text;
                    }
                    else if (dr["CommentsBy"].ToString() == "1")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "2")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "3")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    tblCellCommentsBy.Controls.Add(lblCommentsBy);
                    tblRow.Cells.Add(tblCellCommentsBy);

                    //comments
                    TableCell tblCellComments = new TableCell();
                    Label lblComments = new Label();
                    lblComments.ID = "lblLeaveConversationComments" + i;
                    // Comments are free text, and a Label writes its Text as raw HTML, so they are
                    // encoded before display.
                    lblComments.Text = HttpUtility.HtmlEncode(dr["Comments"].ToString());
                    tblCellComments.Controls.Add(lblComments);
                    tblRow.Cells.Add(tblCellComments);

                    tbl.Rows.Add(tblRow);
                    i++;
                }
            }
            divLeaveConversation.Controls.Add(tbl);
        }
    }

    /// <summary>
    /// Grid row i is matched to SLNO i + 1 of the bound table. When the method ends, the table's
    /// DefaultView is left filtered to the last row.
    /// </summary>
    private void LoadComboInGridFirstTime(DataTable districtDetails)
    {
        //for leave types
        int vwEmpId = 0;
        if (hdnEmployeeId.Value != string.Empty)
            vwEmpId = Convert.ToInt32(hdnEmployeeId.Value);

        for (int i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            districtDetails.DefaultView.RowFilter = "SLNO=" + (i + 1);

            string strLeaveFrom = districtDetails.DefaultView.ToTable().Rows[0]["LeaveFrom"].ToString();
            string strLeaveTo = districtDetails.DefaultView.ToTable().Rows[0]["LeaveTo"].ToString();

            HtmlGenericControl divFromDate = gvTestGrid.Rows[i].Cells[0].FindControl("LeaveFromDivText") as HtmlGenericControl;
            TextBox txtfromDate = gvTestGrid.Rows[i].Cells[0].FindControl("txtFromDate") as TextBox;

            // Each row gets an image button whose id carries the row index, plus a Calendar.setup
            // call bound by ClientID to that row's date textbox, so each picker fills only its own
            // row. The picker writes in the IDateFormat pattern, while the server reads and writes
            // the textbox in MDateFormat.
            string fromDateScript = "<input id='btn_FromDate" + i.ToString() + "' src='../Images/dateicon.gif' type='image' tabindex='6' runat='server' />";
            fromDateScript += "<script type='text/javascript'>";
            fromDateScript += "Calendar.setup({";
            fromDateScript += "inputField     :    '" + txtfromDate.ClientID + "',";
            fromDateScript += "ifFormat       :   '" + Session["IDateFormat"].ToString() + "',";
            fromDateScript += "showsTime      :    false,";
            fromDateScript += "button         :    'btn_FromDate" + i.ToString() + "',";
            fromDateScript += "singleClick    :    true,";
            fromDateScript += "step           :    1";
            fromDateScript += "});" + "</script>";
            divFromDate.InnerHtml = fromDateScript;

            HtmlGenericControl divToDate = gvTestGrid.Rows[i].Cells[0].FindControl("LeaveToDivText") as HtmlGenericControl;
            TextBox txtToDate = gvTestGrid.Rows[i].Cells[0].FindControl("txtToDate") as TextBox;

            string strToDateScript = "<input id='btn_ToDate" + i.ToString() + "' src='../Images/dateicon.gif' type='image' tabindex='6' runat='server' />";
            strToDateScript += "<script type='text/javascript'>";
            strToDateScript += "Calendar.setup({";
            strToDateScript += "inputField     :    '" + txtToDate.ClientID + "',";
            strToDateScript += "ifFormat       :   '" + Session["IDateFormat"].ToString() + "',";
            strToDateScript += "showsTime      :    false,";
            strToDateScript += "button         :    'btn_ToDate" + i.ToString() + "',";
            strToDateScript += "singleClick    :    true,";
            strToDateScript += "step           :    1";
            strToDateScript += "});" + "</script>";
            divToDate.InnerHtml = strToDateScript;

            // Stored dates are shown in MDateFormat, the same format the validation code expects
            // when it reads the grid back.
            txtfromDate.Text = Convert.ToDateTime(strLeaveFrom).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(strLeaveTo).ToString(Session["MDateFormat"].ToString());
        }
    }

    #endregion

    /// <summary>
    /// Validates every existing row exactly as saving does, writes each row's computed day count
    /// into its label, then appends an empty row and rebinds. Any failed check shows an alert and
    /// returns before the grid changes.
    /// </summary>
    protected void btnNewRow_Click(object sender, EventArgs e)
    {
        if (hdnEmployeeId.Value == string.Empty)
        {
            Message("Select Employee");
            return;
        }
        #region Date Format
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        // The balance table is cleared and reloaded for the first row's From date, and
        // LoadCompOffDays then appends the Others row. The per-row loop debits this table, and the
        // check after the loop looks for negative balances.
        dsRemainingNoOfLeaves.Clear();
        DataTable dtCategoty1 = LoadDataFromGridWithLeaveCategory();
        if (!DateConvertion(gstrDateFormat, dtCategoty1.Rows[0]["LeaveFrom"].ToString()))
        {
            Message("Invalid Date Format");
            return;
        }
        LoadRemainingLeaves(dtCategoty1.Rows[0]["LeaveFrom"].ToString());
        LoadCompOffDays();
        // The grid as typed, keyed by SLNO, is put in session. While the grid is rebound at the
        // end, RowDataBound uses it to restore each row's category, type, sessions and day count.
        Session["SessionGridLeaveCategory"] = dtCategoty1;
        int grdcnt = dtCategoty1.Rows.Count;
        DataTable table1 = new DataTable();
        DataTable table2 = new DataTable();
        string LeaveFrom = string.Empty;
        string LeaveTo = string.Empty;
        string LeaveFromDate = string.Empty;
        string LeaveToDate = string.Empty;
        string LeaveSessionFrom = string.Empty;
        string LeaveSessionTo = string.Empty;
        string NextLeaveSessionFrom = string.Empty;
        string NextLeaveSessionTo = string.Empty;
        int i; int count = 0;

        // A single row only needs its own checks. With more rows, the loop below checks each row
        // together with its successor.
        if (grdcnt == 1)
        {
            LeaveFrom = dtCategoty1.Rows[0]["LeaveFrom"].ToString();
            LeaveTo = dtCategoty1.Rows[0]["LeaveTo"].ToString();
            LeaveSessionFrom = dtCategoty1.Rows[0]["LeaveSessionsFrom"].ToString();
            LeaveSessionTo = dtCategoty1.Rows[0]["LeaveSessionsTo"].ToString();

            if (LeaveFrom == string.Empty || LeaveTo == string.Empty)
            {
                Message("Leave Dates should not be empty");
                return;
            }

            if (!DateConvertion(gstrDateFormat, LeaveFrom))
            {
                Message("Invalid Date Format");
                return;
            }

            if (!DateConvertion(gstrDateFormat, LeaveTo))
            {
                Message("Invalid Date Format");
                return;
            }

            LeaveFrom = objcls_Common.DateConvertion(gstrDateFormat, LeaveFrom);
            LeaveTo = objcls_Common.DateConvertion(gstrDateFormat, LeaveTo);

            // DateDifference is negative only when To is before From; a same-day row gives 1.
            if (this.DateDifference(DateTime.Parse(LeaveFrom), DateTime.Parse(LeaveTo)) < 0)
            {
                Message("In Leave-1 To Date should be greater than or equal to Leave From Date");
                return;
            }

            // On a single day, starting in the Second Half and ending in the First Half is
            // impossible, so that session pair is refused.
            if (LeaveFrom == LeaveTo && LeaveSessionFrom == "2" && LeaveSessionTo == "1")
            {
                Message("Invalid Session Selection in Leave-1");
                return;
            }
        }
        else
        {
            // Compares each row with the next one (SLNO i and i + 1), so rows must be entered in
            // ascending date order. Example: row 1 ending with To session 1 may be followed by row
            // 2 starting that same day with From session 2. If row 1 ends in session 2, or row 2
            // starts in session 1, the half-days overlap and the click stops.
            for (i = 1; i < grdcnt; i++)
            {
                count = i + 1;

                dtCategoty1.DefaultView.RowFilter = "SLNO=" + i;
                table1 = dtCategoty1.DefaultView.ToTable();
                LeaveFrom = table1.Rows[0]["LeaveFrom"].ToString();
                LeaveTo = table1.Rows[0]["LeaveTo"].ToString();
                LeaveSessionFrom = table1.Rows[0]["LeaveSessionsFrom"].ToString();
                LeaveSessionTo = table1.Rows[0]["LeaveSessionsTo"].ToString();

                dtCategoty1.DefaultView.RowFilter = "SLNO=" + count;
                table2 = dtCategoty1.DefaultView.ToTable();
                LeaveFromDate = table2.Rows[0]["LeaveFrom"].ToString();
                LeaveToDate = table2.Rows[0]["LeaveTo"].ToString();
                NextLeaveSessionFrom = table2.Rows[0]["LeaveSessionsFrom"].ToString();
                NextLeaveSessionTo = table2.Rows[0]["LeaveSessionsTo"].ToString();


                if (LeaveFrom == string.Empty || LeaveTo == string.Empty || LeaveFromDate == string.Empty || LeaveToDate == string.Empty)
                {
                    Message("Leave Dates should not be empty");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveFrom))
                {
                    Message("Invalid Date Format");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveTo))
                {
                    Message("Invalid Date Format");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveFromDate))
                {
                    Message("Invalid Date Format");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveToDate))
                {
                    Message("Invalid Date Format");
                    return;
                }


                LeaveFrom = objcls_Common.DateConvertion(gstrDateFormat, LeaveFrom);
                LeaveTo = objcls_Common.DateConvertion(gstrDateFormat, LeaveTo);
                LeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, LeaveFromDate);
                LeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, LeaveToDate);




                if (this.DateDifference(DateTime.Parse(LeaveFrom), DateTime.Parse(LeaveTo)) < 0)
                {
                    Message("In Leave-" + i + ", To Date should be greater than or equal to Leave From Date");
                    return;
                }

                if (this.DateDifference(DateTime.Parse(LeaveFromDate), DateTime.Parse(LeaveToDate)) < 0)
                {
                    Message("In Leave-" + count + ", To Date should be greater than or equal to Leave From Date");
                    return;
                }

                // Rows may touch on the same day, which is checked just below, but the next row
                // may not start before the current row ends.
                if (DateTime.Parse(LeaveTo) > DateTime.Parse(LeaveFromDate))
                {
                    Message("Leave-" + count + " From Date should be greater than " + "Leave-" + i + " To Date");
                    return;
                }

                if (DateTime.Parse(LeaveTo) == DateTime.Parse(LeaveFromDate))
                {
                    if (LeaveSessionTo == "2")
                    {
                        Message("Leave Days/Sessions Over Lapped in Leave-" + i + " and Leave-" + count);
                        return;
                    }
                    else if (NextLeaveSessionFrom == "1")
                    {
                        Message("Leave Days/Sessions Over Lapped in Leave-" + i + " and Leave-" + count);
                        return;
                    }
                }

                if (LeaveFrom == LeaveTo && LeaveSessionFrom == "2" && LeaveSessionTo == "1")
                {
                    Message("Invalid Session Selection in Leave-" + i);
                    return;
                }

                if (LeaveFromDate == LeaveToDate && NextLeaveSessionFrom == "2" && NextLeaveSessionTo == "1")
                {
                    Message("Invalid Session Selection in Leave-" + count);
                    return;
                }

                //parse of grid is complete
            }
        }
        //check wheather cross year or not
        DataSet dsYearSettings = new DataSet();
        // The current-year bounds are loaded only now, after the grid checks. The per-row loop
        // compares each row with them and with the next-year bounds loaded in Page_Load.
        dsYearSettings = objcls_Common.GetYearsetting();

        if (dsYearSettings.Tables[0].Rows.Count > 0)
        {
            gstrYearSettingStartDate = dsYearSettings.Tables[0].Rows[0]["FromDate"].ToString();
            gstrYearSettingsEndDate = dsYearSettings.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["YearSettings_Id"] = dsYearSettings.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            dsYearSettings.Dispose();
        }
        #endregion

        #region datatable to store month-wise leave type-wise Leave Count
        // One row per month and leave type name. LeaveMonth is the short date of the first day of
        // the row's From month, LeaveDays sums the days of Leave rows starting that month, and
        // MaxDaysMonth keeps the policy limit. LeaveDays is decimal so that the later Compute sum
        // adds numerically.
        DataTable dtLeaveForEachMonth = new DataTable();
        dtLeaveForEachMonth.TableName = "LeaveForEachMonth";
        DataColumn dcLeaveMonth = new DataColumn("LeaveMonth");
        DataColumn dcLeaveCategoryType = new DataColumn("LeaveCategoryType");
        DataColumn dcLeaveDays = new DataColumn("LeaveDays", typeof(decimal));
        DataColumn dcLeaveType = new DataColumn("LeaveType");
        DataColumn dcMaxDaysMonth = new DataColumn("MaxDaysMonth");

        dtLeaveForEachMonth.Columns.Add(dcLeaveMonth);
        dtLeaveForEachMonth.Columns.Add(dcLeaveCategoryType);
        dtLeaveForEachMonth.Columns.Add(dcLeaveDays);
        dtLeaveForEachMonth.Columns.Add(dcLeaveType);
        dtLeaveForEachMonth.Columns.Add(dcMaxDaysMonth);
        #endregion


        double NewMaxDaysPerMonth = 0;
        int intApplPolicyCount = 0;
        int intNoPolicyCount = 0;
        decimal decVal = new decimal();

        isValidGrid = CheckCombinedinAddRow(dtCategoty1);
        if (!isValidGrid)
            return;

        decimal sum = new decimal(0);
        string LeaveApplicationType = string.Empty;


        #region validations
        // Validates rows in grid order. For each row it sets the shared fields read by CheckShift
        // and CalculateNumberOfDaysApplied, writes the computed day count into the row, debits the
        // balance table, adds to the monthly table and updates the continuity sum. All of this is
        // local to the request and is rebuilt on the next click.
        foreach (DataRow _dr1 in dtCategoty1.Rows)
        {
            strLeaveCategory = string.Empty;
            strLeaveFromSession = string.Empty;
            strLeaveToSession = string.Empty;
            strLeaveFromDate = string.Empty;
            strLeaveToDate = string.Empty;

            strLeaveCategory = _dr1["LeaveCategory"].ToString();
            LeaveApplicationType = _dr1["LeaveTypesName"].ToString();

            // Category codes from the dropdown are turned into the texts the rest of the code
            // compares against. An unknown code is kept as it is.
            if (strLeaveCategory == "1")
            {
                strLeaveCategory = "Leave";
            }
            else if (strLeaveCategory == "2")
            {
                strLeaveCategory = "LOP";
            }
            else if (strLeaveCategory == "3")
            {
                strLeaveCategory = "Comp Off";
            }

            strLeaveTypeId = _dr1["LeaveTypes"].ToString();
            if (strLeaveTypeId == string.Empty)
            {
                Message("Leave Type should not be empty");
                return;
            }
            strLeaveFromSession = _dr1["LeaveSessionsFrom"].ToString();
            // Any From session other than 1, including an empty selection, is treated as Second
            // Half. The To session below follows the same rule.
            if (strLeaveFromSession == "1")
            {
                strLeaveFromSession = "First Half";
            }
            else
            {
                strLeaveFromSession = "Second Half";
            }
            strLeaveToSession = _dr1["LeaveSessionsTo"].ToString();
            if (strLeaveToSession == "1")
            {
                strLeaveToSession = "First Half";
            }
            else
            {
                strLeaveToSession = "Second Half";
            }
            strLeaveFromDate = _dr1["LeaveFrom"].ToString();
            strLeaveToDate = _dr1["LeaveTo"].ToString();
            strLeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveFromDate);
            strLeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveToDate);

            if (DateDifference(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate)) < 0)
            {
                Message("To Date should be greater than from date");
                return;
            }

            // No part of the row may fall before the current year. Example: with a next year
            // configured, a row may end anywhere up to the next year's end. But a row that starts
            // on or before the current year's last day and ends on or after the next year's first
            // day straddles the boundary and is refused. Without a next year, the current year's
            // end is the limit.
            if (DateTime.Parse(strLeaveToDate) < DateTime.Parse(gstrYearSettingStartDate) || DateTime.Parse(strLeaveFromDate) < DateTime.Parse(gstrYearSettingStartDate))
            {
                Message("Leave duration should not be less than the current year");
                return;
            }
            if (ViewState["NextYearSettings_Id"] != null && ViewState["NextYearSettings_Id"].ToString() != string.Empty)
            {
                if (DateTime.Parse(strLeaveToDate) > DateTime.Parse(gstrNextYearSettingsEndDate))
                {
                    Message("Leave application cannot be raised beyond the next year");
                    return;
                }
                if (DateTime.Parse(strLeaveFromDate) <= DateTime.Parse(gstrYearSettingsEndDate) && DateTime.Parse(strLeaveToDate) >= DateTime.Parse(gstrNextYearSettingStartDate))
                {
                    Message("Leave application cannot be applied for cross year, so please enter the leave for next year as a separate leave application");
                    return;
                }
            }
            else if (DateTime.Parse(strLeaveToDate) > DateTime.Parse(gstrYearSettingsEndDate))
            {
                Message("Leave application cannot be raised beyond the current year");
                return;

            }


            // Reloaded for every row. It sets the joining date and the codes used by the shift,
            // holiday and additional-weekly-off lookups. An employee without a details row makes
            // Rows[0] throw.
            ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            gstrDateOfJoining = ds_EmployeeDetails.Tables[0].Rows[0]["DateOfJoining"].ToString();
            EmployeeCodeId = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
            gstrSwipeCardNo = ds_EmployeeDetails.Tables[0].Rows[0]["SwipeCardNo"].ToString();

            #region Leave policy dates
            DataSet dsLeavepolicyDates = new DataSet();

            // PolicyCount 0 means no leave policy covers these dates. An empty result does not
            // block the row.
            dsLeavepolicyDates = objLeaveApplicationEventData.GetLeavePolicyDatesExists_Angler(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate);

            if (dsLeavepolicyDates.Tables.Count > 0 && dsLeavepolicyDates.Tables[0].Rows.Count > 0 && Convert.ToInt32(dsLeavepolicyDates.Tables[0].Rows[0]["PolicyCount"]) == 0)
            {
                Message("Leave dates should be within the Policy period");
                return;
            }
            #endregion

            // Leave must start on or after the joining date. For categories other than Comp Off,
            // GetApplicableAfterDays returns Y in its RemainingNoOfLeaves column when the type may
            // already be used on that date; any other value blocks the row.
            if (DateTime.Parse(gstrDateOfJoining) <= DateTime.Parse(strLeaveFromDate))
            {
                DataSet dsLeaveApplicableDays = new DataSet();
                if (strLeaveCategory != "Comp Off")
                {
                    dsLeaveApplicableDays = objLeaveApplicationEventData.GetApplicableAfterDays(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate);
                    if (dsLeaveApplicableDays.Tables.Count > 0)
                    {
                        dsLeaveApplicableDays.Tables[0].TableName = "Details";
                        if (dsLeaveApplicableDays.Tables[0].Rows[0]["RemainingNoOfLeaves"].ToString() != "Y")
                        {
                            Message("Leave dates are not applicable");
                            return;
                        }
                    }
                }
            }
            else
            {
                Message("Leave dates should be greater than Date of Joining");
                return;
            }

            #region Leave policy - max days per month
            // Sat_WorkHrs is converted through Int32, so a fractional value is rounded to a whole
            // number. At 8 hours or more, GetMaxDaysPerMonth is called with false and the monthly
            // total below includes leave already taken. Below 8 it is called with true, and only
            // this application's days count.
            NewMaxDaysPerMonth = 0;
            int intemp_Id = 0;
            decimal dec_Sat_WorkHrs = new decimal(0);
            if (hdnEmployeeId.Value != "")
            {
                intemp_Id = Convert.ToInt32(hdnEmployeeId.Value);
            }

            //Employee Details for Saturday WorkHrs
            DataSet dsSaturdayWorkHrs = objLeaveApplicationEventData.dsGetSaturdayWorkHrs(intemp_Id);

            if (dsSaturdayWorkHrs.Tables[0].Rows.Count > 0 && Convert.ToString(dsSaturdayWorkHrs.Tables[0].Rows[0]["Sat_WorkHrs"]) != "")
            {
                dec_Sat_WorkHrs = Convert.ToInt32(dsSaturdayWorkHrs.Tables[0].Rows[0]["Sat_WorkHrs"]);
            }

            if (dec_Sat_WorkHrs >= 8) //Saturday WorkHrs >=8
            {
                NewMaxDaysPerMonth = Convert.ToDouble(objLeaveApplicationEventData.GetMaxDaysPerMonth(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate, false, Convert.ToInt32(ViewState["vsLeaveApplicationId"])));
            }
            else //Saturday WorkHrs < 8
            {
                NewMaxDaysPerMonth = Convert.ToDouble(objLeaveApplicationEventData.GetMaxDaysPerMonth(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate, true, Convert.ToInt32(ViewState["vsLeaveApplicationId"])));
            }

            #endregion

            #region Shift Validation
            // CheckShift reads strLeaveFromDate, strLeaveToDate and EmployeeCodeId, all of which
            // were set above for this row.
            int chkShiftExists = CheckShift();
            if (chkShiftExists == 0)
            {
                Message("Shift not allocated for these leave days");
                return;
            }
            #endregion

            //Leave application validations
            if (strLeaveCategory == "Leave")
            {
                // Passing this application's id lets the lookup leave out the application being
                // edited, so its old rows are not counted against it.
                fltLeaveTakenInMonth = objLeaveApplicationEventData.GetLeaveTakenInMonth(hdnEmployeeId.Value, strLeaveTypeId, strLeaveFromDate, strLeaveToDate, Convert.ToInt32(ViewState["vsLeaveApplicationId"]));
            }
            testvalue = 0;
            // testvalue is reset here because CalculateNumberOfDaysApplied sets it only when a
            // weekly-off rule applies. The result is either a keyword, mapped to an alert below,
            // or a comma-separated list whose first item is the day count.
            string strResult = CalculateNumberOfDaysApplied();
            if (strResult == "MaxLeaveTakenExceedsInMonth")
            {
                Message("CL Leave Exceeds the Limit");
                return;
            }
            else if (strResult == "MaxLeaveTakenInMonth")
            {
                Message("CL already taken in this month");
                return;
            }
            else if (strResult == "HalfDayIsDisabled")
            {
                Message("Half day is not allowed");
                return;
            }
            else if (strResult == "InvalidYear")
            {
                Message("Select valid year");
                return;
            }
            else if (strResult == "FromToDates")
            {
                Message("Leave From Date should not be greater than Leave To Date");
                return;
            }
            else if (strResult == "DateOfJoining")
            {
                Message("Leave should not be applied before date of joining");
                return;
            }
            else if (strResult == "NoLeavePolicyDates")
            {
                Message("No Leave Policy exists for this Leave From Date or To Date");
                return;
            }
            else if (strResult == "ApplicableAfterDays")
            {
                Message("Leave should be applied, applicable after days");
                return;
            }
            else if (strResult == "Holiday")
            {
                Message("You are selecting Holiday");
                return;
            }
            else if (strResult == "WeeklyOffFromDate")
            {
                Message("You are selecting Weekly Off in From date");
                return;
            }
            else if (strResult == "WeeklyOffToDate")
            {
                Message("You are selecting Weekly Off in To date");
                return;
            }
            else if (strResult == "WeeklyOff")
            {
                Message("You are selecting Weekly Off");
                return;
            }
            else if (strResult == "HolidayWeeklyOff")
            {
                Message("Leave Application cannot be raised during Weekly Off / Global Holiday");
                return;
            }
            else if (strResult == "NoLeaveTypeId")
            {
                Message("Select Leave and LeaveTypeId");
                return;
            }
            else if (strResult == "ShiftNotAllocated")
            {
                Message("Shift not allocated");
                return;
            }
            else if (strResult == "kindly apply half day leave in saturday")
            {
                Message("kindly apply half day leave in saturday");
                return;
            }
            else if (strResult == "kindly split up the records and apply half day leave in saturday")
            {
                Message("kindly split up the records and apply half day leave in saturday");
                return;
            }
            else if (strResult == "Leave has already applied for these dates")
            {
                Message("Leave has already applied for these dates");
                return;
            }
            // Apart from the keywords handled above, the result must be a list that starts with a
            // number. The first item is the number of days after session halves and holiday rules.
            string[] strResultValue = strResult.Split(',');

            if (Convert.ToDouble(strResultValue[0]) < 0)
            {
                Message("Select Valid From Date and To Date");
                return;
            }

            string strNoOfLeave = strResultValue[0];
            // The computed count is written into the row so that LoadNumberOfLeavesToGrid can show
            // it once the loop completes.
            _dr1["NoOfLeaves"] = strNoOfLeave;

            #region calculate leave days for validation

            string Type = _dr1["LeaveTypesName"].ToString();

            // Example: a Leave row of one type for 1.5 days creates a bucket for its From month
            // with LeaveDays 1.5, plus fltLeaveTakenInMonth when Saturday hours are 8 or more. A
            // second row of the same type starting in the same month adds its days to that bucket
            // instead of creating another.
            if (strLeaveCategory == "Leave")
            {
                DateTime dtPre = DateTime.Parse(strLeaveFromDate);
                DateTime dt1 = new DateTime(dtPre.Year, dtPre.Month, 1); //(year, month, day)

                string strLeaveFromDateMonth = dt1.ToShortDateString();

                #region DataTable to add employee-wise month-wise total leave days

                if (dtLeaveForEachMonth.Rows.Count > 0)
                {
                    // The filter is set only once the table has rows. On an empty table the
                    // unfiltered view is also empty, so the first row always creates a bucket. The
                    // filter stays on the view for the next row until it is replaced.
                    dtLeaveForEachMonth.DefaultView.RowFilter = "LeaveMonth='" + strLeaveFromDateMonth + "' and LeaveType='" + Type + "'";
                }

                if (dtLeaveForEachMonth.DefaultView.ToTable().Rows.Count == 0)
                {
                    DataRow dr = dtLeaveForEachMonth.NewRow();
                    dr["LeaveMonth"] = strLeaveFromDateMonth;
                    dr["LeaveCategoryType"] = strLeaveCategory + "-" + Type;
                    if (dec_Sat_WorkHrs >= 8)
                    {
                        dr["LeaveDays"] = Convert.ToString(fltLeaveTakenInMonth + Convert.ToDouble(strNoOfLeave));
                    }
                    else
                    {
                        dr["LeaveDays"] = Convert.ToString(Convert.ToDouble(strNoOfLeave));
                    }
                    dr["LeaveType"] = Type;
                    dr["MaxDaysMonth"] = NewMaxDaysPerMonth;
                    dr.EndEdit();
                    dtLeaveForEachMonth.Rows.Add(dr);
                }
                else
                {
                    foreach (DataRow dr in dtLeaveForEachMonth.Rows)
                    {
                        if (dr["LeaveMonth"].ToString() == strLeaveFromDateMonth && dr["LeaveType"].ToString() == Type)
                        {
                            dr["LeaveCategoryType"] = strLeaveCategory + "-" + Type;
                            string dbltotal = Convert.ToString(Convert.ToDouble(dr["LeaveDays"]) + Convert.ToDouble(strNoOfLeave));
                            dr["LeaveDays"] = dbltotal;
                            dr["LeaveType"] = Type;
                            dr["MaxDaysMonth"] = NewMaxDaysPerMonth;
                        }
                    }
                }

                #endregion
            }


            //Deducting No Of Days from LeaveType
            if (_dr1["LeaveCategoryName"].ToString() == "Leave" || _dr1["LeaveCategoryName"].ToString() == "Comp Off")
            {
                foreach (DataRow dr in dsRemainingNoOfLeaves.Tables[0].Rows)
                {
                    if (dr["Leave Type"].ToString() == _dr1["LeaveTypesName"].ToString())
                    {
                        dr["Number Of Days"] = Convert.ToDouble(dr["Number Of Days"]) - Convert.ToDouble(strResultValue[0]);
                    }
                }
            }
            #endregion


            // CheckLeaveApplication counts the employee's other applications that overlap these
            // dates and sessions, given this application's id. Any non-zero count stops the click.
            intApplPolicyCount = objLeaveApplicationEventData.CheckLeaveApplication(Convert.ToInt32(ViewState["vsLeaveApplicationId"]), Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession);
            if (intApplPolicyCount != 0 || intNoPolicyCount != 0)
            {
                Message("Leave has already applied for these dates");
                return;
            }

            #region Calculating Maximum Continous Days Applied
            //check the leave can be applied only 2days continuously or not except LOP and SL.
            DatePre = Convert.ToDateTime(strLeaveFromDate).AddDays(-1);
            string str_LeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, DatePre.ToString(gstrDateFormat));
            // RecursionHoliday moves DatePre and DateNext past holidays and Sundays, giving the
            // nearest working days around the From date. After the loop they hold the last row's
            // values and bound the RecursionLeaveDays query.
            DatePre = RecursionHoliday(DatePre, 'N');
            DateNext = Convert.ToDateTime(strLeaveFromDate).AddDays(+1);
            string str_LeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, DateNext.ToString(gstrDateFormat));
            DateNext = RecursionHoliday(DateNext, 'P');

            decVal = 0;
            // decVal is this row's day count for the categories the continuity rule covers. A
            // single such row of more than 2 days is refused at the end of the loop body.
            if (strLeaveCategory != "LOP" && LeaveApplicationType != "SL")
            {
                decVal = decimal.Parse(strResultValue[0].ToString());
            }

            // Adds this row's days to sum when it runs straight into a neighbouring non-LOP row,
            // skipping holidays and Sundays between them. Example: a 1.5-day row ends on a
            // Saturday and a 1-day row starts Monday. Saturday plus one is Sunday, which
            // RecursionHoliday moves to Monday, so 1.5 is added. The last row looks back from
            // Monday to Saturday and adds 1, giving 2.5, which exceeds 2 after the loop.
            if (Convert.ToString(_dr1["LeaveCategoryName"]) != "LOP" && Convert.ToString(_dr1["LeaveTypesName"]) != "SL")
            {
                //get current row Index
                int currRowIndex = dtCategoty1.Rows.IndexOf(_dr1);
                //get next and previous row from the current row
                DataRow drNextRow = getNextRow(dtCategoty1, currRowIndex);
                DataRow drPreRow = getPreviousRow(dtCategoty1, currRowIndex);

                // A row that has a successor is compared only with that successor.
                if (drNextRow != null)
                {
                    DateTime tempCurAppEndDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, _dr1["LeaveTo"].ToString()));
                    DateTime temp1ADededDate = RecursionHoliday((tempCurAppEndDate.AddDays(1)), 'P');
                    DateTime tempNextAppStartDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, drNextRow["LeaveFrom"].ToString()));
                    // A match requires the next row to start exactly on the first working day
                    // after this row ends, and the next row must not be LOP.
                    if (tempNextAppStartDate == temp1ADededDate && drNextRow["LeaveCategoryName"].ToString() != "LOP")
                    {
                        if (_dr1["NoOfLeaves"].ToString() == "0")
                        {
                            sum += Convert.ToDecimal(_dr1["NoOfLeaves"].ToString());
                        }
                        else
                        {
                            sum += Convert.ToDecimal(strNoOfLeave);
                        }
                    }
                }
                else if (drPreRow != null)
                {
                    DateTime tempCurAppStartDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, _dr1["LeaveFrom"].ToString()));
                    DateTime temp1ADededDate = RecursionHoliday(tempCurAppStartDate.AddDays(-1), 'N');
                    DateTime tempPreAppEndDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, drPreRow["LeaveTo"].ToString()));
                    // Mirror of the forward test: the previous row must end exactly on the last
                    // working day before this row starts.
                    if (tempPreAppEndDate == temp1ADededDate && drPreRow["LeaveCategoryName"].ToString() != "LOP")
                    {
                        if (_dr1["NoOfLeaves"].ToString() == "0")
                        {
                            sum += Convert.ToDecimal(_dr1["NoOfLeaves"].ToString());
                        }
                        else
                        {
                            sum += Convert.ToDecimal(strNoOfLeave);
                        }
                    }
                }
                else
                {
                    // A row with neither neighbour resets the sum; this happens only when the grid
                    // has a single row.
                    sum = new decimal(0);
                }
            }

            if (decVal > 2 && strLeaveCategory != "LOP" && LeaveApplicationType != "SL")
            {
                Message("'" + strLeaveCategory + "-" + LeaveApplicationType + "' Cannot be applied more than 2days continuously");
                return;
            }
            #endregion
        }

        #endregion

        #region Calculating Maximum Continous Days Applied Out of Loop
        // CheckContinousAppliedDays returns false when any two consecutive rows touch, either on
        // the same day or on the next working day. In that case the accumulated sum decides.
        // Otherwise, existing leave in the database around the last row is added to the sum. Both
        // branches use the category and type of the last row processed.
        isValidGrid = CheckContinousAppliedDays(dtCategoty1);
        dtContinousDB = objLeaveApplicationEventData.RecursionLeaveDays(Convert.ToInt32(hdnEmployeeId.Value), DatePre, DateNext);
        if (!isValidGrid)
        {
            decimal total = sum;

            if (total > 2 && strLeaveCategory != "LOP" && LeaveApplicationType != "SL")
            {
                Message("Leave cannot be applied more than 2days continuously!.");
                return;
            }
        }
        else if (dtContinousDB.Tables[0].Rows.Count > 0)
        {
            int vsLeaveApplicationId = 0;
            decimal totalleaves = new decimal(0);
            int vsLeaveId = Convert.ToInt32(ViewState["vsLeaveApplicationId"]);
            vsLeaveApplicationId = Convert.ToInt32(ViewState["vsLeaveApplicationId"]); //id for selected order
            // Compute returns DBNull when no row matches, and its string form is empty. So the sum
            // is added only when other non-LOP, non-SL leave from a different application exists
            // in the window. Example: sum 1 plus 1.5 days already stored gives 2.5, and the click
            // stops.
            if (Convert.ToString(dtContinousDB.Tables[0].Compute("Sum(NoOfDays)", "Type<>'LOP' and  LeaveType<>'SL' and LeaveApplicationId<>'" + vsLeaveApplicationId + "'")) != string.Empty)
            {

                totalleaves = sum + Convert.ToDecimal(dtContinousDB.Tables[0].Compute("Sum(NoOfDays)", "Type<>'LOP'  and LeaveType<>'SL' and LeaveApplicationId<>'" + vsLeaveApplicationId + "'"));
                if (totalleaves > 2)
                {
                    Message("Leave cannot be applied more than 2days continuously!.");
                    return;
                }
            }
        }
        #endregion

        // Any balance driven below zero by the debits fails, except the Others row that stands for
        // comp off days.
        foreach (DataRow dr in dsRemainingNoOfLeaves.Tables[0].Rows)
        {
            if (Convert.ToDouble(dr["Number Of Days"]) < 0 && dr["Leave Type"].ToString() != "Others")
            {
                Message("" + dr["Leave Type"].ToString() + " Leave exceeds the remaining number of leaves");
                return;
            }
        }

        #region calculating month-wise total leave days
        // For each bucket, sums LeaveDays over every bucket of the same type and compares the
        // total with the largest MaxDaysMonth seen for that type. The alert names the month of the
        // bucket being visited. Example: 1 day in one month and 1.5 in another against a limit of
        // 2 gives 2.5 and fails.
        foreach (DataRow dr in dtLeaveForEachMonth.Rows)
        {
            string strLeaveType = dr["LeaveType"].ToString();
            decimal decMaxDays_Month = Convert.ToDecimal(dtLeaveForEachMonth.Compute("Max(MaxDaysMonth)", "LeaveType='" + strLeaveType + "'"));
            decimal decSumLDays = Convert.ToDecimal(dtLeaveForEachMonth.Compute("sum(LeaveDays)", "LeaveType='" + strLeaveType + "'"));
            if (Convert.ToDouble(decSumLDays) > Convert.ToDouble(decMaxDays_Month))
            {
                // The month name comes from the current culture, so the alert follows the user's
                // language settings.
                System.Globalization.DateTimeFormatInfo mfi = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime month = DateTime.Parse(dr["LeaveMonth"].ToString());
                string monthName = mfi.GetMonthName(month.Month);

                Message("" + dr["LeaveType"].ToString() + " Leave Exceeds the quota in " + monthName);
                return;
            }
        }
        #endregion

        // The labels are written before the grid is read back, so the re-read table below already
        // carries the day counts into the new binding.
        LoadNumberOfLeavesToGrid(dtCategoty1);

        dtCategoty1 = LoadDataFromGridWithLeaveCategory();
        // The new empty row gets the next serial number. RowDataBound finds no snapshot row for it
        // and leaves its controls at their defaults.
        DataRow dr1 = dtCategoty1.NewRow();
        dr1["SlNo"] = grdcnt + 1;
        dtCategoty1.Rows.Add(dr1);

        DataSet ds1 = new DataSet();
        ds1.Tables.Add(dtCategoty1);
        gvTestGrid.DataSource = ds1;
        gvTestGrid.DataBind();
        // Rebinding resets the dropdowns' items. LoadComboInGrid reloads sessions and leave types
        // and reselects the values read back from the grid.
        LoadComboInGrid();

    }

    #region Leave Validation
    /// <summary>
    /// Copies NoOfLeaves from the table into each grid row's label, matching grid row i to SLNO i +
    /// 1. An empty value leaves the label as it was.
    /// </summary>
    public void LoadNumberOfLeavesToGrid(DataTable districtDetails)
    {
        for (int i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            Label lblNoOfLeaves = gvTestGrid.Rows[i].Cells[0].FindControl("lblNoOfLeaves") as Label;

            districtDetails.DefaultView.RowFilter = "SLNO=" + (i + 1);
            string no_of_leaves = districtDetails.DefaultView.ToTable().Rows[0]["NoOfLeaves"].ToString();
            if (no_of_leaves != string.Empty)
                lblNoOfLeaves.Text = no_of_leaves;
        }
    }
    #endregion

    #region Grid Events
    /// <summary>
    /// CommandArgument is taken as the 1-based serial number of the row. DeletedRowId stays in
    /// session only while DeleteRecordByID rebinds, so that RowDataBound can shift its snapshot
    /// lookups, and it is cleared right afterwards.
    /// </summary>
    protected void gvTestGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Delete")
        {
            int i = Convert.ToInt32(e.CommandArgument);
            // At least one row must remain, because the handlers read the first row's From date
            // unconditionally.
            if (gvTestGrid.Rows.Count == 1)
            {
                Message("Cannot Delete this row, at lease one row to be maintained");
                return;
            }
            else
            {
                Session["DeletedRowId"] = i.ToString();
                DeleteRecordByID(i);
                Session["DeletedRowId"] = string.Empty;
            }

        }

    }

    /// <summary>
    /// Kept even though it is empty. A command named Delete makes GridView raise RowDeleting, and
    /// without a handler or a data source control that throws. The actual removal is done in
    /// RowCommand.
    /// </summary>
    protected void gvTestGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

    }


    /// <summary>
    /// Rebuilds the grid without one row: reads the grid back, removes the row, renumbers the rest
    /// from 1, rebinds and restores the dropdowns.
    /// </summary>
    private void DeleteRecordByID(int categoryID)
    {
        DataTable dt = LoadDataFromGrid();
        // The rows were just added to a new table, so Delete removes this row at once instead of
        // marking it, and the loop below sees only the remaining rows. Example: deleting row 2 of
        // 4 renumbers the rest as 1, 2, 3.
        dt.Rows[categoryID - 1].Delete();
        DataSet _dt = new DataSet();

        int sNo = 1;
        foreach (DataRow dr in dt.Rows)
        {
            dr["SLNO"] = sNo;
            sNo++;
        }
        // The snapshot is taken from the grid before rebinding, so it still uses the old
        // numbering. RowDataBound adds one to serial numbers at or after DeletedRowId to find the
        // matching old row.
        Session["SessionGridLeaveCategory"] = LoadDataFromGridWithLeaveCategory();
        _dt.Tables.Add(dt);
        gvTestGrid.DataSource = _dt;
        gvTestGrid.DataBind();
        LoadComboInGrid();
    }

    protected void gvTestGrid_Sorting(object sender, GridViewSortEventArgs e)
    {

    }

    protected void gvTestGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }

    /// <summary>
    /// Fills each data row's controls while the grid binds. On the first request the values come
    /// from the loaded application; on postbacks they come from the session snapshot.
    /// </summary>
    protected void gvTestGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lb = (LinkButton)e.Row.FindControl("LinkButton1");
            // The client-side confirmation shows the row's serial number; cancelling it stops the
            // postback.
            lb.Attributes.Add("onclick", "javascript:return confirm('Are you sure you want to delete this record " + DataBinder.Eval(e.Row.DataItem, "SlNo") + "')");
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            DropDownList ddlLeaveCategory = (DropDownList)e.Row.FindControl("ddlLeaveCategory");
            DropDownList ddlSessionsFrom = (DropDownList)e.Row.FindControl("ddlSessionsFrom");
            DropDownList ddlSessionsTo = (DropDownList)e.Row.FindControl("ddlSessionsTo");
            DropDownList ddlLeaveTypes = (DropDownList)e.Row.FindControl("ddlLeaveTypes");
            Label lblNoOfLeaves = (Label)e.Row.FindControl("lblNoOfLeaves");
            string strLeaveNo = string.Empty;


            // First request: the bound row's SlNo minus one indexes the sorted original table, so
            // row 1 reads table row 0. The leave-type list is bound per category before its value
            // is selected.
            if (!IsPostBack)
            {
                string strTempLeaveCat = string.Empty;
                string strTempLeaveTypeName = string.Empty;
                string strTempLeaveTypeId = string.Empty;
                int rowNo = 0;
                rowNo = Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SlNo"));
                rowNo = rowNo - 1;
                strTempLeaveCat = gdsLeaveApplication_Original.Tables[0].Rows[rowNo]["Type"].ToString();
                strTempLeaveTypeName = gdsLeaveApplication_Original.Tables[0].Rows[rowNo]["LeaveType"].ToString();
                strTempLeaveTypeId = gdsLeaveApplication_Original.Tables[0].Rows[rowNo]["LeaveType_Id"].ToString();
                strLeaveNo = gdsLeaveApplication_Original.Tables[0].Rows[rowNo]["NumberOfDays"].ToString();

                // Stored category names are turned back into the dropdown codes 1, 2 and 3.
                if (strTempLeaveCat == "Leave")
                {
                    ddlLeaveCategory.SelectedValue = "1";

                }

                if (strTempLeaveCat == "LOP")
                {
                    ddlLeaveCategory.SelectedValue = "2";
                }
                if (strTempLeaveCat == "Comp Off")
                {
                    ddlLeaveCategory.SelectedValue = "3";
                }

                // Leave rows list the employee's own leave types, LOP rows list its LOP types, and
                // Comp Off rows get a single fixed Others entry with id 1. The Others name is what
                // the balance debit matches.
                if (strTempLeaveCat == "Leave")
                {
                    DataSet dsLeaveTypes = new DataSet();
                    dsLeaveTypes = objLeaveApplicationEventData.GetLeaveTypesOfEmployees_Angler(Convert.ToInt32(hdnEmployeeId.Value));

                    dsLeaveTypes.Tables[0].TableName = "Details";
                    if (dsLeaveTypes.Tables["Details"].Rows.Count > 0)
                    {
                        ddlLeaveTypes.DataSource = dsLeaveTypes.Tables[0];
                        ddlLeaveTypes.DataTextField = "LeaveType";
                        ddlLeaveTypes.DataValueField = "LeaveType_Id";
                        ddlLeaveTypes.DataBind();
                    }
                }
                else if (strTempLeaveCat == "LOP")
                {
                    DataSet dsLeaveTypes = new DataSet();
                    dsLeaveTypes = objLeaveApplicationEventData.GetLOPLeaveTypeDetails(Convert.ToInt32(hdnEmployeeId.Value));
                    dsLeaveTypes.Tables[0].TableName = "Details";
                    if (dsLeaveTypes.Tables["Details"].Rows.Count > 0)
                    {
                        ddlLeaveTypes.DataSource = dsLeaveTypes.Tables[0];
                        ddlLeaveTypes.DataTextField = "LeaveType";
                        ddlLeaveTypes.DataValueField = "LeaveType_Id";
                        ddlLeaveTypes.DataBind();
                    }
                }
                else if (strTempLeaveCat == "Comp Off")
                {
                    #region compoffpart
                    DataTable dtCompOff = new DataTable();
                    dtCompOff.TableName = "Details";
                    DataColumn dcLeaveTypeName = new DataColumn("LeaveType");
                    DataColumn dcLeaveTypeValue = new DataColumn("LeaveType_Id");
                    dtCompOff.Columns.Add(dcLeaveTypeName);
                    dtCompOff.Columns.Add(dcLeaveTypeValue);

                    DataRow drOthers = dtCompOff.NewRow();
                    drOthers["LeaveType"] = "Others";
                    drOthers["LeaveType_Id"] = "1";
                    drOthers.EndEdit();
                    dtCompOff.Rows.Add(drOthers);

                    ddlLeaveTypes.DataSource = dtCompOff;
                    ddlLeaveTypes.DataTextField = "LeaveType";
                    ddlLeaveTypes.DataValueField = "LeaveType_Id";
                    ddlLeaveTypes.DataBind();

                    #endregion compoffpart
                }

                // The stored LeaveType_Id must be among the items just bound; a value missing from
                // the list makes this assignment throw.
                ddlLeaveTypes.SelectedValue = strTempLeaveTypeId;
                if (ddlSessionsFrom != null)
                {
                    // Stored session texts are turned back into codes: First Half becomes 1 and
                    // anything else becomes 2.
                    if (gdsLeaveApplication_Original.Tables[0].Rows[rowNo]["Leave_SessionFrom"].ToString() == "First Half")
                    {
                        ddlSessionsFrom.SelectedValue = "1";
                    }
                    else
                    {
                        ddlSessionsFrom.SelectedValue = "2";
                    }
                }

                if (ddlSessionsTo != null)
                {
                    if (gdsLeaveApplication_Original.Tables[0].Rows[rowNo]["Leave_SessionTo"].ToString() == "First Half")
                    {
                        ddlSessionsTo.SelectedValue = "1";
                    }
                    else
                    {
                        ddlSessionsTo.SelectedValue = "2";
                    }
                }

                if (lblNoOfLeaves != null)
                {
                    lblNoOfLeaves.Text = strLeaveNo;
                }

                rowNo++;
            }
            // Postback binding after a row is added or deleted: values come from the session
            // snapshot, filtered by SLNO. Example: after row 2 is deleted, new row 2 is looked up
            // as old row 3, because its number is at or above DeletedRowId. A row with no match
            // keeps its defaults.
            if (Page.IsPostBack == true)
            {
                DataTable dataTable = new DataTable();

                if (Session["SessionGridLeaveCategory"] != null)
                {
                    dataTable = (DataTable)Session["SessionGridLeaveCategory"];
                    string rowNo = DataBinder.Eval(e.Row.DataItem, "SlNo").ToString();
                    if (Session["DeletedRowId"] != null && Session["DeletedRowId"].ToString() != string.Empty && Convert.ToInt32(rowNo) >= Convert.ToInt32(Session["DeletedRowId"]))
                    {
                        rowNo = Convert.ToString(Convert.ToInt32(rowNo) + 1);
                    }
                    string category = string.Empty;
                    string leaveType = string.Empty;
                    dataTable.DefaultView.RowFilter = "SLNO=" + rowNo;
                    if (dataTable.DefaultView.ToTable().Rows.Count > 0)
                    {
                        category = dataTable.DefaultView.ToTable().Rows[0]["LeaveCategory"].ToString();
                        leaveType = dataTable.DefaultView.ToTable().Rows[0]["LeaveTypes"].ToString();
                        strLeaveNo = dataTable.DefaultView.ToTable().Rows[0]["NoOfLeaves"].ToString();

                        if (ddlLeaveCategory != null)
                        {
                            // Categories and types are restored by value, so the items must
                            // already exist in the dropdowns from the markup or an earlier bind.
                            ddlLeaveCategory.SelectedValue = category;
                        }

                        if (ddlLeaveTypes != null)
                        {
                            ddlLeaveTypes.SelectedValue = leaveType;
                        }
                        if (ddlSessionsFrom != null)
                        {
                            ddlSessionsFrom.SelectedValue = dataTable.DefaultView.ToTable().Rows[0]["LeaveSessionsFrom"].ToString();
                        }

                        if (ddlSessionsTo != null)
                        {
                            ddlSessionsTo.SelectedValue = dataTable.DefaultView.ToTable().Rows[0]["LeaveSessionsTo"].ToString();
                        }

                        if (lblNoOfLeaves != null)
                        {
                            lblNoOfLeaves.Text = strLeaveNo;
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region Control events
    /// <summary>
    /// Refills one row's leave-type list when that row's category changes. The category's text
    /// selects the source list, which is also kept in Session sessionLeaveTypes. Only the row whose
    /// dropdown raised the event is changed.
    /// </summary>
    public void ddlLeaveCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadDataFromGrid();

        string dropDownId = ((DropDownList)sender).ClientID.ToString();
        //If Leave is selected
        string selectedText = ((DropDownList)sender).SelectedItem.Text;
        int Employee_Id = Convert.ToInt32(hdnEmployeeId.Value);

        //LeaveType Selection Based on Category

        if (selectedText == "Leave")
        {
            dsLeaveTypesData = objLeaveApplicationEventData.GetLeaveTypesOfEmployees_Angler(Employee_Id);
            dsLeaveTypesData.Tables[0].TableName = "Details";
            if (dsLeaveTypesData.Tables["Details"].Rows.Count > 0)
            {
                Session["sessionLeaveTypes"] = dsLeaveTypesData;
            }
        }
        else if (selectedText == "LOP")
        {
            dsLeaveTypesLOPDays = objLeaveApplicationEventData.GetLOPLeaveTypeDetails(Employee_Id);
            dsLeaveTypesLOPDays.Tables[0].TableName = "Details";
            if (dsLeaveTypesLOPDays.Tables["Details"].Rows.Count > 0)
            {
                Session["sessionLeaveTypes"] = dsLeaveTypesLOPDays;
                dsLeaveTypesData = dsLeaveTypesLOPDays;
            }
        }
        else if (selectedText == "Restricted Holiday")
        {
            // Restricted holidays are fetched with action Y, year-settings id -1 and an empty
            // date, and they stand in for leave types in the list.
            string strAction = "Y";
            int intYearSettingsId = -1;
            string strDate = string.Empty;
            dsHolidays = objLeaveApplicationEventData.GetRestrictedHoliday(strAction, intYearSettingsId, strDate);
            dsHolidays.Tables[0].TableName = "Details";
            if (dsHolidays.Tables["Details"].Rows.Count > 0)
            {
                dsLeaveTypesData = dsHolidays;
                Session["sessionLeaveTypes"] = dsHolidays;
            }
        }
        else if (selectedText == "Comp Off")
        {
            // Comp Off offers one fixed type, Others with id 1, the same entry used when the grid
            // is first bound.
            DataSet dsLeaveTypesCompOff = new DataSet();
            DataTable dtCompOff = new DataTable();
            dtCompOff.TableName = "Details";
            DataColumn dcLeaveTypeName = new DataColumn("LeaveType");
            DataColumn dcLeaveTypeValue = new DataColumn("LeaveType_Id");
            dtCompOff.Columns.Add(dcLeaveTypeName);
            dtCompOff.Columns.Add(dcLeaveTypeValue);

            DataRow drOthers = dtCompOff.NewRow();
            drOthers["LeaveType"] = "Others";
            drOthers["LeaveType_Id"] = "1";
            drOthers.EndEdit();
            dtCompOff.Rows.Add(drOthers);
            dsLeaveTypesCompOff.Tables.Add(dtCompOff);
            dsLeaveTypesData = dsLeaveTypesCompOff;
        }

        //Loading Relavent Lease Type to Combo

        string ddlId = dropDownId;
        // The row index is read from the dropdown's ClientID. The fourth underscore-separated part
        // has the form ctlNN; ctl is stripped and 2 subtracted, because GridView data rows start
        // at ctl02. Example: ctl03 gives grid row 1. Adding or removing a naming container above
        // the grid would shift which part holds the index.
        string[] divi = ddlId.Split('_');
        int databaseColumn = Convert.ToInt32(divi[3].Replace("ctl", string.Empty).Trim());
        databaseColumn -= 2;
        for (int j = 0; j < gvTestGrid.Rows.Count; j++)
        {
            if (databaseColumn == j)
            {

                DropDownList ddlLeaveTypes = gvTestGrid.Rows[j].Cells[0].FindControl("ddlLeaveTypes") as DropDownList;
                ddlLeaveTypes.Items.Clear();
                ddlLeaveTypes.DataSource = dsLeaveTypesData.Tables["Details"];
                ddlLeaveTypes.DataTextField = "LeaveType";
                ddlLeaveTypes.DataValueField = "LeaveType_Id";
                ddlLeaveTypes.DataBind();
            }
        }
    }
    #endregion

    #region Data table funtions
    /// <summary>
    /// To get the data From Grid
    /// </summary>
    /// <returns></returns>
    private DataTable LoadDataFromGrid()
    {
        // Reads the grid back into a table with the raw codes: type id, dates as typed, session
        // codes 1/2, the NoOfLeaves label and SLNo. It has no category columns. When
        // DeleteRecordByID rebinds from it, the categories are restored by RowDataBound from the
        // session snapshot.
        DataTable table = new DataTable("District");
        DataColumnCollection columns = table.Columns;
        DataColumn[] dtcol1 ={new DataColumn("LeaveTypes"),
            new DataColumn("LeaveFrom"), 
            new DataColumn("LeaveTo"),
            new DataColumn("LeaveSessionsFrom"),
            new DataColumn("LeaveSessionsTo"),
            new DataColumn("NoOfLeaves"),
            new DataColumn("SLNo", System.Type.GetType("System.Int64"))};

        columns.AddRange(dtcol1);
        for (int i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            DataRow dr = table.NewRow();
            TextBox txt = new TextBox();
            Label lb = new Label();
            DropDownList st = new DropDownList();
            DropDownList dt = new DropDownList();
            DropDownList tdt = new DropDownList();
            TextBox txtfromdate = new TextBox();
            TextBox txttodate = new TextBox();

            // SlNo is taken from the text of the row's first cell, and the SLNO lookups elsewhere
            // filter on it, so that cell must show the serial number.
            dr["SlNo"] = gvTestGrid.Rows[i].Cells[0].Text;
            st = gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveTypes") as DropDownList;
            dr["LeaveTypes"] = st.SelectedValue.ToString();

            txtfromdate = gvTestGrid.Rows[i].Cells[0].FindControl("txtFromDate") as TextBox;
            dr["LeaveFrom"] = txtfromdate.Text;
            txttodate = gvTestGrid.Rows[i].Cells[0].FindControl("txtToDate") as TextBox;
            dr["LeaveTo"] = txttodate.Text;
            dt = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsFrom") as DropDownList;
            dr["LeaveSessionsFrom"] = dt.SelectedValue.ToString();
            tdt = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsTo") as DropDownList;
            dr["LeaveSessionsTo"] = tdt.SelectedValue.ToString();
            lb = gvTestGrid.Rows[i].Cells[0].FindControl("lblNoOfLeaves") as Label;
            dr["NoOfLeaves"] = lb.Text;
            table.Rows.Add(dr);
        }



        return table;
    }

    /// <summary>
    /// Like LoadDataFromGrid, plus the category code and the display texts of category and type.
    /// The validation compares these texts by name (Leave, Comp Off, LOP, SL, Others). An empty
    /// dropdown gives empty names.
    /// </summary>
    private DataTable LoadDataFromGridWithLeaveCategory()
    {
        DataTable table = new DataTable("District");
        DataColumnCollection columns = table.Columns;
        DataColumn[] dtcol1 ={
                new DataColumn("LeaveCategory"),
                new DataColumn("LeaveCategoryName"),
                new DataColumn("LeaveTypes"),
                new DataColumn("LeaveTypesName"),
                new DataColumn("LeaveFrom"), 
                new DataColumn("LeaveTo"),
                new DataColumn("LeaveSessionsFrom"),
                new DataColumn("LeaveSessionsTo"),
                new DataColumn("NoOfLeaves"),
                new DataColumn("SLNo", System.Type.GetType("System.Int64"))};

        columns.AddRange(dtcol1);
        for (int i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            DataRow dr = table.NewRow();
            TextBox txt = new TextBox();
            DropDownList ddlLeaveCategory = new DropDownList();
            Label lb = new Label();
            DropDownList st = new DropDownList();
            DropDownList dt = new DropDownList();
            DropDownList tdt = new DropDownList();
            TextBox txtfromdate = new TextBox();
            TextBox txttodate = new TextBox();

            dr["SlNo"] = gvTestGrid.Rows[i].Cells[0].Text;
            st = gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveTypes") as DropDownList;
            dr["LeaveTypes"] = st.SelectedValue.ToString();
            if (st.SelectedItem != null)
            {
                dr["LeaveTypesName"] = st.SelectedItem.Text;
            }
            else
            {
                dr["LeaveTypesName"] = "";
            }
            ddlLeaveCategory = gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveCategory") as DropDownList;
            dr["LeaveCategory"] = ddlLeaveCategory.SelectedValue.ToString();
            if (ddlLeaveCategory.SelectedItem != null)
            {
                dr["LeaveCategoryName"] = ddlLeaveCategory.SelectedItem.Text;
            }
            else
            {
                dr["LeaveCategoryName"] = "";
            }
            txtfromdate = gvTestGrid.Rows[i].Cells[0].FindControl("txtFromDate") as TextBox;
            dr["LeaveFrom"] = txtfromdate.Text;
            txttodate = gvTestGrid.Rows[i].Cells[0].FindControl("txtToDate") as TextBox;
            dr["LeaveTo"] = txttodate.Text;
            dt = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsFrom") as DropDownList;
            dr["LeaveSessionsFrom"] = dt.SelectedValue.ToString();
            tdt = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsTo") as DropDownList;
            dr["LeaveSessionsTo"] = tdt.SelectedValue.ToString();
            lb = gvTestGrid.Rows[i].Cells[0].FindControl("lblNoOfLeaves") as Label;
            dr["NoOfLeaves"] = lb.Text;
            table.Rows.Add(dr);
        }
        return table;
    }


    /// <summary>
    /// To Load data into the Grid
    /// </summary>
    private void LoadComboInGrid()
    {
        // Restores every row's dropdowns after a rebind. It first reads the grid back, then binds
        // both session lists to First Half/1 and Second Half/2, picks the leave-type list from the
        // row's category text and reselects the saved type, sessions and dates. The values are
        // read first because DataBind clears the selections.
        DataTable dtCategoty1 = LoadDataFromGridWithLeaveCategory();

        //LeaveSession in the Combo..
        DataSet dtLeaveSessionsFrom = new DataSet();
        DataTable dt1 = new DataTable();
        dt1.TableName = "LeaveSessionsFrom";
        DataColumn dc1 = new DataColumn("LeaveSessionsFromName");
        DataColumn dc2 = new DataColumn("LeaveSessionsFromValue");

        dt1.Columns.Add(dc1);
        dt1.Columns.Add(dc2);

        DataRow _drdt1 = dt1.NewRow();
        _drdt1["LeaveSessionsFromName"] = "First Half";
        _drdt1["LeaveSessionsFromValue"] = "1";
        _drdt1.EndEdit();
        dt1.Rows.Add(_drdt1);

        _drdt1 = dt1.NewRow();
        _drdt1["LeaveSessionsFromName"] = "Second Half";
        _drdt1["LeaveSessionsFromValue"] = "2";
        _drdt1.EndEdit();
        dt1.Rows.Add(_drdt1);

        dtLeaveSessionsFrom.Tables.Add(dt1);

        DataSet dtLeaveSessionsTo = new DataSet();
        DataTable dt2 = new DataTable();
        dt2.TableName = "LeaveSessionsTo";
        DataColumn dc3 = new DataColumn("LeaveSessionsToName");
        DataColumn dc4 = new DataColumn("LeaveSessionsToValue");

        dt2.Columns.Add(dc3);
        dt2.Columns.Add(dc4);

        DataRow _drdt2 = dt2.NewRow();
        _drdt2["LeaveSessionsToName"] = "First Half";
        _drdt2["LeaveSessionsToValue"] = "1";
        _drdt2.EndEdit();
        dt2.Rows.Add(_drdt2);

        _drdt2 = dt2.NewRow();
        _drdt2["LeaveSessionsToName"] = "Second Half";
        _drdt2["LeaveSessionsToValue"] = "2";
        _drdt2.EndEdit();
        dt2.Rows.Add(_drdt2);

        dtLeaveSessionsTo.Tables.Add(dt2);

        //To Get Leave Type to the Combo

        int Employee_Id = Convert.ToInt32(hdnEmployeeId.Value);

        DataSet dsRefLeaveTypesData = new DataSet();

        // Both type lists are fetched once per call. Session sessionLeaveTypes ends up holding the
        // LOP list whenever it has rows, overwriting the Leave list stored just before.
        dsLeaveTypesData = objLeaveApplicationEventData.GetLeaveTypesOfEmployees_Angler(Employee_Id);
        dsLeaveTypesData.Tables[0].TableName = "Details";
        if (dsLeaveTypesData.Tables["Details"].Rows.Count > 0)
        {
            Session["sessionLeaveTypes"] = dsLeaveTypesData;
        }

        dsLeaveTypesLOPDays = objLeaveApplicationEventData.GetLOPLeaveTypeDetails(Employee_Id);
        dsLeaveTypesLOPDays.Tables[0].TableName = "Details";
        if (dsLeaveTypesLOPDays.Tables["Details"].Rows.Count > 0)
        {
            Session["sessionLeaveTypes"] = dsLeaveTypesLOPDays;
        }
        #region compoff
        DataSet dsLeaveTypesCompOff = new DataSet();
        DataTable dtCompOff = new DataTable();
        dtCompOff.TableName = "Details";
        DataColumn dcLeaveTypeName = new DataColumn("LeaveType");
        DataColumn dcLeaveTypeValue = new DataColumn("LeaveType_Id");
        dtCompOff.Columns.Add(dcLeaveTypeName);
        dtCompOff.Columns.Add(dcLeaveTypeValue);

        DataRow drOthers = dtCompOff.NewRow();
        drOthers["LeaveType"] = "Others";
        drOthers["LeaveType_Id"] = "1";
        drOthers.EndEdit();
        dtCompOff.Rows.Add(drOthers);
        dsLeaveTypesCompOff.Tables.Add(dtCompOff);

        #endregion
        for (int i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            DropDownList ddlLeaveCategory = gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveCategory") as DropDownList;
            DropDownList ddlSessionsFrom = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsFrom") as DropDownList;
            DropDownList ddlSessionsTo = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsTo") as DropDownList;
            DropDownList ddlLeaveTypes = gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveTypes") as DropDownList;

            // Grid row i is looked up as SLNO i + 1 in the table read back above.
            dtCategoty1.DefaultView.RowFilter = "SLNO=" + (i + 1);

            string LeaveSessionFrom = dtCategoty1.DefaultView.ToTable().Rows[0]["LeaveSessionsFrom"].ToString();
            string LeaveSessionTo = dtCategoty1.DefaultView.ToTable().Rows[0]["LeaveSessionsTo"].ToString();
            string leaveTypeId = dtCategoty1.DefaultView.ToTable().Rows[0]["LeaveTypes"].ToString();
            string strLeaveFrom = dtCategoty1.DefaultView.ToTable().Rows[0]["LeaveFrom"].ToString();
            string strLeaveTo = dtCategoty1.DefaultView.ToTable().Rows[0]["LeaveTo"].ToString();

            HtmlGenericControl divFromDate = gvTestGrid.Rows[i].Cells[0].FindControl("LeaveFromDivText") as HtmlGenericControl;
            TextBox txtfromDate = gvTestGrid.Rows[i].Cells[0].FindControl("txtFromDate") as TextBox;

            string fromDateScript = "<input id='btn_FromDate" + i.ToString() + "' src='../Images/dateicon.gif' type='image' tabindex='6' runat='server' />";
            fromDateScript += "<script type='text/javascript'>";
            fromDateScript += "Calendar.setup({";
            fromDateScript += "inputField     :    '" + txtfromDate.ClientID + "',";
            fromDateScript += "ifFormat       :   '" + Session["IDateFormat"].ToString() + "' ,";
            fromDateScript += "showsTime      :    false,";
            fromDateScript += "button         :    'btn_FromDate" + i.ToString() + "',";
            fromDateScript += "singleClick    :    true,";
            fromDateScript += "step           :    1";
            fromDateScript += "});" + "</script>";
            divFromDate.InnerHtml = fromDateScript;

            HtmlGenericControl divToDate = gvTestGrid.Rows[i].Cells[0].FindControl("LeaveToDivText") as HtmlGenericControl;
            TextBox txtToDate = gvTestGrid.Rows[i].Cells[0].FindControl("txtToDate") as TextBox;

            string strToDateScript = "<input id='btn_ToDate" + i.ToString() + "' src='../Images/dateicon.gif' type='image' tabindex='6' runat='server' />";
            strToDateScript += "<script type='text/javascript'>";
            strToDateScript += "Calendar.setup({";
            strToDateScript += "inputField     :    '" + txtToDate.ClientID + "',";
            strToDateScript += "ifFormat       :   '" + Session["IDateFormat"].ToString() + "',";
            strToDateScript += "showsTime      :    false,";
            strToDateScript += "button         :    'btn_ToDate" + i.ToString() + "',";
            strToDateScript += "singleClick    :    true,";
            strToDateScript += "step           :    1";
            strToDateScript += "});" + "</script>";
            divToDate.InnerHtml = strToDateScript;

            ddlSessionsFrom.DataSource = dtLeaveSessionsFrom.Tables["LeaveSessionsFrom"];
            ddlSessionsFrom.DataTextField = "LeaveSessionsFromName";
            ddlSessionsFrom.DataValueField = "LeaveSessionsFromValue";
            ddlSessionsFrom.DataBind();

            ddlSessionsTo.DataSource = dtLeaveSessionsTo.Tables["LeaveSessionsTo"];
            ddlSessionsTo.DataTextField = "LeaveSessionsToName";
            ddlSessionsTo.DataValueField = "LeaveSessionsToValue";
            ddlSessionsTo.DataBind();

            // An empty saved session, as on a newly added row, leaves the first item, First Half,
            // selected.
            if (LeaveSessionFrom != string.Empty)
            {
                ddlSessionsFrom.SelectedValue = LeaveSessionFrom;
            }

            if (LeaveSessionTo != string.Empty)
            {
                ddlSessionsTo.SelectedValue = LeaveSessionTo;
            }
            // The category dropdown's text chooses which type list the row gets; the Comp Off list
            // is the fixed Others entry built above.
            if (ddlLeaveCategory.SelectedItem.Text == "Leave")
            {
                dsRefLeaveTypesData = dsLeaveTypesData;
            }
            else if (ddlLeaveCategory.SelectedItem.Text == "LOP")
            {
                dsRefLeaveTypesData = dsLeaveTypesLOPDays;

            }
            else if (ddlLeaveCategory.SelectedItem.Text == "Comp Off")
            {
                dsRefLeaveTypesData = dsLeaveTypesCompOff;
            }
            ddlLeaveTypes.Items.Clear();
            ddlLeaveTypes.DataSource = dsRefLeaveTypesData.Tables["Details"];
            ddlLeaveTypes.DataTextField = "LeaveType";
            ddlLeaveTypes.DataValueField = "LeaveType_Id";
            ddlLeaveTypes.DataBind();

            // An empty saved type, as on a new row, leaves the first bound type selected.
            if (leaveTypeId != string.Empty)
            {
                ddlLeaveTypes.SelectedValue = leaveTypeId;
            }
            // The dates go back as they were typed, still in the display format.
            txtfromDate.Text = strLeaveFrom;
            txtToDate.Text = strLeaveTo;
        }
    }

    #endregion

    #region Remaining Leaves
    /// <summary>
    /// Converts the From date and loads the balance per leave type (columns Leave Type and Number
    /// Of Days) for the period containing it, passing -1 and this application's id as further
    /// arguments. The result replaces dsRemainingNoOfLeaves.
    /// </summary>
    public void LoadRemainingLeaves(string FromDate)
    {
        FromDate = objcls_Common.DateConvertion(gstrDateFormat, FromDate);
        dsRemainingNoOfLeaves = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Convert.ToInt32(hdnEmployeeId.Value), -1, Convert.ToInt32(ViewState["vsLeaveApplicationId"]), FromDate);
    }

    /// <summary>
    /// Must run after LoadRemainingLeaves, because it appends to that table. When the employee has
    /// comp off days, an Others row holding them is added, so Comp Off rows can be debited by type
    /// name.
    /// </summary>
    public void LoadCompOffDays()
    {
        DataSet dsCompOff = new DataSet();
        dsCompOff = objLeaveApplicationEventData.GetCompOffDays_Angler(Convert.ToInt32(hdnEmployeeId.Value));
        if (dsCompOff.Tables.Count > 0 && dsCompOff.Tables[0].Rows.Count > 0)
        {
            DataRow dr = dsRemainingNoOfLeaves.Tables[0].NewRow();
            dr["Leave Type"] = "Others";
            dr["Number Of Days"] = dsCompOff.Tables[0].Rows[0]["CompOffDays"].ToString();
            dr.EndEdit();
            dsRemainingNoOfLeaves.Tables[0].Rows.Add(dr);
        }
    }
    #endregion

    #region Submit events
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Returns to the view page of the same application, identified by the id kept in
        // ViewState.
        Response.Redirect("TA_UI_Transactions_MultipleLeaveApplicationView.aspx?LeaveApplication_Id=" + ViewState["vsLeaveApplicationId"].ToString());
    }
    #endregion

    #region Functions
    /// <summary>
    /// Counts days inclusively when d2 is on or after d1, and returns the plain negative difference
    /// otherwise. Example: d1 and d2 two days apart give 3, the same day gives 1, and d2 two days
    /// before d1 gives -2. It never returns 0, which is why callers test for less than 0.
    /// </summary>
    public int DateDifference(DateTime d1, DateTime d2)
    {
        int dayCount;
        TimeSpan dateDiff;
        dateDiff = d2.Subtract(d1);

        if (dateDiff.Days >= 0)
        {
            dayCount = dateDiff.Days + 1; // 1 is added
        }
        else
        {
            dayCount = dateDiff.Days;
        }

        return dayCount;
    }

    /// <summary>
    /// Shows the text in a browser alert once the page loads. Single quotes become spaces and line
    /// breaks are removed, so the text cannot end the JavaScript string early. The key is fixed, so
    /// only the first message registered in a request is emitted; callers therefore return right
    /// after calling it.
    /// </summary>
    public void Message(string messageContent)
    {
        string str = "<script language='javascript' type='text/javascript'>";
        str = str + "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";
        str = str + " </script>";
        RegisterStartupScript("setScript", str);
    }

    /// <summary>
    /// Returns 1 if any day from Fromdate to ToDate, both included, is a holiday for the employee
    /// according to CheckDateForHoliday, else 0. It queries once per day and does not stop at the
    /// first hit.
    /// </summary>
    public int HolidayChecking(DateTime Fromdate, DateTime ToDate, string EmployeeCodeId)
    {
        DataTable dt = new DataTable();
        int i = 0;
        for (DateTime j = Fromdate; j <= ToDate; j = j.AddDays(1))
        {
            dt = objHolidayEventData.CheckDateForHoliday(j.ToShortDateString(), EmployeeCodeId);
            if (dt.Rows.Count > 0)
            {
                i = 1;
            }
            dt.Clear();
        }
        return (i);
    }
    /// <summary>
    /// Returns 1 if any day in the inclusive range is a weekly off for the employee, else 0. Shift
    /// id -1 marks a weekly off, and an additional weekly off from CheckAdditionalWeekOff forces -1
    /// for that day.
    /// </summary>
    public int WeeklyOffChecking(DateTime Fromdate, DateTime ToDate, string EmployeeCodeId)
    {
        DateTime LeaveFromDate = Fromdate;
        DateTime LeaveToDate = ToDate;
        DataTable dtEmpTemp = new DataTable();
        DataTable dtEmpPerm = new DataTable();
        int result = 0;

        for (DateTime Leavedt = LeaveFromDate; Leavedt <= LeaveToDate; Leavedt = Leavedt.AddDays(1))
        {
            int ShiftId = 0;
            try
            {
                dtEmpTemp = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, Leavedt.Year.ToString(), Leavedt.Month.ToString(), Leavedt.Day.ToString());
            }
            catch
            { }
            try
            {
                dtEmpPerm = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, Leavedt.Year.ToString(), Leavedt.Month.ToString(), Leavedt.Day.ToString());
            }
            catch { }
            // The temporary shift wins; the permanent shift is used only when no temporary id was
            // found for the day.
            if (dtEmpTemp.Rows.Count > 0 && dtEmpTemp.Rows[0][0] != System.DBNull.Value)
            {
                ShiftId = int.Parse(dtEmpTemp.Rows[0][0].ToString());
            }
            if (ShiftId == 0 && dtEmpPerm.Rows.Count > 0 && dtEmpPerm.Rows[0][0] != System.DBNull.Value)
            {
                ShiftId = int.Parse(dtEmpPerm.Rows[0][0].ToString());
            }

            // For Additional Week Off
            int AdditionalWeekOff = 0;
            AdditionalWeekOff = CheckAdditionalWeekOff(Leavedt, gstrSwipeCardNo);
            if (AdditionalWeekOff == 1)
            {
                ShiftId = -1;
            }
            if (ShiftId == -1)
            {
                result = 1;
            }
        }
        return (result);
    }

    /// <summary>
    /// Returns 1 when dtmDate is the employee's configured additional weekly off, else 0.
    /// GetAdditionalWeekOff supplies a weekday name and a week label from First Week to Fifth Week.
    /// The method computes the date of that weekday's nth occurrence in dtmDate's month and
    /// compares it with dtmDate. Without a row, or with either value missing, the result is 0.
    /// </summary>
    public int CheckAdditionalWeekOff(DateTime dtmDate, string EmployeeId)
    {
        DateTime BaseDate;
        string strBaseDate;
        int intWeekOff;
        int Addl_WeekOffInWeek = 0;
        int Addl_WeekOffInDay = 0;
        string blnResult = "NE";
        try
        {
            DataTable dt = new DataTable();
            dt = objMonthClosure.GetAdditionalWeekOff(EmployeeId, dtmDate.ToShortDateString());
            if (dt.Rows.Count > 0)
            {

                // The weekday name is converted with GetWeekDay, so an unknown name gives 0 and
                // the check below is skipped.
                if (dt.Rows[0]["Addl_WeekOff_Day"] != System.DBNull.Value && dt.Rows[0]["Addl_WeekOff_Day"].ToString() != string.Empty)
                {
                    Addl_WeekOffInDay = GetWeekDay(dt.Rows[0]["Addl_WeekOff_Day"].ToString());
                }

                if (dt.Rows[0]["Addl_WeekOff_Week"] != System.DBNull.Value && dt.Rows[0]["Addl_WeekOff_Week"].ToString() != string.Empty)
                {
                    string strWeekOffInMonth = dt.Rows[0]["Addl_WeekOff_Week"].ToString();
                    // Only the five exact labels are recognised; any other text leaves the week at
                    // 0, and the result is then 0.
                    if (strWeekOffInMonth == "First Week")
                    {
                        Addl_WeekOffInWeek = 1;
                    }
                    else if (strWeekOffInMonth == "Second Week")
                    {
                        Addl_WeekOffInWeek = 2;
                    }
                    else if (strWeekOffInMonth == "Third Week")
                    {
                        Addl_WeekOffInWeek = 3;
                    }
                    else if (strWeekOffInMonth == "Fourth Week")
                    {
                        Addl_WeekOffInWeek = 4;
                    }
                    else if (strWeekOffInMonth == "Fifth Week")
                    {
                        Addl_WeekOffInWeek = 5;
                    }
                }


                if (Addl_WeekOffInWeek != 0 && Addl_WeekOffInDay != 0)
                {
                    // The first of the month is built as M/01/yyyy and parsed with the invariant
                    // culture, which reads it month first whatever the page culture is.
                    strBaseDate = dtmDate.Month + "/01/" + dtmDate.Year;
                    BaseDate = DateTime.Parse(strBaseDate, CultureInfo.InvariantCulture);
                    string BaseDateWeekDay = BaseDate.DayOfWeek.ToString();
                    int BaseDay = GetWeekDay(BaseDateWeekDay);
                    // intWeekOff is the number of days from the 1st to the first occurrence of the
                    // wanted weekday, in GetWeekDay's 1 to 7 numbering. Example: the 1st is a
                    // Wednesday (4) and the wanted day is Saturday (7). (7 - (4 + 0) % 7) % 7 = 3,
                    // so the first Saturday is the 4th, and Second Week adds 7 days to give the
                    // 11th. When the 1st already is that weekday, the offset is 0.
                    intWeekOff = (7 - (BaseDay + (7 - Addl_WeekOffInDay)) % 7) % 7;
                    DateTime WeekOffDate = BaseDate.AddDays(intWeekOff + (Addl_WeekOffInWeek - 1) * 7);
                    if (WeekOffDate == dtmDate)
                    {
                        blnResult = "E";
                    }
                }
            }

            if (blnResult == "E")
            {
                return 1;
            }
            else if (blnResult == "NE")
            {
                return 0;
            }
            else
            {
                return 0;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// Maps English weekday names to 1 for Sunday through 7 for Saturday; any other text gives 0.
    /// DayOfWeek.ToString returns these English names whatever the culture, so its result can be
    /// passed straight in.
    /// </summary>
    public int GetWeekDay(string WeekDayName)
    {
        int WeekDay = 0;
        switch (WeekDayName)
        {
            case "Sunday":
                WeekDay = 1;
                break;
            case "Monday":
                WeekDay = 2;
                break;
            case "Tuesday":
                WeekDay = 3;
                break;
            case "Wednesday":
                WeekDay = 4;
                break;
            case "Thursday":
                WeekDay = 5;
                break;
            case "Friday":
                WeekDay = 6;
                break;
            case "Saturday":
                WeekDay = 7;
                break;
        }
        return WeekDay;
    }

    /// <summary>
    /// Returns 0 if any day from strLeaveFromDate to strLeaveToDate has a shift lookup whose first
    /// value is 0 or null, else 1. Days for which GetShiftID returns no rows count as allocated.
    /// The dates and EmployeeCodeId must already be set for the row.
    /// </summary>
    public int CheckShift()
    {
        DataSet dsCheckShift = new DataSet();
        DateTime dtmLeaveApplFromDate = DateTime.Parse(strLeaveFromDate);
        DateTime dtmLeaveApplToDate = DateTime.Parse(strLeaveToDate);

        int chkShiftExists = 1;
        for (DateTime j = dtmLeaveApplFromDate; j <= dtmLeaveApplToDate; j = j.AddDays(1))
        {
            int month_id = j.Month;
            int day = j.Day;
            int year = j.Year;
            dsCheckShift = objPermissionEventData.GetShiftID(Convert.ToString(EmployeeCodeId), year, month_id, day);
            if (dsCheckShift != null && dsCheckShift.Tables.Count > 0 && dsCheckShift.Tables[0].Rows.Count > 0)
            {
                if (dsCheckShift.Tables[0].Rows[0][0] != System.DBNull.Value)
                {
                    if (System.Convert.ToInt16(dsCheckShift.Tables[0].Rows[0][0]) == 0)
                        chkShiftExists = 0;
                }
                else
                    chkShiftExists = 0;
            }
        }
        return chkShiftExists;
    }
    /// <summary>
    /// Computes the number of days a row costs, or returns a keyword saying why it cannot be taken.
    /// intDays is the inclusive calendar span from DateDifference. The checks run in this order:
    /// half-day permission from the company's shift settings, Saturday rules, session adjustment, a
    /// weekly off on either end, then category rules. Leave and LOP rows return
    /// days,testvalue,offCount; ESI and Comp Off return days,-1.
    /// </summary>
    public string CalculateNumberOfDaysApplied()
    {
        double dblDays;
        double dblOptionalHolidays;
        gintWeeklyOffHoliday = 0;
        //Getting Number of Days of this Leave..
        int intDays = DateDifference(System.DateTime.Parse(strLeaveFromDate), System.DateTime.Parse(strLeaveToDate));

        #region Getting the ShiftSettings Flexible and Half Day Option Enabled

        DataSet dsEmployeeDetails = new DataSet();
        dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeLevel(Convert.ToInt32(hdnEmployeeId.Value));
        int LevelID = 0;
        if (dsEmployeeDetails != null && dsEmployeeDetails.Tables.Count != 0)
        {
            if (dsEmployeeDetails.Tables[0].Rows.Count != 0)
            {
                if (dsEmployeeDetails.Tables[0].Rows[0]["levelID"] != System.DBNull.Value)
                {
                    LevelID = Convert.ToInt32(dsEmployeeDetails.Tables[0].Rows[0]["levelID"]);
                }
            }
        }

        // The company is found from the employee's level. GetOrgParentLevels_FromID prepares the
        // lookup, the first row of GetOrgParentLevels is taken as the company level, and shift
        // settings are read for that company.
        org_levelsEventData objOrgLevelEventData = new org_levelsEventData();
        objOrgLevelEventData.GetOrgParentLevels_FromID(LevelID);
        DataSet dsOrgLevels = new DataSet();
        dsOrgLevels = objOrgLevelEventData.GetOrgParentLevels();
        int intOrgLevelCompanyId = 0;
        if ((dsOrgLevels != null) && (dsOrgLevels.Tables[0].Rows.Count > 0))
        {
            intOrgLevelCompanyId = Convert.ToInt32(dsOrgLevels.Tables[0].Rows[0]["LevelID"].ToString());
        }
        ShiftSettingsEventData objShiftSettings = new ShiftSettingsEventData();
        DataSet dsShiftSettings = new DataSet();
        dsShiftSettings = objShiftSettings.GetShiftSettingsByComId(intOrgLevelCompanyId);
        // When the company's shifts are flexible and half-day attendance is off, only whole-day
        // ranges from First Half to Second Half are accepted.
        if (dsShiftSettings != null && dsShiftSettings.Tables[0].Rows.Count > 0 &&
            dsShiftSettings.Tables[0].Rows[0]["IsFlexible"] != System.DBNull.Value &&
            System.Convert.ToString(dsShiftSettings.Tables[0].Rows[0]["IsFlexible"]) != "False" &&
            dsShiftSettings.Tables[0].Rows[0]["halfdayAttendance"] != System.DBNull.Value &&
            System.Convert.ToString(dsShiftSettings.Tables[0].Rows[0]["halfdayAttendance"]) == "False")
        {
            if (strLeaveFromSession != "First Half" || strLeaveToSession != "Second Half")
            {
                return ("HalfDayIsDisabled");
            }
        }
        #endregion

        #region Saturday Handling
        // The Saturday rules apply only when GetEmployeeCategoryDetailForSat, asked about the To
        // date, returns 4 or less. Such employees must take each Saturday as a half day in a row
        // of its own. Existing leave on that Saturday is checked separately, with -1 passed as the
        // first argument.
        double empcategoryforsat = 0;
        DateTime leaveFrom = Convert.ToDateTime(strLeaveFromDate);
        DateTime leaveTo = Convert.ToDateTime(strLeaveToDate);
        empcategoryforsat = objLeaveApplicationEventData.GetEmployeeCategoryDetailForSat(Convert.ToInt32(hdnEmployeeId.Value), leaveTo);
        int LeaveExists = 0;

        if (leaveFrom == leaveTo)
        {
            // A single day on a Saturday: a full day is refused, and a half day is refused only if
            // leave already exists for that Saturday and session.
            if (leaveFrom.DayOfWeek.ToString() == "Saturday" && empcategoryforsat <= 4)
            {
                if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "second half")
                {
                    return "kindly apply half day leave in saturday";
                }
                else
                {
                    LeaveExists = objLeaveApplicationEventData.CheckLeaveApplicationAlreadyExistsOnSat(-1, Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession);
                    if (LeaveExists > 0)
                    {
                        return "Leave has already applied for these dates";
                    }
                }
            }

        }
        else if (leaveFrom.DayOfWeek.ToString() == "Saturday")
        {
            // A multi-day range starting on Saturday: a First Half start would take the whole
            // Saturday, so it must be split off. Only a Second Half start goes on to the check for
            // existing leave on that Saturday alone.
            if (empcategoryforsat <= 4)
            {
                if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "second half")
                {
                    return "kindly split up the records and apply half day leave in saturday";
                }
                if ((strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "first half"))
                {
                    return "kindly split up the records and apply half day leave in saturday";
                }
                else
                {
                    LeaveExists = objLeaveApplicationEventData.CheckLeaveApplicationAlreadyExistsOnSat(-1, Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveFromDate, strLeaveFromSession, strLeaveToSession);
                    if (LeaveExists > 0)
                    {
                        return "Leave has already applied for these dates";
                    }
                }
            }
        }
        else if (leaveTo.DayOfWeek.ToString() == "Saturday")
        {
            // A multi-day range ending on Saturday: ending in the Second Half is refused whatever
            // the start session. Only a First Half end goes on to the check for existing leave on
            // that Saturday.
            if (empcategoryforsat <= 4)
            {
                if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "second half")
                {
                    return "kindly split up the records and apply half day leave in saturday";
                }
                if ((strLeaveFromSession.ToLower() == "second half" && strLeaveToSession.ToLower() == "second half"))
                {
                    return "kindly split up the records and apply half day leave in saturday";
                }
                else
                {
                    LeaveExists = objLeaveApplicationEventData.CheckLeaveApplicationAlreadyExistsOnSat(-1, Convert.ToInt32(hdnEmployeeId.Value), strLeaveToDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession);
                    if (LeaveExists > 0)
                    {
                        return "Leave has already applied for these dates";
                    }
                }
            }
        }
        else
        {
            DateTime leaveFDate;
            string leaveday = string.Empty;

            // Neither end falls on a Saturday: for these employees, any Saturday inside the range
            // means the row must be split. The loop walks all intDays days from the From date.
            for (int b = 0; b < intDays; b++)
            {
                leaveday = string.Empty;
                leaveFDate = Convert.ToDateTime(strLeaveFromDate);
                leaveFDate = leaveFDate.AddDays(b);
                leaveday = leaveFDate.DayOfWeek.ToString();
                if (leaveday == "Saturday" && empcategoryforsat <= 4)
                {
                    return "kindly split up the records and apply half day leave in saturday";
                }
            }
        }
        #endregion Saturday handling ends

        #region NumberOfDaysCalculation

        // Sessions trim the inclusive span by half days. Example: 3 calendar days from First Half
        // to First Half gives 2.5, and Second Half to Second Half also gives 2.5. Second Half to
        // First Half on different dates gives 2, while on a single day it gives 0.5. First Half to
        // Second Half keeps the full span.
        if (intDays > 0)
        {
            dblDays = System.Double.Parse(intDays.ToString());
            //==================================FullDay
            if (strLeaveFromSession.ToLower() == "full day" && strLeaveToSession.ToLower() == "first half")
            {
                dblDays = dblDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "first half")
            {
                dblDays = dblDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession == "-Select-")
            {
                dblDays = dblDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession.ToLower() == "full day")
            {
                dblDays = dblDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession == "-Select-")
            {
                dblDays = dblDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession.ToLower() == "first half")
            {
                if ((strLeaveFromDate != strLeaveToDate))
                {
                    dblDays--;
                }
                else
                {
                    dblDays = dblDays - 0.5;
                }
            }
            else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession.ToLower() == "second half")
            {
                dblDays = dblDays - 0.5;
            }
        }
        else
        {
            // A negative span is passed through unchanged, and callers reject negative results.
            dblDays = System.Double.Parse(intDays.ToString());
        }

        // The session-adjusted count before any holiday deduction. It is used at the end to tell
        // whether every day falls on an off day.
        dblOptionalHolidays = dblDays;

        #endregion NumberOfDaysCalculation

        #region holidayandweeklyoffchecking
        int intFromDateWeeklyOff = 0;
        int intToDateWeeklyOff = 0;
        // A weekly off on the first or last day is always refused, whatever the policy says about
        // weekly offs.
        intFromDateWeeklyOff = WeeklyOffChecking(System.DateTime.Parse(strLeaveFromDate), System.DateTime.Parse(strLeaveFromDate), EmployeeCodeId);
        intToDateWeeklyOff = WeeklyOffChecking(System.DateTime.Parse(strLeaveToDate), System.DateTime.Parse(strLeaveToDate), EmployeeCodeId);
        if (intFromDateWeeklyOff > 0)
            return "WeeklyOffFromDate";
        if (intToDateWeeklyOff > 0)
            return "WeeklyOffToDate";
        #endregion holidayandweeklyoffchecking

        #region Applying Leave or Not
        // ESI and Comp Off skip the leave policy. Comp Off may not include any holiday or weekly
        // off, and its result ends in -1 instead of the testvalue and count pair.
        if (strLeaveCategory == "ESI")
        {
            return (dblDays.ToString() + ",-1");
        }
        else if (strLeaveCategory == "Comp Off")
        {
            int HolidayCheck = HolidayChecking(System.DateTime.Parse(strLeaveFromDate), System.DateTime.Parse(strLeaveToDate), EmployeeCodeId);
            if (HolidayCheck > 0)
                return "Holiday";
            int WeeklyOffCheck = WeeklyOffChecking(System.DateTime.Parse(strLeaveFromDate), System.DateTime.Parse(strLeaveToDate), EmployeeCodeId);
            if (WeeklyOffCheck > 0)
                return "WeeklyOff";
            return (dblDays.ToString() + ",-1");
        }
        else if (strLeaveCategory != "Comp Off")
        {
            DataSet dsLeavePolicy = new DataSet();
            DataSet ds = new DataSet();
            // The leave policy for this type and these dates decides how surrounding and
            // intervening weekly offs count. Without a policy row, the adjusted count is returned
            // unchanged.
            dsLeavePolicy = objLeaveApplicationEventData.GetLeavePolicyDetailsLeaveApplication(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId),
                System.DateTime.Parse(strLeaveFromDate), System.DateTime.Parse(strLeaveToDate));

            if (dsLeavePolicy.Tables[0].Rows.Count > 0)
            {
                if (dsLeavePolicy.Tables[0].Rows[0]["Count_AfterWeeklyOff"].ToString() == "True")
                {
                    string methodSP = "A";
                    ds = objLeaveApplicationEventData.GetShiftIdBeforeAfterWeekOff(Convert.ToInt32(hdnEmployeeId.Value),
                               DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate), methodSP);
                    // When the policy counts the day after a weekly off, lookup A returns shift -1
                    // and the row starts in the First Half, one day is added. Example: 1 day
                    // becomes 2.
                    if (ds.Tables[0].Rows.Count > 0
                         && ds.Tables[0].Rows[0]["ShiftId"] != System.DBNull.Value
                         && System.Convert.ToString(ds.Tables[0].Rows[0]["ShiftId"]) == "-1"
                         && strLeaveFromSession == "First Half")
                    {
                        dblDays = dblDays + 1;
                        testvalue = 1;
                    }
                }
                if (dsLeavePolicy.Tables[0].Rows[0]["Count_BeforeWeeklyOff"].ToString() == "True")
                {
                    string methodSP = "B";
                    ds = objLeaveApplicationEventData.GetShiftIdBeforeAfterWeekOff(Convert.ToInt32(hdnEmployeeId.Value),
                               DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate), methodSP);
                    // The mirror rule: when lookup B returns -1 and the row ends in the Second
                    // Half, the day before the weekly off adds one.
                    if (ds.Tables[0].Rows.Count > 0
                        && ds.Tables[0].Rows[0]["ShiftId"] != System.DBNull.Value
                        && System.Convert.ToString(ds.Tables[0].Rows[0]["ShiftId"]) == "-1"
                        && strLeaveToSession == "Second Half")
                    {
                        dblDays = dblDays + 1;
                        testvalue = 2;
                    }
                }

                if (dsLeavePolicy.Tables[0].Rows[0]["Count_Intervening"].ToString() == "True")
                {
                    //Weeklyoff and holidaychecking
                    for (DateTime j = System.DateTime.Parse(strLeaveFromDate); j <= System.DateTime.Parse(strLeaveToDate); j = j.AddDays(1))
                    {
                        // With Count_Intervening, holidays and weekly offs inside the range stay
                        // counted as leave; they are only tallied in gintWeeklyOffHoliday.
                        int ShiftId = 0;
                        DataTable dtEmpTemp = new DataTable();
                        dtEmpTemp = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, j.Year.ToString(), j.Month.ToString(), j.Day.ToString());
                        DataTable dtEmpPerm = new DataTable();
                        dtEmpPerm = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, j.Year.ToString(), j.Month.ToString(), j.Day.ToString());
                        if (dtEmpTemp.Rows.Count > 0 && dtEmpTemp.Rows[0][0] != System.DBNull.Value)
                        {
                            ShiftId = int.Parse(dtEmpTemp.Rows[0][0].ToString());
                        }
                        if (ShiftId == 0 && dtEmpPerm.Rows.Count > 0 && dtEmpPerm.Rows[0][0] != System.DBNull.Value)
                        {
                            ShiftId = int.Parse(dtEmpPerm.Rows[0][0].ToString());
                        }

                        int AdditionalWeekOff = 0;
                        AdditionalWeekOff = CheckAdditionalWeekOff(j, gstrSwipeCardNo);
                        if (AdditionalWeekOff == 1)
                        {
                            ShiftId = -1;
                        }

                        DataTable dt = new DataTable();
                        //check holiday
                        dt = objHolidayEventData.CheckDateForHoliday(j.ToShortDateString(), EmployeeCodeId);
                        // A day counts as off when it is a holiday for the employee or its shift
                        // resolves to -1, either directly or through an additional weekly off.
                        if (dt.Rows.Count > 0 || ShiftId == -1)
                        {
                            testvalue = 4;
                            gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                        }

                    }
                }
                else
                {
                    //Weeklyoff and holidaychecking
                    for (DateTime j = System.DateTime.Parse(strLeaveFromDate); j <= System.DateTime.Parse(strLeaveToDate); j = j.AddDays(1))
                    {
                        // Otherwise, each holiday or weekly-off day inside the range is deducted.
                        // Example: a 5-day range with one holiday returns 4,3,1.
                        int ShiftId = 0;
                        DataTable dtEmpTemp = new DataTable();
                        dtEmpTemp = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, j.Year.ToString(), j.Month.ToString(), j.Day.ToString());
                        DataTable dtEmpPerm = new DataTable();
                        dtEmpPerm = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, j.Year.ToString(), j.Month.ToString(), j.Day.ToString());
                        if (dtEmpTemp.Rows.Count > 0 && dtEmpTemp.Rows[0][0] != System.DBNull.Value)
                        {
                            ShiftId = int.Parse(dtEmpTemp.Rows[0][0].ToString());
                        }
                        if (ShiftId == 0 && dtEmpPerm.Rows.Count > 0 && dtEmpPerm.Rows[0][0] != System.DBNull.Value)
                        {
                            ShiftId = int.Parse(dtEmpPerm.Rows[0][0].ToString());
                        }

                        int AdditionalWeekOff = 0;
                        AdditionalWeekOff = CheckAdditionalWeekOff(j, gstrSwipeCardNo);
                        if (AdditionalWeekOff == 1)
                        {
                            ShiftId = -1;
                        }

                        DataTable dt = new DataTable();
                        //check holiday
                        dt = objHolidayEventData.CheckDateForHoliday(j.ToShortDateString(), EmployeeCodeId);
                        if (dt.Rows.Count > 0 || ShiftId == -1)
                        {
                            dblDays = dblDays - 1;
                            gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                            testvalue = 3;
                        }
                    }

                }
            }
        }
        #endregion

        // If every counted day is a holiday or weekly off, the range is refused. Example: a 2-day
        // range over two holidays gives a count of 2, which is not less than 2, so
        // HolidayWeeklyOff is returned.
        if (gintWeeklyOffHoliday < dblOptionalHolidays)
        {
            return (dblDays.ToString() + "," + testvalue.ToString() + "," + gintWeeklyOffHoliday.ToString());
        }
        else
        {
            return ("HolidayWeeklyOff");
        }
    }
    #endregion

    //datachanged validation-Starts
    protected string DataChangedValidation()
    {
        // Validates a single row held in the shared fields. It returns an alert text, or an empty
        // string when the row passes; in that case dblNoOfDaysApplied holds the row's day count.
        // The shared category and session fields must still hold the raw codes 1/2/3 and 1/2,
        // which it maps to text first. Unlike the click handlers, it requires both dates to fall
        // inside the current year.
        string result = string.Empty;
        #region Date Format
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        DataSet dsYearSettings = new DataSet();
        dsYearSettings = objcls_Common.GetYearsetting();

        if (dsYearSettings.Tables[0].Rows.Count > 0)
        {
            gstrYearSettingStartDate = dsYearSettings.Tables[0].Rows[0]["FromDate"].ToString();
            gstrYearSettingsEndDate = dsYearSettings.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["YearSettings_Id"] = dsYearSettings.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            dsYearSettings.Dispose();
        }

        if (strLeaveCategory == "1")
        {
            strLeaveCategory = "Leave";
        }
        else if (strLeaveCategory == "2")
        {
            strLeaveCategory = "LOP";
        }
        else if (strLeaveCategory == "3")
        {
            strLeaveCategory = "Comp Off";
        }
        if (strLeaveFromSession == "1")
        {
            strLeaveFromSession = "First Half";
        }
        else
        {
            strLeaveFromSession = "Second Half";
        }
        if (strLeaveToSession == "1")
        {
            strLeaveToSession = "First Half";
        }
        else
        {
            strLeaveToSession = "Second Half";
        }

        strLeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveFromDate);
        strLeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveToDate);

        if (this.DateDifference(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate)) < 0)
        {
            result = "To Date should be greater than from date";
            return result;
        }

        // Both dates must lie inside the current year's bounds; the next year is not considered
        // here.
        if (!(DateTime.Parse(strLeaveFromDate) >= DateTime.Parse(gstrYearSettingStartDate))
            || !(DateTime.Parse(strLeaveFromDate) <= DateTime.Parse(gstrYearSettingsEndDate))
            || !(DateTime.Parse(strLeaveToDate) >= DateTime.Parse(gstrYearSettingStartDate))
            || !(DateTime.Parse(strLeaveToDate) <= DateTime.Parse(gstrYearSettingsEndDate)))
        {
            result = "Select Leave Dates within current year";
            return result;
        }

        ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
        gstrDateOfJoining = ds_EmployeeDetails.Tables[0].Rows[0]["DateOfJoining"].ToString();
        EmployeeCodeId = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
        gstrSwipeCardNo = ds_EmployeeDetails.Tables[0].Rows[0]["SwipeCardNo"].ToString();

        if (DateTime.Parse(gstrDateOfJoining) <= DateTime.Parse(strLeaveFromDate))
        {
            if (strLeaveCategory != "Comp Off")
            {
                DataSet dsLeaveApplicableDays = new DataSet();
                dsLeaveApplicableDays = objLeaveApplicationEventData.GetApplicableAfterDays(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate);


                if (dsLeaveApplicableDays.Tables.Count > 0)
                {
                    dsLeaveApplicableDays.Tables[0].TableName = "Details";
                    if (dsLeaveApplicableDays.Tables[0].Rows[0]["RemainingNoOfLeaves"].ToString() != "Y")
                    {
                        return "Leave dates are not applicable";
                    }
                }
            }
        }
        else
        {
            result = "Leave dates should be greater than Date of Joining";
            return result;
        }

        #region Leave policy dates
        DataSet dsLeavepolicyDates = new DataSet();
        dsLeavepolicyDates = objLeaveApplicationEventData.GetLeavePolicyDatesExists_Angler(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate);
        if (dsLeavepolicyDates.Tables.Count > 0 && dsLeavepolicyDates.Tables[0].Rows.Count > 0)
        {
            if (Convert.ToInt32(dsLeavepolicyDates.Tables[0].Rows[0]["PolicyCount"]) == 0)
            {
                result = "Leave dates should be within the Policy period";
                return result;
            }
        }

        #endregion

        #region Shift Validation
        int chkShiftExists = CheckShift();
        if (chkShiftExists == 0)
        {
            result = "Shift not allocated for these leave days";
            return result;
        }
        #endregion
        #endregion

        if (strLeaveCategory == "Leave")
        {
            fltLeaveTakenInMonth = objLeaveApplicationEventData.GetLeaveTakenInMonth(hdnEmployeeId.Value, strLeaveTypeId, strLeaveFromDate, strLeaveToDate, 0);
        }
        // One day or more already taken in the month is refused with the CL limit message. For
        // non-Leave categories the field keeps an earlier value.
        if (fltLeaveTakenInMonth >= 1)
        {
            result = "CL Leave Exceeds the Limit";
            return result;
        }
        testvalue = 0;
        string strResult = CalculateNumberOfDaysApplied();
        if (strResult == "MaxLeaveTakenExceedsInMonth")
        {
            result = "CL Leave Exceeds the Limit";
            return result;
        }
        else if (strResult == "MaxLeaveTakenInMonth")
        {
            result = "CL already taken in this month";
            return result;
        }
        else if (strResult == "HalfDayIsDisabled")
        {
            result = "Half day is not allowed";
            return result;
        }
        else if (strResult == "InvalidYear")
        {
            result = "Select valid year";
            return result;
        }
        else if (strResult == "FromToDates")
        {
            result = "Leave From Date should not be greater than Leave To Date";
            return result;
        }
        else if (strResult == "DateOfJoining")
        {
            result = "Leave should not be applied before date of joining";
            return result;
        }
        else if (strResult == "NoLeavePolicyDates")
        {
            result = "No Leave Policy exists for this Leave From Date or To Date";
            return result;
        }
        else if (strResult == "ApplicableAfterDays")
        {
            result = "Leave should be applied, applicable after days";
            return result;
        }
        else if (strResult == "Holiday")
        {
            result = "You are selecting Holiday";
            return result;
        }
        else if (strResult == "WeeklyOffFromDate")
        {
            result = "You are selecting Weekly Off in From date";
            return result;
        }
        else if (strResult == "WeeklyOffToDate")
        {
            result = "You are selecting Weekly Off in To date";
            return result;
        }
        else if (strResult == "WeeklyOff")
        {
            result = "You are selecting Weekly Off";
            return result;
        }
        else if (strResult == "HolidayWeeklyOff")
        {
            result = "Leave Application cannot be raised during Weekly Off / Global Holiday";
            return result;
        }
        else if (strResult == "NoLeaveTypeId")
        {
            result = "Select Leave and LeaveTypeId";
            return result;
        }
        else if (strResult == "ShiftNotAllocated")
        {
            result = "Shift not allocated";
            return result;
        }

        string[] strResultValue = strResult.Split(',');

        if (Convert.ToDouble(strResultValue[0]) < 0)
        {
            result = "Select Valid From Date and To Date";
            return result;
        }

        dblNoOfDaysApplied = Convert.ToDouble(strResultValue[0]);
        return result;
    }

    #region USER_RIGHTS
    private void UserRights()
    {
        // Looks up the add privilege for the user's group and sends users who lack it to the
        // transaction landing page.
        dsCheckuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (dsCheckuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion

    #region Strings Declaration

    /// <summary>
    /// Sets label and button captions from the resource set for the given culture. The save button
    /// reads Reply when ViewState vwLeaveStatus is Resend, and btnAdd_Click compares its text with
    /// the literal REPLY to recognise a reply.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lblEmployeeId.Text = objResourceManager.GetString("email_EmployeeId", ci);
        lblEmployeeName.Text = objResourceManager.GetString("email_EmployeeName", ci);
        lblReason.Text = objResourceManager.GetString("email_Reason", ci);
        lblIndicatesMandatoryFields.Text = objResourceManager.GetString("IndicatesMandatoryFields", ci);

        //Label
        lbl_HeaderLeaveApplication.Text = objResourceManager.GetString("Transactions_LeaveApplication", ci);
        btnAdd.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Save", ci);
        if ((ViewState["vwLeaveStatus"] != null) && (ViewState["vwLeaveStatus"].ToString() == "Resend"))
        {
            btnAdd.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("lbl_Reply", ci);
        }
        btnCancel.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Back", ci);
    }

    #endregion

    #region SessionReplacement
    /// <summary>
    /// Builds and sends the notification for a saved application. Recipients depend on whether
    /// reporting-to and sanction authority are the same address, on the status (Reply for Resend,
    /// otherwise Forwarded or Pending), and on the CC group rules for the level, designation and
    /// intimation type. Any exception clears blnCheckEmail, so the caller reports that mail was not
    /// sent.
    /// </summary>
    private void SendMail(long LeaveApplicationId, long LevelId, int intFirstLevelAuthorityId, int intSecondLevelAuthorityId,
        string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string intimationType)
    {
        string strFromDate = string.Empty;
        string strToDate = string.Empty;
        double DaysApplied = 0;
        try
        {
            #region link
            //to generate link
            string strLink = Request.UrlReferrer.ToString();
            // Cuts the referrer back by one folder. The first cut removes the last segment
            // together with its slash and one more character; the second keeps everything up to
            // and including the slash before that folder. The host part, the third item when split
            // on slashes, is then replaced by the ServerIP app setting.
            int i = strLink.LastIndexOf('/');
            strLink = strLink.Substring(0, i - 1);
            i = strLink.LastIndexOf('/');
            strLink = strLink.Substring(0, i + 1);

            string[] arr_Link = strLink.Split('/');
            string strOldIP = string.Empty;
            //Change IP Address
            strOldIP = System.Configuration.ConfigurationManager.AppSettings["ServerIP"].ToString();
            strLink = strLink.Replace(arr_Link[2].ToString(), strOldIP);
            #endregion

            MailMessage msg = new MailMessage();
            System.Net.Mail.SmtpClient SmtpMail = new System.Net.Mail.SmtpClient();

            System.Net.Mime.ContentType TextType = new System.Net.Mime.ContentType("text/plain");
            System.Net.Mime.ContentType HtmlType = new System.Net.Mime.ContentType("text/html");
            AlternateView _txtView = null;

            string strStatusDisplayText;
            string strMailLeaveFormat;
            DataTable dtGetEmailScript = new DataTable();
            // The mail script is chosen by name: the cross-date script when rows start in
            // different months. The lookup must return a row, or Rows[0] throws.
            if (strCrossDate == "Yes")
            {
                ScriptType = "New Cross date Leave Application Form";
            }
            else
            {
                ScriptType = "New Leave Application Form";
            }
            dtGetEmailScript = objLeaveApplicationEventData.GetEmailScripts(ScriptType);
            strMailLeaveFormat = dtGetEmailScript.Rows[0]["ScriptText"].ToString();

            string strleaveconversion = string.Empty;
            if (Convert.ToString(hdnEmployeeId.Value) != string.Empty)
            {
                DataSet _dttext;
                // The M variant of the previous-leave lookup returns a single text value, which
                // goes into the divLeaveThread placeholder.
                _dttext = objLeaveApplicationEventData.GetPreviousLeaveDetails((int)Convert.ToInt16(hdnEmployeeId.Value), string.Empty, "M");
                strleaveconversion = (_dttext.Tables.Count > 0) ? ((_dttext.Tables[0].Rows.Count > 0) ? System.Convert.ToString(_dttext.Tables[0].Rows[0][0]) : string.Empty) : string.Empty;
            }

            // Sender: the logged-in user's address when it differs from the employee's, else the
            // employee's address, else the FromId app setting.
            if (Session["loginEmailId"].ToString() != string.Empty || Session["loginEmailId"] != null)
            {
                //login email when it is different from employee email
                if (Session["loginEmailId"].ToString() != EmployeeEamilId)
                    msg.From = new MailAddress(Session["loginEmailId"].ToString());
                //employees mail id
                else if (EmployeeEamilId != string.Empty)
                    msg.From = new MailAddress(EmployeeEamilId);
                else
                    msg.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
            }
            else
            {
                msg.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
            }

            // P is shown as Planned in the subject and selects the planned CC rules; other types
            // pass through as stored. The employee's address, or the sender when the employee has
            // none, is always copied for the record.
            if (intimationType == "P")
                intimationType = "Planned";

            //Add Mail id to CC For Saving History
            if (EmployeeEamilId != string.Empty)
                msg.CC.Add(new MailAddress(EmployeeEamilId));
            else
                msg.CC.Add(new MailAddress(msg.From.ToString()));
            //Check Whether the Reporting to and Sanction Authority both are Same or not
            if (strEmailIdReportingTo == strEmailIdSanctionAuthority)
            {
                // When reporting-to and sanction authority share one address, there is a single To
                // recipient and the status is Forwarded, or Reply when answering a Resend.
                if (this.ViewState["vwLeaveStatus"].ToString() == "Resend")
                {
                    strStatusDisplayText = "Reply";
                }
                else
                {
                    strStatusDisplayText = "Forwarded";
                }

                msg.To.Add(new MailAddress(strEmailIdReportingTo));

                if (strStatusDisplayText == "Reply")
                    msg.Subject = "TimeCheck : " + strlevelName + " | " + strEmployeeName + " - " + strEmployeeCodeId + " | " + "Leave  - " + strStatusDisplayText + " | " + intimationType;
                else
                    msg.Subject = "TimeCheck : " + strlevelName + " | " + strEmployeeName + " - " + strEmployeeCodeId + " | " + "Leave  - " + strStatusDisplayText + " - Modified | " + intimationType;
            }
            else
            {
                if (this.ViewState["vwLeaveStatus"].ToString() == "Resend")
                {
                    strStatusDisplayText = "Reply";
                }
                else
                {
                    strStatusDisplayText = "Pending";
                }
                // When ByWhomResended is 2, the sanction authority becomes the recipient and
                // reporting-to is copied. Otherwise reporting-to is the recipient, with status
                // Pending or Reply.
                if (this.ViewState["ByWhomResended"] != null)
                {
                    if (this.ViewState["ByWhomResended"].ToString() == "2")
                    {
                        msg.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                        msg.CC.Add(new MailAddress(strEmailIdReportingTo));
                    }
                    else
                    {
                        msg.To.Add(new MailAddress(strEmailIdReportingTo));
                    }
                }
                else
                {
                    msg.To.Add(new MailAddress(strEmailIdReportingTo));
                }

                if (strStatusDisplayText == "Reply")
                    msg.Subject = "TimeCheck : " + strlevelName + " | " + strEmployeeName + " - " + strEmployeeCodeId + " | " + "Leave  - " + strStatusDisplayText + " | " + intimationType;
                else
                    msg.Subject = "TimeCheck : " + strlevelName + " | " + strEmployeeName + " - " + strEmployeeCodeId + " | " + "Leave  - " + strStatusDisplayText + " - Modified | " + intimationType;
            }


            #region datacheckingforcc
            // Table 0 of GetCCEmailIds lists the group addresses. Table 1 carries the flag that
            // decides whether the sanction authority is copied, read from the planned or unplanned
            // column according to the intimation type.
            DataSet dsMailIds = new DataSet();
            bool blnLeavePolicyLeaveExists = false;
            if (intimationType == "Planned")
            {
                dsMailIds = objCCGroup.GetCCEmailIds((int)Convert.ToInt16(this.ViewState["levelid"].ToString()), (int)Convert.ToInt16(this.ViewState["DesignationID"].ToString()), "P");
                if (dsMailIds != null && dsMailIds.Tables.Count > 0 && dsMailIds.Tables[1].Rows.Count > 0
                    && System.Convert.ToBoolean(dsMailIds.Tables[1].Rows[0]["MailTo_SecondLevel_Planned"].ToString()))
                {
                    blnLeavePolicyLeaveExists = true;
                }
            }
            else
            {
                dsMailIds = objCCGroup.GetCCEmailIds((int)Convert.ToInt16(this.ViewState["levelid"].ToString()), (int)Convert.ToInt16(this.ViewState["DesignationID"].ToString()), "U");
                if (dsMailIds != null && dsMailIds.Tables.Count > 0 && dsMailIds.Tables[1].Rows.Count > 0
                    && System.Convert.ToBoolean(dsMailIds.Tables[1].Rows[0]["MailTo_SecondLevel_UnPlanned"].ToString()))
                {
                    blnLeavePolicyLeaveExists = true;
                }
            }

            // New and modified submissions copy the group addresses. Pending ones also copy the
            // sanction authority when the flag is set.
            if (strStatusDisplayText != "Reply")
            {
                if (dsMailIds != null && dsMailIds.Tables.Count > 0 && dsMailIds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drCC in dsMailIds.Tables[0].Rows)
                    {
                        #region regarding group mail ids
                        MailAddressCollection currentGroupMailAddressCollection = msg.CC;
                        if (drCC["EmailId"].ToString() != string.Empty)
                        {
                            MailAddress currentgroupMailAddress = new MailAddress(drCC["EmailId"].ToString());
                            currentGroupMailAddressCollection.Add(currentgroupMailAddress);
                        }
                        #endregion
                    }
                }

                if (strStatusDisplayText == "Pending")
                {
                    //When CC By Leave Policy - Only for Pending and Not For Reply
                    if (blnLeavePolicyLeaveExists)
                    {
                        msg.CC.Add(new MailAddress(strEmailIdSanctionAuthority));
                    }
                }
            }
            //condition for reply
            else if (strStatusDisplayText == "Reply" && Convert.ToBoolean(this.ViewState["blnModifyStatus"]))
            {
                // A reply copies the group, and the flagged sanction authority, only when the
                // Resend save changed dates, sessions or the row count.
                if (dsMailIds != null && dsMailIds.Tables.Count > 0 && dsMailIds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drCC in dsMailIds.Tables[0].Rows)
                    {
                        #region regarding group mail ids
                        MailAddressCollection currentGroupMailAddressCollection = msg.CC;
                        if (drCC["EmailId"].ToString() != string.Empty)
                        {
                            MailAddress currentgroupMailAddress = new MailAddress(drCC["EmailId"].ToString());
                            currentGroupMailAddressCollection.Add(currentgroupMailAddress);
                        }
                        #endregion
                    }
                }

                if (blnLeavePolicyLeaveExists)
                {
                    msg.CC.Add(new MailAddress(strEmailIdSanctionAuthority));
                }
            }
            #endregion

            #region Removal Of Duplicate
            // Removes repeats using MailAddress equality: an address already in To is dropped from
            // CC, and each list keeps every address once. Both lists are then rebuilt from the
            // tables.
            Hashtable htableTo = new Hashtable();
            Hashtable htableCC = new Hashtable();
            int ToKeyCount = 0;
            int CCKeyCount = 0;
            foreach (MailAddress maTo in msg.To)
            {
                if (htableTo.ContainsValue(maTo) == false)
                {
                    htableTo.Add(ToKeyCount++, maTo);
                }

            }
            foreach (MailAddress maCC in msg.CC)
            {
                if (htableCC.ContainsValue(maCC) == false && htableTo.ContainsValue(maCC) == false)
                {
                    htableCC.Add(CCKeyCount++, maCC);
                }
            }

            msg.To.Clear();
            msg.CC.Clear();

            foreach (DictionaryEntry maTo in htableTo)
            {
                msg.To.Add(maTo.Value.ToString());
            }
            foreach (DictionaryEntry maCC in htableCC)
            {
                msg.CC.Add(maCC.Value.ToString());
            }
            #endregion

            // The stored script carries <<name>> placeholders. Labels come from the resource set;
            // values come from the fields filled during saving.
            msg.Body = strMailLeaveFormat.Replace("<<lblLeaveApplicationForm>>", objResourceManager.GetString("email_LeaveApplicationForm", objCultureInfo))
            .Replace("<<ltr_rtl>>", objResourceManager.GetString("Direction", objCultureInfo))
            .Replace("<<lblEmployeeId>>", objResourceManager.GetString("email_EmployeeId", objCultureInfo))
            .Replace("<<EmployeeId>>", strEmployeeCodeId)
            .Replace("<<EmployeeName>>", strEmployeeName)
            .Replace("<<lblEmployeeName>>", objResourceManager.GetString("email_EmployeeName", objCultureInfo))
            .Replace("<<Department>>", strlevelName)
            .Replace("<<lblDepartment>>", "Department");
            // A cross-date mail shows availed leave for two months and a single-month mail for
            // one, both taken from LoadEmployeeLeaveAvailedinMonth.
            if (strCrossDate == "Yes")
            {
                //Condition For Crossyear
                msg.Body = msg.Body.Replace("<<NoOfLeaveAvailedinFirstMonth>>", strLeaveavailedinFirstMonth)
                .Replace("<<lblNoOfLeaveAvailedinFirstMonth>>", "Leave availed in " + strLeaveavailedinFirstMonthName)
                .Replace("<<NoOfLeaveAvailedinsecondMonth>>", strLeaveavailedinSecondMonth)
                .Replace("<<lblNoOfLeaveAvailedinsecondMonth>>", "Leave availed in " + strLeaveavailedinSecondMonthName);
            }
            else
            {
                //Condition For CurrentMonth
                msg.Body = msg.Body.Replace("<<NoOfLeaveAvailedMonth>>", strLeaveavailedinFirstMonth)
                .Replace("<<lblNoOfLeaveAvailedMonth>>", "Leave availed in " + strLeaveavailedinFirstMonthName);
            }
            msg.Body = msg.Body.Replace("<<ApplicationDate>>", Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString()))
            .Replace("<<lblApplicationDate>>", objResourceManager.GetString("email_LeaveApplicationDate", objCultureInfo))
            .Replace("<<NumberDaysApplied>>", Convert.ToString(DaysApplied))
            .Replace("<<lblNumberDaysApplied>>", objResourceManager.GetString("email_NumberOfDaysApplied", objCultureInfo))
            .Replace("<<lblLeaveDate>>", objResourceManager.GetString("email_LeaveDate", objCultureInfo))
            .Replace("<<FromDate>>", strFromDate)
            .Replace("<<lblFromDate>>", objResourceManager.GetString("email_FromDate", objCultureInfo))
            .Replace("<<ToDate>>", strToDate)
            .Replace("<<lblToDate>>", objResourceManager.GetString("email_ToDate", objCultureInfo))
            .Replace("<<lblSession>>", objResourceManager.GetString("email_Session", objCultureInfo))
            .Replace("<<FromSession>>", "First Half")
            .Replace("<<lblFromSession>>", objResourceManager.GetString("email_FromDate", objCultureInfo))
            .Replace("<<ToSession>>", "Second Half")
            .Replace("<<lblToSession>>", objResourceManager.GetString("email_ToDate", objCultureInfo))
            .Replace("<<lblStatus>>", objResourceManager.GetString("email_Status", objCultureInfo))
            .Replace("<<Status>>", strStatusDisplayText)
            .Replace("<<Reason>>", this.ViewState["vsReason"].ToString())
            .Replace("<<lblReason>>", objResourceManager.GetString("email_Reason", objCultureInfo))
            .Replace("<<divMailThread>>", strHtmlLeaveDetails + " <br> " + strHtml)
            .Replace("<<divLeaveThread>>", strleaveconversion)
            // The single application's leave type: here each row of the table names its own.
            .Replace("<<lblLeaveType>>", objResourceManager.GetString("lbl_leavetype", objCultureInfo)).Replace("<<LeaveType>>", "-");
            // The approval link points to the host in Session HostServerURL and carries the
            // application id, the level id and fixed filter parameters.
            msg.Body = msg.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?LeaveApplication_Id=" + LeaveApplicationId + "&LevelId=" + LevelId + "&ApprovalType=Leave&Status=All&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Angler=1");
            // The body is attached as an HTML alternate view so that mail clients render the
            // tables.
            _txtView = AlternateView.CreateAlternateViewFromString(msg.Body, HtmlType);
            msg.AlternateViews.Add(_txtView);

            objcls_Common.SendMail(msg);
        }

        catch (Exception ex)
        {
            // Failures are not rethrown, because the save has already been written by this point;
            // the flag makes the caller show the email-not-sent alert instead.
            bool blnvar = false;
            blnCheckEmail = blnvar;
            return;
        }
    }

    #region Split the Multiple Email Id's

    private string[] SplitCCTo(string CCTo)
    {
        // Splits a semicolon-separated address list into single addresses; empty entries are kept.
        return CCTo.Split(';');
    }
    #endregion
    #region Getting the IP ADDRESS
    /// <summary>
    ///Gets IP Address 
    /// </summary>
    /// <returns></returns>

    public string GetIPAddress()
    {
        string strIPAddress = string.Empty;
        System.Net.IPHostEntry entryHost = null;
        System.Net.IPAddress ipAddress = null;

        // Resolves the local machine name and returns the first address it maps to.
        strIPAddress = System.Net.Dns.GetHostName();
        entryHost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName());
        ipAddress = entryHost.AddressList[0];
        return ipAddress.ToString();
    }
    #endregion
    #endregion

    #region ContinousLeavesApply
    /// <summary>
    /// Renders a DataTable as an HTML page: column names in a header row, then one row per data row
    /// with values written as plain text. For titles other than LeaveDetails the counter is not
    /// reset per row, so the 60% width lands only on the third cell written overall, which is the
    /// first row's third column.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {

        System.Text.StringBuilder SB = new System.Text.StringBuilder();
        SB.Append("<html>");
        SB.Append("<head>");
        SB.Append("<title>");
        SB.Append(strPageTitle);
        SB.Append("</title>");

        SB.Append("<style type='text/css'>");
        SB.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        SB.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        SB.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        SB.Append("</style>");

        SB.Append("</head>");
        SB.Append("<body>");

        SB.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");
        SB.Append("  <tr bgcolor='#003466' >");
        foreach (System.Data.DataColumn myDC in myDT.Columns)
        {
            SB.Append("<td><span class='Header'>" + myDC.ColumnName.ToString() + "</span></td>");
        }
        SB.Append("  </tr>");

        int count = 0;
        int counter1 = 0;
        foreach (DataRow myDR in myDT.Rows)
        {
            if (counter1 % 2 == 0)
            {
                SB.Append("  <tr>");
            }
            else
            {
                SB.Append("  <tr>");
            }
            foreach (System.Data.DataColumn myDC in myDT.Columns)
            {
                if (strPageTitle == "LeaveDetails")
                {
                    SB.Append("<td><font face='Arial' size='2'>" + myDR[myDC.ColumnName].ToString() + "</font></td>");
                }
                else if (count == 2)
                {
                    SB.Append("<td width='60%'><font face='Arial' size='2'>" + myDR[myDC.ColumnName].ToString() + "</font></td>");
                }
                else
                {
                    SB.Append("<td><font face='Arial' size='2'>" + myDR[myDC.ColumnName].ToString() + "</font></td>");
                }
                count++;
            }
            SB.Append("  </tr>");
            counter1++;
        }
        SB.Append("</table>");
        SB.Append("</body>");
        SB.Append("</html>");
        return SB.ToString();
    }
    #endregion

    #region Date Conversion
    /// <summary>
    /// Checks that strDateTime can be read with Format. It cuts day, month and year out at the
    /// positions where dd, MM or MMM, and yyyy or yy appear in Format, reassembles them and parses
    /// the result. Example: Format dd/MM/yyyy with day 31 and month 04 becomes year/04/31, which
    /// fails because April has 30 days. A string too short for those positions also fails.
    /// </summary>
    public bool DateConvertion(string Format, string strDateTime)
    {
        bool bDateValid = true;
        try
        {
            int MonthStart = -2;
            int MonthLength = 0;
            string MonthValue = "";
            int MonthTextStart = Format.IndexOf("MMM");
            if (MonthTextStart == -1)
            {
                int MonthNumericStart = Format.IndexOf("MM");
                if (MonthNumericStart >= 0)
                {
                    MonthStart = MonthNumericStart;
                    MonthLength = 2;
                }
            }
            else
            {
                MonthStart = MonthTextStart;
                MonthLength = 3;
            }
            if (MonthStart != -2)
            {
                MonthValue = strDateTime.Substring(MonthStart, MonthLength);
            }

            //To get the Year value from the passed DateTime
            int YearStart = -2;
            int YearLength = 0;
            string YearValue = "";
            int YearNumericStart = Format.IndexOf("yyyy");
            if (YearNumericStart == -1)
            {
                int YearLengthStart = Format.IndexOf("yy");
                if (YearLengthStart >= 0)
                {
                    YearStart = YearLengthStart;
                    YearLength = 2;
                }
            }
            else
            {
                YearStart = YearNumericStart;
                YearLength = 4;
            }
            if (YearStart != -2)
            {
                YearValue = strDateTime.Substring(YearStart, YearLength);
            }

            int DayStart = -2;
            int DayLength = 0;
            string DayValue = "";
            int DayNumericStart = Format.IndexOf("dd");
            if (DayNumericStart >= 0)
            {
                DayStart = DayNumericStart;
                DayLength = 2;
            }
            if (DayStart != -2)
            {
                DayValue = strDateTime.Substring(DayStart, DayLength);
            }



            string strdate = "";
            // A text month is rebuilt day first and a numeric month year first, so DateTime.Parse
            // reads both without depending on the culture's day and month order.
            if (MonthTextStart >= 0)
            {
                strdate = DayValue + "/" + MonthValue + "/" + YearValue;
            }
            else
            {
                strdate = YearValue + "/" + MonthValue + "/" + DayValue;
            }

            DateTime dt = DateTime.Parse(strdate);
        }
        catch (Exception ex)
        {
            bDateValid = false;
        }
        return bDateValid;
    }
    #endregion

    #region Controls add to grid

    /// <summary>
    /// Builds the conversation in two forms: a table of labels, as in CreateControlConversation,
    /// and a DataTable turned into HTML in strHtml for the mail's divMailThread placeholder. Only
    /// strHtml is used after the method returns.
    /// </summary>
    private void ControlCreation()
    {

        DataSet _dt = new DataSet();
        DataTable dtLeaveConversation = new DataTable();
        dtLeaveConversation.TableName = "dtReplyResend";
        DataColumn colDate = new DataColumn("Date");
        DataColumn colCommentsBy = new DataColumn("Comments By");
        DataColumn colComments = new DataColumn("Comments");
        dtLeaveConversation.Columns.Add(colDate);
        dtLeaveConversation.Columns.Add(colCommentsBy);
        dtLeaveConversation.Columns.Add(colComments);

        _dt = objLeaveApplicationEventData.GetLeaveConversation(Convert.ToInt32(Request.QueryString["leaveApplicationId"].ToString()));
        if (_dt.Tables[0].Rows.Count > 0)
        {
            DataRow dr;
            Table tbl = new Table();
            tbl.BorderWidth = Unit.Pixel(1);
            tbl.CellPadding = 5;
            tbl.CellSpacing = 0;
            tbl.Width = Unit.Pixel(700);
            tbl.CssClass = "td";
            tbl.Attributes.Add("border", "1");


            TableHeaderRow tblHeaderRow = new TableHeaderRow();
            TableHeaderCell tblHeaderCellDateAndTime = new TableHeaderCell();
            tblHeaderCellDateAndTime.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            tblHeaderCellDateAndTime.Width = Unit.Pixel(120);
            tblHeaderCellDateAndTime.HorizontalAlign = HorizontalAlign.Left;
            tblHeaderRow.Cells.Add(tblHeaderCellDateAndTime);
            TableHeaderCell tblHeaderCellCommentsBy = new TableHeaderCell();
            tblHeaderCellCommentsBy.Width = Unit.Pixel(100);
            tblHeaderCellCommentsBy.Text = rm.GetString("leaveConversationHeading1", ci);
            tblHeaderCellCommentsBy.HorizontalAlign = HorizontalAlign.Left;
            tblHeaderRow.Cells.Add(tblHeaderCellCommentsBy);
            TableHeaderCell tblHeaderCellComments = new TableHeaderCell();
            tblHeaderCellComments.Text = rm.GetString("leaveConversationHeading2", ci);
            tblHeaderCellComments.Width = Unit.Pixel(500);
            tblHeaderCellComments.HorizontalAlign = HorizontalAlign.Left;
            tblHeaderRow.Cells.Add(tblHeaderCellComments);
            tbl.Rows.Add(tblHeaderRow);

            if (_dt != null && _dt.Tables.Count > 0 && _dt.Tables[0].Rows.Count > 0)
            {
                int i = 0;
                foreach (DataRow drConversation in _dt.Tables[0].Rows)
                {
                    dr = dtLeaveConversation.NewRow();
                    TableRow tblRow = new TableRow();
                    //date
                    TableCell tblCellReplied = new TableCell();
                    Label lblReplied = new Label();
                    tblCellReplied.BorderWidth = Unit.Pixel(1);
                    lblReplied.ID = "lblLeaveConversationRepliedOn" + i;
                    lblReplied.Text = Convert.ToDateTime(drConversation["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(drConversation["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    dr["Date"] = Convert.ToDateTime(drConversation["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(drConversation["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    tblCellReplied.Controls.Add(lblReplied);
                    tblRow.Cells.Add(tblCellReplied);
                    //names 
                    TableCell tblCellCommentsBy = new TableCell();
                    Label lblCommentsBy = new Label();
                    tblCellCommentsBy.BorderWidth = Unit.Pixel(1);
                    lblCommentsBy.ID = "lblLeaveConversationCommentsBy" + i;
                    if (drConversation["CommentsBy"].ToString() == "0")
                    {
                        lblCommentsBy.Text = lblEmployeeNameData.Text;
                        dr["Comments By"] = lblEmployeeNameData.Text;
                    }
                    else if (drConversation["CommentsBy"].ToString() == "1")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drConversation["Emp_Id"].ToString()));
                        dr["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drConversation["Emp_Id"].ToString()));
                    }
                    else if (drConversation["CommentsBy"].ToString() == "2")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drConversation["Emp_Id"].ToString()));
                        dr["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drConversation["Emp_Id"].ToString()));
                    }
                    else if (drConversation["CommentsBy"].ToString() == "3")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drConversation["Emp_Id"].ToString()));
                        dr["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drConversation["Emp_Id"].ToString()));
                    }
                    tblCellCommentsBy.Controls.Add(lblCommentsBy);
                    tblRow.Cells.Add(tblCellCommentsBy);

                    //comments
                    TableCell tblCellComments = new TableCell();
                    Label lblComments = new Label();
                    tblCellComments.BorderWidth = Unit.Pixel(1);
                    lblComments.ID = "lblLeaveConversationComments" + i;
                    lblComments.Text = HttpUtility.HtmlEncode(drConversation["Comments"].ToString());
                    dr["Comments"] = drConversation["Comments"].ToString();
                    tblCellComments.Controls.Add(lblComments);
                    tblRow.Cells.Add(tblCellComments);

                    tbl.Rows.Add(tblRow);
                    i++;

                    dtLeaveConversation.Rows.Add(dr);
                }

            }

        }
        // strHtml stays as it was when the application has no conversation rows.
        if (_dt.Tables[0].Rows.Count > 0)
        {
            strHtml = buildPage("ReplyResend", dtLeaveConversation);
        }
    }
    #endregion

    #region By Whom Resend
    /// <summary>
    /// Stores CommentsBy of the first conversation row in ViewState ByWhomResended for SendMail.
    /// Nothing is stored when there is no conversation.
    /// </summary>
    private void ByWhomResend()
    {
        DataSet dsLeaveConversation = new DataSet();
        dsLeaveConversation = objLeaveApplicationEventData.GetLeaveConversation(Convert.ToInt32(Request.QueryString["leaveApplicationId"].ToString()));
        if (dsLeaveConversation.Tables[0].Rows.Count > 0)
        {
            if (dsLeaveConversation != null && dsLeaveConversation.Tables.Count > 0 && dsLeaveConversation.Tables[0].Rows.Count > 0)
            {
                ViewState["ByWhomResended"] = dsLeaveConversation.Tables[0].Rows[0]["CommentsBy"].ToString();
            }
        }
    }
    #endregion

    #region Leave Validation
    public bool CheckCombinedinAddRow(DataTable dt)
    {
        isValidGrid = true;
        return isValidGrid;
    }

    /// <summary>
    /// Returns false when a row's To date equals the next row's From date, or when the next row
    /// starts on the first working day after it (RecursionHoliday skips holidays and Sundays). A
    /// parse failure also returns false, and a single row always passes. Example: a row ending
    /// Friday and a row starting Monday do not touch unless Saturday is a holiday, because only
    /// holidays and Sundays are skipped.
    /// </summary>
    public bool CheckContinousAppliedDays(DataTable dt)
    {
        isValidGrid = true;
        try
        {
            if (dt.Rows.Count > 1)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (j + 1 < dt.Rows.Count)
                    {
                        DateTime LeaveFromDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, dt.Rows[j]["LeaveTo"].ToString()));
                        DateTime LeaveToDate;
                        DateTime LeaveNextDate = RecursionHoliday((LeaveFromDate.AddDays(1)), 'P');
                        LeaveToDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, dt.Rows[(j + 1)]["LeaveFrom"].ToString()));
                        if (LeaveFromDate == LeaveToDate)
                        {
                            return false;
                        }
                        if (LeaveToDate == LeaveNextDate)
                        {
                            return false;
                        }
                    }
                }
                return isValidGrid;
            }
            else
            {
                isValidGrid = true;
                return isValidGrid;
            }

        }
        catch (Exception e)
        {
            return false;
        }

    }
    #endregion

    #region Update Button

    /// <summary>
    /// Saves the edited application. It validates as adding a row does, plus Saturday and
    /// cross-year checks, then updates the master reason and replaces the detail rows. For Resend
    /// it records the reply, then mails the approvers and redirects to the list page.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        #region checking values

        // The reason is taken from the textbox only when the button is not in reply mode; a reply
        // keeps the original reason in ViewState for the mail.
        if (btnAdd.Text != "&nbsp;&nbsp;REPLY")
        {
            ViewState["vsReason"] = txtReason.Text;
        }
        if (hdnEmployeeId.Value == string.Empty)
        {
            Message("Select Employee");
            return;
        }
        if (txtReason.Text.Trim() == string.Empty)
        {
            Message("Enter Reason");
            return;
        }

        // The 1000-character limit is measured after single quotes are doubled, so each quote
        // counts twice.
        string CorrectedReason = txtReason.Text.Trim().Replace("'", "''");

        if (CorrectedReason.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }
        #endregion

        #region Date Format
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        dsRemainingNoOfLeaves.Clear();
        DataTable dtCategoty1 = LoadDataFromGridWithLeaveCategory();
        dtCategoty1.TableName = "All Details";
        if (!DateConvertion(gstrDateFormat, dtCategoty1.Rows[0]["LeaveFrom"].ToString()))
        {
            Message("Invalid Date Format");
            return;
        }
        // Balances are read for the period of the first row's From date, then the Others row for
        // comp off days is appended.
        LoadRemainingLeaves(dtCategoty1.Rows[0]["LeaveFrom"].ToString());
        LoadCompOffDays();

        int grdcnt = dtCategoty1.Rows.Count;
        DataTable table1 = new DataTable();
        DataTable table2 = new DataTable();
        string LeaveFrom = string.Empty;
        string LeaveTo = string.Empty;
        string LeaveFromDate = string.Empty;
        string LeaveToDate = string.Empty;
        string LeaveSessionFrom = string.Empty;
        string LeaveSessionTo = string.Empty;
        string NextLeaveSessionFrom = string.Empty;
        string NextLeaveSessionTo = string.Empty;
        int i; int count = 0;

        if (grdcnt == 1)
        {
            LeaveFrom = dtCategoty1.Rows[0]["LeaveFrom"].ToString();
            LeaveTo = dtCategoty1.Rows[0]["LeaveTo"].ToString();
            LeaveSessionFrom = dtCategoty1.Rows[0]["LeaveSessionsFrom"].ToString();
            LeaveSessionTo = dtCategoty1.Rows[0]["LeaveSessionsTo"].ToString();

            if (LeaveFrom == string.Empty || LeaveTo == string.Empty)
            {
                Message("Leave Dates should not be empty");
                return;
            }

            if (!DateConvertion(gstrDateFormat, LeaveFrom))
            {
                Message("Invalid Date Format");
                return;
            }

            if (!DateConvertion(gstrDateFormat, LeaveTo))
            {
                Message("Invalid Date Format");
                return;
            }

            LeaveFrom = objcls_Common.DateConvertion(gstrDateFormat, LeaveFrom);
            LeaveTo = objcls_Common.DateConvertion(gstrDateFormat, LeaveTo);

            if (this.DateDifference(DateTime.Parse(LeaveFrom), DateTime.Parse(LeaveTo)) < 0)
            {
                Message("In Leave-1 To Date should be greater than or equal to Leave From Date");
                return;
            }

            if (LeaveFrom == LeaveTo && LeaveSessionFrom == "2" && LeaveSessionTo == "1")
            {
                Message("Invalid Session Selection in Leave-1");
                return;
            }
        }
        else
        {
            // Collects every Saturday covered by each row, for employees whose Saturday category
            // is 4 or less. If the same Saturday appears twice, two rows share it and the save is
            // refused. Each row's inner loop covers its inclusive span of days.
            List<string> arrdateInString = new List<string>();
            double compOffIncludingSat = 0;
            for (i = 0; i < grdcnt; i++)
            {
                LeaveFrom = dtCategoty1.Rows[i]["LeaveFrom"].ToString();
                LeaveTo = dtCategoty1.Rows[i]["LeaveTo"].ToString();

                if (LeaveFrom == string.Empty || LeaveTo == string.Empty)
                {
                    Message("Leave Dates should not be empty");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveFrom))
                {
                    Message("Invalid Date Format");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveTo))
                {
                    Message("Invalid Date Format");
                    return;
                }

                LeaveFrom = objcls_Common.DateConvertion(gstrDateFormat, LeaveFrom);
                LeaveTo = objcls_Common.DateConvertion(gstrDateFormat, LeaveTo);

                int diffLength = this.DateDifference(DateTime.Parse(LeaveFrom), DateTime.Parse(LeaveTo));

                DateTime leaveFDate;
                DateTime leaveTDate;

                leaveFDate = Convert.ToDateTime(LeaveFrom);
                leaveTDate = Convert.ToDateTime(LeaveTo);



                //Getting Employee Category
                compOffIncludingSat = objLeaveApplicationEventData.GetEmployeeCategoryDetailForSat(Convert.ToInt32(hdnEmployeeId.Value), leaveTDate);

                for (int b = 0; b < diffLength; b++)
                {
                    string leaveday = string.Empty;
                    leaveFDate = Convert.ToDateTime(LeaveFrom);
                    leaveFDate = leaveFDate.AddDays(b);
                    leaveday = leaveFDate.DayOfWeek.ToString();

                    if (leaveday == "Saturday" && compOffIncludingSat <= 4)
                    {
                        arrdateInString.Add(leaveFDate.ToString());
                    }
                }
            }
            if (arrdateInString.Count > 1)
            {
                for (int x = 0; x < arrdateInString.Count; x++)
                {
                    for (int y = x + 1; y < arrdateInString.Count; y++)
                    {
                        if (arrdateInString[x] != null && arrdateInString[y] != null && arrdateInString[x] == arrdateInString[y])
                        {
                            Message("kindly apply half day leave in saturday");
                            return;
                        }
                    }
                }
            }
            // Same pairwise ordering and session-overlap checks as when adding a row.
            for (i = 1; i < grdcnt; i++)
            {
                count = i + 1;

                dtCategoty1.DefaultView.RowFilter = "SLNO=" + i;
                table1 = dtCategoty1.DefaultView.ToTable();
                LeaveFrom = table1.Rows[0]["LeaveFrom"].ToString();
                LeaveTo = table1.Rows[0]["LeaveTo"].ToString();
                LeaveSessionFrom = table1.Rows[0]["LeaveSessionsFrom"].ToString();
                LeaveSessionTo = table1.Rows[0]["LeaveSessionsTo"].ToString();

                dtCategoty1.DefaultView.RowFilter = "SLNO=" + count;
                table2 = dtCategoty1.DefaultView.ToTable();
                LeaveFromDate = table2.Rows[0]["LeaveFrom"].ToString();
                LeaveToDate = table2.Rows[0]["LeaveTo"].ToString();
                NextLeaveSessionFrom = table2.Rows[0]["LeaveSessionsFrom"].ToString();
                NextLeaveSessionTo = table2.Rows[0]["LeaveSessionsTo"].ToString();


                if (LeaveFrom == string.Empty || LeaveTo == string.Empty || LeaveFromDate == string.Empty || LeaveToDate == string.Empty)
                {
                    Message("Leave Dates should not be empty");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveFrom))
                {
                    Message("Invalid Date Format");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveTo))
                {
                    Message("Invalid Date Format");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveFromDate))
                {
                    Message("Invalid Date Format");
                    return;
                }

                if (!DateConvertion(gstrDateFormat, LeaveToDate))
                {
                    Message("Invalid Date Format");
                    return;
                }


                LeaveFrom = objcls_Common.DateConvertion(gstrDateFormat, LeaveFrom);
                LeaveTo = objcls_Common.DateConvertion(gstrDateFormat, LeaveTo);
                LeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, LeaveFromDate);
                LeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, LeaveToDate);




                if (this.DateDifference(DateTime.Parse(LeaveFrom), DateTime.Parse(LeaveTo)) < 0)
                {
                    Message("In Leave-" + i + ", To Date should be greater than or equal to Leave From Date");
                    return;
                }

                if (this.DateDifference(DateTime.Parse(LeaveFromDate), DateTime.Parse(LeaveToDate)) < 0)
                {
                    Message("In Leave-" + count + ", To Date should be greater than or equal to Leave From Date");
                    return;
                }

                if (DateTime.Parse(LeaveTo) > DateTime.Parse(LeaveFromDate))
                {
                    Message("Leave-" + count + " From Date should be greater than " + "Leave-" + i + " To Date");
                    return;
                }

                if (DateTime.Parse(LeaveTo) == DateTime.Parse(LeaveFromDate))
                {
                    if (LeaveSessionTo == "2")
                    {
                        Message("Leave Days/Sessions Over Lapped in Leave-" + i + " and Leave-" + count);
                        return;
                    }
                    else if (NextLeaveSessionFrom == "1")
                    {
                        Message("Leave Days/Sessions Over Lapped in Leave-" + i + " and Leave-" + count);
                        return;
                    }
                }

                if (LeaveFrom == LeaveTo && LeaveSessionFrom == "2" && LeaveSessionTo == "1")
                {
                    Message("Invalid Session Selection in Leave-" + i);
                    return;
                }

                if (LeaveFromDate == LeaveToDate && NextLeaveSessionFrom == "2" && NextLeaveSessionTo == "1")
                {
                    Message("Invalid Session Selection in Leave-" + count);
                    return;
                }

                //parse of grid is complete
            }


        }



        //check wheather cross year or not
        DataSet dsYearSettings = new DataSet();
        dsYearSettings = objcls_Common.GetYearsetting();

        if (dsYearSettings.Tables[0].Rows.Count > 0)
        {
            gstrYearSettingStartDate = dsYearSettings.Tables[0].Rows[0]["FromDate"].ToString();
            gstrYearSettingsEndDate = dsYearSettings.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["YearSettings_Id"] = dsYearSettings.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            dsYearSettings.Dispose();
        }
        #endregion

        #region datatable to store month-wise leave type-wise Leave Count
        DataTable dtLeaveForEachMonth = new DataTable();
        dtLeaveForEachMonth.TableName = "LeaveForEachMonth";
        DataColumn dcLeaveMonth = new DataColumn("LeaveMonth");
        DataColumn dcLeaveCategoryType = new DataColumn("LeaveCategoryType");
        DataColumn dcLeaveDays = new DataColumn("LeaveDays", typeof(decimal));
        DataColumn dcLeaveType = new DataColumn("LeaveType");
        DataColumn dcMaxDaysMonth = new DataColumn("MaxDaysMonth");

        dtLeaveForEachMonth.Columns.Add(dcLeaveMonth);
        dtLeaveForEachMonth.Columns.Add(dcLeaveCategoryType);
        dtLeaveForEachMonth.Columns.Add(dcLeaveDays);
        dtLeaveForEachMonth.Columns.Add(dcLeaveType);
        dtLeaveForEachMonth.Columns.Add(dcMaxDaysMonth);
        #endregion

        double NewMaxDaysPerMonth = 0;
        int intApplPolicyCount = 0;
        int intNoPolicyCount = 0;
        int intCurrentYearLeave = 0;
        int intNextYearLeave = 0;
        decimal decVal = new decimal();

        #region validations

        decimal sum = new decimal(0);
        string LeaveApplicationType = string.Empty;
        // Per-row validation as in btnNewRow_Click, plus flags recording whether any row falls in
        // the current year or the next, and an immediate refusal of any single row longer than 2
        // days.
        foreach (DataRow _dr1 in dtCategoty1.Rows)
        {
            strLeaveCategory = string.Empty;
            strLeaveFromSession = string.Empty;
            strLeaveToSession = string.Empty;
            strLeaveFromDate = string.Empty;
            strLeaveToDate = string.Empty;

            strLeaveCategory = _dr1["LeaveCategory"].ToString();
            LeaveApplicationType = _dr1["LeaveTypesName"].ToString();

            if (strLeaveCategory == "1")
            {
                strLeaveCategory = "Leave";
            }
            else if (strLeaveCategory == "2")
            {
                strLeaveCategory = "LOP";
            }
            else if (strLeaveCategory == "3")
            {
                strLeaveCategory = "Comp Off";
            }

            strLeaveTypeId = _dr1["LeaveTypes"].ToString();
            if (strLeaveTypeId == string.Empty)
            {
                Message("Leave Type should not be empty");
                return;
            }
            strLeaveFromSession = _dr1["LeaveSessionsFrom"].ToString();
            if (strLeaveFromSession == "1")
            {
                strLeaveFromSession = "First Half";
            }
            else
            {
                strLeaveFromSession = "Second Half";
            }
            strLeaveToSession = _dr1["LeaveSessionsTo"].ToString();
            if (strLeaveToSession == "1")
            {
                strLeaveToSession = "First Half";
            }
            else
            {
                strLeaveToSession = "Second Half";
            }
            strLeaveFromDate = _dr1["LeaveFrom"].ToString();
            strLeaveToDate = _dr1["LeaveTo"].ToString();
            strLeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveFromDate);
            strLeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveToDate);

            if (DateDifference(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate)) < 0)
            {
                Message("To Date should be greater than from date");
                return;
            }

            if (DateTime.Parse(strLeaveToDate) < DateTime.Parse(gstrYearSettingStartDate) || DateTime.Parse(strLeaveFromDate) < DateTime.Parse(gstrYearSettingStartDate))
            {
                Message("Leave duration should not be less than the current year");
                return;
            }
            // A row ending by the current year's end sets intCurrentYearLeave, and a row starting
            // from the next year's start sets intNextYearLeave. Rows of both kinds together are
            // refused after the loop.
            if (ViewState["NextYearSettings_Id"] != null && ViewState["NextYearSettings_Id"].ToString() != string.Empty)
            {
                if (DateTime.Parse(strLeaveToDate) > DateTime.Parse(gstrNextYearSettingsEndDate))
                {
                    Message("Leave application cannot be raised beyond the next year");
                    return;
                }

                if (DateTime.Parse(strLeaveFromDate) <= DateTime.Parse(gstrYearSettingsEndDate) && DateTime.Parse(strLeaveToDate) >= DateTime.Parse(gstrNextYearSettingStartDate))
                {
                    Message("Leave application cannot be applied for cross year, so please enter the leave for next year as a separate leave application");
                    return;
                }
                else if (DateTime.Parse(strLeaveToDate) <= DateTime.Parse(gstrYearSettingsEndDate))
                {
                    intCurrentYearLeave = 1;
                }
                else if (DateTime.Parse(strLeaveFromDate) >= DateTime.Parse(gstrNextYearSettingStartDate))
                {
                    intNextYearLeave = 1;
                }
            }
            else if (DateTime.Parse(strLeaveToDate) > DateTime.Parse(gstrYearSettingsEndDate))
            {
                Message("Leave application cannot be raised beyond the current year");
                return;

            }
            else
            {
                intCurrentYearLeave = 1;
            }
            ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            gstrDateOfJoining = ds_EmployeeDetails.Tables[0].Rows[0]["DateOfJoining"].ToString();
            EmployeeCodeId = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
            gstrSwipeCardNo = ds_EmployeeDetails.Tables[0].Rows[0]["SwipeCardNo"].ToString();

            #region Leave policy dates
            DataSet dsLeavepolicyDates = new DataSet();
            dsLeavepolicyDates = objLeaveApplicationEventData.GetLeavePolicyDatesExists_Angler(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate);

            if (dsLeavepolicyDates.Tables.Count > 0 && dsLeavepolicyDates.Tables[0].Rows.Count > 0)
            {
                intApplPolicyCount = Convert.ToInt32(dsLeavepolicyDates.Tables[0].Rows[0]["PolicyCount"]);
            }
            #endregion

            if (DateTime.Parse(gstrDateOfJoining) <= DateTime.Parse(strLeaveFromDate))
            {
                DataSet dsLeaveApplicableDays = new DataSet();
                if (strLeaveCategory != "Comp Off")
                {
                    dsLeaveApplicableDays = objLeaveApplicationEventData.GetApplicableAfterDays(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate);


                    if (dsLeaveApplicableDays.Tables.Count > 0)
                    {
                        dsLeaveApplicableDays.Tables[0].TableName = "Details";
                        if (dsLeaveApplicableDays.Tables[0].Rows[0]["RemainingNoOfLeaves"].ToString() != "Y")
                        {
                            Message("Leave dates are not applicable");
                            return;
                        }
                    }
                }
            }
            else
            {
                Message("Leave dates should be greater than Date of Joining");
                return;
            }

            #region Leave policy - max days per month
            NewMaxDaysPerMonth = 0;
            int intemp_Id = 0;
            decimal dec_Sat_WorkHrs = new decimal(0);
            if (hdnEmployeeId.Value != "")
            {
                intemp_Id = Convert.ToInt32(hdnEmployeeId.Value);
            }

            //Employee Details for Saturday WorkHrs
            DataSet dsSaturdayWorkHrs = objLeaveApplicationEventData.dsGetSaturdayWorkHrs(intemp_Id);

            if (dsSaturdayWorkHrs.Tables[0].Rows.Count > 0 && Convert.ToString(dsSaturdayWorkHrs.Tables[0].Rows[0]["Sat_WorkHrs"]) != "")
            {
                dec_Sat_WorkHrs = Convert.ToInt32(dsSaturdayWorkHrs.Tables[0].Rows[0]["Sat_WorkHrs"]);
            }

            if (dec_Sat_WorkHrs >= 8) //Saturday WorkHrs >=8
            {
                NewMaxDaysPerMonth = Convert.ToDouble(objLeaveApplicationEventData.GetMaxDaysPerMonth(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate, false, Convert.ToInt32(ViewState["vsLeaveApplicationId"])));
            }
            else //Saturday WorkHrs < 8
            {
                NewMaxDaysPerMonth = Convert.ToDouble(objLeaveApplicationEventData.GetMaxDaysPerMonth(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate, true, Convert.ToInt32(ViewState["vsLeaveApplicationId"])));
            }

            #endregion

            #region Shift Validation
            int chkShiftExists = CheckShift();
            if (chkShiftExists == 0)
            {
                Message("Shift not allocated for these leave days");
                return;
            }
            #endregion

            //Leave application validations
            if (strLeaveCategory == "Leave")
            {
                fltLeaveTakenInMonth = objLeaveApplicationEventData.GetLeaveTakenInMonth(hdnEmployeeId.Value, strLeaveTypeId, strLeaveFromDate, strLeaveToDate, Convert.ToInt32(ViewState["vsLeaveApplicationId"]));
            }
            testvalue = 0;
            string strResult = CalculateNumberOfDaysApplied();

            if (strResult == "MaxLeaveTakenExceedsInMonth")
            {
                Message("CL Leave Exceeds the Limit");
                return;
            }
            else if (strResult == "MaxLeaveTakenInMonth")
            {
                Message("CL already taken in this month");
                return;
            }
            else if (strResult == "HalfDayIsDisabled")
            {
                Message("Half day is not allowed");
                return;
            }
            else if (strResult == "InvalidYear")
            {
                Message("Select valid year");
                return;
            }
            else if (strResult == "FromToDates")
            {
                Message("Leave From Date should not be greater than Leave To Date");
                return;
            }
            else if (strResult == "DateOfJoining")
            {
                Message("Leave should not be applied before date of joining");
                return;
            }
            else if (strResult == "NoLeavePolicyDates")
            {
                Message("No Leave Policy exists for this Leave From Date or To Date");
                return;
            }
            else if (strResult == "ApplicableAfterDays")
            {
                Message("Leave should be applied, applicable after days");
                return;
            }
            else if (strResult == "Holiday")
            {
                Message("You are selecting Holiday");
                return;
            }
            else if (strResult == "WeeklyOffFromDate")
            {
                Message("You are selecting Weekly Off in From date");
                return;
            }
            else if (strResult == "WeeklyOffToDate")
            {
                Message("You are selecting Weekly Off in To date");
                return;
            }
            else if (strResult == "WeeklyOff")
            {
                Message("You are selecting Weekly Off");
                return;
            }
            else if (strResult == "HolidayWeeklyOff")
            {
                Message("Leave Application cannot be raised during Weekly Off / Global Holiday");
                return;
            }
            else if (strResult == "NoLeaveTypeId")
            {
                Message("Select Leave and LeaveTypeId");
                return;
            }
            else if (strResult == "ShiftNotAllocated")
            {
                Message("Shift not allocated");
                return;
            }
            else if (strResult == "kindly apply half day leave in saturday")
            {
                Message("kindly apply half day leave in saturday");
                return;
            }
            else if (strResult == "kindly split up the records and apply half day leave in saturday")
            {
                Message("kindly split up the records and apply half day leave in saturday");
                return;
            }
            else if (strResult == "Leave has already applied for these dates")
            {
                Message("Leave has already applied for these dates");
                return;
            }
            string[] strResultValue = strResult.Split(',');

            if (Convert.ToDouble(strResultValue[0]) < 0)
            {
                Message("Select Valid From Date and To Date");
                return;
            }

            string strNoOfLeave = strResultValue[0];
            _dr1["NoOfLeaves"] = strNoOfLeave;

            // A single non-LOP, non-SL row longer than 2 days is refused here, without looking at
            // neighbouring rows.
            if (Convert.ToDecimal(strNoOfLeave) > 2 && strLeaveCategory != "LOP" && LeaveApplicationType != "SL")
            {
                Message("Cant Applied Leave More Than [2] Days Continously!.");
                return;
            }

            #region calculate leave days for validation

            string Type = _dr1["LeaveTypesName"].ToString();

            if (strLeaveCategory == "Leave")
            {
                DateTime dtPre = DateTime.Parse(strLeaveFromDate);
                DateTime dt1 = new DateTime(dtPre.Year, dtPre.Month, 1); //(year, month, day)

                string strLeaveFromDateMonth = dt1.ToShortDateString();

                #region DataTable to add employee-wise month-wise total leave days

                if (dtLeaveForEachMonth.Rows.Count > 0)
                {
                    dtLeaveForEachMonth.DefaultView.RowFilter = "LeaveMonth='" + strLeaveFromDateMonth + "' and LeaveType='" + Type + "'";
                }

                if (dtLeaveForEachMonth.DefaultView.ToTable().Rows.Count == 0)
                {
                    DataRow dr = dtLeaveForEachMonth.NewRow();
                    dr["LeaveMonth"] = strLeaveFromDateMonth;
                    dr["LeaveCategoryType"] = strLeaveCategory + "-" + Type;
                    if (dec_Sat_WorkHrs >= 8)
                    {
                        dr["LeaveDays"] = Convert.ToString(fltLeaveTakenInMonth + Convert.ToDouble(strNoOfLeave));
                    }
                    else
                    {
                        dr["LeaveDays"] = Convert.ToString(Convert.ToDouble(strNoOfLeave));
                    }
                    dr["LeaveType"] = Type;
                    dr["MaxDaysMonth"] = NewMaxDaysPerMonth;
                    dr.EndEdit();
                    dtLeaveForEachMonth.Rows.Add(dr);
                }
                else
                {
                    foreach (DataRow dr in dtLeaveForEachMonth.Rows)
                    {
                        if (dr["LeaveMonth"].ToString() == strLeaveFromDateMonth && dr["LeaveType"].ToString() == Type)
                        {
                            dr["LeaveCategoryType"] = strLeaveCategory + "-" + Type;
                            string dbltotal = Convert.ToString(Convert.ToDouble(dr["LeaveDays"]) + Convert.ToDouble(strResultValue[0]));
                            dr["LeaveDays"] = dbltotal;
                            dr["LeaveType"] = Type;
                            dr["MaxDaysMonth"] = NewMaxDaysPerMonth;
                        }
                    }
                }

                #endregion
            }



            //Deducting No Of Days from LeaveType
            if (_dr1["LeaveCategoryName"].ToString() == "Leave" || _dr1["LeaveCategoryName"].ToString() == "Comp Off")
            {
                foreach (DataRow dr in dsRemainingNoOfLeaves.Tables[0].Rows)
                {
                    if (dr["Leave Type"].ToString() == _dr1["LeaveTypesName"].ToString())
                    {
                        dr["Number Of Days"] = Convert.ToDouble(dr["Number Of Days"]) - Convert.ToDouble(strResultValue[0]);
                    }
                }


            }
            #endregion


            intApplPolicyCount = objLeaveApplicationEventData.CheckLeaveApplication(Convert.ToInt32(ViewState["vsLeaveApplicationId"]), Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession);
            if (intApplPolicyCount != 0 || intNoPolicyCount != 0)
            {
                Message("Leave has already applied for these dates");
                return;
            }

            #region Calculating Maximum Continous Days Applied
            if (Convert.ToString(_dr1["LeaveCategoryName"]) != "LOP" && Convert.ToString(_dr1["LeaveTypesName"]) != "SL")
            {
                //get current row Index
                int currRowIndex = dtCategoty1.Rows.IndexOf(_dr1);
                //get next and previous row from the current row
                DataRow drNextRow = getNextRow(dtCategoty1, currRowIndex);
                DataRow drPreRow = getPreviousRow(dtCategoty1, currRowIndex);

                if (drNextRow != null)
                {
                    DateTime tempCurAppEndDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, _dr1["LeaveTo"].ToString()));
                    DateTime temp1ADededDate = RecursionHoliday((tempCurAppEndDate.AddDays(1)), 'P');
                    DateTime tempNextAppStartDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, drNextRow["LeaveFrom"].ToString()));
                    if (tempNextAppStartDate == temp1ADededDate && drNextRow["LeaveCategoryName"].ToString() != "LOP")
                    {
                        if (_dr1["NoOfLeaves"].ToString() == "0")
                        {
                            sum += Convert.ToDecimal(_dr1["NoOfLeaves"].ToString());
                        }
                        else
                        {
                            sum += Convert.ToDecimal(strNoOfLeave);
                        }
                    }
                }
                else if (drPreRow != null)
                {
                    DateTime tempCurAppStartDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, _dr1["LeaveFrom"].ToString()));
                    DateTime temp1ADededDate = RecursionHoliday(tempCurAppStartDate.AddDays(-1), 'N');
                    DateTime tempPreAppEndDate = Convert.ToDateTime(objcls_Common.DateConvertion(gstrDateFormat, drPreRow["LeaveTo"].ToString()));
                    if (tempPreAppEndDate == temp1ADededDate && drPreRow["LeaveCategoryName"].ToString() != "LOP")
                    {
                        if (_dr1["NoOfLeaves"].ToString() == "0")
                        {
                            sum += Convert.ToDecimal(_dr1["NoOfLeaves"].ToString());
                        }
                        else
                        {
                            sum += Convert.ToDecimal(strNoOfLeave);
                        }
                    }
                }
                else
                {
                    sum = new decimal(0);
                }
            }
            #endregion
        }
        #endregion

        // yearSettingsId below is a single value for the whole application, so a mix of
        // current-year and next-year rows is refused.
        if (intCurrentYearLeave == 1 && intNextYearLeave == 1)
        {
            Message("Leave application cannot be applied for cross year, so please enter the leave for next year as a separate leave application");
            return;
        }

        foreach (DataRow dr in dsRemainingNoOfLeaves.Tables[0].Rows)
        {
            if (Convert.ToDouble(dr["Number Of Days"]) < 0 && dr["Leave Type"].ToString() != "Others")
            {
                Message("" + dr["Leave Type"].ToString() + " Leave exceeds the remaining number of leaves");
                return;
            }
        }

        #region calculating month-wise total leave days
        foreach (DataRow dr in dtLeaveForEachMonth.Rows)
        {
            string strLeaveType = dr["LeaveType"].ToString();
            decimal decMaxDays_Month = Convert.ToDecimal(dtLeaveForEachMonth.Compute("Max(MaxDaysMonth)", "LeaveType='" + strLeaveType + "'"));
            decimal decSumLDays = Convert.ToDecimal(dtLeaveForEachMonth.Compute("sum(LeaveDays)", "LeaveType='" + strLeaveType + "'"));
            if (Convert.ToDouble(decSumLDays) > Convert.ToDouble(decMaxDays_Month))
            {
                System.Globalization.DateTimeFormatInfo mfi = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                DateTime month = DateTime.Parse(dr["LeaveMonth"].ToString());
                string monthName = mfi.GetMonthName(month.Month);

                Message("" + dr["LeaveType"].ToString() + " Leave Exceeds the quota in " + monthName);
                return;
            }
        }
        #endregion

        // The approval type saved with each row is the caption of the checked intimation radio; it
        // is empty when none is checked.
        string ApprovalType = string.Empty;
        if (rbtnP.Checked)
        {
            ApprovalType = rbtnP.Text;
        }
        else if (rbtnUPWI.Checked)
        {
            ApprovalType = rbtnUPWI.Text;
        }
        else if (rbtnUPWOI.Checked)
        {
            ApprovalType = rbtnUPWOI.Text;
        }


        // The year settings id stored with every row: the current year if any row falls in it,
        // else the next year's id.
        string yearSettingsId = string.Empty;
        if (intCurrentYearLeave == 1)
        {
            yearSettingsId = ViewState["YearSettings_Id"].ToString();
        }
        else if (intNextYearLeave == 1)
        {
            yearSettingsId = ViewState["NextYearSettings_Id"].ToString();
        }



        isValidGrid = CheckCombinedinAddRow(dtCategoty1);
        if (!isValidGrid)
            return;

        // The master reason is updated only outside reply mode, and before any detail row is
        // touched.
        if (btnAdd.Text != "&nbsp;&nbsp;REPLY")
        {
            objLeaveApplicationEventData.UpdateLeaveApplicationMaster(Convert.ToInt32(ViewState["vsLeaveApplicationId"]), txtReason.Text);
        }

        DataSet dsCrossLeaves = new DataSet();
        string informto = GetSelectedEmployee();
        // Two passes over the rows. Pass 0 recomputes each row and runs the continuity checks
        // without writing, so a failing row returns before anything is deleted. Pass 1 deletes the
        // application's existing detail rows once and inserts every row again.
        for (int intPass = 0; intPass < 2; intPass++)
        {
        if (intPass == 1)
        {
            // Runs once, at the start of the writing pass, so every row inserted below replaces
            // the full previous set.
            objLeaveApplicationEventData.Delete_LeaveApplicationChildDetails(Convert.ToInt32(ViewState["vsLeaveApplicationId"]), Convert.ToInt32(Session["EmpAutoId"]));
        }
        foreach (DataRow _dr1 in dtCategoty1.Rows)
        {

            strLeaveCategory = string.Empty;
            strLeaveFromSession = string.Empty;
            strLeaveToSession = string.Empty;
            strLeaveFromDate = string.Empty;
            strLeaveToDate = string.Empty;

            strLeaveCategory = _dr1["LeaveCategory"].ToString();
            LeaveApplicationType = _dr1["LeaveTypesName"].ToString();

            if (strLeaveCategory == "1")
            {
                strLeaveCategory = "Leave";
            }
            else if (strLeaveCategory == "2")
            {
                strLeaveCategory = "LOP";
            }
            else if (strLeaveCategory == "3")
            {
                strLeaveCategory = "Comp Off";
            }

            strLeaveTypeId = _dr1["LeaveTypes"].ToString();
            if (strLeaveTypeId == string.Empty)
            {
                Message("Leave Type should not be empty");
                return;
            }
            strLeaveFromSession = _dr1["LeaveSessionsFrom"].ToString();
            if (strLeaveFromSession == "1")
            {
                strLeaveFromSession = "First Half";
            }
            else
            {
                strLeaveFromSession = "Second Half";
            }
            strLeaveToSession = _dr1["LeaveSessionsTo"].ToString();
            if (strLeaveToSession == "1")
            {
                strLeaveToSession = "First Half";
            }
            else
            {
                strLeaveToSession = "Second Half";
            }
            strLeaveFromDate = _dr1["LeaveFrom"].ToString();
            strLeaveToDate = _dr1["LeaveTo"].ToString();
            strLeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveFromDate);
            strLeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveToDate);

            // strMonthValue is set from the first row; a later row starting in another month marks
            // the application as cross-date for the mail.
            if (strMonthValue == "")
            {
                strMonthValue = DateTime.Parse(strLeaveFromDate).Month.ToString();
            }
            else if (strMonthValue != DateTime.Parse(strLeaveFromDate).Month.ToString())
            {
                strCrossDate = "Yes";
            }

            testvalue = 0;
            string strResult = CalculateNumberOfDaysApplied();

            string[] strResultValue = strResult.Split(',');

            // Reply is passed only for a Resend application; otherwise the value is an empty
            // string.
            string ApprovalType1 = string.Empty;
            if (this.ViewState["vwLeaveStatus"].ToString() == "Resend")
            {
                ApprovalType1 = "Reply";
            }
            string CCMAIL = txtApprovalCC.Text;
            #region test
            // Recomputes the continuity window for this row and refuses any single row longer than
            // 2 days, as the validation loop does.
            DatePre = Convert.ToDateTime(strLeaveFromDate).AddDays(-1);
            string str_LeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, DatePre.ToString(gstrDateFormat));

            DatePre = RecursionHoliday(DatePre, 'N');
            DateNext = Convert.ToDateTime(strLeaveFromDate).AddDays(+1);
            string str_LeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, DateNext.ToString(gstrDateFormat));
            DateNext = RecursionHoliday(DateNext, 'P');
            decVal = new decimal(0);
            if (strLeaveCategory != "LOP" && LeaveApplicationType != "SL")
                decVal = decimal.Parse(strResultValue[0].ToString());
            if (decVal > 2 && strLeaveCategory != "LOP" && LeaveApplicationType != "SL")
            {
                Message("'" + strLeaveCategory + "-" + LeaveApplicationType + "' Cannot be applied more than 2days continuously");
                return;
            }

            #endregion
            dtContinousDB = objLeaveApplicationEventData.RecursionLeaveDays(Convert.ToInt32(hdnEmployeeId.Value), DatePre, DateNext);



            // Continuity is rechecked with the sum accumulated by the validation loop. Touching
            // rows use that sum; otherwise leave in the database around this row is added to it.
            isValidGrid = CheckContinousAppliedDays(dtCategoty1);
            if (!isValidGrid)
            {
                decimal total = sum;

                if (total > 2 && strLeaveCategory != "LOP" && LeaveApplicationType != "SL")
                {
                    Message("Leave cannot be applied more than 2days continuously!.");
                    return;
                }
            }
            else if (dtContinousDB.Tables[0].Rows.Count > 0)
            {
                int vsLeaveApplicationId = 0;
                decimal totalleaves = new decimal(0);
                int vsLeaveId = Convert.ToInt32(ViewState["vsLeaveApplicationId"]);
                vsLeaveApplicationId = Convert.ToInt32(ViewState["vsLeaveApplicationId"]); //id for selected order
                if (Convert.ToString(dtContinousDB.Tables[0].Compute("Sum(NoOfDays)", "Type<>'LOP' and  LeaveType<>'SL' and LeaveApplicationId<>'" + vsLeaveApplicationId + "'")) != string.Empty)
                {
                    totalleaves = sum + Convert.ToDecimal(dtContinousDB.Tables[0].Compute("Sum(NoOfDays)", "Type<>'LOP' and  LeaveType<>'SL' and LeaveApplicationId<>'" + vsLeaveApplicationId + "'"));
                    if (totalleaves > 2)
                    {
                        Message("Leave cannot be applied more than 2days continuously!.");
                        return;
                    }
                }
            }

            // Pass 0 stops here, before any write.
            if (intPass == 0)
            {
                continue;
            }

            //Function to insert or update the leave transactions 
            if (this.ViewState["vwLeaveStatus"].ToString() == "Resend")
            {
                // A Resend keeps the original application date from ViewState, while other saves
                // stamp the current date. The day count is the first item of the computed result,
                // and the reason has its single quotes doubled.
                dsCrossLeaves = objLeaveApplicationEventData.InsertLeaveApplication(Convert.ToInt32(ViewState["vsLeaveApplicationId"]), Convert.ToInt32(hdnEmployeeId.Value), Convert.ToString(ViewState["vsLeaveApplicationDate"]),
                    Convert.ToInt32(strLeaveTypeId), strLeaveCategory, strLeaveFromDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession, decimal.Parse(strResultValue[0].ToString()), txtReason.Text.Replace("'", "''"), 0, Session["EmpAutoId"].ToString(), yearSettingsId, ApprovalType1, ApprovalType, CCMAIL, informto);
            }
            else
            {
                dsCrossLeaves = objLeaveApplicationEventData.InsertLeaveApplication(Convert.ToInt32(ViewState["vsLeaveApplicationId"]), Convert.ToInt32(hdnEmployeeId.Value), DateTime.Now.ToShortDateString(),
                    Convert.ToInt32(strLeaveTypeId), strLeaveCategory, strLeaveFromDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession, decimal.Parse(strResultValue[0].ToString()), txtReason.Text.Replace("'", "''"), 0, Session["EmpAutoId"].ToString(), yearSettingsId, ApprovalType1, ApprovalType, CCMAIL, informto);
            }


        }

        }
        //Update the reply details if status is Resend
        if (this.ViewState["vwLeaveStatus"].ToString() == "Resend")
        {
            // After a Resend save, the stored rows are compared position by position with the
            // first-load snapshot. A different row count, or any change of dates or sessions,
            // marks the application as modified for SendMail's CC rules. The id comes from the
            // last insert's result.
            DataSet dsLeaveapplication_New = new DataSet();
            dsLeaveapplication_New = objLeaveApplicationEventData.SelectLeaveApplication(Convert.ToInt32(dsCrossLeaves.Tables[0].Rows[0]["LeaveApplication_Id"].ToString()));
            DataTable dtleaveapplication_New = new DataTable();
            DataTable dtleaveapplication_Old = new DataTable();
            dtleaveapplication_Old = (DataTable)this.ViewState["LeaveDetailsTable"];
            dtleaveapplication_New = dsLeaveapplication_New.Tables[0];
            if (dtleaveapplication_Old.Rows.Count != dtleaveapplication_New.Rows.Count)
            {
                blnModifyStatus = true;
            }
            else
            {
                int j = 0;
                for (j = 0; j < dtleaveapplication_Old.Rows.Count; j++)
                {
                    if (dtleaveapplication_Old.Rows[j]["LeaveFrom"].ToString() != dtleaveapplication_New.Rows[j]["LeaveFrom"].ToString())
                    {
                        blnModifyStatus = true;
                    }
                    if (dtleaveapplication_Old.Rows[j]["LeaveTo"].ToString() != dtleaveapplication_New.Rows[j]["LeaveTo"].ToString())
                    {
                        blnModifyStatus = true;
                    }
                    if (dtleaveapplication_Old.Rows[j]["Leave_SessionFrom"].ToString() != dtleaveapplication_New.Rows[j]["Leave_SessionFrom"].ToString())
                    {
                        blnModifyStatus = true;
                    }
                    if (dtleaveapplication_Old.Rows[j]["Leave_SessionTo"].ToString() != dtleaveapplication_New.Rows[j]["Leave_SessionTo"].ToString())
                    {
                        blnModifyStatus = true;
                    }
                }
            }
            if (blnModifyStatus)
            {
                this.ViewState["blnModifyStatus"] = true;
            }
            else if (!blnModifyStatus)
            {
                this.ViewState["blnModifyStatus"] = false;
            }
        }



        if (this.ViewState["vwLeaveStatus"].ToString() == "Resend")
        {
            // A Resend also records the reply text in the conversation.
            objLeaveApplicationEventData.UpdateLeaveApplicationConversation(Convert.ToInt32(ViewState["vsLeaveApplicationId"]), "Reply", 0, txtReason.Text.Replace("'", "''"), Convert.ToInt32(Session["EmpAutoId"]));
        }

        // Builds strHtml from the conversation, which now includes the reply just stored.
        ControlCreation();

        // Per-month availed counts for the mail: a cross-date application reads two rows, others
        // read one.
        dtLeaveavailedinMonth = objLeaveApplicationEventData.LoadEmployeeLeaveAvailedinMonth(Convert.ToInt32(ViewState["vsLeaveApplicationId"]));
        if (dtLeaveavailedinMonth.Rows.Count > 0)
        {
            if (strCrossDate == "Yes")
            {
                strLeaveavailedinFirstMonth = dtLeaveavailedinMonth.Rows[0]["NumberofDays"].ToString();
                strLeaveavailedinSecondMonth = dtLeaveavailedinMonth.Rows[1]["NumberofDays"].ToString();
                strLeaveavailedinFirstMonthName = dtLeaveavailedinMonth.Rows[0]["MonthName"].ToString();
                strLeaveavailedinSecondMonthName = dtLeaveavailedinMonth.Rows[1]["MonthName"].ToString();
            }
            else
            {
                strLeaveavailedinFirstMonth = dtLeaveavailedinMonth.Rows[0]["NumberofDays"].ToString();
                strLeaveavailedinFirstMonthName = dtLeaveavailedinMonth.Rows[0]["MonthName"].ToString();
            }
        }


        // A copy of the saved rows, with session codes shown as text, becomes the leave table in
        // the mail.
        DataTable dt = new DataTable();
        dt = dtCategoty1.Copy();
        dt.TableName = "Leave Details";
        //Changes the Session to First Half or Second Half
        foreach (DataRow dr in dt.Rows)
        {
            if (dr["LeaveSessionsFrom"].ToString() == "1")
            {
                dr["LeaveSessionsFrom"] = "First Half";
            }
            else
            {
                dr["LeaveSessionsFrom"] = "Second Half";
            }

            if (dr["LeaveSessionsTo"].ToString() == "1")
            {
                dr["LeaveSessionsTo"] = "First Half";
            }
            else
            {
                dr["LeaveSessionsTo"] = "Second Half";
            }
        }
        dt.Columns.Remove("LeaveCategory");
        dt.Columns.Remove("LeaveTypes");
        dt.Columns.Remove("SlNo");
        // After the three code columns are removed, the remaining order is category name, type
        // name, from, to, the two sessions and the day count, which the positional renames rely
        // on.
        dt.Columns[0].ColumnName = "Leave Category";
        dt.Columns[1].ColumnName = "Leave Type";
        dt.Columns[2].ColumnName = "From";
        dt.Columns[3].ColumnName = "To";
        dt.Columns[4].ColumnName = "Session From";
        dt.Columns[5].ColumnName = "Session To";
        dt.Columns[6].ColumnName = "No of Days";

        //Removing the LeaveTypes for the LeaveCategory LOP.
        DataRow[] foundRows;
        // LOP rows show a dash instead of a leave type.
        foundRows = dt.Select("[Leave Category] = 'LOP'");
        foreach (DataRow dr in foundRows)
        {
            dr["Leave Type"] = "-";
        }

        strHtmlLeaveDetails = buildPage("LeaveDetails", dt);

        #region Sending Email to ReportingTo/SanctionAuthority and CC To Email To Group
        long lngLevelId = 0;
        // blnCheckEmail is cleared when reporting-to has no address, or when reporting-to, the
        // sanction authority and the approval CC text are all empty.
        blnCheckEmail = true;
        int ReportingId = 0;
        int SanctionId = 0;
        string EmailIdReportingTo = string.Empty;
        string EmailIdSanctionAuthority = string.Empty;

        if (dsCrossLeaves.Tables[0].Rows.Count > 0 && dsCrossLeaves.Tables[0].Rows[0]["LevelId"] != DBNull.Value && dsCrossLeaves.Tables[0].Rows[0]["LevelId"].ToString() != string.Empty)
        {
            // The level id from the insert result goes into the approval link.
            lngLevelId = Convert.ToInt64(dsCrossLeaves.Tables[0].Rows[0]["LevelId"].ToString());
        }
        #region Reporting To
        DataSet ds_ReportingTo = new DataSet();
        ds_ReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(hdnEmployeeId.Value));

        if (ds_ReportingTo != null && ds_ReportingTo.Tables.Count > 0)
        {
            if (ds_ReportingTo.Tables[0].Rows.Count > 0)
            {
                if (ds_ReportingTo.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value)
                {
                    if (ds_ReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != "")
                    {
                        ReportingId = int.Parse(ds_ReportingTo.Tables[0].Rows[0]["Employee_Id"].ToString());
                        EmailIdReportingTo = ds_ReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                    }
                    else
                    {
                        blnCheckEmail = false;
                    }
                }
                else
                {
                    blnCheckEmail = false;
                }
            }
            else
            {
                blnCheckEmail = false;
            }
        }
        #endregion

        #region Sanction Authority

        DataSet ds_SentTo = new DataSet();
        // The sanction authority is optional; without an address it stays empty and only
        // reporting-to is used.
        ds_SentTo = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(hdnEmployeeId.Value));

        if (ds_SentTo.Tables[0].Rows.Count > 0)
        {
            if (ds_SentTo.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value
                && ds_SentTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
            {
                SanctionId = int.Parse(ds_SentTo.Tables[0].Rows[0]["Employee_Id"].ToString());
                EmailIdSanctionAuthority = ds_SentTo.Tables[0].Rows[0]["EmailId"].ToString();
            }
        }

        if (EmailIdSanctionAuthority == null)
        {
            EmailIdSanctionAuthority = string.Empty;
        }
        if (EmailIdReportingTo == null)
        {
            EmailIdReportingTo = string.Empty;
        }
        //If both the email id are empty
        if (EmailIdSanctionAuthority == string.Empty && EmailIdReportingTo == string.Empty && txtApprovalCC.Text == string.Empty)
        {
            blnCheckEmail = false;

        }
        #endregion
        if (blnCheckEmail)
        {

            // Employee details fill the subject and body fields, and the isRequiredEmail app
            // setting must be 1 for any mail to be sent.
            dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
            {
                strEmpFirstName = dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"].ToString();
                strEmpLastName = dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"].ToString();
                strEmployeeCodeId = dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
                strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                strlevelName = dsEmployeeDetails.Tables[0].Rows[0]["levelName"].ToString();
                EmployeeEamilId = dsEmployeeDetails.Tables[0].Rows[0]["EmailId"].ToString();
            }

            if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                //To send Email
                SendMail(Convert.ToInt32(ViewState["vsLeaveApplicationId"]), lngLevelId, ReportingId, SanctionId, EmailIdReportingTo, EmailIdSanctionAuthority, ApprovalType);
            }
        }
        #endregion

        // Both outcomes replace the page with the leave application list after the alert; the
        // second alert also says the mail was not sent.
        if (blnCheckEmail)
        {
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('Leave Application Saved');";
            strScript += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertPAdd65507866", strScript);

        }
        else
        {
            string strScript = "";
            strScript += "<script language='javascript'>";

            strScript += "alert('Leave Application Saved, Email not sent');";
            strScript += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertPAdd99623866", strScript);
        }
    }
    #endregion

    #region Recursion Holiday
    /// <summary>
    /// Steps forward with P or backward with N, one day at a time, while the date is a holiday
    /// (HolidayRecursion returns rows) or a Sunday, and returns the first date that is neither.
    /// Example: going forward from a holiday Saturday gives Sunday and then Monday. A Saturday that
    /// is not a holiday is returned as it is.
    /// </summary>
    public DateTime RecursionHoliday(DateTime date, char symbol)
    {
        DateTime dt = date;
        DataSet ds = objLeaveApplicationEventData.HolidayRecursion(date);
        if (ds.Tables[0].Rows.Count > 0)
        {
            if (symbol == 'P')
            {
                dt = dt.AddDays(1);
            }
            else if (symbol == 'N')
            {
                dt = dt.AddDays(-1);
            }
            dt = RecursionHoliday(dt, symbol);
        }
        else if (dt.DayOfWeek == DayOfWeek.Sunday)
        {
            if (symbol == 'P')
            {
                dt = dt.AddDays(1);
            }
            else if (symbol == 'N')
            {
                dt = dt.AddDays(-1);
            }
            dt = RecursionHoliday(dt, symbol);
        }
        return dt;
    }
    #endregion

    #region DataRowNext and Previous
    /// <summary>
    /// Returns the row after index, or null when index is the last row or the table has a single
    /// row.
    /// </summary>
    public DataRow getNextRow(DataTable dt, int index)
    {
        if (dt.Rows.Count > 1)
        {
            if (dt.Rows.Count > (index + 1))
            {
                DataRow dr = dt.Rows[index + 1];
                return dr;
            }
            return null;
        }

        return null;
    }
    /// <summary>
    /// Returns the row before index only when index is the last row of a table with more than one
    /// row, otherwise null. Together with getNextRow, this pairs every row with exactly one
    /// neighbour.
    /// </summary>
    public DataRow getPreviousRow(DataTable dt, int index)
    {
        if (dt.Rows.Count > 1)
        {
            if (index == (dt.Rows.Count - 1))
            {
                DataRow dr = dt.Rows[index - 1];
                return dr;
            }
            return null;
        }
        else
            return null;
    }
    #endregion
    private string GetSelectedEmployee()
    {
        // Joins the texts of the selected Inform To entries with a comma and a space, the form
        // bindGridFirstTime splits again. It also enables the list only for the UP-WI intimation
        // type.
        string _selectedText = string.Empty;
        lstInformTo.Enabled = rbtnUPWI.Checked;
        for (int i = 0; i < lstInformTo.Items.Count; i++)
        {
            _selectedText = lstInformTo.Items[i].Selected ==
            true ? _selectedText + (_selectedText == string.Empty ? string.Empty : ", ") + lstInformTo.Items[i].Text : _selectedText;

        }
        return _selectedText;
    }
}
