/*
 * Serves an attendance report page that checks view rights, converts the typed from and to dates
 * using the session's date format, queries attendance with the chosen filters and binds the result
 * to a grid on every load. The first load also seeds the date boxes with the current month's start
 * and today, and fills the designation list. Server validators reject future dates and a to date
 * earlier than the from date. The View button rebinds only when they pass. A bind that finds rows
 * stores its table in session, and the PDF and Excel export handlers read that table to choose
 * font sizes.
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
using System.Resources;
using System.Reflection;
using System.Threading;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using System.Web.Profile;
using DevExpress.Web;

public partial class Reports_TA_UI_XGReportAttendance : Base.BasePage
{
    #region Declarations
    /// <summary>
    /// Converted from and to dates, reset on every load and by each validator, so GridBinding reads
    /// values taken from the current text boxes.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Resource lookup and culture, set near the end of Page_Load; validators and other control
    /// events run after load, so they can use them for messages.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    string source_Language;
    /// <summary>
    /// When at least 1, GridBinding filters by the session's employee code instead of the typed
    /// card number, name and node list.
    /// </summary>
    int intIndividualUser;
    #endregion   

    #region Page Load
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);

        attendanceASPxGridView.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        // First-load-only setup, so a postback keeps the dates and designation the user has
        // chosen.
        if (!IsPostBack)
        {
            CheckPages(233);
            objCommon.menu("Shift", "233");//portal name- Shift
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // The from date starts at the current month's first day; the next line sets the to
            // date to today, and the round trip through ToShortDateString drops the time of day.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(Convert.ToDateTime(DateTime.Now).ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            FillDesignation();
        }

        // Runs on every request, postbacks included, so a user who loses view rights is redirected
        // even in the middle of a session.
        UserRights();

        // Text-box dates are in the session's display format and pass through DateConvertion
        // before being used as query dates.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // Binds on every load, so postbacks also refill the grid; a View click binds again after
        // validation.
        GridBinding();

        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(source_Language, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // Passes localized alert texts to the page's client-side MaxLengthh, SetAlertMessages and
        // SetAlertCheckDate functions as string arguments.
        strSetAlert += "<script language='javascript'>";
        strSetAlert = strSetAlert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strSetAlert = strSetAlert + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strSetAlert = strSetAlert + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_EnterDate", ci) + "');";
        strSetAlert += "</script>";
        this.Page.RegisterStartupScript("SetAlertMessages", strSetAlert);

        strSetAlert += "<script language='javascript'>";
        strSetAlert = strSetAlert + "SetAlertCheckDate('" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strSetAlert += "</script>";
        this.Page.RegisterStartupScript("SetAlertMessages", strSetAlert);
    }
    #endregion

    #region Other Methods
    /// <summary>
    /// Replaces label, button and list captions with text for the active language; the gender list
    /// must already hold three items and the designation list at least one, or the indexers throw.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblEmployeeDetailsReport.Text = rm.GetString("Caption_EmployeeAttendanceDetails", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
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

    /// <summary>
    /// Redirects to the reports landing page when the rights lookup for the user group returns
    /// null, has no tables, or has an empty first table; any row in that table counts as permission
    /// to view.
    /// </summary>
    private void UserRights()
    {
        DataSet dsRights = new DataSet();
        dsRights = objCheckUser.checkRights(233, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (dsRights != null && dsRights.Tables.Count > 0)
        {
            if (dsRights.Tables[0].Rows.Count == 0)
            {
                Response.Redirect("ReportsLandingPage.aspx");
            }
        }
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    #endregion
    /// <summary>
    /// Per-request helpers; strSetAlert gathers the startup script during Page_Load and
    /// dsAttendance holds the last query result.
    /// </summary>
    cls_Common objCommon = new cls_Common();
    GetReports objGetReport = new GetReports();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    string strSetAlert = "";
    DataSet dsAttendance = new DataSet();

    #region Export Pdf


    /// <summary>
    /// Exports the grid as PDF, sizing fonts by the column count of the table left in session by
    /// the last bind that found rows: up to 12 columns print at size 5, and 15 columns would print
    /// at size 4. Orientation follows the Landscape radio button.
    /// </summary>
    protected void btnExportToResponse_Click(object sender, EventArgs e)
    {            
        DataTable dtResponse = new DataTable();
        dtResponse = this.Session["Attendance"] as DataTable;
        if (dtResponse.Columns.Count <= 12)
        {
            ASPxGridViewExporter1.Styles.Header.Font.Size = new FontUnit(5);
            ASPxGridViewExporter1.Styles.Cell.Font.Size = new FontUnit(5);
        }
        if (dtResponse.Columns.Count > 12)
        {
            ASPxGridViewExporter1.Styles.Header.Font.Size = new FontUnit(4);
            ASPxGridViewExporter1.Styles.Cell.Font.Size = new FontUnit(4);
        }
        if (rbtnLandscape.Checked)
        {
            ASPxGridViewExporter1.Landscape = true;
        }
        else
        {
            ASPxGridViewExporter1.Landscape = false;
        }
        ASPxGridViewExporter1.WritePdfToResponse();
    }
    #endregion

    #region Export Excel

    /// <summary>
    /// Works like the PDF export but writes XLS, and wide tables shrink to size 3 instead of 4: a
    /// 12-column table exports at size 5 and a 13-column one at size 3.
    /// </summary>
    protected void btnExportToExcel_Click(object sender, EventArgs e)
    {
        DataTable dtResponse = new DataTable();
        dtResponse = this.Session["Attendance"] as DataTable;
        if (dtResponse.Columns.Count <= 12)
        {
            ASPxGridViewExporter1.Styles.Header.Font.Size = new FontUnit(5);
            ASPxGridViewExporter1.Styles.Cell.Font.Size = new FontUnit(5);
        }
        if (dtResponse.Columns.Count > 12)
        {
            ASPxGridViewExporter1.Styles.Header.Font.Size = new FontUnit(3);
            ASPxGridViewExporter1.Styles.Cell.Font.Size = new FontUnit(3);
        }
        if (rbtnLandscape.Checked)
        {
            ASPxGridViewExporter1.Landscape = true;
        }
        else
        {
            ASPxGridViewExporter1.Landscape = false;
        }
        ASPxGridViewExporter1.WriteXlsToResponse();
    }
    #endregion
    #region Custom Validators
    /// <summary>
    /// Accepts the from date only when it is today or earlier: Days of the difference from today is
    /// 0 for today and negative for past dates, so tomorrow gives 1 and fails with a message. If
    /// conversion or parsing throws, the catch leaves IsValid as it came in and shows no message.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime currentdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime txtdate = DateTime.Parse(strFromdate);
            TimeSpan ts = txtdate.Subtract(currentdate);
            int days = ts.Days;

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
        catch
        {

        }
    }   

    /// <summary>
    /// Binds designations by TitleName and TitleId only when the first table has rows. Each item's
    /// title attribute is then set to its text, so browsers show the full name as a tooltip.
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
            ds.Dispose();
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Applies the from-date rule to the to date: any date after today fails with its own message,
    /// and a parse exception leaves IsValid untouched.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime currentdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime txtdate = DateTime.Parse(strTodate);
            TimeSpan ts = txtdate.Subtract(currentdate);
            int days = ts.Days;

            if (days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_SelectvalidToDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {

        }
    }
    #endregion

    /// <summary>
    /// Accepts the range when the to date is on or after the from date. For example, from the 10th
    /// to the 10th gives 0 days and passes, while to the 9th gives -1 and fails.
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

            DateTime todate = DateTime.Parse(strTodate);
            DateTime fromdate = DateTime.Parse(strFromdate);

            TimeSpan ts = todate.Subtract(fromdate);
            int days = ts.Days;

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
    /// Rebinds with the validated dates only when every validator on the page has passed.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            GridBinding();
        }
    }

    /// <summary>
    /// Chooses the query parameters, runs the attendance query and rebinds the grid.
    /// </summary>
    private void GridBinding()
    {
        string empnames = "";

        string fromdate = "";
        string todate = "";
        // Defaults are the session's search date and today, both in the display format; each is
        // used only when its text box is empty.
        DateTime dtFrom = Convert.ToDateTime(Convert.ToString(Session["SearchFromDate"]));
        fromdate = dtFrom.ToString(Convert.ToString(Session["MDateFormat"]));
        todate = Convert.ToDateTime(Convert.ToDateTime(DateTime.Now).ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));

        if (txtFromDate.Text != "")
        {
            fromdate = strFromdate;
        }
        if (txtToDate.Text != "")
        {
            todate = strTodate;
        }
        string cardno = "";
        string empId = string.Empty, nodeslist = string.Empty;
        // An individual user is limited to the session's employee code with no node list. Other
        // users filter by the typed card number and name, and by the nodes their level rights
        // allow.
        if (intIndividualUser >= 1)
        {
            nodeslist = string.Empty;
            empId = string.Empty;
            cardno = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            cardno = txtEmpId.Text.ToString().Trim();
            // Single quotes are doubled, so O'Neil is sent as O''Neil.
            empnames = txtEmployeeName.Text.Replace("'", "''");
            nodeslist = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }

        string gender = ddlGender.SelectedValue;
        // The designation value goes through Convert.ToInt32, so every list item's value,
        // including the All entry, must be an integer string.
        dsAttendance = objGetReport.SelectDetailAttend_Old(fromdate, todate, cardno,
                empnames, nodeslist, Convert.ToString(Session["UserGroupName"]),
                Convert.ToString(Session["GradeLevel"]), empId,
                Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), gender, 0, 0);

        // Exports are disabled and the grid emptied before the result is checked, so a query with
        // no rows shows an empty grid with exports off. Only a result with rows replaces the
        // session copy and turns exports back on.
        btnExportToResponse.Enabled = false;
        btnExportToExcel.Enabled = false;
        attendanceASPxGridView.DataSource = null;
        attendanceASPxGridView.DataBind();
        if (dsAttendance != null && dsAttendance.Tables.Count > 0 && dsAttendance.Tables[0].Rows.Count > 0)
        {
            Session["Attendance"] = dsAttendance.Tables[0];
            attendanceASPxGridView.DataSource = dsAttendance;
            attendanceASPxGridView.DataBind();
            btnExportToResponse.Enabled = true;
            btnExportToExcel.Enabled = true;
        }        
    }

    protected void butBack_Click(object sender, EventArgs e)
    {
        Response.Redirect("TA_UI_XtraGridMain.aspx");
    }
}
