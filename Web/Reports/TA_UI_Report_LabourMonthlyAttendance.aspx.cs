/*
 * Builds a labour monthly attendance report from a date range and optional employee, category,
 * type, designation, gender, shift and minimum-work-hours filters. Page_Load sets up the localized
 * captions and client alert texts, checks rights, and rebinds any grid data cached in ViewState;
 * on the first request it also fills the dropdowns and sets the default dates. Each report button
 * goes through BindDataToReport, which runs commonfieldsAndValues to copy the inputs into instance
 * fields and then getAttendanceData to run the query. The result then goes to the DevExpress grid,
 * a report-viewer popup, or the Excel export page. The instance fields must be filled by
 * commonfieldsAndValues before getAttendanceData or LoadReport read them. ViewState caches the
 * rights, the individual-user flag and the grid data across postbacks.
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
using DevExpress.Web;

public partial class Reports_TA_UI_Report_LabourMonthlyAttendance : Base.BasePage
{
    /// <summary>
    /// Used for the individual-user check in Page_Load and the rights lookup in UserRights.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Reset to an empty string in commonfieldsAndValues, then passed both to the query and to the
    /// report-viewer URL.
    /// </summary>
    string strSwipeCard = "";
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// rm and ci are assigned in Page_Load on every request, which runs before the validators and
    /// click handlers that call rm.GetString.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// strFromdate and strTodate hold the text-box dates after DateConvertion. Page_Load refreshes
    /// them on every request, and the validators overwrite them again.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// dtFrom and dtTo stay empty strings when the matching text box is empty, and are sent to the
    /// query and URL that way.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";
    string Level = string.Empty;
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;
    /// <summary>
    /// Parsed with Convert.ToInt64 in getAttendanceData, so any session value copied into it must
    /// be numeric.
    /// </summary>
    private string strEmpAutoId = "0";
    int payrollConfig;
    /// <summary>
    /// A value of 1 or more makes the page run for a single employee: the filter area is hidden,
    /// and the query uses the session employee code.
    /// </summary>
    int intIndividualUser;
    int shift;
    string MinWorkHours = "";
  
    protected override void Page_Load(object sender, EventArgs e)
    {
        // Runs the base page logic before any of this page's setup.
        base.Page_Load(sender, e);

        if (Page.IsPostBack == false)
        {
            // The same page id 263 is also passed to checkRights in UserRights.
            CheckPages(0);
            objCommon.menu("Attendance Reports", "263");
            
        }
        // The grid stylesheet path comes from the session and is applied on every request,
        // postbacks included.
        gvData.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        string strlang = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource set is named by the session's active language and loaded from the
        // App_GlobalResources assembly. LoadStrings and every later message need it.
        rm = new ResourceManager(strlang, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        LoadStrings(ci);
        // Passes the localized alert texts into client-side functions so the browser-side date and
        // time checks show messages in the active language.
        String csname1 = "SetAlertMessages";
        String cstext1 = "";
        cstext1 += "<script language='javascript'>";
        cstext1 += "SetAlertMessages('" + rm.GetString("Alert_EnterFromDate", ci) + "','" + rm.GetString("Alert_Holiday_EnterToDate", ci) + "');";
        cstext1 += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

        cstext1 += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminutes", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_validdatetime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        cstext1 += "</script>";
        // The script is registered under the key "SetAlertMessages", so repeated registration in
        // one request emits it once.
        Page.RegisterStartupScript(csname1, cstext1);
 
        // May redirect away from the page when no rights row exists for this user group.
        UserRights();
 
        // Rebinding on every request gives the grid its rows on postbacks as well, including the
        // pdf/excel export postback, which exports gvData.
        if (ViewState["LabourMonthlyAttendance"] != null)
        {
            gvData.DataSource = (DataSet)ViewState["LabourMonthlyAttendance"];
            gvData.DataBind();
        }
        
        if (Page.IsPostBack == false)
        {
            // Keeps the session's IDateFormat in a hidden field so the client can read it.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            BindingEmployeeCategoryandType();
            fillShift();
            FillDesignation();
            // ListItem attributes are not kept in view state, so this PreRender handler re-adds
            // the title tooltips. It is attached only on the first request.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // Defaults the range to the first day of the current month through today, both shown
            // in the session MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
        // The individual-user flag is computed once through CheckIndividualUser and then read back
        // from ViewState on later postbacks.
        if (ViewState["vsintIndividualUser"] != null)
        {
            intIndividualUser = Convert.ToInt16(ViewState["vsintIndividualUser"]);
        }
        else
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState.Add("vsintIndividualUser", intIndividualUser);
        }

        if (intIndividualUser >= 1)
        {
            // Individual users get no employee filter controls.
            PlaceHolderMonthlyAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }
        // Recomputed on every request so that click handlers, which run after Page_Load, see the
        // dates currently in the text boxes.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }

    /// <summary>
    /// The master page can only be switched during PreInit. Any Source query-string value selects
    /// the popup master.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    /// <summary>
    /// Binds only when the first table has rows. Otherwise the items from the markup stay as they
    /// are. Each item gets a title so long names show as tooltips.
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

            foreach (ListItem Litem in ddlDesignation.Items)
            {
                Litem.Attributes.Add("title", Litem.Text);
            }
        }
    }
    /// <summary>
    /// Fills the category and type lists with the same bind-if-rows, dispose, add-tooltip pattern,
    /// each called with an empty filter argument.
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

            foreach (ListItem Litem in ddlEmpCatagory.Items)
            {
                Litem.Attributes.Add("title", Litem.Text);
            }
        }

        DataSet ds2 = new DataSet();

        ds2 = objEmployee.SelectTypeDetailsEmployee("");

        if (ds2 != null)
        {
            if (ds2.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds2;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds2.Dispose();

            foreach (ListItem Litem in ddlEmpType.Items)
            {
                Litem.Attributes.Add("title", Litem.Text);
            }
        }
    }

    /// <summary>
    /// days is the from date minus today, truncated to whole days. Today or earlier gives 0 or less
    /// and passes; tomorrow gives 1 and fails with a message. Exceptions such as an unparseable
    /// date are swallowed, leaving IsValid as it was on entry.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dt = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dt1 = DateTime.Parse(strFromdate);
            TimeSpan date = dt1.Subtract(dt);
            int days = date.Days;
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
    /// <summary>
    /// Same rule as ValidateFromDate, applied to the to date: any date up to today passes.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime dt = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dt1 = DateTime.Parse(strTodate);
            TimeSpan date = dt1.Subtract(dt);
            int days = date.Days;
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
    /// dtFrm is parsed from the to date and dtTo from the from date, so days is the to date minus
    /// the from date. Equal dates give 0 and pass; a to date one day before the from date gives -1
    /// and fails.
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
            DateTime dtFrm = DateTime.Parse(strTodate);

            DateTime dtTo = DateTime.Parse(strFromdate);

            TimeSpan date = dtFrm.Subtract(dtTo);
            int days = date.Days;
            if (days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Loads the shifts visible to the session user group and level rights. Rows named "No Shift"
    /// are renamed to the localized caption before binding. The "All" item with value 0 is inserted
    /// at index 0 even when no rows came back, so shift 0 is the all-shifts choice passed to the
    /// query.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objShiftEvenData = new ShiftEvenData();
        DataSet ds = new DataSet();
        ds = objShiftEvenData.SelectShift(Session["UserGroupName"].ToString(), Convert.ToString(Session["LevelRights"]), 0);

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            string sh_name = dr["Shift_Name"].ToString();
            switch (sh_name)
            {
                case "No Shift":
                    dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);                    

                    break;
            }
        }

        if (ds.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = ds;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();

        }
        ListItem Item = new ListItem();
        Item.Value = "0";
        Item.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, Item);

        foreach (ListItem Litem in ddlShift.Items)
        {
            Litem.Attributes.Add("title", Litem.Text);
        }
    }
    /// <summary>
    /// Indexes Items[0] of several lists and Items[0..2] of ddlGender. The markup must supply those
    /// items, with gender in the order both, male, female, because this runs before the lists are
    /// data-bound on the first request.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblMonthlyAttendanceReport.Text = rm.GetString("Report_LabourMonthlyAttendance_Title", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblMinimumWorkHours.Text = rm.GetString("Report_Minimum_Work_Hours", ci);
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
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        btn_Export.Text = "&nbsp;&nbsp;"+rm.GetString("btn_ExporttoExcel", ci);
    }  
    /// <summary>
    /// The rights DataSet is cached in ViewState after the first lookup. A null or 1 viewPrv shows
    /// the View button. Any other value hides both View and Export. No row at all redirects to the
    /// reports landing page.
    /// </summary>
    private void UserRights()
    {
        if (ViewState["vsUserRights"] != null)
        {
            ds_Checkuser = (DataSet)ViewState["vsUserRights"];
        }
        else
        {
            ds_Checkuser = objCheckUser.checkRights(263, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        }

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            ViewState.Add("vsUserRights", ds_Checkuser);

            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }

    

  
    /// <summary>
    /// Must run before getAttendanceData and LoadReport, which read the fields set here. An
    /// individual user gets the session employee code with an empty name and level. Otherwise the
    /// typed name and trimmed id are used, and Level comes from getNodes for the session level.
    /// </summary>
    private void commonfieldsAndValues()
    {
        
        if (txtFromDate.Text != "")
        {
            dtFrom = strFromdate;
        }
        if (txtToDate.Text != "")
        {
            dtTo = strTodate;
        }
        shift = Convert.ToInt32(ddlShift.SelectedValue);
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            Level = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text.Trim());

            // Only the URL-bound name doubles apostrophes, so O'Neil becomes O''Neil. The query
            // receives empName unchanged.
            employeeName = txtEmployeeName.Text.Replace("'", "''");

            Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }

        // "False" forces employee auto id 0, and any other value takes the session EmpAutoID. With
        // no session value the field keeps its "0" initializer.
        if (Session["ReportsBasedOn"] != null)
        {
            string strReportsBasedOn = Convert.ToString(Session["ReportsBasedOn"]);
            switch (strReportsBasedOn)
            {
                case "False":
                    strEmpAutoId = "0";
                    break;
                default:
                    strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                    break;
            }
        }



        strSwipeCard = "";

        MinWorkHours = Convert.ToString(txtMinWorkHours.Text);
    }

    /// <summary>
    /// Calls the labour monthly attendance procedure with the fields from commonfieldsAndValues.
    /// The dropdown values go through Convert.ToInt32, so the category, type and designation lists
    /// must hold numeric values.
    /// </summary>
    private DataSet getAttendanceData()
    {
        DataSet ds;

        ds = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendanceLabour", MinWorkHours, dtFrom, dtTo, empName, Level, empId, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, (int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, shift, 0, Convert.ToInt64(strEmpAutoId), 0);
        return ds;
    }
    /// <summary>
    /// grid 1 binds the grid, shows its export and clear links, and caches the data in ViewState
    /// for the rebinding in Page_Load. Any other value opens the report viewer in a popup,
    /// rebuilding the same filters as URL-encoded query-string values.
    /// </summary>
    private void LoadReport(DataSet dsEmp, int grid)
    {
        if (grid == 1)
        {
            gvData.Visible = true;
            lnkbtnpdf.Visible = true;
            lnktbnexcel.Visible = true;
            lnbtnClear.Visible = true;
            lblmanual.Visible = true;
            gvData.DataSource = dsEmp;
            gvData.DataBind();
            gvData.SearchPanelFilter = "";
            ViewState.Add("LabourMonthlyAttendance", dsEmp);
        }
        else
        {
            string reportUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=LabourMonthlyAttendance&dtFrom=" + HttpUtility.UrlEncode(dtFrom) + "&dtTo=" + HttpUtility.UrlEncode(dtTo) + "&empid=" + HttpUtility.UrlEncode(empId) + "&shft=" + shift + "" +
                                                                "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "" +
                                                                "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "" +
                                                                "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "" +
                                                                "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&MinWorkHours=" + HttpUtility.UrlEncode(MinWorkHours) + "" +
                                                                "&SwipeCard=" + HttpUtility.UrlEncode(strSwipeCard) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "";
            // JavaScriptStringEncode keeps the URL valid inside the single-quoted window.open
            // argument.
            string redirection = @"window.open('" + HttpUtility.JavaScriptStringEncode(reportUrl) +
                                                                "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            OpenreportViewer(redirection);
        }
    }
    /// <summary>
    /// Writes the markup and script straight to the response ahead of the page output, so the popup
    /// opens when the browser reads it.
    /// </summary>
    private void OpenreportViewer(string redirection)
    {
        string strScript = "";

        strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        strScript += "<script language='javascript'>";
        strScript += redirection;
        strScript += "</script>";
        Response.Write(strScript);
    }    
    /// <summary>
    /// Re-adds designation tooltips just before rendering, since item attributes set earlier are
    /// not restored on postback.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// The View button opens the popup viewer, because grid flag 0 selects that branch in
    /// LoadReport.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        BindDataToReport("View", 0);

    }
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        BindDataToReport("Export", 0);
    }
    /// <summary>
    /// Shows the results in the on-page grid instead.
    /// </summary>
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        BindDataToReport("View", 1);
    }

    /// <summary>
    /// Removing the ViewState entry stops Page_Load from rebinding the old rows on the next
    /// postback.
    /// </summary>
    protected void lnbtnClear_Click(object sender, EventArgs e)
    {
        gvData.DataSource = null;
        gvData.DataBind();
        ViewState.Remove("LabourMonthlyAttendance");
        gvData.Visible = false;
        lnkbtnpdf.Visible = false;
        lnktbnexcel.Visible = false;
        lblmanual.Visible = false;
        lnbtnClear.Visible = false;
        gvData.FilterExpression = "";
    }

    /// <summary>
    /// Shared by the pdf and excel links, which are told apart by CommandName; any other name
    /// writes nothing. The {0:d} date follows the current culture, and its slashes and spaces are
    /// replaced or removed to form the file name.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton bt_send = (LinkButton)sender;

        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        ASPxGridViewExporter1.GridViewID = "gvData";
        string reportName = String.Format("Labour Monthly Attendance Report -{0:d}", System.DateTime.Now).Replace("/", "-").Replace(" ", "");

        ASPxGridViewExporter1.FileName = reportName;
       
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
        ASPxGridViewExporter1.PageHeader.Center = "Labour Monthly Attendance report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text);

        switch (bt_send.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
        }
    }



    /// <summary>
    /// Page.IsValid is read after the date validators have run for the postback. Nothing happens
    /// when they fail. A missing or empty "Table" shows the no-record message and stops before any
    /// view or export.
    /// </summary>
    private void BindDataToReport(string whichBtn, int isgrid)
    {
        if (Page.IsValid)
        {
            DataSet dsEmployeeAttendance = new DataSet();
            commonfieldsAndValues();
            dsEmployeeAttendance = getAttendanceData();

            if (dsEmployeeAttendance.Tables["Table"] == null || dsEmployeeAttendance.Tables["Table"].Rows.Count == 0)
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
            switch (whichBtn)
            {
                case "View":
                    LoadReport(dsEmployeeAttendance, isgrid);
                    break;
                case "Export":
                    // The dataset is handed to Excel_Export.aspx through the session before the
                    // redirect ends this response.
                    Session["Export_ExcelData"] = dsEmployeeAttendance;
                    Response.Redirect("Excel_Export.aspx?ReportName=Labour - Monthly Attendance&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text) + "");
                    break;
            }
        }
    }
}
