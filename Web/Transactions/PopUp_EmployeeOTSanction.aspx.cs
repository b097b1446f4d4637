/*
 * Runs the pop-up in which an approver reviews overtime or comp-off rows and changes their status
 * or corrects their hours. Page_Load checks the license and the session, localises the page, and
 * on first load checks the company approval settings before OTEmployeeDetails queries the rows
 * into Session["OTEmployee"]. Checkbox, paging and sorting handlers work on that cached DataSet,
 * not on new queries, and track choices in its SelectedRecords column. The four status buttons
 * filter the cached rows, and UpdatedEmployeeOTStatus sends them as XML to
 * objOT.UpdateEmployeeOTStatus. Row editing checks "HH:MM" hour corrections and saves them through
 * obj.UpdateOvertimeHours, then reloads the rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Data.OleDb;
using System.Text;

public partial class Transactions_PopUp_EmployeeOTSanction : Base.BasePage
{
    #region Declaration
   
    /// <summary>
    /// A new page instance is built for each request, so these fields start fresh every time.
    /// Anything that must outlive a postback is kept in Session or ViewState instead, chiefly
    /// Session["OTEmployee"], Session["SelectAllStatus"] and the ViewState keys EditMode, sort and
    /// sort_direction.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    ShiftAllocationEvendata obj = new ShiftAllocationEvendata();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    LeaveApplicationEventData objEmployeeEventData = new LeaveApplicationEventData();
    Rpt_Common rptcommon = new Rpt_Common();
    OTEventData objOT = new OTEventData();
    /// <summary>
    /// checkOTMins adds its three columns to this table. Because it is a field, it starts empty on
    /// each request and gets its columns only from that method.
    /// </summary>
    DataTable dtLeaveOTDetails = new DataTable();
    DataTable dtLeaveApplicationOTHrs = new DataTable();
   
    /// <summary>
    /// SendMail overwrites this on every call, so after a comp-off batch it holds the details of
    /// the last employee mailed.
    /// </summary>
    DataSet dsEmployeeDetails = new DataSet();
    Email_Triggering ObjEmailTrigger = new Email_Triggering();
    bool blnCheckEmail = true;
    DataSet ds = new DataSet();
    /// <summary>
    /// OTEmployeeDetails fills this and stores the same object in Session["OTEmployee"]. Every
    /// later handler reads the session copy, because this field is empty on a postback.
    /// </summary>
    DataSet dsOtEmployee = new DataSet();
    #endregion
    #region Page Load
   

    /// <summary>
    /// SendMail sets these mail fields for one employee at a time and keeps no earlier values. Only
    /// the two approver addresses are reset to null explicitly before each lookup.
    /// </summary>
    string strEmpFirstName = null;
    string strEmpLastName = null;
    string strEmailIdSanctioningAuthority = null;
    string strEmailIdReportingTo = null;
    string strEmployeeCodeId = null;
    string strEmployeeName = null;
    string strlevelName = null;
    string strEmailID = null;
    /// <summary>
    /// The button handlers declare locals with this same name, which hide this field inside those
    /// methods.
    /// </summary>
    int intCount;
    /// <summary>
    /// OTEmployeeSorting_bind assigns this and then binds the grid to it, so a sort lasts only
    /// until another handler rebinds from the session DataSet.
    /// </summary>
    DataView dv;
    #region Culture
    /// <summary>
    /// Event handlers run after Page_Load in the ASP.NET page lifecycle, so rm and ci are set by
    /// the time they run, provided Page_Load got past the license and language checks.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    #endregion Culture
    /// <summary>
    /// Only Page_Load sets this. Other methods read Session["EmpAutoID"] directly when they need
    /// the login employee.
    /// </summary>
    int loginEmployeeId;
    /// <summary>
    /// OTEmployeeDetails clears this when no rows come back, so it does not look for the header
    /// checkbox of an empty grid.
    /// </summary>
    bool checkRecordExists;
    /// <summary>
    /// Order matters: the license check can end the request early, the language check decides
    /// whether rm and ci exist, and the first-load block below relies on rm being set.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        // The base page load runs before any of this page's checks, so whatever it does happens
        // even when the license check ends the request.
        base.Page_Load(sender, e);
        int intLicenseOT = 0;
        // Page 97 not in license closes the modal and shows nothing else.
        intLicenseOT = objCommon.CheckPageExistsInLicense(97);
        if (intLicenseOT == 0)
        {
            string strErrorMsg = "";
            strErrorMsg += "<script language='javascript'>";
            strErrorMsg += "parent.$('#myModal').modal('hide');</script>";
            // Startup scripts are keyed by name and only one script per key is kept. The
            // first-load alerts below reuse "AlertManualApproval", which works only because this
            // branch returns before they can register.
            this.Page.RegisterStartupScript("AlertManualApproval", strErrorMsg);
            return;
        }
        // A missing language means the session has expired; the parent page reloads with fl=1.
        // Page_Load then returns, so the IsPostBack block below never runs with rm null.
        if (Session["Session_ActiveLanguage"] == null)
        {
            string strMessage = "<script language=\"javascript\">";
            strMessage += "window.top.location.href = window.top.location.href + '?fl=1';";
            strMessage += "parent.$('#myModal').modal('hide');";
            strMessage += "</script>";
            // Response.Write places this script ahead of the page markup rather than at the end of
            // the form. The reload appends '?fl=1' to the top window's current address, so a top
            // address ending in 'page.aspx' becomes 'page.aspx?fl=1'.
            Response.Write(strMessage);
            return;
        }
        else
        {
            // Assumes EmpAutoID is set whenever a language is set; int.Parse throws on a missing
            // value.
            loginEmployeeId = int.Parse(Session["EmpAutoID"].ToString());
            // The active language string is the base name of a resource set in the
            // App_GlobalResources assembly. Every rm.GetString call on the page looks keys up in
            // that set.
            String csname = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(csname, System.Reflection.Assembly.Load("App_GlobalResources"));
            // The culture is the request thread's current culture, so resource lookups and
            // Convert.ToDateTime in RowDataBound follow the same culture.
            ci = Thread.CurrentThread.CurrentCulture;

            aspnetForm.Attributes.CssStyle.Add("Direction", rm.GetString("Direction", ci));
            // LoadStrings runs on every request, postbacks included. It reads the SanctionType
            // query value each time, and loadcss then rebuilds rm and ci the same way as above.
            LoadStrings(ci);
            loadcss();
            string strScript = "";
            strScript += "<script language='javascript'>";
            // Alert texts are placed inside single-quoted JavaScript strings; a resource
            // containing an apostrophe breaks the script.
            strScript += "SetAlertMessages_DeleteRestore('" + rm.GetString("Alert_ConfirmDelete") + "','" + rm.GetString("Alert_SelectItemsToDelete") + "','" + rm.GetString("Alert_ConfirmDeletePermanent") + "','" + rm.GetString("Alert_Areyousuretorestore") + "','" + rm.GetString("Alert_SelectItemsToRestore") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "','" + rm.GetString("Alert_SelectItemToForwarded") + "','" + rm.GetString("Alert_SelectItemToApproved") + "');";
            strScript += "</script>";
            // Registered on every request, so the client-side delete, restore, forward and approve
            // prompts stay localised after each postback.
            Page.RegisterStartupScript("SetAlertMessages", strScript);
        }
        // The approval checks, the query and the button hiding run only on the first request.
        // Postbacks work from the DataSet cached in Session["OTEmployee"].
        if (!IsPostBack)
        {
            string strErrmsg = string.Empty;
            string strAutoLeaveAppr = string.Empty;
            string strScript = "";
            strScript += "<script language='javascript'>";
            // The name given here is the settings column that GetApprovalStatus reads, so it must
            // match a column of the approval settings table exactly.
            strAutoLeaveAppr = "OTApproval";
            // No company level selected (missing or 0) closes the pop-up before any data is read.
            if (Session["parentLevelId"] == null || Convert.ToInt32(Session["parentLevelId"]) == 0)
            {
                strErrmsg = rm.GetString("Alert_SelectCompany", ci);
                Div1.Visible = false;
                strScript += "alert('" + strErrmsg + "');parent.$('#myModal').modal('hide');";
                strScript += "</script>";
                this.Page.RegisterStartupScript("AlertManualApproval", strScript);
                return;
            }
            // getParentCompany returns 0 when no parent level is found, and that 0 is then passed
            // on as the company ID to GetApprovalStatus.
            int intCompanyID = getParentCompany(Convert.ToInt32(Session["parentLevelId"]));
            // Only the OTApproval column of the company approval settings is checked.
            strErrmsg = GetApprovalStatus(intCompanyID, strAutoLeaveAppr);
            if (strErrmsg == "ApprovalNotRequired")
            {
                strErrmsg = rm.GetString("Alert_ApprovalNotRequiredforthiscompany", ci);
                Div1.Visible = false;
                strScript += "alert('" + strErrmsg + "');parent.$('#myModal').modal('hide');";
                strScript += "</script>";
                this.Page.RegisterStartupScript("AlertManualApproval", strScript);
                return;
            }
            else if (strErrmsg == "NotDefined")
            {
                strErrmsg = rm.GetString("Alert_ApprovalSettingsnotdefinedforthiscompany", ci);
                Div1.Visible = false;
                strScript += "alert('" + strErrmsg + "');parent.$('#myModal').modal('hide');";
                strScript += "</script>";
                this.Page.RegisterStartupScript("AlertManualApproval", strScript);
                return;
            }
          
            // "ApprovalRequired" reaches this call, and so does the empty string GetApprovalStatus
            // returns when the settings query yields no tables.
            OTEmployeeDetails();

            // Hides the action that would set rows to the status already being shown; Approved
            // also hides Forward.
            switch (OTStatus)
            {
                case "Pending":
                    btn_Pending.Visible = false;
                    break;
                case "Approved":
                    btn_Approved.Visible = false;
                    btn_Forwarded.Visible = false;
                    break;
                case "Forwarded":
                    btn_Forwarded.Visible = false;
                    break;
                case "Rejected":
                    btn_Reject.Visible = false;
                    break;
                // An empty or unknown Status query value leaves all four action buttons visible.
                default:
                    break;
            }
            // Clears the cross-page ID list used by CheckEmployeeId_CheckBox.
            Session["EmployeeIds"] = "";
        }
        // Reset on every request; OTEmployeeDetails may set it false before this line, but it only
        // matters within that call.
        checkRecordExists = true;
    }
    /// <summary>
    /// Returns the first parent level of the given level as the company, or 0 when none is found.
    /// </summary>
    public int getParentCompany(int iEmployeeLevelID)
    {
        // The return value of GetOrgParentLevels_FromID is not used. The parent levels are read
        // from the same object by the next call.
        org_levelsEventData clsLevels = new org_levelsEventData();
        clsLevels.GetOrgParentLevels_FromID(iEmployeeLevelID);
        DataSet dsParentLevels = new DataSet();
        dsParentLevels = clsLevels.GetOrgParentLevels();
        int intLevelIDCompany = 0;
        // The DataSet is checked for null and for rows, but Tables[0] is read without first
        // checking the table count.
        if (dsParentLevels != null && dsParentLevels.Tables[0].Rows.Count > 0)
        {
            // Only the first returned row is taken as the company. Its LevelID goes through a
            // string before conversion, so a non-numeric value throws.
            intLevelIDCompany = Convert.ToInt32(dsParentLevels.Tables[0].Rows[0]["LevelID"].ToString());
        }
        return intLevelIDCompany;
    }
    /// <summary>
    /// Returns "ApprovalRequired", "ApprovalNotRequired" or "NotDefined". Without license page 228
    /// approval is always required; with it and no settings row the result is "NotDefined". An
    /// empty string is returned when the DataSet has no tables.
    /// </summary>
    public string GetApprovalStatus(int intCompanyId, string strModule)
    {
        int intLicenseOT = 0;
        // The license decides whether settings are read at all. A result of 1 means the settings
        // are read; any other value skips them and forces approval.
        intLicenseOT = objCommon.CheckPageExistsInLicense(228);

        string strApprovalStatus = string.Empty;
        if (intLicenseOT == 1)
        {
            DataSet dsGetSetting = new DataSet();
            ShiftEvenData objshift = new ShiftEvenData();
            // The settings are looked up by the company ID from getParentCompany, which may be 0.
            dsGetSetting = objshift.SelectApprovalSettings(intCompanyId);
            if (dsGetSetting != null && dsGetSetting.Tables.Count > 0)
            {
                if (dsGetSetting.Tables[0].Rows.Count > 0)
                {
                    // The column named by strModule must exist and hold a boolean; a DBNull value
                    // throws.
                    if (Convert.ToBoolean(dsGetSetting.Tables[0].Rows[0][strModule]) == false)
                    {
                        strApprovalStatus = "ApprovalNotRequired";
                    }
                    else
                    {
                        strApprovalStatus = "ApprovalRequired";
                    }
                }
                else
                {
                    strApprovalStatus = "NotDefined";
                }
            }
        }
        else
        {
            strApprovalStatus = "ApprovalRequired";
        }
        return strApprovalStatus;
    }

    string OTStatus;
    bool CheckGrid;
    int intOTHrs;
    int intWOFOTHrs;
    int intHDOTFrs;
    int intUpOTHrs;
    int intUpWOFOTHrs;
    int intUpHDOTFrs;
    int intSpecOTHrs1;
    int intWOFSpecOTHrs1;
    int intHDSpecOTFrs1;
    int intSpecOTHrs2;
    int intWOFSpecOTHrs2;
    int intHDSpecOTFrs2;
    int intUpSpecOTHrs1;
    int intUpWOFSpecOTHrs1;
    int intUpHDSpecOTFrs1;
    int intUpSpecOTHrs2;
    int intUpWOFSpecOTHrs2;
    int intUpHDSpecOTFrs2;
    int iEmployeeID;

    /// <summary>
    /// Loads the rows for the query-string filters into Session["OTEmployee"], which every later
    /// postback works on instead of querying again. Column visibility depends on comp-off mode and
    /// package.
    /// </summary>
    protected void OTEmployeeDetails()
    {

        // This local hides the page field of the same name, so the year settings never reach that
        // field.
        DataSet ds = new DataSet();

        // The active year supplies the default date range when the filter dates are left empty.
        ds = objYearSettingsEventData.GetActiveYearSettings();

        // Without an active year nothing is loaded and the grid stays as it was.
        if (ds.Tables[0].Rows.Count > 0)
        {
            string YearStartDate, YearEndDate;
            YearStartDate = Convert.ToString(ds.Tables[0].Rows[0]["FromDate"]);
            // The year bounds are used as returned. Only filter dates from the query string are
            // passed through DateConvertion.
            YearEndDate = Convert.ToString(ds.Tables[0].Rows[0]["ToDate"]);
            string EmpCode = Convert.ToString(Request.QueryString["EmpId"]);
            string EmpName = Convert.ToString(Request.QueryString["EmpName"]);
            // Convert.ToInt32 of a missing query value gives 0, so an absent EmpCategory or
            // EmpType is passed to the query as 0.
            int EmpCategory = Convert.ToInt32(Request.QueryString["EmpCategory"]);
            int EmpType = Convert.ToInt32(Request.QueryString["EmpType"]);
            string dateFormat = Convert.ToString(Session["MDateFormat"]);
            string FromDate = Convert.ToString(Request.QueryString["FromDate"]);
            string ToDate = Convert.ToString(Request.QueryString["ToDate"]);
            string SanctionType = Convert.ToString(Request.QueryString["SanctionType"]);
            string SwipeCard = Convert.ToString(Request.QueryString["SwipeCard"]);
            // OTStatus is set here and read by the Page_Load switch after this method returns, so
            // the buttons are hidden based on the filter that was queried.
            this.OTStatus = Convert.ToString(Request.QueryString["Status"]);

            // An empty filter date falls back to the active year boundary; given dates are
            // converted from the session date format.
            if (FromDate == string.Empty)
            {
                FromDate = YearStartDate;
            }
            else
            {
                FromDate = objCommon.DateConvertion(dateFormat, FromDate);
            }
            if (ToDate == string.Empty)
            {
                ToDate = YearEndDate;
            }
            else
            {
                ToDate = objCommon.DateConvertion(dateFormat, ToDate);
            }
            // The access filter comes from the selected level and the user's level rights in the
            // session, and is passed to the query as a string.
            string AccessLevel = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

            // One query receives the login employee, the date range, the code, name, category and
            // type filters, the user group, grade level, status, swipe card, selected level and
            // sanction type.
            dsOtEmployee = objOT.SelectOverTimeEmployee(Convert.ToInt32(Session["EmpAutoID"]), FromDate, ToDate, EmpCode, EmpName, AccessLevel, EmpCategory, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), this.OTStatus, SwipeCard, Convert.ToInt32(Session["parentLevelId"]), SanctionType);
            // This cached DataSet is the object that the checkbox handlers change in place and
            // that UpdatedEmployeeOTStatus strips of columns, so its state carries across
            // postbacks.
            Session["OTEmployee"] = dsOtEmployee;
            // Reads Tables[0] before the table-count check below, so an empty DataSet throws here.
            Session["TotalEmployees"] = dsOtEmployee.Tables[0].Rows.Count;

            if (dsOtEmployee.Tables.Count > 0)
            {
                if (dsOtEmployee.Tables[0].Rows.Count > 0)
                {
                    // The comp-off flag is taken from the first row and applies to the whole
                    // batch; it is used again when statuses are saved.
                    Session["isRequestCompOff"] = Convert.ToString(dsOtEmployee.Tables[0].Rows[0]["isRequestCompOff"]);
                    // The flag is stored as a string and converted back. For example, "1" hides
                    // the columns below and "0" leaves them shown.
                    if (Convert.ToInt32(Session["isRequestCompOff"]) == 1)
                    {
                       
                        // Comp-off mode hides the approved-hour and special-overtime columns 7 to
                        // 23, column 26, and the modified-hours legend.
                        grv_EmployeeOTSanction.Columns[7].Visible = false;
                        grv_EmployeeOTSanction.Columns[8].Visible = false;
                        grv_EmployeeOTSanction.Columns[9].Visible = false;
                        grv_EmployeeOTSanction.Columns[10].Visible = false;
                        grv_EmployeeOTSanction.Columns[11].Visible = false;
                        grv_EmployeeOTSanction.Columns[12].Visible = false;
                        grv_EmployeeOTSanction.Columns[13].Visible = false;
                        grv_EmployeeOTSanction.Columns[14].Visible = false;
                        grv_EmployeeOTSanction.Columns[15].Visible = false;
                        grv_EmployeeOTSanction.Columns[16].Visible = false;
                        grv_EmployeeOTSanction.Columns[17].Visible = false;
                        grv_EmployeeOTSanction.Columns[18].Visible = false;
                        grv_EmployeeOTSanction.Columns[19].Visible = false;
                        grv_EmployeeOTSanction.Columns[20].Visible = false;
                        grv_EmployeeOTSanction.Columns[21].Visible = false;
                        grv_EmployeeOTSanction.Columns[22].Visible = false;
                        grv_EmployeeOTSanction.Columns[23].Visible = false;
                        grv_EmployeeOTSanction.Columns[26].Visible = false;
                        lblle1.Visible = false;
                    }
                    // A missing packageID converts to an empty string here and so takes the
                    // redirect branch.
                    if (Convert.ToString(Session["packageID"]) != "")
                    {
                        // Packages above 156 hide columns 12 to 23; column 26 stays visible only
                        // for SuperAdmin on non-overtime sanctions.
                        if (Convert.ToInt32(Session["packageID"]) > 156)
                        {
                            grv_EmployeeOTSanction.Columns[12].Visible = false;
                            grv_EmployeeOTSanction.Columns[13].Visible = false;
                            grv_EmployeeOTSanction.Columns[14].Visible = false;
                            grv_EmployeeOTSanction.Columns[15].Visible = false;
                            grv_EmployeeOTSanction.Columns[16].Visible = false;
                            grv_EmployeeOTSanction.Columns[17].Visible = false;
                            grv_EmployeeOTSanction.Columns[18].Visible = false;
                            grv_EmployeeOTSanction.Columns[19].Visible = false;
                            grv_EmployeeOTSanction.Columns[20].Visible = false;
                            grv_EmployeeOTSanction.Columns[21].Visible = false;
                            grv_EmployeeOTSanction.Columns[22].Visible = false;
                            grv_EmployeeOTSanction.Columns[23].Visible = false;
                            // The sanction type is compared for exact equality here, while
                            // LoadStrings uses Contains on the same value.
                            if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" || SanctionType == "OverTime")
                            {
                                grv_EmployeeOTSanction.Columns[26].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        // An empty packageID sends the pop-up to the dashboard.
                        Response.Redirect("DashBoard.aspx");
                    }
                    // The bind comes after the column visibility changes, so hidden columns are
                    // left out of the rendered grid.
                    grv_EmployeeOTSanction.DataSource = dsOtEmployee;
                    grv_EmployeeOTSanction.DataBind();
                }
                else
                {
                    // An empty result is still bound, which clears any rows the grid held before.
                    grv_EmployeeOTSanction.DataSource = dsOtEmployee;
                    grv_EmployeeOTSanction.DataBind();

                    btn_Approved.Visible = false;
                    btn_Forwarded.Visible = false;
                    btn_Pending.Visible = false;
                    btn_Reject.Visible = false;
                    // An empty result hides every action button.
                    checkRecordExists = false;
                }
            }
            else
            {
                checkRecordExists = false;
            }

            if (checkRecordExists)
            {
                CheckBox checkStatus = new CheckBox();
                // This block runs only after a bind that produced rows, so the header row and its
                // checkall control exist.
                checkStatus = (CheckBox)grv_EmployeeOTSanction.HeaderRow.Cells[0].FindControl("checkall");

                // Restores the select-all box from the session so it survives rebinding.
                checkStatus.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
            }
        }
    }


    /// <summary>
    /// Sorts the cached session rows without a new query. The direction is toggled in
    /// grv_OTSanctionSorting; both sort keys must be set together or the concatenation throws.
    /// </summary>
    public void OTEmployeeSorting_bind()
    {
        DataSet dsAssignShift = new DataSet();
        // The cached DataSet is sorted in memory, so sorting never reaches the database and
        // reflects any changes already made to SelectedRecords.
        dsAssignShift = (DataSet)Session["OTEmployee"];

        if (this.ViewState["sort"] != null)
        {
            // A new DataView starts with no RowFilter, so rows filtered out of the default view by
            // the checkbox or button handlers still appear in the sorted grid.
            dv = new DataView(dsAssignShift.Tables[0]);
            dv.Sort = this.ViewState["sort"].ToString() + " " + this.ViewState["sort_direction"].ToString();
        }
        else
        {
            // The table's default view keeps whatever RowFilter a checkbox or button handler last
            // set on it.
            dv = dsAssignShift.Tables[0].DefaultView;
        }

        // Binding to the view keeps the grid's current page index and sorts within the cached
        // rows.
        grv_EmployeeOTSanction.DataSource = dv;
        grv_EmployeeOTSanction.DataBind();
    }

    private void LoadStrings(CultureInfo ci)
    {
        // Each button label is the resource text for its status, prefixed with two
        // non-breaking-space entities.
        this.btn_Pending.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Pending", ci);
        this.btn_Approved.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Approved", ci);
        this.btn_Forwarded.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Forwarded", ci);
        this.btn_Reject.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Reject", ci);
        // Header texts are localised unless the package is exactly 156.
        if (Convert.ToString(Session["packageID"]) != "")
        {
            if (Convert.ToString(Session["packageID"]) != "156")
            {
                // Headers keep their markup text when the package is exactly "156". Any other
                // value, and an empty package, gets the resource texts from FieldData.
                FieldData(ci);
            }
        }
        else
        {
            FieldData(ci);
        }
       
        // The legend text is set even in comp-off mode, where OTEmployeeDetails then hides the
        // label.
        this.lblle1.Text = rm.GetString("OT_Hours_Got_Modified", ci);
        // The title and column wording switch on whether SanctionType contains "OverTime"; a
        // missing SanctionType throws.
        if (Convert.ToString(Request.QueryString["SanctionType"]).Contains("OverTime"))
        {
            // lblheader is assigned only after FieldData has run. FieldData's title check
            // therefore sees the markup text on a first load and, on a postback, the previous
            // title restored from view state.
            this.lblheader.Text = rm.GetString("lblOVerTimeApproval", ci);
        }
        else
        {
            this.lblheader.Text = rm.GetString("lblCompOffApproval", ci);
        }
    }
    private void FieldData(CultureInfo ci)
    {
        // Header texts are set by column position, so these indices must follow the column order
        // in the markup. Columns 12 to 23 keep their markup headers.
        this.grv_EmployeeOTSanction.Columns[5].HeaderText = rm.GetString("Reports_Date", ci);
        this.grv_EmployeeOTSanction.Columns[2].HeaderText = rm.GetString("email_EmployeeId", ci);
        this.grv_EmployeeOTSanction.Columns[3].HeaderText = rm.GetString("email_EmployeeName", ci);
        this.grv_EmployeeOTSanction.Columns[4].HeaderText = rm.GetString("LevelDetails_LevelName", ci);
        this.grv_EmployeeOTSanction.Columns[6].HeaderText = rm.GetString("OTSanction_HoursOt", ci);
        this.grv_EmployeeOTSanction.Columns[7].HeaderText = rm.GetString("Approved_OTSanction", ci);
        this.grv_EmployeeOTSanction.Columns[8].HeaderText = rm.GetString("OTSanction_WeeklyoffOt", ci);
        this.grv_EmployeeOTSanction.Columns[9].HeaderText = rm.GetString("Approved_WeeklyOffOT", ci);
        this.grv_EmployeeOTSanction.Columns[10].HeaderText = rm.GetString("OTSanction_HolidayOt", ci);
        this.grv_EmployeeOTSanction.Columns[11].HeaderText = rm.GetString("Approved_HolidayOT", ci);
        this.grv_EmployeeOTSanction.Columns[24].HeaderText = rm.GetString("email_Status", ci);
        // Compares the localised title to an English literal, so the comp-off headers are used
        // only when the resource text is exactly "Comp Off Approval".
        if (lblheader.Text == "Comp Off Approval")
        {
            this.grv_EmployeeOTSanction.Columns[6].HeaderText = rm.GetString("lbl_ExtraWorkedHrs", ci);
            this.grv_EmployeeOTSanction.Columns[7].HeaderText = rm.GetString("lbl_ApprovedExtraWorkingHrs", ci);
            this.grv_EmployeeOTSanction.Columns[8].HeaderText = rm.GetString("lbl_WeeklyOffWorkedHrs", ci);
            this.grv_EmployeeOTSanction.Columns[9].HeaderText = rm.GetString("lbl_ApprovedWeeklyOffWorkedHrs", ci);
            this.grv_EmployeeOTSanction.Columns[10].HeaderText = rm.GetString("lbl_HolidayWorkedHrs", ci);
            this.grv_EmployeeOTSanction.Columns[11].HeaderText = rm.GetString("lbl_ApprovedWorkedHrs", ci);
        }
    }

    /// <summary>
    /// Writes the selected cached rows that fit the new status as XML and sends them with that
    /// status to objOT.UpdateEmployeeOTStatus. It is called only by the four buttons, after their
    /// guards have passed. The Status argument must be exactly "Forwarded", "Approved", "Rejected"
    /// or "Pending", because the filters below compare it literally.
    /// </summary>
    protected void UpdatedEmployeeOTStatus(string Status)
    {

        // xmlString is never filled and goes to the update as an empty first argument. The row XML
        // is passed as the fourth argument.
        string xmlString = string.Empty;
        string strOTMins = string.Empty;

        DataSet importdr = new DataSet();
        // This is the live session object, not a copy, so the column removals below change what
        // later handlers in the same session see.
        importdr = (DataSet)Session["OTEmployee"];

        // Removes display-only columns from the session DataSet itself, not a copy; a second call
        // in the same session would throw because the columns are already gone. The grid must be
        // rebound from a fresh query before this runs again.
        importdr.Tables[0].Columns.Remove("Employee_Code_Id");
        importdr.Tables[0].Columns.Remove("date");
        importdr.Tables[0].Columns.Remove("shift_id");
        importdr.Tables[0].Columns.Remove("HrsWork");
        importdr.Tables[0].Columns.Remove("HrsOT");
        importdr.Tables[0].Columns.Remove("OffOT");
        importdr.Tables[0].Columns.Remove("HolOT");
        importdr.Tables[0].Columns.Remove("Employee_FirstName");
        importdr.Tables[0].Columns.Remove("Level Name");
        importdr.Tables[0].Columns.Remove("OTMins");

        // Each filter combines the status rule with SelectedRecords=1, so rows the user did not
        // tick are never sent, whatever their status.
        if (Status == "Forwarded")
        {
            // Forwarding picks only selected rows still Pending; the Rejected clause never
            // excludes anything beyond what Pending already does.
            importdr.Tables[0].DefaultView.RowFilter = "OverTimeStatus='Pending' and OverTimeStatus<>'Rejected' and SelectedRecords=1";
        }

        if (Status == "Approved")
        {
            // Approval accepts selected rows that are Forwarded or Pending; rows already Approved
            // or Rejected are left out of the XML.
            importdr.Tables[0].DefaultView.RowFilter = "(OverTimeStatus='Forwarded' or OverTimeStatus='Pending') and OverTimeStatus<>'Rejected' and SelectedRecords=1";
        }

        if (Status == "Rejected")
        {
            // Rejection takes any selected row except Approved ones, so already Rejected rows are
            // sent again.
            importdr.Tables[0].DefaultView.RowFilter = "OverTimeStatus<>'Approved'  and SelectedRecords=1";
        }
        // The status column is dropped after the filter is set; the filter is applied when ToTable
        // runs on the next line, which must stay after this removal for the XML to omit status.
        importdr.Tables[0].Columns.Remove("OverTimeStatus");
        // For "Pending" no filter is set here, so the view keeps whatever RowFilter the button
        // handler last set ("SelectedRecords=1").
        DataTable dataTable = importdr.Tables[0].DefaultView.ToTable();
        // These removals act on the copy made by ToTable, so the cached table still holds
        // SelectedRecords and isRequestCompOff.
        dataTable.Columns.Remove("SelectedRecords");
        dataTable.Columns.Remove("isRequestCompOff");
        // In overtime mode the row key sent is Process_Rec_ID; ExtraTime_Id is only kept for
        // comp-off, where it also drives the e-mail loop below.
        if (Convert.ToInt32(Session["isRequestCompOff"]) == 0)
        {
            dataTable.Columns.Remove("ExtraTime_Id");
            importdr.Tables[0].Columns.Remove("Employee_Id");
        }
            // The XML is collected in memory and passed to the update as a single string.
            StringWriter sw = new StringWriter();
            // Fixed string passed as the SP identifier argument; the stored procedure receives it
            // unchanged on every call.
            String strSPId = "1/1/2011";
            // WriteXml uses this name as the element name for each row, so the stored procedure
            // reads rows as <Table> elements.
            dataTable.TableName = "Table";
            

            // A table produced by ToTable belongs to no DataSet, so WriteXml wraps the rows in a
            // DocumentElement root. Two selected rows give two <Table> elements under it. Columns
            // holding DBNull are left out of a row's element.
            dataTable.WriteXml(sw);
            // The update runs once for the whole batch, and the comp-off mails below follow only
            // after it returns.
            objOT.UpdateEmployeeOTStatus(xmlString, Status, strSPId, sw.ToString(), Convert.ToInt32(Session["isRequestCompOff"]));
           
        // Mail goes out only for comp-off requests, one per updated row; overtime status changes
        // send nothing.
        if (Convert.ToInt32(Session["isRequestCompOff"]) == 1)
        {
            // The loop reads the filtered copy, so mail goes only to the rows that were actually
            // sent. Each failure is caught inside SendMail and does not stop the loop.
            foreach (DataRow dr in dataTable.Rows)
            {
                SendMail(Convert.ToInt32(dr["ExtraTime_Id"]), Status);
            }
        }
    }
    /// <summary>
    /// Loads the comp-off record into ViewState, then the employee's addresses, and sends one
    /// notice. Any failure is shown through Message and does not stop the caller's loop over other
    /// rows.
    /// </summary>
    public void SendMail(int CompOffID, string status)
    {
        try
        {
            // Must run first: the employee ID and all the mail fields read below come from the
            // ViewState it fills.
            ViewDetails(CompOffID);

            // Getting the Reporting to email ID and Sanctioning email ID

            dsEmployeeDetails = objEmployeeEventData.GetEmployeeDetails(Convert.ToInt32(ViewState["iEmployeeID"]));
            if (dsEmployeeDetails.Tables.Count > 0)
            {
                if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                {
                    // Missing reporting or approver addresses leave the field null for this
                    // employee.
                    strEmailIdReportingTo = null;
                    strEmailIdSanctioningAuthority = null;
                    if (dsEmployeeDetails.Tables[0].Rows[0]["ReportingToEmailID"] != DBNull.Value)
                    {
                        strEmailIdReportingTo = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["ReportingToEmailID"]);
                    }
                    if (dsEmployeeDetails.Tables[0].Rows[0]["ApprovalAuthorityEmailID"] != DBNull.Value)
                    {
                        strEmailIdSanctioningAuthority = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["ApprovalAuthorityEmailID"]);
                    }
                    // The full name is the first and last names joined by one space, so an empty
                    // last name leaves a trailing space.
                    strEmpFirstName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
                    strEmpLastName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);
                    strEmployeeCodeId = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_Code_Id"]);
                    strEmployeeName = strEmpFirstName + " " + strEmpLastName;
                    strlevelName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["levelName"]);
                    strEmailID = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["EmailId"]);
                    // The dates, times, day type, worked hours and reason come from ViewState
                    // entries that ViewDetails set for this same CompOffID. The status and the
                    // fixed text "Sanction" are passed through unchanged.
                    blnCheckEmail = ObjEmailTrigger.SendMailCompOff(strEmailID, strEmailIdReportingTo, strEmailIdSanctioningAuthority, strEmployeeCodeId, strEmployeeName, Convert.ToString(this.ViewState["strAppDate"]), Convert.ToString(this.ViewState["strComDate"]), Convert.ToString(this.ViewState["CompIntime"]), Convert.ToString(this.ViewState["CompOuttime"]), Convert.ToString(this.ViewState["CompType"]), Convert.ToString(this.ViewState["CompWorkedHrs"]), Convert.ToString(this.ViewState["CompReason"]), status, strlevelName, "Sanction");
                }
            }
        }
        catch (Exception ex)
        {
            // The full exception text, stack trace included, is handed to Message.
            Message(ex.ToString());
        }
    }


    /// <summary>
    /// Reads the first row only; an ID with no record throws on Rows[0], which SendMail catches.
    /// </summary>
    public void ViewDetails(int CompoffID)
    {
        DataSet dsview = new DataSet();
        // The comp-off record is fetched by its ID. Only the first row's fields are copied into
        // ViewState.
        dsview = objEmployeeEventData.SelectCompensationDatabyid(CompoffID);
        iEmployeeID = Convert.ToInt32(dsview.Tables[0].Rows[0]["E_Employee_Id"]);
        // ViewState is serialized into the response, so after a batch it carries the values of the
        // last comp-off processed. The iEmployeeID field is set as well but lasts only for this
        // request.
        ViewState["iEmployeeID"] = iEmployeeID.ToString();
        ViewState["StatusOfApplication"] = dsview.Tables[0].Rows[0]["Comp_Status"].ToString();
        ViewState["Emp_Code_ID"] = dsview.Tables[0].Rows[0]["Employee_Id"].ToString();
        ViewState["strComDate"] = dsview.Tables[0].Rows[0]["FromDate"].ToString();
        ViewState["strAppDate"] = dsview.Tables[0].Rows[0]["ApplicationDate"].ToString();
        ViewState["CompType"] = dsview.Tables[0].Rows[0]["DayWorked"].ToString();
        ViewState["CompIntime"] = dsview.Tables[0].Rows[0]["InTime"].ToString();
        ViewState["CompOuttime"] = dsview.Tables[0].Rows[0]["OutTime"].ToString();
        ViewState["CompWorkedHrs"] = dsview.Tables[0].Rows[0]["WorkedHours"].ToString();
        // Comp_Status is stored under two keys, StatusOfApplication and CompStatus, and both hold
        // the same text.
        ViewState["CompStatus"] = dsview.Tables[0].Rows[0]["Comp_Status"].ToString();
        ViewState["CompReason"] = dsview.Tables[0].Rows[0]["Reason"].ToString();
    }

    #region System Messages

    public void GetEmptyText(Object sender, EventArgs e)
    {
        Label emptyDataLabel = (Label)sender;
        // The sender must be the Label control that raised the event. Its text becomes the
        // localised no-records message, using the rm and ci that Page_Load set.
        emptyDataLabel.Text = rm.GetString("Alert_Norecordsfound", ci);
    }

    #endregion

    /// <summary>
    /// Applies the header checkbox to every cached row, including rows on other grid pages, then
    /// rebinds so the row boxes match.
    /// </summary>
    protected void grv_CheckAll_CheckedChanged(object sender, EventArgs e)
    {
        // View state is turned on so the rebound rows keep their state across the next postback.
        grv_EmployeeOTSanction.EnableViewState = true;
        DataSet importdr = new DataSet();
        importdr = (DataSet)Session["OTEmployee"];

        // Every cached row is changed, including rows on other grid pages. A ticked header
        // therefore selects the whole result, not only the visible page.
        foreach (DataRow dr in importdr.Tables[0].Rows)
        {
            if (((System.Web.UI.WebControls.CheckBox)sender).Checked == true)
            {
                // The flags are assigned as strings, and the DataRow converts them to the column's
                // type, so "1" and "0" must be valid for that type.
                dr["SelectedRecords"] = "1";
            }
            else
            {
                dr["SelectedRecords"] = "0";
            }
        }

        Session["OTEmployee"] = importdr;
        grv_EmployeeOTSanction.DataSource = importdr;
        // Rebinding recreates the header row, so the new header checkbox must be set again from
        // the sender below.
        grv_EmployeeOTSanction.DataBind();

        CheckBox checkStatus = new CheckBox();
        checkStatus = (CheckBox)grv_EmployeeOTSanction.HeaderRow.Cells[0].FindControl("checkall");

        if (((System.Web.UI.WebControls.CheckBox)sender).Checked == true)
        {
            checkStatus.Checked = true;
        }
        else
        {
            checkStatus.Checked = false;
        }

        // Stored so that OTEmployeeDetails and the paging handler can restore the header box after
        // later rebinds.
        Session["SelectAllStatus"] = checkStatus.Checked;
    }

    protected void grv_OTSanction_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        grv_EmployeeOTSanction.EnableViewState = true;
        // The new index is set before binding, so the bind renders the requested page of the
        // cached rows.
        grv_EmployeeOTSanction.PageIndex = e.NewPageIndex;
        // Selections live in the cached rows, not in the grid, so rebinding from the session keeps
        // choices made on other pages.
        grv_EmployeeOTSanction.DataSource = ((DataSet)(Session["OTEmployee"]));
        grv_EmployeeOTSanction.DataBind();

        CheckBox checkStatus = new CheckBox();
        checkStatus = (CheckBox)grv_EmployeeOTSanction.HeaderRow.Cells[0].FindControl("checkall");

        // Convert.ToBoolean of a missing session value returns false, so the header box starts
        // unticked.
        checkStatus.Checked = Convert.ToBoolean(Session["SelectAllStatus"]);
    }

    /// <summary>
    /// Updates the SelectedRecords flag for the one row whose record ID matches, then sets
    /// select-all only when no cached row remains unselected.
    /// </summary>
    protected void grv_Check_CheckedChanged(object sender, EventArgs e)
    {
        Label lblProc_RecordId = new Label();
        // FindControl called on the checkbox searches its naming container, which is the grid row,
        // so this finds the ID label of the same row.
        lblProc_RecordId.Text = ((System.Web.UI.WebControls.Label)((System.Web.UI.WebControls.CheckBox)sender).FindControl("lblProc_RecordId")).Text.ToString();

        DataSet importdr = new DataSet();
        importdr = (DataSet)Session["OTEmployee"];

        // Builds the filter from the label text; a non-numeric ID makes Select throw.
        DataRow[] drr = importdr.Tables[0].Select("Process_Rec_ID = " + lblProc_RecordId.Text);
        // When no row matches, no flag changes, but the select-all state is still worked out again
        // below.
        if (drr.Length > 0)
        {
            if (((System.Web.UI.WebControls.CheckBox)sender).Checked == true)
            {
                drr[0]["SelectedRecords"] = "1";
            }
            else
            {
                drr[0]["SelectedRecords"] = "0";
            }
        }

        // This filter stays on the session table's default view until a later handler replaces it.
        importdr.Tables[0].DefaultView.RowFilter = "SelectedRecords=0";
        // This counts the unselected rows. For example, 5 cached rows with 4 ticked give 1, so
        // select-all is cleared; ticking the fifth gives 0 and sets it.
        int intCheckedRowCount = importdr.Tables[0].DefaultView.ToTable().Rows.Count;

        CheckBox checkStatus = new CheckBox();
        checkStatus = (CheckBox)grv_EmployeeOTSanction.HeaderRow.Cells[0].FindControl("checkall");

        if (intCheckedRowCount == 0)
        {
            checkStatus.Checked = true;
        }
        else
        {
            checkStatus.Checked = false;
        }

        Session["SelectAllStatus"] = checkStatus.Checked;

        // The same object is stored back, so the session holds the updated flags and the RowFilter
        // just set.
        Session["OTEmployee"] = importdr;
    }

    /// <summary>
    /// Marks modified hours red (#F00) when they differ from the computed value, otherwise dark
    /// (#333). It also translates the status label and formats the date. Null checks cover the edit
    /// row, where labels are replaced by text boxes.
    /// </summary>
    protected void grv_EmployeeOTSanction_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows are skipped, and the edit row is handled as a data row.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblOTStatus = (Label)e.Row.FindControl("lblOTStatus");

            Label lblHoursOT = (Label)e.Row.FindControl("lblHoursOT");
            Label lblWeeklyoffOT = (Label)e.Row.FindControl("lblWeeklyoffOT");
            Label lblHolidayOT = (Label)e.Row.FindControl("lblHolidayOT");

            Label lblModified_Spec_NormOTHrs1 = (Label)e.Row.FindControl("lblHoursOT1");
            Label lblModified_Spec_OffOTHrs1 = (Label)e.Row.FindControl("lblWeeklyoffOT1");
            Label lblModified_Spec_HolOTHrs1 = (Label)e.Row.FindControl("lblHoliday1");

            Label lblSPEC_NormOT1 = (Label)e.Row.FindControl("lblSPEC_NormOT1");
            Label lblModified_Spec_NormOTHrs1_1 = (Label)e.Row.FindControl("lblModified_Spec_NormOTHrs1");

            Label lblSPEC_NormOT2 = (Label)e.Row.FindControl("lblSPEC_NormOT2");
            Label lblModified_Spec_NormOTHrs2 = (Label)e.Row.FindControl("lblModified_Spec_NormOTHrs2");

            // The values are compared as text, not as times. For example, "02:00" against "2:00"
            // counts as different and shows red.
            if (lblModified_Spec_NormOTHrs1_1 != null)
            {
                if (lblSPEC_NormOT1.Text == lblModified_Spec_NormOTHrs1_1.Text)
                {
                    lblModified_Spec_NormOTHrs1_1.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_NormOTHrs1_1.Style.Add("color", "#F00");
                }
            }

            if (lblModified_Spec_NormOTHrs2 != null)
            {
                if (lblSPEC_NormOT2.Text == lblModified_Spec_NormOTHrs2.Text)
                {
                    lblModified_Spec_NormOTHrs2.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_NormOTHrs2.Style.Add("color", "#F00");
                }
            }

            Label lblSPEC_OffOT1 = (Label)e.Row.FindControl("lblSPEC_OffOT1");
            Label lblModified_Spec_OffOTHrs1_1 = (Label)e.Row.FindControl("lblModified_Spec_OffOTHrs1");

            Label lblSPEC_OffOT2 = (Label)e.Row.FindControl("lblSPEC_OffOT2");
            Label lblModified_Spec_OffOTHrs2 = (Label)e.Row.FindControl("lblModified_Spec_OffOTHrs2");

            if (lblModified_Spec_OffOTHrs1_1 != null)
            {
                if (lblSPEC_OffOT1.Text == lblModified_Spec_OffOTHrs1_1.Text)
                {
                    lblModified_Spec_OffOTHrs1_1.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_OffOTHrs1_1.Style.Add("color", "#F00");
                }
            }

            if (lblModified_Spec_OffOTHrs2 != null)
            {
                if (lblSPEC_OffOT2.Text == lblModified_Spec_OffOTHrs2.Text)
                {
                    lblModified_Spec_OffOTHrs2.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_OffOTHrs2.Style.Add("color", "#F00");
                }
            }

            Label lblSPEC_HOLOT1 = (Label)e.Row.FindControl("lblSPEC_HOLOT1");
            Label lblModified_Spec_HolOTHrs1_1 = (Label)e.Row.FindControl("lblModified_Spec_HolOTHrs1");

            Label lblSPEC_HOLOT2 = (Label)e.Row.FindControl("lblSPEC_HOLOT2");
            Label lblModified_Spec_HolOTHrs2 = (Label)e.Row.FindControl("lblModified_Spec_HolOTHrs2");

            if (lblModified_Spec_HolOTHrs1_1 != null)
            {
                if (lblSPEC_HOLOT1.Text == lblModified_Spec_HolOTHrs1_1.Text)
                {
                    lblModified_Spec_HolOTHrs1_1.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_HolOTHrs1_1.Style.Add("color", "#F00");
                }
            }

            if (lblModified_Spec_HolOTHrs2 != null)
            {
                if (lblSPEC_HOLOT2.Text == lblModified_Spec_HolOTHrs2.Text)
                {
                    lblModified_Spec_HolOTHrs2.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_HolOTHrs2.Style.Add("color", "#F00");
                }
            }

            // Whatever their variable names, these three labels hold the modified main, weekly-off
            // and holiday hours (lblHoursOT1, lblWeeklyoffOT1, lblHoliday1) and are compared with
            // lblHoursOT, lblWeeklyoffOT and lblHolidayOT.
            if (lblModified_Spec_NormOTHrs1 != null)
            {
                if (lblHoursOT.Text == lblModified_Spec_NormOTHrs1.Text)
                {
                    lblModified_Spec_NormOTHrs1.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_NormOTHrs1.Style.Add("color", "#F00");
                }
            }

            if (lblModified_Spec_OffOTHrs1 != null)
            {
                if (lblWeeklyoffOT.Text == lblModified_Spec_OffOTHrs1.Text)
                {
                    lblModified_Spec_OffOTHrs1.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_OffOTHrs1.Style.Add("color", "#F00");
                }
            }

            if (lblModified_Spec_HolOTHrs1 != null)
            {
                if (lblHolidayOT.Text == lblModified_Spec_HolOTHrs1.Text)
                {
                    lblModified_Spec_HolOTHrs1.Style.Add("color", "#333");
                }
                else
                {
                    lblModified_Spec_HolOTHrs1.Style.Add("color", "#F00");
                }
            }
            TextBox txtExpiryDate = (TextBox)e.Row.FindControl("txtExpiryDate");
            // The expiry box exists only in the edit row. It gets the form style and a date picker
            // that opens on mouse-over, using the session input date format and the box's client
            // ID.
            if (txtExpiryDate != null)
            {
                txtExpiryDate.CssClass = "form-control";
                txtExpiryDate.Attributes.Add("onmouseover", "javascript:return DynamicDatePicker('" + Convert.ToString(Session["IDateFormat"]) + "','" + txtExpiryDate.ClientID + "')");
            }
            if (lblOTStatus != null)
            {
                // The status text is replaced with its localised label, so code reading
                // lblOTStatus.Text later sees the English value only on rows bound in edit mode.
                switch (lblOTStatus.Text)
                {
                    case "Approved":
                        lblOTStatus.Text = rm.GetString("btn_Approved", ci);
                        break;
                    case "Forwarded":
                        lblOTStatus.Text = rm.GetString("btn_Forwarded", ci);
                        break;
                    case "Pending":
                        lblOTStatus.Text = rm.GetString("btn_Pending", ci);
                        break;
                    case "Rejected":
                        lblOTStatus.Text = rm.GetString("btn_Reject", ci);
                        break;
                    default:
                        break;
                }
            }
            // A table cell is not a naming container, so FindControl here searches the whole row,
            // and the cell index does not limit where the label is found.
            Label lblOTDate = (Label)e.Row.Cells[2].FindControl("lblOTDate");
            if (lblOTDate != null)
            {
                if (lblOTDate.Text != "")
                {
                    // Parses with the server culture and reformats with the session display
                    // format.
                    lblOTDate.Text = Convert.ToDateTime(lblOTDate.Text.ToString()).ToString(Session["MDateFormat"].ToString());
                }
            }
        }
    }

    public void grv_OTSanctionSorting(Object sender, GridViewSortEventArgs e)
    {
        // Setting sort twice is redundant; each click on any column flips the direction rather
        // than starting a new column ascending.
        this.ViewState["sort"] = e.SortExpression;

        this.ViewState["sort"] = e.SortExpression;

        // The direction flips on every click, whatever column is clicked. The first click gives
        // Asc, the second Desc and the third Asc again.
        if (this.ViewState["sort_direction"] == null)
        {
            this.ViewState["sort_direction"] = "Asc";
        }
        else if (this.ViewState["sort_direction"].ToString() == "Asc")
        {
            this.ViewState["sort_direction"] = "Desc";
        }
        else
        {
            this.ViewState["sort_direction"] = "Asc";
        }
        // Sorting rebinds from the cached rows and leaves the edit index and page index as they
        // are.
        OTEmployeeSorting_bind();
    }
    protected void grv_EmployeeOTSanction_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // -1 leaves edit mode, and the bind brings back the read-only row from the cached data,
        // dropping anything typed.
        grv_EmployeeOTSanction.EditIndex = -1;
        grv_EmployeeOTSanction.DataSource = ((DataSet)(Session["OTEmployee"]));
        grv_EmployeeOTSanction.DataBind();

        // Any value other than "True" means not editing; the status buttons check only for "True".
        this.ViewState["EditMode"] = "Fales";
    }
    
    /// <summary>
    /// Approved rows can be edited only by SuperAdmin; others get an alert and the row leaves edit
    /// mode. Fields are disabled when both the entered and computed values are "00:00", since there
    /// is nothing to correct.
    /// </summary>
    protected void grv_EmployeeOTSanction_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // The edit index must be set and the grid bound before the row's edit-template text boxes
        // can be found, which is why the bind comes first.
        grv_EmployeeOTSanction.EditIndex = e.NewEditIndex;
        grv_EmployeeOTSanction.DataSource = ((DataSet)(Session["OTEmployee"]));
        grv_EmployeeOTSanction.DataBind();

        // e.NewEditIndex is the row's position on the current grid page, so Rows[...] holds the
        // newly bound edit row.
        TextBox txtHoursOT = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtHoursOT");
        TextBox txtWeeklyoffOT = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtWeeklyoffOT");
        TextBox txtHolidayOT = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtHolidayOT");

        TextBox txtModified_Spec_NormOTHrs1 = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtModified_Spec_NormOTHrs1");
        TextBox txtModified_Spec_NormOTHrs2 = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtModified_Spec_NormOTHrs2");

        TextBox txtModified_Spec_OffOTHrs1 = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtModified_Spec_OffOTHrs1");
        TextBox txtModified_Spec_OffOTHrs2 = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtModified_Spec_OffOTHrs2");

        TextBox txtModified_Spec_HolOTHrs1 = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtModified_Spec_HolOTHrs1");
        TextBox txtModified_Spec_HolOTHrs2 = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtModified_Spec_HolOTHrs2");

        Label lblSPEC_NormOT1 = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblSPEC_NormOT1");
        Label lblSPEC_NormOT2 = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblSPEC_NormOT2");

        Label lblSPEC_OffOT1 = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblSPEC_OffOT1");
        Label lblSPEC_OffOT2 = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblSPEC_OffOT2");

        Label lblSPEC_HOLOT1 = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblSPEC_HOLOT1");
        Label lblSPEC_HOLOT2 = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblSPEC_HOLOT2");
        Label lblHoursOT = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblHoursOT");
        Label lblWeeklyoffOT = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblWeeklyoffOT");
        Label lblHolidayOT = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblHolidayOT");
        Label lblOTStatus = (Label)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("lblOTStatus");
        TextBox txtExpiryDate = (TextBox)grv_EmployeeOTSanction.Rows[e.NewEditIndex].FindControl("txtExpiryDate");
        // A Pending row, for example, is editable by any user, while an Approved row is editable
        // only by the SuperAdmin group. Every other case goes to the alert branch.
        if (lblOTStatus.Text != "Approved" || Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
        {
            // The expiry date box is hidden unless the row is Approved, matching the rule in
            // RowUpdating that only approved rows carry an expiry date.
            if (lblOTStatus.Text != "Approved" && txtExpiryDate != null)
            {
                txtExpiryDate.Style.Add("display", "none");
            }
            // Each box is disabled only when both its own text and the computed label are exactly
            // "00:00". "0:00" or an empty string leaves it enabled.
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
            if (txtWeeklyoffOT.Text == "00:00" && lblWeeklyoffOT.Text == "00:00")
            {
                txtWeeklyoffOT.Enabled = false;
                txtWeeklyoffOT.Style.Add("background-color", "#D3DBE7");
            }
            else
            {
                txtWeeklyoffOT.Enabled = true;
                txtWeeklyoffOT.Style.Add("background-color", "#FFF");
            }
            if (txtHolidayOT.Text == "00:00" && lblHolidayOT.Text == "00:00")
            {
                txtHolidayOT.Enabled = false;
                txtHolidayOT.Style.Add("background-color", "#D3DBE7");
            }
            else
            {
                txtHolidayOT.Enabled = true;
                txtHolidayOT.Style.Add("background-color", "#FFF");
            }
            if (txtModified_Spec_NormOTHrs1.Text == "00:00" && lblSPEC_NormOT1.Text == "00:00")
            {
                txtModified_Spec_NormOTHrs1.Enabled = false;
                txtModified_Spec_NormOTHrs1.Style.Add("background-color", "#D3DBE7");
            }
            else
            {
                txtModified_Spec_NormOTHrs1.Enabled = true;
                txtModified_Spec_NormOTHrs1.Style.Add("background-color", "#FFF");
            }
            if (txtModified_Spec_NormOTHrs2.Text == "00:00" && lblSPEC_NormOT2.Text == "00:00")
            {
                txtModified_Spec_NormOTHrs2.Enabled = false;
                txtModified_Spec_NormOTHrs2.Style.Add("background-color", "#D3DBE7");
            }
            else
            {
                txtModified_Spec_NormOTHrs2.Enabled = true;
                txtModified_Spec_NormOTHrs2.Style.Add("background-color", "#FFF");
            }
            if (txtModified_Spec_OffOTHrs1.Text == "00:00" && lblSPEC_OffOT1.Text == "00:00")
            {
                txtModified_Spec_OffOTHrs1.Enabled = false;
                txtModified_Spec_OffOTHrs1.Style.Add("background-color", "#D3DBE7");
            }
            else
            {
                txtModified_Spec_OffOTHrs1.Enabled = true;
                txtModified_Spec_OffOTHrs1.Style.Add("background-color", "#FFF");
            }
            if (txtModified_Spec_OffOTHrs2.Text == "00:00" && lblSPEC_OffOT2.Text == "00:00")
            {
                txtModified_Spec_OffOTHrs2.Enabled = false;
                txtModified_Spec_OffOTHrs2.Style.Add("background-color", "#D3DBE7");
            }
            else
            {
                txtModified_Spec_OffOTHrs2.Enabled = true;
                txtModified_Spec_OffOTHrs2.Style.Add("background-color", "#FFF");
            }
            if (txtModified_Spec_HolOTHrs1.Text == "00:00" && lblSPEC_HOLOT1.Text == "00:00")
            {
                txtModified_Spec_HolOTHrs1.Enabled = false;
                txtModified_Spec_HolOTHrs1.Style.Add("background-color", "#D3DBE7");
            }
            else
            {
                txtModified_Spec_HolOTHrs1.Enabled = true;
                txtModified_Spec_HolOTHrs1.Style.Add("background-color", "#FFF");
            }
            if (txtModified_Spec_HolOTHrs2.Text == "00:00" && lblSPEC_HOLOT2.Text == "00:00")
            {
                txtModified_Spec_HolOTHrs2.Enabled = false;
                txtModified_Spec_HolOTHrs2.Style.Add("background-color", "#D3DBE7");
            }
            else
            {
                txtModified_Spec_HolOTHrs2.Enabled = true;
                txtModified_Spec_HolOTHrs2.Style.Add("background-color", "#FFF");
            }
        }
        else
        {
            string strMessage = "<script language=\"javascript\">";
            strMessage += "alert('" + rm.GetString("OT_Approved", ci) + "');";
            strMessage += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage);
            // The row leaves edit mode, and the return skips the EditMode flag below, so the
            // status buttons are not blocked.
            grv_EmployeeOTSanction.EditIndex = -1;
            grv_EmployeeOTSanction.DataSource = ((DataSet)(Session["OTEmployee"]));
            grv_EmployeeOTSanction.DataBind();
            return;
        }
        // The four status buttons refuse to act while this is "True". Cancelling or saving the row
        // sets it to another value.
        this.ViewState["EditMode"] = "True";
    }
    
    /// <summary>
    /// Validates and saves one edited row. The checks run in order: expiry date against status, no
    /// empty hour box, strict "HH:MM" format, then each corrected value not above its computed
    /// value. Totals are in minutes, e.g. "02:30" becomes 2*60+30 = 150.
    /// </summary>
    protected void grv_EmployeeOTSanction_RowUpdating(Object sender, GridViewUpdateEventArgs e)
    {
        
        // The record ID comes from the row label and must be numeric, or Convert.ToInt32 throws
        // before any checks run.
        int process_rec_id = Convert.ToInt32(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblProc_RecordId")).Text);

        string txtHoursOT = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHoursOT")).Text);
        string txtWeeklyoffOT = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtWeeklyoffOT")).Text);
        string txtHolidayOT = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHolidayOT")).Text);

        // The labels hold the computed hours shown beside the edit boxes. These are the upper
        // limits the corrected values are checked against below.
        string lblHoursOT = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblHoursOT")).Text);
        string lblWeeklyoffOT = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblWeeklyoffOT")).Text);
        string lblHolidayOT = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblHolidayOT")).Text);

        string txtModified_Spec_NormOTHrs1 = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_NormOTHrs1")).Text);
        string txtModified_Spec_NormOTHrs2 = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_NormOTHrs2")).Text);

        string txtModified_Spec_OffOTHrs1 = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_OffOTHrs1")).Text);
        string txtModified_Spec_OffOTHrs2 = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_OffOTHrs2")).Text);

        string txtModified_Spec_HolOTHrs1 = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_HolOTHrs1")).Text);
        string txtModified_Spec_HolOTHrs2 = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_HolOTHrs2")).Text);

        string lblSPEC_NormOT1 = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblSPEC_NormOT1")).Text);
        string lblSPEC_NormOT2 = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblSPEC_NormOT2")).Text);

        string lblSPEC_OffOT1 = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblSPEC_OffOT1")).Text);
        string lblSPEC_OffOT2 = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblSPEC_OffOT2")).Text);

        string lblSPEC_HOLOT1 = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblSPEC_HOLOT1")).Text);
        string lblSPEC_HOLOT2 = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblSPEC_HOLOT2")).Text);
        // This stays empty when the row has no expiry box, and the empty string is then passed to
        // DateConvertion further down.
        string txtExpiryDateStr = "";
        TextBox txtExpiryDate = (TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtExpiryDate");
        if (txtExpiryDate != null)
        {
            Label lblOTStatus = (Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblOTStatus");
            txtExpiryDateStr = Convert.ToString(((TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtExpiryDate")).Text);
            if (lblOTStatus != null)
            {
                // The status is compared with the English word, so the rule depends on the label
                // holding untranslated text in the edit row.
                if (Convert.ToString(lblOTStatus.Text) == "Approved")
                {
                    // Approved rows need an expiry date; pending and forwarded rows must leave it
                    // empty.
                    if (txtExpiryDateStr == "")
                    {
                        string Message = "<script language=\"javascript\">";
                        // These two expiry alerts are fixed English text rather than resource
                        // strings.
                        Message += "alert('Expiry Date should not be empty for approved overtime');";
                        Message += "</script>";
                        this.Page.RegisterStartupScript("alert", Message);
                        ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtExpiryDate")).Focus();
                        return;
                    }
                }
                else
                {
                    if (txtExpiryDateStr != "")
                    {
                        string Message1 = "<script language=\"javascript\">";
                        Message1 += "alert('Expiry Date should be empty for pending / forwarded overtime');";
                        Message1 += "</script>";
                        this.Page.RegisterStartupScript("alert", Message1);
                        ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHoursOT")).Focus();
                        return;
                    }
                }
            }
        }

        // The single "|" is a non-short-circuit OR with the same result here.
        if (txtHoursOT == "" || txtWeeklyoffOT == "" || txtHolidayOT == "" || txtModified_Spec_NormOTHrs1 == "" | txtModified_Spec_NormOTHrs2 == "" || txtModified_Spec_OffOTHrs1 == "" || txtModified_Spec_OffOTHrs2 == "" || txtModified_Spec_HolOTHrs1 == "" || txtModified_Spec_HolOTHrs2 == "")
        {
            string Message = "<script language=\"javascript\">";
            Message += "alert('Enter OT Hours');";
            Message += "</script>";
            // The alert is registered before the empty box is found, so any of the returns below
            // shows the same message.
            this.Page.RegisterStartupScript("alert", Message);

            // Only the first empty box gets focus and the method returns; if all are filled after
            // all, it carries on.
            if (txtHoursOT == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHoursOT")).Focus();
                return;
            }
            if (txtWeeklyoffOT == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtWeeklyoffOT")).Focus();
                return;
            }
            if (txtHolidayOT == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHolidayOT")).Focus();
                return;
            }

            if (txtModified_Spec_NormOTHrs1 == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_NormOTHrs1")).Focus();
                return;
            }
            if (txtModified_Spec_NormOTHrs2 == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_NormOTHrs2")).Focus();
                return;
            }
            if (txtModified_Spec_OffOTHrs1 == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_OffOTHrs1")).Focus();
                return;
            }
            if (txtModified_Spec_OffOTHrs2 == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_OffOTHrs2")).Focus();
                return;
            }
            if (txtModified_Spec_HolOTHrs1 == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_HolOTHrs1")).Focus();
                return;
            }
            if (txtModified_Spec_HolOTHrs2 == "")
            {
                ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_HolOTHrs2")).Focus();
                return;
            }
        }

        string[] spliUpdatedOTHrs = txtHoursOT.Split(':');
        // Requires exactly two digits on both sides, so "2:30" and "100:00" are rejected. The
        // inner length checks always hold once this test passes. Non-digits such as "ab:cd" pass
        // the length test and throw in Convert.
        if (spliUpdatedOTHrs.Length == 2 && spliUpdatedOTHrs[0].Length == 2 && spliUpdatedOTHrs[1].Length == 2)
        {
            // Minutes are collected into page fields: the hours go in with "=", then the minutes
            // are added. For example, "01:45" gives 60 + 45 = 105.
            if (spliUpdatedOTHrs[0].Length == 2)
            {
                intUpOTHrs = Convert.ToInt32(spliUpdatedOTHrs[0]) * 60;
            }
            if (spliUpdatedOTHrs[1].Length == 2)
            {
                intUpOTHrs += Convert.ToInt32(spliUpdatedOTHrs[1]);
            }
        }
        else
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('" + rm.GetString("Alert_OTHoursIncorrect", ci) + "');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHoursOT")).Focus();
            return;
        }

        // Computed values are split without a format check; a value not split in two keeps the
        // field's value from earlier in the request (0 on a fresh postback).
        string[] spliOTHrs = lblHoursOT.Split(':');
        // For example, a computed "12:30" gives 12*60 + 30 = 750.
        if (spliOTHrs.Length == 2)
        {
            intOTHrs = Convert.ToInt32(spliOTHrs[0]) * 60;
            intOTHrs += Convert.ToInt32(spliOTHrs[1]);
        }

        // The weekly-off value follows the same two-digit rule but uses its own resource message
        // and focus target.
        string[] spliWOFUpdatedOTHrs = txtWeeklyoffOT.Split(':');
        if (spliWOFUpdatedOTHrs.Length == 2 && spliWOFUpdatedOTHrs[0].Length == 2 && spliWOFUpdatedOTHrs[1].Length == 2)
        {
            if (spliWOFUpdatedOTHrs[0].Length == 2)
            {
                intUpWOFOTHrs = Convert.ToInt32(spliWOFUpdatedOTHrs[0]) * 60;
            }
            if (spliWOFUpdatedOTHrs[1].Length == 2)
            {
                intUpWOFOTHrs += Convert.ToInt32(spliWOFUpdatedOTHrs[1]);
            }
        }
        else
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('" + rm.GetString("Alert_WOOTHoursIncorrect", ci) + "');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtWeeklyoffOT")).Focus();
            return;
        }

        string[] spliWOFOTHrs = lblWeeklyoffOT.Split(':');
        if (spliWOFOTHrs.Length == 2)
        {
            intWOFOTHrs = Convert.ToInt32(spliWOFOTHrs[0]) * 60;
            intWOFOTHrs += Convert.ToInt32(spliWOFOTHrs[1]);
        }

        // Holiday hours use the same format rule, with the holiday resource message.
        string[] spliHDUpdatedOTHrs = txtHolidayOT.Split(':');
        if (spliHDUpdatedOTHrs.Length == 2 && spliHDUpdatedOTHrs[0].Length == 2 && spliHDUpdatedOTHrs[1].Length == 2)
        {
            if (spliHDUpdatedOTHrs[0].Length == 2)
            {
                intUpHDOTFrs = Convert.ToInt32(spliHDUpdatedOTHrs[0]) * 60;
            }
            if (spliHDUpdatedOTHrs[1].Length == 2)
            {
                intUpHDOTFrs += Convert.ToInt32(spliHDUpdatedOTHrs[1]);
            }
        }
        else
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('" + rm.GetString("Alert_HDOTHoursIncorrect", ci) + "');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHolidayOT")).Focus();
            return;
        }

        string[] spliHDOTHrs = lblHolidayOT.Split(':');
        if (spliHDOTHrs.Length == 2)
        {
            intHDOTFrs = Convert.ToInt32(spliHDOTHrs[0]) * 60;
            intHDOTFrs += Convert.ToInt32(spliHDOTHrs[1]);
        }

        string[] spliSpecUpdatedOTHrs1 = txtModified_Spec_NormOTHrs1.Split(':');
        if (spliSpecUpdatedOTHrs1.Length == 2 && spliSpecUpdatedOTHrs1[0].Length == 2 && spliSpecUpdatedOTHrs1[1].Length == 2)
        {
            if (spliSpecUpdatedOTHrs1[0].Length == 2)
            {
                intUpSpecOTHrs1 = Convert.ToInt32(spliSpecUpdatedOTHrs1[0]) * 60;
            }
            if (spliSpecUpdatedOTHrs1[1].Length == 2)
            {
                intUpSpecOTHrs1 += Convert.ToInt32(spliSpecUpdatedOTHrs1[1]);
            }
        }
        else
        {
            // The six special-overtime boxes share one fixed English alert instead of resource
            // texts.
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime hours');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_NormOTHrs1")).Focus();
            return;
        }

        string[] spliSpecOTHrs1 = lblSPEC_NormOT1.Split(':');
        if (spliSpecOTHrs1.Length == 2)
        {
            intSpecOTHrs1 = Convert.ToInt32(spliSpecOTHrs1[0]) * 60;
            intSpecOTHrs1 += Convert.ToInt32(spliSpecOTHrs1[1]);
        }

        string[] spliSpecUpdatedOTHrs2 = txtModified_Spec_NormOTHrs2.Split(':');
        if (spliSpecUpdatedOTHrs2.Length == 2 && spliSpecUpdatedOTHrs2[0].Length == 2 && spliSpecUpdatedOTHrs2[1].Length == 2)
        {
            if (spliSpecUpdatedOTHrs2[0].Length == 2)
            {
                intUpSpecOTHrs2 = Convert.ToInt32(spliSpecUpdatedOTHrs2[0]) * 60;
            }
            if (spliSpecUpdatedOTHrs2[1].Length == 2)
            {
                intUpSpecOTHrs2 += Convert.ToInt32(spliSpecUpdatedOTHrs2[1]);
            }
        }
        else
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime hours');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_NormOTHrs2")).Focus();
            return;
        }

        string[] spliSpecOTHrs2 = lblSPEC_NormOT2.Split(':');
        if (spliSpecOTHrs2.Length == 2)
        {
            intSpecOTHrs2 = Convert.ToInt32(spliSpecOTHrs2[0]) * 60;
            intSpecOTHrs2 += Convert.ToInt32(spliSpecOTHrs2[1]);
        }

        string[] spliWOFSpecUpdatedOTHrs1 = txtModified_Spec_OffOTHrs1.Split(':');
        if (spliWOFSpecUpdatedOTHrs1.Length == 2 && spliWOFSpecUpdatedOTHrs1[0].Length == 2 && spliWOFSpecUpdatedOTHrs1[1].Length == 2)
        {
            if (spliWOFSpecUpdatedOTHrs1[0].Length == 2)
            {
                intUpWOFSpecOTHrs1 = Convert.ToInt32(spliWOFSpecUpdatedOTHrs1[0]) * 60;
            }
            if (spliWOFSpecUpdatedOTHrs1[1].Length == 2)
            {
                intUpWOFSpecOTHrs1 += Convert.ToInt32(spliWOFSpecUpdatedOTHrs1[1]);
            }
        }
        else
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime hours');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_OffOTHrs1")).Focus();
            return;
        }

        string[] spliWOFSpecOTHrs1 = lblSPEC_OffOT1.Split(':');
        if (spliWOFSpecOTHrs1.Length == 2)
        {
            intWOFSpecOTHrs1 = Convert.ToInt32(spliWOFSpecOTHrs1[0]) * 60;
            intWOFSpecOTHrs1 += Convert.ToInt32(spliWOFSpecOTHrs1[1]);
        }

        string[] spliWOFSpecUpdatedOTHrs2 = txtModified_Spec_OffOTHrs2.Split(':');
        if (spliWOFSpecUpdatedOTHrs2.Length == 2 && spliWOFSpecUpdatedOTHrs2[0].Length == 2 && spliWOFSpecUpdatedOTHrs2[1].Length == 2)
        {
            if (spliWOFSpecUpdatedOTHrs2[0].Length == 2)
            {
                intUpWOFSpecOTHrs2 = Convert.ToInt32(spliWOFSpecUpdatedOTHrs2[0]) * 60;
            }
            if (spliWOFSpecUpdatedOTHrs2[1].Length == 2)
            {
                intUpWOFSpecOTHrs2 += Convert.ToInt32(spliWOFSpecUpdatedOTHrs2[1]);
            }
        }
        else
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime hours');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_OffOTHrs2")).Focus();
            return;
        }

        string[] spliWOFSpecOTHrs2 = lblSPEC_OffOT2.Split(':');
        if (spliWOFSpecOTHrs2.Length == 2)
        {
            intWOFSpecOTHrs2 = Convert.ToInt32(spliWOFSpecOTHrs2[0]) * 60;
            intWOFSpecOTHrs2 += Convert.ToInt32(spliWOFSpecOTHrs2[1]);
        }

        string[] spliHDSpecUpdatedOTHrs1 = txtModified_Spec_HolOTHrs1.Split(':');
        if (spliHDSpecUpdatedOTHrs1.Length == 2 && spliHDSpecUpdatedOTHrs1[0].Length == 2 && spliHDSpecUpdatedOTHrs1[1].Length == 2)
        {
            if (spliHDSpecUpdatedOTHrs1[0].Length == 2)
            {
                intUpHDSpecOTFrs1 = Convert.ToInt32(spliHDSpecUpdatedOTHrs1[0]) * 60;
            }
            if (spliHDSpecUpdatedOTHrs1[1].Length == 2)
            {
                intUpHDSpecOTFrs1 += Convert.ToInt32(spliHDSpecUpdatedOTHrs1[1]);
            }
        }
        else
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime hours');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_HolOTHrs1")).Focus();
            return;
        }

        string[] spliHDSpecOTHrs1 = lblSPEC_HOLOT1.Split(':');
        if (spliHDSpecOTHrs1.Length == 2)
        {
            intHDSpecOTFrs1 = Convert.ToInt32(spliHDSpecOTHrs1[0]) * 60;
            intHDSpecOTFrs1 += Convert.ToInt32(spliHDSpecOTHrs1[1]);
        }

        string[] spliHDSpecUpdatedOTHrs2 = txtModified_Spec_HolOTHrs2.Split(':');
        if (spliHDSpecUpdatedOTHrs2.Length == 2 && spliHDSpecUpdatedOTHrs2[0].Length == 2 && spliHDSpecUpdatedOTHrs2[1].Length == 2)
        {
            if (spliHDSpecUpdatedOTHrs2[0].Length == 2)
            {
                intUpHDSpecOTFrs2 = Convert.ToInt32(spliHDSpecUpdatedOTHrs2[0]) * 60;
            }
            if (spliHDSpecUpdatedOTHrs2[1].Length == 2)
            {
                intUpHDSpecOTFrs2 += Convert.ToInt32(spliHDSpecUpdatedOTHrs2[1]);
            }
        }
        else
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime hours');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtModified_Spec_HolOTHrs2")).Focus();
            return;
        }

        string[] spliHDSpecOTFrs2 = lblSPEC_HOLOT2.Split(':');
        if (spliHDSpecOTFrs2.Length == 2)
        {
            intHDSpecOTFrs2 = Convert.ToInt32(spliHDSpecOTFrs2[0]) * 60;
            intHDSpecOTFrs2 += Convert.ToInt32(spliHDSpecOTFrs2[1]);
        }

        // A correction may lower the hours but never raise them above what was computed.
        if (intOTHrs < intUpOTHrs)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('" + rm.GetString("Alert_OTHours", ci) + "');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHoursOT")).Focus();
            return;
        }

        // For example, a computed weekly-off value of "02:00" (120) with "02:30" entered (150) is
        // refused, while an equal value passes.
        if (intWOFOTHrs < intUpWOFOTHrs)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('" + rm.GetString("Alert_WeekOffOTHours", ci) + "');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtWeeklyoffOT")).Focus();
            return;
        }

        if (intHDOTFrs < intUpHDOTFrs)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('" + rm.GetString("Alert_HolidayOTHours", ci) + "');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            ((System.Web.UI.WebControls.TextBox)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("txtHolidayOT")).Focus();
            return;
        }

        // The special-overtime limit checks register an alert but set no focus, so the user is not
        // told which box failed.
        if (intSpecOTHrs1 < intUpSpecOTHrs1)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            return;
        }

        if (intSpecOTHrs2 < intUpSpecOTHrs2)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            return;
        }

        if (intWOFSpecOTHrs1 < intUpWOFSpecOTHrs1)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            return;
        }

        if (intWOFSpecOTHrs2 < intUpWOFSpecOTHrs2)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            return;
        }

        if (intHDSpecOTFrs1 < intUpHDSpecOTFrs1)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            return;
        }

        if (intHDSpecOTFrs2 < intUpHDSpecOTFrs2)
        {
            string strErrmsg = "<script language=\"javascript\">";
            strErrmsg += "alert('Enter valid Overtime');";
            strErrmsg += "</script>";
            this.Page.RegisterStartupScript("alert", strErrmsg);
            return;
        }

        string Emp_Code_ID = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblEmployeeCodeId")).Text);
        // The date is the label text as rendered, which RowDataBound has already reformatted with
        // the session display format when it was not empty.
        string dtDate = Convert.ToString(((Label)grv_EmployeeOTSanction.Rows[e.RowIndex].FindControl("lblOTDate")).Text);

        string txtExpiryDateNew = "";

        // Converts to the storage format even when empty, as it is for non-approved rows.
        txtExpiryDateNew = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), txtExpiryDateStr);

       
        // Nothing is saved without an employee code and a date, but the grid is still reloaded
        // below.
        if (Emp_Code_ID != "" && dtDate != "")
        {
            // The call gets computed minutes and text for the three main kinds, their corrected
            // minutes and text, the record ID, employee code and date, then the six corrected
            // special values in minutes and text, the login employee and the expiry date.
            obj.UpdateOvertimeHours(intOTHrs, intWOFOTHrs, intHDOTFrs, lblHoursOT, lblWeeklyoffOT, lblHolidayOT, intUpOTHrs, intUpWOFOTHrs, intUpHDOTFrs, txtHoursOT, txtWeeklyoffOT, txtHolidayOT, process_rec_id, Emp_Code_ID, dtDate, intUpSpecOTHrs1, intUpSpecOTHrs2, intUpWOFSpecOTHrs1, intUpWOFSpecOTHrs2, intUpHDSpecOTFrs1, intUpHDSpecOTFrs2, txtModified_Spec_NormOTHrs1, txtModified_Spec_NormOTHrs2, txtModified_Spec_OffOTHrs1, txtModified_Spec_OffOTHrs2, txtModified_Spec_HolOTHrs1, txtModified_Spec_HolOTHrs2, Convert.ToInt64(Session["EmpAutoID"]), txtExpiryDateNew);
        }

        // Reloads from the database, so the cached session data matches what was saved before the
        // grid leaves edit mode.
        OTEmployeeDetails();
        // OTEmployeeDetails replaces the cached DataSet, so SelectedRecords flags now come from
        // the new query rather than from earlier clicks.
        grv_EmployeeOTSanction.EditIndex = -1;
        grv_EmployeeOTSanction.DataSource = ((DataSet)(Session["OTEmployee"]));
        grv_EmployeeOTSanction.DataBind();

        // Any value other than "True" lets the status buttons act again.
        this.ViewState["EditMode"] = "Fales";
    }

    /// <summary>
    /// Refuses to act while a row is being edited, when nothing is selected, or when any selected
    /// row is already Approved or Rejected. Otherwise it saves and reloads the parent page.
    /// </summary>
    protected void btn_Approved_Click(object sender, EventArgs e)
    {
        // RowEditing sets "True", and only cancelling or a completed update clears it.
        if (Convert.ToString(this.ViewState["EditMode"]) == "True")
        {
            string strMessage1 = "<script language=\"javascript\">";
            strMessage1 += "alert('" + rm.GetString("Alert_UpdatetheOThoursandthenproceedwithapprovals", ci) + "');";
            strMessage1 += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage1);

            return;
        }

        DataSet importdr = new DataSet();
        importdr = (DataSet)Session["OTEmployee"];

        // The filter is set on the shared default view of the cached table, and it stays there
        // after this handler ends.
        importdr.Tables[0].DefaultView.RowFilter = "SelectedRecords=1";
        int intCount = importdr.Tables[0].DefaultView.ToTable().Rows.Count;

        if (intCount == 0)
        {
            string strMessage1 = "<script language=\"javascript\">";
            strMessage1 += "alert('" + rm.GetString("Alert_SelectAnyRecord", ci) + "');";
            strMessage1 += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage1);

            return;
        }

        // For example, 3 selected rows with one already Approved give a count of 1, so nothing is
        // saved. Forwarded rows pass this guard.
        importdr.Tables[0].DefaultView.RowFilter = "(OverTimeStatus='Approved' or OverTimeStatus='Rejected') and SelectedRecords=1";
        int intApprovedRowCount = importdr.Tables[0].DefaultView.ToTable().Rows.Count;

        if (intApprovedRowCount != 0)
        {
            string strMessage = "<script language=\"javascript\">";
            strMessage += "alert('" + rm.GetString("Aleart_OTApprovedStatus", ci) + "');";
            strMessage += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage);

            return;
        }

        // The parent reload below is registered even when the filter in UpdatedEmployeeOTStatus
        // lets no rows through.
        UpdatedEmployeeOTStatus("Approved");

        string strMessage11 = "<script language=\"javascript\">";
        strMessage11 += "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
        // Reloading the top window makes the parent list show the new statuses and closes the
        // modal.
        strMessage11 += "window.top.location.href = window.top.location.href + '?fl=1';";
        strMessage11 += "parent.$('#myModal').modal('hide');";
        strMessage11 += "</script>";
        this.Page.RegisterStartupScript("alert", strMessage11);
    }

    /// <summary>
    /// Sets the selected rows back to Pending with no status check, so Approved and Rejected rows
    /// can be reset. No status filter is applied in UpdatedEmployeeOTStatus for this case.
    /// </summary>
    protected void btn_Pending_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(this.ViewState["EditMode"]) == "True")
        {
            string strMessage1 = "<script language=\"javascript\">";
            strMessage1 += "alert('" + rm.GetString("Alert_UpdatetheOThoursandthenproceedwithapprovals", ci) + "');";
            strMessage1 += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage1);

            return;
        }

        DataSet importdr = new DataSet();
        importdr = (DataSet)Session["OTEmployee"];

        importdr.Tables[0].DefaultView.RowFilter = "SelectedRecords=1";
        int intCount = importdr.Tables[0].DefaultView.ToTable().Rows.Count;

        if (intCount == 0)
        {
            string strMessage1 = "<script language=\"javascript\">";
            strMessage1 += "alert('" + rm.GetString("Alert_SelectAnyRecord", ci) + "');";
            strMessage1 += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage1);

            return;
        }

        // The default view still carries "SelectedRecords=1" from the check above, and that filter
        // is what selects the rows written as XML.
        UpdatedEmployeeOTStatus("Pending");

        string strMessage = "<script language=\"javascript\">";
        strMessage += "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
        strMessage += "window.top.location.href = window.top.location.href + '?fl=1';";
        strMessage += "parent.$('#myModal').modal('hide');";
        strMessage += "</script>";
        this.Page.RegisterStartupScript("alert", strMessage);
    }

    /// <summary>
    /// Same guards as approval; UpdatedEmployeeOTStatus then sends only the rows still Pending.
    /// </summary>
    protected void btn_Forwarded_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(this.ViewState["EditMode"]) == "True")
        {
            string strMessage1 = "<script language=\"javascript\">";
            strMessage1 += "alert('" + rm.GetString("Alert_UpdatetheOThoursandthenproceedwithapprovals", ci) + "');";
            strMessage1 += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage1);

            return;
        }

        DataSet importdr = new DataSet();
        importdr = (DataSet)Session["OTEmployee"];

        importdr.Tables[0].DefaultView.RowFilter = "SelectedRecords=1";
        int intCount = importdr.Tables[0].DefaultView.ToTable().Rows.Count;

        if (intCount == 0)
        {
            string strMessage1 = "<script language=\"javascript\">";
            strMessage1 += "alert('" + rm.GetString("Alert_SelectAnyRecord", ci) + "');";
            strMessage1 += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage1);

            return;
        }
        else
        {
            // Forwarded rows pass this guard, but the Forwarded filter in UpdatedEmployeeOTStatus
            // then keeps only the Pending ones. Selecting one Pending and one Forwarded row sends
            // only the Pending row.
            importdr.Tables[0].DefaultView.RowFilter = "(OverTimeStatus='Approved' or OverTimeStatus='Rejected') and SelectedRecords=1";
        }

        int intApprovedRowCount = importdr.Tables[0].DefaultView.ToTable().Rows.Count;

        if (intApprovedRowCount != 0)
        {
            string strMessage = "<script language=\"javascript\">";
            strMessage += "alert('" + rm.GetString("Aleart_OTApprovedStatus", ci) + "');";
            strMessage += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage);

            return;
        }

        UpdatedEmployeeOTStatus("Forwarded");

        string strMessage11 = "<script language=\"javascript\">";
        strMessage11 += "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
        strMessage11+= "window.top.location.href = window.top.location.href + '?fl=1';";
        strMessage11 += "parent.$('#myModal').modal('hide');";
        strMessage11 += "</script>";
        this.Page.RegisterStartupScript("alert", strMessage11);
    }

    /// <summary>
    /// Same guards as approval, so Rejected rows cannot be rejected again through this button.
    /// </summary>
    protected void btn_Reject_Click(object sender, EventArgs e)
    {
        if (Convert.ToString(this.ViewState["EditMode"]) == "True")
        {
            string strMessage1 = "<script language=\"javascript\">";
            strMessage1 += "alert('" + rm.GetString("Alert_UpdatetheOThoursandthenproceedwithapprovals", ci) + "');";
            strMessage1 += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage1);

            return;
        }

        DataSet importdr = new DataSet();
        importdr = (DataSet)Session["OTEmployee"];

        importdr.Tables[0].DefaultView.RowFilter = "SelectedRecords=1";
        int intCount = importdr.Tables[0].DefaultView.ToTable().Rows.Count;

        if (intCount == 0)
        {
            string strMessage1 = "<script language=\"javascript\">";
            strMessage1 += "alert('" + rm.GetString("Alert_SelectAnyRecord", ci) + "');";
            strMessage1 += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage1);

            return;
        }

        // Rows that pass are Pending or Forwarded, and the Rejected filter in
        // UpdatedEmployeeOTStatus sends all of them.
        importdr.Tables[0].DefaultView.RowFilter = "(OverTimeStatus='Approved' or OverTimeStatus='Rejected') and SelectedRecords=1";
        int intApprovedRowCount = importdr.Tables[0].DefaultView.ToTable().Rows.Count;

        if (intApprovedRowCount != 0)
        {
            string strMessage = "<script language=\"javascript\">";
            strMessage += "alert('" + rm.GetString("Aleart_OTApprovedStatus", ci) + "');";
            strMessage += "</script>";
            this.Page.RegisterStartupScript("alert", strMessage);

            return;
        }

        UpdatedEmployeeOTStatus("Rejected");

        string strMessage12 = "<script language=\"javascript\">";
        strMessage12 += "alert('" + rm.GetString("Alert_SavedSuccessfully", ci) + "');";
        strMessage12+= "window.top.location.href = window.top.location.href + '?fl=1';";
        strMessage12 += "parent.$('#myModal').modal('hide');";
        strMessage12 += "</script>";
        this.Page.RegisterStartupScript("alert", strMessage12);
    }

    /// <summary>
    /// Ticks the grid rows whose record ID is in the comma-separated Session["EmployeeIds"] and
    /// removes each match from the list, trimming from the middle, start or end. For example,
    /// "3,7,9" with 7 matched leaves "3,9". Throws when the session value is null.
    /// </summary>
    public void CheckEmployeeId_CheckBox()
    {
        string supId = "";
        supId = (string)Session["EmployeeIds"];
        // lenList tracks the current list length, and it is refreshed after each removal so the
        // end-of-list test uses the shortened string.
        int lenList = supId.Length;
        char[] MyChar = { ',' };
        string[] Words = supId.Split(MyChar);
        CheckBox cbox = new CheckBox();
        foreach (GridViewRow GridView1_Row in grv_EmployeeOTSanction.Rows)
        {
            string lblEmpRow_Id = ((System.Web.UI.WebControls.Label)GridView1_Row.FindControl("lblProc_RecordId")).Text.ToString();

            foreach (string Word in Words)
            {
                if (Word == lblEmpRow_Id)
                {
                    // The row checkbox named deletethis in the first cell is ticked, and a matched
                    // row does not check any further words.
                    cbox = (CheckBox)GridView1_Row.Cells[0].FindControl("deletethis");
                    cbox.Checked = true;
                    int lenWord = lblEmpRow_Id.Length;
                    if (lenList > lenWord)
                    {
                        int posOf = supId.IndexOf("," + Word + ",");
                        if (posOf != -1)
                        {
                            // Removing the comma and the ID from the position of ",ID," leaves a
                            // single comma between the two neighbours.
                            supId = supId.Remove(posOf, lenWord + 1);
                        }
                        else if (supId.IndexOf(Word + ",") != -1 && supId.IndexOf(Word + ",") == 0)
                        {
                            // For example, "3,7,9" with 3 matched has no ",3," but starts with
                            // "3,", so Remove(0, 2) leaves "7,9".
                            supId = supId.Remove(0, lenWord + 1);
                        }
                        else if (supId.IndexOf("," + Word) != -1 && (supId.IndexOf("," + Word) + lenWord + 1 == lenList))
                        {
                            // For example, "3,7,9" with 9 matched finds ",9" at index 3, and 3 + 1
                            // + 1 equals the length 5, so Substring(0, 3) leaves "3,7".
                            supId = supId.Substring(0, lenList - (lenWord + 1));
                        }
                    }
                    else
                    {
                        // When the list is no longer than the ID, it is the only entry; Replace
                        // would also strip that digit run from inside longer IDs.
                        supId = supId.Replace(lblEmpRow_Id, "");
                    }
                    lenList = supId.Length;
                    Session["EmployeeIds"] = supId;
                    // The break ends the word loop for this row, but Words still holds the
                    // original split, so later rows are matched against the full starting list.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the comma-separated record IDs of cached rows not shown on the current grid page.
    /// Any disabled checkbox on the page makes every row skip, which yields an empty string.
    /// </summary>
    protected string GetEmployeeIdsInOtherPagesOfGrid()
    {
        DataSet importdr = new DataSet();
        importdr = (DataSet)Session["OTEmployee"];

        String sID = string.Empty;
        StringBuilder stb = new StringBuilder();

        // Each cached row is compared with every visible row. For example, 25 cached rows with 10
        // shown give 15 IDs joined by commas.
        foreach (DataRow dr in importdr.Tables[0].Rows)
        {
            bool skipRecord = false;
            foreach (GridViewRow GridView1_Row in grv_EmployeeOTSanction.Rows)
            {
                sID = ((System.Web.UI.WebControls.Label)GridView1_Row.FindControl("lblProc_RecordId")).Text.ToString();

                CheckBox cbox = (CheckBox)GridView1_Row.FindControl("deletethis");
                if (!cbox.Enabled || sID == dr["Process_Rec_ID"].ToString())
                {
                    skipRecord = true;
                    break;
                }
            }

            if (skipRecord)
            {
                continue;
            }

            // A comma is placed before every ID but the first, so the result never starts or ends
            // with a comma.
            if (stb.ToString() == "")
            {
                stb.Append(dr["Process_Rec_ID"].ToString());
            }
            else
            {
                stb.Append("," + dr["Process_Rec_ID"].ToString());
            }
        }

        return stb.ToString();
    }
    /// <summary>
    /// Builds one row per run of identical employee codes, holding the hours from the
    /// leave-application query. Rows must be ordered by employee code, or an employee appears more
    /// than once. Columns are added to a page field, so a second call on the same request throws on
    /// duplicate names.
    /// </summary>
    private DataTable checkOTMins(DataSet dsOtMinsEmployee )
    {

        {
            //Getting data from OT hours Register
            DataColumn dcSACodeLeave = new DataColumn("EmployeeCodeId");
            DataColumn dcOtMins = new DataColumn("OTHours");
            DataColumn dcOTMinsGetModified = new DataColumn("OTMinsLeaveApplication");


            // The columns are added as EmployeeCodeId, OTMinsLeaveApplication, OTHours, which
            // differs from the order they are declared in above.
            dtLeaveOTDetails.Columns.Add(dcSACodeLeave);
            dtLeaveOTDetails.Columns.Add(dcOTMinsGetModified);
            dtLeaveOTDetails.Columns.Add(dcOtMins);

            DataRow dataRow;

            string strEmpCodeId = string.Empty;

            foreach (DataRow dr in dsOtMinsEmployee.Tables[0].Rows)
            {
                // Only a change of code starts a new row. For example, codes A, A, B give two
                // rows, one for A and one for B.
                if (dr["Employee_Code_Id"].ToString() != strEmpCodeId)
                {
                    // One leave-application query runs per distinct run of codes, keyed by the
                    // row's Employee_Id rather than its code.
                    dtLeaveApplicationOTHrs = objOT.SelectOverTimeLeaveApplication(dr["Employee_Id"].ToString());

                    dataRow = dtLeaveOTDetails.NewRow();
                    dataRow["EmployeeCodeId"] = dr["Employee_Code_Id"];

                    // An employee with no leave-application data still gets a row, with both hour
                    // columns null.
                    if (dtLeaveApplicationOTHrs.Rows.Count > 0)
                    {
                        // Only the first leave-application row is used, and its minutes value must
                        // convert to an int.
                        dataRow["OTMinsLeaveApplication"] = Convert.ToInt32(dtLeaveApplicationOTHrs.Rows[0]["OTMinsLeaveApplication"]);
                        dataRow["OTHours"] = dtLeaveApplicationOTHrs.Rows[0]["OtMinHrs"];
                    }

                    dataRow.EndEdit();
                    dtLeaveOTDetails.Rows.Add(dataRow);

                    strEmpCodeId = dr["Employee_Code_Id"].ToString();
                }
            }

            // The page field itself is returned, not a copy, so the caller and this page share one
            // table.
            return dtLeaveOTDetails;
        }
    }
    #endregion CheckBox Manipulation
    #region Css Files

    /// <summary>
    /// Loads the CSS   
    /// </summary>
    private void loadcss()
    {
        string csname = Convert.ToString(Session["Session_ActiveLanguage"]);

        // Rebuilds the same resource manager and culture that Page_Load set, so either one alone
        // is enough for the strings read after it.
        rm = new ResourceManager(csname, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // The root element's dir attribute follows the Direction resource, matching the CSS
        // direction Page_Load set on the form.
        htmlOTpop.Attributes.Add("dir", rm.GetString("Direction", ci));

        // Only the Arabic resource set switches to the right-to-left style sheets; every other
        // language uses the left-to-right set.
        if (csname == "Resources.Resource_AR")
        {
            // The paths are relative to the page's folder, so each right-to-left file must sit
            // beside its left-to-right counterpart one level up.
            stylebootstrap.Href = "../bootstrap/css/bootstrap-rtl.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome-rtl.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min-rtl.css";
            stylecustom.Href = "../dist/css/custom-rtl.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3-rtl.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3-rtl.css";
        }
        else
        {
            // Any language resource name other than the Arabic one lands here, including an empty
            // name.
            stylebootstrap.Href = "../bootstrap/css/bootstrap.min.css";
            stylefontawesome.Href = "../bootstrap/font-awesome/css/font-awesome.css";
            styleAdminLTE.Href = "../dist/css/AdminLTE.min.css";
            stylecustom.Href = "../dist/css/custom.css";
            styledatepicker3.Href = "../plugins/datepicker/datepicker3.css";
            styledaterangepicker.Href = "../plugins/daterangepicker/daterangepicker-bs3.css";
        }
    }

    #endregion Css Files
}
