/*
 * Collects filters for a document expiry report listing each employee's passport and visa numbers
 * with their expiry dates, then either opens the report viewer in a popup or streams an .xls
 * workbook built with NPOI. Page_Load runs on every request: it loads labels from a resource set
 * named by the session language, registers the client alert texts, applies user rights, fills the
 * drop-downs on first load and converts the date boxes from the session display format into
 * strFromdate/strTodate. Both buttons depend on that conversion and call GetFilter, which fills
 * the dtFrom, dtTo, empId, employeeName, Level and shft fields they read. Individual users are
 * limited to their own EmployeeCodeId from the session. The server validators reject dates after
 * today and a to-date before the from-date.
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
using BusinessEntity;
using BusinessEntity.GateApp;
using BusinessEntity.Masters;
using BusinessEntity.Reports;
using BusinessEntity.Payroll;
using System.Data.SqlClient;
using System.IO;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

public partial class Reports_TA_UI_Report_DocumentExpiry : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Filled by GetFilter from the converted dates. They stay empty when the matching text box is
    /// empty.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";
    string Level = string.Empty;

    /// <summary>
    /// Set only for non-individual users, with single quotes doubled.
    /// </summary>
    string employeeName = string.Empty;
    string empName = string.Empty;
    string empId = string.Empty;

    ResourceManager rm;
    CultureInfo ci;
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// GetFilter sets this to "0" when the session ReportsBasedOn is "False", and to the session
    /// EmpAutoID otherwise. It keeps "0" when ReportsBasedOn is missing.
    /// </summary>
    string strEmpAutoId = "0";
    /// <summary>
    /// Set on every request in Page_Load. A value of 1 or more makes GetFilter use the session's
    /// EmployeeCodeId instead of the text boxes.
    /// </summary>
    int intIndividualUser;
    /// <summary>
    /// In the code shown this is always 0, either as the field default or set by GetFilter for
    /// individual users.
    /// </summary>
    int shft;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
            objCommon.menu("Shift", "43");
        }
        string strLangName = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name is the active language stored in the session. rm and ci must be
        // set before LoadStrings, the script below and the validator messages use them.
        rm = new ResourceManager(strLangName, System.Reflection.Assembly.Load("App_GlobalResources"));

        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings replaces drop-down texts by index. The markup must therefore give category,
        // type and designation at least one item, and gender three items in the order both, male,
        // female.
        LoadStrings(ci);

        string strAlert = "";
        strAlert += "<script language='javascript'>";
        strAlert += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strAlert += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strAlert += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strAlert += "</script>";
        // These localized strings are handed to client-side date and length checks as literal
        // script arguments.
        Page.RegisterStartupScript("SetAlertMessages", strAlert);
        // Runs on every request, postbacks included, and may redirect to the landing page.
        UserRights();
        if (!Page.IsPostBack)
        {
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            BindingEmployeeCategoryandType();
            // Defaults are set only on the first load: the from-date comes from the session's
            // SearchFromDate and the to-date is today, both shown in MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(Convert.ToString(Session["SearchFromDate"])).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime((DateTime.Now.ToShortDateString())).ToString(Convert.ToString(Session["MDateFormat"]));
            FillDesignation();
            // This tooltip handler is attached only inside this first-load block.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // Convert.ToInt16(null) is 0, so this clears the value whenever it is set. Later reads
            // through Convert.ToInt16 then give 0, and ExportExcel skips the organisation header.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
        }
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        // Individual users cannot pick employees, so the employee filters and the swipe-card box
        // are hidden.
        if (intIndividualUser >= 1)
        {
         
            PlaceHolderPayRoll.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // Converts the display dates out of MDateFormat before any click handler runs. GetFilter
        // copies these results into dtFrom and dtTo.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
    }
    private void FillDesignation()
    {
        DataSet dsDesignation = new DataSet();
        // The list is bound only when the first table has rows. Otherwise the markup items stay.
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
            // DataBind has already copied the rows into ListItems, so disposing here does not
            // empty the list.
            dsDesignation.Dispose();
            foreach (ListItem item in ddlDesignation.Items)
            {
                // The title attribute shows an option's full text as a tooltip when the drop-down
                // is narrow.
                item.Attributes.Add("title", item.Text);
            }

        }
    }
    private void BindingEmployeeCategoryandType()
    {
        DataSet dsEmpEvent = new DataSet();
        // Category and type are filled with the same pattern as the designation list, and each is
        // bound only when it has rows.
        dsEmpEvent = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsEmpEvent != null)
        {

            if (dsEmpEvent.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsEmpEvent;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dsEmpEvent.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }

        }

        DataSet dsTypeEvent = new DataSet();
        dsTypeEvent = objEmployee.SelectTypeDetailsEmployee("");
        if (dsTypeEvent != null)
        {

            if (dsTypeEvent.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsTypeEvent;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsTypeEvent.Dispose();
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }

        }
    }
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            // The from-date is valid when it is today or earlier. For example, if today is the
            // 10th and the from-date is the 12th, Days is 2 and the date is rejected. Any
            // exception, such as an unparsable date, is swallowed and leaves e.IsValid as it came
            // in.
            DateTime dt1 = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dt3 = DateTime.Parse(strFromdate);
            TimeSpan asd = dt3.Subtract(dt1);
            int iDays = asd.Days;
            if (iDays <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            // Same rule for the to-date: it must not be after today.
            DateTime dt1 = Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime dt3 = DateTime.Parse(strTodate);
            TimeSpan asd = dt3.Subtract(dt1);
            int iDays = asd.Days;
            if (iDays <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }

    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtTodate = DateTime.Parse(strTodate);
            DateTime dtFromdate = DateTime.Parse(strFromdate);
            // The to-date must be on or after the from-date. The same day gives 0 days and passes,
            // and a day earlier gives -1 and fails.
            TimeSpan days = dtTodate.Subtract(dtFromdate);
            int iDays = days.Days;
            if (iDays >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblDocumentExpiryReport.Text = rm.GetString("Reports_DocumentExpiry_DocumentExpiryReport", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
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
   }
    private void UserRights()
    {
        // Reads the rights row for menu 43 and the user's group.
        ds_Checkuser = objCheckUser.checkRights(43, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            // A viewPrv of DBNull or 1 shows View. Any other number hides both View and Export. No
            // rights row at all sends the user to the landing page.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
    /// Re-adds the designation tooltips just before rendering, once the list has its final items.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {
                // GetFilter must run first because the URL below reads the fields it sets.
                GetFilter();
                string strTemp = "";
                strTemp += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strTemp += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                strTemp += "<script language='javascript'>";
                // Free-text values go through QueryValue. Category, type, designation and parent
                // level pass through Convert, so only numbers reach the URL, and a non-numeric
                // value throws into the catch below.
                strTemp = strTemp + "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=DocumentExpiry&dtFrom=" + QueryValue(dtFrom) + "&dtTo=" + QueryValue(dtTo) + "&empid=" + QueryValue(empId) + "&shft=" + shft + "&EmpName=" + QueryValue(employeeName) + "&Level=" + QueryValue(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + QueryValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + QueryValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + QueryValue(Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + QueryValue(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strTemp += "</script>";

                // Response.Write places this block ahead of the page markup, so the popup opens as
                // soon as the browser reads it.
                Response.Write(strTemp);
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
        }
    }
    private static string QueryValue(string value)
    {
        // URL-encoding comes first so the value fits in a query string. JavaScript-escaping comes
        // second so it fits in the single-quoted window.open literal. Null becomes empty, and "A
        // B" becomes "A+B".
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
    }
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {
                
                DataSet ds = new DataSet();
                GetFilter();
                // Uses the same filters as the viewer, plus the session EmpAutoID. Quotes in the
                // swipe card are doubled before it is passed.
                ds = rptEmp.SelectDocumentExpiry(dtFrom, dtTo, empId, shft, employeeName, Level, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''"), (int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(Session["EmpAutoID"]));
                
                // A data set with no table named "Table" is treated the same as an empty result
                // and only raises an alert.
                if (ds.Tables["Table"] == null || ds.Tables["Table"].Rows.Count == 0)
                {
                    string strAlert = "<script language='javascript'>";
                    strAlert = strAlert + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
                    strAlert += "</script>";
                    Page.RegisterStartupScript("Display Message", strAlert);
                    return;
                }
                // ExportExcel ends with Response.End, which throws ThreadAbortException. The catch
                // below writes that exception to the trace log.
                ExportExcel(ds);
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }
    }
   
    protected void GetFilter()
    {
       
        // Leaves strEmpAutoId unchanged when ReportsBasedOn is absent.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                strEmpAutoId = "0";
            }
            else
            {
                strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
            }
        }

        if (txtFromDate.Text != "")
        {
            dtFrom = strFromdate;
        }

        if (txtToDate.Text != "")
        {
            dtTo = strTodate;
        }

        // For individual users the name and level filters are blank and empId is their own code,
        // so only their own documents are requested.
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            shft = 0;
            Level = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empName = System.Convert.ToString(txtEmployeeName.Text);
            empId = System.Convert.ToString(txtEmployeeId.Text.Trim());
            // employeeName gets single quotes doubled, while empName keeps the raw text.
            employeeName = txtEmployeeName.Text.Replace("'", "''");

            // Level is built by getNodes from the session's parent level and LevelRights.
            Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }

    }
    
    protected void ExportExcel(DataSet dsEmp)
    {
        DataTable dt = new DataTable();

        // The header table is fetched only for a nonzero parent level. Otherwise dt stays an empty
        // table, and the title moves up to row 0.
        if (Convert.ToInt16(Session["parentLevelId"]) != 0)
        {
            dt = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));

        }

        // Layout: an optional organisation row, a title row, a blank row, the column headers and
        // then the data. With the organisation row, headers land on row 3 and data starts on row
        // 4. Without it, they land on rows 2 and 3.
        NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();          
        NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("Document Expiry report");
        int rownum = 0;

        NPOI.SS.UserModel.IRow header = sheet.CreateRow(rownum);

        NPOI.HSSF.UserModel.HSSFFont headerfont = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
        headerfont.Boldweight = (short)FontBoldWeight.Bold;
        headerfont.Color = (short)25;
        headerfont.FontHeightInPoints = (short)10;
        // cellstyle is used for the column headers, cellstyle1 for the centred title rows and
        // cellstyle2 for the bordered data cells.
        NPOI.HSSF.UserModel.HSSFCellStyle cellstyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();        
        cellstyle.SetFont(headerfont);
        cellstyle.FillForegroundColor = IndexedColors.White.Index;
        cellstyle.FillPattern = FillPattern.SolidForeground;
        cellstyle.BorderTop = BorderStyle.Thin;
        cellstyle.BorderBottom = BorderStyle.Thin;
        cellstyle.BorderLeft = BorderStyle.Thin;
        cellstyle.BorderRight = BorderStyle.Thin;
        NPOI.HSSF.UserModel.HSSFCellStyle cellstyle1 = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        cellstyle1.SetFont(headerfont);
        cellstyle1.Alignment = HorizontalAlignment.Center;
        NPOI.HSSF.UserModel.HSSFCellStyle cellstyle2 = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        cellstyle2.BorderTop = BorderStyle.Thin;
        cellstyle2.BorderBottom = BorderStyle.Thin;
        cellstyle2.BorderLeft = BorderStyle.Thin;
        cellstyle2.BorderRight = BorderStyle.Thin;

        if (dt.Rows.Count > 0)
        {
            header.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
            // The merge spans the eight report columns, 0 to 7.
            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rownum, rownum, 0, 7));
            header.GetCell(0).CellStyle = cellstyle1;
            rownum++;
            header = sheet.CreateRow(rownum);
        }
        header.CreateCell(0).SetCellValue("Document Expiry report From - " + Convert.ToString(txtFromDate.Text) + " -  To - " + Convert.ToString(txtToDate.Text));
        header.GetCell(0).CellStyle = cellstyle1;
        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rownum, rownum, 0, 7));

        // Creates an empty row so one blank line separates the title from the column headers.
        rownum++;
        header = sheet.CreateRow(rownum);
        rownum++;
        header = sheet.CreateRow(rownum);

        header.CreateCell(0).SetCellValue(("Sl.No"));
        header.CreateCell(1).SetCellValue(("Employee ID"));
        header.CreateCell(2).SetCellValue(("Employee Name"));
        header.CreateCell(3).SetCellValue(("Gender"));
        header.CreateCell(4).SetCellValue(("Passport No."));
        header.CreateCell(5).SetCellValue(("Passport Expire Date"));
        header.CreateCell(6).SetCellValue(("Visa No."));
        header.CreateCell(7).SetCellValue(("Visa Expiry Date"));
       
        for (int j = 0; j <= 7; j++)
        {
            header.GetCell(j).CellStyle = cellstyle;
        }

        rownum++;
        string EmplCodeid = string.Empty;
        int intYesCount = 0;

        // Consecutive rows with the same Employee_Id share one serial number. For example,
        // Employee_Id values E1, E1, E2 get 1, blank, 2. This grouping assumes the rows arrive
        // ordered by employee.
        foreach (DataRow  attrow in dsEmp.Tables[0].Rows)
        {

            IRow row = sheet.CreateRow(rownum);
            if (EmplCodeid == string.Empty || EmplCodeid != Convert.ToString(attrow["Employee_Id"]))
            {
                intYesCount = intYesCount + 1;

                row.CreateCell(0).SetCellValue(intYesCount);
            }
            else
            {
                row.CreateCell(0).SetCellValue("");
            }


            row.CreateCell(1).SetCellValue(Convert.ToString(attrow["Employee_Id"]));
            row.CreateCell(2).SetCellValue(Convert.ToString(attrow["EmpName"]));
            row.CreateCell(3).SetCellValue(Convert.ToString(attrow["Gender"]));
            row.CreateCell(4).SetCellValue(Convert.ToString(attrow["passport_No"]));
            row.CreateCell(5).SetCellValue(Convert.ToString(attrow["passport_expiryDate"]));
            row.CreateCell(6).SetCellValue(Convert.ToString(attrow["Visa_no"]));
            row.CreateCell(7).SetCellValue(Convert.ToString(attrow["Visa_expiryDate"]));
            EmplCodeid = Convert.ToString(attrow["Employee_Id"]);           
            for (int j = 0; j <= 7; j++)
            {
                row.GetCell(j).CellStyle = cellstyle2;
                // AutoSizeColumn is called on all eight columns for every data row, so export time
                // grows with rows times columns.
                sheet.AutoSizeColumn(j);
            }
            rownum++;
        }
        using (var exportData = new MemoryStream())
        {
            workbook.Write(exportData);
            // The short date format may contain '/', which cannot appear in a file name, so it
            // becomes '-'.
            string saveAsFileName = string.Format("DocumentExpiryreport-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            // Clear drops any page output buffered so far and keeps the headers set above, so the
            // response carries only the workbook bytes.
            Response.Clear();
            Response.BinaryWrite(exportData.ToArray());
            // Response.End stops the page here, so no markup follows the file, and it raises
            // ThreadAbortException to do so.
            Response.End();
        }
    }
   
}
