/*
 * Shows one on-duty entry, chosen by the MID query-string value, and lets the user open it for
 * editing, delete it or go back to the list. Page_Load builds a resource manager from the session
 * language, localizes the labels, picks the stylesheets and applies the user's rights. On the
 * first request it copies the entry's columns into labels and builds a table of its conversation.
 * The labels are the state shared between requests: the delete handler reads dates, status,
 * employee ids and reason back from them rather than querying again. Deleting removes the entry,
 * reprocesses the employee's data over its date range, optionally mails a notification and then
 * sends the browser back to the list.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Text;
using System.Net.Mail;
using System.Configuration;

public partial class Transactions_TA_UI_Transactions_OnDutyEntryView : Base.BasePage
{
    /// <summary>
    /// Resource manager for the session's active language; created in Page_Load and created again
    /// in loadcss, and every label, alert and mail text is read through it with ci.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Entry id from the MID query string; a missing value gives a null string, which
    /// Convert.ToInt64 turns into 0.
    /// </summary>
    private long gintManualTimeEntryId;
    /// <summary>
    /// Logged-in user's EmpAutoID; passed to the delete call and, for individual users, compared
    /// with the entry's Employee_Id to prove ownership.
    /// </summary>
    private long gintUserId;
    private DataSet dsManualTimeEntry;
    /// <summary>
    /// Set only by the delete handler: the SuperAdmin branch stores the label text as displayed,
    /// the other branch stores the DateConvertion result, and SendMail receives whichever form was
    /// stored.
    /// </summary>
    private string strInDate;
    private string strOutDate;
    private int LevelID;
    private string strEmpFirstName;
    private string strEmpLastName;
    private string strEmployeeCodeId;
    private string strlevelName;
    private string OndutyType;
    private string strIncludeWeekOff;

    private ManualEntryEventData objManualTimeEntry = new ManualEntryEventData();
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Rights row returned by checkRights, filled in UserRights.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    cls_Common objCommon = new cls_Common();
    string NewTimeFormat = string.Empty;
    string strEmployeeEmailId = string.Empty;
    string strEmployeeIds = string.Empty;
    string strEmailIdSanctioningAuthority = string.Empty;
    string strEmailIdReportingTo = string.Empty;
    string strEmployeeName = string.Empty;
    /// <summary>
    /// Cleared by SendMail when no template row exists or anything in the send throws, so mail
    /// failures never stop the delete flow.
    /// </summary>
    bool blnCheckEmail = true;
    string strScript = string.Empty;

    #region PageLoad
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string pagePhysicalPath = "../Resources/Resource";
        string strval = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The literal default is overwritten at once, so the resource base name always comes from
        // Session_ActiveLanguage and is looked up in the App_GlobalResources assembly.
        pagePhysicalPath = strval;
        rm = new ResourceManager(pagePhysicalPath, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Must run after rm is created, because every label text comes from rm.GetString.
        LoadStrings(ci);
        loadcss();
        // Response.Redirect with one argument ends the response, so a user without view rights
        // never reaches the query-string and session reads below.
        UserRights();

        gintManualTimeEntryId = Convert.ToInt64(Request.QueryString["MID"]);
        // A missing EmpAutoID session value makes ToString throw here, before any data is loaded.
        gintUserId = int.Parse(Session["EmpAutoID"].ToString());

        btn_Modify.Focus();

        // "%H:%M" selects a 24-hour pattern, so 14:05 formats as "14:05:00"; any other value
        // selects the 12-hour pattern, giving "02:05:00 PM".
        if (Session["ITimeFormat"].ToString() == "%H:%M")
        {
            NewTimeFormat = "HH:mm:ss";
        }
        else
        {
            NewTimeFormat = "hh:mm:ss tt";
        }

        // Labels are filled only on the first request; on postbacks they keep their values through
        // view state, which the modify and delete handlers depend on.
        if (!Page.IsPostBack)
        {
            GetManualEntryDetails();
            ControlCreation();
        }

        // A result of 1 or more switches on the individual-user rules below; the check runs on
        // every request, after the labels hold the entry's status.
        int UserId = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        if (UserId >= 1)
        {
            // For individual users a Pending or Rejected entry can be deleted but not modified;
            // any other status disables delete, and modify keeps the state UserRights gave it.
            if (lbl_Status.Text == "Pending" || lbl_Status.Text == "Rejected")
            {
                btn_Modify.Enabled = false;
                btn_Delete.Enabled = true;
            }
            else
            {
                btn_Delete.Enabled = false;
            }
        }
    }
    #endregion

    #region GetManualEntryDetails
    /// <summary>
    /// Reads the first row of the first table returned for the entry id and copies each column that
    /// is neither DBNull nor empty into its label, so a missing column leaves the label's markup
    /// default, and an empty result changes nothing.
    /// </summary>
    private void GetManualEntryDetails()
    {
        dsManualTimeEntry = new DataSet();
        DataTable dtManualTimeEntry = new DataTable();
        dsManualTimeEntry = objManualTimeEntry.SelectODEntryById(gintManualTimeEntryId);
        dtManualTimeEntry = dsManualTimeEntry.Tables[0];

        if (dtManualTimeEntry.Rows.Count > 0)
        {
            if (dtManualTimeEntry.Rows[0]["Employee_Code_Id"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Employee_Code_Id"].ToString() != string.Empty)
            {
                lbl_EmpId.Text = dtManualTimeEntry.Rows[0]["Employee_Code_Id"].ToString();
            }
            if (dtManualTimeEntry.Rows[0]["Employee_Id"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Employee_Id"].ToString() != string.Empty)
            {
                hdnEmployeeId.Value = dtManualTimeEntry.Rows[0]["Employee_Id"].ToString();
            }
            if (dtManualTimeEntry.Rows[0]["Employee_Name"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Employee_Name"].ToString() != string.Empty)
            {
                // Label.Text is rendered as raw HTML, so the free-text name and reason are
                // HTML-encoded; dates and status are copied as they are.
                lbl_EmpName.Text = Server.HtmlEncode(dtManualTimeEntry.Rows[0]["Employee_Name"].ToString());
            }

            if (dtManualTimeEntry.Rows[0]["Onduty_EntryDate"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Onduty_EntryDate"].ToString() != string.Empty)
            {
                lbl_EntryDate.Text = Convert.ToString((dtManualTimeEntry.Rows[0]["Onduty_EntryDate"]));
            }

            if (dtManualTimeEntry.Rows[0]["Onduty_FromDate"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Onduty_FromDate"].ToString() != string.Empty)
            {
                lbl_InDate.Text = Convert.ToString((dtManualTimeEntry.Rows[0]["Onduty_FromDate"]));
            }

            if (dtManualTimeEntry.Rows[0]["Onduty_FromTime"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Onduty_FromTime"].ToString() != string.Empty)
            {
                lbl_InTime.Text = Convert.ToString((dtManualTimeEntry.Rows[0]["Onduty_FromTime"]));
            }

            if (dtManualTimeEntry.Rows[0]["Onduty_ToDate"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Onduty_ToDate"].ToString() != string.Empty)
            {
                lbl_OutDate.Text = Convert.ToString((dtManualTimeEntry.Rows[0]["Onduty_ToDate"]));
            }

            if (dtManualTimeEntry.Rows[0]["Onduty_ToTime"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Onduty_ToTime"].ToString() != string.Empty)
            {
                lbl_OutTime.Text = Convert.ToString((dtManualTimeEntry.Rows[0]["Onduty_ToTime"]));
            }

            if (dtManualTimeEntry.Rows[0]["Onduty_Reason"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Onduty_Reason"].ToString() != string.Empty)
            {
                lbl_Reason.Text = Server.HtmlEncode(Convert.ToString((dtManualTimeEntry.Rows[0]["Onduty_Reason"])));
                // The tooltip keeps the unencoded reason because ToolTip is written as an encoded
                // title attribute; note that the encoded Text is what the delete handler later
                // passes into the mail body.
                lbl_Reason.ToolTip = Convert.ToString((dtManualTimeEntry.Rows[0]["Onduty_Reason"]));
            }

            if (dtManualTimeEntry.Rows[0]["Onduty_Status"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Onduty_Status"].ToString() != string.Empty)
            {
                // The status checks in Page_Load, btn_Modify_Click and btn_Delete_Click compare
                // this text with "Pending", "Rejected" and "Approved" exactly.
                lbl_Status.Text = Convert.ToString((dtManualTimeEntry.Rows[0]["Onduty_Status"]));
            }

            if (dtManualTimeEntry.Rows[0]["Onduty_Type"] != DBNull.Value && dtManualTimeEntry.Rows[0]["Onduty_Type"].ToString() != string.Empty)
            {
                // Type 1 is shown as a single-day entry; any other number is shown as multiple
                // days, and non-numeric text makes Convert.ToInt32 throw. The texts "Single Day"
                // and "Multiple Days" set here decide which labels the delete handler reads dates
                // from, so they must match the strings compared there.
                Int32 type = Convert.ToInt32(dtManualTimeEntry.Rows[0]["Onduty_Type"].ToString());
                if (type == 1)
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
                    // Copied without a null check; a DBNull value becomes an empty string through
                    // ToString.
                    lblFromDate.Text = dtManualTimeEntry.Rows[0]["Onduty_FromDate"].ToString();
                    lblToDate.Text = dtManualTimeEntry.Rows[0]["Onduty_ToDate"].ToString();
                    if (dtManualTimeEntry.Rows[0]["From_Session"] != DBNull.Value && dtManualTimeEntry.Rows[0]["From_Session"].ToString() != string.Empty)
                    {
                        lblFromSession.Text = dtManualTimeEntry.Rows[0]["From_Session"].ToString();
                    }
                    if (dtManualTimeEntry.Rows[0]["To_Session"] != DBNull.Value && dtManualTimeEntry.Rows[0]["To_Session"].ToString() != string.Empty)
                    {
                        lblTosession.Text = dtManualTimeEntry.Rows[0]["To_Session"].ToString();
                    }
                }
            }
        }
    }
    #endregion

    #region btn_Modify_Click
    /// <summary>
    /// A SuperAdmin is always sent to the modify page; other users are sent there unless the
    /// displayed status is Approved, in which case the localized refusal is passed to Message and
    /// the page stays.
    /// </summary>
    protected void btn_Modify_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
        {
            Response.Redirect("../Transactions/TA_UI_Transactions_OnDutyEntryModify.aspx?MID=" + gintManualTimeEntryId);
        }
        else
        {
            if (lbl_Status.Text == "Approved")
            {
                Message(rm.GetString("Msg_ApprovedOnDutyEntryCannotbemodified", ci));
            }
            else
            {
                Response.Redirect("../Transactions/TA_UI_Transactions_OnDutyEntryModify.aspx?MID=" + gintManualTimeEntryId);
            }
        }
    }


    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_OnDutyList.aspx");
    }
    #endregion

    #region LoadStrings
    /// <summary>
    /// Fills every static caption from rm for culture ci; the from/to date captions of the
    /// multiple-day panel reuse the single-day in/out date resources.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_ManualODEntry", ci);
        lbl_EmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_EntranceName1.Text = rm.GetString("EntranceMaster_Entrance_Name", ci);

        lbl_InDate1.Text = rm.GetString("OnDuty_InDate", ci);
        lbl_InTime1.Text = rm.GetString("OnDuty_InTime", ci);
        lbl_InPunchType1.Text = rm.GetString("ManualTimeEntry_InPunchType", ci);
        lbl_ManualTimeEntryDate.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);

        lbl_OutDate1.Text = rm.GetString("OnDuty_OutDate", ci);
        lbl_OutTime1.Text = rm.GetString("OnDuty_OutTime", ci);
        lbl_OutPunchType1.Text = rm.GetString("ManualTimeEntry_OutPunchType", ci);
        lbl_Reason1.Text = rm.GetString("email_Reason", ci);
        lbl_Status1.Text = rm.GetString("email_Status", ci);
        lblEntryType.Text = rm.GetString("ManualTimeEntryType", ci);

        btn_Modify.Text = rm.GetString("btn_Modify", ci);

        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lbl_Shiftname1.Text = rm.GetString("ShiftTiming_ShiftShortName", ci);
        lblFromDate1.Text = rm.GetString("OnDuty_InDate", ci);
        lbl_OnDutyType.Text = rm.GetString("lbl_SingleDay", ci);
        lblToDate1.Text = rm.GetString("OnDuty_OutDate", ci);
        lblFromSession1.Text = rm.GetString("lbl_FromSession", ci);
        lblTosession1.Text = rm.GetString("lbl_ToSession", ci);
    }
    #endregion

    #region UserRights
    /// <summary>
    /// Looks up the group's rights with checkRights, using the fixed page number shown and the
    /// session userGroup_Id. No rights row redirects to the landing page; otherwise view must equal
    /// 1 or the user is redirected, while modify and delete only show or hide their buttons. Each
    /// flag is tested for DBNull before conversion because Convert.ToInt32 throws on DBNull.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(173, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
            {
                Response.Redirect("TA_UI_Transactions_ManualTimeEntry.aspx");
            }
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
                btn_Modify.Visible = true;
            }
            else
            {
                btn_Modify.Visible = false;
            }
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                btn_Delete.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
            }
        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion

    #region loadcss
    private void loadcss()
    {
        String pagePhysicalPath = "../Resources/Resource";
        String strval = Convert.ToString(Session["Session_ActiveLanguage"]);

        pagePhysicalPath = strval;
        rm = new ResourceManager(pagePhysicalPath, Assembly.Load("App_GlobalResources"));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        // The Direction resource becomes the page's dir attribute, so text direction follows the
        // language resource.
        htmlODView.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the exact resource name "Resources.Resource_AR" loads the rtl stylesheet set; every
        // other language gets the default set, and fonts.css is the same in both.
        if (pagePhysicalPath == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
        }
    }
    #endregion

    #region Reproces
    /// <summary>
    /// Reprocess employee data
    /// </summary>
    private void Reprocess_Data(DateTime strFromDate, DateTime strToDate, string employeeID)
    {
        // The employee id passed here is the code shown in lbl_EmpId, not the numeric Employee_Id
        // held in hdnEmployeeId.
        objManualTimeEntry.ReprocessEmployeeData(strFromDate, strToDate, employeeID);
    }
    #endregion

    #region btnDelete_Click
    /// <summary>
    /// A SuperAdmin can delete any entry whatever its status or owner; other users go through an
    /// ownership check for individual users and a status check before anything is deleted.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        String strScript = string.Empty;
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
        {
            string rDateFormat = string.Empty;

            rDateFormat = Convert.ToString(Session["MDateFormat"]);

            // The type label decides which labels hold the range; if it matches neither text,
            // strInDate and strOutDate keep their prior values.
            if (lblOnDutyTypeName.Text == "Multiple Days")
            {
                strInDate = lblFromDate.Text;
                strOutDate = lblToDate.Text;
            }

            if (lblOnDutyTypeName.Text == "Single Day")
            {
                strInDate = lbl_InDate.Text;
                strOutDate = lbl_OutDate.Text;
            }

            string strAlert = string.Empty;

            // The delete comes first and reprocessing follows over the entry's own from/to range,
            // so that range is recomputed after the entry is gone.
            objManualTimeEntry.DeleteOndutyEntry(gintManualTimeEntryId, gintUserId);

            // Here the label dates are converted only for the reprocess call; strInDate and
            // strOutDate still hold the displayed text that goes into the mail.
            Reprocess_Data(Convert.ToDateTime(objCommon.DateConvertion(rDateFormat, strInDate)), Convert.ToDateTime(objCommon.DateConvertion(rDateFormat, strOutDate)), lbl_EmpId.Text);

            DataSet ds = new DataSet();
            // hdnEmployeeId stays empty when the entry had no Employee_Id, and Convert.ToInt32 of
            // an empty string throws a FormatException.
            ds = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            if (ds.Tables[0].Rows.Count > 0)
            {
                strEmpFirstName = Convert.ToString(ds.Tables[0].Rows[0]["Employee_FirstName"]);
                strEmpLastName = Convert.ToString(ds.Tables[0].Rows[0]["Employee_LastName"]);
                strEmployeeCodeId = Convert.ToString(ds.Tables[0].Rows[0]["Employee_Code_Id"]);
                strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                strlevelName = Convert.ToString(ds.Tables[0].Rows[0]["levelName"]);
                strEmployeeEmailId = Convert.ToString(ds.Tables[0].Rows[0]["EmailID"]);
                strEmailIdSanctioningAuthority = Convert.ToString(ds.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                strEmailIdReportingTo = Convert.ToString(ds.Tables[0].Rows[0]["ReportingToEmailID"]);
                LevelID = Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"]);
            }
            // Convert.ToString turns DBNull into an empty string, so mail is attempted only when
            // at least one manager address exists. A missing isRequiredEmail key gives a null
            // string, which converts to 0, so no mail is sent.
            if (strEmailIdSanctioningAuthority != "" || strEmailIdReportingTo != "")
            {
                string strEntryDate = lbl_EntryDate.Text;
                if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                {
                    SendMail(strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strInDate, lbl_InTime.Text, strOutDate, lbl_OutTime.Text, strEntryDate, strEmployeeName, strEmployeeCodeId, lbl_Reason.Text, strlevelName, "Deleted");
                }
            }

            // The script shows the localized success alert, then location.replace loads the list
            // without leaving this entry's page in browser history.
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", ci) + "');";

            strScript += "location.replace('TA_UI_Transactions_OnDutyList.aspx')";
            strScript += "</script>";
            Page.RegisterStartupScript("Alert", strScript);
        }
        else
        {
            // Ownership is compared as strings, so a stored Employee_Id of 42 matches a gintUserId
            // of 42; a missing row or another owner redirects to the list before any delete.
            if (objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"])) >= 1)
            {
                DataTable dtOwner = objManualTimeEntry.SelectODEntryById(gintManualTimeEntryId).Tables[0];
                if (dtOwner.Rows.Count == 0 || Convert.ToString(dtOwner.Rows[0]["Employee_Id"]) != Convert.ToString(gintUserId))
                {
                    Response.Redirect("../Transactions/TA_UI_Transactions_OnDutyList.aspx");
                }
            }

            string strAlert = string.Empty;

            string rDateFormat = string.Empty;

            rDateFormat = Convert.ToString(Session["MDateFormat"]);

            // In this branch the dates are converted once and the same converted strings feed both
            // the reprocess call and the mail.
            if (lblOnDutyTypeName.Text == "Multiple Days")
            {
                strInDate = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), lblFromDate.Text);
                strOutDate = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), lblToDate.Text);
            }

            if (lblOnDutyTypeName.Text == "Single Day")
            {
                strInDate = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), lbl_InDate.Text);
                strOutDate = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), lbl_OutDate.Text);
            }

            // Users other than SuperAdmin cannot delete an approved entry; they only get the
            // localized message and nothing is changed.
            if (lbl_Status.Text == "Approved")
            {
                Message(rm.GetString("Alert_ApprovedOnDutyEntryCannotbedeleted", ci));
            }
            else
            {
                objManualTimeEntry.DeleteOndutyEntry(gintManualTimeEntryId, gintUserId);

                // Convert.ToDateTime parses the DateConvertion output using the current thread
                // culture.
                Reprocess_Data(Convert.ToDateTime(strInDate), Convert.ToDateTime(strOutDate), lbl_EmpId.Text);

                DataSet ds = new DataSet();
                ds = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    strEmpFirstName = Convert.ToString(ds.Tables[0].Rows[0]["Employee_FirstName"]);
                    strEmpLastName = Convert.ToString(ds.Tables[0].Rows[0]["Employee_LastName"]);
                    strEmployeeCodeId = Convert.ToString(ds.Tables[0].Rows[0]["Employee_Code_Id"]);
                    strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                    strlevelName = Convert.ToString(ds.Tables[0].Rows[0]["levelName"]);
                    strEmployeeEmailId = Convert.ToString(ds.Tables[0].Rows[0]["EmailID"]);
                    strEmailIdSanctioningAuthority = Convert.ToString(ds.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                    strEmailIdReportingTo = Convert.ToString(ds.Tables[0].Rows[0]["ReportingToEmailID"]);
                    LevelID = Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"]);
                }
                if (strEmailIdSanctioningAuthority != "" || strEmailIdReportingTo != "")
                {
                    string strEntryDate = lbl_EntryDate.Text;
                    if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        SendMail(strEmployeeEmailId, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strInDate, lbl_InTime.Text, strOutDate, lbl_OutTime.Text, strEntryDate, strEmployeeName, strEmployeeCodeId, lbl_Reason.Text, strlevelName, "Deleted");
                    }
                }

                strScript += "<script language='javascript'>";
                strScript += "alert('" + rm.GetString("Alert_OnDutyEntryhasbeendeletedsucessfully", ci) + "');";

                strScript += "location.replace('TA_UI_Transactions_OnDutyList.aspx')";
                strScript += "</script>";
                Page.RegisterStartupScript("Alert", strScript);
            }
        }
    }
    #endregion

    #region Method : Send Mail
    /// <summary>
    /// To send Mail when on duty entry is deleted
    /// </summary>
    private void SendMail(string strEmployeeEmailId, string ToMailId, string SanctionMailId, string FromDate, string FromTime, string ToDate, string ToTime, string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strlevelName, string OndutyStatus)
    {
        // Loads the "Onduty Application From" template and fills its placeholders with localized
        // captions and entry values, then hands the message to objCommon.SendMail. The
        // reporting-to address is the To recipient, and the employee is copied unless their
        // address equals the sender's. A missing template row or any exception only clears
        // blnCheckEmail.
        string sMessage = String.Empty;
        string val = string.Empty;
        MailMessage mail = new MailMessage();
        try
        {
            DataTable dtGetEmailScripts = new DataTable();
            string templateName = "Onduty Application From";
            dtGetEmailScripts = objLeaveApplicationEventData.GetEmailScripts(templateName);
            if (dtGetEmailScripts.Rows.Count > 0)
            {
                string strNotificationScript;
                strNotificationScript = Convert.ToString(dtGetEmailScripts.Rows[0]["ScriptText"]);

                mail.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                string UserEmailId = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
                // An empty ToMailId, as when only the sanctioning authority has an address, makes
                // MailAddress throw, so the catch below clears blnCheckEmail and no mail is sent.
                mail.To.Add(new MailAddress(ToMailId));

                if (Convert.ToString(mail.From) != strEmployeeEmailId)
                {
                    if (strEmployeeEmailId != string.Empty)
                        mail.CC.Add(new MailAddress(strEmployeeEmailId));
                }

                // Subject shape: "<form title> - <entry date> | <employee code> - <name> | <level>
                // - Deleted".
                mail.Subject = rm.GetString("email_OndutyApplicationForm", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + OndutyStatus;
                // Each Replace swaps every occurrence of one placeholder; placeholders missing
                // from the template are skipped silently, and ones left unreplaced stay in the
                // body as written.
                mail.Body = strNotificationScript.Replace("<<lblOndutyForm>>", rm.GetString("email_OndutyApplicationForm", ci));
                mail.Body = mail.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                mail.Body = mail.Body.Replace("<<lblEmployeeID>>", rm.GetString("email_EmployeeId", ci));
                mail.Body = mail.Body.Replace("<<EmployeeID>>", Employee_Code_Id);
                mail.Body = mail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                mail.Body = mail.Body.Replace("<<EmployeeName>>", EmployeeName);
                mail.Body = mail.Body.Replace("<<lblApplicationDate>>", rm.GetString("ODEntry_ODEntryDate", ci));
                mail.Body = mail.Body.Replace("<<ApplicationDate>>", ApplicationDate);
                mail.Body = mail.Body.Replace("<<lblODDate>>", rm.GetString("OnDutyDate", ci));
                mail.Body = mail.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                mail.Body = mail.Body.Replace("<<FromDate>>", FromDate + " " + FromTime);
                mail.Body = mail.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                mail.Body = mail.Body.Replace("<<ToDate>>", ToDate + " " + ToTime);
                mail.Body = mail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                mail.Body = mail.Body.Replace("<<Status>>", OndutyStatus);
                mail.Body = mail.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
                mail.Body = mail.Body.Replace("<<Reason>>", strReason);


                // Removes the approval link only when the template contains exactly this markup,
                // since a deletion notice has nothing to approve.
                string link1 = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval </a></font>";
                mail.Body = mail.Body.Replace(link1, string.Empty);

                objCommon.SendMail(mail);
            }
            else
            {
                blnCheckEmail = false;
            }
        }
        catch
        {
            blnCheckEmail = false;
        }
    }

    #endregion

    #region ControlDyanmicCreation
    /// <summary>
    /// Builds the conversation table for the entry: a header row with date-and-time, commenter and
    /// comment columns, then one row per record. The timestamp is formatted with the session
    /// MDateFormat and MTimeFormat, the commenter is looked up through GetEmployeeName, and the
    /// comment is HTML-encoded. The table is added only when at least one record exists.
    /// </summary>
    private void ControlCreation()
    {
        DataSet dtLeaveConversation = objManualTimeEntry.GetOndutyConversation(gintManualTimeEntryId);

        if (dtLeaveConversation.Tables[0].Rows.Count > 0)
        {
            //Create Table
            Table oTable = new Table();
            oTable.Width = Unit.Percentage(100);
            oTable.CssClass = "table das-table1";
            //Create TableHeader
            TableHeaderRow oTableHeaderRow = new TableHeaderRow();

            TableHeaderCell oTableHeaderCell1 = new TableHeaderCell();
            oTableHeaderCell1.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            oTableHeaderCell1.HorizontalAlign = (HorizontalAlign.Left);

            oTableHeaderRow.Cells.Add(oTableHeaderCell1);
            TableHeaderCell oTableHeaderCell2 = new TableHeaderCell();
            oTableHeaderCell2.Text = rm.GetString("leaveConversationHeading1", ci);
            oTableHeaderCell2.HorizontalAlign = (HorizontalAlign.Left);

            oTableHeaderRow.Cells.Add(oTableHeaderCell2);

            TableHeaderCell oTableHeaderCell3 = new TableHeaderCell();
            oTableHeaderCell3.Text = rm.GetString("leaveConversationHeading2", ci);
            oTableHeaderCell3.HorizontalAlign = (HorizontalAlign.Left);

            oTableHeaderRow.Cells.Add(oTableHeaderCell3);

            oTableHeaderRow.CssClass = "empheader";
            oTable.Rows.Add(oTableHeaderRow);

            // These checks repeat the row-count test already passed above, so the loop always runs
            // here.
            if (dtLeaveConversation != null)
            {
                if (dtLeaveConversation.Tables.Count > 0)
                {
                    if (dtLeaveConversation.Tables[0].Rows.Count > 0)
                    {
                        Int32 tr = 0;

                        foreach (DataRow dr in dtLeaveConversation.Tables[0].Rows)
                        {
                            TableRow oTableRow = new TableRow();

                            TableCell oTableCell = new TableCell();
                            Label oLabelDate = new Label();

                            oTableCell.Width = 200;
                            // The row index tr makes each label ID unique, for example
                            // lblLeaveConversationRepliedOn0, lblLeaveConversationRepliedOn1.
                            oLabelDate.ID = "lblLeaveConversationRepliedOn" + tr;
                            // The session formats are used as .NET custom format strings; a
                            // TimeStamp that is not a date makes Convert.ToDateTime throw.
                            oLabelDate.Text = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + "  " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                            oTableCell.Controls.Add(oLabelDate);

                            oTableRow.Cells.Add(oTableCell);

                            TableCell oTableCell2 = new TableCell();
                            Label oLabelName = new Label();
                            oTableCell2.Width = 200;
                            oLabelName.ID = "lblLeaveConversationCommentsBy" + tr;
                            // Emp_Id must be numeric text; the name returned is HTML-encoded
                            // because the label renders raw HTML.
                            oLabelName.Text = Server.HtmlEncode(objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString())));
                            oTableCell2.Controls.Add(oLabelName);
                            oTableRow.Cells.Add(oTableCell2);

                            TableCell oTableCell3 = new TableCell();
                            Label oLabelComments = new Label();
                            oLabelComments.ID = "lblLeaveConversationComments" + tr;
                            oLabelComments.Text = Server.HtmlEncode(dr["Comments"].ToString());
                            oTableCell3.Controls.Add(oLabelComments);
                            oTableRow.Cells.Add(oTableCell3);

                            oTable.Rows.Add(oTableRow);

                            tr++;
                        }
                    }
                }
            }
            divLeaveConversation.Controls.Add(oTable);
        }
    }
    #endregion
}
