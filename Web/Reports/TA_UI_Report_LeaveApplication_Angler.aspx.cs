/*
 * Collects filter choices for a leave report and, when View is clicked, opens a report viewer
 * window with those choices in its query string. Page_Load builds a resource manager from the
 * session language, localises labels and client alert texts, applies view rights, binds the
 * dropdowns on first load and converts the date boxes into fields. The server validators and
 * btn_View_Click then read those fields. Most values come from session keys, so the page expects
 * the session to be filled before it runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;
using BusinessAccessLayer;

public partial class Reports_TA_UI_Report_LeaveApplication_Angler : Base.BasePage
{
    #region Variables

    /// <summary>
    /// Supplies both the view-rights lookup in UserRights and the individual-user check in
    /// Page_Load.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    LeaveEventData objLeaveEventData = new LeaveEventData();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    DataSet ds_LeaveType = new DataSet();
    /// <summary>
    /// Created anew on every request in Page_Load. It is null before that, so LoadStrings,
    /// LoadLeaveType and Message can only run after it is set.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// Set to "Summary" or "Details" in btn_View_Click and sent to the viewer as LeaveReportType.
    /// </summary>
    String strReportType = string.Empty;
    /// <summary>
    /// Holds the from date after DateConvertion with the session's MDateFormat. Page_Load sets it
    /// on every request, and the validators set it again.
    /// </summary>
    String strFromdate;
    String gstrDateFormat;
    String strTodate;
    /// <summary>
    /// Dates actually sent to the viewer. They stay empty in details mode when the matching text
    /// box is empty.
    /// </summary>
    private string dtFrom = "";
    private string dtTo = "";
    private CultureInfo ci;
    /// <summary>
    /// A value of 1 or more makes the page act for a single user: the employee filters are hidden
    /// and the report uses the session's own employee code.
    /// </summary>
    int intIndividualUser;
    Boolean blnNormal;

    #endregion


    #region Events

    #region PageLoadEvents


    protected override void Page_Load(object sender, EventArgs e)
    {

        // Base page load runs before any of this page's setup.
        base.Page_Load(sender, e);
        if (Page.IsPostBack == false)
        {
            // The page check and the menu for "242" are built only on the first request, not on
            // postbacks.
            CheckPages(0);
            objCommon.menu("LeaveReports", "242");
        }
        // The session language string becomes the resource base name, so Session_ActiveLanguage
        // must be set or ToString throws.
        string strCompCode = Session["Session_ActiveLanguage"].ToString();
        rm = new System.Resources.ResourceManager(strCompCode, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Must follow the two lines above, because LoadStrings reads both rm and ci.
        LoadStrings(ci);

        // Passes localised alert texts to client functions. Arguments are positional, so any
        // change must keep the order those functions expect, including the texts that appear
        // twice.
        string alertScript = "";
        alertScript += "<script language='javascript'>";
        alertScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        alertScript += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        alertScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        alertScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", alertScript);
        // Runs on every request. It may redirect away before any dropdown is bound.
        UserRights();




        if (!IsPostBack)
        {
            // Passes the session's IDateFormat to client script through a hidden field.
            Hidden1.Value = Session["IDateFormat"].ToString();
            BindingEmployeeCategoryandType();
            FillDesignation();
            // The handler is attached only on the first request, so it runs only for that request.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The from date defaults to the session's SearchFromDate and the to date to today,
            // both shown in MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(Session["SearchFromDate"].ToString()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            LoadLeaveType();

        }
        else
        {
            // On postback, the time row is hidden for a summary report and shown for a detailed
            // one.
            if (rbtnSummary.Checked == true)
            {
                trTime.Style.Add("display", "none");
            }
            else
            {
                trTime.Style.Add("display", "''");
            }
        }

        intIndividualUser = objCheckUser.CheckIndividualUser(Session["UserGroupName"].ToString());

        // Only a group named exactly "SuperAdmin" sees the report-type choice.
        if (Convert.ToString(Session["UserGroupName"]) == "SuperAdmin")
        {
            divReportType.Visible = true;
        }
        else
        {
            divReportType.Visible = false;
        }

        if (intIndividualUser >= 1)
        {
            // For an individual user, the employee search area and swipe-card field are removed,
            // since btn_View_Click ignores them in that case.
            PlaceHolderLeaveApplication.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

        // Recomputed on every request, so the validators and the click handler see the dates as
        // currently typed.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);




        #region // Page Authentication

        int intpageValid = 0;

        // If page 248 is not in the license, the status label and checkbox are hidden.
        intpageValid = objCommon.CheckPageExistsInLicense(248);
        if (intpageValid == 0)
        {
            lblStatus.Style.Add("display", "none");
            ckStatus.Style.Add("display", "none");

        }

        #endregion

    }

    #endregion

    #region BindData

    /// <summary>
    /// Binds designations by TitleName and TitleId. With no rows, the dropdown keeps whatever items
    /// it already had. A null result skips the binding and the tooltips.
    /// </summary>
    private void FillDesignation()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_CommonDesignation();

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();

            }
            // Disposing here is fine because DataBind has already copied the rows into list items.
            ds.Dispose();
            // Copies each item's text into its title attribute, so long names show as a tooltip.
            foreach (ListItem li in ddlDesignation.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }


    /// <summary>
    /// Fills the category and type dropdowns in the same way, each passing an empty string as the
    /// filter. A null or empty result leaves that dropdown as it was.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
        ds = new DataSet();
        ds = objEmployee.SelectTypeDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

    }


    /// <summary>
    /// Binds leave type to the dropdown
    /// </summary>
    /// 


    public void LoadLeaveType()
    {
        string strSelectCommand = string.Empty;

        // An empty command string is passed, and the result's first table is used without a null
        // check.
        ds_LeaveType = objLeaveEventData.SelectLeaveTypeDetails(strSelectCommand);

        // With rows: bind by id, put "All" first, then append four fixed entries after the data
        // items. Example with 3 leave types: All moves them to 1–3, count is 3, and Restricted
        // Holiday, Comp Off, ESI and LOP land at 4–7.
        if (ds_LeaveType.Tables[0].Rows.Count > 0)
        {
            ddlLeaveType.DataSource = ds_LeaveType;
            ddlLeaveType.DataTextField = "LeaveType";
            ddlLeaveType.DataValueField = "LeaveType_Id";
            ddlLeaveType.DataBind();

            ListItem liAll = new ListItem();
            // Fixed entries use literal values rather than LeaveType_Id. The viewer's LeaveType
            // therefore gets an id, "All", or one of these names.
            liAll.Value = "All";
            liAll.Text = rm.GetString("ExportData_All", ci);
            ddlLeaveType.Items.Insert(0, liAll);

            int count = ds_LeaveType.Tables[0].Rows.Count;

            ListItem liRestrictedHoliday = new ListItem();
            liRestrictedHoliday.Value = "Restricted Holiday";
            liRestrictedHoliday.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
            ddlLeaveType.Items.Insert(count + 1, liRestrictedHoliday);

            ListItem liCompOff = new ListItem();
            liCompOff.Value = "Comp Off";
            liCompOff.Text = rm.GetString("Caption_CompOff", ci);
            ddlLeaveType.Items.Insert(count + 2, liCompOff);

            ListItem liESI = new ListItem();
            liESI.Value = "ESI";
            liESI.Text = rm.GetString("Caption_ESI", ci);
            ddlLeaveType.Items.Insert(count + 3, liESI);

            ListItem liLOP = new ListItem();
            liLOP.Value = "LOP";
            liLOP.Text = rm.GetString("lbl_LOP", ci);
            ddlLeaveType.Items.Insert(count + 4, liLOP);
            // Tooltips are added only in this branch. The empty branch below leaves its items
            // without titles.
            foreach (ListItem li in ddlLeaveType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
        else
        {
            // With no leave types, only "All" and the four fixed entries remain, at positions 0–4.
            ddlLeaveType.DataSource = ds_LeaveType;
            ddlLeaveType.DataBind();

            ListItem liAll = new ListItem();
            liAll.Value = "All";
            liAll.Text = rm.GetString("ExportData_All", ci);
            ddlLeaveType.Items.Insert(0, liAll);


            ListItem liRestrictedHoliday = new ListItem();
            liRestrictedHoliday.Value = "Restricted Holiday";
            liRestrictedHoliday.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
            ddlLeaveType.Items.Insert(1, liRestrictedHoliday);

            ListItem liCompOff = new ListItem();
            liCompOff.Value = "Comp Off";
            liCompOff.Text = rm.GetString("Caption_CompOff", ci);
            ddlLeaveType.Items.Insert(2, liCompOff);

            ListItem liESI = new ListItem();
            liESI.Value = "ESI";
            liESI.Text = rm.GetString("Caption_ESI", ci);
            ddlLeaveType.Items.Insert(3, liESI);
            
            ListItem liLOP = new ListItem();
            liLOP.Value = "LOP";
            liLOP.Text = rm.GetString("lbl_LOP", ci);
            ddlLeaveType.Items.Insert(4, liLOP);

        }
    }
    /// <summary>
    /// Server validator: the from date is valid when it falls on or before today. Span.Days counts
    /// whole days, so today gives 0 (valid) and tomorrow gives 1 (invalid, with an alert).
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime now = Convert.ToDateTime(DateTime.Today.Date);
            // DateTime.Parse reads the converted string using the current thread culture.
            DateTime selectfrom = DateTime.Parse(strFromdate);
            TimeSpan span = selectfrom.Subtract(now);
            int days = span.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_SelectvalidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }

    /// <summary>
    /// The same rule as ValidateFromDate, applied to the to date with its own alert text.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime now = Convert.ToDateTime(DateTime.Today.Date);
            DateTime selectto = DateTime.Parse(strTodate);
            TimeSpan span = selectto.Subtract(now);
            int days = span.Days;
            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }

    /// <summary>
    /// Valid when the to date is on or after the from date. Example: from the 10th to the 9th gives
    /// a span of -1 day, so the check fails and an alert is shown.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime indate = DateTime.Parse(strTodate);
            DateTime outdate = DateTime.Parse(strFromdate);
            TimeSpan span = indate.Subtract(outdate);

            int days = span.Days;
            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }

    #endregion
    #region Strings

    /// <summary>
    /// Reads strings from resource file and binds to the controls
    /// </summary>
    /// <param name="ci"></param>
    /// 

    private void LoadStrings(CultureInfo ci)
    {
        // Two non-breaking spaces pad the button caption.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblLeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        lblLeaveReport.Text = rm.GetString("Reports_Leave_LeaveReport", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // Texts are set by index, so the markup must define at least five status items in the
        // order All, Approved, Forwarded, Pending, Reject. Gender needs three items, and the other
        // dropdowns at least one.
        ddlLeaveStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlLeaveStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlLeaveStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlLeaveStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlLeaveStatus.Items[4].Text = rm.GetString("btn_Reject", ci);

        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

        lblReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        rbtnSummary.Text = rm.GetString("EmployeeInOutSummary", ci);
        rbtnDetails.Text = rm.GetString("EmployeeInOutDetails", ci);

        cbAll.Text = rm.GetString("ExportData_All", ci);
        CbApproved.Text = rm.GetString("btn_Approved", ci);
        CBForwarded.Text = rm.GetString("btn_Forwarded", ci);
        CBPending.Text = rm.GetString("btn_Pending", ci);
        CBRejected.Text = rm.GetString("btn_Reject", ci);
        CBResend.Text = rm.GetString("Sanction_Resend", ci);
        CBReply.Text = rm.GetString("Sanction_Reply", ci);
        CBCanceled.Text = rm.GetString("Sanction_Canceled", ci);

        // These overwrite the three texts set just above, so the lbl_ resource keys are the ones
        // shown.
        CBResend.Text = rm.GetString("lbl_Resend", ci);
        CBReply.Text = rm.GetString("lbl_Reply", ci);
        CBCanceled.Text = rm.GetString("lbl_Canceled", ci);

    }
    #endregion

    #region UserRight

    private void UserRights()
    {
        // Looks up view rights for page id 242 and the session's user group.
        ds_Checkuser = objCheckUser.checkRights(242, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // View is allowed when viewPrv is null or 1; any other value hides the button.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
            }
        }
        else
        {
            // No rights row sends the user to the landing page. Response.Redirect ends the
            // response, so the rest of Page_Load does not run.
            Response.Redirect("ReportsLandingPage.aspx");
        }



    }

    #endregion

    #region Prerender

    /// <summary>
    /// Sets tooltips just before rendering, so designation items added after FillDesignation also
    /// get a title.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion

    #region Button view
    protected void btn_View_Click(object sender, EventArgs e)
    {
        string perSwipeCardid = "";

        try
        {

            // Reflects the date validators, which run before this click handler.
            if (Page.IsValid == true)
            {
                if (rbtnSummary.Checked == true)
                {
                    cls_Common objcommon = new cls_Common();
                    DataSet ds = new DataSet();

                    // A summary report ignores the typed dates and uses the first row of the year
                    // setting.
                    strReportType = "Summary";
                    ds = objcommon.GetYearsetting();
                    dtFrom = ds.Tables[0].Rows[0]["YearSettingFromDate"].ToString();
                    dtTo = ds.Tables[0].Rows[0]["YearSettingToDate"].ToString();
                }
                else
                {
                    if (txtFromDate.Text != "")
                    {
                        // Uses the converted values from Page_Load, not the raw text box contents.
                        dtFrom = strFromdate;
                    }
                    if (txtToDate.Text != "")
                    {
                        dtTo = strTodate;
                    }
                    strReportType = "Details";
                }
                int intshift = 0;
                string strLevel = string.Empty;
                string strEmpName = string.Empty;
                string strShift = string.Empty;
                string strEmpId = string.Empty;
                int empCatId = 0;
                int empTypeId = 0;
                // A value of 0 means no category filter. SelectedValue must be numeric or Convert
                // throws and the catch below reports the failure.
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    empCatId = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                else
                {
                    empCatId = 0;
                }
                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    empTypeId = Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                else
                {
                    empTypeId = 0;
                }


                if (intIndividualUser >= 1)
                {
                    strShift = string.Empty;
                    intshift = 0;
                    strLevel = string.Empty;
                    // An individual user's report is always limited to the employee code in the
                    // session. Name, level and shift stay empty.
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string txtname = txtEmployeeName.Text.ToString();
                    strEmpId = txtEmployeeId.Text.Trim().ToString();
                    // Doubles single quotes, so O'Neil becomes O''Neil before it is encoded for
                    // the URL.
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    // Builds the level string from the session's parent level and level rights.
                    strLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                }




                if (rbtNormalReport.Checked)
                {
                    blnNormal = true;
                }
                else
                {
                    blnNormal = false;
                }

                string perCatLeave = "0";
                // Holds a leave type id, "All", or one of the fixed names added in LoadLeaveType.
                perCatLeave = ddlLeaveType.SelectedValue;
               // The swipe card is trimmed and its single quotes are doubled, like the employee
               // name.
               perSwipeCardid =  txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
                string strSwipe = string.Empty;
                if (Session["ReportsBasedOn"] != null)
                {
                    if (Session["ReportsBasedOn"].ToString() != "False")
                    {
                        string empAutoId = Session["EmpAutoID"].ToString();
                    }
                }
                int intPlanned = 0;
                // Planned is 0 when the all option is chosen and 1 otherwise.
                if (rdoall.Checked == true)
                {
                    intPlanned = 0;

                }
                else
                {
                    intPlanned = 1;
                }
                String strStatus = "";

                // Builds a comma list of checked statuses. Example: Approved and Rejected give
                // "Approved,Rejected," and the trailing comma is removed next. With none checked,
                // the full list of seven is used.
                strStatus = CbApproved.Checked == true ? "Approved," : strStatus;
                strStatus = CBPending.Checked == true ? strStatus + "Pending," : strStatus;
                strStatus = CBResend.Checked == true ? strStatus + "Resend," : strStatus;
                strStatus = CBForwarded.Checked == true ? strStatus + "Forwarded," : strStatus;
                strStatus = CBRejected.Checked == true ? strStatus + "Rejected," : strStatus;
                strStatus = CBReply.Checked == true ? strStatus + "Reply," : strStatus;
                strStatus = CBCanceled.Checked == true ? strStatus + "Canceled," : strStatus;
                strStatus = strStatus.Length > 0 ? strStatus.Substring(0, strStatus.Length - 1) : strStatus;
                strStatus = strStatus == "" ? "Approved,Pending,Resend,Forwarded,Rejected,Reply,Canceled" : strStatus;
                //Switch for Status
                if (ddlLeaveStatus.SelectedIndex != 0)
                {
                    // Any status dropdown choice other than the first replaces the checkbox list
                    // with that single value.
                    strStatus = ddlLeaveStatus.SelectedItem.Value;
                }

                // Written straight into the response, so this markup comes before the page's own
                // rendered output.
                String strScript = "";
                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                strScript += "<script language='javascript'>";

                // Every string value goes through QueryValue. Numbers and the boolean are added as
                // they are. The viewer opens in an unnamed, resizable 1000x600 window.
                strScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=Leave_Angler&dtFrom=" + QueryValue(dtFrom) + "&dtTo=" + QueryValue(dtTo) + "&empid=" + QueryValue(strEmpId) + "&shft=" + Convert.ToString(intshift) + "&EmpName=" + QueryValue(strEmpName) + "&Level=" + QueryValue(strLevel) + "&EmpCategory=" + Convert.ToString(empCatId) + "&EmpType=" + Convert.ToString(empTypeId) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + QueryValue(Session["UserGroupName"].ToString()) + "&GradeLevel=" + QueryValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=" + Convert.ToString(blnNormal) + "&LeaveType=" + QueryValue(Convert.ToString(perCatLeave)) + "&Status=" + QueryValue(strStatus) + "&SwipeCard=" + QueryValue(perSwipeCardid) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + QueryValue(ddlGender.SelectedValue) + "&LeaveReportType=" + QueryValue(strReportType) + "&Planned=" + intPlanned + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strScript += "</script>";
                Response.Write(strScript);

            }
        }
        catch (Exception exx)
        {
            // Any failure is traced and reported with a fixed English alert rather than a resource
            // string.
            System.Diagnostics.Trace.TraceError(exx.ToString());
            Message("Unable to open the report.");
        }

    }

    /// <summary>
    /// URL-encodes first so characters such as &amp; or spaces do not split the query string. Then
    /// JavaScript-encodes so quotes or backslashes do not end the single-quoted window.open
    /// literal. Null becomes an empty string. Example: "A&amp;B" becomes "A%26B".
    /// </summary>
    private static string QueryValue(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
    }

    #endregion


    #region MessageDisplayMethod
    /// <summary>
    /// Displays an alert with the given message
    /// </summary>
    /// <param name="messageContent"></param>
    /// 

    private void Message(string messageContent)
    {
        String strScript = "<script language='javascript' type='text/javascript'>";
        strScript += "alert('" + messageContent + "');";
        strScript += " </script>";
        // Every message uses the key "setScript", and duplicate startup-script keys are ignored,
        // so only the first message registered in a request appears.
        this.RegisterStartupScript("setScript", strScript);
    }
    #endregion



    #endregion
}
