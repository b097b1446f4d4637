/*
 * Shows the permission applications that the signed-in reporting or sanctioning person may act on,
 * and lets them forward or approve several selected applications in one go. Page_Load takes the
 * level, status, employee and date filters from the query string or the session, falls back to the
 * active year's range, binds the grid through bindpermissionsanctiondetails and, on first load
 * only, decides which action controls to show. The Forward and Approve handlers loop over the ids
 * held in a hidden field. For each id they update the permission and its conversation, flag
 * processed data, build the conversation table with ControlCreation and send mail with SendMail.
 * Those steps pass data through page fields and ViewState entries, so their order matters. Sorting
 * and paging re-sort the table cached in ViewState instead of querying again.
 */
using Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Globalization;
using System.Threading;
using System.Net.Mail;
using System.Resources;
using System.Reflection;
using System.Web.SessionState;
using DevExpress.Web;

using BusinessAccessLayer;
using System.Web.Profile;
using ASP;

public partial class Transactions_TA_UI_Transactions_PermissionBulkSanction_Angler : BasePage
{
    #region  ---------Object Creation---------

    /// <summary>
    /// Used only by UserRights to check the view privilege of the user's group.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Used only to split the comma-separated selection in hdnSelectRow into an array of id
    /// strings.
    /// </summary>
    LeaveEventData objLeave = new LeaveEventData();
    /// <summary>
    /// Data access for the grid rows, single permissions, the conversation and sanction updates,
    /// the authority checks and the authority mail addresses.
    /// </summary>
    PermissionEventData_Angler objPermissionEventData = new PermissionEventData_Angler();
    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// Holds the last rows bound to the grid; the same table is kept in
    /// ViewState["DataPermissionSanction"] so SortGrid can re-sort it on a later postback.
    /// </summary>
    DataTable dtPermissionSanctionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    DataTable dtSanctionView = new DataTable();

    /// <summary>
    /// Level filter passed to the grid queries; Page_Load swaps "0" for null outside the dashboard,
    /// and btnBack_Click sends it back to the dashboard.
    /// </summary>
    String LevelId = "";
    /// <summary>
    /// The swipe card, name and code filters are copied into Session on first arrival, so they
    /// survive postbacks until clearAllSession empties them.
    /// </summary>
    String strSwipeCardNo = string.Empty;
    String strEmployeeName = string.Empty;
    String strEmployeeCodeId = string.Empty;
    String SelectedShift = string.Empty;
    
    /// <summary>
    /// Set back to true for each processed permission and set to false when no authority address is
    /// found or when a mail method catches an error; it decides which alert is shown.
    /// </summary>
    bool checkEmail = true;
    String LastName = "";
   
    cls_Common objClassCommon = new cls_Common();
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    DataSet dsEmailIdOfReportingTo = new DataSet();

    DataSet dsRecordsCount = new DataSet();
    String NotSendedEmployeeCodeId = "";
    DataSet ds_ReportingToSanctionAuthorityList = new DataSet();

    /// <summary>
    /// Conversation table HTML built by ControlCreation and put into the
    /// &lt;&lt;divMailThread&gt;&gt; placeholder by SendMail, so ControlCreation must run first.
    /// </summary>
    string strHtml = string.Empty;
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();

    int vmonthValue;
    /// <summary>
    /// Bounds of the active year, built as month/day/year text from the year settings and used as
    /// the default date range.
    /// </summary>
    string startDate;
    string endDate;
    string gstrDateFormat;
    string NewStatus;
    string Status;
    string StartMonth;
    string EndMonth;
    string StartYear;
    string EndYear;
    string From_Date;
    string To_Date;
    string lblPermissionDate;
    /// <summary>
    /// Formatted from and to date-times of the permission being processed, read by the mail
    /// builders; the button handlers declare locals with the same names, so these fields keep only
    /// what SanctionViewDetails wrote.
    /// </summary>
    string lblPermissionFromTime;
    string lblPermissionToTime;
    /// <summary>
    /// Id of the permission being processed in the button loops; SendMailToApplicant's catch block
    /// also records it.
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
    /// <summary>
    /// Permission ids picked in the grid, taken from hdnSelectRow on each Forward or Approve click.
    /// </summary>
    string[] chkBoxIDs;
    int gintCompanyId;
    /// <summary>
    /// Display names of the two authorities, also kept in ViewState so ControlCreation can label
    /// conversation rows by role.
    /// </summary>
    string reportingToEmployee;
    string sanctioningEmployee;
    string strEmailIdReportingTo;
    #endregion

    #region  ---------Resources Files Configuration  ---------

    /// <summary>
    /// Created on each load from the session's language name and read from App_GlobalResources;
    /// every localized caption and mail label goes through it with ci.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    string source_Language;


    #endregion

    /// <summary>
    /// Runs on every request, postbacks included, so the grid is already rebound with the stored
    /// filters before a button handler runs and rebinds it again.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        //--------------------------Start: Getting Selected Language From Session-------------------------------

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // rm must exist before LoadStrings, which reads all captions from it.
        rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        //---------------------------End: Getting Selected Language From Session--------------------------------

        string spath = "";

