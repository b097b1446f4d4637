/*
 * Shows a popup list of on-duty entry requests, filtered by employee, category, type, status and
 * date range taken from the query string, and lets the user set the selected entries to Pending,
 * Approved, Forwarded or Rejected. Page_Load checks the license and view rights and reads the
 * filters on every request. On first load only, it confirms that approval applies to the parent
 * company, falls back to the active year's bounds for empty dates, and fills the grid. The loaded
 * rows live in Session["DataManualEntrySanction"], and the check box handlers flip each row's
 * SelectedRecords flag there, so selections survive paging and postbacks. A status button sends
 * the selected rows as XML in one update call, then alerts, reloads the opener and closes the
 * popup; Session["SelectAllStatus"] keeps the header check box in step with the row flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Data;
using ATS_Reports;
using System.Threading;
using System.Globalization;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

public class Transactions_PopUpOnDutyEntryApproval : Base.BasePage
{
    protected Label lblApprovalStatus;
    protected Label lbl_Header;
    protected GridView gdManualEntrySanctionView;
    protected Label lblRemarks;
    protected TextBox txtRemarks;
    protected Button btnPending;
    protected Button btnApproved;
    protected Button btnForwarded;
    protected Button btnReject;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected System.Web.UI.HtmlControls.HtmlForm aspnetForm;

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    ManualEntryEventData objManualEntryEventData = new ManualEntryEventData();
    LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    cls_Common objcls_Common = new cls_Common();
    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// Holds the rows from the last query. Later postbacks read Session["DataManualEntrySanction"]
    /// instead, because this field is rebuilt empty on each request.
    /// </summary>
    DataTable dtManualEntrySanctionView = new DataTable();
    DataSet dsYearSetting = new DataSet();
    DataSet ds_Checkuser = new DataSet();
    string strSwipeCard = "";
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;

    /// <summary>
    /// Reused for both the start month and the end month number while the year bounds are built.
    /// </summary>
    private int vmonthValue;
    private string startDate;
    /// <summary>
    /// Set by UpdatedManualTimeEntryStatus when at least one row is selected; the button handlers
    /// read it straight after that call to decide whether to show the "select a record" alert.
    /// </summary>
    bool CheckGrid = false;
    /// <summary>
    /// Set when the status update returned a result row.
    /// </summary>
    bool statusProcess = false;
    /// <summary>
    /// Read by BindManualEntrySanctionDetails to decide whether the header select-all box is
    /// restored; the empty-result branch there clears it.
    /// </summary>
    bool checkRecordExists = false;
    int intCount;


    private int EmployeeCategory;
    private int EmployeeType;
    private string endDate;
    private string gstrDateFormat;
    /// <summary>
    /// Filter values. Status, dates and employee fields come from the query string, and LevelId
    /// comes from the session level data; all are refilled on every request.
    /// </summary>
    private string LevelId, Status, From_Date, To_Date, StartMonth, EndMonth, StartYear, EndYear, EmployeeID, EmployeeName;


    /// <summary>
    /// Runs in a fixed order: license check, language resources, client alert texts, rights check,
    /// query filters, and then, on first load only, the company approval check and the grid fill.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        int i = 0;
        // A zero result registers a script that only closes the window and stops here, so no
        // resources, rights or data are loaded.
        i = objcls_Common.CheckPageExistsInLicense(248);
        if (i == 0)
        {
            string str1 = "";
            str1 = str1 + "<script language='javascript'>";
            str1 = str1 + "window.close();</script>";
            Page.RegisterStartupScript("AlertManualApproval", str1);
            return;
        }
        // The session's language value is used as the resource base name, so
        // Session_ActiveLanguage must be set before this page is opened.
        rm = new System.Resources.ResourceManager(Session["Session_ActiveLanguage"].ToString(), Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));

        LoadStrings(ci);

        string JavaScript = "";
        JavaScript = JavaScript + "<script language='javascript'>";
        JavaScript = JavaScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        // Hands localized confirmation and selection texts to the page's client-side functions so
        // their browser alerts match the active language.
        JavaScript = JavaScript + "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
        JavaScript = JavaScript + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", JavaScript);


        // UserRights calls Response.Redirect, which ends the request, so a user without the view
        // right never reaches the query-string reads below.
        UserRights();

        // These reads use ToString and Convert.ToInt32 on the raw values, so each key must be
        // present and EmpCategory and EmpType must be whole numbers. SwipeCard goes through
        // Convert.ToString and does not throw when it is missing.
        Status = Request.QueryString["Status"].ToString();
        From_Date = Request.QueryString["FromDate"].ToString();
        To_Date = Request.QueryString["ToDate"].ToString();
        EmployeeID = Request.QueryString["EmpId"].ToString();
        EmployeeName = Request.QueryString["EmpName"].ToString();
        EmployeeCategory = Convert.ToInt32(Request.QueryString["EmpCategory"].ToString());
        EmployeeType = Convert.ToInt32(Request.QueryString["EmpType"].ToString());
        strSwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
        LevelId = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        // Only non-empty dates are converted from the session date format. Empty ones stay empty
        // so the first load can replace them with the year start and end below.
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

            // The approval gate and data load run only on first load; postbacks rely on the grid's
            // view state and the session table.
            string strApprovalSettings = string.Empty;
            string strModuleName = string.Empty;
            string contentdisplay1 = "";
            contentdisplay1 = contentdisplay1 + "<script language='javascript'>";

            // A missing or zero parent level means no company is chosen, so the popup alerts and
            // closes without touching the data.
            bool blCheck = true;
            strModuleName = "Approval";
            if (Session["parentLevelId"] == null)
            {
                blCheck = false;
            }
            else if (Convert.ToInt32(Session["parentLevelId"]) == 0)
            {
                blCheck = false;
            }
            if (blCheck == false)
            {
                Div1.Visible = false;
                contentdisplay1 = contentdisplay1 + "alert('" + rm.GetString("Alert_SelectCompany", ci) + "');window.close();";
                contentdisplay1 = contentdisplay1 + "</script>";
                Page.RegisterStartupScript("AlertManualApproval", contentdisplay1);
                return;
            }
            else
            {

                // The company is found from the session level, and its approval setting for the
                // "Approval" module decides whether the popup may be used.
                int intCompanyId = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));
                strApprovalSettings = GetApprovalStatus(intCompanyId, strModuleName);
                // Only "ApprovalNotRequired" and "NotDefined" stop the page. "ApprovalRequired"
                // and the empty string that GetApprovalStatus returns when no settings table comes
                // back both carry on to the grid fill.
                if (strApprovalSettings == "ApprovalNotRequired")
                {
                    strApprovalSettings = rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci);
                    Div1.Visible = false;
                    contentdisplay1 = contentdisplay1 + "alert('" + strApprovalSettings + "');window.close();";
                    contentdisplay1 = contentdisplay1 + "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", contentdisplay1);
                    return;
                }
                else if (strApprovalSettings == "ApprovalRequired")
                {
                }
                else if (strApprovalSettings == "NotDefined")
                {
                    strApprovalSettings = rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci);
                    Div1.Visible = false;
                    contentdisplay1 = contentdisplay1 + "alert('" + strApprovalSettings + "');window.close();";
                    contentdisplay1 = contentdisplay1 + "</script>";
                    Page.RegisterStartupScript("AlertManualApproval", contentdisplay1);
                    return;
                }
            }

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            // With no active year row the method returns before binding, so the grid stays unbound
            // and the status buttons keep their default visibility.
            dsYearSetting = objYearSettingsEventData.GetActiveYearSettings();
            if (dsYearSetting.Tables[0].Rows.Count > 0)
            {
                StartMonth = dsYearSetting.Tables[0].Rows[0]["StartMonth"].ToString();
                StartYear = dsYearSetting.Tables[0].Rows[0]["StartYear"].ToString();
                vmonthValue = MonthValue(StartMonth);
                // Built as month/1/year, so an April 2024 start gives "4/1/2024".
                startDate = vmonthValue + "/1/" + StartYear;

                EndMonth = dsYearSetting.Tables[0].Rows[0]["EndMonth"].ToString();
                EndYear = dsYearSetting.Tables[0].Rows[0]["EndYear"].ToString();
                vmonthValue = MonthValue(EndMonth);
                // The last day of the end month is used, so with an end month such as June the
                // result is "6/30/2024".
                endDate = vmonthValue + "/" + (vmonthValue > 0 ? DateTime.DaysInMonth(Convert.ToInt32(EndYear), vmonthValue) : 31) + "/" + EndYear;

                // A level of "0" means no level filter and is passed on as null; the status
                // placeholder text becomes "All".
                if (LevelId == "0") { LevelId = null; }
                if (Status == "-Select Status-") { Status = "All"; }
                // Empty dates fall back to the active year's bounds, so an unfiltered request
                // lists the whole year.
                if (From_Date == string.Empty) { From_Date = startDate; }
                if (To_Date == string.Empty) { To_Date = endDate; }

                BindManualEntrySanctionDetails();

                // Hides the button for the status the list is already filtered to. An Approved
                // list also loses Forward, so approved entries can only go back to Pending or be
                // rejected.
                if (Status == "Pending")
                {
                    btnPending.Visible = false;
                }
                else if (Status == "Approved")
                {
                    btnApproved.Visible = false;
                    btnForwarded.Visible = false;
                }
                else if (Status == "Forwarded")
                {
                    btnForwarded.Visible = false;
                }
                else if (Status == "Rejected")
                {
                    btnReject.Visible = false;
                }
            }
            else
            {
                return;
            }
        }
        checkRecordExists = true;
    }
    /// <summary>
    /// Returns the top level ID for the given level, or 0 when no data set or no row comes back.
    /// The level ID is passed only to the first call; the data set read here comes from the second
    /// call on the same object.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {

        org_levelsEventData objorg_levelsEventData = new org_levelsEventData();

        objorg_levelsEventData.GetOrgParentLevels_FromID(iEmployeeLevelID);

        DataSet orgParentLevelId = new DataSet();
        orgParentLevelId = objorg_levelsEventData.GetOrgParentLevels();
        int intParentLevelID = 0;
        if (orgParentLevelId != null)
        {
            if (orgParentLevelId.Tables[0].Rows.Count > 0)
            {
                intParentLevelID = Convert.ToInt32(orgParentLevelId.Tables[0].Rows[0]["LevelID"].ToString());

            }
        }
        return intParentLevelID;
    }
    /// <summary>
    /// Yields one of four results. "ApprovalRequired" comes back when the license check is not 1,
    /// or when the company's setting in the column named by strModule is true.
    /// "ApprovalNotRequired" comes back when that setting is false, and "NotDefined" when the
    /// settings table has no row. An empty string comes back when no data set or no table is
    /// returned.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        int i = 0;
        i = objcls_Common.CheckPageExistsInLicense(228);
        string strResult = string.Empty;
        if (i == 1)
        {
            DataSet dsSettings = new DataSet();
            ShiftEvenData pShiftEvenData = new ShiftEvenData();
            dsSettings = pShiftEvenData.SelectApprovalSettings(intCompanyId);
            if (dsSettings != null)
            {
                if (dsSettings.Tables.Count > 0)
                {
                    if (dsSettings.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToBoolean(dsSettings.Tables[0].Rows[0][strModule]) == false)
                        {
                            strResult = "ApprovalNotRequired";
                        }
                        else
                        {
                            strResult = "ApprovalRequired";
                        }
                    }
                    else
                    {
                        strResult = "NotDefined";
                    }
                }
            }
        }
        else
        {
            strResult = "ApprovalRequired";
        }
        return strResult;
    }
    /// <summary>
    /// Super admins and users with special rights get the query that takes no employee ID; everyone
    /// else is scoped by Session["EmpAutoId"]. Both paths store the rows and their count in session
    /// for the later check box, paging and update handlers.
    /// </summary>
    public void BindManualEntrySanctionDetails()
    {
        if (Session["UserGroupName"].ToString() == "SuperAdmin" || Session["HasSpecialRights"].ToString() == "True")
        {

            dtManualEntrySanctionView = objManualEntryEventData.GetOnDutyEntrySanctionDetailsForSuperAdmin(LevelId, Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, strSwipeCard, Session["UserGroupName"].ToString(), Convert.ToInt16(Session["parentLevelId"]));
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;

        }
        else
        {

            dtManualEntrySanctionView = objManualEntryEventData.GetOnDutySanctionDetails(Convert.ToInt32(Session["EmpAutoId"]), LevelId, Status, EmployeeID, EmployeeName, EmployeeCategory, EmployeeType, From_Date, To_Date, strSwipeCard, Session["UserGroupName"].ToString(), Convert.ToInt16(Session["parentLevelId"]));
            Session["TotalEmployees"] = dtManualEntrySanctionView.Rows.Count;
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
        }

        // The grid is bound in both cases so an empty result still shows its empty-data content.
        // With no rows, the action buttons and remarks box are hidden so no update can be started.
        if (dtManualEntrySanctionView.Rows.Count > 0)
        {
            gdManualEntrySanctionView.DataSource = dtManualEntrySanctionView;
            gdManualEntrySanctionView.DataBind();
        }
        else
        {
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

        // Restores the header select-all box from Session["SelectAllStatus"]. The header row and
        // its "checkall" control must exist, which is why this runs only when rows were found.
        if (checkRecordExists)
        {
            CheckBox chcekAll = new CheckBox();
            chcekAll = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
            chcekAll.Checked = Convert.ToBoolean(Session["SelectAllStatus"].ToString());
        }
    }

    /// <summary>
    /// Matches exact, case-sensitive English month names. Any other text, such as "march" or "Mar",
    /// gives 0.
    /// </summary>
    public int MonthValue(string monthName)
    {
        if (monthName == "January")
        { return 1; }
        if (monthName == "February")
        { return 2; }
        if (monthName == "March")
        { return 3; }
        if (monthName == "April")
        { return 4; }
        if (monthName == "May")
        { return 5; }
        if (monthName == "June")
        { return 6; }
        if (monthName == "July")
        { return 7; }
        if (monthName == "August")
        { return 8; }
        if (monthName == "September")
        { return 9; }
        if (monthName == "October")
        { return 10; }
        if (monthName == "November")
        { return 11; }
        if (monthName == "December")
        { return 12; }
        else
        { return 0; }

    }
    #region "Methods"
    /// <summary>
    /// Header texts are set by fixed column positions 2 to 8, so the grid's column order in the
    /// markup must match these indexes. Columns 0 and 1 keep their markup headers.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {

        lbl_Header.Text = rm.GetString("UserGroups_ManualODEntrySanction", ci);

        btnPending.Text = rm.GetString("btn_Pending", ci);
        btnApproved.Text = rm.GetString("btn_Approved", ci);
        btnForwarded.Text = rm.GetString("btn_Forwarded", ci);
        btnReject.Text = rm.GetString("btn_Reject", ci);
        lblRemarks.Text = rm.GetString("email_Remarks", ci);

        gdManualEntrySanctionView.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        gdManualEntrySanctionView.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        gdManualEntrySanctionView.Columns[4].HeaderText = rm.GetString("ODEntry_ODEntryDate", ci);
        gdManualEntrySanctionView.Columns[5].HeaderText = rm.GetString("ODEntrySanction_InEntry", ci);
        gdManualEntrySanctionView.Columns[6].HeaderText = rm.GetString("OnDutyEntrySanction_OutEntry", ci);
        gdManualEntrySanctionView.Columns[7].HeaderText = rm.GetString("email_Reason", ci);
        gdManualEntrySanctionView.Columns[8].HeaderText = rm.GetString("email_Status", ci);
    }

    /// <summary>
    /// Checks the view right for the user's group; with no matching row the user is sent to the
    /// transactions landing page.
    /// </summary>
    private void UserRights()
    {
        //Called to chech User Rights
        ds_Checkuser = objCheckUser.checkRights(174, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }
    /// <summary>
    /// The parameter hides the Status field, so the value written is the button's status, not the
    /// list filter. Only rows flagged SelectedRecords=1 in the session table are sent, together
    /// with the trimmed remarks and the acting employee's ID.
    /// </summary>
    protected void UpdatedManualTimeEntryStatus(string Status)
    {
        string strStatus = string.Empty;
        string strRemarks = string.Empty;
        DataTable dtGridData = new DataTable();
        dtGridData = (DataTable)Session["DataManualEntrySanction"];
        strRemarks = txtRemarks.Text.Trim();
        intCount = dtGridData.Rows.Count;
        if (dtGridData.Rows.Count > 0)
        {
            DataTable dtGridDataView = new DataTable();
            // The filter is applied, copied out with ToTable, and then cleared, so the session
            // table's default view is left unfiltered for the other handlers.
            dtGridData.DefaultView.RowFilter = "SelectedRecords=1";
            dtGridDataView = dtGridData.DefaultView.ToTable();
            dtGridData.DefaultView.RowFilter = string.Empty;
            if (dtGridDataView.Rows.Count > 0)
            {
                CheckGrid = true;
                // Display columns are dropped from the copy so the XML carries only the remaining
                // columns, including ManualTimeEntry_Id, which identifies each entry to update.
                dtGridDataView.Columns.Remove("name");
                dtGridDataView.Columns.Remove("Employee_Code_Id");
                dtGridDataView.Columns.Remove("Employee_FirstName");
                dtGridDataView.Columns.Remove("ManualTimeEntry_Date");
                dtGridDataView.Columns.Remove("InDateTime");
                dtGridDataView.Columns.Remove("OutDateTime");
                dtGridDataView.Columns.Remove("ManualTimeEntry_Status");
                dtGridDataView.Columns.Remove("ManualTimeEntry_Reason");
                dtGridDataView.Columns.Remove("SelectedRecords");
                StringWriter strWriter = new StringWriter();
                dtGridDataView.WriteXml(strWriter);

                DataSet dsSaveStatus = new DataSet();
                dsSaveStatus = objManualEntryEventData.UpdateManualTimeEntrySanction_Group(Status, strRemarks, Convert.ToInt32(Session["EmpAutoId"]), strWriter.ToString());
                // UpdateCount above 0 means entries were changed: the session rows are cleared,
                // and the popup alerts, reloads the opener and closes. When ProcessedDataCount is
                // also above 0, the "already processed" message is registered first under its own
                // script key, so both alerts appear.
                if (dsSaveStatus.Tables[0].Rows.Count > 0)
                {
                    statusProcess = true;
                    if (Convert.ToInt16(dsSaveStatus.Tables[0].Rows[0]["UpdateCount"]) > 0)
                    {
                        if (Convert.ToInt16(dsSaveStatus.Tables[0].Rows[0]["ProcessedDataCount"]) > 0)
                        {
                            Message(rm.GetString("Msg_TheRecordhasbeenalreadyprocessedCannotModifytheStatus", ci));
                            Session["DataManualEntrySanction"] = null;
                            string contentdisplay = "<script language=\"javascript\">";
                            contentdisplay = contentdisplay + "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
                            contentdisplay = contentdisplay + "opener.focus();";
                            // Reloads the opener with fl=1 appended to its current address, so the
                            // list behind the popup picks up the new statuses.
                            contentdisplay = contentdisplay + "opener.location.href = opener.location + '?fl=1';";
                            contentdisplay = contentdisplay + "self.close();";
                            contentdisplay = contentdisplay + "</script>";
                            Page.RegisterStartupScript("alert", contentdisplay);
                            return;
                        }
                        else
                        {
                            Session["DataManualEntrySanction"] = null;
                            string contentdisplay = "<script language=\"javascript\">";
                            contentdisplay = contentdisplay + "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
                            contentdisplay = contentdisplay + "opener.focus();";
                            contentdisplay = contentdisplay + "opener.location.href = opener.location + '?fl=1';";
                            contentdisplay = contentdisplay + "self.close();";
                            contentdisplay = contentdisplay + "</script>";
                            Page.RegisterStartupScript("alert", contentdisplay);
                            return;
                        }
                    }
                    else
                    {
                        if (Convert.ToInt16(dsSaveStatus.Tables[0].Rows[0]["ProcessedDataCount"]) > 0)
                        {
                            Message(rm.GetString("Msg_TheRecordhasbeenalreadyprocessedCannotModifytheStatus", ci));
                        }
                    }
                }
            }
        }
    }
    #endregion "Methods"

    #region "Events"
    /// <summary>
    /// Wired as a handler on a Label, since the sender is cast to one; it sets that label to the
    /// localized "no records found" text.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label cp = (Label)sender;
        cp.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    /// <summary>
    /// Rewrites each data row's labels for display: dates in the session date format, times in
    /// 24-hour or 12-hour form, and stored status and reason values in the active language.
    /// </summary>
    protected void gdManualEntrySanctionView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string strTimeFormat = string.Empty;
            string strCaptionTimeFormat = Convert.ToString(Session["ITimeFormat"]);
            // The session time caption "%H:%M" selects 24-hour output; any other value gives
            // 12-hour output with AM/PM.
            if (strCaptionTimeFormat == "%H:%M")
            {
                strTimeFormat = "HH:mm:ss";
            }
            else
            {
                strTimeFormat = "hh:mm:ss tt";
            }

            Label lblDate = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryDate");
            lblDate.Text = Convert.ToDateTime(lblDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());

            Label lblInDateTime = (Label)e.Row.Cells[1].FindControl("lblInEntry");
            if ((lblInDateTime.Text != string.Empty) && (lblInDateTime.Text != null))
            {
                // The text is split on single spaces, with part 0 as the date and parts 2 and 3 as
                // the time and AM/PM. "6/5/2024  9:30 AM" (two spaces) splits into "6/5/2024", "",
                // "9:30" and "AM", and in 24-hour mode becomes the date in the session format
                // followed by "09:30:00". Fewer than four parts makes the index read fail.
                string[] Dt_Split = lblInDateTime.Text.Split(' ');
                string finalTime = Dt_Split[2].ToString() + " " + Dt_Split[3].ToString();
                lblInDateTime.Text = Convert.ToDateTime(Dt_Split[0]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(finalTime).ToString(strTimeFormat);
            }
            Label lblOutDateTime = (Label)e.Row.Cells[1].FindControl("lblOutEntry");
            if ((lblOutDateTime.Text != string.Empty) && (lblOutDateTime.Text != null))
            {
                string[] Dt_Split2 = lblOutDateTime.Text.Split(' ');
                string finalTime = Dt_Split2[2].ToString() + " " + Dt_Split2[3].ToString();
                lblOutDateTime.Text = Convert.ToDateTime(Dt_Split2[0]).ToString(Session["MDateFormat"].ToString()) + " " + Convert.ToDateTime(finalTime).ToString(strTimeFormat);
            }

            Label lblStatus = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryStatus");
            // Stored English status values are swapped for the localized button texts; any other
            // value is left as it is.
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
            Label lblReason = (Label)e.Row.Cells[1].FindControl("lblManualTimeEntryReason");
            if (lblReason.Text.Trim() == "Discrepancy Entry")
            {
                lblReason.Text = rm.GetString("Discrepancy_Entry", ci);
            }
        }
    }
    /// <summary>
    /// Rebinds from the session table rather than requerying, so row selection flags and the header
    /// state carry over to the new page.
    /// </summary>
    protected void gdManualEntrySanctionView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gdManualEntrySanctionView.PageIndex = e.NewPageIndex;
        DataTable dtManualEntrySanctionView = new DataTable();
        dtManualEntrySanctionView = (DataTable)Session["DataManualEntrySanction"];
        gdManualEntrySanctionView.DataSource = dtManualEntrySanctionView;
        gdManualEntrySanctionView.DataBind();

        CheckBox chcekAll = new CheckBox();
        chcekAll = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
        chcekAll.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
    }
    /// <summary>
    /// Finds the entry ID in the hidden label next to the clicked check box and flips that row's
    /// SelectedRecords flag in the session table. The grid is not rebound.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {

        Label lbl_ManualTimeEntryId = new Label();
        lbl_ManualTimeEntryId.Text = ((Label)((CheckBox)sender).FindControl("lblManualTimeEntryId")).Text.ToString();
        DataTable dtManualEntrySanctionView = new DataTable();
        dtManualEntrySanctionView = (DataTable)Session["DataManualEntrySanction"];
        DataRow[] dr = dtManualEntrySanctionView.Select("ManualTimeEntry_Id = " + lbl_ManualTimeEntryId.Text);
        if (dr.Length > 0)
        {
            if (((CheckBox)sender).Checked)
            {
                dr[0]["SelectedRecords"] = "1";
            }
            else
            {
                dr[0]["SelectedRecords"] = "0";
            }
        }

        // Counts rows still unselected across all pages. With 3 rows and 2 selected the count is
        // 1, so the header box is cleared; it is checked only when the count is 0.
        dtManualEntrySanctionView.DefaultView.RowFilter = "SelectedRecords=0";
        int RecCount = dtManualEntrySanctionView.DefaultView.ToTable().Rows.Count;
        dtManualEntrySanctionView.DefaultView.RowFilter = string.Empty;
        CheckBox chcekAll = new CheckBox();
        chcekAll = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");


        if ((RecCount == 0))
        {
            chcekAll.Checked = true;
        }
        else
        {
            chcekAll.Checked = false;
        }
        Session["SelectAllStatus"] = chcekAll.Checked;
        Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
    }

    /// <summary>
    /// Sets the flag on every session row, so the selection covers all grid pages and not just the
    /// visible one. The grid is then rebound so each row's check box shows the new state.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            DataTable dtManualEntrySanctionView = new DataTable();
            dtManualEntrySanctionView = (DataTable)Session["DataManualEntrySanction"];
            foreach (DataRow row in dtManualEntrySanctionView.Rows)
            {
                if (((CheckBox)sender).Checked)
                {
                    row["SelectedRecords"] = "1";
                }
                else
                {
                    row["SelectedRecords"] = "0";
                }
            }

            DataTable dtTemp = new DataTable();
            // The grid is bound to a copy held in a new data set, while the session keeps the
            // original table with the updated flags.
            dtTemp = dtManualEntrySanctionView.Copy();
            DataSet ds_Temp = new DataSet();
            ds_Temp.Tables.Add(dtTemp);
            gdManualEntrySanctionView.DataSource = ds_Temp.Tables[0];
            gdManualEntrySanctionView.DataBind();
            Session["DataManualEntrySanction"] = dtManualEntrySanctionView;
            CheckBox chcekAll = new CheckBox();
            chcekAll = (CheckBox)gdManualEntrySanctionView.HeaderRow.Cells[0].FindControl("checkall");
            if (((CheckBox)sender).Checked)
            {
                chcekAll.Checked = true;
            }
            else
            {
                chcekAll.Checked = false;
            }
            Session["SelectAllStatus"] = chcekAll.Checked;
        }

        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// Clears the session rows before leaving so a later visit does not act on stale selections.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        Session["DataManualEntrySanction"] = null;
        Response.Redirect("TA_UI_Transactions_ManualTimeEntrySanction.aspx");
    }

    /// <summary>
    /// CheckGrid stays false when no session row was flagged, so the user is told to select a
    /// record.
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
            return;
        }
        else if (statusProcess == true)
        {
            return;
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
    /// Registers a browser alert under the fixed key "setScript". Registering under a key already
    /// used in the same request has no effect, so only the first message of a request is shown.
    /// </summary>
    private void Message(string messageContent)
    {
        string strScript = "<script language='javascript' type='text/javascript'>";
        strScript += "alert('" + messageContent + "');";
        strScript += " </script>";
        Page.RegisterStartupScript("setScript", strScript);

    }
    #endregion "Events"
}
