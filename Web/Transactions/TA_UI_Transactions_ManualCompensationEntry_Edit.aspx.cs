/*
 * Edits an existing compensation (comp-off) entry identified by the CoffId query value. Page_Load
 * checks rights, loads localized labels, and passes the client alert texts to the browser; on the
 * first load GetEmployeeName fills the visible labels and the hidden fields from the stored
 * record. On Save, the two server validators check the duty date. btnAdd_Click then gates on the
 * client-computed status and the company shift setting. It sends the hidden-field values to
 * InsertCompoff and branches on the first cell of the result. On success it looks up the
 * employee's mail contacts, sends a "Modify" notification, and sends the browser back to the list
 * page.
 */
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.OleDb;
using System.Globalization;
using System.Threading;
using System.Resources;
using BusinessAccessLayer;
public partial class Transactions_TA_UI_Transactions_ManualCompensationEntry_Edit : Base.BasePage
{
    /// <summary>
    /// Re-read from the query string on every request, because page fields do not survive a
    /// postback.
    /// </summary>
    string strCompoffID = string.Empty;
    Email_Triggering ObjEmailTrigger = new Email_Triggering();
    LeaveApplicationEventData objLeaveApplication = new LeaveApplicationEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    OTEventData objOT = new OTEventData();
    cls_Common objClassCommon = new cls_Common();

    DataSet dsCompensation = new DataSet();
    DataSet dsEmployeeDetails = new DataSet();
    string gstrDateFormat = string.Empty;

    DateTime gdtmBackDate;
    DateTime dtCurrentDate;
    DateTime dtApplicationDate;
    DateTime dtFromDate;
    DateTime dtExpiryDate;
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Starts false on each request, so the "saved but email not sent" message shows whenever no
    /// employee detail row was found and no mail was attempted.
    /// </summary>
    bool blnCheckEmail;
    int intIndividualUser;
    string strEmailIdSanctioningAuthority;
    string strEmailIdReportingTo;
    string strEmployeeCodeId;
    string strEmployeeName;
    string strlevelName;
    string strEmailID;
    string strEmpFirstName;
    string strEmpLastName;
    string strFromDateTime;
    string strApplicationDate;
    string strApplyDate;

