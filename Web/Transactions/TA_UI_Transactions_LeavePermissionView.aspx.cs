/*
 * Shows one permission application, identified by the Permission_Id query value, together with its
 * conversation thread, and lets the user open the modify page or cancel the application. Page_Load
 * runs the access checks and loads the localized strings on every request. On the first request it
 * then calls UserRights, ViewDetails and ControlCreation in that order. ViewDetails stores the
 * applicant, level, designation, status and intimation type in ViewState, and btnModify_Click and
 * SendMail read them on later postbacks. Deleting calls the data layer and, when configuration
 * enables mail, SendMail builds a cancellation notice from a stored template, with recipients
 * chosen by the application's status.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Net.Mail;
public partial class Transactions_TA_UI_Transactions_LeavePermissionView : System.Web.UI.Page
{
    /// <summary>
    /// Filled by ViewDetails. Row 0 of its first table is the application, and every field shown on
    /// the page is read from it.
    /// </summary>
    private DataSet ds_PermissionApplication = new DataSet();
    private PermissionEventData_Angler objPermissionEventData = new PermissionEventData_Angler();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    private CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    /// <summary>
    /// btn_Delete_Click sets this to true before calling SendMail. SendMail sets it to false when
    /// no template row is found or when any exception occurs, and the flag then picks the alert
    /// text.
    /// </summary>
    bool checkEmail = true;
    cls_Common objClassCommon = new cls_Common();

    /// <summary>
    /// Parsed from the query string on every request, postbacks included. A missing value converts
    /// to 0.
    /// </summary>
    private int gintPermissionId;
    /// <summary>
    /// rm and ci are rebuilt in Page_Load on every request, before any click handler runs, because
    /// the alerts and the mail body read localized strings through them.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// These are the session display formats. Label texts are built with them, and objClassCommon
    /// uses them to turn those texts back into parseable dates.
    /// </summary>
    string gstrDateFormat, gstrTimeFormat;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Read again on every postback, so the click handlers see the same id that the first
        // request displayed.
        gintPermissionId = Convert.ToInt32(Request.QueryString["Permission_Id"]);
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // The time format is combined with the date format when btnModify_Click converts
        // lblPermissionFromTime back into a date.
        gstrTimeFormat = Session["MTimeFormat"].ToString();
        // Only a permission the list shows the user: any for SuperAdmin and special rights, else his own.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && Convert.ToString(Session["HasSpecialRights"]) != "True"
            && new PermissionEventData().SelectPermissionDetails("", "", "", "", "", gstrDateFormat, Convert.ToInt32(Session["EmpAutoId"]), false).Tables[0].Select("Permission_Id = " + gintPermissionId).Length == 0)
            Response.Redirect("TA_UI_Transactions_LeavePermission.aspx");

        // A request with no referring page, such as a typed URL, is sent back to the list page.
        // The referrer text is not used any further.
        if (Request.UrlReferrer != null)
        {
            string val = Request.UrlReferrer.ToString();
        }
        else
        {
            Response.Redirect("TA_UI_Transactions_LeavePermission.aspx");
        }

        string ActiveLanguage = Session["Session_ActiveLanguage"].ToString();
        // The active language from the session is the base name of the resource set in
        // App_GlobalResources. The current thread culture is then passed to every GetString call.
        rm = new ResourceManager(ActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);

        // Data is loaded only on the first request. On postbacks the labels keep their text
        // through view state, and the ViewState entries written by ViewDetails remain available to
        // the click handlers.
        if (!IsPostBack)
        {
            // btn_Delete_Click reads this stored copy of the id rather than gintPermissionId.
            ViewState["vsPermissionId"] = Request.QueryString["Permission_Id"].ToString();
            // UserRights can redirect away before any details load, since Response.Redirect(url)
            // ends the current response.
            UserRights();
            // ViewDetails must run before ControlCreation, because ControlCreation uses
            // ViewState["EmployeeID"] and lbl_EmployeeName, which ViewDetails sets.
            ViewDetails();
            ControlCreation();
        }
    }

   

    #region "Modifying Leave Application"

    /// <summary>
    /// To Modify a Permission Application
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        string timeFormat = Session["MTimeFormat"].ToString();
        // The configured grace period is parsed as a TimeSpan; for example, "01:00" means one
        // hour.
        string lsPermissionApplyHours_Grace = ConfigurationManager.AppSettings["PermissionApplyHours_Grace"].ToString();
        TimeSpan Grace_Hours = new TimeSpan();
        Grace_Hours = TimeSpan.Parse(lsPermissionApplyHours_Grace);

        // Users other than SuperAdmin cannot modify a permission whose start is earlier than now
        // minus the grace period, unless its status is Resend. With a grace of 01:00 at 10:30, a
        // start of 09:15 is blocked because it is before 09:30, while a start of 09:45 passes.
        if (Session["UserGroupName"].ToString() != "SuperAdmin" && ViewState["StatusOfApplication"].ToString() != "Resend")
        {
            string LSPermissionFromTime;
            // Turns the displayed from-time back into parseable text using the combined date and
            // time format. The mode argument "B" is passed through as given.
            LSPermissionFromTime = objClassCommon.DateTimeConvertion(gstrDateFormat + " " + gstrTimeFormat, lblPermissionFromTime.Text, "B");
            // Formatting DateTime.Now with only the time format and parsing it back gives today's
            // date at that clock time, cut to the precision of the format.
            if (Convert.ToDateTime(LSPermissionFromTime) < (Convert.ToDateTime(DateTime.Now.ToString(timeFormat))).Subtract(Grace_Hours))
            {
                Message("Cannot Modify the Permission for past Date & Time");
                return;
            }
            

        }
        DataSet dsEmailApprovalTo = new DataSet();
        DataSet dsEmailSanctioningAuthority = new DataSet();
        // Both lookups use the applicant id stored by ViewDetails, not the id of the signed-in
        // user.
        dsEmailApprovalTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(ViewState["EmployeeID"]));
        dsEmailSanctioningAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(ViewState["EmployeeID"]));
        bool SanctioningAuthorityEmailID = false;
        // The flag is true only when both addresses exist, are non-empty and are identical, so
        // that one person holds both the reporting and the sanctioning role.
        if (dsEmailApprovalTo.Tables[0].Rows.Count > 0 && dsEmailSanctioningAuthority.Tables[0].Rows.Count > 0 &&
           dsEmailApprovalTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && 
           dsEmailSanctioningAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value &&
           dsEmailApprovalTo.Tables[0].Rows[0]["EmailId"].ToString() != "" &&
           dsEmailSanctioningAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "" &&
           dsEmailApprovalTo.Tables[0].Rows[0]["EmailId"].ToString() == dsEmailSanctioningAuthority.Tables[0].Rows[0]["EmailId"].ToString())
        {
            SanctioningAuthorityEmailID = true;
        }
        // Apostrophes are doubled before the length check, so each one counts twice. For example,
        // 995 characters containing 6 apostrophes become 1001 and are rejected.
        string availstr = txtReasonForCancel.Text.Trim().Replace("'", "''");
        if (availstr.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }
        // Pending and Resend always go to the modify page. Any other status goes there only when
        // one person holds both authority roles and the status is not Approved. Everything else
        // gets the localized alert.
        if (lblStatus.Text == "Pending" || lblStatus.Text == "Resend")
        {
            Response.Redirect("TA_UI_Transactions_LeavePermissionModify.aspx?Permission_Id=" + gintPermissionId);
        }
        else if (SanctioningAuthorityEmailID == true && lblStatus.Text != "Approved")
        {
            Response.Redirect("TA_UI_Transactions_LeavePermissionModify.aspx?Permission_Id=" + gintPermissionId);
        }
        else
        {
            string popupScript = string.Empty;
            popupScript += "<script language='javascript'>";
            popupScript += "alert('" + rm.GetString("Alert_CannotModifythePermission", ci) + "');";
            popupScript += "</script>";
            // A fixed script key is used, so only one such alert is registered per request.
            Page.RegisterStartupScript("AlertLeavePermission", popupScript);
            
        }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_LeavePermission.aspx");
    }

    #endregion
    /// <summary>
    /// Loads the application by id and assumes row 0 exists; an unknown id fails at Rows[0]. The
    /// method fills the labels and stores the values later handlers need in ViewState. It then sets
    /// the Delete and Modify buttons through a sequence of checks, and each later check can
    /// override an earlier one.
    /// </summary>
    public void ViewDetails()
    {
        string empId;
        // Stays 0 when the UnPlanned column is null, and 0 is treated as planned by the check near
        // the end.
        int intUnPlanned = 0;
        ds_PermissionApplication = objPermissionEventData.SelectLeavePermissionByPermissionId(gintPermissionId);
        lblAppliedHours.Text = ds_PermissionApplication.Tables[0].Rows[0]["Permission_Hours"].ToString();
        // LevelId and DesignationId are the keys SendMail uses for its CC group lookups.
        ViewState["LevelId"] = ds_PermissionApplication.Tables[0].Rows[0]["LevelId"].ToString();
        ViewState["DesignationId"] = ds_PermissionApplication.Tables[0].Rows[0]["DesignationId"].ToString();
        empId = ds_PermissionApplication.Tables[0].Rows[0]["Employee_Id"].ToString();
        ViewState["EmployeeID"] = System.Convert.ToString(empId);
        lblEmployeeIdData.Text = ds_PermissionApplication.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
        // SendMail always CCs this applicant address. vsLevelName fills the department placeholder
        // in the mail body.
        ViewState["vsEmployeeEamilId"] = ds_PermissionApplication.Tables[0].Rows[0]["emailId"].ToString();
        ViewState["vsLevelName"] = ds_PermissionApplication.Tables[0].Rows[0]["name"].ToString();
        ViewState["vsStrApprovalToDept"] = ds_PermissionApplication.Tables[0].Rows[0]["ToMailIds"].ToString();
        ViewState["vsStrApprovalCCDept"] = ds_PermissionApplication.Tables[0].Rows[0]["CCMailIds"].ToString();

        if (ds_PermissionApplication.Tables[0].Rows[0]["UnPlanned"] != DBNull.Value)
        {
            intUnPlanned = Convert.ToInt16(ds_PermissionApplication.Tables[0].Rows[0]["UnPlanned"]);
        }

        string Employee_FirstName = ds_PermissionApplication.Tables[0].Rows[0]["Employee_FirstName"].ToString();
        lbl_EmployeeName.Text = Employee_FirstName + " " + ds_PermissionApplication.Tables[0].Rows[0]["Employee_LastName"].ToString();

        // The applied date is shown with both the date and the time format. The same text appears
        // in the mail subject and body.
        lbl_PermissionApplicationDate.Text = DateTime.Parse(ds_PermissionApplication.Tables[0].Rows[0]["Permission_AppliedDate"].ToString()).ToString(Session["MDateFormat"].ToString() + " " + Session["MTimeFormat"].ToString());
       
        txtApprovalCC.Text = ds_PermissionApplication.Tables[0].Rows[0]["CCMail"].ToString();
        // Kept in ViewState because btnModify_Click and SendMail read the status on postbacks.
        ViewState["StatusOfApplication"] = ds_PermissionApplication.Tables[0].Rows[0]["Permission_Status"].ToString();
        // A null UnPlanned column becomes an empty string here. SendMail compares this value with
        // "0", so an empty value takes the unplanned ("U") CC branch.
        ViewState["IntimationType"] = ds_PermissionApplication.Tables[0].Rows[0]["UnPlanned"].ToString();
        lblPermissionDate.Text = DateTime.Parse(ds_PermissionApplication.Tables[0].Rows[0]["Permission_Date"].ToString()).ToString(Session["MDateFormat"].ToString());
        // Delete is disabled for Rejected applications. The past-date check and the Reply check
        // below can enable it again.
        if (ds_PermissionApplication.Tables[0].Rows[0]["Permission_Status"].ToString() == "Rejected")
        {
            btn_Delete.Enabled = false;
        }

        // Today and the permission date pass through the same conversion, so DateTime.Parse
        // compares values in the same form. The comparison is by date only.
        string today = objClassCommon.DateConvertion(gstrDateFormat, DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"])));
        string Permissiondate = objClassCommon.DateConvertion(gstrDateFormat, lblPermissionDate.Text);

        // For a past date, only SuperAdmin or users with special rights keep Delete enabled. For
        // example, a rejected permission dated yesterday, viewed by a SuperAdmin, ends up with
        // Delete enabled.
        if (DateTime.Parse(Permissiondate) < DateTime.Parse(today))
        {
            if (Session["UserGroupName"].ToString() == "SuperAdmin" || Session["HasSpecialRights"].ToString() == "True")
            {
                btn_Delete.Enabled = true;
            }
            else
            {
                btn_Delete.Enabled = false;
            }
        }
        // The stored value is split on spaces and needs three parts: the date, the time and the
        // AM/PM designator. For example, "<date> 2:30:00 PM" yields "2:30:00 PM" as the time.
        string[] PermissionFromTime = ds_PermissionApplication.Tables[0].Rows[0]["Permission_FromTime"].ToString().Split(" ".ToCharArray());
        string Permission_In = PermissionFromTime[1].ToString() + " " + PermissionFromTime[2].ToString();
        // Re-formatted with the session formats. btnModify_Click, SendMail and
        // CalculateNumberOfHoursApplied convert this text back.
        lblPermissionFromTime.Text = Convert.ToDateTime(PermissionFromTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(Permission_In).ToString(Session["MTimeFormat"].ToString());

        string[] PermissionToTime = ds_PermissionApplication.Tables[0].Rows[0]["Permission_ToTime"].ToString().Split(" ".ToCharArray());
        string Permission_Out = PermissionToTime[1].ToString() + " " + PermissionToTime[2].ToString();

        lblPermissionToTime.Text = Convert.ToDateTime(PermissionToTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + DateTime.Parse(Permission_Out).ToString(Session["MTimeFormat"].ToString());

        // Reason and remarks are HTML-encoded because a label renders its text as raw markup.
        lblReason.Text = HttpUtility.HtmlEncode(ds_PermissionApplication.Tables[0].Rows[0]["Permission_Reason"].ToString());
        lblRemarks.Text = HttpUtility.HtmlEncode(ds_PermissionApplication.Tables[0].Rows[0]["Remarks"].ToString());
        // lblStatus is what btnModify_Click and SendMail use to choose their routing.
        lblStatus.Text = ds_PermissionApplication.Tables[0].Rows[0]["Permission_Status"].ToString();
        
        org_levelsEventData objlevelEventData = new org_levelsEventData();
        LeaveSettingsEventData_Angler objLeaveSettingsEventData = new LeaveSettingsEventData_Angler();
        DataSet dsLevels = new DataSet();
        DataSet dsLeaveSettings = new DataSet();
        DataTable dtLeaveSettings = new DataTable();
        // The first call primes objlevelEventData with the level id, and the second call, which
        // takes no argument, returns the parent levels. The LevelID in row 0 of that result is
        // passed to GetLeaveSettingsByComId, so the two calls must stay in this order.
        objlevelEventData.GetOrgParentLevels_FromID(Convert.ToInt32(ds_PermissionApplication.Tables[0].Rows[0]["LevelId"]));
        dsLevels = objlevelEventData.GetOrgParentLevels();
        dsLeaveSettings = objLeaveSettingsEventData.GetLeaveSettingsByComId(Convert.ToInt32(dsLevels.Tables[0].Rows[0]["LevelID"].ToString()));
        if (dsLeaveSettings.Tables.Count > 0)
        {
            dtLeaveSettings = dsLeaveSettings.Tables[0];
        }
        // The ApprovalCC setting is kept only for Approved applications and is emptied otherwise.
        // When there is no settings row, vsStrApprovalCC is not set at all.
        if (dtLeaveSettings.Rows.Count > 0)
        {
            if (dtLeaveSettings.Rows[0]["ApprovalCC"] != DBNull.Value && dtLeaveSettings.Rows[0]["ApprovalCC"].ToString() != string.Empty)
            {
                if (lblStatus.Text == "Approved")
                {
                    ViewState["vsStrApprovalCC"] = dtLeaveSettings.Rows[0]["ApprovalCC"].ToString();
                }
                else
                {
                    ViewState["vsStrApprovalCC"] = string.Empty;
                }
            }
            else
            {
                ViewState["vsStrApprovalCC"] = string.Empty;
            }
        }
        // For unplanned permissions, ordinary users lose Delete, and they keep Modify only while
        // the status is Resend.
        if (intUnPlanned == 1)
        {
            if (Session["UserGroupName"].ToString() != "SuperAdmin" && Session["HasSpecialRights"].ToString() != "True")
            {
                if (ViewState["StatusOfApplication"].ToString() != "Resend")
                    btnModify.Enabled = false;
                btn_Delete.Enabled = false;
            }
        }
        // Runs last, so it overrides every earlier rule. For Reply, Modify is always off, and
        // Delete is on only for SuperAdmin; special rights are not enough here.
        if (ViewState["StatusOfApplication"].ToString() == "Reply")
        {
            if (Session["UserGroupName"].ToString() == "SuperAdmin")
            {
                btn_Delete.Enabled = true;
            }
            else
            {
                btn_Delete.Enabled = false;
            }
            btnModify.Enabled = false;
        }
    }

    /// <summary>
    /// Page data injected with regional specific language and letters.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        // rm and ci must already be set; Page_Load creates them immediately before calling this.
        lbl_EmpName.Text = rm.GetString("email_EmployeeName", ci);        
        lbl_Permissiondate.Text = rm.GetString("Permission_PermissionDate", ci);
        lbl_PermissionFromTime.Text = rm.GetString("PermissionSanction_PermissionFromTime", ci);
        lbl_PermissionToTime.Text = rm.GetString("PermissionSanction_PermissionToTime", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_Remarks.Text = rm.GetString("email_Remarks", ci);
        lbl_Status.Text = rm.GetString("email_Status", ci);
                       
        btnModify.Text = rm.GetString("btn_Modify", ci);        
        btnBack.Text = rm.GetString("btn_Back", ci);     
    }

    /// <summary>
    /// Builds the conversation table and adds it to divLeaveConversation. Page_Load calls this only
    /// on the first request, so the table is rendered then.
    /// </summary>
    private void ControlCreation()
    {
        DataTable temptable = new DataTable();
        temptable = objLeaveApplicationEventData.GetApprovalAuthorityIds(Convert.ToInt32(ViewState["EmployeeID"]));
        if (temptable.Rows.Count > 0)
        {
            if (temptable.Rows[0]["Reporting_To"] != DBNull.Value && temptable.Rows[0]["Reporting_To"].ToString() != string.Empty)
            {
                string ReportingToEmployeeName = temptable.Rows[0]["ReportingToEmployee"].ToString();
            }
            if (temptable.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && temptable.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
            {
                string ReportingToEmployeeName = temptable.Rows[0]["SanctioningEmployee"].ToString();
            }
        }
        DataSet dsPermissionConversation = new DataSet();

        if (!IsPostBack)
        {
            // The conversation DataSet is stored in ViewState after the first query, so a later
            // call can reuse it without querying again.
            dsPermissionConversation = objPermissionEventData.GetPermissionConversation(gintPermissionId);
            ViewState["PermissionConversation"] = dsPermissionConversation;
        }

        if (ViewState["PermissionConversation"] != null)
        {
            dsPermissionConversation = (DataSet)ViewState["PermissionConversation"];
        }

        // The query must return at least one table. With zero rows, no table or header is
        // rendered.
        if (dsPermissionConversation != null && dsPermissionConversation.Tables[0].Rows.Count > 0)
        {
            Table tblPermissionConversation = new Table();
            tblPermissionConversation.BorderWidth = 1;
            tblPermissionConversation.CellPadding = 5;
            tblPermissionConversation.CellSpacing = 0;
            tblPermissionConversation.Width = Unit.Pixel(465);
            tblPermissionConversation.CssClass = "td";

            tblPermissionConversation.Attributes.Add("border", "1");

            TableHeaderRow conversationHeaderRow = new TableHeaderRow();
            TableHeaderCell tblConversationHeaderCellRepliedOn = new TableHeaderCell();
            tblConversationHeaderCellRepliedOn.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            tblConversationHeaderCellRepliedOn.HorizontalAlign = HorizontalAlign.Left;
            conversationHeaderRow.Cells.Add(tblConversationHeaderCellRepliedOn);

            TableHeaderCell tblConversationHeaderCellCommentsBy = new TableHeaderCell();
            tblConversationHeaderCellCommentsBy.Text = rm.GetString("leaveConversationHeading1", ci);
            tblConversationHeaderCellCommentsBy.HorizontalAlign = HorizontalAlign.Left;
            conversationHeaderRow.Cells.Add(tblConversationHeaderCellCommentsBy);

            TableHeaderCell tblConversationHeaderCellComments = new TableHeaderCell();
            tblConversationHeaderCellComments.Text = rm.GetString("leaveConversationHeading2", ci);
            tblConversationHeaderCellComments.HorizontalAlign = HorizontalAlign.Left;
            conversationHeaderRow.Cells.Add(tblConversationHeaderCellComments);

            tblPermissionConversation.Rows.Add(conversationHeaderRow);

            if (dsPermissionConversation.Tables[0].Rows.Count > 0)
            {
                int intRow = 0;

                foreach (DataRow dr in dsPermissionConversation.Tables[0].Rows)
                {
                    TableRow tblConversationDataRow = new TableRow();

                    TableCell tblConversationDataCellConvsersationRepliedOn = new TableCell();
                    Label repliedOn = new Label();
                    tblConversationDataCellConvsersationRepliedOn.BorderWidth = 1;
                    tblConversationDataCellConvsersationRepliedOn.Width = 120;
                    // The row index suffix keeps the ids of the dynamic labels unique within the
                    // table.
                    repliedOn.ID = "lblLeaveConversationRepliedOn" + intRow;
                    // The timestamp is shown as the date, then the time, in the session formats.
                    repliedOn.Text = (Convert.ToDateTime(dr["TimeStamp"])).ToString(Session["MDateFormat"].ToString()) + " " + (Convert.ToDateTime(dr["TimeStamp"])).ToString(Session["MTimeFormat"].ToString());
                    tblConversationDataCellConvsersationRepliedOn.Controls.Add(repliedOn);

                    tblConversationDataRow.Cells.Add(tblConversationDataCellConvsersationRepliedOn);
                    TableCell tblConversationDataCellConvsersationComments = new TableCell();
                    Label convsersationComments = new Label();
                    tblConversationDataCellConvsersationComments.Width = 95;
                    convsersationComments.ID = "lblLeaveConversationCommentsBy" + intRow;

                    // For CommentsBy, "0" reuses the applicant name already on the page, and "1",
                    // "2" and "3" look up the name of Emp_Id. Any other value leaves the cell
                    // blank.
                    if (dr["CommentsBy"].ToString() == "0")
                    {
                        convsersationComments.Text = lbl_EmployeeName.Text;
                    }
                    else if (dr["CommentsBy"].ToString() == "1")
                    {
                        convsersationComments.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "2")
                    {
                        convsersationComments.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "3")
                    {
                        convsersationComments.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    tblConversationDataCellConvsersationComments.Controls.Add(convsersationComments);

                    tblConversationDataRow.Cells.Add(tblConversationDataCellConvsersationComments);
                    TableCell tblConversationDataCellComments = new TableCell();
                    Label comments = new Label();
                    comments.ID = "lblLeaveConversationComments" + intRow;
                    // Comments are encoded for the same reason as the reason label in ViewDetails.
                    comments.Text = HttpUtility.HtmlEncode(dr["Comments"].ToString());
                    tblConversationDataCellComments.Controls.Add(comments);

                    tblConversationDataRow.Cells.Add(tblConversationDataCellComments);

                    tblPermissionConversation.Rows.Add(tblConversationDataRow);
                    intRow++;
                }
            }
            divLeaveConversation.Controls.Add(tblPermissionConversation);
        }
    }

    /// <summary>
    /// Loads the rights row for the fixed screen id and the user's group. Viewing requires
    /// modifyPrv = 1; a null or any other value, or a missing row, redirects to the landing page.
    /// The delete privilege only decides whether btn_Delete is visible.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(23, System.Convert.ToInt32(Session["userGroup_Id"]), "");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
            {
            }
            else
            {
                Response.Redirect("TransactionLandingPage.aspx");
            }

            if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
            {
                // Visibility is set here, while ViewDetails sets Enabled. The button can be used
                // only when both allow it.
                btn_Delete.Visible = true;
            }
            else
            {
                btn_Delete.Visible = false;
            }
        }
        else
        {
            Response.Redirect("TransactionLandingPAge.aspx");
        }
    }

    /// <summary>
    /// Deletes using the id stored in ViewState and the signed-in employee's id. Mail is sent only
    /// when the isRequiredEmail setting is 1. The alert and the redirect are then emitted as one
    /// startup script.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        objPermissionEventData.Delete_PermissionApplication(Convert.ToInt32(ViewState["vsPermissionId"].ToString()), Convert.ToInt32(Session["EmpAutoId"].ToString()));

        checkEmail = true;

        if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
        {
            SendMail();
        }

        string popupScript = string.Empty;

        popupScript += "<script language='javascript'>";
        // The flag is false only when SendMail failed or found no template. When mail is turned
        // off, the normal cancellation text is shown.
        if (checkEmail == false)
        {
            popupScript += "alert('" + rm.GetString("Alert_PermissionApplicationCancelledEmailnotsent", ci) + "');";
        }
        else
        {
            popupScript += "alert('" + rm.GetString("Alert_PermissionApplicationCancelled", ci) + "');";
        }
        // location.replace swaps the current history entry, so the browser's Back button does not
        // return to the view of the deleted application.
        popupScript += "location.replace('TA_UI_Transactions_LeavePermission.aspx');";
        popupScript += "</script>";

        Page.RegisterStartupScript("AlertPAdd", popupScript);
    }

    /// <summary>
    /// Builds and sends the cancellation notice. The whole method runs inside a try block, so any
    /// failure, including an address that cannot be parsed, only clears checkEmail while the
    /// deletion stands.
    /// </summary>
    private void SendMail()
    {
        try
        {
            MailMessage message = new MailMessage();
            string strBody;
            DataTable dtMessageBody = new DataTable();
            // The "New Permission Form" template is reused; the cancellation is marked by
            // LeaveStatus in the subject and the status placeholder.
            dtMessageBody = objLeaveApplicationEventData.GetEmailScripts("New Permission Form");
            if (dtMessageBody.Rows.Count > 0)
            {
                string LeaveStatus = "Cancelled";

                strBody = dtMessageBody.Rows[0]["ScriptText"].ToString();

                //send email to reporting to, cc to sanctioning authority and Employee

                CalculateNumberOfHoursApplied(lblPermissionFromTime.Text, lblPermissionToTime.Text);

                DataSet dsMailAuthority = new DataSet();
                DataSet dsSanctioningAuthority = new DataSet();

                // The lookups run only when an applicant id is stored. Otherwise the DataSets stay
                // empty with Tables.Count 0, which the checks below allow for.
                if (ViewState["EmployeeID"] != null && ViewState["EmployeeID"].ToString() != string.Empty)
                {
                    dsMailAuthority = objPermissionEventData.SelectMailIdOfReportingTo(System.Convert.ToInt32(ViewState["EmployeeID"]));
                    dsSanctioningAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(System.Convert.ToInt32(ViewState["EmployeeID"]));
                }
                string strReportingEmailID = string.Empty;
                string strSanctionigEmailID = string.Empty;
                if (dsMailAuthority != null && dsMailAuthority.Tables.Count > 0 && dsMailAuthority.Tables[0].Rows.Count > 0 &&
                     dsMailAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsMailAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                {
                    strReportingEmailID = dsMailAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                }
                if (dsSanctioningAuthority != null && dsSanctioningAuthority.Tables.Count > 0 && dsSanctioningAuthority.Tables[0].Rows.Count > 0 &&
                   dsSanctioningAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && dsSanctioningAuthority.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                {
                    strSanctionigEmailID = dsSanctioningAuthority.Tables[0].Rows[0]["EmailId"].ToString();
                    ViewState["EmailId_SanctioningAuthority"] = strSanctionigEmailID;
                }
                string strEmailId = string.Empty;
                // For Forwarded, the sanctioning address is held in strEmailId, because the next
                // step clears strSanctionigEmailID for every status except Approved.
                if (lblStatus.Text == "Forwarded")
                {
                    strEmailId = strSanctionigEmailID;
                }
                if (lblStatus.Text != "Approved")
                {
                    strSanctionigEmailID = string.Empty;
                }
                // Routing by status: Approved with distinct addresses sends To the sanctioning
                // authority and CC to the reporting officer. Approved with one shared address
                // sends To that address only. Forwarded sends To the sanctioning authority and CC
                // to the reporting officer. Any other status sends To the reporting officer.
                if (strReportingEmailID != string.Empty && strSanctionigEmailID != string.Empty && strReportingEmailID == strSanctionigEmailID)
                {
                    // The message recipient is the email address
                    message.To.Add(new MailAddress(strReportingEmailID));
                }
                else
                {
                    if (strSanctionigEmailID != string.Empty)
                    {
                        // The message recipient is the email address
                        message.To.Add(new MailAddress(strSanctionigEmailID));
                    }
                    else if (strReportingEmailID != string.Empty && strEmailId == string.Empty)
                    {
                        message.To.Add(new MailAddress(strReportingEmailID));
                    }
                    if (lblStatus.Text == "Approved" && strReportingEmailID != string.Empty)
                    {
                        message.CC.Add(new MailAddress(strReportingEmailID));
                    }
                    if (strEmailId != string.Empty)
                    {
                        message.To.Add(new MailAddress(strEmailId));
                        message.CC.Add(new MailAddress(strReportingEmailID));
                    }
                }

                /* Send notification to the person who cancelled the application Starts */
                message.Subject = "Permission Application - " + lbl_PermissionApplicationDate.Text + " | " + lblEmployeeIdData.Text + " - " + lbl_EmployeeName.Text + " | " + LeaveStatus;
                // The sender address comes from the FromId app setting.
                message.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));


                // The applicant is always copied, whatever the status.
                message.CC.Add(new System.Net.Mail.MailAddress(ViewState["vsEmployeeEamilId"].ToString()));


                DataSet dsCCMail = new DataSet();
                bool blnCCApproval = false;
                // When IntimationType is "0", the planned CC group ("P") and its
                // MailTo_SecondLevel_Planned flag are used; otherwise the unplanned group ("U") is
                // used. Tables[1] holds the flag row, and Tables[0] holds the CC addresses used
                // below.
                if (ViewState["IntimationType"].ToString() == "0")
                {
                    dsCCMail = objCCGroup.GetCCEmailIds(Convert.ToInt16(ViewState["LevelId"].ToString()), Convert.ToInt16(ViewState["DesignationId"].ToString()), "P");
                    if (dsCCMail != null && dsCCMail.Tables.Count > 0 && dsCCMail.Tables[1].Rows.Count > 0
                        && Convert.ToBoolean(dsCCMail.Tables[1].Rows[0]["MailTo_SecondLevel_Planned"].ToString()) == true)
                    {
                        blnCCApproval = true;
                    }
                }
                else
                {
                    dsCCMail = objCCGroup.GetCCEmailIds(Convert.ToInt16(ViewState["LevelId"].ToString()), Convert.ToInt16(ViewState["DesignationId"].ToString()), "U");
                    if (dsCCMail != null && dsCCMail.Tables.Count > 0 && dsCCMail.Tables[1].Rows.Count > 0
                        && Convert.ToBoolean(dsCCMail.Tables[1].Rows[0]["MailTo_SecondLevel_UnPlanned"].ToString()) == true)
                    {
                        blnCCApproval = true;
                    }
                }
                // For Pending, a true second-level flag adds the sanctioning authority, stored in
                // ViewState above, to the CC list.
                if (ViewState["StatusOfApplication"].ToString() == "Pending")
                {
                    if (blnCCApproval == true)
                    {
                        message.CC.Add(ViewState["EmailId_SanctioningAuthority"].ToString());
                    }
                }
                // For Approved, the "O" group addresses are appended to the same Tables[0].
                // Rows.Add fills columns in order, so each address goes into the first column.
                if (ViewState["StatusOfApplication"].ToString() == "Approved")
                {
                    DataSet dsCC = new DataSet();
                    DataTable dtCC = new DataTable();
                    dsCC = objCCGroup.GetCCEmailIds(Convert.ToInt16(ViewState["LevelId"].ToString()), Convert.ToInt16(ViewState["DesignationId"].ToString()), "O");
                    if (dsCC.Tables.Count > 0)
                    {
                        dtCC = dsCC.Tables[0];
                        foreach (DataRow drCC in dtCC.Rows)
                        {
                            dsCCMail.Tables[0].Rows.Add(new object[] { drCC["EmailId"].ToString() });
                        }
                    }
                }

                // Rows with an empty EmailId are skipped.
                if (dsCCMail != null && dsCCMail.Tables.Count > 0 && dsCCMail.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drCCMail in dsCCMail.Tables[0].Rows)
                    {
                        MailAddressCollection ccCollection = message.CC;

                        if (drCCMail["EmailId"].ToString() != string.Empty)
                        {
                            MailAddress mailAddress = new MailAddress(drCCMail["EmailId"].ToString());
                            // Pass the email recipient as parameter to this method
                            ccCollection.Add(mailAddress);
                        }
                    }
                }
                /* Send notification to the person who cancelled the application Ends */

                #region List duplicate avoid
                //Create 2 list of Hashtables.
                //Eg: At the time of submit TO - aaa, CC - bbb.
                //Now when send button is clicked, TO - aaa,bbb.(Same will repeated if not clear the hashtable
                Hashtable myHashTo = new Hashtable();
                Hashtable myHashCC = new Hashtable();
                int HashintTo = 0;
                int HashintCC = 0;
                // Uses MailAddress equality through ContainsValue. For example, To aaa with CC
                // aaa, bbb, bbb becomes To aaa and CC bbb, because CC entries already in To are
                // also dropped.
                foreach (MailAddress addressTo in message.To)
                {
                    // avoid the duplicate key value pair as per the code...
                    if (!myHashTo.ContainsValue(addressTo))
                    {
                        myHashTo.Add(HashintTo++, addressTo);
                    }
                }

                foreach (MailAddress addressCC in message.CC)
                {
                    // avoid the duplicate key value pair as per the code...
                    if (!myHashCC.ContainsValue(addressCC) && !myHashTo.ContainsValue(addressCC))
                    {
                        myHashCC.Add(HashintCC++, addressCC);
                    }
                }

                // The recipient lists are rebuilt from the tables. Hashtable enumeration does not
                // follow insertion order, so the order of recipients can change.
                message.To.Clear();
                message.CC.Clear();

                foreach (DictionaryEntry de in myHashTo)
                {
                    message.To.Add(de.Value.ToString());
                }
                foreach (DictionaryEntry de in myHashCC)
                {
                    message.CC.Add(de.Value.ToString());
                }
                #endregion

                // Each Replace swaps every occurrence of one placeholder. Some label placeholders
                // take fixed English text instead of resource strings.
                message.Body = strBody.Replace("<<PermissionForm>>", rm.GetString("email_PermissionForm", ci));
                message.Body = message.Body.Replace("<<EmployeeId>>", lblEmployeeIdData.Text);
                message.Body = message.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));

                message.Body = message.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                message.Body = message.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);

                message.Body = message.Body.Replace("<<lblDepartment>>", "Department");
                message.Body = message.Body.Replace("<<Department>>", ViewState["vsLevelName"].ToString());

                message.Body = message.Body.Replace("<<lblApplicationDate>>", "Application Date");
                message.Body = message.Body.Replace("<<ApplicationDate>>", lbl_PermissionApplicationDate.Text);

                message.Body = message.Body.Replace("<<lblPermissionDate>>", rm.GetString("Permission_PermissionDate", ci));
                message.Body = message.Body.Replace("<<PermissionDate>>", lblPermissionDate.Text);


                message.Body = message.Body.Replace("<<lblNumberOfHoursApplied>>", rm.GetString("email_NumberOfHoursApplied", ci));
                message.Body = message.Body.Replace("<<NumberOfHoursApplied>>", lblAppliedHours.Text);

                message.Body = message.Body.Replace("<<lblPermission>>", rm.GetString("Dash_Permission", ci));

                message.Body = message.Body.Replace("<<lblFromTime>>", rm.GetString("email_FromDate", ci));
                message.Body = message.Body.Replace("<<FromTime>>", lblPermissionFromTime.Text);

                message.Body = message.Body.Replace("<<lblToTime>>", rm.GetString("email_ToDate", ci));
                message.Body = message.Body.Replace("<<ToTime>>", lblPermissionToTime.Text);


                message.Body = message.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                message.Body = message.Body.Replace("<<Status>>", LeaveStatus);

                message.Body = message.Body.Replace("<<lblReason>>", "Remarks");
                message.Body = message.Body.Replace("<<Reason>>", txtReasonForCancel.Text.Trim().Replace(",", "''"));

                //remove the hyperlink from the mail body
                string strHyperlink = "<a href=\"<<LinkData>>\">Click here for approval</a>";
                // The approval link is removed only when the template contains exactly this anchor
                // markup.
                message.Body = message.Body.Replace(strHyperlink, string.Empty);

                objClassCommon.SendMail(message);
            }
            else //Check whether the 'Notification' Table contains "New Permission Form"
            {
                // If no record found in the table
                checkEmail = false;
            }
        }
        catch
        {
            // Any exception is swallowed here, so the caller learns of a failure only through
            // checkEmail.
            checkEmail = false;
        }
    }

    /// <summary>
    /// Converts both texts with the session date format, subtracts them and cuts
    /// TimeSpan.ToString() at its last colon. From 09:00 to 11:30, "02:30:00" becomes "02:30". A
    /// reversed range gives "-01:00", and a span over a day gives "1.02:30".
    /// </summary>
    public string CalculateNumberOfHoursApplied(string startTime, string EndTime)
    {
        TimeSpan timediff = new TimeSpan();
        startTime = objClassCommon.DateConvertion(gstrDateFormat, startTime);
        EndTime = objClassCommon.DateConvertion(gstrDateFormat, EndTime);

        DateTime timein = DateTime.Parse(startTime);
        timediff = (DateTime.Parse(EndTime)).Subtract(timein);
        string diffTime = timediff.ToString();

        int indexofPoint = diffTime.LastIndexOf(':');
        string withSec = diffTime.Remove(indexofPoint);

        return withSec;
    }

    /// <summary>
    /// Splits on semicolons. For example, "a;b;" gives "a", "b" and a final empty entry, and an
    /// empty input gives one empty entry.
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string startPath = CCTo;
        string[] result;
        result = startPath.Split(';');
        return result;
    }

    /// <summary>
    /// The text is placed inside single quotes as given. The fixed key allows only one such alert
    /// per request.
    /// </summary>
    private void Message(string messageContent)
    {
        string popupScript = "<script language='javascript' type='text/javascript'>";
        popupScript += "alert('" + messageContent + "');";
        popupScript += " </script>";
        RegisterStartupScript("setScript", popupScript);
    }
}
