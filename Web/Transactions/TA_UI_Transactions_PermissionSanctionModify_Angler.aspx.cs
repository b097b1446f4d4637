/*
 * Shows one permission request, picked by the Permission_Id query string, to an approving
 * employee, decides which status radio buttons that user may choose, saves the chosen status with
 * remarks and emails the parties. On the first GET, Page_Load checks rights, builds the menu and
 * calls SanctionViewDetails, which fills the labels and stores company id, load-time status, the
 * commentsBy role and the whole record in ViewState. On every request ControlCreation rebuilds the
 * conversation table and the HTML thread held in strHtml. On postback, btn_Save_Click reads those
 * ViewState keys back, so a save only works after the first load has run in full. It then writes
 * the conversation entry and the new status, rebuilds the thread, and hands label texts and
 * looked-up addresses to SendMail.
 */
using System;
using System.Data;
using System.IO;
using System.Configuration;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Net.Mail;
using System.Net.Mime;
public partial class Transactions_TA_UI_Transactions_PermissionSanctionModify_Angler : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Holds the permission row. It is filled in SanctionViewDetails and again in btn_Save_Click,
    /// and SendMail reloads it from ViewState, because page fields do not survive a postback.
    /// </summary>
    private DataTable dtSanctionView = new DataTable();
    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    PermissionEventData_Angler objPermissionEventData = new PermissionEventData_Angler();
    LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler();
    /// <summary>
    /// rm and ci are set at the top of every Page_Load before any lookup, so LoadStrings,
    /// ControlCreation and SendMail can all rely on them whatever event is running.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    cls_Common objClassCommon = new cls_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Filled in btn_Save_Click with the second-level authority row; its Employee_Id and EmailId
    /// feed SendMail's sender and recipient choice.
    /// </summary>
    DataSet ds_EmailIdOfSanctionAuthority = new DataSet();
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();

    /// <summary>
    /// These per-request fields start at their defaults on every request, because a new page
    /// instance serves each postback; anything SanctionViewDetails needs later is copied into
    /// ViewState.
    /// </summary>
    int Permission_Id;
    int Employee_Id;
    int gintCompanyId;
    string Status;
    string Remarks;
    string EmployeeEamilId;
    /// <summary>
    /// strEmailIdReportingTo and strEmailIdSanctionAuthority stay null unless btn_Save_Click finds
    /// a non-empty address, and the checks before SendMail depend on that null start.
    /// </summary>
    string strEmailIdReportingTo;
    string strEmailIdSanctionAuthority;
    string EmployeeName;
    string Employee_Code_Id;
    string gstrDateFormat;
    string strlevelName;
    string gstrTimeFormat;
    string reportingToEmployee;
    string sanctioningEmployee;
    DataSet dsEmailIdOfReportingTo = new DataSet();
    DataSet dsRecordsCount = new DataSet();
    /// <summary>
    /// Set by ControlCreation to the HTML conversation table and substituted for
    /// &lt;&lt;divMailThread&gt;&gt; in SendMail. It stays empty when the request has no
    /// conversation rows.
    /// </summary>
    string strHtml = string.Empty;
    /// <summary>
    /// Starts true on each request. It is cleared when the sanction authority has no usable address
    /// or when any exception occurs inside SendMail, and it decides which alert btn_Save_Click
    /// shows.
    /// </summary>
    bool checkEmail = true;
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, before any session value below is read.
        base.Page_Load(sender, e);
        // Session["Edition"] must be present. Response.Redirect with only a URL ends the response,
        // so nothing after it runs for edition "1".
        if (Session["Edition"].ToString() == "1")
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
        String strCurrentLanguage = Session["Session_ActiveLanguage"].ToString();
        // The resource base name is the active language string, for example
        // "Resources.Resource_AR", which loadMenu also compares against. It is looked up in the
        // App_GlobalResources assembly.
        System.Reflection.Assembly CurrentAssembly = System.Reflection.Assembly.Load("App_GlobalResources");
        rm = new System.Resources.ResourceManager(strCurrentLanguage, CurrentAssembly);
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // Runs on postbacks too, so the static labels and buttons are relabelled before any event
        // handler fires.
        LoadStrings(ci);


        if (!IsPostBack)
        {
            // Userrights redirects away unless the user's group holds the add privilege, so
            // SanctionViewDetails below only runs for permitted users.
            Userrights();

            // loadMenu writes Session["TopMenuPrevious"], so the menu, the year cache and the year
            // label are built only on the first such page of a session.
            if (Convert.ToString(Session["TopMenuPrevious"]) == "")
            {
                GenerateMenu();
                loadMenu();
                // LoadYear reads the cache entry that GenerateMenu has just written, so these two
                // calls must stay in this order.
                LoadYear();
                objClassCommon.menu("PermissionTransaction", "261");
            }

            // Must run on the first load; btn_Save_Click later needs the ViewState keys CompanyId,
            // StatusOnLoad and vsCommentsBy, and SendMail needs dtSanctionView.
            SanctionViewDetails();
        }
        // Dynamically added table controls are not kept across postbacks, so the conversation
        // table is rebuilt on every request, which also refreshes strHtml.
        ControlCreation();
    }
    #region SanctionViewDetails
    /// <summary>
    /// Loads the permission, works out the viewer's role (commentsBy) from the applicant's
    /// reporting-to and sanctioning authorities, and sets which status buttons are enabled. It also
    /// fills the display labels and saves the values that the save and mail code read back from
    /// ViewState. Alerts are emitted as startup scripts that redirect in the browser.
    /// </summary>
    private void SanctionViewDetails()
    {
        bool permissionCancelled = false;
        DataSet dsGetEmployeeGroupName = new DataSet();
        DataSet ds_LeaveSettings = new DataSet();
        DataTable dtLeaveSettings = new DataTable();
        DataTable dt_Approval = new DataTable();
        int empAutoId = 0;

        #region Get records from the database
        // Reads the logged-in employee's group name, used for the SuperAdmin checks here and
        // further down.
        dsGetEmployeeGroupName = objLeaveApplicationEventData.GetEmployeeGroupName(Convert.ToInt32(Session["EmpAutoId"]));

        if (dsGetEmployeeGroupName.Tables[0].Rows.Count > 0)
        {
            // A SuperAdmin, or a user whose HasSpecialRights session value is the string "True",
            // gets every button and the remarks box enabled. The later steps can still disable
            // single buttons.
            if (dsGetEmployeeGroupName.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin"
                || Session["HasSpecialRights"].ToString() == "True")
            {
                rbApproved.Enabled = true;
                rbForwarded.Enabled = true;
                rbPending.Enabled = true;
                rbRejected.Enabled = true;
                rbReply.Enabled = true;
                rbResend.Enabled = true;
                txtRemarks.ReadOnly = false;
            }
        }
        // Convert.ToInt32 turns a missing query value (null) into 0, so the lookup then simply
        // runs with id 0.
        Permission_Id = Convert.ToInt32(Request.QueryString["Permission_Id"]);
        dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);

        // With no row, the script alerts and replaces the location with the list page. The return
        // skips every ViewState assignment below, so a save from this state has no CompanyId to
        // read.
        if (dtSanctionView.Rows.Count == 0)
        {
            string st;
            st = "";

            st += "<script language='javascript'>";
            st = st + "alert('No records found');";
            st += "location.replace('TA_UI_Transactions_PermissionSanction_Angler.aspx')";
            st += "</script>";
            Page.RegisterStartupScript("AlertPA5dd3674", st);

            return;
        }

        // The whole table goes into ViewState so that SendMail can read LevelId and DesignationId
        // on the save postback.
        ViewState["dtSanctionView"] = dtSanctionView; // Added on 8-9-2012 for getting the CC names

        // IsDeleted only sets a flag here; the "already cancelled" alert is registered at the very
        // end, after the labels are filled.
        if (dtSanctionView.Rows[0]["IsDeleted"].ToString() == "True")
        {
            permissionCancelled = true;
        }
        int empId = 0;
        // Employee_Id is the applicant. It stays 0 when null, and it drives both the self-view
        // redirect and the authority lookup.
        if (dtSanctionView.Rows[0]["Employee_Id"] != DBNull.Value)
        {
            empId = int.Parse(dtSanctionView.Rows[0]["Employee_Id"].ToString());
        }

        if (dtSanctionView.Rows[0]["Emp_Id"] != DBNull.Value)
        {
            int.Parse(dtSanctionView.Rows[0]["Emp_Id"].ToString());
        }

        int empForApproval = 0;
        int empAuthority = 0;


        #region Sanction settings
        int vApproval = 0;
        org_levelsEventData objData = new org_levelsEventData();
        DataSet dsGetOrgParentLevels_FromID = new DataSet();
        DataSet dsGetLeaveSettingsByComId = new DataSet();


        //Get Department Email ID

        DataSet dsDepartment = new DataSet();

        // Assumes the department query returns at least one row; both mail lists are kept in
        // ViewState as plain strings.
        dsDepartment = objLeaveSettingsEventData.GetDepartmentMailIds(Convert.ToInt32(dtSanctionView.Rows[0]["LevelId"]));

        ViewState["vsStrApprovalToDept"] = dsDepartment.Tables[0].Rows[0]["ToMailIds"].ToString();

        ViewState["vsStrApprovalCCDept"] = dsDepartment.Tables[0].Rows[0]["CCMailIds"].ToString();

        // The two calls on objData run in this order, and the first row's LevelID from the second
        // call's result becomes the company id. That id is kept in ViewState for btn_Save_Click.
        objData.GetOrgParentLevels_FromID(Convert.ToInt32(dtSanctionView.Rows[0]["LevelId"]));

        dsGetOrgParentLevels_FromID = objData.GetOrgParentLevels();

        gintCompanyId = Convert.ToInt32(dsGetOrgParentLevels_FromID.Tables[0].Rows[0]["LevelID"].ToString());
        ViewState["CompanyId"] = gintCompanyId;

        dsGetLeaveSettingsByComId = objLeaveSettingsEventData.GetLeaveSettingsByComId(gintCompanyId);
        if (dsGetLeaveSettingsByComId.Tables.Count > 0)
        {
            dtLeaveSettings = dsGetLeaveSettingsByComId.Tables[0];

        }
        // The Approval setting is mapped to vApproval: "True" gives 1, while "False", null, empty
        // or a missing settings row all leave it at 0.
        if (dtLeaveSettings.Rows.Count > 0)
        {
            if (dtLeaveSettings.Rows[0]["Approval"] != DBNull.Value && dtLeaveSettings.Rows[0]["Approval"].ToString() != string.Empty)
            {
                if (dtLeaveSettings.Rows[0]["Approval"].ToString() == "False")
                {
                    vApproval = 0;
                }
                else if (dtLeaveSettings.Rows[0]["Approval"].ToString() == "True")
                {
                    vApproval = 1;
                }
            }

            // The company's ApprovalCC is stored, or an empty string when the column is null or
            // empty; with no settings row, the key is not set at all.
            if (dtLeaveSettings.Rows[0]["ApprovalCC"] != DBNull.Value && dtLeaveSettings.Rows[0]["ApprovalCC"].ToString() != string.Empty)
            {
                ViewState["vsStrApprovalCC"] = dtLeaveSettings.Rows[0]["ApprovalCC"].ToString();
            }
            else
            {
                ViewState["vsStrApprovalCC"] = string.Empty;
            }
        }
        #endregion

        empAutoId = Convert.ToInt32(Session["EmpAutoId"]);

        // A user who opens their own request is sent to the landing page, and the redirect ends
        // the response.
        if (empId == empAutoId)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }

        // Gets the applicant's first-level (Reporting_To) and second-level (Leave_Sanc_Authority)
        // approvers. Either id stays 0 when its column is null or empty.
        dt_Approval = objLeaveApplicationEventData.GetApprovalAuthorityIds(empId);

        if (dt_Approval.Rows.Count > 0)
        {
            if (dt_Approval.Rows[0]["Reporting_To"] != DBNull.Value && dt_Approval.Rows[0]["Reporting_To"].ToString() != string.Empty)
            {
                empForApproval = int.Parse(dt_Approval.Rows[0]["Reporting_To"].ToString());
                reportingToEmployee = dt_Approval.Rows[0]["ReportingToEmployee"].ToString();
                ViewState["reportingToEmployee"] = reportingToEmployee;
            }
            if (dt_Approval.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && dt_Approval.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
            {
                empAuthority = int.Parse(dt_Approval.Rows[0]["Leave_Sanc_Authority"].ToString());
                sanctioningEmployee = dt_Approval.Rows[0]["SanctioningEmployee"].ToString();
                ViewState["sanctioningEmployee"] = sanctioningEmployee;
            }
        }

        // commentsBy is 1 for the reporting-to person, 2 for the sanctioning authority and 3 for
        // an outsider when both roles are one person; otherwise it is 0. Example with Reporting_To
        // 10 and authority 20: user 10 gets 1, user 20 gets 2 and user 30 gets 0. With both set to
        // 15: user 15 gets 2 and user 30 gets 3.
        int commentsBy = 0;
        if (empForApproval != empAuthority)
        {
            if (empAutoId == empForApproval)
            {
                commentsBy = 1;
            }
            else if (empAutoId == empAuthority)
            {
                commentsBy = 2;
            }
        }
        else if (empForApproval == empAuthority)
        {
            if (empAutoId == empAuthority)
            {
                commentsBy = 2;
            }
            else
            {
                commentsBy = 3;
            }
        }
        else
        {
            commentsBy = 3;  // Not an authority to sanction
        }


        // Kept for the save, where it is written as the CommentsBy value of the new conversation
        // entry.
        ViewState["vsCommentsBy"] = commentsBy;



        if (commentsBy == 1)
        {
            rblStatus.Items.Clear();
            if (vApproval == 1)
            {
                rbApproved.Enabled = true;
                rbForwarded.Enabled = true;
                rbPending.Enabled = true;
                rbRejected.Enabled = true;
                rbReply.Enabled = true;
                rbResend.Enabled = true;
            }
            else
            {
                rbApproved.Enabled = false;
                rbForwarded.Enabled = true;
                rbPending.Enabled = true;
                rbRejected.Enabled = true;
                rbReply.Enabled = true;
                rbResend.Enabled = true;
            }
        }
        else if (commentsBy == 2)
        {
            if (vApproval == 1)
            {
                rbApproved.Enabled = true;
                rbForwarded.Enabled = false;
                rbPending.Enabled = true;
                rbRejected.Enabled = true;
                rbReply.Enabled = true;
                rbResend.Enabled = true;
            }
            else
            {
                rbApproved.Enabled = true;
                rbForwarded.Enabled = false;
                rbPending.Enabled = false;
                rbRejected.Enabled = true;
                rbReply.Enabled = true;
                rbResend.Enabled = true;
            }
        }

        rbApproved.Enabled = true;
        rbForwarded.Enabled = true;
        rbPending.Enabled = true;
        rbRejected.Enabled = true;
        rbReply.Enabled = true;
        rbResend.Enabled = true;






        #endregion
        string employeeLastName = "";
        if (dtSanctionView.Rows[0]["Employee_LastName"] != DBNull.Value)
        {
            employeeLastName = dtSanctionView.Rows[0]["Employee_LastName"].ToString();
        }



        // The full name is the first name, a space and the last name; a null last name leaves a
        // trailing space.
        lbl_EmployeeName.Text = dtSanctionView.Rows[0]["Employee_FirstName"].ToString() + " " + employeeLastName;
        lblLevel.Text = dtSanctionView.Rows[0]["name"].ToString();
        lblEmpID.Text = dtSanctionView.Rows[0]["Employee_code_id"].ToString();

        // The applicant's address is kept in ViewState as well as in the field, because the field
        // is reset on postback.
        EmployeeEamilId = dtSanctionView.Rows[0]["EmailId"].ToString();
        ViewState["vsEmployeeEamilId"] = EmployeeEamilId;

        // The applied timestamp is shown in the session's MDateFormat and MTimeFormat joined by a
        // space.
        lblPermissionApplicationDateData.Text = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_AppliedDate"]).ToString(Session["MDateFormat"].ToString() + " " + Session["MTimeFormat"].ToString());

        lblPermissionDate.Text = Convert.ToDateTime(dtSanctionView.Rows[0]["Permission_Date"]).ToString(Session["MDateFormat"].ToString());

        lblAppliedHours.Text = dtSanctionView.Rows[0]["Permission_Hours"].ToString();

        //Set fromtime to and totime

        string[] fromTime = dtSanctionView.Rows[0]["Permission_FromTime"].ToString().Split(" ".ToCharArray());

        // The stored from-time is split on spaces and needs at least three parts: date, clock time
        // and AM/PM designator. Parts 1 and 2 are rejoined, so a value with no designator has only
        // two parts and indexing [2] throws.
        string actualFromTime = fromTime[1].ToString() + " " + fromTime[2].ToString();

        // The date part and the time part are reformatted separately, so the label reads "<date in
        // MDateFormat> <time in MTimeFormat>". btn_Save_Click later converts this text back.
        lblPermissionFromTime.Text = Convert.ToDateTime(fromTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(actualFromTime).ToString(Session["MTimeFormat"].ToString());

        string[] toTime = dtSanctionView.Rows[0]["Permission_ToTime"].ToString().Split(" ".ToCharArray());

        // Same three-part split and rejoin as the from-time above.
        string actualToTime = toTime[1].ToString() + " " + toTime[2].ToString();

        lblPermissionToTime.Text = Convert.ToDateTime(toTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(actualToTime).ToString(Session["MTimeFormat"].ToString());

        // The displayed from and to texts are also saved in ViewState; the save itself reads the
        // label texts.
        ViewState["vPermissionFromTime"] = lblPermissionFromTime.Text;
        ViewState["vPermissionToTime"] = lblPermissionToTime.Text;

        // The reason is HTML-encoded for display, and SendMail copies this encoded label text into
        // the mail body.
        lblReason.Text = HttpUtility.HtmlEncode(dtSanctionView.Rows[0]["Permission_Reason"].ToString());
        // StatusOnLoad lets btn_Save_Click refuse a save whose chosen status equals the loaded
        // one.
        ViewState["StatusOnLoad"] = dtSanctionView.Rows[0]["Permission_Status"].ToString();

        // Checks the radio button that matches the stored status. Every status except Pending also
        // makes the remarks box editable. An unknown status checks nothing, and then the save asks
        // the user to choose an option.
        if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Pending")
        {
            rbPending.Checked = true;
        }
        else if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Forwarded")
        {
            rbForwarded.Checked = true;
            txtRemarks.ReadOnly = false;
        }
        else if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Rejected")
        {
            rbRejected.Checked = true;
            txtRemarks.ReadOnly = false;
        }
        else if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Approved")
        {
            rbApproved.Checked = true;
            txtRemarks.ReadOnly = false;
        }
        else if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Resend")
        {
            rbResend.Checked = true;
            txtRemarks.ReadOnly = false;
        }
        else if (dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Reply")
        {
            rbReply.Checked = true;
            txtRemarks.ReadOnly = false;
        }


        #region Code to add superadmin override rights
        // A SuperAdmin also gets the status list enabled and the remarks box writable, regardless
        // of the authority role.
        if (dsGetEmployeeGroupName.Tables[0].Rows.Count > 0)
        {
            if (dsGetEmployeeGroupName.Tables[0].Rows[0]["GroupName"].ToString() == "SuperAdmin")
            {
                rblStatus.Enabled = true;
                txtRemarks.ReadOnly = false;
            }
        }
        #endregion

        bool approved = false;

        // The button for the current status is disabled so it cannot be chosen again; this matches
        // the save's rule that the status must change.
        if (rbApproved.Checked)
        {
            rbApproved.Enabled = false;
            approved = true;
        }
        if (rbForwarded.Checked)
        {
            rbForwarded.Enabled = false;
        }
        if (rbPending.Checked)
        {
            rbPending.Enabled = false;
        }
        if (rbRejected.Checked)
        {
            rbRejected.Enabled = false;
        }
        if (rbReply.Checked)
        {
            rbReply.Enabled = false;
        }
        // For Resend, divStatus is hidden as well as the button being disabled.
        if (rbResend.Checked)
        {
            rbResend.Enabled = false;
            divStatus.Visible = false;
        }


        // From here on Pending and Reply are never selectable on this page, whatever was enabled
        // above.
        rbPending.Enabled = false;
        rbReply.Enabled = false;

        // The sanctioning authority cannot forward, since there is no higher level to forward to.
        if (commentsBy == 2)
        {
            rbForwarded.Enabled = false;
        }

        // Once a request is approved, only Rejected stays selectable, which lets an approval be
        // reversed.
        if (approved)
        {
            rbRejected.Enabled = true;

            rbApproved.Enabled = false;
            rbForwarded.Enabled = false;
            rbPending.Enabled = false;
            rbRejected.Enabled = true;
            rbReply.Enabled = false;
            rbResend.Enabled = false;
        }

        // The reporting-to person can neither approve nor reject; with Pending and Reply already
        // off, only Forwarded and Resend remain for that role.
        if (commentsBy == 1)
        {
            rbApproved.Enabled = false;
            rbRejected.Enabled = false;
        }


        // Hidden fields tell client-side script that a level-2 authority is looking at a pending
        // request.
        if (commentsBy == 2 && dtSanctionView.Rows[0]["Permission_Status"].ToString() == "Pending")
        {
            hdnStatusofApplication.Value = "Pending";
            hdnAutorityLevel.Value = "2";
        }

        // The deny check only applies when the session group is not SuperAdmin and
        // HasSpecialRights is exactly the string "False". Other users with role 0 or 3 get an
        // alert and are redirected in the browser.
        if (Session["UserGroupName"].ToString() != "SuperAdmin" && Session["HasSpecialRights"].ToString() == "False")
        {
            if (commentsBy == 0 || commentsBy == 3)
            {
                string stcancel;
                stcancel = "";
                stcancel += "<script language='javascript'>";
                stcancel = stcancel + "alert('You do not have rights to access this Permission Request!');";
                stcancel += "location.replace('TransactionLandingPage.aspx')";
                stcancel += "</script>";
                Page.RegisterStartupScript("AlertPerA5dd3674access", stcancel);

                return;
            }
        }

        // A cancelled permission only gets an alert and a browser redirect; the labels and
        // ViewState set above stay in place.
        if (permissionCancelled)
        {
            string stcancel = "";
            stcancel = "";

            stcancel += "<script language='javascript'>";
            stcancel = stcancel + "alert('Permission already cancelled');";
            stcancel += "location.replace('TransactionLandingPage.aspx')";
            stcancel += "</script>";
            Page.RegisterStartupScript("AlertPerA5dd3674", stcancel);
        }

    }
    #endregion
    #region Calculate Applied Hours
    /// <summary>
    /// Parses both times, subtracts them and drops the seconds from the TimeSpan text by cutting at
    /// the last colon. For example 09:30 to 11:15 gives "01:45:00", returned as "01:45". A span of
    /// a day or more keeps the day prefix ("1.02:00:00" becomes "1.02:00"), and a reversed range
    /// gives a leading minus ("-01:45").
    /// </summary>
    public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
    {

        TimeSpan span = new TimeSpan();
        DateTime FirsDate = DateTime.Parse(startTime);

        DateTime SecondDate = DateTime.Parse(EndTime);

        span = SecondDate.Subtract(FirsDate);

        string differncInHours = span.ToString();

        int index = differncInHours.LastIndexOf(':');

        string differenceInHours = differncInHours.Remove(index);

        return differenceInHours;
    }

    #endregion

    #region btn_Save_Click
    /// <summary>
    /// Re-reads the permission, checks the remarks and the chosen status, and, only if the status
    /// differs from the one loaded, writes the conversation entry and the sanction update. It then
    /// refreshes the processed-data flag, looks up both authorities' addresses and tries to send
    /// mail. The alert shown depends on checkEmail.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {

        if (txtRemarks.Text == string.Empty)
        {
            Message("Remarks is required");
            return;
        }

        // Single quotes are doubled before the length check, so each apostrophe counts twice
        // toward the 1000-character limit.
        string remarks = txtRemarks.Text.Trim().Replace("'", "''");

        if (remarks.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }


        // The record is fetched again on postback, because the instance fields filled on the first
        // load are gone.
        Permission_Id = Convert.ToInt32(Request.QueryString["Permission_Id"]);

        dtSanctionView = objPermissionEventData.GetPermissionByPermissionId(Permission_Id);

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

            if (dtSanctionView.Rows[0]["name"] != DBNull.Value)
            {
                strlevelName = dtSanctionView.Rows[0]["name"].ToString();
            }

            DataSet ds_LeaveSettings = new DataSet();
            DataTable dtLeaveSettings = new DataTable();

            string ApprovalCC = string.Empty;
            // Requires ViewState["CompanyId"] from the first load; if the first load returned
            // early, this key is missing and the conversion fails.
            gintCompanyId = int.Parse(ViewState["CompanyId"].ToString());
            ds_LeaveSettings = objLeaveSettingsEventData.GetLeaveSettingsByComId(gintCompanyId);
            if (ds_LeaveSettings.Tables.Count > 0)
            {
                dtLeaveSettings = ds_LeaveSettings.Tables[0];

            }
            if (dtLeaveSettings.Rows.Count > 0)
            {
                if (dtLeaveSettings.Rows[0]["ApprovalCC"] != DBNull.Value && dtLeaveSettings.Rows[0]["ApprovalCC"].ToString() != string.Empty)
                {
                    // The company ApprovalCC is re-read here and passed to SendMail; it stays
                    // empty when the settings row or column is empty.
                    ApprovalCC = dtLeaveSettings.Rows[0]["ApprovalCC"].ToString();
                }
            }

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            gstrTimeFormat = Session["MTimeFormat"].ToString();


            string permissionFromTime = string.Empty;
            string permissionToTime = string.Empty;
            // The from and to label texts, which are in the session date and time formats, are
            // converted with the combined format before the hour calculation.
            permissionFromTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionFromTime.Text, "B");
            permissionToTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionToTime.Text, "B");

            string permissionHours = string.Empty;

            permissionHours = CalculateNumberOfHoursApplied(permissionFromTime, permissionToTime);

            // The status comes from the first checked button in this fixed order. The
            // OnCheckedChanged handlers keep only one button checked, so in practice the order
            // does not matter.
            if (rbApproved.Checked)
            {
                Status = "Approved";
            }
            else if (rbForwarded.Checked)
            {
                Status = "Forwarded";
            }
            else if (rbPending.Checked)
            {
                Status = "Pending";
            }
            else if (rbRejected.Checked)
            {
                Status = "Rejected";
            }
            else if (rbReply.Checked)
            {
                Status = "Reply";
            }
            else if (rbResend.Checked)
            {
                Status = "Resend";
            }
            else
            {
                Status = string.Empty;
            }


            // Empty only when no button is checked, for example when the loaded status matched
            // none of the six values and the user picked nothing.
            if (Status == "")
            {
                Message("Choose an option");
                return;
            }

            Remarks = txtRemarks.Text.Trim().Replace("'", "''");
            try
            {

                // Nothing is written unless the status changes from the value saved at load time;
                // a SuperAdmin is held to the same rule.
                if (ViewState["StatusOnLoad"].ToString() != Status)
                {

                    // The conversation entry, with role commentsBy and the current employee, is
                    // written before the sanction status update. Both use the same doubled-quote
                    // remarks.
                    objPermissionEventData.UpdatePermissionApplicationConversation(Permission_Id, Status, Convert.ToInt32(ViewState["vsCommentsBy"].ToString()), Remarks, Convert.ToInt32(Session["EmpAutoId"]));
                    objPermissionEventData.UpdatePermissionSanction(Permission_Id, Status, Remarks, Convert.ToInt32(Session["EmpAutoId"]));

                    //To Get Date in mm/dd/yyyy format
                    cls_Common objClassCommon = new cls_Common();
                    string strconveredDate = string.Empty;
                    // The permission date label, in the user's date format, is converted before
                    // being passed as both ends of the processed-data range for the applicant. The
                    // flag value passed is 0.
                    strconveredDate = objClassCommon.DateConvertion(gstrDateFormat, lblPermissionDate.Text);
                    //To save / update the Processed Flag in ProcessedData table
                    objLeaveApplicationEventData.UpdateProcessedDataFlag(Employee_Id, strconveredDate, strconveredDate, 0);

                    int firstLevelAuthorityId = 0;
                    int secondLevelAuthorityId = 0;



                    // The second-level authority's id and address are taken only when EmailId is
                    // non-empty. No row, a null address or an empty address each clear checkEmail,
                    // so no mail is attempted.
                    ds_EmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Employee_Id);

                    if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
                    {
                        if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                        {
                            if (ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
                            {
                                secondLevelAuthorityId = int.Parse(ds_EmailIdOfSanctionAuthority.Tables[0].Rows[0]["Employee_Id"].ToString());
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

                    // A missing reporting-to address leaves strEmailIdReportingTo null and does
                    // not clear checkEmail by itself.
                    dsEmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Employee_Id);

                    if (dsEmailIdOfReportingTo.Tables[0].Rows.Count > 0)
                    {
                        if (dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                        {
                            firstLevelAuthorityId = int.Parse(dsEmailIdOfReportingTo.Tables[0].Rows[0]["Employee_Id"].ToString());
                            strEmailIdReportingTo = dsEmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
                        }
                    }

                    // Both checks need the two addresses to be missing in the same way (both
                    // empty, or both null). The fields start null and are only assigned non-empty
                    // values, so the second check is the one that can match.
                    if (strEmailIdSanctionAuthority == string.Empty && strEmailIdReportingTo == string.Empty)
                    {
                        checkEmail = false;
                    }
                    if (strEmailIdSanctionAuthority == null && strEmailIdReportingTo == null)
                    {
                        checkEmail = false;
                    }


                    if (checkEmail)
                    {
                        // The conversation table is rebuilt after the insert above, so strHtml,
                        // the mail thread, includes the entry just saved. The earlier Page_Load
                        // build did not have it.
                        ControlCreation();
                        // SendMail catches its own exceptions and clears checkEmail, so a failed
                        // send still ends in the "Email not sent" alert rather than an error page.
                        SendMail(firstLevelAuthorityId, secondLevelAuthorityId, strEmailIdReportingTo, strEmailIdSanctionAuthority, EmployeeEamilId, Status, Employee_Code_Id, EmployeeName, txtRemarks.Text.Trim().Replace("'", "''"), lblAppliedHours.Text, strlevelName, ApprovalCC);
                    }

                    if (checkEmail)
                    {
                        string st;
                        st = "";

                        // The alert script calls RedirectionFunction, which the page's client
                        // script must provide.
                        st += "<script language='javascript'>";
                        st = st + "alert('Permission Application saved');";
                        st += "RedirectionFunction();";
                        st += "</script>";
                        Page.RegisterStartupScript("AlertPsaved36774", st);
                    }
                    else
                    {
                        string st;
                        st = "";

                        st += "<script language='javascript'>";
                        st = st + "alert('Permission Application saved,Email not sent');";
                        st += "RedirectionFunction();";
                        st += "</script>";
                        Page.RegisterStartupScript("AlertPAdd3674", st);
                    }
                }
                else
                {
                    // Shown when the chosen status equals the status at load time; nothing is
                    // written to the database.
                    Message("Please change the status");
                    return;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
    #endregion
    #region SendMailToApplicant
    /// <summary>
    /// Builds a mail to the applicant from the stored script "Permission Application Sanction By
    /// Reporting to Person". The sender comes from the FromId app setting, and localised labels and
    /// values replace the &lt;&lt;...&gt;&gt; placeholders. Any failure, such as no script row or a
    /// bad address, only clears checkEmail.
    /// </summary>
    private void SendMailToApplicant(string EmployeeEamilId, string Status, string Remarks, string EmployeeCodeId, string TotalHours, string levelName)
    {
        try
        {
            MailMessage message = new MailMessage();   //new MailMessage object 
            SmtpClient smtpClient = new SmtpClient();  //new SmtpClient object 
            ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
            ContentType mimeType1 = new System.Net.Mime.ContentType("text/html");
            string mailBody;
            DataTable dt = new DataTable();
            string emailSubject = "Permission Application Sanction By Reporting to Person";
            dt = objLeaveApplicationEventData.GetEmailScripts(emailSubject);
            // Needs at least one script row; otherwise Rows[0] throws and the catch below clears
            // checkEmail.
            mailBody = dt.Rows[0]["ScriptText"].ToString();

            message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId")); //Config File Added
            message.To.Add(new MailAddress(EmployeeEamilId));
            message.Subject = "TimeCheck : " + rm.GetString("email_YourPermissionApplicationFor", ci) + " - " + lblPermissionDate.Text + " | " + Status;
            message.Body = mailBody.Replace("<<lblPermissionSanction>>", rm.GetString("email_PermissionForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", EmployeeCodeId);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            message.Body = message.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);
            message.Body = message.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
            message.Body = message.Body.Replace("<<PermissionDate>>", lblPermissionDate.Text);
            message.Body = message.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
            message.Body = message.Body.Replace("<<NumberOfHoursApplied>>", TotalHours);
            message.Body = message.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
            message.Body = message.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<FromTime>>", lblPermissionFromTime.Text);
            message.Body = message.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<ToTime>>", lblPermissionToTime.Text);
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

    }
    #endregion
    #region SendMail
    /// <summary>
    /// Sends the status mail. The sender, To and CC depend on whether the current user is the
    /// second-level authority, the first-level authority or someone else, and on the new status. CC
    /// group addresses are added on approval, and duplicates are then removed across To and CC.
    /// Finally the stored template is filled and, only for Forwarded, given an approval link.
    /// </summary>
    private void SendMail(int FirstLevelAuthorityId, int SecondLevelAuthorityId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string ApplicantEmailId, string Status, string EmployeeCodeId, string EmployeeName, string Remarks, string TotalHours, string levelName, string ApprovalCC)
    {
        try
        {
            MailMessage message = new MailMessage();   //new MailMessage object 
            SmtpClient smtpClient = new SmtpClient();  //new SmtpClient object 
            ContentType mimeType = new System.Net.Mime.ContentType("text/plain");
            ContentType mimeType1 = new System.Net.Mime.ContentType("text/html");
            string mailBody;
            DataTable dt = new DataTable();
            string emailSubject = "Forwarded Permission Application Sanction";
            dt = objLeaveApplicationEventData.GetEmailScripts(emailSubject);
            mailBody = dt.Rows[0]["ScriptText"].ToString();

            int intUserGroupId = 0;
            string strCcTo = string.Empty;
            // Despite its name, intUserGroupId holds the logged-in employee's EmpAutoId and is
            // compared with the two authority ids.
            intUserGroupId = Convert.ToInt32(Session["EmpAutoId"]);
            // The second-level authority always sends from their own address to the applicant,
            // with reporting-to in CC, for Pending, Rejected, Approved and Resend. Forwarded and
            // Reply set no sender or recipient in this branch.
            if (intUserGroupId == SecondLevelAuthorityId)
            {
                if (Status == "Pending")
                {

                    message.From = new MailAddress(strEmailIdSanctionAuthority);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCcTo = strEmailIdReportingTo;
                }
                else if (Status == "Rejected")
                {
                    message.From = new MailAddress(strEmailIdSanctionAuthority);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCcTo = strEmailIdReportingTo;
                }
                else if (Status == "Approved")
                {
                    message.From = new MailAddress(strEmailIdSanctionAuthority);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCcTo = strEmailIdReportingTo;

                }
                else if (Status == "Resend")
                {
                    message.From = new MailAddress(strEmailIdSanctionAuthority);
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCcTo = strEmailIdReportingTo;
                }

            }
            else if (intUserGroupId == FirstLevelAuthorityId)
            {
                // The first-level authority forwards to the sanctioning authority with the
                // applicant in CC. Resend and Rejected go to the applicant alone, with no CC.
                if (Status == "Forwarded")
                {
                    message.From = new MailAddress(strEmailIdReportingTo);
                    message.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                    strCcTo = ApplicantEmailId;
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
            }
            else
            {
                // Any other user, such as a SuperAdmin, sends from Session["loginEmailId"].
                // Multiple CC addresses are joined with ';' here and split again further down.
                if (Status == "Pending" || Status == "Rejected")
                {
                    message.From = new MailAddress(Session["loginEmailId"].ToString());
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCcTo = strEmailIdReportingTo;
                }
                else if (Status == "Forwarded")
                {
                    message.From = new MailAddress(Session["loginEmailId"].ToString());
                    message.To.Add(new MailAddress(strEmailIdSanctionAuthority));
                    strCcTo = strEmailIdReportingTo + ";" + ApplicantEmailId;
                }
                else if (Status == "Approved")
                {
                    message.From = new MailAddress(Session["loginEmailId"].ToString());
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCcTo = strEmailIdSanctionAuthority + ";" + strEmailIdReportingTo;
                }
                else if (Status == "Resend")
                {
                    message.From = new MailAddress(Session["loginEmailId"].ToString());
                    message.To.Add(new MailAddress(ApplicantEmailId));
                    strCcTo = strEmailIdSanctionAuthority + ";" + strEmailIdReportingTo;
                }
            }

            #region CC group mail ids on approval


            if (Status == "Approved")
            {
                DataSet dscc = new DataSet();
                // Uses the table saved on the first load, because LevelId and DesignationId are
                // needed. Both are converted to Int16, so a value above 32767 throws, and the
                // catch clears checkEmail.
                dtSanctionView = (DataTable)ViewState["dtSanctionView"];
                dscc = objCCGroup.GetCCEmailIds(Convert.ToInt16(dtSanctionView.Rows[0]["LevelId"].ToString()), Convert.ToInt16(dtSanctionView.Rows[0]["DesignationId"].ToString()), "O");

                if (dscc != null)
                {
                    if (dscc.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dscc.Tables[0].Rows)
                        {
                            System.Net.Mail.MailAddressCollection cc = message.CC;
                            // Empty EmailId rows from the CC group are skipped; others are added
                            // one address at a time.
                            if (dr["EmailId"].ToString() != string.Empty)
                            {

                                System.Net.Mail.MailAddress eachCC = new System.Net.Mail.MailAddress(dr["EmailId"].ToString());
                                cc.Add(eachCC);
                            }
                        }
                    }

                }

            }
            #endregion

            if (strCcTo != string.Empty)
            {
                // Every piece of the ';'-joined list becomes an address. An empty piece, as from a
                // null address joined with ';', makes MailAddress throw, and the catch turns that
                // into checkEmail = false.
                string[] addressCC = SplitCCTo(strCcTo);
                System.Net.Mail.MailAddressCollection cc = message.CC;
                for (int i = 0; i < addressCC.Length; i++)
                {
                    System.Net.Mail.MailAddress eachCC = new System.Net.Mail.MailAddress(addressCC[i]);
                    cc.Add(eachCC);
                }
            }

            #region Approval CC
            //Add approval CC
            if (txtApprovalCC.Text != string.Empty)
            {
                // The free-text Approval CC box is split on ';' the same way, with the same
                // failure on empty or malformed pieces.
                string[] addressCC = SplitCCTo(txtApprovalCC.Text);
                System.Net.Mail.MailAddressCollection cc = message.CC;
                for (int i = 0; i < addressCC.Length; i++)
                {
                    System.Net.Mail.MailAddress eachCC = new System.Net.Mail.MailAddress(addressCC[i]);
                    cc.Add(eachCC);
                }
            }
            #endregion

            //Remove duplicate users.

            System.Collections.Hashtable htToList = new System.Collections.Hashtable();
            // Two Hashtables keyed by running counters collect unique addresses. ContainsValue
            // compares with MailAddress.Equals, so the same mailbox listed twice is kept once.
            System.Collections.Hashtable htCcList = new System.Collections.Hashtable();
            int htTokey = 0;
            int htCckey = 0;

            foreach (System.Net.Mail.MailAddress address in message.To)
            {
                if (!htToList.ContainsValue(address))
                {
                    htToList.Add(htTokey++, address);
                }
            }

            foreach (System.Net.Mail.MailAddress address in message.CC)
            {
                // A CC address that is already a To recipient is dropped. For example, an
                // applicant who is both in To and in a CC group receives the mail only once, as
                // To.
                if (!htCcList.ContainsValue(address))
                {
                    if (!htToList.ContainsValue(address))
                    {
                        htCcList.Add(htCckey++, address);
                    }
                }
            }

            // Both lists are cleared and rebuilt from the tables. Hashtable enumeration order is
            // not defined, so the recipient order can differ from the order in which they were
            // added.
            message.To.Clear();
            message.CC.Clear();


            foreach (System.Collections.DictionaryEntry hd1 in htToList)
            {
                // Add(string) re-parses the text of each MailAddress, which keeps any display name
                // it carried.
                message.To.Add(hd1.Value.ToString());
            }

            foreach (System.Collections.DictionaryEntry hd1 in htCcList)
            {
                message.CC.Add(hd1.Value.ToString());
            }

            // The subject joins level name, employee name, employee code, the word Permission and
            // the status with ' | ' separators.
            message.Subject = "TimeCheck : " + levelName + " | " + lbl_EmployeeName.Text + " - " + EmployeeCodeId + " | Permission  | " + Status + "";
            message.Body = mailBody.Replace("<<lblPermissionSanction>>", rm.GetString("email_PermissionForm", ci));
            message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
            message.Body = message.Body.Replace("<<EmployeeId>>", EmployeeCodeId);
            message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
            message.Body = message.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);
            message.Body = message.Body.Replace("<<lblDepartment>>", "Department");
            message.Body = message.Body.Replace("<<Department>>", levelName);
            message.Body = message.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
            message.Body = message.Body.Replace("<<PermissionDate>>", lblPermissionDate.Text);
            message.Body = message.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
            message.Body = message.Body.Replace("<<NumberOfHoursApplied>>", TotalHours);
            message.Body = message.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));
            message.Body = message.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
            message.Body = message.Body.Replace("<<FromTime>>", lblPermissionFromTime.Text);
            message.Body = message.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
            message.Body = message.Body.Replace("<<ToTime>>", lblPermissionToTime.Text);
            message.Body = message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
            message.Body = message.Body.Replace("<<Status>>", Status);
            message.Body = message.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));
            message.Body = message.Body.Replace("<<Reason>>", lblReason.Text);
            // Inserts the conversation HTML built by ControlCreation; it is empty when no
            // conversation rows existed.
            message.Body = message.Body.Replace("<<divMailThread>>", strHtml);

            string fileName = string.Empty;
            string url = ConfigurationManager.AppSettings["ServerIP"].ToString();

            // Only a Forwarded mail gets an approval link: the session's HostServerURL plus this
            // Permission_Id, LevelId=1 and fixed filter parameters.
            if (Status == "Forwarded")
            {
                fileName = "1";
                message.Body = message.Body.Replace("<<LinkData>>", Session["HostServerURL"] + "?Permission_Id=" + Convert.ToInt32(Request.QueryString["Permission_Id"]) + "&LevelId=" + fileName + "&ApprovalType=Permission&Status=All&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Angler=1");

            }
            else
            {
                string strFileLink = "<font face=\"Arial\" size=\"2\"><a href=\"<<LinkData>>\">Click here for approval</a></font>";
                // For other statuses the link is removed by matching this exact anchor markup. If
                // the template's markup differs even slightly, the <<LinkData>> placeholder text
                // stays in the mail.
                message.Body = message.Body.Replace(strFileLink, string.Empty);

            }

            // Any exception raised from here or above is swallowed by the catch, which only sets
            // checkEmail to false.
            objClassCommon.SendMail(message);

        }
        catch (Exception ex)
        {
            checkEmail = false;
        }

    }
    #endregion SendMail
    #region btn_Cancel_Click
    /// <summary>
    /// Returns to the bulk sanction page when the session's PermissionSanctionStatus equals the
    /// localised Pending or Forwarded button text, and to the sanction view page otherwise. Either
    /// way the incoming filters are passed on. Each listed query key must be present, because
    /// ToString is called on every value.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(Session["PermissionSanctionStatus"]) == rm.GetString("btn_Pending", ci) || Convert.ToString(Session["PermissionSanctionStatus"]) == rm.GetString("btn_Forwarded", ci))
        {
            Response.Redirect("../Transactions/TA_UI_Transactions_PermissionBulkSanction_Angler.aspx?Permission_Id=" + Request.QueryString["Permission_Id"].ToString() + "&LevelId=" + Request.QueryString["LevelId"].ToString() + "&Status=" + Request.QueryString["Status"].ToString() + "&From_Date=" + Request.QueryString["From_Date"].ToString() + "&To_Date=" + Request.QueryString["To_Date"].ToString() + "&strSwipeCardNo=" + Request.QueryString["strSwipeCardNo"].ToString() + "&strEmployeeName=" + Request.QueryString["strEmployeeName"].ToString() + "&strEmployeeCodeId=" + Request.QueryString["strEmployeeCodeId"].ToString());

        }
        else
        {
            Response.Redirect("../Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?Permission_Id=" + Request.QueryString["Permission_Id"].ToString() + "&LevelId=" + Request.QueryString["LevelId"].ToString() + "&Status=" + Request.QueryString["Status"].ToString() + "&From_Date=" + Request.QueryString["From_Date"].ToString() + "&To_Date=" + Request.QueryString["To_Date"].ToString() + "&strSwipeCardNo=" + Request.QueryString["strSwipeCardNo"].ToString() + "&strEmployeeName=" + Request.QueryString["strEmployeeName"].ToString() + "&strEmployeeCodeId=" + Request.QueryString["strEmployeeCodeId"].ToString());
        }
    }
    #endregion
    #region LoadStrings
    /// <summary>
    /// The ci parameter shadows the field; Page_Load passes the field, so both are the same
    /// culture.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lbl_Header.Text = rm.GetString("Transaction_PermissionSanction_PermissionSanction", ci);
        lbl_EmpName.Text = rm.GetString("email_EmployeeName", ci);
        lbl_Permissiondate.Text = rm.GetString("Permission_PermissionDate", ci);
        lbl_PermissionFromTime.Text = rm.GetString("PermissionSanction_PermissionFromTime", ci);
        lbl_PermissionToTime.Text = rm.GetString("PermissionSanction_PermissionToTime", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_Remarks.Text = rm.GetString("email_Remarks", ci);
        lbl_IndicatesMandatoryFields.Text = rm.GetString("IndicatesMandatoryFields", ci);
        // The button texts start with two non-breaking spaces before the localised caption.
        btn_Save.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

    }
    #endregion LoadStrings

    #region ControlCreation
    /// <summary>
    /// Reads the conversation for this permission and builds two views of it: a Table control added
    /// to divLeaveConversation for the page, and a DataTable of Date, Comments By and Comments that
    /// buildPage turns into the mail thread in strHtml. It is called from Page_Load and again after
    /// a save.
    /// </summary>
    private void ControlCreation()
    {
        DataTable dtResendResend = new DataTable();
        dtResendResend.TableName = "dtReplyResend";
        DataColumn colDate = new DataColumn("Date");
        DataColumn colCommentsBy = new DataColumn("Comments By");
        DataColumn colComments = new DataColumn("Comments");
        dtResendResend.Columns.Add(colDate);
        dtResendResend.Columns.Add(colCommentsBy);
        dtResendResend.Columns.Add(colComments);

        // Clearing first keeps the second call during a save from adding a second table next to
        // the first.
        divLeaveConversation.Controls.Clear();

        DataRow ResendResendNewRow;
        DataSet dsResendResend = new DataSet();
        dsResendResend = objPermissionEventData.GetPermissionConversation(Convert.ToInt32(Request.QueryString["Permission_Id"]));

        // The on-page table is only built when at least one row exists; otherwise the div stays
        // empty.
        if (dsResendResend != null && dsResendResend.Tables[0].Rows.Count > 0)
        {
            Table objTable = new System.Web.UI.WebControls.Table();

            objTable.BorderWidth = 1;
            objTable.CellPadding = 5;
            objTable.CellSpacing = 0;
            objTable.CssClass = "table das-table1";
            objTable.Attributes.Add("border", "1");


            TableHeaderRow objTableHeaderRow = new TableHeaderRow();
            objTableHeaderRow.CssClass = "empheader";

            TableHeaderCell objTableHeaderDate = new TableHeaderCell();
            objTableHeaderDate.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            objTableHeaderDate.HorizontalAlign = HorizontalAlign.Left;
            objTableHeaderRow.Cells.Add(objTableHeaderDate);

            TableHeaderCell objTableHeaderCommentsBy = new TableHeaderCell();
            objTableHeaderCommentsBy.Text = rm.GetString("leaveConversationHeading1", ci);
            objTableHeaderCommentsBy.HorizontalAlign = HorizontalAlign.Left;
            objTableHeaderRow.Cells.Add(objTableHeaderCommentsBy);


            TableHeaderCell objTableHeaderComments = new TableHeaderCell();
            objTableHeaderComments.Text = rm.GetString("leaveConversationHeading2", ci);
            objTableHeaderComments.HorizontalAlign = HorizontalAlign.Left;
            objTableHeaderRow.Cells.Add(objTableHeaderComments);


            objTable.Rows.Add(objTableHeaderRow);


            if (dsResendResend.Tables[0].Rows.Count > 0)
            {
                int dynCountersForControls = 0;
                foreach (DataRow dr in dsResendResend.Tables[0].Rows)
                {
                    ResendResendNewRow = dtResendResend.NewRow();
                    TableRow objTableRow = new TableRow();
                    TableCell objTableCellLvaingDate = new TableCell();
                    Label objLabelLvaingDate = new Label();
                    objTableCellLvaingDate.BorderWidth = 1;
                    objTableCellLvaingDate.Width = 200;
                    objTableCellLvaingDate.BorderColor = Color.White;
                    // The running counter gives each label a unique ID within the page, for
                    // example lblLeaveConversationRepliedOn0, 1 and so on.
                    objLabelLvaingDate.ID = "lblLeaveConversationRepliedOn" + dynCountersForControls;
                    // The cell and the mail row both show the timestamp as the date in
                    // MDateFormat, a space, and the time in MTimeFormat.
                    objLabelLvaingDate.Text = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    ResendResendNewRow["Date"] = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    objTableCellLvaingDate.Controls.Add(objLabelLvaingDate);
                    objTableRow.Cells.Add(objTableCellLvaingDate);

                    TableCell objTableCellCommentsBy = new TableCell();
                    Label objLabelCommentsBy = new Label();
                    objTableCellCommentsBy.Width = 200;
                    objLabelCommentsBy.ID = "lblLeaveConversationCommentsBy" + dynCountersForControls;
                    // CommentsBy 0 is the applicant, named from the label that SanctionViewDetails
                    // filled. Values 1 to 3 are looked up by Emp_Id. Any other value leaves the
                    // name cell blank.
                    if (dr["CommentsBy"].ToString() == "0")
                    {
                        objLabelCommentsBy.Text = lbl_EmployeeName.Text;
                        ResendResendNewRow["Comments By"] = lbl_EmployeeName.Text;
                    }
                    else if (dr["CommentsBy"].ToString() == "1")
                    {
                        objLabelCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        ResendResendNewRow["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "2")
                    {
                        objLabelCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        ResendResendNewRow["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "3")
                    {
                        objLabelCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                        ResendResendNewRow["Comments By"] = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    objTableCellCommentsBy.Controls.Add(objLabelCommentsBy);
                    objTableRow.Cells.Add(objTableCellCommentsBy);


                    TableCell objTableCellReason = new TableCell();
                    Label objLabelReason = new Label();
                    objLabelReason.ID = "lblLeaveConversationComments" + dynCountersForControls;
                    // Comments are HTML-encoded for both the page and the mail row; buildPage
                    // inserts them unchanged.
                    objLabelReason.Text = HttpUtility.HtmlEncode(dr["Comments"].ToString());
                    ResendResendNewRow["Comments"] = HttpUtility.HtmlEncode(dr["Comments"].ToString());
                    objTableCellReason.Controls.Add(objLabelReason);
                    objTableRow.Cells.Add(objTableCellReason);

                    objTable.Rows.Add(objTableRow);
                    dynCountersForControls++;
                    dtResendResend.Rows.Add(ResendResendNewRow);
                }

            }
            divLeaveConversation.Controls.Add(objTable);
        }
        // strHtml is only replaced when rows exist; on an empty conversation it keeps its empty
        // start value.
        if (dsResendResend.Tables[0].Rows.Count > 0)
        {
            strHtml = buildPage("Test", dtResendResend);
        }
    }

    #endregion

    #region buildPage
    /// <summary>
    /// Writes a full HTML document with one table: a header row of the column names, then one row
    /// per data row. The third column (index 2, Comments here) gets 60% width. Cell values are
    /// inserted as they are, without encoding.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {

        // To maintain HTML page, will write tags
        System.Text.StringBuilder strBuild = new System.Text.StringBuilder();
        strBuild.Append("<html>");
        strBuild.Append("<head>");
        strBuild.Append("<title>");
        strBuild.Append(strPageTitle);
        strBuild.Append("</title>");
        strBuild.Append("<style type='text/css'>");
        strBuild.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        strBuild.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        strBuild.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        strBuild.Append("</style>");
        strBuild.Append("</head>");
        strBuild.Append("<body>");
        //adding table tag
        strBuild.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");
        // adding TR tag
        strBuild.Append("  <tr bgcolor='#003466'>");
        //For adding HeaderText
        //To get HeaderTest from DataTable

        foreach (DataColumn myColumn in myDT.Columns)
        {
            // Adding the Header text    
            strBuild.Append("<td><span class='Header'>" + myColumn.ColumnName.ToString() + "</span></td>");
        }
        strBuild.Append("  </tr>");

        int intC = 0;
        int ictr = 0;
        foreach (DataRow myRow in myDT.Rows)
        {
            // intC is the column counter; the third column gets a wider cell
            intC = 0;

            if (ictr % 2 == 0)
            {
                strBuild.Append("  <tr>");
            }
            else
            {
                strBuild.Append("  <tr>");
            }
            foreach (DataColumn myColumn in myDT.Columns)
            {
                // intC counts columns within the row, so only the third column gets the wide cell.
                if (intC == 2)
                {
                    strBuild.Append("<td width='60%'><font face='Arial' size='2'>" + myRow[myColumn.ColumnName].ToString() + "</font></td>");

                }

                else
                {
                    strBuild.Append("<td><font face='Arial' size='2'>" + myRow[myColumn.ColumnName].ToString() + "</font></td>");
                }
                intC = intC + 1;
            }

            // Row end.
            strBuild.Append("  </tr>");
            ictr = ictr + 1;
        }

        strBuild.Append("</table>");


        strBuild.Append("</body>");
        strBuild.Append("</html>");

        return strBuild.ToString();

    }
    #endregion buildPage
    #region SplitCCTo
    /// <summary>
    /// Splits on ';' only, without trimming and without removing empties. For example "a@x;;b@x "
    /// gives "a@x", "" and "b@x ", and a trailing ';' adds an empty last entry.
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string[] sCCTo;
        char[] splitter = { ';' };
        sCCTo = CCTo.Split(splitter);
        return sCCTo;
    }
    #endregion
    #region Userrights

    /// <summary>
    /// Checks the user group's rights for page 261, the same value passed to the menu call in
    /// Page_Load. Only addPrv equal to 1 lets the page continue; no row, a null value or any other
    /// value redirects, and the redirect ends the response.
    /// </summary>
    private void Userrights()
    {
        ds_Checkuser = objCheckUser.checkRights(261, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
            {
                return;
            }
            Response.Redirect("TransactionLandingPage.aspx");

        }
        else
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    #endregion 
    /// <summary>
    /// Each OnCheckedChanged handler clears the other five buttons, so exactly one status stays
    /// checked for btn_Save_Click to read.
    /// </summary>
    protected void rbRejected_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = true;
        rbReply.Checked = false;
        rbResend.Checked = false;
    }
    protected void rbPending_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = true;
        rbRejected.Checked = false;
        rbReply.Checked = false;
        rbResend.Checked = false;
    }
    protected void rbForwarded_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = true;
        rbPending.Checked = false;
        rbRejected.Checked = false;
        rbReply.Checked = false;
        rbResend.Checked = false;
    }
    protected void rbApproved_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = true;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = false;
        rbReply.Checked = false;
        rbResend.Checked = false;
    }
    protected void rbResend_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = false;
        rbReply.Checked = false;
        rbResend.Checked = true;
    }
    protected void rbReply_OnCheckedChanged(object sender, EventArgs e)
    {
        rbApproved.Checked = false;
        rbForwarded.Checked = false;
        rbPending.Checked = false;
        rbRejected.Checked = false;
        rbReply.Checked = true;
        rbResend.Checked = false;
    }


    #region GenerateMenu
    /// <summary>
    /// Reads the active year setting into session values and keeps its display text in the
    /// application Cache under ActiveYearSetting. The Cache is shared by all users and uses a
    /// sliding expiry equal to the session timeout in minutes. With no setting row, the entry is
    /// reset to empty.
    /// </summary>
    protected void GenerateMenu()
    {
        cls_Common objclsCommon = new cls_Common();
        DataSet ds_YearSettings;
        string YearSetting = string.Empty;
        string startingYear = string.Empty;
        string endingYear = string.Empty;
        string startingMonthName = string.Empty;
        string endingMonthName = string.Empty;

        ds_YearSettings = objclsCommon.GetYearsetting();
        if (ds_YearSettings.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(ds_YearSettings.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(ds_YearSettings.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(ds_YearSettings.Tables[0].Rows[0]["YearSettingToDate"]);
            startingYear = ds_YearSettings.Tables[0].Rows[0]["StartYear"].ToString();
            startingMonthName = ds_YearSettings.Tables[0].Rows[0]["StartMonth"].ToString();
            endingYear = ds_YearSettings.Tables[0].Rows[0]["EndYear"].ToString();
            endingMonthName = ds_YearSettings.Tables[0].Rows[0]["EndMonth"].ToString();
            Session["SearchFromDate"] = Convert.ToDateTime(ds_YearSettings.Tables[0].Rows[0]["FromDate"]);
            // The display text has the form "<StartMonth> <StartYear> - <EndMonth> <EndYear>",
            // which LoadYear then shortens.
            YearSetting = startingMonthName + " " + startingYear + " - " + endingMonthName + " " + endingYear;
            string InitialYearSetting = Convert.ToString(Cache["ActiveYearSetting"]);
            // The cache entry is written when empty and replaced only when the text has changed,
            // so users share one value until it differs.
            if (InitialYearSetting == null || InitialYearSetting == string.Empty)
            {

                TimeSpan ChacheTimeSpan = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                HttpContext.Current.Cache.Insert("ActiveYearSetting", YearSetting, null, System.Web.Caching.Cache.NoAbsoluteExpiration, ChacheTimeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else
            {
                if (YearSetting != InitialYearSetting)
                {

                    TimeSpan ChacheTimeSpan = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                    HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    HttpContext.Current.Cache.Insert("ActiveYearSetting", YearSetting, null, System.Web.Caching.Cache.NoAbsoluteExpiration, ChacheTimeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }
            }
        }
        else
        {

            TimeSpan ChacheTimeSpan = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
            HttpContext.Current.Cache.Remove("ActiveYearSetting");
            HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, System.Web.Caching.Cache.NoAbsoluteExpiration, ChacheTimeSpan, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            // Without a year setting, SearchFromDate is set to today's date formatted in
            // MDateFormat as a string, whereas the other branch stores a DateTime, so any reader
            // must accept both.
            Session["SearchFromDate"] = (Convert.ToDateTime(DateTime.Now.ToShortDateString())).ToString(Session["MDateFormat"].ToString());
        }
    }

    #endregion

    #region Load Year

    /// <summary>
    /// Shows the cached year text in the master page's lblYear and lblYearData labels, with full
    /// month names replaced by three-letter forms; for example "September" becomes "Sep". Both
    /// labels must exist on the master page.
    /// </summary>
    private void LoadYear()
    {
        Label lblyear = (Label)Master.FindControl("lblYear");
        Label lblyeardata = (Label)Master.FindControl("lblYearData");
        string YearSetting;
        YearSetting = Convert.ToString(Cache["ActiveYearSetting"]);
        if (YearSetting != null && YearSetting != "")
        {
            lblyear.Text = rm.GetString("Year", ci);
            lblyeardata.Text = YearSetting;

            if (lblyeardata.Text.Contains("January"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("January", "Jan");

            }
            if (lblyeardata.Text.Contains("February"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("February", "Feb");
            }
            if (lblyeardata.Text.Contains("March"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("March", "Mar");
            }
            if (lblyeardata.Text.Contains("April"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("April", "Apr");
            }
            if (lblyeardata.Text.Contains("May"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("May", "May");
            }
            if (lblyeardata.Text.Contains("June"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("June", "Jun");
            }
            if (lblyeardata.Text.Contains("July"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("July", "Jul");
            }
            if (lblyeardata.Text.Contains("August"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("August", "Aug");
            }
            if (lblyeardata.Text.Contains("September"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("September", "Sep");
            }
            if (lblyeardata.Text.Contains("October"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("October", "Oct");
            }
            if (lblyeardata.Text.Contains("November"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("November", "Nov");
            }
            if (lblyeardata.Text.Contains("December"))
            {
                lblyeardata.Text = lblyeardata.Text.Replace("December", "Dec");
            }
        }
        else
        {
            lblyeardata.Text = string.Empty;
        }
    }
    #endregion
    #region Menu Genaration

    /// <summary>
    /// Builds the navigation menu as an HTML string and stores it in Session TopMenu and
    /// TopMenuPrevious. Items are fetched level by level with getUserMenu(parent page id, user
    /// group, Model), starting from parent 0. Session["Demo"] selects Model: Standard, Express or
    /// empty.
    /// </summary>
    private void loadMenu()
    {
        string strCurrentLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        System.Reflection.Assembly CurrentAssembly = System.Reflection.Assembly.Load("App_GlobalResources");
        rm = new System.Resources.ResourceManager(strCurrentLanguage, CurrentAssembly);
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        string Model = string.Empty;
        if (Session["Demo"] != null)
        {
            if (Session["Demo"].ToString() == "Standard")
            {
                Model = "Standard";
            }
            else if (Session["Demo"].ToString() == "Express")
            {
                Model = "Express";
            }

        }
        cls_Common objComm = new cls_Common();
        DataSet ds_parentNode = new DataSet();
        DataSet ds_childNode;
        DataSet ds_subChildNode;
        DataSet ds_reportMenu;
        int index = 0;
        int subindex = 0;
        int count = 1;
        string ss = string.Empty;

        // The Arabic resource set uses its own structure, with report submenus matched through
        // getReportMenu; every other language uses the branch below.
        if (strCurrentLanguage == "Resources.Resource_AR")
        {
            ss += "<ul class='sidebar-menu' id='MainMenu' runat='server'>";


            ss = "<ul class='treeview-menu'>";
            if (Convert.ToInt16(Session["userGroup_Id"]) != 0 && Convert.ToInt16(Session["userGroup_Id"]) != 0)
            {
                ds_parentNode = objComm.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), Model);


                for (int i = 0; i <= ds_parentNode.Tables[0].Rows.Count - 1; i++)
                {
                    string displayName = ds_parentNode.Tables[0].Rows[i]["displayName"].ToString();
                    ss = ss + "<li class='hasmore'><a href='" + ds_parentNode.Tables[0].Rows[i]["path"] + "' title='" + rm.GetString(displayName, ci) + " '><span>" + rm.GetString(displayName, ci) + "</span> </a>";

                    ds_childNode = objComm.getUserMenu(Convert.ToInt32(ds_parentNode.Tables[0].Rows[i]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), Model);



                    ss += "<ul class='treeview-menu'>";
                    for (int k = 0; k <= ds_childNode.Tables[0].Rows.Count - 1; k++)
                    {

                        string dummy = ds_childNode.Tables[0].Rows[k]["displayName"].ToString();
                        ds_parentNode.Tables[0].Rows[i]["path"].ToString().Split("/".ToCharArray());

                        if (ds_childNode.Tables[0].Rows[k]["path"].ToString() != string.Empty)
                            ss = ss + "<li class='hasmore'><a href='" + ds_childNode.Tables[0].Rows[k]["path"] + "' title='" + rm.GetString(dummy, ci) + " '>" + rm.GetString(dummy, ci) + " </a>";
                        else
                            ss = ss + "<li class='hasmore'><a title='" + rm.GetString(dummy, ci) + " '><span class='nav-arrow'>" + rm.GetString(dummy, ci) + " </span></a>";


                        // The report menu list is fetched again for every child item and compared
                        // by pageId with ParentIdForSubMenu to decide whether a dropdown is
                        // nested.
                        ds_reportMenu = objComm.getReportMenu("ReportsMenu", Convert.ToInt16(Session["userGroup_Id"]));

                        for (int h = 0; h <= ds_reportMenu.Tables[0].Rows.Count - 1; h++)
                        {
                            if (ds_childNode.Tables[0].Rows[k]["pageId"].ToString() == ds_reportMenu.Tables[0].Rows[h]["ParentIdForSubMenu"].ToString())
                            {
                                ds_subChildNode = objComm.getReportMenu(ds_reportMenu.Tables[0].Rows[h]["ParentIdForSubMenu"].ToString(), Convert.ToInt16(Session["userGroup_Id"]));
                                ss += "<ul class='dropdown'>";
                                for (int o = 0; o <= ds_subChildNode.Tables[0].Rows.Count - 1; o++)
                                {

                                    string temp = ds_subChildNode.Tables[0].Rows[o]["displayName"].ToString();

                                    ss = ss + "<li class='hasmore'><a href='" + ds_subChildNode.Tables[0].Rows[o]["path"] + "' title='" + rm.GetString(temp, ci) + " '>" + rm.GetString(temp, ci) + "</a></li>";
                                }
                                ss += "</ul>";
                            }
                        }

                        ss += "</li>";
                    }
                    ss += "</ul>";
                    ss += "</li>";
                    ds_childNode.Dispose();
                    count++;
                }
            }
            ss += "</ul>";
            ss += "</div>";
        }
        else if (Convert.ToInt16(Session["userGroup_Id"]) != 0)
        {
            // Top-level items use three resource keys per displayName: the name itself, name +
            // "_Title" for the tooltip and name + "_Icon" for the image file under dist/img.
            ds_parentNode = objComm.getUserMenu(0, Convert.ToInt16(Session["userGroup_Id"]), Model);
            //count is the variable used to check how many parents are displayed
            for (index = 0; index <= ds_parentNode.Tables[0].Rows.Count - 1; index++)
            {
                string displayName = Convert.ToString(ds_parentNode.Tables[0].Rows[index]["displayName"]);
                string displayName_Title = displayName + "_Title";
                string displayName_Icon = displayName + "_Icon";
                ds_childNode = objComm.getUserMenu(Convert.ToInt32(ds_parentNode.Tables[0].Rows[index]["pageid"]), Convert.ToInt16(Session["userGroup_Id"]), Model);
                // Only parents with children get the arrow icon and an opening nested list; the
                // matching close is emitted after the child loop.
                if (ds_childNode.Tables[0].Rows.Count > 0)
                {
                    ss = ss + "<li id='" + Convert.ToString(ds_parentNode.Tables[0].Rows[index]["displayName"]) + "'><a class='menu-hed' href='" + ds_parentNode.Tables[0].Rows[index]["path"] + "' id='" + Convert.ToString(ds_parentNode.Tables[0].Rows[index]["pageid"]) + "' title='" + rm.GetString(displayName_Title, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(displayName_Icon, ci) + "'><span>" + rm.GetString(displayName, ci) + "</span><i class='fa fa-angle-right pull-right'></i></a>";
                    ss += "<ul class='treeview-menu'>";
                }
                else
                {
                    ss = ss + "<li id='" + Convert.ToString(ds_parentNode.Tables[0].Rows[index]["displayName"]) + "'><a class='menu-hed' href='" + ds_parentNode.Tables[0].Rows[index]["path"] + "' id='" + Convert.ToString(ds_parentNode.Tables[0].Rows[index]["pageid"]) + "' title='" + rm.GetString(displayName_Title, ci) + " '><img class='icon' src='dist/img/" + rm.GetString(displayName_Icon, ci) + "'><span>" + rm.GetString(displayName, ci) + "</span></a>";
                }


                for (subindex = 0; subindex <= ds_childNode.Tables[0].Rows.Count - 1; subindex++)
                {


                    string dummy = Convert.ToString(ds_childNode.Tables[0].Rows[subindex]["displayName"]);
                    string dummy_Title = dummy + "_Title";

                    Convert.ToString(ds_parentNode.Tables[0].Rows[index]["path"]).Split("/".ToCharArray());

                    // A child with a path becomes a link; one without a path gets an arrow and
                    // acts as a heading for its own submenu.
                    if (ds_childNode.Tables[0].Rows[subindex]["path"].ToString() != string.Empty)
                        ss = ss + "<li id='" + Convert.ToString(ds_childNode.Tables[0].Rows[subindex]["displayName"]) + "'><a href='" + ds_childNode.Tables[0].Rows[subindex]["path"] + "' id='" + Convert.ToString(ds_childNode.Tables[0].Rows[subindex]["pageid"]) + "' title='" + rm.GetString(dummy_Title, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(dummy, ci) + " </a>";
                    else
                        ss = ss + "<li id='" + Convert.ToString(ds_childNode.Tables[0].Rows[subindex]["displayName"]) + "'><a id='" + Convert.ToString(ds_childNode.Tables[0].Rows[subindex]["pageid"]) + "' title='" + rm.GetString(dummy_Title, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(dummy, ci) + " <i class='fa fa-angle-right pull-right' style='padding-left:10px' ></i></a>";



                    ds_subChildNode = objComm.getUserMenu(Convert.ToInt32(ds_childNode.Tables[0].Rows[subindex]["pageId"]), Convert.ToInt16(Session["userGroup_Id"]), Model);
                    if (ds_subChildNode.Tables[0].Rows.Count > 0)
                    {
                        ss = ss + "<ul class='treeview-menu' id='" + ds_childNode.Tables[0].Rows[subindex]["displayname"].ToString() + "' style='padding:10px'>";
                        for (int x = 0; x <= ds_subChildNode.Tables[0].Rows.Count - 1; x++)
                        {
                            string dummy1 = Convert.ToString(ds_subChildNode.Tables[0].Rows[x]["displayName"]);
                            string dummy1_Title = dummy1 + "_Title";
                            ss = ss + "<li class='active' id='" + Convert.ToString(ds_subChildNode.Tables[0].Rows[x]["displayName"]) + "' style='padding-left:8px'><a href='" + ds_subChildNode.Tables[0].Rows[x]["path"] + "' id='" + Convert.ToString(ds_subChildNode.Tables[0].Rows[x]["pageid"]) + "' title='" + rm.GetString(dummy1_Title, ci) + " '><i class='fa fa-circle-o'></i>" + rm.GetString(dummy1, ci) + "</a></li>";
                        }
                        // A separator item is appended when a submenu has exactly two entries.
                        if (ds_subChildNode.Tables[0].Rows.Count == 2)
                        {
                            ss = ss + "<li class='line-spec'></li>";
                        }
                        ss += "</ul>";
                    }
                    ss += "</li>";
                }
                if (ds_childNode.Tables[0].Rows.Count > 0)
                {
                    ss += "</ul>";
                }
                ss += "</li>";
                ds_childNode.Dispose();
                count++;
            }
        }
        // The data set is cleared and disposed once the string is complete, since only the built
        // HTML is kept.
        ds_parentNode.Clear();


        ds_parentNode.Dispose();




        // Setting TopMenuPrevious is what makes Page_Load skip menu building on later pages of the
        // same session.
        Session["TopMenu"] = ss;
        Session["TopMenuPrevious"] = ss;

    }
    #endregion

}
