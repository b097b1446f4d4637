/*
 * Runs a pop-up page that lists employees' extra hours worked (overtime and comp-off) for a date
 * range and status given in the query string. The user can correct the modified hours on one row,
 * then approve/forward or reject the selected rows. Page_Load checks the license and the session,
 * localizes the page, and on the first request calls CompOffAndOTEmployeeDetails, which queries
 * the rows and caches the DataSet in Session["OTEmployee"]; the grid's editing, paging and sorting
 * handlers rebind from that cache. ViewState holds the sort column and direction, plus an EditMode
 * flag that blocks approve and reject while a row is being edited. Approve and reject copy the
 * cache, mark the checked rows, send the whole set as XML to UpdateEmployeeCompOffOTStatus, then
 * reload the top window and hide the modal.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// Relies on these session values being set: Session_ActiveLanguage, EmpAutoID, parentLevelId,
/// MDateFormat, LevelRights, UserGroupName and GradeLevel.
/// </summary>
public class Transactions_PopUp_EmployeeOTCompOffSanction : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlLink stylebootstrap;
    protected HtmlLink stylefontawesome;
    protected HtmlLink styleAdminLTE;
    protected HtmlLink stylecustom;
    protected HtmlLink styledatepicker3;
    protected HtmlLink styledaterangepicker;
    protected HtmlLink stylefonts;
    protected Label lblheader;
    protected GridView grv_EmployeeOverTimeDetails;
    protected LinkButton btn_Approved;
    protected LinkButton btn_Reject;
    protected HtmlGenericControl dvSanction;
    protected HtmlForm aspnetForm;
    protected HtmlGenericControl htmlEmpOTcomp;

    /// <summary>
    /// Hides the base Profile member with a typed cast of Context.Profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {

            return (System.Web.Profile.DefaultProfile)Context.Profile;

        }
    }

    /// <summary>
    /// Hides the base ApplicationInstance with a typed cast to the application class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {

            return (ASP.global_asax)Context.ApplicationInstance;

        }
    }
    public Transactions_PopUp_EmployeeOTCompOffSanction()
    {
    }

    private cls_Common objCommon = new cls_Common();
    private EmployeeEventData objEmployee = new EmployeeEventData();
    private ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    private YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    private Rpt_Common rptcommon = new Rpt_Common();
    private OTEventData objOT = new OTEventData();
    private DataTable dtLeaveOTDetails = new DataTable();
    private DataTable dtLeaveApplicationOTHrs = new DataTable();

    private DataSet ds = new DataSet();
    /// <summary>
    /// Result of the last query; the same DataSet is stored in Session["OTEmployee"] so later
    /// postbacks can rebind without querying again.
    /// </summary>
    private DataSet dsOtEmployee = new DataSet();

    #region "PROPERTIES"
    /// <summary>
    /// Created in loadcss and again in Page_Load from the session language; every localized string
    /// on the page is read through it.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// Set in Page_Load to the thread's current culture, so any handler using it depends on
    /// Page_Load having passed its early returns.
    /// </summary>
    CultureInfo ci;
    int intCount;
    DataView dv;
    int loginEmployeeId;
    /// <summary>
    /// Minute totals worked out in RowUpdating: intUpOTHrs from the edited text, intOTHrs from the
    /// actual hours label.
    /// </summary>
    int intUpOTHrs, intOTHrs;
    /// <summary>
    /// Status filter from the query string; it also decides which of the two action buttons is
    /// hidden.
    /// </summary>
    string OTStatus;

    #endregion

    #region "PAGE LOAD"
    /// <summary>
    /// Order matters: stylesheets first, then the license check, then the session check, then
    /// localization, and only on the first request the data load.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // For checking the License Status
        int intLicenseStatus = 0;
        // Runs before the license and session checks; with no language in session it returns
        // without changing the stylesheets.
        loadcss();
        // Page id 97; a result of 0 means the page is not licensed, so the parent's modal is
        // hidden and nothing else loads.
        intLicenseStatus = objCommon.CheckPageExistsInLicense(97);

        if (intLicenseStatus == 0)
        {
            string strScript_License = "";
            strScript_License = "<script language='javascript'>";
            strScript_License = strScript_License + "parent.$('#myModal').modal('hide');";
            strScript_License += "</script>";
            Page.RegisterStartupScript("AlertManualApproval", strScript_License);
            return;
        }

        // A missing language setting is treated as an expired session. The opener is reloaded and
        // the pop-up closes, and loading stops there.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string strScript = "<script language=\"javascript\">";
            strScript += "opener.focus();";
            strScript = strScript + "opener.location.href = opener.location + '?fl=1';";
            strScript += "self.close();";
            strScript += "</script>";
            Response.Write(strScript);
            return;
        }
        else
        {
            // Assumes EmpAutoID is present and an integer whenever a language is set.
            loginEmployeeId = int.Parse(Session["EmpAutoID"].ToString());

            string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session language is the resource base name, for example "Resources.Resource_AR",
            // as loadcss compares it.
            rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;
            // Sets the form's direction from the "Direction" resource, so right-to-left cultures
            // flip the layout.
            aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
            LoadStrings(ci);

            // Set Alert Messages
            string strAlert = "<script language='javascript'>";
            // Hands localized confirm and alert texts to client-side functions, so client scripts
            // can show them in the active language.
            strAlert += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strAlert += "SetAlert('" + rm.GetString("CheckedOtCompOff") + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strAlert);
        }
        if (!IsPostBack)
        {
            string strScript = "<script language='javascript'>";
            // Convert.ToInt32 turns a missing value into 0, so both "no company chosen" and a lost
            // parentLevelId hide the sanction panel, alert, and close the modal.
            if (Convert.ToInt32(Session["parentLevelId"]) == 0)
            {
                string Alert = rm.GetString("Alert_SelectCompany", ci);
                dvSanction.Visible = false;
                strScript = strScript + "alert('" + Alert + "');parent.$('#myModal').modal('hide');";
                strScript += "</script>";
                Page.RegisterStartupScript("AlertManualApproval", strScript);
                return;
            }
            CompOffAndOTEmployeeDetails();
            // Clears the employee id list kept in session.
            Session["EmployeeIds"] = "";
            
            
        }
    }
    #endregion

    /// <summary>
    /// Chooses right-to-left stylesheets for the Arabic resource set and left-to-right ones
    /// otherwise; fonts.css is set only in the left-to-right branch.
    /// </summary>
    private void loadcss()
    {
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        // Convert.ToString of a missing session value gives an empty string, which leaves the
        // markup's default stylesheet links in place.
        if (strCulture == string.Empty)
            return;
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));
        CultureInfo ci1 = Thread.CurrentThread.CurrentCulture;
        htmlEmpOTcomp.Attributes.Add("dir", rm.GetString("Direction", ci1));

        if (strCulture == "Resources.Resource_AR")
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3-rtl.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3-rtl.css";
        }
        else
        {
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            stylefonts.Href = "../dist/css/fonts.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3.css";
        }
    }

    /// <summary>
    /// Builds the query from the query string and session, binds the grid and sets the buttons.
    /// EmpId, EmpName, EmpCategory, EmpType, FromDate, ToDate, SanctionType and Status are read
    /// with ToString, so they must be present. SwipeCard goes through Convert.ToString and may be
    /// absent.
    /// </summary>
    protected void CompOffAndOTEmployeeDetails()
    {
        DataSet dsCmpny = new DataSet();
        string FromDate, ToDate, strNodes;
        String strEmpId = Request.QueryString["EmpId"].ToString();
        String strEmpName = Request.QueryString["EmpName"].ToString();
        int catId = Convert.ToInt32(Request.QueryString["EmpCategory"].ToString());
        int typeId = Convert.ToInt32(Request.QueryString["EmpType"].ToString());
        string dateformat = Convert.ToString(Session["MDateFormat"]);
        FromDate = Request.QueryString["FromDate"].ToString();
        ToDate = Request.QueryString["ToDate"].ToString();

        string SanctionType = Request.QueryString["SanctionType"].ToString();
        string swipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
        // The active year supplies the default date range; with no active year row the method
        // returns before querying, leaving the grid and buttons unchanged.
        dsCmpny = objYearSettingsEventData.GetActiveYearSettings();
        if (dsCmpny.Tables[0].Rows.Count <= 0)
            return;
        string fromDate = dsCmpny.Tables[0].Rows[0]["FromDate"].ToString();
        string toDate = dsCmpny.Tables[0].Rows[0]["ToDate"].ToString();
        // An empty FromDate falls back to the year's start date. A non-empty one is converted from
        // the user's date format (MDateFormat) by DateConvertion; the same applies to ToDate.
        FromDate = FromDate == string.Empty ? fromDate : objCommon.DateConvertion(dateformat, FromDate);
        ToDate = ToDate == string.Empty ? toDate : objCommon.DateConvertion(dateformat, ToDate);
        // Limits the query to the organisation nodes allowed by the current parent level and the
        // user's level rights.
        strNodes = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        OTStatus = Request.QueryString["Status"].ToString();
        dsOtEmployee = objOT.SelectCompOffAndOTEmployee(FromDate, ToDate, strEmpId, strEmpName, strNodes, catId, typeId, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), OTStatus, swipeCard, Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["EmpAutoID"]));
        // Every later rebind and the approve/reject handlers read this cached copy, so it must be
        // refreshed after any save.
        Session["OTEmployee"] = dsOtEmployee;
        bool flag = true;
        if (dsOtEmployee.Tables.Count > 0)
        {
            grv_EmployeeOverTimeDetails.DataSource = dsOtEmployee;
            grv_EmployeeOverTimeDetails.DataBind();
            // Chained assignment: both buttons and flag become true only when the first table has
            // rows. With tables but no rows, both buttons are hidden.
            btn_Approved.Visible = btn_Reject.Visible = flag = dsOtEmployee.Tables[0].Rows.Count > 0 ? true : false;
        }
        // Hides Approve when the list is already Approved and Reject when it is Rejected. Example:
        // Status=Approved with rows leaves only Reject visible.
        btn_Approved.Visible = OTStatus == "Approved" ? false : flag;
        btn_Reject.Visible = OTStatus == "Rejected" ? false : flag;
    }

    #region "SORTING"
    /// <summary>
    /// Rebinds from the session cache, applying the ViewState sort if one was chosen, so the grid's
    /// row indexes follow the order the user sees.
    /// </summary>
    public void EmployeeSorting()
    {
        DataSet GetOTAndCompLeaveEmployeeSortDetails = new DataSet();
        GetOTAndCompLeaveEmployeeSortDetails = (DataSet)Session["OTEmployee"];

        if (this.ViewState["sort"] != null)
        {
            dv = new DataView(GetOTAndCompLeaveEmployeeSortDetails.Tables[0]);
            // Builds a DataView sort string such as "OTDate Desc" from the stored column and
            // direction.
            dv.Sort = (string)this.ViewState["sort"] + " " + (string)this.ViewState["sort_direction"];
        }
        else
        {
            dv = GetOTAndCompLeaveEmployeeSortDetails.Tables[0].DefaultView;
        }

        grv_EmployeeOverTimeDetails.DataSource = dv;
        grv_EmployeeOverTimeDetails.DataBind();
    }
    #endregion

    /// <summary>
    /// Sets column headers by index (2 to 11), so the column order in the grid markup must match.
    /// Columns 6 and 7 use fixed English text and column 11 has none.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        // One button serves both approve and forward, so its label joins both resource strings.
        btn_Approved.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Approved", ci) + "/" + rm.GetString("btn_Forwarded", ci);
        btn_Reject.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Reject", ci);

        grv_EmployeeOverTimeDetails.Columns[2].HeaderText = rm.GetString("Reports_Date", ci);
        grv_EmployeeOverTimeDetails.Columns[3].HeaderText = rm.GetString("email_EmployeeId", ci);
        grv_EmployeeOverTimeDetails.Columns[4].HeaderText = rm.GetString("email_EmployeeName", ci);
        grv_EmployeeOverTimeDetails.Columns[5].HeaderText = rm.GetString("LevelDetails_LevelName", ci);
        grv_EmployeeOverTimeDetails.Columns[6].HeaderText = "Actual Extra Hours Worked";
        grv_EmployeeOverTimeDetails.Columns[7].HeaderText = "Modified Extra Hours Worked";
        grv_EmployeeOverTimeDetails.Columns[8].HeaderText = rm.GetString("lbl_OT_Selection", ci);
        grv_EmployeeOverTimeDetails.Columns[9].HeaderText = rm.GetString("lbl_CompOff_Selection", ci); 
        grv_EmployeeOverTimeDetails.Columns[10].HeaderText = rm.GetString("email_Status", ci);
        grv_EmployeeOverTimeDetails.Columns[11].HeaderText = "";
        lblheader.Text = rm.GetString("lblOTCompOffApproval", ci);

    }

    #region "EMPTY GRID EVENT"
    /// <summary>
    /// Handler for the grid's empty-data label; it uses rm and ci, which are set in Page_Load.
    /// </summary>
    public void GetEmptyText(object sender, EventArgs e)
    {
        Label lblEmptyText = (Label)sender;
        lblEmptyText.Text = rm.GetString("Alert_Norecordsfound", ci);
    }
    #endregion

    /// <summary>
    /// With license page 228 absent, it returns "ApprovalRequired". Otherwise it reads the boolean
    /// column named strModule from the company's first approval-settings row: false gives
    /// "ApprovalNotRequired", true gives "ApprovalRequired", and no rows gives "NotDefined". A null
    /// DataSet or one with no tables returns an empty string.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        // For checking the License Status
        int intLicenseStatus = 0;
        string strApprovalStatus = string.Empty;

        intLicenseStatus = objCommon.CheckPageExistsInLicense(228);

        if (intLicenseStatus == 1)
        {
            DataSet dsApprovalStatus = new DataSet();
            ShiftEvenData ShiftData = new ShiftEvenData();

            dsApprovalStatus = ShiftData.SelectApprovalSettings(intCompanyId);
            if (dsApprovalStatus != null)
            {
                if (dsApprovalStatus.Tables.Count > 0)
                {
                    if (dsApprovalStatus.Tables[0].Rows.Count > 0)
                    {
                        // The column name comes from the caller, so strModule must match a column
                        // in the approval settings table.
                        strApprovalStatus = Convert.ToBoolean(dsApprovalStatus.Tables[0].Rows[0][strModule]) == false ? "ApprovalNotRequired" : "ApprovalRequired";
                    }
                    else
                    {
                        strApprovalStatus = "NotDefined";
                    }
                }
            }
        }
        else
        { strApprovalStatus = "ApprovalRequired"; }

        return strApprovalStatus;

    }


    /// <summary>
    /// Returns the LevelID in the first row of the parent levels looked up for the given level, or
    /// 0 when the DataSet is null or has no rows.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {

        org_levelsEventData objorg_levelsEventData = new org_levelsEventData();
        // This call takes the level id, and the next call returns the rows, so they must run in
        // this order on the same object.
        objorg_levelsEventData.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dsLevels = new DataSet();
        dsLevels = objorg_levelsEventData.GetOrgParentLevels();
        int iparentCompanyID = 0;
        if (dsLevels != null)
        {
            if (dsLevels.Tables[0].Rows.Count > 0)
            {
                iparentCompanyID = int.Parse(dsLevels.Tables[0].Rows[0]["LevelID"].ToString());
            }
        }

        return iparentCompanyID;

    }

    #region "GRID EVENTS"
    /// <summary>
    /// Leaves edit mode and rebinds the unsorted cache. Any EditMode value other than "True" lets
    /// approve and reject proceed.
    /// </summary>
    protected void grv_EmployeeOverTimeDetails_RowCancelingEdit(Object sender, GridViewCancelEditEventArgs e)
    {
        grv_EmployeeOverTimeDetails.EditIndex = -1;
        grv_EmployeeOverTimeDetails.DataSource = (DataSet)Session["OTEmployee"];
        grv_EmployeeOverTimeDetails.DataBind();
        this.ViewState["EditMode"] = "Fales";
    }
    /// <summary>
    /// Opens a row for editing unless its status is already approved.
    /// </summary>
    protected void grv_EmployeeOverTimeDetails_RowEditing(Object sender, GridViewEditEventArgs e)
    {
        grv_EmployeeOverTimeDetails.EditIndex = e.NewEditIndex;
        // Rebinding through EmployeeSorting keeps the current sort, so e.NewEditIndex still points
        // at the row the user clicked and the edit template controls exist for FindControl.
        EmployeeSorting();
        TextBox txtHoursOT = (TextBox)grv_EmployeeOverTimeDetails.Rows[e.NewEditIndex].FindControl("txtHoursOT");
        Label lblHoursOT = (Label)grv_EmployeeOverTimeDetails.Rows[e.NewEditIndex].FindControl("lblHoursOT");
        Label lblOTStatus = (Label)grv_EmployeeOverTimeDetails.Rows[e.NewEditIndex].FindControl("lblOTStatus");
        // Compares against the localized text because RowDataBound has already replaced the raw
        // status with resource strings.
        if (lblOTStatus.Text != rm.GetString("btn_Approved", ci))
        {
            // A row with both modified and actual hours at "00:00" has nothing to adjust, so the
            // box is disabled and greyed.
            if (txtHoursOT.Text == "00:00" && lblHoursOT.Text == "00:00")
            {
                txtHoursOT.Enabled = false;
                txtHoursOT.Style.Add("background-color", "#D3DBE7");               
            }
            else
            {
                txtHoursOT.Enabled = true;
                txtHoursOT.Style.Add("background-color", "#FFF");
            }
        }
        else
        {
            // An approved row cannot be edited: the user is alerted, edit mode is cancelled and
            // the grid rebinds from the cache before the method returns, so EditMode is not set.
            string strScript = "<script language=\"javascript\">";
            strScript = strScript + "alert('" + rm.GetString("OT_Approved", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("alert", strScript);
            grv_EmployeeOverTimeDetails.EditIndex = -1;
            grv_EmployeeOverTimeDetails.DataSource = (DataSet)Session["OTEmployee"];
            grv_EmployeeOverTimeDetails.DataBind();
            return;
        }
        // Blocks approve and reject until the edit is saved or cancelled.
        this.ViewState["EditMode"] = "True";
    }

    /// <summary>
    /// Validates the edited "HH:MM" value, checks it does not exceed the actual hours, saves it,
    /// re-queries and leaves edit mode. Example: modified "02:30" is 150 minutes and actual "03:15"
    /// is 195, so the update goes ahead.
    /// </summary>
    protected void grv_EmployeeOverTimeDetails_RowUpdating(Object sender, GridViewUpdateEventArgs e)
    {
        // The record id, actual hours text and the label's tooltip are read from the row's
        // template controls; the tooltip value is passed to the update as well.
        int procRecordId = Convert.ToInt32(((System.Web.UI.WebControls.Label)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("lblProc_RecordId"))).Text);
        string hoursOTUpdate = Convert.ToString(((System.Web.UI.WebControls.TextBox)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("txtHoursOT"))).Text);
        string hoursOT = Convert.ToString(((System.Web.UI.WebControls.Label)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("lblHoursOT"))).Text);
        string hoursOT1 = Convert.ToString(((System.Web.UI.WebControls.Label)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("lblHoursOT"))).ToolTip);
        DataSet dsOTEmployee = (DataSet)Session["OTEmployee"];
        String[] temp;
        // An empty box alerts, puts focus back on the box and saves nothing.
        if (hoursOTUpdate == "")
        {
            String strAlert = "<script language=\"javascript\">";
            strAlert = strAlert + "alert('" + rm.GetString("Alert_ModifiedMissed", ci) + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("alert", strAlert);
            ((System.Web.UI.WebControls.TextBox)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("txtHoursOT"))).Focus();
            return;
        }
        if (hoursOTUpdate != null)
        {
            String delimStr = hoursOTUpdate;
            char[] delimiter = new char[] { ':' };
            temp = delimStr.Split(delimiter);
            // The text must split on ':' into exactly two parts of two characters each. "2:30"
            // fails because the hour part has one character, and "02:30:00" fails because it has
            // three parts.
            if (temp.Length == 2)
            {
                if (temp[0].Length == 2)
                {
                    // Hours are turned into minutes, and the minutes part is added below; "02:30"
                    // gives 2*60 + 30 = 150.
                    intUpOTHrs = Convert.ToInt32(temp[0]) * 60;
                }
                else
                {
                    String strAlert = "<script language=\"javascript\">";
                    strAlert = strAlert + "alert('" + rm.GetString("Alert_HoursIncorrect", ci) + "');";
                    strAlert += "</script>";
                    Page.RegisterStartupScript("alert", strAlert);
                    ((System.Web.UI.WebControls.TextBox)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("txtHoursOT"))).Focus();
                    return;
                }
                if (temp[1].Length == 2)
                {
                    intUpOTHrs += Convert.ToInt32(temp[1]);
                }
                else
                {
                    String strAlert = "<script language=\"javascript\">";
                    strAlert = strAlert + "alert('" + rm.GetString("Alert_HoursIncorrect", ci) + "');";
                    strAlert += "</script>";
                    Page.RegisterStartupScript("alert", strAlert);
                    ((System.Web.UI.WebControls.TextBox)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("txtHoursOT"))).Focus();
                    return;
                }
            }
            else
            {
                String strAlert = "<script language=\"javascript\">";
                strAlert = strAlert + "alert('" + rm.GetString("Alert_HoursIncorrect", ci) + "');";
                strAlert += "</script>";
                Page.RegisterStartupScript("alert", strAlert);
                ((System.Web.UI.WebControls.TextBox)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("txtHoursOT"))).Focus();
                return;
            }
        }
        if (hoursOT != null)
        {
            String delimStr = hoursOT;
            char[] delimiter = new char[] { ':' };
            temp = delimStr.Split(delimiter);
            if (temp.Length == 2)
            {
                // The actual hours are converted the same way without length checks; "03:15" gives
                // 195.
                intOTHrs = Convert.ToInt32(temp[0]) * 60;
                intOTHrs += Convert.ToInt32(temp[1]);
            }
        }
        // The modified value may not be larger than the actual one; "04:00" (240) against "03:15"
        // (195) is refused.
        if (intOTHrs < intUpOTHrs)
        {
            String strAlert = "<script language=\"javascript\">";
            strAlert = strAlert + "alert('" + rm.GetString("Alert_ActOTHours", ci) + "');";
            strAlert += "</script>";
            Page.RegisterStartupScript("alert", strAlert);
            ((System.Web.UI.WebControls.TextBox)(grv_EmployeeOverTimeDetails.Rows[e.RowIndex].FindControl("txtHoursOT"))).Focus();
            return;
        }
        // Sends both texts, both minute totals and the record id in one call.
        obj.UpdateOTHours(hoursOT1, intOTHrs, hoursOTUpdate, hoursOT, intUpOTHrs, procRecordId);
        // Re-querying refreshes Session["OTEmployee"], so the rebind below shows the saved value;
        // the new binding is unsorted.
        CompOffAndOTEmployeeDetails();
        grv_EmployeeOverTimeDetails.EditIndex = -1;
        grv_EmployeeOverTimeDetails.DataSource = (DataSet)Session["OTEmployee"];
        grv_EmployeeOverTimeDetails.DataBind();
        this.ViewState["EditMode"] = "Fales";
    }

    /// <summary>
    /// For each data row, it turns raw status values into localized text, formats the date with
    /// MDateFormat, and marks modified hours in red when they differ from the actual hours. Any
    /// exception is caught and ignored, so the row keeps whatever was set before it.
    /// </summary>
    protected void grv_EmployeeOverTimeDetails_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        try
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblOTStatus = (Label)e.Row.FindControl("lblOTStatus");
                Label lblHoursOT = (Label)e.Row.FindControl("lblHoursOT");
                Label lblHoursOT1 = (Label)e.Row.FindControl("lblHoursOT1");

                // Only these four raw values are translated; any other status text is shown as
                // stored.
                if (lblOTStatus.Text == "Approved")
                {
                    lblOTStatus.Text = rm.GetString("btn_Approved", ci);
                }
                else if (lblOTStatus.Text == "Forwarded")
                {
                    lblOTStatus.Text = rm.GetString("btn_Forwarded", ci);
                }
                else if (lblOTStatus.Text == "Pending")
                {
                    lblOTStatus.Text = rm.GetString("btn_Pending", ci);
                }
                else if (lblOTStatus.Text == "Rejected")
                {
                    lblOTStatus.Text = rm.GetString("btn_Reject", ci);
                }

                Label lblOtDate = (Label)e.Row.Cells[2].FindControl("lblOTDate");
                // An empty date label is left alone; any other text is parsed as a date and
                // reformatted.
                if (lblOtDate.Text != "")
                {
                    lblOtDate.Text = Convert.ToDateTime(lblOtDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                }
                // lblHoursOT1 is not found in every row template, so the colouring is skipped when
                // it is missing.
                if (lblHoursOT1 != null)
                {
                    if (lblHoursOT.Text == lblHoursOT1.Text)
                        lblHoursOT1.Style.Add("color", "#333");
                    else
                        lblHoursOT1.Style.Add("color", "#F00");
                }
            }
        }
        catch (Exception ex)
        {

        }
    }

    /// <summary>
    /// Moves to the requested page and rebinds the unsorted cache.
    /// </summary>
    protected void grv_EmployeeOverTimeDetails_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            grv_EmployeeOverTimeDetails.EnableViewState = true;
            grv_EmployeeOverTimeDetails.PageIndex = e.NewPageIndex;
            grv_EmployeeOverTimeDetails.DataSource = (DataSet)Session["OTEmployee"];
            grv_EmployeeOverTimeDetails.DataBind();
        }
        catch (Exception ex)
        {

        }
    }
    #endregion

    #region "GRID SORTING"
    /// <summary>
    /// Stores the clicked column, toggles the direction and rebinds through EmployeeSorting.
    /// </summary>
    public void grv_EmployeeOverTimeDetails_Sorting(object sender, GridViewSortEventArgs e)
    {
        try
        {
            this.ViewState["sort"] = e.SortExpression;
            this.ViewState["sort"] = e.SortExpression;

            // There is one direction for all columns, so each click flips it. Example: Asc on
            // Date, then a click on Name sorts Name Desc.
            if (this.ViewState["sort_direction"] == null)
                this.ViewState["sort_direction"] = "Asc";
            else if (this.ViewState["sort_direction"].ToString() == "Asc")
                this.ViewState["sort_direction"] = "Desc";
            else
                this.ViewState["sort_direction"] = "Asc";
            EmployeeSorting();

        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    #region "APPROVED/FORWARDED"
    /// <summary>
    /// Approves or forwards the checked rows on the current page; GridView.Rows holds only the rows
    /// being shown.
    /// </summary>
    protected void btn_Approved_Click(object sender, EventArgs e)
    {
        try
        {
            string strScript = string.Empty;
            // Saving while a row is open would skip its pending hours, so the action is refused
            // until the edit is finished.
            if(Convert.ToString(this.ViewState["EditMode"]) == "True")
            {
                strScript = "<script language=\"javascript\">";
                strScript = strScript + "alert('" + "Update the OT hours and then proceed with approvals" + "');";
                strScript += "</script>";
                Page.RegisterStartupScript("alert", strScript);
                return;
            }
            // Works on a copy so the session cache is not changed. Renaming the table sets the
            // element name used when it is written as XML.
            DataSet dsLeaveEmployees = ((DataSet)Session["OTEmployee"]).Copy();
            dsLeaveEmployees.Tables[0].TableName = "ColumnValues";

            if (!dsLeaveEmployees.Tables[0].Columns.Contains("IsUpdated"))
            {
                // Rows the user selected are tagged with "U" in this column; all other rows are
                // still sent, with no tag.
                dsLeaveEmployees.Tables[0].Columns.Add("IsUpdated");
            }

            int count = 0;
            bool isError = false;
            string strAlert = "Alert_SelectAnyRecord";

            foreach (GridViewRow gr in grv_EmployeeOverTimeDetails.Rows)
            {
                // Finds the data row behind the grid row by record id; it takes the first match as
                // the row to change.
                DataRow[] dr = dsLeaveEmployees.Tables[0].Select("Process_Rec_ID = " + Convert.ToString(((Label)gr.FindControl("lblProc_RecordId")).Text) + "");
                CheckBox chkHeader = (CheckBox)gr.FindControl("chkChecked");
                CheckBox chkOT = (CheckBox)gr.FindControl("chkOTSelection");
                CheckBox chkCompOff = (CheckBox)gr.FindControl("chkCompOffSelection");
                // Rows whose select box is disabled are skipped entirely and keep their values
                // from the cache.
                if (chkHeader.Enabled)
                {
                    if (chkHeader.Checked == true)
                    {
                        dr[0]["OTChecked"] = chkOT.Checked;
                        // Comp-off counts only when its box is enabled. Example: OT checked and
                        // comp-off disabled gives CompOffChecked false, even if the disabled box
                        // shows a tick.
                        dr[0]["CompOffChecked"] = chkOT.Checked == true && chkCompOff.Enabled == false ? false : chkCompOff.Checked;
                        dr[0]["IsUpdated"] = "U";
                        
                        // A selected row with neither OT nor comp-off ticked stops the loop and
                        // triggers the "CheckedOtCompOff" alert; nothing is saved.
                        isError = ( chkOT.Checked == false && chkCompOff.Checked == false) ? true : false;

                        if (isError == true)
                        {
                            strAlert = "CheckedOtCompOff";
                            break;
                        }
                        count++;
                    }
                    // Selected rows keep their current Status; unselected enabled rows get their
                    // OverTimeStatus value.
                    dr[0]["Status"] = chkHeader.Checked == true ? Convert.ToString(dr[0]["Status"]) : Convert.ToString(dr[0]["OverTimeStatus"]);
                }
            }
            // With nothing selected the default "Alert_SelectAnyRecord" is shown; otherwise the
            // error key set in the loop is used.
            if (count == 0 || isError == true)
            {
                strScript = "<script language=\"javascript\">";
                strScript = strScript + "alert('" + rm.GetString(strAlert, ci) + "');";
                strScript += "</script>";
                Page.RegisterStartupScript("alert", strScript);
            }
            else
            {
                // The whole table, selected and unselected rows, is written as one XML string and
                // saved in a single call.
                StringWriter objSW = new StringWriter();
                dsLeaveEmployees.WriteXml(objSW);
                objOT.UpdateEmployeeCompOffOTStatus(objSW.ToString());

                strScript = "<script language=\"javascript\">";
                strScript = strScript + "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
                // Appending fl=1 reloads the top window after the save
                // succeeds. This is the same pattern used when the opener is redirected on a lost
                // session.
                strScript = strScript + "window.top.location.href = window.top.location.href + '?fl=1';";
                strScript += "parent.$('#myModal').modal('hide');";
                strScript += "</script>";
                Page.RegisterStartupScript("alert", strScript);
            }

        }
        catch (Exception)
        {
            // Rethrows with the original stack trace.
            throw;
        }
    }

    /// <summary>
    /// Works like the approve handler, except that selected rows are given the status "Rejected".
    /// </summary>
    protected void btn_Reject_Click(object sender, EventArgs e)
    {
        try
        {
            string strScript = string.Empty;
            // Refused while a row is in edit mode, as for approval.
            if (Convert.ToString(this.ViewState["EditMode"]) == "True")
            {
                strScript = "<script language=\"javascript\">";
                strScript = strScript + "alert('" + "Update the OT hours and then proceed with rejected" + "');";
                strScript += "</script>";
                Page.RegisterStartupScript("alert", strScript);
                return;
            }

            DataSet dsLeaveEmployees = ((DataSet)Session["OTEmployee"]).Copy();
            dsLeaveEmployees.Tables[0].TableName = "ColumnValues";

            if (!dsLeaveEmployees.Tables[0].Columns.Contains("IsUpdated"))
            {
                dsLeaveEmployees.Tables[0].Columns.Add("IsUpdated");
            }

            int count = 0;
            bool isError = false;
            string strAlert = "Alert_SelectAnyRecord";

            foreach (GridViewRow gr in grv_EmployeeOverTimeDetails.Rows)
            {
                DataRow[] dr = dsLeaveEmployees.Tables[0].Select("Process_Rec_ID = " + Convert.ToString(((Label)gr.FindControl("lblProc_RecordId")).Text) + "");
                CheckBox chkHeader = (CheckBox)gr.FindControl("chkChecked");
                CheckBox chkOT = (CheckBox)gr.FindControl("chkOTSelection");
                CheckBox chkCompOff = (CheckBox)gr.FindControl("chkCompOffSelection");
                if (chkHeader.Enabled)
                {
                    if (chkHeader.Checked == true)
                    {
                        dr[0]["OTChecked"] = chkOT.Checked;
                        dr[0]["CompOffChecked"] = chkOT.Checked == true && chkCompOff.Enabled == false ? false : chkCompOff.Checked;
                        dr[0]["IsUpdated"] = "U";

                        // Rejection also needs OT or comp-off ticked on each selected row;
                        // otherwise the loop stops with the "CheckedOtCompOff" alert.
                        isError = (chkOT.Checked == false && chkCompOff.Checked == false) ? true : false; 
                        if (isError == true)
                        {
                            strAlert = "CheckedOtCompOff";
                            break;
                        }
                        count++;
                    }
                    // Selected rows become "Rejected" and unselected enabled rows get their
                    // OverTimeStatus value.
                    dr[0]["Status"] = chkHeader.Checked == true ? "Rejected" : Convert.ToString(dr[0]["OverTimeStatus"]);
                }
            }
            if (count == 0 || isError == true)
            {
                strScript = "<script language=\"javascript\">";
                strScript = strScript + "alert('" + rm.GetString(strAlert, ci) + "');";
                strScript += "</script>";
                Page.RegisterStartupScript("alert", strScript);
            }
            else
            {
                StringWriter objSW = new StringWriter();
                dsLeaveEmployees.WriteXml(objSW);
                // Saves the full table as XML in one call, then the script reloads the top window
                // and hides the modal.
                objOT.UpdateEmployeeCompOffOTStatus(objSW.ToString());

                strScript = "<script language=\"javascript\">";
                strScript = strScript + "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
                strScript = strScript + "window.top.location.href = window.top.location.href + '?fl=1';";
                strScript += "parent.$('#myModal').modal('hide');";
                strScript += "</script>";
                Page.RegisterStartupScript("alert", strScript);
            }

        }
        catch (Exception)
        {
            // Rethrows with the original stack trace.
            throw;
        }
    }
    #endregion
}
