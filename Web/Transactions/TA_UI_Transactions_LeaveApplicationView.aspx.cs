/*
 * Shows one leave application read-only, with its conversation history, and lets a permitted user
 * delete it; after a deletion, year-closure data may be updated and the reporting-to person
 * mailed. On every request Page_Load checks the referrer, page rights, the session and whether the
 * user may see the id from the query string, then rebuilds the conversation table. Only the first
 * load reads the application and the employee into labels and ViewState. The delete and print
 * handlers run on postbacks, so they read those ViewState values rather than instance fields,
 * which start fresh on each request. Deletion runs in a fixed order: delete the row, then the
 * year-closure update, then the mail. Printing fills a stored HTML template and hands it to a
 * popup window through Session.
 */
using System;
using System.Net.Mail;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Text;


public partial class Transactions_TA_UI_Transactions_LeaveApplicationView : Base.BasePage
{
    /// <summary>
    /// Receives the filled print template in GenerateLeaveApplicationTableControls and is then
    /// stored in Session under "ctrl".
    /// </summary>
    Panel pn = new Panel();
    DataSet prevDs = new DataSet();
    # region Declaration
    /// <summary>
    /// Supplies the rights row that UserRights reads into ds_Checkuser.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();

    ResourceManager rm;
    CultureInfo ci;
    cls_Common objcls_Common = new cls_Common();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    DataSet ds_LeaveType = new DataSet();
    DataSet ds_PermissionApplication = new DataSet();
    DataSet ds_RemainingDays = new DataSet();
    DataSet ds_HoursAlreadyTaken = new DataSet();
    DataSet ds_CheckLeaveApplication = new DataSet();
    DataSet ds_MaxNoOfHours = new DataSet();
    DataSet dsEmailIdOfSanctionAuthority = new DataSet();
    DataSet ds_EmailIdOfReportingTo = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    /// <summary>
    /// Starts true on each request and is set to false by SendMail when the mail template is
    /// missing or sending throws.
    /// </summary>
    private bool blnCheckEmail = true;
    private string strReason = string.Empty;
    private string strStatusType = string.Empty;
    #region EnumDeclaration

    internal enum permissionHeader : int
    {
        FIRST = 1,
        SECOND = 2,
        THIRD = 3,
        FOURTH = 4,
        FIFTH = 5
    }

    #endregion
    /// <summary>
    /// Parsed from the query string on every request, postbacks included, because instance fields
    /// do not survive between requests.
    /// </summary>
    int iLeaveApplication_Id;
    /// <summary>
    /// Set only by ViewDetails on the first load. On a postback it stays 0, so postback code reads
    /// ViewState["iEmployeeID"] instead.
    /// </summary>
    int iEmployeeID;
    /// <summary>
    /// Taken from the application row on the first load; YearClosureUpdate reloads it from
    /// ViewState.
    /// </summary>
    int YearSettingID;
    /// <summary>
    /// Filled in MailToReportingTo only when a non-empty reporting-to address is found.
    /// </summary>
    string strEmailIdReportingTo;
    string gstrDateFormat;
    string gstrTimeFormat;
    /// <summary>
    /// Level name from GetEmployeeDetails; it goes into the mail subject.
    /// </summary>
    string strlevelName;
    #endregion

