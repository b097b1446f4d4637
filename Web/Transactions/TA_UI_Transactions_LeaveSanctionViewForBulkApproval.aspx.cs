/*
 * Lists leave applications waiting for sanction in a DevExpress grid and lets an approver approve
 * or forward many of them at once. Page_Load checks view rights and restores the filters (level,
 * status, swipe card, name, code, date range) from session or the query string. Missing dates fall
 * back to the active leave year, and the grid is rebound on every request with the result kept in
 * ViewState for sorting and paging. btnSave_Click walks the comma-separated ids in hdnSelectRow,
 * sets each new status from the user's role, adjusts leave balances, saves the sanction, then
 * emails and texts the people involved. Notification failures are collected by employee code and
 * reported in one alert, and btnBack_Click clears the session filters before leaving.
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
public partial class Transactions_TA_UI_Transactions_LeaveSanctionViewForBulkApproval : Base.BasePage
{
    string source_Language = "";
    /// <summary>
    /// Built in Page_Load from the session language, and built again for each data row in
    /// gdLeaveSanctionView_HtmlRowCreated; ci is the thread's current culture, and both drive every
    /// localized caption, alert and mail label.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// SMS helper used only in the SMS block of btnSave_Click, for the template check, gateway
    /// details, receivers, sending and logging.
    /// </summary>
    SMSNotification objsms = new SMSNotification();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();
    PermissionEventData objPermissionEventData = new PermissionEventData();

    #region Field Specification

    /// <summary>
    /// Scratch month number, used first for the start month and then reused for the end month of
    /// the active year.
    /// </summary>
    int vmonthValue;
    string startDate;
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Last result of the sanction query, also copied into ViewState so SortGrid can re-sort it
    /// without querying again.
    /// </summary>
    DataTable dtLeaveTransactionView = new DataTable();
    int intCount = 0;
    DataSet dsYearSetting = new DataSet();
    bool checkRecordExists;
    string endDate;
    string gstrDateFormat;
    string LevelId;
    string Status;
    string From_Date;
    string To_Date;
    string StartMonth;
    string EndMonth;
    string StartYear;
    string EndYear;
    string strSwipeCardNo = string.Empty;
    string strEmployeeName = string.Empty;
    string strEmployeeCodeId = string.Empty;
    /// <summary>
    /// Per-application state in btnSave_Click, overwritten for each selected id in turn.
    /// </summary>
    int LeaveApplication_Id;
    int Employee_Id;
    int LeaveTypeId;
    string Remarks;
    /// <summary>
    /// Assigned only when the lookup returns a non-empty address, so an application whose lookup
    /// finds none keeps the value left by an earlier application in the same save.
    /// </summary>
    string strEmailIdSanctionAuthority;
    string strEmailIdReportingTo;
    string EmployeeName;
    string EmployeeEamilId;
    string strLeaveApplicationDate;
    string strNoOfDays;
    string Leave_FromDate;
    string Leave_ToDate;
    double NumberOfDays;
    DataTable dtSanctionView = new DataTable();
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    DataSet dsEmailIdOfReportingTo = new DataSet();
    DataSet dsRecordsCount = new DataSet();
    /// <summary>
    /// checkEmail starts true for each request and is only ever set to false, so after one mail
    /// failure every later application in the batch is also listed; blnCheckSMS holds the result of
    /// the most recent SMS send.
    /// </summary>
    bool checkEmail = true;
    bool blnCheckSMS = true;
    /// <summary>
    /// Comma-separated employee codes whose notifications failed, built without duplicates and
    /// appended to the final bulk alert.
    /// </summary>
    string NotSendedEmployeeCodeId = "";
    DataSet ds_ReportingToSanctionAuthorityList = new DataSet();
    string Employee_Code_Id = string.Empty;

    #endregion

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first. Then the grid stylesheet, language resources and site map
        // provider are taken from session, and captions are localized before the rights check.
        base.Page_Load(sender, e);
        gdLeaveSanctionView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Redirects to the transaction landing page when the user's group lacks view rights, so
        // nothing below runs for such users.
        UserRights();

        // Each filter follows the same rule. A value already in session wins; otherwise the query
        // string value (or an empty string when it is absent) is taken and written to session. The
        // value then survives later requests that arrive without it, until clearAllSession empties
        // it.
        if (Session["levelId"] == string.Empty || Session["levelId"] == null)
        {
            if (Request.QueryString["LevelId"] != null)
            {
                LevelId = Convert.ToString(Request.QueryString["LevelId"]);
                // The numeric level from the query string is replaced by what getNodes returns for
                // it together with the user's LevelRights; a non-numeric value throws in
                // Convert.ToInt16.
                LevelId = rptcommon.getNodes(Convert.ToInt16(LevelId), Convert.ToString(Session["LevelRights"]));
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
                Status = Convert.ToString(Request.QueryString["Status"]);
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

        if (Session["strEmployeeName"] == string.Empty || Session["strEmployeeName"] == null)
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

        if (Session["strEmployeeCodeId"] == string.Empty || Session["strEmployeeCodeId"] == null)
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

        // Session date format, used to convert the filter dates here and to format the dates shown
        // in the grid and in mails.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        if (Session["LeaveFrom_Date"] == null || Session["LeaveFrom_Date"] == string.Empty)
        {
            if (Request.QueryString["From_Date"] != null)
            {
                From_Date = Convert.ToString(Request.QueryString["From_Date"]);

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
                To_Date = Convert.ToString(Request.QueryString["To_Date"]);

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

        //Year Setting

        if (From_Date != "")
        {
            // Only non-empty filter dates are converted with the session date format; empty ones
            // are filled from the active year below.
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }

        if (To_Date != "")
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }

        // Everything after this, including the grid binding, needs at least one active year
        // setting row; with none, the grid is not bound at all.
        dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();

        if (dsYearSetting.Tables[0].Rows.Count > 0)
        {

            StartMonth = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["StartMonth"]);
            StartYear = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["StartYear"]);
            vmonthValue = MonthValue(StartMonth);
            // Builds month/day/year strings. StartMonth April with StartYear Y gives 4/1/Y, and
            // EndMonth March with EndYear Y gives 3/31/Y, because DaysInMonth returns 31 for
            // March.
            startDate = Convert.ToString(vmonthValue) + "/" + "1" + "/" + StartYear;

            EndMonth = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["EndMonth"]);
            EndYear = Convert.ToString(dsYearSetting.Tables[0].Rows[0]["EndYear"]);
            vmonthValue = MonthValue(EndMonth);
            endDate = Convert.ToString(vmonthValue) + "/" + DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) + "/" + EndYear;

            // A level of "0" is passed to the query as null.
            if (LevelId == "0")
            {
                LevelId = null;
            }

            // The placeholder status becomes null in this field. The query, however, reads
            // Session["LeaveSanctionStatus"], so the value stored in session is what gets filtered
            // on.
            if (Status == "-Select Status-")
            {
                Status = null;
            }
            else if (Status == "All")
            {
                Status = "All";
            }

            // Missing dates default to the whole active year.
            if (From_Date == "")
            {
                From_Date = startDate;
            }

            if (To_Date == "")
            {
                To_Date = endDate;
            }

            // Binding runs on every request, postbacks included, before event handlers, so
            // handlers always see the grid filled with current data.
            bindLeaveSanctionDetails();
            if (!IsPostBack)
            {
                // The checked-rows table in session is reset only on the first load of the page.
                Session["LeaveChecked"] = null;
            }

        }




    }

    #region SortGridView
    /// <summary>
    /// Re-sorts the table that bindLeaveSanctionDetails saved in ViewState and rebinds it.
    /// SortOrder is "Asc" or "Desc", so a column Col gives a DataView sort of "Col Asc".
    /// </summary>
    public void SortGrid(string SortColumn, string SortOrder)
    {
        DataTable dtSortTable = new DataTable();
        DataView dv = new DataView();
        dtSortTable = (DataTable)ViewState["DataLeaveSanction"];
        dv.Table = dtSortTable;
        dv.Sort = SortColumn + " " + SortOrder;
        gdLeaveSanctionView.DataSource = dv;
        gdLeaveSanctionView.DataBind();
    }
    #endregion


    #region GetEmptyText
    /// <summary>
    /// Handler for the empty-data label; it sets the label to the localized no-records text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label lblempty = (Label)sender;
        lblempty.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    #endregion

    #region LoadStrings
    private void LoadStrings(CultureInfo ci)
    {
        // Grid captions are set by column index 1 to 6. Reordering the columns in the markup means
        // changing these indexes and the cell indexes used in gdLeaveSanctionView_HtmlRowCreated.
        lbl_Header.Text = rm.GetString("Menu_Transactions_LeaveSanction", ci);

        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        gdLeaveSanctionView.Columns[1].Caption = rm.GetString("email_EmployeeId", ci);
        gdLeaveSanctionView.Columns[2].Caption = rm.GetString("email_EmployeeName", ci);
        gdLeaveSanctionView.Columns[3].Caption = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        gdLeaveSanctionView.Columns[4].Caption = rm.GetString("Report_Duration", ci);
        gdLeaveSanctionView.Columns[5].Caption = rm.GetString("Type_Of_Leave", ci);
        gdLeaveSanctionView.Columns[6].Caption = rm.GetString("email_Status", ci);

        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);

    }

    /// <summary>
    /// Maps an exact, case-sensitive English month name to 1–12; any other text, including null,
    /// returns 0.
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

    #endregion

    #region User Rights

    /// <summary>
    /// Checks the viewPrv right for 24 with the session user group. No rows means no right, and the
    /// redirect ends the request before the filters are read.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(24, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion

    #region Function region

    /// <summary>
    /// Chooses the query by role. SuperAdmin or users with HasSpecialRights get
    /// GetLeaveSanctionDetailsForSuperAdmin with the date strings as they are; everyone else gets
    /// GetLeaveSanctionDetails with the dates parsed by Convert.ToDateTime in the current culture.
    /// Both bind the grid, keep the table in ViewState for sorting and paging, and store the row
    /// count in session.
    /// </summary>
    public void bindLeaveSanctionDetails()
    {
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoID"]), LevelId, Convert.ToString(Session["LeaveSanctionStatus"]), From_Date, To_Date, strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            ViewState["DataLeaveSanction"] = dtLeaveTransactionView;
            Session["TotalLeaveApplication_Id"] = dtLeaveTransactionView.Rows.Count;
            gdLeaveSanctionView.DataBind();
            if (dtLeaveTransactionView.Rows.Count == 0)
            {
                checkRecordExists = false;

            }

        }
        else
        {
            dtLeaveTransactionView = objLeaveApplicationEventData.GetLeaveSanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Convert.ToString(Session["LeaveSanctionStatus"]), Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCardNo, strEmployeeName, strEmployeeCodeId, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), 0, 0);
            gdLeaveSanctionView.DataSource = dtLeaveTransactionView;
            ViewState["DataLeaveSanction"] = dtLeaveTransactionView;
            Session["TotalLeaveApplication_Id"] = dtLeaveTransactionView.Rows.Count;
            gdLeaveSanctionView.DataBind();
            if (dtLeaveTransactionView.Rows.Count == 0)
            {
                checkRecordExists = false;

            }
        }

    }

    /// <summary>
    /// Empties every filter kept by Page_Load so the next visit reads them from the query string
    /// again. The date keys are set to null rather than empty, which Page_Load treats the same way.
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
    /// Needs dtSanctionView to already hold the application row; it copies the employee code,
    /// status and borrow flag into ViewState.
    /// </summary>
    private void SanctionViewDetails()
    {
        ViewState["Employee_code_Id"] = Convert.ToString(dtSanctionView.Rows[0]["Employee_code_Id"]);
        ViewState["StatusOnLoad"] = Convert.ToString(dtSanctionView.Rows[0]["Status"]);
        ViewState["StatusBorrow"] = Convert.ToString(dtSanctionView.Rows[0]["IsBorrow"]);
    }

    /// <summary>
    /// Fetches the application again, replacing dtSanctionView, and stores the employee code,
    /// original status, borrow flag and leave type in ViewState. SendMailToApplicant reads the code
    /// from there, so this must run before it. It throws when no row is returned.
    /// </summary>
    private void SanctionViewDetails(int LeaveApplication_Id)
    {
        dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);
        ViewState["Employee_code_Id"] = Convert.ToString(dtSanctionView.Rows[0]["Employee_code_Id"]);
        ViewState["StatusOnLoad"] = Convert.ToString(dtSanctionView.Rows[0]["Status"]);
        ViewState["StatusBorrow"] = Convert.ToString(dtSanctionView.Rows[0]["IsBorrow"]);
        ViewState["LeaveType"] = Convert.ToString(dtSanctionView.Rows[0]["LeaveType"]);
    }

    /// <summary>
    /// it will Send mail when admin Leave Application Sanction is 
    /// approved for employee by particular Person
    /// </summary>
    private void SendMailToApplicant(int LevelID, int LeaveApplication_Id, string EmployeeEamilId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string EmployeeName, string Status, string Remarks, string LeaveApplicationDate, string NoOfDays, string strLeaveType, string FromDate, string Todate, string FromSession, string ToSession)
    {
        // The message is created before the try so the catch can still record its body, which is
        // empty if the failure came before the body was built.
        MailMessage Message = new MailMessage();
        string strScriptText; string strLinkData;
        DataTable dtt = new DataTable();
        string from = string.Empty;
        try
        {
            // The mail template is looked up by this fixed script name.
            string strMailSchipt = "Leave Application Sanction By Reporting to Person";
            dtt = objLeaveApplicationEventData.GetEmailScripts(strMailSchipt);
            if (dtt.Rows.Count > 0)
            {
                string RequestID;
                // Localizes the leave type. The fixed names are replaced outright; any other name
                // containing "Leave" has that word swapped, so "Casual Leave" becomes "Casual "
                // followed by the localized word.
                switch (strLeaveType)
                {
                    case "Restricted Holiday": strLeaveType = rm.GetString("Holiday_RestrictedHoliday", ci); break;
                    case "Comp Off": strLeaveType = rm.GetString("Caption_CompOff", ci); break;
                    case "LOP": strLeaveType = strLeaveType.Replace("LOP", rm.GetString("lbl_LOP", ci)); break;
                    case "ESI": strLeaveType = rm.GetString("Caption_ESI", ci); break;
                    default:
                        if (strLeaveType.Contains("Leave"))
                        {
                            strLeaveType = strLeaveType.Replace("Leave", rm.GetString("LeaveApplication_Leave", ci));
                        }
                        break;
                }
                strScriptText = Convert.ToString(dtt.Rows[0]["ScriptText"]);
                // Employee code that SanctionViewDetails stored for the current application.
                RequestID = Convert.ToString(ViewState["Employee_code_Id"]);
                Message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                from = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
                // When there is a logged-in email address, a Forwarded application goes to the
                // sanction authority with the applicant copied, and any other status goes to the
                // applicant with the reporting person copied. Without a login address, only the
                // applicant is addressed.
                if (Session["loginEmailId"] != null && Convert.ToString(Session["loginEmailId"]) != string.Empty)
                {
                    if (Status == "Forwarded")
                    {
                        /* Mail Id Sanction Authority is not Empty*/
                        if (strEmailIdSanctionAuthority != string.Empty)
                        {
                            Message.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                        }
                        /* Employee EmailId is not Empty*/
                        if (EmployeeEamilId != string.Empty)
                        {
                            Message.CC.Add(new MailAddress(EmployeeEamilId));
                        }
                    }
                    else
                    {
                        /* Employee EmailId is not Empty*/
                        if (EmployeeEamilId != string.Empty)
                        {
                            Message.To.Add(new MailAddress(EmployeeEamilId));
                        }

                        if (strEmailIdReportingTo != string.Empty)
                        {
                            Message.CC.Add(new MailAddress(strEmailIdReportingTo));
                        }

                    }
                }
                /* EmployeeEamilId is not Empty*/
                else if (EmployeeEamilId != string.Empty)
                {
                    Message.To.Add(new MailAddress(EmployeeEamilId));
                }
                // The subject reads: localized prefix - application date | employee code - name |
                // status.
                Message.Subject = rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + LeaveApplicationDate + " | " + RequestID + " - " + EmployeeName + " | " + Status;
                // Each <<...>> token in the template is replaced in turn by a localized label or a
                // value. Tokens missing from the template are left alone, and the reason label
                // stays in English.
                Message.Body = strScriptText.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
                Message.Body = Message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                Message.Body = Message.Body.Replace("<<EmployeeId>>", RequestID);
                Message.Body = Message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                Message.Body = Message.Body.Replace("<<EmployeeName>>", EmployeeName);
                Message.Body = Message.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
                Message.Body = Message.Body.Replace("<<ApplicationDate>>", LeaveApplicationDate);
                Message.Body = Message.Body.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
                Message.Body = Message.Body.Replace("<<LeaveType>>", strLeaveType);
                Message.Body = Message.Body.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
                Message.Body = Message.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                Message.Body = Message.Body.Replace("<<FromDate>>", FromDate);
                Message.Body = Message.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                Message.Body = Message.Body.Replace("<<ToDate>>", Todate);
                Message.Body = Message.Body.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
                Message.Body = Message.Body.Replace("<<FromSession>>", FromSession);
                Message.Body = Message.Body.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
                Message.Body = Message.Body.Replace("<<ToSession>>", ToSession);
                Message.Body = Message.Body.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
                Message.Body = Message.Body.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
                Message.Body = Message.Body.Replace("<<NumberDaysApplied>>", NoOfDays);
                Message.Body = Message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                Message.Body = Message.Body.Replace("<<Status>>", Status);
                Message.Body = Message.Body.Replace("<<lblReason>>", "Reason");
                Message.Body = Message.Body.Replace("<<lblRemarks>>", rm.GetString("email_Remarks", ci));
                Message.Body = Message.Body.Replace("<<Remarks>>", Remarks);

                // Only forwarded mails keep the approval link, which points at HostServerURL with
                // the application id, level, status and ApprovalType=Leave. For other statuses the
                // exact anchor markup is removed, which works only when the template contains it
                // verbatim.
                if (Status == "Forwarded")
                {
                    Message.Body = Message.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?LeaveApplication_Id=" + Convert.ToString(LeaveApplication_Id) + "&LevelId=" + LevelID + "&Status=" + Status + "&ApprovalType=Leave");
                }
                else
                {
                    strLinkData = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval</a></font>";
                    Message.Body = Message.Body.Replace(strLinkData, string.Empty);
                }
                objcls_Common.SendMail(Message);
            }
            else
            {
                // No template was found, so the mail counts as not sent and is recorded through
                // InsertLeaveApplicationDetailsInEmailTrigger with a subject built from the leave
                // dates.
                checkEmail = false;
                objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(LeaveApplication_Id, from, EmployeeEamilId, strEmailIdReportingTo, rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + Convert.ToDateTime(FromDate).ToShortDateString() + " - " + Convert.ToDateTime(Todate).ToShortDateString() + " | " + Status, Convert.ToString(Message.Body), "", "LeaveSanction");
            }
        }
        catch
        {
            // Any failure while building or sending the mail is handled the same way as a missing
            // template.
            checkEmail = false;
            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(LeaveApplication_Id, from, EmployeeEamilId, strEmailIdReportingTo, rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + Convert.ToDateTime(FromDate).ToShortDateString() + " - " + Convert.ToDateTime(Todate).ToShortDateString() + " | " + Status, Convert.ToString(Message.Body), "", "LeaveSanction");
        }
    }

    #endregion


    /// <summary>
    /// Page_Load rebinds unsorted data on every request. When a sort is active, the stored column
    /// and the session order are therefore applied again after the page changes.
    /// </summary>
    protected void gdLeaveSanctionView_PageIndexChanged(object sender, EventArgs e)
    {
        try
        {
            if (ViewState["SortExpression"] != null)
            {
                string SortColumn = Convert.ToString(ViewState["SortExpression"]);
                string sortOrder = Convert.ToString(Session["SortOrderLeaveSanction"]);
                SortGrid(SortColumn, sortOrder);

            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #region Duration sperater Date format Conversion
    /// <summary>
    /// Splits the selected ids on commas, so "12,15,20" gives three entries; empty segments are
    /// kept as empty strings.
    /// </summary>
    private string[] commaStringToArray(string strComma)
    {
        String text = strComma;
        String[] words = text.Split(',');
        String[] strArrayText = new String[words.Length];
        for (int i = 0; i < words.Length; i++)
        {
            strArrayText[i] = Convert.ToString(words[i]);
        }
        return strArrayText;

    }
    /// <summary>
    /// Formats a standard GridView row: the application date and leave duration go into the session
    /// date format, and the status into localized text. The duration is split on the characters
    /// space and hyphen, so "A - B" yields "A", "", "", "B", which is why indexes 0 and 3 are used.
    /// </summary>
    protected void gdLeaveSanctionView_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            Label lblLeaveApplicationDate = (Label)e.Row.Cells[1].FindControl("Label1");
            string strLeaveApplicationDate = Convert.ToDateTime(lblLeaveApplicationDate.Text).ToString(Convert.ToString(Session["MDateFormat"]));
            lblLeaveApplicationDate.Text = strLeaveApplicationDate;

            Label lblDuration = (Label)e.Row.Cells[1].FindControl("Label3");
            String[] strDuration = lblDuration.Text.Split(" - ".ToCharArray());

            String strLeaveFromDate = Convert.ToDateTime(strDuration[0]).ToString(Convert.ToString(Session["MDateFormat"]));
            String strLeaveToDate = Convert.ToDateTime(strDuration[3]).ToString(Convert.ToString(Session["MDateFormat"]));

            lblDuration.Text = strLeaveFromDate + " - " + strLeaveToDate;

            Label lblStatus = (Label)e.Row.Cells[1].FindControl("Label2");
            if (lblStatus.Text == "Approved")
            {
                lblStatus.Text = rm.GetString("btn_Approved", ci);
            }
            else if (lblStatus.Text == "Forwarded")
            {
                lblStatus.Text = rm.GetString("btn_Forwarded", ci);
            }
            else if (lblStatus.Text == "Pending")
            {
                lblStatus.Text = rm.GetString("btn_Pending", ci);
            }
            else if (lblStatus.Text == "Rejected")
            {
                lblStatus.Text = rm.GetString("btn_Reject", ci);
            }

        }

    }

    /// <summary>
    /// The order is a single session value shared by all columns: empty becomes Asc, Asc becomes
    /// Desc, anything else becomes Asc. Clicking a different column therefore continues the toggle
    /// rather than starting over.
    /// </summary>
    protected void gdLeaveSanctionView_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["SortExpression"] = e.SortExpression;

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
    #endregion

    protected void btnSave_Click(object sender, EventArgs e)
    {

        // hdnSelectRow holds the comma-separated ids of the ticked applications; an empty value
        // goes to the else branch, which asks the user to select one.
        if (hdnSelectRow.Value != string.Empty && hdnSelectRow.Value != null)
        {
            String[] strArray = commaStringToArray(hdnSelectRow.Value);
            string[] words = strArray;
            DataTable dtLeaveChecked = (DataTable)Session["LeaveChecked"];
            for (int i = 0; i < strArray.Length; i++)
            {


                // Each id is processed fully (status, balance, save, mail, SMS) before the next
                // one starts; a non-numeric entry throws and stops the batch.
                LeaveApplication_Id = Convert.ToInt32(strArray[i]);
                dtSanctionView = objLeaveApplicationEventData.GetLeaveApplicationByLeaveApplicationId(LeaveApplication_Id);
                // Fetches the row again and fills ViewState with the code, original status, borrow
                // flag and leave type for the checks and the mail below.
                SanctionViewDetails(LeaveApplication_Id);
                EmployeeName = Convert.ToString(dtSanctionView.Rows[0]["Employee_FirstName"]);
                Employee_Id = Convert.ToInt32(dtSanctionView.Rows[0]["Employee_Id"]);
                Employee_Code_Id = Convert.ToString(dtSanctionView.Rows[0]["Employee_Code_Id"]);
                EmployeeEamilId = Convert.ToString(dtSanctionView.Rows[0]["EmailId"]);

                // Application date reformatted into the session date format for the mail.
                strLeaveApplicationDate = DateTime.Parse(Convert.ToString(dtSanctionView.Rows[0]["Leave_ApplicationDate"])).ToString(Convert.ToString(Session["MDateFormat"]));


                strNoOfDays = Convert.ToString(dtSanctionView.Rows[0]["NumberOfDays"]);


                Leave_FromDate = Convert.ToString(dtSanctionView.Rows[0]["Leave_FromDate"]);
                Leave_ToDate = Convert.ToString(dtSanctionView.Rows[0]["Leave_ToDate"]);
                ViewState["LevelName"] = Convert.ToString(dtSanctionView.Rows[0]["LevelName"]);
                // Status starts as the stored value and is advanced below according to the user's
                // role.
                Status = Convert.ToString(dtSanctionView.Rows[0]["Status"]);

                String strLeaveType = Convert.ToString(dtSanctionView.Rows[0]["Type"]);

                int YearSettingsId = Convert.ToInt16(dtSanctionView.Rows[0]["YearSettings_Id"]);

                ds_ReportingToSanctionAuthorityList = objLeaveApplicationEventData.SelectReportingToSanctionAuthority(LeaveApplication_Id);

                // Ordinary users: being both reporting person and sanction authority, or only the
                // sanction authority, approves; being only the reporting person forwards; being
                // neither keeps the stored status. For example, a Pending application selected by
                // its reporting person who is not the sanction authority becomes Forwarded.
                if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True")
                {
                    if (ds_ReportingToSanctionAuthorityList.Tables.Count > 0 && ds_ReportingToSanctionAuthorityList.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]) && Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Leave_Sanc_Authority"]))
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
                    // SuperAdmin or special rights: Forwarded becomes Approved whoever the
                    // reporting person is, and Pending becomes Forwarded. Forwarded is tested
                    // first, so a Pending application moves only one step.
                    if (Status == "Forwarded")
                    {
                        if (Convert.ToString(Session["EmpAutoId"]) == Convert.ToString(ds_ReportingToSanctionAuthorityList.Tables[0].Rows[0]["Reporting_To"]))
                        {
                            Status = "Approved";
                        }
                        else
                        {
                            Status = "Approved";
                        }
                    }
                    if (Status == "Pending")
                    {
                        Status = "Forwarded";
                    }
                }

                NumberOfDays = Convert.ToDouble(dtSanctionView.Rows[0]["NumberOfDays"]);
                LeaveTypeId = Convert.ToInt32(dtSanctionView.Rows[0]["LeaveType_id"]);
                bool checkSave = true;

                int checkExtendLeave = 0;

                try
                {
                    // Balances are touched only for the type "Leave"; approving a non-borrowed
                    // application updates the year closure with "A".
                    if (strLeaveType == "Leave")
                    {
                        if (Convert.ToString(ViewState["StatusBorrow"]) == "False" && Status == "Approved")
                        {
                            objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "A", Convert.ToInt32(Session["EmpAutoId"]), YearSettingsId);
                        }

                        if (Convert.ToString(ViewState["StatusBorrow"]) == "True")
                        {
                            DataSet dsNoOfLeaves = new DataSet();
                            double iRemainingNoOfLeaves = 0;
                            // A borrowed application moving to Approved from another status is
                            // refused when overlapping current leave exists or current-year quota
                            // remains; otherwise the year closure is updated with "AB". Each
                            // return leaves the whole handler, so later ids are not processed and
                            // no final alert or rebind happens in this request.
                            if (Convert.ToString(ViewState["StatusOnLoad"]) != Status && Status == "Approved")
                            {
                                // A positive count of existing applications for the same span and
                                // leave type blocks the approval with a message.
                                checkExtendLeave = objLeaveApplicationEventData.CheckLeaveExistsBeforeBorrow(Leave_FromDate, Leave_ToDate, LeaveTypeId, Employee_Id);

                                if (checkExtendLeave > 0)
                                {
                                    checkSave = false;
                                    Message(rm.GetString("Msg_Alreadycurrentyearleaveapplicationsareavailabletoapprovereject", ci));
                                    return;


                                }
                                // Remaining quota for this leave type; any value above zero blocks
                                // approving a borrowed application.
                                dsNoOfLeaves = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Employee_Id, LeaveTypeId);
                                dsNoOfLeaves.Tables[0].TableName = "Details";
                                if (dsNoOfLeaves.Tables.Count > 0)
                                {
                                    if (dsNoOfLeaves.Tables[0].Rows.Count > 0)
                                    {
                                        iRemainingNoOfLeaves = Convert.ToDouble(dsNoOfLeaves.Tables["Details"].Rows[0]["RemainingNoOfLeaves"]);
                                    }
                                }
                                if (iRemainingNoOfLeaves > 0)
                                {
                                    checkSave = false;
                                    Message(rm.GetString("Msg_Currentyearquotaavailableforthisleavetype", ci));
                                    return;
                                }
                                objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(NumberOfDays, LeaveTypeId, Employee_Id, "AB", Convert.ToInt32(Session["EmpAutoId"]), YearSettingsId);
                            }

                        }
                    }
                    // Reaching here means neither borrow check returned, so the sanction is saved
                    // with the remark "Ok" and the current user as the actor.
                    if (checkSave == true)
                    {
                        objLeaveApplicationEventData.UpdateLeaveApplicationSanction(LeaveApplication_Id, Status, Convert.ToInt32(Session["EmpAutoId"]), "Ok", Convert.ToInt32(Session["EmpAutoId"]));
                    }

                    // Called with the employee and leave span for every application that reaches
                    // this point.
                    objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, Leave_FromDate, Leave_ToDate, 0);

                    // The applicant's sanction authority and reporting-to addresses are looked up;
                    // null or empty addresses are skipped.
                    ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);
                    if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                    {
                        if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && Convert.ToString(ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]) != string.Empty)
                        {
                            strEmailIdSanctionAuthority = Convert.ToString(ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"]);
                        }
                    }
                    dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);
                    if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0)
                    {
                        if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && Convert.ToString(dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]) != string.Empty)
                        {
                            strEmailIdReportingTo = Convert.ToString(dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"]);
                        }
                    }


                    // Mail is sent only when the isRequiredEmail app setting is 1. The leave type
                    // passed is the LeaveType column kept in ViewState, while the Type column
                    // stays in strLeaveType for the balance check and the SMS.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        SendMailToApplicant(Convert.ToInt32(Session["parentLevelId"]), LeaveApplication_Id, EmployeeEamilId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeName, Status, "Ok", strLeaveApplicationDate, strNoOfDays, Convert.ToString(ViewState["LeaveType"]), Convert.ToString(dtSanctionView.Rows[0]["Leave_FromDate"]), Convert.ToString(dtSanctionView.Rows[0]["Leave_ToDate"]), Convert.ToString(dtSanctionView.Rows[0]["Leave_SessionFrom"]), Convert.ToString(dtSanctionView.Rows[0]["Leave_SessionTo"]));
                    }

                    #region SMS send
                    try
                    {
                        DataSet smsConfig = new DataSet();
                        DataSet smsTemplate = new DataSet();

                        bool toEmployee = false;
                        string destinationkey = string.Empty;
                        string messagekey = string.Empty;
                        string serviceUrl = string.Empty;
                        string mobileNumber = string.Empty;
                        string actionName = string.Empty;
                        bool employeeExits = false;
                        string EmployeeCode = string.Empty;

                        // The SMS action name follows the final status; any status outside these
                        // four leaves it empty.
                        if (Status == "Pending")
                        {
                            actionName = "Leave Application - Apply";
                        }
                        else if (Status == "Forwarded")
                        {
                            actionName = "Leave Application - Forward";
                        }
                        else if (Status == "Approved")
                        {
                            actionName = "Leave Application - Approved";
                        }
                        else if (Status == "Rejected")
                        {
                            actionName = "Leave Application - Rejected";
                        }
                        smsTemplate = objsms.GetTemplateStauts(actionName);
                        // An SMS goes out only when a template exists for the action with its
                        // Status flag true and gateway details are configured.
                        if (smsTemplate.Tables.Count > 0 && smsTemplate.Tables[0].Rows.Count > 0 && Convert.ToBoolean(smsTemplate.Tables[0].Rows[0]["Status"]) == true)
                        {
                            smsConfig = objsms.SelectGatewayDetails();
                            if (smsConfig.Tables.Count > 0 && smsConfig.Tables[0].Rows.Count > 0)
                            {
                                serviceUrl = Convert.ToString(smsConfig.Tables[0].Rows[0]["ServiceUrl"]);
                                destinationkey = Convert.ToString(smsConfig.Tables[0].Rows[0]["DestinationKey"]);
                                messagekey = Convert.ToString(smsConfig.Tables[0].Rows[0]["MessageKey"]);
                                toEmployee = Convert.ToBoolean(smsTemplate.Tables[0].Rows[0]["ToEmployee"]);
                                if (dtSanctionView.Rows.Count > 0 && dtSanctionView.Rows.Count > 0)
                                {
                                    mobileNumber = Convert.ToString(dtSanctionView.Rows[0]["Mobile_Number"]);
                                    EmployeeCode = Convert.ToString(dtSanctionView.Rows[0]["Employee_code_id"]);
                                }
                                DataSet dsReceiversDetails = new DataSet();
                                // Receivers come back as two tables: row 0 of table 0 holds the
                                // message text, and table 1 has one row per receiver with mobile
                                // number, name and swipe card number.
                                dsReceiversDetails = objsms.GetReceiversDetails(actionName, EmployeeCode, EmployeeName, Leave_FromDate + " To " + Leave_ToDate, strLeaveType, Convert.ToString(strNoOfDays));
                                if (dsReceiversDetails.Tables.Count > 0)
                                {
                                    if (dsReceiversDetails.Tables[1].Rows.Count > 0)
                                    {
                                        // Receivers with a mobile number are texted, and those
                                        // without one are logged as not configured. When the
                                        // template also targets the employee, finding the
                                        // employee's own code among the receivers marks the
                                        // employee as already reached.
                                        foreach (DataRow dr in dsReceiversDetails.Tables[1].Rows)
                                        {
                                            if (Convert.ToString(dr["Mobile_Number"]) != "")
                                            {
                                                blnCheckSMS = objsms.SendSMSNotifications(serviceUrl, destinationkey, messagekey, Convert.ToString(dr["Receivers"]), Convert.ToString(dsReceiversDetails.Tables[0].Rows[0]["Message"]), Convert.ToString(dr["Mobile_Number"]), EmployeeCode, actionName, Convert.ToString(dr["SwipeCardNo"]));
                                                if (toEmployee == true)
                                                {
                                                    if (Convert.ToString(dr["SwipeCardNo"]) == EmployeeCode)
                                                    {
                                                        employeeExits = true;
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                objsms.InsertLogDetails(actionName, Convert.ToString(dr["SwipeCardNo"]), EmployeeCode, false, Convert.ToString(dsReceiversDetails.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        objsms.InsertLogDetails(actionName, "", EmployeeCode, false, Convert.ToString(dsReceiversDetails.Tables[0].Rows[0]["Message"]), "Receivers are not having the configured usergroup");
                                    }
                                    // The employee gets a separate SMS only when not already
                                    // reached as a receiver; if there is no mobile number, a log
                                    // entry is written instead.
                                    if (toEmployee == true)
                                    {
                                        if (mobileNumber != string.Empty && employeeExits == false)
                                        {
                                            blnCheckSMS = objsms.SendSMSNotifications(serviceUrl, destinationkey, messagekey, "", Convert.ToString(dsReceiversDetails.Tables[0].Rows[0]["Message"]), Convert.ToString(mobileNumber), EmployeeCode, actionName, Convert.ToString(EmployeeCode));
                                        }
                                        else if (mobileNumber == string.Empty && employeeExits == false)
                                        {
                                            objsms.InsertLogDetails(actionName, Convert.ToString(EmployeeCode), EmployeeCode, false, Convert.ToString(dsReceiversDetails.Tables[0].Rows[0]["Message"]), "Mobile Number is not configured in employee master");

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
                    #endregion
                    // When this application's notifications succeed, an alert and a redirect to
                    // the sanction list are registered under a fixed key, so repeated iterations
                    // add them only once.
                    if (checkEmail == true && blnCheckSMS == true)
                    {
                        string sScript;
                        sScript = "";
                        sScript += "<script language='javascript'>";
                        sScript += "alert('" + rm.GetString("Alert_LeaveSanctionApplicationSaved", ci) + "');";
                        sScript += "location.replace('TA_UI_Transactions_LeaveSanction.aspx');";
                        sScript += "</script>";
                        Page.RegisterStartupScript("AlertPAdd9975466", sScript);
                    }
                    else
                    {
                        // Otherwise the employee code is added once: "" becomes "E1", then
                        // "E1,E2", and a repeat of E1 is found by IndexOf and skipped.
                        if (NotSendedEmployeeCodeId == "")
                        {
                            NotSendedEmployeeCodeId = Convert.ToString(Employee_Code_Id);
                        }
                        else
                        {
                            String[] aNotSendedEmployeeCodeId = NotSendedEmployeeCodeId.Split(",".ToCharArray());
                            if (aNotSendedEmployeeCodeId.Length > 0)
                            {
                                int CodeIndex = Array.IndexOf(aNotSendedEmployeeCodeId, Employee_Code_Id);
                                if (CodeIndex <= -1)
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
            // After the loop, the bulk alert is registered with the list of codes whose
            // notifications failed appended to its text.
            if (NotSendedEmployeeCodeId != null)
            {
                string sScript;
                sScript = "";
                sScript += "<script language='javascript'>";
                sScript += "alert('" + rm.GetString("Alert_LeaveSanctionApplicationSavedEmailnotsent_Bulk", ci) + NotSendedEmployeeCodeId + "');";

                sScript += "</script>";
                Page.RegisterStartupScript("AlertPAdd3674", sScript);
            }
            else
            {
                string sScript;
                sScript = "";
                sScript += "<script language='javascript'>";
                sScript += "alert('" + rm.GetString("PleaseSelectAnyOneLeaveApplication", ci) + "');";
                sScript += "</script>";
                Page.RegisterStartupScript("AlertPAdd3674", sScript);
            }
            // In both cases the selection table is cleared and the grid rebound, so processed
            // applications show their new status.
            if (words.Length == gdLeaveSanctionView.VisibleRowCount)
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
            // No ids were posted, so the user is asked to select an application and nothing is
            // saved.
            string sScript;
            sScript = "";
            sScript += "<script language='javascript'>";
            sScript += "alert('" + rm.GetString("PleaseSelectAnyOneLeaveApplication", ci) + "');";
            sScript += "</script>";
            Page.RegisterStartupScript("AlertPAdd996266", sScript);
            return;
        }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {

        // Filters are cleared first so a later visit starts from the query string.
        clearAllSession();
        // Returns to the sanction list unless the user came from a dashboard. In that case
        // packageID 168 goes to Dashboard_Quavilor and any other value goes to DashBoard.
        if (Convert.ToString(Session["isDashBoard"]) != "Yes")
        {
            Response.Redirect("TA_UI_Transactions_LeaveSanction.aspx");
        }
        else
        {
            if (Convert.ToString(Session["packageID"]) != "" && Convert.ToInt32(Session["packageID"]) == 168)
            {
                Response.Redirect("../Dashboard_Quavilor.aspx");
            }
            else
            {
                Response.Redirect("../DashBoard.aspx");
            }
        }
    }

    /// <summary>
    /// DevExpress counterpart of the row formatting. For each data row it rebuilds the resources
    /// from the session language, writes the formatted application date into cell 3 and the
    /// duration into cell 4, and localizes the status label. The Duration value is split on space
    /// and hyphen characters, so "A - B" gives "A", "", "", "B", and entries 0 and 3 are the from
    /// and to dates.
    /// </summary>
    protected void gdLeaveSanctionView_HtmlRowCreated(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (e.RowType == DevExpress.Web.GridViewRowType.Data)
        {
            source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            Label lblLeaveApplicationDate = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label1");
            string strLeaveApplicationDate = Convert.ToDateTime(lblLeaveApplicationDate.Text).ToString(Convert.ToString(Session["MDateFormat"]));
            e.Row.Cells[3].Text = strLeaveApplicationDate;

            string strDuraation = Convert.ToString(e.GetValue("Duration"));
            String[] strDuration = strDuraation.Split(" - ".ToCharArray());

            String strLeaveFromDate = Convert.ToDateTime(strDuration[0]).ToString(Convert.ToString(Session["MDateFormat"]));
            String strLeaveToDate = Convert.ToDateTime(strDuration[3]).ToString(Convert.ToString(Session["MDateFormat"]));

            strDuraation = strLeaveFromDate + " - " + strLeaveToDate;
            e.Row.Cells[4].Text = strDuraation;

            Label lblStatus = (Label)gdLeaveSanctionView.FindRowCellTemplateControl(e.VisibleIndex, null, "Label2");
            if (lblStatus.Text == "Approved")
            {
                lblStatus.Text = rm.GetString("btn_Approved", ci);

            }
            else if (lblStatus.Text == "Forwarded")
            {
                lblStatus.Text = rm.GetString("btn_Forwarded", ci);

            }
            else if (lblStatus.Text == "Pending")
            {
                lblStatus.Text = rm.GetString("btn_Pending", ci);

            }
            else if (lblStatus.Text == "Rejected")
            {
                lblStatus.Text = rm.GetString("btn_Reject", ci);
            }
        }
    }
}
