using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessAccessLayer;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Net.Configuration;
using System.Net.Mail;
using System.Configuration;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Text;
using System.Net.Mime;
using System.Reflection;
using DevExpress.Web;
using System.Drawing;
using System.Collections.Generic;

/// <summary>
/// Page class for the bulk view; Page_Load calls Base.BasePage.Page_Load first, so anything the
/// base page sets up is available before the filters are read.
/// </summary>
public class Transactions_TA_UI_Transactions_LeaveSanctionViewForBulkApproval_Angler : Base.BasePage
{
    #region "Controls"

    protected Label lbl_Header;
    protected SiteMapPath site;
    protected Label lbl_IndicatesMandatoryFields;
    protected HiddenField hdnLeaveApplicationId;
    protected HtmlGenericControl divMandatory;
    protected Label lblSelectEmployee;
    protected HtmlGenericControl iframePopup;
    /// <summary>
    /// Carries the comma-separated LeaveApplication ids of the checked grid rows; every action
    /// handler tests it for emptiness before splitting it, because splitting an empty string yields
    /// one empty id that Convert.ToInt32 would reject.
    /// </summary>
    protected HiddenField hdnSelectRow;
    protected HiddenField hdnGetAllid;
    /// <summary>
    /// Column 0 holds the row checkbox and is hidden whenever no action is allowed; LoadStrings
    /// sets captions on columns 1 to 5 by index, so reordering grid columns in markup changes which
    /// caption each column receives.
    /// </summary>
    protected ASPxGridView gdLeaveSanctionView;
    protected Label lblRemarks;
    /// <summary>
    /// Text is required by Forward and Approve and limited to 1000 characters after single quotes
    /// are doubled; btnSave ignores it and records the fixed remark "Ok".
    /// </summary>
    protected TextBox txtRemarks;
    protected Label lblApprovalTO;
    /// <summary>
    /// Semicolon-separated extra To addresses that SendMail appends; if both this box and
    /// txtApprovalCC are empty and no authority address is found, the handlers mark the mail as not
    /// sent.
    /// </summary>
    protected TextBox txtApprovalTO;
    protected Button btnApprovalTO;
    protected HtmlGenericControl tdApprovalTo;
    protected Label lblApprovalCC;
    /// <summary>
    /// Semicolon-separated extra CC addresses added in SendMail; any entry that is also a To
    /// address is dropped by the duplicate filter there.
    /// </summary>
    protected TextBox txtApprovalCC;
    protected Button btnApprovalCC;
    protected HtmlGenericControl dvRemarks;
    protected LinkButton btnSave;
    protected LinkButton btnForward;
    protected LinkButton btnApprove;
    protected LinkButton btnBack;

    #endregion

    #region "Class Objects"

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Data access object used for almost every read and write on leave applications,
    /// conversations, closures and mail templates in this page.
    /// </summary>
    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// Result of the last grid query; bindLeaveSanctionDetails stores the same table in ViewState
    /// for SortGrid and in session for the handlers' column-count check.
    /// </summary>
    DataTable dtLeaveTransactionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    string strSwipeCardNo = string.Empty;
    string strEmployeeName = string.Empty;
    string strEmployeeCodeId = string.Empty;

    PermissionEventData objPermissionEventData = new PermissionEventData();
    /// <summary>
    /// Holds the application currently being processed; the parameterless SanctionViewDetails reads
    /// its first row, and btnSave refills it for every selected id.
    /// </summary>
    DataTable dtSanctionView = new DataTable();
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    DataSet dsEmailIdOfReportingTo = new DataSet();
    DataSet dsRecordsCount = new DataSet();
    /// <summary>
    /// Starts true on each request; set false when a mail send throws or no recipient address
    /// exists, and read by the handlers to choose between the saved and the "email not sent"
    /// alerts.
    /// </summary>
    bool checkEmail = true;
    /// <summary>
    /// Comma-separated employee codes whose applicant mail failed during btnSave, kept without
    /// duplicates and appended to the bulk alert text.
    /// </summary>
    string NotSendedEmployeeCodeId = "";
    DataSet ds_ReportingToSanctionAuthorityList = new DataSet();
    string Employee_Code_Id = string.Empty;

    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    /// <summary>
    /// HTML conversation table built by ControlCreation and inserted by SendMail at the
    /// &lt;&lt;divMailThread&gt;&gt; placeholder; it is assigned only when the conversation has
    /// rows.
    /// </summary>
    string strHtml = string.Empty; 
    string ChkBoxIDs = string.Empty;
    LeaveEventData objLeave = new LeaveEventData();

    DataTable dtLeaveavailedinMonth = new DataTable();
    string leaveType = string.Empty;
    string strTypeOfLeave = string.Empty;
    string intimationType = string.Empty;
    /// <summary>
    /// Set to "Yes" when the rows of one application start in different months; SendMail uses it to
    /// pick the template and the month placeholders, and the handlers clear it after each id.
    /// </summary>
    string strCrossDate = string.Empty;
    /// <summary>
    /// Days availed in the first (or only) month, read from LoadEmployeeLeaveAvailedinMonth row 0
    /// and shown in the mail together with strLeaveavailedinFirstMonthName.
    /// </summary>
    string strLeaveavailedinFirstMonth = string.Empty;
    /// <summary>
    /// Second-month values from row 1 of the same table; they are filled only in the cross-date
    /// case.
    /// </summary>
    string strLeaveavailedinSecondMonth = string.Empty;
    string strLeaveavailedinFirstMonthName = string.Empty;
    string strLeaveavailedinSecondMonthName = string.Empty;
    /// <summary>
    /// Month number, as text, of the first row's LeaveFrom; later rows are compared against it to
    /// detect a cross-month application, and it is reset after each processed id.
    /// </summary>
    string strMonthValue = string.Empty;
    string strLeaveStatus = string.Empty;
    string strLeaveAvailedYear = string.Empty;
    string strApprovalCC = string.Empty;
    org_levelsEventData getOrg = new org_levelsEventData();
    DataSet ds_getOrg = new DataSet();
    DataSet ds_LeaveSanctionSettings = new DataSet();
    DataTable dt_LeaveSettings = new DataTable();
    DataTable dt_ApprovalAuthority = new DataTable();
    DataSet dsDepartmentMailIds = new DataSet();
    string levelName = string.Empty;
    /// <summary>
    /// Leave details table rendered by buildPage for the current application and placed at
    /// &lt;&lt;divMailLeaveThread&gt;&gt; in SendMail.
    /// </summary>
    string strHtmlLeaveDetails = string.Empty;
    /// <summary>
    /// Guards the sanction update in btnApprove; it is set false only just before a failed borrow
    /// check returns, so the update line runs with it true in every path shown.
    /// </summary>
    bool boolChkLeave = true;

    #endregion
        
    #region "Class Variables"

    private string source_Language;
    private ResourceManager rm;
    private CultureInfo ci;
    private int vmonthValue;
    /// <summary>
    /// Start of the active year as "month/1/year", built in Page_Load and used when no From_Date
    /// filter was given.
    /// </summary>
    private string startDate;
    /// <summary>
    /// Set false by bindLeaveSanctionDetails when the query returns no rows.
    /// </summary>
    private bool checkRecordExists;
    /// <summary>
    /// Last day of the active year as "month/day/year", used when no To_Date filter was given.
    /// </summary>
    private string endDate;
    private string gstrDateFormat;
    /// <summary>
    /// Level filter from session or query string; the value "0" is turned into null before the
    /// query.
    /// </summary>
    private string LevelId;
    /// <summary>
    /// Holds the status filter in Page_Load and is then reused by the handlers as the new status of
    /// each processed application, so its value at any point depends on which step ran last.
    /// </summary>
    private string Status;
    private string From_Date;
    private string To_Date;
    private string StartMonth;
    private string EndMonth;
    private string StartYear;
    private string EndYear;
    private int intCount;
    private int LeaveApplication_Id;
    private int Employee_Id;
    private int LeaveTypeId;
    private string Remarks;
    private string strEmailIdSanctionAuthority;
    private string strEmailIdReportingTo;
    private string EmployeeName;
    private string EmployeeEamilId;
    private string strLeaveApplicationDate;
    private string strNoOfDays;
    private string Leave_FromDate;
    private string Leave_ToDate;
    private double NumberOfDays;
    private int intApproval;
    /// <summary>
    /// 1 when the login is the reporting person only, 2 when it is the sanction authority, 3 when
    /// both authorities are the same person and the login is neither; when the two ids differ and
    /// the login matches neither, it keeps its earlier value (0 on a fresh request).
    /// </summary>
    private int intAuthorityLevel;
    private int intFirstLevelAuthorityId;
    private int intSecondLevelAuthorityId;
    private string[] chkBoxIDs;
    private double dblLeaveAvailedYear;
    private int intLoginEmpId;
    /// <summary>
    /// Year bounds from GetYearsetting, stored as text and parsed again for GetLeaveSummary in the
    /// Forward and Approve handlers; they stay null when no year setting row exists.
    /// </summary>
    private string strYearSettingsFromdate;
    private string strYearSettingsTodate;
    private int gintCompanyId;
    /// <summary>
    /// Set to 1 or 2 in btnApprove alongside the new status; the conversation record uses
    /// ViewState["vsCommentsBy"] instead.
    /// </summary>
    private int intCommentsBy;
    /// <summary>
    /// Result of the license page check; on first load it selects which of two menu arguments is
    /// passed to objcls_Common.menu.
    /// </summary>
    private int payrollConfig;

    DataSet dsYear = new DataSet();

    #endregion
    DataSet dsLeaveConversation = new DataSet();
    
    #region "Page Events"
	/// <summary>
	/// Prepares the page on every request: base setup, license and menu, resources and captions,
	/// rights check, filter resolution, year bounds, grid binding, and on first load the visibility
	/// of the action controls; the order matters because binding needs the resolved filters and the
	/// visibility rules need the bound row count.
	/// </summary>
	protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        payrollConfig = objcls_Common.CheckPageExistsInLicense(185);

        if (!IsPostBack)
        {
            if (payrollConfig == 0)
            {
                objcls_Common.menu("LeaveTransaction", "248");
            }
            else
            {
                objcls_Common.menu("LeaveTransaction", "260");
            }
        }

