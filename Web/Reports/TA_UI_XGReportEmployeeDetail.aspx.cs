/*
 * Shows a report of employee details in a DevExpress grid and exports it to PDF or Excel. The user
 * can filter by date range, name, ID, category, type, status, swipe card, designation and gender.
 * On every request Page_Load checks view rights, loads the localized captions and alert script,
 * and converts the two date boxes into strFromdate and strTodate. It also rebinds the grid from
 * the DataTable kept in ViewState. When the custom validators pass, btn_View_Click calls
 * GridBinding, which runs SelectEmployee with those dates and saves any rows in ViewState. The
 * export buttons stay disabled until that ViewState entry holds rows.
 */
#region NameSpaces

using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Resources;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using System.Web.UI.WebControls.Expressions;
using DevExpress.Web;
using BusinessAccessLayer;

#endregion 'End of NameSpaces'

/// <summary>
/// This Page is used for viewing Employee Details
/// </summary>
public partial class Reports_TA_UI_XGReportEmployeeDetail : Base.BasePage
{

    /// <summary>
    /// Used twice per request: Page_Load calls CheckIndividualUser on it, and UserRights calls
    /// checkRights on it.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    #region variables

    /// <summary>
    /// strFromdate and strTodate are set in Page_Load on every request, before any click handler
    /// runs, and GridBinding passes them to SelectEmployee unchanged. The validators also overwrite
    /// them with the same converted text.
    /// </summary>
    String strFromdate, gstrDateFormat, strTodate;
    /// <summary>
    /// Built in Page_Load from the session language on every request; LoadStrings, the startup
    /// script and the validator messages all read it.
    /// </summary>
    System.Resources.ResourceManager rm;
    System.Globalization.CultureInfo ci;
    cls_Common objCommon = new cls_Common();
    GetReports objGetReport = new GetReports();
    EmployeeEventData objEmployee = new EmployeeEventData();
    Rpt_Common rptcommon = new Rpt_Common();

