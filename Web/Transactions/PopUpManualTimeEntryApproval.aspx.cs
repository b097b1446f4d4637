/*
 * Shows a pop-up grid of manual time entry records, filtered by query-string values, and lets the
 * user tick rows and set them to Pending, Approved, Forwarded or Rejected with an optional remark.
 * On the first load, Page_Load checks the license, the company approval settings and the active
 * year. It fills in missing date bounds, then BindManualEntrySanctionDetails loads a DataTable and
 * stores it in Session["DataManualEntrySanction"]. Paging and both checkbox handlers work on that
 * session table: they track ticks in its SelectedRecords column and keep
 * Session["SelectAllStatus"] in line with the header checkbox. The status buttons call
 * UpdatedManualTimeEntryStatus, which sends the ticked rows as XML and reacts to the returned
 * counts with startup scripts.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using System.Web.UI.WebControls;
/// <summary>
/// Grid data and selection state live in session between postbacks, so every handler here reads and
/// writes the same session entries instead of fields.
/// </summary>
public class Transactions_PopUpManualTimeEntryApproval : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    //Page controls
    protected System.Web.UI.WebControls.Label lbl_Header;
    protected System.Web.UI.WebControls.SiteMapPath site;
    /// <summary>
    /// LoadStrings sets header text for columns 2 to 8 by position, and the header cell 0 must hold
    /// a CheckBox with ID "checkall", which several handlers look up.
    /// </summary>
    protected System.Web.UI.WebControls.GridView gdManualEntrySanctionView;
    /// <summary>
    /// Hidden when the page stops early because no company is chosen or approval is not required or
    /// not defined.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected System.Web.UI.WebControls.Label lblRemarks;
    protected System.Web.UI.WebControls.TextBox txtRemarks;
    protected System.Web.UI.WebControls.LinkButton btnPending;
    protected System.Web.UI.WebControls.LinkButton btnApproved;
    protected System.Web.UI.WebControls.LinkButton btnForwarded;
    protected System.Web.UI.WebControls.LinkButton btnReject;
    protected System.Web.UI.WebControls.LinkButton btn_Back;
    protected System.Web.UI.WebControls.Label lblApprovalStatus;

    //Local resource object
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    /// <summary>
    /// Built in Page_Load only after the license check passes; event handlers run later in the same
    /// request and use it for every message text.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci ;

    //Class Instances/Declarations
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    Rpt_Common rptcommon = new Rpt_Common();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();

    //Local DataTables/DataSet Declarations
    DataTable dtManualEntrySanctionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    DataSet ds_Checkuser = new DataSet();

    //Local Variables Declarations-----
    int vmonthValue = 0;
    /// <summary>
    /// Built as month/1/year, for example StartMonth "April" and StartYear "2024" give "4/1/2024".
    /// </summary>
    string startDate;
    string strSwipeCard = "";
    /// <summary>
    /// Becomes true only when UpdatedManualTimeEntryStatus finds at least one ticked row; the
    /// status buttons read it afterwards to decide whether to show the select-a-record alert.
    /// </summary>
    bool CheckGrid = false;


    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        int k = 0;
        // A result of 0 from the license check with code 98 makes the page send only a script that
        // hides the parent modal and stop before any resource or grid work.
        k = objcls_Common.CheckPageExistsInLicense(98);
        if (k == 0)
        {
            string constrant;
            constrant = "";
            constrant += "<script language='javascript'>";
            constrant += "parent.$('#myModal').modal('hide');</script>";
            Page.RegisterStartupScript("AlertManualApproval", constrant);
            return;
        }
        //Local resource object Creation----
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language string is used as the resource base name inside the
        // App_GlobalResources assembly, and lookups use the thread's current culture.
        rm = new System.Resources.ResourceManager(strCulture, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;




        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        if (!IsPostBack)
        {

            // UserRights may redirect; Response.Redirect with one argument ends the request, so
            // nothing after it runs for users without view rights.
            UserRights();
            LoadStrings(ci);

            string strLabels;
            strLabels = "";
            strLabels += "<script language='javascript'>";
            // Passes localized alert texts to script functions that the page markup must define,
            // so the client-side checks show messages in the user's language.
            strLabels = strLabels + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strLabels += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strLabels += "</script>";

            Page.RegisterStartupScript("SetAlertMessages", strLabels);
        }

        // The filters are read from the query string on every request, including postbacks,
        // because these fields are not kept between requests.
        Status = Convert.ToString(Request.QueryString["Status"]);
        From_Date = Convert.ToString(Request.QueryString["FromDate"]);
        To_Date = Convert.ToString(Request.QueryString["ToDate"]);
        EmployeeID = Convert.ToString(Request.QueryString["EmpId"]);
        EmployeeName = Convert.ToString(Request.QueryString["EmpName"]);
        // EmpCategory and EmpType must both be present and numeric; calling ToString on a missing
        // value throws before Convert.ToInt32 is reached.
        EmployeeCategory = Convert.ToInt32(Request.QueryString["EmpCategory"].ToString());
        EmployeeType = Convert.ToInt32(Request.QueryString["EmpType"].ToString());
        strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]); ;
        LevelId = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Only non-empty dates are converted from the session date format; empty ones stay empty
        // here and are replaced by the year bounds further down on the first load.
        if (From_Date != string.Empty)
        {
            From_Date = objcls_Common.DateConvertion(gstrDateFormat, From_Date);
        }

        if (To_Date != string.Empty)
        {
            To_Date = objcls_Common.DateConvertion(gstrDateFormat, To_Date);
        }


        if (!IsPostBack)
        {
            string constrant = string.Empty;
            string straliasModule = string.Empty;
            string constrant1 = "";
            constrant1 += "<script language='javascript'>";


            bool check = true;
            straliasModule = "ManualEntry";
            // A missing or zero parentLevelId means no company is selected, so the page alerts and
            // closes the modal instead of loading data.
            if (Session["parentLevelId"] == null)
            {
                check = false;
            }
            else
            {
                if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                {
                    check = false;
                }


            }
            if (!check)
            {
                Div1.Visible = false;
                constrant1 = constrant1 + "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');parent.$('#myModal').modal('hide');";
                constrant1 = constrant1 + "</script>";

                Page.RegisterStartupScript("AlertManualApproval", constrant1);
                return;
            }


            int CompayID = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));

            // Only "ApprovalNotRequired" and "NotDefined" stop the page; "ApprovalRequired" and
            // the empty string that GetApprovalStatus returns for a null or table-less result both
            // go on to load data.
            constrant = GetApprovalStatus(CompayID, straliasModule);
            switch (constrant)
            {
                case "ApprovalNotRequired":
                    constrant = rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci);
                    Div1.Visible = false;
                    constrant1 = constrant1 + "alert('" + constrant + "');parent.$('#myModal').modal('hide');";
                    constrant1 = constrant1 + "</script>";

                    Page.RegisterStartupScript("AlertManualApproval", constrant1);
                    return;
                case "NotDefined":
                    constrant = rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci);
                    Div1.Visible = false;
                    constrant1 = constrant1 + "alert('" + constrant + "');parent.$('#myModal').modal('hide');";
                    constrant1 = constrant1 + "</script>";

                    Page.RegisterStartupScript("AlertManualApproval", constrant1);
                    return;
            }

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            // With no active year row the method returns without binding the grid, so From_Date
            // and To_Date may still be empty.
            dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
            if (dsYearSetting.Tables[0].Rows.Count <= 0)
            {
                return;
            }

            StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
            StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
            vmonthValue = MonthValue(StartMonth);
            // For the first row, StartMonth "January" and StartYear "2025" give vmonthValue 1 and
            // startDate "1/1/2025"; an unknown month name gives 0 and "0/1/2025".
            startDate = vmonthValue + "/1/" + StartYear;

            EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
            EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
            vmonthValue = MonthValue(EndMonth);
            // The end day is the last day of the end month. For example, March 2025 gives
            // "3/31/2025".
            endDate = vmonthValue + "/" + (vmonthValue >= 1 && vmonthValue <= 12 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;

            // A level of "0" is passed to the data call as null.
            if (LevelId == "0")
            {
                LevelId = null;
            }

            // The placeholder text from the dropdown is turned into "All" so the data call gets a
            // real status value.
            if (Status == "-Select Status-")
            {
                Status = "All";
            }

            if (From_Date == string.Empty)
            {
                From_Date = startDate;
            }

            if (To_Date == string.Empty)
            {
                To_Date = endDate;
            }

            BindManualEntrySanctionDetails();

            // Hides the button for the status already being shown, so a record cannot be set to
            // the status it already has; the "Approved" view also hides Forwarded, and "All" keeps
            // every button.
            switch (Status)
            {
                case "Pending":
                    btnPending.Visible = false;
                    break;
                case "Approved":
                    btnApproved.Visible = false;
                    btnForwarded.Visible = false;
                    break;
                case "Forwarded":
                    btnForwarded.Visible = false;
                    break;
                case "Rejected":
                    btnReject.Visible = false;
                    break;

            }



        }
        // This runs after the first-load binding, so on the first load the header checkbox restore
        // inside BindManualEntrySanctionDetails is skipped; on postbacks it starts as true.
        checkRecordExists = true;
    }

    /// <summary>
    /// Returns the LevelID of the first parent-level row for the given level, or 0 when the DataSet
    /// is null or its first table has no rows; the first call is made on the same instance and its
    /// return value is not used.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {
        org_levelsEventData objlevel = new org_levelsEventData();
        objlevel.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet ds = new DataSet();
        ds = objlevel.GetOrgParentLevels();
        int parentCompanyID = 0;
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {

                parentCompanyID = Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"].ToString());

            }
        }
        return parentCompanyID;
    }

    /// <summary>
    /// Returns "ApprovalRequired", "ApprovalNotRequired", "NotDefined" or an empty string. When the
    /// license check with code 228 gives 1, the first settings row is read for the column named by
    /// strModule. For example, a "ManualEntry" value of false gives "ApprovalNotRequired", and a
    /// table with no rows gives "NotDefined". Any other license result means approval is required.
    /// The named column must exist and hold a value Convert.ToBoolean accepts.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {

        string status = string.Empty;

        int k = 0;
        k = objcls_Common.CheckPageExistsInLicense(228);
        if (k == 1)
        {
            DataSet dsStatus = new DataSet();
            ShiftEvenData objEvendata = new ShiftEvenData();
            dsStatus = objEvendata.SelectApprovalSettings(intCompanyId);

            if (dsStatus != null)
            {
                if (dsStatus.Tables.Count > 0)
                {
                    if (dsStatus.Tables[0].Rows.Count > 0)
                    {

                        if (Convert.ToBoolean(dsStatus.Tables[0].Rows[0][strModule]) == false)
                        {
                            status = "ApprovalNotRequired";
                        }
                        else
                        {
                            status = "ApprovalRequired";
                        }

                    }
                    else
                    {
                        status = "NotDefined";
                    }
                }
            }

        }

        else
        {
            status = "ApprovalRequired";
        }

        return status;
    }

    #region UserDefinedFunctions

    /// <summary>
    /// The row count and the table are stored in session in both branches, and every later handler
    /// depends on the stored table. SuperAdmin users, or users whose HasSpecialRights is "True",
    /// use a query that takes the dates as strings. Everyone else has From_Date and To_Date
    /// converted with Convert.ToDateTime, so those values must parse in the current culture.
    /// parentLevelId must fit in an Int16.
    /// </summary>
    public void BindManualEntrySanctionDetails()
    {

        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            dtManualEntrySanctionView = objManualEntryEventData.GetManualEntrySanctionDetailsForSuperAdmin(Convert.ToInt32(Session["EmpAutoId"]), this.LevelId, Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, strSwipeCard, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
        }
        else
        {
            dtManualEntrySanctionView = objManualEntryEventData.GetManualEntrySanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), this.LevelId, Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCard, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
        }

        if (dtManualEntrySanctionView.Rows.Count > 0)
        {
            gdManualEntrySanctionView.DataSource = dtManualEntrySanctionView;
            gdManualEntrySanctionView.DataBind();
        }
        else
        {
            // An empty table is still bound so the grid renders its empty view; the action buttons
            // and remarks are hidden because there is nothing to act on.
            gdManualEntrySanctionView.DataSource = dtManualEntrySanctionView;
            gdManualEntrySanctionView.DataBind();
            btnApproved.Visible = false;
            btnForwarded.Visible = false;
            btnPending.Visible = false;
            btnReject.Visible = false;
            lblRemarks.Visible = false;
            txtRemarks.Visible = false;
            checkRecordExists = false;
        }

        if (checkRecordExists)
        {
            CheckBox chk_Bx = new CheckBox();
            chk_Bx = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
            // Restores the header "select all" state from session; Session["SelectAllStatus"] must
            // already be set here, since ToString is called on it directly.
            chk_Bx.Checked = Convert.ToBoolean(Session["SelectAllStatus"].ToString());
        }

    }

    /// <summary>
    /// Maps an English month name, matched case-sensitively, to 1 to 12, for example "March" to 3;
    /// any other text gives 0.
    /// </summary>
    public int MonthValue(string monthName)
    {
        int monthValue = 0;
        switch (monthName)
        {
            case "January":
                monthValue = 1;
                break;
            case "February":
                monthValue = 2;
                break;
            case "March":
                monthValue = 3;
                break;
            case "April":
                monthValue = 4;
                break;
            case "May":
                monthValue = 5;
                break;
            case "June":
                monthValue = 6;
                break;
            case "July":
                monthValue = 7;
                break;
            case "August":
                monthValue = 8;
                break;
            case "September":
                monthValue = 9;
                break;
            case "October":
                monthValue = 10;
                break;
            case "November":
                monthValue = 11;
                break;
            case "December":
                monthValue = 12;
                break;
            default:
                monthValue = 0;
                break;

        }
        return monthValue;
    }
    #endregion

    /// <summary>
    /// Two non-breaking spaces are put in front of each button label. The column indexes must match
    /// the grid markup, and columns 0 and 1 keep their markup headers.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = rm.GetString("UserGroups_ManualTimeEntrySanction", ci);

        btnPending.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Pending", ci);
        btnApproved.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Approved", ci);
        btnForwarded.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Forwarded", ci);
        btnReject.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Reject", ci);
        lblRemarks.Text = rm.GetString("email_Remarks", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        gdManualEntrySanctionView.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        gdManualEntrySanctionView.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        gdManualEntrySanctionView.Columns[4].HeaderText = rm.GetString("ManualTimeEntry_ManualTimeEntryDate", ci);
        gdManualEntrySanctionView.Columns[5].HeaderText = rm.GetString("ManualTimeEntrySanction_InEntry", ci);
        gdManualEntrySanctionView.Columns[6].HeaderText = rm.GetString("ManualTimeEntrySanction_OutEntry", ci);
        gdManualEntrySanctionView.Columns[7].HeaderText = rm.GetString("email_Reason", ci);
        gdManualEntrySanctionView.Columns[8].HeaderText = rm.GetString("email_Status", ci);
    }

    private void UserRights()
    {
        // The check for view rights uses code 98 and the session user group; an empty first table
        // sends the user to the transactions landing page.
        ds_Checkuser = objCheckUser.checkRights(98, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// The Status parameter hides the Status field inside this method. The session table must still
    /// be set, which is not the case after Back or after a successful save has cleared it. An empty
    /// table leaves CheckGrid false, so the caller shows the select-a-record alert.
    /// </summary>
    protected void UpdatedManualTimeEntryStatus(string Status)
    {
        string userName = string.Empty;
        string remarks = string.Empty;

        System.Data.DataTable Dt = new System.Data.DataTable();
        Dt = (System.Data.DataTable)Session["DataManualEntrySanction"];
        remarks = txtRemarks.Text.Trim();
        intCount = Dt.Rows.Count;
        if (Dt.Rows.Count > 0)
        {
            System.Data.DataTable dtSelect = new System.Data.DataTable();

            // This filter is cleared from the session table's DefaultView once the selection is copied.
            // grv_Check_CheckedChanged sets its own filter and then clears it.
            Dt.DefaultView.RowFilter = "SelectedRecords=1";
            dtSelect = Dt.DefaultView.ToTable();
            Dt.DefaultView.RowFilter = string.Empty;

            if (dtSelect.Rows.Count > 0)
            {
                CheckGrid = true;
                // The display columns and the selection flag are removed so that only the
                // remaining columns of the ticked rows are written to the XML.
                dtSelect.Columns.Remove("name");
                dtSelect.Columns.Remove("Employee_Code_Id");
                dtSelect.Columns.Remove("Employee_FirstName");
                dtSelect.Columns.Remove("ManualTimeEntry_Date");
                dtSelect.Columns.Remove("InDateTime");
                dtSelect.Columns.Remove("OutDateTime");
                dtSelect.Columns.Remove("ManualTimeEntry_Status");
                dtSelect.Columns.Remove("ManualTimeEntry_Reason");
                dtSelect.Columns.Remove("SelectedRecords");

                StringWriter sw = new StringWriter();
                // WriteXml on a StringWriter produces the rows of the copied table as an XML
                // string, which is passed to the update call together with the status, the trimmed
                // remarks and the session EmpAutoId.
                dtSelect.WriteXml(sw);

                DataSet objData = new DataSet();
                objData = objManualEntryEventData.UpdateManualTimeEntrySanction_Group(Status, remarks, Convert.ToInt32(Session["EmpAutoId"]), sw.ToString());

                // The first result row carries UpdateCount and ProcessedDataCount. For example,
                // UpdateCount 3 with ProcessedDataCount 1 shows the already-processed message and
                // then the saved alert before going back to the list page. UpdateCount 0 with
                // ProcessedDataCount 1 only alerts and reloads. When both counts are 0, nothing is
                // shown.
                if (objData.Tables[0].Rows.Count > 0)
                {
                    statusProcess = true;

                    if (Convert.ToInt16(objData.Tables[0].Rows[0]["UpdateCount"]) > 0)
                    {
                        if (Convert.ToInt16(objData.Tables[0].Rows[0]["ProcessedDataCount"]) > 0)
                        {
                            Message(rm.GetString("Msg_TheRecordhasbeenalreadyprocessedCannotModifytheStatus", ci));
                            // Clearing the session table before navigating back makes the list
                            // page start from fresh data on the next visit.
                            Session["DataManualEntrySanction"] = null;

                            string constrant1 = "<script language=\"javascript\">";
                            constrant1 = constrant1 + "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');" +
                            "location.replace('TA_UI_Transactions_ManualTimeEntrySanction.aspx');";
                            constrant1 = constrant1 + "</script>";
                            // This uses the key "alert", while Message uses "setScript", so both
                            // scripts are emitted and the processed notice appears before the
                            // saved alert.
                            Page.RegisterStartupScript("alert", constrant1);
                        }
                        else
                        {
                            Session["DataManualEntrySanction"] = null;

                            string constrant2 = "<script language=\"javascript\">";
                            constrant2 = constrant2 + "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');" +
                            "location.replace('TA_UI_Transactions_ManualTimeEntrySanction.aspx');";
                            constrant2 = constrant2 + "</script>";
                            Page.RegisterStartupScript("alert", constrant2);
                        }
                    }
                    else
                    {
                        if (Convert.ToInt16(objData.Tables[0].Rows[0]["ProcessedDataCount"]) > 0)
                        {
                            Message2(rm.GetString("Msg_TheRecordhasbeenalreadyprocessedCannotModifytheStatus", ci));
                        }
                    }

                }
            }
        }
    }


    #region UserDefinedFunction

    #region Empty grid Text


    /// <summary>
    /// The sender must be a Label; its text is set to the localized no-records message.
    /// </summary>
    public void GetEmptyText(object sender, System.EventArgs e)
    {

        System.Web.UI.WebControls.Label lblSender = (System.Web.UI.WebControls.Label)sender;
        lblSender.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    #endregion

    #endregion


    #region GRID EVENTS

    protected void gdManualEntrySanctionView_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string DateFormat = string.Empty;
            string TimeFormat = Convert.ToString(Session["ITimeFormat"]);

            // The session time format "%H:%M" selects 24-hour output, and any other value selects
            // 12-hour output with AM/PM; for example, "2:05:00 PM" is shown as "14:05:00" in
            // 24-hour mode.
            if (TimeFormat == "%H:%M")
            {
                DateFormat = "HH:mm:ss";
            }
            else
            {
                DateFormat = "hh:mm:ss tt";
            }

            // A table cell is not a naming container, so FindControl here searches the whole row;
            // the date label must exist and hold parseable text, as neither is checked.
            Label lblManualTimeEntryDate = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryDate");

            lblManualTimeEntryDate.Text = Convert.ToDateTime(lblManualTimeEntryDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());

            Label lblInEntry = (Label)e.Row.Cells[1].FindControl("lblInEntry");
            if (lblInEntry != null)
            {
                if (lblInEntry.Text != string.Empty && lblInEntry.Text != null)
                {
                    // This expects "date time AM/PM" text split on single spaces, e.g. "5/3/2024
                    // 9:15:00 AM". The last two parts are read as the time and AM/PM.
                    string[] split = lblInEntry.Text.Split(" ".ToCharArray());
                    // With two or fewer parts the text is left as it is; otherwise the first part
                    // is reformatted with the session date format and the last two parts with the
                    // chosen time format.
                    if (split.Length > 2)
                    {
                        string SubString = split[split.Length - 2].ToString() + " " + split[split.Length - 1].ToString();
                        lblInEntry.Text = Convert.ToDateTime(split[0]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(SubString).ToString(DateFormat); ;
                    }
                }
            }

            Label lblOutEntry = (Label)e.Row.Cells[1].FindControl("lblOutEntry");
            if (lblOutEntry != null)
            {
                if (lblOutEntry.Text != string.Empty && lblOutEntry.Text != null)
                {
                    // Same reformatting as the in-entry label, applied to the out-entry text.
                    string[] split = lblOutEntry.Text.Split(" ".ToCharArray());
                    if (split.Length > 2)
                    {
                        string SubString = split[split.Length - 2].ToString() + " " + split[split.Length - 1].ToString();
                        lblOutEntry.Text = Convert.ToDateTime(split[0]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(SubString).ToString(DateFormat); ;
                    }
                }
            }

            Label lblManualTimeEntryStatus = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryStatus");
            if (lblManualTimeEntryStatus != null)
            {
                // Only the four known status values are replaced with localized button texts; any
                // other value is shown unchanged.
                switch (Convert.ToString(lblManualTimeEntryStatus.Text))
                {
                    case "Approved":
                        lblManualTimeEntryStatus.Text = rm.GetString("btn_Approved", ci);
                        break;
                    case "Forwarded":
                        lblManualTimeEntryStatus.Text = rm.GetString("btn_Forwarded", ci);
                        break;
                    case "Pending":
                        lblManualTimeEntryStatus.Text = rm.GetString("btn_Pending", ci);
                        break;
                    case "Rejected":
                        lblManualTimeEntryStatus.Text = rm.GetString("btn_Reject", ci);
                        break;
                }
            }
            Label lblManualTimeEntryReason = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryReason");
            // Only the exact text "Discrepancy Entry", after trimming, is replaced with its
            // localized form.
            if (lblManualTimeEntryReason != null && lblManualTimeEntryReason.Text.Trim() == "Discrepancy Entry")
            {
                lblManualTimeEntryReason.Text = rm.GetString("Discrepancy_Entry", ci);
            }




        }

    }

    /// <summary>
    /// Rebinding from the session table keeps the ticks made on other pages, since they live in its
    /// SelectedRecords column. Convert.ToBoolean on the object gives false when SelectAllStatus is
    /// not set, unlike the ToString call in BindManualEntrySanctionDetails.
    /// </summary>
    protected void gdManualEntrySanctionView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

        gdManualEntrySanctionView.PageIndex = e.NewPageIndex;

        DataTable Dt = new DataTable();

        Dt = (DataTable)Session["DataManualEntrySanction"];
        gdManualEntrySanctionView.DataSource = Dt;
        gdManualEntrySanctionView.DataBind();


        CheckBox chk_Bx = new CheckBox();
        chk_Bx = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
        chk_Bx.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);

    }
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        Label lblGetId = new Label();

        // The checkbox and the lblManualTimeEntryId label share the row as naming container, so
        // the lookup finds that row's ID; the ID is put straight into the Select expression and
        // must be numeric text.
        lblGetId.Text = ((System.Web.UI.WebControls.Label)((System.Web.UI.WebControls.CheckBox)sender).FindControl("lblManualTimeEntryId")).Text.ToString();
        System.Data.DataTable dtGet = new System.Data.DataTable();

        dtGet = (DataTable)Session["DataManualEntrySanction"];

        System.Data.DataRow[] userRow = dtGet.Select("ManualTimeEntry_Id = " + lblGetId.Text);

        if (userRow.Length > 0)
        {
            if (((System.Web.UI.WebControls.CheckBox)sender).Checked)
            {
                userRow[0]["SelectedRecords"] = "1";
            }
            else
            {
                userRow[0]["SelectedRecords"] = "0";
            }
        }

        // Counts the unticked rows across the whole table, not just the current page; for example,
        // with 5 rows of which 4 are ticked, ticking the fifth gives a count of 0 and checks the
        // header box.
        dtGet.DefaultView.RowFilter = "SelectedRecords=0";
        int count = dtGet.DefaultView.ToTable().Rows.Count;

        dtGet.DefaultView.RowFilter = string.Empty;
        CheckBox chk_Bx = new CheckBox();

        chk_Bx = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");

        if (count == 0)
        {
            chk_Bx.Checked = true;
        }
        else
        {
            chk_Bx.Checked = false;
        }

        Session["SelectAllStatus"] = chk_Bx.Checked;
        // The same table instance is written back, so the SelectedRecords change persists for
        // paging and for the status update.
        Session["DataManualEntrySanction"] = dtGet;

    }
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            DataTable Dt = new DataTable();

            Dt = (DataTable)Session["DataManualEntrySanction"];

            // Every row on every page is set, not only the visible ones, so the status buttons act
            // on all loaded records.
            foreach (DataRow _dr in Dt.Rows)
            {
                if (((System.Web.UI.WebControls.CheckBox)sender).Checked)
                {
                    _dr["SelectedRecords"] = "1";
                }
                else
                {
                    _dr["SelectedRecords"] = "0";
                }
            }


            DataTable _dt = new DataTable();
            // The grid is bound to a copy while the session keeps the original table that was just
            // changed.
            _dt = Dt.Copy();

            DataSet _ds = new DataSet();
            _ds.Tables.Add(_dt);

            gdManualEntrySanctionView.DataSource = _ds.Tables[0];
            gdManualEntrySanctionView.DataBind();

            Session["DataManualEntrySanction"] = Dt;

            CheckBox chk_Bx = new CheckBox();

            chk_Bx = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
            if (((System.Web.UI.WebControls.CheckBox)sender).Checked)
            {
                chk_Bx.Checked = true;
            }
            else
            {
                chk_Bx.Checked = false;
            }
            Session["SelectAllStatus"] = chk_Bx.Checked;

        }
        catch (Exception ex)
        {
            throw ex;
        }


    }

    #endregion DATAGRID EVENTS

    #region
    /// <summary>
    /// Clears the session table before redirecting, so the list page and later visits do not reuse
    /// stale selections.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Session["DataManualEntrySanction"] = null;
        Response.Redirect("TA_UI_Transactions_ManualTimeEntrySanction.aspx");
    }


    /// <summary>
    /// The four status buttons share this pattern: update first, then alert if no ticked row was
    /// found.
    /// </summary>
    protected void btn_Pending_Click(object sender, EventArgs e)
    {
        UpdatedManualTimeEntryStatus("Pending");

        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
        }
    }

    protected void btn_Approved_Click(object sender, EventArgs e)
    {
        UpdatedManualTimeEntryStatus("Approved");

        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
        }
    }

    protected void btn_Forwarded_Click(object sender, EventArgs e)
    {
        UpdatedManualTimeEntryStatus("Forwarded");

        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
        }
    }

    protected void btn_Reject_Click(object sender, EventArgs e)
    {
        UpdatedManualTimeEntryStatus("Rejected");

        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
        }
    }

    /// <summary>
    /// Unlike btnBack_Click, this redirect leaves Session["DataManualEntrySanction"] in place.
    /// </summary>
    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_ManualTimeEntrySanction.aspx");
    }

    /// <summary>
    /// Message and Message2 register under the same key "setScript", and a startup script already
    /// registered under a key is not replaced, so only the first one registered in a request runs.
    /// </summary>
    private void Message(string messageContent)
    {
        string strScript = "<script language='javascript' type='text/javascript'>";
        strScript = strScript + "alert('" + messageContent + "');";
        strScript = strScript + " </script>";
        Page.RegisterStartupScript("setScript", strScript);
    }

    /// <summary>
    /// After the alert, the script reads the current address, sets it to an empty string and then
    /// back to the saved value, which reloads the page.
    /// </summary>
    private void Message2(string messageContent)
    {
        string strScript = "<script language='javascript' type='text/javascript'>";
        strScript = strScript + "alert('" + messageContent + "');";
        strScript = strScript + "var url = window.location.href;";
        strScript = strScript + "window.location.href='';";
        strScript = strScript + "window.location.href=url;";

        strScript = strScript + " </script>";
        Page.RegisterStartupScript("setScript", strScript);
    }

    bool statusProcess = false;
    /// <summary>
    /// Set to true at the end of every Page_Load and to false when binding finds no rows; it gates
    /// the header checkbox restore.
    /// </summary>
    bool checkRecordExists = false;
    int intCount = 0;
    int EmployeeCategory = 0;
    int EmployeeType = 0;
    string endDate;
    string gstrDateFormat;



    /// <summary>
    /// Comes from getNodes on every request, and "0" is turned into null on the first load only.
    /// </summary>
    string LevelId;
    string Status;
    string From_Date;
    string To_Date;
    string StartMonth;
    string EndMonth;
    string StartYear;
    string EndYear;
    string EmployeeID;
    string EmployeeName;


    #endregion OTHER EVENTS



}
