/*
 * Payroll grid page: the user sets employee filters and a date range of at most 31 days, the
 * matching payroll rows are loaded into a grid, and the grid's data set is kept in
 * ViewState["gridData"]. Page_Load runs on every request and prepares resources, client alert
 * texts, rights, initial filter values and the converted From/To dates that the click handlers
 * then read. Loading follows a fixed order: GetAndSetFieldValues fills page fields, GetDataset
 * turns them into procedure parameters, and the result is bound to the grid. Editing a row's other
 * allowance or loan due amount recomputes that row's totals inside the same ViewState data set, so
 * paging and Save see the edits. Save writes each row as a payslip record for the From date's
 * month and year, View opens a separate report viewer window, and ExportExcel streams an
 * attendance workbook built with NPOI.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;



public partial class Reports_TA_UI_Report_PayrollGridReport : Base.BasePage
{
    /// <summary>
    /// Helper objects used by this page: user rights and individual-user checks, report filter
    /// lookups and level nodes, date conversion and menu setup, employee list data, and payroll
    /// report reads and writes.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    PayrollConfigurationEventData objPayrollData = new PayrollConfigurationEventData();

    /// <summary>
    /// Holds the payroll data set that lnkbtnGrid_Click loads; ExportExcel takes its own parameter
    /// of the same name, which hides this field.
    /// </summary>
    DataSet dsEmp = new DataSet();

    /// <summary>
    /// Built in Page_Load from the session language, so every handler that reads localized text
    /// depends on Page_Load having run first in the same request.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Filled in Page_Load from txtFromDate after DateConvertion, so btn_View_Click, which runs
    /// later in the same request, sends the converted value and not the raw text.
    /// </summary>
    string strFromdate;
    private string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Set on every Page_Load by CheckIndividualUser; a value of 1 or more limits the page to the
    /// session's own employee code and hides the employee filters.
    /// </summary>
    int intIndividualUser;
    string empName = "";
    string empId = "";
    /// <summary>
    /// Level nodes from rptcommon.getNodes for the session's parent level and rights; set only for
    /// users who are not individual users, otherwise left empty.
    /// </summary>
    string Level = "";
    string strScript = "";
    string strReportType = string.Empty;
    /// <summary>
    /// Session parent level id as text; GetDataset replaces an empty value with "0" before
    /// converting it to Int16.
    /// </summary>
    string ParenetLevelid = string.Empty;
    /// <summary>
    /// Start and end of the selected range, parsed in GetAndSetFieldValues only when both converted
    /// dates are non-empty.
    /// </summary>
    DateTime dtFromDate1;
    DateTime dtToDate1;
    int rowIndex1;
    /// <summary>
    /// Inclusive day count of the selected range, computed by GetAndSetFieldValues and then checked
    /// by lnkbtnGrid_Click against the 31-day limit. It starts at 0 on each request, so empty dates
    /// still end up as 1.
    /// </summary>
    int day;
    TimeSpan diff;
    string strSwipeCard = "";
    /// <summary>
    /// Category and type ids from the drop-downs, where 0 means no filter; sent as text by
    /// GetDataset.
    /// </summary>
    int employeeCategory = 0;
    int employeeType = 0;
    string strdtFromDate;
    string strdtToDate;
    string SelectedMonth = "";
    string SelectedYear = "";



    /// <summary>
    /// Runs on every request. Rights, resources and the converted dates are refreshed each time,
    /// while the list binding and default filter values are applied only on the first request.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
       
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            // Page setup and menu entry are done once; postbacks keep the rendered state.
            CheckPages(0);
            objCommon.menu("Payroll Report", "320");
        }
        DataSet ds = new DataSet();
        if (ViewState["gridData"] != null)
        {
            ds = (DataSet)ViewState["gridData"];
        }
        // The resource set named by the session language is loaded from the App_GlobalResources
        // assembly, and the current thread culture picks the localized entry inside it.
        string lang = Convert.ToString(Session["Session_ActiveLanguage"]);
        Assembly executingAssembly = Assembly.Load("App_GlobalResources");
        rm = new ResourceManager(lang, executingAssembly);
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // Labels are set after rm and ci exist, because LoadStrings reads both.
        LoadStrings(ci);
        string AlertMessage = "";


        // Passes the localized alert texts to client functions (SetAlertMessages, MaxLengthh,
        // SetAlertCheckDate), so browser-side date and time checks show messages in the session
        // language.
        AlertMessage += "<script language='javascript'>";
        AlertMessage += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        AlertMessage += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        AlertMessage += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        AlertMessage += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", AlertMessage);


        // Hides the View button without the view right, and leaves the page when no rights row
        // exists for the user group.
        UserRights();

        if (!IsPostBack)
        {
            Hidden1.Value = Session["IDateFormat"].ToString();
            // The lists are bound before any saved filter is applied below, because setting
            // SelectedValue needs the items to be present.
            BindingEmployeeCategoryandType();
            FillDesignation();
            // A Source query value marks the popup mode; Page_PreInit has already switched to the
            // popup master page for it.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    // In e-mail scheduling mode the date range and View row are hidden and the
                    // Save row is shown instead.
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet dsEmail = new DataSet();
                        // Saved filter values for a schedule are read by its id and copied into
                        // the filter controls and the session parent id.
                        dsEmail = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if (dsEmail.Tables.Count > 0)
                        {
                            if (dsEmail.Tables[0].Rows.Count > 0)
                            {

                                txtEmployeeName.Text = Convert.ToString(dsEmail.Tables[0].Rows[0]["EmployeeName"]);
                                ddlEmpCatagory.SelectedValue = Convert.ToString(dsEmail.Tables[0].Rows[0]["EmployeeCategory"]);
                                ddlDesignation.SelectedValue = Convert.ToString(dsEmail.Tables[0].Rows[0]["DesignationID"]);
                                txtEmployeeId.Text = Convert.ToString(dsEmail.Tables[0].Rows[0]["EmployeeID"]);
                                ddlGender.SelectedValue = Convert.ToString(dsEmail.Tables[0].Rows[0]["Gender"]);
                                ddlEmpType.SelectedValue = Convert.ToString(dsEmail.Tables[0].Rows[0]["EmployeeType"]);
                                Session["EMailParentId"] = Convert.ToString(dsEmail.Tables[0].Rows[0]["ParentID"]);
                            }
                        }
                    }
                    else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                    {
                        // The session filter string is a comma-separated list of key=value pairs,
                        // and only the value after '=' is kept, by position. At least 13 pairs are
                        // needed, since indexes 2, 4, 6, 7, 10, 11 and 12 are read. A '~' inside a
                        // value stands for a comma, so "E1~E2" becomes "E1,E2".
                        string strReportFilter = Convert.ToString(Session["hdnReportFilters"]);
                        string[] strReportFilters = new string[50];                      
                        string[] strFilters = new string[50];
                        strReportFilters = strReportFilter.Split(',');
                        for (int j = 0; j < strReportFilters.Length; j++)
                        {
                            string[] strValue = new string[5];
                            strValue = strReportFilters[j].Split('=');
                            strFilters[j] = strValue[1];
                        }
                        txtEmployeeId.Text = strFilters[2].ToString().Replace("~",",");
                        txtEmployeeName.Text = strFilters[4].ToString().Replace("~", ",");
                        ddlEmpCatagory.SelectedValue = strFilters[6].ToString();
                        ddlEmpType.SelectedValue = strFilters[7].ToString();
                        ddlDesignation.SelectedValue = Convert.ToString(strFilters[11]);
                        ddlGender.SelectedValue = Convert.ToString(strFilters[12]);
                        Session["EMailParentId"] = Convert.ToString(strFilters[10]);
                    }
                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }
            // With a schedule id, a startup call to the client function GethiddenValue is
            // registered.
            if (Request.QueryString["ScheduleId"] != null)
            {
                if (hdnReportFilters.Value != null)
                {
                    string strScript = "<script language='javascript' type='text/javascript'>";
                    strScript += "GethiddenValue();";
                    strScript += " </script>";
                    RegisterStartupScript("setScript", strScript);

                }
            }

            // Adds title tooltips to the designation items at render time; the handler is attached
            // only on the first request.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The default range runs from the start of the current month to today, shown in the
            // session display date format.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());

        }

        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        // For individual users the employee filter area is hidden and the placeholder's controls
        // are removed.
        if (intIndividualUser >= 1)
        {
            PlaceHolderMonthlyAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }
        
        // The dates are converted on every request because the click handlers that follow read
        // strFromdate and strTodate instead of the text boxes.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        // Under the popup master the page header is hidden.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }
    /// <summary>
    /// A master page can only be changed in PreInit or earlier, so the popup master is chosen here
    /// whenever a Source value is present.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {

        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    #region Form Events

    /// <summary>
    /// Binds designations with TitleName as text and TitleId as value. When the data set is not
    /// null, Tables[0] is read without a check, so it must contain at least one table.
    /// </summary>
    void FillDesignation()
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
            // Each option gets a title attribute equal to its text, so the full name shows as a
            // tooltip.
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }


    /// <summary>
    /// Binds the category and type lists the same way as FillDesignation; each data set, when not
    /// null, must contain at least one table.
    /// </summary>
    void BindingEmployeeCategoryandType()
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
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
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
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    #endregion
    #region From Validations
    /// <summary>
    /// Custom validator: the From date is valid when it is today or earlier. A From date one day
    /// ahead gives Days = 1 and fails. If conversion or parsing throws, the exception is caught and
    /// IsValid is left unchanged.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime tdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime curdate = DateTime.Parse(strFromdate);
            TimeSpan t1 = curdate.Subtract(tdate);
            // TimeSpan.Days counts whole days, so any date up to and including today gives 0 or
            // less.
            int day = t1.Days;
            if (day <= 0)
                e.IsValid = true;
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
    /// Same check as ValidateFromDate, applied to the To date: today or earlier is valid, any later
    /// day fails with a localized message.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime tdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime curdate = DateTime.Parse(strTodate);
            TimeSpan t1 = curdate.Subtract(tdate);
            int day = t1.Days;
            if (day <= 0)
                e.IsValid = true;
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
    /// Valid when the To date is on or after the From date; equal dates give 0 days and pass, and a
    /// To date one day earlier gives -1 and fails.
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
            DateTime tot = DateTime.Parse(strTodate);
            DateTime fromt = DateTime.Parse(strFromdate);
            TimeSpan t1 = tot.Subtract(fromt);
            int day = t1.Days;
            if (day >= 0)
                e.IsValid = true;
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
    /// <summary>
    /// Sets the labels and the first list items to localized text. The category, type and
    /// designation lists need at least one item and the gender list at least three, or indexing
    /// throws.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblPayrollGridReport.Text = rm.GetString("Report_GeneratePayrollAttendanceHeader", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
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
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
    }

    #region Checking for USer Rights

    /// <summary>
    /// Reads the view privilege for page id 322 for the session user group. A null or 1 in viewPrv
    /// shows the View button, and any other value hides it.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(322, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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

            // No rights row for the group sends the user to the reports landing page, and
            // processing of this page stops there.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }

    #endregion

    /// <summary>
    /// Rewrites the title attribute of every designation item just before rendering.
    /// </summary>
    private void LB_PreRender(object sender, System.EventArgs e)
    {

        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

    } 
    /// <summary>
    /// Builds an .xls sheet of punch rows grouped by employee: an optional level title, a date
    /// range title, a blank row, 14 column headers, the data rows with a sub-total row after each
    /// employee, and then streams it as a download.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        HSSFWorkbook workbook = new HSSFWorkbook();
        ISheet excelSheet = workbook.CreateSheet("Payslip Report");
        int i = 0;
        IRow headerRow = excelSheet.CreateRow(i);

        HSSFFont headerFont = (HSSFFont)workbook.CreateFont();

        // Boldweight 700 gives a bold header font.
        headerFont.Boldweight = 700;
        headerFont.Color = 25;
        headerFont.FontHeightInPoints = 10;

        // Column header style: white solid fill with thin borders on all four sides.
        HSSFCellStyle cellHeaderStyle = (HSSFCellStyle)workbook.CreateCellStyle();

        cellHeaderStyle.SetFont(headerFont);
        cellHeaderStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.White.Index;
        cellHeaderStyle.FillPattern = FillPattern.SolidForeground;
        cellHeaderStyle.BorderTop = BorderStyle.Thin;
        cellHeaderStyle.BorderBottom = BorderStyle.Thin;
        cellHeaderStyle.BorderLeft = BorderStyle.Thin;
        cellHeaderStyle.BorderRight = BorderStyle.Thin;


        // Title style: header font, centered across its merged region.
        HSSFCellStyle cellHeadStyle = (HSSFCellStyle)workbook.CreateCellStyle();

        cellHeadStyle.SetFont(headerFont);
        cellHeadStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

        HSSFCellStyle cellHeadStyle1 = (HSSFCellStyle)workbook.CreateCellStyle();

        cellHeadStyle1.SetFont(headerFont);

        // Data cell style: thin borders on all sides, default font.
        HSSFCellStyle cellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        
        string strtime = string.Empty;
        // An "HH:mm" session time format gives 24-hour times; any other value gives 12-hour times
        // with an AM/PM marker.
        string converttime = Convert.ToString(Session["ITimeFormat"]);
        if (converttime == "HH:mm" )
        {
            strtime = "HH:mm";
        }
        else
        {
            strtime = "hh:mm tt";
        }

        // When a level name exists, it takes the first row, merged over columns 0 to 13, and the
        // date range title moves down one row.
        if (dtLevelName.Rows.Count > 0)
        {
            headerRow.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            excelSheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(i, i, 0, 13));
            headerRow.GetCell(0).CellStyle = cellHeadStyle;
            i++;
            headerRow = excelSheet.CreateRow(i);
        }
        headerRow.CreateCell(0).SetCellValue("PaySlip Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
        headerRow.GetCell(0).CellStyle = cellHeadStyle;
        excelSheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(i, i, 0, 13));

        // Skips one row so a blank row separates the titles from the column headers.
        i++;
        headerRow = excelSheet.CreateRow(i);

        i++;
        headerRow = excelSheet.CreateRow(i);
        double totDuration = 0;
        headerRow.CreateCell(0).SetCellValue("Sl.No");
        headerRow.CreateCell(1).SetCellValue("Employee Id");
        headerRow.CreateCell(2).SetCellValue("Employee Name");
        headerRow.CreateCell(3).SetCellValue("Designation");
        headerRow.CreateCell(4).SetCellValue("Date");
        headerRow.CreateCell(5).SetCellValue("Punch Type");
        headerRow.CreateCell(6).SetCellValue("In Date");
        headerRow.CreateCell(7).SetCellValue("In Time");
        headerRow.CreateCell(8).SetCellValue("Punch Type");
        headerRow.CreateCell(9).SetCellValue(Convert.ToString("Out Date"));
        headerRow.CreateCell(10).SetCellValue("Out Time");
        headerRow.CreateCell(11).SetCellValue("Total # of hours Worked(hh:mm)");
        headerRow.CreateCell(12).SetCellValue("Excess / Discrepancy hours(hh:mm)");
        headerRow.CreateCell(13).SetCellValue("Remarks");

        // Styles the 14 header cells, columns 0 to 13.
        for (int j = 0; j <= 13; j++)
        {
            headerRow.GetCell(j).CellStyle = cellHeaderStyle;
        }

        i++;
        string prevEmpId = string.Empty;
        int srNo = 1;
        long intD = 0;
        string strTime;
        double totHrs = 0;
        TimeSpan ts;
        // Grouping relies on all rows of one employee being adjacent. When Employee_Id changes,
        // the previous employee's sub-total is written first (except before the first group), then
        // the new group's first row gets the next serial number. Rows A, A, B give: 1 A, blank A,
        // sub-total A, 2 B, and a final sub-total B.
        foreach (DataRow dr in dsEmp.Tables[0].Rows)
        {
            headerRow = excelSheet.CreateRow(i);
            if (prevEmpId == string.Empty || prevEmpId != Convert.ToString(dr["Employee_Id"]))
            {
                if (srNo > 1)
                {
                    // Recreates row i for the sub-total, replacing the row created just above, and
                    // the data row moves to the next index.
                    headerRow = excelSheet.CreateRow(i);
                    headerRow.CreateCell(10).SetCellValue("Sub-Total:");
                    headerRow.GetCell(10).CellStyle = cellHeaderStyle;
                    ts = TimeSpan.FromMinutes(totDuration);
                    headerRow.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}", (int)ts.TotalHours, ts.Minutes));
                    headerRow.GetCell(11).CellStyle = cellHeaderStyle;
                    totDuration = 0;
                    i++;
                }
                headerRow = excelSheet.CreateRow(i);
                headerRow.CreateCell(0).SetCellValue(Convert.ToString(srNo));
                srNo++;
            }
            else
            {
                headerRow.CreateCell(0).SetCellValue(string.Empty);
            }
            headerRow.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_Id"]));
            headerRow.CreateCell(2).SetCellValue(Convert.ToString(dr["empName"]));

            headerRow.CreateCell(3).SetCellValue(Convert.ToString(dr["Designation"]));
            headerRow.CreateCell(4).SetCellValue(Convert.ToString(dr["Date"]));
            headerRow.CreateCell(5).SetCellValue(Convert.ToString(dr["Inpunch"]));
            headerRow.CreateCell(6).SetCellValue(Convert.ToString(dr["Indate"]));
            // An empty time stays empty; any other value is parsed and rewritten in the chosen
            // time format.
            if (Convert.ToString(dr["Intime"]) == string.Empty)
            {
                headerRow.CreateCell(7).SetCellValue((Convert.ToString(dr["Intime"])));
            }
            else
            {
                headerRow.CreateCell(7).SetCellValue((Convert.ToDateTime(Convert.ToString(dr["Intime"])).ToString(strtime)));
            }
            headerRow.CreateCell(8).SetCellValue(Convert.ToString(dr["Outpunch"]));
            headerRow.CreateCell(9).SetCellValue(Convert.ToString(dr["Outdate"]));
            if (Convert.ToString(dr["Outtime"]) == string.Empty)
            {
                headerRow.CreateCell(10).SetCellValue((Convert.ToString(dr["Outtime"])));
            }
            else
            {
                headerRow.CreateCell(10).SetCellValue((Convert.ToDateTime(Convert.ToString(dr["Outtime"])).ToString(strtime)));
            }
            // Worked minutes become hh:mm with a leading zero only for one-digit parts: 125 gives
            // "02:05", 605 gives "10:05", and 6000 gives "100:00".
            intD = Convert.ToInt64(dr["TotalMinsWorked"]);
            totHrs = totHrs + Convert.ToDouble(dr["TotalMinsWorked"]);
            strTime = (Convert.ToString(intD / 60).Length == 1 ? "0" + Convert.ToString(intD / 60) : Convert.ToString(intD / 60)) + ":" + (Convert.ToString(intD % 60).Length == 1 ? "0" + Convert.ToString(intD % 60) : Convert.ToString(intD % 60));
            intD = 0;

            headerRow.CreateCell(11).SetCellValue(Convert.ToString(strTime));
            // A "-" in Excess is shown as "00:00"; other values are copied as text.
            if (Convert.ToString(dr["Excess"]) == "-")
            {
                headerRow.CreateCell(12).SetCellValue(Convert.ToString("00:00"));
            }
            else
            {
                headerRow.CreateCell(12).SetCellValue(Convert.ToString(dr["Excess"]));
            }

            headerRow.CreateCell(13).SetCellValue(Convert.ToString(dr["Remarks"]));
            // The row's minutes are added to the employee's running total, and totHrs is reset so
            // each row adds only its own minutes.
            totDuration = totDuration + Convert.ToDouble(totHrs);
            totHrs = 0;
            prevEmpId = Convert.ToString(dr["Employee_Id"]);

            // Every data cell gets the bordered style, so all 14 columns must have been created
            // above for GetCell to return them.
            for (int j = 0; j <= 13; j++)
            {
                headerRow.GetCell(j).CellStyle = cellStyle;
                excelSheet.AutoSizeColumn(j);
            }
            i++;
        }

        // The last employee's sub-total is written after the loop. With no data rows it still
        // appears, showing "00:00".
        headerRow = excelSheet.CreateRow(i);
        headerRow.CreateCell(10).SetCellValue("Sub-Total:");
        headerRow.GetCell(10).CellStyle = cellHeaderStyle;
        // Minutes are turned into hours and minutes through TimeSpan: 1500 minutes gives
        // TotalHours 25 and Minutes 0, so "25:00"; the cast drops the fractional hours already
        // held in Minutes.
        ts = TimeSpan.FromMinutes(totDuration);
        headerRow.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}", (int)ts.TotalHours, ts.Minutes));
        headerRow.GetCell(11).CellStyle = cellHeaderStyle;
        totDuration = 0;
        i++;

        using (var exportData = new MemoryStream())
        {

            // The workbook is written to memory first, so the byte array sent below is complete.
            workbook.Write(exportData);

            // The short date of the current culture is added to the name, with slashes turned into
            // dashes so the name holds no path separators.
            string saveAsFileName = string.Format("GeneralMonthlyAttendanceReport-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";

            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            // Clear drops page content already buffered; the headers set above are kept.
            Response.Clear();
            // ToArray returns only the bytes written to the stream.
            Response.BinaryWrite(exportData.ToArray());

            // The output is flushed and any further content suppressed. CompleteRequest then ends
            // the request without the exception that Response.End throws, so the page markup is
            // not added to the file.
            Response.Flush();
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
    }
    /// <summary>
    /// Opens the payslip report viewer in a new window with the filter values as query parameters,
    /// only after all validators have passed.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        string gstrEmployeeId = string.Empty;
        string gstrEmployeeName = string.Empty;
        string strECategory = string.Empty;
        string strEmpId = string.Empty;
        if (Page.IsValid == true)
        {
            string payrollFrmdate = "";
            string payrollTodate = "";
            // The converted dates from Page_Load are used, and only when the text boxes are not
            // empty.
            if (txtFromDate.Text != "")
            {
                payrollFrmdate = strFromdate; 
            }
            if (txtToDate.Text != "")
            {
                payrollTodate = strTodate;
            }
            // Individual users get only their own session employee code; name and level stay
            // empty.
            if (intIndividualUser >= 1)
            {
                gstrEmployeeName = string.Empty;
                gstrEmployeeId = string.Empty;
                strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                string gstrEmployeeId1 = Convert.ToString(txtEmployeeName.Text);
                strEmpId = Convert.ToString(txtEmployeeId.Text.Trim());
                // Single quotes in the name are doubled before encoding, so the viewer receives
                // "''" for each quote.
                gstrEmployeeName = txtEmployeeName.Text.Replace("'", "''");
                gstrEmployeeId = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

            }
            string PaySlip = "";

            PaySlip += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            PaySlip += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            PaySlip += "<script language='javascript'>";
            // Text values go through ToScriptQueryValue. Category, type and designation are
            // converted to int, so a non-numeric selected value throws FormatException. The
            // employee id is sent both as empid and SwipeCard.
            PaySlip += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=Payslip&dtFrom=" + ToScriptQueryValue(payrollFrmdate) + "&dtTo=" + ToScriptQueryValue(payrollTodate) + "&empid=" + ToScriptQueryValue(strEmpId) + "&EmpName=" + ToScriptQueryValue(gstrEmployeeName) + "&Level=" + ToScriptQueryValue(gstrEmployeeId) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + ToScriptQueryValue(Session["UserGroupName"].ToString()) + "&GradeLevel=" + ToScriptQueryValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + ToScriptQueryValue(strEmpId) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ToScriptQueryValue(
    ddlGender.SelectedValue) + "','','left=140px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            PaySlip += "</script>";

            // The script is written straight to the response and precedes the page's rendered
            // markup.
            Response.Write(PaySlip);
        }

    }
    /// <summary>
    /// URL-encodes the value so it is a single query parameter, then escapes it for a quoted
    /// JavaScript string; null becomes empty. "A &amp; B" gives "A+%26+B".
    /// </summary>
    private static string ToScriptQueryValue(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
    }
    /// <summary>
    /// Saves every grid row as a payslip for the From date's month and year. For each row a tag "S"
    /// call checks whether a record exists for the employee code, month name and year; if it
    /// returns rows, a tag 'U' call updates it, otherwise a tag 'I' call inserts it.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (ViewState["gridData"] != null)
            {
                DataSet dsPayrollData = (DataSet)ViewState["gridData"];
                // The From date fixes the payslip month and year; the month is stored as the month
                // name in the current culture, so stored names follow the thread culture.
                DateTime dtfrom = DateTime.Parse(objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), txtFromDate.Text));
                Hashtable htPayslip = new Hashtable();
                DataSet dsChkExistence = new DataSet();               
                // An empty table shows the already-saved message and nothing is written.
                if (dsPayrollData.Tables[0].Rows.Count > 0)
                {
                    string strType = string.Empty;
                    // The hashtable is cleared after each call, so the next row can add the same
                    // keys without a duplicate-key error.
                    foreach (DataRow dr in dsPayrollData.Tables[0].Rows)
                    {
                        htPayslip.Add("@tag","S");
                        htPayslip.Add("@EmployeeCodeID", Convert.ToString(dr["Employee_Code_Id"]));
                        htPayslip.Add("@PayslipMonth", Convert.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(dtfrom.Month)));
                        htPayslip.Add("@year", Convert.ToString(dtfrom.Year));
                        dsChkExistence = objPayrollData.InsertPayslipReportData(htPayslip);
                        if (dsChkExistence.Tables[0].Rows.Count > 0)
                        {
                            // The existence result is dropped and the same hashtable is refilled
                            // with the full payslip values for the update.
                            dsChkExistence.Clear();
                            htPayslip.Clear();
                            /*Updating Payslip Report Details*/
                            htPayslip.Add("@tag", 'U');
                            htPayslip.Add("@EmployeeName", Convert.ToString(dr["EmployeeName"]));
                            htPayslip.Add("@EmployeeCodeID", Convert.ToString(dr["Employee_Code_Id"]));
                            htPayslip.Add("@Designation", Convert.ToString(dr["Designation"]));
                            htPayslip.Add("@Gender", Convert.ToString(dr["Gender"]));
                            htPayslip.Add("@PayslipMonth", Convert.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(dtfrom.Month)));
                            htPayslip.Add("@year", Convert.ToString(dtfrom.Year));
                            htPayslip.Add("@Calender_Days", Convert.ToInt32(dr["Calender_Days"]));
                            htPayslip.Add("@PD", Convert.ToInt32(dr["Present_Days"]));
                            htPayslip.Add("@AD", Convert.ToInt32(dr["Absent_Days"]));
                            htPayslip.Add("@LD", Convert.ToInt32(dr["Leave_Days"]));
                            htPayslip.Add("@WOD", Convert.ToInt32(dr["Weekly_OFF_Days"]));
                            htPayslip.Add("@HD", Convert.ToInt32(dr["Holiday_Days"]));
                            htPayslip.Add("@LOPD", Convert.ToInt32(dr["LossofPay_Days"]));
                            // Numeric columns are converted directly, so a DBNull in any of them
                            // throws InvalidCastException and stops the loop. Only CA, PF, ESI and
                            // the loan fields fall back to 0 when blank.
                            htPayslip.Add("@TotalOT", Convert.ToString(dr["TotalOTHrs"])); 
                            htPayslip.Add("@CTC", Convert.ToInt64(dr["CostToCompany"]));
                            htPayslip.Add("@BasicSalary",Convert.ToInt64( dr["BasicSalary"]));
                            htPayslip.Add("@DA", Convert.ToInt64(dr["Dearness_Allowance"]));
                            htPayslip.Add("@HRA", Convert.ToInt64(dr["HouseRent_Allowance"]));
                            htPayslip.Add("@EarnedAmount", Convert.ToInt64(dr["EarnedAmount"])); //Earned Amount 
                            htPayslip.Add("@CA", Convert.ToInt64((Convert.ToString(dr["Conveyance_Allowance"])) == string.Empty ? "0" : Convert.ToString(dr["Conveyance_Allowance"])));
                            htPayslip.Add("@MA", Convert.ToInt64(dr["Medical_Allowance"]));
                            htPayslip.Add("@CEA", Convert.ToInt64(dr["Children_Education_Allowance"]));
                            htPayslip.Add("@OA", Convert.ToInt64(dr["OA"]));
                            htPayslip.Add("@Tds_PolicyId", Convert.ToInt32(dr["Tds_PolicyId"]));
                            htPayslip.Add("@PF", Convert.ToInt64((Convert.ToString(dr["ProvidentFund"])) == string.Empty ? "0" : Convert.ToString(dr["ProvidentFund"])));
                            htPayslip.Add("@ESI", Convert.ToInt64((Convert.ToString(dr["ESI"])) == string.Empty ? "0" : Convert.ToString(dr["ESI"])));
                            // A blank loan count sends 0 for both count and due amount; otherwise
                            // both columns are read as numbers.
                            if (Convert.ToString(dr["LoanCount"])== "")
                            {
                                htPayslip.Add("@LoanCount", Convert.ToInt64(0));
                                htPayslip.Add("@LoanDueAmount", Convert.ToInt64(0));
                            }
                            else
                            {
                                htPayslip.Add("@LoanCount", Convert.ToInt64(dr["LoanCount"]));
                                htPayslip.Add("@LoanDueAmount", Convert.ToInt64(dr["LoanDueAmount"]));
                            }
                            htPayslip.Add("@TDSAmount", Convert.ToInt64(dr["TDSAmount"]));
                            htPayslip.Add("@Professional_Tax", Convert.ToInt64(dr["Professional_Tax"]));
                            htPayslip.Add("@TotalDeduction", Convert.ToInt64(dr["TotalDeduction"])); //Total Deductions
                            htPayslip.Add("@TotalAddition", Convert.ToInt64(dr["TotalAdditions"])); //Total Additions
                            htPayslip.Add("@NetSalary", Convert.ToInt64(dr["NetSalary"]));//Net Salary
                            dsChkExistence.Clear();
                            dsChkExistence = objPayrollData.InsertPayslipReportData(htPayslip);
                            // After each write, ViewState["gridData"] holds the data set returned
                            // by that call, which is what the grid shows once the loop ends.
                            ViewState["gridData"] = dsChkExistence;
                            htPayslip.Clear();
                            strType = "U";
                        }
                        else
                        {
                            
                                /*Inserting Payslip Report Details*/
                                htPayslip.Clear();
                                // Insert path: same parameter set as the update, with tag 'I'.
                                htPayslip.Add("@tag", 'I');
                                htPayslip.Add("@EmployeeName", Convert.ToString(dr["EmployeeName"]));
                                htPayslip.Add("@EmployeeCodeID", Convert.ToString(dr["Employee_Code_Id"]));
                                htPayslip.Add("@Designation", Convert.ToString(dr["Designation"]));
                                htPayslip.Add("@Gender", Convert.ToString(dr["Gender"]));
                                htPayslip.Add("@PayslipMonth", Convert.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(dtfrom.Month)));
                                htPayslip.Add("@year", Convert.ToString(dtfrom.Year));
                                htPayslip.Add("@Calender_Days", Convert.ToInt32(dr["Calender_Days"]));
                                htPayslip.Add("@PD", Convert.ToInt32(dr["Present_Days"]));
                                htPayslip.Add("@AD", Convert.ToInt32(dr["Absent_Days"]));
                                htPayslip.Add("@LD", Convert.ToInt32(dr["Leave_Days"]));
                                htPayslip.Add("@WOD", Convert.ToInt32(dr["Weekly_OFF_Days"]));
                                htPayslip.Add("@HD", Convert.ToInt32(dr["Holiday_Days"]));
                                htPayslip.Add("@LOPD", Convert.ToInt32(dr["LossofPay_Days"]));
                                htPayslip.Add("@TotalOT", Convert.ToString(dr["TotalOTHrs"]));
                                htPayslip.Add("@CTC", Convert.ToInt64(dr["CostToCompany"]));
                                htPayslip.Add("@BasicSalary", Convert.ToInt64(dr["BasicSalary"]));
                                htPayslip.Add("@DA", Convert.ToInt64(dr["Dearness_Allowance"]));
                                htPayslip.Add("@HRA", Convert.ToInt64(dr["HouseRent_Allowance"]));
                                htPayslip.Add("@EarnedAmount", Convert.ToInt64(dr["EarnedAmount"])); //Earned Amount 
                                htPayslip.Add("@CA", Convert.ToInt64((Convert.ToString(dr["Conveyance_Allowance"])) == string.Empty ? "0" : Convert.ToString(dr["Conveyance_Allowance"])));
                                htPayslip.Add("@MA", Convert.ToInt64(dr["Medical_Allowance"]));
                                htPayslip.Add("@CEA", Convert.ToInt64(dr["Children_Education_Allowance"]));
                                htPayslip.Add("@OA", Convert.ToInt64(dr["OA"]));
                                htPayslip.Add("@Tds_PolicyId", Convert.ToInt32(dr["Tds_PolicyId"]));
                                htPayslip.Add("@PF", Convert.ToInt64((Convert.ToString(dr["ProvidentFund"])) == string.Empty ? "0" : Convert.ToString(dr["ProvidentFund"])));
                                htPayslip.Add("@ESI", Convert.ToInt64((Convert.ToString(dr["ESI"])) == string.Empty ? "0" : Convert.ToString(dr["ESI"])));
                                if (Convert.ToString(dr["LoanCount"]) == "")
                                {
                                    htPayslip.Add("@LoanCount", Convert.ToInt64(0));
                                    htPayslip.Add("@LoanDueAmount", Convert.ToInt64(0));
                                }
                                else
                                {
                                    htPayslip.Add("@LoanCount", Convert.ToInt64(dr["LoanCount"]));
                                    htPayslip.Add("@LoanDueAmount", Convert.ToInt64(dr["LoanDueAmount"]));
                                }
                                htPayslip.Add("@TDSAmount", Convert.ToInt64(dr["TDSAmount"]));
                                htPayslip.Add("@Professional_Tax", Convert.ToInt64(dr["Professional_Tax"]));
                                htPayslip.Add("@TotalDeduction", Convert.ToInt64(dr["TotalDeduction"])); //Total Deductions
                                htPayslip.Add("@TotalAddition", Convert.ToInt64(dr["TotalAdditions"])); //Total Additions
                                htPayslip.Add("@NetSalary", Convert.ToInt64(dr["NetSalary"]));//Net Salary
                                dsChkExistence.Clear();
                                dsChkExistence = objPayrollData.InsertPayslipReportData(htPayslip);
                                ViewState["gridData"] = dsChkExistence;
                                htPayslip.Clear();
                                strType = "I";
                                
                            
                        }
                    }
                    // The message follows the last row's action only: if the final row was
                    // inserted it reports a save, otherwise an update.
                    if (strType == "I")
                    {
                        MessagewithClose(rm.GetString("Alert_Payslipsavedsuccessfully", ci));
                    }
                    else
                    {
                        MessagewithClose(rm.GetString("Alert_PayslipUpdatesuccessfully", ci));
                    }
                }
                else
                {
                    MessagewithClose(rm.GetString("Alert_PayslipAlreadysaved", ci));
                }
                // Rebinds the grid from whatever ViewState holds after the loop.
                gvData.DataSource = (DataSet)ViewState["gridData"];
                gvData.DataBind();
            }
        }
        catch (Exception ex)
        {
            // Any failure in the save loop is rethrown to the caller; rows written before the
            // failure stay written.
            throw ex;
        }

    }

    /// <summary>
    /// Reloads the grid: clears it, reads the filters, and loads data only when the inclusive range
    /// is 31 days or fewer.
    /// </summary>
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        clearControls();
        // This must run before GetDataset, because that method reads the fields filled here. If
        // the range exceeds 31 days, only a message is shown and nothing is loaded.
        GetAndSetFieldValues();
        if (day > 31)
            return;
        dsEmp = GetDataset();
        // The data set is kept in ViewState so paging, row edits and Save can work on it without
        // querying again.
        ViewState["gridData"] = dsEmp;
        gvData.Visible = true;
        gvData.DataSource = ViewState["gridData"];
        gvData.DataBind();
        // The Save row becomes visible only once data is loaded.
        trSave.Visible = true;
    }

    /// <summary>
    /// Builds the stored procedure parameters from the fields set by GetAndSetFieldValues and from
    /// session and drop-down values, then returns the payroll report data set.
    /// </summary>
    private DataSet GetDataset()
    {
        DataSet dsEmp = new DataSet();
        if (ParenetLevelid == "")
        {
            ParenetLevelid = "0";
        }
        Hashtable htGen = new Hashtable();
        htGen.Add("@EmployeeId", empId);
        htGen.Add("@EmployeeName", empName);
        htGen.Add("@LevelID", Level);
        htGen.Add("@employeeCategory", Convert.ToString(employeeCategory));
        htGen.Add("@employeeType", Convert.ToString(employeeType));
        htGen.Add("@UserGroupName", Convert.ToString(Session["UserGroupName"]));
        htGen.Add("@GradeLevel ", Convert.ToString(Session["GradeLevel"]));
        htGen.Add("@EmpSwipeCard", strSwipeCard);
        // The parent level must fit in Int16; a value above 32767 throws OverflowException.
        htGen.Add("@ParentId", Convert.ToInt16(ParenetLevelid));
        htGen.Add("@Fromdate1", strdtFromDate);
        htGen.Add("@Todate1", strdtToDate);
        htGen.Add("@DesignationID", Convert.ToInt32(ddlDesignation.SelectedValue));
        htGen.Add("@Gender ", Convert.ToString(ddlGender.SelectedValue));
        // A missing EmpAutoID session value converts to 0.
        htGen.Add("@EmpAutoID", Convert.ToInt32(Session["EmpAutoID"]));
        dsEmp = objPayrollData.SelectEmployeePayrollReport(htGen);
        return dsEmp;
    }

    /// <summary>
    /// Converts the date texts, computes the inclusive day count, and fills the employee, level,
    /// category, type and parent level fields that GetDataset reads.
    /// </summary>
    private void GetAndSetFieldValues()
    {
        // Single quotes in the employee id are doubled for the swipe card parameter; empId below
        // keeps the original text.
        strSwipeCard = Convert.ToString(txtEmployeeId.Text).Trim().Replace("'", "''");
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);


        strdtFromDate = txtFromDate.Text;
        strdtToDate = txtToDate.Text;
        strdtFromDate = objCommon.DateConvertion(gstrDateFormat, strdtFromDate);
        strdtToDate = objCommon.DateConvertion(gstrDateFormat, strdtToDate);



        // The span is computed only when both converted dates are non-empty; otherwise day stays 0
        // and becomes 1 below.
        if (strdtFromDate != string.Empty && strdtToDate != string.Empty)
        {

            dtFromDate1 = Convert.ToDateTime(strdtFromDate).Date;
            dtToDate1 = DateTime.Parse(strdtToDate);
            diff = dtToDate1.Subtract(dtFromDate1);
            day = diff.Days;
        }

        // Adding 1 makes the count inclusive. From the 1st to the 31st gives a difference of 30
        // and a count of 31, which passes; a range one day longer gives 32 and fails.
        day = day + 1;

        if (day > 31)
        {
            // On failure the message is shown and the remaining fields are left unset, which is
            // why lnkbtnGrid_Click checks day before loading.
            Message("Selected Date range should not exceed 31 Days");
            return;
        }
        // Individual users are limited to their session employee code, with no name and no level
        // filter.
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text).Trim();
            Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        }

        // A selected value of 0 means no category filter, and any other value is copied; a
        // non-numeric value throws FormatException.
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

        ParenetLevelid = Convert.ToString(Session["parentLevelId"]);
    }

    /// <summary>
    /// Hides the modal named myModalReport in the parent window through jQuery, closing this popup
    /// page.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript = "<script language='javascript'>";

        strScript += "parent.$('#myModalReport').modal('hide');";

        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
    }

    protected void btn_Export_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Empties and hides the grid and clears ViewState["Payslip"]; ViewState["gridData"] is kept
    /// here and replaced by the next load.
    /// </summary>
    private void clearControls()
    {
        this.ViewState["Payslip"] = null;
        gvData.DataSource = null;
        gvData.DataBind();
        gvData.Visible = false;
    }
    /// <summary>
    /// The grid is rebound from the data kept in ViewState["gridData"].
    /// </summary>
    protected void gvData_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new page index is set before BindData, so the rebind shows the requested page.
        gvData.PageIndex = e.NewPageIndex;
        BindData();
    }
    protected void gvData_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }
    /// <summary>
    /// Handles a changed amount in a grid row. It finds the data row for that grid row, swaps the
    /// stored other allowance and loan due amounts for the typed ones in the row's totals, and
    /// writes the results back to the ViewState data set.
    /// </summary>
    protected void txtOtherAllowance_TextChanged(object sender, EventArgs e)
    {
        TextBox txtBox = sender as TextBox;
        txtBox.EnableViewState = true;
        long netADDVal = 0;
        long netDEDVal = 0;
        long intOldOA = 0;
        long intHLRDuduction = 0;
        string strID = txtBox.ID;
        // The text box must sit directly in a grid cell, because Parent.Parent is cast to
        // GridViewRow.
        GridViewRow gvr = (GridViewRow)txtBox.Parent.Parent;
        // RowIndex counts from the top of the current page, so the page offset is added: page
        // index 2 with page size 10 and row 3 gives data row 23.
        int dataRowIndex = gvData.PageIndex * gvData.PageSize + gvr.RowIndex;

        //Look for the label.
        long TotAdd = Convert.ToInt64((gvr.FindControl("lbl_TotalAddition") as Label).Text);
        // A blank box counts as 0; other text must be a whole number, or Convert.ToInt64 throws.
        long TxtOthAdd = Convert.ToInt64((gvr.FindControl("txtOtherAllowance") as TextBox).Text == "" ? "0": (gvr.FindControl("txtOtherAllowance") as TextBox).Text);
       
        if (!IsPostBack)
        {
            intOldOA = 0;
            intHLRDuduction = 0;
        }
        else
        {
            DataSet dsTemp = (DataSet)this.ViewState["gridData"];
            // gvr.RowIndex is the index within the current grid page, so the page offset is added
            // to reach the data set row, which counts from the start of the table.
            intOldOA = Convert.ToInt64(dsTemp.Tables[0].Rows[dataRowIndex]["OA"]);
            intHLRDuduction = Convert.ToInt64(dsTemp.Tables[0].Rows[dataRowIndex]["LoanDueAmount"]);
        }
        // The stored value is taken out of the total and the new value put in its place. Example:
        // total additions 1000, stored OA 300, new OA 200 gives 1000 - 300 + 200 = 900, while a
        // new OA of 500 gives 1000 - 300 + 500 = 1200.
        netADDVal = TotAdd - intOldOA + TxtOthAdd;

        // Deductions follow the same swap as additions: total 800, stored loan due 200, new 300
        // gives 800 - 200 + 300 = 900. With additions of 1200, the net is 1200 - 900 = 300.
        long totDed = Convert.ToInt64((gvr.FindControl("lbl_Totaldeduction") as Label).Text);
       
        long txtHLRAdd = Convert.ToInt64((gvr.FindControl("txtLoanDueAmount") as TextBox).Text == "" ? "0" : (gvr.FindControl("txtLoanDueAmount") as TextBox).Text);
        netDEDVal = totDed - intHLRDuduction + txtHLRAdd;

        long netVal = netADDVal - netDEDVal;

        // Cells 19, 26 and 27 are fixed column positions for total additions, total deduction and
        // net salary, so moving grid columns changes which cells these lines update.
        gvr.Cells[19].Text = Convert.ToString(netADDVal);// Total allowance
        gvr.Cells[26].Text = Convert.ToString(netDEDVal);// Total Deduction
        gvr.Cells[27].Text = Convert.ToString(netVal);// Net Salary 
        System.Data.DataSet dsPayroll = (System.Data.DataSet)ViewState["gridData"];
        // The new values are written into the stored rows, so the next edit subtracts the right
        // old value and Save sends the edited amounts.
        dsPayroll.Tables[0].Rows[dataRowIndex]["OA"] = TxtOthAdd;
        dsPayroll.Tables[0].Rows[dataRowIndex]["LoanDueAmount"] = txtHLRAdd;
        dsPayroll.Tables[0].Rows[dataRowIndex]["TotalAdditions"] = netADDVal;
        dsPayroll.Tables[0].Rows[dataRowIndex]["TotalDeduction"] = netDEDVal;
        dsPayroll.Tables[0].Rows[dataRowIndex]["NetSalary"] = netVal;
        ViewState["gridData"] = dsPayroll;
        // Rebinding redraws the grid from the updated data set.
        BindData();
    }

    /// <summary>
    /// Rebinds the grid from ViewState["gridData"] when it exists; with no stored data the grid is
    /// left as it is.
    /// </summary>
    private void BindData()
    {
        if (this.ViewState["gridData"] != null)
        {
            gvData.DataSource = this.ViewState["gridData"];
            gvData.DataBind();
        }
    }
}