    /// <summary>
    /// The order matters here. The referrer, rights, session and visibility checks all run before
    /// anything is shown. ViewDetails must also run before GetEmployeeName, because GetEmployeeName
    /// uses the employee id that ViewDetails sets.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // With no referrer, for example an address typed by hand, the user is sent back to the
        // list page; Response.Redirect ends the request at this point.
        if (Request.UrlReferrer == null)
        {
            Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
        }
        else
        {
            string strCurrentPage = Request.UrlReferrer.ToString();
        }
        base.Page_Load(sender, e);

        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set is named by the session language, such as "Resources.Resource_AR". All
        // labels, alerts and mail texts on this page come from it, using the thread's current
        // culture.
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        loadcss();
        // Ten localized alert texts are passed as single-quoted arguments to the client-side
        // SetAlertMessages function, in this fixed order.
        string strSetAlertMessagesScript = "";
        strSetAlertMessagesScript += "<script language='javascript'>";
        strSetAlertMessagesScript += "SetAlertMessages('" + rm.GetString("Alert_LeaveType", ci) + "','"
            + rm.GetString("Alert_LeaveRestictHoliday", ci) + "','"
            + rm.GetString("Alert_Fromdate", ci) + "','"
            + rm.GetString("Alert_ToDate", ci) + "','"
            + rm.GetString("Alert_FromSession", ci) + "','"
            + rm.GetString("Alert_ToSession", ci) + "','"
            + rm.GetString("Alert_FillReasons", ci) + "','"
            + rm.GetString("Alert_DayEmpty", ci) + "','"
            + rm.GetString("Alert_DaysZero", ci) + "','"
            + rm.GetString("Alert_Are_you_sure_to_Save", ci) + "');";
        strSetAlertMessagesScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strSetAlertMessagesScript);

        // Runs before the session check. With no user group in session, Convert.ToInt32 gives 0,
        // so the rights lookup is made for group 0.
        UserRights();// To check the privileges of the logged in user.
        // Without a user in session, the request goes to the index page one folder up.
        if (Session["User"] == null || Session["User"].ToString() == "")
        {
            Response.Redirect("../index.aspx");
        }
        iLeaveApplication_Id = int.Parse(Request.QueryString["LeaveApplication_Id"].ToString());
        // Only an application the list shows the user: any for SuperAdmin and special rights, else his own or one he raised.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True"
            && objLeaveApplicationEventData.SelectLeaveApplicationList(Convert.ToInt32(Session["EmpAutoId"]), "Normal", "", "", "", "", "").Tables[0].Select("LeaveApplication_Id = " + iLeaveApplication_Id).Length == 0)
            Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
        // First load only. The application and employee details go into labels and ViewState, and
        // ViewState carries them across later postbacks.
        if (!Page.IsPostBack)
        {
            ViewDetails();
            GetEmployeeName();
            // Delete asks for a browser confirmation first; answering no returns false from
            // onclick and cancels the postback.
            btn_Delete.OnClientClick = "return confirm('" + rm.GetString("Alert_ConfirmDelete", ci) + "')";
        }
        // Rebuilt on every request, postbacks included, because controls added in code are not
        // kept between requests and the conversation table would otherwise disappear after a
        // postback.
        ControlCreation();
        // The quota table and the print block start hidden on every request; only package "155"
        // shows them again.
        divLeaveQuotaDetails.Style.Add("display", "none");
        divPrint.Style.Add("display", "none");
        // Convert.ToString of a missing session value gives "", so with no package set the quota
        // table and print block stay hidden.
        if (!Convert.ToString(Session["packageID"]).Equals(""))
        {
            if (Convert.ToString(Session["packageID"]).Equals("155"))
            {
                divPrint.Style.Add("display", "");
                leaveQuotatable();
                divLeaveQuotaDetails.Style.Add("display", "");
            }
        }
        
    }

    /// <summary>
    /// Fills the static captions from the resource set; both button texts get two non-breaking
    /// spaces in front of them.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_EmployeeID1.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName1.Text = rm.GetString("email_EmployeeName", ci);
        lbl_From.Text = rm.GetString("LeaveApplication_From_New", ci);
        lbl_LeaveApplicationDate1.Text = rm.GetString("LeaveApplication_LeaveApplicationDate", ci);
        lbl_LeaveRestrictedHoliday.Text = rm.GetString("LeaveApplication_LeaveRestrictedHoliday", ci);
        lbl_LeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lbl_Numberofdaysapplied.Text = rm.GetString("LeaveApplication_NumberOfDaysApplied", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_To.Text = rm.GetString("LeaveApplication_To_New", ci);
        lbl_HeaderLeaveApplication.Text = rm.GetString("Transactions_LeaveApplication", ci);
        lbl_FromSession.Text = rm.GetString("Transactions_FromSession", ci);
        lbl_ToSession.Text = rm.GetString("Transactions_ToSession", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        
    }

    /// <summary>
    /// Does something only when the status is "ApprovalNotRequired", a value set by
    /// btn_Delete_Click; any other value leaves the data untouched. All inputs come from ViewState
    /// and the days label, because this runs on a postback.
    /// </summary>
    public void YearClosureUpdate(string strLeaveStatus)
    {
        if (strLeaveStatus == "ApprovalNotRequired")
        {
            int iEmpId = Convert.ToInt32(ViewState["iEmployeeID"]);
            YearSettingID = Convert.ToInt32(ViewState["YearSettingID"]);
            string strType = ViewState["lblType"].ToString();
            // Compares against the raw English type saved in ViewState, not the lblType text,
            // which may have been localized.
            if (strType == "Leave")
            {
                double dNumberOfDaysApplied = Convert.ToDouble(lblNumberofdaysapplied.Text);
                int iLeaveTypId = Convert.ToInt32(this.ViewState["LeaveTypeId"]);
                // IsBorrow was stored as a string such as "True" or "False", which
                // Convert.ToBoolean parses. Borrowed leave is sent with mode "RB" and other leave
                // with mode "R".
                if (!Convert.ToBoolean(this.ViewState["IsBorrow"]))
                {
                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(dNumberOfDaysApplied, iLeaveTypId, iEmpId, "R", Convert.ToInt32(Session["EmpAutoId"]), YearSettingID);
                }
                else
                {
                    objLeaveApplicationEventData.UpdateYearClosureByLeaveSanction(dNumberOfDaysApplied, iLeaveTypId, iEmpId, "RB", Convert.ToInt32(Session["EmpAutoId"]), YearSettingID);
                }
            }
            // Runs for every application type, not only "Leave". It passes the raw stored dates
            // and the flag 0.
            objLeaveApplicationEventData.UpdateProcessedDataFlag(iEmpId, ViewState["LeaveFromDate"].ToString(), ViewState["LeaveToDate"].ToString(), 0);// Update Process Data Flag - "0"
        }
    }

    #region Load Details

    /// <summary>
    /// Reads the application once. It fills the display labels and also copies raw and formatted
    /// values into ViewState for the delete, mail and print code on later postbacks.
    /// </summary>
    public void ViewDetails()
    {
        DataSet ds_EmpAssociates = new DataSet();
        ds_EmpAssociates = objLeaveApplicationEventData.SelectLeaveApplication(iLeaveApplication_Id);
        // When no row comes back, every label and ViewState key set below stays unset.
        if (ds_EmpAssociates.Tables.Count > 0 && ds_EmpAssociates.Tables[0].Rows.Count > 0)
        {
            if (ds_EmpAssociates.Tables[0].Rows[0]["Employee_Id"] != null)
            {
                iEmployeeID = Convert.ToInt32(ds_EmpAssociates.Tables[0].Rows[0]["Employee_Id"]);
                ViewState["iEmployeeID"] = iEmployeeID.ToString();
            }

            if (ds_EmpAssociates.Tables[0].Rows[0]["YearSettings_Id"] != null)
            {
                YearSettingID = Convert.ToInt32(ds_EmpAssociates.Tables[0].Rows[0]["YearSettings_Id"]);
                ViewState["YearSettingID"] = YearSettingID.ToString();
            }

            if (ds_EmpAssociates.Tables[0].Rows[0]["Status"] != null)
            {
                ViewState["StatusOfApplication"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Status"]);
            }

            // The label shows localized text while ViewState keeps the English value; for example,
            // "Comp Off" is shown through Caption_CompOff but stays "Comp Off" for comparisons.
            // Types other than these five are shown as stored.
            if (ds_EmpAssociates.Tables[0].Rows[0]["Type"] != null)
            {
                lblType.Text = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Type"]);
                ViewState["lblType"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Type"]);

                switch (lblType.Text)
                {
                    case "Leave":
                        lblType.Text = rm.GetString("LeaveApplication_Leave", ci);
                        break;

                    case "Restricted Holiday":
                        lblType.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
                        break;

                    case "Comp Off":
                        lblType.Text = rm.GetString("Caption_CompOff", ci);
                        break;

                    case "LOP":
                        lblType.Text = rm.GetString("lbl_LOP", ci);
                        break;
                    case "ESI":
                        lblType.Text = rm.GetString("Caption_ESI", ci);
                        break;

                }
            }
            if (ds_EmpAssociates.Tables[0].Rows[0]["LeaveType"] != null)
            {
                // The leave type id goes to ViewState for the borrow check and the year-closure
                // update.
                lblLeaveType.Text = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["LeaveType"]);
                ViewState["LeaveTypeId"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["LeaveType_Id"]);
            }
            if (ds_EmpAssociates.Tables[0].Rows[0]["Leave_ApplicationDate"] != null)
            {
                // Displayed dates are reformatted with the session's MDateFormat. The formatted
                // text is kept for the print template.
                lbl_LeaveApplicationDate.Text = DateTime.Parse(ds_EmpAssociates.Tables[0].Rows[0]["Leave_ApplicationDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                ViewState["vsApplicationDate"] = Convert.ToString(lbl_LeaveApplicationDate.Text);
            }
            if (ds_EmpAssociates.Tables[0].Rows[0]["Leave_FromDate"] != null)
            {
                lblFromDate.Text = DateTime.Parse(ds_EmpAssociates.Tables[0].Rows[0]["Leave_FromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                // The raw value is kept because CheckBorrowLeaveExists and UpdateProcessedDataFlag
                // are given the stored date strings, not the display format.
                ViewState["LeaveFromDate"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Leave_FromDate"]);
                ViewState["vsFromdate"] = Convert.ToString(lblFromDate.Text);
            }
            if (ds_EmpAssociates.Tables[0].Rows[0]["Leave_ToDate"] != null)
            {
                lblToDate.Text = DateTime.Parse(ds_EmpAssociates.Tables[0].Rows[0]["Leave_ToDate"].ToString()).ToString(Session["MDateFormat"].ToString());
                ViewState["LeaveToDate"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Leave_ToDate"]);
                ViewState["vsTodate"] = Convert.ToString(lblToDate.Text);
            }
            if (ds_EmpAssociates.Tables[0].Rows[0]["Leave_SessionFrom"] != null)
            {
                lblSessionFrom.Text = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Leave_SessionFrom"]);

                // Only "First half" and "Second half" are translated; any other value is shown as
                // stored.
                switch (lblSessionFrom.Text)
                {
                    case "First half":
                        lblSessionFrom.Text = rm.GetString("Caption_Firsthalf", ci);
                        break;

                    case "Second half":
                        lblSessionFrom.Text = rm.GetString("Caption_Secondhalf", ci);
                        break;
                }
            }

            if (ds_EmpAssociates.Tables[0].Rows[0]["Leave_SessionTo"] != null)
            {
                lblSessionTo.Text = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Leave_SessionTo"]);

                switch (lblSessionTo.Text)
                {
                    case "First half":
                        lblSessionTo.Text = rm.GetString("Caption_Firsthalf", ci);
                        break;

                    case "Second half":
                        lblSessionTo.Text = rm.GetString("Caption_Secondhalf", ci);
                        break;
                }
            }

            if (ds_EmpAssociates.Tables[0].Rows[0]["Reason"] != null)
            {
                // Encoded for the label so any markup in the reason shows as plain text. ViewState
                // keeps the raw reason, which is encoded again when it is placed in the print
                // template.
                lblReason.Text = HttpUtility.HtmlEncode(Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Reason"]));
                ViewState["vsReason"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Reason"]);
            }

            if (ds_EmpAssociates.Tables[0].Rows[0]["NumberOfDays"] != null)
            {
                // The days label is read again on postbacks by YearClosureUpdate and the mail,
                // through the text it keeps across requests.
                lblNumberofdaysapplied.Text = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["NumberOfDays"]);
                ViewState["vsNumberOfDaysApplied"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["NumberOfDays"]);
            }
            if (ds_EmpAssociates.Tables[0].Rows[0]["IsBorrow"] != null)
            {
                ViewState["IsBorrow"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["IsBorrow"]);
            }
            // For a SuperAdmin, a rejected application gets its Delete button enabled.
            if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
            {
                if (Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Status"]) == "Rejected")
                {
                    btn_Delete.Enabled = true;
                }
                else if (Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Status"]) == "Rejected")
                {
                    btn_Delete.Enabled = false;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Looks up the employee by the iEmployeeID that ViewDetails set in the same request, so it
    /// must be called after ViewDetails; called on its own, it would look up employee 0.
    /// </summary>
    public void GetEmployeeName()
    {
        if (Session["user"] == null || Session["user"].ToString() == "")
        {
            Response.Redirect("../Index.aspx");
            return;
        }

        DataSet ds_EmpAssociates = new DataSet();
        ds_EmpAssociates = objEmployeeEventData.Select_EmployeeDetailsbyId(iEmployeeID);
        if (ds_EmpAssociates.Tables.Count > 0 && ds_EmpAssociates.Tables[0].Rows.Count > 0)
        {
            string strEmployeeFirstName = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Employee_FirstName"]);
            string strEmployeeLastName = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Employee_LastName"]);
            // A chained assignment sets the label and the ViewState key to the same value. Date of
            // joining and level name go to ViewState only, for the print template's <<dojfield>>
            // and <<departmentfield>> tokens.
            ViewState["vsEmployeeID"] = lbl_EmployeeID.Text = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["Employee_Code_Id"]);
            ViewState["vsEmployeeName"] = lbl_EmployeeName.Text = strEmployeeFirstName + " " + strEmployeeLastName;
            ViewState["vsDateofJoining"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["DateOfJoining"]);
            ViewState["vslevelName"] = Convert.ToString(ds_EmpAssociates.Tables[0].Rows[0]["LevelName"]);
        }
    }
    /// <summary>
    /// Checks rights for page id 22 and the session's user group. A view right of 1 is needed to
    /// stay on the page, and a delete right of 1 shows the Delete button. If no rights row is
    /// found, the user goes to TransactionLandingPAge.aspx.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A DBNull value or any value other than 1 counts as having no view right.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
                Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                btn_Delete.Visible = true;
            else
                btn_Delete.Visible = false;

        }
        else
        {
            Response.Redirect("TransactionLandingPAge.aspx");
        }
    }
    /// <summary>
    /// Sets the page's dir attribute from the "Direction" resource and picks matching stylesheets.
    /// It builds its own ResourceManager from the session language.
    /// </summary>
    private void loadcss()
    {

        CultureInfo ci;
        string strActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        htmlLeaveView.Attributes.Add("dir", rm.GetString("Direction", ci));
        // Only the Arabic resource set switches to the -rtl stylesheets; fonts.css is the same in
        // both layouts.
        if (strActiveLanguage == "Resources.Resource_AR")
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


    #region Delete

    /// <summary>
    /// First works out whether leave sanction needs approval, then picks a deletion path from the
    /// stored status and the user's rights.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        string strLeavestatus = string.Empty;
        int iIsLicenseExists = 0;
        // Approval settings are checked only when the license includes page 228. Without it,
        // deletion is treated as not needing approval.
        iIsLicenseExists = objcls_Common.CheckPageExistsInLicense(228);
        if (iIsLicenseExists == 1)
        {

            int iCompanyId = GetCompanyId(Convert.ToInt32(ViewState["iEmployeeID"]));
            DataSet dsApprovalSettings = new DataSet();
            ShiftEvenData objShiftEventData = new ShiftEvenData();
            dsApprovalSettings = objShiftEventData.SelectApprovalSettings(iCompanyId);
            // A null or table-less result leaves strLeavestatus empty, so only the Rejected,
            // Pending or rights branches below can delete.
            if (dsApprovalSettings != null)
            {
                if (dsApprovalSettings.Tables.Count > 0)
                {
                    if (dsApprovalSettings.Tables[0].Rows.Count > 0)
                    {
                        // When LeaveSanction is false, the company does not require approval, and
                        // the application is marked "ApprovalNotRequired".
                        if (Convert.ToBoolean(dsApprovalSettings.Tables[0].Rows[0]["LeaveSanction"]) == false)
                        {
                            strLeavestatus = "ApprovalNotRequired";
                        }

                    }
                    else
                    {
                        // If the settings table comes back with no row, the user is asked to set
                        // up approval settings and nothing is deleted.
                        Message(rm.GetString("Msg_ApprovalSettings", ci));
                        return;
                    }
                }
            }
        }
        else
        {
            strLeavestatus = "ApprovalNotRequired";
        }
        // This check comes first, so a rejected application is always deleted here, even when
        // approval is not required. This path skips the borrow check, the year-closure update and
        // the mail.
        if (ViewState["StatusOfApplication"].ToString() == "Rejected")
        {
            objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_LeaveApplicationDeleted", ci) + "');";
            // location.replace loads the list page without leaving this view in the browser
            // history.
            strScript += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertLDel65507866", strScript);
        }
        else if (ViewState["StatusOfApplication"].ToString() == "Pending" || strLeavestatus == "ApprovalNotRequired")
        {
            int isCheckBorrowLeaveExists;
            isCheckBorrowLeaveExists = objLeaveApplicationEventData.CheckBorrowLeaveExists(ViewState["LeaveFromDate"].ToString(), ViewState["LeaveToDate"].ToString(), Convert.ToInt32(ViewState["LeaveTypeId"]), Convert.ToInt32(ViewState["iEmployeeID"]));
            if (isCheckBorrowLeaveExists > 0)
            {
                Message(rm.GetString("Msg_BorrowLeavesareavailabletodelete", ci));
                return;
            }
            objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
            // Worked example: an approved "Leave" application with no license for page 228 has
            // status "ApprovalNotRequired" and reaches this branch. YearClosureUpdate then calls
            // the year-closure update with mode "R" (or "RB" if borrowed) and clears the processed
            // flag. The mail is sent in either case.
            YearClosureUpdate(strLeavestatus);
            MailToReportingTo();
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_LeaveApplicationDeleted", ci) + "');";
            strScript += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertLDel65507866", strScript);
        }
        else if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            int isCheckBorrowLeaveExists;
            isCheckBorrowLeaveExists = objLeaveApplicationEventData.CheckBorrowLeaveExists(ViewState["LeaveFromDate"].ToString(), ViewState["LeaveToDate"].ToString(), Convert.ToInt32(ViewState["LeaveTypeId"]), Convert.ToInt32(ViewState["iEmployeeID"]));
            if (isCheckBorrowLeaveExists > 0)
            {
                Message(rm.GetString("Msg_BorrowLeavesareavailabletodelete", ci));
                return;
            }
            objLeaveApplicationEventData.Delete_LeaveApplication(iLeaveApplication_Id, Convert.ToInt32(Session["EmpAutoId"]));
            YearClosureUpdate(strLeavestatus);
            MailToReportingTo();
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "alert('" + rm.GetString("Alert_LeaveApplicationDeleted", ci) + "');";
            strScript += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
            strScript += "</script>";
            Page.RegisterStartupScript("AlertLDel65507866", strScript);
        }
        else
        {
            ControlCreation();
            // Nothing was deleted. The alert is registered as a startup script, so it appears once
            // the page has loaded again.
            Page.RegisterStartupScript("statusalert", "<script language='javascript'>alert('" + rm.GetString("Alert_Cannotdeletethisrecordd", ci) + "');</script>");
        }
    }
    #endregion

    #region Cancel

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
    }

    #endregion
    # region MailTriggerToReportingTo

    /// <summary>
    /// Collects the addresses and sends the deletion notice. The mail goes out only when a
    /// non-empty reporting-to address exists and the isRequiredEmail app setting is 1; if that
    /// setting is missing, Convert.ToInt32 gives 0 and no mail is sent.
    /// </summary>
    private void MailToReportingTo()
    {

        string strEmployeeEmailId = string.Empty;
        string strSanctioningAuthorityEmailid = string.Empty;
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        gstrTimeFormat = Convert.ToString(Session["MTimeFormat"]);


        strStatusType = "deleted";

        //this is for getting EmployeeEmailid

        ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(ViewState["iEmployeeID"]));
        // Expects at least one table in the result. With no row, the employee address stays empty
        // and SendMail adds no CC.
        if (ds_EmployeeDetails.Tables[0].Rows.Count > 0)
        {
            strlevelName = ds_EmployeeDetails.Tables[0].Rows[0]["levelName"].ToString();

            strEmployeeEmailId = ds_EmployeeDetails.Tables[0].Rows[0]["emailId"].ToString();


        }


        //This is for getting reportingtoemailId

        ds_EmailIdOfReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(ViewState["iEmployeeID"]));

        //This is for getting sanctioningAuthority emailId

        dsEmailIdOfSanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(ViewState["iEmployeeID"]));

        strSanctioningAuthorityEmailid = string.Empty;

        // The sanction authority address is taken only when the value is neither DBNull nor empty;
        // otherwise it stays "".
        if (dsEmailIdOfSanctionAuthority != null && dsEmailIdOfSanctionAuthority.Tables.Count > 0)
        {
            if (dsEmailIdOfSanctionAuthority.Tables[0].Rows.Count > 0)
            {
                if (dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
                {
                    strSanctioningAuthorityEmailid = dsEmailIdOfSanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                }
            }
        }


        // The reporting-to address must be present, not DBNull and not empty, because SendMail
        // uses it as the only To address.
        if (ds_EmailIdOfReportingTo.Tables[0].Rows.Count > 0 && ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
        {
            strEmailIdReportingTo = ds_EmailIdOfReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {

                SendMail(strEmployeeEmailId, strEmailIdReportingTo, strSanctioningAuthorityEmailid, Convert.ToDouble(lblNumberofdaysapplied.Text), lblFromDate.Text, lblToDate.Text, lbl_LeaveApplicationDate.Text, lbl_EmployeeName.Text, lbl_EmployeeID.Text, lblReason.Text, strlevelName, lblLeaveType.Text);
            }
        }

    }


    #endregion

    #region ControlCreation
    /// <summary>
    /// Builds the conversation table: one header row with three localized columns, then one row per
    /// entry, in the order the data call returns them.
    /// </summary>
    private void ControlCreation()
    {
        DataSet dsGetLeaveConversation = new DataSet();
        dsGetLeaveConversation = objLeaveApplicationEventData.GetLeaveConversation(iLeaveApplication_Id);
        // Expects at least one table in the result. With no entries nothing is added, so no empty
        // table is shown.
        if (dsGetLeaveConversation.Tables[0].Rows.Count > 0)
        {
            Table tblLeaveConversation = new Table();
            tblLeaveConversation.Width = Unit.Percentage(100);
            tblLeaveConversation.CssClass = "table das-table1";
            TableHeaderRow ThrForLeaveConversationHeader = new TableHeaderRow();
            TableHeaderCell thcLeaveConversationRepliedOn = new TableHeaderCell();
            thcLeaveConversationRepliedOn.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            thcLeaveConversationRepliedOn.HorizontalAlign = HorizontalAlign.Left;
            ThrForLeaveConversationHeader.Cells.Add(thcLeaveConversationRepliedOn);
            TableHeaderCell thcLeaveConversationCommentedBy = new TableHeaderCell();
            thcLeaveConversationCommentedBy.Text = rm.GetString("leaveConversationHeading1", ci);
            thcLeaveConversationCommentedBy.HorizontalAlign = HorizontalAlign.Left;
            ThrForLeaveConversationHeader.Cells.Add(thcLeaveConversationCommentedBy);
            TableHeaderCell thcLeaveConversationComments = new TableHeaderCell();
            thcLeaveConversationComments.Text = rm.GetString("leaveConversationHeading2", ci);
            thcLeaveConversationComments.HorizontalAlign = HorizontalAlign.Left;
            ThrForLeaveConversationHeader.Cells.Add(thcLeaveConversationComments);
            ThrForLeaveConversationHeader.CssClass = "empheader";
            tblLeaveConversation.Rows.Add(ThrForLeaveConversationHeader);


            if (dsGetLeaveConversation != null && dsGetLeaveConversation.Tables.Count > 0 && dsGetLeaveConversation.Tables[0].Rows.Count > 0)
            {
                int inti = 0;
                foreach (DataRow drGridRows in dsGetLeaveConversation.Tables[0].Rows)
                {
                    TableRow trForm = new TableRow();

                    TableCell tcLeaveConversationRepliedOn = new TableCell();
                    Label lblLeaveConversationRepliedOn = new Label();
                    tcLeaveConversationRepliedOn.Width = 200;
                    // The row index suffix keeps each label ID unique inside the table.
                    lblLeaveConversationRepliedOn.ID = "lblLeaveConversationRepliedOn" + inti;
                    // The date part uses the session's MDateFormat and the time part uses
                    // MTimeFormat, with two spaces between them.
                    lblLeaveConversationRepliedOn.Text = Convert.ToDateTime(drGridRows["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + "  " + Convert.ToDateTime(drGridRows["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    tcLeaveConversationRepliedOn.Controls.Add(lblLeaveConversationRepliedOn);
                    trForm.Cells.Add(tcLeaveConversationRepliedOn);

                    TableCell tcLeaveConversationCommentsBy = new TableCell();
                    Label lblLeaveConversationCommentsBy = new Label();
                    tcLeaveConversationCommentsBy.Width = 200;
                    lblLeaveConversationCommentsBy.ID = "lblLeaveConversationCommentsBy" + inti;
                    // Makes one name lookup per conversation row, so a long conversation means
                    // many calls.
                    lblLeaveConversationCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(drGridRows["Emp_Id"].ToString()));
                    tcLeaveConversationCommentsBy.Controls.Add(lblLeaveConversationCommentsBy);
                    trForm.Cells.Add(tcLeaveConversationCommentsBy);

                    TableCell tcLeaveConversationComments = new TableCell();
                    Label lblLeaveConversationComments = new Label();
                    lblLeaveConversationComments.ID = "lblLeaveConversationComments" + inti;
                    // Encoded so any markup in a comment is shown as text rather than rendered.
                    lblLeaveConversationComments.Text = HttpUtility.HtmlEncode(drGridRows["Comments"].ToString());
                    tcLeaveConversationComments.Controls.Add(lblLeaveConversationComments);
                    trForm.Cells.Add(tcLeaveConversationComments);


                    tblLeaveConversation.Rows.Add(trForm);


                    inti++;
                }

            }
            // Added to divLeaveConversation; each call appends another table to that div.
            divLeaveConversation.Controls.Add(tblLeaveConversation);
        }
    }
    #endregion

    #region SendMail
    /// <summary>
    /// Fills the "New Leave Application Form" template with the deletion details and sends it to
    /// ToMailId. If the template is missing, nothing is sent. If anything throws, the mail details
    /// are stored through InsertLeaveApplicationDetailsInEmailTrigger instead.
    /// </summary>
    private void SendMail(string strEmployeeEmailId, string ToMailId, string SanctionMailId, double NumberOfDaysApplied, string FromDate, string ToDate, string ApplicationDate, string EmployeeName, string Employee_Code_Id, string strReason, string strlevelName, string strLeaveType)
    {
        string strFrom = string.Empty;
        MailMessage mailObj = new MailMessage();
        string strTitle = "Deleted";
        try
        {

            string strMailBody;
            DataTable dtScripts = new DataTable();
            dtScripts = objLeaveApplicationEventData.GetEmailScripts("New Leave Application Form");
            if (dtScripts.Rows.Count > 0)
            {
                // Localizes the leave type name. Three exact names map to resource texts and "LOP"
                // is swapped for its resource text. Any other name has the word "Leave" replaced
                // inside it; for example, "Sick Leave" becomes "Sick " followed by the
                // LeaveApplication_Leave text. Names without "Leave" stay unchanged.
                switch (strLeaveType)
                {
                    case "Restricted Holiday":
                        strLeaveType = rm.GetString("Holiday_RestrictedHoliday", ci);
                        break;
                    case "Comp Off":
                        strLeaveType = rm.GetString("Caption_CompOff", ci);
                        break;
                    case "LOP":
                        strLeaveType = strLeaveType.Replace("LOP", rm.GetString("lbl_LOP", ci));
                        break;
                    case "ESI":
                        strLeaveType = rm.GetString("Caption_ESI", ci);
                        break;
                    default:
                        if (strLeaveType.Contains("Leave"))
                        {
                            strLeaveType = strLeaveType.Replace("Leave", rm.GetString("LeaveApplication_Leave", ci));
                        }
                        break;
                }
                // The template's ScriptText holds <<token>> placeholders, which are replaced
                // below.
                strMailBody = Convert.ToString(dtScripts.Rows[0]["ScriptText"]);

                // The sender comes from the FromId app setting. strFrom keeps it so the catch
                // block can record it.
                mailObj.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                strFrom = Convert.ToString(ConfigurationManager.AppSettings.Get("FromId"));
                mailObj.To.Add(new MailAddress(ToMailId));
                // The employee is copied unless their address equals the sender's string form or
                // is empty.
                if (Convert.ToString(mailObj.From) != strEmployeeEmailId)
                {
                    if (strEmployeeEmailId != string.Empty)
                        mailObj.CC.Add(new MailAddress(strEmployeeEmailId));
                }
                // The subject joins the localized heading, application date, employee code and
                // name, level name and "Deleted", using " - " and " | " as separators.
                mailObj.Subject = rm.GetString("email_YourLeaveApplicationFor", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + strTitle;
                // Each token gets either a resource caption or a value; any token that does not
                // appear in the template is simply left out. The session tokens take their values
                // from the session labels filled by ViewDetails.
                mailObj.Body = strMailBody.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
                mailObj.Body = mailObj.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", ci));
                mailObj.Body = mailObj.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                mailObj.Body = mailObj.Body.Replace("<<EmployeeId>>", Employee_Code_Id);
                mailObj.Body = mailObj.Body.Replace("<<EmployeeName>>", EmployeeName);
                mailObj.Body = mailObj.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                mailObj.Body = mailObj.Body.Replace("<<ApplicationDate>>", ApplicationDate);
                mailObj.Body = mailObj.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
                mailObj.Body = mailObj.Body.Replace("<<LeaveType>>", strLeaveType);
                mailObj.Body = mailObj.Body.Replace("<<lblLeaveType>>", rm.GetString("lbl_leavetype", ci));
                mailObj.Body = mailObj.Body.Replace("<<NumberDaysApplied>>", Convert.ToString(NumberOfDaysApplied));
                mailObj.Body = mailObj.Body.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
                mailObj.Body = mailObj.Body.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
                mailObj.Body = mailObj.Body.Replace("<<FromDate>>", FromDate);
                mailObj.Body = mailObj.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                mailObj.Body = mailObj.Body.Replace("<<ToDate>>", ToDate);
                mailObj.Body = mailObj.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                mailObj.Body = mailObj.Body.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
                mailObj.Body = mailObj.Body.Replace("<<FromSession>>", lblSessionFrom.Text);
                mailObj.Body = mailObj.Body.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
                mailObj.Body = mailObj.Body.Replace("<<ToSession>>", lblSessionTo.Text);
                mailObj.Body = mailObj.Body.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
                mailObj.Body = mailObj.Body.Replace("<<Reason>>", strReason);
                mailObj.Body = mailObj.Body.Replace("<<lblReason>>", rm.GetString("email_Reason", ci));


                // The actual sending is done by cls_Common.SendMail.
                objcls_Common.SendMail(mailObj);

            }
            else
            {
                blnCheckEmail = false;
            }
        }
        catch
        {
            // Any exception, such as a bad address or a send failure, ends up here. The stored
            // record's subject starts with the email_LeaveApplicationForm text, and the body is
            // whatever had been built before the failure.
            blnCheckEmail = false;

            objLeaveApplicationEventData.InsertLeaveApplicationDetailsInEmailTrigger(iLeaveApplication_Id, strFrom, ToMailId, strEmployeeEmailId, rm.GetString("email_LeaveApplicationForm", ci) + " - " + ApplicationDate + " | " + Employee_Code_Id + " - " + EmployeeName + " | " + strlevelName + " - " + strTitle, Convert.ToString(mailObj.Body), "", "LeaveApplication");
        }
    }
    #endregion

    #region LeaveQuotaPrint

    /// <summary>
    /// Runs after Page_Load. For package "155", Page_Load has already refreshed the quota values in
    /// ViewState through leaveQuotatable before this handler is called.
    /// </summary>
    protected void btn_print_Click(object sender, EventArgs e)
    {
        if (!Convert.ToString(Session["packageID"]).Equals(""))
        {
            if (Convert.ToString(Session["packageID"]).Equals("155"))
            {
                GenerateLeaveApplicationTableControls();
            }
        }
      
    }

    /// <summary>
    /// Sets the quota figures to zero when no quota row exists. vsConcernName is not set here, so
    /// Convert.ToString turns it into "" in the printout.
    /// </summary>
    private void AssignDefaultLeaveValues()
    {
        this.ViewState["vsLeaveBal"] = 0;
        this.ViewState["vsAvailedLeave"] = 0;
        this.ViewState["vsAvailedLOPLeave"] = 0;
        this.ViewState["vsTotalLeaveTaken"] = 0;
        this.ViewState["vsWaiveoff"] = 0;
    }

    /// <summary>
    /// Fills the "LeaveApplication_Print" template from ViewState, stores the result in Session,
    /// and writes a script that opens Print.aspx in a popup window.
    /// </summary>
    private void GenerateLeaveApplicationTableControls()
    {
        string strLeavequotaScript = "";
        DataTable dtScripts = new DataTable();
        dtScripts = objLeaveApplicationEventData.GetEmailScripts("LeaveApplication_Print");
        if (dtScripts.Rows.Count > 0)
        {
            strLeavequotaScript = Convert.ToString(dtScripts.Rows[0]["ScriptText"]);
            // Application date, dates and name use the formatted values saved on the first load;
            // the quota figures come from leaveQuotatable on the current request.
            strLeavequotaScript = strLeavequotaScript.Replace("<<applicationdatefield>>", Convert.ToString(ViewState["vsApplicationDate"]));
            // The page number token is filled with an empty string.
            strLeavequotaScript = strLeavequotaScript.Replace("<<pagenofield>>", Convert.ToString(""));
            strLeavequotaScript = strLeavequotaScript.Replace("<<namefield>>", Convert.ToString(ViewState["vsEmployeeName"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<dojfield>>", Convert.ToString(ViewState["vsDateofJoining"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<employeeidfield>>", Convert.ToString(ViewState["vsEmployeeID"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<departmentfield>>", Convert.ToString(ViewState["vslevelName"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<concernfield>>", Convert.ToString(ViewState["vsConcernName"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<leavetakenfield>>", Convert.ToString(ViewState["vsTotalLeaveTaken"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<earnedleavefield>>", Convert.ToString(ViewState["vsAvailedLeave"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<lopfield>>", Convert.ToString(ViewState["vsAvailedLOPLeave"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<leavebalancefield>>", Convert.ToString(ViewState["vsLeaveBal"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<accidentfield>>", Convert.ToString(ViewState["vsWaiveoff"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<numberofdaysfield>>", Convert.ToString(ViewState["vsNumberOfDaysApplied"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<fromdatefield>>", Convert.ToString(ViewState["vsFromdate"]));
            strLeavequotaScript = strLeavequotaScript.Replace("<<todatefield>>", Convert.ToString(ViewState["vsTodate"]));
            // The reason is encoded here because ViewState holds the raw text.
            strLeavequotaScript = strLeavequotaScript.Replace("<<reasonfield>>", HttpUtility.HtmlEncode(Convert.ToString(ViewState["vsReason"])));

            pn.Controls.Add(new LiteralControl(strLeavequotaScript));
            // The panel is stored in Session before the popup script is written, so it is already
            // there when Print.aspx is requested.
            Session["ctrl"] = pn;
            string strWindowScript = "";
            strWindowScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strWindowScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strWindowScript += "<script language='javascript'>";
            strWindowScript += "window.open('Print.aspx','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            strWindowScript += "</script>";
            // The script is written straight into the response with Response.Write rather than
            // registered as a startup script.
            Response.Write(strWindowScript);
        }
        else
        {
            // If the template is missing, an alert is shown through ScriptManager and nothing is
            // stored in Session.
            ScriptManager.RegisterStartupScript(this, GetType(), "Alert", "alert('Table script is missing,contact support team of timecheck');", true);
        }
    }
    /// <summary>
    /// For package "155", reads the quota figures recorded for this application and copies them
    /// into ViewState for printing. It shows them in a table with one header row and one data row
    /// of five columns. If no data comes back, the figures default to zero.
    /// </summary>
    private void leaveQuotatable()
    {
        if (!Convert.ToString(Session["packageID"]).Equals(""))
        {
            if (Convert.ToString(Session["packageID"]).Equals("155"))
            {
                DataSet dsLeaveApplicationDays = new DataSet();
                dsLeaveApplicationDays = objLeaveApplicationEventData.GetPreviousLeaveApplicationDaysValues(Convert.ToInt64(iLeaveApplication_Id));


                // Table creation *********//
                if (dsLeaveApplicationDays.Tables.Count > 0)
                {
                    if (dsLeaveApplicationDays.Tables[0].Rows.Count > 0)
                    {
                        // Converted to decimal and saved for
                        // GenerateLeaveApplicationTableControls, which reads them when Print is
                        // clicked.
                        ViewState["vsLeaveBal"] = Convert.ToDecimal(dsLeaveApplicationDays.Tables[0].Rows[0]["LeaveBal"]);
                        ViewState["vsAvailedLeave"] = Convert.ToDecimal(dsLeaveApplicationDays.Tables[0].Rows[0]["EarnedLeave"]);
                        ViewState["vsAvailedLOPLeave"] = Convert.ToDecimal(dsLeaveApplicationDays.Tables[0].Rows[0]["LOP"]);
                        ViewState["vsTotalLeaveTaken"] = Convert.ToDecimal(dsLeaveApplicationDays.Tables[0].Rows[0]["LeaveTaken"]);
                        ViewState["vsWaiveoff"] = Convert.ToDecimal(dsLeaveApplicationDays.Tables[0].Rows[0]["WaiveOff"]);
                        ViewState["vsConcernName"] = Convert.ToString(dsLeaveApplicationDays.Tables[0].Rows[0]["ConcernName"]);
                        Table tblLeaveApplicationDaysDetail = new Table();
                        tblLeaveApplicationDaysDetail.Width = Unit.Percentage(100);
                        tblLeaveApplicationDaysDetail.CssClass = "table das-table1";
                        TableHeaderRow thrLeaveApplicationDaysDetailHeader = new TableHeaderRow();
                        thrLeaveApplicationDaysDetailHeader.CssClass = "empheader";
                        TableHeaderCell thcTotalLeavedetail = new TableHeaderCell();
                        // The header captions are fixed English text, not resource strings.
                        thcTotalLeavedetail.Text = "Leave Taken";
                        thcTotalLeavedetail.Style.Add("text-align", "center");
                        thrLeaveApplicationDaysDetailHeader.Cells.Add(thcTotalLeavedetail);

                        TableHeaderCell thcAvailedLeave = new TableHeaderCell();
                        thcAvailedLeave.Text = "Earned Leave";
                        thcAvailedLeave.Style.Add("text-align", "center");
                        thrLeaveApplicationDaysDetailHeader.Cells.Add(thcAvailedLeave);

                        TableHeaderCell thcAvailedExtraLeave = new TableHeaderCell();
                        thcAvailedExtraLeave.Text = "LOP";
                        thcAvailedExtraLeave.Style.Add("text-align", "center");
                        thrLeaveApplicationDaysDetailHeader.Cells.Add(thcAvailedExtraLeave);


                        TableHeaderCell thcLeaveBalance = new TableHeaderCell();
                        thcLeaveBalance.Text = "Leave Balance";
                        thcLeaveBalance.Style.Add("text-align", "center");
                        thrLeaveApplicationDaysDetailHeader.Cells.Add(thcLeaveBalance);
                      


                        TableHeaderCell thcWaiveOffBalance = new TableHeaderCell();
                        thcWaiveOffBalance.Text = "Waive Off";
                        thcWaiveOffBalance.Style.Add("text-align", "center");
                        thrLeaveApplicationDaysDetailHeader.Cells.Add(thcWaiveOffBalance);
                        

                        
                        tblLeaveApplicationDaysDetail.Rows.Add(thrLeaveApplicationDaysDetailHeader);
                        //*******************Data Binding***********//
                        TableRow trLeaveApplicationDatasDetail = new TableRow();




                        // Each cell shows the raw column text, in the same order as the headers
                        // above.
                        TableCell tcTotalLeaveDetails = new TableCell();
                        tcTotalLeaveDetails.Text = Convert.ToString(dsLeaveApplicationDays.Tables[0].Rows[0]["LeaveTaken"]);
                        tcTotalLeaveDetails.HorizontalAlign = HorizontalAlign.Left;
                        trLeaveApplicationDatasDetail.Cells.Add(tcTotalLeaveDetails);

                        TableCell tcAvailedLeaveDetails = new TableCell();
                        tcAvailedLeaveDetails.Text = Convert.ToString(dsLeaveApplicationDays.Tables[0].Rows[0]["EarnedLeave"]);
                        tcAvailedLeaveDetails.HorizontalAlign = HorizontalAlign.Left;
                        trLeaveApplicationDatasDetail.Cells.Add(tcAvailedLeaveDetails);

                        TableCell tcAvailedExtraLeaveDetails = new TableCell();
                        tcAvailedExtraLeaveDetails.Text = Convert.ToString(dsLeaveApplicationDays.Tables[0].Rows[0]["LOP"]);
                        tcAvailedExtraLeaveDetails.HorizontalAlign = HorizontalAlign.Left;
                        trLeaveApplicationDatasDetail.Cells.Add(tcAvailedExtraLeaveDetails);

                        TableCell tcLeaveBalanceDetails = new TableCell();
                        tcLeaveBalanceDetails.Text = Convert.ToString(dsLeaveApplicationDays.Tables[0].Rows[0]["LeaveBal"]);
                        tcLeaveBalanceDetails.HorizontalAlign = HorizontalAlign.Left;                        
                        trLeaveApplicationDatasDetail.Cells.Add(tcLeaveBalanceDetails);


                        TableCell tcWaiveOffBalance = new TableCell();
                        tcWaiveOffBalance.Text = Convert.ToString(dsLeaveApplicationDays.Tables[0].Rows[0]["WaiveOff"]);
                        tcWaiveOffBalance.HorizontalAlign = HorizontalAlign.Left;                        
                        trLeaveApplicationDatasDetail.Cells.Add(tcWaiveOffBalance);
                        //**********BIndingEnd******************//
                        tblLeaveApplicationDaysDetail.Rows.Add(trLeaveApplicationDatasDetail);
                        // Added to the div that Page_Load shows for package "155"; because it is
                        // built in code, it is rebuilt on every request.
                        divLeaveQuotaDetails.Controls.Add(tblLeaveApplicationDaysDetail);
                    }
                    else
                    {
                        AssignDefaultLeaveValues();
                    }

                }
                else
                {
                    AssignDefaultLeaveValues();
                }
            }
        }
    }
    #endregion
}
