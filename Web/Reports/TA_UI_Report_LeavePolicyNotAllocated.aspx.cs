/*
 * Lets a user filter employees by name, id, category, type, designation, gender, swipe card and
 * date range for a leave-policy-not-allocated report. The filters go either to a report viewer
 * popup, as a query string, or into an .xls workbook built with NPOI and streamed back as a
 * download. Page_Load must run first on every request: it rebuilds the resource manager and
 * culture, checks rights, and sets the individual-user flag that both button handlers read. Server
 * validators fill the shared date fields, and both handlers act only when Page.IsValid holds.
 * Individual users never get free employee filters; their session employee code is used instead.
 */
#region NameSpaces
using BusinessAccessLayer;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;

using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using NPOI.SS.Util;
#endregion

public partial class Reports_TA_UI_Report_LeavePolicyNotAllocated : Base.BasePage
{
    #region Generation Variable Declaration
    /// <summary>
    /// Answers both the page-rights query in UserRights and the individual-user check at the end of
    /// Page_Load.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Overwritten on every request by UserRights; only its first table and first row are read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Rebuilt in Page_Load on every request, so validators and click handlers, which run after
    /// Page_Load, can look up localized messages; they would fail if called before it is set.
    /// </summary>
    ResourceManager rm;
    DataSet dsShiftAllocation = new DataSet();
    DataTable dtTempShiftAllocation = new DataTable();
    /// <summary>
    /// Converted date strings shared by the validators and both handlers; a new page instance per
    /// request means they start null each time.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    CultureInfo ci;
    /// <summary>
    /// Set near the end of Page_Load from the user group; a value of 1 or more switches both
    /// handlers to the individual-user path.
    /// </summary>
    int intIndividualUser;
    #endregion

    #region Form Load
    /// <summary>
    /// Runs the base page load, then does one-time setup on first load, then per-request
    /// localization, the client alert script, the rights check and the individual-user layout.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (Page.IsPostBack == false)
        {
            // Page check and menu selection happen only on the initial GET; the menu id 117
            // matches the rights page id used in UserRights.
            CheckPages(0);
            objCommon.menu("LeaveReports", "117");
        }

        // The session language name is used as the resource base name inside the
        // App_GlobalResources assembly, so each language needs a resource set with that exact
        // name.
        string strLanuageName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLanuageName, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(this.Session["SiteMapProvider"]);

        // Runs on every request, before the first-load binding below, so the gender, designation,
        // category and type dropdowns must already have their markup items at the indexes
        // LoadStrings writes to.
        LoadStrings(ci);
        string MaxLengthh;
        MaxLengthh = "";
        // Builds a startup script that passes localized alert texts into the client-side functions
        // MaxLengthh, SetAlertMessages and SetAlertCheckDate; each text is placed inside
        // single-quoted JavaScript arguments.
        MaxLengthh = MaxLengthh + "<script language='javascript'>";
        MaxLengthh = MaxLengthh + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        MaxLengthh = MaxLengthh + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        MaxLengthh = MaxLengthh + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        MaxLengthh = MaxLengthh + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", MaxLengthh);

        // Done before binding, because UserRights may redirect away when the group has no rights
        // row for this page.
        UserRights();

