/*
 * Filters employee swipe movements by date, time, designation, gender, category, type, swipe card
 * and employee, shows them in a DevExpress grid and exports them to PDF or Excel. Page_Load
 * localizes text, registers client alert scripts and fills the dropdowns on the first load. On
 * every request it recomputes the date and time fields from the text boxes, so GridBinding, run
 * from the view button once validation passes, sees the posted values. The result table is kept in
 * ViewState under "AllSwipes", rebound on each postback, and its presence decides whether the
 * export buttons are enabled.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using Microsoft.Reporting.WebForms;
using System.Drawing;
using Microsoft.Win32;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

using BusinessAccessLayer;
using Base;
public partial class Reports_TA_UI_XGReportMovementsEntry : BasePage
{
    CultureInfo ci;
    ResourceManager rm;
    /// <summary>
    /// Collects the startup script text that Page_Load registers with the page.
    /// </summary>
    string strSetAlert = "";
    string strEmployeeId;
    string strEmployeeName;
    int levelId;
    int intIndividualUser;
    string UserGroupName;
    /// <summary>
    /// Helper objects are created once per request with the page and shared by all handlers below.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    GetReports objGetReport = new GetReports();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by GridBinding from the report query; only its first table is shown and stored.
    /// </summary>
    DataSet dsMovementsEntry = new DataSet();
    EmployeeEventData objEmployee = new EmployeeEventData();
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Grid styling comes from a CSS path kept in session.
        movementsentryASPxGridView1.Styles.CssFilePath = System.Convert.ToString(Session["GridCSS"]);
        string CurCulture = Convert.ToString(Session["Session_ActiveLanguage"]);

        //Load the resource file specific to the active language
        rm = new ResourceManager(CurCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture; //Culture

        LoadStrings(ci);
        site.SiteMapProvider = (System.Convert.ToString(Session["SiteMapProvider"]));
        if (!IsPostBack)
        {
            // Page id 234 matches the rights id checked in UserRights.
            base.CheckPages(234);
            objCommon.menu("Shift", "234");
            // Hands the session's date and time input formats to the page in hidden fields.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Hidden2.Value = Convert.ToString(Session["ITimeFormat"]);
            // Default range on first load runs from the start of the current month to today, both
            // written in MDateFormat; on the 15th of a month the range is the 1st to the 15th.
            txtFromDate.Text = System.Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString((Session["MDateFormat"].ToString()));
            // Going through ToShortDateString drops the time of day from Now, so only today's date
            // is shown.
            txtToDate.Text = System.Convert.ToDateTime(System.Convert.ToDateTime((System.DateTime.Now).ToShortDateString())).ToString((Session["MDateFormat"].ToString()));
        }
        UserRights();
        //Client side Validations
        strSetAlert = strSetAlert + "<script language='javascript'>";
        // Arguments are positional, so their order must match the parameter order of the client
        // function; dropping or adding one shifts every later message.
        strSetAlert = strSetAlert + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Invalidyearentry", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Invalidmonthentry", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Invaliddateentry", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Entertime", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," +
                                                                            "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'," +
                                                                             "'" + rm.GetString("Alert_EnterToDate", ci) + "'," +
                                                                        "'" + rm.GetString("Alert_EnterDate", ci) + "'," +
                                                                        "'" + rm.GetString("Alert_EnterToTime", ci) + "'," + "'" + rm.GetString("Alert_EnterFromTime", ci) + "');";
        strSetAlert = strSetAlert + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strSetAlert);

        //Validate Maximum length of input field
        strSetAlert = strSetAlert + "<script language='javascript'>";
        strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strSetAlert = strSetAlert + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "'," + "'" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strSetAlert = strSetAlert + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Invalidyearentry", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Invalidmonthentry", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Invaliddateentry", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Entertime", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "'," +
                                                                    "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        strSetAlert = strSetAlert + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strSetAlert);
        // A result of 1 or more marks an individual user, whom GridBinding limits to their own
        // employee code.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (!IsPostBack)
        {
            // Dropdowns are filled only on the first load; on postbacks their items come back from
            // view state.
            FillDesignation();
            BindingEmployeeCategoryandType();
            fillShift();
        }
        // Page_Load runs before the click and validator events, so recomputing here means those
        // handlers see the dates just posted.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        // GetTimes converts the dates again and adds the from and to times, defaulting blank times
        // to the whole day.
        GetTimes();

        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        // Rebinding the stored table gives the grid its data on postbacks without running the
        // report query again; without it the export buttons stay disabled.
        if(this.ViewState["AllSwipes"] != null)
        {
            this.movementsentryASPxGridView1.DataSource = this.ViewState["AllSwipes"] as DataTable;
            btnExportToResponse.Enabled = true;
            btnExportToExcel.Enabled = true;
        }
        else
        {
            btnExportToResponse.Enabled = false;
            btnExportToExcel.Enabled = false; 
        }
    }
    /// <summary>
    /// Checks view rights for page 234 and redirects to the reports landing page when the result is
    /// null, has no tables or has no rows; the viewPrv value itself is not examined.
    /// </summary>
    private void UserRights()
    {
        DataSet ds = new DataSet();
        ds = objCheckUser.checkRights(234, System.Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds != null && ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count == 0)
                Response.Redirect("ReportsLandingPage.aspx");            
        }
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lblEmployeeDetailsReport.Text = rm.GetString("Report_XtraGrid_AllSwipes", ci);

        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);

        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        // Indexed assignments need at least three gender items and one designation item in the
        // markup, otherwise they throw.
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);

        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblFromTime.Text = rm.GetString("AllSwipes_FromTime", ci);
        lblToTime.Text = rm.GetString("AllSwipes_ToTime", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        // Non-breaking spaces pad the caption away from the button icon.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        lblExportPrinting.Text = rm.GetString("Caption_ExportPrintingMode", ci);
        rbtnPortrait.Text = rm.GetString("Caption_Portrait", ci);
        rbtnLandscape.Text = rm.GetString("Caption_Landscape", ci);
        btnCustWindow.Text = "&nbsp;&nbsp;" + rm.GetString("Caption_ShowCustomizationWindow", ci);
        btnExportToResponse.Text = "&nbsp;&nbsp;" + rm.GetString("Export_To_PDF", ci);
        btnExportToExcel.Text = "&nbsp;&nbsp;" + rm.GetString("Caption_ExportToXLS", ci);
        butBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Back", ci);

        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
    }
    #region Export to PDF
    // Export to pdf..
    protected void btnExportToResponse_Click(object sender, EventArgs e)
    {      
        DataTable table = new DataTable();
        table = this.ViewState["AllSwipes"] as DataTable;
        // Wide results get a smaller font: 10 columns give size 5, 15 columns give size 3. The
        // table comes from ViewState and is expected here because the button is enabled only when
        // it is stored.
        if (table.Columns.Count <= 12)
        {
            this.ASPxGridViewExporter1.Styles.Header.Font.Size = 5;
            this.ASPxGridViewExporter1.Styles.Cell.Font.Size = 5;
        }
        if (table.Columns.Count > 12)
        {
            this.ASPxGridViewExporter1.Styles.Header.Font.Size = 3;
            this.ASPxGridViewExporter1.Styles.Cell.Font.Size = 3;
        }
        // Landscape is used whenever the portrait option is not checked.
        if (rbtnPortrait.Checked == true)
        {
            this.ASPxGridViewExporter1.Landscape = false;
        }
        else
        {
            this.ASPxGridViewExporter1.Landscape = true;
        }
        this.ASPxGridViewExporter1.WritePdfToResponse();
    }
    #endregion
    #region Export to EXCEL
    /// <summary>
    /// Uses the same font size and orientation rules as the PDF export; only the output format
    /// differs.
    /// </summary>
    protected void btnExportToExcel_Click(object sender, EventArgs e)
    {
        DataTable table = new DataTable();
        table = this.ViewState["AllSwipes"] as DataTable;
        if (table.Columns.Count <= 12)
        {
            this.ASPxGridViewExporter1.Styles.Header.Font.Size = 5;
            this.ASPxGridViewExporter1.Styles.Cell.Font.Size = 5;
        }
        if (table.Columns.Count > 12)
        {
            this.ASPxGridViewExporter1.Styles.Header.Font.Size = 3;
            this.ASPxGridViewExporter1.Styles.Cell.Font.Size = 3;
        }
        if (rbtnPortrait.Checked == true)
        {
            this.ASPxGridViewExporter1.Landscape = false;
        }
        else
        {
            this.ASPxGridViewExporter1.Landscape = true;
        }
        this.ASPxGridViewExporter1.WriteXlsToResponse();
    }
    #endregion
    #region Custom validations for Date
    /// <summary>
    /// Accepts a from date of today or earlier. The text is converted from MDateFormat and parsed,
    /// then the day difference to today is taken: tomorrow gives 1 and fails. Any conversion or
    /// parse exception is caught and leaves e.IsValid as it was.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime Fromdate = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime formdate = System.DateTime.Parse(strFromdate);
            TimeSpan objDate = formdate.Subtract(Fromdate);
            int locVal;
            locVal = objDate.Days;
            if (locVal <= 0)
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
    /// Same rule as ValidateFromDate, applied to the to date: a future date fails with its own
    /// message.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime Fromdate = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime ToDate = System.DateTime.Parse(strTodate);
            TimeSpan objDate = ToDate.Subtract(Fromdate);
            int locVal;
            locVal = objDate.Days;
            if (locVal <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_SelectvalidToDate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }

    /// <summary>
    /// Passes when the to date is on or after the from date; equal dates give 0 and pass, while
    /// from the 10th to the 9th gives -1 and fails.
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
            DateTime Todate = System.DateTime.Parse(strTodate);
            DateTime Fromdate = System.DateTime.Parse(strFromdate);
            TimeSpan objDate = Todate.Subtract(Fromdate);
            int locVal;
            locVal = objDate.Days;
            if (locVal >= 0)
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
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Queries only when every validator on the page has passed.
        if (Page.IsValid)
        {
            GridBinding();
        }
    }    
    /// <summary>
    /// Shared by Page_Load, the validators, GetTimes and GridBinding, and refilled from the text
    /// boxes on every request.
    /// </summary>
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    private string strInTime;
    private string strOutTime;

    /// <summary>
    /// Blank time boxes widen the range to whole days: with both empty, the query runs from
    /// 12:00:00 AM on the from date to 11:59:59 PM on the to date.
    /// </summary>
    private void GetTimes()
    {
        if (txtFromTime.Text != string.Empty)
        {
            strFromdate = txtFromDate.Text;
            strInTime = txtFromTime.Text;
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        }
        else
        {
            strFromdate = txtFromDate.Text;
            strInTime = "12:00:00 AM";
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        }
        if (txtToTime.Text != string.Empty)
        {
            strTodate = txtToDate.Text;
            strOutTime = txtToTime.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        }
        else
        {
            strTodate = txtToDate.Text;
            strOutTime = "11:59:59 PM";
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        }
    }
    private void GridBinding()
    {
        // Compares the two time strings on their own, independent of the dates, and only when both
        // are filled; from 18:00 to 08:00 is rejected.
        if (txtFromTime.Text != "" && txtToTime.Text != "" &&  System.Convert.ToDateTime(txtFromTime.Text) > System.Convert.ToDateTime(txtToTime.Text))
        {
            Message(rm.GetString("Alert_FromTimeGreater", ci));
            return;
        }
        string fromDate = strFromdate;
        string toDate = strTodate;
        string inTime = strInTime;
        string outTime = strOutTime;
        int shift = 0;
        string levels = string.Empty;//departments selection
        string employeeSearch = string.Empty;//employee searching
        string employeeIdFilter = string.Empty;

        // Individual users get no level filter and no name search and see only their own employee
        // code from session.
        if (intIndividualUser >= 1)     // if logged in user is individual user
        {
            levels = string.Empty;
            employeeIdFilter = System.Convert.ToString(this.Session["EmployeeCodeId"]);
        }
        else
        {
            employeeIdFilter = txtEmployeeId.Text.Trim();
            // Single quotes are doubled and spaces become % wildcards, so "O'Neil Ann" becomes
            // "O''Neil%Ann".
            employeeSearch = txtEmployeeName.Text.Replace("'", "''");
            employeeSearch = employeeSearch.Replace(' ', '%');
            // The level list for other users is built from the session's parent level and level
            // rights.
            levels = rptcommon.getNodes((int)System.Convert.ToInt16(this.Session["parentLevelId"]), System.Convert.ToString(this.Session["LevelRights"]));
        }

        // Category, type and designation values must be integer strings; Convert.ToInt32 throws on
        // anything else.
        int catId = System.Convert.ToInt32(ddlEmpCatagory.SelectedValue.ToString());//For Category
        int typId = System.Convert.ToInt32(ddlEmpType.SelectedValue.ToString());//For Emptype
        UserGroupName = System.Convert.ToString(this.Session["UserGroupName"]);
        string gradeLevel = System.Convert.ToString(this.Session["GradeLevel"]);
        string swipecard = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
        strEmployeeId = txtEmployeeId.Text.Trim();
        strEmployeeName = txtEmployeeName.Text.Trim();

        int got_parentlevelvalue;
        // A missing parentLevelId is sent to the report as 0.
        if (this.Session["parentLevelId"] != null)
        {
            got_parentlevelvalue = (int)System.Convert.ToInt16(this.Session["parentLevelId"].ToString());
        }
        else
        {
            got_parentlevelvalue = 0;
        }

        string Designation = ddlDesignation.SelectedValue;       
        string Gender = ddlGender.SelectedValue;

        dsMovementsEntry = objGetReport.SelectMovementsEntryReport(employeeIdFilter, levels, fromDate, toDate, employeeSearch, shift, catId, typId, UserGroupName, gradeLevel, swipecard, got_parentlevelvalue, System.Convert.ToInt32(Designation), Gender, inTime, outTime, 0, "0", 0L, 0);
        // The export buttons are disabled, the grid cleared and the stored table removed before
        // any rows are shown. An empty or failed result therefore leaves no earlier rows to see or
        // export.
        btnExportToResponse.Enabled = false;
        btnExportToExcel.Enabled = false;
                
        this.movementsentryASPxGridView1.DataSource = null;
        this.movementsentryASPxGridView1.DataBind();
        this.ViewState.Remove("AllSwipes");
        if (dsMovementsEntry != null && dsMovementsEntry.Tables.Count > 0 && dsMovementsEntry.Tables[0].Rows.Count > 0)
        {
            this.movementsentryASPxGridView1.DataSource = dsMovementsEntry.Tables[0];
            // Storing the table lets later postbacks and both exports reuse it without querying
            // again.
            this.ViewState["AllSwipes"] = dsMovementsEntry.Tables[0];
            this.movementsentryASPxGridView1.DataBind();
            btnExportToResponse.Enabled = true;
            btnExportToExcel.Enabled = true;
        }         
    }
    
    protected void butBack_Click(object sender, EventArgs e)
    {
        // Returns to the grid reports main page.
        Response.Redirect("TA_UI_XtraGridMain.aspx");       
    }
    /// <summary>
    /// Binds designations only when rows exist; otherwise the markup items stay. Each item gets a
    /// title attribute equal to its text, so long names show as tooltips.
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
            // Disposing after DataBind is fine because the dropdown already holds its own items.
            dsDesignation.Dispose();
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    /// <summary>
    /// Fills category and then type in the same way as designation: binding only when rows exist,
    /// then tooltips equal to the item text.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet dscat = new DataSet();
        dscat = objEmployee.SelectCategoryDetailsEmployee("");        
        if (dscat != null)
        {
            if (dscat.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dscat;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dscat.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        #region "emp type"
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
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        #endregion
    }

    /// <summary>
    /// Loads the shifts allowed by the session's user group and level rights, then binds them to
    /// ddlShift.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet dsShift = new DataSet();
        dsShift = objShift.SelectShift(System.Convert.ToString(this.Session["UserGroupName"]), System.Convert.ToString(this.Session["LevelRights"]), 0);

        foreach (DataRow dr in dsShift.Tables[0].Rows)
        {
            // The "No Shift" row is renamed to its localized caption before binding, so the
            // dropdown shows translated text.
            switch (Convert.ToString(dr["Shift_Name"]))
            {
                case "No Shift":
                    dr["Shift_Name"] = Convert.ToString(rm.GetString("Caption_NoShift", ci));
                    break;
            }
        }

        if (dsShift.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = dsShift;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();

        }
        // The All item, value 0, is inserted after DataBind so the binding does not remove it, and
        // it always sits first.
        ListItem item = new ListItem();
        item.Value = "0";
        item.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, item);

        foreach (ListItem list in ddlShift.Items)
        {
            list.Attributes.Add("title", list.Text);
        }
    }
    protected void movementsentryASPxGridView1_CustomColumnSort(object sender, DevExpress.Web.CustomColumnSortEventArgs e)
    {

    }
}