        // Runs before anything else, so a user without the view right is redirected before any
        // filter or data work.
        UserRights();
        /* Level Value */
        if (Convert.ToString(Session["LevelId"]) == string.Empty || !string.IsNullOrEmpty(Request.QueryString["LevelId"]))
        {
            LevelId = Request.QueryString["LevelId"].ToString();
            // spath and LevelId both take getNodes' result for the requested level and the user's
            // level rights, and both are saved in Session.
            spath = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString(Session["LevelRights"]));
            LevelId = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString(Session["LevelRights"]));
            Session["Level"] = spath;
            Session["LevelId"] = LevelId;
        }
        else
        {
            spath = Convert.ToString(Session["Level"]);
            LevelId = Convert.ToString(Session["LevelId"]);
        }


        // Once a status is saved in Session it wins over later query strings until clearAllSession
        // empties it.
        if (Convert.ToString(Session["PermissionSanctionStatus"]) == string.Empty)
        {
            Status = Convert.ToString(Request.QueryString["Status"]);
            Session["PermissionSanctionStatus"] = Status;
        }
        else
        {
            Status = Convert.ToString(Session["PermissionSanctionStatus"]);
        }

        // The same query-then-session pattern is used for each employee filter. A missing value is
        // saved as an empty string, which leaves the session check true, so an empty filter is
        // read again from the query string on every request.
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


        if (Convert.ToString(Session["strEmployeeCodeId"]) == string.Empty)
        {
            if (Request.QueryString["strEmployeeCodeId"] != null)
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




        // User date format kept in Session; DateConvertion uses it to turn user-entered dates into
        // a form Convert.ToDateTime can read.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // A From_Date in the query string is also saved to Session so later postbacks keep it.
        if (Request.QueryString["From_Date"] != null)
        {
            From_Date = Convert.ToString(Request.QueryString["From_Date"]);
            Session["PermissionFrom_Date"] = From_Date;
        }
        else
        {
            From_Date = ""; ;
        }


        if (Convert.ToString(Session["PermissionFrom_Date"]) != null)
        {
            From_Date = Convert.ToString(Session["PermissionFrom_Date"]);
        }

        if (Request.QueryString["To_Date"] != null)
        {
            To_Date = Convert.ToString(Request.QueryString["To_Date"]);
            Session["PermissionTo_Date"] = To_Date;
        }
        else
        {
            To_Date = "";
        }

        if (Convert.ToString(Session["PermissionTo_Date"]) != null)
        {
            To_Date = Convert.ToString(Session["PermissionTo_Date"]);
        }


        // Links from the dashboard take both dates straight from the query string, ahead of
        // anything saved in Session.
        if (Request.QueryString["isDashBoard"] != null && Convert.ToString(Request.QueryString["isDashBoard"]) == "Yes")
        {
            From_Date = Request.QueryString["From_Date"].ToString();
            To_Date = Request.QueryString["To_Date"].ToString();
        }
        if (Request.QueryString["Shift"] != null)
        {
            SelectedShift = Convert.ToString(Request.QueryString["Shift"]);
        }

        // Dates are converted from the user's format only when present; empty dates are replaced
        // by the year bounds further down.
        if (From_Date != "")
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }

        if (To_Date != "")
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }

        // Without active year settings the method returns before binding, so the grid stays
        // unbound and no action control is set.
        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
        if (dsYearSetting.Tables[0].Rows.Count > 0)
        {
            StartMonth = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["StartMonth"]);
            StartYear = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["StartYear"]);
            vmonthValue = MonthValue(StartMonth);
            // Start is always the first day of the start month; for example StartMonth "April"
            // gives MonthValue 4 and the text "4/1/" followed by StartYear.
            startDate = vmonthValue.ToString() + "/1/" + StartYear;


            EndMonth = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["EndMonth"]);
            EndYear = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["EndYear"]);
            vmonthValue = MonthValue(EndMonth);
            // End is the last day of the end month, so a leap EndYear with EndMonth "February"
            // ends on day 29. An unknown month name gives 0, and the range check then uses 31
            // instead of calling DaysInMonth, which would throw for month 0.
            endDate = vmonthValue.ToString() + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;
        }
        else
        {
            return;
        }

        // Outside the dashboard a level of "0" is passed to the queries as null instead of "0".
        if (Convert.ToString(Session["isDashBoard"]) != "Yes" && LevelId == "0")
        {
            LevelId = null;
        }
        // Both the placeholder text and "All" are passed to the queries as a null status.
        if (Status == "-Select Status-")
        {
            Status = null;
        }
        else if (Status == "All")
        {
            Status = null;
        }


        // An empty filter date takes the matching bound of the active year.
        if (From_Date == "")
        {
            From_Date = startDate;
        }

        if (To_Date == "")
        {
            To_Date = endDate;
        }

        // First load only: sets up the menu and clears any earlier checked selection kept in
        // Session.
        if (!IsPostBack)
        {
            objClassCommon.menu("PermissionTransaction", "261");

            Session["PermissionChecked"] = null;
        }

        // When the list already shows forwarded items, Forward is disabled even if the role checks
        // below make it visible.
        if (Status == "Forwarded")
        {
            btnForward.Enabled = false;
        }

        // Binding happens before the visibility checks below because they read
        // gdPermissionSanctionView.VisibleRowCount.
        bindpermissionsanctiondetails();
        if (!IsPostBack)
        {
            // Everything starts hidden; each role or status check below may only show or hide
            // again, and the later checks always win.
            dvRemarks.Visible = false;
            divMandatory.Visible = false;
            btnForward.Visible = false;
            btnApprove.Visible = false;
            // The signed-in employee's id, which both authority checks below use.
            int EmpAutoId = Convert.ToInt32(Session["EmpAutoId"].ToString());
            DataSet dsCheckAuthority = new DataSet();
            DataSet dsCheckReporting = new DataSet();
            // The sanctioning check comes first: a positive count shows Approve and the remarks
            // area. Only when it is zero is the reporting check made; it shows Forward unless the
            // page status is Forwarded, and otherwise hides the selection column.
            dsCheckAuthority = objPermissionEventData.CheckSanctioningPerson(EmpAutoId);
            if (dsCheckAuthority != null && dsCheckAuthority.Tables.Count > 0 && dsCheckAuthority.Tables[0].Rows.Count > 0)
            {
                if (dsCheckAuthority.Tables[0].Rows[0][0] != DBNull.Value && Convert.ToInt16(dsCheckAuthority.Tables[0].Rows[0][0]) > 0)
                {
                    btnApprove.Visible = true;
                    dvRemarks.Visible = true;
                    divMandatory.Visible = true;
                }
                else
                {
                    btnApprove.Visible = false;
                    dsCheckReporting = objPermissionEventData.CheckReportingPerson(EmpAutoId);
                    if (dsCheckReporting.Tables[0].Rows[0][0] != DBNull.Value && Convert.ToInt16(dsCheckReporting.Tables[0].Rows[0][0]) > 0 && Request.QueryString["Status"].ToString() != "Forwarded")
                    {
                        btnForward.Visible = true;
                        dvRemarks.Visible = true;
                        divMandatory.Visible = true;
                    }
                    else
                    {
                        btnForward.Visible = false;
                        gdPermissionSanctionView.Columns[0].Visible = false;
                    }
                }
            }
            // With no rows there is nothing to select, so every action control and the selection
            // column are hidden.
            if (gdPermissionSanctionView.VisibleRowCount == 0)
            {
                dvRemarks.Visible = false;
                divMandatory.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdPermissionSanctionView.Columns[0].Visible = false;
            }
            // These statuses list finished applications, so the page becomes read-only.
            if (Request.QueryString["Status"].ToString() == "All" || Request.QueryString["Status"].ToString() == "Approved" || Request.QueryString["Status"].ToString() == "Rejected" || Request.QueryString["Status"].ToString() == "Resend" || Request.QueryString["Status"].ToString() == "Reply")
            {
                dvRemarks.Visible = false;
                divMandatory.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdPermissionSanctionView.Columns[0].Visible = false;
            }

            // Only Pending and Forwarded lists keep the action controls; any other status hides
            // them even if a role check showed them.
            if (Request.QueryString["Status"].ToString() != "Pending" && Request.QueryString["Status"].ToString() != "Forwarded")
            {
                dvRemarks.Visible = false;
                divMandatory.Visible = false;
                btnForward.Visible = false;
                btnApprove.Visible = false;
                gdPermissionSanctionView.Columns[0].Visible = false;
            }
        }
    }

    #region --------------------------- BUTTON EVENTS ---------------------------------

    /// <summary>
    /// Paging keeps the chosen sort by re-sorting the cached table with the stored expression and
    /// order.
    /// </summary>
    protected void gdPermissionSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Nothing is done when no column has been sorted yet; the grid keeps the data bound in
            // Page_Load.
            if (ViewState["SortExpression"] != null)
            {
                String SortExpresion = Convert.ToString(ViewState["SortExpression"]);
                String SortOrder = Convert.ToString(Session["SortOrder"]);
                SortGrid(SortExpresion, SortOrder);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Each click flips one order kept in Session: empty becomes Asc, Asc becomes Desc and anything
    /// else becomes Asc. The order is shared by all columns, so sorting column A and then column B
    /// gives Asc and then Desc.
    /// </summary>
    protected void gdPermissionSanctionView_Sorting(Object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;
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
        SortGrid(e.SortExpression, Convert.ToString(Session["SortOrder"]));
    }

    /// <summary>
    /// Runs for each rendered grid row; only data rows are changed. It writes the localized status
    /// text and the duration text into the row.
    /// </summary>
    protected void gdPermissionSanctionView_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            //--------------------------Start: Getting Selected Language From Session-------------------------------

            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new System.Resources.ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            //---------------------------End: Getting Selected Language From Session--------------------------------

            string lblAppliedDate = (string)e.GetValue("Permission_AppliedDate");

            // Permission_FromTime and Permission_ToTime carry both a date and a time; the from
            // part shows both and the to part shows only the time.
            string lblFromTime = e.GetValue("Permission_FromTime").ToString();
            string lblToTime = e.GetValue("Permission_ToTime").ToString();
            
            string lbl_ToTime;
            DateTime dt1 = DateTime.Parse(lblToTime);
            lbl_ToTime = dt1.ToString(Session["MTimeFormat"].ToString());
            
            string lbl_Date;
            
            DateTime dt = DateTime.Parse(lblFromTime);
            // With MTimeFormat "HH:mm", a row running from 9 to 11 o'clock reads as the from date,
            // a non-breaking space, "09:00 To 11:00".
            lbl_Date = dt.ToString(Session["MDateFormat"].ToString()) + "&nbsp;" + DateTime.Parse(lblFromTime).ToString(Session["MTimeFormat"].ToString());
            
            #region Changes
            // Raw status values are swapped for resource strings; a status not listed here keeps
            // its stored text.
            if (((Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus")).Text == "Approved")
            {
                ((Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus")).Text = rm.GetString("btn_Approved", ci);
            }
            else if (((Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus")).Text == "Forwarded")
            {
                ((Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus")).Text = rm.GetString("btn_Forwarded", ci);
            }
            else if (((Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus")).Text == "Pending")
            {
                ((Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus")).Text = rm.GetString("btn_Pending", ci);
            }
            else if (((Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus")).Text == "Rejected")
            {
                ((Label)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "lblPermissionStatus")).Text = rm.GetString("btn_Reject", ci);
            }

            // The selection checkbox decides which cell gets the duration.
            HtmlInputCheckBox cb = (HtmlInputCheckBox)gdPermissionSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "chkSelect");

            // When the checkbox template control is found the duration goes into cell 4, otherwise
            // into cell 3.
            if (cb != null)
            {
                e.Row.Cells[4].Text = lbl_Date + " To " + lbl_ToTime;
            }
            else
            {
                e.Row.Cells[3].Text = lbl_Date + " To " + lbl_ToTime;
            }
            #endregion
        }
    }

    /// <summary>
    /// Empties every filter saved in Session, so the next visit to this page reads its filters from
    /// the query string again.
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
    #endregion

    #region --------------------------- BUSINESS LOGIC ---------------------------------
    /// <summary>
    /// Captions are set by column index, so the indexes must match the grid's column order in the
    /// markup; column 0 is the selection column and gets no caption.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lbl_HeaderPermissionSanction.Text = rm.GetString("Transaction_PermissionSanction_PermissionSanction", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        //************* Grid Column Names ****************

        gdPermissionSanctionView.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);        
        gdPermissionSanctionView.Columns[2].Caption = rm.GetString("LevelDetails_LevelName", ci);
        gdPermissionSanctionView.Columns[3].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gdPermissionSanctionView.Columns[4].Caption = rm.GetString("Report_Duration", ci);
        gdPermissionSanctionView.Columns[5].Caption = rm.GetString("email_Status", ci);
        gdPermissionSanctionView.Columns[6].Caption = rm.GetString("email_Reason", ci);
        //************* \Grid Column Names ***************

        btnForward.Text = "&nbsp;&nbsp;" + rm.GetString("Sanction_Forward", ci);
        btnApprove.Text = "&nbsp;&nbsp;" + rm.GetString("Sanction_Approve", ci);

    }

    /// <summary>
    /// Sorts the table cached by bindpermissionsanctiondetails without querying again; SortColumn
    /// must be a column name of that table, or DataView.Sort throws.
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dt = new DataTable();
        DataView myDataView = new DataView();
        // Before any bind has stored a table this is null, and the grid is bound to an empty view.
        dt = (DataTable)ViewState["DataPermissionSanction"];

        myDataView.Table = dt;
        myDataView.Sort = SortColumn + " " + SortOrder;
        gdPermissionSanctionView.DataSource = myDataView;
        gdPermissionSanctionView.DataBind();
    }

    /// <summary>
    /// Maps an exact, case-sensitive English month name to 1–12; any other text, including an empty
    /// string, gives 0.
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
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// checkRights is asked for the "viewPrv" right of the user's group; when no row comes back the
    /// request is redirected to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(261, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    #region BindPermissionSanction

    /// <summary>
    /// Super admins and users with special rights get a query without their own employee id;
    /// everyone else passes EmpAutoId. Both branches cache the result in ViewState for sorting and
    /// save its row count in Session["TotalPermissionID"].
    /// </summary>
    public void bindpermissionsanctiondetails()
    {
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            // From_Date and To_Date must already be in a form Convert.ToDateTime can read, which
            // is why Page_Load converts them or fills in the year bounds first.
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetailsForSuperAdmin(LevelId, Status, Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
            ViewState["DataPermissionSanction"] = dtPermissionSanctionView;
            Session["TotalPermissionID"] = dtPermissionSanctionView.Rows.Count;
            gdPermissionSanctionView.DataBind();

         }
        else
        {
            
            dtPermissionSanctionView = objPermissionEventData.GetPermissionSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(Session["parentLevelId"]));
            gdPermissionSanctionView.DataSource = dtPermissionSanctionView;
            ViewState["DataPermissionSanction"] = dtPermissionSanctionView;
            Session["TotalPermissionID"] = dtPermissionSanctionView.Rows.Count;
            gdPermissionSanctionView.DataBind();
        }
    }

    #endregion

    /// <summary>
    /// Converts both date-times with the user date format, subtracts them, and cuts the TimeSpan
    /// text at its last colon to drop the seconds. For example 09:00 to 11:30 gives "02:30:00" and
    /// then "02:30"; a span over one day keeps its day part, as in "1.02:30".
    /// </summary>
    public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
    {
        TimeSpan interval = new TimeSpan();

        startTime = objClassCommon.DateConvertion(gstrDateFormat, startTime);
        EndTime = objClassCommon.DateConvertion(gstrDateFormat, EndTime);

        DateTime dt3 = DateTime.Parse(startTime);
        interval = DateTime.Parse(EndTime).Subtract(dt3);
        string s = interval.ToString();
        int index2 = s.LastIndexOf(':');
        s = s.Remove(index2);
        return s;
    }

    /// <summary>
    /// Reads the conversation of one permission into dtReplyResend and renders it through buildPage
    /// into strHtml. The CommentsBy code picks the name shown: 0 is the applicant name passed in, 1
    /// and 2 are the reporting and sanctioning names the button handler put in ViewState before
    /// calling, and 3 is looked up by Emp_Id. Any other code leaves the name empty.
    /// </summary>
    private void ControlCreation(int iPermissionID, string lbl_EmployeeName)
    {

        DataTable dtReplyResend = new DataTable();
        dtReplyResend.TableName = "dtReplyResend";
        

        // These column names become the header cells of the mailed table.
        DataColumn col11 = new DataColumn("Date");
        DataColumn col22 = new DataColumn("Comments By");
        DataColumn col33 = new DataColumn("Comments");
        dtReplyResend.Columns.Add(col11);
        dtReplyResend.Columns.Add(col22);
        dtReplyResend.Columns.Add(col33);

        DataRow dr;

        DataSet ds_Conversations = new DataSet();
        ds_Conversations = objPermissionEventData.GetPermissionConversation(iPermissionID);

        // The HTML table is only built when the conversation has rows; on an empty conversation
        // strHtml keeps whatever it already held.
        if (ds_Conversations != null && ds_Conversations.Tables[0].Rows.Count > 0)
        {
            Table table = new Table();
            table.BorderWidth = 1;
            table.CellPadding = 5;
            table.CellSpacing = 0;
            table.Width = Unit.Pixel(600);
            table.CssClass = "td";
            table.Attributes.Add("border", "1");
            TableHeaderRow hrow = new TableHeaderRow();
            TableHeaderCell hHeader1 = new TableHeaderCell();
            hHeader1.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            hHeader1.HorizontalAlign = HorizontalAlign.Left;
            hrow.Cells.Add(hHeader1);
            TableHeaderCell hHeader2 = new TableHeaderCell();
            hHeader2.Text = rm.GetString("leaveConversationHeading1", ci);
            hHeader2.HorizontalAlign = HorizontalAlign.Left;
            hrow.Cells.Add(hHeader2);
            TableHeaderCell hHeader3 = new TableHeaderCell();
            hHeader3.Text = rm.GetString("leaveConversationHeading2", ci);
            hHeader3.HorizontalAlign = HorizontalAlign.Left;
            hrow.Cells.Add(hHeader3);
            table.Rows.Add(hrow);


            if (ds_Conversations.Tables[0].Rows.Count > 0)
            {
                Int32 count = 0;
                foreach (DataRow row in ds_Conversations.Tables[0].Rows)
                {
                     dr = dtReplyResend.NewRow();
                    

                    TableRow tblrow = new TableRow();
                    TableCell RepliedOnCell = new TableCell();
                    Label lblRepliedOn = new Label();
                    RepliedOnCell.BorderWidth = 1;
                    RepliedOnCell.Width = 120;
                    lblRepliedOn.ID = "lblLeaveConversationRepliedOn" + count;
                    lblRepliedOn.Text = Convert.ToDateTime(row["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(row["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    dr["Date"] = Convert.ToDateTime(row["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(row["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    RepliedOnCell.Controls.Add(lblRepliedOn);
                    tblrow.Cells.Add(RepliedOnCell);
                    TableCell CommentsByCell = new TableCell();
                    Label lblCommentsBy = new Label();
                    CommentsByCell.Width = 120;
                    lblCommentsBy.ID = "lblLeaveConversationCommentsBy" + count;
                    if (row["CommentsBy"].ToString() == "0")
                    {
                        lblCommentsBy.Text = lbl_EmployeeName;

                        dr["Comments By"] = lbl_EmployeeName;
                    }
                    else if (row["CommentsBy"].ToString() == "1")
                    {
                        // The name saved in ViewState by the current button handler is used; when
                        // the authority row had no Reporting_To value it is never set.
                        lblCommentsBy.Text = ViewState["reportingToEmployee"].ToString();

                        dr["Comments By"] = ViewState["reportingToEmployee"].ToString();
                    }
                    else if (row["CommentsBy"].ToString() == "2")
                    {
                        lblCommentsBy.Text = ViewState["sanctioningEmployee"].ToString();

                        dr["Comments By"] = ViewState["sanctioningEmployee"].ToString();
                    }
                    else if (row["CommentsBy"].ToString() == "3")
                    {
                        lblCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(row["Emp_Id"].ToString()));
                        dr["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(row["Emp_Id"].ToString()));
                    }
                    CommentsByCell.Controls.Add(lblCommentsBy);
                    tblrow.Cells.Add(CommentsByCell);
                    TableCell CommentsCell = new TableCell();
                    Label lblComments = new Label();
                    lblComments.ID = "lblLeaveConversationComments" + count;
                    // The label text is HTML-encoded, while the data table that feeds the mail
                    // gets the raw comment text.
                    lblComments.Text = HttpUtility.HtmlEncode(row["Comments"].ToString());
                    dr["Comments"] = row["Comments"].ToString();
                    CommentsCell.Controls.Add(lblComments);
                    tblrow.Cells.Add(CommentsCell);
                    table.Rows.Add(tblrow);
                    count++;

                    dtReplyResend.Rows.Add(dr);
                }
            }
        }
        if (ds_Conversations.Tables[0].Rows.Count > 0)
        {
            strHtml = buildPage("Test", dtReplyResend);
        }
    }

    /// <summary>
    /// Builds a full HTML page holding one table: the header cells are the column names and each
    /// row prints its values in column order. The third column (j == 2) gets 60% of the width,
    /// which for dtReplyResend is the comment text. Values are inserted as they are, without
    /// encoding.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {
        StringBuilder strBld = new StringBuilder();

        // Add HTML and HEAD sections

        strBld.Append("<html>");
        strBld.Append("<head>");
        strBld.Append("<title>");
        strBld.Append(strPageTitle);
        strBld.Append("</title>");

        // ADD SOME DEFAULT STYLES
        strBld.Append("<style type='text/css'>");
        strBld.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        strBld.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        strBld.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        strBld.Append("</style>");

        // END HEAD SECTION	- START BODY
        strBld.Append("</head>");
        strBld.Append("<body>");


        // START TABLE
        strBld.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");

        // HEADER ROW - START
        strBld.Append("  <tr bgcolor='#003466'>");

        foreach (DataColumn myColumn in myDT.Columns)
        {
            strBld.Append("<td><span class='Header'>" + myColumn.ColumnName.ToString() + "</span></td>");
        }
        // HEADER ROW - END
        strBld.Append("  </tr>");

        // Data ROW - START
        int i = 0;
        int j = 0;
        foreach (DataRow myRow in myDT.Rows)
        {
            j = 0;
            // Even and odd rows currently get the same opening tag.
            if (i % 2 == 0)
            {
                strBld.Append("  <tr>");
            }
            else
            {
                strBld.Append("  <tr>");
            }
            foreach (DataColumn myColumn in myDT.Columns)
            {
                if (j == 2)
                {
                    strBld.Append("<td width='60%'><font face='Arial' size='2'>" + myRow[myColumn.ColumnName].ToString() + "</font></td>");
                }
                else
                {
                    strBld.Append("<td><font face='Arial' size='2'>" + myRow[myColumn.ColumnName].ToString() + "</font></td>");
                }
                j = j + 1;
            }
            // FINISH THIS ROW
            strBld.Append("  </tr>");
            i = i + 1;
        }
        // END Data ROW

        // END TABLE
        strBld.Append("</table>");

        // END BODY and HTML
        strBld.Append("</body>");
        strBld.Append("</html>");

            return strBld.ToString();
    }

    /// <summary>
    /// Splits a semicolon-separated address list; "a@x;b@y" gives two entries, and a trailing
    /// semicolon gives an empty last entry.
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string toSplitMailIDs = CCTo;
        String[] CCMailIDs;

        char[] MailIDSplitter = new char[] { ';' };
        CCMailIDs = toSplitMailIDs.Split(MailIDSplitter);
        return CCMailIDs;
    }

    /// <summary>
    /// Picks sender, main recipient and copy list by comparing the signed-in id with the two
    /// authority ids, then by status. For example, when the signed-in id equals
    /// FirstLevelAuthorityId and the status is Forwarded, the mail goes from the reporting-to
    /// address to the sanction authority with the applicant copied. It then adds CC groups and
    /// typed copies, removes duplicate addresses, fills the "Forwarded Permission Application
    /// Sanction" template and sends through cls_Common.
    /// </summary>
    private void SendMail(int FirstLevelAuthorityId, int SecondLevelAuthorityId, String strEmailIdReportingTo, String strEmailIdSanctionAuthority, string ApplicantEmailId, string Status, string EmployeeCodeId, string EmployeeName, string Remarks, string TotalHours, String levelName, String ApprovalCC, string lbl_EmployeeName, string lblPermissionDate, string lblPermissionFromTime, string lblPermissionToTime, string lblReason)
    {
        #region Changes
        try
        {
            MailMessage message = new MailMessage();
            SmtpClient smtpClient = new SmtpClient();
            System.Net.Mime.ContentType mimeCTypeText = new System.Net.Mime.ContentType("text/plain");
            System.Net.Mime.ContentType mimeCTypeHtml = new System.Net.Mime.ContentType("text/html");
            String strBody;
            DataTable dtEmailScripts = new DataTable();


            string eventName = "Forwarded Permission Application Sanction";
            // The template's first row must exist; without one the indexer throws, the catch block
            // runs and no mail is sent.
            dtEmailScripts = objLeaveApplicationEventData.GetEmailScripts(eventName);
            strBody = dtEmailScripts.Rows[0]["ScriptText"].ToString();
            
            int LoginId = 0;

            string cc = string.Empty;

            LoginId = Convert.ToInt32(Session["EmpAutoId"]);
            // The second-level check comes first, so when both authority ids equal the signed-in
            // id the sanction-authority branch is taken.
            if (LoginId == SecondLevelAuthorityId)
            {

                if (Status == "Pending")
                {
                    message.From = new MailAddress(strEmailIdSanctionAuthority);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    cc = strEmailIdReportingTo;
                }
                else if (Status == "Rejected")
                {
                    message.From = new MailAddress(strEmailIdSanctionAuthority);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    cc = strEmailIdReportingTo;
                }
                else if (Status == "Approved")
                {
                    message.From = new MailAddress(strEmailIdSanctionAuthority);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    cc = strEmailIdReportingTo;
                }
                else if (Status == "Resend")
                {
                    message.From = new MailAddress(strEmailIdSanctionAuthority);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    cc = strEmailIdReportingTo;
                }
            } //if (LoginId == SecondLevelAuthorityId)
            else if (LoginId == FirstLevelAuthorityId)
            {
                // For Resend, Rejected and Approved the reporting person mails only the applicant;
                // nobody is copied from this branch.
                if (Status == "Forwarded")
                {
                    message.From = new MailAddress(strEmailIdReportingTo);
                    message.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                    cc = ApplicantEmailId;
                }
                else if (Status == "Resend")
                {
                    message.From = new MailAddress(strEmailIdReportingTo);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                }
                else if (Status == "Rejected")
                {
                    message.From = new MailAddress(strEmailIdReportingTo);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    
                }       
                else if (Status == "Approved")
                {
                    message.From = new MailAddress(strEmailIdReportingTo);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                }
            } //else if (LoginId == FirstLevelAuthorityId)
            else
            {
                // When the signed-in user is neither authority, the sender is the login's own
                // address or, without one, the FromId app setting, and the recipients depend only
                // on the status.
                if (Status == "Pending" || Status == "Rejected")
                {
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    cc = strEmailIdReportingTo;
                }
                else if(Status == "Forwarded")
                {
                    message.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                    cc = strEmailIdReportingTo + ";" + ApplicantEmailId;
                }
                else if (Status == "Approved")
                {
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    cc = strEmailIdSanctionAuthority + ";" + strEmailIdReportingTo;

                }
                else if (Status == "Resend")
                {
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    cc = strEmailIdSanctionAuthority + ";" + strEmailIdReportingTo;
                }

                if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
                {
                    message.From = new MailAddress(Session["loginEmailId"].ToString());
                }
                else
                {
                    message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                }
            }


            // Approved mails also copy the CC group found for the level and designation of the row
            // saved in ViewState["dtSanctionView"], so the caller must store that row before
            // calling.
            if (Status == "Approved")
            {
                #region Approval to / cc
                DataSet CCEmailIds = new DataSet();


                DataTable dtsanctionView = (DataTable)ViewState["dtSanctionView"];

                CCEmailIds = objCCGroup.GetCCEmailIds(Convert.ToInt16(dtsanctionView.Rows[0]["LevelId"].ToString()), Convert.ToInt16(dtsanctionView.Rows[0]["DesignationId"].ToString()), "O");


                if (CCEmailIds != null && CCEmailIds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in CCEmailIds.Tables[0].Rows)
                    {
                        MailAddressCollection m2 = message.CC;
                        if (dr["EmailId"].ToString() != string.Empty)
                        {
                            MailAddress mm = new MailAddress(dr["EmailId"].ToString());
                            m2.Add(mm);
                        }
                    }
                }
                #endregion
            }

            // The cc text built above may hold two addresses joined by a semicolon, so it is split
            // before adding.
            if (cc != string.Empty)
            {
                string[] arrSplitCCTo;
                arrSplitCCTo = SplitCCTo(cc);
                MailAddressCollection m = message.CC;
                for (int i = 0; i < arrSplitCCTo.Length; i++)
                {
                    MailAddress mm = new MailAddress(arrSplitCCTo[i]);
                    m.Add(mm);

                }
            }

            // Extra copies typed into txtApprovalCC are added to every mail sent from this page,
            // whatever the status.
            string approvalCC = txtApprovalCC.Text;
            if (approvalCC != string.Empty)
            {

                string[] arrApprovalCC = SplitCCTo(approvalCC);
                MailAddressCollection m1 = message.CC;
                for (int iApprovalCC = 0; iApprovalCC < arrApprovalCC.Length; iApprovalCC++)
                {
                    MailAddress mm = new MailAddress(arrApprovalCC[iApprovalCC]);
                    m1.Add(mm);

                }

            }
            #region Remove Duplicates

            // Copies To into htAddress without repeats, then keeps only CC addresses not already
            // in To or earlier in CC, so an address listed twice is mailed once. For example To a
            // with CC a;b;b ends as To a and CC b. ContainsValue relies on MailAddress equality,
            // and both lists are then rebuilt from the kept addresses' text.
            Hashtable htAddress = new Hashtable();
            Hashtable htDup = new Hashtable();
            int count = 0;
            int countDup = 0;
            foreach (MailAddress aaa in message.To)
            {
                if (!htAddress.ContainsValue(aaa))
                {
                    htAddress.Add(count++, aaa);
                }


            }
            foreach (MailAddress bbb in message.CC)
            {
                if (!htDup.ContainsValue(bbb) && !htAddress.ContainsValue(bbb))
                {
                    htDup.Add(countDup++, bbb);
                }


            }
            message.To.Clear();
            message.CC.Clear();
            foreach (DictionaryEntry aaa in htAddress)
            {
                message.To.Add(aaa.Value.ToString());
            }

            foreach (DictionaryEntry bbb in htDup)
            {
                message.CC.Add(bbb.Value.ToString());
            }
            #endregion 

            // Subject reads "TimeCheck : " then the level name, employee name and code,
            // "Permission" and the status, separated by " | ".
            message.Subject = "TimeCheck : " + levelName + " | " + lbl_EmployeeName + " - " + EmployeeCodeId + " | Permission " + " | " + Status;


            // Each label placeholder gets a localized resource string and each value placeholder
            // gets the matching argument, so the template must use exactly these token spellings.
            message.Body = strBody.Replace("<<lblPermissionSanction>>", rm.GetString("email_PermissionForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", EmployeeCodeId);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            message.Body = message.Body.Replace("<<EmployeeName>>", lbl_EmployeeName);
            message.Body = message.Body.Replace("<<lblDepartment>>", "Department");
            message.Body = message.Body.Replace("<<Department>>", levelName);

            message.Body = message.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
            message.Body = message.Body.Replace("<<PermissionDate>>", lblPermissionDate);
            
            message.Body = message.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
            message.Body = message.Body.Replace("<<NumberOfHoursApplied>>", TotalHours);
            
            message.Body = message.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));

            message.Body = message.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<FromTime>>", lblPermissionFromTime);
            message.Body = message.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<ToTime>>", lblPermissionToTime);
            message.Body = message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            message.Body = message.Body.Replace("<<Status>>", Status);
 
            message.Body = message.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
            message.Body = message.Body.Replace("<<Reason>>", lblReason);

            // Puts in the conversation table built by ControlCreation just before this call.
            message.Body = message.Body.Replace("<<divMailThread>>", strHtml);

            string serverIP = string.Empty;
            serverIP = ConfigurationManager.AppSettings["ServerIP"].ToString();

            // Only forwarded mails keep the approval link, built from the ServerIP app setting and
            // the Permission_Id kept in ViewState with LevelId "1". For other statuses the whole
            // anchor is removed, but only when the template holds that exact markup.
            if (Status == "Forwarded")
            {
                string strApprovalType = "1";
                message.Body = message.Body.Replace("<<LinkData>>", serverIP + "Transactions/TA_UI_Transactions_PermissionSanctionModify_Angler.aspx?Permission_Id=" + Convert.ToInt32(ViewState["Permission_Id"]) + "&LevelId=" + strApprovalType + "&ApprovalType=Permission&Status=All&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Angler=1");
            }
            else
            {
                string strLink = "<font face=\"Arial\" size=\"2\"><a href=\"" + "<<LinkData>>" + "\">Click here for approval</a></font>";
                message.Body = message.Body.Replace(strLink, string.Empty);
            }

                objClassCommon.SendMail(message);
            
        }
        catch
        {
            checkEmail = false;
        }
        #endregion

    }

    /// <summary>
    /// Mails the result to the applicant using the "Permission Application Sanction By Reporting to
    /// Person" template. The sender is the login address or the FromId setting, and stat keeps that
    /// address for the failure record. Forwarded mails go to the sanction authority with the
    /// applicant copied; otherwise the applicant receives the mail, and the reporting person is
    /// copied when the sanction authority sends it.
    /// </summary>
    private void SendMailToApplicant(String EmployeeEamilId, String strEmailIdReportingTo, String strEmailIdSanctionAuthority, String Status, String Remarks, String EmployeeCodeId, String TotalHours, String levelName, string employeename)
    {
        MailMessage message = new MailMessage();
        SmtpClient smtpClient = new SmtpClient();
        System.Net.Mime.ContentType mimeCTypeText = new System.Net.Mime.ContentType("text/plain");
        System.Net.Mime.ContentType mimeCTypeHtml = new System.Net.Mime.ContentType("text/html");
        String strBody;
        DataTable dtEmailScripts = new DataTable();

        string stat = string.Empty;

        #region Changes

        try
        {
            string eventName = "Permission Application Sanction By Reporting to Person";
            dtEmailScripts = objLeaveApplicationEventData.GetEmailScripts(eventName);
            strBody = dtEmailScripts.Rows[0]["ScriptText"].ToString();

            if (Session["loginEmailId"] != null && Convert.ToString(Session["loginEmailId"]) != string.Empty)
            {
                
                message.From = new MailAddress(Session["loginEmailId"].ToString());
                stat = Convert.ToString(Session["loginEmailId"]);
            }
            else
            {
                
                message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                stat = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
            }





            // Blank addresses are skipped here, because MailAddress rejects an empty string.
            if (Status == "Forwarded")
            {
                if (strEmailIdSanctionAuthority != string.Empty)
                {
                    message.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                }
                if (EmployeeEamilId != string.Empty)
                {
                    message.CC.Add(new MailAddress(EmployeeEamilId));
                }
            }


            if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
            {
                // When both authority addresses are the same, the applicant alone receives any
                // status except Forwarded.
                if (strEmailIdSanctionAuthority != strEmailIdReportingTo)
                {
                    if (Status != "Forwarded")
                    {
                        if (Session["loginEmailId"].ToString() == strEmailIdSanctionAuthority)
                        {
                            if (EmployeeEamilId != string.Empty)
                            {
                                message.To.Add(new MailAddress(EmployeeEamilId));
                            }
                            if (strEmailIdReportingTo != string.Empty)
                            {
                                message.CC.Add(new MailAddress(strEmailIdReportingTo));
                            }
                        }
                        if (Session["loginEmailId"].ToString() == strEmailIdReportingTo)
                        {
                            if (EmployeeEamilId != string.Empty)
                            {
                                message.To.Add(new MailAddress(EmployeeEamilId));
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
                            message.To.Add(new MailAddress(EmployeeEamilId));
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
                        message.To.Add(new MailAddress(EmployeeEamilId));
                    }
                }
            }

            // The status is localized before it goes into the subject and body; a status not
            // listed keeps its raw text.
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


            message.Subject = rm.GetString("email_YourPermissionApplicationFor", ci) + " " + "-" + " " + lblPermissionDate + " | " + Status;
            message.Body = strBody.Replace("<<lblPermissionSanction>>", rm.GetString("email_PermissionForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", EmployeeCodeId);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));

            message.Body = message.Body.Replace("<<EmployeeName>>", employeename);

            message.Body = message.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
            message.Body = message.Body.Replace("<<PermissionDate>>", lblPermissionDate);
            message.Body = message.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
            message.Body = message.Body.Replace("<<NumberOfHoursApplied>>", TotalHours);
            message.Body = message.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
            message.Body = message.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<FromTime>>", lblPermissionFromTime);
            message.Body = message.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<ToTime>>", lblPermissionToTime);
            message.Body = message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            message.Body = message.Body.Replace("<<Status>>", Status);
            message.Body = message.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
            message.Body = message.Body.Replace("<<Reason>>", Remarks);
            // Remarks fills both the Reason and the Remarks placeholders.
            message.Body = message.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
            message.Body = message.Body.Replace("<<Remarks>>", Remarks);

            objClassCommon.SendMail(message);
        }
        catch
        {
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(Permission_Id, stat, EmployeeEamilId, strEmailIdReportingTo, rm.GetString("email_YourPermissionApplicationFor", ci) + " " + "-" + " " + lblPermissionDate + " | " + Status, message.Body.ToString(), "", "PermissionSanction");
            
            checkEmail = false;
        }
        #endregion
    }

    /// <summary>
    /// Sends one mail to the sanction authority alone, from the login address or the FromId
    /// setting, using the "Forwarded Permission Application Sanction" template; any failure only
    /// clears checkEmail.
    /// </summary>
    private void SendMailToSanctionAuthority(String EmailIdSanctionAuthority, String Status, String EmployeeCodeId, String EmployeeName, String Remarks, String TotalHours, String levelName)
    {

        #region Changes

        try
        {
            MailMessage message = new MailMessage();
            SmtpClient smtpClient = new SmtpClient();
            System.Net.Mime.ContentType mimeCTypeText = new System.Net.Mime.ContentType("text/plain");
            System.Net.Mime.ContentType mimeCTypeHtml = new System.Net.Mime.ContentType("text/html");
            String strBody;
            DataTable dtEmailScripts = new DataTable();




            string eventName = "Forwarded Permission Application Sanction";
            dtEmailScripts = objLeaveApplicationEventData.GetEmailScripts(eventName);
            strBody = dtEmailScripts.Rows[0]["ScriptText"].ToString();

            if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
            {
                message.From = new MailAddress(Session["loginEmailId"].ToString());
            }
            else
            {
                message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
            }

            message.To.Add(new MailAddress(EmailIdSanctionAuthority));

            // Subject is the level name, the employee code, the permission date, then "Permission"
            // and the status.
            message.Subject = levelName + " |  - " + EmployeeCodeId + " | " + lblPermissionDate + " | " + "Permission" + " " + Status;

            message.Body = strBody.Replace("<<lblPermissionSanction>>", rm.GetString("email_PermissionForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", EmployeeCodeId);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            
            message.Body = message.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
            message.Body = message.Body.Replace("<<PermissionDate>>", lblPermissionDate);
            message.Body = message.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
            message.Body = message.Body.Replace("<<NumberOfHoursApplied>>", TotalHours);
            message.Body = message.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
            message.Body = message.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<FromTime>>", lblPermissionFromTime);
            message.Body = message.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<ToTime>>", lblPermissionToTime);
            message.Body = message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            message.Body = message.Body.Replace("<<Status>>", Status);
            message.Body = message.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
            message.Body = message.Body.Replace("<<Remarks>>", Remarks);

            objClassCommon.SendMail(message);
        }
        catch
        {
            checkEmail = false;
        }

        #endregion
    }

    #endregion

    #region BusinessLogic
    
    /// <summary>
    /// Loads one permission and fills the page fields used by the mail builders: last name,
    /// applicant address and the formatted date and time texts. The row must exist, since row 0 is
    /// read directly.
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

        #region only date
        lblPermissionDate = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]).ToString(Session["MDateFormat"].ToString());
        #endregion





        #region Changes

        // The stored value must split on spaces into at least three parts, date then time then
        // AM/PM, as in a date followed by "9:30:00 AM". Parts 1 and 2 are rejoined as the time and
        // part 0 is parsed as the date.
        string[] splittedValueFrom_Time = (dtSanctionView.Rows[0]["Permission_FromTime"].ToString()).Split(" ".ToCharArray());
        String frmTimeFrom = (splittedValueFrom_Time[1].ToString()) + " " + (splittedValueFrom_Time[2].ToString());

        lblPermissionFromTime = Convert.ToDateTime(splittedValueFrom_Time[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(frmTimeFrom).ToString(Session["MTimeFormat"].ToString());
        
        string[] splittedValueTO_Time = (dtSanctionView.Rows[0]["Permission_ToTime"].ToString()).Split(" ".ToCharArray());
        String frmTimeTo = (splittedValueTO_Time[1].ToString()) + " " + (splittedValueTO_Time[2].ToString());
        lblPermissionToTime = Convert.ToDateTime(splittedValueTO_Time[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(frmTimeTo).ToString(Session["MTimeFormat"].ToString());
        #endregion
    }



    #endregion

    #region  ---------Common Events---------

    protected void btnSave_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// / For Showing no records found write function in griview control html of aspx  page  
    /// OnDataBinding="GetEmptyText" 
    /// </summary>

    public void GetEmptyText(object sender, EventArgs e)
    {
        System.Web.UI.WebControls.Label lblEmpty = (System.Web.UI.WebControls.Label)sender;
        lblEmpty.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    #endregion

    #region  ---------Buttons Events---------

    /// <summary>
    /// Clears the saved filters so the next visit starts from its query string, then returns either
    /// to the sanction list or to a dashboard. Redirect with endResponse true ends the request, so
    /// the general dashboard redirect runs only when the packageID test fails.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {        
        clearAllSession();
        if (Convert.ToString(Session["isDashBoard"]) != "Yes")
        {
            Response.Redirect("TA_UI_Transactions_PermissionSanction_Angler.aspx");
        }
        else
        {
            #region Changes
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 168)
            {
                Response.Redirect("../Dashboard_Quavilor.aspx?LevelId=" + LevelId + "&From_Date=" + From_Date + "&Shift=" + SelectedShift, true);
            }
            #endregion
            Response.Redirect("../DashBoard.aspx?LevelId=" + LevelId + "&From_Date=" + From_Date + "&Shift=" + SelectedShift, true);
        }
    }

    /// <summary>
    /// Forwards each selected permission. It checks the remarks, loads the row, works out display
    /// texts, settings and authority ids, writes the Forwarded status and the conversation, flags
    /// processed data, and then mails the next authority. Afterwards it rebinds the grid with the
    /// page's own status.
    /// </summary>
    protected void btnForward_Click(object sender, EventArgs e)
    {
        #region Variables

        string strPermissionReason = "";
        cls_Common objcls = new cls_Common();
        DataSet ds_strEmailIdReportingTo = new DataSet();
        DataSet ds_strEmailIdSanctionAuthority = new DataSet();


        LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler();
        DataTable dtSanctionView = new DataTable();
        #endregion

        // Remarks are required and limited to 1000 characters after each apostrophe is doubled.
        // For example 999 characters holding one apostrophe become 1000 and pass, while two
        // apostrophes make 1001 and are rejected.
        if (txtRemarks.Text == string.Empty)
        {
            Message("Remarks is required");
            return;
        }

        String txtRemarks1 = txtRemarks.Text.Trim().Replace("'", "''");
        if (txtRemarks1.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }
        // hdnSelectRow holds the chosen permission ids as comma-separated text filled in on the
        // client.
        chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);
        for (int iArray = 0; iArray < chkBoxIDs.Length; iArray++)
        {
            Permission_Id = Convert.ToInt32(chkBoxIDs[iArray]);

            dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);
            // Permission_Id and the loaded row are kept in ViewState because SendMail reads them
            // for the approval link and the approval CC lookup.
            ViewState["Permission_Id"] = Permission_Id;
            dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);
            ViewState["dtSanctionView"] = dtSanctionView;

            if (dtSanctionView.Rows.Count > 0)
            {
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
                // The name is first name, a space and last name; with no first name it starts with
                // the space.
                if (dtSanctionView.Rows[0]["Employee_lastname"] != DBNull.Value)
                {
                    EmployeeName = EmployeeName + " " + dtSanctionView.Rows[0]["Employee_lastname"].ToString();
                }
                if (dtSanctionView.Rows[0]["name"] != DBNull.Value)
                {
                    strlevelName = dtSanctionView.Rows[0]["name"].ToString();
                }


                String lblPermissionFromTime = String.Empty, lblPermissionToTime = String.Empty;

                if (dtSanctionView.Rows[0]["Permission_Reason"] != DBNull.Value)
                {
                    strPermissionReason = dtSanctionView.Rows[0]["Permission_Reason"].ToString();
                }
                if (dtSanctionView.Rows[0]["Permission_Hours"] != DBNull.Value)
                {
                    ViewState["AppliedHours"] = dtSanctionView.Rows[0]["Permission_Hours"].ToString();
                }

                #region From_Date
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                gstrTimeFormat = Session["MTimeFormat"].ToString();
                // Permission_FromTime and Permission_ToTime are split into date, time and AM/PM as
                // in SanctionViewDetails, so the same three-part layout is required.
                String[] splittedStrFromDate = (dtSanctionView.Rows[0]["Permission_FromTime"].ToString()).Split(" ".ToCharArray());
                String frmTimeFrom = (splittedStrFromDate[1].ToString()) + " " + (splittedStrFromDate[2].ToString());

                DateTime dtfromdate = Convert.ToDateTime(splittedStrFromDate[0]);
                lblPermissionFromTime = dtfromdate.ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(frmTimeFrom).ToString(Session["MTimeFormat"].ToString());
                
                String[] splittedStrToDate = (dtSanctionView.Rows[0]["Permission_ToTime"].ToString()).Split(" ".ToCharArray());
                String frmTimeTo = (splittedStrToDate[1].ToString()) + " " + (splittedStrToDate[2].ToString());

                DateTime dttodate = Convert.ToDateTime(splittedStrToDate[0]);
                lblPermissionToTime = dttodate.ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(frmTimeTo).ToString(Session["MTimeFormat"].ToString());
                lblPermissionDate = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]).ToString(Session["MDateFormat"].ToString());

                #endregion
                DataSet dsLeaveSettings = new DataSet();
                DataTable dtLeaveSettings = new DataTable();
                DataSet dsOrgLevelValue = new DataSet();
                org_levelsEventData objOrgLevelsEventData = new org_levelsEventData();
                // GetOrgParentLevels_FromID is called before GetOrgParentLevels, which then
                // returns the parent levels; the first row's LevelID is used as the company id for
                // GetLeaveSettingsByComId.
                objOrgLevelsEventData.GetOrgParentLevels_FromID(Convert.ToInt32(dtSanctionView.Rows[0]["LevelId"]));
                dsOrgLevelValue = objOrgLevelsEventData.GetOrgParentLevels();
                gintCompanyId = Convert.ToInt32(dsOrgLevelValue.Tables[0].Rows[0]["LevelID"].ToString());


                DataSet dsDepartmentMailIds = new DataSet();
                // The department query must return a row, since row 0 is read directly; its To and
                // CC address lists are kept in ViewState.
                dsDepartmentMailIds = objLeaveSettingsEventData.GetDepartmentMailIds(Convert.ToInt32(dtSanctionView.Rows[0]["LevelId"]));
                ViewState["vsStrApprovalToDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["ToMailIds"].ToString();
                ViewState["vsStrApprovalCCDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["CCMailIds"].ToString();

                

                dsLeaveSettings = objLeaveSettingsEventData.GetLeaveSettingsByComId(gintCompanyId);
                if (dsLeaveSettings.Tables.Count > 0)
                {
                    dtLeaveSettings = dsLeaveSettings.Tables[0];
                }
                // The company's ApprovalCC setting stays empty when missing or blank, and is
                // passed to SendMail.
                string strApprovalCC = string.Empty;
                if (dtLeaveSettings.Rows.Count > 0)
                {
                    if (dtLeaveSettings.Rows[0]["ApprovalCC"] != DBNull.Value && dtLeaveSettings.Rows[0]["ApprovalCC"].ToString() != string.Empty)
                    {
                        strApprovalCC = dtLeaveSettings.Rows[0]["ApprovalCC"].ToString();
                    }
                }


                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                gstrTimeFormat = Session["MTimeFormat"].ToString();
                string timeHours = string.Empty;
                timeHours = CalculateNumberOfHoursApplied(lblPermissionFromTime, lblPermissionToTime);


                Status = "Forwarded";
                Remarks = txtRemarks.Text.Trim().Replace("'", "''");
                Int32 LoginId = Convert.ToInt32(Session["EmpAutoId"]);
                int FirstLevelAuthorityId = 0;
                int SecondLevelAuthorityId = 0;
                int CommentsBy = 0;

                DataTable dtAuthorityIds = new DataTable();

                // Here Reporting_To is taken as the first level and Leave_Sanc_Authority as the
                // second, and both names are saved in ViewState for ControlCreation's row labels.
                dtAuthorityIds = objLeaveApplicationEventData.GetApprovalAuthorityIds(Employee_Id);

                if (dtAuthorityIds.Rows.Count > 0)
                {
                    if (dtAuthorityIds.Rows[0]["Reporting_To"] != DBNull.Value && dtAuthorityIds.Rows[0]["Reporting_To"].ToString() != string.Empty)
                    {
                        FirstLevelAuthorityId = int.Parse(dtAuthorityIds.Rows[0]["Reporting_To"].ToString());
                        reportingToEmployee = dtAuthorityIds.Rows[0]["ReportingToEmployee"].ToString();
                        ViewState["reportingToEmployee"] = reportingToEmployee;
                    }
                    if (dtAuthorityIds.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && dtAuthorityIds.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
                    {
                        SecondLevelAuthorityId = int.Parse(dtAuthorityIds.Rows[0]["Leave_Sanc_Authority"].ToString());
                        sanctioningEmployee = dtAuthorityIds.Rows[0]["SanctioningEmployee"].ToString();
                        ViewState["sanctioningEmployee"] = sanctioningEmployee;
                    }
                }
                
                // CommentsBy records the signed-in person's role. With different authorities the
                // reporting person gets 1, the sanctioning person 2 and anyone else 0. When both
                // ids match, that person gets 2 and anyone else 3. For example Reporting_To 10,
                // Leave_Sanc_Authority 20 and login 10 give 1. Two empty authority values count as
                // equal ids of 0.
                if (FirstLevelAuthorityId != SecondLevelAuthorityId)
                {
                    if (LoginId == FirstLevelAuthorityId)
                    {
                        CommentsBy = 1;
                    }
                    else if (LoginId == SecondLevelAuthorityId)
                    {
                        CommentsBy = 2;
                    }
                }
                else
                {
                    if (FirstLevelAuthorityId == SecondLevelAuthorityId)
                    {
                        if (LoginId == SecondLevelAuthorityId)
                        {
                            CommentsBy = 2;
                        }
                        else
                        {
                            CommentsBy = 3;
                        }
                    }
                    else
                    {
                        CommentsBy = 3;
                    }
                }
                ViewState["vsCommentsBy"] = CommentsBy;
                
                try
                {

                    if (Status != "")
                    {

                        // The conversation entry (flag 1) is written before the sanction update;
                        // both record the signed-in employee as the actor.
                        objPermissionEventData.UpdatePermissionApplicationConversation(Permission_Id, Status, 1, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                        objPermissionEventData.UpdatePermissionSanction(Permission_Id, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));

                        cls_Common objCommon = new cls_Common();

                        // The permission date is turned back from display format to storage format
                        // so processed data is flagged for that single day.
                        objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, objcls.DateConvertion(gstrDateFormat, lblPermissionDate), objcls.DateConvertion(gstrDateFormat, lblPermissionDate), 0);

                        // checkEmail is set again for each permission, so the alert shows the
                        // state of the last one processed.
                        checkEmail = true;
                        strEmailIdSanctionAuthority = null;
                        strEmailIdReportingTo = null;
                        // The sanction authority row replaces SecondLevelAuthorityId with its
                        // Employee_Id, but only when it carries an address; a missing row or
                        // address clears checkEmail.
                        ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);

                        if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                        {
                            if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                            {
                                if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
                                {
                                    SecondLevelAuthorityId = int.Parse(ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                                    
                                    strEmailIdSanctionAuthority = ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                                }
                                else
                                {
                                    checkEmail = false;
                                }
                            }
                            else
                            {
                                checkEmail = false;
                            }
                        }
                        else
                        {
                            checkEmail = false;
                        }

                        // The reporting person's row replaces FirstLevelAuthorityId only when it
                        // carries an address; a missing address here does not clear checkEmail.
                        dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);

                        if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0)
                        {
                            if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                            {
                                FirstLevelAuthorityId = int.Parse(dsEmailIdOfReportingTo.Tables[0].Rows[0]["Employee_Id"].ToString());
                                strEmailIdReportingTo = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                            }
                        }
                        if (strEmailIdSanctionAuthority == string.Empty && strEmailIdReportingTo == string.Empty)
                        {
                            checkEmail = false;
                        }
                        if (strEmailIdSanctionAuthority == null && strEmailIdReportingTo == null)
                        {
                            checkEmail = false;
                        }
                        if (checkEmail == true)
                        {
                            // ControlCreation must run before SendMail so strHtml holds this
                            // permission's conversation.
                            ControlCreation(Permission_Id, EmployeeName);

                            // Mail is sent only when the isRequiredEmail app setting is 1;
                            // otherwise checkEmail stays true and the plain "saved" alert is
                            // shown.
                            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                            {
                                SendMail(FirstLevelAuthorityId, SecondLevelAuthorityId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId, Status, Employee_Code_Id, EmployeeName, txtRemarks.Text.Trim().Replace("'", "''"), ViewState["AppliedHours"].ToString(), strlevelName, strApprovalCC, EmployeeName, lblPermissionDate, lblPermissionFromTime, lblPermissionToTime, strPermissionReason);
                            }
                        }
                        // Both alerts then call the page's RedirectionFunction script.
                        if (checkEmail == true)
                        {
                            string script = string.Empty;
                            script += "<script language='javascript'>";
                            script += "alert('Permission Application saved');";
                            script += "RedirectionFunction();";
                            script += "</script>";
                            Page.RegisterStartupScript("AlertPsaved36774", script);
                        }
                        else
                        {
                            string script = string.Empty;
                            script += "<script language='javascript'>";
                            script += "alert('Permission Application saved,Email not sent');";
                            script += "RedirectionFunction();";
                            script += "</script>";

                            Page.RegisterStartupScript("AlertPAdd3674", script);

                        }
                    }
                    else
                    {
                        Message("Please change the status");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        } //for (int iArray = 0; iArray < chkBoxIDs.Length; iArray++)
        // After the loop, Status is taken back from the query string, replacing the value the loop
        // set, and the grid is rebound to show the new states.
        Status = Request.QueryString["Status"];
        bindpermissionsanctiondetails();

    }

    /// <summary>
    /// Approves each selected permission with the same steps as Forward, but the next status comes
    /// from the stored one: Pending becomes Forwarded with flag 1, and Forwarded becomes Approved
    /// with flag 2. Any other stored status stays Approved with flag 0.
    /// </summary>
    protected void btnApprove_Click(object sender, EventArgs e)
    {
        #region Variables

        string strPermissionReason = "";
        cls_Common objcls = new cls_Common();

        DataSet ds_strEmailIdReportingTo = new DataSet();
        DataSet ds_strEmailIdSanctionAuthority = new DataSet();
        #endregion

        LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler();
        DataTable dtSanctionView = new DataTable();

        if (txtRemarks.Text == string.Empty)
        {
            Message("Remarks is required");
            return;
        }

        String txtRemarks1 = txtRemarks.Text.Trim().Replace("'", "''");
        if (txtRemarks1.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }
        chkBoxIDs = objLeave.commaStringToArray(hdnSelectRow.Value);
        for (int iArray = 0; iArray < chkBoxIDs.Length; iArray++)
        {
            Permission_Id = Convert.ToInt32(chkBoxIDs[iArray]);

            dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);
            ViewState["Permission_Id"] = Permission_Id;
            dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);
            ViewState["dtSanctionView"] = dtSanctionView;

            if (dtSanctionView.Rows.Count > 0)
            {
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
                if (dtSanctionView.Rows[0]["Employee_lastname"] != DBNull.Value)
                {
                    EmployeeName = EmployeeName + " " + dtSanctionView.Rows[0]["Employee_lastname"].ToString();
                }
                if (dtSanctionView.Rows[0]["name"] != DBNull.Value)
                {
                    strlevelName = dtSanctionView.Rows[0]["name"].ToString();
                }


                String lblPermissionFromTime = String.Empty, lblPermissionToTime = String.Empty;

                if (dtSanctionView.Rows[0]["Permission_Reason"] != DBNull.Value)
                {
                    strPermissionReason = dtSanctionView.Rows[0]["Permission_Reason"].ToString();
                }
                if (dtSanctionView.Rows[0]["Permission_Hours"] != DBNull.Value)
                {
                    ViewState["AppliedHours"] = dtSanctionView.Rows[0]["Permission_Hours"].ToString();
                }

                #region From_Date and To_Date
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                gstrTimeFormat = Session["MTimeFormat"].ToString();
                String[] splittedStrFromDate = (dtSanctionView.Rows[0]["Permission_FromTime"].ToString()).Split(" ".ToCharArray());
                String frmTimeFrom = (splittedStrFromDate[1].ToString()) + " " + (splittedStrFromDate[2].ToString());

                DateTime dtfromdate = Convert.ToDateTime(splittedStrFromDate[0]);
                lblPermissionFromTime = dtfromdate.ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(frmTimeFrom).ToString(Session["MTimeFormat"].ToString());
                String[] splittedStrToDate = (dtSanctionView.Rows[0]["Permission_ToTime"].ToString()).Split(" ".ToCharArray());
                String frmTimeTo = (splittedStrToDate[1].ToString()) + " " + (splittedStrToDate[2].ToString());


                DateTime dttodate = Convert.ToDateTime(splittedStrToDate[0]);
                
                lblPermissionToTime = dttodate.ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(frmTimeTo).ToString(Session["MTimeFormat"].ToString());
                lblPermissionDate = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]).ToString(Session["MDateFormat"].ToString());

                #endregion
                DataSet dsLeaveSettings = new DataSet();
                DataTable dtLeaveSettings = new DataTable();
                DataSet dsOrgLevelValue = new DataSet();
                org_levelsEventData objOrgLevelsEventData = new org_levelsEventData();
                objOrgLevelsEventData.GetOrgParentLevels_FromID(Convert.ToInt32(dtSanctionView.Rows[0]["LevelId"]));
                dsOrgLevelValue = objOrgLevelsEventData.GetOrgParentLevels();
                gintCompanyId = Convert.ToInt32(dsOrgLevelValue.Tables[0].Rows[0]["LevelID"].ToString());


                DataSet dsDepartmentMailIds = new DataSet();
                dsDepartmentMailIds = objLeaveSettingsEventData.GetDepartmentMailIds(Convert.ToInt32(dtSanctionView.Rows[0]["LevelId"]));
                ViewState["vsStrApprovalToDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["ToMailIds"].ToString();
                ViewState["vsStrApprovalCCDept"] = dsDepartmentMailIds.Tables[0].Rows[0]["CCMailIds"].ToString();

                

                dsLeaveSettings = objLeaveSettingsEventData.GetLeaveSettingsByComId(gintCompanyId);
                if (dsLeaveSettings.Tables.Count > 0)
                {
                    dtLeaveSettings = dsLeaveSettings.Tables[0];
                }
                string strApprovalCC = string.Empty;
                if (dtLeaveSettings.Rows.Count > 0)
                {
                    if (dtLeaveSettings.Rows[0]["ApprovalCC"] != DBNull.Value && dtLeaveSettings.Rows[0]["ApprovalCC"].ToString() != string.Empty)
                    {
                        strApprovalCC = dtLeaveSettings.Rows[0]["ApprovalCC"].ToString();
                    }
                }


                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                gstrTimeFormat = Session["MTimeFormat"].ToString();
                string timeHours = string.Empty;
                timeHours = CalculateNumberOfHoursApplied(lblPermissionFromTime, lblPermissionToTime);

                Status = "Approved";
                Remarks = txtRemarks.Text.Trim().Replace("'", "''");
                Int32 LoginId = Convert.ToInt32(Session["EmpAutoId"]);
                int FirstLevelAuthorityId = 0;
                int SecondLevelAuthorityId = 0;
                int CommentsBy = 0;

                DataTable dtAuthorityIds = new DataTable();

                dtAuthorityIds = objLeaveApplicationEventData.GetApprovalAuthorityIds(Employee_Id);

                if (dtAuthorityIds.Rows.Count > 0)
                {
                    // In this handler Reporting_To is taken as the second level and
                    // Leave_Sanc_Authority as the first, the reverse of btnForward_Click.
                    if (dtAuthorityIds.Rows[0]["Reporting_To"] != DBNull.Value && dtAuthorityIds.Rows[0]["Reporting_To"].ToString() != string.Empty)
                    {
                        SecondLevelAuthorityId = int.Parse(dtAuthorityIds.Rows[0]["Reporting_To"].ToString());
                        reportingToEmployee = dtAuthorityIds.Rows[0]["ReportingToEmployee"].ToString();
                        ViewState["reportingToEmployee"] = reportingToEmployee;
                    }
                    if (dtAuthorityIds.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && dtAuthorityIds.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
                    {
                        FirstLevelAuthorityId = int.Parse(dtAuthorityIds.Rows[0]["Leave_Sanc_Authority"].ToString());
                        sanctioningEmployee = dtAuthorityIds.Rows[0]["SanctioningEmployee"].ToString();
                        ViewState["sanctioningEmployee"] = sanctioningEmployee;
                    }
                }

                // With different authorities the reporting person gets CommentsBy 1 and the
                // sanctioning person 2; when both ids match, that person gets 2 and anyone else 3.
                // For example Reporting_To 10, Leave_Sanc_Authority 20 and login 20 give 2.
                if (FirstLevelAuthorityId != SecondLevelAuthorityId)
                {
                    if (LoginId == SecondLevelAuthorityId)
                    {
                        CommentsBy = 1;
                    }
                    else if (LoginId == FirstLevelAuthorityId)
                    {
                        CommentsBy = 2;
                    }
                }
                else
                {
                    if (FirstLevelAuthorityId == SecondLevelAuthorityId)
                    {
                        if (LoginId == FirstLevelAuthorityId)
                        {
                            CommentsBy = 2;
                        }
                        else
                        {
                            CommentsBy = 3;
                        }
                    }
                    else
                    {
                        CommentsBy = 3;
                    }
                }
                ViewState["vsCommentsBy"] = CommentsBy;

                try
                {

                    if (Status != "")
                    {
                        // Status is recomputed from the row's stored Permission_Status, so an
                        // application approved here moves one step: Pending is forwarded first,
                        // and only an already forwarded one becomes Approved.
                        string status=Convert.ToString(dtSanctionView.Rows[0]["Permission_Status"]);
                        int statusFlag=0;
                        if (status == "Pending")
                        {
                            Status = "Forwarded";
                            statusFlag=1;
                        }
                        else if (status == "Forwarded")
                        {
                            Status = "Approved";
                            statusFlag=2;
                        }
                        objPermissionEventData.UpdatePermissionApplicationConversation(Permission_Id, Status, statusFlag, Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                        objPermissionEventData.UpdatePermissionSanction(Permission_Id, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));

                        cls_Common objCommon = new cls_Common();

                        // lblPermissionDate is overwritten with the converted storage form, and
                        // that form is also what the mail shows.
                        lblPermissionDate = objcls.DateConvertion(gstrDateFormat, lblPermissionDate);
                        objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, lblPermissionDate, lblPermissionDate, 0);

                        checkEmail = true;
                        strEmailIdSanctionAuthority = null;
                        strEmailIdReportingTo = null;
                        ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);

                        if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                        {
                            if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                            {
                                if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
                                {
                                    // Here the sanction authority row replaces
                                    // FirstLevelAuthorityId and the reporting row replaces
                                    // SecondLevelAuthorityId, again under the address conditions.
                                    FirstLevelAuthorityId = int.Parse(ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
                                   
                                    strEmailIdSanctionAuthority = ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                                }
                                else
                                {
                                    checkEmail = false;
                                }
                            }
                            else
                            {
                                checkEmail = false;
                            }
                        }
                        else
                        {
                            checkEmail = false;
                        }

                        dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);

                        if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0)
                        {
                            if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                            {
                                SecondLevelAuthorityId = int.Parse(dsEmailIdOfReportingTo.Tables[0].Rows[0]["Employee_Id"].ToString());
                                strEmailIdReportingTo = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                            }
                        }
                        if (strEmailIdSanctionAuthority == string.Empty && strEmailIdReportingTo == string.Empty)
                        {
                            checkEmail = false;
                        }
                        if (strEmailIdSanctionAuthority == null && strEmailIdReportingTo == null)
                        {
                            checkEmail = false;
                        }
                        if (checkEmail == true)
                        {
                            ControlCreation(Permission_Id, EmployeeName);

                            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                            {
                                // The two ids are passed in swapped order, so SendMail receives
                                // the reporting person as the first level and the sanction
                                // authority as the second, as it does from btnForward_Click.
                                SendMail(SecondLevelAuthorityId, FirstLevelAuthorityId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId, Status, Employee_Code_Id, EmployeeName, txtRemarks.Text.Trim().Replace("'", "''"), ViewState["AppliedHours"].ToString(), strlevelName, strApprovalCC, EmployeeName, lblPermissionDate, lblPermissionFromTime, lblPermissionToTime, strPermissionReason);
                            }
                        }
                        if (checkEmail == true)
                        {
                            string script = string.Empty;
                            script += "<script language='javascript'>";
                            script += "alert('Permission Application saved');";
                            script += "RedirectionFunction();";
                            script += "</script>";
                            Page.RegisterStartupScript("AlertPsaved36774", script);
                        }
                        else
                        {

                            string script = string.Empty;
                            script += "<script language='javascript'>";
                            script += "alert('Permission Application saved,Email not sent');";
                            script += "RedirectionFunction();";
                            script += "</script>";
                            Page.RegisterStartupScript("AlertPAdd3674", script);

                        }
                    }
                    else
                    {
                        Message("Please change the status");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        } //for (int iArray = 0; iArray < chkBoxIDs.Length; iArray++)
        // The query-string status is put back and the grid rebound, so approved or forwarded rows
        // leave or change in the filtered list.
        Status = Request.QueryString["Status"];
        bindpermissionsanctiondetails();
        

    }


    #endregion
}