    /// <summary>
    /// Holds only the last SelectEmployee result. Rows survive between postbacks through
    /// ViewState["EmployeeSearch"], not through this field.
    /// </summary>
    DataSet dsEmpDetails = new DataSet();
    /// <summary>
    /// intIndividualUser is set in Page_Load, and GridBinding reads it to decide whether the search
    /// is restricted to the logged-in employee.
    /// </summary>
    string strEmployeeId; string strEmployeeName; int levelId, intIndividualUser;
    #endregion "End of variables"

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }
    /// <summary>
    /// Hides the base property with a typed cast so that members of ASP.global_asax are reachable
    /// without casting at each use.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    #region Events

    /// <summary>
    /// The order matters. The base load runs first, then the defaults are set on the first load
    /// only. The resource manager must exist before LoadStrings and the script, and the date fields
    /// must be converted before GridBinding runs later in the same postback.
    /// </summary>
    protected override void Page_Load(Object sender, EventArgs e)
    {


        base.Page_Load(sender, e);

        //GridStyle
        grv_EmpDetails.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        // Page 232 checks and default dates run only on the first load, so dates typed by the user
        // are not reset on postbacks. The From box defaults to the start of the current month, and
        // the To box defaults to today, both in the session's MDateFormat.
        if (!IsPostBack)
        {

            CheckPages(232);
            objCommon.menu("Shift", "232");
            Hidden1.Value = Convert.ToString(this.Session["IDateFormat"]);
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }


        String strKey = Convert.ToString(Session["Session_ActiveLanguage"]);

        // Resources are looked up by the session's active language key, and the thread's current
        // culture is passed with each lookup.
        rm = new ResourceManager(strKey, System.Reflection.Assembly.Load("App_GlobalResources"));

        ci = Thread.CurrentThread.CurrentCulture;
        //Set the SitePath in order to get the Sitemap
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);

        String csname3 = "SetAlertMessages";
        String scriptText3 = "";

        // Passes localized alert texts to client-side functions in a startup script, so that
        // client date and time checks show messages in the user's language. The script is
        // registered again on every request.
        scriptText3 = "<script language='javascript'>";
        scriptText3 = scriptText3 + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        scriptText3 = scriptText3 + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        scriptText3 = scriptText3 + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        scriptText3 = scriptText3 + "</script>";
        this.Page.RegisterStartupScript(csname3, scriptText3);



        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        // A redirect inside UserRights ends the response, so a user without view rights never
        // reaches the grid binding below.
        UserRights();


        gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);


        // With no stored search, both export buttons are disabled. With a stored search, the grid
        // is rebound on every postback, so it already holds rows when an export handler or sort
        // runs.
        if (ViewState["EmployeeSearch"] == null)
        {
            btnExportToResponse.Enabled = false;
            btnExportToExcel.Enabled = false;
        }

        if (this.ViewState["EmployeeSearch"] != null)
        {
            grv_EmpDetails.DataSource = (DataTable)this.ViewState["EmployeeSearch"];
            grv_EmpDetails.DataBind();

            btnExportToResponse.Enabled = true;
            btnExportToExcel.Enabled = true;


        }
    }

    /// <summary>
    /// Calls checkRights for page 232 with the session group and "viewPrv", and redirects to the
    /// landing page in two cases. One is a null or table-less result; the other is a first table
    /// with zero rows.
    /// </summary>
    private void UserRights()
    {


        DataSet sa = new DataSet();
        sa = objCheckUser.checkRights(232, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (sa != null && sa.Tables.Count > 0)
        {
            if (sa.Tables[0].Rows.Count == 0)
            {

                Response.Redirect("ReportsLandingPage.aspx");

            }

        }
        else
        {

            Response.Redirect("ReportsLandingPage.aspx");
        }


    }

    /// <summary>
    /// Loads the language option user had selected load the strings 
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {


        // The indexes below must exist in the markup. ddlStatus needs 3 items, ddlSwipeOpt 4,
        // ddlGender 3 and the grid 9 columns; fewer items throw ArgumentOutOfRangeException.
        lblEmpSwipeCard.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblEmployeeDetailsReport.Text = rm.GetString("Report_Employee_Details", ci);

        lblStatus.Text = rm.GetString("EmployeeMaster_EmployeeStatus", ci);
        ddlStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlStatus.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Active", ci);
        ddlStatus.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_InActive", ci);


        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // Item 0 of ddlSwipeOpt is the "Select" entry, and GridBinding treats index 0 as no swipe
        // filter.
        ddlSwipeOpt.Items[0].Text = rm.GetString("Select", ci);
        ddlSwipeOpt.Items[1].Text = rm.GetString("ExportData_All", ci);
        ddlSwipeOpt.Items[2].Text = rm.GetString("Report_Exists", ci);
        ddlSwipeOpt.Items[3].Text = rm.GetString("Report_NotExists", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);

        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
       ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        grv_EmpDetails.Columns[0].Caption = rm.GetString("email_EmployeeId", ci);
        grv_EmpDetails.Columns[1].Caption = rm.GetString("email_EmployeeName", ci);
        grv_EmpDetails.Columns[2].Caption = rm.GetString("email_Status", ci);
        grv_EmpDetails.Columns[3].Caption = rm.GetString("EmployeeMaster_DateOfBirth", ci);
        grv_EmpDetails.Columns[4].Caption = rm.GetString("EmployeeMaster_Nationality", ci);
        grv_EmpDetails.Columns[5].Caption = rm.GetString("Master_Designation", ci);
        grv_EmpDetails.Columns[6].Caption = rm.GetString("UserGroups_OrganizationLevel", ci);
        grv_EmpDetails.Columns[7].Caption = rm.GetString("EmployeeMaster_DateOfJoining", ci);
        grv_EmpDetails.Columns[8].Caption = rm.GetString("EmployeeMaster_Gender", ci);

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

   #endregion "End of events"
  


    #region Export Events


    /// <summary>
    /// Exporting to PDF button action
    /// </summary>
    protected void btnExportToResponse_Click(object sender, EventArgs e)
    {

        // dtResult is filled from ViewState but not passed to the exporter. Page_Load has already
        // rebound grv_EmpDetails from that same table.
        DataTable dtResult = new DataTable();
        if (ViewState["EmployeeSearch"] != null)
            dtResult = (DataTable)ViewState["EmployeeSearch"];

        // The font shrinks as the column count grows. For example, the 9 captioned columns give 5
        // point, and 13 or more give 3 point. Exactly 12 still gets 5 point.
        if (grv_EmpDetails.Columns.Count <= 12)
        {
            ASPxGridViewExporter1.Styles.Header.Font.Size = FontUnit.Point(5);
            ASPxGridViewExporter1.Styles.Cell.Font.Size = FontUnit.Point(5);
        }

        if (grv_EmpDetails.Columns.Count > 12)
        {
            ASPxGridViewExporter1.Styles.Header.Font.Size = FontUnit.Point(3);
            ASPxGridViewExporter1.Styles.Cell.Font.Size = FontUnit.Point(3);
        }


        // Only rbtnPortrait is checked, so any other state, including neither radio button
        // checked, exports in landscape.
        if (rbtnPortrait.Checked)
        {
            ASPxGridViewExporter1.Landscape = false;
        }
        else
        {
            ASPxGridViewExporter1.Landscape = true;
        }
        ASPxGridViewExporter1.WritePdfToResponse();
    }
    /// <summary>
    /// Exporting to excel button action
    /// </summary>
    protected void btnExportToExcel_Click(object sender, EventArgs e)
    {

        DataTable dtResult = new DataTable();
        if (ViewState["EmployeeSearch"] != null)
            dtResult = (DataTable)ViewState["EmployeeSearch"];

        // Uses the same column-count font rule and orientation choice as the PDF export, then
        // writes an XLS file instead.
        if (grv_EmpDetails.Columns.Count <= 12)
        {
            ASPxGridViewExporter1.Styles.Header.Font.Size = FontUnit.Point(5);
            ASPxGridViewExporter1.Styles.Cell.Font.Size = FontUnit.Point(5);
        }

        if (grv_EmpDetails.Columns.Count > 12)
        {
            ASPxGridViewExporter1.Styles.Header.Font.Size = FontUnit.Point(3);
            ASPxGridViewExporter1.Styles.Cell.Font.Size = FontUnit.Point(3);
        }

        if (rbtnPortrait.Checked)
        {
            ASPxGridViewExporter1.Landscape = false;
        }
        else
        {
            ASPxGridViewExporter1.Landscape = true;
        }
        ASPxGridViewExporter1.WriteXlsToResponse();

    }
    #endregion


    /// <summary>
    /// Click event of back button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void butBack_Click(object sender, EventArgs e)
    {

        Response.Redirect("TA_UI_XtraGridMain.aspx");
    }



    #region Validate Events
    /// <summary>
    /// Valid when the From date is today or earlier. Example: today plus one day gives Days = 1,
    /// which fails; today gives 0, which passes. If conversion or parsing throws, the empty catch
    /// leaves IsValid as it came in and shows no message.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {

        try
        {

            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            // DateTime.Today has no time part, so the difference counts whole days from midnight.
            DateTime dtTo = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dtFrom = DateTime.Parse(strFromdate);
            TimeSpan tsDays = dtFrom.Subtract(dtTo);
            int intDay = tsDays.Days;
            if (intDay <= 0)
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
    /// Applies the same not-after-today rule as ValidateFromDate to the To box, using its own
    /// localized message.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime dtTo = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dtFrom = DateTime.Parse(strTodate);
            TimeSpan tsDays = dtFrom.Subtract(dtTo);
            int intDay = tsDays.Days;
            if (intDay <= 0)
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

    /// <summary>
    /// Valid when the To date is on or after the From date. Example: From the 10th and To the 9th
    /// gives Days = -1 and fails; equal dates give 0 and pass.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dtTo = DateTime.Parse(strTodate);
            DateTime dtFrom = DateTime.Parse(strFromdate);
            TimeSpan tsDays = dtTo.Subtract(dtFrom);
            int intDay = tsDays.Days;
            if (intDay >= 0)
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

    #endregion 'End of Validate Events'
    /// <summary>
    /// Page.IsValid combines the three server validators, so a future date or a reversed range
    /// skips the query and keeps the previous results.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {

        if (Page.IsValid)
        {
            GridBinding();
        }


    }

   


    /// <summary>
    /// Collects the filters, runs SelectEmployee, and replaces both the grid and the ViewState copy
    /// with the new first table.
    /// </summary>
    private void GridBinding()
    {

        string department = string.Empty;
        // Individual users can search only their own record. The session's EmployeeCodeId is used,
        // the name and department are blank, and the ID and name text boxes are ignored.
        if (intIndividualUser >= 1)
        {

            levelId = 0; strEmployeeName = ""; department = "";
            strEmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            strEmployeeName = txtEmployeeName.Text.ToString();
            strEmployeeId = txtEmployeeId.Text.Trim().ToString();
            // Single quotes are doubled and spaces become % characters. For example, "O'Brien Ann"
            // becomes "O''Brien%Ann". The plain assignment just above is overwritten.
            strEmployeeName = txtEmployeeName.Text.Replace("'", "''");
            strEmployeeName = strEmployeeName.Replace(' ', '%');
            // department comes from getNodes, built from the session's parentLevelId and
            // LevelRights. Convert.ToInt16 throws if parentLevelId lies outside the Int16 range.
            department = rptcommon.getNodes(Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToString(this.Session["LevelRights"]));
        }


        int intCat;
        // Both branches produce the parsed value, so 0 passes as 0. A non-numeric SelectedValue
        // throws FormatException.
        if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
        {
            intCat = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
        }
        else
        {
            intCat = 0;
        }

        int inttype;
        if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
        {
            inttype = Convert.ToInt32(ddlEmpType.SelectedValue);
        }
        else
        {
            inttype = 0;
        }

        int intEmployeeInactive = 0;

        // The session's parentLevelId is passed as intEmployeeInactive. It stays 0 when that
        // session entry is missing.
        if (Session["parentLevelId"] != null)
        {
            intEmployeeInactive = Convert.ToInt16(Session["parentLevelId"].ToString());
        }


        string strGroup = Convert.ToString(Session["UserGroupName"]);
        string gpValue = Convert.ToString(Session["GradeLevel"]);
        string cardexists = ddlStatus.SelectedValue.ToString();

        string swipevalue = "";
        // Index 0 is the "Select" entry, which sends an empty swipevalue; any other choice sends
        // that item's value.
        if (ddlSwipeOpt.SelectedIndex != 0)
        {
            swipevalue = ddlSwipeOpt.SelectedValue;
        }
        string swipecard = "";
        // Card text is trimmed and its single quotes are doubled, the same as the name.
        swipecard = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");

        int intDesg = Convert.ToInt32(ddlDesignation.SelectedValue);
        string strGender = ddlGender.SelectedValue;


        dsEmpDetails = objGetReport.SelectEmployee(strFromdate, strTodate, strEmployeeId, levelId, strEmployeeName, department, intCat, inttype, cardexists, strGroup, gpValue, swipevalue, swipecard, intEmployeeInactive, intDesg, strGender,Convert.ToInt32(Session["EmpAutoID"]),0);
        // The previous results are cleared before the new result is checked. A search with no rows
        // therefore leaves an empty grid, disabled exports and no stale ViewState table.
        btnExportToExcel.Enabled = false;
        btnExportToResponse.Enabled = false;
        grv_EmpDetails.DataSource = null;
        ViewState["EmployeeSearch"] = null;
        grv_EmpDetails.DataBind();
        if (dsEmpDetails != null)
        {
            if (dsEmpDetails.Tables.Count > 0)
            {
                // Only a first table with at least one row is stored and bound. This is what turns
                // the export buttons on for later postbacks.
                if (dsEmpDetails.Tables[0].Rows.Count > 0)
                {
                    ViewState["EmployeeSearch"] = dsEmpDetails.Tables[0];
                    grv_EmpDetails.DataSource = dsEmpDetails.Tables[0];
                    grv_EmpDetails.DataBind();
                    btnExportToResponse.Enabled = true;
                    btnExportToExcel.Enabled = true;



                }
            }
        }



    }
}
