/*
 * Renders the filter form for a manual time entry report and turns its choices into one of three
 * outputs: a viewer popup opened with the filters in a query string, an Excel export built from
 * data fetched here, or a serialised filter string handed back to a parent window when the page
 * runs as a popup. Page_Load must run first on every request. It loads the resource strings,
 * checks rights, and computes the converted From and To dates and the individual-user flag that
 * the validators and click handlers read later in the same request. Filters carry across requests
 * through session keys such as hdnReportFilters and parentLevelId. Page_PreInit switches to a
 * popup master page whenever a Source query value is present.
 */
using System;
using System.Data;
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
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;


public partial class Reports_TA_UI_Report_ManualTimeEntry : Base.BasePage
{
    /// <summary>
    /// Used both by UserRights to look up page rights and by Page_Load to decide whether the
    /// signed-in user group is an individual user.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights rows read by UserRights; it is replaced on every request.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Resource lookup for the session's active language, rebuilt in Page_Load on every request;
    /// every GetString call in the validators and handlers relies on Page_Load having set it first.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// Culture taken from the current thread in Page_Load and passed to every GetString call.
    /// </summary>
    CultureInfo ci;
    /// <summary>
    /// Source of the email schedule filters, the report rows for export and the level header table.
    /// </summary>
    GetReports rptEmp = new GetReports();
    /// <summary>
    /// Turns the chosen parent level and the session's LevelRights into the level string sent with
    /// each report.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// Converted From date text, recomputed from txtFromDate in Page_Load and again by the
    /// validators; btn_View_Click and btn_Export_Click read whatever value is here when they run.
    /// </summary>
    string strFromdate;
    /// <summary>
    /// Session MDateFormat, read again wherever a date is converted or formatted.
    /// </summary>
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Result of CheckIndividualUser; any value of 1 or more makes every handler use the session's
    /// own EmployeeCodeId and drop the name and level filters.
    /// </summary>
    int intIndividualUser;
    /// <summary>
    /// Source of the designation, category and type lists bound on first load.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();

    protected Label lblManualTimeEntry;
    protected HiddenField Hidden1;
    protected HiddenField Hidden2;
    protected HiddenField hdnReportFilters;
    protected HiddenField hdnReportType1;
    protected HiddenField hdnCompanyId1;
    protected SiteMapPath site;
    protected HtmlGenericControl conHeader;
    protected Label lblFilter;
    protected Label Label1;
    protected Label lblEmpSwipe;
    protected TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected Label lblEmployeeName;
    protected TextBox txtEmployeeName;
    protected Label lblEmployeeId;
    protected TextBox txtEmployeeId;
    protected Label lblEmpCategory;
    protected DropDownList ddlEmpCatagory;
    protected Label lblEmpType;
    protected DropDownList ddlEmpType;
    protected Label lblDesignation;
    protected DropDownList ddlDesignation;
    protected Label lblGender;
    protected DropDownList ddlGender;
    protected HtmlGenericControl divEmployeeDetails;
    protected Label lblStatus;
    /// <summary>
    /// Its selected value is matched as exact text against Approved, Forwarded, Pending, Rejected
    /// and Deleted in the View and Export handlers; LoadStrings needs at least five items here.
    /// </summary>
    protected DropDownList ddlManualEntryStatus;
    /// <summary>
    /// Hidden with display:none when page 98 is missing from the licence.
    /// </summary>
    protected HtmlGenericControl strlblStatus;
    protected Label lblDateFilter;
    protected RadioButton rbCustom;
    protected RadioButton rbpreviousweek;
    protected RadioButton rbThisweek;
    protected RadioButton rbpreviousMonth;
    protected RadioButton rbThisMonth;
    protected Label lblTimePeriod;
    protected Label lblFrom;
    protected TextBox txtFromDate;
    protected RequiredFieldValidator reqFromDate;
    protected CustomValidator cus_FromDate;
    protected Label lblTo;
    protected TextBox txtToDate;
    protected RequiredFieldValidator reqToDate;
    protected CustomValidator cus_ToDate;
    protected CustomValidator cus_ComToDate;
    protected HtmlGenericControl divdateTime;
    protected UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;
    /// <summary>
    /// Emptied for individual users so no employee-picking controls render.
    /// </summary>
    protected PlaceHolder PlaceHolderManualEntry;
    protected System.Web.UI.UpdatePanel upOrgLevel;
    protected LinkButton btn_View;
    protected LinkButton btn_Export;
    /// <summary>
    /// trView is shown in normal mode and trSave in Email-source mode; Page_Load sets the pair on
    /// every request.
    /// </summary>
    protected HtmlGenericControl trView;
    protected HiddenField HiddenField1;
    protected HiddenField HiddenField2;
    protected HiddenField HiddenField3;
    protected LinkButton btnSave;
    protected LinkButton btnBack;
    protected ValidationSummary ValidationSummary1;
    protected HtmlGenericControl trSave;

