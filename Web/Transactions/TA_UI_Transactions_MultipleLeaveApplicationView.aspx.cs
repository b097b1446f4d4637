/*
 * Shows one leave application that spans several date rows, together with its comment thread, and
 * lets the user cancel the whole application, cancel a single row, or move on to the modify page.
 * Page_Load checks the referrer, the session and the user's rights, then reads the application id
 * from the query string. On the first request it calls ViewDetails, GetEmployeeName and
 * ControlCreation in that order. Each call uses values set by the one before it: iEmployeeID for
 * the second and lbl_EmployeeName for the third. ViewDetails also saves status, email addresses
 * and employee data in ViewState, which the postback handlers and SendMail read later. SendMail
 * fills the stored cancellation template, builds and de-duplicates the To and CC lists, and sends
 * the mail.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Text;
using System.Net.Mail;

public partial class Transactions_TA_UI_Transactions_MultipleLeaveApplicationView : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    # region "Data"
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();

    /// <summary>
    /// HTML table of the leave rows, built by buildPage inside SendMail and placed into the
    /// &lt;&lt;divMailThread&gt;&gt; placeholder of the mail body.
    /// </summary>
    string strHtmlLeaveDetails = string.Empty;
    /// <summary>
    /// Template text of the cancellation email, read in SendMail before the placeholders are
    /// replaced.
    /// </summary>
    string strHtml = string.Empty;

    /// <summary>
    /// Resource manager for the session's active language, created again on every request in
    /// Page_Load before any text lookup.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Parsed from the query string on every request, postbacks included, and also copied into
    /// ViewState["vsLeaveApplicationId"].
    /// </summary>
    private int iLeaveApplication_Id;
    /// <summary>
    /// Set only by ViewDetails, which runs on the first request. Postback code reads
    /// ViewState["iEmployeeID"] instead, because this field starts at zero on each new request.
    /// </summary>
    int iEmployeeID;
    /// <summary>
    /// Starts true on every request. SendMail sets it false when the reporting authority has no
    /// usable email, when there are no recipients at all, or when sending throws, and it sends
    /// nothing once the flag is false.
    /// </summary>
    bool blnCheckEmail = true;
    ResourceManager objResourceManager;
    CultureInfo objCultureInfo;

    /// <summary>
    /// Date format from Session["MDateFormat"], passed to cls_Common.DateConvertion when row dates
    /// are compared with today.
    /// </summary>
    string gstrDateFormat = string.Empty;

    cls_Common objClassCommon = new cls_Common();

    # endregion

    /// <summary>
    /// Hides the inherited Profile member and returns the current context's profile cast to
    /// DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Hides the inherited ApplicationInstance member and returns the context's application cast to
    /// the global_asax type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    /// <summary>
    /// Runs the base page load first, then the guards. Each Response.Redirect(url) ends the
    /// response, so a failed guard stops the rest of this method from running.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        // A request with no referrer, such as a typed or bookmarked URL, is sent back to the leave
        // application list.
        if (Request.UrlReferrer != null)
        {
            string k = Request.UrlReferrer.ToString();
        }
        else
        {
            Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
        }
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // The null test must come first. Because the redirect ends the response, the ToString call
        // on the next check is never reached with a null session user.
        if (Session["User"] == null)
        {
            Response.Redirect("../index.aspx");
        }
        if (Session["User"].ToString() == "")
        {
            Response.Redirect("../index.aspx");
        }

        // The language value is used as the resource base name inside the App_GlobalResources
        // assembly, so each language maps to its own resource set.
        string strSelectedLanguage = Session["Session_ActiveLanguage"].ToString();
        rm = new ResourceManager(strSelectedLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Must come after rm and ci are assigned, because every label text is looked up through
        // them.
        LoadStrings(ci);
        // May redirect away before the query string is read if the user group lacks view rights.
        UserRights();

        // int.Parse throws when LeaveApplication_Id is missing or not numeric. No default id is
        // used.
        iLeaveApplication_Id = int.Parse(Request.QueryString["LeaveApplication_Id"].ToString());

        this.ViewState["vsLeaveApplicationId"] = iLeaveApplication_Id;

        // Runs only on the first request. On postbacks, ViewState keeps the grid and the stored
        // values, while the handlers rebuild anything else they need.
        if (!Page.IsPostBack)
        {
            ViewDetails();
            GetEmployeeName();
            ControlCreation();
        }
    }

    # region Function
    /// <summary>
    /// Builds the comment thread as a server table with a header row and one row per conversation
    /// entry, and adds it to divLeaveConversation. Controls created this way are not recreated on
    /// postback, so a handler that wants the thread shown again has to call this method itself.
    /// </summary>
    private void ControlCreation()
    {
        DataSet ds = new DataSet();
        ds = objLeaveApplicationEventData.GetLeaveConversation(this.iLeaveApplication_Id);

        if (ds.Tables[0].Rows.Count > 0)
        {
            Table LeaveDetails = new Table();
            LeaveDetails.Width = Unit.Percentage(100);
            LeaveDetails.CssClass = "table das-table1";
            TableHeaderRow HeaderRow = new TableHeaderRow();
            TableHeaderCell HeaderCell1 = new TableHeaderCell();
            HeaderCell1.Text = rm.GetString("TerminalDataType_Date_And_Time", ci);
            HeaderCell1.HorizontalAlign = HorizontalAlign.Left;
            HeaderRow.Cells.Add(HeaderCell1);

            TableHeaderCell HeaderCell2 = new TableHeaderCell();
            HeaderCell2.Text = rm.GetString("leaveConversationHeading1", ci);
            HeaderCell2.HorizontalAlign = HorizontalAlign.Left;
            HeaderRow.Cells.Add(HeaderCell2);

            TableHeaderCell HeaderCell3 = new TableHeaderCell();
            HeaderCell3.Text = rm.GetString("leaveConversationHeading2", ci);
            HeaderCell3.HorizontalAlign = HorizontalAlign.Left;
            HeaderRow.Cells.Add(HeaderCell3);

            HeaderRow.CssClass = "empheader";
            LeaveDetails.Rows.Add(HeaderRow);
            // The table already has its header row at this point, so an empty result still shows
            // only the headings.
            if (ds != null && (ds.Tables.Count) > 0 && ds.Tables[0].Rows.Count > 0)
            {
                int i = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TableRow RowLeaveDetails = new TableRow();

                    TableCell cellLeaveConversationRepliedOn = new TableCell();
                    Label lblLeaveConversationRepliedOn = new Label();
                    // Appending the counter i keeps the label IDs unique across rows, for example
                    // lblLeaveConversationRepliedOn0, then lblLeaveConversationRepliedOn1.
                    lblLeaveConversationRepliedOn.ID = "lblLeaveConversationRepliedOn" + i;
                    // The date and the time are formatted separately with the session's date and
                    // time formats and joined by two spaces.
                    lblLeaveConversationRepliedOn.Text = Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MDateFormat"].ToString()) + "  " + Convert.ToDateTime(dr["TimeStamp"]).ToString(Session["MTimeFormat"].ToString());
                    cellLeaveConversationRepliedOn.Controls.Add(lblLeaveConversationRepliedOn);

                    RowLeaveDetails.Cells.Add(cellLeaveConversationRepliedOn);

                    TableCell cellLeaveConversationCommentsBy = new TableCell();
                    Label lblLeaveConversationCommentsBy = new Label();
                    lblLeaveConversationCommentsBy.ID = "lblLeaveConversationCommentsBy" + i;

                    // A value of "0" uses the applicant's name already on the page, which is why
                    // GetEmployeeName must run first. Values "1" to "3" look up the name by the
                    // row's Emp_Id. Any other value leaves the cell blank.
                    if (dr["CommentsBy"].ToString() == "0")
                    {
                        lblLeaveConversationCommentsBy.Text = lbl_EmployeeName.Text;
                    }
                    else if (dr["CommentsBy"].ToString() == "1")
                    {
                        lblLeaveConversationCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "2")
                    {
                        lblLeaveConversationCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }
                    else if (dr["CommentsBy"].ToString() == "3")
                    {
                        lblLeaveConversationCommentsBy.Text = objLeaveApplicationEventData.GetEmployeeName(Convert.ToInt32(dr["Emp_Id"].ToString()));
                    }


                    cellLeaveConversationCommentsBy.Controls.Add(lblLeaveConversationCommentsBy);

                    RowLeaveDetails.Cells.Add(cellLeaveConversationCommentsBy);

                    TableCell cellLeaveConversationComments = new TableCell();
                    Label lblLeaveConversationComments = new Label();
                    lblLeaveConversationComments.ID = "lblLeaveConversationComments" + i;
                    // Comments are HTML-encoded before display because they are user-entered text.
                    lblLeaveConversationComments.Text = Server.HtmlEncode(dr["Comments"].ToString());
                    cellLeaveConversationComments.Controls.Add(lblLeaveConversationComments);

                    RowLeaveDetails.Cells.Add(cellLeaveConversationComments);

                    LeaveDetails.Rows.Add(RowLeaveDetails);
                    i++;
                }
            }
            // The table is only attached when the conversation query returned at least one row.
            this.divLeaveConversation.Controls.Add(LeaveDetails);
        }
    }
    /// <summary>
    /// Fills the static labels and button texts from the resource set for the given culture.
    /// btn_Delete is assigned twice, so the lbl_CancelLeave text is the one that shows.
    /// </summary>
    void LoadStrings(CultureInfo ci)
    {
        lbl_EmployeeID1.Text = rm.GetString("email_EmployeeId", ci);
        lbl_EmployeeName1.Text = rm.GetString("email_EmployeeName", ci);
        lbl_Reason.Text = rm.GetString("email_Reason", ci);
        lbl_HeaderLeaveApplication.Text = rm.GetString("Transactions_LeaveApplication", ci);
        btn_Cancel.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Delete", ci);
        btn_Delete.Text = "&nbsp;&nbsp;" + rm.GetString("lbl_CancelLeave", ci);
    }
    /// <summary>
    /// Cancels the whole application. It requires a reason, calls Delete_LeaveApplication, sends
    /// the cancellation mail when isRequiredEmail is 1, and then uses a startup script to show an
    /// alert and go back to the list page.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        if (this.txtReasonForCancel.Text.Trim() == string.Empty)
        {
            Message("Enter Reason");
            return;
        }

        // Single quotes are doubled before the length check, so each apostrophe counts twice. For
        // example, 999 characters with one apostrophe become 1000 and pass, while 1000 characters
        // with one apostrophe become 1001 and are rejected.
        string strReason = txtReasonForCancel.Text.Trim().Replace("'", "''");

        if (strReason.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }

        DataSet ds_Delete = new DataSet();
        // Whole-application cancel passes the flag "A" with the current time as both dates and
        // empty session values. The row cancel in grv_LeaveApplication_RowCommand passes "I" with
        // that row's own dates and sessions.
        ds_Delete = objLeaveApplicationEventData.Delete_LeaveApplication(Convert.ToInt32(iLeaveApplication_Id), (Convert.ToInt32(Session["EmpAutoId"])), Convert.ToDateTime(DateTime.Now.ToString()), Convert.ToDateTime(DateTime.Now.ToString()), string.Empty, string.Empty, "A");

        // The status was saved by ViewDetails on the first request. Approved applications pass a
        // non-null sanction argument, so SendMail swaps in the stored sanctioning authority email.
        // Other statuses pass null and get no sanction recipient.
        if (this.ViewState["StatusOfApplication"].ToString() == "Approved")
        {
            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                // SendMail reads the application id from ViewState itself. The "Reporting Mail"
                // argument is replaced once the reporting authority lookup finds a non-empty
                // email.
                SendMail(Convert.ToInt32(this.ViewState["vsLeaveApplicationId"]), 1, 1, 1, "Reporting Mail", "Sanction Mail");
            }
        }
        else
        {
            if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                SendMail(Convert.ToInt32(this.ViewState["vsLeaveApplicationId"]), 1, 1, 1, "Reporting Mail", null);
            }
        }
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript += "alert('Leave Application Cancelled');";
        strScript += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
        strScript += "</script>";
        // The fixed key means this script is registered at most once per page. The row cancel path
        // uses the same key.
        Page.RegisterStartupScript("AlertLDel65507866", strScript);
    }
    # endregion

    # region User Defined Functions
    /// <summary>
    /// Loads the application and fills the grid, the reason, the button states and the ViewState
    /// values used by later postbacks. The query returns the leave rows in the first table and the
    /// status information in the second.
    /// </summary>
    public void ViewDetails()
    {
        DataSet ds = new DataSet();
        ds = objLeaveApplicationEventData.SelectLeaveApplication(iLeaveApplication_Id);

        if (ds.Tables[0].Rows.Count > 0)
        {
            DataTable myDataTableLeaveDetails = new DataTable();
            DataTable myDataTableLeaveConversation = new DataTable();

            myDataTableLeaveDetails = ds.Tables[0];
            myDataTableLeaveConversation = ds.Tables[1];

            // Sorting by LeaveFrom in ascending order makes Rows[0] the earliest leave row. The
            // employee, the type and the stored dates below all come from that row.
            myDataTableLeaveDetails.DefaultView.Sort = "LeaveFrom asc";
            // The tables are removed before they are added back, because a DataTable can belong to
            // only one DataSet. The sorted copy from ToTable then takes index 0 and the status
            // table index 1.
            ds.Tables.Clear();
            ds.Tables.Add(myDataTableLeaveDetails.DefaultView.ToTable());
            ds.Tables.Add(myDataTableLeaveConversation);

            // Employee_Id is the key for the employee and email lookups. Emp_Id is saved as
            // auEmpId and compared with Session["EmpAutoID"] in RowDataBound to decide whether the
            // viewer owns the application.
            iEmployeeID = Convert.ToInt32(ds.Tables[0].Rows[0]["Employee_Id"]);
            string applicationType = ds.Tables[0].Rows[0]["Intimationtype"].ToString();

            ViewState["iEmployeeID"] = iEmployeeID.ToString();
            this.ViewState["auEmpId"] = Convert.ToInt32(ds.Tables[0].Rows[0]["Emp_Id"]);

            System.Data.DataSet ds_ReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(this.ViewState["iEmployeeID"]));
            System.Data.DataSet ds_SanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(this.ViewState["iEmployeeID"]));

            bool isSameReportingtoSanctionAuthority = false;

            // The sanctioning email is saved only when both authorities have non-empty emails.
            // Otherwise ViewState["EmailId_SanctioningAuthority"] stays unset, and SendMail's
            // Forwarded and Pending branches see no value.
            if (ds_ReportingTo.Tables[0].Rows.Count > 0 && ds_SanctionAuthority.Tables[0].Rows.Count > 0 && ds_ReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && ds_SanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && ds_ReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != "" && ds_SanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
            {
                this.ViewState["EmailId_SanctioningAuthority"] = ds_SanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString();

                if (ds_ReportingTo.Tables[0].Rows[0]["EmailId"].ToString() == ds_SanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString())
                {
                    isSameReportingtoSanctionAuthority = true;
                }
            }

            // The status comes from the first row of the second table, and every later status
            // check in this page reads this ViewState value.
            this.ViewState["StatusOfApplication"] = ds.Tables[1].Rows[0]["Status"].ToString();

            txtApprovalCC.Text = ds.Tables[0].Rows[0]["CCMail"].ToString();

            // For Reply, only SuperAdmin keeps the delete button enabled. The modify state set
            // here is decided again by the block that follows, so when the reporting and sanction
            // emails match, a Reply application still ends with Modify enabled.
            if (ds.Tables[1].Rows[0]["Status"].ToString() == "Reply")
            {
                if (Session["UserGroupName"].ToString() == "SuperAdmin")
                {
                    btn_Delete.Enabled = true;
                }
                else
                {
                    btn_Delete.Enabled = false;
                    btn_Delete.OnClientClick = null;
                }
                btnModify.Enabled = false;
            }
            if (ds.Tables[1].Rows[0]["Status"].ToString() == "Rejected")
            {
                btn_Delete.Enabled = false;
                btn_Delete.OnClientClick = null;
            }
            // Pending and Resend can always be modified. Any other status except Approved can be
            // modified only when the reporting and sanctioning authority share one email. For
            // example, Forwarded with different emails leaves Modify disabled.
            if ((ds.Tables[1].Rows[0]["Status"].ToString() == "Pending") || (ds.Tables[1].Rows[0]["Status"].ToString() == "Resend"))
            {
                btnModify.Enabled = true;
            }
            else if ((isSameReportingtoSanctionAuthority == true) && (ds.Tables[1].Rows[0]["Status"].ToString() != "Approved"))
            {
                btnModify.Enabled = true;
            }
            else
            {
                btnModify.Enabled = false;
            }
            // With no DataMember set, the GridView binds to the first table, which is the sorted
            // leave rows.
            grv_LeaveApplication.DataSource = ds;
            grv_LeaveApplication.DataBind();
            ViewState["EmployeeEmailId"] = ds.Tables[0].Rows[0]["emailId"].ToString();
            ViewState["LeaveTypeId"] = ds.Tables[0].Rows[0]["LeaveType_Id"].ToString();
            // Both stored dates come from the earliest row after the sort, not from every row.
            this.ViewState["LeaveFromDate"] = ds.Tables[0].Rows[0]["LeaveFrom"].ToString();
            this.ViewState["LeaveToDate"] = ds.Tables[0].Rows[0]["LeaveTo"].ToString();
            lblReason.Text = Server.HtmlEncode(ds.Tables[0].Rows[0]["Reason"].ToString());
            this.ViewState["IsBorrow"] = ds.Tables[0].Rows[0]["IsBorrow"].ToString();
            LblLevelData.Text = ds.Tables[0].Rows[0]["LevelName"].ToString();

            org_levelsEventData objLevelData = new org_levelsEventData();
            LeaveSettingsEventData_Angler objLeaveSettings = new LeaveSettingsEventData_Angler();
            DataSet dsParentLevels = new DataSet();
            DataSet dsLeaveSettings = new DataSet();
            DataTable dt = new DataTable();
            DataSet dsLevelHierarchy = new DataSet();

            // Department To and CC mail ids are saved in ViewState. The lookup result is expected
            // to have at least one row.
            dsLevelHierarchy = objLeaveSettings.GetDepartmentMailIds(Convert.ToInt32(ds.Tables[0].Rows[0]["LevelId"]));

            this.ViewState["vsStrApprovalToDept"] = dsLevelHierarchy.Tables[0].Rows[0]["ToMailIds"].ToString();
            this.ViewState["vsStrApprovalCCDept"] = dsLevelHierarchy.Tables[0].Rows[0]["CCMailIds"].ToString();

            // The two level calls are made in this order on the same object. The first row of the
            // parent-level result supplies the LevelID used to fetch the leave settings.
            objLevelData.GetOrgParentLevels_FromID(Convert.ToInt32(ds.Tables[0].Rows[0]["LevelId"]));
            dsParentLevels = objLevelData.GetOrgParentLevels();
            dsLeaveSettings = objLeaveSettings.GetLeaveSettingsByComId(Convert.ToInt32(dsParentLevels.Tables[0].Rows[0]["LevelID"].ToString()));
            if (dsLeaveSettings.Tables.Count > 0)
            {
                dt = dsLeaveSettings.Tables[0];
            }

            // vsStrApprovalCC is set only when a settings row exists. It holds ApprovalCC for
            // Approved applications and is empty otherwise.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["ApprovalCC"] != DBNull.Value && dt.Rows[0]["ApprovalCC"].ToString() != string.Empty)
                {
                    if (ds.Tables[1].Rows[0]["Status"].ToString() == "Approved")
                    {
                        this.ViewState["vsStrApprovalCC"] = dt.Rows[0]["ApprovalCC"].ToString();
                    }
                    else
                    {
                        this.ViewState["vsStrApprovalCC"] = string.Empty;
                    }
                }
                else
                {
                    this.ViewState["vsStrApprovalCC"] = string.Empty;
                }

            }

            // For any intimation type other than "P", users who are neither SuperAdmin nor holders
            // of the special rights flag cannot cancel. They can still modify only when the status
            // is Resend.
            if ((applicationType != "P") && ((Session["UserGroupName"].ToString() != "SuperAdmin")) && ((Session["HasSpecialRights"].ToString() != "True")))
            {
                if (this.ViewState["StatusOfApplication"].ToString() != "Resend")
                {
                    btnModify.Enabled = false;
                }
                btn_Delete.Enabled = false;
                btn_Delete.OnClientClick = null;
            }
        }
    }
    /// <summary>
    /// Uses iEmployeeID, which ViewDetails set earlier in the same request. The employee dataset is
    /// kept in ViewState so SendMail can read the level and designation on a later postback.
    /// </summary>
    public void GetEmployeeName()
    {
        if ((Session["user"] == null || (Session["user"].ToString() == "")))
        {
            Response.Redirect("../Index.aspx");
        }
        else
        {
            ds_EmployeeDetails = objEmployeeEventData.Select_EmployeeDetailsNewbyId(iEmployeeID);
            this.ViewState["ds_EmployeeDetails"] = ds_EmployeeDetails;
            string strEmployeeFirstName = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"].ToString();
            string strEmployeeLastName = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_LastName"].ToString();
            lbl_EmployeeID.Text = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
            // Shown as first name, a space and last name. ControlCreation and the mail subject
            // reuse this label text.
            lbl_EmployeeName.Text = strEmployeeFirstName + " " + strEmployeeLastName;
        }
    }
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
    }

    /// <summary>
    /// Checks rights entry 22 for the session's user group. Without view rights the user goes back
    /// to the list page. Delete rights only control whether the delete button is visible, and no
    /// rights row at all sends the user to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
            {

            }
            else
            {
                Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
            }

            if ((ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != System.DBNull.Value) && (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1))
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
            Response.Redirect("TransactionLandingPAge.aspx");
        }
    }

    # region Send Mail Function

    /// <summary>
    /// Builds and sends the cancellation mail. It reloads the leave rows including cancelled ones,
    /// renders them as an HTML table, works out the To and CC lists from the authorities, the CC
    /// groups and the status, removes duplicate addresses, fills the template and sends the mail.
    /// Any failure is swallowed.
    /// </summary>
    private void SendMail(long LeaveApplicationId, long LevelId, int intFirstLevelAuthorityId, int intSecondLevelAuthorityId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority)
    {
        DataSet ds = new DataSet();

        ds = objLeaveApplicationEventData.SelectLeaveApplicationWithCancellation(Convert.ToInt32(this.ViewState["vsLeaveApplicationId"]));

        // Both values are read from the first row before the loop below rewrites Status, so they
        // reflect the stored status even when that row is already cancelled.
        string applicationType = ds.Tables[0].Rows[0]["IntimationType"].ToString();
        string strStatusForLeaveDetails = ds.Tables[0].Rows[0]["Status"].ToString();


        string leaveFrom = string.Empty;
        string leaveTo = string.Empty;

        // For each row, deleted rows are labelled "Cancelled", LOP rows show "-" as the leave
        // type, and the From and To columns are filled with LeaveFrom and LeaveTo formatted using
        // the session date format.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            if (dr["IsDeleted"].ToString() == "True")
            {
                dr["Status"] = "Cancelled";
            }
            if (dr["Leave Category"].ToString() == "LOP")
            {
                dr["Leave Type"] = "-";
            }
            DateTime dEmpJoiningDate = Convert.ToDateTime(DateTime.Parse(dr["LeaveFrom"].ToString()));
            DateTime dEmpDOR = Convert.ToDateTime(DateTime.Parse(dr["LeaveTo"].ToString()));


            leaveFrom = dEmpJoiningDate.ToString(Session["MDateFormat"].ToString());
            leaveTo = dEmpDOR.ToString(Session["MDateFormat"].ToString());



            dr["From"] = leaveFrom;
            dr["To"] = leaveTo;
        }

        // These helper columns are removed only after the loop has read them, so buildPage's
        // header row and cells leave them out.
        ds.Tables[0].Columns.Remove("IsDeleted");
        ds.Tables[0].Columns.Remove("LeaveFrom");
        ds.Tables[0].Columns.Remove("LeaveTo");
        ds.Tables[0].Columns.Remove("IntimationType");

        strHtmlLeaveDetails = buildPage("Leave Details", ds.Tables[0]);

        // A reporting authority with a non-empty email replaces the placeholder recipient. A
        // missing row, a null email or an empty email turns sending off. A null result or one with
        // no tables leaves both unchanged.
        DataSet ds_ReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(this.ViewState["iEmployeeID"]));

        if (ds_ReportingTo != null)
        {
            if (ds_ReportingTo.Tables.Count > 0)
            {
                if (ds_ReportingTo.Tables[0].Rows.Count > 0)
                {
                    if (ds_ReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                    {
                        if (ds_ReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != "")
                        {
                            intFirstLevelAuthorityId = int.Parse(ds_ReportingTo.Tables[0].Rows[0]["Employee_Id"].ToString());

                            strEmailIdReportingTo = ds_ReportingTo.Tables[0].Rows[0]["EmailId"].ToString();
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
        }

        // Only a non-null argument, which is the Approved path, is replaced with the stored
        // sanctioning email. A null argument becomes empty below.
        if (strEmailIdSanctionAuthority != null && this.ViewState["EmailId_SanctioningAuthority"] != null)
        {
            strEmailIdSanctionAuthority = this.ViewState["EmailId_SanctioningAuthority"].ToString();
        }


        string forwardCCmailID = string.Empty;

        // Convert.ToString returns an empty string when the ViewState value is unset, so a
        // Forwarded application without a stored sanctioning email gets an empty forward address.
        if (this.ViewState["StatusOfApplication"].ToString() == "Forwarded")
        {
            forwardCCmailID = Convert.ToString(this.ViewState["EmailId_SanctioningAuthority"]);
        }

        if (strEmailIdSanctionAuthority == null)
        {
            strEmailIdSanctionAuthority = string.Empty;
        }

        if (strEmailIdReportingTo == null)
        {
            strEmailIdReportingTo = string.Empty;
        }

        // Sending is skipped when there is no sanctioning email, no reporting email and no
        // approval CC text.
        if ((strEmailIdSanctionAuthority == string.Empty) && (strEmailIdReportingTo == string.Empty) && (txtApprovalCC.Text == string.Empty))
        {
            blnCheckEmail = false;
        }


        if (blnCheckEmail == true)
        {
            string strFromDate = string.Empty;
            string strToDate = string.Empty;
            double dNumberDaysApplied = 0;

            // Every exception in building or sending the mail, including an invalid address, is
            // caught and only clears blnCheckEmail. The calling handler goes on to show its alert.
            try
            {
                MailMessage objMail = new MailMessage();

                DataTable dtControlText = new DataTable();
                string emailType = "Leave Cancellation";

                dtControlText = objLeaveApplicationEventData.GetEmailScripts(emailType);

                strHtml = dtControlText.Rows[0]["ScriptText"].ToString();


                // The sender is the logged-in user when their email differs from the applicant's.
                // When the two are the same, the applicant's email is used if it is non-empty.
                // Otherwise the sender is the FromId app setting. For example, with login A and
                // applicant B the sender is A.
                if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
                {
                    if (Session["loginEmailId"].ToString() != this.ViewState["EmployeeEmailId"].ToString())
                    {
                        objMail.From = new MailAddress(Session["loginEmailId"].ToString());
                    }
                    else if (this.ViewState["EmployeeEmailId"].ToString() != string.Empty)
                    {
                        objMail.From = new MailAddress(this.ViewState["EmployeeEmailId"].ToString());
                    }
                    else
                    {
                        objMail.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                    }
                }
                else
                {
                    objMail.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
                }

                // The applicant is always copied. An empty stored email makes the MailAddress
                // constructor throw, and the catch block then ends the send.
                objMail.CC.Add(new MailAddress(this.ViewState["EmployeeEmailId"].ToString()));


                string mailSubjectString = "Cancelled";
                // The subject is a fixed prefix, then the department label, the employee name and
                // code, and finally "Leave  - Cancelled".
                objMail.Subject = "TimeCheck : " + LblLevelData.Text + " | " + lbl_EmployeeName.Text + " " + lbl_EmployeeID.Text + " | Leave  - " + mailSubjectString;

                // Matching reporting and sanction emails are added to To only once. Otherwise the
                // sanctioning authority takes priority in To. The reporting authority goes to To
                // only when there is no forward address, goes to CC for Approved applications, and
                // goes to CC with the forward address in To for Forwarded ones.
                if (strEmailIdReportingTo != string.Empty && strEmailIdSanctionAuthority != string.Empty && (strEmailIdReportingTo == strEmailIdSanctionAuthority))
                {
                    objMail.To.Add(strEmailIdReportingTo);
                }
                else
                {
                    if (strEmailIdSanctionAuthority != string.Empty)
                    {
                        objMail.To.Add(strEmailIdSanctionAuthority);
                    }
                    else if (strEmailIdReportingTo != string.Empty && forwardCCmailID == string.Empty)
                    {
                        objMail.To.Add(strEmailIdReportingTo);
                    }

                    if ((this.ViewState["StatusOfApplication"].ToString() == "Approved") && (strEmailIdReportingTo != string.Empty))
                    {
                        objMail.CC.Add(new MailAddress(strEmailIdReportingTo));
                    }

                    if (this.ViewState["StatusOfApplication"].ToString() == "Forwarded")
                    {
                        objMail.To.Add(new MailAddress(forwardCCmailID));
                        objMail.CC.Add(new MailAddress(strEmailIdReportingTo));
                    }
                }

                DataSet dsCCTo = new DataSet();

                ds_EmployeeDetails = (DataSet)this.ViewState["ds_EmployeeDetails"];
                bool isReportingSecondLevel = false;

                // The CC group is fetched with "P" or "U" depending on the intimation type. The
                // matching MailTo_SecondLevel flag in the group's second table decides whether the
                // sanctioning authority is copied on Pending applications.
                if (applicationType == "P")
                {
                    dsCCTo = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["DesignationId"].ToString()), "P");
                    if (dsCCTo != null && dsCCTo.Tables.Count > 0 && dsCCTo.Tables[1].Rows.Count > 0 && Convert.ToBoolean(dsCCTo.Tables[1].Rows[0]["MailTo_SecondLevel_Planned"].ToString()))
                    {
                        isReportingSecondLevel = true;
                    }
                }
                else
                {
                    dsCCTo = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["DesignationId"].ToString()), "U");
                    if (dsCCTo != null && dsCCTo.Tables.Count > 0 && dsCCTo.Tables[1].Rows.Count > 0 && Convert.ToBoolean(dsCCTo.Tables[1].Rows[0]["MailTo_SecondLevel_UnPlanned"].ToString()))
                    {
                        isReportingSecondLevel = true;
                    }
                }

                if (strStatusForLeaveDetails == "Pending")
                {
                    if (isReportingSecondLevel == true)
                    {
                        objMail.CC.Add(this.ViewState["EmailId_SanctioningAuthority"].ToString());
                    }
                }

                // For Approved applications, the "O" group emails are appended to the CC group
                // table. Rows.Add with a single value fills only the first column, so that table's
                // first column must be the one named EmailId.
                if (strStatusForLeaveDetails == "Approved")
                {
                    DataSet ds_Optional = new DataSet();
                    DataTable dtOptional = new DataTable();

                    ds_Optional = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["DesignationId"].ToString()), "O");
                    if (ds_Optional.Tables.Count > 0)
                    {
                        dtOptional = ds_Optional.Tables[0];

                        foreach (System.Data.DataRow dr in dtOptional.Rows)
                        {
                            dsCCTo.Tables[0].Rows.Add(dr["EmailId"].ToString());
                        }
                    }
                }


                if (dsCCTo != null)
                {
                    if (dsCCTo.Tables.Count > 0)
                    {
                        if (dsCCTo.Tables[0].Rows.Count > 0)
                        {
                            // Blank EmailId values are skipped. Every other value is parsed into a
                            // MailAddress and added to CC.
                            foreach (System.Data.DataRow dr in dsCCTo.Tables[0].Rows)
                            {
                                MailAddressCollection mailAddress = objMail.CC;
                                if (dr["EmailId"].ToString() != string.Empty)
                                {
                                    MailAddress ccAddress = new MailAddress(dr["EmailId"].ToString());
                                    mailAddress.Add(ccAddress);
                                }
                            }
                        }
                    }
                }

                // Removes duplicate addresses using MailAddress equality. Any address already in
                // To is dropped from CC. For example, To {X} with CC {X, Y, Y} becomes To {X} and
                // CC {Y}. The lists are then rebuilt from the Hashtables, whose enumeration order
                // is not the order of insertion.
                Hashtable RepeatToCheck = new Hashtable();
                Hashtable RepeatCCCheck = new Hashtable();

                int p = 0;
                int q = 0;

                foreach (MailAddress mailIdTo in objMail.To)
                {
                    if (!(RepeatToCheck.ContainsValue(mailIdTo)))
                        RepeatToCheck.Add(p++, mailIdTo);
                }
                foreach (MailAddress mailIdCC in objMail.CC)
                {
                    if (!(RepeatCCCheck.ContainsValue(mailIdCC)) && (!(RepeatToCheck.ContainsValue(mailIdCC))))
                        RepeatCCCheck.Add(q++, mailIdCC);
                }

                objMail.To.Clear();
                objMail.CC.Clear();

                foreach (DictionaryEntry de in RepeatToCheck)
                {
                    objMail.To.Add(de.Value.ToString());
                }

                foreach (DictionaryEntry de in RepeatCCCheck)
                {
                    objMail.CC.Add(de.Value.ToString());
                }

                // Each placeholder in the template is replaced in turn. Labels come from the
                // resource set, and values come from the page labels and session formats. The
                // month and year availed counts and the link are blanked. The day count and the
                // dates keep their initial values of zero and empty strings.
                objMail.Body = strHtml.Replace("<<lblLeaveApplicationForm>>", rm.GetString("email_LeaveApplicationForm", ci));
                objMail.Body = objMail.Body.Replace("<<ltr_rtl>>", rm.GetString("Direction", objCultureInfo));
                objMail.Body = objMail.Body.Replace("<<lblEmployeeId>>", rm.GetString("email_EmployeeId", ci));
                objMail.Body = objMail.Body.Replace("<<EmployeeId>>", lbl_EmployeeID.Text);
                objMail.Body = objMail.Body.Replace("<<EmployeeName>>", lbl_EmployeeName.Text);
                objMail.Body = objMail.Body.Replace("<<lblEmployeeName>>", rm.GetString("email_EmployeeName", ci));
                objMail.Body = objMail.Body.Replace("<<Department>>", LblLevelData.Text);
                objMail.Body = objMail.Body.Replace("<<lblDepartment>>", "Department");
                objMail.Body = objMail.Body.Replace("<<NoOfLeaveAvailedMonth>>", "");
                objMail.Body = objMail.Body.Replace("<<lblNoOfLeaveAvailedMonth>>", "");
                objMail.Body = objMail.Body.Replace("<<NoOfLeaveAvailedYear>>", "");
                objMail.Body = objMail.Body.Replace("<<lblNoOfLeaveAvailedYear>>", "");
                // The application date is today's date, formatted with the session date format.
                DateTime strApplicationDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                objMail.Body = objMail.Body.Replace("<<ApplicationDate>>", strApplicationDate.ToString(Session["MDateFormat"].ToString()));
                objMail.Body = objMail.Body.Replace("<<lblApplicationDate>>", rm.GetString("email_LeaveApplicationDate", ci));
                objMail.Body = objMail.Body.Replace("<<NumberDaysApplied>>", Convert.ToString(dNumberDaysApplied));
                objMail.Body = objMail.Body.Replace("<<lblNumberDaysApplied>>", rm.GetString("email_NumberOfDaysApplied", ci));
                objMail.Body = objMail.Body.Replace("<<lblLeaveDate>>", rm.GetString("email_LeaveDate", ci));
                objMail.Body = objMail.Body.Replace("<<FromDate>>", strFromDate);
                objMail.Body = objMail.Body.Replace("<<lblFromDate>>", rm.GetString("email_FromDate", ci));
                objMail.Body = objMail.Body.Replace("<<ToDate>>", strToDate);
                objMail.Body = objMail.Body.Replace("<<lblToDate>>", rm.GetString("email_ToDate", ci));
                objMail.Body = objMail.Body.Replace("<<lblSession>>", rm.GetString("email_Session", ci));
                objMail.Body = objMail.Body.Replace("<<FromSession>>", "First Half");
                objMail.Body = objMail.Body.Replace("<<lblFromSession>>", rm.GetString("email_FromDate", ci));
                objMail.Body = objMail.Body.Replace("<<ToSession>>", "Second Half");
                objMail.Body = objMail.Body.Replace("<<lblToSession>>", rm.GetString("email_ToDate", ci));
                objMail.Body = objMail.Body.Replace("<<lblStatus>>", rm.GetString("email_Status", ci));
                objMail.Body = objMail.Body.Replace("<<Status>>", mailSubjectString);
                // Single quotes are doubled here as well, the same way btn_Delete_Click doubles
                // them.
                objMail.Body = objMail.Body.Replace("<<Reason>>", txtReasonForCancel.Text.Replace("'", "''"));
                objMail.Body = objMail.Body.Replace("<<lblReason>>", "Reason for Cancellation");
                // The HTML table of leave rows built at the start of this method is inserted here.
                objMail.Body = objMail.Body.Replace("<<divMailThread>>", strHtmlLeaveDetails);
                objMail.Body = objMail.Body.Replace("<<LinkData>>", "");

                // Sending is handed to cls_Common.SendMail with the fully built message.
                objClassCommon.SendMail(objMail);
            }
            catch
            {
                blnCheckEmail = false;
            }
        }
    }
    #endregion

    #endregion
    /// <summary>
    /// Looks up the reporting and sanctioning emails again instead of using ViewState. Pending and
    /// Resend applications, or any application whose two authorities share one email, are
    /// redirected to the modify page with the id in the query string.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        System.Data.DataSet ds_ReportingTo = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(this.ViewState["iEmployeeID"]));
        System.Data.DataSet ds_SanctionAuthority = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(this.ViewState["iEmployeeID"]));

        bool isSameReportingtoSanctionAuthority = false;

        if (ds_ReportingTo.Tables[0].Rows.Count > 0 && ds_SanctionAuthority.Tables[0].Rows.Count > 0 && ds_ReportingTo.Tables[0].Rows[0]["EmailId"] != DBNull.Value && ds_SanctionAuthority.Tables[0].Rows[0]["EmailId"] != DBNull.Value && ds_ReportingTo.Tables[0].Rows[0]["EmailId"].ToString() != "" && ds_SanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString() != "")
        {

            if (ds_ReportingTo.Tables[0].Rows[0]["EmailId"].ToString() == ds_SanctionAuthority.Tables[0].Rows[0]["EmailId"].ToString())
            {
                isSameReportingtoSanctionAuthority = true;
            }

        }

        if ((this.ViewState["StatusOfApplication"].ToString() == "Pending" || this.ViewState["StatusOfApplication"].ToString() == "Resend"))
        {
            Response.Redirect("TA_UI_Transactions_MultipleLeaveApplicationModify.aspx?leaveApplicationId=" + this.ViewState["vsLeaveApplicationId"].ToString());
        }
        else
        {
            if (isSameReportingtoSanctionAuthority == true)
            {
                Response.Redirect("TA_UI_Transactions_MultipleLeaveApplicationModify.aspx?leaveApplicationId=" + this.ViewState["vsLeaveApplicationId"].ToString());
            }
            else
            {
                // The comment thread was created dynamically and is lost on postback, so it is
                // rebuilt before the message is shown.
                ControlCreation();
                Message("Cannot modify this Leave");
            }
        }
    }
    /// <summary>
    /// For each data row, formats the from and to dates and decides whether that row's cancel link,
    /// and the page-level delete button, stay usable. btn_Delete is shared by all rows, so one
    /// blocked row disables it for the whole application. For privileged users, a past-dated row
    /// enables it again even after the Rejected branch disabled it.
    /// </summary>
    protected void grv_LeaveApplication_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblLeaveFrom = (Label)e.Row.Cells[0].FindControl("lblLeaveFrom");
            // The bound label text is parsed with Convert.ToDateTime under the current culture and
            // then written back in the session date format.
            lblLeaveFrom.Text = Convert.ToDateTime(lblLeaveFrom.Text).ToString(Session["MDateFormat"].ToString());

            Label lblLeaveTo = (Label)e.Row.Cells[0].FindControl("lblLeaveTo");
            lblLeaveTo.Text = Convert.ToDateTime(lblLeaveTo.Text).ToString(Session["MDateFormat"].ToString());

            LinkButton btnCancel = e.Row.Cells[0].FindControl("lbCancel") as LinkButton;
            btnCancel.Text = "&nbsp;&nbsp;Cancel Leave";

            if (Convert.ToString(this.ViewState["StatusOfApplication"]).Trim() == "Rejected")
            {
                btnCancel.OnClientClick = "";
                btnCancel.Enabled = false;
                btn_Delete.Enabled = false;
                btn_Delete.OnClientClick = null;
            }

            // Users other than the applicant lose both cancel options unless they are SuperAdmin
            // or hold the special rights flag.
            if ((Convert.ToInt32(this.ViewState["auEmpId"]) != Convert.ToInt32(Session["EmpAutoID"])) && ((Session["UserGroupName"].ToString() != "SuperAdmin")) && ((Session["HasSpecialRights"].ToString() != "True")))
            {
                btnCancel.OnClientClick = "";
                btnCancel.Enabled = false;
                btn_Delete.Enabled = false;
                btn_Delete.OnClientClick = null;
            }

            // Today's date goes through the same format and conversion as the row dates, so all
            // three values are compared in one form. A row whose LeaveFrom or LeaveTo is before
            // today counts as past.
            string desiredDate = System.DateTime.Now.ToString(Session["MDateFormat"].ToString());

            #region general date conversion

            string leaveFrom1 = objClassCommon.DateConvertion(gstrDateFormat, lblLeaveFrom.Text);
            desiredDate = objClassCommon.DateConvertion(gstrDateFormat, desiredDate);
            string toDate = objClassCommon.DateConvertion(gstrDateFormat, lblLeaveTo.Text);

            #endregion

            if ((Convert.ToDateTime(leaveFrom1) < Convert.ToDateTime(desiredDate)) || (Convert.ToDateTime(toDate) < Convert.ToDateTime(desiredDate)))
            {
                if (Session["UserGroupName"].ToString() == "SuperAdmin" || Session["HasSpecialRights"].ToString() == "True")
                {
                    btnCancel.Enabled = true;
                    btn_Delete.Enabled = true;
                }
                else
                {
                    btnCancel.OnClientClick = "javascript:alert('Cannot cancel this leave')";
                    btnCancel.OnClientClick = "";
                    btnCancel.Enabled = false;
                    btn_Delete.Enabled = false;
                    btn_Delete.OnClientClick = null;
                }
            }

        }
    }
    /// <summary>
    /// Handles a per-row cancel. Because the command name is "Cancel", the GridView also raises
    /// RowCancelingEdit after this method, and that handler clears the reason and rebinds the grid.
    /// </summary>
    protected void grv_LeaveApplication_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Cancel")
        {
            string eventarg = e.CommandArgument.ToString();
            // The argument must contain at least five comma-separated parts, in this order:
            // application id, leave from, leave to, from session, to session. Fewer parts throw
            // IndexOutOfRangeException.
            string[] strArray = eventarg.Split(',');
            string LeaveApplication_Id = strArray[0].ToString();
            string LeaveFrom = strArray[1].ToString();
            string LeaveTo = strArray[2].ToString();
            string FromSession = strArray[3].ToString();
            string ToSession = strArray[4].ToString();

            DataSet ds_Delete = new DataSet();
            ds_Delete = objLeaveApplicationEventData.Delete_LeaveApplication(Convert.ToInt32(LeaveApplication_Id), (Convert.ToInt32(Session["EmpAutoId"])), Convert.ToDateTime(LeaveFrom), Convert.ToDateTime(LeaveTo), FromSession, ToSession, "I");

            if (this.ViewState["StatusOfApplication"].ToString() == "Approved")
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                {
                    SendMail(Convert.ToInt32(this.ViewState["vsLeaveApplicationId"]), 1, 1, 1, "Reporting Mail", "Sanction Mail");
                }
            }
            else
            {
                if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                {
                    SendMail(Convert.ToInt32(this.ViewState["vsLeaveApplicationId"]), 1, 1, 1, "Reporting Mail", null);
                }
            }

            // A LeaveCount of "0" means no leave rows remain, so the user is alerted and sent to
            // the list page. Otherwise the page stays open and is refreshed by RowCancelingEdit.
            if (ds_Delete.Tables[0].Rows[0]["LeaveCount"].ToString().Equals("0"))
            {
                string strScript = "";
                strScript += "<script language='javascript'>";
                strScript += "alert('Leave Application Cancelled');";
                strScript += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
                strScript += "</script>";
                Page.RegisterStartupScript("AlertLDel65507866", strScript);
            }


        }
    }
    /// <summary>
    /// Leaves edit mode, clears the cancellation reason and reruns ViewDetails, which runs every
    /// lookup again and resets the grid, the button states and the stored ViewState values.
    /// </summary>
    protected void grv_LeaveApplication_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        grv_LeaveApplication.EditIndex = -1;
        txtReasonForCancel.Text = string.Empty;
        ViewDetails();
    }
    /// <summary>
    /// Splits a semicolon-separated string as it is. A trailing separator yields an empty last
    /// entry, so "x;y;" gives "x", "y" and "".
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string txtSplit = CCTo;
        string[] strArray = txtSplit.Split(';');
        return strArray;
    }
    /// <summary>
    /// Renders a DataTable as a standalone HTML page: a title, inline styles, a header row of
    /// column names, and one row per data row. SendMail uses the result as the leave details
    /// section of the mail.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {
        StringBuilder sHTML = new StringBuilder();
        sHTML.Append("<html>");
        sHTML.Append("<head>");
        sHTML.Append("<title>");
        sHTML.Append(strPageTitle);
        sHTML.Append("</title>");
        sHTML.Append("<style type='text/css'>");
        sHTML.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");
        sHTML.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");
        sHTML.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");
        sHTML.Append("</style>");
        sHTML.Append("</head>");
        sHTML.Append("<body>");
        sHTML.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");

        sHTML.Append("  <tr bgcolor='#003466' >");

        //Append the data header
        foreach (DataColumn myCol in myDT.Columns)
        {
            // Headers come straight from the column names, so any column SendMail removed
            // beforehand is absent from the table.
            sHTML.Append("<td><span class='Header'>" + myCol.ColumnName.ToString() + "</span></td>");
        }

        sHTML.Append("  </tr>");

        //Append the Data
        int i = 0;
        //loop through all the rows

        foreach (DataRow myRow in myDT.Rows)
        {
            //determine or start and end of the row
            if (i % 2 == 0)
            {
                sHTML.Append("<tr>");
            }
            else
            {
                sHTML.Append("<tr>");
            }

            foreach (DataColumn myCol in myDT.Columns)
            {

                // Each cell holds the value's ToString result in its column order. A DBNull value
                // gives an empty cell.
                sHTML.Append("<td><font face='Arial' size='2'>" + myRow[myCol.ColumnName].ToString() + "</font></td>");
            }

            sHTML.Append("  </tr>");
            i++;
        }
        sHTML.Append("</table>");
        sHTML.Append("</body>");
        sHTML.Append("</html>");

        return sHTML.ToString();
    }
}
