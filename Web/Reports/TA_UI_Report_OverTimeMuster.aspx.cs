/*
 * Serves a report page that shows two DevExpress grids for a date range and employee filters: a
 * work-hours summary and an overtime detail. Either grid can be exported to XLSX or PDF. On the
 * first request Page_Load loads localized text, user rights and drop-down lists; on every request
 * it rebinds both grids from tables cached in ViewState and re-reads the date boxes. The view
 * button runs clearControls, GetAndSetFieldValues and GetData in that order, so the filter fields
 * are filled before the report query reads them. The export handlers on later postbacks depend on
 * the ViewState tables that GetData leaves behind.
 */
using BusinessLogicLayer.UI.Reports.TA;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLogicLayer;
using System.IO;


using DevExpress.Pdf;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using System.Data.OleDb;


using DevExpress.Web;


public partial class Reports_TA_UI_Report_OverTimeMuster : Base.BasePage
{
    #region Variables

    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights rows from UserRights. After a check that returns rows, it is cached in
    /// ViewState under "vsUserRights" so later calls skip the lookup.
    /// </summary>
    private DataSet ds_Checkuser = new DataSet();
    private GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    private cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    HeaderInformation hdrTable = new HeaderInformation();

    string reportName = "";
    DataSet dsEmp = new DataSet();
    string empName = "";
    string empId = "";
    string Level = "";
    string strScript = "";
    string strReportType = string.Empty;
    string ParenetLevelid = string.Empty;
    string strSwipeCard = "";
    string SelectedMonth = "";
    string SelectedYear = "";
    /// <summary>
    /// Set by GetAndSetFieldValues from the session. It stays empty when Session["ReportsBasedOn"]
    /// is absent, and GetData then passes Session["EmpAutoID"] instead.
    /// </summary>
    string strEmpAutoId = string.Empty;                                        
    #endregion

    #region Pageevents

    /// <summary>
    /// Built anew on every Page_Load from the session language name. Every later GetString call in
    /// the page, including those in the validators, reads from it.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// A value of 1 or more marks the user's group as individual, which limits the report to the
    /// signed-in employee. It is cached in ViewState after the first check.
    /// </summary>
    private int intIndividualUser;
    /// <summary>
    /// These hold the box dates after objCommon.DateConvertion with the session format in
    /// gstrDateFormat. Page_Load and the date validators refresh them.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    int ColCount, EndCount, rowCountval;
    String sheetName;
    int rowIndex1;
    /// <summary>
    /// Inclusive day count of the chosen range, worked out in lnkbtnGrid_Click to enforce the
    /// 31-day cap.
    /// </summary>
    int day;
    int employeeCategory;
    int employeeType;
    /// <summary>
    /// The converted range dates handed to the report query. Only lnkbtnGrid_Click sets them, and
    /// it does so before it calls GetData.
    /// </summary>
    string strdtFromDate;
    string strdtToDate;
    DateTime dtFromDate1;
    DateTime dtToDate1;
    TimeSpan diff;



    /// <summary>
    /// The first-request setup is guarded by IsPostBack. The ViewState rebinding, individual-user
    /// check and date conversion below run on every request, postbacks included.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);                                        
        if (!Page.IsPostBack)
        {
            CheckPages(0);                                        
            objCommon.menu("OverTime", "308");
        }