        // Session["Session_ActiveLanguage"] must be set, or ToString throws; its value is the base
        // name of the resource set loaded from the App_GlobalResources assembly, and rm and ci are
        // used by every later caption, alert and mail label.
        source_Language = Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);

        // UserRights may call Response.Redirect, which ends the response, so nothing below runs
        // for a user without view rights.
        UserRights();

        #region "QueryString"

        // Each filter follows the same rule: a non-empty session value wins; otherwise the query
        // string value, or an empty string, is taken and written back to session so that
        // postbacks, sorting and paging reuse it until clearAllSession resets it.
        if (Session["levelId"] == string.Empty || Session["levelId"] == null)
        {
            if (Request.QueryString["LevelId"] != null)
            {
                LevelId = Request.QueryString["LevelId"].ToString();
                // The numeric LevelId from the query string is converted to Int16 and passed to
                // rptcommon.getNodes with "0", and the returned text becomes the level filter; a
                // non-numeric or too large value makes Convert.ToInt16 throw.
                LevelId = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString("0"));
            }
            else
            {
                LevelId = "";

            }

            Session["levelId"] = LevelId;
        }
        else
        {
            LevelId = Convert.ToString(Session["levelId"]);
        }

        if (Session["LeaveSanctionStatus"] == string.Empty || Session["LeaveSanctionStatus"] == null)
        {
            if (Request.QueryString["Status"] != null)
            {
                Status = Request.QueryString["Status"].ToString();

            }
            else
            {
                Status = "";

            }

            Session["LeaveSanctionStatus"] = Status;

        }
        else
        {
            Status = Convert.ToString(Session["LeaveSanctionStatus"]);
        }


        if (Session["strSwipeCardNo"] == string.Empty || Session["strSwipeCardNo"] == null)
        {
            if (Request.QueryString["strSwipeCardNo"] != null)
            {
                strSwipeCardNo = Request.QueryString["strSwipeCardNo"].ToString();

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


        if (Session["strEmployeeName"] == string.Empty || Session["strEmployeeName"] == null)
        {
            if (Request.QueryString["strEmployeeName"] != null)
            {
                strEmployeeName = Request.QueryString["strEmployeeName"].ToString();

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


        if (Session["strEmployeeCodeId"] == string.Empty || Session["strEmployeeCodeId"] == null)
        {
            if (Request.QueryString["strEmployeeCodeId"] != null)
            {
                strEmployeeCodeId = Request.QueryString["strEmployeeCodeId"].ToString();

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

        // Date format chosen for the user; it is used to convert the incoming date filters and to
        // format every date shown in the grid and the mails.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Same session-or-query pattern as above, but the session value is cleared to null by
        // clearAllSession rather than to an empty string.
        if (Session["LeaveFrom_Date"] == null || Session["LeaveFrom_Date"] == string.Empty)
        {
            if (Request.QueryString["From_Date"] != null)
            {
                From_Date = Request.QueryString["From_Date"].ToString();
            }
            else
            {
                From_Date = "";
            }

            Session["LeaveFrom_Date"] = From_Date;

        }
        else
        {
            From_Date = Convert.ToString(Session["LeaveFrom_Date"]);
        }
        if (Session["LeaveTo_Date"] == null || Session["LeaveTo_Date"] == string.Empty)
        {
            if (Request.QueryString["To_Date"] != null)
            {
                To_Date = Request.QueryString["To_Date"].ToString();
            }
            else
            {
                To_Date = "";
            }

            Session["LeaveTo_Date"] = To_Date;

        }
        else
        {
            To_Date = Convert.ToString(Session["LeaveTo_Date"]);
        }
        // Non-empty date filters are passed through objcls_Common.DateConvertion with the session
        // date format before querying; empty ones are filled from the year bounds further down.
        if (From_Date != "")
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }
        if (To_Date != "")
        {

            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);

        }



        #endregion

        #region "Year Settings"

        // When no year setting exists, a startup script alerts and moves the browser to the year
        // settings page, but server processing continues; strYearSettingsFromdate and
        // strYearSettingsTodate then stay null.
        dsYear = objcls_Common.GetYearsetting();

        if (dsYear.Tables[0].Rows.Count <= 0)
        {
            string presentview;
            presentview = "";
            presentview += "<script language='javascript'>";
            presentview = presentview + "alert('" + rm.GetString("Alert_DefineYearSettinginOrganizationSettings", ci) + "');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            presentview += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", presentview);
        }
        else
        {
            // The first row's FromDate and ToDate are kept as text for the leave summary computed
            // later in the Forward and Approve handlers.
            strYearSettingsFromdate = dsYear.Tables[0].Rows[0]["FromDate"].ToString();
            strYearSettingsTodate = dsYear.Tables[0].Rows[0]["ToDate"].ToString();
            dsYear.Dispose();
        }

        #endregion

        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
        // Without an active year setting, the page returns here: the grid is not bound and none of
        // the first-load visibility rules are applied.
        if (dsYearSetting.Tables[0].Rows.Count <= 0)
        {
            return;
        }



        StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
        StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
        vmonthValue = MonthValue(StartMonth);
        // Example: StartMonth "April" with StartYear Y gives "4/1/Y"; an unrecognised month name
        // gives month 0.
        startDate = vmonthValue + "/1/" + StartYear;

        EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
        EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
        vmonthValue = MonthValue(EndMonth);
        // The day is the month's length, so EndMonth "February" in a leap year gives "2/29/Y"; if
        // MonthValue returns 0 the day falls back to 31 and the text becomes "0/31/Y".
        endDate = vmonthValue + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;

        if (LevelId == "0")
        {
            LevelId = null;
        }
        // These normalisations act only on the field: bindLeaveSanctionDetails reads
        // Session["LeaveSanctionStatus"] directly, so they affect the Forward button and the
        // visibility checks below, not the query.
        if (Status == "-Select Status-")
        {
            Status = null;
        }
        else if (Status == "All")
        {
            Status = "All";
        }
        // Empty filters take the active year bounds, so the default view covers the whole active
        // year.
        if (From_Date == "")
        {
            From_Date = startDate;
        }
        if (To_Date == "")
        {
            To_Date = endDate;
        }
        // Runs on every request, so Forward stays disabled for as long as the Forwarded filter is
        // active.
        if (Status == "Forwarded")
        {
            btnForward.Enabled = false;
        }

        // Binding happens on every request, including postbacks and before the click handlers run,
        // so the handlers see the current grid and its VisibleRowCount.
        bindLeaveSanctionDetails();




        if (!IsPostBack)
        {
            // Clears the stored selection on first load so a fresh visit starts with no checked
            // rows.
            Session["LeaveChecked"] = null;
            dvRemarks.Visible = false;
            divMandatory.Visible = false;
            btnForward.Visible = false;
            btnApprove.Visible = false;

            int intemployee = Convert.ToInt32(Session["EmpAutoID"].ToString());
            DataSet dsemployee = new DataSet();
            DataSet dsemployee1 = new DataSet();
            // A positive first cell from CheckSanctioningPerson enables Approve; otherwise a
            // positive first cell from CheckReportingPerson enables Forward unless the filter is
            // Forwarded, and if neither applies the checkbox column is hidden.
            dsemployee = objPermissionEventData.CheckSanctioningPerson(intemployee);

            if ((dsemployee) != null && (dsemployee.Tables.Count > 0) && (dsemployee.Tables[0].Rows.Count > 0))
            {
                if (((dsemployee.Tables[0].Rows[0][0] != DBNull.Value)) && (Convert.ToInt16(dsemployee.Tables[0].Rows[0][0]) > 0))
                {
                    btnApprove.Visible = true;
                    dvRemarks.Visible = true;
                    divMandatory.Visible = true;
                }

                else
                {
                    btnApprove.Visible = false;
                    dsemployee1 = objPermissionEventData.CheckReportingPerson(intemployee);

                    // dsemployee1 is read without a table or row check, so CheckReportingPerson
                    // must always return at least one row here.
                    if ((dsemployee1.Tables[0].Rows[0][0] != DBNull.Value) && (Convert.ToInt16(dsemployee1.Tables[0].Rows[0][0]) > 0) && (Status != "Forwarded"))
                    {
                        btnForward.Visible = true;
                        dvRemarks.Visible = true;
                        divMandatory.Visible = true;
                    }
                    else
                    {
                        btnForward.Visible = false;
                        gdLeaveSanctionView.Columns[0].Visible = false;
                    }
                }

            }

            // With no rows there is nothing to act on, so every action control and the checkbox
            // column are hidden regardless of role.
            if (gdLeaveSanctionView.VisibleRowCount == 0)
            {
                dvRemarks.Visible = false;
                divMandatory.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdLeaveSanctionView.Columns[0].Visible = false;
            }

            // Together with the next check, actions remain available only for the Pending and
            // Forwarded filters; a null status, which "-Select Status-" becomes, also hides them.
            if (Status == "All" || Status == "Approved" || Status == "Rejected" || Status == "Resend" || Status == "Reply")
            {
                dvRemarks.Visible = false;
                divMandatory.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdLeaveSanctionView.Columns[0].Visible = false;
            }

            if ((Status != "Pending") && (Status != "Forwarded"))
            {
                dvRemarks.Visible = false;
                divMandatory.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdLeaveSanctionView.Columns[0].Visible = false;
            }

          
        }

       
    }
    #endregion


 
    #region "User Defined Functions"


    /// <summary>
    /// Builds the conversation history of the application in LeaveApplication_Id, so that field
    /// must be set first; it fills a three-column DataTable and a server Table with the same
    /// values, and only the DataTable is turned into HTML in strHtml by buildPage.
    /// </summary>
    private void ControlCreation()
    {
        DataTable dt = new DataTable();
        dt.TableName = "dtReplyResend";

        DataColumn col1 = new DataColumn("Date");
        DataColumn col2 = new DataColumn("Comments By");
        DataColumn col3 = new DataColumn("Comments");
        dt.Columns.Add(col1);
        dt.Columns.Add(col2);
        dt.Columns.Add(col3);

        // Tables[0] is read without a count check, so GetLeaveConversation must return at least
        // one table.
        dsLeaveConversation = objLeaveApplicationEventData.GetLeaveConversation(LeaveApplication_Id);


        if (dsLeaveConversation.Tables[0].Rows.Count > 0)
        {
            DataRow newRow;
            //HTML
            Table tblReplyResendHTML = new Table();
            tblReplyResendHTML.BorderWidth = 1;
            tblReplyResendHTML.BorderColor = Color.White;
            tblReplyResendHTML.CellPadding = 5;
            tblReplyResendHTML.CellSpacing = 0;

            tblReplyResendHTML.Width = Unit.Pixel(720);
            tblReplyResendHTML.CssClass = "td";

            tblReplyResendHTML.Attributes.Add("border", "1");

            TableHeaderRow myRowsHeading = new TableHeaderRow();
            TableHeaderCell headingCellDate = new TableHeaderCell();
            headingCellDate.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            headingCellDate.Width = 120;
            headingCellDate.HorizontalAlign = HorizontalAlign.Left;
            myRowsHeading.Cells.Add(headingCellDate);
            TableHeaderCell headingCellCommentsBy = new TableHeaderCell();
            headingCellCommentsBy.Width = 100;
            headingCellCommentsBy.Text = rm.GetString("leaveConversationHeading1", ci);
            headingCellCommentsBy.HorizontalAlign = HorizontalAlign.Left;
            myRowsHeading.Cells.Add(headingCellCommentsBy);
            TableHeaderCell headingCellComments = new TableHeaderCell();
            headingCellComments.Text = rm.GetString("leaveConversationHeading2", ci);
            headingCellComments.Width = 500;
            headingCellComments.HorizontalAlign = HorizontalAlign.Left;
            myRowsHeading.Cells.Add(headingCellComments);
            tblReplyResendHTML.Rows.Add(myRowsHeading);

           
            if (dsLeaveConversation != null && dsLeaveConversation.Tables.Count > 0 && dsLeaveConversation.Tables[0].Rows.Count > 0)
            {
                int i = 0;
                foreach (DataRow myDataRow in dsLeaveConversation.Tables[0].Rows)
                {
                    newRow = dt.NewRow();
                    //HTML
                    TableRow myRows = new TableRow();
                    TableCell cellDate = new TableCell();
                    Label lblDate = new Label();


                    cellDate.BorderWidth = 1;
                    cellDate.BorderColor = Color.White;
                    lblDate.ID = "lblLeaveConversationRepliedOn" + i;
                    // Date and time are formatted separately with the session MDateFormat and
                    // MTimeFormat and joined by a space.
                    lblDate.Text = Convert.ToDateTime(myDataRow["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(myDataRow["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    //emailbody
                    newRow["Date"] = Convert.ToDateTime(myDataRow["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(myDataRow["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());


                    //HTML
                    cellDate.Controls.Add(lblDate);
                    myRows.Cells.Add(cellDate);

                    TableCell cellCommentsByUser = new TableCell();
                    Label lblCommentsByUser = new Label();

                    cellCommentsByUser.BorderWidth = 1;
                    cellCommentsByUser.BorderColor = Color.White;
                    lblCommentsByUser.ID = "lblLeaveConversationCommentsBy" + i;
                    // Each of the values 0 to 3 resolves the name from Emp_Id the same way; any
                    // other value leaves the label empty and the "Comments By" column unset.
                    if (myDataRow["CommentsBy"].ToString() == "0")
                    {
                        lblCommentsByUser.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(myDataRow["Emp_Id"].ToString()));
                        newRow["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(myDataRow["Emp_Id"].ToString()));
                    }
                    else if (myDataRow["CommentsBy"].ToString() == "1")
                    {
                        lblCommentsByUser.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(myDataRow["Emp_Id"].ToString()));
                        newRow["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(myDataRow["Emp_Id"].ToString()));
                    }
                    else if (myDataRow["CommentsBy"].ToString() == "2")
                    {
                        lblCommentsByUser.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(myDataRow["Emp_Id"].ToString()));
                        newRow["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(myDataRow["Emp_Id"].ToString()));
                    }
                    else if (myDataRow["CommentsBy"].ToString() == "3")
                    {
                        lblCommentsByUser.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(myDataRow["Emp_Id"].ToString()));
                        newRow["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(myDataRow["Emp_Id"].ToString()));

                    }
                    cellCommentsByUser.Controls.Add(lblCommentsByUser);
                    myRows.Cells.Add(cellCommentsByUser);

                    TableCell cellComments = new TableCell();
                    Label lblComments = new Label();

                    cellComments.BorderWidth = 1;
                    cellComments.BorderColor = Color.White;
                    lblComments.ID = "lblLeaveConversationComments" + i;
                    // The label text is HTML-encoded, while the DataTable used for the mail keeps
                    // the comment as stored.
                    lblComments.Text = HttpUtility.HtmlEncode(myDataRow["Comments"].ToString());
                    newRow["Comments"] = myDataRow["Comments"].ToString();
                    cellComments.Controls.Add(lblComments);
                    myRows.Cells.Add(cellComments);

                    tblReplyResendHTML.Rows.Add(myRows);
                    i++;
                    // Employee Email Details Table

                    
                    dt.Rows.Add(newRow);

                }
            }

        }

        // strHtml is assigned only when the conversation has rows, so an application without
        // history does not overwrite it.
        if (dsLeaveConversation.Tables[0].Rows.Count > 0)
        {
            //build the page.
            strHtml = buildPage("ReplyResend", dt);
        }


    }

    /// <summary>
    /// Returns a complete HTML document with a title, inline styles, a header row of the table's
    /// column names and one row per data row; for example, the three-column conversation table with
    /// two rows yields one header row of three cells and two body rows, and an empty table yields
    /// only the header.
    /// </summary>
    public string buildPage(String strPageTitle, DataTable myDT)
    {
        StringBuilder sb = new StringBuilder();
        //start building the html string.
        sb.Append("<html>");
        sb.Append("<head>");
        sb.Append("<title>");
        sb.Append(strPageTitle);
        sb.Append("</title>");
        //style for the html page.
        sb.Append("<style type='text/css'>");
        sb.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        sb.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        sb.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        sb.Append("</style>");
        //end style.
        sb.Append("</head>");

        //start body.
        sb.Append("<body>");
        //Start table.

        
        sb.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");
            //start table heading.
        sb.Append("  <tr bgcolor='#003466'>");
        //start building the columns.
        foreach (DataColumn column in myDT.Columns)
        {
            // The column name itself becomes the header text, which is why the handlers rename
            // columns ("Leave Category", "No. of Days") before calling this method.
            sb.Append("<td>" + "<span class='Header'>" + column.ColumnName + "</span></td>");
        }
        //end building the columns.
        sb.Append("  </tr>");
        //end table heading.
        //start table body.
        
        //start building the rows.
        int i = 0;
        int j = 0;
        // Both branches of the row test and of the column test emit the same markup, so every body
        // row and cell is written identically.
        foreach (DataRow dr in myDT.Rows)
        {
            i = 0;
            if (j % 2 == 0)
            {
                sb.Append("  <tr>");
            }
            else
            {
                sb.Append("  <tr>");
            }
            foreach (DataColumn myColumn in myDT.Columns)
            {
                if (i == 2)
                {
                    sb.Append("<td>" + "<font face='Arial' size='2'>" + dr[myColumn.ColumnName].ToString() + "</font></td>");
                }
                else
                {
                    sb.Append("<td>" + "<font face='Arial' size='2'>" + dr[myColumn.ColumnName].ToString() + "</font></td>");
                }
                i++;
            }
            //end building the colmns.
            sb.Append("  </tr>");
            j++;
        }
        //end building the rows.
        //end table body.
        //end table.
        sb.Append("</table>");
        //end body.
        sb.Append("</body>");
        sb.Append("</html>");
        return sb.ToString();
    }
    /// <summary>
    /// Splits a semicolon list into entries without trimming; "a;b" gives two entries, while a
    /// trailing ";" yields an empty entry that makes new MailAddress throw in the caller.
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string[] strCCTo = CCTo.Split(';');
        return strCCTo;
    }

    /// <summary>
    /// Builds and sends the status mail for one application using the current instance state
    /// (strCrossDate, month values, strHtml, strHtmlLeaveDetails) and ViewState keys
    /// "Employee_code_Id" and "vwReason"; sender and recipients depend on whether the login is the
    /// second-level authority, the first-level authority or neither, and on Status, and any
    /// exception only sets checkEmail false.
    /// </summary>
    private void SendMail(int FirstLevelAuthorityId, int SecondLevelAuthorityId, string FirstLevelAuthorityEmailId, string SecondLevelAuthorityEmailId, string ApplicantEmailId, string EmployeeCodeId, string EmployeeName, string Status, string Remarks, string LeaveApplicationDate, string NoOfDays, string strLeaveType, string levelName, string ApprovalCC, string IntimationType)
    {
        try
        {
            string strURLLink = Request.UrlReferrer.ToString();

            int lastIndex = strURLLink.LastIndexOf('/');

            strURLLink = strURLLink.Substring(0, lastIndex - 1);
            lastIndex = strURLLink.LastIndexOf('/');
            strURLLink = strURLLink.Substring(0, lastIndex + 1);



            string[] data1 = strURLLink.Split('/');
            string data2 = string.Empty;
            data2 = ConfigurationManager.AppSettings["ServerIP"].ToString();


            strURLLink = strURLLink.Replace(data1[2].ToString(), data2);
            MailMessage mailMessageLeaveSanction = new MailMessage();

            SmtpClient SMTPClientLeaveSanctionView = new SmtpClient();

            System.Net.Mime.ContentType ctype = new System.Net.Mime.ContentType("text/plain");
            System.Net.Mime.ContentType htmlType = new System.Net.Mime.ContentType("text/html");




            string messageLeaveSanction;

            DataTable dtForwarded = new DataTable();

            // ViewState["Employee_code_Id"] is set by SanctionViewDetails, which the handlers call
            // before reaching this method; despite its name, this variable holds the employee
            // code.
            string StrApproverEmailId = this.ViewState["Employee_code_Id"].ToString();
            string TemplateName = string.Empty;

            // Cross-month applications use a separate template whose two-month placeholders are
            // filled further down.
            if (strCrossDate == "Yes")
            {
                TemplateName = "Forwarded CrossDate Leave Application Sanction";
            }
            else
            {
                TemplateName = "Forwarded Leave Application Sanction";
            }
            dtForwarded = objLeaveApplicationEventData.GetEmailScripts(TemplateName);

            // The template's first row is read without a check, so a missing template throws and
            // is reported as an unsent mail.
            messageLeaveSanction = dtForwarded.Rows[0]["ScriptText"].ToString();

            #region "Mail Id Assigning"

            mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(ConfigurationManager.AppSettings.Get("FromId"));

            #region "SecondLevelAuthority Login"

            int count = 0;
            string strCCTo = string.Empty;

            // The login's employee id decides the branch; when both authority ids are equal and
            // match the login, the second-level branch is taken first.
            count = Convert.ToInt32(Session["EmpAutoId"]);

            // For the second-level authority, each listed status gives the same routing: sent from
            // the authority's address to the applicant with the first-level authority in CC.
            if (count == SecondLevelAuthorityId)
            {
                if (Status == "Pending")
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(SecondLevelAuthorityEmailId);
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                    strCCTo = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Rejected")
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(SecondLevelAuthorityEmailId);
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                    strCCTo = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Approved")
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(SecondLevelAuthorityEmailId);
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                    strCCTo = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Resend")
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(SecondLevelAuthorityEmailId);
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                    strCCTo = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Forwarded")
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(SecondLevelAuthorityEmailId);
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                    strCCTo = FirstLevelAuthorityEmailId;
                }

            }
            #endregion


            #region "First Login"

            else if (count == FirstLevelAuthorityId)
            {
                // A first-level login forwarding sends to the second-level authority with the
                // applicant in CC; for Resend and Rejected only the applicant is addressed, and
                // for other statuses such as Approved no recipient is added here.
                if (Status == "Forwarded")
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(FirstLevelAuthorityEmailId);
                    mailMessageLeaveSanction.To.Add(new MailAddress(SecondLevelAuthorityEmailId));
                    strCCTo = ApplicantEmailId;


                }
                else if (Status == "Resend")
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(FirstLevelAuthorityEmailId);
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                }
                else if (Status == "Rejected")
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(FirstLevelAuthorityEmailId);
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                }
            }
            // login person is neither the reporting nor the sanctioning authority
            else
            {
                // When the login is neither authority, recipients depend on Status and the sender
                // is the login's own address if known, otherwise the FromId setting.
                if (Status == "Pending" || Status == "Rejected")
                {
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                    strCCTo = FirstLevelAuthorityEmailId;
                }
                else if (Status == "Forwarded")
                {
                    mailMessageLeaveSanction.To.Add(new MailAddress(SecondLevelAuthorityEmailId));
                    strCCTo = FirstLevelAuthorityEmailId + ";" + ApplicantEmailId;
                }
                else if (Status == "Approved")
                {
                    
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                    strCCTo = SecondLevelAuthorityEmailId + ";" + FirstLevelAuthorityEmailId;
                }
                else if (Status == "Resend")
                {
                    mailMessageLeaveSanction.To.Add(new MailAddress(ApplicantEmailId));
                    strCCTo = SecondLevelAuthorityEmailId + ";" + FirstLevelAuthorityEmailId;
                }

                if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(Session["loginEmailId"].ToString());
                }
                else
                {
                    mailMessageLeaveSanction.From = new System.Net.Mail.MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                }

            }

            #endregion

            #region "HR Email"
            // For approvals the CC group addresses come from GetCCEmailIds with the levelid and
            // DesignationID of Session["dtSanctionView"]; only btnApprove stores that session
            // table, and only btnApprove produces Approved status in the paths shown.
            if (Status == "Approved")
            {
                DataSet dsCCEmailIds = new DataSet();

                dtSanctionView = (DataTable)Session["dtSanctionView"];

                dsCCEmailIds = objCCGroup.GetCCEmailIds(Convert.ToInt16(dtSanctionView.Rows[0]["levelid"].ToString()), Convert.ToInt16(dtSanctionView.Rows[0]["DesignationID"].ToString()), "O");

                if (dsCCEmailIds != null && dsCCEmailIds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow Dr in dsCCEmailIds.Tables[0].Rows)
                    {
                        MailAddressCollection cc = mailMessageLeaveSanction.CC;

                        // Empty group entries are skipped because new MailAddress rejects an empty
                        // string.
                        if (Dr["EmailId"].ToString() != string.Empty)
                        {
                            MailAddress m = new MailAddress(Dr["EmailId"].ToString());
                            cc.Add(m);
                        }
                    }
                }
            }
            #endregion

            // Get Leave Summary for current year
            string strLeaveSummary = string.Empty;

            if (Convert.ToString(StrApproverEmailId) != string.Empty)
            {

                // The leave summary is requested with the employee code and mode "M"; the first
                // cell of the first row is used, or an empty string when nothing comes back.
                DataSet dsLeaveSummary = objLeaveApplicationEventData.GetPreviousLeaveDetails(0, StrApproverEmailId, "M");

                strLeaveSummary = dsLeaveSummary.Tables.Count > 0 ? dsLeaveSummary.Tables[0].Rows.Count > 0 ? Convert.ToString(dsLeaveSummary.Tables[0].Rows[0][0]) : string.Empty : string.Empty;
            }

            // strCCTo can hold several addresses joined by ";" from the routing branches above, so
            // it is split before adding.
            if (strCCTo != string.Empty)
            {
                string[] strCCToList = SplitCCTo(strCCTo);
                MailAddressCollection ccList = mailMessageLeaveSanction.CC;
                for (int i = 0; i < strCCToList.Length; i++)
                {
                    ccList.Add(new MailAddress(strCCToList[i]));
                }
            }

            string strApprovalToIds = txtApprovalTO.Text;
            string strApprovalCCIds = txtApprovalCC.Text;

            // Addresses typed into the page's To and CC boxes are added on top of the computed
            // recipients.
            if (strApprovalToIds != string.Empty)
            {
                string[] strApprovalToList = SplitCCTo(strApprovalToIds);
                MailAddressCollection toList = mailMessageLeaveSanction.To;
                for (int i = 0; i < strApprovalToList.Length; i++)
                {
                    toList.Add(new MailAddress(strApprovalToList[i]));
                }
            }

            if (strApprovalCCIds != string.Empty)
            {
                string[] strApprovalCCList = SplitCCTo(strApprovalCCIds);
                MailAddressCollection approvalCCList = mailMessageLeaveSanction.CC;
                for (int i = 0; i < strApprovalCCList.Length; i++)
                {
                    approvalCCList.Add(new MailAddress(strApprovalCCList[i]));
                }
            }

            // Remove duplicate mail ids
            Hashtable htToMailIds = new Hashtable();
            Hashtable htCCMailIds = new Hashtable();
            int toIndex = 0;
            int ccIndex = 0;

            foreach (MailAddress toAddress in mailMessageLeaveSanction.To)
            {
                if (!htToMailIds.ContainsValue(toAddress))
                {
                    htToMailIds.Add(toIndex++, toAddress);
                }
            }
            foreach (MailAddress ccAddress in mailMessageLeaveSanction.CC)
            {
                if (!htCCMailIds.ContainsValue(ccAddress) && !htToMailIds.ContainsValue(ccAddress))
                {
                    htCCMailIds.Add(ccIndex++, ccAddress);
                }
            }

            // The lists are rebuilt from the hashtables, whose enumeration order is not
            // guaranteed, so recipients may come back in a different order than they were added.
            mailMessageLeaveSanction.To.Clear();
            mailMessageLeaveSanction.CC.Clear();

            foreach (DictionaryEntry toEntry in htToMailIds)
            {
                mailMessageLeaveSanction.To.Add(toEntry.Value.ToString());
            }
            foreach (DictionaryEntry ccEntry in htCCMailIds)
            {
                mailMessageLeaveSanction.CC.Add(ccEntry.Value.ToString());
            }

            // Only the code "P" is expanded to "Planned"; any other intimation code appears in the
            // subject as stored.
            if (IntimationType == "P")
            {
                IntimationType = "Planned";
            }

            // Subject joins a fixed prefix, level name, employee name with code, "Leave - " plus
            // status, and the intimation text, separated by " | ".
            mailMessageLeaveSanction.Subject = "TimeCheck : " + levelName + " | " + EmployeeName + " - " + StrApproverEmailId + " | Leave  - " + Status + " | " + IntimationType;

            // Each <<label>> placeholder gets localized text from rm, and the matching value
            // placeholder gets the data; placeholders missing from the template are left
            // unchanged.
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<EmployeeId>>", StrApproverEmailId);
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<EmployeeName>>", EmployeeName);

            messageLeaveSanction = messageLeaveSanction.Replace("<<lblDepartment>>", "Department");
            messageLeaveSanction = messageLeaveSanction.Replace("<<Department>>", levelName);

            // Single-month templates use <<NoOfLeaveAvailedMonth>>, while cross-month templates
            // have separate first and second month placeholders.
            if (strCrossDate != "Yes")
            {
                messageLeaveSanction = messageLeaveSanction.Replace("<<NoOfLeaveAvailedMonth>>", strLeaveavailedinFirstMonth);
                messageLeaveSanction = messageLeaveSanction.Replace("<<lblNoOfLeaveAvailedMonth>>", "Leave availed in " + strLeaveavailedinFirstMonthName);
            }
            else
            {
                messageLeaveSanction = messageLeaveSanction.Replace("<<NoOfLeaveAvailedInFirstMonth>>", strLeaveavailedinFirstMonth);
                messageLeaveSanction = messageLeaveSanction.Replace("<<lblNoOfLeaveAvailedinFirstMonth>>", "Leave availed in " + strLeaveavailedinFirstMonthName);

                messageLeaveSanction = messageLeaveSanction.Replace("<<NoOfLeaveAvailedinsecondMonth>>", strLeaveavailedinSecondMonth);
                messageLeaveSanction = messageLeaveSanction.Replace("<<lblNoOfLeaveAvailedinsecondMonth>>", "Leave availed in " + strLeaveavailedinSecondMonthName);
            }
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
            // The application date text is parsed with the current culture and then re-formatted
            // with the session date format.
            DateTime applicationDate = Convert.ToDateTime(LeaveApplicationDate);

            messageLeaveSanction = messageLeaveSanction.Replace("<<ApplicationDate>>", applicationDate.ToString(Session["MDateFormat"].ToString()));

            messageLeaveSanction = messageLeaveSanction.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<LeaveType>>", strLeaveType);
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<NumberDaysApplied>>", NoOfDays);
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            messageLeaveSanction = messageLeaveSanction.Replace("<<Status>>", Status);
            messageLeaveSanction = messageLeaveSanction.Replace("<<lblReason>>", "Reason");
            // ViewState["vwReason"] is filled by the calling handler from the application's Reason
            // column; without it ToString throws and the mail is reported as unsent.
            messageLeaveSanction = messageLeaveSanction.Replace("<<Reason>>", this.ViewState["vwReason"].ToString());

            messageLeaveSanction = messageLeaveSanction.Replace("<<divMailLeaveThread>>", strHtmlLeaveDetails);
            messageLeaveSanction = messageLeaveSanction.Replace("<<divLeaveThread>>", strLeaveSummary);
            messageLeaveSanction = messageLeaveSanction.Replace("<<divMailThread>>", strHtml);

            // Only forwarded mails get the approval link, built from the ServerIP setting and the
            // modify page path with this application's id; for other statuses the exact anchor
            // markup is removed, so a template with a differently written anchor keeps it.
            if (Status == "Forwarded")
            {
                string Version = "1";
                messageLeaveSanction = messageLeaveSanction.Replace("<<LinkData>>", data2 + "Transactions/TA_UI_Transactions_LeaveSanctionModify_Angler.aspx?LeaveApplication_Id=" + LeaveApplication_Id + "&" + "LevelId" + "=" + Version + "&" + "ApprovalType=Leave&" + "Status=All&" + "From_Date" + "=" + "" + "&" + "To_Date" + "=" + "" + "&" + "strSwipeCardNo=" + "" + "&" + "strEmployeeName=" + "" + "&" + "strEmployeeCodeId=" + "" + "&Angler=1");
            }
            else
            {
                string linkFinder = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval</a></font>";
                messageLeaveSanction = messageLeaveSanction.Replace(linkFinder, string.Empty);
            }

            mailMessageLeaveSanction.Body = messageLeaveSanction;

            // Delivery is handed to objcls_Common.SendMail with the fully built message.
            objcls_Common.SendMail(mailMessageLeaveSanction);
            #endregion
        }
        catch
        {
            // Every failure in building or sending ends here; the exception is not rethrown, and
            // the caller only sees checkEmail set to false.
            checkEmail = false;
        }
    }

    /// <summary>
    /// Rebinds the grid from the table stored in ViewState["DataLeaveSanction"] by
    /// bindLeaveSanctionDetails, sorted through a DataView; column "X" with order "Desc" becomes
    /// the sort text "X Desc".
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dt = new DataTable();
        DataView dv = new DataView();
        dt = (DataTable)ViewState["DataLeaveSanction"];
        dv.Table = dt;
        dv.Sort = SortColumn + " " + SortOrder;
        gdLeaveSanctionView.DataSource = dv;
        gdLeaveSanctionView.DataBind();

        
    }

    /// <summary>
    /// Event handler for a label: replaces its text with the localized "no records" message.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {

        Label lbl = (Label)sender;
        lbl.Text = rm.GetString("Alert_Norecordsfound", ci);


    }

    /// <summary>
    /// Applies localized captions and button texts; the leading non-breaking spaces in button texts
    /// pad them in the rendered link buttons.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("Menu_Transactions_LeaveSanction", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        gdLeaveSanctionView.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);
        gdLeaveSanctionView.Columns[2].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gdLeaveSanctionView.Columns[3].Caption = rm.GetString("Report_Duration", ci);
        gdLeaveSanctionView.Columns[4].Caption = rm.GetString("Type_Of_Leave", ci);
        gdLeaveSanctionView.Columns[4].CellStyle.ForeColor = ColorTranslator.FromHtml("#5D5D5D");
        gdLeaveSanctionView.Columns[5].Caption = rm.GetString("email_Status", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnForward.Text = "&nbsp;&nbsp;" + rm.GetString("Sanction_Forward", ci);
        btnApprove.Text = "&nbsp;&nbsp;" + rm.GetString("Sanction_Approve", ci);

    }

    /// <summary>
    /// Maps English full month names, case-sensitive, to 1 to 12; "march" or an abbreviation
    /// returns 0, which Page_Load then treats as an invalid month when building endDate.
    /// </summary>
    public int MonthValue(string monthName)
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
    /// Checks view rights for the user group with checkRights and sends the user to the
    /// transactions landing page when no row comes back.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(260, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }


    /// <summary>
    /// Chooses the query by role: SuperAdmin or special-rights users get
    /// GetLeaveSanctionDetailsForSuperAdmin, everyone else gets GetLeaveSanctionDetails scoped to
    /// their EmpAutoId; both paths store the table for sorting and the row count in session.
    /// </summary>
    public void bindLeaveSanctionDetails()
    {
        // HasSpecialRights is only read when the group is not SuperAdmin, and it must then be
        // present in session or ToString throws.
        if (Session["UserGroupName"].ToString() == "SuperAdmin" || Session["HasSpecialRights"].ToString() == "True")
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetailsForSuperAdmin(LevelId, Session["LeaveSanctionStatus"].ToString(), From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Session["UserGroupName"].ToString(), Convert.ToInt16(Session["parentLevelId"]));
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            this.ViewState["DataLeaveSanction"] = dtLeaveTransactionView;
            Session["TotalLeaveApplication_Id"] = dtLeaveTransactionView.Rows.Count;
            gdLeaveSanctionView.DataBind();
            if (dtLeaveTransactionView.Rows.Count == 0)
            {
                checkRecordExists = false;
            }
        }


        else
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), Convert.ToString(LevelId), Convert.ToString(Session["LeaveSanctionStatus"]), From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(Session["parentLevelId"]));
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            this.ViewState["DataLeaveSanction"] = dtLeaveTransactionView;
            Session["TotalLeaveApplication_Id"] = dtLeaveTransactionView.Rows.Count;
            gdLeaveSanctionView.DataBind();
            if (dtLeaveTransactionView.Rows.Count == 0)
            {
                checkRecordExists = false;
            }
        }

        // Session["vSLeaveDetails"] is what the Forward and Approve handlers compare column counts
        // against before reshaping their leave details table.
        Session["vSLeaveDetails"] = (DataTable)gdLeaveSanctionView.DataSource;
    }

    /// <summary>
    /// Resets every filter kept in session, so the next visit reads filters from the query string
    /// again; empty strings and nulls both count as unset in Page_Load.
    /// </summary>
    public void clearAllSession()
    {
        Session["levelId"] = string.Empty;
        Session["LeaveSanctionStatus"] = string.Empty;
        Session["strSwipeCardNo"] = string.Empty;
        Session["strEmployeeName"] = string.Empty;
        Session["strEmployeeCodeId"] = string.Empty;
        Session["LeaveFrom_Date"] = null;
        Session["LeaveTo_Date"] = null;


    }


    /// <summary>
    /// Reads the code, load-time status and borrow flag from the already loaded dtSanctionView;
    /// unlike the overload, it does not set ViewState["LeaveType"].
    /// </summary>
    private void SanctionViewDetails()
    {
        this.ViewState["Employee_code_Id"] = dtSanctionView.Rows[0]["Employee_code_Id"].ToString();
        this.ViewState["StatusOnLoad"] = dtSanctionView.Rows[0]["Status"].ToString();
        this.ViewState["StatusBorrow"] = dtSanctionView.Rows[0]["IsBorrow"].ToString();


    }


    /// <summary>
    /// Loads the application itself and stores code, status on load, borrow flag and leave type in
    /// ViewState; the closure checks compare "StatusOnLoad" with the new status, and SendMail reads
    /// "Employee_code_Id".
    /// </summary>
    private void SanctionViewDetails(int LeaveApplication_Id)
    {
        dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);

        this.ViewState["Employee_code_Id"] = dtSanctionView.Rows[0]["Employee_code_Id"].ToString();
        this.ViewState["StatusOnLoad"] = dtSanctionView.Rows[0]["Status"].ToString();
        this.ViewState["StatusBorrow"] = dtSanctionView.Rows[0]["IsBorrow"].ToString();
        this.ViewState["LeaveType"] = dtSanctionView.Rows[0]["LeaveType"].ToString();

    }


    /// <summary>
    /// Sends the applicant the fixed "sanction by reporting person" template; it localizes the
    /// leave type, picks sender and recipients from the login's address, fills the placeholders and
    /// sends through a new SmtpClient, and on failure records the mail through
    /// InsertLeaveApplicationDetailsInEmailTrigger.
    /// </summary>
    private void SendMailToApplicant(string EmployeeEamilId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string EmployeeName, string Status, string Remarks, string LeaveApplicationDate, string NoOfDays, string strLeaveType, string FromDate, string Todate, string FromSession, string ToSession)
    {
        MailMessage mailMessage = new MailMessage();
        SmtpClient SMTPClient = new SmtpClient();
        System.Net.Mime.ContentType ctype = new System.Net.Mime.ContentType("text/plain");
        System.Net.Mime.ContentType htmlType = new System.Net.Mime.ContentType("text/html");
        AlternateView bodyView = null;
        string message;

        DataTable dt = new DataTable();

        string strFromEMailID = string.Empty;

        try
        {
            #region "Leave Localization"

            // Exact names are matched before substring names, and the first match wins; "LOP
            // Leave" only has "LOP" replaced, and "Casual Leave" becomes "Casual " followed by the
            // localized word for Leave.
            if (strLeaveType == "Restricted Holiday")
            {
                strLeaveType = rm.GetString("Holiday_RestrictedHoliday", ci);
            }
            else if (strLeaveType == "Comp Off")
            {
                strLeaveType = rm.GetString("Caption_CompOff", ci);
            }
            else if (strLeaveType.Contains("LOP"))
            {
                strLeaveType = strLeaveType.Replace("LOP", rm.GetString("lbl_LOP", ci));
            }
            else if (strLeaveType == "ESI")
            {
                strLeaveType = rm.GetString("Caption_ESI", ci);
            }
            else if (strLeaveType.Contains("Leave"))
            {
                strLeaveType = strLeaveType.Replace("Leave", rm.GetString("LeaveApplication_Leave", ci));
            }

            #endregion

            string TemplateName = "Leave Application Sanction By Reporting to Person";


            dt = objLeaveApplicationEventData.GetEmailScripts(TemplateName);

            message = dt.Rows[0]["ScriptText"].ToString();

            string StrApproverEmailId = this.ViewState["Employee_code_Id"].ToString();

            // The sender is the login's own address when session has one, otherwise the FromId
            // setting; strFromEMailID keeps the same value for the failure record.
            if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
            {
                mailMessage.From = new System.Net.Mail.MailAddress(Convert.ToString(Session["loginEmailId"]));

                strFromEMailID = Convert.ToString(Session["loginEmailId"]);
            }
            else
            {
                mailMessage.From = new System.Net.Mail.MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                strFromEMailID = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
            }



            if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
            {

                // With distinct authority addresses and a non-forwarded status, a login matching
                // the sanction authority mails the employee with the reporting person in CC, and a
                // login matching the reporting person mails only the employee.
                if (strEmailIdSanctionAuthority != strEmailIdReportingTo)//both are diff mail ids then need to send email to emlpoyee and other concern persons
                {
                    if (Status != "Forwarded")
                    {
                        if (Session["loginEmailId"].ToString() == strEmailIdSanctionAuthority)//if login person from leave sanction authority
                        {
                            if (EmployeeEamilId != string.Empty)//email id specified to the employee
                            {
                                mailMessage.To.Add(new MailAddress(EmployeeEamilId));
                            }
                            if (strEmailIdReportingTo != string.Empty)//email id specified to the reporting person
                            {
                                mailMessage.CC.Add(new MailAddress(strEmailIdReportingTo));
                            }
                        }
                        if (Session["loginEmailId"].ToString() == strEmailIdReportingTo)
                        {
                            if (EmployeeEamilId != string.Empty)
                            {
                                mailMessage.To.Add(new MailAddress(EmployeeEamilId));
                            }
                        }

                    }
                }
                else//both are same mail id then only send to employee
                {
                    if (Status != "Forwarded")
                    {
                        if (EmployeeEamilId != string.Empty)
                        {
                            mailMessage.To.Add(new MailAddress(EmployeeEamilId));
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
                        mailMessage.To.Add(new MailAddress(EmployeeEamilId));
                    }
                }
            }
            // The status shown is always the localized Approved text, whatever value was passed
            // in.
            Status = (rm.GetString("btn_Approved", ci));

            mailMessage.Subject = (rm.GetString("email_YourLeaveApplicationFor", ci)) + " -  | " + Status;

            message = message.Replace("<<lblLeaveApplicationForm>>", (rm.GetString("email_LeaveApplicationForm", ci)));
            message = message.Replace("<<lblEmployeeId>>", (rm.GetString("email_EmployeeId", ci)));
            message = message.Replace("<<EmployeeId>>", StrApproverEmailId);
            message = message.Replace("<<lblEmployeeName>>", (rm.GetString("email_EmployeeName", ci)));
            message = message.Replace("<<EmployeeName>>", EmployeeName);
            message = message.Replace("<<lblApplicationDate>>", (rm.GetString("email_LeaveApplicationDate", ci)));
            message = message.Replace("<<ApplicationDate>>", LeaveApplicationDate);
            message = message.Replace("<<lblLeaveType>>", (rm.GetString("lbl_leavetype", ci)));

            message = message.Replace("<<LeaveType>>", strLeaveType);
            message = message.Replace("<<lblLeaveDate>>", (rm.GetString("email_LeaveDate", ci)));
            message = message.Replace("<<lblFromDate>>", (rm.GetString("email_FromDate", ci)));
            message = message.Replace("<<FromDate>>", FromDate);
            message = message.Replace("<<lblToDate>>", (rm.GetString("email_ToDate", ci)));
            message = message.Replace("<<ToDate>>", Todate);

            message = message.Replace("<<lblSession>>", (rm.GetString("email_Session", ci)));
            message = message.Replace("<<FromSession>>", FromSession);
            message = message.Replace("<<lblFromSession>>", (rm.GetString("email_FromDate", ci)));
            message = message.Replace("<<ToSession>>", ToSession);
            message = message.Replace("<<lblToSession>>", (rm.GetString("email_ToDate", ci)));
            message = message.Replace("<<lblNumberDaysApplied>>", (rm.GetString("email_NumberOfDaysApplied", ci)));
            message = message.Replace("<<NumberDaysApplied>>", NoOfDays);
            message = message.Replace("<<lblStatus>>", (rm.GetString("email_Status", ci)));
            message = message.Replace("<<Status>>", Status);
            message = message.Replace("<<lblReason>>", "Reason");
            message = message.Replace("<<lblRemarks>>", (rm.GetString("email_Remarks", ci)));
            message = message.Replace("<<Remarks>>", Remarks);

            mailMessage.Body = message;

            // The body is also attached as an HTML alternate view, so mail clients that prefer
            // HTML render the template markup.
            bodyView = AlternateView.CreateAlternateViewFromString(mailMessage.Body, htmlType);
            mailMessage.AlternateViews.Add(bodyView);

            // A default SmtpClient takes its host and credentials from the application's mail
            // configuration; a message with no recipient or a bad address throws and falls into
            // the catch.
            SMTPClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            SMTPClient.Send(mailMessage);
        }
        catch
        {
            checkEmail = false;
            // The failure record's subject uses the from and to dates converted with
            // Convert.ToDateTime and shown as short dates, plus the status text.
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(LeaveApplication_Id, strFromEMailID, EmployeeEamilId, strEmailIdReportingTo, (rm.GetString("email_YourLeaveApplicationFor", ci)) + ' ' + '-' + ' ' + Convert.ToDateTime(FromDate).ToShortDateString() + ' ' + '-' + ' ' + Convert.ToDateTime(Todate).ToShortDateString() + ' ' + '|' + ' ' + Status, mailMessage.Body.ToString(), "", "LeaveSanction");
        }
    }

    /// <summary>
    /// Splits on commas and copies each entry; "12,15" gives {"12","15"}, and an empty input gives
    /// a single empty entry.
    /// </summary>
    private string[] commaStringToArray(string strComma)
    {
        string[] strarray = strComma.Split(',');
        string[] str = new string[strarray.Length];
        for (int i = 0; i < strarray.Length; i++)
        {
            str[i] = Convert.ToString(strarray[i]);
        }
        return str;
    }

    #endregion

    #region "Events"
    /// <summary>
    /// Bulk save path: for each checked id it loads the application, blocks past-dated planned
    /// approvals, derives the next status from the login's role, adjusts year closure for leave
    /// types, writes the sanction with remark "Ok", resets the processed-data flag and mails the
    /// applicant, then rebinds the grid.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            string[] chkBoxIDs = commaStringToArray(hdnSelectRow.Value);
            var dataTable = (DataTable)Session["LeaveChecked"];

            for (int i = 0; i < chkBoxIDs.Length; i++)
            {
                String intimationType = string.Empty;
                this.LeaveApplication_Id = Convert.ToInt32(chkBoxIDs[i]);
                dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);
                SanctionViewDetails(LeaveApplication_Id);

                EmployeeName = dtSanctionView.Rows[0]["Employee_FirstName"].ToString();
                Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
                Employee_Code_Id = Convert.ToString(dtSanctionView.Rows[0]["Employee_Code_Id"]);
                EmployeeEamilId = dtSanctionView.Rows[0]["EmailId"].ToString();
                // Dates are parsed with the current culture and re-formatted with the session date
                // format for the mail.
                strLeaveApplicationDate = DateTime.Parse(dtSanctionView.Rows[0]["Leave_ApplicationDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                strNoOfDays = dtSanctionView.Rows[0]["NumberOfDays"].ToString();
                Leave_FromDate = dtSanctionView.Rows[0]["Leave_FromDate"].ToString();
                Leave_ToDate = dtSanctionView.Rows[0]["Leave_ToDate"].ToString();
                this.ViewState["LevelName"] = dtSanctionView.Rows[0]["LevelName"].ToString();
                Status = dtSanctionView.Rows[0]["Status"].ToString();
                string strTypeOfLeave = dtSanctionView.Rows[0]["Type"].ToString();
                // YearSettings_Id is converted through Int16, so values above 32767 throw.
                Int32 intYearSetting_Id = Convert.ToInt16(dtSanctionView.Rows[0]["YearSettings_Id"]);
                intimationType = dtSanctionView.Rows[0]["IntimationType"].ToString();

                string Leavefrmdate = DateTime.Parse(dtSanctionView.Rows[0]["Leave_FromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                string LeaveTodate = DateTime.Parse(dtSanctionView.Rows[0]["Leave_ToDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                // Today and both leave dates are formatted in the session format and parsed back,
                // so the comparison ignores time of day; a leave ending before today is blocked
                // for planned ("P") applications in Pending, Approved or Forwarded status unless
                // the user is SuperAdmin or AllowLeaveApprovalPastEntry is "True".
                string date = DateTime.Now.ToString(Session["MDateFormat"].ToString());
                if (Convert.ToDateTime(Leavefrmdate) < Convert.ToDateTime(date) || Convert.ToDateTime(LeaveTodate) < Convert.ToDateTime(date))
                {
                    if (Session["UserGroupName"].ToString() != "SuperAdmin" && Session["AllowLeaveApprovalPastEntry"].ToString() != "True" && intimationType == "P")
                    {
                        if (Status == "Pending" || Status == "Approved" || Status == "Forwarded")
                        {
                            Message("Leave Approvals should not be done for past days");
                            // Returning here stops the whole loop: ids processed earlier stay
                            // saved, and the remaining ones are not touched.
                            return;
                        }
                    }
                }

                ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.SelectReportingToSanctionAuthority(LeaveApplication_Id);

                //change the status
                if (Session["UserGroupName"].ToString() != "SuperAdmin")
                {
                    if (ds_ReportingToSanctionAuthorityList.Tables.Count > 0 && ds_ReportingToSanctionAuthorityList.Tables[0].Rows.Count > 0)
                    {
                        // For a non-SuperAdmin login: being both reporting person and sanction
                        // authority, or sanction authority only, gives Approved; reporting person
                        // only gives Forwarded; matching neither keeps the stored status.
                        if ((Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"])) && (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"])))
                        {
                            Status = "Approved";
                        }
                        else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                        {
                            Status = "Forwarded";
                        }
                        else if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
                        {
                            Status = "Approved";
                        }
                    }
                }
                else
                {
                    // SuperAdmin moves one step: Forwarded becomes Approved and Pending becomes
                    // Forwarded; Forwarded is tested first, so a Pending application goes only to
                    // Forwarded in one save.
                    if (Status == "Forwarded")
                    {
                        Status = "Approved";
                    }
                    if (Status == "Pending")
                    {
                        Status = "Forwarded";
                    }
                }

                NumberOfDays = Convert.ToDouble(dtSanctionView.Rows[0]["NumberOfDays"]);
                LeaveTypeId = Convert.ToInt32(dtSanctionView.Rows[0]["LeaveType_id"]);

                bool chkLeave = true;
                int intValue = 0;

                try
                {
                    // Only applications of type "Leave" touch year closure: a non-borrowed leave
                    // being approved is posted with mode "A", and a borrowed leave whose status
                    // changes to Approved is checked first and then posted with mode "AB".
                    if (strTypeOfLeave == "Leave")
                    {
                        if (this.ViewState["StatusBorrow"].ToString() == "False")
                        {
                            if (Status == "Approved")
                            {
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "A", Convert.ToInt32(Session["EmpAutoId"]), intYearSetting_Id);
                            }
                        }
                        if (this.ViewState["StatusBorrow"].ToString() == "True")
                        {
                            DataSet RestrictedHolidayDataSet = new DataSet();
                            double intVal = 0;
                            if (this.ViewState["StatusOnLoad"].ToString() != Status && Status == "Approved")
                            {
                                // A borrowed approval is refused when CheckLeaveExistsBeforeBorrow
                                // returns a positive count or when a positive remaining
                                // current-year quota exists; both cases show a message and end the
                                // loop.
                                intValue = objLeaveApplicationEventData.CheckLeaveExistsBeforeBorrow(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);

                                if (intValue > 0)
                                {
                                    chkLeave = false;
                                    Message(rm.GetString("Msg_Alreadycurrentyearleaveapplicationsareavailabletoapprovereject", ci));
                                    return;
                                }

                                RestrictedHolidayDataSet = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Employee_Id, LeaveTypeId);
                                RestrictedHolidayDataSet.Tables[0].TableName = "Details";
                                if (RestrictedHolidayDataSet.Tables.Count > 0 && RestrictedHolidayDataSet.Tables[0].Rows.Count > 0)
                                {
                                    intVal = Convert.ToDouble(RestrictedHolidayDataSet.Tables["Details"].Rows[0]["RemainingNoOfLeaves"]);
                                }

                                if (intVal > 0)
                                {
                                    chkLeave = false;
                                    Message(rm.GetString("Msg_Currentyearquotaavailableforthisleavetype", ci));
                                    return;
                                }
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "AB", Convert.ToInt32(Session["EmpAutoId"]), intYearSetting_Id);
                            }
                        }
                    }

                    if (chkLeave)
                    {
                        objLeaveApplicationEventData.UpdateLeaveApplicationSanction(LeaveApplication_Id, Status, "Ok", Convert.ToInt32(Session["EmpAutoId"]), intimationType);
                    }

                    // The processed-data flag for the employee's leave dates is reset to 0 after
                    // every sanction update.
                    objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, Leave_FromDate, Leave_ToDate, 0);

                    // If a lookup returns no usable address, the field keeps whatever an earlier
                    // id in the same loop set.
                    ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);
                    if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                    {
                        if ((ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value) && (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty))
                        {
                            strEmailIdSanctionAuthority = ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }
                    dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);
                    if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0)
                    {
                        if ((dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value) && (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty))
                        {
                            strEmailIdReportingTo = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }
                    // The applicant mail is always sent with status "Approved" and remark "Ok",
                    // whatever status was just written.
                    SendMailToApplicant(EmployeeEamilId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeName, "Approved", "Ok", strLeaveApplicationDate, strNoOfDays, Convert.ToString(this.ViewState["LeaveType"]), dtSanctionView.Rows[0]["Leave_FromDate"].ToString(), dtSanctionView.Rows[0]["Leave_ToDate"].ToString(), dtSanctionView.Rows[0]["Leave_SessionFrom"].ToString(), dtSanctionView.Rows[0]["Leave_SessionTo"].ToString());

                    // Each id registers the success script under the same key; a repeated key is
                    // ignored, so at most one alert and redirect is emitted.
                    if (checkEmail)
                    {
                        string presentview;
                        presentview = "";
                        presentview += "<script language='javascript'>";
                        presentview = presentview + "alert('" + rm.GetString("Alert_LeaveSanctionApplicationSaved", ci) + "');";
                        presentview += "location.replace('TA_UI_Transactions_LeaveSanction_Angler.aspx');";
                        presentview += "</script>";
                        Page.RegisterStartupScript("AlertPAdd9975466", presentview);
                    }
                    else
                    {
                        // Unlike the Forward and Approve loops, this loop does not reset
                        // checkEmail, so after one failed mail every later id is also listed;
                        // example: "E1" then "E2" gives "E1,E2", and "E1" again leaves it
                        // unchanged.
                        if (NotSendedEmployeeCodeId == "")
                        {
                            NotSendedEmployeeCodeId = Convert.ToString(Employee_Code_Id);
                        }
                        else
                        {
                            string[] NotSendedEmployeeCodeIdArray = NotSendedEmployeeCodeId.Split(',');
                            if (NotSendedEmployeeCodeIdArray.Length > 0)
                            {
                                int index = Array.IndexOf(NotSendedEmployeeCodeIdArray, Employee_Code_Id);
                                if (index <= -1)
                                {
                                    NotSendedEmployeeCodeId = NotSendedEmployeeCodeId + ',' + Convert.ToString(Employee_Code_Id);
                                }
                            }
                        }
                    }

                }
                catch (Exception Ex)
                {
                    throw Ex;
                }

            }

            if (NotSendedEmployeeCodeId != "")
            {
                string presentview;
                presentview = "";
                presentview += "<script language='javascript'>";
                presentview = presentview + "alert('" + rm.GetString("Alert_LeaveSanctionApplicationSavedEmailnotsent_Bulk", ci) + NotSendedEmployeeCodeId + "');";
                presentview += "</script>";
                Page.RegisterStartupScript("AlertPAdd3674", presentview);
            }

            // Both branches rebind the grid and clear LeaveChecked, so the list shows the new
            // statuses after the save.
            if (chkBoxIDs.Length == gdLeaveSanctionView.VisibleRowCount)
            {
                Session["LeaveChecked"] = null;
                bindLeaveSanctionDetails();
            }
            else
            {
                bindLeaveSanctionDetails();
                Session["LeaveChecked"] = null;
            }


        }
        else
        {
            string presentview;
            presentview = "";
            presentview += "<script language='javascript'>";
            presentview = presentview + "alert('" + rm.GetString("PleaseSelectAnyOneLeaveApplication", ci) + "');";
            presentview += "</script>";
            Page.RegisterStartupScript("AlertPAdd996266", presentview);

        }



    }
    /// <summary>
    /// Clears the filter session keys and returns to the leave sanction list, or to the landing
    /// page when the user came from the dashboard.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        clearAllSession();
        if (Convert.ToString(Session["isDashBoard"]) != "Yes")
        {
            Response.Redirect("TA_UI_Transactions_LeaveSanction_Angler.aspx");
        }
        else
        {
            Response.Redirect("../Landing.aspx");
        }


    }

    /// <summary>
    /// Forward path: validates remarks, then for each checked id forces status Forwarded, gathers
    /// mail data (month usage, cross-date, authorities, department and settings addresses, leave
    /// details table), writes sanction, conversation and processed-data flag, and sends SendMail
    /// when allowed.
    /// </summary>
    protected void btnForward_Click(object sender, EventArgs e)
    {
        #region "Variables"

        cls_Common Obj = new cls_Common();

        DataSet dsFirstLevelAuthority = new DataSet();
        DataSet dsSecondLevelAuthority = new DataSet();
        LeaveSettingsEventData_Angler LSEData_Angler = new LeaveSettingsEventData_Angler();

        DataTable DtLeaveForwardView = new DataTable();
        #endregion

        #region "code"

        if (txtRemarks.Text == string.Empty)
        {
            Message("Remarks is required");
            return;
        }

        // Single quotes are doubled before the length check, so 995 characters containing 10
        // apostrophes become 1005 and are rejected.
        String strRemarks = txtRemarks.Text.Trim().Replace("'", "''");

        if (strRemarks.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }

        if (hdnSelectRow.Value != "")
        {
            // Uses LeaveEventData's splitter, not the page's own commaStringToArray.
            chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < chkBoxIDs.Length; i++)
            {
                this.LeaveApplication_Id = Convert.ToInt32(chkBoxIDs[i]);
                this.ViewState["Permission_Id"] = LeaveApplication_Id;
                DtLeaveForwardView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);
                // checkEmail is reset for every id, so one failed mail does not mark later ids as
                // unsent.
                checkEmail = true;
                dtLeaveavailedinMonth = objLeaveApplicationEventData.LoadEmployeeLeaveAvailedinMonth(LeaveApplication_Id);

                // The application is stored in ViewState here, while btnApprove stores it in
                // Session, which is where SendMail reads it for approval CC groups.
                this.ViewState["dtSanctionView"] = DtLeaveForwardView;

                SanctionViewDetails(LeaveApplication_Id);
                for (int j = 0; j < DtLeaveForwardView.Rows.Count; j++)
                {
                    // Status is fixed to Forwarded for every row, whatever the stored status is.
                    Status = "Forwarded";
                    // Each value is copied only when not DBNull; a null column keeps the value
                    // left by the previous row or id.
                    if (DtLeaveForwardView.Rows[j]["Employee_FirstName"] != DBNull.Value)
                    {
                        EmployeeName = DtLeaveForwardView.Rows[j]["Employee_FirstName"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["Employee_Id"] != DBNull.Value)
                    {
                        Employee_Id = Convert.ToInt32(DtLeaveForwardView.Rows[j]["Employee_Id"]);
                    }
                    if (DtLeaveForwardView.Rows[j]["EmailId"] != DBNull.Value)
                    {
                        EmployeeEamilId = DtLeaveForwardView.Rows[j]["EmailId"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["Leave_ApplicationDate"] != DBNull.Value)
                    {
                        strLeaveApplicationDate = DtLeaveForwardView.Rows[j]["Leave_ApplicationDate"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["NumberOfDays"] != DBNull.Value)
                    {
                        strNoOfDays = DtLeaveForwardView.Rows[j]["NumberOfDays"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["LeaveFrom"] != DBNull.Value)
                    {
                        Leave_FromDate = DtLeaveForwardView.Rows[j]["LeaveFrom"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["LeaveTo"] != DBNull.Value)
                    {
                        Leave_ToDate = DtLeaveForwardView.Rows[j]["LeaveTo"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["LevelName"] != DBNull.Value)
                    {
                        levelName = DtLeaveForwardView.Rows[j]["LevelName"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["LeaveType"] != DBNull.Value)
                    {
                        leaveType = DtLeaveForwardView.Rows[j]["LeaveType"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["Type"] != DBNull.Value)
                    {
                        strTypeOfLeave = DtLeaveForwardView.Rows[j]["Type"].ToString();
                    }
                    if (DtLeaveForwardView.Rows[j]["NumberOfDays"] != DBNull.Value)
                    {
                        NumberOfDays = Convert.ToDouble(DtLeaveForwardView.Rows[j]["NumberOfDays"]);
                    }
                    if (DtLeaveForwardView.Rows[j]["LeaveType_id"] != DBNull.Value)
                    {
                        LeaveTypeId = Convert.ToInt32(DtLeaveForwardView.Rows[j]["LeaveType_id"]);
                    }
                    if (DtLeaveForwardView.Rows[j]["IntimationType"] != DBNull.Value)
                    {
                        intimationType = DtLeaveForwardView.Rows[j]["IntimationType"].ToString();
                    }
                    Remarks = txtRemarks.Text.Trim().Replace("'", "''");
                    DateTime nowdate = DateTime.Parse(DtLeaveForwardView.Rows[0]["LeaveFrom"].ToString());


                    string Leavefrmdate = nowdate.ToString(Session["MDateFormat"].ToString());
                    DateTime nowdate1 = DateTime.Parse(DtLeaveForwardView.Rows[0]["LeaveTo"].ToString());
                    string LeaveTodate = nowdate1.ToString(Session["MDateFormat"].ToString());

                    DateTime nowdate2 = DateTime.Now;
                    string date = nowdate2.ToString(Session["MDateFormat"].ToString());


                    // Because Status was just set to Forwarded, the inner status test always
                    // holds, so blocking depends only on dates, user group, the past-entry setting
                    // and intimation type; returning ends the loop with earlier ids already saved.
                    if (Convert.ToDateTime(Leavefrmdate) < Convert.ToDateTime(date) || Convert.ToDateTime(LeaveTodate) < Convert.ToDateTime(date))
                    {
                        if (Session["UserGroupName"].ToString() != "SuperAdmin" && Session["AllowLeaveApprovalPastEntry"].ToString() != "True" && intimationType == "P")
                        {
                            if (Status == "Pending" || Status == "Approved" || Status == "Forwarded")
                            {
                                Message("Leave Approvals should not be done for past days");
                                return;
                            }
                        }
                    }

                    #region "Leave availedMonth or Year"

                    // The emptiness test reads row 0 but the value comes from row j; an empty
                    // value is stored as "0.0".
                    if (DtLeaveForwardView.Rows[0]["LeaveAvailedMonth"].ToString() != string.Empty)
                    {
                        ViewState["vwLeaveAvailedMonthData"] = DtLeaveForwardView.Rows[j]["LeaveAvailedMonth"].ToString();

                    }
                    else
                    {
                        ViewState["vwLeaveAvailedMonthData"] = "0.0";
                    }

                    if (DtLeaveForwardView.Rows[0]["LeaveAvailedYear"].ToString() != string.Empty)
                    {
                        ViewState["vwLeaveAvailedYearData"] = DtLeaveForwardView.Rows[j]["LeaveAvailedYear"].ToString();
                    }
                    else
                    {
                        ViewState["vwLeaveAvailedYearData"] = "0.0";
                    }

                    #endregion

                    this.ViewState["vwReason"] = DtLeaveForwardView.Rows[j]["Reason"].ToString();

                    String strLeaveFromDateDB = string.Empty;
                    String strLeaveToDateDB = string.Empty;

                    // Get Leave Summary for current year
                    dblLeaveAvailedYear = objLeaveApplicationEventData.GetLeaveSummary(DateTime.Parse(strYearSettingsFromdate), DateTime.Parse(strYearSettingsTodate), Employee_Id);
                    strLeaveAvailedYear = dblLeaveAvailedYear.ToString();

                    // Checking purpose of Cross date.
                    for (int k = 0; k < DtLeaveForwardView.Rows.Count; k++)
                    {
                        if (DtLeaveForwardView.Rows[k]["LeaveFrom"] != DBNull.Value)
                        {
                            strLeaveFromDateDB = DtLeaveForwardView.Rows[k]["LeaveFrom"].ToString();
                        }
                        if (strMonthValue == "")
                        {

                            strMonthValue = Convert.ToDateTime(strLeaveFromDateDB).Month.ToString();
                        }
                        else if (strMonthValue != "")
                        {
                            if (strMonthValue != Convert.ToDateTime(strLeaveFromDateDB).Month.ToString())
                            {

                                strCrossDate = "Yes";
                            }
                        }
                    }

                    // The cross-month case reads rows 0 and 1, so LoadEmployeeLeaveAvailedinMonth
                    // must then return at least two rows.
                    if (dtLeaveavailedinMonth.Rows.Count > 0)
                    {
                        if (strCrossDate == "Yes")
                        {
                            strLeaveavailedinFirstMonth = dtLeaveavailedinMonth.Rows[0]["NumberofDays"].ToString();
                            strLeaveavailedinSecondMonth = dtLeaveavailedinMonth.Rows[1]["NumberofDays"].ToString();
                            strLeaveavailedinFirstMonthName = dtLeaveavailedinMonth.Rows[0]["MonthName"].ToString();
                            strLeaveavailedinSecondMonthName  = dtLeaveavailedinMonth.Rows[1]["MonthName"].ToString();
                        }
                        else
                        {
                            strLeaveavailedinFirstMonth = dtLeaveavailedinMonth.Rows[0]["NumberofDays"].ToString();
                            strLeaveavailedinFirstMonthName = dtLeaveavailedinMonth.Rows[0]["MonthName"].ToString();
                        }
                    }



                    dsFirstLevelAuthority = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id); // Get the Mail Id of Reporting To

                    // Authority ids and addresses are reset before the lookups, so an authority
                    // without an address stays at 0 and empty for this id.
                    intLoginEmpId = Convert.ToInt32(Session["EmpAutoId"]);
                    intFirstLevelAuthorityId = 0;
                    intSecondLevelAuthorityId = 0;
                    strEmailIdReportingTo = string.Empty;
                    strEmailIdSanctionAuthority = string.Empty;

                    dsDepartmentMailIds = LSEData_Angler.GetDepartmentMailIds(Convert.ToInt32(DtLeaveForwardView.Rows[0]["LevelId"]));

                    // The department address row is read without a check, so GetDepartmentMailIds
                    // must return a row for the application's level.
                    ViewState["vsStrApprovalToDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["ToMailIds"].ToString();
                    ViewState["vsStrApprovalCCDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["CCMailIds"].ToString();

                    getOrg.GetOrgParentLevels_FromID(Convert.ToInt32(DtLeaveForwardView.Rows[0]["LevelId"]));
                    ds_getOrg = getOrg.GetOrgParentLevels();

                    // The first row's LevelID from the parent-level lookup becomes gintCompanyId
                    // and selects the leave settings row.
                    gintCompanyId = Convert.ToInt32(ds_getOrg.Tables[0].Rows[0]["LevelID"].ToString());
                    ViewState["CompanyId"] = gintCompanyId;
                    ds_LeaveSanctionSettings = LSEData_Angler.GetLeaveSettingsByComId(gintCompanyId);

                    if (ds_LeaveSanctionSettings.Tables.Count > 0)
                    {
                        dt_LeaveSettings = ds_LeaveSanctionSettings.Tables[0];
                    }

                    if (dt_LeaveSettings.Rows.Count > 0)
                    {
                        // Approval text "True" or "False" maps to 1 or 0; any other value leaves
                        // intApproval unchanged, and ApprovalCC is passed to SendMail through
                        // ViewState.
                        if (dt_LeaveSettings.Rows[0]["Approval"] != DBNull.Value && dt_LeaveSettings.Rows[0]["Approval"].ToString() != string.Empty)
                        {
                            if (dt_LeaveSettings.Rows[0]["Approval"].ToString() == "False")
                            {
                                intApproval = 0;
                            }
                            else if (dt_LeaveSettings.Rows[0]["Approval"].ToString() == "True")
                            {
                                intApproval = 1;
                            }
                        }

                        if (dt_LeaveSettings.Rows[0]["ApprovalCC"] != DBNull.Value && dt_LeaveSettings.Rows[0]["ApprovalCC"].ToString() != string.Empty)
                        {
                            strApprovalCC = dt_LeaveSettings.Rows[0]["ApprovalCC"].ToString();
                            ViewState["vsStrApprovalCC"] = strApprovalCC;
                        }
                        else
                        {
                            ViewState["vsStrApprovalCC"] = string.Empty;
                        }
                    }

                    dsFirstLevelAuthority = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id); // Get the Mail Id of Reporting To

                    if (dsFirstLevelAuthority.Tables[0].Rows.Count > 0)
                    {
                        // The authority id is taken only when its address is non-empty, so an
                        // authority without an address counts as 0 in the level logic below.
                        if (dsFirstLevelAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsFirstLevelAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                        {
                            intFirstLevelAuthorityId = int.Parse(dsFirstLevelAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                            strEmailIdReportingTo = dsFirstLevelAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }

                    dsSecondLevelAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);    // Get the Mail Id Sanction Authority

                    // Get the Employee Id of Sanction Authority
                    if (dsSecondLevelAuthority.Tables[0].Rows.Count > 0)
                    {
                        if (dsSecondLevelAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsSecondLevelAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                        {
                            intSecondLevelAuthorityId = int.Parse(dsSecondLevelAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                            strEmailIdSanctionAuthority = dsSecondLevelAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }


                    // Logic of Checking 
                    if (intFirstLevelAuthorityId != intSecondLevelAuthorityId)
                    {
                        if (intLoginEmpId == intFirstLevelAuthorityId)
                        {
                            intAuthorityLevel = 1;
                        }
                        else if (intLoginEmpId == intSecondLevelAuthorityId)
                        {
                            intAuthorityLevel = 2;
                        }
                    }
                    else if (intFirstLevelAuthorityId == intSecondLevelAuthorityId)
                    {
                        if (intLoginEmpId == intSecondLevelAuthorityId)
                        {
                            intAuthorityLevel = 2;
                        }
                        else
                        {
                            intAuthorityLevel = 3;
                        }
                    }
                    else
                    {
                        intAuthorityLevel = 3;
                    }
                    this.ViewState["vsCommentsBy"] = intAuthorityLevel;

                    if (strEmailIdSanctionAuthority == null)
                    {
                        strEmailIdSanctionAuthority = string.Empty;
                    }
                    if (strEmailIdReportingTo == null)
                    {
                        strEmailIdReportingTo = string.Empty;
                    }

                    // With no authority address and both address boxes empty there is no one to
                    // mail, so the mail step is skipped and the "email not sent" alert is shown.
                    if (strEmailIdSanctionAuthority == string.Empty && strEmailIdReportingTo == string.Empty && txtApprovalCC.Text == string.Empty && txtApprovalTO.Text == string.Empty)
                    {
                        checkEmail = false;
                    }
                    //Email - HTML2

                    DataTable dtLeaveHistory = new DataTable();
                    dtLeaveHistory = DtLeaveForwardView.Copy();

                    // Reshaping runs only when the grid's session table has no more columns than
                    // this copy; otherwise the unmodified copy with all its columns is rendered.
                    if (((DataTable)Session["vSLeaveDetails"]).Columns.Count <= dtLeaveHistory.Columns.Count)
                    {
                        // Columns.Remove throws when a named column is missing, so
                        // GetLeaveApplicationByLeaveApplicationId must return every column listed
                        // here.
                        dtLeaveHistory.Columns.Remove("LeaveApplication_Id");
                        dtLeaveHistory.Columns.Remove("Employee_Id");
                        dtLeaveHistory.Columns.Remove("Emp_Id");
                        dtLeaveHistory.Columns.Remove("IntimationType");
                        dtLeaveHistory.Columns.Remove("Employee_Code_Id");
                        dtLeaveHistory.Columns.Remove("emailId");
                        dtLeaveHistory.Columns.Remove("Employee_FirstName");
                        dtLeaveHistory.Columns.Remove("Leave_ApplicationDate");
                        dtLeaveHistory.Columns.Remove("LeaveType_Id");
                        dtLeaveHistory.Columns.Remove("Reason");
                        dtLeaveHistory.Columns.Remove("Status");
                        dtLeaveHistory.Columns.Remove("IsDeleted");
                        dtLeaveHistory.Columns.Remove("Remarks");
                        dtLeaveHistory.Columns.Remove("IsBorrow");
                        dtLeaveHistory.Columns.Remove("LevelName");
                        dtLeaveHistory.Columns.Remove("levelid");
                        dtLeaveHistory.Columns.Remove("CCMail");
                        dtLeaveHistory.Columns.Remove("LeaveAvailedMonth");
                        dtLeaveHistory.Columns.Remove("LeaveAvailedYear");
                        dtLeaveHistory.Columns.Remove("DesignationID");
                        dtLeaveHistory.Columns.Remove("CheckedIDs");
                        dtLeaveHistory.Columns.Remove("YearSettings_Id");

                        dtLeaveHistory.Columns.Add("From");
                        dtLeaveHistory.Columns.Add("To");

                        foreach (DataRow dr in dtLeaveHistory.Rows)
                        {

                            // Each date is parsed, reduced to its short date text, parsed again to
                            // drop the time, and formatted in the session date format.
                            DateTime nowdate3 = System.DateTime.Parse(dr["LeaveFrom"].ToString());
                            DateTime Fromdate = Convert.ToDateTime(nowdate3.ToShortDateString());
                            Leavefrmdate = Fromdate.ToString(Session["MDateFormat"].ToString());
                            dr["From"] = Leavefrmdate;
                            DateTime nowdate4 = System.DateTime.Parse(dr["LeaveTo"].ToString());
                            DateTime Toadate = Convert.ToDateTime(nowdate4.ToShortDateString());
                            LeaveTodate = Toadate.ToString(Session["MDateFormat"].ToString());
                            dr["To"] = LeaveTodate;


                        }
                        dtLeaveHistory.Columns.Remove("LeaveFrom");
                        dtLeaveHistory.Columns.Remove("LeaveTo");
                        dtLeaveHistory.Columns.Remove("InformTo");
                        // Renames and SetOrdinal calls are positional, so they depend on the exact
                        // column order returned for the application; adding or reordering a column
                        // there relabels the mail table.
                        dtLeaveHistory.Columns[0].ColumnName = "Leave Category";
                        dtLeaveHistory.Columns[1].ColumnName = "Leave Type";
                        dtLeaveHistory.Columns[5].SetOrdinal(2);
                        dtLeaveHistory.Columns[6].SetOrdinal(3);
                        dtLeaveHistory.Columns[4].ColumnName = "Session From";
                        dtLeaveHistory.Columns[5].ColumnName = "Session To";
                        dtLeaveHistory.Columns[6].ColumnName = "No. of Days";

                        // Rows with category LOP show "-" as their leave type.
                        DataRow[] result = dtLeaveHistory.Select("[Leave Category] = 'LOP'");

                        foreach (DataRow row in result)
                        {
                            row["Leave Type"] = "-";
                        }
                    }

                    strHtmlLeaveDetails = buildPage("LeaveDetails", dtLeaveHistory);

                }

                // The sanction and conversation updates use the values left by the last row of the
                // inner loop.
                if (boolChkLeave)
                {
                    objLeaveApplicationEventData.UpdateLeaveApplicationSanction(LeaveApplication_Id, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]), intimationType);
                }
                objLeaveApplicationEventData.UpdateLeaveApplicationConversation(LeaveApplication_Id, Status, Convert.ToInt32(this.ViewState["vsCommentsBy"].ToString()), Remarks, Convert.ToInt32(Session["EmpAutoId"]));

                objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, Leave_FromDate, Leave_ToDate, 0);

                // Mail is sent only when recipients exist, the status is one of the four listed,
                // and the isRequiredEmail setting is 1; a missing setting converts to 0 and turns
                // mail off.
                if (checkEmail)
                {
                    if (Status == "Approved" || Status == "Forwarded" || Status == "Rejected" || Status == "Resend")
                    {
                        // ControlCreation runs first so strHtml holds this application's
                        // conversation before SendMail inserts it.
                        ControlCreation();

                        if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                        {
                            SendMail(intFirstLevelAuthorityId, intSecondLevelAuthorityId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId, Convert.ToString(this.ViewState["Employee_code_Id"]), EmployeeName, Status, txtRemarks.Text.Trim().Replace("'", "''"), strLeaveApplicationDate, strNoOfDays, leaveType, levelName, Convert.ToString(this.ViewState["vsStrApprovalCC"]), intimationType);
                        }

                    }
                }
                // Cross-month state is cleared so the next selected id is evaluated on its own
                // rows.
                strMonthValue = string.Empty;
                strCrossDate = string.Empty;

                // Each result registers a script under a fixed key; repeats of a key are ignored,
                // so after a mixed run at most one saved alert and one not-sent alert appear, each
                // calling the page's RedirectionFunction.
                if (checkEmail)
                {
                    String str = string.Empty;
                    str += "<script language='javascript'>";
                    str += "alert('Leave Application saved');";
                    str += "RedirectionFunction();";
                    str += "</script>";
                    Page.RegisterStartupScript("AlertPsaved36774", str);
                }
                else
                {
                    string presentview;
                    presentview = "";
                    presentview += "<script language='javascript'>";
                    presentview += "alert('Leave Application saved,Email not sent');";
                    presentview += "RedirectionFunction();";
                    presentview += "</script>";
                    Page.RegisterStartupScript("AlertPAdd3674", presentview);
                }

            }

        }

        #endregion

        else
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Select any entry to change status.');", true);
        }
    }

    /// <summary>
    /// Approve path: like btnForward but the new status comes from the stored one (Pending becomes
    /// Forwarded, Forwarded becomes Approved), the application is kept in Session for SendMail's
    /// approval CC lookup, and year closure is adjusted for leave types before the sanction is
    /// written.
    /// </summary>
    protected void btnApprove_Click(object sender, EventArgs e)
    {
        #region "Variables"

        cls_Common Obj = new cls_Common();

        DataSet dsFirstLevelAuthority = new DataSet();
        DataSet dsSecondLevelAuthority = new DataSet();
        LeaveSettingsEventData_Angler LSEData_Angler = new LeaveSettingsEventData_Angler();

        DataTable DtLeaveForwardApproveView = new DataTable();

        #endregion

        #region "code"

        if (txtRemarks.Text == string.Empty)
        {
            Message("Remarks is required");
            return;
        }

        String strRemarks = txtRemarks.Text.Trim().Replace("'", "''");

        if (strRemarks.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }

        if (hdnSelectRow.Value != "")
        {
            chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);
            for (int i = 0; i < chkBoxIDs.Length; i++)
            {
                this.LeaveApplication_Id = Convert.ToInt32(chkBoxIDs[i]);
                this.ViewState["Permission_Id"] = LeaveApplication_Id;
                DtLeaveForwardApproveView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);
                checkEmail = true;
                dtLeaveavailedinMonth = objLeaveApplicationEventData.LoadEmployeeLeaveAvailedinMonth(LeaveApplication_Id);

                // SendMail reads Session["dtSanctionView"] when the status is Approved, to find
                // the CC group by level and designation.
                this.Session["dtSanctionView"] = DtLeaveForwardApproveView;

                SanctionViewDetails(LeaveApplication_Id);
                for (int j = 0; j < DtLeaveForwardApproveView.Rows.Count; j++)
                {
                    if (DtLeaveForwardApproveView.Rows[j]["Employee_FirstName"] != DBNull.Value)
                    {
                        EmployeeName = DtLeaveForwardApproveView.Rows[j]["Employee_FirstName"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["Employee_Id"] != DBNull.Value)
                    {
                        Employee_Id = Convert.ToInt32(DtLeaveForwardApproveView.Rows[j]["Employee_Id"]);
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["EmailId"] != DBNull.Value)
                    {
                        EmployeeEamilId = DtLeaveForwardApproveView.Rows[j]["EmailId"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["Leave_ApplicationDate"] != DBNull.Value)
                    {
                        strLeaveApplicationDate = DtLeaveForwardApproveView.Rows[j]["Leave_ApplicationDate"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["NumberOfDays"] != DBNull.Value)
                    {
                        strNoOfDays = DtLeaveForwardApproveView.Rows[j]["NumberOfDays"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["LeaveFrom"] != DBNull.Value)
                    {
                        Leave_FromDate = DtLeaveForwardApproveView.Rows[j]["LeaveFrom"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["LeaveTo"] != DBNull.Value)
                    {
                        Leave_ToDate = DtLeaveForwardApproveView.Rows[j]["LeaveTo"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["LevelName"] != DBNull.Value)
                    {
                        levelName = DtLeaveForwardApproveView.Rows[j]["LevelName"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["LeaveType"] != DBNull.Value)
                    {
                        leaveType = DtLeaveForwardApproveView.Rows[j]["LeaveType"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["Type"] != DBNull.Value)
                    {
                        strTypeOfLeave = DtLeaveForwardApproveView.Rows[j]["Type"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["NumberOfDays"] != DBNull.Value)
                    {
                        NumberOfDays = Convert.ToDouble(DtLeaveForwardApproveView.Rows[j]["NumberOfDays"]);
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["LeaveType_id"] != DBNull.Value)
                    {
                        LeaveTypeId = Convert.ToInt32(DtLeaveForwardApproveView.Rows[j]["LeaveType_id"]);
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["status"] != DBNull.Value)
                    {
                        strLeaveStatus = DtLeaveForwardApproveView.Rows[j]["status"].ToString();
                    }
                    if (DtLeaveForwardApproveView.Rows[j]["IntimationType"] != DBNull.Value)
                    {
                        intimationType = DtLeaveForwardApproveView.Rows[j]["IntimationType"].ToString();
                    }
                    Remarks = txtRemarks.Text.Trim().Replace("'", "''");
                    // YearSettings_Id goes through Int16 as in btnSave, so values above 32767
                    // throw.
                    Int32 intYearSetting_Id = Convert.ToInt16(DtLeaveForwardApproveView.Rows[j]["YearSettings_Id"]);

                    DateTime nowdate = DateTime.Parse(DtLeaveForwardApproveView.Rows[0]["LeaveFrom"].ToString());


                    string Leavefrmdate = nowdate.ToString(Session["MDateFormat"].ToString());
                    DateTime nowdate1 = DateTime.Parse(DtLeaveForwardApproveView.Rows[0]["LeaveTo"].ToString());
                    string LeaveTodate = nowdate1.ToString(Session["MDateFormat"].ToString());

                    DateTime nowdate2 = DateTime.Now;
                    string date = nowdate2.ToString(Session["MDateFormat"].ToString());


                    // At this point Status still holds the filter value from Page_Load on the
                    // first id, and the previous id's new status afterwards, so the status part of
                    // the past-date test uses that value.
                    if (Convert.ToDateTime(Leavefrmdate) < Convert.ToDateTime(date) || Convert.ToDateTime(LeaveTodate) < Convert.ToDateTime(date))
                    {
                        if (Session["UserGroupName"].ToString() != "SuperAdmin" && Session["AllowLeaveApprovalPastEntry"].ToString() != "True" && intimationType == "P")
                        {
                            if (Status == "Pending" || Status == "Approved" || Status == "Forwarded")
                            {
                                Message("Leave Approvals should not be done for past days");
                                return;
                            }
                        }
                    }

                    #region "Leave availedMonth or Year"

                    if (DtLeaveForwardApproveView.Rows[0]["LeaveAvailedMonth"].ToString() != string.Empty)
                    {
                        ViewState["vwLeaveAvailedMonthData"] = DtLeaveForwardApproveView.Rows[j]["LeaveAvailedMonth"].ToString();

                    }
                    else
                    {
                        ViewState["vwLeaveAvailedMonthData"] = "0.0";
                    }

                    if (DtLeaveForwardApproveView.Rows[0]["LeaveAvailedYear"].ToString() != string.Empty)
                    {
                        ViewState["vwLeaveAvailedYearData"] = DtLeaveForwardApproveView.Rows[j]["LeaveAvailedYear"].ToString();
                    }
                    else
                    {
                        ViewState["vwLeaveAvailedYearData"] = "0.0";
                    }

                    #endregion

                    this.ViewState["vwReason"] = DtLeaveForwardApproveView.Rows[j]["Reason"].ToString();

                    String strLeaveFromDateDB = string.Empty;
                    String strLeaveToDateDB = string.Empty;


                    // Get Leave Summary for current year

                    dblLeaveAvailedYear = objLeaveApplicationEventData.GetLeaveSummary(DateTime.Parse(strYearSettingsFromdate), DateTime.Parse(strYearSettingsTodate), Employee_Id);
                    strLeaveAvailedYear = dblLeaveAvailedYear.ToString();

                    // Checking purpose of Cross date.
                    for (int k = 0; k < DtLeaveForwardApproveView.Rows.Count; k++)
                    {
                        if (DtLeaveForwardApproveView.Rows[k]["LeaveFrom"] != DBNull.Value)
                        {
                            strLeaveFromDateDB = DtLeaveForwardApproveView.Rows[k]["LeaveFrom"].ToString();
                        }

                        if (strMonthValue == "")
                        {

                            strMonthValue = Convert.ToDateTime(strLeaveFromDateDB).Month.ToString();
                        }
                        else if (strMonthValue != "")
                        {
                            if (strMonthValue != Convert.ToDateTime(strLeaveFromDateDB).Month.ToString())
                            {

                                strCrossDate = "Yes";
                            }
                        }
                    }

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


                    // Defaults to Approved; a stored "Pending" gives Forwarded with intCommentsBy
                    // 1, a stored "Forwarded" gives Approved with intCommentsBy 2, and any other
                    // stored status stays Approved.
                    Status = "Approved";
                    String strStatus = DtLeaveForwardApproveView.Rows[j]["status"].ToString();

                    if (strStatus == "Pending")
                    {
                        Status = "Forwarded";
                        intCommentsBy = 1;
                    }
                    else if (strStatus == "Forwarded")
                    {
                        Status = "Approved";
                        intCommentsBy = 2;
                    }

                    // Local variable that hides the field of the same name within this loop.
                    int intLoginEmpId = 0;


                    intLoginEmpId = Convert.ToInt32(Session["EmpAutoId"]);
                    intFirstLevelAuthorityId = 0;
                    intSecondLevelAuthorityId = 0;
                    strEmailIdReportingTo = string.Empty;
                    strEmailIdSanctionAuthority = string.Empty;

                    dsDepartmentMailIds = LSEData_Angler.GetDepartmentMailIds(Convert.ToInt32(DtLeaveForwardApproveView.Rows[0]["LevelId"]));

                    ViewState["vsStrApprovalToDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["ToMailIds"].ToString();
                    ViewState["vsStrApprovalCCDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["CCMailIds"].ToString();

                    getOrg.GetOrgParentLevels_FromID(Convert.ToInt32(DtLeaveForwardApproveView.Rows[0]["LevelId"]));
                    ds_getOrg = getOrg.GetOrgParentLevels();

                    dsDepartmentMailIds = LSEData_Angler.GetDepartmentMailIds(Convert.ToInt32(DtLeaveForwardApproveView.Rows[0]["LevelId"]));

                    ViewState["vsStrApprovalToDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["ToMailIds"].ToString();
                    ViewState["vsStrApprovalCCDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["CCMailIds"].ToString();

                    gintCompanyId = Convert.ToInt32(ds_getOrg.Tables[0].Rows[0]["LevelID"].ToString());
                    ViewState["CompanyId"] = gintCompanyId;
                    ds_LeaveSanctionSettings = LSEData_Angler.GetLeaveSettingsByComId(gintCompanyId);

                    if (ds_LeaveSanctionSettings.Tables.Count > 0)
                    {
                        dt_LeaveSettings = ds_LeaveSanctionSettings.Tables[0];
                    }

                    if (dt_LeaveSettings.Rows.Count > 0)
                    {
                        if (dt_LeaveSettings.Rows[0]["Approval"] != DBNull.Value && dt_LeaveSettings.Rows[0]["Approval"].ToString() != string.Empty)
                        {
                            if (dt_LeaveSettings.Rows[0]["Approval"].ToString() == "False")
                            {
                                intApproval = 0;
                            }
                            else if (dt_LeaveSettings.Rows[0]["Approval"].ToString() == "True")
                            {
                                intApproval = 1;
                            }
                        }

                        if (dt_LeaveSettings.Rows[0]["ApprovalCC"] != DBNull.Value && dt_LeaveSettings.Rows[0]["ApprovalCC"].ToString() != string.Empty)
                        {
                            strApprovalCC = dt_LeaveSettings.Rows[0]["ApprovalCC"].ToString();
                            ViewState["vsStrApprovalCC"] = strApprovalCC;
                        }
                        else
                        {
                            ViewState["vsStrApprovalCC"] = string.Empty;
                        }
                    }

                    dsFirstLevelAuthority = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id); // Get the Mail Id of Reporting To

                    if (dsFirstLevelAuthority.Tables[0].Rows.Count > 0)
                    {
                        if (dsFirstLevelAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsFirstLevelAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                        {
                            intFirstLevelAuthorityId = int.Parse(dsFirstLevelAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                            strEmailIdReportingTo = dsFirstLevelAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }

                    dsSecondLevelAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);    // Get the Mail Id Sanction Authority

                    // Get the Employee Id of Sanction Authority
                    if (dsSecondLevelAuthority.Tables[0].Rows.Count > 0)
                    {
                        if (dsSecondLevelAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsSecondLevelAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                        {
                            intSecondLevelAuthorityId = int.Parse(dsSecondLevelAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                            strEmailIdSanctionAuthority = dsSecondLevelAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }


                    // Logic of Checking 
                    if (intFirstLevelAuthorityId != intSecondLevelAuthorityId)
                    {
                        if (intLoginEmpId == intFirstLevelAuthorityId)
                        {
                            intAuthorityLevel = 1;
                        }
                        else if (intLoginEmpId == intSecondLevelAuthorityId)
                        {
                            intAuthorityLevel = 2;
                        }
                    }
                    else if (intFirstLevelAuthorityId == intSecondLevelAuthorityId)
                    {
                        if (intLoginEmpId == intSecondLevelAuthorityId)
                        {
                            intAuthorityLevel = 2;
                        }
                        else
                        {
                            intAuthorityLevel = 3;
                        }
                    }
                    else
                    {
                        intAuthorityLevel = 3;
                    }
                    this.ViewState["vsCommentsBy"] = intAuthorityLevel;

                    // Repeats the same mapping from strLeaveStatus, which was read from the same
                    // status column, so Status is unchanged by it.
                    if (strLeaveStatus == "Pending")
                    {
                        Status = "Forwarded";
                        intCommentsBy = 1;
                    }
                    else if (strLeaveStatus == "Forwarded")
                    {
                        Status = "Approved";
                        intCommentsBy = 2;
                    }

                    if (strEmailIdSanctionAuthority == null)
                    {
                        strEmailIdSanctionAuthority = string.Empty;
                    }
                    if (strEmailIdReportingTo == null)
                    {
                        strEmailIdReportingTo = string.Empty;
                    }

                    if (strEmailIdSanctionAuthority == string.Empty && strEmailIdReportingTo == string.Empty && txtApprovalCC.Text == string.Empty && txtApprovalTO.Text == string.Empty)
                    {
                        checkEmail = false;
                    }
                    //Email - HTML2

                    DataTable dtLeaveHistory = new DataTable();
                    dtLeaveHistory = DtLeaveForwardApproveView.Copy();

                    if (((DataTable)Session["vSLeaveDetails"]).Columns.Count <= dtLeaveHistory.Columns.Count)
                    {
                        dtLeaveHistory.Columns.Remove("LeaveApplication_Id");
                        dtLeaveHistory.Columns.Remove("Employee_Id");
                        dtLeaveHistory.Columns.Remove("Emp_Id");
                        dtLeaveHistory.Columns.Remove("IntimationType");
                        dtLeaveHistory.Columns.Remove("Employee_Code_Id");
                        dtLeaveHistory.Columns.Remove("emailId");
                        dtLeaveHistory.Columns.Remove("Employee_FirstName");
                        dtLeaveHistory.Columns.Remove("Leave_ApplicationDate");
                        dtLeaveHistory.Columns.Remove("LeaveType_Id");
                        dtLeaveHistory.Columns.Remove("Reason");
                        dtLeaveHistory.Columns.Remove("Status");
                        dtLeaveHistory.Columns.Remove("IsDeleted");
                        dtLeaveHistory.Columns.Remove("Remarks");
                        dtLeaveHistory.Columns.Remove("IsBorrow");
                        dtLeaveHistory.Columns.Remove("LevelName");
                        dtLeaveHistory.Columns.Remove("levelid");
                        dtLeaveHistory.Columns.Remove("CCMail");
                        dtLeaveHistory.Columns.Remove("LeaveAvailedMonth");
                        dtLeaveHistory.Columns.Remove("LeaveAvailedYear");
                        dtLeaveHistory.Columns.Remove("DesignationID");
                        dtLeaveHistory.Columns.Add("From");
                        dtLeaveHistory.Columns.Remove("CheckedIDs");
                        dtLeaveHistory.Columns.Remove("YearSettings_Id");
                        dtLeaveHistory.Columns.Add("To");

                        foreach (DataRow dr in dtLeaveHistory.Rows)
                        {

                            DateTime nowdate3 = System.DateTime.Parse(dr["LeaveFrom"].ToString());
                            DateTime Fromdate = Convert.ToDateTime(nowdate3.ToShortDateString());
                            Leavefrmdate = Fromdate.ToString(Session["MDateFormat"].ToString());
                            dr["From"] = Leavefrmdate;
                            DateTime nowdate4 = System.DateTime.Parse(dr["LeaveTo"].ToString());
                            DateTime Toadate = Convert.ToDateTime(nowdate4.ToShortDateString());
                            LeaveTodate = Toadate.ToString(Session["MDateFormat"].ToString());
                            dr["To"] = LeaveTodate;


                        }
                        dtLeaveHistory.Columns.Remove("LeaveFrom");
                        dtLeaveHistory.Columns.Remove("LeaveTo");
                        dtLeaveHistory.Columns.Remove("InformTo");
                        dtLeaveHistory.Columns[0].ColumnName = "Leave Category";
                        dtLeaveHistory.Columns[1].ColumnName = "Leave Type";
                        dtLeaveHistory.Columns[5].SetOrdinal(2);
                        dtLeaveHistory.Columns[6].SetOrdinal(3);
                        dtLeaveHistory.Columns[4].ColumnName = "Session From";
                        dtLeaveHistory.Columns[5].ColumnName = "Session To";
                        dtLeaveHistory.Columns[6].ColumnName = "No. of Days";

                        DataRow[] result = dtLeaveHistory.Select("[Leave Category] = 'LOP'");

                        foreach (DataRow row in result)
                        {
                            row["Leave Type"] = "-";
                        }
                    }

                    strHtmlLeaveDetails = buildPage("LeaveDetails", dtLeaveHistory);

                    int intValue = 0;

                    try
                    {
                        if (strTypeOfLeave == "Leave")
                        {
                            // Only a non-borrowed "Leave" that becomes Approved is posted with
                            // mode "A"; a Pending application moved to Forwarded does not touch
                            // year closure.
                            if (this.ViewState["StatusBorrow"].ToString() == "False" && Status == "Approved")
                            {
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "A", Convert.ToInt32(Session["EmpAutoId"]), intYearSetting_Id);
                            }
                            if (this.ViewState["StatusBorrow"].ToString() == "True")
                            {
                                DataSet RestrictedHolidayDataSet = new DataSet();


                                double intVal = 0;
                                // The borrow check runs only when the status actually changes to
                                // Approved compared with the status stored when the page loaded
                                // the application.
                                if (this.ViewState["StatusOnLoad"].ToString() != Status && Status == "Approved")
                                {
                                    intValue = objLeaveApplicationEventData.CheckLeaveExistsBeforeBorrow(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);

                                    if (intValue > 0)
                                    {
                                        // Returning here leaves ids processed earlier in the loop
                                        // already saved and skips the rest.
                                        boolChkLeave = false;
                                        Message("Already current year leave applications are available to approve/reject");
                                        return;
                                    }

                                    // ViewState["vsLeaveApplication_Id"] is converted with
                                    // Convert.ToInt32, which gives 0 when the key is unset, and is
                                    // passed with the fixed string "01/01/1900".
                                    RestrictedHolidayDataSet = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Employee_Id, LeaveTypeId, Convert.ToInt32(this.ViewState["vsLeaveApplication_Id"]), "01/01/1900");
                                    RestrictedHolidayDataSet.Tables[0].TableName = "Details";
                                    if (RestrictedHolidayDataSet.Tables.Count > 0 && RestrictedHolidayDataSet.Tables[0].Rows.Count > 0)
                                    {
                                        intVal = Convert.ToDouble(RestrictedHolidayDataSet.Tables["Details"].Rows[0]["RemainingNoOfLeaves"]);
                                    }

                                    if (intVal > 0)
                                    {
                                        boolChkLeave = false;
                                        Message("Current year quota available for this leave type");
                                        return;
                                    }
                                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "AB", Convert.ToInt32(Session["EmpAutoId"]), intYearSetting_Id);
                                }
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        throw Ex;
                    }

                }

                // The write uses Status and Remarks from the last inner-loop row, after any
                // closure posting above.
                if (boolChkLeave)
                {
                    objLeaveApplicationEventData.UpdateLeaveApplicationSanction(LeaveApplication_Id, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]), intimationType);
                }
                objLeaveApplicationEventData.UpdateLeaveApplicationConversation(LeaveApplication_Id, Status, Convert.ToInt32(this.ViewState["vsCommentsBy"].ToString()), Remarks, Convert.ToInt32(Session["EmpAutoId"]));

                objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, Leave_FromDate, Leave_ToDate, 0);

                if (checkEmail)
                {
                    if (Status == "Approved" || Status == "Forwarded" || Status == "Rejected" || Status == "Resend")
                    {
                        ControlCreation();

                        if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                        {
                            SendMail(intFirstLevelAuthorityId, intSecondLevelAuthorityId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId, Convert.ToString(this.ViewState["Employee_code_Id"]), EmployeeName, Status, txtRemarks.Text.Trim().Replace("'", "''"), strLeaveApplicationDate, strNoOfDays, leaveType, levelName, Convert.ToString(this.ViewState["vsStrApprovalCC"]), intimationType);
                        }

                    }
                }
                strMonthValue = string.Empty;
                strCrossDate = string.Empty;

                if (checkEmail)
                {
                    String str = string.Empty;
                    str += "<script language='javascript'>";
                    str += "alert('Leave Application saved');";
                    str += "RedirectionFunction();";
                    str += "</script>";
                    Page.RegisterStartupScript("AlertPsaved36774", str);
                }
                else
                {
                    string presentview;
                    presentview = "";
                    presentview += "<script language='javascript'>";
                    presentview += "alert('Leave Application saved,Email not sent');";
                    presentview += "RedirectionFunction();";
                    presentview += "</script>";
                    Page.RegisterStartupScript("AlertPAdd3674", presentview);
                }

            }
        }
        #endregion
        else
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Select any entry to change status.');", true);
        }
    }


    /// <summary>
    /// Reapplies the last sort after a page change; without a stored sort expression the grid keeps
    /// the binding done in Page_Load.
    /// </summary>
    protected void gdLeaveSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (this.ViewState["SortExpression"] != null)
            {
                string SortExp = Convert.ToString(this.ViewState["SortExpression"]);

                string SortOrder = Convert.ToString(Session["SortOrderLeaveSanction"]);

                SortGrid(SortExp, SortOrder);
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }


    /// <summary>
    /// Formats the application date and duration labels with the session date format and localizes
    /// the status label; statuses other than the four listed, such as Resend, stay as stored.
    /// </summary>
    protected void gdLeaveSanctionView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label l11 = (Label)e.Row.Cells[1].FindControl("Label1");// date
            DateTime date1 = Convert.ToDateTime(l11.Text);
            string toDate1 = date1.ToString(Session["MDateFormat"].ToString());
            l11.Text = toDate1;

            Label l21 = (Label)e.Row.Cells[1].FindControl("Label3");// duration
            // Splitting on the characters ' ' and '-' turns "A - B" into {"A", "", "", "B"}, so
            // index 3 is the end date; a date text containing a space or dash shifts these
            // positions.
            string[] DurationNew = l21.Text.Split(" - ".ToCharArray());
            DateTime date2 = Convert.ToDateTime(DurationNew[0]);
            string toDate2 = date2.ToString(Session["MDateFormat"].ToString());
            string toDate3 = Convert.ToDateTime(DurationNew[3]).ToString(Session["MDateFormat"].ToString());
            l21.Text = toDate2 + " - " + toDate3;

            Label l31 = (Label)e.Row.Cells[1].FindControl("Label2");
            // status cell
            if (l31.Text == "Approved")
            {
                l31.Text = (rm.GetString("btn_Approved", ci));
            }
            else if (l31.Text == "Forwarded")
            {
                l31.Text = (rm.GetString("btn_Forwarded", ci));
            }
            else if (l31.Text == "Pending")
            {
                l31.Text = (rm.GetString("btn_Pending", ci));
            }
            else if (l31.Text == "Rejected")
            {
                l31.Text = (rm.GetString("btn_Reject", ci));
            }
        }
    }

    /// <summary>
    /// Toggles the sort order kept in session: empty becomes Asc, Asc becomes Desc, anything else
    /// becomes Asc; the expression is saved for paging.
    /// </summary>
    protected void gdLeaveSanctionView_Sorting(object sender, GridViewSortEventArgs e)
    {
        this.ViewState["SortExpression"] = e.SortExpression;


        if (Convert.ToString(Session["SortOrderLeaveSanction"]) == string.Empty)
        {
            Session["SortOrderLeaveSanction"] = "Asc";
        }
        else if (Convert.ToString(Session["SortOrderLeaveSanction"]) == "Asc")
        {
            Session["SortOrderLeaveSanction"] = "Desc";
        }
        else
        {
            Session["SortOrderLeaveSanction"] = "Asc";
        }

        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrderLeaveSanction"]));
    }



    /* For Hierarchy checking we have to change
     * when we change the pagination*/
    protected void gdLeaveSanctionView_HtmlRowCreated(Object sender, ASPxGridViewTableRowEventArgs e)
    {
        // Runs for each data row the grid renders: it rebuilds rm and ci from session, formats the
        // application date into cell 2, reformats the duration the same way as RowDataBound, and
        // localizes the status label.
        if (e.RowType == GridViewRowType.Data)
        {
            source_Language = Session["Session_ActiveLanguage"].ToString();
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            Label l1 = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label1");
            Label l2 = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label2");

            DateTime date1 = Convert.ToDateTime(l1.Text);
            string toDate1 = date1.ToString(Session["MDateFormat"].ToString());
            e.Row.Cells[2].Text = toDate1;

            // The duration is read from the row's "Duration" field, not from a label, and uses the
            // same split where index 3 holds the end date.
            string l3 = Convert.ToString(e.GetValue("Duration"));
            string[] DurationNew = l3.Split(" - ".ToCharArray());
            DateTime date2 = Convert.ToDateTime(DurationNew[0]);
            string toDate2 = date2.ToString(Session["MDateFormat"].ToString());
            string toDate3 = Convert.ToDateTime(DurationNew[3]).ToString(Session["MDateFormat"].ToString());
            l3 = toDate2 + " - " + toDate3;

            if (l2.Text == "Approved")
            {
                l2.Text = (rm.GetString("btn_Approved", ci));
            }
            else if (l2.Text == "Forwarded")
            {
                l2.Text = (rm.GetString("btn_Forwarded", ci));
            }
            else if (l2.Text == "Pending")
            {
                l2.Text = (rm.GetString("btn_Pending", ci));
            }
            else if (l2.Text == "Rejected")
            {
                l2.Text = (rm.GetString("btn_Reject", ci));
            }
            // The formatted duration goes into cell 4 when the row has a chkSelect control and
            // into cell 3 otherwise.
            HtmlInputCheckBox CheckBox = (HtmlInputCheckBox)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");

            if (CheckBox != null)
            {
                e.Row.Cells[4].Text = l3;
            }
            else
            {
                e.Row.Cells[3].Text = l3;

            }

        }

    }


    #endregion

}
