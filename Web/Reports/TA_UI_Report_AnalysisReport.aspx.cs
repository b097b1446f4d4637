/*
 * Builds a yearly attendance analysis dashboard. Its server code turns query results into
 * comma-separated series in hidden fields, which client functions such as binddata and the chart
 * scripts read and draw. Page_Load runs on every request: it sets the language resources (rm, ci),
 * reads level rights and individual-user flags into Session and ViewState, and restores the
 * selected tabs through LoadDash. Only on the first request does it bind the company, year and
 * shift lists and fill the leave, late-in, absent and early-exit series. The search buttons
 * rebuild the same hidden fields for a chosen year, employee, company, date or shift, then
 * register startup scripts that draw the chart and show its tab. The remaining handlers colour
 * DevExpress pie slices by argument text, localise grid rows, and redirect to sanction, export or
 * login pages.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessAccessLayer;
using System.Web;
using System.Data;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Web.UI.HtmlControls;

public partial class Reports_TA_UI_Report_AnalysisReport : Base.BasePage
{
    // INITIALIZATION >>
  
    cls_Common objClas = new cls_Common();
    /// <summary>
    /// A separate helper instance that only btnShiftChart_Click uses, for the check-in pie query.
    /// The department, absent and prediction queries all go through objClas or through local
    /// instances.
    /// </summary>
    cls_Common objClaschart = new cls_Common();
    ShiftEvenData objShift = new ShiftEvenData();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    userRightsEventData objUserRight = new userRightsEventData();
    Dashboard objDash = new Dashboard();
    DataSet dstAttendance = new DataSet();
    GetReports objReport = new GetReports();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    string gstrUserGroupName = string.Empty;
    string SelectedShift = string.Empty;
    string From_Date = string.Empty;
    string LevelId = string.Empty;
    string marqText = string.Empty;
    /// <summary>
    /// Employee id used for exports. It starts as "0" on every request because a new page object is
    /// built each time. ExportXLPDF overwrites it only when Session["ReportsBasedOn"] exists:
    /// "False" keeps "0", and any other value takes Session["EmpAutoID"].
    /// </summary>
    string strEmpAutoId = "0";
    /// <summary>
    /// Resource manager for the active language. Page_Load builds it, and each grid
    /// RowDataBound/DataBound handler rebuilds it from Session["Session_ActiveLanguage"].
    /// LoadStrings, the alert script and every message lookup read it, so it must be assigned
    /// before any of them runs.
    /// </summary>
    private ResourceManager rm;
    private int companyId;
    private CultureInfo ci;
    /// <summary>
    /// Result of CheckIndividualUser for the current user group. Page_Load caches it in
    /// ViewState["Dash_IndividualUser"] so the lookup runs once per page lifetime, while
    /// ExportXLPDF queries it again each time it runs.
    /// </summary>
    private int intIndividualUser;
    /// <summary>
    /// Filled on every request from CheckPageExistsInLicense. LoadPermission uses it to choose
    /// between two sets of permission pages: a value of 1 selects the _Angler pages, and any other
    /// value selects the plain ones.
    /// </summary>
    private int payrollConfig;

    // << INITIALIZATION

    // PAGE LOAD >>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page's load logic runs before anything here, so every session read below sees
        // whatever state the base page has prepared.
        base.Page_Load(sender, e);

        #region LANGUAGE INITIALIZATION >>

        // Session["Session_ActiveLanguage"] holds the base name of the resource set inside
        // App_GlobalResources. The redirect for a missing language comes further down, after this
        // block and after LoadStrings has already used rm on the first request.
        String strScript = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strScript, Assembly.Load("App_GlobalResources"));
        // The thread's current culture is passed to every rm.GetString call, so the resource
        // manager picks the matching localised strings.
        ci = Thread.CurrentThread.CurrentCulture;

        #endregion LANGUAGE INITIALIZATION << 

        //// ALERT MESSAGES >>
        if (Page.IsPostBack == false)
        {
            // Default board mode. btnGridView_Click and btnDashBoard_Click switch it between
            // "GridView" and "Bootstrap".
            ViewState["Board"] = "Bootstrap";
            // Hidden2 carries the input date format to the browser. rbtn_Daily_CheckedChanged
            // builds a datetimepicker format from this field, and it is set only on the first
            // request; later requests keep the posted value.
            Hidden2.Value = Convert.ToString(Session["IDateFormat"]);
            // Makes sure the dashboard-type key exists before the board buttons write to it.
            if (Session["SessionDashboardType"] == null)
            {
                Session.Add("SessionDashboardType","");
            }

            // Starts as "No" on the first request. LoadOnduty and LoadPermission set it to "Yes"
            // just before they redirect, so the target page can tell it was opened from this
            // dashboard.
            Session["isDashBoard"] = "No";
            objCommon.menu("Exception Reports", "329");
            // LoadStrings needs rm and ci, which were assigned in the language block above.
            LoadStrings(ci);
            string strValidation = String.Empty;

            #region <<ALERT MESSAGES>>

            // Builds one script block that passes localised alert texts to the client functions
            // MaxLengthh, SetAlertMessages and SetAlertCheckDate. The arguments are positional, so
            // their order must match the parameter order of those functions.
            strValidation = "";
            strValidation = strValidation + "<script language='javascript'>";
            strValidation = strValidation + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strValidation = strValidation + "SetAlertMessages('" +
                rm.GetString("Alert_EnterDate", ci) + "','" +
                rm.GetString("Alert_EnterToDate", ci) + "','";
            strValidation = strValidation + rm.GetString("Alert_Selectshiftdate", ci) + "');";


            // SetAlertCheckDate receives sixteen messages by position. Some resource keys, such as
            // the date-and-time and hour/minute messages, are passed twice because two parameter
            // slots expect the same text.
            strValidation = strValidation + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
            rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" +
            rm.GetString("Alert_Invalidyearentry", ci) + "','" +
            rm.GetString("Alert_Invalidmonthentry", ci) + "','" +
            rm.GetString("Alert_Invaliddateentry", ci) + "','" +
            rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" +
            rm.GetString("Alert_Entertime", ci) + "','" +
            rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
            rm.GetString("Alert_Invalidvalueforminites", ci) + "','" +
            
            rm.GetString("Alert_Invalidtimeformat1", ci) + "','" +
            
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
            rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" +
            rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
            rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
            rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
            rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            
            strValidation = strValidation + "</script>";
            // Registered under the key "SetAlertMessages", the same key LoadDash uses later in
            // this request. Only the first script registered under a given key is emitted.
            Page.RegisterStartupScript("SetAlertMessages", strValidation);
            #endregion
        }

        // Refreshed on every request, postbacks included, so LoadPermission always sees the
        // current value.
        payrollConfig = objCommon.CheckPageExistsInLicense(185);
        #region FUNCTION FOR USER RIGHTS >>

        // Must be read before CompanyBinding, which passes this group name to SelectCompany.
        gstrUserGroupName = Convert.ToString(Session["UserGroupName"]);

        #endregion FUNCTION FOR USER RIGHTS << 
        if (Page.IsPostBack == false)
        {
            // Runs only on the first request. It reads Session["LevelRights"] as it stands at this
            // point, because that value is refreshed only further down in Page_Load.
            CompanyBinding();
        }
       
        // Runs on every request. It turns the posted tab indexes into a script that reselects the
        // tabs.
        LoadDash();
        
        exportData.Attributes.Add("src", "");
        #region <<LANGUAGE SETTINGS>>
        // Response.Redirect with one argument ends the response, so nothing after this runs when
        // the language session value is missing.
        if (Session["Session_ActiveLanguage"] == null)
        {
            Response.Redirect("Index.aspx");
        }
        // As long as Session["SanctionUrl"] is set, every request to this page is sent to that
        // URL, and this class never clears it.
        if (Session["SanctionUrl"] != null)
        {
            Response.Redirect(Session["SanctionUrl"].ToString());
        }
        if (Session["Session_ActiveLanguage"] != null)
        {
            strScript = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strScript, Assembly.Load("App_GlobalResources"));
           
            ci = Thread.CurrentThread.CurrentCulture;

            // Looks up the level rights for the user's group; a missing Session["userGroup_Id"]
            // converts to 0.
            userRightsEventData clsRights = new userRightsEventData();
            DataSet dstLevelRights = new DataSet();
            dstLevelRights = clsRights.SelectLevelRights(Convert.ToInt32(Session["userGroup_Id"]));
            // Defaults to "0" before the lookup, so an empty result, a missing table or a DBNull
            // LevelId all leave "0". Only the first row's LevelId is used.
            Session["LevelRights"] = "0";
            if (dstLevelRights != null && dstLevelRights.Tables.Count > 0)
            {
                if (dstLevelRights.Tables[0].Rows.Count > 0)
                {
                    if (dstLevelRights.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
                    {
                        string strRes = Convert.ToString(dstLevelRights.Tables[0].Rows[0]["LevelId"]);
                        Session["LevelRights"] = strRes;
                    }
                }
            }

            // Fills Session["CheckMandatoryPage"], which CheckMandatoryPage caches in ViewState
            // after the first query.
            CheckMandatoryPage();
        }

        
        #endregion

        // Hidden1 gets the input date format on every request, unlike Hidden2, which is set only
        // on the first request.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        if (Page.IsPostBack == false)
        {
            cls_master_levels objmaster_levels = new cls_master_levels();
            DataSet dsLevels = new DataSet();
            if (Session["UserGroupName"] != null)
            {
                // Organisation levels are filtered by the LevelRights value set just above. When
                // UserGroupName is missing, an empty DataSet is stored in Session["OrgLevels"]
                // instead.
                dsLevels = objmaster_levels.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
            }
            Session["OrgLevels"] = dsLevels;
            if (txtFrom.Text == "")
            {
                // Sets the default to today's date in Session["MDateFormat"]. The
                // ToShortDateString/ToDateTime round trip drops the time part. The ToString call
                // on Session["MDateFormat"] requires that entry to be present.
                txtFrom.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            }

            // Shift and From_Date are read only on the first request. Because the page object is
            // new on every request, both fields are empty on postbacks.
            if (Request.QueryString["Shift"] != null)
            {
                SelectedShift = Convert.ToString(Request.QueryString["Shift"]);
            }

            if (Request.QueryString["From_Date"] != null)
            {
                From_Date = Convert.ToString(Request.QueryString["From_Date"]);
            }
        }
        // From_Date is non-empty only on a first request that carried it, so only then is txtFrom
        // replaced. The value is parsed with the current culture and re-emitted in
        // Session["MDateFormat"].
        if (From_Date != string.Empty)
        {
            txtFrom.Text = System.Convert.ToDateTime(From_Date).ToString(System.Convert.ToString(Session["MDateFormat"]));
        }
        if (Request.QueryString["LevelId"] != null)
        {
            LevelId = Convert.ToString(Request.QueryString["LevelId"]);
        }
        
        // Attendance Dashboard>>
        if (!Page.IsPostBack)
        {
            // "Yes" shows the dashboard row; any other value, including a missing entry, shows the
            // landing row and the demo label.
            if (Convert.ToString(Session["IsDashboardEnable"]) == "Yes")
            {
                trDashboard.Visible = true;
                trLanding.Visible = false;
            }
            else
            {
                lblDemo.Visible = true;
                trDashboard.Visible = false;
                trLanding.Visible = true;
            }
        }

        // An empty ViewState entry means this is the first evaluation on this page. The result is
        // stored as an int, and later requests read it back with Convert.ToInt32.
        if (Convert.ToString(ViewState["Dash_IndividualUser"]) == "")
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["Dash_IndividualUser"] = intIndividualUser;
        }
        else
        {
            intIndividualUser = Convert.ToInt32(ViewState["Dash_IndividualUser"]);
        }

        // Two different keys are checked: the outer test reads "LateEmailSave" and the inner one
        // "LateEmailSaves". Both alerts use the key "Alert", so at most one of them is emitted.
        if (!(Convert.ToString(Session["LateEmailSave"]) == string.Empty))
        {
            if (Convert.ToString(Session["LateEmailSaves"]) != string.Empty)
            {
                string strScripts = "<script language='javascript'>";
                strScripts = strScripts + "alert('Reason Save successfully');";
                strScripts = strScripts + "</script>";
                Page.RegisterStartupScript("Alert", strScripts);
            }

            string strScript1 = "<script language='javascript'>";
            strScript1 = strScript1 + "alert('Reason Save successfully');";
            strScript1 = strScript1 + "</script>";
            Page.RegisterStartupScript("Alert", strScript1);
        }

        string strSctiptRes = "<script language='javascript'>";
        strSctiptRes = strSctiptRes + "binddata();";
        strSctiptRes = strSctiptRes + "</script>";
        // Asks the browser to run binddata on every response. The key "Alert" is shared with the
        // other alerts in this class, and only the first script registered under a key reaches the
        // page.
        Page.RegisterStartupScript("Alert", strSctiptRes);

        if (Page.IsPostBack == false)
        {
            // Order matters here. ChartValuesLoad rewrites txtFrom to MM-dd-yyyy before
            // DllYearLoad parses it. ChartValueforAbsentDepartment runs after
            // ChartValueforDepartment and writes the same hidden department fields, so its values
            // are the ones left in them.
            ChartValuesLoad();
            ChartValueforDepartment();
            ChartValueforAbsentDepartment();
            DllYearLoad();
            fillShiftddl();
        }
        // These fields are cleared on every request. btnShiftChart_Click runs after Page_Load in
        // the page lifecycle and fills them again, so they carry values only in the response to
        // that button.
        grv_EmployeesLeaveDetail.DataSource = null;
        grv_EmployeesLeaveDetail.Visible = false;
        HdnCheckINCountBefore.Value = "";
        HdnCheckINCountBetween1.Value = "";
        HdnCheckINCountBetween2.Value = "";
        HdnBefore.Value = "";
        HdnBetween1.Value = "";
        HdnBetween2.Value = "";
        hdnLateBeyondlimit.Value = "";
        HdnLeaveEmployees.Value = "";
    }

    // << PAGE LOAD

    // FUNCTIONS & METHODS INITIALIZATION >>

    private void ChartValueforDepartment()
    {

        DataSet ds = new DataSet();
        // With no date typed, today in dd/MM/yyyy is sent as both the start and end date. Company
        // 0 is passed here, whereas btnAttendanceSearch_Click passes the selected company.
        if (txtAttednaceFromDt.Text != "")
        {
            ds = objClas.SelectDepartmentwiseChart(0, 0, txtAttednaceFromDt.Text, txtAttednaceFromDt.Text);
        }
        else
        {
            string dt = System.DateTime.Now.ToString("dd/MM/yyyy");
            ds = objClas.SelectDepartmentwiseChart(0, 0, dt, dt);
        }
        string values = "";
        string dValues = "";
        string strValues = "";
        // The last-item test compares i + 1 with the row count of Tables[0], while the loop walks
        // Tables[1]. For example, with three rows in each table, the names come out as "A,B,C"
        // with no trailing comma.
        int rowcountdata = ds.Tables[0].Rows.Count;
        int Colcountdata = 1;
        int Rowcount = ds.Tables[0].Rows.Count;

        for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
        {
            // Daily mode reads a present count and Monthly mode reads a percentage. If neither
            // radio button is checked, nothing is collected and the monthly branch below stores
            // empty strings.
            if (rbtn_Daily.Checked == true)
            {
                // Daily<<
                if (Rowcount == i + 1)
                {
                    // Colcountdata is fixed at 1, so the daily column read is always
                    // "Day1_Present_Count".
                    dValues += ds.Tables[1].Rows[i]["Day" + Colcountdata + "_Present_Count"].ToString();
                    strValues += ds.Tables[1].Rows[i]["name"].ToString();
                }
                else
                {
                    dValues = dValues + ds.Tables[1].Rows[i]["Day" + Colcountdata + "_Present_Count"].ToString() + ",";
                    strValues = strValues + ds.Tables[1].Rows[i]["name"].ToString() + ",";
                }

                // Daily>>
            }
            else if (rbtn_Monthly.Checked == true)
            {
                // Monthly<<
                if (Rowcount == i + 1)
                {
                    values += ds.Tables[1].Rows[i]["TotalPercenatge"].ToString();
                    strValues += ds.Tables[1].Rows[i]["name"].ToString();
                }
                else
                {
                    values = values + ds.Tables[1].Rows[i]["TotalPercenatge"].ToString() + ",";
                    strValues = strValues + ds.Tables[1].Rows[i]["name"].ToString() + ",";
                }
                // Monthly>>
            }

        }

        // A non-empty daily list sets HdnDailyMonthly to "1". Otherwise the monthly values are
        // stored and the flag is "0", which tells the client which series field to read.
        if (dValues != "")
        {
            HdnDepartmentDaily.Value = Convert.ToString(dValues);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "1";
        }
        else
        {
            HdnDeparmentMonth.Value = Convert.ToString(values);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "0";
        }
    }

    private void ChartValueforAbsentDepartment()
    {
        // The absent-company list must already have a selected item, because Convert.ToInt32 of an
        // empty SelectedValue throws. Page_Load calls CompanyBinding first to fill that list.
        int companyId = Convert.ToInt32(ddlAbsentCompany.SelectedValue);
        DataSet ds = new DataSet();
        string strReport_Type = string.Empty;
        // The report type sent to the query is "0" when rbtnDaily1 is checked and "1" in every
        // other case.
        if (rbtnDaily1.Checked == true)
        {
            strReport_Type = "0";
        }
        else
        {
            strReport_Type = "1";
        }
        // The date comes from txtAttednaceFromDt. When it is empty, today in dd-MMM-yyyy is used
        // for the query and also written into txtAbsentFromDt so the absent date box shows it.
        if (txtAttednaceFromDt.Text != "")
        {
            ds = objClas.SelectAbsentDepartmentwiseChart(0, companyId, txtAttednaceFromDt.Text, txtAttednaceFromDt.Text, strReport_Type);
        }
        else
        {
            string dtFormate = Hidden2.Value;
            string dt = System.DateTime.Now.ToString("dd-MMM-yyyy");
            txtAbsentFromDt.Text = dt;
            ds = objClas.SelectAbsentDepartmentwiseChart(0, companyId, dt, dt, strReport_Type);
        }

        string values = "";
        string dValues = "";
        string strValues = "";
        int rowcountdata = ds.Tables[0].Rows.Count;
        int Colcountdata = ds.Tables[1].Rows.Count;

        // Every row adds a trailing comma. For example, rows with percentages 40 and 25 for names
        // X and Y give "40,25," and "X,Y,".
        foreach (DataRow dataRow in ds.Tables[1].Rows)
        {
            dValues = dValues + dataRow["TotalPercenatge"].ToString() + ",";
            strValues = strValues + dataRow["name"].ToString() + ",";
        }

        // Because each row adds a comma, dValues is empty only when Tables[1] has no rows; in that
        // case the flag becomes "0" and the month field gets an empty string.
        if (dValues != "")
        {
            HdnDepartmentDaily.Value = Convert.ToString(dValues);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "1";
        }
        else
        {
            HdnDeparmentMonth.Value = Convert.ToString(values);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "0";
        }
    }

    // DLLYearLoad >>
    private void DllYearLoad()
    {
        cls_Common objClas = new cls_Common();
        DataSet ds = new DataSet();

        // Year rows are shown by StartYear and keyed by YearSettings_Id.
        ds = objClas.SelectDashBoardYear();

        DllYear.DataSource = ds;
        DllYear.DataTextField = "StartYear";
        DllYear.DataValueField = "YearSettings_Id";
        DllYear.DataBind();
        // Adds one extra item whose text and value are both the four-digit year of txtFrom, then
        // selects it by that value. txtFrom is parsed with the current culture after
        // ChartValuesLoad has normalised it.
        string strDate = Convert.ToDateTime(txtFrom.Text).ToString("yyyy");
        DllYear.Items.Add(strDate);
        DllYear.SelectedValue = strDate;
    }
    // << DLLYearLoad

    // ChartValuesLoad() >>
    private void ChartValuesLoad()
    {

        // Only the dd/MM/yyyy and dd-MMM-yyyy session formats are normalised, for example
        // 07/03/YYYY becomes 03-07-YYYY. ParseExact throws if the text does not match the pattern,
        // and any other format leaves txtFrom unchanged.
        string dt = txtFrom.Text.ToString();
        string formattedDateString;
        string FormattedDateString;
        if (Session["MDateFormat"].ToString() == "dd/MM/yyyy")
        {
            DateTime formattedDate = DateTime.ParseExact(dt, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            formattedDateString = formattedDate.ToString("MM-dd-yyyy");
            txtFrom.Text = formattedDateString;
        }

        else if (Session["MDateFormat"].ToString() == "dd-MMM-yyyy")
        {

            DateTime formattedDate = DateTime.ParseExact(dt, "dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
            FormattedDateString = formattedDate.ToString("MM-dd-yyyy");
            txtFrom.Text = FormattedDateString;
        }


        // The hidden DllSelectYear field receives the four-digit year of the normalised date.
        DllSelectYear.Value = Convert.ToDateTime(txtFrom.Text).ToString("yyyy");
        // Year holds the full normalised date text, not only the year. That whole string is what
        // the prediction and grid queries receive here, whereas ChartValuesLoadClick passes the
        // year list's text.
        string Year = txtFrom.Text;
        cls_Common objClas = new cls_Common();
        DataSet ds = new DataSet();
        string strLogin_Type = "";
        int employeeId = Convert.ToInt32(Session["EmpAutoID"]);

        // An EmpAutoID of 1 marks the admin login type. Every other user keeps an empty login type
        // and goes through the reporting check.
        if (employeeId == 1)
        {
            strLogin_Type = "Admin";
        }
        else
        {
            cls_Common objClas1 = new cls_Common();
            DataSet dsEmp = new DataSet();
            dsEmp = objClas1.SelectNewDashBoardemployeeGet(employeeId);

            // Reads Rows[0] directly, so the employee lookup must return at least one row.
            string ReportingTo = dsEmp.Tables[0].Rows[0]["Reporting_To"].ToString();
            string Leave_Sanc_Authority = dsEmp.Tables[0].Rows[0]["Leave_Sanc_Authority"].ToString();

            // When either Reporting_To or Leave_Sanc_Authority is "0" and the employee has nobody
            // reporting to them, the Go button is disabled.
            if (ReportingTo == "0" || Leave_Sanc_Authority == "0")
            {
                cls_Common obj = new cls_Common();
                DataSet ds1 = new DataSet();
                ds1 = obj.SelectNewDashBoardReportToEmployee(employeeId);
                if (ds1.Tables[0].Rows.Count == 0)
                {
                    btnGo.Enabled = false;
                }
            }
        }


        // Each query row contributes its LeaveDaysCount, and only the last one gets no comma. For
        // example, monthly counts 2, 0 and 5 give "2,0,5". The list is kept in Session["HdnLeave"]
        // and copied to LblHdnLeave for the chart.
        ds = objClas.SelectPredectionChart(Year, strLogin_Type, employeeId);
        string values = "";
        string strValues = "";
        LblHdnLeave.Value = "";
        int rowcount = ds.Tables[0].Rows.Count;
        int Rowcounts = ds.Tables[0].Rows.Count;
        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            values = ds.Tables[0].Rows[i]["LeaveDaysCount"].ToString();
            if (Rowcounts == i + 1)
            {

                strValues += values;
            }
            else
            {
                strValues = strValues + values + ",";
            }
        }
        Session["HdnLeave"] = strValues.ToString();
        LblHdnLeave.Value = Convert.ToString(Session["HdnLeave"]);



        cls_Common objClasEmployees = new cls_Common();
        DataSet dstrAbsentEmployee = new DataSet();

        // The yearly grid is bound with the same year text, login type and employee as the chart
        // series.
        dstrAbsentEmployee = objClasEmployees.getEmployeeDetailForYearGrid(Year, strLogin_Type, employeeId);

        grv_AnalysisYear.DataSource = dstrAbsentEmployee;
        grv_AnalysisYear.DataBind();

        // Overwrites the value of whichever DllYear item is currently selected with the four-digit
        // year. DllYearLoad runs after this in Page_Load and binds the list from the year table.
        string results = Convert.ToString((Convert.ToDateTime(txtFrom.Text)).ToString("yyyy"));

        DllYear.SelectedItem.Value = results;
        DllYear.DataBind();



        //Late IN <<
        string strValueslateIN = "";

        cls_Common objClasforLateINs = new cls_Common();
        DataSet dsforLateINs = new DataSet();

        // Late-in counts come back in a column that is also named LeaveDaysCount; all four series
        // queries share that column name.
        dsforLateINs = objClasforLateINs.SelectPredectionChartforLateIN(Year, strLogin_Type, employeeId);
        string valueslateINs = "";

        HdnLate.Value = "";
        int rowcounttypes = dsforLateINs.Tables[0].Rows.Count;
        int Rowcountstypes = dsforLateINs.Tables[0].Rows.Count;
        for (int i = 0; i < dsforLateINs.Tables[0].Rows.Count; i++)
        {
            valueslateINs = dsforLateINs.Tables[0].Rows[i]["LeaveDaysCount"].ToString();
            if (Rowcountstypes == i + 1)
            {
                strValueslateIN += valueslateINs;
            }
            else
            {
                strValueslateIN = strValueslateIN + valueslateINs + ",";
            }
        }
        HdnLate.Value = strValueslateIN.ToString();
        //Absent <<
        cls_Common objClasforAnsent = new cls_Common();
        DataSet dsforAbsent = new DataSet();
        HdnAbsent.Value = "";
        // The absent series follows the same join rule, with a comma after every value except the
        // one at the last row index.
        dsforAbsent = objClasforAnsent.SelectPredectionChartforAbsnet(Year, strLogin_Type, employeeId);
        string valuesAbsent = "";
        string strValueAbsnet = "";

        int rowcounttypeAbsnet = dsforAbsent.Tables[0].Rows.Count;
        int Rowcountstypetypeabsnent = dsforAbsent.Tables[0].Rows.Count;
        for (int i = 0; i < dsforAbsent.Tables[0].Rows.Count; i++)
        {
            valuesAbsent = dsforAbsent.Tables[0].Rows[i]["LeaveDaysCount"].ToString();
            if (Rowcountstypetypeabsnent == i + 1)
            {
                strValueAbsnet += valuesAbsent;
            }
            else
            {
                strValueAbsnet = strValueAbsnet + valuesAbsent + ",";
            }
        }
        HdnAbsent.Value = strValueAbsnet.ToString();
        //Early OUT <<
        cls_Common objClasforEarly = new cls_Common();
        DataSet dsforEarly = new DataSet();

        // The early-exit loop reuses the valuesAbsent variable as its scratch value; the result is
        // written only to HdnEarlyExit.
        dsforEarly = objClasforEarly.SelectPredectionChartforEarlyExit(Year, strLogin_Type, employeeId);
        string strValueEarly = "";

        HdnEarlyExit.Value = "";
        int rowcounttypeEarly = dsforEarly.Tables[0].Rows.Count;
        int Rowcountstypetypeearly = dsforEarly.Tables[0].Rows.Count;
        for (int i = 0; i < dsforEarly.Tables[0].Rows.Count; i++)
        {
            valuesAbsent = dsforEarly.Tables[0].Rows[i]["LeaveDaysCount"].ToString();
            if (Rowcountstypetypeearly == i + 1)
            {
                strValueEarly += valuesAbsent;
            }
            else
            {
                strValueEarly = strValueEarly + valuesAbsent + ",";
            }
        }
        HdnEarlyExit.Value = strValueEarly.ToString();
    }

    private void fillShiftddl()
    {
        ShiftEvenData objClsShift = new ShiftEvenData();
        DataSet dsshift = new DataSet();
        // The list is bound only when shifts exist, showing Shift_ShortName and keyed by Shift_Id.
        dsshift = objClsShift.SelectShiftChartAnalysis();
        if (dsshift.Tables[0].Rows.Count > 0)
        {
            ddlShiftName.DataSource = dsshift;
            ddlShiftName.DataTextField = "Shift_ShortName";
            ddlShiftName.DataValueField = "Shift_Id";
            ddlShiftName.DataBind();
        }
        ddlShiftName.Dispose();
        // Adds each item's text as a title attribute so long names can be read on hover. ListItem
        // attributes are not kept in view state, so the titles appear only in the response where
        // this method runs, which is the first request.
        foreach (ListItem listtem in ddlShiftName.Items)
        {
            listtem.Attributes.Add("title", listtem.Text);
        }
    }
    // << ChartValuesLoad()

    // ChartValuesLoadClick() >>
    private void ChartValuesLoadClick()
    {
        int pId = Convert.ToInt32(Session["parentLevelId"]);
        string UserGroup = Convert.ToString(Session["UserGroupName"]);
        string GradeL = Convert.ToString(Session["GradeLevel"]);
        // ListItem.ToString returns the item's text, so the hidden year field gets the shown year
        // text.
        DllSelectYear.Value = DllYear.SelectedItem.ToString();

        string strLogin_Type = "";
        int employeeId = Convert.ToInt32(Session["EmpAutoID"]);



        // A typed employee code is matched against the Employee_Code_Id values returned for the
        // logged-in employee. The match is an exact, case-sensitive string comparison.
        if (txtEmployeeId.Text != "")
        {
            cls_Common objempid = new cls_Common();
            DataSet dsempid = new DataSet();
            dsempid = objempid.getEmployeeAutoId(employeeId);
            if (dsempid.Tables[0].Rows.Count != 0)
            {
                // The first match switches employeeId and stops the loop. If the last row is
                // reached without a match, the session id is kept and an alert is registered. An
                // empty result set changes nothing and shows no alert.
                for (int i = 0; i < dsempid.Tables[0].Rows.Count; i++)
                {
                    string optt = dsempid.Tables[0].Rows[i]["Employee_Code_Id"].ToString();
                    if (optt == txtEmployeeId.Text)
                    {
                        string s = dsempid.Tables[0].Rows[i]["Employee_Id"].ToString();
                        employeeId = Convert.ToInt32(s);
                        break;
                    }
                    else if (i == dsempid.Tables[0].Rows.Count - 1)
                    {
                        employeeId = Convert.ToInt32(Session["EmpAutoID"]);
                        string strValidation = "<script language='javascript'>";
                        strValidation = strValidation + "alert('Not Eligible to Open This Employee');";
                        strValidation = strValidation + "</script>";
                        Page.RegisterStartupScript("Alert", strValidation);
                    }
                }
            }
        }
        // Year is the selected item's text, which is the StartYear value or the year appended by
        // DllYearLoad.
        string Year = DllYear.SelectedItem.Text.ToString();
        cls_Common objClas = new cls_Common();
        DataSet ds = new DataSet();

        if (employeeId == 1)
        {
            strLogin_Type = "Admin";


        }
        else
        {
            // Non-admin path. Rows[0] requires the employee lookup to return a row, as in
            // ChartValuesLoad.
            cls_Common objClas1 = new cls_Common();
            DataSet dsEmp = new DataSet();
            dsEmp = objClas1.SelectNewDashBoardemployeeGet(employeeId);

            string ReportingTo = dsEmp.Tables[0].Rows[0]["Reporting_To"].ToString();
            string Leave_Sanc_Authority = dsEmp.Tables[0].Rows[0]["Leave_Sanc_Authority"].ToString();

            if (ReportingTo == "0" || Leave_Sanc_Authority == "0")
            {
                cls_Common obj = new cls_Common();
                DataSet ds1 = new DataSet();
                ds1 = obj.SelectNewDashBoardReportToEmployee(employeeId);
                if (ds1.Tables[0].Rows.Count == 0)
                {
                    btnGo.Enabled = false;
                }
                else
                {
                    // The typed code is resolved to an Employee_Id through
                    // getEmployeeFilterEmpCode, whose first row must exist. The id is adopted only
                    // if it appears among the employee's reportees in ds1; otherwise employeeId
                    // stays unchanged.
                    if (!(txtEmployeeId.Text == ""))
                    {
                        cls_Common Emp = new cls_Common();
                        DataSet ds2 = new DataSet();
                        ds2 = Emp.getEmployeeFilterEmpCode(txtEmployeeId.Text);
                        string E1 = ds2.Tables[0].Rows[0]["Employee_Id"].ToString();
                        for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                        {
                            string ReportEmp = ds1.Tables[0].Rows[i]["Employee_Id"].ToString();
                            if (ReportEmp == E1)
                            {

                                employeeId = Convert.ToInt32(E1);
                            }
                        }
                    }
                }
            }
        }
        // Admins can chart any employee: a code that resolves to at least one row replaces
        // employeeId, and an unknown code keeps the admin's own id.
        if (strLogin_Type == "Admin")
        {
            if (txtEmployeeId.Text != "")
            {
                cls_Common Em = new cls_Common();
                DataSet Ds = new DataSet();
                Ds = Em.getEmployeeFilterEmpCode(txtEmployeeId.Text);
                if (Ds.Tables[0].Rows.Count > 0)
                {
                    string E = Ds.Tables[0].Rows[0]["Employee_Id"].ToString();
                    employeeId = Convert.ToInt32(E);
                }
            }
        }

        // Remembers which employee was charted. grv_AnalysisYear_SelectedIndexChanged compares the
        // typed code against this value before showing month details to a non-admin.
        ViewState["AnalysisEmployeeId"] = employeeId;
        // The series are rebuilt exactly as in ChartValuesLoad, but for the resolved employee and
        // the dropdown year text.
        ds = objClas.SelectPredectionChart(Year, strLogin_Type, employeeId);
        string values = "";

        string strValues = "";
        int rowcount = ds.Tables[0].Rows.Count;

        int Rowcounts = ds.Tables[0].Rows.Count;
        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            values = ds.Tables[0].Rows[i]["LeaveDaysCount"].ToString();
            if (Rowcounts == i + 1)
            {

                strValues += values;
            }
            else
            {
                strValues = strValues + values + ",";
            }
        }
        Session["HdnLeave"] = strValues.ToString();
        LblHdnLeave.Value = Convert.ToString(Session["HdnLeave"]);


        cls_Common objClasEmployees = new cls_Common();
        DataSet dstrAbsentEmployee = new DataSet();

        dstrAbsentEmployee = objClasEmployees.getEmployeeDetailForYearGrid(Year, strLogin_Type, employeeId);


        grv_AnalysisYear.DataSource = dstrAbsentEmployee;
        grv_AnalysisYear.DataBind();

        //Late IN <<
        string strValueslateIN = "";

        cls_Common objClasforLateINs = new cls_Common();
        DataSet dsforLateINs = new DataSet();

        dsforLateINs = objClasforLateINs.SelectPredectionChartforLateIN(Year, strLogin_Type, employeeId);
        string valueslateINs = "";

        int rowcounttypes = dsforLateINs.Tables[0].Rows.Count;
        int Rowcountstypes = dsforLateINs.Tables[0].Rows.Count;
        for (int i = 0; i < dsforLateINs.Tables[0].Rows.Count; i++)
        {
            valueslateINs = dsforLateINs.Tables[0].Rows[i]["LeaveDaysCount"].ToString();
            if (Rowcountstypes == i + 1)
            {
                strValueslateIN += valueslateINs;
            }
            else
            {
                strValueslateIN = strValueslateIN + valueslateINs + ",";
            }
        }
        HdnLate.Value = strValueslateIN.ToString();
        //Absent <<
        cls_Common objClasforAnsent = new cls_Common();
        DataSet dsforAbsent = new DataSet();

        dsforAbsent = objClasforAnsent.SelectPredectionChartforAbsnet(Year, strLogin_Type, employeeId);
        string valuesAbsent = "";
        string strValueAbsnet = "";

        int rowcounttypeAbsnet = dsforAbsent.Tables[0].Rows.Count;
        int Rowcountstypetypeabsnent = dsforAbsent.Tables[0].Rows.Count;
        for (int i = 0; i < dsforAbsent.Tables[0].Rows.Count; i++)
        {
            valuesAbsent = dsforAbsent.Tables[0].Rows[i]["LeaveDaysCount"].ToString();
            if (Rowcountstypetypeabsnent == i + 1)
            {
                strValueAbsnet += valuesAbsent;
            }
            else
            {
                strValueAbsnet = strValueAbsnet + valuesAbsent + ",";
            }
        }
        HdnAbsent.Value = strValueAbsnet.ToString();
        //Early OUT <<
        cls_Common objClasforEarly = new cls_Common();
        DataSet dsforEarly = new DataSet();

        dsforEarly = objClasforEarly.SelectPredectionChartforEarlyExit(Year, strLogin_Type, employeeId);
        string strValueEarly = "";


        int rowcounttypeEarly = dsforEarly.Tables[0].Rows.Count;
        int Rowcountstypetypeearly = dsforEarly.Tables[0].Rows.Count;
        for (int i = 0; i < dsforEarly.Tables[0].Rows.Count; i++)
        {
            valuesAbsent = dsforEarly.Tables[0].Rows[i]["LeaveDaysCount"].ToString();
            if (Rowcountstypetypeearly == i + 1)
            {
                strValueEarly += valuesAbsent;
            }
            else
            {
                strValueEarly = strValueEarly + valuesAbsent + ",";
            }
        }
        HdnEarlyExit.Value = strValueEarly.ToString();
    }
    // << ChartValuesLoadClick()

    // LoadStrings >>
    private void LoadStrings(CultureInfo ci)
    {
        // Only the last assignment to lblShiftDate takes effect, so the label shows "From Date".
        lbl_DashHeader.Text = "Analysis Report";
        lblShiftDate.Text = "Year";
        lbl_ToDate.Text = "To Date";
        // The two non-breaking spaces pad the localised search text on the button.
        btnGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);
        lblCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lblAbsentCompany.Text = rm.GetString("EntranceMaster_Company", ci);
        lblShiftDate.Text = "From Date";
    }

    // << LoadStrings

    // CheckMandatoryPage() >>
    protected void CheckMandatoryPage()
    {
        cls_Common objClsMaster = new cls_Common();
        DataSet dsMadantoryPageDetails = new DataSet();
        // The mandatory-page DataSet is queried once and then kept in ViewState, so later
        // postbacks read it back from ViewState.
        if (Convert.ToString(ViewState["MandatoryPageDetails"]) == "")
        {
            dsMadantoryPageDetails = objClsMaster.GetCheckMandatory();
            ViewState["MandatoryPageDetails"] = dsMadantoryPageDetails;
        }
        else
        {
            dsMadantoryPageDetails = (DataSet)ViewState["MandatoryPageDetails"];
        }
        // "Not Required" is stored only when the first row's MandatoryChecking is 0. A non-zero
        // value, DBNull, no rows or a null DataSet all give "Required"; for example, 0 gives "Not
        // Required" and 2 gives "Required".
        if (dsMadantoryPageDetails != null && dsMadantoryPageDetails.Tables[0].Rows.Count > 0)
        {
            if (dsMadantoryPageDetails.Tables[0].Rows[0]["MandatoryChecking"] != DBNull.Value)
            {
                if (Convert.ToInt16(dsMadantoryPageDetails.Tables[0].Rows[0]["MandatoryChecking"]) == 0)
                    Session["CheckMandatoryPage"] = "Not Required";
                else
                    Session["CheckMandatoryPage"] = "Required";
            }
            else
            {
                Session["CheckMandatoryPage"] = "Required";
            }

        }
        else
        {
            Session["CheckMandatoryPage"] = "Required";
        }
    }
    // << Session["CheckMandatoryPage"]

    // UserRightsFromID() >>
    private bool UserRightsFromID(int pageID)
    {
        DataSet ds = new DataSet();
        // Returns true when checkRights returns any row for this page, the user's group and the
        // "viewPrv" privilege, and false when it returns none.
        ds = objCheckUser.checkRights(pageID, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        bool blTemp;
        if (ds.Tables[0].Rows.Count == 0)
            blTemp = false;
        else
            blTemp = true;

        return blTemp;
    }
    // << UserRightsFromID()

    // GetSanctionPageRight() >
    private void GetSanctionPageRight(string leave, string onduty, string permission)
    {
        // Each flag equal to "1" checks rights once per page lifetime and caches the bool in
        // ViewState. Later calls unbox the cached value, so the ViewState entry must stay a bool.
        // All three flags query the same page id.
        bool blTemp = false;
        if (leave == "1")
        {
            if (Convert.ToString(ViewState["blLeave"]) == "")
            {
                blTemp = UserRightsFromID(248);
                ViewState["blLeave"] = blTemp;
            }
            else
            {
                blTemp = (bool)(ViewState["blLeave"]);
            }
            EnableDisableLeaveControls(blTemp);
        }
        if (permission == "1")
        {
            if (Convert.ToString(ViewState["blPermission"]) == "")
            {
                blTemp = UserRightsFromID(248);
                ViewState["blPermission"] = blTemp;
            }
            else
            {
                blTemp = (bool)(ViewState["blPermission"]);
            }
            EnableDisablePermissionControls(blTemp);
        }
        if (onduty == "1")
        {
            if (Convert.ToString(ViewState["blOnduty"]) == "")
            {
                blTemp = UserRightsFromID(248);
                ViewState["blOnduty"] = blTemp;
            }
            else
            {
                blTemp = (bool)(ViewState["blOnduty"]);
            }
            EnableDisableOndutyControls(blTemp);
        }
    }

    private void EnableDisableOndutyControls(bool isTrue)
    {
    }

    private void EnableDisablePermissionControls(bool isTrue)
    {
    }

    private void EnableDisableLeaveControls(bool isTrue)
    {
    }
    #region Chart Color
    protected void WebChartControl1_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        try
        {
            // The cast assumes a 2D pie view; an InvalidCastException from any other view is
            // caught below and shown through Message.
            DevExpress.XtraCharts.PieDrawOptions options = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
            DevExpress.XtraCharts.GradientFillOptionsBase gradientFillOptions = options.FillStyle.Options as DevExpress.XtraCharts.GradientFillOptionsBase;
            options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            // Slices are coloured by argument text, and the legend marker gets the same colour so
            // the two stay matched. Arguments other than the three statuses keep the chart's
            // default colours.
            switch (Convert.ToString(e.SeriesPoint.Argument))
            {
                case "Pending":
                    options.Color = System.Drawing.Color.FromArgb(0, 166, 90);
                    e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(0, 166, 90);
                    break;
                case "Forwarded":
                    options.Color = System.Drawing.Color.FromArgb(210, 0, 0);
                    e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(210, 0, 0);
                    break;
                case "Approved":
                    options.Color = System.Drawing.Color.FromArgb(60, 141, 188);
                    e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(60, 141, 188);
                    break;

            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void devPieChartAdd_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        // This handler has no try block, so a non-pie view or a label that is not a PieSeriesLabel
        // throws to the caller. The labels are moved inside the slices.
        DevExpress.XtraCharts.PieDrawOptions options = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        ((DevExpress.XtraCharts.PieSeriesLabel)e.Series.Label).Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Inside;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            // YEAR CATEGORY
            case "Present":
                options.Color = System.Drawing.Color.FromArgb(131, 218, 246); // #83daf6
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(131, 218, 246);
                break;
            case "Absent":
                options.Color = System.Drawing.Color.FromArgb(255, 174, 174); // #ffaeae
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(255, 174, 174);
                break;
            case "LeaveTaken":
                options.Color = System.Drawing.Color.FromArgb(0, 204, 113); // #00cc71
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(0, 204, 113);
                break;
            case "OnDuty":
                options.Color = System.Drawing.Color.FromArgb(171, 220, 131); // #abdc83
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(171, 220, 131);
                break;
            case "AttendanceSummary":
                options.Color = System.Drawing.Color.FromArgb(203, 151, 225); // #cb97e1
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(203, 151, 225);
                break;
            case "Punctuality":
                options.Color = System.Drawing.Color.FromArgb(255, 182, 108); // #ffb66c
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(255, 182, 108);
                break;
        }
    }

    protected void devPieChartAssign_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        // 3D variant for the assign chart. Its arguments read "Approved Leave" and "Approved
        // OnDuty", while the 2D handler above matches "LeaveTaken" and "OnDuty", so the argument
        // text decides which colour applies.
        DevExpress.XtraCharts.Pie3DDrawOptions options = (DevExpress.XtraCharts.Pie3DDrawOptions)e.SeriesDrawOptions;
        options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;

        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            // YEAR CATEGORY
            case "Present":
                options.Color = System.Drawing.Color.FromArgb(131, 218, 246); // #83daf6
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(131, 218, 246);
                break;
            case "Absent":
                options.Color = System.Drawing.Color.FromArgb(255, 174, 174); // #ffaeae
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(255, 174, 174);
                break;
            case "Approved Leave":
                options.Color = System.Drawing.Color.FromArgb(0, 204, 113); // #00cc71
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(0, 204, 113);
                break;
            case "Approved OnDuty":
                options.Color = System.Drawing.Color.FromArgb(171, 220, 131); // #abdc83
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(171, 220, 131);
                break;
            case "AttendanceSummary":
                options.Color = System.Drawing.Color.FromArgb(203, 151, 225); // #cb97e1
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(203, 151, 225);
                break;
            case "Punctuality":
                options.Color = System.Drawing.Color.FromArgb(255, 182, 108); // #ffb66c
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(255, 182, 108);
                break;
        }
    }

    protected void devPieChartAssign_ObjectSelected(object sender, DevExpress.XtraCharts.HotTrackEventArgs e)
    {
        // Clicking a series toggles the exploded state of the clicked point. The additional object
        // is assumed to be a SeriesPoint. Selection is cancelled when the hot-tracked object is
        // not a series, such as a legend or title.
        DevExpress.XtraCharts.Series series = e.Object as DevExpress.XtraCharts.Series;
        if (series != null)
        {
            DevExpress.XtraCharts.ExplodedSeriesPointCollection exPoints = ((DevExpress.XtraCharts.PieSeriesViewBase)series.View).ExplodedPoints;
            DevExpress.XtraCharts.SeriesPoint point = (DevExpress.XtraCharts.SeriesPoint)e.AdditionalObject;
            exPoints.ToggleExplodedState(point);
        }
        e.Cancel = series == null;
    }

    protected void devchartException_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.PieDrawOptions options = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        // The 2D exception chart matches "App Over Time" and "Non Process", while the 3D handler
        // further down matches "Approved Over Time" and "Non Processed Record". Series arguments
        // must use exactly these spellings to be coloured.
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Late Entry":
                options.Color = System.Drawing.Color.FromArgb(225, 81, 81);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(225, 81, 81);
                break;
            case "Early Exit":
                options.Color = System.Drawing.Color.FromArgb(208, 69, 123);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(208, 69, 123);
                break;
            case "Shift Not Allocated":
                options.Color = System.Drawing.Color.FromArgb(251, 177, 103);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(251, 177, 103);
                break;
            case "App Over Time":
                options.Color = System.Drawing.Color.FromArgb(47, 182, 123);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(47, 182, 123);
                break;
            case "Discrepancy":
                options.Color = System.Drawing.Color.FromArgb(131, 134, 255);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(131, 134, 255);
                break;
            case "Non Process":
                options.Color = System.Drawing.Color.FromArgb(47, 148, 209);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(47, 148, 209);
                break;
        }

    }

    protected void devChartLeave_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.PieDrawOptions options = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        // Leave, on-duty and permission charts share the Forwarded and Pending colours and differ
        // only in the Approved colour.
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                options.Color = System.Drawing.Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                options.Color = System.Drawing.Color.FromArgb(0, 204, 113);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(0, 204, 113);
                break;
            case "Pending":
                options.Color = System.Drawing.Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(221, 75, 57);
                break;

        }

    }

    protected void devChartOnduty_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.PieDrawOptions options = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                options.Color = System.Drawing.Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                options.Color = System.Drawing.Color.FromArgb(91, 192, 222);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(91, 192, 222);
                break;
            case "Pending":
                options.Color = System.Drawing.Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(221, 75, 57);
                break;

        }

    }

    protected void devChartPermission_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.PieDrawOptions options = (DevExpress.XtraCharts.PieDrawOptions)e.SeriesDrawOptions;
        options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                options.Color = System.Drawing.Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                options.Color = System.Drawing.Color.FromArgb(87, 154, 208);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(87, 154, 208);
                break;
            case "Pending":
                options.Color = System.Drawing.Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(221, 75, 57);
                break;

        }

    }

    //Chart Color 3D
    protected void devWebChartLeave_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        // Delegates to the shared 3D colouring with type "Leave", which selects the leave colour
        // for Approved slices.
        GetLegendAndOptionColor(e, "Leave");
    }

    private static void GetLegendAndOptionColor(DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e, string type)
    {
        // Shared by the three 3D status charts. Forwarded and Pending get fixed colours, and
        // Approved depends on type. The type test is case-sensitive, so any type other than
        // "Leave", "Onduty" or "Permission" leaves Approved at the chart default.
        DevExpress.XtraCharts.Pie3DDrawOptions options = (DevExpress.XtraCharts.Pie3DDrawOptions)e.SeriesDrawOptions;
        options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                options.Color = System.Drawing.Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                if (type == "Leave")
                {
                    options.Color = System.Drawing.Color.FromArgb(0, 204, 113);
                    e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(0, 204, 113);
                }
                else if (type == "Onduty")
                {
                    options.Color = System.Drawing.Color.FromArgb(91, 192, 222);
                    e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(91, 192, 222);
                }
                else if (type == "Permission")
                {
                    options.Color = System.Drawing.Color.FromArgb(87, 154, 208);
                    e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(87, 154, 208);
                }
                break;
            case "Pending":
                options.Color = System.Drawing.Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(221, 75, 57);
                break;
        }
    }

    protected void devWebChartOnduty_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        GetLegendAndOptionColor(e, "Onduty");
    }

    protected void devWebChartPermission_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        GetLegendAndOptionColor(e, "Permission");
    }

    protected void devxchartException_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
    {
        DevExpress.XtraCharts.Pie3DDrawOptions options = (DevExpress.XtraCharts.Pie3DDrawOptions)e.SeriesDrawOptions;
        options.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;

        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Late Entry":
                options.Color = System.Drawing.Color.FromArgb(225, 81, 81);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(225, 81, 81);
                break;
            case "Early Exit":
                options.Color = System.Drawing.Color.FromArgb(208, 69, 123);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(208, 69, 123);
                break;
            case "Shift Not Allocated":
                options.Color = System.Drawing.Color.FromArgb(251, 177, 103);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(251, 177, 103);
                break;
            case "Approved Over Time":
                options.Color = System.Drawing.Color.FromArgb(47, 182, 123);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(47, 182, 123);
                break;
            case "Discrepancy":
                options.Color = System.Drawing.Color.FromArgb(131, 134, 255);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(131, 134, 255);
                break;
            case "Non Processed Record":
                options.Color = System.Drawing.Color.FromArgb(47, 148, 209);
                e.LegendDrawOptions.Color = System.Drawing.Color.FromArgb(47, 148, 209);
                break;
        }

    }
    #endregion

    // Page Event >>

    protected void imgbtnSearch_Click(object sender, EventArgs e)
    {
        // ListControl.Text returns the selected value, so the search runs unless the placeholder
        // item with value "-Select-" is selected.
        if (DllYear.Text != "-Select-")
        {
            ChartValuesLoadClick();
            string strScript = "<script language='javascript'>";
            strScript = strScript + "binddata();";
            strScript = strScript + "</script>";
            Page.RegisterStartupScript("Alert", strScript);
        }
        else
        {
            string strValidat1 = "<script language='javascript'>";
            strValidat1 = strValidat1 + "alert('Select the Year');";
            strValidat1 = strValidat1 + "</script>";
            Page.RegisterStartupScript("Alert", strValidat1);
        }
    }

    protected void btnCloseNews_Click(object sender, EventArgs e)
    {
        Session["newsClose"] = "close";
    }

    protected void lbtn_logout_Click(object sender, EventArgs e)
    {
        if (Session["EmployeeId"] != null)
        {
            string empId = Convert.ToString(Session["EmployeeId"]);
            // Logged-in employees are tracked in the application cache under the upper-cased
            // employee id. Only when that entry exists is the last logout recorded and the entry
            // removed. The session is cleared before the redirect to the login page.
            string adminId = Convert.ToString(Cache[Convert.ToString(Session["EmployeeId"]).ToUpper()]);
            if (adminId != null && adminId != string.Empty)
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(empId);
                HttpContext.Current.Cache.Remove(Convert.ToString(Session["EmployeeId"]).ToUpper());
            }
            Session.Clear();
        }
        HttpContext.Current.Response.Redirect("~/Index.aspx");
    }

    protected void LoadLeave(string status,int Counts)
    {
    }

    protected void LoadOnduty(string status, int Counts)
    {
        // The count comes from the clicked button's text, and zero shows "no record" instead of
        // redirecting. The redirect passes false, so the rest of the page lifecycle still runs.
        // Both branches build the same URL with txtFrom as both the from and to date.
        if (Counts == 0)
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
            return;
        }
        string dtFormate = Convert.ToString(Session["MDateFormat"]);
        string date = txtFrom.Text;
        Session["isDashBoard"] = "Yes";
        switch (status)
        {
            case "Approved":
                    Response.Redirect("Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=" +
                        txtFrom.Text + "&ToDate=" + txtFrom.Text + "&Status=" + status + "&SwipeCard=&Shift=" + SelectedShift + "", false);
                break;
            default:
                    Response.Redirect("Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=" +
                        txtFrom.Text + "&ToDate=" + txtFrom.Text + "&Status=" + status + "&SwipeCard=&Shift=" + SelectedShift + "", false);
                break;
        }
    }

    protected void LoadPermission(string status, int Counts)
    {
        if (Counts == 0)
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
            return;
        }
        string dtFormate = Convert.ToString(Session["MDateFormat"]);
        string date = txtFrom.Text;
        // The parent level id from Session is passed as LevelId to the permission pages.
        int pId = Convert.ToInt32(Session["parentLevelId"]);
        Session["isDashBoard"] = "Yes";
        switch (status)
        {
            case "Approved":
                // Approved permissions open the view page and every other status opens the
                // bulk-sanction page. payrollConfig equal to 1 chooses the _Angler variant of
                // either page.
                if (payrollConfig == 1)
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?LevelId=" + pId + "&Status=" + status + "&From_Date=" +
                    txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
                }
                else
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=" + pId + "&Status=" + status + "&From_Date=" +
                        txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
                }
                break;
            default:
                if (payrollConfig == 1)
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionBulkSanction_Angler.aspx?LevelId=" + pId + "&Status=" + status + "&From_Date=" +
                    txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
                }
                else {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx?LevelId=" + pId + "&Status=" + status + "&From_Date=" +
                    txtFrom.Text + "&To_Date=" + txtFrom.Text + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift + "", false);
                }
                break;
        }
    }


    protected void btnOndutyApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = (LinkButton)sender;
            // CommandArgument picks the status and the button text is parsed as the record count.
            // Non-numeric text throws a FormatException, which the catch block shows through
            // Message.
            switch (Convert.ToString(btn.CommandArgument))
            {
                case "Approved":
                    LoadOnduty("Approved", Convert.ToInt32(btn.Text));
                    break;
                case "Forwarded":
                    LoadOnduty("Forwarded", Convert.ToInt32(btn.Text));
                    break;
                case "Pending":
                    LoadOnduty("Pending", Convert.ToInt32(btn.Text));
                    break;

            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }


    protected void btnLeaveApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = (LinkButton)sender;
            switch (Convert.ToString(btn.CommandArgument))
            {
                case "Approved":
                    LoadLeave("Approved", Convert.ToInt32(btn.Text));
                    break;
                case "Forwarded":
                    LoadLeave("Forwarded", Convert.ToInt32(btn.Text));
                    break;
                case "Pending":
                    LoadLeave("Pending", Convert.ToInt32(btn.Text));
                    break;

            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void btnBoardApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = (LinkButton)sender;
            // CommandName selects the category (Leave, Onduty or Permission) and CommandArgument
            // the status, so a single handler serves every count link on the combined board.
            switch (Convert.ToString(btn.CommandName))
            {
                case "Leave":
                    switch (Convert.ToString(btn.CommandArgument))
                    {
                        case "Approved":
                            LoadLeave("Approved", Convert.ToInt32(btn.Text));
                            break;
                        case "Forwarded":
                            LoadLeave("Forwarded", Convert.ToInt32(btn.Text));
                            break;
                        case "Pending":
                            LoadLeave("Pending", Convert.ToInt32(btn.Text));
                            break;
                    }
                    break;
                case "Onduty":
                    switch (Convert.ToString(btn.CommandArgument))
                    {
                        case "Approved":
                            LoadOnduty("Approved", Convert.ToInt32(btn.Text));
                            break;
                        case "Forwarded":
                            LoadOnduty("Forwarded", Convert.ToInt32(btn.Text));
                            break;
                        case "Pending":
                            LoadOnduty("Pending", Convert.ToInt32(btn.Text));
                            break;
                    }
                    break;
                case "Permission":
                    switch (Convert.ToString(btn.CommandArgument))
                    {
                        case "Approved":
                            LoadPermission("Approved", Convert.ToInt32(btn.Text));
                            break;
                        case "Forwarded":
                            LoadPermission("Forwarded", Convert.ToInt32(btn.Text));
                            break;
                        case "Pending":
                            LoadPermission("Pending", Convert.ToInt32(btn.Text));
                            break;
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void btnPermissionApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = (LinkButton)sender;
            switch (Convert.ToString(btn.CommandArgument))
            {
                case "Approved":
                    LoadPermission("Approved", Convert.ToInt32(btn.Text));
                    break;
                case "Forwarded":
                    LoadPermission("Forwarded", Convert.ToInt32(btn.Text));
                    break;
                case "Pending":
                    LoadPermission("Pending", Convert.ToInt32(btn.Text));
                    break;

            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void btnGridView_Click(object sender, EventArgs e)
    {
        try
        {
            // Removing the inline display style shows the dashboard row. The chosen mode is kept
            // in ViewState for this page and in Session for later visits.
            trDashboard.Style.Remove("display");
            ViewState["Board"] = "GridView";
            Session["SessionDashboardType"] = "GridView";
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void btnDashBoard_Click(object sender, EventArgs e)
    {
        try
        {
            // Hides the dashboard row with an inline style and switches both stores back to
            // "Bootstrap".
            trDashboard.Style.Add("display", "none");
            ViewState["Board"] = "Bootstrap";
            Session["SessionDashboardType"] = "Bootstrap";
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    // << Page Event

    protected void ExportXLPDF(String ReportName, int countvalue, string ExportType)
    {
        // Chooses whose data an export covers. The value is decided only when
        // Session["ReportsBasedOn"] exists; otherwise the field stays "0".
        if (Session["ReportsBasedOn"] != null)
        {
            if (Session["ReportsBasedOn"].ToString() == "False")
            {
                this.strEmpAutoId = "0";
            }
            else
            {
                this.strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
            }
        }

        // A zero record count stops the export with a "there is no record" message.
        if (countvalue == 0)
        {
            Message(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        #region FUNCTION FOR USER RIGHTS >>

        // Function for USER RIGHTS .....
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            string strLogin_Type = Convert.ToString(Session["EmployeeCodeId"]);
        }
        DataSet dstReport = new DataSet();
        string date = Convert.ToString(Session["MDateFormat"]);
        string fromDate = txtFrom.Text;

        // Converts the typed date from the session input format into the form the report helpers
        // expect.
        fromDate = objCommon.DateConvertion(date, fromDate);
        rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        #endregion

        String strValidation = "";
        // For PDF, a doctype, a compatibility meta tag and an empty script block are written
        // straight into the response, ahead of the page's own markup.
        if (ExportType == "PDF")
        {
            strValidation = strValidation + "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strValidation = strValidation + "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strValidation = strValidation + "<script language='javascript'>";
        }

        if (ExportType == "PDF")
        {
            strValidation = strValidation + "</script>";
            Response.Write(strValidation);
        }
    }


    private void ExportToExcel(String ReportName, DataSet dsEmp, String strFromdate)
    {
        // "Table" is the name a data adapter gives the first filled table. A missing or empty
        // table stops the export with a message.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            Message(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        // The DataSet travels to Excel_Export.aspx through Session, and the same date is sent as
        // both FrmDate and toDate. The one-argument redirect ends this response.
        Session["Export_ExcelData"] = dsEmp;
        Response.Redirect("Reports/Excel_Export.aspx?ReportName=" + ReportName + "&FrmDate=" + Convert.ToString(strFromdate) + "&toDate=" + Convert.ToString(strFromdate) + "");
    }
    protected void ImgAbsentExcel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The button's CommandArgument carries the report name into ExportXLPDF.
            ImageButton btnPL = (ImageButton)sender;
            int countVal = 0;
           ExportXLPDF(btnPL.CommandArgument.ToString(), Convert.ToInt32(countVal), "Excel");
           
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void ImgAbsentPDF_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            ImageButton btnPL = (ImageButton)sender;
            int countVal = 0;
            ExportXLPDF(btnPL.CommandArgument.ToString(), Convert.ToInt32(countVal), "PDF");
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    protected void dgrdException_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        #region LANGUAGE INITIALIZATION >>

        // Each handler rebuilds rm and ci from Session because it can run during data binding in
        // any request.
        String strScript = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strScript, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        #endregion LANGUAGE INITIALIZATION << 
        // The header row shows the Session["TotalEmployee"] text and a localised count caption.
        // FindControl returns null if the template lacks these labels, which would throw here.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblHeaderName = (Label)e.Row.Cells[0].FindControl("lblHeaderName");
            Label lblHeadCount = (Label)e.Row.Cells[0].FindControl("lblHeadCount");
            lblHeaderName.Text = Convert.ToString(Session["TotalEmployee"]);
            lblHeadCount.Text = rm.GetString("Dash_Count", ci);
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbltopic = (Label)e.Row.Cells[0].FindControl("lbltopic");
            ImageButton imgtips = (ImageButton)e.Row.Cells[0].FindControl("imgtips");
            // English topic names from the data are replaced with localised text and given a fixed
            // icon. Topics not listed keep their text and the template's image.
            switch (lbltopic.Text)
            {
                case "Present":
                    lbltopic.Text = rm.GetString("AttendanceCode_Present", ci);
                    imgtips.ImageUrl = "dist/img/icon1.jpg";
                    break;
                case "Absent":
                    lbltopic.Text = rm.GetString("Dash_Absent", ci);
                    imgtips.ImageUrl = "dist/img/icon2.jpg";
                    break;
                case "Approved Leave":
                    lbltopic.Text = rm.GetString("Dash_ApprovedLeave", ci);
                    imgtips.ImageUrl = "dist/img/icon3.jpg";
                    break;

                case "Approved OnDuty":
                    lbltopic.Text = rm.GetString("Dash_ApprovedOnDuty", ci);
                    imgtips.ImageUrl = "dist/img/icon4.jpg";
                    break;

                case "Punctuality":
                    lbltopic.Text = rm.GetString("Dash_Punctuality", ci);
                    imgtips.ImageUrl = "dist/img/icon5.jpg";
                    break;


                case "Attendance Summary":
                    lbltopic.Text = rm.GetString("Dash_AttendanceSummary", ci);
                    imgtips.ImageUrl = "dist/img/icon6.jpg";
                    break;


            }
        }
    }
    protected void OnDataBound(object sender, EventArgs e)
    {
        #region LANGUAGE INITIALIZATION >>

        String strScript = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strScript, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        #endregion LANGUAGE INITIALIZATION << 

        // Builds a header row of seven columns: one blank cell followed by Pending, Forwarded and
        // Approved cells that each span two columns. Each status cell holds a disabled icon button
        // and a localised label.
        GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
        TableHeaderCell HeaderCell = new TableHeaderCell();
        HeaderCell.Text = "";
        HeaderCell.ColumnSpan = 1;
        HeaderCell.CssClass = "head2";
        HeaderGridRow.Controls.Add(HeaderCell);

        ImageButton ImgApproved = new ImageButton();
        Label lblApprove = new Label();
        ImgApproved.ImageUrl = "dist/img/pending-icon.jpg";
        ImgApproved.Style.Add("vertical-align", "middle");
        ImgApproved.Style.Add("padding-right", "2px");
        ImgApproved.Enabled = false;
        HeaderCell = new TableHeaderCell();
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 pen-text";

        lblApprove.Text = rm.GetString("btn_Pending", ci);//"Pending";
        HeaderCell.Controls.Add(ImgApproved);
        HeaderCell.Controls.Add(lblApprove);
        HeaderGridRow.Controls.Add(HeaderCell);

        HeaderCell = new TableHeaderCell();
        ImageButton ImgForwarded = new ImageButton();
        Label lblForward = new Label();
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 for-text";
        ImgForwarded.ImageUrl = "dist/img/forwarded-icon.jpg";
        ImgForwarded.Style.Add("vertical-align", "middle");
        ImgForwarded.Style.Add("padding-right", "2px");
        ImgForwarded.Enabled = false;
        lblForward.Text = rm.GetString("btn_Forwarded", ci);//"Forwarded";
        HeaderCell.Controls.Add(ImgForwarded);
        HeaderCell.Controls.Add(lblForward);
        HeaderGridRow.Controls.Add(HeaderCell);

        HeaderCell = new TableHeaderCell();
        ImageButton ImgRejected = new ImageButton();
        Label lblReject = new Label();
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 app-text";
        ImgRejected.ImageUrl = "dist/img/approved-icon.jpg";
        ImgRejected.Style.Add("vertical-align", "middle");
        ImgRejected.Style.Add("padding-right", "2px");
        ImgRejected.Enabled = false;
        lblReject.Text = rm.GetString("btn_Approved", ci);
        HeaderCell.Controls.Add(ImgRejected);
        HeaderCell.Controls.Add(lblReject);
        HeaderGridRow.VerticalAlign = VerticalAlign.Top;
        HeaderGridRow.Controls.Add(HeaderCell);

    }

    protected void gvBoardDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        #region LANGUAGE INITIALIZATION >>

        String strScript = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strScript, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        #endregion LANGUAGE INITIALIZATION << 

        // The three count captions in the header are all set to the same localised "count" text.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblHeaderName = (Label)e.Row.Cells[0].FindControl("lblHeaderNameBoard");
            lblHeaderName.Text = Convert.ToString(Session["TotalEmployee"]);

            Label lblBoardCount3 = (Label)e.Row.Cells[0].FindControl("lblBoardCount3");
            lblBoardCount3.Text = rm.GetString("Dash_Count", ci);

            Label lblBoardCount2 = (Label)e.Row.Cells[0].FindControl("lblBoardCount2");
            lblBoardCount2.Text = rm.GetString("Dash_Count", ci);

            Label lblBoardCount1 = (Label)e.Row.Cells[0].FindControl("lblBoardCount1");
            lblBoardCount1.Text = rm.GetString("Dash_Count", ci);
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblHeading = (Label)e.Row.Cells[0].FindControl("lblHeading");
            ImageButton imgbtn = (ImageButton)e.Row.Cells[0].FindControl("imgbtn");
            // Leave, Onduty and Permission rows get localised headings and their own icons; any
            // other heading keeps its text and image.
            switch (lblHeading.Text)
            {
                case "Leave":
                    lblHeading.Text = rm.GetString("LeaveApplication_Leave", ci);
                    imgbtn.ImageUrl = "dist/img/lea-icon.jpg";
                    break;
                case "Onduty":
                    lblHeading.Text = rm.GetString("Dash_OnDuty", ci);
                    imgbtn.ImageUrl = "dist/img/ond-icon.jpg";
                    break;
                case "Permission":
                    lblHeading.Text = rm.GetString("Dash_Permission", ci);
                    imgbtn.ImageUrl = "dist/img/per-icon.jpg";
                    break;
            }
        }
    }

    protected void dgdLeaveDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        #region LANGUAGE INITIALIZATION >>

        String strScript = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strScript, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        #endregion LANGUAGE INITIALIZATION << 

        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblHeaderName = (Label)e.Row.Cells[0].FindControl("lblHeaderNameBoard");
            lblHeaderName.Text = Convert.ToString(Session["TotalEmployeePer"]);
            Label lblHeadCount = (Label)e.Row.Cells[0].FindControl("lblHeadCount");
            lblHeadCount.Text = rm.GetString("Dash_Count", ci);

        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbltopic = (Label)e.Row.Cells[0].FindControl("lbltopic");
            ImageButton imgbtn = (ImageButton)e.Row.Cells[0].FindControl("imgbtn");
            // The Excel and PDF export buttons are looked up in cells 3 and 4 of each data row.
            ImageButton btnImgExcel = (ImageButton)e.Row.Cells[3].FindControl("btnImagExcel");
            ImageButton btnimgPDF = (ImageButton)e.Row.Cells[4].FindControl("btnimgPDF");

            switch (lbltopic.Text)
            {
                case "Late Entry":
                    lbltopic.Text = rm.GetString("Dashboard_Late", ci);
                    imgbtn.ImageUrl = "dist/img/icon7.jpg";
                    break;
                case "Early Exit":
                    lbltopic.Text = rm.GetString("Dash_EarlyExit", ci);
                    imgbtn.ImageUrl = "dist/img/icon8.jpg";
                    break;
                case "Shift Not Allocated":
                    lbltopic.Text = rm.GetString("Alert_Shiftnotallocated", ci);
                    imgbtn.ImageUrl = "dist/img/icon9.jpg";
                    break;
                case "Approved Over Time":
                    lbltopic.Text = rm.GetString("Dash_ApprovedOverTime", ci);
                    imgbtn.ImageUrl = "dist/img/icon10.jpg";
                    break;

                case "Discrepancy":
                    lbltopic.Text = rm.GetString("Dash_Discrepancy", ci);
                    imgbtn.ImageUrl = "dist/img/icon11.jpg";
                    break;


                // Non-processed rows have their Excel and PDF buttons disabled, so those records
                // cannot be exported from this grid.
                case "Non Processed Record":
                    lbltopic.Text = rm.GetString("Dash_NonProcessedRecord", ci);
                    imgbtn.ImageUrl = "dist/img/icon12.jpg";
                    btnImgExcel.Enabled = false;
                    btnimgPDF.Enabled = false;
                    break;
            }
        }
    }

    #region WMS DASHBOARD CONTROLS >>

    private void LoadNews()
    {
    }
    #region Attendance >>
    private void LoadDash()
    {
        // The hidden fields hold the selected tab index, "1" to "3", for the attendance, approval
        // and exception tab lists. Non-empty values are kept in Session so a later visit can
        // restore them.
        string strAtt = Convert.ToString(hdAttendance.Value);
        string strApp = Convert.ToString(hdApproval.Value);
        string strExc = Convert.ToString(hdException.Value);
        if (strAtt != "")
        {
            Session["AttData"] = strAtt;
        }
        if (strApp != "")
        {
            Session["AppData"] = strApp;
        }
        if (strExc != "")
        {
            Session["ExcData"] = strExc;
        }
        string strScript;
        strScript = "";
        strScript = strScript + "<script language='javascript'>";

        // When From_Date is in the query string, the stored Session values decide the tabs;
        // otherwise the values just posted are used. Lists map in order: tablist1 to tab1–tab3,
        // tablist2 to tab4–tab6, tablist3 to tab7–tab9. For example, an approval value of "2"
        // shows tab5, and any other value adds nothing.
        if (Request.QueryString["From_Date"] != null)
        {
            switch (Convert.ToString(Session["AttData"]))
            {
                case "1":
                    strScript = strScript + "$('#tablist1 a[href=\"#tab1\"]').tab('show');";
                    break;
                case "2":
                    strScript = strScript + "$('#tablist1 a[href=\"#tab2\"]').tab('show');";
                    break;
                case "3":
                    strScript = strScript + "$('#tablist1 a[href=\"#tab3\"]').tab('show');";
                    break;
            }
            switch (Convert.ToString(Session["AppData"]))
            {
                case "1":
                    strScript = strScript + "$('#tablist2 a[href=\"#tab4\"]').tab('show');";
                    break;
                case "2":
                    strScript = strScript + "$('#tablist2 a[href=\"#tab5\"]').tab('show');";
                    break;
                case "3":
                    strScript = strScript + "$('#tablist2 a[href=\"#tab6\"]').tab('show');";
                    break;
            }
            switch (Convert.ToString(Session["ExcData"]))
            {
                case "1":
                    strScript = strScript + "$('#tablist3 a[href=\"#tab7\"]').tab('show');";
                    break;
                case "2":
                    strScript = strScript + "$('#tablist3 a[href=\"#tab8\"]').tab('show');";
                    break;
                case "3":
                    strScript = strScript + "$('#tablist3 a[href=\"#tab9\"]').tab('show');";
                    break;
            }
        }
        else
        {
            switch (Convert.ToString(strAtt))
            {
                case "1":
                    strScript = strScript + "$('#tablist1 a[href=\"#tab1\"]').tab('show');";
                    break;
                case "2":
                    strScript = strScript + "$('#tablist1 a[href=\"#tab2\"]').tab('show');";
                    break;
                case "3":
                    strScript = strScript + "$('#tablist1 a[href=\"#tab3\"]').tab('show');";
                    break;
            }
            switch (Convert.ToString(strApp))
            {
                case "1":
                    strScript = strScript + "$('#tablist2 a[href=\"#tab4\"]').tab('show');";
                    break;
                case "2":
                    strScript = strScript + "$('#tablist2 a[href=\"#tab5\"]').tab('show');";
                    break;
                case "3":
                    strScript = strScript + "$('#tablist2 a[href=\"#tab6\"]').tab('show');";
                    break;
            }
            switch (Convert.ToString(strExc))
            {
                case "1":
                    strScript = strScript + "$('#tablist3 a[href=\"#tab7\"]').tab('show');";
                    break;
                case "2":
                    strScript = strScript + "$('#tablist3 a[href=\"#tab8\"]').tab('show');";
                    break;
                case "3":
                    strScript = strScript + "$('#tablist3 a[href=\"#tab9\"]').tab('show');";
                    break;
            }
        }
        strScript = strScript + "</script>";
        // On the first request Page_Load has already registered this key with the alert-message
        // script, and only the first registration under a key is kept. On postbacks this tab
        // script is the one emitted.
        Page.RegisterStartupScript("SetAlertMessages", strScript);
    }
    #endregion

    #endregion
    #region Exception DASHBORD>>
    protected void lnkbtnshiftNotAllocation_Click(object sender, EventArgs e)
    {
        Response.Redirect("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx");
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
    }
    #endregion

    protected void Label1_Click(object sender, EventArgs e)
    {

    }
    protected void DllYear_SelectedIndexChanged(object sender, EventArgs e)
    {
        string year = DllYear.SelectedItem.Text;
    }
    protected void grv_Employees_SelectedIndexChanged(object sender, EventArgs e)
    {
    }



    protected void grv_AnalysisYear_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Cells 1 and 2 are hidden in both the header and data rows so the columns stay aligned.
        // grv_AnalysisYear_SelectedIndexChanged still reads cell 2's text as the month.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Cells[1].Visible = false;
            e.Row.Cells[2].Visible = false;
        }
        if (e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.Cells[1].Visible = false;
            e.Row.Cells[2].Visible = false;

            int ColumnCount = Convert.ToInt32(grv_AnalysisYear.Columns.Count.ToString());
        }
    }

    protected void grv_EmployeesLeaveDetail_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
    }
    protected void grv_AnalysisYear_SelectedIndexChanged(object sender, EventArgs e)
    {
        // With no selected row the month stays empty, and that empty month is still passed to the
        // detail query.
        GridViewRow rows = grv_AnalysisYear.SelectedRow;
        string month = "";
        int employeeId = Convert.ToInt32(Session["EmpAutoID"]);
        cls_Common objempdetailsOnMOnths = new cls_Common();
        DataSet ds = new DataSet();

        if (rows != null)
        {
            month = rows.Cells[2].Text;
        }
        // With no code typed, the details are always those of the logged-in employee.
        if (txtEmployeeId.Text == "")
        {
            grv_EmployeesLeaveDetail.DataSource = null;
            grv_EmployeesLeaveDetail.Visible = true;

            ds = objempdetailsOnMOnths.getEmployeeDetailForMonthGrid(month, employeeId);

            grv_EmployeesLeaveDetail.DataSource = ds;
            grv_EmployeesLeaveDetail.DataBind();
        }
        else
        {
            grv_EmployeesLeaveDetail.DataSource = null;
            grv_EmployeesLeaveDetail.Visible = true;

            cls_Common objempempcode = new cls_Common();
            DataSet dsempcode = new DataSet();
            dsempcode = objempempcode.getEmployeeFilterEmpCode(txtEmployeeId.Text);
            // An unknown code falls back to the logged-in id. A non-admin may only view the
            // employee last charted by ChartValuesLoadClick. For example, user 57 who charted
            // reportee 80 sees 80 when typing 80's code, but typing a code that resolves to 91
            // shows 57's own data.
            string empcode = dsempcode.Tables[0].Rows.Count > 0 ? dsempcode.Tables[0].Rows[0]["Employee_Id"].ToString() : Convert.ToString(employeeId);
            if (employeeId != 1 && empcode != Convert.ToString(ViewState["AnalysisEmployeeId"]))
            {
                empcode = Convert.ToString(employeeId);
            }

            ds = objempdetailsOnMOnths.getEmployeeDetailForMonthGrid(month, Convert.ToInt32(empcode));

            grv_EmployeesLeaveDetail.DataSource = ds;
            grv_EmployeesLeaveDetail.DataBind();

        }



    }
    private void CompanyBinding()
    {
        DataSet Ds = new DataSet();
        // Companies are filtered by group name and level rights; the list is bound only when the
        // first table has rows.
        Ds = objShift.SelectCompany(gstrUserGroupName, Convert.ToString(Session["LevelRights"]), 0);
        if (Ds != null && Ds.Tables[0].Rows.Count > 0)
        {
            BindDropDown(Ds, ddlCompany);
            BindDropDownAbsentCompany(Ds, ddlAbsentCompany);

        }
    }
    private void BindDropDown(DataSet dsCompany, DropDownList ddl)
    {
        ddl.DataSource = dsCompany;
        ddl.DataTextField = "CompanyName";
        ddl.DataValueField = "CompanyId";
        ddl.DataBind();

        // When there is more than one company, it is ddlAbsentCompany, not the list passed in,
        // that gets index 1, the second company.
        if (dsCompany.Tables[0].Rows.Count > 1)
        {
            ddlAbsentCompany.SelectedIndex = 1;
        }

    }
    private void BindDropDownAbsentCompany(DataSet dsCompany, DropDownList ddl)
    {


        // The data source is set on ddlAbsentCompany, while the field names and DataBind go to
        // ddl. CompanyBinding passes ddlAbsentCompany as ddl, so both refer to the same list.
        ddlAbsentCompany.DataSource = dsCompany.Tables[0];
        ddl.DataTextField = "CompanyName";
        ddl.DataValueField = "CompanyId";
        ddl.DataBind();


    }

    protected void btnAttendanceSearch_Click(object sender, EventArgs e)
    {



        DataSet ds = new DataSet();
        // Same accumulation as ChartValueforDepartment, but for the selected company. ddlCompany
        // must have a numeric selected value.
        int companyId = Convert.ToInt32(ddlCompany.SelectedValue);
        if (txtAttednaceFromDt.Text != "")
        {
            ds = objClas.SelectDepartmentwiseChart(0, companyId, txtAttednaceFromDt.Text, txtAttednaceFromDt.Text);
        }
        else
        {
            DateTime dt = DateTime.Now;
            string nav = dt.ToString("dd/MM/yyyy");
            ds = objClas.SelectDepartmentwiseChart(0, companyId, nav, nav);
        }
        string values = "";
        string dValues = "";
        string strValues = "";
        int rowcountdata = ds.Tables[0].Rows.Count;
        int Colcountdata = 1;
        int Rowcount = ds.Tables[0].Rows.Count;

        for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
        {
            if (rbtn_Daily.Checked == true)
            {

                if (Rowcount == i + 1)
                {
                    dValues += ds.Tables[1].Rows[i]["Day" + Colcountdata + "_Present_Count"].ToString();
                    strValues += ds.Tables[1].Rows[i]["name"].ToString();
                }
                else
                {
                    dValues = dValues + ds.Tables[1].Rows[i]["Day" + Colcountdata + "_Present_Count"].ToString() + ",";
                    strValues = strValues + ds.Tables[1].Rows[i]["name"].ToString() + ",";
                }


            }
            else if (rbtn_Monthly.Checked == true)
            {

                if (Rowcount == i + 1)
                {
                    values += ds.Tables[1].Rows[i]["TotalPercenatge"].ToString();
                    strValues += ds.Tables[1].Rows[i]["name"].ToString();
                }
                else
                {
                    values = values + ds.Tables[1].Rows[i]["TotalPercenatge"].ToString() + ",";
                    strValues = strValues + ds.Tables[1].Rows[i]["name"].ToString() + ",";
                }


            }

        }

        if (dValues != "")
        {
            HdnDepartmentDaily.Value = Convert.ToString(dValues);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "1";
        }
        else
        {
            HdnDeparmentMonth.Value = Convert.ToString(values);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "0";
        }

        // On document ready, this script shows the attendance chart panel by its generated client
        // id, shows its tab, and draws the chart from the daily values and department names. In
        // monthly mode only HdnDeparmentMonth is written in this handler, so the first argument is
        // whatever HdnDepartmentDaily already held.
        string strScript = "$(document).ready(function() {\r\n" +
                        "        document.getElementById('ctl00_BodyContentPH_AttendanceCharts').style.display = 'block';\r\n" + 
                        "        $('#tablist a[href=\"#AttendanceChart\"]').tab('show');\r\n" +
                        "        AttendancebydeparmentChart('" + HdnDepartmentDaily.Value + "', '" + HdnDepartmentName.Value + "');" +
                        "document.getElementById('ctl00_BodyContentPH_AttendanceCharts').style.display = 'block';});";
        // ScriptManager adds the script tags itself because the last argument is true. The key
        // "initializeDateTimePicker" is shared by every chart button in this class.
        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "initializeDateTimePicker", strScript, true);
    }
    protected void btnShiftChart_Click(object sender, EventArgs e)

    {
        // Each failed check shows a message, reopens the early-out chart tab so the user stays on
        // it, and returns before any query runs.
        if (ddlShiftName.SelectedValue == "")
        {
            Message("Select the Shift Name");
            string strScript1 = "$(document).ready(function() {\n" +
                            "             document.getElementById('ctl00_BodyContentPH_EarlyOutCharts').style.display = 'block';\n" +
                            "             EarlyOutChart();\n" +
                            "             $('#tablist a[href=\"#EarlyOutChart\"]').tab('show');});";
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "initializeDateTimePicker", strScript1, true);
            return;
        }
        if (txtlateandEarly.Text == "")
        {
            Message("Select the Date");
            string strScript1 = "$(document).ready(function() {\n" +
                            "             document.getElementById('ctl00_BodyContentPH_EarlyOutCharts').style.display = 'block';\n" +
                            "             EarlyOutChart();\n" +
                            "             $('#tablist a[href=\"#EarlyOutChart\"]').tab('show');});";
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "initializeDateTimePicker", strScript1, true);
            return;
        }
        if (ddlShiftHours.SelectedValue == "")
        {
            Message("Select Shift calculation Hours");
            string strScript2 = "$(document).ready(function() {\n" +
                            "             document.getElementById('ctl00_BodyContentPH_EarlyOutCharts').style.display = 'block';\n" +
                            "             EarlyOutChart();\n" +
                            "             $('#tablist a[href=\"#EarlyOutChart\"]').tab('show');});";
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "initializeDateTimePicker", strScript2, true);
            return;
        }
        DataSet dscheckin = new DataSet();
        string dtformat = txtlateandEarly.Text;
        // The date must be typed as dd-MMM-yyyy with English month names because the invariant
        // culture is used. It is sent to the query as yyyy-MM-dd for both the start and end date.
        DateTime formattedDate = DateTime.ParseExact(dtformat, "dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
        string dtf = formattedDate.ToString("yyyy-MM-dd");
        // SelectedItem.ToString gives the visible text, so the shift-hours label, not its value,
        // goes to the query.
        dscheckin = objClaschart.SelectPeiChartForCheckINChart(dtf, dtf, Convert.ToInt32(ddlShiftName.SelectedValue), Convert.ToString(ddlShiftHours.SelectedItem));

        // Only the first row is read. With no rows the fields keep the empty values Page_Load set,
        // and the chart draws from empty strings.
        if (dscheckin.Tables[0].Rows.Count > 0)
        {
            HdnCheckINCountBefore.Value = Convert.ToString(dscheckin.Tables[0].Rows[0]["ShiftBeforeTime"]);
            HdnCheckINCountBetween1.Value = Convert.ToString(dscheckin.Tables[0].Rows[0]["ShiftB1"]);
            HdnCheckINCountBetween2.Value = Convert.ToString(dscheckin.Tables[0].Rows[0]["ShiftB2"]);
            HdnBefore.Value = Convert.ToString(dscheckin.Tables[0].Rows[0]["BeforeShift"]);
            HdnBetween1.Value = Convert.ToString(dscheckin.Tables[0].Rows[0]["Betweeen1"]);
            HdnBetween2.Value = Convert.ToString(dscheckin.Tables[0].Rows[0]["Between2"]);
            hdnLateBeyondlimit.Value = Convert.ToString(dscheckin.Tables[0].Rows[0]["LateBeyondlimit"]);
            HdnLeaveEmployees.Value = Convert.ToString(dscheckin.Tables[0].Rows[0]["LeaveEmployees"]);

        }

        // Builds the label text from the three check-in counts. For example, counts 10, 20 and 30
        // give "Before:10 Between 10to 20 Between: 20 to 30".
        HdnShiftDetails.Value = ("Before:" + HdnCheckINCountBefore.Value + " Between " + HdnCheckINCountBefore.Value + "to " + HdnCheckINCountBetween1.Value + " Between: " + HdnCheckINCountBetween1.Value + " to " + HdnCheckINCountBetween2.Value);
        HdnEarlyOutCount.Value = "";
        HdnEarlyOutCount1.Value = "";
        string strScript = "$(document).ready(function() {\n" +
           "             document.getElementById('ctl00_BodyContentPH_EarlyOutCharts').style.display = 'block';\n" +
           "             EarlyOutChart();\n" +
           "             $('#tablist a[href=\"#EarlyOutChart\"]').tab('show');});";
        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "initializeDateTimePicker", strScript, true);
    }
    protected void btnAbsentSearch_Click(object sender, EventArgs e)
    {
        DataSet ds = new DataSet();
        // Unlike ChartValueforAbsentDepartment, this search reads txtAbsentFromDt and falls back
        // to today in dd/MM/yyyy rather than dd-MMM-yyyy.
        int companyId = Convert.ToInt32(ddlAbsentCompany.SelectedValue);

        string strReport_Type = string.Empty;
        if (rbtnDaily1.Checked == true)
        {
            strReport_Type = "0";
        }
        else
        {
            strReport_Type = "1";
        }
        if (txtAbsentFromDt.Text != "")
        {
            ds = objClas.SelectAbsentDepartmentwiseChart(0, companyId, txtAbsentFromDt.Text, txtAbsentFromDt.Text, strReport_Type);
        }
        else
        {
            DateTime dt = DateTime.Now;
            string nav = dt.ToString("dd/MM/yyyy");
            ds = objClas.SelectAbsentDepartmentwiseChart(0, companyId, nav, nav, strReport_Type);
        }



        string values = "";
        string dValues = "";
        string strValues = "";
        int rowcountdata = ds.Tables[0].Rows.Count;
        int Colcountdata = ds.Tables[1].Rows.Count;

        // Each row adds a trailing comma, so two departments at 40 and 25 give "40,25,".
        foreach (DataRow dataRow in ds.Tables[1].Rows)
        {
            dValues = dValues + dataRow["TotalPercenatge"].ToString() + ",";
            strValues = strValues + dataRow["name"].ToString() + ",";
        }

        if (dValues != "")
        {
            HdnDepartmentDaily.Value = Convert.ToString(dValues);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "1";
        }
        else
        {
            HdnDeparmentMonth.Value = Convert.ToString(values);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "0";
        }
        if (dValues != "")
        {
            HdnDepartmentDaily.Value = Convert.ToString(dValues);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "1";
        }
        else
        {
            HdnDeparmentMonth.Value = Convert.ToString(values);
            HdnDepartmentName.Value = Convert.ToString(strValues);
            HdnDailyMonthly.Value = "0";
        }

        // On document ready, this script shows the absent chart tab, draws the absent chart from
        // the daily values and names, and then shows the absent chart panel.
        string strScript = "$(document).ready(function() {\r\n" +
        "        $('#tablist a[href=\"#AbsentChart\"]').tab('show');\r\n" +
        "        AbsentbydeparmentChart('" + HdnDepartmentDaily.Value + "', '" + HdnDepartmentName.Value + "');"+
        "document.getElementById('ctl00_BodyContentPH_AbsentCharts').style.display = 'block';});";
        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "initializeDateTimePicker", strScript, true);
    }


    protected void rbtn_Daily_CheckedChanged(object sender, EventArgs e)
    {
        // Monthly mode switches the date picker to month-and-year input. Daily mode uses the
        // format held in Hidden2, which Page_Load filled from Session["IDateFormat"] on the first
        // request.
        if (rbtn_Monthly.Checked == true)
        {
            string strScript1 = "$('#ctl00_BodyContentPH_txtAttednaceFromDt').datetimepicker({ format: 'MMM-YYYY' });";
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "initializeDateTimePicker", strScript1, true);
        }
        else
        {
            string strScript = "$('#ctl00_BodyContentPH_txtAttednaceFromDt').datetimepicker({ format: document.getElementById('ctl00_BodyContentPH_Hidden2').value });";
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "initializeDateTimePicker", strScript, true);
        }

    }


    // << FUNCTIONS & METHODS
}
