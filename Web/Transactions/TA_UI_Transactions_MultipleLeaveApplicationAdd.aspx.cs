/*
 * Builds a multi-row leave application in the gvTestGrid grid, one row per category, type, date
 * range and half-day sessions, then validates, saves and mails it. Page_Load sets year settings
 * and the employee: admins pick one through hdnEmployeeId, other users always apply for
 * themselves. btnNewRow_Click validates the existing rows before appending a blank one;
 * btn_add_Click repeats and extends those checks, inserts a master record and one record per row,
 * and mails approvers. Rows are re-read from the grid controls on each postback, and
 * CalculateNumberOfDaysApplied and CheckShift read class-level strLeave* fields that callers must
 * set first.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using DevExpress.Web;
using System.Security.Cryptography.X509Certificates;

public class Transactions_TA_UI_Transactions_MultipleLeaveApplicationAdd : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Employee name, code, level and mail address are filled in btn_add_Click just before SendMail
    /// reads them for the subject, sender and body. The year-setting strings are filled by
    /// Page_Load, and btn_add_Click may extend the end date under the successive-days rule.
    /// </summary>
    string strEmployeeName, strEmployeeCodeId, strEmpFirstName, strEmpLastName, strlevelName, EmployeeEamilId, strYearSettingsFromdate, strYearSettingsTodate, strLeaveAvailedYear, strLeaveAvailedMonth;
    /// <summary>
    /// The type set currently bound or checked. Its first table is renamed "Details" wherever it is
    /// loaded, because the dropdown bindings and the type-name checks look the table up by that
    /// name.
    /// </summary>
    DataSet dsLeaveTypesData = new DataSet();
    DataSet dsHolidays = new DataSet();
    DataSet dsLeaveTypesLOPDays = new DataSet();
    DataSet ds_EmployeeDetails = new DataSet();
    /// <summary>
    /// Per-type balance table with "Leave Type" and "Number Of Days" columns. The validation loops
    /// subtract each Leave or Comp Off row's days from the matching entry, and afterwards any
    /// negative balance other than Others blocks the request.
    /// </summary>
    DataSet dsRemainingNoOfLeaves = new DataSet();
    DataSet dsYear = new DataSet();
    DataSet ds = new DataSet();
    Base.BasePage objBase = new Base.BasePage();
    LeaveApplicationEventData_Angler objLeaveApplicationEventData = new LeaveApplicationEventData_Angler();
    cls_Common objcls_Common = new cls_Common();
    HolidayEventData objHolidayEventData = new HolidayEventData();
    ShiftExchangeEventData objShiftExchangeEventData = new ShiftExchangeEventData();
    PermissionEventData objPermissionEventData = new PermissionEventData();
    MonthClosureEventData objMonthClosure = new MonthClosureEventData();
    EmployeeEventData objEmployeeEventData = new EmployeeEventData();
    CCGroupEventData_Angler objCCGroup = new CCGroupEventData_Angler();
    /// <summary>
    /// The session's MDateFormat, copied at the start of each button handler. Every grid date is
    /// checked and converted with it, so it must be set before LoadRemainingLeaves or any
    /// DateConvertion call.
    /// </summary>
    string gstrDateFormat = string.Empty;
    /// <summary>
    /// Current and next year bounds as strings. The current bounds are reloaded in each button
    /// handler and the next bounds on every Page_Load, then parsed with DateTime.Parse for the
    /// range checks.
    /// </summary>
    string gstrYearSettingStartDate = string.Empty;
    string gstrYearSettingsEndDate = string.Empty;
    string gstrNextYearSettingStartDate = string.Empty;
    string gstrNextYearSettingsEndDate = string.Empty;
    string gstrDateOfJoining = string.Empty;
    /// <summary>
    /// Employee code and swipe card number of the employee being applied for, set per row from
    /// GetEmployeeDetails. CheckShift reads the code directly, and the weekly-off checks are passed
    /// these fields, so they must be filled before the day count is calculated.
    /// </summary>
    string EmployeeCodeId = string.Empty;
    string gstrSwipeCardNo = string.Empty;
    /// <summary>
    /// Per-row working values shared with CheckShift and CalculateNumberOfDaysApplied: dates
    /// already converted, sessions as "First Half"/"Second Half", category as Leave, LOP or Comp
    /// Off, and the type id. Each validation or insert loop overwrites them for the row it is on,
    /// so after a loop they hold the last row.
    /// </summary>
    string strLeaveFromDate = string.Empty;
    string strLeaveToDate = string.Empty;
    string strLeaveCategory = string.Empty;
    string strLeaveTypeId = string.Empty;
    string strLeaveFromSession = string.Empty;
    string strLeaveToSession = string.Empty;
    /// <summary>
    /// Leave already taken in the month for the row's type, fetched only for Leave rows before the
    /// day count. When Saturday work hours are 8 or more it is added to the row's days in the
    /// monthly quota table.
    /// </summary>
    double fltLeaveTakenInMonth;
    double dblNoOfDaysApplied;
    /// <summary>
    /// Set by CalculateNumberOfDaysApplied to mark which off-day adjustment it applied: 1 after a
    /// weekly off, 2 before one, 3 when off days were subtracted, 4 when intervening off days were
    /// counted. Callers reset it to 0 before each call, and it returns as the second comma field.
    /// </summary>
    int testvalue = 0;
    /// <summary>
    /// Number of holiday or weekly-off days found in the current row's range; reset at the start of
    /// each calculation. When it reaches the session-adjusted day count the whole range is off days
    /// and the row is refused.
    /// </summary>
    int gintWeeklyOffHoliday = 0;
    string strHtmlLeaveDetails = string.Empty;
    /// <summary>
    /// Leave availed totals from GetLeaveSummary; GetEmployeeName shows them in the header and
    /// btn_add_Click stores them with the master record.
    /// </summary>
    double dblLeaveAvailedYear;
    double dblLeaveAvailedMonth;
    /// <summary>
    /// Set to "Yes" in the insert loop when a later row starts in a different month from the first.
    /// Afterwards it picks both month rows from the month-availed table, the cross-date mail
    /// template and the two-month placeholders.
    /// </summary>
    string strLeaveAvailed = string.Empty, strCrossDate = string.Empty;
    string strLeaveAvailedInFirstMonth = string.Empty, strLeaveAvailedInSecondMonth = string.Empty, strLeaveAvailedInFirstMonthName = string.Empty, strLeaveAvailedInSecondMonthName = string.Empty;
    /// <summary>
    /// Per-month leave counts for the saved application, loaded after all rows are inserted; one
    /// row per month, two when strCrossDate is "Yes".
    /// </summary>
    DataTable dtLeaveavailedinMonth = new DataTable();
    //whole leave continous check
    DataSet dtContinousDB = new DataSet();
    /// <summary>
    /// The working days just before and just after a row's start date, found by RecursionHoliday.
    /// They bound the RecursionLeaveDays lookup of leave already saved next to the request.
    /// </summary>
    DateTime DatePre = new DateTime();
    DateTime DateNext = new DateTime();
    /// <summary>
    /// Set to true before the mail section and cleared when no reporting-to address is found, when
    /// no recipient exists at all, or when SendMail fails; it decides which saved alert is shown.
    /// </summary>
    bool blnCheckEmail;
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet dsCheckuser = new DataSet();
    /// <summary>
    /// Result of CheckContinousAppliedDays: false when two grid rows touch with no working day
    /// between them.
    /// </summary>
    bool isValidGrid = false;
    DataSet dsEmployeeDetails = new DataSet();

    /// <summary>
    /// Resource manager for the session language and the thread's current culture, set at the start
    /// of Page_Load before LoadStrings and SendMail read them.
    /// </summary>
    System.Resources.ResourceManager objResourceManager;
    System.Globalization.CultureInfo objCultureInfo;

    protected System.Web.UI.WebControls.Label lbl_HeaderLeaveApplication;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.Label lblIndicatesMandatoryFields;
    protected System.Web.UI.WebControls.Label lblError;
    protected UserControls_TA_uc_OrgLevelFilter_Updated TA_uc_OrgLevel_Filter1;
    protected System.Web.UI.WebControls.PlaceHolder phrLeaveApplicationAdd;
    protected System.Web.UI.WebControls.Label lblEmployeeNames;
    protected System.Web.UI.WebControls.DropDownList ddlEmployeeNames;
    protected System.Web.UI.WebControls.LinkButton btnSearch;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divAdmin;
    protected System.Web.UI.WebControls.Label lblEmployeeId;
    protected System.Web.UI.WebControls.Label lblEmployeeIdData;
    protected System.Web.UI.WebControls.Label lblEmployeeName;
    protected System.Web.UI.WebControls.Label lblEmployeeNameData;
    protected System.Web.UI.WebControls.Label lblLeaveAvailedMonth;
    /// <summary>
    /// Holds the logged-in user's employee code from session, set on first load; HolidayChecking
    /// and the off-day loops pass it to CheckDateForHoliday.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnEmployeeId1;
    protected System.Web.UI.WebControls.LinkButton btnLeaveacailed;
    protected System.Web.UI.WebControls.Label lblLeaveAvailedMonthData;
    protected System.Web.UI.WebControls.Label lblLeaveAvailedYear;
    protected System.Web.UI.WebControls.Label lblLeaveAvailedYearData;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divEmployees;
    protected System.Web.UI.WebControls.Label Label11;
    protected System.Web.UI.WebControls.RadioButton rbtnP;
    protected System.Web.UI.WebControls.RadioButton rbtnUPWI;
    protected System.Web.UI.WebControls.RadioButton rbtnUPWOI;
    protected System.Web.UI.WebControls.ListBox lstInformTo;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divIntimationType;
    protected System.Web.UI.WebControls.GridView grdFYLeave;
    protected System.Web.UI.WebControls.GridView grdCMLeave;
    protected System.Web.UI.WebControls.LinkButton btnQuota;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div;
    protected System.Web.UI.WebControls.GridView gvTestGrid;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divGrid;
    protected System.Web.UI.WebControls.LinkButton btnNewRow;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divNewRow;
    protected System.Web.UI.WebControls.Label lblReason;
    protected System.Web.UI.WebControls.TextBox txtReason;
    protected System.Web.UI.WebControls.Label lblApprovalCC;
    protected System.Web.UI.WebControls.TextBox txtApprovalCC;
    protected System.Web.UI.WebControls.Button btnApprovalCC;
    /// <summary>
    /// Hidden inputs that carry year ids and the successive-year value with the form; Page_Load
    /// writes them on the server side.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccessiveYear;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnFinalValue;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccessiveDate;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnApplicationYear;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divReason;
    protected System.Web.UI.WebControls.LinkButton btnAdd;
    protected System.Web.UI.WebControls.LinkButton btnCancel;
    /// <summary>
    /// Auto id of the employee the leave is for. Admins set it through the search panel; for other
    /// users Page_Load overwrites it with their own EmpAutoId on every request. Empty means no
    /// employee has been chosen yet.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnEmployeeId;
    protected System.Web.UI.WebControls.Label lblSelectEmployee;
    protected System.Web.UI.HtmlControls.HtmlGenericControl iframeLeave;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl iframePopup;

    protected override void Page_Load(Object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!IsPostBack)
            objcls_Common.menu("LeaveTransaction", "22");


        // The session must already hold an active language; its value names the resource set
        // loaded from App_GlobalResources.
        string selectedItem = Session["Session_ActiveLanguage"].ToString();
        objResourceManager = new System.Resources.ResourceManager(selectedItem, System.Reflection.Assembly.Load("App_GlobalResources"));
        objCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // LoadStrings needs the resource manager created just above; UserRights then redirects
        // users without the add privilege for this screen.
        LoadStrings(objCultureInfo);

        UserRights();// For checking user rights

        // Cleared, and the employee list reset to one -Select- item, on every request; for admins
        // that single item's text is rewritten below to show the chosen employee.
        Session["ParentLevelID"] = null;
        ddlEmployeeNames.Items.Clear();
        ddlEmployeeNames.Items.Add("-Select-");

        DateTime Datetoday = System.DateTime.Today;
        Convert.ToDateTime(Datetoday.Date.ToShortDateString());
        // A missing or empty session user is sent to the login page; Response.Redirect ends the
        // request, so nothing below runs for them.
        if (Session["User"] == null)
        {
            Response.Redirect("../index.aspx");
        }
        if (Session["User"].ToString() == "")
        {
            Response.Redirect("../index.aspx");
        }
        //Year Setting
        cls_Common objCommon = new cls_Common();
        // Without a current year setting a startup script alerts and sends the browser to the year
        // setting page. Otherwise the year bounds are kept and its id goes to view state, where
        // later code and postbacks read it.
        dsYear = objCommon.GetYearsetting();
        if (dsYear.Tables[0].Rows.Count <= 0)
        {
            String js;
            js = "";
            js += "<script language='javascript'>";
            js += "alert('Define Year Setting in Organization Settings');location.replace('../Organization Settings/Organization_YearSetting.aspx')";
            js += "</script>";
            Page.RegisterStartupScript("AlertLeavePolicyYear", js);
        }
        else
        {
            strYearSettingsFromdate = dsYear.Tables[0].Rows[0]["FromDate"].ToString();
            strYearSettingsTodate = dsYear.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["YearSettings_Id"] = dsYear.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            dsYear.Dispose();

        }

        // SuperAdmin and users with special rights may pick any employee: the admin panel and
        // intimation choices are shown, and the header is filled once hdnEmployeeId holds a posted
        // id.
        if ((Session["UserGroupName"].ToString() == "SuperAdmin") || (Session["HasSpecialRights"].ToString() == "True"))
        {
            divEmployees.Visible = false;
            divAdmin.Visible = true;
            phrLeaveApplicationAdd.Visible = true;
            divIntimationType.Visible = true;

            if (Convert.ToString(hdnEmployeeId.Value) != string.Empty)
            {
                int intEmployeeId = Convert.ToInt32(hdnEmployeeId.Value);
                //Get Employee Names
                DataSet dsEmployeeDetails = new DataSet();
                // The chosen employee's name and code fill the header; the dropdown's only item is
                // relabelled "code - name" so the selection shows who is chosen.
                dsEmployeeDetails = objEmployeeEventData.Select_EmployeeDetailsNewbyId(intEmployeeId);
                if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                {
                    string strEmployeeFirstName = dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"].ToString();
                    string strEmployeeLastName = dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"].ToString();
                    lblEmployeeNameData.Text = strEmployeeFirstName + " " + strEmployeeLastName;
                    lblEmployeeIdData.Text = dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
                    ddlEmployeeNames.SelectedItem.Text = lblEmployeeIdData.Text + " - " + lblEmployeeNameData.Text;
                }
                // The current year id and the successive-year value are put into hidden inputs so
                // they travel with the form.
                hdnApplicationYear.Value = ViewState["YearSettings_Id"].ToString();
                // To check next year Is Enabled
                ds = objcls_Common.GetSuccessiveYearsetting();
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    hdnSuccessiveYear.Value = ds.Tables[0].Rows[0][0].ToString();
                }
            }
        }

        else
        {
            // Non-admin path: the employee panel is shown, admin controls are hidden, and the page
            // works for the logged-in user only.
            hdnApplicationYear.Value = ViewState["YearSettings_Id"].ToString();
            // To check next year Is Enabled
            ds = objcls_Common.GetSuccessiveYearsetting();
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                hdnSuccessiveYear.Value = ds.Tables[0].Rows[0][0].ToString();
                hdnApplicationYear.Value = ViewState["YearSettings_Id"].ToString();
            }
            divEmployees.Visible = true;
            phrLeaveApplicationAdd.Controls.Clear();
            divAdmin.Visible = false;
            divIntimationType.Visible = false;
            // Reset to the user's own EmpAutoId on every request, so every later step of the page
            // works on that employee.
            hdnEmployeeId.Value = Session["EmpAutoId"].ToString();
            GetEmployeeName();
        }

        btnAdd.Focus();
        //Next Year Setting
        DataSet dsYear2 = new DataSet();
        // Next year bounds are read on every load; both button handlers test
        // ViewState["NextYearSettings_Id"] to decide whether leave may reach into the next year.
        dsYear2 = objcls_Common.GetNextYearsetting_Angler();
        if (dsYear2.Tables[0].Rows.Count > 0)
        {
            gstrNextYearSettingStartDate = dsYear2.Tables[0].Rows[0]["FromDate"].ToString();
            gstrNextYearSettingsEndDate = dsYear2.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["NextYearSettings_Id"] = dsYear2.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            dsYear2.Dispose();
        }

        if (!IsPostBack)
        {
            // The logged-in user's code is stored once; the hidden field keeps it across postbacks
            // for the holiday checks.
            hdnEmployeeId1.Value = Convert.ToString(Session["EmployeeCodeId"]);
            DataTable dtblDistrict = new DataTable();
            // Load datatable from Grid ( First Initially No Records)
            dtblDistrict = LoadDataFromGridFirstTime();
            //Assign Value to Grid
            DataSet dsGridDistrictDetails = new DataSet("GridDistrictDetails");
            // First load binds a single seed row; later rows are added by btnNewRow_Click and
            // rebound from the controls.
            dsGridDistrictDetails.Tables.Add(dtblDistrict);
            gvTestGrid.DataSource = dsGridDistrictDetails;
            gvTestGrid.DataBind();
            if (Session["ParentLevelID"] == null)
            {
                int intLevelId = Convert.ToInt32(Session["LeaveParentLevelID"]);
                Session["ParentLevelID"] = null;
            }
            else
            {
                int intLevelId = Convert.ToInt32(Session["ParentLevelID"]);
                Session["LeaveParentLevelID"] = Convert.ToInt32(Session["ParentLevelID"]);
                Session["ParentLevelID"] = null;
            }
            // Each name is used both as text and value; GetSelectedEmployee later joins the
            // selected texts.
            lstInformTo.DataSource = objLeaveApplicationEventData.GetInformToEmployee();
            lstInformTo.DataTextField = "EmployeeName";
            lstInformTo.DataValueField = "EmployeeName";
            lstInformTo.DataBind();
            // Binds the session and type lists and the calendar pickers for the seed row.
            LoadComboInGridFirstTime(dtblDistrict);
        }
        // With an employee id present, table 0 of GetPreviousLeaveDetails (mode "P") fills the
        // financial-year grid and table 1 the current-month grid; without one both grids are
        // cleared.
        if (Convert.ToString(hdnEmployeeId.Value) != string.Empty)
        {
            DataSet ds = objLeaveApplicationEventData.GetPreviousLeaveDetails(Convert.ToInt16(hdnEmployeeId.Value), string.Empty, "P");
            grdFYLeave.DataSource = ds.Tables[0];
            grdFYLeave.DataBind();
            grdCMLeave.DataSource = ds.Tables[1];
            grdCMLeave.DataBind();
        }
        else
        {
            grdFYLeave.DataSource = null;
            grdFYLeave.DataBind();
            grdCMLeave.DataSource = null;
            grdCMLeave.DataBind();
        }
        // The inform-to list is enabled in the browser only while rbtnUPWI is checked; the script
        // is registered on every request so the state follows the radio choice after postbacks.
        string strDisabled = "true";
        if (rbtnUPWI.Checked)
            strDisabled = "false";
        Page.RegisterStartupScript("Disabled", "<script type=\"text/javascript\"> DisabledInformTo(" + strDisabled + ");</script>");
    }

    /// <summary>
    /// Fills the header for a non-admin user: code from session, name from the employee record, and
    /// leave availed this year and this month. Both totals use the id in hdnEmployeeId, which
    /// Page_Load sets just before calling.
    /// </summary>
    public void GetEmployeeName()
    {
        // A missing or empty session user is sent to the login page instead of filling the header.
        if (Session["user"] == null || Session["user"].ToString() == "")
        {
            Response.Redirect("../Index.aspx");
        }
        else
        {
            lblEmployeeIdData.Text = Convert.ToString(Session["EmployeeCodeId"]);
            int intEmployeeId = Convert.ToInt32(Session["EmpAutoId"]);
            DataSet dsEmployeeDetails = new DataSet();
            dsEmployeeDetails = objEmployeeEventData.Select_EmployeeDetailsNewbyId(intEmployeeId);
            if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
            {
                string strEmployeeFirstName = dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"].ToString();
                string strEmployeeLastName = dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"].ToString();
                lblEmployeeNameData.Text = strEmployeeFirstName + " " + strEmployeeLastName;
            }
            // Get Yearsetting
            DataSet ds10 = new DataSet();
            // Reloads the current year bounds into the gstr fields used by the year total below;
            // the Page_Load year lookup filled different fields.
            ds10 = objcls_Common.GetYearsetting();
            if (ds10.Tables[0].Rows.Count > 0)
            {
                gstrYearSettingStartDate = ds10.Tables[0].Rows[0]["FromDate"].ToString();
                gstrYearSettingsEndDate = ds10.Tables[0].Rows[0]["ToDate"].ToString();
                ViewState["YearSettings_Id"] = ds10.Tables[0].Rows[0]["YearSettings_Id"].ToString();
                ds10.Dispose();
            }
            //calling function to find leave  availed

            dblLeaveAvailedYear = objLeaveApplicationEventData.GetLeaveSummary(DateTime.Parse(gstrYearSettingStartDate), DateTime.Parse(gstrYearSettingsEndDate), Convert.ToInt32(hdnEmployeeId.Value));

            // Month bounds come from today: the first day, then one month later minus one day. For
            // example, any day in a 30-day month gives day 1 to day 30.
            DateTime firstDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            DateTime lastDay = firstDay.AddMonths(1).AddDays(-1);
            dblLeaveAvailedMonth = objLeaveApplicationEventData.GetLeaveSummary(firstDay, lastDay, Convert.ToInt32(hdnEmployeeId.Value));

            lblLeaveAvailedMonthData.Text = dblLeaveAvailedMonth.ToString();
            lblLeaveAvailedYearData.Text = dblLeaveAvailedYear.ToString();
        }
    }

    protected void gvTestGrid_Sorting(object sender, GridViewSortEventArgs e)
    {
    }
    protected void gvTestGrid_RowCreated(Object sender, GridViewRowEventArgs e)
    {
    }
    /// <summary>
    /// Runs for each bound row: adds the delete confirmation, then either restores the row's
    /// previous selections on postbacks or sets the default category on first load.
    /// </summary>
    protected void gvTestGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The confirm prompt names the row's SlNo; returning false from confirm stops the
            // delete postback.
            LinkButton lnkremove = (LinkButton)e.Row.FindControl("LinkButton1");
            lnkremove.Attributes.Add("onclick", "javascript:return " +
            "confirm('Are you sure you want to delete this record " +
            DataBinder.Eval(e.Row.DataItem, "SlNo") + "')");
            // On postbacks rows are rebuilt from a fresh table, so the selections the user made
            // are restored from the table saved in Session["SessionGridLeaveCategory"] before the
            // rebind.
            if (IsPostBack)
            {
                DropDownList lst1 = (DropDownList)e.Row.FindControl("ddlLeaveCategory");
                DropDownList lst2 = (DropDownList)e.Row.FindControl("ddlLeaveTypes");
                Label lblNoOfLeaves = (Label)e.Row.FindControl("lblNoOfLeaves");
                DropDownList ddlSessionFrom = (DropDownList)e.Row.FindControl("ddlSessionsFrom");
                DropDownList ddlSessionTo = (DropDownList)e.Row.FindControl("ddlSessionsTo");
                DataTable dtblDistrict = new DataTable();
                if (Session["SessionGridLeaveCategory"] != null)
                {
                    dtblDistrict = (DataTable)Session["SessionGridLeaveCategory"];
                    string SlNo = DataBinder.Eval(e.Row.DataItem, "SlNo").ToString();
                    // During a delete, rows after the removed one have been renumbered down by one
                    // while the saved table keeps the old numbers, so their SlNo is shifted up by
                    // one. Example: deleting row 2 of 4 makes old row 3 bind as SlNo 2; since 2 is
                    // at least 2 it looks up SLNO 3.
                    if (Session["DeletedRowId"] != null && Session["DeletedRowId"].ToString() != string.Empty && Convert.ToInt32(SlNo) >= Convert.ToInt32(Session["DeletedRowId"]))
                    {
                        SlNo = Convert.ToString(Convert.ToInt32(SlNo) + 1);
                    }
                    string strLeaveCategory = string.Empty;
                    string strLeaveTypes = string.Empty;
                    string strNoOfLeaves = string.Empty;
                    dtblDistrict.DefaultView.RowFilter = "SLNO=" + SlNo + "";
                    if (dtblDistrict.DefaultView.ToTable().Rows.Count > 0)
                    {
                        strLeaveCategory = dtblDistrict.DefaultView.ToTable().Rows[0]["LeaveCategory"].ToString();
                        strLeaveTypes = dtblDistrict.DefaultView.ToTable().Rows[0]["LeaveTypes"].ToString();
                        strNoOfLeaves = dtblDistrict.DefaultView.ToTable().Rows[0]["NoOfLeaves"].ToString();
                        // Each control is set only if the row template has it; a saved value
                        // missing from a rebound list would make SelectedValue throw.
                        if (lst1 != null)
                        {
                            lst1.SelectedValue = strLeaveCategory;
                        }
                        if (lst2 != null)
                        {
                            lst2.SelectedValue = strLeaveTypes;
                        }
                        if (ddlSessionFrom != null)
                        {
                            ddlSessionFrom.SelectedValue = dtblDistrict.DefaultView.ToTable().Rows[0]["LeaveSessionsFrom"].ToString();
                        }
                        if (ddlSessionTo != null)
                        {
                            ddlSessionTo.SelectedValue = dtblDistrict.DefaultView.ToTable().Rows[0]["LeaveSessionsTo"].ToString();
                        }
                        if (lblNoOfLeaves != null)
                        {
                            lblNoOfLeaves.Text = strNoOfLeaves;
                        }
                    }
                }
            }
            else
            {
                // On first load the category defaults to value 3, Comp Off, when no employee is
                // chosen, matching the Others-only type list bound then, and to 1, Leave, once an
                // employee is set.
                DropDownList lst1 = (DropDownList) e.Row.FindControl("ddlLeaveCategory");
                if (lst1 != null)
                {
                    if (hdnEmployeeId.Value == string.Empty)
                    {
                        lst1.SelectedValue = "3";
                    }
                    else
                    {
                        lst1.SelectedValue = "1";
                    }
                }
            }
        }
    } 

    public bool CheckCombinedinAddRow(DataTable dt)
    {
        isValidGrid = true;
        return isValidGrid;
    }

    /// <summary>
    /// Returns false when any row's start is the same day as the previous row's end, or equals the
    /// first working day after that end as found by RecursionHoliday, meaning the two rows touch
    /// with no working day between. Rows must be in date order; dates are read with
    /// Convert.ToDateTime in the current culture, and any exception returns false.
    /// </summary>
    public bool CheckContinousAppliedDays(DataTable dt)
    {
        isValidGrid = true;
        try
        {
            if (dt.Rows.Count > 1)
            {
                for (int aa = 0; aa < dt.Rows.Count; aa++)
                {
                    if (aa + 1 < dt.Rows.Count)
                    {
                        DateTime dtfrmy = Convert.ToDateTime(dt.Rows[aa]["LeaveTo"]);
                        DateTime dttoy;
                        // The next working day after this row's end skips holidays and Sundays
                        // only. Example: a row ending on Saturday gives Monday, so a next row
                        // starting Monday counts as touching.
                        DateTime dt22 = RecursionHoliday(dtfrmy.AddDays(1), 'P');
                        dttoy = Convert.ToDateTime(dt.Rows[aa + 1]["LeaveFrom"]);
                        if (dtfrmy == dttoy)
                        {
                            return false;
                        }
                        else if (dttoy == dt22)
                        {
                            return false;
                        }
                        
                    }
                    
                }
                return isValidGrid;
            }
            else
            {
                isValidGrid = true;
            }
            return isValidGrid;
        }
        catch (Exception img)
        {
            return false;
        }
    }
    /// <summary>
    /// Validates every existing row with the same checks used when saving, then appends a blank
    /// row; any failure shows an alert through Message and returns without adding. Each row's
    /// values are written into the class-level strLeave* fields before CheckShift and
    /// CalculateNumberOfDaysApplied read them.
    /// </summary>
    protected void btnNewRow_Click(object sender, EventArgs e)
    {
        // Type lists and balances need an employee, so nothing is validated until one is chosen.
        if (hdnEmployeeId.Value == string.Empty)
        {
            Message("Select Employee");
            return;
        }
        // Grid dates are typed in the session's MDateFormat; the balance table is cleared so it is
        // reloaded for this request.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        dsRemainingNoOfLeaves.Clear();
        DataTable dtblDistrict = LoadDataFromGridWithLeaveCategory();
        //validation for date in grid view in Initial Row
        if (DateConvertion(gstrDateFormat, dtblDistrict.Rows[0]["LeaveFrom"].ToString()) == false)
        {
            Message("Invalid Date Format");
            return;
        }
        // Balances are taken as of the first row's start, and LoadCompOffDays appends the Others
        // row. The grid table goes to session so RowDataBound can restore selections after the
        // rebind at the end.
        LoadRemainingLeaves(dtblDistrict.Rows[0]["LeaveFrom"].ToString());
        LoadCompOffDays();
        Session["SessionGridLeaveCategory"] = dtblDistrict;
        int intDistrictRows = dtblDistrict.Rows.Count;

        DataTable dtblDistrict2 = new DataTable();
        DataTable dtblDistrict3 = new DataTable();
        string from2 = string.Empty;
        string to2 = string.Empty;
        string from3 = string.Empty;
        string to3 = string.Empty;
        string sessionFrom2 = string.Empty;
        string sessionTo2 = string.Empty;
        string sessionFrom4 = string.Empty;
        string sessionTo4 = string.Empty;
        string NoOfDays = string.Empty;
        int filterDate = 0;
        DateTime dtSysDateTime;
        string strDatePass;
        
        // One row checks only its own dates; several rows are checked in adjacent pairs, SLNO i
        // against SLNO i+1.
        if (intDistrictRows == 1)
        {
            from2 = dtblDistrict.Rows[0]["LeaveFrom"].ToString();
            to2 = dtblDistrict.Rows[0]["LeaveTo"].ToString();
            sessionFrom2 = dtblDistrict.Rows[0]["LeaveSessionsFrom"].ToString();
            sessionTo2 = dtblDistrict.Rows[0]["LeaveSessionsTo"].ToString();
            if (from2 == string.Empty || to2 == string.Empty)
            {
                Message("Leave Dates should not be empty");
                return;
            }
            if (DateConvertion(gstrDateFormat, from2) == false)
            {
                Message("Invalid Date Format");
                return;
            }
            if (DateConvertion(gstrDateFormat, to2) == false)
            {
                Message("Invalid Date Format");
                return;
            }
            to2 = objcls_Common.DateConvertion(gstrDateFormat, to2);
            from2 = objcls_Common.DateConvertion(gstrDateFormat, from2);
            // DateDifference counts both end days, so a one-day leave gives 1 and only a To date
            // before the From date gives a negative value.
            filterDate = DateDifference(DateTime.Parse(from2), DateTime.Parse(to2));
            if (filterDate < 0)
            {
                Message("In Leave-1 To Date should be greater than or equal to Leave From Date");
                return;
            }

            // On a single day, starting in the second half and ending in the first half is
            // impossible.
            if (from2 == to2 && sessionFrom2 == "2" && sessionTo2 == "1")
            {
                Message("Invalid Session Selection in Leave-1");
                return; 
            }
            else
            {
                // Users outside SuperAdmin without special rights cannot apply for days before
                // today. Today is formatted and converted the same way as the grid dates so both
                // sides of the comparison use one format.
                if ((Session["UserGroupName"].ToString() != "SuperAdmin") && (Session["HasSpecialRights"].ToString() != "True"))
                {
                    dtSysDateTime = DateTime.Now;
                    strDatePass = dtSysDateTime.ToString(Session["MDateFormat"].ToString());
                    strDatePass = objcls_Common.DateConvertion(gstrDateFormat, strDatePass);

                    if (Convert.ToDateTime(from2) < Convert.ToDateTime(strDatePass) || Convert.ToDateTime(to2) < Convert.ToDateTime(strDatePass))
                    {
                        Message("Leave should not be applied for past days");
                        return;
                    }
                }
            }
        }
        else
        {
            int i;
            // i runs from 1 to the row count minus one, so each pass compares row i with row k = i
            // + 1 through the SLNO filter.
            for (i = 1; i < intDistrictRows; i++)
            {
                int k = i + 1;
                dtblDistrict.DefaultView.RowFilter = "SLNO=" + i + "";
                dtblDistrict2 = dtblDistrict.DefaultView.ToTable();
                from2 = dtblDistrict2.Rows[0]["LeaveFrom"].ToString();
                to2 = dtblDistrict2.Rows[0]["LeaveTo"].ToString();
                sessionFrom2 = dtblDistrict2.Rows[0]["LeaveSessionsFrom"].ToString();
                sessionTo2 = dtblDistrict2.Rows[0]["LeaveSessionsTo"].ToString();

                dtblDistrict.DefaultView.RowFilter = "SLNO=" + k + "";
                dtblDistrict3 = dtblDistrict.DefaultView.ToTable();
                from3 = dtblDistrict3.Rows[0]["LeaveFrom"].ToString();
                to3 = dtblDistrict3.Rows[0]["LeaveTo"].ToString();
                sessionFrom4 = dtblDistrict3.Rows[0]["LeaveSessionsFrom"].ToString();
                sessionTo4 = dtblDistrict3.Rows[0]["LeaveSessionsTo"].ToString();

                if (from2 == string.Empty || to2 == string.Empty || from3 == string.Empty || to3 == string.Empty)
                {
                    Message("Leave Dates should not be empty");
                    return;
                }
                if (DateConvertion(gstrDateFormat, from2) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                if (DateConvertion(gstrDateFormat, to2) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                if (DateConvertion(gstrDateFormat, from3) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                if (DateConvertion(gstrDateFormat, to3) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }

                from2 = objcls_Common.DateConvertion(gstrDateFormat, from2);
                to2 = objcls_Common.DateConvertion(gstrDateFormat, to2);
                from3 = objcls_Common.DateConvertion(gstrDateFormat, from3);
                to3 = objcls_Common.DateConvertion(gstrDateFormat, to3);

                filterDate = DateDifference(DateTime.Parse(from2), DateTime.Parse(to2));
                if (filterDate < 0)
                {
                    Message("In Leave-" + i + ", To Date should be greater than or equal to Leave From Date");
                    return;
                }
                filterDate = DateDifference(DateTime.Parse(from3), DateTime.Parse(to3));
                if (filterDate < 0)
                {
                    Message("In Leave-" + k + ", To Date should be greater than or equal to Leave From Date");
                    return;
                }

                // The later row must not start before the earlier row ends.
                if (DateTime.Parse(to2) > DateTime.Parse(from3))
                {
                    Message("Leave-" + k + " From Date should be greater than Leave-" + i + " To Date");
                    return;
                }

                // When two rows share a day, the earlier must end in the first half and the later
                // must start in the second half. Example: row 1 ending on day 10 first half and
                // row 2 starting on day 10 second half passes; any other pairing overlaps.
                if (DateTime.Parse(to2) == DateTime.Parse(from3))
                {
                    if (sessionTo2 == "2")
                    {
                        Message("Leave Days/Sessions Over Lapped in Leave-" + i + " and Leave-" + k);
                        return;
                    }
                    else if (sessionFrom4 == "1")
                    {
                        Message("Leave Days/Sessions Over Lapped in Leave-" + i + " and Leave-" + k);
                        return;
                    }
                }

                if (from2 == to2 && sessionFrom2 == "2" && sessionTo2 == "1")
                {
                    Message("Invalid Session Selection in Leave-" + i);
                    return;
                }

                if (from3 == to3 && sessionFrom4 == "2" && sessionTo4 == "1")
                {
                    Message("Invalid Session Selection in Leave-" + k);
                    return;
                }

                // The past-day check is applied to the earlier row of each pair.
                if ((Session["UserGroupName"].ToString() != "SuperAdmin") && (Session["HasSpecialRights"].ToString() != "True"))
                {
                    dtSysDateTime = DateTime.Now;
                    strDatePass = dtSysDateTime.ToString(Session["MDateFormat"].ToString());
                    strDatePass = objcls_Common.DateConvertion(gstrDateFormat, strDatePass);
                    if (Convert.ToDateTime(from2) < Convert.ToDateTime(strDatePass) || Convert.ToDateTime(to2) < Convert.ToDateTime(strDatePass))
                    {   
                        Message("Leave should not be applied for past days");
                        return;
                    }
                }
            }
        }
        // Current year bounds are reloaded into the gstr fields because page fields are empty on
        // each postback and Page_Load filled different ones.
        DataSet ds101 = new DataSet();
        ds101 = objcls_Common.GetYearsetting();
        if (ds101.Tables[0].Rows.Count > 0)
        {
            gstrYearSettingStartDate = ds101.Tables[0].Rows[0]["FromDate"].ToString();
            gstrYearSettingsEndDate = ds101.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["YearSettings_Id"] = ds101.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            ds101.Dispose();
        }
        // dtvalid gathers, per month and leave type, the days requested by Leave rows so the
        // monthly quota can be checked after all rows. MaxDaysMonth holds that type's monthly
        // limit; LeaveDays is decimal so Compute can sum it.
        DataTable dtvalid = new DataTable();
        dtvalid.TableName = "LeaveForEachMonth";
        DataColumn Col1_Month = new DataColumn("LeaveMonth");
        DataColumn Col2_LeaveCategoryType = new DataColumn("LeaveCategoryType");
        DataColumn Col3_LeaveType = new DataColumn("LeaveType");

        DataColumn Col4_LeaveDays = new DataColumn("LeaveDays", typeof(decimal));
        DataColumn Col5_MaxDaysMonth = new DataColumn("MaxDaysMonth");
        dtvalid.Columns.Add(Col1_Month);
        dtvalid.Columns.Add(Col2_LeaveCategoryType);
        dtvalid.Columns.Add(Col3_LeaveType);
        dtvalid.Columns.Add(Col4_LeaveDays);
        dtvalid.Columns.Add(Col5_MaxDaysMonth);
        //For Each Month Check 
        double MaxLeaveCount = 0;
        isValidGrid = CheckCombinedinAddRow(dtblDistrict);
        if (isValidGrid == false)
        {
            return;
        }
        // Running total of days in non-LOP, non-SL rows that touch a neighbouring non-LOP row;
        // combined after the loop with saved leave to enforce the two-day rule.
        decimal consecutiveLeavestotal = 0;
        // For each row: decode category and sessions into the strings the data layer expects, then
        // run date, year, policy, joining, shift, day-count, balance, overlap and consecutive-day
        // checks.
        foreach (DataRow drRow in dtblDistrict.Rows)
        {
            strLeaveCategory = string.Empty;
            strLeaveFromSession = string.Empty;
            strLeaveToSession = string.Empty;
            strLeaveFromDate = string.Empty;
            strLeaveToDate = string.Empty;
            strLeaveCategory = drRow["LeaveCategory"].ToString();
            string strLeaveTypeName = string.Empty;
            strLeaveTypeName = drRow["LeaveTypesName"].ToString();
            // Codes "1", "2" and "3" become Leave, LOP and Comp Off; any other code stays as the
            // digit string.
            if (strLeaveCategory == "1")
            {
                strLeaveCategory = "Leave";
            }
            else if (strLeaveCategory == "2")
            {
                strLeaveCategory = "LOP";
            }
            else if (strLeaveCategory == "3")
            {
                strLeaveCategory = "Comp Off";
            }
            strLeaveTypeId = drRow["LeaveTypes"].ToString();
            if (strLeaveTypeId == string.Empty)
            {
                Message("Leave Types should not be empty");
                return;
            }
            // Session value "1" becomes First Half; any other value, empty included, becomes
            // Second Half.
            strLeaveFromSession = drRow["LeaveSessionsFrom"].ToString();
            if (strLeaveFromSession == "1")
            {
                strLeaveFromSession = "First Half";
            }
            else
            {
                strLeaveFromSession = "Second Half";
            }
            strLeaveToSession = drRow["LeaveSessionsTo"].ToString();
            if (strLeaveToSession == "1")
            {
                strLeaveToSession = "First Half";
            }
            else
            {
                strLeaveToSession = "Second Half";
            }
            strLeaveFromDate = drRow["LeaveFrom"].ToString();
            strLeaveToDate = drRow["LeaveTo"].ToString();

            // for all cultures visible dates will be converted to DD/MM/YYYY to compare
            strLeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveFromDate);
            strLeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveToDate);

            //Validation:
            if (DateDifference(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate)) < 0)
            {
                Message("To Date should be greater than from date");
                return;
            }
            // Neither end may fall before the current leave year.
            if (DateTime.Parse(strLeaveToDate) < DateTime.Parse(gstrYearSettingStartDate) || DateTime.Parse(strLeaveFromDate) < DateTime.Parse(gstrYearSettingStartDate))
            {
                Message("Leave duration should not be less than the current year");
                return;
            }
            // With a next year setting, leave may run up to that year's end but may not span both
            // years; without one it must end within the current year. Example: a row from the
            // current year's last day to the next year's first day is refused as cross-year.
            if (ViewState["NextYearSettings_Id"] != null && ViewState["NextYearSettings_Id"].ToString() != string.Empty)
            {
                if (DateTime.Parse(strLeaveToDate) > DateTime.Parse(gstrNextYearSettingsEndDate))
                {
                    Message("Leave application cannot be raised beyond the next year");
                    return;
                }
                else if (DateTime.Parse(strLeaveFromDate) <= DateTime.Parse(gstrYearSettingsEndDate) && DateTime.Parse(strLeaveToDate) >= DateTime.Parse(gstrNextYearSettingStartDate))
                {
                    Message("Leave application cannot be applied for cross year, so please enter the leave for next year as a separate leave application");
                    return;
                }
            }
            else
            {
                if (DateTime.Parse(strLeaveToDate) > DateTime.Parse(gstrYearSettingsEndDate))
                {
                    Message("Leave application cannot be raised beyond the current year");
                    return;
                }
            }

            // Joining date, code and swipe card number are read for each row; CheckShift and the
            // weekly-off checks use the code and swipe card number from these fields.
            ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            gstrDateOfJoining = ds_EmployeeDetails.Tables[0].Rows[0]["DateOfJoining"].ToString();
            EmployeeCodeId = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
            gstrSwipeCardNo = ds_EmployeeDetails.Tables[0].Rows[0]["SwipeCardNo"].ToString();
            // For New Check
            DataSet dsPolicyDatesCheck = new DataSet();
            dsPolicyDatesCheck = objLeaveApplicationEventData.GetLeavePolicyDatesExists_Angler(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate);
            // A PolicyCount of 0 means no leave policy covers the range; a missing table or row
            // skips the check.
            if (dsPolicyDatesCheck.Tables.Count > 0 && dsPolicyDatesCheck.Tables[0].Rows.Count > 0 && Convert.ToInt32(dsPolicyDatesCheck.Tables[0].Rows[0]["PolicyCount"]) == 0)
            {
                Message("No Policy Defined /Leave dates should be within the Policy period");
                return;
            }
            // Leave must start on or after joining, and for types other than Comp Off
            // GetApplicableAfterDays must report "Y" in its RemainingNoOfLeaves column.
            if (DateTime.Parse(gstrDateOfJoining) <= DateTime.Parse(strLeaveFromDate))
            {
                DataSet dsApplicableAfterDaysCheck = new DataSet();
                if (strLeaveCategory != "Comp Off")
                {
                    dsApplicableAfterDaysCheck = objLeaveApplicationEventData.GetApplicableAfterDays(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate);
                    if (dsApplicableAfterDaysCheck.Tables.Count > 0)
                    {
                        dsApplicableAfterDaysCheck.Tables[0].TableName = "Details";
                        if (dsApplicableAfterDaysCheck.Tables[0].Rows[0]["RemainingNoOfLeaves"].ToString() != "Y")
                        {
                            Message("Leave dates are not applicable");
                            return;
                        }
                    }
                }
            }
            else
            {
                Message("Leave dates should be greater than Date of Joining");
                return;
            }
            MaxLeaveCount = 0;
            int intEmployeeId = 0;
            decimal satWorkHrs = 0;
            if (hdnEmployeeId.Value != string.Empty)
            {
                intEmployeeId = Convert.ToInt32(hdnEmployeeId.Value);
            }
            // Saturday work hours decide the last flag passed to GetMaxDaysPerMonth, false at 8 or
            // more hours and true below, and whether month usage includes leave already taken.
            // Here the limit is taken as of the row's To date; btn_add_Click uses the From date.
            DataSet dssat = objLeaveApplicationEventData.dsGetSaturdayWorkHrs(intEmployeeId);
            if (dssat.Tables[0].Rows.Count > 0 && Convert.ToString(dssat.Tables[0].Rows[0]["Sat_WorkHrs"]) != string.Empty)
            {
                satWorkHrs = Convert.ToInt32(dssat.Tables[0].Rows[0]["Sat_WorkHrs"]);
            }
            if (satWorkHrs >= 8)
            {
                MaxLeaveCount = Convert.ToDouble(objLeaveApplicationEventData.GetMaxDaysPerMonth(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveToDate, false,0));
            }
            else
            {
                MaxLeaveCount = Convert.ToDouble(objLeaveApplicationEventData.GetMaxDaysPerMonth(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveToDate, true,0));
            }
            int ShiftChecking;
            // CheckShift returns 0 if any day in the row has a shift id of 0 or null.
            ShiftChecking = CheckShift();
            if (ShiftChecking == 0)
            {
                Message("Shift not allocated for these leave days");
                return;
            }
            if (strLeaveCategory == "Leave")
            {
              // Only Leave rows refresh the month usage before the day count.
              fltLeaveTakenInMonth = objLeaveApplicationEventData.GetLeaveTakenInMonth(hdnEmployeeId.Value, strLeaveTypeId, strLeaveFromDate, strLeaveToDate, 0);
            }

            // testvalue is reset before each calculation because CalculateNumberOfDaysApplied only
            // sets it when an adjustment applies.
            testvalue = 0;
            string strCalculateNoOfDays;
            strCalculateNoOfDays = CalculateNumberOfDaysApplied();
            // Each coded word from CalculateNumberOfDaysApplied maps to one message; any other
            // result is parsed as numbers below, so a new code added to the calculation needs its
            // own check here or the parse fails.
            if (strCalculateNoOfDays == "MaxLeaveTakenExceedsInMonth")
            {
                Message("CL Leave Exceeds the Limit");
                return;
            }
            if (strCalculateNoOfDays == "MaxLeaveTakenInMonth")
            {
                Message("CL already taken in this month");
                return;
            } 
            if (strCalculateNoOfDays == "HalfDayIsDisabled")
            {
                Message("Half day is not allowed");
                return;
            }
            if (strCalculateNoOfDays == "InvalidYear")
            {
                Message("Select valid year");
                return;
            }
            if (strCalculateNoOfDays == "FromToDates")
            {
                Message("Leave From Date should not be greater than Leave To Date");
                return;
            }
            if (strCalculateNoOfDays == "DateOfJoining")
            {
                Message("Leave should not be applied before date of joining");
                return;
            }
            if (strCalculateNoOfDays == "NoLeavePolicyDates")
            {
                Message("No Leave Policy exists for this Leave From Date or To Date");
                return;
            }
            if (strCalculateNoOfDays == "ApplicableAfterDays")
            {
                Message("Leave should be applied, applicable after days");
                return;
            }
            if (strCalculateNoOfDays == "Holiday")
            {
                Message("You are selecting Holiday");
                return;
            }
            if (strCalculateNoOfDays == "WeeklyOffFromDate")
            {
                Message("You are selecting Weekly Off in From date");
                return;   
            }
            if (strCalculateNoOfDays == "WeeklyOffToDate")
            {
                Message("You are selecting Weekly Off in To date");
                return;
            }
            if (strCalculateNoOfDays == "WeeklyOff")
            {
                Message("You are selecting Weekly Off");
                return;
            }
            if (strCalculateNoOfDays == "HolidayWeeklyOff")
            {
                Message("Leave Application cannot be raised during Weekly Off / Global Holiday");
                return;
            } 
            if (strCalculateNoOfDays == "NoLeaveTypeId")
            {
                Message("Select Leave and LeaveTypeId");
                return;
            }
            if (strCalculateNoOfDays == "ShiftNotAllocated")
            {
                Message("Shift not allocated");
                return;
            }
            if (strCalculateNoOfDays == "kindly apply half day leave in saturday")
            {
                Message("kindly apply half day leave in saturday");
                return;
            }
            if (strCalculateNoOfDays == "kindly split up the records and apply half day leave in saturday")
            {
                Message("kindly split up the records and apply half day leave in saturday");
                return;
            }
            if (strCalculateNoOfDays == "Leave has already applied for these dates")
            {
                Message("Leave has already applied for these dates");
                return;
            }
            // Otherwise the result is a comma list: days first, then testvalue, then the off-day
            // count for Leave and LOP rows; Comp Off rows return days and -1. A negative day count
            // means To fell before From.
            string[] strCalculateNoOfDaysArray = strCalculateNoOfDays.Split(',');
            if (Convert.ToDouble(strCalculateNoOfDaysArray[0]) < 0)
            {
                Message("Select Valid From Date and To Date");
                return;
            }

            if (Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 0 || Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 1 || Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 2 || Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 3 || Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 4)
            {
            }
            else
            {
                Convert.ToInt32(strCalculateNoOfDaysArray[1]);
            }
            // The computed days are written back into the row so LoadNumberOfLeavesToGrid can show
            // them after validation.
            NoOfDays = strCalculateNoOfDaysArray[0];
            drRow["NoOfLeaves"] = NoOfDays;

            string LeaveTypes = drRow["LeaveTypesName"].ToString();

            // Leave rows add their days to dtvalid under the first day of their start month. The
            // first row for a month and type creates an entry, including leave already taken when
            // Saturday hours are 8 or more; later rows in that month are added to every entry with
            // that month key, which then takes this row's type and limit.
            if (strLeaveCategory == "Leave")
            {
                DateTime dt = DateTime.Parse(strLeaveFromDate);
                DateTime d;
                d = new DateTime(dt.Year, DateTime.Parse(strLeaveFromDate).Month, 1);
                string strMonth = d.ToShortDateString();
                if (dtvalid.Rows.Count > 0)
                {
                    dtvalid.DefaultView.RowFilter = "LeaveMonth='" + strMonth + "' and LeaveType='" + LeaveTypes + "'";
                }

                if ((dtvalid.DefaultView.ToTable().Rows.Count) == 0)
                {
                    DataRow drValidation;
                    drValidation = dtvalid.NewRow();
                    drValidation["LeaveMonth"] = strMonth;
                    drValidation["LeaveCategoryType"] = strLeaveCategory + "-" + LeaveTypes;
                    if (satWorkHrs >= 8)
                    {
                        drValidation["LeaveDays"] = Convert.ToString(fltLeaveTakenInMonth + Convert.ToDouble(NoOfDays));
                    }
                    else
                    {
                        drValidation["LeaveDays"] = Convert.ToString((Convert.ToDouble(NoOfDays)));
                    }
                    drValidation["LeaveType"] = LeaveTypes;
                    drValidation["MaxDaysMonth"] = MaxLeaveCount;
                    drValidation.EndEdit();
                    dtvalid.Rows.Add(drValidation);
                }
                else
                {
                    foreach (System.Data.DataRow dr in dtvalid.Rows)
                    {
                        if (dr["LeaveMonth"].ToString() == strMonth)
                        {
                            dr["LeaveCategoryType"] = strLeaveCategory + "-" + LeaveTypes;
                            string strLeaveDays = Convert.ToString(Convert.ToDouble(dr["LeaveDays"]) + Convert.ToDouble(NoOfDays));
                            dr["LeaveDays"] = strLeaveDays;
                            dr["LeaveType"] = LeaveTypes;
                            dr["MaxDaysMonth"] = MaxLeaveCount;
                        }
                    }
                }
            }
            // Leave and Comp Off rows reduce the matching balance; Comp Off rows match the Others
            // entry from LoadCompOffDays because their type name is Others.
            if ((drRow["LeaveCategoryName"].ToString() == "Leave") || (drRow["LeaveCategoryName"].ToString() == "Comp Off"))
            {
                foreach (System.Data.DataRow dr in dsRemainingNoOfLeaves.Tables[0].Rows)
                {
                    if (dr["Leave Type"].ToString() == drRow["LeaveTypesName"].ToString())
                    {
                        dr["Number Of Days"] = Convert.ToDouble(dr["Number Of Days"]) - Convert.ToDouble(strCalculateNoOfDaysArray[0]);
                    }
                }
            }
            int iInValid = 0;
            int iInValidHalfDay = 0;

            // CheckLeaveApplication compares the dates and sessions with saved applications; a
            // same-day, same-session row also runs CheckHalfDayLeave. Any non-zero result refuses
            // the row.
            iInValid = objLeaveApplicationEventData.CheckLeaveApplication(-1, Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate,
                                                                            strLeaveFromSession, strLeaveToSession);
            
            if (strLeaveFromDate == strLeaveToDate && (strLeaveFromSession == strLeaveToSession))
            {
                iInValidHalfDay = objLeaveApplicationEventData.CheckHalfDayLeave(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession);
            }
             
            if (iInValid != 0 || iInValidHalfDay != 0)
            {
                Message("Leave has already applied for these dates");
                return;
            }
            // The working days before and after the row's start skip holidays and Sundays; after
            // the loop the last row's values bound the RecursionLeaveDays lookup.
            DatePre = Convert.ToDateTime(strLeaveFromDate).AddDays(-1);
            objcls_Common.DateConvertion(gstrDateFormat, DatePre.ToString(gstrDateFormat));
            DatePre = RecursionHoliday(DatePre, 'N');
            DateNext = Convert.ToDateTime(strLeaveFromDate).AddDays(1);
            objcls_Common.DateConvertion(gstrDateFormat, DateNext.ToString(gstrDateFormat));
            DateNext = RecursionHoliday(DateNext, 'P');
            // LOP rows and SL rows keep this at 0 so the per-row two-day cap below never applies
            // to them.
            decimal NoOfDays20 = 0;

            //for 2 dayslop issue
            if (strLeaveCategory != "LOP" && LeaveTypes != "SL")
            {
                NoOfDays20 = decimal.Parse(NoOfDays.ToString());
            }

            //for 2 or more continuously comp off/leave not allowed
            if (Convert.ToString(drRow["LeaveCategoryName"]) != "LOP" && Convert.ToString(drRow["LeaveTypesName"]) != "SL")
            {
                int rowIndex = dtblDistrict.Rows.IndexOf(drRow);
                DataRow drNextRow = getNextRow(dtblDistrict, rowIndex);
                DataRow drPreviousRow = getPreviousRow(dtblDistrict, rowIndex);
                if (drNextRow != null)
                {
                    DateTime dtNextWorkDay = RecursionHoliday(Convert.ToDateTime(drRow["LeaveTo"]).AddDays(1), 'P');
                    if (Convert.ToDateTime(drNextRow["LeaveFrom"]) == dtNextWorkDay && drNextRow["LeaveCategoryName"].ToString() != "LOP")
                    {
                        if (drRow["NoOfLeaves"].ToString() == "0")
                        {
                            consecutiveLeavestotal = consecutiveLeavestotal + Convert.ToDecimal(drRow["NoOfLeaves"].ToString());
                        }
                        else
                        {
                            consecutiveLeavestotal = consecutiveLeavestotal + Convert.ToDecimal(NoOfDays);
                        }
                    }
                }
                else if (drPreviousRow != null)
                {
                    DateTime dtPreviousWorkDay = RecursionHoliday(Convert.ToDateTime(drRow["LeaveFrom"]).AddDays(-1), 'N');
                    if (Convert.ToDateTime(drPreviousRow["LeaveTo"]) == dtPreviousWorkDay && drPreviousRow["LeaveCategoryName"].ToString() != "LOP")
                    {
                        if (drRow["NoOfLeaves"].ToString() == "0")
                        {
                            consecutiveLeavestotal = consecutiveLeavestotal + Convert.ToDecimal(drRow["NoOfLeaves"].ToString());
                        }
                        else
                        {
                            consecutiveLeavestotal = consecutiveLeavestotal + Convert.ToDecimal(NoOfDays);
                        }
                    }
                }
                else
                {
                    consecutiveLeavestotal = 0;
                }
            }

            // Outside the SuperAdmin group a single row of Leave or Comp Off may not exceed 2
            // days; LOP and SL rows are exempt.
            if (Convert.ToString(Session["UserGroupName"]).ToLower() != "superadmin" && NoOfDays20 > 2 && strLeaveCategory != "LOP" && LeaveTypes != "SL")
            {
                Message("'" + strLeaveCategory + "-" + LeaveTypes + "' Cannot be applied more than 2days continuously");
                return;
            }
        }
        // If rows touch, their running total alone must stay at 2 or below. Otherwise non-LOP,
        // non-SL days already saved around the last row's start are added; Compute returns DBNull
        // when none match, which becomes an empty string and skips the check.
        isValidGrid = CheckContinousAppliedDays(dtblDistrict);
        dtContinousDB = objLeaveApplicationEventData.RecursionLeaveDays(Convert.ToInt32(hdnEmployeeId.Value), DatePre, DateNext);
        if (isValidGrid == false)
        {
            decimal NoOfDays21 = consecutiveLeavestotal;
            if (NoOfDays21 > 2)
            {
                Message("Leave cannot be applied more than 2days continuously!.");
                return;
            }
        }
        else if (dtContinousDB.Tables[0].Rows.Count > 0 && Convert.ToString(dtContinousDB.Tables[0].Compute("Sum(NoOfDays)", "Type<>'LOP' and LeaveType<>'SL'")) != string.Empty)
        {
            decimal NoOfDays22 = consecutiveLeavestotal + Convert.ToDecimal(dtContinousDB.Tables[0].Compute("Sum(NoOfDays)", "Type<>'LOP' and LeaveType<>'SL'"));
            if (NoOfDays22 > 2)
            {
                Message("Leave cannot be applied more than 2days continuously!.");
                return;
            }
        }

        // A negative balance after subtraction means the request uses more than remains; the
        // Others entry is exempt.
        foreach (System.Data.DataRow dr1 in dsRemainingNoOfLeaves.Tables[0].Rows)
        {
            if (Convert.ToDouble(dr1["Number Of Days"]) < 0 && dr1["Leave Type"].ToString() != "Others")
            {
                Message(dr1["Leave Type"].ToString() + " Leave exceeds the remaining number of leaves");
                return;
            }
        }
        // For each entry the type's largest monthly limit is compared with the sum of LeaveDays
        // over all entries of that type. Example: limit 1 with entries of 1 and 0.5 gives 1.5, so
        // the alert names the month of the entry being checked.
        foreach (DataRow drow in dtvalid.Rows)
        {
            string LeaveTypes = drow["LeaveType"].ToString();
            decimal quota = Convert.ToDecimal(dtvalid.Compute("Max(MaxDaysMonth)", "LeaveType='" + LeaveTypes + "'"));
            decimal appliedL = Convert.ToDecimal(dtvalid.Compute("sum(LeaveDays)", "LeaveType='" + LeaveTypes + "'"));
            if (Convert.ToDouble(appliedL) > Convert.ToDouble(quota))
            {
                System.Globalization.DateTimeFormatInfo info = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                string strMonth = info.GetMonthName(DateTime.Parse(drow["LeaveMonth"].ToString()).Month);

                Message(drow["LeaveType"].ToString() + " Leave Exceeds the quota in " + strMonth);
                return;
            }
        }
        // Shows the computed days, rereads the grid so they are included, appends a row numbered
        // one past the last, rebinds (RowDataBound restores choices from session) and rebinds the
        // dropdown sources.
        LoadNumberOfLeavesToGrid(dtblDistrict);
        dtblDistrict = LoadDataFromGridWithLeaveCategory();
        DataRow drEach = dtblDistrict.NewRow();
        drEach["SlNo"] = (intDistrictRows + 1);
        dtblDistrict.Rows.Add(drEach);
        DataSet dsGridDistrictDetails = new DataSet();
        dsGridDistrictDetails.Tables.Add(dtblDistrict);
        gvTestGrid.DataSource = dsGridDistrictDetails;
        gvTestGrid.DataBind();
        //Combo Box Binding In Grid
        LoadComboInGrid();
    }

    /// <summary>
    /// Builds a table from the current grid controls without the category columns. SlNo comes from
    /// the first cell's text, and FindControl on a cell searches the row's naming container, so
    /// controls in any cell are found.
    /// </summary>
    private DataTable LoadDataFromGrid()
    {
        DataTable dtDataFromGrid = new DataTable("District");
        DataColumnCollection dtCollectionFromGrid = dtDataFromGrid.Columns;
        DataColumn[] dcCollectionFromGrid = new DataColumn[7];
        dcCollectionFromGrid[0] = new DataColumn("LeaveTypes");
        dcCollectionFromGrid[1] = new DataColumn("LeaveFrom");
        dcCollectionFromGrid[2] = new DataColumn("LeaveTo");
        dcCollectionFromGrid[3] = new DataColumn("LeaveSessionsFrom");
        dcCollectionFromGrid[4] = new DataColumn("LeaveSessionsTo");
        dcCollectionFromGrid[5] = new DataColumn("NoOfLeaves");

        // Typed Int64 so the "SLNO=n" row filters compare numbers; DataTable column lookups fall
        // back to a case-insensitive name match, so SLNo, SlNo and SLNO all reach this column.
        dcCollectionFromGrid[6] = new DataColumn("SLNo", System.Type.GetType("System.Int64"));

        dtCollectionFromGrid.AddRange(dcCollectionFromGrid);
        int i;
        for (i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            DataRow drEach = dtDataFromGrid.NewRow();

            System.Web.UI.WebControls.Label lblNoOfLeaves = new System.Web.UI.WebControls.Label();
            DropDownList ddlLeaveTypes = new DropDownList();
            DropDownList ddlLeaveFromSession = new DropDownList();
            DropDownList ddlLeaveToSession = new DropDownList();
            TextBox txtFromDate = new TextBox();
            TextBox txtToDate = new TextBox();


            drEach["SlNo"] = gvTestGrid.Rows[i].Cells[0].Text;
            ddlLeaveTypes = gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveTypes") as System.Web.UI.WebControls.DropDownList;
            drEach["LeaveTypes"] = ddlLeaveTypes.SelectedValue.ToString();
            txtFromDate = gvTestGrid.Rows[i].Cells[0].FindControl("txtFromDate") as System.Web.UI.WebControls.TextBox;
            drEach["LeaveFrom"] = txtFromDate.Text;
            txtToDate = gvTestGrid.Rows[i].Cells[0].FindControl("txtToDate") as System.Web.UI.WebControls.TextBox;
            drEach["LeaveTo"] = txtToDate.Text;
            ddlLeaveFromSession = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsFrom") as System.Web.UI.WebControls.DropDownList;
            drEach["LeaveSessionsFrom"] = ddlLeaveFromSession.SelectedValue.ToString();
            ddlLeaveToSession = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsTo") as System.Web.UI.WebControls.DropDownList;
            drEach["LeaveSessionsTo"] = ddlLeaveToSession.SelectedValue.ToString();
            lblNoOfLeaves = gvTestGrid.Rows[i].Cells[0].FindControl("lblNoOfLeaves") as System.Web.UI.WebControls.Label;
            drEach["NoOfLeaves"] = lblNoOfLeaves.Text;
            dtDataFromGrid.Rows.Add(drEach);
        }
        return dtDataFromGrid;
    }

    /// <summary>
    /// Like LoadDataFromGrid but also records the category value and the display texts of the
    /// selected category and type, which the validation and mail steps compare by name. A list with
    /// no selected item gives an empty text.
    /// </summary>
    private DataTable LoadDataFromGridWithLeaveCategory()
    {
        DataTable dtDataFromGrid = new DataTable("District");
        DataColumnCollection dtCollectionFromGrid = dtDataFromGrid.Columns;
        DataColumn[] dcCollectionFromGrid = new DataColumn[10];

        dcCollectionFromGrid[0] = new DataColumn("LeaveCategory");
        dcCollectionFromGrid[1] = new DataColumn("LeaveCategoryName");

        dcCollectionFromGrid[2] = new DataColumn("LeaveTypes");
        dcCollectionFromGrid[3] = new DataColumn("LeaveTypesName");
        dcCollectionFromGrid[4] = new DataColumn("LeaveFrom");
        dcCollectionFromGrid[5] = new DataColumn("LeaveTo");
        dcCollectionFromGrid[6] = new DataColumn("LeaveSessionsFrom");
        dcCollectionFromGrid[7] = new DataColumn("LeaveSessionsTo");
        dcCollectionFromGrid[8] = new DataColumn("NoOfLeaves");
        dcCollectionFromGrid[9] = new DataColumn("SLNo", System.Type.GetType("System.Int64"));
        dtCollectionFromGrid.AddRange(dcCollectionFromGrid);

        int i;
        for (i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            DataRow drEach = dtDataFromGrid.NewRow();

            DropDownList ddlLeaveCategory = new DropDownList();
            System.Web.UI.WebControls.Label lblNoOfLeaves = new System.Web.UI.WebControls.Label();
            DropDownList ddlLeaveTypes = new DropDownList();
            DropDownList ddlLeaveFromSession = new DropDownList();
            DropDownList ddlLeaveToSession = new DropDownList();
            TextBox txtFromDate = new TextBox();
            TextBox txtToDate = new TextBox();

            drEach["SlNo"] = gvTestGrid.Rows[i].Cells[0].Text;
            ddlLeaveTypes = gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveTypes") as System.Web.UI.WebControls.DropDownList;
            drEach["LeaveTypes"] = ddlLeaveTypes.SelectedValue.ToString();
            if (ddlLeaveTypes.SelectedItem != null)
            {
                drEach["LeaveTypesName"] = ddlLeaveTypes.SelectedItem.Text;
            }
            else 
            {
                drEach["LeaveTypesName"] = "";
            }
            ddlLeaveCategory = gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveCategory") as System.Web.UI.WebControls.DropDownList;
            drEach["LeaveCategory"] = ddlLeaveCategory.SelectedValue.ToString();
            if (ddlLeaveCategory.SelectedItem != null)
            {
                drEach["LeaveCategoryName"] = ddlLeaveCategory.SelectedItem.Text;
            }
            else
            {
                drEach["LeaveCategoryName"] = "";
            }
            txtFromDate = gvTestGrid.Rows[i].Cells[0].FindControl("txtFromDate") as System.Web.UI.WebControls.TextBox;
            drEach["LeaveFrom"] = txtFromDate.Text;
            txtToDate = gvTestGrid.Rows[i].Cells[0].FindControl("txtToDate") as System.Web.UI.WebControls.TextBox;
            drEach["LeaveTo"] = txtToDate.Text;
            ddlLeaveFromSession = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsFrom") as System.Web.UI.WebControls.DropDownList;
            drEach["LeaveSessionsFrom"] = ddlLeaveFromSession.SelectedValue.ToString();
            ddlLeaveToSession = gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsTo") as System.Web.UI.WebControls.DropDownList;
            drEach["LeaveSessionsTo"] = ddlLeaveToSession.SelectedValue.ToString();
            lblNoOfLeaves = gvTestGrid.Rows[i].Cells[0].FindControl("lblNoOfLeaves") as System.Web.UI.WebControls.Label;
            drEach["NoOfLeaves"] = lblNoOfLeaves.Text;
            dtDataFromGrid.Rows.Add(drEach);
        }
        return dtDataFromGrid;
    }
    /// <summary>
    /// Seed table for the first load: one row with SlNo 1 and LeaveTypes preset to "Comp Off".
    /// </summary>
    private DataTable LoadDataFromGridFirstTime()
    {
        DataTable dtDataFromGrid = new DataTable("District");
        DataColumnCollection dtCollectionFromGrid = dtDataFromGrid.Columns;
        DataColumn[] dcCollectionFromGrid = new DataColumn[7];
        dcCollectionFromGrid[0] = new DataColumn("LeaveTypes");
        dcCollectionFromGrid[1] = new DataColumn("LeaveFrom");
        dcCollectionFromGrid[2] = new DataColumn("LeaveTo");
        dcCollectionFromGrid[3] = new DataColumn("LeaveSessionsFrom");
        dcCollectionFromGrid[4] = new DataColumn("LeaveSessionsTo");
        dcCollectionFromGrid[5] = new DataColumn("NoOfLeaves");
        dcCollectionFromGrid[6] = new DataColumn("SLNo", System.Type.GetType("System.Int64"));
        dtCollectionFromGrid.AddRange(dcCollectionFromGrid);
        DataRow drEach = dtDataFromGrid.NewRow();
        drEach["SlNo"] = "1";
        drEach["LeaveTypes"] = "Comp Off";
        dtDataFromGrid.Rows.Add(drEach);
        return dtDataFromGrid;
    }
    /// <summary>
    /// Delete keeps at least one row; the 1-based row number from CommandArgument sits in session
    /// only while DeleteRecordByID rebinds, so RowDataBound can shift its lookups, and is then
    /// cleared.
    /// </summary>
    protected void gvTestGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Delete")
        {
            int RowIndex = Convert.ToInt32(e.CommandArgument);
            if (gvTestGrid.Rows.Count == 1)
            {
                Message("Cannot Delete this row, at lease one row to be maintained");
                return;
            }
            else
            {
                Session["DeletedRowId"] = RowIndex.ToString();
                DeleteRecordByID(RowIndex);
                Session["DeletedRowId"] = string.Empty;
            }
        }
    }
    protected void gvTestGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
    }
    /// <summary>
    /// categoryID is the 1-based row number. Deleting a newly added DataRow removes it at once, so
    /// the loop renumbers only the rows left, from 1. Example: deleting row 2 of 3 turns old row 3
    /// into SLNO 2. The session table is taken from the grid before the rebind, so it keeps the old
    /// numbers RowDataBound adjusts for.
    /// </summary>
    private void DeleteRecordByID(int categoryID)
    {
        DataTable dtvEmployeeDetails = LoadDataFromGrid();
        dtvEmployeeDetails.Rows[categoryID - 1].Delete();
        DataSet dsEmployee = new DataSet();
        int intsno = 1;
        foreach (DataRow objdr in dtvEmployeeDetails.Rows)
        {
            objdr["SLNO"] = intsno;
            intsno += 1;
        }
        Session["SessionGridLeaveCategory"] = LoadDataFromGridWithLeaveCategory();
        dsEmployee.Tables.Add(dtvEmployeeDetails);
        gvTestGrid.DataSource = dsEmployee;
        gvTestGrid.DataBind();
        LoadComboInGrid();
    }
    /// <summary>
    /// Copies each row's computed days into its label by SLNO i + 1; an empty count leaves the
    /// label as it was.
    /// </summary>
    public void LoadNumberOfLeavesToGrid(DataTable districtDetails)
    {
        int i;
        for (i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            System.Web.UI.WebControls.Label lblNoOfLeaves = new System.Web.UI.WebControls.Label();
            lblNoOfLeaves = gvTestGrid.Rows[i].Cells[0].FindControl("lblNoOfLeaves") as System.Web.UI.WebControls.Label;
            districtDetails.DefaultView.RowFilter = "SLNO=" + (i + 1) + "";
            string NoOfLeaves = districtDetails.DefaultView.ToTable().Rows[0]["NoOfLeaves"].ToString();
            {
                if (NoOfLeaves != string.Empty)
                {
                    lblNoOfLeaves.Text = NoOfLeaves;
                }
            }
        }
    }
    /// <summary>
    /// Joins the texts of the selected inform-to names with ", ", for example two selections give
    /// "first, second"; it also sets the list's enabled state from rbtnUPWI.
    /// </summary>
    private string GetSelectedEmployee()
    {
        string InformTo = string.Empty;
        lstInformTo.Enabled = rbtnUPWI.Checked;
        for (int i = 0; i < lstInformTo.Items.Count; i++)
        {
            InformTo = lstInformTo.Items[i].Selected ? InformTo + (InformTo == string.Empty ? string.Empty : ", ") + lstInformTo.Items[i].Text : InformTo;
        }
        return InformTo;
    }
    /// <summary>
    /// Reads the grid as it stands after a rebind, then for each row binds the First Half/Second
    /// Half lists and the type list matching the row's category, and reselects the values read.
    /// </summary>
    private void LoadComboInGrid()
    {
        DataTable districtDetails = LoadDataFromGridWithLeaveCategory();
        DataSet dsLeaveSessionsFrom = new DataSet();
        DataTable dtLeaveSessionsFrom = new DataTable();
        dtLeaveSessionsFrom.TableName = "LeaveSessionsFrom";
        DataColumn Col1Name = new DataColumn("LeaveSessionsFromName");
        DataColumn Col1Value = new DataColumn("LeaveSessionsFromValue");
        dtLeaveSessionsFrom.Columns.Add(Col1Name);
        dtLeaveSessionsFrom.Columns.Add(Col1Value);
        DataRow drLeaveSessionsFrom;

        drLeaveSessionsFrom = dtLeaveSessionsFrom.NewRow();
        drLeaveSessionsFrom["LeaveSessionsFromName"] = "First Half";
        drLeaveSessionsFrom["LeaveSessionsFromValue"] = "1";
        drLeaveSessionsFrom.EndEdit();
        dtLeaveSessionsFrom.Rows.Add(drLeaveSessionsFrom);

        drLeaveSessionsFrom = dtLeaveSessionsFrom.NewRow();
        drLeaveSessionsFrom["LeaveSessionsFromName"] = "Second Half";
        drLeaveSessionsFrom["LeaveSessionsFromValue"] = "2";
        drLeaveSessionsFrom.EndEdit();
        dtLeaveSessionsFrom.Rows.Add(drLeaveSessionsFrom);


        dsLeaveSessionsFrom.Tables.Add(dtLeaveSessionsFrom);

        DataSet dsLeaveSessionsTo = new DataSet();
        DataTable dtLeaveSessionsTo = new DataTable();
        dtLeaveSessionsTo.TableName = "LeaveSessionsTo";
        DataColumn Col2Name = new DataColumn("LeaveSessionsToName");
        DataColumn Col2Value = new DataColumn("LeaveSessionsToValue");
        dtLeaveSessionsTo.Columns.Add(Col2Name);
        dtLeaveSessionsTo.Columns.Add(Col2Value);
        DataRow drLeaveSessionsTo;

        drLeaveSessionsTo = dtLeaveSessionsTo.NewRow();
        drLeaveSessionsTo["LeaveSessionsToName"] = "First Half";
        drLeaveSessionsTo["LeaveSessionsToValue"] = "1";
        drLeaveSessionsTo.EndEdit();
        dtLeaveSessionsTo.Rows.Add(drLeaveSessionsTo);

        drLeaveSessionsTo = dtLeaveSessionsTo.NewRow();
        drLeaveSessionsTo["LeaveSessionsToName"] = "Second Half";
        drLeaveSessionsTo["LeaveSessionsToValue"] = "2";
        drLeaveSessionsTo.EndEdit();
        dtLeaveSessionsTo.Rows.Add(drLeaveSessionsTo);


        dsLeaveSessionsTo.Tables.Add(dtLeaveSessionsTo);
        // Expects an employee id in hdnEmployeeId; callers check for an empty id first.
        int intEmployeeId = Convert.ToInt32(hdnEmployeeId.Value);
        DataSet dsLeaveTypes = new DataSet();
        dsLeaveTypesData = objLeaveApplicationEventData.GetLeaveTypesOfEmployees_Angler(intEmployeeId);
        dsLeaveTypesData.Tables[0].TableName = "Details";
        if (dsLeaveTypesData.Tables["Details"].Rows.Count > 0)
        {
            // Both the Leave and LOP type sets are fetched; the session entry ends up holding the
            // LOP set whenever that has rows.
            Session["sessionLeaveTypes"] = dsLeaveTypesData;
        }

        dsLeaveTypesLOPDays = objLeaveApplicationEventData.GetLOPLeaveTypeDetails(intEmployeeId);
        dsLeaveTypesLOPDays.Tables[0].TableName = "Details";
        if (dsLeaveTypesLOPDays.Tables["Details"].Rows.Count > 0)
        {
            Session["sessionLeaveTypes"] = dsLeaveTypesLOPDays;
        }

        // Comp Off has a single in-memory type, Others with id 1.
        DataSet dsOthers = new DataSet();
        DataTable dtOthers = new DataTable();
        dtOthers.TableName = "Details";
        DataColumn ColLeaveType = new DataColumn("LeaveType");
        DataColumn ColLeaveTypeID = new DataColumn("LeaveType_Id");
        dtOthers.Columns.Add(ColLeaveType);
        dtOthers.Columns.Add(ColLeaveTypeID);
        DataRow drOthers;
        drOthers = dtOthers.NewRow();
        drOthers["LeaveType"] = "Others";
        drOthers["LeaveType_Id"] = "1";
        drOthers.EndEdit();
        dtOthers.Rows.Add(drOthers);
        dsOthers.Tables.Add(dtOthers);

        for (int i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            DropDownList ddlLeaveCategory = (DropDownList)gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveCategory");
            DropDownList ddlLeaveSessionsFrom = (DropDownList)gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsFrom");
            DropDownList ddlLeaveSessionsTo = (DropDownList)gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsTo");
            DropDownList ddlLeaveTypes = (DropDownList)gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveTypes");

            districtDetails.DefaultView.RowFilter = "SLNO=" + (i + 1) + "";
            string LeaveSessionsFrom = districtDetails.DefaultView.ToTable().Rows[0]["LeaveSessionsFrom"].ToString();
            string LeaveSessionsTo = districtDetails.DefaultView.ToTable().Rows[0]["LeaveSessionsTo"].ToString();
            string LeaveTypes = districtDetails.DefaultView.ToTable().Rows[0]["LeaveTypes"].ToString();
            string fromdate = districtDetails.DefaultView.ToTable().Rows[0]["LeaveFrom"].ToString();
            string todate = districtDetails.DefaultView.ToTable().Rows[0]["LeaveTo"].ToString();

            // from date
            TextBox fromvalue = gvTestGrid.Rows[i].Cells[0].FindControl("txtFromDate") as System.Web.UI.WebControls.TextBox;
            // to date
            TextBox tovalue = gvTestGrid.Rows[i].Cells[0].FindControl("txtToDate") as System.Web.UI.WebControls.TextBox;

            ddlLeaveSessionsFrom.DataSource = dsLeaveSessionsFrom.Tables["LeaveSessionsFrom"];
            ddlLeaveSessionsFrom.DataTextField = "LeaveSessionsFromName";
            ddlLeaveSessionsFrom.DataValueField = "LeaveSessionsFromValue";
            ddlLeaveSessionsFrom.DataBind();

            ddlLeaveSessionsTo.DataSource = dsLeaveSessionsTo.Tables["LeaveSessionsTo"];
            ddlLeaveSessionsTo.DataTextField = "LeaveSessionsToName";
            ddlLeaveSessionsTo.DataValueField = "LeaveSessionsToValue";
            ddlLeaveSessionsTo.DataBind();

            if (LeaveSessionsFrom != string.Empty)
            {
                ddlLeaveSessionsFrom.SelectedValue = LeaveSessionsFrom;
            }

            // first showing a dataset for leave types according to the dropdown list
            if (ddlLeaveCategory.SelectedItem.Text == "Leave")
            {
                dsLeaveTypes = dsLeaveTypesData;
            }
            else if (ddlLeaveCategory.SelectedItem.Text == "LOP")
            {
                dsLeaveTypes = dsLeaveTypesLOPDays;
            }
            else if (ddlLeaveCategory.SelectedItem.Text == "Comp Off")
            {
                dsLeaveTypes = dsOthers;
            }
            ddlLeaveTypes.Items.Clear();
            ddlLeaveTypes.DataSource = dsLeaveTypes.Tables["Details"];
            ddlLeaveTypes.DataTextField = "LeaveType";
            ddlLeaveTypes.DataValueField = "LeaveType_Id";
            ddlLeaveTypes.DataBind();
            if (LeaveTypes != string.Empty)
            {
                ddlLeaveTypes.SelectedValue = LeaveTypes;
            }
            if (LeaveSessionsTo != string.Empty)
            {
                ddlLeaveSessionsTo.SelectedValue = LeaveSessionsTo;
            }
            // The dates read before binding are written back so they are kept.
            fromvalue.Text = fromdate;
            tovalue.Text = todate;
        }
    }
    /// <summary>
    /// First-load version: also writes a calendar button and a Calendar.setup script into each
    /// row's LeaveFromDivText and LeaveToDivText, tying the picker to the row's text box ClientID
    /// and the session's IDateFormat. With no employee chosen the type list offers only Others.
    /// </summary>
    private void LoadComboInGridFirstTime(DataTable districtDetails)
    {

        DataSet dsLeaveSessionsFrom = new DataSet();
        DataTable dtLeaveSessionsFrom = new DataTable();
        dtLeaveSessionsFrom.TableName = "LeaveSessionsFrom";
        DataColumn Col1Name = new DataColumn("LeaveSessionsFromName");
        DataColumn Col1Value = new DataColumn("LeaveSessionsFromValue");
        dtLeaveSessionsFrom.Columns.Add(Col1Name);
        dtLeaveSessionsFrom.Columns.Add(Col1Value);
        DataRow drLeaveSessionsFrom;

        drLeaveSessionsFrom = dtLeaveSessionsFrom.NewRow();
        drLeaveSessionsFrom["LeaveSessionsFromName"] = "First Half";
        drLeaveSessionsFrom["LeaveSessionsFromValue"] = "1";
        drLeaveSessionsFrom.EndEdit();
        dtLeaveSessionsFrom.Rows.Add(drLeaveSessionsFrom);

        drLeaveSessionsFrom = dtLeaveSessionsFrom.NewRow();
        drLeaveSessionsFrom["LeaveSessionsFromName"] = "Second Half";
        drLeaveSessionsFrom["LeaveSessionsFromValue"] = "2";
        drLeaveSessionsFrom.EndEdit();
        dtLeaveSessionsFrom.Rows.Add(drLeaveSessionsFrom);


        dsLeaveSessionsFrom.Tables.Add(dtLeaveSessionsFrom);

        DataSet dsLeaveSessionsTo = new DataSet();
        DataTable dtLeaveSessionsTo = new DataTable();
        dtLeaveSessionsTo.TableName = "LeaveSessionsTo";
        DataColumn Col2Name = new DataColumn("LeaveSessionsToName");
        DataColumn Col2Value = new DataColumn("LeaveSessionsToValue");
        dtLeaveSessionsTo.Columns.Add(Col2Name);
        dtLeaveSessionsTo.Columns.Add(Col2Value);
        DataRow drLeaveSessionsTo;

        drLeaveSessionsTo = dtLeaveSessionsTo.NewRow();
        drLeaveSessionsTo["LeaveSessionsToName"] = "First Half";
        drLeaveSessionsTo["LeaveSessionsToValue"] = "1";
        drLeaveSessionsTo.EndEdit();
        dtLeaveSessionsTo.Rows.Add(drLeaveSessionsTo);

        drLeaveSessionsTo = dtLeaveSessionsTo.NewRow();
        drLeaveSessionsTo["LeaveSessionsToName"] = "Second Half";
        drLeaveSessionsTo["LeaveSessionsToValue"] = "2";
        drLeaveSessionsTo.EndEdit();
        dtLeaveSessionsTo.Rows.Add(drLeaveSessionsTo);


        dsLeaveSessionsTo.Tables.Add(dtLeaveSessionsTo);
        int intEmployeeId = 0;
        if (hdnEmployeeId.Value != string.Empty)
        {
            intEmployeeId = Convert.ToInt32(hdnEmployeeId.Value);
        }
        dsLeaveTypesData = objLeaveApplicationEventData.GetLeaveTypesOfEmployees_Angler(intEmployeeId);

        if (hdnEmployeeId.Value == string.Empty)
        {
            DataSet dsOthers = new DataSet();
            DataTable dtOthers = new DataTable();
            dtOthers.TableName = "Details";
            DataColumn ColLeaveType = new DataColumn("LeaveType");
            DataColumn ColLeaveTypeID = new DataColumn("LeaveType_Id");
            dtOthers.Columns.Add(ColLeaveType);
            dtOthers.Columns.Add(ColLeaveTypeID);
            DataRow drOthers;
            drOthers = dtOthers.NewRow();
            drOthers["LeaveType"] = "Others";
            drOthers["LeaveType_Id"] = "1";
            drOthers.EndEdit();
            dtOthers.Rows.Add(drOthers);
            dsOthers.Tables.Add(dtOthers);
            dsLeaveTypesData = dsOthers;
        }
        dsLeaveTypesData.Tables[0].TableName = "Details";
        for (int i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            DropDownList ddlLeaveSessionsFrom = (DropDownList)gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsFrom");
            DropDownList ddlLeaveSessionsTo = (DropDownList)gvTestGrid.Rows[i].Cells[0].FindControl("ddlSessionsTo");
            DropDownList ddlLeaveTypes = (DropDownList)gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveTypes");

            districtDetails.DefaultView.RowFilter = "SLNO=" + (i + 1) + "";
            string LeaveSessionsFrom = districtDetails.DefaultView.ToTable().Rows[0]["LeaveSessionsFrom"].ToString();
            string LeaveSessionsTo = districtDetails.DefaultView.ToTable().Rows[0]["LeaveSessionsTo"].ToString();
            string LeaveTypes = districtDetails.DefaultView.ToTable().Rows[0]["LeaveTypes"].ToString();
            string fromdate = districtDetails.DefaultView.ToTable().Rows[0]["LeaveFrom"].ToString();
            string todate = districtDetails.DefaultView.ToTable().Rows[0]["LeaveTo"].ToString();

            HtmlGenericControl LeaveFromDivText = (HtmlGenericControl)gvTestGrid.Rows[i].Cells[0].FindControl("LeaveFromDivText");
            TextBox fromvalue = gvTestGrid.Rows[i].Cells[0].FindControl("txtFromDate") as System.Web.UI.WebControls.TextBox;
            string buttonFromdate;
            // The button id carries the row index so each row's picker is bound to its own button.
            buttonFromdate = "<input id='btn_FromDate" + i.ToString() + "' src='../Images/dateicon.gif' type='image' tabindex='6' runat='server' />";
            buttonFromdate = buttonFromdate + "<script type='text/javascript'>";
            buttonFromdate = buttonFromdate + "Calendar.setup({";
            buttonFromdate = buttonFromdate + "inputField     :    '" + fromvalue.ClientID + "',";
            buttonFromdate = buttonFromdate + "ifFormat       :   '" + Session["IDateFormat"].ToString() + "',";
            buttonFromdate = buttonFromdate + "showsTime      :    false,";
            buttonFromdate = buttonFromdate + "button         :    'btn_FromDate" + i.ToString() + "',";
            buttonFromdate = buttonFromdate + "singleClick    :    true,";
            buttonFromdate = buttonFromdate + "step           :    1";
            buttonFromdate = buttonFromdate + "});</script>";
            LeaveFromDivText.InnerHtml = buttonFromdate;
            HtmlGenericControl LeaveToDivText = (HtmlGenericControl)gvTestGrid.Rows[i].Cells[0].FindControl("LeaveToDivText");
            TextBox tovalue = gvTestGrid.Rows[i].Cells[0].FindControl("txtToDate") as System.Web.UI.WebControls.TextBox;
            string buttonTodate;
            buttonTodate = "<input id='btn_ToDate" + i.ToString() + "' src='../Images/dateicon.gif' type='image' tabindex='6' runat='server' />";
            buttonTodate = buttonTodate + "<script type='text/javascript'>";
            buttonTodate = buttonTodate + "Calendar.setup({";
            buttonTodate = buttonTodate + "inputField     :    '" + tovalue.ClientID + "',";
            buttonTodate = buttonTodate + "ifFormat       :   '" + Session["IDateFormat"].ToString() + "',";
            buttonTodate = buttonTodate + "showsTime      :    false,";
            buttonTodate = buttonTodate + "button         :    'btn_ToDate" + i.ToString() + "',";
            buttonTodate = buttonTodate + "singleClick    :    true,";
            buttonTodate = buttonTodate + "step           :    1";
            buttonTodate = buttonTodate + "});</script>";
            LeaveToDivText.InnerHtml = buttonTodate;
            ddlLeaveSessionsFrom.DataSource = dsLeaveSessionsFrom.Tables["LeaveSessionsFrom"];
            ddlLeaveSessionsFrom.DataTextField = "LeaveSessionsFromName";
            ddlLeaveSessionsFrom.DataValueField = "LeaveSessionsFromValue";
            ddlLeaveSessionsFrom.DataBind();

            ddlLeaveSessionsTo.DataSource = dsLeaveSessionsTo.Tables["LeaveSessionsTo"];
            ddlLeaveSessionsTo.DataTextField = "LeaveSessionsToName";
            ddlLeaveSessionsTo.DataValueField = "LeaveSessionsToValue";
            ddlLeaveSessionsTo.DataBind();
            if (LeaveSessionsFrom != string.Empty)
            {
                ddlLeaveSessionsFrom.SelectedValue = LeaveSessionsFrom;
            }
            if (LeaveSessionsTo != string.Empty)
            {
                ddlLeaveSessionsTo.SelectedValue = LeaveSessionsTo;
            }
            // Types are bound only when the set has rows.
            if (dsLeaveTypesData.Tables[0].Rows.Count > 0)
            {
                ddlLeaveTypes.DataSource = dsLeaveTypesData.Tables["Details"];
                ddlLeaveTypes.DataTextField = "LeaveType";
                ddlLeaveTypes.DataValueField = "LeaveType_Id";
                ddlLeaveTypes.DataBind();
            }
            if (LeaveTypes != string.Empty)
            {
                ddlLeaveTypes.SelectedValue = LeaveTypes;
            }
            else
            {
                // With no saved type the first one is selected.
                ddlLeaveTypes.SelectedIndex = 0;
            }
            fromvalue.Text = fromdate;
            tovalue.Text = todate;
        }
    }
    /// <summary>
    /// Rebinds only the type list of the row whose category changed, using the set for the new
    /// category: Leave types, LOP types, restricted holidays, or Others for Comp Off.
    /// </summary>
    public void ddlLeaveCategory_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (hdnEmployeeId.Value == string.Empty)
        {
            Message("Select Employee");
            return;
        } 
        DataTable dtblDistrict = new DataTable();
        // Load datatable from Grid
        dtblDistrict = LoadDataFromGrid();
        //  get client id and text
        string strClientId = ((DropDownList)sender).ClientID.ToString();
        // The category is chosen by its display text, so the list texts must match these names
        // exactly.
        string strRaNa = ((DropDownList)sender).SelectedItem.Text;
        int intEmployeeId = Convert.ToInt32(hdnEmployeeId.Value);
        if (strRaNa == "Leave")
        {
            dsLeaveTypesData = objLeaveApplicationEventData.GetLeaveTypesOfEmployees_Angler(intEmployeeId);
            dsLeaveTypesData.Tables[0].TableName = "Details";
            if (dsLeaveTypesData.Tables["Details"].Rows.Count > 0)
            {
                Session["sessionLeaveTypes"] = dsLeaveTypesData;
            }
        }
        else if (strRaNa == "LOP")
        {
            dsLeaveTypesLOPDays = objLeaveApplicationEventData.GetLOPLeaveTypeDetails(intEmployeeId);
            dsLeaveTypesLOPDays.Tables[0].TableName = "Details";
            if (dsLeaveTypesLOPDays.Tables["Details"].Rows.Count > 0)
            {
                Session["sessionLeaveTypes"] = dsLeaveTypesLOPDays;
                dsLeaveTypesData = dsLeaveTypesLOPDays;
            }
        }
        else if (strRaNa == "Restricted Holiday")
        {
            string strHoliday = "Y";
            int intHolidayCategoryType_Id = -1;
            string strFromDate = string.Empty;
            dsHolidays = objLeaveApplicationEventData.GetRestrictedHoliday(strHoliday, intHolidayCategoryType_Id, strFromDate);
            dsHolidays.Tables[0].TableName = "Details";
            if (dsHolidays.Tables["Details"].Rows.Count > 0)
            {
                dsLeaveTypesData = dsHolidays;
                Session["sessionLeaveTypes"] = dsHolidays;
            }
        }
        else if (strRaNa == "Comp Off")
        {
            DataSet dsOthers = new DataSet();
            DataTable dtOthers = new DataTable();
            dtOthers.TableName = "Details";
            DataColumn ColLeaveType = new DataColumn("LeaveType");
            DataColumn ColLeaveTypeID = new DataColumn("LeaveType_Id");
            dtOthers.Columns.Add(ColLeaveType);
            dtOthers.Columns.Add(ColLeaveTypeID);
            DataRow drOthers;
            drOthers = dtOthers.NewRow();
            drOthers["LeaveType"] = "Others";
            drOthers["LeaveType_Id"] = "1";
            drOthers.EndEdit();
            dtOthers.Rows.Add(drOthers);

            dsOthers.Tables.Add(dtOthers);
            dsLeaveTypesData = dsOthers;
        }
        // Splitin clientId
        string[] arrCompNoDist;
        // The row index comes from the sender's ClientID: the fourth underscore-separated part is
        // "ctl" plus a number, and 2 is subtracted. Example: ctl03 gives 3 - 2 = 1, the second
        // grid row.
        string strarr = strClientId;
        arrCompNoDist = strarr.Split('_');
        int intCompNoDist = Convert.ToInt32(arrCompNoDist[3].Replace("ctl", string.Empty).Trim());
        intCompNoDist = intCompNoDist - 2;
        for (int i = 0; i < gvTestGrid.Rows.Count; i++)
        {
            if (intCompNoDist == i)
            {
                DropDownList ddlLeaveTypes = (DropDownList)gvTestGrid.Rows[i].Cells[0].FindControl("ddlLeaveTypes");
                ddlLeaveTypes.Items.Clear();
                ddlLeaveTypes.DataSource = dsLeaveTypesData.Tables["Details"];
                ddlLeaveTypes.DataTextField = "LeaveType";
                ddlLeaveTypes.DataValueField = "LeaveType_Id";
                ddlLeaveTypes.DataBind();
            }
        }
    }

    /// <summary>
    /// Save path: validates the reason and every row with the btnNewRow_Click checks plus
    /// month-crossing, Saturday and permission rules, then inserts a master record and one record
    /// per row, builds an HTML table of the rows and mails approvers. Failures show an alert and
    /// return; checks inside the insert loop run after the master record and earlier rows are
    /// written.
    /// </summary>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        if (hdnEmployeeId.Value == string.Empty)
        {
            Message("Select Employee");
            return;
        }

        if (txtReason.Text.Trim() == string.Empty)
        {
            Message("Enter Reason");
            return;
        }
        // Apostrophes are doubled before the 1000-character check, so each one counts twice toward
        // the limit.
        string strReason = txtReason.Text.Trim().Replace("'", "''");
        if (strReason.Length > 1000)
        {
            Message("Maximum character for Reason is 1000");
            return;
        }

        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        dsRemainingNoOfLeaves.Clear();

        DataTable dtblDistrict = LoadDataFromGridWithLeaveCategory();
        dtblDistrict.TableName = "All Details";
        //validation for date in grid view in Initial Row
        if(DateConvertion(gstrDateFormat,dtblDistrict.Rows[0]["LeaveFrom"].ToString())==false)
        {
           Message("Invalid Date Format");
           return;
        }
        LoadRemainingLeaves(dtblDistrict.Rows[0]["LeaveFrom"].ToString());
        LoadCompOffDays();

        int intDistrictRows = dtblDistrict.Rows.Count;
        DataTable dtblDistrict2 = new DataTable();
        DataTable dtblDistrict3 = new DataTable();
        string from2 = string.Empty;
        string to2 = string.Empty;
        string from3 = string.Empty;
        string to3 = string.Empty;
        string sessionFrom2 = string.Empty;
        string sessionTo2 = string.Empty;
        string sessionFrom4 = string.Empty;
        string sessionTo4 = string.Empty;
        string NoOfDays = string.Empty;
        int filterDate = 0;
        int days3 = 0;
        bool blnYearExtended = false;
        DateTime dtSysDateTime;
        string strDatePass;
        
        if (intDistrictRows == 1)
        {
            from2 = dtblDistrict.Rows[0]["LeaveFrom"].ToString();
            to2 = dtblDistrict.Rows[0]["LeaveTo"].ToString();
            sessionFrom2 = dtblDistrict.Rows[0]["LeaveSessionsFrom"].ToString();
            sessionTo2 = dtblDistrict.Rows[0]["LeaveSessionsTo"].ToString();
            if (from2 == string.Empty || to2 == string.Empty)
            {
                Message("Leave Dates should not be empty");
                return;
            }
            if (DateConvertion(gstrDateFormat, from2) == false)
            {
                Message("Invalid Date Format");
                return;
            }
            if (DateConvertion(gstrDateFormat, to2) == false)
            {
                Message("Invalid Date Format");
                return;
            }
            to2 = objcls_Common.DateConvertion(gstrDateFormat, to2);
            from2 = objcls_Common.DateConvertion(gstrDateFormat, from2);
            
            // A single row may not span two months: the start and end months are compared, so a
            // row from the 25th of one month to the 5th of the next is refused.
            DateTime dt6= Convert.ToDateTime(from2);
            int month1 = dt6.Month;
            string year1 = month1.ToString();
            DateTime dt5 = Convert.ToDateTime(to2);
            month1 = dt5.Month;
            if(year1 != month1.ToString())
            {
                Message("Leave entry is crossing the month so split as monthwise,then update");
                return;  
            }
            filterDate = DateDifference(DateTime.Parse(from2), DateTime.Parse(to2));
            if (filterDate < 0)
            {
                Message("In Leave-1 To Date should be greater than or equal to Leave From Date");
                return;
            }

            if (from2 == to2 && sessionFrom2 == "2" && sessionTo2 == "1")
            {
                Message("Invalid Session Selection in Leave-1");
                return;
                
            }
            else
            {
                //Enhancement :: to enter leave should not be applied for past days
                if ((Session["UserGroupName"].ToString() != "SuperAdmin") && (Session["HasSpecialRights"].ToString() != "True"))
                {
                    dtSysDateTime = DateTime.Now;
                    strDatePass = dtSysDateTime.ToString(Session["MDateFormat"].ToString());
                    strDatePass = objcls_Common.DateConvertion(gstrDateFormat, strDatePass);

                    if (Convert.ToDateTime(from2) < Convert.ToDateTime(strDatePass) || Convert.ToDateTime(to2) < Convert.ToDateTime(strDatePass))
                    {
                        Message("Leave should not be applied for past days");
                        return;
                    }
                }

            }
        }
        else
        {
            // For each row whose GetEmployeeCategoryDetailForSat value is 4 or less, every
            // Saturday from start to end is recorded; the same Saturday in two rows is refused.
            // The day loop runs DateDifference times, so it includes the end day; Thursday to
            // Saturday gives 3 and scans all three.
            string[] getsat = new string[intDistrictRows];
            double UL = 0;
            int ssy = 0;
            for (int r = 0; r < intDistrictRows; r++)
            {
                from2 = dtblDistrict.Rows[r]["LeaveFrom"].ToString();
                to2 = dtblDistrict.Rows[r]["LeaveTo"].ToString();

                if (from2 == string.Empty || to2 == string.Empty)
                {
                    Message("Leave Dates should not be empty");
                    return;
                }
                if (DateConvertion(gstrDateFormat, from2) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                if (DateConvertion(gstrDateFormat, to2) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                from2 = objcls_Common.DateConvertion(gstrDateFormat, from2);
                to2 = objcls_Common.DateConvertion(gstrDateFormat, to2);
                int filterDate2 = DateDifference(DateTime.Parse(from2), DateTime.Parse(to2));
                DateTime d1 = Convert.ToDateTime(from2);
                DateTime d2 = Convert.ToDateTime(to2);
                UL = objLeaveApplicationEventData.GetEmployeeCategoryDetailForSat(Convert.ToInt32(hdnEmployeeId.Value),d2);

                for(int rt=0; rt<filterDate2; rt++)
                {
                    string b = string.Empty;
                    d1 = Convert.ToDateTime(from2);
                    d1 = d1.AddDays(rt);
                    b = d1.DayOfWeek.ToString();

                    if (b == "Saturday" && UL <= 4)
                    {
                        // The array starts with one slot per row and grows by one when a row holds
                        // more Saturdays than that.
                        if (ssy >= getsat.Length) Array.Resize(ref getsat, ssy + 1);
                        getsat[ssy] = d1.ToString();
                        ssy++;
                    }
                }
            }

            if (getsat.Length > 1)
            {
                for (int j = 0; j < getsat.Length; j++)
                {
                    for (int k = j + 1; k < getsat.Length; k++)
                    {
                        if (getsat[j] != null && getsat[k] != null)
                        {
                            if (getsat[j] == getsat[k])
                            {
                                Message("kindly apply half day leave in saturday");
                                return;
                            }
                        }
                    }
                }
            }

            // Pairwise checks as in btnNewRow_Click, plus a month-crossing check on both rows of
            // each pair.
            for (int i = 1; i < intDistrictRows; i++)
            {
                int k = i + 1;
                dtblDistrict.DefaultView.RowFilter = "SLNO=" + i + "";
                dtblDistrict2 = dtblDistrict.DefaultView.ToTable();
                from2 = dtblDistrict2.Rows[0]["LeaveFrom"].ToString();
                to2 = dtblDistrict2.Rows[0]["LeaveTo"].ToString();
                sessionFrom2 = dtblDistrict2.Rows[0]["LeaveSessionsFrom"].ToString();
                sessionTo2 = dtblDistrict2.Rows[0]["LeaveSessionsTo"].ToString();

                dtblDistrict.DefaultView.RowFilter = "SLNO=" + k + "";
                dtblDistrict3 = dtblDistrict.DefaultView.ToTable();
                from3 = dtblDistrict3.Rows[0]["LeaveFrom"].ToString();
                to3 = dtblDistrict3.Rows[0]["LeaveTo"].ToString();
                sessionFrom4 = dtblDistrict3.Rows[0]["LeaveSessionsFrom"].ToString();
                sessionTo4 = dtblDistrict3.Rows[0]["LeaveSessionsTo"].ToString();

                if (from2 == string.Empty || to2 == string.Empty || from3 == string.Empty || to3 == string.Empty)
                {
                    Message("Leave Dates should not be empty");
                    return;
                }
                if (DateConvertion(gstrDateFormat, from2) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                if (DateConvertion(gstrDateFormat, to2) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                if (DateConvertion(gstrDateFormat, from3) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                if (DateConvertion(gstrDateFormat, to3) == false)
                {
                    Message("Invalid Date Format");
                    return;
                }
                
                from2 = objcls_Common.DateConvertion(gstrDateFormat, from2);
                to2 = objcls_Common.DateConvertion(gstrDateFormat, to2);
                from3 = objcls_Common.DateConvertion(gstrDateFormat, from3);
                to3 = objcls_Common.DateConvertion(gstrDateFormat, to3);

                //Date
                DateTime dt = Convert.ToDateTime(from2);
                int month = dt.Month;
                string year = month.ToString();
                DateTime dt1 = Convert.ToDateTime(to2);
                month = dt1.Month;
                if(year != month.ToString())
                {
                    Message("Leave entry is crossing the month so split as monthwise,then update");
                    return;  
                }
                DateTime dt2 = Convert.ToDateTime(from3);
                int month2 = dt2.Month;
                string year3 = month2.ToString();
                DateTime dt3 = Convert.ToDateTime(to3);
                month2 = dt3.Month;
                if(year3 != month2.ToString())
                {
                    Message("Leave entry is crossing the month so split as monthwise,then update");
                    return;  
                }
                filterDate = DateDifference(DateTime.Parse(from2), DateTime.Parse(to2));
                if (filterDate < 0)
                {
                    Message("In Leave-" + i + ", To Date should be greater than or equal to Leave From Date");
                    return;
                }
                filterDate = DateDifference(DateTime.Parse(from3), DateTime.Parse(to3));
                if (filterDate < 0)
                {
                    Message("In Leave-" + k + ", To Date should be greater than or equal to Leave From Date");
                    return;
                }

                if (DateTime.Parse(to2) > DateTime.Parse(from3))
                {
                    Message("Leave-" + k + " From Date should be greater than Leave-" + i + " To Date");
                    return;
                }

                if (DateTime.Parse(to2) == DateTime.Parse(from3))
                {
                    if (sessionTo2 == "2")
                    {
                        Message("Leave Days/Sessions Over Lapped in Leave-" + i + " and Leave-" + k);
                        return;
                    }
                    else if (sessionFrom4 == "1")
                    {
                        Message("Leave Days/Sessions Over Lapped in Leave-" + i + " and Leave-" + k);
                        return;
                    }
                }

                if (from2 == to2 && sessionFrom2 == "2" && sessionTo2 == "1")
                {
                    Message("Invalid Session Selection in Leave-" + i);
                    return;
                }

                if (from3 == to3 && sessionFrom4 == "2" && sessionTo4 == "1")
                {
                    Message("Invalid Session Selection in Leave-" + k);
                    return;
                }

                if ((Session["UserGroupName"].ToString() != "SuperAdmin") && (Session["HasSpecialRights"].ToString() != "True"))
                {
                    dtSysDateTime = DateTime.Now;
                    strDatePass = dtSysDateTime.ToString(Session["MDateFormat"].ToString());
                    strDatePass = objcls_Common.DateConvertion(gstrDateFormat, strDatePass);
                    if (Convert.ToDateTime(from2) < Convert.ToDateTime(strDatePass) || Convert.ToDateTime(to2) < Convert.ToDateTime(strDatePass))
                    {
                        Message("Leave should not be applied for past days");
                        return;
                    }
                }
            }
        }

        // Current year bounds are reloaded into the gstr fields for the range checks below.
        DataSet ds101 = new DataSet();
        ds101 = objcls_Common.GetYearsetting();
        if (ds101.Tables[0].Rows.Count > 0)
        {
            gstrYearSettingStartDate = ds101.Tables[0].Rows[0]["FromDate"].ToString();
            gstrYearSettingsEndDate = ds101.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["YearSettings_Id"] = ds101.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            ds101.Dispose();
        }
        Int32 intCount20 = 1;
        DataTable dtvalid = new DataTable();
        dtvalid.TableName = "LeaveForEachMonth";
        DataColumn Col1_Month = new DataColumn("LeaveMonth");
        DataColumn Col2_LeaveCategoryType = new DataColumn("LeaveCategoryType");
        DataColumn Col4_LeaveDays = new DataColumn("LeaveDays", typeof(decimal));
        DataColumn Col5_LeaveType = new DataColumn("LeaveType");
        DataColumn Col6_MaxDaysMonth = new DataColumn("MaxDaysMonth");
        dtvalid.Columns.Add(Col1_Month);
        dtvalid.Columns.Add(Col2_LeaveCategoryType);
        dtvalid.Columns.Add(Col4_LeaveDays);
        dtvalid.Columns.Add(Col5_LeaveType);
        dtvalid.Columns.Add(Col6_MaxDaysMonth);
        //For Each Month Check 
        double MaxLeaveCount = 0;
        // across marks a row wholly within the current year and acrossnext one wholly in the next
        // year; both set means the application mixes years and is refused after the loop. Together
        // they pick the YearSettings_Id saved with the application.
        int across = 0;
        int acrossnext = 0;
        decimal consecutiveLeavestotal = 0;
        foreach (DataRow drRow in dtblDistrict.Rows)
        {
            strLeaveCategory = string.Empty;
            strLeaveFromSession = string.Empty;
            strLeaveToSession = string.Empty;
            strLeaveFromDate = string.Empty;
            strLeaveToDate = string.Empty;
            strLeaveCategory = drRow["LeaveCategory"].ToString();
            string strLeaveTypeName = string.Empty;
            strLeaveTypeName = drRow["LeaveTypesName"].ToString();
            if (strLeaveCategory == "1")
            {
                strLeaveCategory = "Leave";
            }
            else if (strLeaveCategory == "2")
            {
                strLeaveCategory = "LOP";
            }
            else if (strLeaveCategory == "3")
            {
                strLeaveCategory = "Comp Off";
            }
            // For Leave and LOP rows the selected type name must still exist in the employee's
            // current type set; an empty set skips the check.
            DataTable dtblLeaveTypes = new DataTable();
            if (strLeaveCategory == "Leave")
            {
                dsLeaveTypesData = objLeaveApplicationEventData.GetLeaveTypesOfEmployees_Angler(Convert.ToInt32(hdnEmployeeId.Value));
                dsLeaveTypesData.Tables[0].TableName = "Details";
                if (dsLeaveTypesData.Tables["Details"].Rows.Count > 0)
                {
                    dtblLeaveTypes = dsLeaveTypesData.Tables["Details"];
                    dtblLeaveTypes.DefaultView.RowFilter = "LeaveType ='" + drRow["LeaveTypesName"].ToString() + "'";
                    dtblLeaveTypes = dtblLeaveTypes.DefaultView.ToTable();
                    if (dtblLeaveTypes.Rows.Count == 0)
                    {
                        Message("Select valid Leave type");
                        return;
                    }
                }
            }
            else if (strLeaveCategory == "LOP")
            {
                dsLeaveTypesLOPDays = objLeaveApplicationEventData.GetLOPLeaveTypeDetails(Convert.ToInt32(hdnEmployeeId.Value));
                dsLeaveTypesLOPDays.Tables[0].TableName = "Details";
                if (dsLeaveTypesLOPDays.Tables["Details"].Rows.Count > 0)
                {
                    dtblLeaveTypes = dsLeaveTypesLOPDays.Tables["Details"];
                    dtblLeaveTypes.DefaultView.RowFilter = "LeaveType ='" + drRow["LeaveTypesName"].ToString() + "'";
                    dtblLeaveTypes = dtblLeaveTypes.DefaultView.ToTable();
                    if (dtblLeaveTypes.Rows.Count == 0)
                    {
                        Message("Select valid Leave type");
                        return;
                    }
                }
            }
            else if (strLeaveCategory == "Restricted Holiday")
            {
                string strHoliday = "Y";
                int intHolidayCategoryType_Id = -1;
                string strFromDate = string.Empty;
                dsHolidays = objLeaveApplicationEventData.GetRestrictedHoliday(strHoliday, intHolidayCategoryType_Id, strFromDate);
                dsHolidays.Tables[0].TableName = "Details";
                if (dsHolidays.Tables["Details"].Rows.Count > 0)
                {
                    dtblLeaveTypes = dsHolidays.Tables["Details"];
                    dtblLeaveTypes.DefaultView.RowFilter = "LeaveType ='" + drRow["LeaveTypesName"].ToString() + "'";
                    dtblLeaveTypes = dtblLeaveTypes.DefaultView.ToTable();
                    if (dtblLeaveTypes.Rows.Count == 0)
                    {
                        Message("Select valid Leave type");
                        return;
                    }
                }
            }
            else if (strLeaveCategory == "Comp Off")
            {
                DataSet dsOthers = new DataSet();
                DataTable dtOthers = new DataTable();
                dtOthers.TableName = "Details";
                DataColumn ColLeaveType = new DataColumn("LeaveType");
                DataColumn ColLeaveTypeID = new DataColumn("LeaveType_Id");
                dtOthers.Columns.Add(ColLeaveType);
                dtOthers.Columns.Add(ColLeaveTypeID);
                DataRow drOthers;
                drOthers = dtOthers.NewRow();
                drOthers["LeaveType"] = "Others";
                drOthers["LeaveType_Id"] = "1";
                drOthers.EndEdit();
                dtOthers.Rows.Add(drOthers);

                dsOthers.Tables.Add(dtOthers);
                dsLeaveTypesData = dsOthers;
            }

            strLeaveTypeId = drRow["LeaveTypes"].ToString();
            if (strLeaveTypeId == string.Empty)
            {
                Message("Leave Types should not be empty");
                return;
            }
            strLeaveFromSession = drRow["LeaveSessionsFrom"].ToString();
            if (strLeaveFromSession == "1")
            {
                strLeaveFromSession = "First Half";
            }
            else
            {
                strLeaveFromSession = "Second Half";
            }
            strLeaveToSession = drRow["LeaveSessionsTo"].ToString();
            if (strLeaveToSession == "1")
            {
                strLeaveToSession = "First Half";
            }
            else
            {
                strLeaveToSession = "Second Half";
            }
            strLeaveFromDate = drRow["LeaveFrom"].ToString();
            strLeaveToDate = drRow["LeaveTo"].ToString();
            // for all cultures visible dates will be converted to DD/MM/YYYY to compare
            strLeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveFromDate);
            strLeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveToDate);

            //Validation:
            if (DateDifference(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate)) < 0)
            {
                Message("To Date should be greater than from date");
                return;
            }
            if (DateTime.Parse(strLeaveToDate) < DateTime.Parse(gstrYearSettingStartDate) || DateTime.Parse(strLeaveFromDate) < DateTime.Parse(gstrYearSettingStartDate))
            {
                Message("Leave duration should not be less than the current year");
                return;
            }

            // With a next year setting, a row ending by the current year's end sets across and one
            // starting in the next year sets acrossnext.
            if (ViewState["NextYearSettings_Id"] != null && ViewState["NextYearSettings_Id"].ToString() != string.Empty)
            {
                if (DateTime.Parse(strLeaveToDate) > DateTime.Parse(gstrNextYearSettingsEndDate))
                {
                    Message("Leave application cannot be raised beyond the next year");
                    return;
                }
                else if (DateTime.Parse(strLeaveFromDate) <= DateTime.Parse(gstrYearSettingsEndDate) && DateTime.Parse(strLeaveToDate) >= DateTime.Parse(gstrNextYearSettingStartDate))
                {
                    Message("Leave application cannot be applied for cross year, so please enter the leave for next year as a separate leave application");
                    return;
                }
                else if (DateTime.Parse(strLeaveToDate) <= DateTime.Parse(gstrYearSettingsEndDate))
                {
                    across = 1;
                }
                else if (DateTime.Parse(strLeaveFromDate) >= DateTime.Parse(gstrNextYearSettingStartDate))
                {
                    acrossnext = 1;
                }
            }
            else
            {
                if (DateTime.Parse(strLeaveToDate) > DateTime.Parse(gstrYearSettingsEndDate))
                {
                    Message("Leave application cannot be raised beyond the current year");
                    return;
                }
            }

            ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            gstrDateOfJoining = ds_EmployeeDetails.Tables[0].Rows[0]["DateOfJoining"].ToString();
            EmployeeCodeId = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
            gstrSwipeCardNo = ds_EmployeeDetails.Tables[0].Rows[0]["SwipeCardNo"].ToString();
            // For New Check
            DataSet dsPolicyDatesCheck = new DataSet();
            DataSet dsApplicableAfterDaysCheck = new DataSet();
            dsPolicyDatesCheck = objLeaveApplicationEventData.GetLeavePolicyDatesExists_Angler(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate);
            // When no policy covers the range, the row may still pass if GetSuccessiveDaysCount is
            // positive: the year end is extended once by that many days and the row must fall
            // inside the extended year. Example: a count of 15 accepts rows ending up to 15 days
            // after the year end.
            if (dsPolicyDatesCheck.Tables.Count > 0 && dsPolicyDatesCheck.Tables[0].Rows.Count > 0 && Convert.ToInt32(dsPolicyDatesCheck.Tables[0].Rows[0]["PolicyCount"]) == 0)
            {
                days3 = objLeaveApplicationEventData.GetSuccessiveDaysCount(Convert.ToInt32(Session["ParentLevelID"]));
                if (days3 > 0)
                {
                    Session["DaysForSuccessive"] = days3;
                    // blnYearExtended ensures the end date is extended only once even when several
                    // rows reach this branch.
                    if (!blnYearExtended)
                    {
                        strYearSettingsTodate = Convert.ToDateTime(strYearSettingsTodate).AddDays(days3).ToString();
                        blnYearExtended = true;
                    }

                    if (DateTime.Parse(strLeaveFromDate) >= DateTime.Parse(strYearSettingsFromdate) && DateTime.Parse(strLeaveToDate) <= DateTime.Parse(strYearSettingsTodate))
                    {

                    }
                    else
                    {
                        Message("Leave dates should be within the Policy period");
                        return;
                    }
                }
                else
                {
                    Message("No Policy Defined / Leave dates should be within the Policy period");
                    return;
                }
            }

            if (DateTime.Parse(gstrDateOfJoining) <= DateTime.Parse(strLeaveFromDate))
            {
                dsApplicableAfterDaysCheck = new DataSet();
                // The applicable-after-days check is skipped for Comp Off and once the
                // successive-days extension has been used.
                if (strLeaveCategory != "Comp Off" && days3 == 0)
                {
                    dsApplicableAfterDaysCheck = objLeaveApplicationEventData.GetApplicableAfterDays(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate);
                    if (dsApplicableAfterDaysCheck.Tables.Count > 0)
                    {
                        dsApplicableAfterDaysCheck.Tables[0].TableName = "Details";
                        if (dsApplicableAfterDaysCheck.Tables[0].Rows[0]["RemainingNoOfLeaves"].ToString() != "Y")
                        {
                            Message("Leave dates are not applicable");
                            return;
                        }
                    }
                }
            }
            else
            {
                Message("Leave dates should be greater than Date of Joining");
                return;
            }
            MaxLeaveCount = 0;
            int intEmployeeId = 0;
            decimal satWorkHrs = 0;
            if (hdnEmployeeId.Value != string.Empty)
            {
                intEmployeeId = Convert.ToInt32(hdnEmployeeId.Value);
            }
            DataSet dssat = objLeaveApplicationEventData.dsGetSaturdayWorkHrs(intEmployeeId);
            if (dssat.Tables[0].Rows.Count > 0 && Convert.ToString(dssat.Tables[0].Rows[0]["Sat_WorkHrs"]) != string.Empty)
            {
                satWorkHrs = Convert.ToInt32(dssat.Tables[0].Rows[0]["Sat_WorkHrs"]);
            }
            // Here the monthly limit is taken as of the row's From date.
            if (satWorkHrs >= 8)
            {
                MaxLeaveCount = Convert.ToDouble(objLeaveApplicationEventData.GetMaxDaysPerMonth(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate, false,0));
            }
            else
            {
                MaxLeaveCount = Convert.ToDouble(objLeaveApplicationEventData.GetMaxDaysPerMonth(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate, true,0));
            }
            int ShiftChecking;
            ShiftChecking = CheckShift();
            if (ShiftChecking == 0)
            {
                Message("Shift not allocated for these leave days");
                return;
            } 

            if (strLeaveCategory == "Leave")
            {
              fltLeaveTakenInMonth = objLeaveApplicationEventData.GetLeaveTakenInMonth(hdnEmployeeId.Value, strLeaveTypeId, strLeaveFromDate, strLeaveToDate, 0);
            }
            testvalue = 0;
            string strCalculateNoOfDays;
            strCalculateNoOfDays = CalculateNumberOfDaysApplied();
            if (strCalculateNoOfDays == "MaxLeaveTakenExceedsInMonth")
            {
                Message("CL Leave Exceeds the Limit");
                return;
            }
            if (strCalculateNoOfDays == "MaxLeaveTakenInMonth")
            {
                Message("CL already taken in this month");
                return;
            }
            if (strCalculateNoOfDays == "HalfDayIsDisabled")
            {
                Message("Half day is not allowed");
                return;
            }
            if (strCalculateNoOfDays == "InvalidYear")
            {
                Message("Select valid year");
                return;
            } 
            if (strCalculateNoOfDays == "FromToDates")
            {
                Message("Leave From Date should not be greater than Leave To Date");
                return;
            }
            if (strCalculateNoOfDays == "DateOfJoining")
            {
                Message("Leave should not be applied before date of joining");
                return;
            }
            if (strCalculateNoOfDays == "NoLeavePolicyDates")
            {
                Message("No Leave Policy exists for this Leave From Date or To Date");
                return;
            }
            if (strCalculateNoOfDays == "ApplicableAfterDays")
            {
                Message("Leave should be applied, applicable after days");
                return;
            }
            if (strCalculateNoOfDays == "Holiday")
            {
                Message("You are selecting Holiday");
                return;
            }
            if (strCalculateNoOfDays == "WeeklyOffFromDate")
            {
                Message("You are selecting Weekly Off in From date");
                return;   
            }
            if (strCalculateNoOfDays == "WeeklyOffToDate")
            {
                Message("You are selecting Weekly Off in To date");
                return;
            }
            if (strCalculateNoOfDays == "WeeklyOff")
            {
                Message("You are selecting Weekly Off");
                return;
            }
            if (strCalculateNoOfDays == "HolidayWeeklyOff")
            {
                Message("Leave Application cannot be raised during Weekly Off / Global Holiday");
                return;
            } 

            if (strCalculateNoOfDays == "NoLeaveTypeId")
            {
                Message("Select Leave and LeaveTypeId");
                return;
            }
            if (strCalculateNoOfDays == "ShiftNotAllocated")
            {
                Message("Shift not allocated");
                return;
            }
            if (strCalculateNoOfDays == "kindly apply half day leave in saturday")
            {
                Message("kindly apply half day leave in saturday");
                return;
            }
            if (strCalculateNoOfDays == "kindly split up the records and apply half day leave in saturday")
            {
                Message("kindly split up the records and apply half day leave in saturday");
                return;
            }
            if (strCalculateNoOfDays == "Leave has already applied for these dates")
            {
                Message("Leave has already applied for these dates");
                return;
            }
            string[] strCalculateNoOfDaysArray = strCalculateNoOfDays.Split(',');
            if (Convert.ToDouble(strCalculateNoOfDaysArray[0]) < 0)
            {
                Message("Select Valid From Date and To Date");
                return;
            }
            if (Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 0 || Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 1 || Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 2 || Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 3 || Convert.ToInt32(strCalculateNoOfDaysArray[1]) == 4)
            {
            }
            else
            {
                Convert.ToInt32(strCalculateNoOfDaysArray[1]);
            }
            NoOfDays = strCalculateNoOfDaysArray[0];
            drRow["NoOfLeaves"] = NoOfDays;
            // In this path the per-row 2-day cap applies to every user for rows that are not LOP
            // and not of type SL.
            if (Convert.ToDecimal(NoOfDays) > 2 && strLeaveCategory != "LOP" && strLeaveTypeName != "SL")
            {
                Message("Cant Applied Leave More Than [2] Days Continously!.");
                return;
            }

            string LeaveTypes = drRow["LeaveTypesName"].ToString();

            if (strLeaveCategory == "Leave")
            {
                DateTime dt = DateTime.Parse(strLeaveFromDate);
                DateTime d;
                d = new DateTime(dt.Year, DateTime.Parse(strLeaveFromDate).Month, 1);
                string strMonth = d.ToShortDateString();

                if (dtvalid.Rows.Count > 0)
                {
                    dtvalid.DefaultView.RowFilter = "LeaveMonth='" + strMonth + "' and LeaveType='" + LeaveTypes + "'";
                }

                if ((dtvalid.DefaultView.ToTable().Rows.Count) == 0)
                {
                    DataRow drValidation;
                    drValidation = dtvalid.NewRow();
                    drValidation["LeaveMonth"] = strMonth;
                    drValidation["LeaveCategoryType"] = strLeaveCategory + "-" + LeaveTypes;
                    if (satWorkHrs >= 8)
                    {
                        drValidation["LeaveDays"] = Convert.ToString(fltLeaveTakenInMonth + Convert.ToDouble(NoOfDays));
                    }
                    else
                    {
                        drValidation["LeaveDays"] = Convert.ToString((Convert.ToDouble(NoOfDays)));
                    }

                    drValidation["LeaveType"] = LeaveTypes;
                    drValidation["MaxDaysMonth"] = MaxLeaveCount;
                    drValidation.EndEdit();
                    dtvalid.Rows.Add(drValidation);
                }
                else
                {
                    foreach (DataRow dr in dtvalid.Rows)
                    {
                        if (dr["LeaveMonth"].ToString() == strMonth)
                        {
                            dr["LeaveCategoryType"] = strLeaveCategory + "-" + LeaveTypes;
                            string strLeaveDays = Convert.ToString(Convert.ToDouble(dr["LeaveDays"]) + Convert.ToDouble(NoOfDays));
                            dr["LeaveDays"] = strLeaveDays;
                            dr["LeaveType"] = LeaveTypes;
                            dr["MaxDaysMonth"] = MaxLeaveCount;
                        }
                    }
                }
            }
            if ((drRow["LeaveCategoryName"].ToString() == "Leave") || (drRow["LeaveCategoryName"].ToString() == "Comp Off"))
            {
                foreach (DataRow dr in dsRemainingNoOfLeaves.Tables[0].Rows)
                {
                    if (dr["Leave Type"].ToString() == drRow["LeaveTypesName"].ToString())
                    {
                        dr["Number Of Days"] = Convert.ToDouble(dr["Number Of Days"]) - Convert.ToDouble(strCalculateNoOfDaysArray[0]);
                    }
                }
            }
            int iInValid = 0;
            int iInValidHalfDay = 0;

            iInValid = objLeaveApplicationEventData.CheckLeaveApplication(-1, Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate,
                                                                            strLeaveFromSession, strLeaveToSession);

            if (strLeaveFromDate == strLeaveToDate && (strLeaveFromSession == strLeaveToSession))
            {
                iInValidHalfDay = objLeaveApplicationEventData.CheckHalfDayLeave(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession);
            }

            if (iInValid != 0 || iInValidHalfDay != 0)
            {
                Message("Leave has already applied for these dates");
                return;
            }

            // A permission already recorded on any date in the range refuses the row; the first
            // such date is shown in the session's MDateFormat.
            DataSet dsPermission = new DataSet();
            dsPermission = objLeaveApplicationEventData.CheckLeavePermissionOnSameDate(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate);
            if (dsPermission.Tables[0].Rows.Count > 0)
            {
                DateTime dtPermissionDate = new DateTime();
                dtPermissionDate = Convert.ToDateTime(dsPermission.Tables[0].Rows[0]["Permission_Date"].ToString());


                string strpermdate = dtPermissionDate.ToString(Session["MDateFormat"].ToString());
                Message("Permission has applied for the Date " + strpermdate);
                return;  
            }
            intCount20 = intCount20 + 1;

            //for 2 or more continuously comp off/leave not allowed
            if (Convert.ToString(drRow["LeaveCategoryName"]) != "LOP" && Convert.ToString(drRow["LeaveTypesName"]) != "SL")
            {
                int i = dtblDistrict.Rows.IndexOf(drRow);
                DataRow drNextRow = getNextRow(dtblDistrict, i);
                DataRow drPreviousRow = getPreviousRow(dtblDistrict, i);
                if (drNextRow != null)
                {
                    DateTime dtNextWorkDay = RecursionHoliday(Convert.ToDateTime(drRow["LeaveTo"]).AddDays(1), 'P');
                    if (Convert.ToDateTime(drNextRow["LeaveFrom"]) == dtNextWorkDay && drNextRow["LeaveCategoryName"].ToString() != "LOP")
                    {
                        if (drRow["NoOfLeaves"].ToString() == "0")
                        {
                            consecutiveLeavestotal = consecutiveLeavestotal + Convert.ToDecimal(drRow["NoOfLeaves"].ToString());
                        }
                        else
                        {
                            consecutiveLeavestotal = consecutiveLeavestotal + Convert.ToDecimal(NoOfDays);
                        }
                    }
                }
                else if (drPreviousRow != null)
                {
                    DateTime dtPreviousWorkDay = RecursionHoliday(Convert.ToDateTime(drRow["LeaveFrom"]).AddDays(-1), 'N');
                    if (Convert.ToDateTime(drPreviousRow["LeaveTo"]) == dtPreviousWorkDay && drPreviousRow["LeaveCategoryName"].ToString() != "LOP")
                    {
                        if (drRow["NoOfLeaves"].ToString() == "0")
                        {
                            consecutiveLeavestotal = consecutiveLeavestotal + Convert.ToDecimal(drRow["NoOfLeaves"].ToString());
                        }
                        else
                        {
                            consecutiveLeavestotal = consecutiveLeavestotal + Convert.ToDecimal(NoOfDays);
                        }
                    }
                }
                else
                {
                    consecutiveLeavestotal = 0;
                }
            }
        }
      

        // Rows lying wholly in different years cannot share one application.
        if ((across == 1) && (acrossnext == 1))
        {
            Message("Leave application cannot be applied for cross year, so please enter the leave for next year as a separate leave application");
            return;
        }
        //Check Added Number of days can cross remaining number of leaves
        foreach (DataRow drRemaining in dsRemainingNoOfLeaves.Tables[0].Rows)
        {
            if (Convert.ToDouble(drRemaining["Number Of Days"]) < 0 && drRemaining["Leave Type"].ToString() != "Others")
            {
                Message(drRemaining["Leave Type"].ToString() + " Leave exceeds the remaining number of leaves");
                return;
            }
        }
        //Check for each month if exceeds quota - days
        foreach (DataRow drRow in dtvalid.Rows)
        {
            string LeaveTypes = drRow["LeaveType"].ToString();
            decimal quota = Convert.ToDecimal(dtvalid.Compute("Max(MaxDaysMonth)", "LeaveType='" + LeaveTypes + "'"));
            decimal appliedL = Convert.ToDecimal(dtvalid.Compute("sum(LeaveDays)", "LeaveType='" + LeaveTypes + "'"));
            // The quota overrun is excused when the last validated row lies inside the extended
            // year and the successive-days extension was used.
            if (Convert.ToDouble(appliedL) > Convert.ToDouble(quota))
            {
                if (DateTime.Parse(strLeaveFromDate) >= DateTime.Parse(strYearSettingsFromdate) && DateTime.Parse(strLeaveToDate) <= DateTime.Parse(strYearSettingsTodate) && days3 > 0)
                {

                }
                else
                {
                    System.Globalization.DateTimeFormatInfo info = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                    string strMonth = info.GetMonthName(DateTime.Parse(drRow["LeaveMonth"].ToString()).Month);
                    Message(drRow["LeaveType"].ToString() + " Leave Exceeds the quota in " + strMonth);
                    return;
                }
            }
        }

        // The intimation type saved and mailed is the text of the checked radio button; SendMail
        // compares it with "P".
        string intimationType = string.Empty;
        if (rbtnP.Checked)
        {
            intimationType = rbtnP.Text;
        }
        else if (rbtnUPWI.Checked)
        {
            intimationType = rbtnUPWI.Text;
        }
        else if (rbtnUPWOI.Checked)
        {
            intimationType = rbtnUPWOI.Text;
        }
        string CCtoMail = txtApprovalCC.Text;
        // Leave availed over the year bounds, extended if the successive-days rule applied, and
        // over the current calendar month is stored with the master record.
        dblLeaveAvailedYear = objLeaveApplicationEventData.GetLeaveSummary(DateTime.Parse(strYearSettingsFromdate), DateTime.Parse(strYearSettingsTodate), Convert.ToInt32(hdnEmployeeId.Value));

        int intLeaveApplicationId = 0;
        string YearSettings_Id = string.Empty;
        DateTime todays = DateTime.Now;
        string strcrdate;
        strcrdate = Convert.ToString(todays);
        int iyear = DateTime.Parse(strcrdate).Year;
        DateTime firstDay = new DateTime(iyear, DateTime.Parse(strcrdate).Month, 1);
        DateTime lastDay = firstDay.AddMonths(1).AddDays(-1);
        dblLeaveAvailedMonth = objLeaveApplicationEventData.GetLeaveSummary(firstDay, lastDay, Convert.ToInt32(hdnEmployeeId.Value));
        string strYearAvailed = dblLeaveAvailedYear.ToString();
        string strMonthAvailed = string.Empty;
        //Added For Same Month
        if (strCrossDate != "Yes")
        {
            strMonthAvailed = dblLeaveAvailedMonth.ToString();
        }
        // The saved year id comes from whichever of across or acrossnext was set.
        if (across == 1)
        {
            YearSettings_Id = ViewState["YearSettings_Id"].ToString();
            
        }
        else if (acrossnext == 1)
        {
            YearSettings_Id = ViewState["NextYearSettings_Id"].ToString();
        }

        // Validation for Grid
        isValidGrid = CheckCombinedinAddRow(dtblDistrict);
        if (isValidGrid == false)
        {
            return;
        }
        //Save to Leave Application Details
        intLeaveApplicationId = objLeaveApplicationEventData.InsertLeaveApplicationMaster(Convert.ToInt32(hdnEmployeeId.Value), DateTime.Now.ToShortDateString(), txtReason.Text.Replace("'", "''"), Session["EmpAutoId"].ToString(), YearSettings_Id, "Pending", intimationType,CCtoMail,decimal.Parse(strYearAvailed.ToString()),decimal.Parse(strMonthAvailed.ToString()));
        DataSet dsLeaveApplication = new DataSet();
        string strmail = string.Empty;

        string SelectedEmployees = string.Empty;
        SelectedEmployees = GetSelectedEmployee();

        //For Insert into Transaction Table;
        foreach (DataRow drRow in dtblDistrict.Rows)
        {
            strLeaveCategory = string.Empty;
            strLeaveFromSession = string.Empty;
            strLeaveToSession = string.Empty;
            strLeaveFromDate = string.Empty;
            strLeaveToDate = string.Empty;
            strLeaveTypeId = string.Empty;
            strLeaveCategory = drRow["LeaveCategory"].ToString();
            string strLeaveTypeName = string.Empty;
            strLeaveTypeName = drRow["LeaveTypesName"].ToString();
            if (strLeaveCategory == "1")
            {
                strLeaveCategory = "Leave";
            }
            else if (strLeaveCategory == "2")
            {
                strLeaveCategory = "LOP";
            }
            else if (strLeaveCategory == "3")
            {
                strLeaveCategory = "Comp Off";
            }
            strLeaveTypeId = drRow["LeaveTypes"].ToString();
            if (strLeaveTypeId == string.Empty)
            {
                Message("Leave Types should not be empty");
                return;
            }
            strLeaveFromSession = drRow["LeaveSessionsFrom"].ToString();
            if (strLeaveFromSession == "1")
            {
                strLeaveFromSession = "First Half";
            }
            else
            {
                strLeaveFromSession = "Second Half";
            }
            strLeaveToSession = drRow["LeaveSessionsTo"].ToString();
            if (strLeaveToSession == "1")
            {
                strLeaveToSession = "First Half";
            }
            else
            {
                strLeaveToSession = "Second Half";
            }
            strLeaveFromDate = drRow["LeaveFrom"].ToString();
            strLeaveToDate = drRow["LeaveTo"].ToString();

            // for all cultures visible dates will be converted to DD/MM/YYYY to compare
            strLeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveFromDate);
            strLeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveToDate);

            // strmail keeps the first row's start month; a later row starting in another month
            // sets strCrossDate to "Yes".
            if (strmail == "")
            {
                DateTime datemail = Convert.ToDateTime(strLeaveFromDate);
                int month = datemail.Month;
                strmail = month.ToString();
            }
            else if (strmail != "")
            {
                string a = strmail;
                DateTime datemail = Convert.ToDateTime(strLeaveFromDate);
                int month = datemail.Month;
               if (a != month.ToString())
                {
                   strCrossDate = "Yes";
                  
                }
            }
            //Calculation for number of leaves applied
            testvalue = 0;
            string z;
            // The first comma field of the recalculated result is the number of days stored for
            // the row.
            z = CalculateNumberOfDaysApplied();
            string[] strNoOfLeaves = z.Split(',');
          
            // The working days around the row's start bound the RecursionLeaveDays lookup for this
            // row's consecutive check.
            DateTime DatePre11 = Convert.ToDateTime(strLeaveFromDate).AddDays(-1);
            objcls_Common.DateConvertion(gstrDateFormat, DatePre11.ToString(gstrDateFormat));
            DatePre11 = RecursionHoliday(DatePre11, 'N');
            DateTime DateNext11 = Convert.ToDateTime(strLeaveFromDate).AddDays(1);
            objcls_Common.DateConvertion(gstrDateFormat, DateNext11.ToString(gstrDateFormat));
            DateNext11 = RecursionHoliday(DateNext11, 'P');
            DatePre = DatePre11;
            DateNext = DateNext11;
            decimal NoOfDays20 = 0;
            if (strLeaveCategory != "LOP" && strLeaveTypeName != "SL")
            {
                NoOfDays20 = decimal.Parse(strNoOfLeaves[0].ToString());
            }
            // The per-row 2-day cap applies here only outside the SuperAdmin group.
            if (Convert.ToString(Session["UserGroupName"]).ToLower() != "superadmin" && NoOfDays20 > 2 && strLeaveCategory != "LOP" && strLeaveTypeName != "SL")
            {
                Message("'" + strLeaveCategory + "-" + strLeaveTypeName + "' Cannot be applied more than 2days continuously");
                return;
            }

            // The consecutive-day check is repeated per row with the total built during validation
            // and the saved leave around this row's start.
            isValidGrid = CheckContinousAppliedDays(dtblDistrict);
            dtContinousDB = objLeaveApplicationEventData.RecursionLeaveDays(Convert.ToInt32(hdnEmployeeId.Value), DatePre, DateNext);
            if (isValidGrid == false)
            {
                decimal NoOfDays21 = consecutiveLeavestotal;
                if (NoOfDays21 > 2)
                {
                    Message("Leave cannot be applied more than 2days continuously!.");
                    return;
                }
            }
            else if (dtContinousDB.Tables[0].Rows.Count > 0 && Convert.ToString(dtContinousDB.Tables[0].Compute("Sum(NoOfDays)", "Type<>'LOP' and LeaveType<>'SL'")) != string.Empty)
            {
                decimal NoOfDays22 = consecutiveLeavestotal + Convert.ToDecimal(dtContinousDB.Tables[0].Compute("Sum(NoOfDays)", "Type<>'LOP' and LeaveType<>'SL'"));
                if (NoOfDays22 > 2)
                {
                    Message("Leave cannot be applied more than 2days continuously!.");
                    return;
                }
            }

            // Inserts the row under the master id; the dataset from the last call supplies the
            // workflow LevelId read in the mail section.
            dsLeaveApplication = objLeaveApplicationEventData.InsertLeaveApplication(intLeaveApplicationId, Convert.ToInt32(hdnEmployeeId.Value), DateTime.Now.ToShortDateString(), Convert.ToInt32(strLeaveTypeId), strLeaveCategory, strLeaveFromDate, strLeaveToDate, strLeaveFromSession, strLeaveToSession, decimal.Parse(strNoOfLeaves[0].ToString()), txtReason.Text.Replace("'", "''"), 0, Session["EmpAutoId"].ToString(), YearSettings_Id, string.Empty,intimationType,CCtoMail,SelectedEmployees);
        }
        dtLeaveavailedinMonth = objLeaveApplicationEventData.LoadEmployeeLeaveAvailedinMonth(intLeaveApplicationId);
        if (dtLeaveavailedinMonth.Rows.Count > 0)
        {
            // Two month rows are read only when the application crossed months; otherwise the
            // first row alone.
            if (strCrossDate == "Yes")
            {
                strLeaveAvailedInFirstMonth = dtLeaveavailedinMonth.Rows[0]["NumberofDays"].ToString();
                strLeaveAvailedInSecondMonth = dtLeaveavailedinMonth.Rows[1]["NumberofDays"].ToString();
                strLeaveAvailedInFirstMonthName = dtLeaveavailedinMonth.Rows[0]["MonthName"].ToString();
                strLeaveAvailedInSecondMonthName = dtLeaveavailedinMonth.Rows[1]["MonthName"].ToString();
            }
            else
            {
                strLeaveAvailedInFirstMonth = dtLeaveavailedinMonth.Rows[0]["NumberofDays"].ToString();
                strLeaveAvailedInFirstMonthName = dtLeaveavailedinMonth.Rows[0]["MonthName"].ToString();
            }
        }

        DataTable BuildHtmlText = new DataTable();
        // A copy of the rows is reshaped for the mail: session codes become First/Second Half, the
        // code columns are dropped, the remaining seven columns are renamed by position, and LOP
        // rows show "-" as their type.
        BuildHtmlText = dtblDistrict.Copy();
        BuildHtmlText.TableName = "Leave Details";
        foreach (DataRow drRowLeaveInner in BuildHtmlText.Rows)
        {
           if (drRowLeaveInner["LeaveSessionsFrom"].ToString() == "1")
           {
               drRowLeaveInner["LeaveSessionsFrom"] = "First Half";
           }
           else
           {
               drRowLeaveInner["LeaveSessionsFrom"] = "Second Half";
           }
           if (drRowLeaveInner["LeaveSessionsTo"].ToString() == "1")
           {
               drRowLeaveInner["LeaveSessionsTo"] = "First Half";
           }
           else
           {
               drRowLeaveInner["LeaveSessionsTo"] = "Second Half";
           }
        }
        BuildHtmlText.Columns.Remove("LeaveCategory");
        BuildHtmlText.Columns.Remove("LeaveTypes");
        // After the removals the order is category name, type name, from, to, session from,
        // session to and days, which the renames below rely on.
        BuildHtmlText.Columns.Remove("SlNo");
        BuildHtmlText.Columns[0].ColumnName = "Leave Category";
        BuildHtmlText.Columns[1].ColumnName = "Leave Type";
        BuildHtmlText.Columns[2].ColumnName = "From";
        BuildHtmlText.Columns[3].ColumnName = "To";
        BuildHtmlText.Columns[4].ColumnName = "Session From";
        BuildHtmlText.Columns[5].ColumnName = "Session To";
        BuildHtmlText.Columns[6].ColumnName = "No. of Days";
        DataRow[] dtrowLOP = BuildHtmlText.Select("[Leave Category] = 'LOP'");
        foreach (DataRow drLOp in dtrowLOP)
        {
            drLOp["Leave Type"] = "-";
        }
        strHtmlLeaveDetails = buildPage("Leave Details", BuildHtmlText);


        #region Mail Send
        long intWorkFlowLevelId = 0;
        blnCheckEmail = true;
        int intToId = 0, intCCid = 0;
        string strMailIdReportingTo = string.Empty;
        string strMailIdSanctionedAuthority = string.Empty;
        // LevelId from the last inserted row feeds the approval link in the mail.
        if (dsLeaveApplication.Tables[0].Rows.Count > 0 && dsLeaveApplication.Tables[0].Rows[0]["LevelId"] != System.DBNull.Value && dsLeaveApplication.Tables[0].Rows[0]["LevelId"].ToString() != string.Empty)
        {
            intWorkFlowLevelId = Convert.ToInt64(dsLeaveApplication.Tables[0].Rows[0]["LevelId"].ToString());
        }

        DataSet ds = objPermissionEventData.SelectMailIdOfReportingTo(Convert.ToInt32(hdnEmployeeId.Value));

        // To collect ReportingTo
        if (ds != null && ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value)
                {
                    if (ds.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
                    {
                        intToId = int.Parse(ds.Tables[0].Rows[0]["Employee_Id"].ToString());
                        strMailIdReportingTo = ds.Tables[0].Rows[0]["EmailId"].ToString();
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
        
        // To Collect Sanction Authroity
        DataSet dsSanctionAuthroity = objPermissionEventData.SelectMailIdOfSanctionAuthority(Convert.ToInt32(hdnEmployeeId.Value));
        // The sanction authority address is optional and only taken when present and non-empty.
        if (dsSanctionAuthroity.Tables[0].Rows.Count > 0 && dsSanctionAuthroity.Tables[0].Rows[0]["EmailId"] != System.DBNull.Value && dsSanctionAuthroity.Tables[0].Rows[0]["EmailId"].ToString() != string.Empty)
        {
            intCCid = int.Parse(dsSanctionAuthroity.Tables[0].Rows[0]["Employee_Id"].ToString());
            strMailIdSanctionedAuthority = dsSanctionAuthroity.Tables[0].Rows[0]["EmailId"].ToString();
        }
        if (strMailIdSanctionedAuthority == null)
            strMailIdSanctionedAuthority = string.Empty;
        if (strMailIdReportingTo == null)
            strMailIdReportingTo = string.Empty;
        // With no reporting-to, sanction or CC address, no mail is attempted.
        if (strMailIdSanctionedAuthority == string.Empty && strMailIdReportingTo == string.Empty && txtApprovalCC.Text == string.Empty)
        {
            blnCheckEmail = false;
        }
        if (blnCheckEmail == true)
        {
            // Fills the employee fields SendMail reads for the sender, subject and body.
            dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
            if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
            {
                strEmpFirstName = dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"].ToString();
                strEmpLastName = dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"].ToString();
                strEmployeeCodeId = dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
                strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                strlevelName = dsEmployeeDetails.Tables[0].Rows[0]["levelName"].ToString();
                EmployeeEamilId = dsEmployeeDetails.Tables[0].Rows[0]["EmailId"].ToString();
            }
            // Mail is sent only when the isRequiredEmail app setting is 1; a missing setting
            // converts to 0.
            if (Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
            {
                SendMail(intLeaveApplicationId, intWorkFlowLevelId, intToId, intCCid, strMailIdReportingTo, strMailIdSanctionedAuthority, intimationType);
            }
            
        }
        // Both alerts go back to the leave application list; the second also says no mail was
        // sent.
        if (blnCheckEmail == true)
        {
            String js;
            js = "";
            js += "<script language='javascript'>";
            js += "alert('Leave Application Saved');";
            js += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
            js += "</script>";
            Page.RegisterStartupScript("AlertPAdd65507866", js);
            return;
        }
        else
        {
            String js;
            js = "";
            js += "<script language='javascript'>";
            js += "alert('Leave Application Saved, Email not sent');";
            js += "location.replace('TA_UI_Transactions_LeaveApplication.aspx');";
            js += "</script>";
            Page.RegisterStartupScript("AlertPAdd99623866", js);
        }

        #endregion
    }

    /// <summary>
    /// Returns the row after index, or null for the last row or a one-row table.
    /// </summary>
    public DataRow getNextRow(DataTable dt, int index)
    {
        if (dt.Rows.Count > 1)
        {
            if (dt.Rows.Count > index + 1)
            {
                DataRow dtdr;
                dtdr = dt.Rows[index + 1];
                return dtdr;
            }
            else
            {
                return null;
            }
        }
        return null;
        
    }
    /// <summary>
    /// Returns the previous row only when index is the last row of a table with more than one row;
    /// for any other index it returns null.
    /// </summary>
    public DataRow getPreviousRow(DataTable dt, int index)
    {
        if (dt.Rows.Count > 1)
        {
            if (index == dt.Rows.Count - 1)
            {
                DataRow dtdr;
                dtdr = dt.Rows[index - 1];
                return dtdr;
            }
            else
            {
                return null;
            }
        }
       return null;
        
    }
    /// <summary>
    /// Moves from date one day at a time, forward for 'P' and backward for 'N', while
    /// HolidayRecursion finds a holiday or the day is a Sunday, and returns the first day that is
    /// neither. Saturdays are not skipped unless they are holidays. Example: forward from a Sunday
    /// before a holiday Monday returns Tuesday. Callers pass only 'P' or 'N'.
    /// </summary>
    public DateTime RecursionHoliday(DateTime date,char symbol)
    {
        DateTime returnvalue = date;
        DataSet dscheck = objLeaveApplicationEventData.HolidayRecursion(date);
        if (dscheck.Tables[0].Rows.Count > 0)
        {
            if (symbol == 'P')
            {
                returnvalue = returnvalue.AddDays(1);
            }
            else if (symbol == 'N')
            {
                returnvalue = returnvalue.AddDays(-1);
            }
            returnvalue = RecursionHoliday(returnvalue,symbol);
        }
        else if (returnvalue.DayOfWeek == DayOfWeek.Sunday)
        {
            if (symbol == 'P')
            {
                returnvalue = returnvalue.AddDays(1);
            }
            else if (symbol == 'N')
            {
                returnvalue = returnvalue.AddDays(-1);
            }
            returnvalue = RecursionHoliday(returnvalue,symbol);
        }
        return returnvalue;
    }
    /// <summary>
    /// Converts the date from MDateFormat, so gstrDateFormat must be set first, and loads the
    /// employee's balances as of that date into dsRemainingNoOfLeaves.
    /// </summary>
    public void LoadRemainingLeaves(string FromDate)
    {
        FromDate = objcls_Common.DateConvertion(gstrDateFormat, FromDate);
        dsRemainingNoOfLeaves = objLeaveApplicationEventData.GetRemainingNumberOfLeaves(Convert.ToInt32(hdnEmployeeId.Value), -1, 0, FromDate);
        if (dsRemainingNoOfLeaves.Tables.Count > 0)
        {
            int i = dsRemainingNoOfLeaves.Tables[0].Rows.Count;
        }
    }
    /// <summary>
    /// Appends an Others entry holding the CompOffDays value to the balance table, so it must run
    /// after LoadRemainingLeaves has filled that table.
    /// </summary>
    public void LoadCompOffDays()
    {
        DataSet dscompoffdays = new DataSet();
        dscompoffdays = objLeaveApplicationEventData.GetCompOffDays_Angler(Convert.ToInt32(hdnEmployeeId.Value));
        if (dscompoffdays.Tables.Count > 0 && dscompoffdays.Tables[0].Rows.Count > 0)
        {
            DataRow dtOthers;
            dtOthers = dsRemainingNoOfLeaves.Tables[0].NewRow();
            dtOthers["Leave Type"] = "Others";
            dtOthers["Number Of Days"] = dscompoffdays.Tables[0].Rows[0]["CompOffDays"].ToString();
            dtOthers.EndEdit();
            dsRemainingNoOfLeaves.Tables[0].Rows.Add(dtOthers);
        } 
    }
    protected void btn_cancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_Transactions_LeaveApplication.aspx");
    }
    /// <summary>
    /// Inclusive day count: the whole days from d1 to d2 plus one when not negative, otherwise the
    /// raw negative value. Examples: same day gives 1, three days later gives 4, one day earlier
    /// gives -1.
    /// </summary>
    public int DateDifference(DateTime d1, DateTime d2)
    {
        int dayDiff;
        TimeSpan tsp = d2.Subtract(d1);
        if (tsp.Days >= 0)
        {
            dayDiff = tsp.Days + 1;
        }
        else
        {
            dayDiff = tsp.Days;
        }
        return dayDiff;
    }
    /// <summary>
    /// Shows an alert through a startup script keyed "setScript"; apostrophes become spaces and
    /// line breaks are removed so the text stays a valid JavaScript string. A key is registered
    /// only once per request, so only the first message of a request is shown.
    /// </summary>
    public void Message(string messageContent)
    {
        String js;
        js = "<script language='javascript' type='text/javascript'>";
        js += "alert('" + messageContent.Replace("'", " ").Replace("\n", "").Replace("\r", "") + "');";
        js += " </script>";
        RegisterStartupScript("setScript", js);
    }
    /// <summary>
    /// Returns 1 if any day from Fromdate to ToDate inclusive is a holiday for the code in
    /// hdnEmployeeId1, else 0; it makes one database call per day.
    /// </summary>
    public int HolidayChecking(DateTime Fromdate, DateTime ToDate)
    {
        DataTable dtHoliday = new DataTable();
        int intHoliday = 0;
        for (DateTime theDate = Fromdate; theDate <= ToDate; theDate = theDate.AddDays(1))
        {
            dtHoliday = objHolidayEventData.CheckDateForHoliday(theDate.ToShortDateString(), Convert.ToString(hdnEmployeeId1.Value));
            if (dtHoliday.Rows.Count > 0)
            {
                intHoliday = 1;
            }
            dtHoliday.Clear();
        }
        return intHoliday;
    }
    /// <summary>
    /// For each day the temporary shift id is used, falling back to the permanent one when it is 0;
    /// an id of -1, or a day matching the additional week off, makes the result 1. Exceptions from
    /// either lookup are ignored.
    /// </summary>
    public int WeeklyOffChecking(DateTime Fromdate, DateTime ToDate, string EmployeeCodeId)
    {
        DateTime dtFromDate = Fromdate;
        DateTime dtToDate = ToDate;
        DataTable dtStatus1 = new DataTable();
        DataTable dtStatus2 = new DataTable();
        int intWeekly = 0;
        for (DateTime selectedDate = dtFromDate; selectedDate <= dtToDate; selectedDate = selectedDate.AddDays(1))
        {
            int shiftId = 0;
            try
            {
                dtStatus1 = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, selectedDate.Year.ToString(), selectedDate.Month.ToString(), selectedDate.Day.ToString());
            }
            catch
            { }
            try
            {
                dtStatus2 = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, selectedDate.Year.ToString(), selectedDate.Month.ToString(), selectedDate.Day.ToString());
            }
            catch
            { }
            if (dtStatus1.Rows.Count > 0 && dtStatus1.Rows[0][0] != DBNull.Value)
            {
                shiftId = int.Parse(dtStatus1.Rows[0][0].ToString());
            }

            if (shiftId == 0)
            {
                if (dtStatus2.Rows.Count > 0 && dtStatus2.Rows[0][0] != DBNull.Value)
                {
                    shiftId = int.Parse(dtStatus2.Rows[0][0].ToString());
                }
            }
            int task = 0;
            task = CheckAdditionalWeekOff(selectedDate, gstrSwipeCardNo);
            if (task == 1)
            {
                shiftId = -1;
            }
            if (shiftId == -1)
            {
                intWeekly = 1;
            }
        }
        return intWeekly;
    }
    /// <summary>
    /// Returns 1 when dtmDate is the configured additional week off for the employee: the nth
    /// occurrence, First to Fifth Week, of the configured weekday in dtmDate's month.
    /// </summary>
    public int CheckAdditionalWeekOff(DateTime dtmDate, string EmployeeId)
    {
        string strRequireDate;
        int intWeek = 0, WeekDay = 0;
        String Match = "NE";
        try
        {
            DataTable dtWeekOff = new DataTable();
            dtWeekOff = objMonthClosure.GetAdditionalWeekOff(EmployeeId, dtmDate.ToShortDateString());
            if (dtWeekOff.Rows.Count > 0)
            {
                if (dtWeekOff.Rows[0]["Addl_WeekOff_Day"] != DBNull.Value && dtWeekOff.Rows[0]["Addl_WeekOff_Day"].ToString() != String.Empty)
                {
                    WeekDay = GetWeekDay(dtWeekOff.Rows[0]["Addl_WeekOff_Day"].ToString());
                }
                if (dtWeekOff.Rows[0]["Addl_WeekOff_Week"] != DBNull.Value && dtWeekOff.Rows[0]["Addl_WeekOff_Week"].ToString() != String.Empty)
                {
                    string strWeekday = dtWeekOff.Rows[0]["Addl_WeekOff_Week"].ToString();
                    if (strWeekday == "First Week")
                    {
                        intWeek = 1;

                    }
                    else if (strWeekday == "Second Week")
                    {
                        intWeek = 2;

                    }
                    else if (strWeekday == "Third Week")
                    {
                        intWeek = 3;

                    }
                    else if (strWeekday == "Fourth Week")
                    {
                        intWeek = 4;

                    }
                    else if (strWeekday == "Fifth Week")
                    {
                        intWeek = 5;

                    }
                }
                if (intWeek != 0 && WeekDay != 0)
                {
                // The first of the month is built as month/01/year and parsed with the invariant
                // culture. With Sunday as 1 and Saturday as 7, the formula gives the days from the
                // 1st to the first wanted weekday. Example: a month starting Wednesday (4) with
                // Saturday (7) gives 3, so day 4; Second Week adds 7 for day 11.
                strRequireDate = dtmDate.Month + "/01/" + dtmDate.Year;
                DateTime dt2 = DateTime.Parse(strRequireDate, System.Globalization.CultureInfo.InvariantCulture);
                int weekday = GetWeekDay(dt2.DayOfWeek.ToString());
                int DifferenceInDaysNeeded = (7 - ((weekday + (7 - WeekDay)) % 7)) % 7;
                DateTime dt4 = dt2.AddDays(DifferenceInDaysNeeded + ((intWeek - 1) * 7));
                if (dt4 == dtmDate)
                {
                    Match = "E";
                }
                }
            }
            if (Match == "E")
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }
    /// <summary>
    /// Maps day names to Sunday 1 through Saturday 7; any other text gives 0, which turns off the
    /// additional week-off match.
    /// </summary>
    public int GetWeekDay(string WeekDayName)
    {
        int intWeekDay = 0;
        switch (WeekDayName)
        {
            case "Sunday":
                intWeekDay = 1;
                break;
            case "Monday":
                intWeekDay = 2;
                break;
            case "Tuesday":
                intWeekDay = 3;
                break;
            case "Wednesday":
                intWeekDay = 4;
                break;
            case "Thursday":
                intWeekDay = 5;
                break;
            case "Friday":
                intWeekDay = 6;
                break;
            case "Saturday":
                intWeekDay = 7;
                break;

        }
        return intWeekDay;
    }
    /// <summary>
    /// Returns 0 if any day from strLeaveFromDate to strLeaveToDate has a shift id of 0 or DBNull
    /// from GetShiftID for EmployeeCodeId; days with no row are accepted. Both dates and the code
    /// must be set before calling.
    /// </summary>
    public int CheckShift()
    {
        DataSet dsShift = new DataSet();
        
        DateTime tempFromDate=DateTime.Parse(strLeaveFromDate);
        DateTime tempToDate=DateTime.Parse(strLeaveToDate);
        int ShiftChecking1 = 1 ;
        for(DateTime tempDate=tempFromDate;tempDate<=tempToDate;tempDate=tempDate.AddDays(1))
        {
            int tempMonth = tempDate.Month;
            int tempDay = tempDate.Day;
            int tempYear = tempDate.Year;
            dsShift = objPermissionEventData.GetShiftID(Convert.ToString(EmployeeCodeId),tempYear , tempMonth, tempDay);
            if (dsShift != null && dsShift.Tables.Count > 0 && dsShift.Tables[0].Rows.Count > 0)
            {
                if (dsShift.Tables[0].Rows[0][0] != System.DBNull.Value)
                {
                    if (Convert.ToInt16(dsShift.Tables[0].Rows[0][0]) == 0)
                    {
                        ShiftChecking1 = 0;
                    }
                }
                else
                {
                    ShiftChecking1 = 0;
                }
            }
        }
        return ShiftChecking1;
    }

    /// <summary>
    /// Computes the days for the current strLeave* fields, or returns a coded word when a rule
    /// refuses the row. Leave and LOP rows give "days,testvalue,offcount"; Comp Off gives
    /// "days,-1". The sessions must already be "First Half" or "Second Half" and the dates
    /// converted.
    /// </summary>
    public string CalculateNumberOfDaysApplied()
    {
        double NoOfDays, actualDays;
        gintWeeklyOffHoliday = 0;
        int days;
        days = DateDifference(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate));
        DataSet Ds = new DataSet();
        // The employee's level leads to the first row of GetOrgParentLevels, whose LevelID selects
        // the shift settings read below.
        Ds = objLeaveApplicationEventData.GetEmployeeLevel(Convert.ToInt32(hdnEmployeeId.Value));
        int levelid=0;
        if (Ds != null && Ds.Tables.Count != 0 && Ds.Tables[0].Rows.Count != 0 && Ds.Tables[0].Rows[0]["levelID"] != System.DBNull.Value)
        {
             levelid = Convert.ToInt32(Ds.Tables[0].Rows[0]["levelID"]);
        }
        org_levelsEventData objOrg_Levels = new org_levelsEventData();
        objOrg_Levels.GetOrgParentLevels_FromID(levelid);
        DataSet ds = new DataSet();
        ds = objOrg_Levels.GetOrgParentLevels();
        int Flexible_TIMINGS = 0;
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            Flexible_TIMINGS = Convert.ToInt32(ds.Tables[0].Rows[0]["LevelID"].ToString());
        }
      
        ShiftSettingsEventData objShiftSettings = new ShiftSettingsEventData();
        DataSet dsShiftSettingsData = new DataSet();
        dsShiftSettingsData = objShiftSettings.GetShiftSettingsByComId(Flexible_TIMINGS);

        if (dsShiftSettingsData != null && dsShiftSettingsData.Tables[0].Rows.Count > 0)
        {

            // When those settings are flexible and halfdayAttendance is "False", only a full span,
            // First Half to Second Half, is allowed.
            if (dsShiftSettingsData.Tables[0].Rows[0]["IsFlexible"] != System.DBNull.Value && Convert.ToString(dsShiftSettingsData.Tables[0].Rows[0]["IsFlexible"]) != "False")
            {
                if (dsShiftSettingsData.Tables[0].Rows[0]["halfdayAttendance"] != System.DBNull.Value && Convert.ToString(dsShiftSettingsData.Tables[0].Rows[0]["halfdayAttendance"]) == "False")
                {
                    if (!(strLeaveFromSession == "First Half" && strLeaveToSession == "Second Half"))
                    {
                        return "HalfDayIsDisabled";
                    }
                }
            }
        }
        double getsat = 0;

        DateTime strLeaveFromDate1= Convert.ToDateTime(strLeaveFromDate);
        DateTime strLeaveToDate1= Convert.ToDateTime(strLeaveToDate);
        // The Saturday rules below apply when this value, taken as of the To date, is 4 or less.
        getsat = objLeaveApplicationEventData.GetEmployeeCategoryDetailForSat(Convert.ToInt32(hdnEmployeeId.Value),strLeaveToDate1);

        int countToAdd = 0;
        // A single Saturday must be a half day; a half day is refused if a leave already exists on
        // it.
        if (strLeaveFromDate1 == strLeaveToDate1)
        {
            if(strLeaveFromDate1.DayOfWeek.ToString()=="Saturday")
            {
            if (getsat <= 4)
	        {
               if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "second half")
               {
                return "kindly apply half day leave in saturday";
               }
               else
               { 
                        countToAdd = objLeaveApplicationEventData.CheckLeaveApplicationAlreadyExistsOnSat(-1, Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate,
                                                                                    strLeaveFromSession, strLeaveToSession);
                        if (countToAdd > 0)
                        {
                            return "Leave has already applied for these dates";
                        }
               }
            }
            }
        }
        else
        {
        // A range starting on Saturday must start in the second half; then the existing-leave
        // check runs for that Saturday alone.
        if(strLeaveFromDate1.DayOfWeek.ToString()=="Saturday")
            {
                if (getsat <= 4)
	            {
                    if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "second half")
                    {
                        return "kindly split up the records and apply half day leave in saturday";
                    }
                    else if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "first half")
                    {
                        return "kindly split up the records and apply half day leave in saturday";
                    }
                    else
                    {
                        countToAdd = objLeaveApplicationEventData.CheckLeaveApplicationAlreadyExistsOnSat(-1, Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveFromDate,
                                                                                    strLeaveFromSession, strLeaveToSession);
                        if (countToAdd > 0)
                        {
                            return "Leave has already applied for these dates";
                        }
                    }
	            }
             }
            else if(strLeaveToDate1.DayOfWeek.ToString()=="Saturday")
            {
                if (getsat <= 4)
	            {
                 if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "second half")
                 {
                  return "kindly split up the records and apply half day leave in saturday";
                 }
                 else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession.ToLower() == "second half")
                 {
                  return "kindly split up the records and apply half day leave in saturday";
                 }
                 else
                 {

                     countToAdd = objLeaveApplicationEventData.CheckLeaveApplicationAlreadyExistsOnSat(-1, Convert.ToInt32(hdnEmployeeId.Value), strLeaveToDate, strLeaveToDate,
                                                                                   strLeaveFromSession, strLeaveToSession);
                     if (countToAdd > 0)
                     {
                      return "Leave has already applied for these dates";
                     }
                }
            }
            }
            else
            {
            // With neither end on Saturday, any Saturday inside the range refuses it. Example:
            // Friday to Monday contains a Saturday and must be split.
            for(int i=0;i<days;i++)
            {
                string b = string.Empty;
                DateTime c = Convert.ToDateTime(strLeaveFromDate1);
                c =c.AddDays(i);
                b = c.DayOfWeek.ToString();
                if (b == "Saturday" && getsat <= 4)
                {
                    return "kindly split up the records and apply half day leave in saturday";
                }
                }
                
            }
        }
        // Half-day sessions trim the inclusive count: First to First or Second to Second removes
        // 0.5, Second to First removes 1 across days. Example: day 1 second half to day 3 first
        // half gives 3 - 1 = 2; First to Second keeps the full count.
        if (days > 0)
        {
            NoOfDays = double.Parse(days.ToString());
            if (strLeaveFromSession.ToLower() == "full day" && strLeaveToSession.ToLower() == "first half")
            {
                NoOfDays = NoOfDays - 0.5;

            }
            else if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession.ToLower() == "first half")
            {
                NoOfDays = NoOfDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "first half" && strLeaveToSession == "-Select-")
            {
                NoOfDays = NoOfDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession.ToLower() == "full day")
            {
                NoOfDays = NoOfDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession == "-Select-")
            {
                NoOfDays = NoOfDays - 0.5;
            }
            else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession.ToLower() == "first half")
            {
                if (strLeaveFromDate != strLeaveToDate)
                {
                    NoOfDays = NoOfDays - 1;
                }
                else
                {
                    NoOfDays = NoOfDays - 0.5;
                }
            }
            else if (strLeaveFromSession.ToLower() == "second half" && strLeaveToSession.ToLower() == "second half")
            {
                NoOfDays = NoOfDays - 0.5;
            }
            else
            {
            }
        }
        else
        {
            NoOfDays = double.Parse(days.ToString());
        }
        actualDays = NoOfDays;
        int intCheckWFrom = 0;
        int intCheckWTo = 0;

        // A range starting or ending on a weekly off is refused before any policy rules apply.
        intCheckWFrom = WeeklyOffChecking(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveFromDate), EmployeeCodeId);
        intCheckWTo = WeeklyOffChecking(DateTime.Parse(strLeaveToDate), DateTime.Parse(strLeaveToDate), EmployeeCodeId);

        if (intCheckWFrom > 0)
        {
            return "WeeklyOffFromDate";
        }
        if (intCheckWTo > 0)
        {
            return "WeeklyOffToDate";
        }               
        if (strLeaveCategory == "ESI")
        {
            return NoOfDays + ",-1";
        }
        // Comp Off may not include any holiday or weekly off; it returns the days with -1 and
        // skips the policy adjustments.
        if (strLeaveCategory == "Comp Off")
        {
            int intCheckHoliday = 0;
            intCheckHoliday = HolidayChecking(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate));
            if (intCheckHoliday > 0)
            {
                return "Holiday";
            }
            int intCheckWOff = WeeklyOffChecking(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate), EmployeeCodeId);
            if (intCheckWOff > 0)
            {
                return "WeeklyOff";
            }
            gintWeeklyOffHoliday = 0;
            return NoOfDays + ",-1";
        }
        if (strLeaveCategory != "Comp Off")
        {
            DataSet dsLeavePolicyDetails = new DataSet();
            DataSet dsShiftExchangeDetails = new DataSet();
            // Policy flags for the type and range decide how weekly offs next to or inside the
            // range are counted.
            dsLeavePolicyDetails = objLeaveApplicationEventData.GetLeavePolicyDetailsLeaveApplication(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate));
            if (dsLeavePolicyDetails.Tables[0].Rows.Count > 0)
            {
                // With Count_AfterWeeklyOff set, a week-off shift found by the "A" lookup adds one
                // day when the leave starts in the first half.
                if (dsLeavePolicyDetails.Tables[0].Rows[0]["Count_AfterWeeklyOff"].ToString() == "True")
                {
                    string strBeforeAfter = "A";
                    dsShiftExchangeDetails = objLeaveApplicationEventData.GetShiftIdBeforeAfterWeekOff(Convert.ToInt32(hdnEmployeeId.Value), DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate), strBeforeAfter);
                    if (dsShiftExchangeDetails.Tables[0].Rows.Count > 0 && dsShiftExchangeDetails.Tables[0].Rows[0]["ShiftId"] != System.DBNull.Value)
                    {
                        if ((Convert.ToString(dsShiftExchangeDetails.Tables[0].Rows[0]["ShiftId"]) == "-1") && (strLeaveFromSession == "First Half"))
                        {
                            NoOfDays = NoOfDays + 1;
                            testvalue = 1;
                        }
                    }
                }
                // With Count_BeforeWeeklyOff set, a week-off shift found by the "B" lookup adds
                // one day when the leave ends in the second half.
                if (dsLeavePolicyDetails.Tables[0].Rows[0]["Count_BeforeWeeklyOff"].ToString() == "True")
                {
                    string strBeforeAfter = "B";
                    dsShiftExchangeDetails = objLeaveApplicationEventData.GetShiftIdBeforeAfterWeekOff(Convert.ToInt32(hdnEmployeeId.Value), DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate), strBeforeAfter);
                    if (dsShiftExchangeDetails.Tables[0].Rows.Count > 0 && dsShiftExchangeDetails.Tables[0].Rows[0]["ShiftId"] != System.DBNull.Value)
                    {
                        if (Convert.ToString(dsShiftExchangeDetails.Tables[0].Rows[0]["ShiftId"]) == "-1" && strLeaveToSession == "Second Half")
                        {
                            NoOfDays = NoOfDays + 1;
                            testvalue = 2;
                        }
                    }
                }
                // With Count_Intervening set, holidays and weekly offs inside the range are
                // counted but stay part of the days.
                if (dsLeavePolicyDetails.Tables[0].Rows[0]["Count_Intervening"].ToString() == "True")
                {
                    DateTime tempFromDate = DateTime.Parse(strLeaveFromDate);
                    DateTime tempToDate = DateTime.Parse(strLeaveToDate);
                    for (DateTime selectedDate = tempFromDate; selectedDate <= tempToDate; selectedDate = selectedDate.AddDays(1))
                    {
                        int shiftId = 0;
                        DataTable dtStatus1 = new DataTable();
                        DataTable dtStatus2 = new DataTable();
                        dtStatus1 = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, selectedDate.Year.ToString(), selectedDate.Month.ToString(), selectedDate.Day.ToString());
                        dtStatus2 = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, selectedDate.Year.ToString(), selectedDate.Month.ToString(), selectedDate.Day.ToString());
                        if (dtStatus1.Rows.Count > 0 && dtStatus1.Rows[0][0] != DBNull.Value)
                        {
                            shiftId = int.Parse(dtStatus1.Rows[0][0].ToString());
                        }

                        if (shiftId == 0)
                        {
                            if (dtStatus2.Rows.Count > 0 && dtStatus2.Rows[0][0] != DBNull.Value)
                            {
                                shiftId = int.Parse(dtStatus2.Rows[0][0].ToString());
                            }
                        }
                        int task = 0;
                        task = CheckAdditionalWeekOff(selectedDate, gstrSwipeCardNo);
                        if (task == 1)
                        {
                            shiftId = -1;
                        } 
                        DataTable dtHoliday = new DataTable();
                        dtHoliday = objHolidayEventData.CheckDateForHoliday(selectedDate.ToShortDateString(), Convert.ToString(hdnEmployeeId1.Value));
                        if (dtHoliday.Rows.Count > 0 || shiftId == -1)
                        {
                            testvalue = 4;
                            gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                        }

                    }
                }
                else
                {
                    // Otherwise each holiday or weekly off inside the range subtracts one day.
                    // Example: Monday to Wednesday with a holiday Tuesday gives 3 - 1 = 2, with an
                    // off count of 1.
                    DateTime tempFromDate = DateTime.Parse(strLeaveFromDate);
                    DateTime tempToDate = DateTime.Parse(strLeaveToDate);
                    for (DateTime selectedDate = tempFromDate; selectedDate <= tempToDate; selectedDate = selectedDate.AddDays(1))
                    {
                        int shiftId = 0;
                        DataTable dtStatus1 = new DataTable();
                        DataTable dtStatus2 = new DataTable();
                        dtStatus1 = objShiftExchangeEventData.SelectTemporaryShiftId(EmployeeCodeId, selectedDate.Year.ToString(), selectedDate.Month.ToString(), selectedDate.Day.ToString());
                        dtStatus2 = objShiftExchangeEventData.SelectPermanentShiftId(EmployeeCodeId, selectedDate.Year.ToString(), selectedDate.Month.ToString(), selectedDate.Day.ToString());
                        if (dtStatus1.Rows.Count > 0 && dtStatus1.Rows[0][0] != DBNull.Value)
                        {
                            shiftId = int.Parse(dtStatus1.Rows[0][0].ToString());
                        }

                        if (shiftId == 0)
                        {
                            if (dtStatus2.Rows.Count > 0 && dtStatus2.Rows[0][0] != DBNull.Value)
                            {
                                shiftId = int.Parse(dtStatus2.Rows[0][0].ToString());
                            }
                        }
                        int task = 0;
                        task = CheckAdditionalWeekOff(selectedDate, gstrSwipeCardNo);
                        if (task == 1)
                        {
                            shiftId = -1;
                        }
                        DataTable dtHoliday = new DataTable();
                        dtHoliday = objHolidayEventData.CheckDateForHoliday(selectedDate.ToShortDateString(), Convert.ToString(hdnEmployeeId1.Value));
                        if (dtHoliday.Rows.Count > 0 || shiftId == -1)
                        {
                            NoOfDays = NoOfDays - 1;
                            gintWeeklyOffHoliday = gintWeeklyOffHoliday + 1;
                            testvalue = 3;
                        }
                    }
                }
            }
        }


        // The off count is compared with the session-adjusted days before any policy additions;
        // when every day is off, HolidayWeeklyOff is returned. Example: a single full day that is
        // a holiday gives 1 off out of 1.
        if (gintWeeklyOffHoliday < actualDays)
        {
            return NoOfDays + "," + testvalue + "," + gintWeeklyOffHoliday;
        }
        else
        {
            return "HolidayWeeklyOff";
        }
    }
    /// <summary>
    /// Validates one row held in the strLeave* fields, which must carry raw grid codes and
    /// display-format dates; it converts them in place and returns a message, or an empty string
    /// when valid. Any month usage of 1 day or more refuses the row here.
    /// </summary>
    protected string DataChangedValidation()
    {


        string strMessage = string.Empty;
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        DataSet dsYear = new DataSet();
        dsYear = objcls_Common.GetYearsetting();
        if (dsYear.Tables[0].Rows.Count > 0)
        {
            gstrYearSettingStartDate = dsYear.Tables[0].Rows[0]["FromDate"].ToString();
            gstrYearSettingsEndDate = dsYear.Tables[0].Rows[0]["ToDate"].ToString();
            ViewState["YearSettings_Id"] = dsYear.Tables[0].Rows[0]["YearSettings_Id"].ToString();
            dsYear.Dispose();
        }

        #region New Modifications 23-02-08
        if (strLeaveCategory == "1")
        {
            strLeaveCategory = "Leave";
        }
        else if (strLeaveCategory == "2")
        {
            strLeaveCategory = "LOP";
        }
        else if (strLeaveCategory == "3")
        {
            strLeaveCategory = "Comp Off";
        }
        if (strLeaveFromSession == "1")
        {
            strLeaveFromSession = "First Half";
        }
        else
        {
            strLeaveFromSession = "Second Half";
        }
        if (strLeaveToSession == "1")
        {
            strLeaveToSession = "First Half";
        }
        else
        {
            strLeaveToSession = "Second Half";
        }
        strLeaveFromDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveFromDate);
        strLeaveToDate = objcls_Common.DateConvertion(gstrDateFormat, strLeaveToDate);

        //Validation:
        if (DateDifference(DateTime.Parse(strLeaveFromDate), DateTime.Parse(strLeaveToDate)) < 0)
        {
            strMessage = "To Date should be greater than from date";
            return strMessage;
        }
        //For Employee details
        ds_EmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(hdnEmployeeId.Value));
        gstrDateOfJoining = ds_EmployeeDetails.Tables[0].Rows[0]["DateOfJoining"].ToString();
        EmployeeCodeId = ds_EmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"].ToString();
        gstrSwipeCardNo = ds_EmployeeDetails.Tables[0].Rows[0]["SwipeCardNo"].ToString();
        //check leave date with date of joining / applicable after do
        if (DateTime.Parse(gstrDateOfJoining) <= DateTime.Parse(strLeaveFromDate))
        {
            DataSet dsApplicableAfterDaysCheck = new DataSet();
            if (strLeaveCategory != "Comp Off")
            {
                dsApplicableAfterDaysCheck = objLeaveApplicationEventData.GetApplicableAfterDays(Convert.ToInt32(hdnEmployeeId.Value), Convert.ToInt32(strLeaveTypeId), strLeaveFromDate);
                if (dsApplicableAfterDaysCheck.Tables.Count > 0)
                {
                    dsApplicableAfterDaysCheck.Tables[0].TableName = "Details";
                    if (dsApplicableAfterDaysCheck.Tables[0].Rows[0]["RemainingNoOfLeaves"].ToString() != "Y")
                    {
                        return "Leave dates are not applicable";
                    }
                }
            }
        }
        else
        {
            strMessage = "Leave dates should be greater than Date of Joining";
            return strMessage;
        }
        //Policy Exists to the dates or not
        DataSet dsPolicyDatesCheck = new DataSet();
        dsPolicyDatesCheck = objLeaveApplicationEventData.GetLeavePolicyDatesExists_Angler(Convert.ToInt32(hdnEmployeeId.Value), strLeaveFromDate, strLeaveToDate);
        if (dsPolicyDatesCheck.Tables.Count > 0 && dsPolicyDatesCheck.Tables[0].Rows.Count > 0 && Convert.ToInt32(dsPolicyDatesCheck.Tables[0].Rows[0]["PolicyCount"]) == 0)
        {
            strMessage = "Leave dates should be within the Policy period";
            return strMessage;
        }

        int ShiftChecking;
        ShiftChecking = CheckShift();
        if (ShiftChecking == 0)
        {
            strMessage = "Shift not allocated for these leave days";
            return strMessage;
        }

        // for stopping the extra leave application
        if (strLeaveCategory == "Leave")
        {
            fltLeaveTakenInMonth = objLeaveApplicationEventData.GetLeaveTakenInMonth(hdnEmployeeId.Value, strLeaveTypeId, strLeaveFromDate, strLeaveToDate, 0);
        }
        if (fltLeaveTakenInMonth >= 1)
        {
            strMessage = "CL Leave Exceeds the Limit";
            return strMessage;
        }

        //Calculation for number of leaves applied
        testvalue = 0;
        string z;
        z = CalculateNumberOfDaysApplied();
        if (z == "MaxLeaveTakenExceedsInMonth")
        {
            strMessage = "CL Leave Exceeds the Limit";
            return strMessage;
        }
        if (z == "MaxLeaveTakenInMonth")
        {
            strMessage = "CL already taken in this month";
            return strMessage;
        }
        if (z == "HalfDayIsDisabled")
        {
            strMessage = "Half day is not allowed";
            return strMessage;
        }
        if (z == "InvalidYear")
        {
            strMessage = "Select valid year";
            return strMessage;
        }
        if (z == "FromToDates")
        {
            strMessage = "Leave From Date should not be greater than Leave To Date";
            return strMessage;
        }
        if (z == "DateOfJoining")
        {
            strMessage = "Leave should not be applied before date of joining";
            return strMessage;
        }
        if (z == "NoLeavePolicyDates")
        {
            strMessage = "No Leave Policy exists for this Leave From Date or To Date";
            return strMessage;
        }
        if (z == "ApplicableAfterDays")
        {
            strMessage = "Leave should be applied, applicable after days";
            return strMessage;
        }
        if (z == "Holiday")
        {
            strMessage = "You are selecting Holiday";
            return strMessage;
        }
        if (z == "WeeklyOffFromDate")
        {
            strMessage = "You are selecting Weekly Off in From date";
            return strMessage;
        }
        if (z == "WeeklyOffToDate")
        {
            strMessage = "You are selecting Weekly Off in To date";
            return strMessage;
        }
        if (z == "WeeklyOff")
        {
            strMessage = "You are selecting Weekly Off";
            return strMessage;
        }
        if (z == "HolidayWeeklyOff")
        {
            strMessage = "Leave Application cannot be raised during Weekly Off / Global Holiday";
            return strMessage;
        } 
        if (z == "NoLeaveTypeId")
        {
            strMessage = "Select Leave and LeaveTypeId";
            return strMessage;
        }
        if (z == "ShiftNotAllocated")
        {
            strMessage = "Shift not allocated";
            return strMessage;
        }
        string[] strNoOfDays = z.Split(',');
        if (Convert.ToDouble(strNoOfDays[0]) < 0)
        {
            strMessage = "Select Valid From Date and To Date";
            return strMessage;
        }
        dblNoOfDaysApplied = Convert.ToDouble(strNoOfDays[1]);
        #endregion
        return strMessage;
    }

    /// <summary>
    /// Users whose group has no add right on this screen are sent to the transactions landing page.
    /// </summary>
    private void UserRights()
    {
        dsCheckuser = objCheckUser.checkRights(22, Convert.ToInt32(Session["userGroup_Id"]), "addPrv");
        if (dsCheckuser.Tables[0].Rows.Count == 0)
        {
            Response.Redirect("TransactionLandingPage.aspx");
        }
    }

    #region Methods
    /// <summary>
    /// Button texts are padded with non-breaking spaces; all texts come from the session language's
    /// resources.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblEmployeeId.Text = objResourceManager.GetString("email_EmployeeId", ci);
        lblEmployeeName.Text = objResourceManager.GetString("email_EmployeeName", ci);
        lblEmployeeNames.Text = objResourceManager.GetString("email_EmployeeName", ci);
        lblReason.Text = objResourceManager.GetString("email_Reason", ci);
        lblIndicatesMandatoryFields.Text = objResourceManager.GetString("IndicatesMandatoryFields", ci);
        lbl_HeaderLeaveApplication.Text = objResourceManager.GetString("Transactions_LeaveApplication", ci);
        btnAdd.Text = "&nbsp;&nbsp;"+ objResourceManager.GetString("btn_Save", ci);
        btnCancel.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Back", ci);
        btnSearch.Text = "&nbsp;&nbsp;" + objResourceManager.GetString("btn_Search", ci);
    }
    /// <summary>
    /// Builds and sends the new-application mail: template chosen by strCrossDate, sender,
    /// recipients and CC group, duplicate removal, then placeholder filling. Any exception clears
    /// blnCheckEmail so the page reports the mail as not sent.
    /// </summary>
    private void SendMail(long LeaveApplicationId, long LevelId,  int intFirstLevelAuthorityId, int intSecondLevelAuthorityId, string strEmailIdReportingTo, string strEmailIdSanctionAuthority, string intimationType)
    {
        DataSet dsLeaveApplication = new DataSet();
        dsLeaveApplication = objLeaveApplicationEventData.SelectLeaveApplication(Convert.ToInt32(LeaveApplicationId));

        DataSet dsIsMailAuthority = new DataSet();
        bool MailTo_SecondLevel_Planned = false;
        // Intimation "P" reads the planned CC settings and anything else the unplanned ones; table
        // 1's flag decides whether the sanction authority is copied and table 0 lists the CC group
        // addresses.
        if (intimationType == "P")
        {
            dsIsMailAuthority = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["Designation_Id"].ToString()), "P");
            if (dsIsMailAuthority != null && dsIsMailAuthority.Tables[1].Rows.Count > 0 && Convert.ToBoolean(dsIsMailAuthority.Tables[1].Rows[0]["MailTo_SecondLevel_Planned"].ToString()))
            {
                MailTo_SecondLevel_Planned = true;
            }
        }
        else
        {
            dsIsMailAuthority = objCCGroup.GetCCEmailIds(Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["LevelId"].ToString()), Convert.ToInt16(ds_EmployeeDetails.Tables[0].Rows[0]["Designation_Id"].ToString()), "U");
            if (dsIsMailAuthority != null && dsIsMailAuthority.Tables[1].Rows.Count > 0 && Convert.ToBoolean(dsIsMailAuthority.Tables[1].Rows[0]["MailTo_SecondLevel_UnPlanned"].ToString()))
            {
                MailTo_SecondLevel_Planned = true;
            }
        }



        if (dsLeaveApplication.Tables[0].Rows[0]["LeaveAvailedMonth"].ToString() != string.Empty)
        {
            strLeaveAvailedMonth = dsLeaveApplication.Tables[0].Rows[0]["LeaveAvailedMonth"].ToString();
        }
        else
        {
            strLeaveAvailedMonth = "0.0";
        }
        if (dsLeaveApplication.Tables[0].Rows[0]["LeaveAvailedYear"].ToString() != string.Empty)
        {
            strLeaveAvailedYear = dsLeaveApplication.Tables[0].Rows[0]["LeaveAvailedYear"].ToString();
        }
        else
        {
            strLeaveAvailedYear = "0.0";
        }
        string ForIntFromDate = string.Empty;
        string ForIntToDate = string.Empty;
        double numDays = 0;
        try
        {
        string rowURL = Request.UrlReferrer.ToString();
        int e = rowURL.LastIndexOf('/');
        rowURL = rowURL.Substring(0, e - 1);
        e = rowURL.LastIndexOf('/');
        rowURL = rowURL.Substring(0, e + 1);
        string[] splitURL = rowURL.Split('/');
        string ServerIP = string.Empty;
        ServerIP = System.Configuration.ConfigurationManager.AppSettings["ServerIP"].ToString();
        rowURL = rowURL.Replace(splitURL[2].ToString(), ServerIP);
        System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
        System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();
        System.Net.Mime.ContentType html = new System.Net.Mime.ContentType("text/plain");
        // The body is sent as a text/html alternate view.
        html = new System.Net.Mime.ContentType("text/html");
        System.Net.Mail.AlternateView avCustom = null;
        DataTable dtTemplate = new DataTable();
        //Html Scripts
        string strNewSubject = string.Empty;
        if (strCrossDate == "Yes")
        { 

            strNewSubject = "New Cross date Leave Application Form";
        }
        else
        {
            strNewSubject = "New Leave Application Form";
        }
        // The template is found by its subject name and its first row's ScriptText is the body.
        dtTemplate = objLeaveApplicationEventData.GetEmailScripts(strNewSubject);
        string strBody = dtTemplate.Rows[0]["ScriptText"].ToString();
        //Get Employee Leave Details
        string strSlno = string.Empty;
        if (Convert.ToString(hdnEmployeeId.Value) != string.Empty)
        {
            // The first cell of the "M" mode leave details fills the <<divLeaveThread>>
            // placeholder; no rows give an empty string.
            DataSet ds = objLeaveApplicationEventData.GetPreviousLeaveDetails(Convert.ToInt16(hdnEmployeeId.Value), string.Empty, "M");
            strSlno = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count > 0 ? Convert.ToString(ds.Tables[0].Rows[0][0]) : string.Empty : string.Empty;
        }
        // Sender order: the session login address when it differs from the employee's, else the
        // employee's address when set, else the FromId app setting.
        if (Session["loginEmailId"] != null && Session["loginEmailId"].ToString() != string.Empty)
        {
            if (Session["loginEmailId"].ToString() != EmployeeEamilId)
            {
                message.From = new System.Net.Mail.MailAddress(Session["loginEmailId"].ToString());
            }
            else if (EmployeeEamilId != string.Empty)
            {
                message.From = new System.Net.Mail.MailAddress(EmployeeEamilId);
            }
            else
            {
                message.From = new System.Net.Mail.MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
            }
        }
        else
        {
            message.From = new System.Net.Mail.MailAddress(System.Configuration.ConfigurationManager.AppSettings.Get("FromId"));
        }
        if (intimationType == "P")
        {
        intimationType = "Planned";
        }
        // The employee is copied, or the sender when the employee has no address.
        if (EmployeeEamilId != string.Empty)
        {
            message.CC.Add(new System.Net.Mail.MailAddress(EmployeeEamilId));
        }
        else
        {
            message.CC.Add(new System.Net.Mail.MailAddress(message.From.ToString()));
        }
        string EmailStatus = string.Empty;
        // One address serving as both approvers makes the mail Forwarded with that address only;
        // otherwise it is Pending to the reporting-to address, with the sanction authority copied
        // when the flag allows.
        if (strEmailIdReportingTo == strEmailIdSanctionAuthority)
        {
            EmailStatus = "Forwarded";
            message.To.Add(new System.Net.Mail.MailAddress(strEmailIdReportingTo));
            message.Subject = "TimeCheck : " + strlevelName + " | " + strEmployeeName + " - " + strEmployeeCodeId + " | Leave  -  Forwarded | " + intimationType;
        }
        else
        {
            EmailStatus = "Pending";
            message.To.Add(new System.Net.Mail.MailAddress(strEmailIdReportingTo));
            if(MailTo_SecondLevel_Planned)
            {
               message.CC.Add(new System.Net.Mail.MailAddress(strEmailIdSanctionAuthority));
            }
            message.Subject = "TimeCheck : " + strlevelName + " | " + strEmployeeName + " - " + strEmployeeCodeId + " | Leave  -  Pending | " + intimationType;
        }
        if (dsIsMailAuthority != null && dsIsMailAuthority.Tables[0].Rows.Count > 0)
        {
            
                foreach (DataRow dr in dsIsMailAuthority.Tables[0].Rows)
                {
                    System.Net.Mail.MailAddressCollection arrCC = message.CC;

                    if(dr["EmailId"].ToString()!= string.Empty)
                    {
                        System.Net.Mail.MailAddress CCId = new System.Net.Mail.MailAddress (dr["EmailId"].ToString());
                          arrCC.Add(CCId);
                    }
                    
                }
         }

        #region For Removing duplicate email id's in Mail Message, To and CC

        // Duplicates are removed using MailAddress equality, which compares addresses without
        // regard to case; an address already in To is also dropped from CC.
        System.Collections.Hashtable htTo = new System.Collections.Hashtable();
        System.Collections.Hashtable htCC = new System.Collections.Hashtable();
        int sm = 0, dmt = 0;
        foreach (System.Net.Mail.MailAddress MailAddressTo in message.To)
            {
            if(!htTo.ContainsValue(MailAddressTo))
                htTo.Add(sm++, MailAddressTo);
            }
        foreach (System.Net.Mail.MailAddress MailAddressCC in message.CC)
        {
            if (!htCC.ContainsValue(MailAddressCC) && !htTo.ContainsValue(MailAddressCC))
                htCC.Add(dmt++, MailAddressCC);
        }
        message.To.Clear();
        message.CC.Clear();
        foreach (System.Collections.DictionaryEntry de in htTo)
            message.To.Add(de.Value.ToString());
        foreach(System.Collections.DictionaryEntry de in htCC)
                message.CC.Add(de.Value.ToString());
       
        #endregion

        // Placeholders are replaced by literal text search; any placeholder the template lacks is
        // skipped and any not replaced stays in the body.
        message.Body = strBody.Replace("<<lblLeaveApplicationForm>>", objResourceManager.GetString("email_LeaveApplicationForm", objCultureInfo));
        message.Body = message.Body.Replace("<<ltr_rtl>>", objResourceManager.GetString("Direction", objCultureInfo));
        message.Body = message.Body.Replace("<<lblEmployeeId>>", objResourceManager.GetString("email_EmployeeId", objCultureInfo));
        message.Body = message.Body.Replace("<<EmployeeId>>", strEmployeeCodeId);
        message.Body = message.Body.Replace("<<lblDepartment>>", "Department");
        message.Body = message.Body.Replace("<<Department>>", strlevelName);
        message.Body = message.Body.Replace("<<EmployeeName>>", strEmployeeName);
        message.Body = message.Body.Replace("<<lblEmployeeName>>", objResourceManager.GetString("email_EmployeeName", objCultureInfo));

        // Cross-month applications fill two month placeholders; others fill the single month pair.
        if (strCrossDate == "Yes")
        {
            message.Body = message.Body.Replace("<<NoOfLeaveAvailedinFirstMonth>>", strLeaveAvailedInFirstMonth);
            message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedinFirstMonth>>", "Leave availed in " + strLeaveAvailedInFirstMonthName);
            message.Body = message.Body.Replace("<<NoOfLeaveAvailedinsecondMonth>>", strLeaveAvailedInSecondMonth);
            message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedinsecondMonth>>", "Leave availed in " + strLeaveAvailedInSecondMonthName);
        }
        else
        {
            message.Body = message.Body.Replace("<<NoOfLeaveAvailedMonth>>", strLeaveAvailedInFirstMonth);
            message.Body = message.Body.Replace("<<lblNoOfLeaveAvailedMonth>>", "Leave availed in " + strLeaveAvailedInFirstMonthName);
        }


        DateTime strSysDateTime = System.DateTime.Now;
        DateTime strDate = Convert.ToDateTime(strSysDateTime.ToShortDateString());
        // The application date is today in the session's MDateFormat.
        message.Body = message.Body.Replace("<<ApplicationDate>>", strDate.ToString(Session["MDateFormat"].ToString()));
        message.Body = message.Body.Replace("<<lblApplicationDate>>", objResourceManager.GetString("email_LeaveApplicationDate", objCultureInfo));
        message.Body = message.Body.Replace("<<NumberDaysApplied>>", Convert.ToString(numDays));
        message.Body = message.Body.Replace("<<lblNumberDaysApplied>>", objResourceManager.GetString("email_NumberOfDaysApplied", objCultureInfo));
        message.Body = message.Body.Replace("<<lblLeaveDate>>", objResourceManager.GetString("email_LeaveDate", objCultureInfo));

        message.Body = message.Body.Replace("<<FromDate>>", ForIntFromDate);
        message.Body = message.Body.Replace("<<lblFromDate>>", objResourceManager.GetString("email_FromDate", objCultureInfo));
        message.Body = message.Body.Replace("<<ToDate>>", ForIntToDate);
        message.Body = message.Body.Replace("<<lblToDate>>", objResourceManager.GetString("email_ToDate", objCultureInfo));
        message.Body = message.Body.Replace("<<lblSession>>", objResourceManager.GetString("email_Session", objCultureInfo));
        message.Body = message.Body.Replace("<<FromSession>>", "First Half");
        message.Body = message.Body.Replace("<<lblFromSession>>", objResourceManager.GetString("email_FromDate", objCultureInfo));
        message.Body = message.Body.Replace("<<ToSession>>", "Second Half");
        message.Body = message.Body.Replace("<<lblToSession>>", objResourceManager.GetString("email_ToDate", objCultureInfo));
        message.Body = message.Body.Replace("<<lblStatus>>", objResourceManager.GetString("email_Status", objCultureInfo));
        message.Body = message.Body.Replace("<<Status>>", EmailStatus);
        message.Body = message.Body.Replace("<<Reason>>", txtReason.Text.Replace("'", "''"));
        message.Body = message.Body.Replace("<<lblReason>>", objResourceManager.GetString("email_Reason", objCultureInfo));

        // The HTML table of the application's rows built by buildPage.
        message.Body = message.Body.Replace("<<divMailThread>>", strHtmlLeaveDetails);
        // The single application's leave type: here each row of the table names its own.
        message.Body = message.Body.Replace("<<lblLeaveType>>", objResourceManager.GetString("lbl_leavetype", objCultureInfo)).Replace("<<LeaveType>>", "-");
        message.Body = message.Body.Replace("<<divLeaveThread>>", strSlno); 
        // The approval link is the session's HostServerURL with the application id and workflow
        // level id as query values.
        message.Body = message.Body.Replace("<<LinkData>>", Convert.ToString(System.Convert.ToString(Session["HostServerURL"])) + "?LeaveApplication_Id=" + LeaveApplicationId + "&LevelId=" + LevelId + "&ApprovalType=Leave&Status=All&From_Date=&To_Date=&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Angler=1");
 


        // Sending goes through cls_Common.SendMail.
        avCustom = System.Net.Mail.AlternateView.CreateAlternateViewFromString(message.Body, html);
        message.AlternateViews.Add(avCustom);

        objcls_Common.SendMail(message);

        }
        catch
        {
            blnCheckEmail = false;
        }
    }
    /// <summary>
    /// Splits on semicolons; empty parts are kept.
    /// </summary>
    private string[] SplitCCTo(string CCTo)
    {
        string[] SplitStrByComma;
        string strCCTo = CCTo;
        SplitStrByComma = strCCTo.Split(';');
        return SplitStrByComma;
    }
    /// <summary>
    /// Returns the first address the local host name resolves to.
    /// </summary>
    public string GetIPAddress()
    {
        System.Net.IPHostEntry ipHost;
        System.Net.IPAddress[] ipAddr;
        ipHost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName());
        ipAddr = ipHost.AddressList;
        return ipAddr[0].ToString();
    }
    /// <summary>
    /// Renders myDT as a minimal HTML page: one header row of column names, then one table row per
    /// data row with each value from ToString.
    /// </summary>
    public string buildPage(string strPageTitle, DataTable myDT)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();        
        builder.Append("<html>");        
        builder.Append("<head>");        
        builder.Append("<title>");        
        builder.Append(strPageTitle);        
        builder.Append("</title>");        
        builder.Append("<style type='text/css'>");        
        builder.Append(".Header {color: #FFFFFF; font-family: Arial;font-size: x-small;font-weight: bold;}");      
        builder.Append(".rows {font-family: Arial; font-size: x-small;background-color:#FFE3B9}");        
        builder.Append(".rowsNew {font-family: Arial; font-size: x-small;background-color:#FFEED5}");        
        builder.Append("</style>");        
        builder.Append("</head>");        
        builder.Append("<body>");        
        builder.Append("<table border='1' cellpadding='2' style='border-collapse: collapse' bordercolor='#666666' width='700'>");        
        builder.Append("  <tr bgcolor='#003466' >");
        foreach (DataColumn colHeader in myDT.Columns)
        {
            builder.Append("<td><span class='Header'>" + colHeader.ColumnName.ToString() + "</span></td>");
        }

        builder.Append("  </tr>");
        int j = 0;
        foreach (DataRow myRow in myDT.Rows)
        {       
            if (j % 2 == 0)
            {         
                builder.Append("<tr>");       
            }
            else
            {           
                builder.Append("<tr>");        
            }
            foreach (DataColumn colItem in myDT.Columns)
            {
                builder.Append("<td><font face='Arial' size='2'>" + myRow[colItem.ColumnName].ToString() + "</font></td>");
            }        
            builder.Append("  </tr>");       
            j++;      
        }     
        builder.Append("</table>");        
        builder.Append("</body>");      
        builder.Append("</html>");       
        return builder.ToString();     
    }
    #endregion 
    /// <summary>
    /// Returns whether strDateTime reads with Format: month (MMM or MM), day (dd) and year (yyyy or
    /// yy) are cut from the positions they hold in Format, reordered and parsed in the current
    /// culture. Example: with dd/MM/yyyy the day comes from positions 0-1, the month from 3-4 and
    /// the year from 6-9, parsed as year/month/day. Short input or a failed parse returns false.
    /// </summary>
    public bool DateConvertion(string Format, string strDateTime)
    {
        bool blndatetime = true;
        try
        {
            int intMonthOccIndex = -2;
            int intMonthLength = 0;
            string srtMonth = "";
            int intMonthlongOccIndex = Format.IndexOf("MMM");
            if (intMonthlongOccIndex != -1)
            {
                intMonthOccIndex = intMonthlongOccIndex;
                intMonthLength = 3;
            }
            else
            {//(MM)
                int intMonthshortOccIndex = Format.IndexOf("MM");
                if (intMonthshortOccIndex >= 0)
                {
                    intMonthOccIndex = intMonthshortOccIndex;
                    intMonthLength = 2;
                }
            }
            if (intMonthOccIndex != -2)
            {
                srtMonth = strDateTime.Substring(intMonthOccIndex, intMonthLength);
            }

            int intDateOccIndex = -2;
            int intDateLength = 0;
            string strDate = "";
            int intDateshortOccIndex = Format.IndexOf("dd");
            if (intDateshortOccIndex >= 0)
            {
                intDateOccIndex = intDateshortOccIndex;
                intDateLength = 2;
            }
            if (intDateOccIndex != -2)
            {
                strDate = strDateTime.Substring(intDateOccIndex, intDateLength);
            }

            int intYearOccIndex = -2;
            int intYearLength = 0;
            string strYear = "";
            int intYearlongOccIndex = Format.IndexOf("yyyy");
            if (intYearlongOccIndex == -1)
            {//(yy)
                int intYearshortOccIndex = Format.IndexOf("yy");
                if (intYearshortOccIndex >= 0)
                {
                    intYearOccIndex = intYearshortOccIndex;
                    intYearLength = 2;
                }
            }
            else
            {
                intYearOccIndex = intYearlongOccIndex;
                intYearLength = 4;
            }
            if (intYearOccIndex != -2)
            {
                strYear = strDateTime.Substring(intYearOccIndex, intYearLength);
            }

            string strNewDateTime = "";
            // A three-letter month format is rebuilt day/month/year so the name parses; numeric
            // months are rebuilt year/month/day.
            if (intMonthlongOccIndex >= 0)
            {
                strNewDateTime = strDate + "/" + srtMonth + "/" + strYear;
            }
            else
            {
                strNewDateTime = strYear + "/" + srtMonth + "/" + strDate;
            }

            DateTime dt = System.DateTime.Parse(strNewDateTime);
        }
        catch (Exception img)
        {
            blndatetime = false;
        }
        return blndatetime;
    }


    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
