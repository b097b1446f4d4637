/*
 * Adds a manual compensation (comp-off credit) entry for an employee and emails a notification
 * about it. Page_Load runs on every request. It checks the add right for menu 254 and sets the
 * ResourceManager used for labels and alerts. It also picks the admin or employee panel from the
 * user group and fills in the application date. Entering an employee ID stores that employee's
 * time zone in session and shows the local application date. Most worked-time values reach
 * btnAdd_Click in hidden fields filled client-side; it checks policy and shift settings, calls
 * InsertCompoff, then mails and redirects on success or shows an alert that rebuilds the client
 * state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using System.Resources;
using System.Globalization;

/// <summary>
/// Description  :  UI form has designed for Add ManualcompensationEntry
///                 this form allow's to user to apply Add ManualcompensationEntry
/// </summary>
public partial class Transactions_TA_UI_Transactions_ManualCompensationEntry_Add : Base.BasePage
{
    #region Declarations
    /// <summary>
    /// objCommon is used only for the time-zone lookup in txt_EmployeeId_TextChanged;
    /// objClassCommon serves the menu and date conversions.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    LeaveApplicationEventData objLeaveApplication = new LeaveApplicationEventData();
    Email_Triggering ObjEmailTrigger = new Email_Triggering();
    OTEventData objOT = new OTEventData();
    private cls_Common objClassCommon = new cls_Common();
    //Data Sets
    DataSet ds_Checkuser = new DataSet();
    DataSet dsEmployeeDetails = new DataSet();
    DataSet dsCompensation = new DataSet();
    DateTime dtCurrentDate;    
    DateTime dtApplicationDate;
    DateTime dtFromDate;
    DateTime dtExpiryDate;
    string strFromDateTime;
    string strApplicationDate;
    string strApplyDate;
    private string gstrDateFormat = string.Empty;
    /// <summary>
    /// Stays false unless SendMailCompOff ran and returned true; false selects the "saved but email
    /// not sent" alert.
    /// </summary>
    bool blnCheckEmail = false;
    /// <summary>
    /// Reference date that CompareCurrentdate uses for special-rights and IndividualUsers sessions
    /// instead of the current time.
    /// </summary>
    DateTime gdtmBackDate;
   
    /// <summary>
    /// rm and ci are assigned in Page_Load on every request, before any event handler runs, so
    /// handlers that build alert text can rely on them.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Compared with "HH:mm" to choose the display pattern; any other value, including empty, gives
    /// the 12-hour "hh:mm tt" form.
    /// </summary>
    string TimeFormat = string.Empty;
    private int intIndividualUser;
    private int intEmployeeId;
    /// <summary>
    /// Filled from the employee details row in btnAdd_Click just before the notification mail is
    /// sent; GetEmployeeName also writes the first and last name.
    /// </summary>
    string strEmpFirstName, strEmpLastName, strEmailIdSanctioningAuthority, strEmailIdReportingTo, strEmployeeCodeId, strEmployeeName,strlevelName;
    string strEmailID; 
    #endregion

    #region Events

    #region PageLoadEvent
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first; everything below assumes its session checks have already
        // happened.
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            // The menu is built only on first load; postbacks keep its rendered state.
            objClassCommon.menu("OverTime", "254");
        }

        // Runs on every request, so a user without add rights is redirected even on a postback.
        UserRights();

        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language is used as the resource base name inside the App_GlobalResources
        // assembly; every label and alert string on the page comes from this manager.
        rm = new ResourceManager(lang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        LoadStrings(ci);

        string alertScript = "";
        alertScript += "<script language='javascript'>";

        // Passes six localized messages to client-side validation in a fixed order: employee ID,
        // duty date, empty worked hours, zero worked hours, reason, save confirmation. Each is
        // wrapped in single quotes inside the script.
        alertScript = alertScript + "SetAlertMessages('" + rm.GetString("Alert_EntertheEmployeeID", ci) + "','" + rm.GetString("Alert_SelectDutyDate", ci) + "','" + rm.GetString("Alert_WorkedHoursShouldnotbeempty", ci) + "','" + rm.GetString("Alert_WorkedHoursShouldnotbe0hrs", ci) + "','" + rm.GetString("Validator_ManualTimeEntry_Reason", ci) + "','" + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "');";
        alertScript += "</script>";

        Page.RegisterStartupScript("SetAlertMessages", alertScript);

        // The round trip through the short date string drops the time, leaving today's date at
        // midnight.
        dtCurrentDate = Convert.ToDateTime(DateTime.Today.Date.ToShortDateString());

        // Client scripts read this hidden field, and failure alerts pass it to
        // EmpNameForCompensationEntry.
        hdnDateFormat.Value = Convert.ToString(Session["IDateFormat"]);

        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        Session["intIndividualUser"] = intIndividualUser;

        // Reset to "0" on each request; only the employee view replaces it with the signed-in
        // employee's EmpAutoId.
        hdnEmployeeId.Value = "0";
        // SuperAdmin, or a group for which CheckIndividualUser returns 0, gets the admin panel
        // (employee chosen by ID) with lblManCount "3"; everyone else sees their own details with
        // lblManCount "2".
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || intIndividualUser == 0)
        {            
            divEmployees.Visible = false;
            divAdmin.Visible = true;
            lblManCount.Text = "3"; 
        }
        else
        {            
            divEmployees.Visible = true;
            divAdmin.Visible = false;
            hdnEmployeeId.Value = Convert.ToString(Session["EmpAutoId"]);
            lblManCount.Text = "2"; 
            // Can redirect to the index page when the session has no user.
            GetEmployeeName();
        }        

        // Set only on first load so postbacks keep the shown value, which btnAdd_Click later
        // converts into strApplyDate.
        if (!IsPostBack)
        {
            if (Convert.ToString(TimeFormat) != "HH:mm")
            {
                lblLeaveApplicationDateData.Text = DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }
            else
            {
                lblLeaveApplicationDateData.Text = DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }
        }      
    }
    #endregion

    #region "CompareCurrentdate"
    /// <summary>
    /// Server validator for the duty date. It converts txtFromDate from the session date format and
    /// takes whole days between that date and a reference time. For example, a duty date of today
    /// at midnight checked at 10:00 gives -10 hours, so Days is 0 (TimeSpan.Days truncates toward
    /// zero) and the date is valid. Yesterday at midnight gives -34 hours, so Days is -1 and the
    /// date is rejected.
    /// </summary>
    public void CompareCurrentdate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            DateTime dtFromDate = DateTime.Parse(strFromDateTime);
            TimeSpan CurrentDate;

            // Special-rights and IndividualUsers sessions are measured from gdtmBackDate; all
            // other users are measured from the current time.
            if (Convert.ToString(Session["HasSpecialRights"]) == "True"  || Convert.ToString(Session["UserGroupName"]) == "IndividualUsers")
            {
                CurrentDate = dtFromDate.Subtract(gdtmBackDate);
            }
            else
            {
                DateTime dt = DateTime.Now;
                CurrentDate = dtFromDate.Subtract(dt);
            }
            int Days = CurrentDate.Days;

            if (Days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }

            // Applied after the day check, so SuperAdmin passes whatever date was entered.
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
            {
                e.IsValid = true;
            }

            // The rejection alert is registered as a startup script so it shows when the page
            // re-renders.
            if (e.IsValid == false)
            {
                string alertScript = "<script language='javascript' type='text/javascript'>";
                alertScript += "alert('" + rm.GetString("Alert_Pastentriesarenotallowed", ci) + "');";
                alertScript += " </script>";

                RegisterStartupScript("setScript", alertScript);
            }
        }
        catch (Exception ex)
        {
            // A conversion or parse failure is written into the response instead of being
            // rethrown.
            this.Response.Write(ex.ToString());
        }
    }
    #endregion

    #region "Retriving Labels based on culture"
    /// <summary>
    /// Needs rm to be set first. The ID and name labels exist twice, once for each panel, and
    /// receive the same text.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblEmployeeIDLabel.Text = rm.GetString("email_EmployeeId", ci);
        lblEmployeeIDLabel1.Text = rm.GetString("email_EmployeeId", ci);
        
        lblEmployeeNameLabel.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeNameLabel1.Text = rm.GetString("email_EmployeeName", ci);
        lblLeaveApplicationDate.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        lblFromDate.Text = rm.GetString("lbl_DutyDate", ci);
        lbl_InTime.Text = rm.GetString("ManualTimeEntry_In_Time", ci);                        
        lbl_outTime.Text = rm.GetString("ManualTimeEntry_Out_Time", ci);        
        lbl_DayWorked.Text = rm.GetString("lbl_Dayworked", ci);
        lbl_WorkedHrs.Text = rm.GetString("lbl_ExtraWorkedHrs", ci);
        // The non-breaking spaces pad the button captions in front of the localized text.
        btnAdd.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        lblReason.Text = rm.GetString("email_Reason", ci);
        lblHeaderLeaveApplication.Text = rm.GetString("Transaction_CompensationEntry", ci);

    }

    #endregion

    #region"CompareDate"
    /// <summary>
    /// Converts and parses the duty date in the session's format but assigns nothing to e.IsValid;
    /// a failure only writes the exception text into the response.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromDateTime = objClassCommon.DateTimeConvertion(gstrDateFormat, txtFromDate.Text, "D");
            DateTime dtFromDate = DateTime.Parse(strFromDateTime);
        }
        catch (Exception ex)
        {
            this.Response.Write(ex.ToString());
        }

    }
    #endregion

    #region "Button Add Click"
    /// <summary>
    /// Check the validation controls        
    /// Insert the compensation entry
    /// Send the notification mail
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Page.IsValid includes the server validators such as CompareCurrentdate, so nothing is
        // saved when any of them fails.
        if (Page.IsValid)
        {
            // The status fields are set client-side. Each failure branch copies hdnEmployeeName
            // back into txt_Name and re-calls EmpName and EmpNameForCompensationEntry, so the
            // client-side state is rebuilt after the postback.
            if (hdnLeavePolicyStatus.Value == "LeavePolicyNotAssign")
            {
                txt_Name.Text = Convert.ToString(hdnEmployeeName.Value);

                string alertScript = "";
                alertScript += "<script language='javascript'>";

                alertScript = alertScript + "alert('" + rm.GetString("Alert_LeavePolicynotallocatedforthisemployee", ci) + "');";
                alertScript += "EmpName('CompOff');";
                alertScript += "EmpNameForCompensationEntry('date', '" + hdnDateFormat.Value + "');";
                alertScript += "</script>";

                Page.RegisterStartupScript("Alertalreadyapplied", alertScript);
            }
            else if (hdnDayCompStatus.Value == "Not Reached")
            {
                txt_Name.Text = Convert.ToString(hdnEmployeeName.Value);

                string alertScript = "";
                alertScript += "<script language='javascript'>";

                alertScript = alertScript + "alert('" + rm.GetString("Alert_Definedhalfdaycompoffhoursnotreached", ci) + "');";                                               
                alertScript += "EmpName('CompOff');";
                alertScript += "EmpNameForCompensationEntry('date', '" + hdnDateFormat.Value + "');";
                alertScript += "</script>";

                Page.RegisterStartupScript("Alertalreadyapplied", alertScript);
            }
            else
            {
                int ShiftVal = 0;
                // Shift setting for the top-level ID; only a value of 1 allows the insert, and any
                // other value shows the not-allowed alert.
                ShiftVal = objOT.GetShiftSettingsByComIdForCompOff(Convert.ToInt32(hdfTopLevelID.Value));

                if (ShiftVal == 1)
                {
                    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                    // Both the duty date and the shown application date are converted from the
                    // session's date format before insertion.
                    strApplicationDate = objClassCommon.DateConvertion(gstrDateFormat, txtFromDate.Text);
                    strApplyDate = objClassCommon.DateConvertion(gstrDateFormat, lblLeaveApplicationDateData.Text);
                    // Every hidden field converted with Convert.ToInt32 must hold an integer
                    // string, or a FormatException is thrown. The call passes 0 and "I" as its
                    // last two arguments.
                    dsCompensation = objOT.InsertCompoff(Convert.ToInt32(hdfProcess_Rec_ID.Value), Convert.ToInt32(hdfEmployee_Id.Value),
                        strApplyDate, strApplicationDate, Convert.ToString(hdfTotalWorkedHrs.Value), Convert.ToInt32(hdfExtraMins.Value), Convert.ToString(hdfOverTimeStatus.Value),
                        Convert.ToInt32(hdfTopLevelID.Value), Convert.ToString(hdfDayWorked.Value),
                        Convert.ToString(hdfInPunchTime.Value), Convert.ToString(hdfoutPunchTime.Value), Convert.ToString(txtReason.Text), 0, "I");
                    // The first cell of the result is a status: "1" means saved, "0" means an
                    // entry already exists; any other value registers no message.
                    if (dsCompensation.Tables[0].Rows[0][0].ToString() == "1")
                    {
                        // The notification uses the employee's own address, the reporting-to
                        // address and the approval-authority address from this lookup.
                        dsEmployeeDetails = objLeaveApplication.GetEmployeeDetails(Convert.ToInt32(hdfEmployee_Id.Value));

                        if (dsEmployeeDetails.Tables.Count > 0)
                        {
                            if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                            {
                                // A DBNull address is skipped, so that field keeps whatever it
                                // held before, normally null.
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
                                // The mail carries the shown application date, the duty date,
                                // punch times, day worked, total hours, reason and overtime
                                // status, with "Add" as the action.
                                blnCheckEmail = ObjEmailTrigger.SendMailCompOff(strEmailID, strEmailIdReportingTo,
                                    strEmailIdSanctioningAuthority, strEmployeeCodeId, strEmployeeName, Convert.ToString(lblLeaveApplicationDateData.Text),
                                    Convert.ToString(txtFromDate.Text), Convert.ToString(hdfInPunchTime.Value), Convert.ToString(hdfoutPunchTime.Value), 
                                    Convert.ToString(hdfDayWorked.Value), Convert.ToString(hdfTotalWorkedHrs.Value), Convert.ToString(txtReason.Text), 
                                    Convert.ToString(hdfOverTimeStatus.Value), strlevelName, "Add");
                            }
                        }

                        // Both outcomes confirm the save and use location.replace to return to the
                        // list page; only the message differs by mail result.
                        if (blnCheckEmail == true)
                        {
                            string alertScript = "";
                            alertScript += "<script language='javascript'>";

                            alertScript = alertScript + "alert('" + rm.GetString("Alert_COffCreditApplicationSavedSuccessfully", ci) + "');";
                            alertScript += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                            alertScript += "</script>";

                            // Both branches use the same script key, and only one of them runs.
                            Page.RegisterStartupScript("AlertPAdd65507866", alertScript);
                        }
                        else
                        {
                            string alertScript = "";
                            alertScript += "<script language='javascript'>";

                            alertScript = alertScript + "alert('" + rm.GetString("Alert_COffCreditApplicationSavedSuccessfullyEmailNot", ci) + "');";
                            alertScript += "location.replace('TA_UI_Transactions_ManualCompensationEntry.aspx');";
                            alertScript += "</script>";

                            Page.RegisterStartupScript("AlertPAdd65507866", alertScript);
                        }
                    }
                    else if (dsCompensation.Tables[0].Rows[0][0].ToString() == "0")
                    {
                        txt_Name.Text = Convert.ToString(hdnEmployeeName.Value);

                        string alertScript = "";
                        alertScript += "<script language='javascript'>";

                        alertScript = alertScript + "alert('" + rm.GetString("Alert_CompensationEntryisalreadyapplied", ci) + "');";
                        alertScript += "EmpName('CompOff');";
                        alertScript += "EmpNameForCompensationEntry('date', '" + hdnDateFormat.Value + "');";
                        alertScript += "</script>";

                        Page.RegisterStartupScript("Alertalreadyapplied", alertScript);
                    }
                }
                else
                {
                    // Reached when the shift setting for the top-level ID does not permit comp-off
                    // requests.
                    string alertScript = "";
                    alertScript += "<script language='javascript'>";
                    alertScript = alertScript + "alert('" + rm.GetString("Alert_CompensationEntryRequestisnotallowed", ci) + "');";
                    alertScript += "EmpName('CompOff');";
                    alertScript += "EmpNameForCompensationEntry('date', '" + hdnDateFormat.Value + "');";
                    alertScript += "</script>";

                    Page.RegisterStartupScript("AlertRequestisnot", alertScript);
                }
            }
        }
    }

    #endregion

    #region "Button Cancel Click"
    /// <summary>
    /// Redirect to the compensation entry list page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Goes back to the list page without saving; the path is relative to the Transactions
        // folder.
        Response.Redirect("../Transactions/TA_UI_Transactions_ManualCompensationEntry.aspx");
    }
    #endregion
    #endregion Events


    #region UserRights

    /// <summary>
    /// Looks up the "addPrv" right for menu 254 for the session's user group; no matching row sends
    /// the user to the transaction landing page.
    /// </summary>
    void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(254/*** Menu Id ***/, Convert.ToInt32(Session["userGroup_Id"]),
                        "addPrv");

        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }



    #endregion UserRights

    #region "UserName"

    /// <summary>
    /// Fills the employee-view labels from the session. The code ID comes from EmployeeCodeId, and
    /// the name comes from a details lookup by EmpAutoId.
    /// </summary>
    public void GetEmployeeName()
    {
        // A missing or empty session user ends the request with a redirect to the index page.
        if (Session["user"] == null || Session["user"].ToString() == "")
        {
            Response.Redirect("../Index.aspx");
            return;
        }

        lblEmployeeIdData.Text = Convert.ToString(Session["EmployeeCodeId"]);

        intEmployeeId = Convert.ToInt32(Session["EmpAutoId"]);

        DataSet ds = new DataSet();
        ds = objEmployeeEventData.Select_EmployeeDetailsNewbyId(intEmployeeId);

        // When no row comes back, the name label is left as it was.
        if (ds.Tables[0].Rows.Count > 0)
        {
            strEmpFirstName = Convert.ToString(ds.Tables[0].Rows[0]["Employee_FirstName"]);
            strEmpLastName = Convert.ToString(ds.Tables[0].Rows[0]["Employee_LastName"]);
            lblEmployeeNameData.Text = strEmpFirstName + " " + strEmpLastName;
        }
    }

    #endregion "UserName"

    /// <summary>
    /// Runs when the admin changes the employee ID. It stores that employee's time zone in session
    /// and shows the application date in that zone.
    /// </summary>
    protected void txt_EmployeeId_TextChanged(object sender, EventArgs e)
    {
        String str_Empcode = Convert.ToString(txt_EmployeeId.Text);

        org_levelsEventData objGetDays = new org_levelsEventData();
        DataSet ds = new DataSet();


        // Looks up the employee by code; an empty first table means the employee was not found,
        // and the server time is shown instead.
        ds = objGetDays.GetUTCTimeZoneEmployeeCheck(str_Empcode);

        int count = ds.Tables[0].Rows.Count;

        if (count != 0)
        {

            // The time-zone ID, name, value and hour and minute offsets are kept in session for
            // later pages.
            Session["TimezoneId"] = ds.Tables[0].Rows[0]["TimezoneId"].ToString();

            Session["TimeZoneName"] = ds.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = ds.Tables[0].Rows[0]["TimeZoneValue"].ToString();
            Session["HoursToBeAdded"] = ds.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = ds.Tables[0].Rows[0]["MinToBeAdded"].ToString();
            


            DateTime TimeAdded;
            TimeAdded = new DateTime();
            int chkhours = Convert.ToInt32(ds.Tables[0].Rows[0]["HoursToBeAdded"]);

            int chkmin = Convert.ToInt32(ds.Tables[0].Rows[0]["MinToBeAdded"]);

            // Builds the employee's current local time from the hour and minute offsets; the
            // result is also kept in ViewState.
            TimeAdded = objCommon.TimezoneGetDateTime(chkhours, chkmin);
            ViewState["CountryGetDateTime"] = TimeAdded;


            if (Convert.ToString(TimeFormat) != "HH:mm")
            {
                lblLeaveApplicationDateData.Text = TimeAdded.ToString(Convert.ToString(Session["MDateFormat"]) + " hh:mm tt");
            }
            else
            {
                lblLeaveApplicationDateData.Text = TimeAdded.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm");
            }

            // Stored with the 24-hour "HH:mm:ss" pattern plus "tt", whatever TimeFormat holds.
            Session["CurrentCountryDatetime"] = TimeAdded.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");

            String datetimeValue = Session["CurrentCountryDatetime"].ToString();
            DateTime xdDate;
            // The fixed "dd/MM/yyyy HH:mm:ss tt" pattern parses only when MDateFormat produces
            // that same layout; otherwise "CurrentCountryDatetimes" is left unchanged.
            if (DateTime.TryParseExact(datetimeValue, "dd/MM/yyyy HH:mm:ss tt",
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None,
                out xdDate))
            {
                Session["CurrentCountryDatetimes"] = xdDate;
            }
           
        }
        else
        {
            // With no time-zone row, the server's current time is shown using "HH:mm tt".
            lblLeaveApplicationDateData.Text = DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm tt");

        }

        // Re-runs the client EmpName routine after every ID change so the client fields refresh.
        ClientScript.RegisterStartupScript(GetType(), "CallMyFunction", "EmpName('CompOff');", true);

    }
}
