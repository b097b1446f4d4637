/*
 * Lists shift requisitions in a popup and lets the user tick rows and set them to Pending,
 * Approved, Forwarded or Rejected. On first load Page_Load checks the license, the user's view
 * rights and the company's approval settings, fills missing dates from the active year settings,
 * and calls BindManualEntrySanctionDetails, which fetches the rows and caches the table in
 * Session["DataManualEntrySanction"]. Later postbacks do not query again: paging, the row and
 * header checkboxes and the status buttons all read and write that cached table, whose
 * SelectedRecords column carries the ticks between requests, while Session["SelectAllStatus"]
 * holds the header checkbox state. Each status button passes the ticked rows to
 * UpdatedManualTimeEntryStatus and then reads the CheckGrid field to learn whether anything was
 * ticked.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using BusinessAccessLayer;

/// <summary>
/// Each request builds a new instance, so every field below starts from its default value; only
/// Session carries the row table and the tick state from one request to the next.
/// </summary>
public class Transactions_PopUpShiftRequisitionApproval : Base.BasePage
{
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// This instance only reads rows in BindManualEntrySanctionDetails; objShiftRequisition, of the
    /// same type, only writes status updates.
    /// </summary>
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    ManualEntryEventData objShiftRequisition = new ManualEntryEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();
    DataTable dtManualEntrySanctionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    DataSet ds_Checkuser = new DataSet();
    string strSwipeCard = "";
    int vmonthValue;
    string startDate;
    /// <summary>
    /// Set true by UpdatedManualTimeEntryStatus when at least one ticked row exists; the status
    /// button handlers read it right after that call in the same request, so it never needs
    /// resetting.
    /// </summary>
    bool CheckGrid;
    bool statusProcess;
    /// <summary>
    /// Guards the header checkbox restore in BindManualEntrySanctionDetails; Page_Load sets it true
    /// only at its very end.
    /// </summary>
    bool checkRecordExists;
    int intCount;
    int EmployeeCategory;
    int EmployeeType;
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
    string EmployeeID;
    string EmployeeName;

    protected Label lbl_Header;
    protected SiteMapPath site;
    protected GridView gdManualEntrySanctionView;
    protected HtmlGenericControl Div1;
    protected Label lblRemarks;
    protected TextBox txtRemarks;
    protected LinkButton btnPending;
    protected LinkButton btnApproved;
    protected LinkButton btnForwarded;
    protected LinkButton btnReject;
    protected LinkButton btn_Back;
    protected Label lblApprovalStatus;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        int intLicenseModule;

        // A result of 0 closes the parent window's Bootstrap modal and stops, before rm and ci are
        // set, so nothing below runs for an unlicensed page.
        intLicenseModule = objcls_Common.CheckPageExistsInLicense(98);
        if (intLicenseModule == 0)
        {
            string strAlertMessage;
            strAlertMessage = "";
            strAlertMessage = strAlertMessage + "<script language='javascript'>";
            strAlertMessage = strAlertMessage + "parent.$('#myModal').modal('hide');</script>";
            Page.RegisterStartupScript("AlertManualApproval", strAlertMessage);
            return;
        }
        String iLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes from the session language and is loaded from the
        // App_GlobalResources assembly; rm and ci are used by every handler, which relies on
        // Page_Load setting them on every request, postbacks included.
        rm = new ResourceManager(iLanguage, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        objcls_Common.menu("ShiftTransaction", "28");


        // First load only: the rights check, localized texts and client alert texts are set once
        // and kept by view state afterwards.
        if (!IsPostBack)
        {
            UserRights();
            LoadStrings(ci);
            String strAlertMessages;
            strAlertMessages = "";
            strAlertMessages = strAlertMessages + "<script language='javascript'>";
            // Hands localized alert texts to the client functions MaxLengthh and
            // SetAlertMessages_DeleteRestore by building their calls as script text.
            strAlertMessages = strAlertMessages + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strAlertMessages = strAlertMessages + "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" +
                              rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" +
                              rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" +
                              rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strAlertMessages = strAlertMessages + "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strAlertMessages);
        }

        // Filters are read from the query string on every request, so postback handlers work with
        // the same values the popup was opened with.
        Status = Convert.ToString(Request.QueryString["Status"]);
        From_Date = Convert.ToString(Request.QueryString["FromDate"]);
        To_Date = Convert.ToString(Request.QueryString["ToDate"]);
        EmployeeID = Convert.ToString(Request.QueryString["EmpId"]);
        EmployeeName = Convert.ToString(Request.QueryString["EmpName"]);
        // EmpCategory and EmpType must be present and numeric: a missing one throws on ToString()
        // and a non-numeric one throws in Convert.ToInt32.
        EmployeeCategory = Convert.ToInt32(Request.QueryString["EmpCategory"].ToString());
        EmployeeType = Convert.ToInt32(Request.QueryString["EmpType"].ToString());
        strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
        LevelId = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Non-empty dates are converted from the session date format; empty ones are filled from
        // the year settings further down.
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
            string ApprovalStatus = string.Empty;
            string ApprovalModule = string.Empty;
            string strAlertMessage;
            strAlertMessage = "";
            strAlertMessage = strAlertMessage + "<script language='javascript'>";
            bool iStatus = true;
            ApprovalModule = "ShiftRequisition";
            // A missing or zero parentLevelId means no company is selected, so the user is alerted
            // and the modal is closed without binding the grid.
            if (Session["parentLevelId"] == null)
                iStatus = false;
            else
                if (Convert.ToInt32(Session["parentLevelId"]) == 0)
                    iStatus = false;
            if (iStatus == false)
            {
                Div1.Visible = false;
                strAlertMessage = strAlertMessage + "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');parent.$('#myModal').modal('hide');";
                strAlertMessage = strAlertMessage + "</script>";
                Page.RegisterStartupScript("AlertManualApproval", strAlertMessage);
                return;
            }
            // The approval settings are looked up for the top-level parent of the selected level,
            // not for the level itself.
            int iCompanyId = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));

            ApprovalStatus = GetApprovalStatus(iCompanyId, ApprovalModule);
            // Only the two blocking outcomes are handled here; "ApprovalRequired" and the empty
            // string GetApprovalStatus returns for a null or table-less result both fall through
            // to binding.
            switch (ApprovalStatus)
            {

                case "ApprovalNotRequired":
                    ApprovalStatus = rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci);
                    strAlertMessage = strAlertMessage + "alert('" + ApprovalStatus + "');parent.$('#myModal').modal('hide');";
                    strAlertMessage = strAlertMessage + "</script>";
                    Div1.Visible = false;
                    Page.RegisterStartupScript("AlertManualApproval", strAlertMessage);
                    return;
                case "NotDefined":
                    ApprovalStatus = rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci);
                    strAlertMessage = strAlertMessage + "alert('" + ApprovalStatus + "');parent.$('#myModal').modal('hide');";
                    strAlertMessage = strAlertMessage + "</script>";
                    Div1.Visible = false;
                    Page.RegisterStartupScript("AlertManualApproval", strAlertMessage);
                    return;
            }
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
            // Without an active year row there is no default date range, so the page returns with
            // the grid left unbound.
            if (dsYearSetting.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
            StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
            vmonthValue = MonthValue(StartMonth);
            // A StartMonth of "April" gives month 4, so startDate reads "4/1/" followed by
            // StartYear, month first.
            startDate = vmonthValue.ToString() + "/1" + "/" + StartYear;
            EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
            EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
            vmonthValue = MonthValue(EndMonth);
            // The last day comes from DaysInMonth: EndMonth "March" gives 3 and 31 days, so
            // endDate reads "3/31/" followed by EndYear. An unknown month name yields 0, which
            // DaysInMonth rejects by throwing.
            endDate = vmonthValue.ToString() + "/" + DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) + "/" + EndYear;

            // A level of "0" is sent to the query as null rather than as the string "0".
            if (LevelId == "0")
            {
                LevelId = null;
            }

            // The unselected placeholder from the calling page is sent to the query as "All".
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

            // Binding has to follow the defaulting above, because both query paths use From_Date
            // and To_Date.
            BindManualEntrySanctionDetails();

            // The button for the status being viewed is hidden, since setting rows to their own
            // status would change nothing; viewing Approved also hides Forwarded.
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
        // This runs after the first-load bind, so during that bind the field still holds its
        // default false and the header checkbox restore inside BindManualEntrySanctionDetails is
        // skipped.
        checkRecordExists = true;
    }



    /// <summary>
    /// The first call takes the level ID and its result is ignored; the second call takes no
    /// argument, so the ID reaches it only through the same objEmployeeTransfer instance, and the
    /// calls must stay in this order.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {
        org_levelsEventData objEmployeeTransfer = new org_levelsEventData();
        objEmployeeTransfer.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet ds = new DataSet();
        ds = objEmployeeTransfer.GetOrgParentLevels();
        int iParentLevelID = 0;
        // Returns the LevelID of the first row, or 0 when the DataSet is null or its first table
        // is empty.
        if ((ds != null) && (ds.Tables[0].Rows.Count > 0))
        {
            iParentLevelID = Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"].ToString());
        }
        return iParentLevelID;
    }


    /// <summary>
    /// Returns "ApprovalRequired" without reading settings when the license check returns anything
    /// but 1. Otherwise the first settings row decides: a false value in the column named by
    /// strModule gives "ApprovalNotRequired", true gives "ApprovalRequired", no rows gives
    /// "NotDefined", and a null or table-less DataSet leaves the empty string.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        int intLicenseModule;
        string Flag;

        intLicenseModule = objcls_Common.CheckPageExistsInLicense(228);
        Flag = string.Empty;

        if (intLicenseModule == 1)
        {
            DataSet objDataSet = new DataSet();
            ShiftEvenData objApprovalSettings = new ShiftEvenData();

            objDataSet = objApprovalSettings.SelectApprovalSettings(intCompanyId);

            if ((objDataSet != null) && (objDataSet.Tables.Count > 0))
            {
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    // strModule is used as a column name, so the settings table must have a column
                    // with exactly that name; a DBNull value there makes Convert.ToBoolean throw.
                    if (Convert.ToBoolean(objDataSet.Tables[0].Rows[0][strModule]) == false)
                        Flag = "ApprovalNotRequired";
                    else
                        Flag = "ApprovalRequired";
                }
                else
                    Flag = "NotDefined";
            }
        }
        else
            Flag = "ApprovalRequired";

        return Flag;
    }




    public void BindManualEntrySanctionDetails()
    {
        // Super admins and users whose HasSpecialRights is "True" go through
        // ShiftRequisitionApprovalGet with the dates as strings; everyone else goes through
        // GetManualEntrySanctionDetails with parsed dates and the swipe card filter.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin" || Convert.ToString(Session["HasSpecialRights"]) == "True")
        {
            int intAutoId = Convert.ToInt32(Session["EmpAutoId"]);
            int intEmployeeList = Convert.ToInt32(EmployeeType);
            string strGroupName = Convert.ToString(Session["UserGroupName"]);
            // parentLevelId is narrowed to Int16 in both calls, so a level ID above 32767 throws
            // an OverflowException.
            int parentLevelId = Convert.ToInt16(Session["parentLevelId"]);
            dtManualEntrySanctionView = objManualEntryEventData.ShiftRequisitionApprovalGet(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status,
                 EmployeeID, EmployeeName, Convert.ToInt32(EmployeeCategory), Convert.ToInt32(EmployeeType), From_Date, To_Date, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
            // The cached table is the only source for paging, ticking and updating on later
            // postbacks, so it must carry the ShiftRequisitionID, RequisitionDate and
            // SelectedRecords columns.
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
        }
        else
        {
            // Convert.ToDateTime parses with the current thread culture, so the month-first
            // default dates built in Page_Load only parse as intended under a culture that reads
            // month first.
            dtManualEntrySanctionView = objManualEntryEventData.GetManualEntrySanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status,
             EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, Convert.ToDateTime(From_Date), Convert.ToDateTime(To_Date), strSwipeCard
            , Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]));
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
            // The empty table is still bound so the grid renders its empty state instead of
            // keeping stale rows.
            gdManualEntrySanctionView.DataSource = dtManualEntrySanctionView;
            gdManualEntrySanctionView.DataBind();
            // With nothing listed, the action buttons and remarks box are hidden, and the header
            // checkbox restore below is skipped, since it needs a header row.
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
            CheckBox checkAll = new CheckBox();
            // DataBind recreates the header row, so the checkall box has to be found again and its
            // state taken back from Session["SelectAllStatus"].
            checkAll = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
            checkAll.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
        }
    }
    /// <summary>
    /// Matches exact, case-sensitive English month names, as stored in the year settings; any other
    /// text returns 0.
    /// </summary>
    public int MonthValue(string monthName)
    {
        int vmonthValue = 0;
        switch (monthName)
        {
            case "January":
                vmonthValue = 1;
                break;
            case "February":
                vmonthValue = 2;
                break;
            case "March":
                vmonthValue = 3;
                break;
            case "April":
                vmonthValue = 4;
                break;
            case "May":
                vmonthValue = 5;
                break;
            case "June":
                vmonthValue = 6;
                break;
            case "July":
                vmonthValue = 7;
                break;
            case "August":
                vmonthValue = 8;
                break;
            case "September":
                vmonthValue = 9;
                break;
            case "October":
                vmonthValue = 10;
                break;
            case "November":
                vmonthValue = 11;
                break;
            case "December":
                vmonthValue = 12;
                break;
            default:
                vmonthValue = 0;
                break;
        }
        return vmonthValue;
    }

    /// <summary>
    /// The page header is fixed English text while the other captions come from resources; each
    /// button caption is prefixed with two non-breaking spaces.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lbl_Header.Text = "Shift Requisition Approval";
        btnPending.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Pending", ci);
        btnApproved.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Approved", ci);
        btnForwarded.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Forwarded", ci);
        btnReject.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Reject", ci);
        lblRemarks.Text = rm.GetString("email_Remarks", ci);
        btn_Back.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);
        ////headers for gridview
        gdManualEntrySanctionView.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        // Columns are addressed by position, so reordering the grid's columns in the markup would
        // put these headers on the wrong columns.
        gdManualEntrySanctionView.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        gdManualEntrySanctionView.Columns[4].HeaderText = "Shift Month";
        gdManualEntrySanctionView.Columns[5].HeaderText = rm.GetString("email_Status", ci);
    }
    /// <summary>
    /// No row for view rights on this page sends the user to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(98, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            // Response.Redirect with only a URL ends the response, so the rest of Page_Load does
            // not run for a user without rights.
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// Requires Session["DataManualEntrySanction"] to hold the table, since a null there throws on
    /// Rows. Only rows whose SelectedRecords is 1 are updated, one call per row; Approved passes
    /// Tag 1 and the other statuses pass 0.
    /// </summary>
    protected void UpdatedManualTimeEntryStatus(string Status, int Tag)
    {
        string gstrCheckGrid = string.Empty;
        string gstrApproveStatus = string.Empty;
        DataTable DataTable = new DataTable();
        DataTable = (DataTable)Session["DataManualEntrySanction"];
        string txtRemarksValue = txtRemarks.Text.Trim();
        intCount = DataTable.Rows.Count;
        if (DataTable.Rows.Count > 0)
        {
            DataTable dataTableFilter = new DataTable();
            // The filter is cleared right after copying the ticked rows, because the same
            // DefaultView is filtered again by grv_Check_CheckedChanged and must show all rows in
            // between.
            DataTable.DefaultView.RowFilter = "SelectedRecords=1";
            dataTableFilter = DataTable.DefaultView.ToTable();
            DataTable.DefaultView.RowFilter = string.Empty;
            int iCountItems = 0;

            if (dataTableFilter.Rows.Count > 0)
            {
                CheckGrid = true;
                for (int i = 0; i < dataTableFilter.Rows.Count; i++)
                {
                    int iShiftRequisitionID = Convert.ToInt32(dataTableFilter.Rows[i]["ShiftRequisitionID"].ToString());
                    string iDateFrom = dataTableFilter.Rows[i]["RequisitionDate"].ToString();
                    // RequisitionDate is passed in its string form, as formatted by the current
                    // culture, not as a DateTime.
                    objShiftRequisition.UpdateShiftRequisitionApprovalgrid(iShiftRequisitionID, Status, iDateFrom, Tag);
                    iCountItems += 1;
                }
                // The counter matches the row count whenever the loop completes, so the success
                // alert appears after every non-empty update.
                if (iCountItems == dataTableFilter.Rows.Count)
                {
                    string strAlertMessage;
                    strAlertMessage = "<script language='javascript'>";
                    strAlertMessage = strAlertMessage + "alert('Shift Requisition Approval saved successfully');";
                    strAlertMessage = strAlertMessage + "</script>";
                    Page.RegisterStartupScript("Alert", strAlertMessage);
                }
            }
        }
    }
    /// <summary>
    /// The sender must be a Label; it gets the localized no-records text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label lblEmpty = (Label)sender;
        lblEmpty.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    /// <summary>
    /// Reformats each data row's dates and times to the session formats and swaps known status and
    /// reason values for localized text.
    /// </summary>
    protected void gdManualEntrySanctionView_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string formatTime = string.Empty;
            string strTimeformat = Convert.ToString(Session["ITimeFormat"]);
            // The session stores a strftime-style pattern; "%H:%M" maps to the 24-hour .NET
            // pattern and anything else to the 12-hour pattern with AM/PM.
            if (strTimeformat == "%H:%M")
            {
                formatTime = "HH:mm:ss";
            }
            else
            {
                formatTime = "hh:mm:ss tt";
            }

            // A table cell is not a naming container, so FindControl on Cells[1] searches the
            // whole row and finds these labels whichever cell holds them.
            Label lblManualTimeEntryDate = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryDate");
            lblManualTimeEntryDate.Text = Convert.ToDateTime(lblManualTimeEntryDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
            Label lblInEntry = (Label)e.Row.Cells[1].FindControl("lblInEntry");
            if ((lblInEntry != null) && (lblInEntry.Text != string.Empty) && (lblInEntry.Text != null))
            {
                // The value has to split on single spaces into more than three parts, with the
                // date in part 0 and the time and AM/PM marker in parts 2 and 3; a date, two
                // spaces, then "10:30:00 PM" splits that way, and with the 24-hour format the time
                // shows as "22:30:00". Shorter values are left as they are.
                string[] strDateTime = lblInEntry.Text.Split(" ".ToCharArray());
                if ((strDateTime.Length) > 3)
                {
                    string time = strDateTime[2].ToString() + " " + strDateTime[3].ToString();
                    lblInEntry.Text = Convert.ToDateTime(strDateTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(time).ToString(formatTime);
                }
            }
            Label lblOutEntry = (Label)e.Row.Cells[1].FindControl("lblOutEntry");
            if ((lblOutEntry != null) && (lblOutEntry.Text != string.Empty) && (lblOutEntry.Text != null))
            {
                string[] strDateTime = lblOutEntry.Text.Split(" ".ToCharArray());
                if ((strDateTime.Length) > 3)
                {
                    string time = strDateTime[2].ToString() + " " + strDateTime[3].ToString();
                    lblOutEntry.Text = Convert.ToDateTime(strDateTime[0]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(time).ToString(formatTime);
                }
            }

            // Only the four known statuses are translated; any other text stays as it came from
            // the data.
            Label lblManualTimeEntryStatus = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryStatus");
            if (lblManualTimeEntryStatus != null)
            {
                switch (Convert.ToString(lblManualTimeEntryStatus.Text))
                {
                    case "Approved": lblManualTimeEntryStatus.Text = rm.GetString("btn_Approved", ci);
                        break;
                    case "Forwarded": lblManualTimeEntryStatus.Text = rm.GetString("btn_Forwarded", ci);
                        break;
                    case "Pending": lblManualTimeEntryStatus.Text = rm.GetString("btn_Pending", ci);
                        break;
                    case "Rejected": lblManualTimeEntryStatus.Text = rm.GetString("btn_Reject", ci);
                        break;
                }
            }
            // Only the exact reason "Discrepancy Entry", after trimming, is replaced with its
            // localized text.
            Label lblManualTimeEntryReason = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryReason");
            if (lblManualTimeEntryReason != null && lblManualTimeEntryReason.Text.Trim() == "Discrepancy Entry")
            {
                lblManualTimeEntryReason.Text = rm.GetString("Discrepancy_Entry", ci);
            }

        }
    }
    /// <summary>
    /// Pages are rebound from the cached table, so the ticks stored in SelectedRecords survive a
    /// page change.
    /// </summary>
    protected void gdManualEntrySanctionView_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        gdManualEntrySanctionView.PageIndex = e.NewPageIndex;
        DataTable dataTable = new DataTable();
        dataTable = (DataTable)Session["DataManualEntrySanction"];
        gdManualEntrySanctionView.DataSource = dataTable;
        gdManualEntrySanctionView.DataBind();
        CheckBox checkAll = new CheckBox();
        // The new DataBind recreated the header, so the checkall state is restored from
        // Session["SelectAllStatus"].
        checkAll = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
        checkAll.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
    }
    /// <summary>
    /// Records the tick of one row in the cached table and recomputes the header checkbox from the
    /// whole table, not just the visible page.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chk = (CheckBox)sender;
        Label lblmanualEntryId = new Label();
        // The checkbox's FindControl resolves within its row, so the label read is the ID of the
        // same row; its text must be a number for the Select expression.
        lblmanualEntryId.Text = ((Label)chk.FindControl("lblManualTimeEntryId")).Text.ToString();
        DataTable dataTable = new DataTable();
        dataTable = (DataTable)Session["DataManualEntrySanction"];
        DataRow[] dataRow = dataTable.Select("ShiftRequisitionID = " + "" + lblmanualEntryId.Text + "" + "");
        if (dataRow.Length > 0)
        {
            if (chk.Checked)
            {
                dataRow[0]["SelectedRecords"] = "1";
            }
            else
            {
                dataRow[0]["SelectedRecords"] = "0";
            }
        }
        // The header is ticked only when no row in the table remains unselected: with three rows
        // of which two are already ticked, ticking the third leaves zero rows with SelectedRecords
        // 0.
        dataTable.DefaultView.RowFilter = "SelectedRecords=0";
        int iRowCnt = (dataTable.DefaultView.ToTable()).Rows.Count;
        dataTable.DefaultView.RowFilter = string.Empty;
        CheckBox checkAll = new CheckBox();
        checkAll = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
        if (iRowCnt == 0)
        {
            checkAll.Checked = true;
        }
        else
        {
            checkAll.Checked = false;
        }
        // Both the header state and the updated table are written back so paging and the status
        // buttons see them.
        Session["SelectAllStatus"] = checkAll.Checked;
        Session["DataManualEntrySanction"] = dataTable;
    }
    /// <summary>
    /// Sets SelectedRecords on every cached row, across all pages, then rebinds so the visible row
    /// checkboxes show the new state.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            CheckBox chkAll = (CheckBox)sender;
            DataTable DataTable = new DataTable();
            DataTable = (DataTable)Session["DataManualEntrySanction"];
            foreach (DataRow dr in DataTable.Rows)
            {
                if (chkAll.Checked)
                {
                    dr["SelectedRecords"] = "1";
                }
                else
                {
                    dr["SelectedRecords"] = "0";
                }
            }
            DataTable dataTable = new DataTable();
            // A DataTable can belong to only one DataSet, so a copy is added to the fresh DataSet
            // for binding, while the session keeps the original table.
            dataTable = DataTable.Copy();
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(dataTable);
            gdManualEntrySanctionView.DataSource = dataSet.Tables[0];
            gdManualEntrySanctionView.DataBind();
            Session["DataManualEntrySanction"] = DataTable;
            CheckBox checkAll = new CheckBox();
            // DataBind rebuilt the header, so the new checkall box is set to match the box that
            // raised the event.
            checkAll = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
            if (chkAll.Checked)
            {
                checkAll.Checked = true;
            }
            else
            {
                checkAll.Checked = false;
            }
            Session["SelectAllStatus"] = checkAll.Checked;
        }
        catch (Exception excep)
        {
            throw excep;
        }
    }

    /// <summary>
    /// Clears the cached table before leaving, so a later postback to this page without a new bind
    /// would find no table.
    /// </summary>
    protected void btnBack_Click(Object sender, EventArgs e)
    {
        Session["DataManualEntrySanction"] = null;
        Response.Redirect("Transactions_TA_UI_Transaction_RequisitionApproval.aspx");
    }
    /// <summary>
    /// When nothing is ticked, or the cached table is empty, CheckGrid stays false and the user is
    /// asked to select a record instead of seeing the success alert.
    /// </summary>
    protected void btn_Pending_Click(object sender, EventArgs e)
    {
        UpdatedManualTimeEntryStatus("Pending", 0);
        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
        }
    }
    /// <summary>
    /// The only status sent with Tag 1.
    /// </summary>
    protected void btn_Approved_Click(object sender, EventArgs e)
    {

        UpdatedManualTimeEntryStatus("Approved", 1);
        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
        }
    }
    protected void btn_Forwarded_Click(object sender, EventArgs e)
    {
        UpdatedManualTimeEntryStatus("Forwarded", 0);
        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
        }
    }
    protected void btn_Reject_Click(object sender, EventArgs e)
    {
        UpdatedManualTimeEntryStatus("Rejected", 0);
        if (CheckGrid == false)
        {
            Message(rm.GetString("Alert_SelectAnyRecord", ci));
        }
    }
    /// <summary>
    /// Leaves by a rooted path and, unlike btnBack_Click, keeps the cached table in Session.
    /// </summary>
    protected void btn_Back_Click(object sender, EventArgs e)
    {
        Response.Redirect("/Transactions/TA_UI_Transaction_RequisitionApproval.aspx");
    }

    /// <summary>
    /// All messages use the key "setScript"; a second registration under a key already used in the
    /// same request is ignored, so only the first message shows.
    /// </summary>
    void Message(string messageContent)
    {
        string script;
        script = "<script language='javascript' type='text/javascript'>";
        script = script + "alert('" + messageContent + "');";
        script = script + " </script>";
        this.RegisterStartupScript("setScript", script);
    }
    /// <summary>
    /// After the alert, reassigns window.location.href to the saved URL, which reloads the page
    /// with its query string as a plain GET, so Page_Load runs as a first load and binds the rows
    /// again.
    /// </summary>
    void Message2(string messageContent)
    {
        string script;
        script = "<script language='javascript' type='text/javascript'>";
        script = script + "alert('" + messageContent + "');";
        script = script + "var url = window.location.href;";
        script = script + "window.location.href='';";
        script = script + "window.location.href=url;";
        script = script + " </script>";
        this.RegisterStartupScript("setScript", script);
    }
}
