/*
 * Builds a worked-days report page with filters for date range, employee, level, category, type,
 * designation, gender, swipe card, minimum day count and an OD option. Each request, Page_Load
 * localizes the labels, registers client alert texts and checks view rights. It then turns the two
 * date boxes into strFromdate and strTodate, which the click handlers read later in the same
 * request. On first load it binds the dropdowns and sets a default range from the start of the
 * month to today. View runs the query and opens a viewer window, Export stores the rows in session
 * and redirects, and ExportExcel can stream an .xls built with NPOI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Resources;
using System.Data;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Text;

using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.Util;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
public partial class Reports_TA_UI_Report_TotalDays : Base.BasePage
{

    #region Object

    /// <summary>
    /// Used both by the individual-user check in Page_Load and by the rights lookup in UserRights.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Refilled by UserRights on every request; only the first row of its first table is read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();

    #endregion

    #region Variable

    /// <summary>
    /// Holds the From box text after objCommon.DateConvertion from the session display format.
    /// Page_Load sets it before postback events fire, so the click handlers can use it without
    /// converting again.
    /// </summary>
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    /// <summary>
    /// Rebuilt from the session language on each request, because fields do not survive between
    /// requests. Every GetString call in the page, including those in validators and Message calls,
    /// needs rm and ci to be set first.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private CultureInfo ci;

    /// <summary>
    /// Any value of 1 or more marks the session's user group as individual. Such users have the
    /// employee filters hidden, and their own EmployeeCodeId replaces any typed employee id.
    /// </summary>
    int intIndividualUser;

    #endregion

    #region PageLoad Function (Start)
    /// <summary>
    /// Order matters here: strings, script and rights are handled on every request, while binding
    /// and default dates happen only on the first load. The date fields are refreshed at the end so
    /// that later event handlers see the submitted values.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack)
        {
            // CheckPages and the menu setup run only on the initial GET, not on postbacks.
            CheckPages(0);
            objCommon.menu("Attendance Reports", "45");
        }

        // The session value is used as the resource base name inside the App_GlobalResources
        // assembly.
        string res = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(res, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // LoadStrings indexes Items[0] of the category, type and designation lists and Items[0..2]
        // of ddlGender. Those items must already exist at this point, before any binding on first
        // load, or the indexer throws.
        LoadStrings(ci);

        // The localized texts are placed inside single-quoted JavaScript arguments. Their order
        // must match the parameter order of MaxLengthh, SetAlertMessages and SetAlertCheckDate on
        // the client.
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript = strScript + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "'," + "'" + rm.GetString("Alert_Invalidyearentry", ci) + "'" +
                      ",'" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "'" +
                       ",'" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "'" +
                    ",'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "'" +
                    ",'" + rm.GetString("Alert_Invalidtimeformat1", ci) + "'" + ",'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'" +
                    ",'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "'" +
                    ",'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "'" +
                    ",'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript += "</script>";
        // The key lets the same script block be registered only once per request.
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        // Runs on postbacks too, so a group without a rights row is redirected even when a button
        // was clicked.
        UserRights();

        if (!Page.IsPostBack)
        {
            objCommon.menu("Attendance Reports", "45");

            // Clears parentLevelId on first load so that no level starts out selected. Later reads
            // use Convert.ToInt16, which turns a null session value into 0.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }

            // Gives client-side date checks the session's input format.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

            BindingEmployeeCategoryandType();

            // The PreRender handler is attached after binding so that the title attributes are
            // added again just before the list renders.
            FillDesignation();

            //This Event Loads After the List is bind to Controls
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);

            // The default From value is the first day of the current month, reformatted with
            // MDateFormat for display.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());                        
            // Going through ToShortDateString and back removes the time part, leaving today's date
            // in MDateFormat.
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }

        // Evaluated on every request, so button handlers see the same individual-user decision as
        // the rendered page.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            // Individual users lose the employee detail filters and the swipe card box; the query
            // then uses their session employee code.
            PlaceHolderTotalDays.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // Converts both boxes on every request. Validators do the same conversion again before
        // parsing.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

    }
    #endregion PageLoad (End)

    /// <summary>
    /// Binds designations only when the first table has rows. A non-null DataSet with no tables
    /// would throw at Tables[0].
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

            // DataBind has already copied the rows into ListItems, so disposing the DataSet here
            // does not empty the list.
            ds.Dispose();

            // Add Title Attribute
            foreach (ListItem item in ddlDesignation.Items)
            {
                // The title attribute shows the full text as a browser tooltip when a long option
                // is cut off.
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Fills the category and type lists from two separate queries, each passed an empty string.
    /// Each list is bound only when its table has rows, and each gets title tooltips.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        //*************Category*********************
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

            // Add Title Attribute
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        //*****************Type*******************
        DataSet ds1 = new DataSet();
        ds1 = objEmployee.SelectTypeDetailsEmployee("");

        if (ds1 != null)
        {
            if (ds1.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds1;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }

            ds1.Dispose();

            // Add Title Attribute
            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Server validator that accepts a From date on or before today. TimeSpan.Days truncates, so a
    /// From date 1 day ahead gives 1 and fails, while today gives 0 and passes. A parse failure is
    /// swallowed, and the arguments keep the IsValid value they arrived with.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime el = Convert.ToDateTime(DateTime.Today.Date);
            DateTime el1 = DateTime.Parse(strFromdate);
            TimeSpan ts = el1.Subtract(el);
            int differenceInDays = ts.Days;

            // Zero or negative means today or earlier.
            if (differenceInDays <= 0)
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
    /// Same rule as ValidateFromDate, applied to the To box with its own alert text.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime el = Convert.ToDateTime(DateTime.Today.Date);
            DateTime el1 = DateTime.Parse(strTodate);
            TimeSpan ts = el1.Subtract(el);
            int differenceInDays = ts.Days;

            if (differenceInDays <= 0)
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
    /// Accepts the range when To minus From is 0 or more whole days, so equal dates pass. For
    /// example, a From date two days after the To date gives -2, which shows the compare message
    /// and marks the range invalid.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime el = DateTime.Parse(strTodate);
            DateTime el1 = DateTime.Parse(strFromdate);
            TimeSpan ts = el.Subtract(el1);
            int differenceInDays = ts.Days;

            if (differenceInDays >= 0)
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

    #region Language (Start)

    /// <summary>
    /// Sets every visible caption from resources for the active culture. It runs on each request,
    /// so a change of session language shows up on the next postback.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        lblTotalDaysReport.Text = rm.GetString("Reports_TotalDays_TotalDaysReport", ci);
        lblNumberOfDays.Text = rm.GetString("Report_No_of_Days", ci);

        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);

        // Replaces only the first item's text of each list, keeping its value. The placeholder
        // option keeps whatever value the markup gave it.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);

        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        // The gender list is expected in the order both, male, female, matching indexes 0, 1 and
        // 2.
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

        lblTotalDays.Text = rm.GetString("UserGroups_TotalDays", ci);
        rbtnIncludingOD.Text = rm.GetString("IncludingOD", ci);
        rbtnExcludingOD.Text = rm.GetString("ExcludingOD", ci);

        lblFilter.Text = rm.GetString("lblFilter", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);

        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
    }

    #endregion Language (End)

    /// <summary>
    /// Looks up the view privilege for the session's user group. A DBNull or 1 in viewPrv shows
    /// View and leaves Export as the markup set it. Any other value hides both buttons, and no row
    /// at all redirects to the landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(45, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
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
            // Response.Redirect with its default end-response behavior stops the rest of Page_Load
            // from running.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }
    
    /// <summary>
    /// ListItem attributes are not kept in view state, so the titles are added again at PreRender.
    /// Items bound earlier in the request then carry them when rendered.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        // Add Title Attribute
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    /// <summary>
    /// Writes one sheet: an optional level title, a date-range title, a blank row, a header row,
    /// then one row per data row. With a level name the rows are 0 title, 1 range, 2 blank, 3
    /// headers and data from row 4. Without one, everything shifts up by a row.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        string path = "";
        
        path = "Worked Days Report";        
     

        HSSFWorkbook workbook = new HSSFWorkbook();
        ISheet sheet1 = workbook.CreateSheet(path);

        // Create styles:
        int ccount = 0;
        IRow headerl = sheet1.CreateRow(ccount);
        // One bold maroon 10-point font is shared by the header and title styles.
        HSSFFont Hfont = (HSSFFont)workbook.CreateFont();
        Hfont.Boldweight = (short)FontBoldWeight.Bold;
        Hfont.Color = HSSFColor.Maroon.Index;
        Hfont.FontHeightInPoints = (short)10;

        // Used for column headings: white solid fill with thin borders on all sides.
        HSSFCellStyle HStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        HStyle.SetFont(Hfont);

        HStyle.FillForegroundColor = HSSFColor.White.Index;
        HStyle.FillPattern = FillPattern.SolidForeground;
        HStyle.BorderTop = BorderStyle.Thin;
        HStyle.BorderBottom = BorderStyle.Thin;
        HStyle.BorderLeft = BorderStyle.Thin;
        HStyle.BorderRight = BorderStyle.Thin;

        // Used for the merged title rows and centered across columns 0 to 6.
        HSSFCellStyle HStyle1 = (HSSFCellStyle)workbook.CreateCellStyle();
        HStyle1.SetFont(Hfont);
        HStyle1.Alignment = HorizontalAlignment.Center;

        HSSFCellStyle Lablel = (HSSFCellStyle)workbook.CreateCellStyle();
        Lablel.SetFont(Hfont);

        // Thin borders only, applied to every data cell, text or number.
        HSSFCellStyle NumberCellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        NumberCellStyle.BorderTop = BorderStyle.Thin;
        NumberCellStyle.BorderBottom = BorderStyle.Thin;
        NumberCellStyle.BorderLeft = BorderStyle.Thin;
        NumberCellStyle.BorderRight = BorderStyle.Thin;

        // dtLevelName must not be null. An empty table just skips the level title, and only the
        // first cell of its first row is shown.
        if (dtLevelName.Rows.Count > 0)
        {
            headerl.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            sheet1.AddMergedRegion(new CellRangeAddress(ccount, ccount, 0, 6));
            headerl.GetCell(0).CellStyle = HStyle1;

            ccount = ccount + 1;
            headerl = sheet1.CreateRow(ccount);
        }

        // Uses the raw box text as the user typed it, not the converted strFromdate and strTodate.
        headerl.CreateCell(0).SetCellValue("Worked Days Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
        headerl.GetCell(0).CellStyle = HStyle1;

        sheet1.AddMergedRegion(new CellRangeAddress(ccount, ccount, 0, 6));

        // Advancing twice leaves one empty row between the title and the column headings.
        ccount = ccount + 1;
        headerl = sheet1.CreateRow(ccount);

        ccount = ccount + 1;
        headerl = sheet1.CreateRow(ccount);

        headerl.CreateCell(0).SetCellValue("Sl.No");
        headerl.CreateCell(1).SetCellValue("Employee Id");
        headerl.CreateCell(2).SetCellValue("Employee Name");
        headerl.CreateCell(3).SetCellValue("Level");
        headerl.CreateCell(4).SetCellValue("Designation");
        headerl.CreateCell(5).SetCellValue("Gender");
        headerl.CreateCell(6).SetCellValue("Total Days Worked (Present)");

        // Styles the seven heading cells, columns 0 through 6.
        for (int j = 0; j <= 6; j++)
        {
            headerl.GetCell(j).CellStyle = HStyle;
        }

        ccount = ccount + 1;

        string empId = string.Empty;
        int SlNo = 1;

        foreach (DataRow drcal in dsEmp.Tables[0].Rows)
        {
            headerl = sheet1.CreateRow(ccount);

            // Serial numbers count runs of the same Employee_Id, not rows. Ids A, A, B give 1,
            // blank, 2. Rows must come grouped by employee for each employee to get one number.
            if (empId == string.Empty || empId != Convert.ToString(drcal["Employee_Id"]))
            {
                headerl.CreateCell(0).SetCellValue(Convert.ToString(SlNo));
                SlNo++;
            }
            else
            {
                headerl.CreateCell(0).SetCellValue(string.Empty);
            }

            // Table 0 must have the columns Employee_Id, empName, BranchName, Designation, Gender
            // and "Total Days Worked", or the indexer throws. Every value is written as a string,
            // so the count lands in Excel as text.
            headerl.CreateCell(1).SetCellValue(Convert.ToString(drcal["Employee_Id"]));
            headerl.CreateCell(2).SetCellValue(Convert.ToString(drcal["empName"]));
            headerl.CreateCell(3).SetCellValue(Convert.ToString(drcal["BranchName"]));
            headerl.CreateCell(4).SetCellValue(Convert.ToString(drcal["Designation"]));
            headerl.CreateCell(5).SetCellValue(Convert.ToString(drcal["Gender"]));            
            headerl.CreateCell(6).SetCellValue(Convert.ToString(drcal["Total Days Worked"]));

            empId = Convert.ToString(drcal["Employee_Id"]);

            for (int k = 0; k <= 6; k++)
            {
                headerl.GetCell(k).CellStyle = NumberCellStyle;
                // Column widths are refit after each row, so the final widths match the longest
                // value written.
                sheet1.AutoSizeColumn(k);
            }
            ccount = ccount + 1;
        }

        // Write to Stream

        MemoryStream output = new MemoryStream();
        {
            string targetPath;
            try
            {
                workbook.Write(output);
                // The {0:d} format uses the current culture's short date. Slashes become dashes so
                // the result is a valid file name.
                targetPath = string.Format("WorkedDaysReport-{0:d}.xls", DateTime.Now).Replace("/", "-");
                Response.ContentType = "application/vnd.ms-excel";
                Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", targetPath));

                // Clear drops any buffered page output so that only the workbook bytes follow. The
                // content type and disposition headers set above stay in place.
                Response.Clear();
                Response.BinaryWrite(output.ToArray());
                Response.Flush();
                // SuppressContent and CompleteRequest keep the page markup out of the download and
                // end the request without the thread abort that Response.End causes.
                Response.SuppressContent = true;
                HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
            finally { if (output != null) { output.Dispose(); } }
        }
    }

    /// <summary>
    /// Needs Page.IsValid, so the three custom validators must have run. It reads strFromdate and
    /// strTodate as prepared in Page_Load. An empty day count defaults to 1, and a non-numeric one
    /// throws into the catch below.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                string fromdate = "";
                string todate = "";

                if (txtFromDate.Text != "")
                {
                    fromdate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    todate = strTodate;
                }

                int Days;
                if (txtNoOfDays.Text.Trim() != string.Empty)
                {
                    Days = Convert.ToInt32(txtNoOfDays.Text);
                }
                else
                {
                    Days = 1;
                }


                string level = string.Empty;
                string empname = string.Empty;
                string empID = string.Empty;

                // Individual users are limited to their own session employee code, with no name or
                // level filter. Other users get typed filters with single quotes doubled and a
                // level node list built from the session level rights.
                if (intIndividualUser >= 1)
                {
                    level = string.Empty;
                    empID = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empID = txtEmployeeId.Text.Trim().ToString();
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                // Stays empty when neither OD option is checked, and the empty value is passed on
                // as is.
                string TotDays = string.Empty;
                if (rbtnExcludingOD.Checked)
                {
                    TotDays = "ExcludingOD";
                }
                else if (rbtnIncludingOD.Checked)
                {
                    TotDays = "IncludingOD";
                }

                DataSet ds_Counts = new DataSet();
                string swipeno = "";
                swipeno = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
                // The dropdown values are parsed as integers. The placeholder options' values must
                // therefore be numeric, or Convert.ToInt32 throws.
                ds_Counts = rptEmp.SelectTotalDaysWorkedReport(fromdate, todate, empname, level, empID, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Days, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), swipeno, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, TotDays, Convert.ToInt32(Session["EmpAutoID"]));

                // "Table" is the name a data adapter gives to the first result table. A missing or
                // empty table shows the no-record alert and stops before anything is opened.
                if (ds_Counts.Tables["Table"] == null || ds_Counts.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }

                // Writes a script straight into the response that opens the viewer in a new
                // window. The URL carries the same filters so the viewer can run the query again.
                // Each value is URL-encoded, and then the whole URL is JavaScript-string-encoded
                // for the single-quoted window.open argument.
                StringBuilder strBuilderExcel = new StringBuilder();
                strBuilderExcel.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                strBuilderExcel.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
                strBuilderExcel.Append("<script language='javascript'>");
                string viewerUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=TotalDays&dtFrom=" + HttpUtility.UrlEncode(fromdate) + "&dtTo=" + HttpUtility.UrlEncode(todate) + "&empid=" + HttpUtility.UrlEncode(empID) + "&shft=" + 0 + "&EmpName=" + HttpUtility.UrlEncode(empname) + "&Level=" + HttpUtility.UrlEncode(level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&NoOfDays=" + Days + "&SwipeCard=" + HttpUtility.UrlEncode(swipeno) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&TotalDays=" + HttpUtility.UrlEncode(TotDays);
                strBuilderExcel.Append("window.open('" + HttpUtility.JavaScriptStringEncode(viewerUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                strBuilderExcel.Append("</script>");
                Response.Write(strBuilderExcel);
            }
        }
        catch (Exception ex)
        {
            // Errors, such as a bad number in the day count, are only written to the trace log,
            // and the user sees no message.
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }
    }

    /// <summary>
    /// Builds the same filters and query as btn_View_Click. It stores the result for
    /// Excel_Export.aspx instead of opening a viewer.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                string fromdate = "";
                string todate = "";

                if (txtFromDate.Text != "")
                {
                    fromdate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    todate = strTodate;
                }

                int Days;
                if (txtNoOfDays.Text.Trim() != string.Empty)
                {
                    Days = Convert.ToInt32(txtNoOfDays.Text);
                }
                else
                {
                    Days = 1;
                }


                string level = string.Empty;
                string empname = string.Empty;
                string empID = string.Empty;

                if (intIndividualUser >= 1)
                {
                    level = string.Empty;
                    empID = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empID = txtEmployeeId.Text.Trim().ToString();
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }


                string TotDays = string.Empty;
                if (rbtnExcludingOD.Checked)
                {
                    TotDays = "ExcludingOD";
                }
                else if (rbtnIncludingOD.Checked)
                {
                    TotDays = "IncludingOD";
                }

                DataSet ds_Counts = new DataSet();
                string swipeno = "";
                swipeno = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
                ds_Counts = rptEmp.SelectTotalDaysWorkedReport(fromdate, todate, empname, level, empID, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Days, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), swipeno, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, TotDays, Convert.ToInt32(Session["EmpAutoID"]));


                DataTable dtLevelName = new DataTable();
                // A level header is fetched only when a parent level is set; for 0 the table stays
                // empty.
                if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dtLevelName = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
                }

                if (ds_Counts.Tables["Table"] == null || ds_Counts.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }

                // The export page reads the DataSet from session. It is kept there until
                // overwritten, and the dates in the URL are the raw box text.
                Session["Export_ExcelData"] = ds_Counts;
                Response.Redirect("Excel_Export.aspx?ReportName=" + "Worked Days" + "&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text));
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }
    }
}