    #region PageLoad

    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            // First-load only; the menu call uses the same page id 92 that UserRights passes to
            // checkRights.
            CheckPages(0);
            objCommon.menu("ManualReports", "92");
        }


        // The active language name from session doubles as the resource base name inside
        // App_GlobalResources; rm is rebuilt on postbacks too, because page fields do not survive
        // between requests.
        string ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new System.Resources.ResourceManager(ActiveLanguage, Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        // Captions and fixed list items are relabelled on every request, postbacks included, so
        // the text always follows the session language.
        LoadStrings(ci);

        // The breadcrumb uses whichever site map provider the session names.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // Register the client-side alert messages used for date and time validation
        #region Validation Alert
        string strValidationJ2, strValidationJ3, strValidationJ4, strValidationJ5, strValidationJ6, strValidationJ7, strValidationJ8, strValidationJ9,
            strValidationJ10, strValidationJ11, strValidationJ12, strValidationJ13, strValidationJ14, strValidationJ15, strValidationJ16, strValidationJ17,
            strValidationJ18, strValidationJ19, strValidationJ20, strValidationJ21, strValidationJ22, strValidationJ23, strValidationJ24, strValidationJ25,
            strValidationJ26, strValidationJ27, strValidationJ28, strValidationJ29, strValidationJ30, strValidationJ31, strValidationJ32, strValidationJ33,
            strValidationJ34, strValidationJ35, strValidationJ36, strValidationJ37, strValidationJ38, strValidationJ39, strValidationJ40, strValidationJ41,
            strValidationJ42, strValidationJ43;
        strValidationJ2 = "<script language='javascript'>";
        strValidationJ5 = "SetAlertMessages('";
        strValidationJ6 = rm.GetString("Alert_EnterDate", ci);
        strValidationJ7 = "','";
        strValidationJ8 = rm.GetString("Alert_EnterToDate", ci);
        strValidationJ9 = "');";
        strValidationJ10 = "SetAlertCheckDate('";
        strValidationJ11 = rm.GetString("Alert_Validmonthdatefourdigit", ci);
        strValidationJ12 = "','";
        strValidationJ13 = rm.GetString("Alert_Validdatemonthfourdigit", ci);
        strValidationJ14 = "','";
        strValidationJ15 = rm.GetString("Alert_Invalidyearentry", ci);
        strValidationJ16 = "','";
        strValidationJ17 = rm.GetString("Alert_Invalidmonthentry", ci);
        strValidationJ18 = "','";
        strValidationJ19 = rm.GetString("Alert_Invaliddateentry", ci);
        strValidationJ20 = "','";
        strValidationJ21 = rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci);
        strValidationJ22 = "','";
        strValidationJ23 = rm.GetString("Alert_Entertime", ci);
        strValidationJ24 = "','";
        strValidationJ25 = rm.GetString("Alert_Invalidvalueforhours", ci);
        strValidationJ26 = "','";
        strValidationJ27 = rm.GetString("Alert_Invalidvalueforminites", ci);
        strValidationJ28 = "','";
        strValidationJ29 = rm.GetString("Alert_Invalidtimeformat1", ci);
        strValidationJ30 = "','";
        strValidationJ31 = rm.GetString("Alert_PleaseentervalidDateandTime", ci);
        strValidationJ32 = "','";
        strValidationJ33 = rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci);
        strValidationJ34 = "','";
        strValidationJ35 = rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci);
        strValidationJ36 = "','";
        strValidationJ37 = rm.GetString("Alert_PleaseentervalidDateandTime", ci);
        strValidationJ38 = "','";
        strValidationJ39 = rm.GetString("Alert_Invalidvalueforhours", ci);
        strValidationJ40 = "','";
        strValidationJ41 = rm.GetString("Alert_Invalidvalueforminites", ci);
        strValidationJ42 = "');";
        strValidationJ43 = "</script>";
        // Two client calls are assembled: SetAlertMessages with the two required-date messages,
        // then SetAlertCheckDate with sixteen quoted arguments separated by ','. Each message
        // needs both its text piece and a separator piece in the concatenation that follows, or
        // the arguments shift.
        strValidationJ3 = strValidationJ5 + strValidationJ6 + strValidationJ7 + strValidationJ8 + strValidationJ9;
        strValidationJ4 = strValidationJ10 + strValidationJ11 + strValidationJ12 + strValidationJ13 + strValidationJ14 + strValidationJ15 + strValidationJ16 + strValidationJ17 + strValidationJ18 + strValidationJ19 + strValidationJ20 + strValidationJ21 + strValidationJ22 + strValidationJ23 + strValidationJ24 + strValidationJ25 + strValidationJ26 + strValidationJ27 + strValidationJ28 + strValidationJ29 + strValidationJ30 + strValidationJ31 + strValidationJ32 + strValidationJ33 + strValidationJ34 + strValidationJ35 + strValidationJ36 + strValidationJ37 + strValidationJ38 + strValidationJ39 + strValidationJ40 + strValidationJ41 + strValidationJ42 + strValidationJ43;
        strValidationJ2 = strValidationJ2 + strValidationJ3 + strValidationJ4;
        // Registered under the key SetAlertMessages, so the block is emitted only once per page.
        Page.RegisterStartupScript("SetAlertMessages", strValidationJ2);
        #endregion

        // Runs on every request; when no rights row exists it redirects away before any of the
        // filter setup below.
        UserRights();

        if (!IsPostBack)
        {
            // Source=Email means the page acts as a scheduling popup: the date inputs and View row
            // are hidden and Save is shown. Any other Source value leaves the visibility as the
            // markup declares it.
            if (Request.QueryString["Source"] != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;

                }
            }
            else
            {
                // Without a Source the normal layout applies: the dates and View are visible and
                // Save is hidden.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }

            BindingEmployeeCategoryandType();
            FillDesignation();

            // A ScheduleId restores the filters saved for an email schedule from the database;
            // otherwise any filters that btnSave_Click saved earlier in session are restored.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strFilters = this.hdnReportFilters.Value;
                string script = "<script language='javascript' type='text/javascript'>";
                script += "GethiddenValue();";
                script += " </script>";
                RegisterStartupScript("setScript", script);


                DataSet dsFilter = new DataSet();
                dsFilter = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));

                // Only the first row of the first table is read; an empty result leaves the form
                // at its defaults.
                if (dsFilter.Tables.Count > 0)
                {
                    if (dsFilter.Tables[0].Rows.Count > 0)
                    {
                        txtEmployeeId.Text = Convert.ToString(dsFilter.Tables[0].Rows[0]["EmployeeId"]);
                        txtEmployeeName.Text = Convert.ToString(dsFilter.Tables[0].Rows[0]["EmployeeName"]);
                        // BindingEmployeeCategoryandType and FillDesignation have already bound
                        // these lists, so the stored values can be selected here.
                        ddlEmpCatagory.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["EmployeeCategory"]);
                        // A stored value that is missing from its already bound list throws when
                        // it is assigned.
                        ddlEmpType.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["EmployeeType"]);
                        ddlDesignation.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["DesignationID"]);
                        ddlGender.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["Gender"]);
                        ddlManualEntryStatus.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["Status"]);
                        //EMailParentId
                        this.Session["EMailParentId"] = Convert.ToString(dsFilter.Tables[0].Rows[0]["ParentID"]);
                    }
                }

            }
            else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
        {
            // This is the string btnSave_Click builds: comma-separated '@name=value' pairs in a
            // fixed order. Positions therefore map to fields: 2 EmployeeId, 3 EmployeeName, 5
            // category, 6 type, 10 ParentId, 11 Status, 12 DesignationID and 13 Gender. Reordering
            // the pairs there breaks these indexes.
            string strFilters = Convert.ToString(Session["hdnReportFilters"]);

            string[] strFilterSplit = new string[50];
            string[] strFilterEquals = new string[50];

            strFilterSplit = strFilters.Split(',');

            // Each pair is replaced in place by the text after its first '='. For example,
            // '@Gender=M' becomes 'M'. A pair without '=' throws on index 1, and any text after a
            // second '=' is dropped.
            for (int i = 0; i < strFilterSplit.Length; i++)
            {
                    strFilterEquals = new string[5];
                    strFilterEquals = strFilterSplit[i].Split('=');
                    strFilterSplit[i] = strFilterEquals[1];
            }

            // '~' is turned back into ',' because btnSave_Click encodes commas in these two values
            // as '~' so they do not split the list.
            txtEmployeeName.Text = Convert.ToString(strFilterSplit[3]).Replace("~", ",");  //Employee Name
            txtEmployeeId.Text = Convert.ToString(strFilterSplit[2]).Replace("~", ","); //Employee ID
            ddlEmpCatagory.SelectedValue = Convert.ToString(strFilterSplit[5]);
            ddlEmpType.SelectedValue = Convert.ToString(strFilterSplit[6]);
            ddlDesignation.SelectedValue = Convert.ToString(strFilterSplit[12]);
            ddlGender.SelectedValue = Convert.ToString(strFilterSplit[13]);
            ddlManualEntryStatus.SelectedValue = Convert.ToString(strFilterSplit[11]);
            Session["EMailParentId"] = Convert.ToString(strFilterSplit[10]);
        }

            // A null session value skips the block, because Convert.ToInt16 of null gives 0; any
            // non-null value is cleared, so every first load starts with no organisation level
            // chosen.
            if (this.Session["parentLevelId"] != null || Convert.ToInt16(this.Session["parentLevelId"]) != 0)
            {
                this.Session["parentLevelId"] = null;
            }

            // Hidden1 passes the session's IDateFormat to the client side.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            // Re-adds the title attribute on designation items just before they render.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);


            // Defaults the range to the start of the current month through today, formatted with
            // MDateFormat. This runs after the filter restore, so restored filters never set the
            // dates.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
        else
        {
            // Postbacks repeat the Source-based visibility toggle, so the popup layout holds
            // across round trips.
            if (Request.QueryString["Source"] != null)
            {
                if (System.Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;

                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }
        }
        
    // Checked on every request, after the form is built, so the controls hidden here stay hidden
    // on postbacks as well.
    intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
    if (intIndividualUser >= 1)
    {
        PlaceHolderManualEntry.Controls.Clear();
        divEmployeeDetails.Visible = false;
        lblEmpSwipe.Visible = false;
        txtSwipeCard.Visible = false;
    }

    // Get the From and To Dates from the Text box
    gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
    // Conversion runs on every request, so the click handlers, which fire after Page_Load, find
    // the posted dates already converted in strFromdate and strTodate.
    strFromdate = txtFromDate.Text;
    strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
    strTodate = txtToDate.Text;
    strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

    int blnChkForLicence = 0;
    // Page id 98 must be present in the licence for the status filter to show; a result of 0 hides
    // its container.
    blnChkForLicence = objCommon.CheckPageExistsInLicense(98);

    if (blnChkForLicence == 0)
    {
        strlblStatus.Style.Add("display", "none");
    }

    // Compared with the exact file name that Page_PreInit assigns, so the header is hidden only in
    // popup mode.
    if (Convert.ToString(this.Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
    {
        conHeader.Visible = false;
    }

    }


    /// <summary>
    /// The master page can only be changed this early in the page lifecycle; any Source query
    /// value, not only Email, selects the popup master.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    /// <summary>
    /// Binds designations with TitleId as the value; when there are no rows, the markup's own items
    /// stay. Each item gets a title attribute equal to its text so hovering shows the full name. A
    /// data set with no tables throws on Tables[0].
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsDesignation = new DataSet();
        dsDesignation = objEmployee.select_CommonDesignation();
        if (dsDesignation != null)
        {
            if (dsDesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesignation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            dsDesignation.Dispose();

            foreach (ListItem li in ddlDesignation.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

    }
    /// <summary>
    /// Same pattern for categories and types, each queried with an empty string argument; an empty
    /// result leaves the markup items in place, including the first entry that LoadStrings
    /// relabels.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsCategory = new DataSet();
        dsCategory = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsCategory != null)
        {
            if (dsCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dsCategory.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

        DataSet dsType = new DataSet();
        dsType = objEmployee.SelectTypeDetailsEmployee("");
        if (dsType != null)
        {
            if (dsType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsType.Dispose();

            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }

    }
    #region Validation
    /// <summary>
    /// Server check that the From date is not after today. The text is converted and parsed, then
    /// whole days from today are counted. A date two days ahead gives a diff of 2 and fails with a
    /// message; today gives 0 and passes. Any conversion or parse exception is caught and leaves
    /// IsValid as it was.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime CurrentDate, startdate;
            TimeSpan ts;
            int diff;
            // Today is formatted as MM/dd/yyyy text and parsed back, which gives a midnight value
            // to compare against the parsed input.
            CurrentDate = Convert.ToDateTime(System.DateTime.Today.Date.ToString("MM/dd/yyyy"));
            startdate = System.DateTime.Parse(strFromdate);

            ts = startdate.Subtract(CurrentDate);
            diff = ts.Days;
            if (diff <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch 
        {
        }
    }

    /// <summary>
    /// Same rule for the To date: it may be today or earlier, but never later.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime CurrentDate, startdate;
            TimeSpan ts;
            int diff;
            CurrentDate = Convert.ToDateTime(System.DateTime.Today.Date.ToString("MM/dd/yyyy"));
            startdate = System.DateTime.Parse(strTodate);

            ts = startdate.Subtract(CurrentDate);
            diff = ts.Days;
            if (diff <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch 
        {
        }
    }
    #endregion


    #region Compare Date
    /// <summary>
    /// Checks that the To date is on or after the From date. From on the 5th and To on the 3rd
    /// gives a diff of -2 and fails; equal dates give 0 and pass. TimeSpan.Days drops partial days,
    /// so two times on the same day never fail.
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
            DateTime ToDate, startdate;
            TimeSpan ts;
            int diff;
            ToDate = System.DateTime.Parse(strTodate);
            startdate = System.DateTime.Parse(strFromdate);

            ts = ToDate.Subtract(startdate);
            diff = ts.Days;
            if (diff >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch 
        {
        } 

    }
    #endregion

    #endregion

    #region custom_methods

    #region Load String
    /// <summary>
    /// Sets every visible caption from the resource set. Fixed list positions are assumed:
    /// ddlManualEntryStatus needs five items, ddlGender three, and the category, type and
    /// designation lists at least one; a shorter list throws.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblManualTimeEntry.Text = rm.GetString("Report_ManualTimeEntrys", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        ddlManualEntryStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlManualEntryStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlManualEntryStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlManualEntryStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlManualEntryStatus.Items[4].Text = rm.GetString("btn_Reject", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        
    }
    #endregion

    #region UserRights
    //User Rights checking
    private void UserRights()
    {
        // Reads viewPrv for page 92 and the session's user group; a missing userGroup_Id converts
        // to 0.
        ds_Checkuser = objCheckUser.checkRights(92, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv is treated as permitted. Only an explicit value other than 1 hides
            // View and Export. No rights row at all sends the user back to the reports landing page.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
                btn_View.Visible = true;
            else
            {
                btn_View.Visible = false;
                btn_Export.Visible = false;
            }
        }
        else
            Response.Redirect("ReportsLandingPage.aspx");
    }
    #endregion

    /// <summary>
    /// Attached by Page_Load on first load; it restores the title attributes at PreRender, because
    /// ListItem attributes are not kept in view state.
    /// </summary>
    private void LB_PreRender(object sender, System.EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    /// <summary>
    /// Builds an Excel 97 workbook from the raw report rows and streams it as the response. It
    /// reads the original column names such as IsDiscrepancyEntry, Created_By and name, so it needs
    /// the data before the renaming that btn_Export_Click applies. Rows run: an optional level
    /// title, a date range title, a blank row, 14 column headers, then one row per record.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        #region code
        
        HSSFWorkbook wb = new HSSFWorkbook();
        HSSFSheet sheet = (HSSFSheet)wb.CreateSheet("Manual Time Entry Report");
        int iRow = 0;
        HSSFRow row = (HSSFRow)sheet.CreateRow(iRow); //Create New Row for Headers
        HSSFFont fontHeader = (HSSFFont)wb.CreateFont();

        fontHeader.Boldweight = (short)FontBoldWeight.Bold;
        fontHeader.Color = HSSFColor.Maroon.Index;
        fontHeader.FontHeightInPoints = 10;

        HSSFCellStyle cellStyleYellow = (HSSFCellStyle)wb.CreateCellStyle();
        cellStyleYellow.SetFont(fontHeader);
        cellStyleYellow.FillForegroundColor = IndexedColors.White.Index;
        cellStyleYellow.FillPattern = FillPattern.SolidForeground;
        cellStyleYellow.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleYellow.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleYellow.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleYellow.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        HSSFCellStyle cellStyleHeader = (HSSFCellStyle)wb.CreateCellStyle();
        cellStyleHeader.SetFont(fontHeader);
        cellStyleHeader.Alignment = HorizontalAlignment.Center;

        HSSFCellStyle cellStyleFooter = (HSSFCellStyle)wb.CreateCellStyle();
        cellStyleFooter.SetFont(fontHeader);

        HSSFCellStyle cellStyle = (HSSFCellStyle)wb.CreateCellStyle();
        cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        // The first cell of dtLevelName becomes a centred title merged across columns 0 to 13;
        // with no rows, the date title moves up to row 0.
        if (dtLevelName.Rows.Count > 0)
        {
            row.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));

            sheet.AddMergedRegion(new CellRangeAddress(iRow, iRow, 0, 13));
            row.GetCell(0).CellStyle = cellStyleHeader;
            iRow++;
            row = (HSSFRow)sheet.CreateRow(iRow);
        }

        // The date range shows the text boxes as typed, not the converted values.
        row.CreateCell(0).SetCellValue("Manual Time Entry Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
        row.GetCell(0).CellStyle = cellStyleHeader;
        sheet.AddMergedRegion(new CellRangeAddress(iRow, iRow, 0, 13));
        iRow++;
        // An empty row separates the titles from the column headers.
        row = (HSSFRow)sheet.CreateRow(iRow);//Create New Blank Row
        iRow++;
        row = (HSSFRow)sheet.CreateRow(iRow); //Create New Row for Headers
        row.CreateCell(0).SetCellValue("Sl.No");
        row.CreateCell(1).SetCellValue("Employee Id");
        row.CreateCell(2).SetCellValue("Employee Name");
        row.CreateCell(3).SetCellValue("Level");
        row.CreateCell(4).SetCellValue("Gender");
        row.CreateCell(5).SetCellValue("Raised By");
        row.CreateCell(6).SetCellValue("Raised On");
        row.CreateCell(7).SetCellValue("Entry Type");
        row.CreateCell(8).SetCellValue("In Date");
        row.CreateCell(9).SetCellValue("In Time");
        row.CreateCell(10).SetCellValue("Out Date");
        row.CreateCell(11).SetCellValue("Out Time");
        row.CreateCell(12).SetCellValue("Status");
        row.CreateCell(13).SetCellValue("Reason");
        // Headers and data share the column range 0 to 13; adding a column means widening this
        // loop, both merge ranges and the data loop together.
        for (int ColumnHeaders = 0; ColumnHeaders <= 13; ColumnHeaders++)//Apply Style to Column Headers
            row.GetCell(ColumnHeaders).CellStyle = cellStyleYellow;
        iRow++;

        string strEmployeeIdFilter = string.Empty;
        int intSnocounter = 1;
        foreach (DataRow dr in dsEmp.Tables[0].Rows) // Populate all Emp Details
        {
            row = (HSSFRow)sheet.CreateRow(iRow);
            // The serial number advances only when the employee id differs from the previous row,
            // so records must arrive grouped by employee: ids A, A, B give 1, blank, 2.
            if ((strEmployeeIdFilter == string.Empty) || (strEmployeeIdFilter != Convert.ToString(dr["ManualTimeEntry_Employee_Id"])))
            {
                row.CreateCell(0).SetCellValue(Convert.ToString(intSnocounter));
                intSnocounter = intSnocounter + 1;
            }
            else
            {
                row.CreateCell(0).SetCellValue(string.Empty);
            }

            row.CreateCell(1).SetCellValue(Convert.ToString(dr["ManualTimeEntry_Employee_Id"]));
            row.CreateCell(2).SetCellValue(Convert.ToString(dr["Employee_Name"]));
            row.CreateCell(3).SetCellValue(Convert.ToString(dr["name"]));
            row.CreateCell(4).SetCellValue(Convert.ToString(dr["Gender"]));
            row.CreateCell(5).SetCellValue(Convert.ToString(dr["Created_By"]));
            row.CreateCell(6).SetCellValue(Convert.ToString(dr["Created_DateTime"]));
            row.CreateCell(7).SetCellValue(Convert.ToString(dr["IsDiscrepancyEntry"]));
            row.CreateCell(8).SetCellValue(Convert.ToString(dr["ManualTimeEntry_InDate"]));
            row.CreateCell(9).SetCellValue(Convert.ToString(dr["ManualTimeEntry_InTime"]));
            row.CreateCell(10).SetCellValue(Convert.ToString(dr["ManualTimeEntry_OutDate"]));
            row.CreateCell(11).SetCellValue(Convert.ToString(dr["ManualTimeEntry_OutTime"]));
            row.CreateCell(12).SetCellValue(Convert.ToString(dr["ManualTimeEntry_Status"]));
            row.CreateCell(13).SetCellValue(Convert.ToString(dr["ManualTimeEntry_Reason"]));
            strEmployeeIdFilter = Convert.ToString(dr["ManualTimeEntry_Employee_Id"]);
            for (int ColumnHeaders = 0; ColumnHeaders <= 13; ColumnHeaders++)//Apply Style to Column Headers
            {
                row.GetCell(ColumnHeaders).CellStyle = cellStyle;
                // Every column is autosized after each data row, so the widths fit all content
                // written so far.
                sheet.AutoSizeColumn(ColumnHeaders);
            }
            iRow++;

        }
        // A second sheet explains the entry type codes M and D.
        HSSFSheet sheetLegends = (HSSFSheet)wb.CreateSheet("Legends");
        //set display options
        sheetLegends.IsPrintGridlines = true;
        sheetLegends.VerticallyCenter = true;
        int rowLegends = 0;
        HSSFRow rowLeg = (HSSFRow)sheetLegends.CreateRow(rowLegends);
        // New font and style objects are created here rather than edited, because cells on the
        // first sheet still reference the earlier ones and editing those would recolour them.
        fontHeader = (HSSFFont)wb.CreateFont();

        fontHeader.Boldweight = (short)FontBoldWeight.Bold;
        fontHeader.Color = HSSFColor.Red.Index;
        fontHeader.FontHeightInPoints = 10;
        cellStyleYellow = (HSSFCellStyle)wb.CreateCellStyle();
        cellStyleYellow.SetFont(fontHeader);
        cellStyleYellow.FillForegroundColor = IndexedColors.White.Index;
        cellStyleYellow.FillPattern = FillPattern.SolidForeground;

        HSSFCellStyle cellStylePink = (HSSFCellStyle)wb.CreateCellStyle();
        cellStylePink.SetFont(fontHeader);
        cellStylePink.FillForegroundColor = IndexedColors.Pink.Index;
        cellStylePink.FillPattern = FillPattern.SolidForeground;

        HSSFFont fontTitle = (HSSFFont)wb.CreateFont();
        fontTitle.Boldweight = (short)FontBoldWeight.Bold;
        fontTitle.Color = HSSFColor.Pink.Index;
        
        fontTitle.FontHeightInPoints = 10;
        HSSFCellStyle cellStyleTitle = (HSSFCellStyle)wb.CreateCellStyle();
        cellStyleTitle.SetFont(fontTitle);
        cellStyleTitle.FillForegroundColor = IndexedColors.White.Index;
        cellStyleTitle.FillPattern = FillPattern.SolidForeground;

        rowLeg.CreateCell(0).SetCellValue("");
        rowLeg.CreateCell(1).SetCellValue("M-Manual Entry");
        sheetLegends.AddMergedRegion(new CellRangeAddress(rowLegends, rowLegends, 1, 5));
        rowLeg.GetCell(1).CellStyle = cellStyleYellow;
        rowLegends++;

        rowLeg = (HSSFRow)sheetLegends.CreateRow(rowLegends);
        rowLeg.CreateCell(0).SetCellValue("");
        rowLeg.CreateCell(1).SetCellValue("D-Discrepancy Entry");
        sheetLegends.AddMergedRegion(new CellRangeAddress(rowLegends, rowLegends, 1, 5));
        rowLeg.GetCell(1).CellStyle = cellStyleYellow;
        rowLegends++;
        


        // The workbook is serialised into memory first so its whole byte array can be sent in one
        // write.
        using (MemoryStream output = new MemoryStream())
        {
            wb.Write(output);
            wb.WriteProtectWorkbook("sa", "");
            // {0:d} gives the server culture's short date; any '/' separators become '-' so the
            // text is usable in a file name.
            string strfilename = string.Format("ManualTimeEntryReport-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", strfilename));
            // Clear drops page markup already buffered so that only the workbook bytes reach the
            // client; SuppressContent and CompleteRequest then stop the rest of the page from
            // rendering without aborting the thread.
            Response.Clear();
            Response.BinaryWrite(output.ToArray());
            Response.Flush();
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
        #endregion

    }
    #endregion

    #region Button_Click
    /// <summary>
    /// Opens the report viewer in a new window with every filter in its query string. It acts only
    /// when all validators pass and relies on Page_Load having filled strFromdate and strTodate.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {


        string ReportEmployees = "All";
        try
        {
            if (Page.IsValid == true)
            {
                String From = strFromdate;
                String To = strTodate;
                // Any value outside the five named statuses maps to All.
                if (ddlManualEntryStatus.SelectedValue == "Approved")
                {
                    ReportEmployees = "Approved";
                }
                else if (ddlManualEntryStatus.SelectedValue == "Forwarded")
                {
                    ReportEmployees = "Forwarded";
                }
                else if (ddlManualEntryStatus.SelectedValue == "Pending")
                {
                    ReportEmployees = "Pending";
                }
                else if (ddlManualEntryStatus.SelectedValue == "Rejected")
                {
                    ReportEmployees = "Rejected";
                }
                else if (ddlManualEntryStatus.SelectedValue == "Deleted")
                {
                    ReportEmployees = "Deleted";
                }
                else
                {
                    ReportEmployees = "All";
                }
                                
                string Level=string.Empty;
                string Employee = string.Empty;
                string EmpCode = string.Empty;


                //Added for individual user
                if (intIndividualUser >= 1)
                {
                    // Individual users can only report on themselves: the session's employee code
                    // replaces the typed filters.
                    Employee = string.Empty;
                    Level = string.Empty;
                    EmpCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    EmpCode = Convert.ToString(txtEmployeeId.Text.Trim());

                        // Single quotes are doubled and spaces become '%', so a typed 'first last'
                        // is sent as 'first%last'.
                        Employee = txtEmployeeName.Text.Replace("'", "''");
                        Employee = Employee.Replace(' ', '%');

                        // The level comes from the session's chosen parent level, 0 when none is
                        // chosen, together with the user's LevelRights.
                        Level = rptcommon.getNodes((int)(Convert.ToInt16(this.Session["parentLevelId"])), Convert.ToString(this.Session["LevelRights"]));

                }

                // The script is written straight into the response ahead of the page markup, which
                // is why it carries its own DOCTYPE and compatibility meta tag.
                string strScript = "";
                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                strScript += "<script language='javascript'>";
                // Free-text values are URL-encoded one by one; category, type and designation go
                // through Convert.ToInt32, so their list values must be numeric or the click
                // throws.
                string strViewerUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=ManualTimeEntry&dtFrom=" + HttpUtility.UrlEncode(From) + "&dtTo=" + HttpUtility.UrlEncode(To) + "&empid=" + HttpUtility.UrlEncode(EmpCode) + "&shft=0&EmpName=" + HttpUtility.UrlEncode(Employee) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(this.Session["parentLevelId"]) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(this.Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(this.Session["GradeLevel"])) + "&Status=" + ReportEmployees + "&SwipeCard=" + HttpUtility.UrlEncode(Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue);
                // The finished URL is escaped for a JavaScript string literal before it goes
                // inside the single quotes of window.open.
                strScript += "window.open('" + HttpUtility.JavaScriptStringEncode(strViewerUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strScript += "</script>";
                Response.Write(strScript);

            }

        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }
    }


    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {
                string EmployeeName, strLevel;
                string EmpCode = string.Empty;


                //Added for individual user
                if (intIndividualUser >= 1)
                {
                    EmployeeName = string.Empty;
                    strLevel = string.Empty;
                    EmpCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    EmployeeName = Convert.ToString(txtEmployeeName.Text);
                    EmpCode = Convert.ToString(txtEmployeeId.Text).Trim();

                        EmployeeName = txtEmployeeName.Text.Replace("'", "''");
                        strLevel = rptcommon.getNodes((int)(Convert.ToInt16(this.Session["parentLevelId"])), Convert.ToString(this.Session["LevelRights"]));
                        // Commas inside values would split the list, so the level, name and id
                        // replace them with '~'; Page_Load turns '~' back into ',' for the name
                        // and id.
                        if (strLevel.Contains(","))
                        {
                            strLevel = strLevel.Replace(",", "~");
                        }
                        if (EmployeeName.Contains(","))
                        {
                            EmployeeName = EmployeeName.Replace(",", "~");
                        }

                        if (EmpCode.Contains(","))
                        {
                            EmpCode = EmpCode.Replace(",", "~");
                        }
                }

                //Used for assigning to the Stored-Procedures
                StringBuilder strReportFilters = new StringBuilder();
                // The pair order is fixed, because Page_Load reads positions 2, 3, 5, 6, 10, 11,
                // 12 and 13 by index.
                strReportFilters.Append("@fromDate= Duration_From ,");
                strReportFilters.Append("@ToDate= Duration_To ,");
                strReportFilters.Append("@EmployeeId=" + EmpCode + ",");
                strReportFilters.Append("@EmployeeName=" + EmployeeName + ",");
                strReportFilters.Append("@LevelID=" + strLevel + ",");
                strReportFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                strReportFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                strReportFilters.Append("@UserGroupName=" + Convert.ToString(this.Session["UserGroupName"]) + ",");
                strReportFilters.Append("@GradeLevel=" + Convert.ToString(this.Session["GradeLevel"]) + ",");
                strReportFilters.Append("@EmpSwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                strReportFilters.Append("@ParentId=" + Convert.ToInt32(this.Session["parentLevelId"]) + ",");
                strReportFilters.Append("@Status=" + ddlManualEntryStatus.SelectedValue + ",");
                strReportFilters.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                strReportFilters.Append("@Gender=" + (ddlGender.SelectedValue) + ",");
                strReportFilters.Append("@EmpAutoId=0");

                this.Session["hdnReportFilters"] = string.Empty;
                // The StringBuilder itself is stored; Page_Load reads it back through
                // Convert.ToString.
                this.Session["hdnReportFilters"] = strReportFilters;


                string scriptString = "<script language=\"javascript\">";
                // Both values go into the topmost window's hidden fields by their rendered ids,
                // with the filter text escaped for a JavaScript string; the jQuery modal call then
                // closes the popup.
                scriptString += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='"
                + HttpUtility.JavaScriptStringEncode(strReportFilters.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(this.Session["parentLevelId"]) + "';}";
                scriptString += "parent.$('#myModalReport').modal('hide');";
                scriptString += "</script>";
                Response.Write(scriptString);

            }

        }
        catch { }
        finally
        {
        }
    }

    /// <summary>
    /// Closes the popup by hiding the parent's modal once this page renders; no filters are saved.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);

    }
    /// <summary>
    /// Fetches the report rows directly, renames and prunes columns for display, and hands the data
    /// set to Excel_Export.aspx through session.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        DataSet dsEmp = new DataSet();
        string ReportEmployees = "All";
        string strEmpAutoID = "0";

        try
        {
            //checking the report is based on login/department + login wise
            if (Session["ReportsBasedOn"] != null)//if session is not null
            {
                if (Convert.ToString(Session["ReportsBasedOn"]) == "False") //entire single department wise is checked
                {
                    strEmpAutoID = "0";
                }
                else
                {
                    // Any setting other than False limits the report to the logged-in employee's
                    // EmpAutoID; a missing ReportsBasedOn value keeps 0.
                    strEmpAutoID = Convert.ToString(Session["EmpAutoID"]);
                }
            }

            if (Page.IsValid == true)
            {
                String From = strFromdate;
                String To = strTodate;
                // Same mapping as btn_View_Click: unknown values fall back to All.
                switch (ddlManualEntryStatus.SelectedValue)
                {
                    case "Approved":
                        ReportEmployees = "Approved";
                        break;
                    case "Forwarded":
                        ReportEmployees = "Forwarded";
                        break;
                    case "Pending":
                        ReportEmployees = "Pending";
                        break;
                    case "Rejected":
                        ReportEmployees = "Rejected";
                        break;
                    case "Deleted":
                        ReportEmployees = "Deleted";
                        break;
                    default:
                        ReportEmployees = "All";
                        break;
                }


                string strLevel = string.Empty;
                string Employee = string.Empty;
                string EmpCode = string.Empty;

                //Added for individual user
                if (intIndividualUser >= 1)
                {
                    Employee = string.Empty;
                    strLevel = string.Empty;
                    EmpCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    EmpCode = Convert.ToString(txtEmployeeId.Text.Trim());

                        // Same name handling as the View handler: quotes are doubled and spaces
                        // become '%'.
                        Employee = txtEmployeeName.Text.Replace("'", "''");
                        Employee = Employee.Replace(' ', '%');

                        strLevel = rptcommon.getNodes((int)(Convert.ToInt16(this.Session["parentLevelId"])), Convert.ToString(this.Session["LevelRights"]));

                }

                // Category, type, parent level and designation are narrowed to Int16, so a value
                // above 32767 throws an OverflowException.
                dsEmp = rptEmp.SelectManualTimeEntryReport(Employee, EmpCode, From, To, strLevel, Convert.ToInt16(ddlEmpCatagory.SelectedValue), Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), ReportEmployees, Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''"),Convert.ToInt16(Session["parentLevelId"]),Convert.ToInt16(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(strEmpAutoID));

                DataTable dtLevel = new DataTable();
                // A level header is fetched only when a parent level is chosen; with 0, dtLevel
                // stays an empty table.
                if (Convert.ToInt16(this.Session["parentLevelId"]) != 0)
                {
                    dtLevel = rptEmp.getHeader((int)(Convert.ToInt16(this.Session["parentLevelId"])));
                }

                // "Table" is the default name of the first filled table; a missing table or zero
                // rows shows a message and stops before any export.
                if ((dsEmp.Tables["Table"] == null) || (dsEmp.Tables["Table"].Rows.Count == 0))
                {
                    MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }

                // Internal column names are renamed to the captions the export shows; each step is
                // guarded, so a column the query does not return is skipped.
                if (dsEmp.Tables[0].Columns.Contains("ManualTimeEntry_InPunchType"))
                {
                    dsEmp.Tables[0].Columns["ManualTimeEntry_InPunchType"].ColumnName = "In Punch Type";
                }
                if (dsEmp.Tables[0].Columns.Contains("ManualTimeEntry_OutPunchType"))
                {
                    dsEmp.Tables[0].Columns["ManualTimeEntry_OutPunchType"].ColumnName = "Out Punch Type";
                }
                if (dsEmp.Tables[0].Columns.Contains("IsDiscrepancyEntry"))
                {
                    dsEmp.Tables[0].Columns["IsDiscrepancyEntry"].ColumnName = "Entry Type";
                }
                if (dsEmp.Tables[0].Columns.Contains("Created_By"))
                {
                    dsEmp.Tables[0].Columns["Created_By"].ColumnName = "Raised By";
                }
                if (dsEmp.Tables[0].Columns.Contains("Created_DateTime"))
                {
                    dsEmp.Tables[0].Columns["Created_DateTime"].ColumnName = "Raised On";
                }
                if (dsEmp.Tables[0].Columns.Contains("name"))
                {
                    dsEmp.Tables[0].Columns["name"].ColumnName = "Level";
                }
                // Internal columns are dropped so they do not appear in the export.
                if (dsEmp.Tables[0].Columns.Contains("ManualTimeEntry_Id"))
                {
                    dsEmp.Tables[0].Columns.Remove("ManualTimeEntry_Id");
                }
                if (dsEmp.Tables[0].Columns.Contains("TitleName"))
                {
                    dsEmp.Tables[0].Columns.Remove("TitleName");
                }
                if (dsEmp.Tables[0].Columns.Contains("ManualTimeEntry_Date"))
                {
                    dsEmp.Tables[0].Columns.Remove("ManualTimeEntry_Date");
                }
                if (dsEmp.Tables[0].Columns.Contains("Modified_By"))
                {
                    dsEmp.Tables[0].Columns.Remove("Modified_By");
                }
                if (dsEmp.Tables[0].Columns.Contains("Modified_DateTime"))
                {
                    dsEmp.Tables[0].Columns.Remove("Modified_DateTime");
                }
                // The export page reads the data back from session under Export_ExcelData, with
                // the typed date texts passed in its query string.
                this.Session["Export_ExcelData"] = dsEmp;
                Response.Redirect("Excel_Export.aspx?ReportName=Manual Time Entry" + "&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text) + "");
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
        finally
        {
        }
    }
    private void GetEntranceDetails()
    {
    }
    #endregion
    #region item list
    /// <summary>
    /// Inserts the five status entries at positions 0 to 4 with text and value equal, matching the
    /// strings the click handlers compare against; any existing items are pushed after them.
    /// </summary>
    public void LoadManualEntryStatus()
    {
        ddlManualEntryStatus.Items.Insert(0, "All");
        ddlManualEntryStatus.Items.Insert(1, "Approved");
        ddlManualEntryStatus.Items.Insert(2, "Forwarded");
        ddlManualEntryStatus.Items.Insert(3, "Pending");
        ddlManualEntryStatus.Items.Insert(4, "Rejected");
    }
    #endregion
    protected void txtFromDate_TextChanged(object sender, EventArgs e) 
    {
    } 
}