    /// <summary>
    /// Runs before the button handlers, so anything set here is what btnAdd_Click sees on a
    /// postback.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            objClassCommon.menu("OverTime", "254");
        }
        // Checked on every request, postbacks included, so a group without add rights for menu 254
        // is redirected before any save can run.
        UserRights();
        string strLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        //Setting the Resource Manager File based on Culture
        rm = new ResourceManager(strLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        string msg = "";
        msg = msg + "<script language='javascript'>";
        // Hands six localized messages, in a fixed order, to the client function SetAlertMessages
        // so client-side validation can show them in the active language.
        msg = msg + "SetAlertMessages('" + rm.GetString("Alert_EntertheEmployeeID", ci) + "','" + rm.GetString("Alert_SelectDutyDate", ci) + "','" + rm.GetString("Alert_WorkedHoursShouldnotbeempty", ci) + "','" + rm.GetString("Alert_WorkedHoursShouldnotbe0hrs", ci) + "','" + rm.GetString("Validator_ManualTimeEntry_Reason", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "');";
        msg = msg + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", msg);
        // Converting through the short date string removes the time part, leaving today at
        // midnight.
        dtCurrentDate = Convert.ToDateTime(DateTime.Today.Date.ToShortDateString());
        // On a postback this overwrites the stored application date with today, so btnAdd_Click's
        // strApplyDate is always the save date rather than the original one.
        lblLeaveApplicationDateData.Text = dtCurrentDate.ToString(Session["MDateFormat"].ToString());
        hdnDateFormat.Value = Convert.ToString(Session["IDateFormat"]);
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        Session["intIndividualUser"] = intIndividualUser;
        // Reset to "0" on each load; nothing else in this page reads it back.
        hdnEmployeeId.Value = "0";
        if (Request.QueryString["CoffId"] != null)
        {
            strCompoffID = Request.QueryString["CoffId"].ToString();
        }
        // The record is loaded only on the first request, so user edits made in the form survive
        // postbacks.
        if (!Page.IsPostBack)
        {
            GetEmployeeName();
        }
    }
    /// <summary>
    /// Server validator for the duty date: future or same-day dates pass, past ones fail, unless
    /// the user group is SuperAdmin.
    /// </summary>
    public void CompareCurrentdate(object s, ServerValidateEventArgs e)
    {
        try
        {

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            DateTime from = DateTime.Parse(strFromDateTime);

            TimeSpan difference;
            // Special-rights users and IndividualUsers are measured against gdtmBackDate; everyone
            // else is measured against the current time.
            if (Convert.ToString(Session["HasSpecialRights"]) == "True" || Convert.ToString(Session["UserGroupName"]) == "IndividualUsers")
            {
                difference = from - gdtmBackDate;
            }
            else
            {
                DateTime cur = DateTime.Now;
                difference = from - cur;
            }
            // TimeSpan.Days truncates toward zero. A duty date of today at 00:00 checked at 10:00
            // gives −10 h, so Days is 0 and the date passes. Yesterday at 00:00 gives −34 h, so
            // Days is −1 and it fails.
            int days = difference.Days;
            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
            // Overrides the result after the comparison, so SuperAdmin is never blocked by the
            // date rule.
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
            {
                e.IsValid = true;
            }
            // The browser alert is registered only when the date is rejected; the validator's own
            // message is left to the markup.
            if (e.IsValid == false)
            {

                string strMessage = "<script language='javascript' type='text/javascript'>";
                strMessage += "alert('" + rm.GetString("Alert_Pastentriesarenotallowed", ci) + "');";
                strMessage += " </script>";
                RegisterStartupScript("setScript", strMessage);
            }
        }
        catch (Exception)
        {
            // Any conversion or parse failure, such as a malformed date, counts as invalid input
            // rather than an error.
            e.IsValid = false;
        }
    }
    /// <summary>
    /// Assumes rm has already been created by Page_Load; the leading non-breaking spaces on the
    /// buttons leave room before their text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblEmployeeIDLabel1.Text = rm.GetString("email_EmployeeId", ci);
        lblEmployeeNameLabel1.Text = rm.GetString("email_EmployeeName", ci);
        lblLeaveApplicationDate.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        lblFromDate.Text = rm.GetString("lbl_DutyDate", ci);
        lbl_InTime.Text = rm.GetString("ManualTimeEntry_In_Time", ci);
        lbl_outTime.Text = rm.GetString("ManualTimeEntry_Out_Time", ci);
        lbl_DayWorked.Text = rm.GetString("lbl_Dayworked", ci);
        lbl_WorkedHrs.Text = rm.GetString("lbl_ExtraWorkedHrs", ci);
        btnAdd.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lblReason.Text = rm.GetString("email_Reason", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
        lblHeaderLeaveApplication.Text = rm.GetString("Transaction_CompensationEntry", ci);
    }

    /// <summary>
    /// Accepts the duty date only if it survives format conversion and DateTime.Parse; it sets
    /// IsValid only on failure and otherwise leaves the default.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            DateTime.Parse(strFromDateTime);
        }
        catch (Exception)
        {
            e.IsValid = false;
        }
    }


    /// <summary>
    /// Does nothing unless every validator, including the two date checks above, has passed.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            // The hidden status is set on the client; "Not Reached" stops the save. The two client
            // functions are called again so the form's computed fields are restored after the
            // postback.
            if (hdnDayCompStatus.Value == "Not Reached")
            {

                string msg1 = "";
                msg1 = msg1 + "<script language='javascript'>";
                msg1 = msg1 + "alert('" + rm.GetString("Alert_Definedhalfdaycompoffhoursnotreached", ci) + "');";
                msg1 = msg1 + "EmpName('CompOff');";
                msg1 = msg1 + "EmpNameForCompensationEntry('date', '" + hdnDateFormat.Value + "');";
                msg1 = msg1 + "</script>";
                Page.RegisterStartupScript("Alertalreadyapplied", msg1);
                return;

            }

            int intCheck = 0;
            // Comp-off requests are allowed only when the shift setting for the company in
            // hdfTopLevelID returns 1; any other value shows the "not allowed" alert.
            intCheck = objOT.GetShiftSettingsByComIdForCompOff(Convert.ToInt32(hdfTopLevelID.Value));
            if (intCheck == 1)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, txtFromDate.Text);
                // Both dates are converted from the session's display format into the form the
                // data layer expects.
                strApplyDate = objClassCommon.DateConvertion(gstrDateFormat, lblLeaveApplicationDateData.Text);


                // Nearly every argument comes from hidden fields filled by GetEmployeeName or by
                // client script, so those values must be in place before this postback;
                // hdfCompOffID identifies the record being changed.
                dsCompensation = objOT.InsertCompoff(Convert.ToInt32(hdfProcess_Rec_ID.Value), Convert.ToInt32(hdfEmployee_Id.Value), strApplyDate, strApplicationDate, Convert.ToString(hdfTotalWorkedHrs.Value), Convert.ToInt32(hdfExtraMins.Value), Convert.ToString(hdfOverTimeStatus.Value), Convert.ToInt32(hdfTopLevelID.Value), Convert.ToString(hdfDayWorked.Value), Convert.ToString(hdfInPunchTime.Value), Convert.ToString(hdfoutPunchTime.Value), Convert.ToString(txtReason.Text), Convert.ToInt32(hdfCompOffID.Value), "D");

                // Result "1" means saved and "0" means a duplicate entry; any other value produces
                // no message at all.
                if (dsCompensation.Tables[0].Rows[0][0].ToString() == "1")
                {
                    dsEmployeeDetails = objLeaveApplication.GetEmployeeDetails(Convert.ToInt32(hdfEmployee_Id.Value));
                    if (dsEmployeeDetails.Tables.Count > 0)
                    {
                        if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                        {
                            // The approver addresses are read only when not DBNull, so a missing
                            // address leaves that field null for the mail call.
                            if (dsEmployeeDetails.Tables[0].Rows[0]["ReportingToEmailID"] != DBNull.Value)
                            {
                                strEmailIdReportingTo = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["ReportingToEmailID"]);
                            }
                            if (dsEmployeeDetails.Tables[0].Rows[0]["ApprovalAuthorityEmailID"] != DBNull.Value)
                            {
                                strEmailIdSanctioningAuthority = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                            }
                            strEmpFirstName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
                            strEmpLastName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
                            strEmployeeCodeId = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
                            strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                            strlevelName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["levelName"]);
                            strEmailID = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["EmailId"]);

                            // The "Modify" argument marks this notification as a change to an
                            // existing entry; its return value decides which success alert is
                            // shown.
                            blnCheckEmail = ObjEmailTrigger.SendMailCompOff(strEmailID, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strEmployeeCodeId, strEmployeeName, Convert.ToString(lblLeaveApplicationDateData.Text), Convert.ToString(txtFromDate.Text), Convert.ToString(hdfInPunchTime.Value), Convert.ToString(hdfoutPunchTime.Value), Convert.ToString(hdfDayWorked.Value), Convert.ToString(hdfTotalWorkedHrs.Value), Convert.ToString(txtReason.Text), Convert.ToString(hdfOverTimeStatus.Value), strlevelName, "Modify");
                        }

                    }
                    if (blnCheckEmail == true)
                    {
                        string msg4 = "";
                        msg4 = msg4 + "<script language='javascript'>";
                        msg4 = msg4 + "alert('" + rm.GetString("Alert_COffCreditApplicationSavedSuccessfully", ci) + "');";
                        // location.replace returns to the list page without leaving this edit page
                        // in the browser history.
                        msg4 = msg4 + "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                        msg4 = msg4 + "</script>";
                        Page.RegisterStartupScript("AlertPAdd65507866", msg4);
                    }
                    else
                    {
                        string msg4 = "";
                        msg4 = msg4 + "<script language='javascript'>";
                        msg4 = msg4 + "alert('" + rm.GetString("Alert_COffCreditApplicationSavedSuccessfullyEmailNot", ci) + "');";
                        msg4 = msg4 + "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                        msg4 = msg4 + "</script>";
                        Page.RegisterStartupScript("AlertPAdd65507866", msg4);
                    }
                }
                else if (dsCompensation.Tables[0].Rows[0][0].ToString() == "0")
                {
                    // Restores the employee name label from the hidden field, because the label is
                    // filled only on the first load.
                    lblEmployeeNameData.Text = Convert.ToString(hdnEmployeeName.Value);

                    string msg1 = "";
                    msg1 = msg1 + "<script language='javascript'>";
                    msg1 = msg1 + "alert('" + rm.GetString("Alert_CompensationEntryisalreadyapplied", ci) + "');";
                    msg1 = msg1 + "EmpName('CompOff');";
                    msg1 = msg1 + "EmpNameForCompensationEntry('date', '" + hdnDateFormat.Value + "');";
                    msg1 = msg1 + "</script>";
                    Page.RegisterStartupScript("Alertalreadyapplied", msg1);
                }
            }
            else
            {

                string msg2 = "";
                msg2 = msg2 + "<script language='javascript'>";
                msg2 = msg2 + "alert('" + rm.GetString("Alert_CompensationEntryRequestisnotallowed", ci) + "');";
                msg2 = msg2 + "EmpName('CompOff');";
                msg2 = msg2 + "EmpNameForCompensationEntry('date', '" + hdnDateFormat.Value + "');";
                msg2 = msg2 + "</script>";
                Page.RegisterStartupScript("AlertRequestisnot", msg2);
            }
        }
    }
    /// <summary>
    /// Leaves without saving; Response.Redirect ends the current request.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualCompensationEntry.aspx");
    }
    private void UserRights()
    {
        // Requires a row for menu 254 with add privilege for the session's user group; an empty
        // table means no rights.
        ds_Checkuser = objCheckUser.checkRights(Convert.ToInt16(254), Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }


    /// <summary>
    /// Fills the form from the compensation record and redirects to the login page when there is no
    /// session user.
    /// </summary>
    public void GetEmployeeName()
    {
        if ((Session["user"] == null) || (Convert.ToString(Session["user"]) == ""))
        {
            Response.Redirect("../Index.aspx");
        }
        else
        {
            // Requires CoffId to be present and numeric.
            dsCompensation = objLeaveApplication.SelectCompensationDatabyid(Convert.ToInt32(strCompoffID));
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            if (dsCompensation.Tables[0].Rows.Count > 0)
            {
                lblEmployeeIdData.Text = dsCompensation.Tables[0].Rows[0]["Employee_Id"].ToString();
                lblEmployeeNameData.Text = dsCompensation.Tables[0].Rows[0]["Employee_FirstName"].ToString();
                lblLeaveApplicationDateData.Text = dsCompensation.Tables[0].Rows[0]["ApplicationDate"].ToString();
                txtFromDate.Text = dsCompensation.Tables[0].Rows[0]["FromDate"].ToString();
                Txt_OTType.Text = dsCompensation.Tables[0].Rows[0]["DayWorked"].ToString();
                lbl_InPunchTime.Text = dsCompensation.Tables[0].Rows[0]["InTime"].ToString();
                lbl_outPunchTime.Text = dsCompensation.Tables[0].Rows[0]["OutTime"].ToString();
                lbl_TotalWorkedHrs.Text = dsCompensation.Tables[0].Rows[0]["WorkedHours"].ToString();
                hdfTotalWorkedHrs.Value = dsCompensation.Tables[0].Rows[0]["WorkedHours"].ToString();
                lblStatus.Text = dsCompensation.Tables[0].Rows[0]["Comp_Status"].ToString();
                hdfCompOffID.Value = dsCompensation.Tables[0].Rows[0]["Compensation_Id"].ToString();
                txtReason.Text = dsCompensation.Tables[0].Rows[0]["Reason"].ToString();
                // E_Employee_ID, not the displayed Employee_Id, is the key that btnAdd_Click later
                // sends to InsertCompoff and GetEmployeeDetails.
                hdfEmployee_Id.Value = dsCompensation.Tables[0].Rows[0]["E_Employee_ID"].ToString();
                hdfProcess_Rec_ID.Value = dsCompensation.Tables[0].Rows[0]["Process_RecID"].ToString();
                string msg = "";
                msg = msg + "<script language='javascript'>";
                // Lets the client script compute its date-dependent fields using the session date
                // format.
                msg = msg + "EmpNameForCompensationEntry('date', '" + hdnDateFormat.Value + "');";
                msg = msg + "</script>";
                Page.RegisterStartupScript("AlertRequestisnot", msg);
                return;
            }
        }
        // Reached only when no record was found, because the branch above returns after filling
        // the form.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
    }
}
