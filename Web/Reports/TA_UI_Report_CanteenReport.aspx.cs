/*
 * Builds a canteen report page that lets a user pick filters and then either view the report in a
 * popup window or export it to Excel. On the first load it sets localized captions, checks view
 * rights for page 271, fills the filter dropdowns and defaults the dates to the span from the
 * start of the current month to today. On every request Page_Load turns the two date text boxes
 * into strFromdate and strTodate using the session date format, and the server validators and both
 * button handlers read those fields. View calls SelectCanteenReport with a final argument of 0,
 * stores the DataSet in session under "CanteenReportData" and writes a script that opens the
 * viewer page with the filters in its query string. Export makes the same call with 1, stores the
 * result under "Export_ExcelData" and redirects to Excel_Export.aspx. Page_PreInit switches to a
 * popup master page whenever a Source query value is present, and Page_Load then hides the header.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;

using NPOI.HPSF;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

public partial class Reports_TA_UI_Report_CanteenReport : Base.BasePage
{
    /// <summary>
    /// Supplies the individual-user flag read in Page_Load and the rights row read in UserRights.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    PunchTypesEventdata objPunchtype = new PunchTypesEventdata();
    EmployeeEventData objEmployee = new EmployeeEventData();
    string SheetName = "";
    string sv;
    /// <summary>
    /// Holds the from date after DateConvertion. Page_Load sets it on every request, the validators
    /// reset it, and View and Export pass it on as dtfrom.
    /// </summary>
    string strFromdate;
    String gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Its base name is the session language. Every caption and alert on the page is read through
    /// it, together with ci.
    /// </summary>
    System.Resources.ResourceManager rm;
    CultureInfo ci;
    int Cellvalcount;
    /// <summary>
    /// Result of CheckIndividualUser. A value of 1 or more limits both reports to the employee code
    /// held in session.
    /// </summary>
    int intIndividualUser;
    string reportName;
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        string culture = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set is chosen by the Session_ActiveLanguage value and loaded from the
        // App_GlobalResources assembly.
        rm = new System.Resources.ResourceManager(culture, System.Reflection.Assembly.Load("App_GlobalResources"));
        // The thread's current culture, passed to every GetString call on this page.
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);
             
        // Read on every request: the first load and the View and Export clicks use it.
        intIndividualUser = objCheckUser.CheckIndividualUser(System.Convert.ToString(Session["UserGroupName"]));

        // Runs only on the first load. On postbacks the controls keep their values and items
        // through view state.
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objCommon.menu("Attendance Reports","271");
            
            // LoadStrings sets items by index on several dropdowns before they are bound below, so
            // those items must already exist in the markup at this point.
            LoadStrings(ci);
            string str = "";
            // The localized alert texts are put inside single-quoted JavaScript literals and
            // handed to the client functions MaxLengthh, SetAlertMessages and SetAlertCheckDate
            // when the page starts up.
            str += "<script language='javascript'>";
            str = str + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            str += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_EnterFromTime", ci) + "','" + rm.GetString("Alert_EnterToTime", ci) + "');";
            str += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            str += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", str);
            // UserRights can end the request with a redirect to the landing page when no rights
            // row exists.
            UserRights();

            // Source=Email hides the date block and no Source shows it. Any other Source value
            // leaves the visibility set in the markup.
            if (Request.QueryString["Source"] != null)
            {
                if ((System.Convert.ToString(Request.QueryString["Source"]) == "Email"))
                {
                    divdateTime.Visible = false;
                }
            }
            else
            {
                divdateTime.Visible = true;
            }

            // A ScheduleId in the query string makes the client call GethiddenValue at start-up.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string FilterValue = hdnReportFilters.Value;
            
                string script = "<script language='javascript' type='text/javascript'>";
                script += "GethiddenValue();";
                script += " </script>";
                this.RegisterStartupScript("setScript", script);
            }
            // When the session value is null, Convert.ToInt16 gives 0 and nothing happens. A
            // non-null value is always cleared, so later Convert.ToInt16(Session["parentLevelId"])
            // calls see 0 unless something sets it again.
            if ((Session["parentLevelId"]) != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }

            // Passes the session IDateFormat to client script through the hidden field.
            Hidden1.Value = System.Convert.ToString(Session["IDateFormat"]);
            BindingEmployeeCategoryandType();
            FillDesignation();
            BindOccasionTypes();
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            
            // Default from date is the current month start and default to date is today, both
            // written in the MDateFormat pattern. The conversion below expects text in that same
            // pattern.
            txtFromDate.Text = System.Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(System.Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(System.Convert.ToString(Session["MDateFormat"]));

            fillShift();

            // On the first load, when it is 1 or more, the employee filter block is removed from
            // the page.
            if (intIndividualUser >= 1)
            {
                PlaceHolderMovementsEntry.Controls.Clear();
                divEmployeeDetails.Visible = false;

            }
        }

        // Runs on every request after posted values are loaded, so the converted dates reflect
        // what the user typed. The validators later give these strings to DateTime.Parse.
        gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // Matches the master page chosen in Page_PreInit for popup requests.
        if (Convert.ToString(this.Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The master page can only be changed this early in the page life cycle. Any non-null
        // Source value selects the popup master.
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";

        }
    }
    /// <summary>
    /// Binds designations as TitleName text with TitleId values. A null DataSet or an empty first
    /// table leaves the dropdown as it is in the markup.
    /// </summary>
    private void FillDesignation()
    {
        DataSet objDS1 = new DataSet();
        objDS1 = objEmployee.select_CommonDesignation();
        if (objDS1 != null)
        {
            if (objDS1.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = objDS1;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();

            }
            objDS1.Dispose();
        }
    }
    /// <summary>
    /// Loads employee categories and employee types, each with an empty-string argument. An empty
    /// result leaves that dropdown unbound.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet objDS1 = new DataSet();
        objDS1 = objEmployee.SelectCategoryDetailsEmployee("");
        if (objDS1 != null)
        {
            if (objDS1.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = objDS1;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();

            }
            objDS1.Dispose();
        }
        DataSet objDS = new DataSet();
        objDS = objEmployee.SelectTypeDetailsEmployee("");
        if (objDS != null)
        {
            if (objDS.Tables[0].Rows.Count > 0)
            {

                ddlEmpType.DataSource = objDS;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();

            }
            objDS.Dispose();
        }
    }
    /// <summary>
    /// Binds shifts for the user's group and level rights. The rows are edited in place before
    /// binding, so that only a row named exactly "No Shift" shows the localized caption.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objEvent = new ShiftEvenData();
        DataSet objShift = new DataSet();
        string ConStr = string.Empty;
        objShift = objEvent.SelectShift(System.Convert.ToString(Session["UserGroupName"]), System.Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow row in objShift.Tables[0].Rows)
        {
            var shiftName_en = Convert.ToString(row["Shift_Name"]);
            switch (shiftName_en)
            {
                case "No Shift":
                    row["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
                default:
                    break;
            }
        }
        if (objShift.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = objShift;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }
        {
            ListItem list = new ListItem();
            list.Value = "0";
            list.Text = rm.GetString("ExportData_All", ci);  
            ddlShift.Items.Insert(0, list);
        }

    }


    /// <summary>
    /// Custom validator that accepts a from date on or before today. With today the 10th and a from
    /// date of the 12th, Days is 2 and the check fails with a message. If parsing throws, e.IsValid
    /// keeps the value it came in with.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            // Today's date at midnight, so only whole days are compared.
            DateTime todate = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime fromdate = DateTime.Parse(strFromdate);
            TimeSpan y = fromdate.Subtract(todate);
            int days = y.Days;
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
        { }

    }
    /// <summary>
    /// Same rule as ValidateFromDate, applied to the to date. A to date of tomorrow gives Days = 1
    /// and is rejected.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);

            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime todate = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime fromdate = DateTime.Parse(strTodate);
            TimeSpan y = fromdate.Subtract(todate);
            int days = y.Days;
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
        { }
    }
    /// <summary>
    /// Requires the to date to be no earlier than the from date. A from date of the 5th and a to
    /// date of the 3rd gives -2 and fails, while equal dates give 0 and pass.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime todate = DateTime.Parse(strTodate);
            DateTime fromdate = DateTime.Parse(strFromdate);
            TimeSpan y = todate.Subtract(fromdate);
            int days = y.Days;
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
        { }
    }
    /// <summary>
    /// Sets captions by fixed index. Gender items 0, 1 and 2 become Both, Male and Female, and
    /// report type items 0 and 1 become Details and Summary. The handlers read index 0 as the
    /// detailed report.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        // The leading non-breaking spaces pad the button captions.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblCanteenReport.Text = rm.GetString("CanteenReport", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text =  rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);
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
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        lbl_ReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        lblOccasiontypes.Text=rm.GetString("lbl_OccasionType", ci);
        rbReportType.Items[0].Text = rm.GetString("EmployeeInOutDetails", ci);
        rbReportType.Items[1].Text = rm.GetString("EmployeeInOutSummary", ci);
    }
    /// <summary>
    /// Looks up the viewPrv right on page 271 for the session user group. When the right is
    /// granted, btn_Export keeps the visibility it has in the markup.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(271, System.Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A NULL viewPrv counts as granted, just like 1. Any other value hides the View
            // and Export buttons.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
            }
            else
            {
                btn_View.Visible = false;
                btn_Export.Visible = false;
            }
        }
        else
        {
            // With no rights row at all, the user is sent back to the reports landing page.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    /// <summary>
    /// Binds punch types as occasion types and then always inserts "All" with value 0 at index 0.
    /// Unlike the other binders, this one first checks that a table exists.
    /// </summary>
    private void BindOccasionTypes()
    {

        DataSet dsPunchType = new DataSet();
        dsPunchType = objPunchtype.SelectPunchTypeDetailsForMovementsEntry();
        if (dsPunchType.Tables.Count > 0)
        {
            if (dsPunchType.Tables[0].Rows.Count > 0)
            {
                ddlOccasionTypes.DataSource = dsPunchType;
                ddlOccasionTypes.DataTextField = "PunchType";
                ddlOccasionTypes.DataValueField = "DataValueField";
                ddlOccasionTypes.DataBind();
            }
        }

        System.Web.UI.WebControls.ListItem list = new System.Web.UI.WebControls.ListItem();
        list.Value = "0";
        list.Text = rm.GetString("ExportData_All", ci);
        ddlOccasionTypes.Items.Insert(0, list);
    }
    private void LB_PreRender(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Builds the report only when every validator on the page has passed. An empty result shows a
    /// closing alert; otherwise a popup opens on the viewer page.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {
                string dtfrom = strFromdate;
                string dtto = strTodate;
                int shft = 0;
                string ssLevel = string.Empty;
                string empname = string.Empty;
                string Category = string.Empty;
                string empid = string.Empty;
                // Shift value 0 comes from the inserted "All" item.
                shft = System.Convert.ToInt16(ddlShift.SelectedValue);
                // An individual user reports only on the session employee code, with no level
                // filter and no name filter.
                if (intIndividualUser >= 1)
                {
                    string EmployeeCode = string.Empty;
                    ssLevel = string.Empty;
                    empid = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string lblempidv = System.Convert.ToString(txtEmployeeName.Text);
                    empid = System.Convert.ToString(txtEmployeeId.Text).Trim();
                    // Single quotes in the typed name are doubled before the name is sent to the
                    // report query.
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    // Builds the level filter from parentLevelId, which is 0 after the first-load
                    // reset, and the session level rights.
                    ssLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                }
                // When the occasion list is hidden or its first item is selected, the report is
                // asked for "All". Otherwise the selected item's text is sent.
                string _OccasionType = "All";
                if (ddlOccasionTypes.Visible)
                {
                    _OccasionType = ddlOccasionTypes.SelectedIndex == 0 ? "All" : System.Convert.ToString(ddlOccasionTypes.SelectedItem.Text);
                }
                // Collects a doctype, an IE-edge meta tag and a script block that are written
                // straight into the response.
                System.Text.StringBuilder strTest = new System.Text.StringBuilder();
                // Added meta Compatible mode
                strTest.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                strTest.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
                strTest.Append("<script language='javascript'>");

                DataSet ds = new DataSet();
                string reportsBased = "0";
                // reportsBased stays "0" unless ReportsBasedOn is set and is not "False". For
                // example, "True" with EmpAutoID 57 passes 57 as an Int64.
                if (Session["ReportsBasedOn"] != null)
                {

                    if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                    {
                        reportsBased = "0"; //All Employee Data
                    }
                    else
                    {
                        reportsBased = Convert.ToString(Session["EmpAutoID"]);  //Only Loggedin User Can View Data
                    }
                }
                string ReportName = "CanteenReport";
                // The final argument is 0 here and 1 in the Export handler, and the other filters
                // are the same in both.
                ds = rptEmp.SelectCanteenReport(empid, ssLevel, dtfrom, dtto, empname, shft, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, _OccasionType, Convert.ToInt64(reportsBased), 0);

                // "Table" is the name given to the first filled table. When it has no rows, the
                // user is alerted and no popup opens.
                if (ds.Tables["Table"].Rows.Count == 0)
                {
                    MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                // The DataSet is kept in session before the viewer opens, and the filters also
                // travel in the query string below.
                Session["CanteenReportData"] = ds;
                // Text values are URL-encoded and numeric values are appended as they are.
                // CanteenReportType is "Detailed" for the first report type and "Summary" for any
                // other.
                string viewerUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=" + HttpUtility.UrlEncode(ReportName) + "&OccasionTypeValue=" + HttpUtility.UrlEncode(_OccasionType) + "&dtFrom=" + HttpUtility.UrlEncode(dtfrom) + "&dtTo=" + HttpUtility.UrlEncode(dtto) + "&empid=" + HttpUtility.UrlEncode(empid) + "&shft=" + shft + "&EmpName=" + HttpUtility.UrlEncode(empname) + "&Level=" + HttpUtility.UrlEncode(ssLevel) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&CanteenReportType=" + (rbReportType.SelectedIndex == 0 ? "Detailed" : "Summary");
                // JavaScript-encodes the URL so that it fits inside the single-quoted window.open
                // argument.
                strTest.Append("window.open('" + HttpUtility.JavaScriptStringEncode(viewerUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                                                               
                strTest.Append("</script>");
                // Writes the script into the response output, so the popup opens when the browser
                // runs it.
                Response.Write(strTest);
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Runs the same query as View, but sends the result to the Excel export page. Errors are shown
    /// through Message instead of being dropped.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsEmp = new DataSet();
            string reportsBased = "0";


            if (Page.IsValid == true)
            {
                if (Session["ReportsBasedOn"] != null)
                {
                    
                    if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                    {
                        reportsBased = "0"; //All Employee Data
                    }
                    else
                    {
                        reportsBased = Convert.ToString(Session["EmpAutoID"]);  //Only Loggedin User Can View Data
                    }
                }
                string dtfrom = "";
                string dtto = "";
                // An empty date box sends an empty string instead of the converted value.
                if (txtFromDate.Text != "")
                {
                    dtfrom = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    dtto = strTodate;
                }
                string empid = "";
                string lblempidv = string.Empty;
                string ssLevel = string.Empty;
                string Category = string.Empty;
                if (intIndividualUser >= 1)
                {
                    string EmployeeCode = string.Empty;
                    ssLevel = string.Empty;
                    empid = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                     lblempidv = System.Convert.ToString(txtEmployeeName.Text);
                    empid = System.Convert.ToString(txtEmployeeId.Text).Trim();
                    // Category holds the name with quotes doubled. It is passed in the same
                    // argument position that View uses for empname.
                    Category = txtEmployeeName.Text.Replace("'", "''");
                    ssLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                }
                string _OccasionType = "All";
                if (ddlOccasionTypes.Visible)
                {
                    _OccasionType = ddlOccasionTypes.SelectedIndex == 0 ? "All" : System.Convert.ToString(ddlOccasionTypes.SelectedItem.Text);
                }
                int shft = 0;
                shft = System.Convert.ToInt16(ddlShift.SelectedValue);
                dsEmp = rptEmp.SelectCanteenReport(empid, ssLevel, dtfrom, dtto, Category, shft, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), (Convert.ToString(ddlGender.SelectedValue)), _OccasionType, Convert.ToInt64(reportsBased),1);
                // Also covers a result with no table named "Table", which View does not check.
                if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                // The export page is reached by redirect, with the result held in this session
                // key.
                Session["Export_ExcelData"] = dsEmp;
                // rptoption is 0 only when the first (detailed) report type is selected.
                // Any other selection gives 1. The dates are passed as
                // typed, not converted.
                Response.Redirect("Excel_Export.aspx?ReportName=Canteen&rptoption=" + (rbReportType.SelectedIndex == 0 ? "0":"1")+"&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text));
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }

    }

}