        if (!IsPostBack)
        {
            // Hands the session date-format setting to client script through the hidden field.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            BindingEmployeeCategoryandType();
            FillDesignation();
            // Registered only on the initial request; just before rendering it copies each
            // designation's text into its title attribute.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The default From date is the current month's first day from CurrentMonthStartDate,
            // shown in the session's MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(this.Session["MDateFormat"].ToString());
            // ToShortDateString followed by Convert.ToDateTime drops the time of day, so the
            // default To date is today at midnight in MDateFormat.
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(this.Session["MDateFormat"].ToString());
            // Convert.ToInt16 of a null session value gives 0, so the reset here runs whenever a
            // level id is present and leaves the report starting with no level selected.
            if ((this.Session["parentLevelId"] != null || Convert.ToInt16(this.Session["parentLevelId"]) != 0))
            {
                Session["parentLevelId"] = null;
            }
        }
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            // For individual users the employee filter UI is removed or hidden on every request,
            // since both handlers use the session employee code instead.
            PlaceHolderShiftAllocation.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
    }

    /// <summary>
    /// Binds designations only when the first table has rows; with none, the dropdown keeps its
    /// markup items, and a null dataset skips binding and tooltips.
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
            // Disposing after DataBind is fine, because the list items were already copied into
            // the dropdown.
            ds.Dispose();

            // The title attribute shows the full text as a tooltip when a long name is cut off in
            // the narrow dropdown.
            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }

    /// <summary>
    /// Binds category and type the same way as FillDesignation, passing an empty filter to both
    /// lookups; either list is left unbound if its query returns no rows.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {


        DataSet dsCategory = new DataSet();
        dsCategory = objEmployee.SelectCategoryDetailsEmployee("");
        if (dsCategory != null)
        {
            if (dsCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dsCategory.Dispose();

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

    #region Custom Validations
    /// <summary>
    /// Accepts a From date of today or earlier: the text is converted with DateConvertion and
    /// parsed, then whole days are taken from today's midnight. For example, tomorrow gives t.Days
    /// of 1 and is rejected, while today gives 0 and passes.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime currDatetime = Convert.ToDateTime(DateTime.Today.Date);
            // DateTime.Parse uses the thread culture, so DateConvertion must produce a string that
            // culture can read; any conversion or parse exception lands in the catch and shows the
            // same message.
            DateTime d = DateTime.Parse(strFromdate);
            TimeSpan t = d.Subtract(currDatetime);
            int compareFromDate = t.Days;
            if (compareFromDate <= 0)
                e.IsValid = true;
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ExceptionPageLoad)
        {
            Message(rm.GetString("Alert_EnterValidFromDate", ci));
            e.IsValid = false;
        }
    }

    /// <summary>
    /// Same rule as ValidateFromDate for the To date: later than today is invalid, and unparsable
    /// input is treated as invalid.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime currDatetime = Convert.ToDateTime(DateTime.Today.Date);
            DateTime d = DateTime.Parse(strTodate);
            TimeSpan t = d.Subtract(currDatetime);
            int compareStartDate = t.Days;
            if (compareStartDate <= 0)
                e.IsValid = true;
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ExceptionPageLoad)
        {
            Message(rm.GetString("Alert_EnterValidToDate", ci));
            e.IsValid = false;
        }
    }

    /// <summary>
    /// Requires To on or after From: the whole-day difference To minus From must be 0 or more. For
    /// example, From the 10th and To the 9th gives -1 and fails, while the same day passes.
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
            DateTime d1 = DateTime.Parse(strTodate);
            DateTime d2 = DateTime.Parse(strFromdate);
            TimeSpan t = d1.Subtract(d2);
            int compareEndDate = t.Days;
            if (compareEndDate >= 0)
                e.IsValid = true;
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ExceptionCompareStartDate)
        {
            Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
            e.IsValid = false;
        }
    }
    #endregion

    #region Language Selection
    /// <summary>
    /// Language Translation
    /// </summary>
    /// <param name="ci">Culture Info</param>
    private void LoadStrings(CultureInfo ci)
    {
        this.lblFilter.Text = rm.GetString("lblFilter", ci);
        // The two non-breaking spaces are rendered as HTML in front of the caption.
        this.btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        this.lblLeavePolicyNotAllocated_Header.Text = rm.GetString("Report_LeavePolicyNotAllocated_Header", ci);
        this.lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        this.lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        this.lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        this.lblEmpType.Text = rm.GetString("Master_Type", ci);
        this.lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        this.lblFrom.Text = rm.GetString("email_FromDate", ci);
        this.lblTo.Text = rm.GetString("email_ToDate", ci);
        this.lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        this.reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        this.reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        // Only the first, placeholder item of each list is relabelled; the bound items keep their
        // database names.
        this.ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        this.ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        this.lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        this.lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        // Assumes the markup order both, male, female at indexes 0, 1 and 2.
        this.ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        this.ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        this.ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        this.ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        this.lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        this.btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        this.rbCustom.Text = rm.GetString("rb_Custom", ci);
        this.rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        this.rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        this.rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        this.rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
    }
    #endregion

    #region User Rights
    /// <summary>
    /// Function to Check User Rights
    /// </summary>
    private void UserRights()
    {
        // Reads the view privilege for page 117 and the session group. A DBNull or 1 shows both
        // buttons, any other value hides them, and no row at all redirects to the reports landing
        // page, which ends the response.
        ds_Checkuser = objCheckUser.checkRights(117, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                this.btn_View.Visible = true;
                this.btn_Export.Visible = true;
            }
            else
            {
                this.btn_View.Visible = false;
                this.btn_Export.Visible = false;
            }
        }
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    #endregion

    #region Menu Click Events Handler
    /// <summary>
    /// Restores tooltip titles right before render, so they reflect the designation items as they
    /// are at that point.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }

    #endregion

    #region ExportExcel

    /// <summary>
    /// Builds the sheet top-down with a running row index i. With a level header the rows are level
    /// name 0, title 1, blank 2, column headers 3 and data from 4; without it everything moves up
    /// by one. Data rows come from the first table of dsEmp.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        // HSSF writes the legacy binary .xls format, which caps a sheet at 65,536 rows.
        HSSFWorkbook hssfworkbook = new HSSFWorkbook();
        ISheet sheet1 = hssfworkbook.CreateSheet("Leave Policy Not Allocated");
        int i = 0;

        IRow rowheader = sheet1.CreateRow(i);
        // One bold maroon 10-point font and a few styles are created once and shared by all cells,
        // instead of creating a style per cell, which would quickly fill the workbook's limited
        // style table.
        HSSFFont fontHeader = (HSSFFont)hssfworkbook.CreateFont();
        fontHeader.Boldweight = (short)FontBoldWeight.Bold;
        fontHeader.Color = HSSFColor.Maroon.Index;
        fontHeader.FontHeightInPoints = 10;
        // The bordered style with white fill is for the column-header row; the centered style is
        // used for the merged title rows.
        HSSFCellStyle cellStyleHeader = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        cellStyleHeader.SetFont(fontHeader);
        cellStyleHeader.FillForegroundColor = HSSFColor.White.Index;
        cellStyleHeader.FillPattern = FillPattern.SolidForeground;
        cellStyleHeader.BorderTop = BorderStyle.Thin;
        cellStyleHeader.BorderBottom = BorderStyle.Thin;
        cellStyleHeader.BorderLeft = BorderStyle.Thin;
        cellStyleHeader.BorderRight = BorderStyle.Thin;

        HSSFCellStyle cellStyleHeader2 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        cellStyleHeader2.SetFont(fontHeader);
        cellStyleHeader2.Alignment = HorizontalAlignment.Center;

        HSSFCellStyle cellStyleHeader3 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        cellStyleHeader3.SetFont(fontHeader);

        HSSFCellStyle cellStyleRows = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        cellStyleRows.BorderTop = BorderStyle.Thin;
        cellStyleRows.BorderBottom = BorderStyle.Thin;
        cellStyleRows.BorderLeft = BorderStyle.Thin;
        cellStyleRows.BorderRight = BorderStyle.Thin;

        // dtLevelName has rows only when the caller fetched a header for a selected level; its
        // first cell becomes a centered title merged across columns 0 to 7.
        if (dtLevelName.Rows.Count > 0)
        {
            rowheader.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            sheet1.AddMergedRegion(new CellRangeAddress(0, 0, 0, 7));
            rowheader.GetCell(0).CellStyle = cellStyleHeader2;
            i = i + 1;
            rowheader = sheet1.CreateRow(i);
        }
        // The date text is copied exactly as typed, in the user's display format.
        rowheader.CreateCell(0).SetCellValue("Leave Policy Not Allocated Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
        rowheader.GetCell(0).CellStyle = cellStyleHeader2;
        sheet1.AddMergedRegion(new CellRangeAddress(i, i, 0, 7));


        // Adds an empty spacer row before the column headers.
        i = i + 1;
        rowheader = sheet1.CreateRow(i);
        i = i + 1;
        rowheader = sheet1.CreateRow(i);
        rowheader.CreateCell(0).SetCellValue("Sl.No");
        rowheader.CreateCell(1).SetCellValue("Employee Id");
        rowheader.CreateCell(2).SetCellValue("Employee Name");
        rowheader.CreateCell(3).SetCellValue("Designation");
        rowheader.CreateCell(4).SetCellValue("Gender");
        rowheader.CreateCell(5).SetCellValue("Category");
        rowheader.CreateCell(6).SetCellValue("Organization levels");
        rowheader.CreateCell(7).SetCellValue("Date of Joining");

        for (int columnCount = 0; columnCount <= 7; columnCount++)
        {
            rowheader.GetCell(columnCount).CellStyle = cellStyleHeader;
        }
        i = i + 1;
        // write data 
        string strbuildingBlockIdOld = string.Empty;
        int slno = 1;
        foreach (DataRow dtrow in dsEmp.Tables[0].Rows)
        {
            rowheader = sheet1.CreateRow(i);
            // The serial number advances only when the employee code differs from the previous
            // row's code; the empty check covers the first row. For example, codes A, A, B give
            // "1", blank, "2", so rows of one employee must arrive next to each other.
            if (strbuildingBlockIdOld == string.Empty || strbuildingBlockIdOld != Convert.ToString(dtrow["Employee_Code_Id"]))
            {
                // The serial is written as text, not as a number.
                rowheader.CreateCell(0).SetCellValue(Convert.ToString(slno));
                slno++;
            }
            else
            {
                rowheader.CreateCell(0).SetCellValue(string.Empty);
            }

            rowheader.CreateCell(1).SetCellValue(Convert.ToString(dtrow["Employee_Code_Id"]));
            rowheader.CreateCell(2).SetCellValue(Convert.ToString(dtrow["EmpName"]));
            rowheader.CreateCell(3).SetCellValue(Convert.ToString(dtrow["TitleName"]));
            rowheader.CreateCell(4).SetCellValue(Convert.ToString(dtrow["Gender"]));
            rowheader.CreateCell(5).SetCellValue(Convert.ToString(dtrow["CategoryName"]));
            rowheader.CreateCell(6).SetCellValue(Convert.ToString(dtrow["LevelName"]));
            // Every value, the joining date included, is written as a string, so date formatting
            // follows the server culture's ToString.
            rowheader.CreateCell(7).SetCellValue(Convert.ToString(dtrow["DateOfJoining"]));
            strbuildingBlockIdOld = Convert.ToString(dtrow["Employee_Code_Id"]);
            for (int columnCount = 0; columnCount <= 7; columnCount++)
            {
                rowheader.GetCell(columnCount).CellStyle = cellStyleRows;
                // Columns are re-measured after each row, so the final widths fit every row
                // written so far.
                sheet1.AutoSizeColumn(columnCount);
            }
            i = i + 1;
        }

        using (MemoryStream exportData = new MemoryStream())
        {
            hssfworkbook.Write(exportData);
            // The {0:d} short date uses the server culture, and slashes are swapped for dashes
            // because they cannot appear in a file name.
            string saveAsFileName = string.Format("LeavePolicyNotAllocated-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            // Clear throws away page output buffered so far, so only the workbook bytes follow the
            // headers.
            Response.Clear();
            Response.BinaryWrite(exportData.ToArray());
            Response.Flush();
            // SuppressContent plus CompleteRequest stop the rest of the page from rendering HTML
            // into the download, without aborting the thread.
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
    }

    #endregion

    #region ViewClickEvent
    /// <summary>
    /// Open new Report window inside the same window
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // Opens the report viewer in a popup by writing a script straight into the response;
        // nothing is queried here.
        try
        {
            if (Page.IsValid)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                // A blank date box leaves its shared field null, which the URL builder turns into
                // an empty parameter.
                if (this.txtFromDate.Text != "")
                {
                    strFromdate = txtFromDate.Text;
                    strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

                }
                if (this.txtToDate.Text != "")
                {
                    strTodate = txtToDate.Text;
                    strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

                }
                int intShiftAllocation = 0;
                string levelList = string.Empty;
                string strEmpName = string.Empty;
                string strEmp_Code = string.Empty;
                string strEmpNamepop = string.Empty;
                // Individual users send only their own session employee code, with no name and no
                // level list.
                if (intIndividualUser >= 1)
                {
                    strEmpNamepop = string.Empty; ;
                    intShiftAllocation = 0;
                    levelList = string.Empty;
                    strEmp_Code = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpNamepop = txtEmployeeName.Text.ToString();
                    strEmp_Code = txtEmployeeId.Text.Trim().ToString();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');

                    // getNodes turns the selected parent level and the session level rights into
                    // the level list the viewer filters on.
                    levelList = rptcommon.getNodes((int)System.Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                // This markup is written before the page renders, so it comes ahead of the page's
                // own HTML in the response.
                string Mindate = "";
                Mindate += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                Mindate += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                Mindate += "<script language='javascript'>";
                // Text values are URL-escaped. The dropdown values go through Convert.ToInt32, so
                // non-numeric values throw and reach the catch. shft is always 0 and Normal is
                // fixed.
                Mindate += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=LeavePolicyNotAllocated&dtFrom=" + Uri.EscapeDataString(strFromdate ?? string.Empty) + "&dtTo=" + Uri.EscapeDataString(strTodate ?? string.Empty)
                    +"&empid=" + Uri.EscapeDataString(strEmp_Code ?? string.Empty) + "&shft=" + intShiftAllocation + "&EmpName=" + Uri.EscapeDataString(strEmpNamepop ?? string.Empty) + "&Level=" + Uri.EscapeDataString(levelList ?? string.Empty) 
                    + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) 
                    +"&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + Uri.EscapeDataString(Convert.ToString(Session["UserGroupName"]))
                    +"&GradeLevel=" + Uri.EscapeDataString(Convert.ToString(Session["GradeLevel"])) + "&Normal=Normal&SwipeCard=" + Uri.EscapeDataString(txtSwipeCard.Text.ToString().Trim().Replace("'", "''"))
                    +"&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + Uri.EscapeDataString(ddlGender.SelectedValue ?? string.Empty)
                    +"','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                Mindate += "</script>";
                Response.Write(Mindate);
            }
        }
        catch (Exception ExceptionFillStatusOrgjusation)
        {
            // The exception message is written into the page output in place of the popup script.
            Response.Write(ExceptionFillStatusOrgjusation.Message);
        }
    }
    #endregion

    #region ExportToExcelClickEvent
    /// <summary>
    /// Export to Excel
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        // Runs the same filters through the report query on the server and exports the rows with
        // ExportExcel.
        DataSet dsEmp = new DataSet();
        string locatid = "0";
        // locatid stays 0 when ReportsBasedOn is missing or "False"; otherwise the session
        // EmpAutoID is passed as the last query argument.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                locatid = "0";
            }
            else
            {
                locatid = Convert.ToString(Session["EmpAutoID"]);
            }
        }
        try
        {
            if (Page.IsValid)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
                // These locals stay empty when a date box is blank, so the report query then gets
                // empty date strings.
                var strFromdates = "";
                var strTodates = "";
                if (this.txtFromDate.Text != "")
                {
                    strFromdate = txtFromDate.Text;
                    strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
                    strFromdates = strFromdate;
                }
                if (this.txtToDate.Text != "")
                {
                    strTodate = txtToDate.Text;
                    strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
                    strTodates = strTodate;
                }
                string listlevelids = string.Empty;
                string strEmpName = string.Empty;
                string strEmp_Code = string.Empty;

                if (intIndividualUser >= 1)
                {
                    listlevelids = string.Empty;
                    strEmp_Code = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmp_Code = txtEmployeeId.Text.Trim().ToString();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                    listlevelids = rptcommon.getNodes((int)System.Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));                    
                }
                // Category, type, designation and parent level go through Convert.ToInt16 before
                // the int cast, so any value outside the 16-bit range throws.
                dsEmp = rptEmp.LeavePolicyNotAllocationReport(strFromdates, strTodates, strEmpName, listlevelids, strEmp_Code, (int)System.Convert.ToInt16(ddlEmpCatagory.SelectedValue), (int)System.Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), (int)System.Convert.ToInt16(Session["parentLevelId"]), (int)System.Convert.ToInt16(ddlDesignation.SelectedValue), ddlGender.SelectedValue, System.Convert.ToInt32(locatid));
                DataTable dtLevelName = new DataTable();
                // The level header is fetched only when a parent level is selected; otherwise the
                // empty table makes ExportExcel skip the level title row.
                if (System.Convert.ToInt16(Session["parentLevelId"]) != 0)
                    dtLevelName = rptEmp.getHeader((int)System.Convert.ToInt16(Session["parentLevelId"]));

                // With no rows, the handler registers an alert that also closes the window and
                // returns before any workbook is built.
                if (dsEmp.Tables[0].Rows.Count <= 0)
                {
                    string Alert = "<script language='javascript'>";
                    Alert = Alert + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                    Alert = Alert + "</script>";
                    Page.RegisterStartupScript("Display Message", Alert);
                    return;
                }
                ExportExcel(dsEmp, dtLevelName);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
}