        // The session language string serves as the resource base name inside App_GlobalResources.
        // This must run before the alert script and LoadStrings, which both read rm.
        rm = new ResourceManager(Convert.ToString(this.Session["Session_ActiveLanguage"]), System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(this.Session["SiteMapProvider"]);

        // Passes localized alert texts to client-side validation functions. The arguments are
        // positional, so their order must match the parameter lists of MaxLengthh,
        // SetAlertMessages and SetAlertCheckDate.
        String strScriptvalidation = "";
        strScriptvalidation = "<script language='javascript'>";
        strScriptvalidation = strScriptvalidation + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScriptvalidation = strScriptvalidation + "SetAlertMessages('";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_EnterDate", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_EnterToDate", ci) + "');";
        strScriptvalidation = strScriptvalidation + "SetAlertCheckDate('";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Invalidyearentry", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Invalidmonthentry", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Invaliddateentry", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Entertime", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Invalidvalueforhours", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Invalidvalueforminites", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Invalidtimeformat1", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Invalidvalueforhours", ci) + "','";
        strScriptvalidation = strScriptvalidation + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScriptvalidation = strScriptvalidation + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScriptvalidation);
        gvData.Styles.CssFilePath = Convert.ToString(this.Session["GridCSS"]);
        gvDataDetailed.Styles.CssFilePath = Convert.ToString(this.Session["GridCSS"]);
        // Both grids are rebound from ViewState on every request, including the postbacks from the
        // export links, so the exporters have rows to write. clearControls nulls these entries,
        // which stops the rebinding.
        if (this.ViewState["Overtime_muster"] != null)
        {
            gvData.DataSource = (DataTable)(this.ViewState["Overtime_muster"]);
            gvData.DataBind();
        }

        if (this.ViewState["Overtime_muster1"] != null)
        {
            gvDataDetailed.DataSource = (DataTable)(this.ViewState["Overtime_muster1"]);
            gvDataDetailed.DataBind();
        }

        if (!IsPostBack)
        {
            LoadStrings(ci);                                        
            UserRights();

            strScript = "";
            divdateTime.Visible = true;

            this.trView.Visible = true;
            strScript = "";

            strScript = "<script language='javascript'>";
            strScript = strScript + "document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("Script", strScript);

            // Clears any organization level left in the session, so a fresh visit starts with no
            // level filter; GetAndSetFieldValues and GetData later read this key.
            if ((this.Session["parentLevelId"]) != null || (Convert.ToInt16(this.Session["parentLevelId"]) != 0))
            {
                this.Session["parentLevelId"] = null;
            }

            // Puts the session's IDateFormat into a hidden field so browser-side code can read it.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // The default range runs from the start of the current month to today, both formatted
            // with the session's MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));

            // The lists are bound after LoadStrings has already renamed their first items.
            BindingEmployeeCategoryandType();
            BindDesignation();
            // Attached only on the first request. It adds tooltips to the designation items just
            // before they render.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
        }



        // The individual-user lookup runs once per page instance; ViewState supplies the value on
        // postbacks.
        if (this.ViewState["vs_intIndividualUser"] == null)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(this.Session["UserGroupName"]));
            this.ViewState["vs_intIndividualUser"] = intIndividualUser;
        }
        else
        {
            intIndividualUser = (int)this.ViewState["vs_intIndividualUser"];
        }

        // Individual users cannot pick other employees, so the employee filter section is hidden
        // and the placeholder is emptied.
        if (intIndividualUser >= 1)
        {
            PlaceHolderDetailedAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        // Converts both box dates on every request with the session's MDateFormat.
        gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // A popup request, switched to this master page in Page_PreInit, hides the page header.
        if (Convert.ToString(Page.MasterPageFile) == ("TA_Popup_Report_MasterPage.master"))
        {
            conHeader.Visible = false;
        }          
    }


    /// <summary>
    /// The master page can only be changed in PreInit. Any "Source" query value, whatever its
    /// content, selects the popup master.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }

    }
      

    /// <summary>
    /// Fills the designation list with TitleName as text and TitleId as value. If the first table
    /// is empty, the list keeps its markup items; tooltips are still added whenever the DataSet is
    /// non-null.
    /// </summary>
    private void BindDesignation()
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
            ds.Dispose();
            BindTitle(ddlDesignation);
        }

    }

    /// <summary>
    /// Binds the category list (CategoryName/CategoryId) and then the type list (TypeName/TypeId).
    /// Each list is bound only when its query returns rows. GetAndSetFieldValues later treats a
    /// selected value of 0 as no filter.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        EmployeeEventData objEmpEvents = new EmployeeEventData();
        DataSet DSDetails = new DataSet();
        DSDetails = objEmpEvents.SelectCategoryDetailsEmployee("");
        if (DSDetails != null)
        {
            if (DSDetails.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = DSDetails;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            DSDetails.Dispose();

            BindTitle(ddlEmpCatagory);
        }

        DataSet dt = new DataSet();
        dt = objEmpEvents.SelectTypeDetailsEmployee("");
        if (dt != null)
        {
            if (dt.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dt;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dt.Dispose();

            BindTitle(ddlEmpType);
        }
    }

    /// <summary>
    /// Sets each item's title attribute to its text, so the browser shows the full text on hover.
    /// </summary>
    private void BindTitle(DropDownList ddl)
    {
        foreach (ListItem li in ddl.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    #endregion

    #region Methods   
    /// <summary>
    /// Method To Load Strings from Resource files.
    /// </summary>
    /// <param name="ci">Object of CultureInfo</param>
    private void LoadStrings(CultureInfo ci)
    {
        // The Items indexes used below (0 for category, type and designation, 0 to 2 for gender)
        // must already exist in the markup, because the lists are bound only after this method
        // runs.
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblReport.Text = "Over Time Report";
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);

        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);

        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
    }

    /// <summary>
    /// Checks the view right on page 308 for the session's user group. The result is cached in
    /// ViewState so the database is asked once per page instance.
    /// </summary>
    private void UserRights()
    {
        if (this.ViewState["vsUserRights"] != null)
        {
            ds_Checkuser = (DataSet)(this.ViewState["vsUserRights"]);
        }
        else
        {
            ds_Checkuser = objCheckUser.checkRights(308, Convert.ToInt32(this.Session["userGroup_Id"]), "viewPrv");
        }

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            this.ViewState["vsUserRights"] = ds_Checkuser;
            // A null viewPrv, or a value of 1, shows the view button. Any other value hides it,
            // which leaves the user unable to run the report.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
                lnkbtnGrid.Visible = true;

            else
                lnkbtnGrid.Visible = false;
        }
        else
        {
            // When the user group has no rights row for this page, the user is sent to the reports
            // landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }

    /// <summary>
    /// Runs after any rebinding in the request. Item attributes are not kept in ViewState, so the
    /// tooltips have to be added at render time.
    /// </summary>
    private void LB_PreRender(object sender, System.EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// Fills the filter fields that GetData passes to the query. Individual users get only their
    /// own employee code from the session; other users get the name, id and organization level from
    /// the page and session.
    /// </summary>
    private void GetAndSetFieldValues()
    {
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            empId = Convert.ToString(this.Session["EmployeeCodeId"]);
        }
        else
        {
            empName = (Convert.ToString(txtEmployeeName.Text));
            empId = (Convert.ToString(txtEmployeeId.Text).Trim()); ;
            Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(this.Session["LevelRights"]));
        }

        // A selected value of 0 means no category filter. The same rule applies to the type list
        // below. A non-numeric value makes Convert.ToInt32 throw.
        if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
        {
            employeeCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
        }
        else
        {
            employeeCategory = 0;
        }
        if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
        {
            employeeType = Convert.ToInt32(ddlEmpType.SelectedValue);
        }
        else
        {
            employeeType = 0;
        }

        ParenetLevelid = Convert.ToString(this.Session["parentLevelId"]);

        // If Session["ReportsBasedOn"] is "False", the value becomes "0". Any other value copies
        // Session["EmpAutoID"]. If the key is missing, strEmpAutoId stays empty.
        if (this.Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(this.Session["ReportsBasedOn"]) == "False")
                strEmpAutoId = "0";
            else
                strEmpAutoId = Convert.ToString(this.Session["EmpAutoID"]);
        }

    }


    /// <summary>
    /// Method to go back to Report Filter Page.
    /// </summary>
    protected void btnBack_Click(object sender, System.EventArgs e)
    {
        // Hides the Bootstrap modal with id myModalReport in the parent window. This has an effect
        // only when the page is shown inside that modal.
        string strScriptClose = "<script language='javascript'>";
        strScriptClose = strScriptClose + "parent.$('#myModalReport').modal('hide');";
        strScriptClose = strScriptClose + "</script>";
        Page.RegisterStartupScript("close report window", strScriptClose);
    }


    /// <summary>
    /// Runs the overtime query with the fields set by GetAndSetFieldValues and the converted range
    /// dates. It returns the DataSet unchanged. The result must have at least two tables, and
    /// lnkbtnGrid_Click also reads a third.
    /// </summary>
    private DataSet GetData()
    {
        DataSet ds = new DataSet();

        // An empty level id becomes "0" so that Convert.ToInt16 below gets a number.
        if (ParenetLevelid == "")
        {
            ParenetLevelid = "0";
        }


        // The last argument falls back to Session["EmpAutoID"] when strEmpAutoId is still empty.
        ds = rptEmp.GetEmployeesWorkHours_OvertimeDetails(empId, empName, Level, Convert.ToString(employeeCategory), Convert.ToString(employeeType), Convert.ToString(this.Session["UserGroupName"]), Convert.ToString(this.Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParenetLevelid), strdtFromDate, strdtToDate, Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), Convert.ToInt32(string.IsNullOrEmpty(strEmpAutoId) ? Session["EmpAutoID"] : strEmpAutoId));
        // Only tables 0 and 1 are cached for rebinding on postbacks. Table 2, which holds the
        // column captions, is read once in lnkbtnGrid_Click.
        this.ViewState["Overtime_muster"] = ds.Tables[0];
        this.ViewState["Overtime_muster1"] = ds.Tables[1];
        return ds;
    }
    #endregion

    #region User Validation
    /// <summary>
    /// Server check that the To date is not before the From date. For From on day 1 and To on day
    /// 5, diff.Days is 4 and the check passes. With the dates swapped it is -4, so a message is
    /// shown and the check fails. If parsing throws, the catch leaves e.IsValid unchanged.
    /// </summary>
    public void CompareDate(Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtToDate = System.DateTime.Parse(strTodate);
            DateTime dtFromDate = System.DateTime.Parse(strFromdate);
            TimeSpan diff = dtToDate.Subtract(dtFromDate);
            int days = diff.Days;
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
        catch
        {
        }

    }

    /// <summary>
    /// Rejects a To date after today. diff.Days is positive only for a future date, so today itself
    /// passes with 0.
    /// </summary>
    public void ValidateToDate(Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {

        try
        {
            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime dtCurrentSystemDate = System.DateTime.Today;
            DateTime dtCurrentDate = System.Convert.ToDateTime(dtCurrentSystemDate.Date.ToString("MM/dd/yyyy"));

            DateTime dtToDate = System.DateTime.Parse(strTodate);
            TimeSpan diff = dtToDate.Subtract(dtCurrentDate);
            int days = diff.Days;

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
        catch
        {
        }
    }

    /// <summary>
    /// Same test as ValidateToDate, applied to the From date with its own message.
    /// </summary>
    public void ValidateFromDate(Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtCurrentSystemDate = System.DateTime.Today;
            DateTime dtCurrentDate = System.Convert.ToDateTime(dtCurrentSystemDate.Date.ToString("MM/dd/yyyy"));
            DateTime dtFromDate = System.DateTime.Parse(strFromdate);
            TimeSpan diff = dtFromDate.Subtract(dtCurrentDate);
            int days = diff.Days;

            if (days <= 0)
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

    #endregion

    /// <summary>
    /// Drops the cached tables so Page_Load stops rebinding old results. It also empties and hides
    /// both grids and all four export links until a new report is run.
    /// </summary>
    private void clearControls()
    {
        ViewState["Overtime_muster"] = null;
        ViewState["Overtime_muster1"] = null;
        gvData.DataSource = null;
        gvData.DataBind();
        gvData.Visible = false;
        gvDataDetailed.DataSource = null;
        gvDataDetailed.DataBind();
        gvDataDetailed.Visible = false;
        lnkbtnpdf.Visible = false;
        lnktbnexcel.Visible = false;
        lnkbtnExportExcel1.Visible = false;
        lnkbtnExportpdf1.Visible = false;
    }

    /// <summary>
    /// Resets the page, reads the filters, converts the dates and enforces the 31-day cap. Only
    /// then does it query, bind both grids and show the export links.
    /// </summary>
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        clearControls();
        GetAndSetFieldValues();

        gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
        strdtFromDate = txtFromDate.Text;
        strdtToDate = txtToDate.Text;

        strdtFromDate = objCommon.DateConvertion(gstrDateFormat, strdtFromDate);
        strdtToDate = objCommon.DateConvertion(gstrDateFormat, strdtToDate);
        // The range is measured only when both converted dates are non-empty.
        if ((strdtFromDate != (string

            .Empty)) && (strdtToDate != string.Empty))
        {
            dtFromDate1 = Convert.ToDateTime(strdtFromDate).Date;
            dtToDate1 = System.DateTime.Parse(strdtToDate);
            diff = dtToDate1.Subtract(dtFromDate1);
            day = diff.Days;
        }

        // Makes the count inclusive. The 1st to the 31st of one month gives diff 30 and day 31,
        // which passes. The 1st of a 31-day month to the 1st of the next month gives day 32, which
        // stops with a message before any query runs.
        day++;
        if (day > 31)
        {
            Message("Selected Date range should not exceed 31 Days");
            return;
        }

        dsEmp = this.GetData();

        lnktbnexcel.Visible = true;
        lnkbtnpdf.Visible = true;
        lnkbtnExportExcel1.Visible = true;
        lnkbtnExportpdf1.Visible = true;

        // The grid titles repeat the box text as typed, not the converted dates.
        this.gvData.SettingsText.Title = "Work Hours Report -" + txtFromDate.Text + " To " + txtToDate.Text;
        this.gvDataDetailed.SettingsText.Title = "Over time Report -" + txtFromDate.Text + " To " + txtToDate.Text;
        gvData.Visible = true;
        gvDataDetailed.Visible = true;
        gvData.DataSource = dsEmp.Tables[0];
        gvData.DataBind();

        gvDataDetailed.DataSource = dsEmp.Tables[1];
        gvDataDetailed.DataBind();



        // Table 2 holds one header row. Its items 1 to 31 become the captions of grid columns 2 to
        // 32 in both grids, with column n taking item n-1. That gives 31 captions, the same as the
        // 31-day cap.
        if (dsEmp != null &&
            dsEmp.Tables.Count > 0 &&
            dsEmp.Tables[2].Rows.Count > 0)
        {
            gvData.Columns[2].Caption = dsEmp.Tables[2].Rows[0][1].ToString();
            gvData.Columns[3].Caption = dsEmp.Tables[2].Rows[0][2].ToString();
            gvData.Columns[4].Caption = dsEmp.Tables[2].Rows[0][3].ToString();
            gvData.Columns[5].Caption = dsEmp.Tables[2].Rows[0][4].ToString();
            gvData.Columns[6].Caption = dsEmp.Tables[2].Rows[0][5].ToString();
            gvData.Columns[7].Caption = dsEmp.Tables[2].Rows[0][6].ToString();
            gvData.Columns[8].Caption = dsEmp.Tables[2].Rows[0][7].ToString();
            gvData.Columns[9].Caption = dsEmp.Tables[2].Rows[0][8].ToString();
            gvData.Columns[10].Caption = dsEmp.Tables[2].Rows[0][9].ToString();
            gvData.Columns[11].Caption = dsEmp.Tables[2].Rows[0][10].ToString();
            gvData.Columns[12].Caption = dsEmp.Tables[2].Rows[0][11].ToString();
            gvData.Columns[13].Caption = dsEmp.Tables[2].Rows[0][12].ToString();
            gvData.Columns[14].Caption = dsEmp.Tables[2].Rows[0][13].ToString();
            gvData.Columns[15].Caption = dsEmp.Tables[2].Rows[0][14].ToString();
            gvData.Columns[16].Caption = dsEmp.Tables[2].Rows[0][15].ToString();
            gvData.Columns[17].Caption = dsEmp.Tables[2].Rows[0][16].ToString();
            gvData.Columns[18].Caption = dsEmp.Tables[2].Rows[0][17].ToString();
            gvData.Columns[19].Caption = dsEmp.Tables[2].Rows[0][18].ToString();
            gvData.Columns[20].Caption = dsEmp.Tables[2].Rows[0][19].ToString();
            gvData.Columns[21].Caption = dsEmp.Tables[2].Rows[0][20].ToString();
            gvData.Columns[22].Caption = dsEmp.Tables[2].Rows[0][21].ToString();
            gvData.Columns[23].Caption = dsEmp.Tables[2].Rows[0][22].ToString();
            gvData.Columns[24].Caption = dsEmp.Tables[2].Rows[0][23].ToString();
            gvData.Columns[25].Caption = dsEmp.Tables[2].Rows[0][24].ToString();
            gvData.Columns[26].Caption = dsEmp.Tables[2].Rows[0][25].ToString();
            gvData.Columns[27].Caption = dsEmp.Tables[2].Rows[0][26].ToString();
            gvData.Columns[28].Caption = dsEmp.Tables[2].Rows[0][27].ToString();
            gvData.Columns[29].Caption = dsEmp.Tables[2].Rows[0][28].ToString();
            gvData.Columns[30].Caption = dsEmp.Tables[2].Rows[0][29].ToString();
            gvData.Columns[31].Caption = dsEmp.Tables[2].Rows[0][30].ToString();
            gvData.Columns[32].Caption = dsEmp.Tables[2].Rows[0][31].ToString();

            gvDataDetailed.Columns[2].Caption = dsEmp.Tables[2].Rows[0][1].ToString();
            gvDataDetailed.Columns[3].Caption = dsEmp.Tables[2].Rows[0][2].ToString();
            gvDataDetailed.Columns[4].Caption = dsEmp.Tables[2].Rows[0][3].ToString();
            gvDataDetailed.Columns[5].Caption = dsEmp.Tables[2].Rows[0][4].ToString();
            gvDataDetailed.Columns[6].Caption = dsEmp.Tables[2].Rows[0][5].ToString();
            gvDataDetailed.Columns[7].Caption = dsEmp.Tables[2].Rows[0][6].ToString();
            gvDataDetailed.Columns[8].Caption = dsEmp.Tables[2].Rows[0][7].ToString();
            gvDataDetailed.Columns[9].Caption = dsEmp.Tables[2].Rows[0][8].ToString();
            gvDataDetailed.Columns[10].Caption = dsEmp.Tables[2].Rows[0][9].ToString();
            gvDataDetailed.Columns[11].Caption = dsEmp.Tables[2].Rows[0][10].ToString();
            gvDataDetailed.Columns[12].Caption = dsEmp.Tables[2].Rows[0][11].ToString();
            gvDataDetailed.Columns[13].Caption = dsEmp.Tables[2].Rows[0][12].ToString();
            gvDataDetailed.Columns[14].Caption = dsEmp.Tables[2].Rows[0][13].ToString();
            gvDataDetailed.Columns[15].Caption = dsEmp.Tables[2].Rows[0][14].ToString();
            gvDataDetailed.Columns[16].Caption = dsEmp.Tables[2].Rows[0][15].ToString();
            gvDataDetailed.Columns[17].Caption = dsEmp.Tables[2].Rows[0][16].ToString();
            gvDataDetailed.Columns[18].Caption = dsEmp.Tables[2].Rows[0][17].ToString();
            gvDataDetailed.Columns[19].Caption = dsEmp.Tables[2].Rows[0][18].ToString();
            gvDataDetailed.Columns[20].Caption = dsEmp.Tables[2].Rows[0][19].ToString();
            gvDataDetailed.Columns[21].Caption = dsEmp.Tables[2].Rows[0][20].ToString();
            gvDataDetailed.Columns[22].Caption = dsEmp.Tables[2].Rows[0][21].ToString();
            gvDataDetailed.Columns[23].Caption = dsEmp.Tables[2].Rows[0][22].ToString();
            gvDataDetailed.Columns[24].Caption = dsEmp.Tables[2].Rows[0][23].ToString();
            gvDataDetailed.Columns[25].Caption = dsEmp.Tables[2].Rows[0][24].ToString();
            gvDataDetailed.Columns[26].Caption = dsEmp.Tables[2].Rows[0][25].ToString();
            gvDataDetailed.Columns[27].Caption = dsEmp.Tables[2].Rows[0][26].ToString();
            gvDataDetailed.Columns[28].Caption = dsEmp.Tables[2].Rows[0][27].ToString();
            gvDataDetailed.Columns[29].Caption = dsEmp.Tables[2].Rows[0][28].ToString();
            gvDataDetailed.Columns[30].Caption = dsEmp.Tables[2].Rows[0][29].ToString();
            gvDataDetailed.Columns[31].Caption = dsEmp.Tables[2].Rows[0][30].ToString();
            gvDataDetailed.Columns[32].Caption = dsEmp.Tables[2].Rows[0][31].ToString();




        }

    }


    /// <summary>
    /// Handles both export links of the work-hours grid. The link's CommandName picks XLSX
    /// ("excel") or PDF ("pdf"); any other name writes nothing. The exporter relies on the grid
    /// having been rebound from ViewState by Page_Load earlier in the same postback.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton ListedTypeofExport = (LinkButton)sender;
        //For Export to Landscape
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        //For Exporting Full GridView
        ASPxGridViewExporter1.ExportedRowType = DevExpress.Web.GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        //For Changing File Name
        var File_Name = String.Format("Work Hours Report -{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = File_Name;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
        ASPxGridViewExporter1.PageHeader.Center = "Work Hours report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text); ;

        switch (ListedTypeofExport.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
            default:
                break;
        }

    }

    protected void lnbtnClear_Click(object sender, EventArgs e)
    {
        clearControls();
    }

    /// <summary>
    /// Does the same as btnExport_Click for the overtime detail grid, using the second exporter,
    /// ASPxgve2, and its own file name and page header.
    /// </summary>
    protected void lnkbtnExportExcel1_Click(object sender, EventArgs e)
    {
        LinkButton ListedTypeofExport = (LinkButton)sender;
        //For Export to Landscape
        ASPxgve2.Landscape = true;
        ASPxgve2.LeftMargin = 10;
        ASPxgve2.RightMargin = 10;
        //For Exporting Full GridView
        ASPxgve2.ExportedRowType = DevExpress.Web.GridViewExportedRowType.All;
        ASPxgve2.MaxColumnWidth = 400;
        //For Changing File Name
        var File_Name = String.Format("OverTime Report-{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxgve2.FileName = File_Name;
        ASPxgve2.PaperKind = System.Drawing.Printing.PaperKind.A3;
        ASPxgve2.PageHeader.Center = "OverTime report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text); ;

        switch (ListedTypeofExport.CommandName)
        {
            case "excel":
                ASPxgve2.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxgve2.WritePdfToResponse();
                break;
            default:
                break;
        }
    }
}
