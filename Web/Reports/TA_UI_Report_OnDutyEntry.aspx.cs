/*
 * Builds the filter page for the on-duty entry report and turns the chosen filters into a report
 * window, an Excel export or a saved filter string. Page_Load loads localized labels from a
 * resource file named in session, checks view rights, fills the lookup lists and sets default
 * filters, either from an e-mail schedule or from a comma-separated filter string. At the end of
 * every load it converts the From/To boxes into strFromdate and strTodate, which the View and
 * Export handlers read later in the same request. View opens the report viewer with the filters in
 * its query string. Export stores the data set in session and redirects to an export page, and
 * Save serialises the filters back to the parent window. The Source query value picks the popup
 * master page in PreInit and decides which button rows are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using NPOI.SS.Util;


public partial class Reports_TA_UI_Report_OnDutyEntry : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Used by UserRights for the rights row and by Page_Load to decide whether the signed-in group
    /// is an individual user.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by UserRights; the viewPrv column of its first row decides whether View and Export
    /// are shown.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();

    /// <summary>
    /// Source of the schedule filter lookup, the on-duty data set used by Export and the level
    /// header row.
    /// </summary>
    GetReports rptEmp = new GetReports();

    /// <summary>
    /// getNodes turns the session parent level and level rights into the Levels string sent with
    /// View, Export and Save.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();

    /// <summary>
    /// Created in Page_Load from the session language on every request, before LoadStrings and any
    /// message lookup in the click handlers, which run later in the page lifecycle.
    /// </summary>
    private ResourceManager rm;
    private CultureInfo ci;
    /// <summary>
    /// Holds the from date after DateConvertion with the session MDateFormat; set at the end of
    /// Page_Load and overwritten by the validators, then read by View and Export.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;

    /// <summary>
    /// Result of CheckIndividualUser; a value of 1 or more hides the employee filters and makes
    /// every handler use the session EmployeeCodeId instead of the typed id, name and levels.
    /// </summary>
    int intIndividualUser;
    private bool SaveClick;

    /// <summary>
    /// Order matters: resources and labels come first because the rights check, defaults and alerts
    /// use rm, then first-request defaults are set, and only then are the individual-user flag and
    /// the converted dates computed for the button handlers.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
            objCommon.menu("OnDuty", "175");
        }

        //Load Reasorce Files
        string sResourceFile;
        // The session value is the resource base name looked up in the App_GlobalResources
        // assembly; the culture is the current thread's culture.
        sResourceFile = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(sResourceFile, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // Hands the localized alert texts to the client functions SetAlertMessages and
        // SetAlertCheckDate; the argument order has to match those functions' parameters, or the
        // wrong text shows for a failed check.
        string strAlretMessage = "";
        strAlretMessage += "<script language='javascript'>";
        strAlretMessage += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strAlretMessage += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','";
        strAlretMessage += rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strAlretMessage += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strAlretMessage);
        Page.RegisterStartupScript("GethiddenValue", "<script language='javascript'>GethiddenValue();</script>");

        // When no rights row exists, UserRights redirects to the landing page and the rest of this
        // load does not run for that request.
        UserRights();

        if (!IsPostBack)
        {
            // Source=Email means the page sits in a popup to pick filters for a scheduled mail, so
            // the date block and View row are hidden and only the Save row is shown. Any other
            // Source value leaves the markup's visibility as it is.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }

            // A schedule id with no filter string in session loads the saved filters of that
            // schedule. Only its first row is used, and its ParentID goes to session
            // EMailParentId.
            if (Request.QueryString["ScheduleId"] != null && Convert.ToString(Session["hdnReportFilters"]) == string.Empty)
            {
                DataSet dsSchedulerId = new DataSet();

                dsSchedulerId = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                if (dsSchedulerId.Tables.Count > 0 && dsSchedulerId.Tables[0].Rows.Count > 0)
                {
                    txtEmployeeId.Text = Convert.ToString(dsSchedulerId.Tables[0].Rows[0]["EmployeeId"]);
                    txtEmployeeName.Text = Convert.ToString(dsSchedulerId.Tables[0].Rows[0]["EmployeeName"]);
                    ddlEmpCatagory.SelectedValue = Convert.ToString(dsSchedulerId.Tables[0].Rows[0]["EmployeeCategory"]);
                    ddlEmpType.SelectedValue = Convert.ToString(dsSchedulerId.Tables[0].Rows[0]["EmployeeType"]);
                    ddlDesignation.SelectedValue = Convert.ToString(dsSchedulerId.Tables[0].Rows[0]["DesignationID"]);
                    ddlGender.SelectedValue = Convert.ToString(dsSchedulerId.Tables[0].Rows[0]["Gender"]);
                    ddlManualEntryStatus.SelectedValue = Convert.ToString(dsSchedulerId.Tables[0].Rows[0]["Status"]);
                    Session["EMailParentId"] = Convert.ToString(dsSchedulerId.Tables[0].Rows[0]["ParentID"]);
                }
            }
            else if (hdnReportFilters.Value != string.Empty || Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
            {
                string strFilters;

                // Session holds the StringBuilder from btnSave_Click; Convert.ToString returns its
                // text.
                if (hdnReportFilters.Value == string.Empty && Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                    strFilters = Convert.ToString(Session["hdnReportFilters"]);
                else
                    strFilters = hdnReportFilters.Value;

                // The string is comma-separated "@name=value" pairs, and each value lands in
                // SValues at its pair's position, up to 50 pairs. Only the text between the first
                // and second '=' is kept, and a pair with no '=' throws.
                string[] first = new string[50];
                string[] SValues = new string[50];

                first = strFilters.Split(',');

                for (int iPos = 0; iPos < first.Length; iPos++)
                {
                    string[] SSubValues = new string[5];
                    SSubValues = first[iPos].Split('=');
                    SValues[iPos] = SSubValues[1];
                }

                // The indexes follow the Append order in btnSave_Click: 2 employee id, 3 name, 5
                // category, 6 type, 10 parent id, 11 status, 12 designation, 14 gender. For
                // example "@EmployeeId=12~15" fills the box with "12,15", because '~' stands in
                // for commas inside values.
                txtEmployeeId.Text = SValues[2].ToString().Replace("~", ",");
                txtEmployeeName.Text = SValues[3].ToString().Replace("~", ",");
                ddlEmpCatagory.SelectedValue = SValues[5].ToString();
                ddlEmpType.SelectedValue = SValues[6].ToString();
                ddlDesignation.SelectedValue = SValues[12].ToString();
                ddlGender.SelectedValue = SValues[14].ToString();
                ddlManualEntryStatus.SelectedValue = SValues[11].ToString();
                Session["EMailParentId"] = Convert.ToString(SValues[10]);


                // After restoring saved filters the page switches to popup Save mode, like
                // Source=Email.
                divdateTime.Visible = false;
                trView.Visible = false;
                trSave.Visible = true;
            }

            // Sets parentLevelId to null on first load, so later Convert.ToInt16 reads of it in
            // this page yield 0 until it is set again.
            if (this.Session["parentLevelId"] != null || Convert.ToInt16(this.Session["parentLevelId"]) != 0)
            {
                this.Session["parentLevelId"] = null;
            }

            // Gives client script the date format the user types in.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            BindingEmployeeCategoryandType();
            FillDesignation();
            // Adds the item tooltips again just before render, after the list has been bound and
            // selected.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The default range runs from the start of the current month to today, both formatted
            // with the session MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
        else
        {
            // On postback the same visibility is applied again, because Source stays in the page
            // URL.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }
        }
        // Checked on every request, so the button handlers see the current value.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            // Individual users see only their own data, so the employee and swipe card filters are
            // removed from the page.
            PlaceHolderManualEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // Converted on every request, before any click handler runs, so View and Export get the
        // dates from the boxes just posted. Needs session MDateFormat.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        int intlicense = 0;
        // When page 98 is not in the license, the status row is hidden with CSS, so it is still
        // rendered rather than removed.
        intlicense = objCommon.CheckPageExistsInLicense(98);
        if (intlicense == 0)
        {
            strlblStatus.Style.Add("display", "none");
        }

        // The popup master chosen in PreInit does not show this page header.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    /// <summary>
    /// The master page can only be changed at PreInit. Any Source value, not only Email, switches
    /// to the popup master.
    /// </summary>
    protected void Page_PreInit(object sender, System.EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }

    }

    /// <summary>
    /// Binds designation names (text) to TitleId (value) and copies each item's text into a title
    /// attribute for a hover tooltip. When the query returns no rows, the list keeps the items from
    /// markup.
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
            // DataBind has already copied the rows into list items, so disposing here does not
            // affect the loop below.
            ds.Dispose();
            foreach (System.Web.UI.WebControls.ListItem list in ddlDesignation.Items)
            {
                list.Attributes.Add("title", list.Text);
            }
        }
    }

    /// <summary>
    /// Binds the category and type lists in the same way, each from its own query, with tooltips. A
    /// table with no rows leaves that list's markup items in place.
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
            foreach (System.Web.UI.WebControls.ListItem list in ddlEmpCatagory.Items)
            {
                list.Attributes.Add("title", list.Text);
            }
        }
        //Type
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
            foreach (System.Web.UI.WebControls.ListItem list in ddlEmpType.Items)
            {
                list.Attributes.Add("title", list.Text);
            }
        }

    }

    /// <summary>
    /// Server validator: the from date may not be later than today. For example, with today the
    /// 10th, a from date on the 11th gives duration 1, shows the message and fails. Today or any
    /// earlier day gives 0 or less and passes. If conversion or parsing throws, the catch leaves
    /// e.IsValid as it was, which accepts the value.
    /// </summary>
    public void ValidateFromDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime date1, date2;
            TimeSpan ts;
            int duration;
            // Today's date without time, so the day difference is a whole number of days.
            date1 = Convert.ToDateTime(DateTime.Today.Date.ToString("MM/dd/yyyy"));
            date2 = DateTime.Parse(strFromdate);
            ts = date2.Subtract(date1);
            duration = ts.Days;
            if (duration <= 0)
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
    public void ValidateToDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
    }
    /// <summary>
    /// Server validator: the to date must be on or after the from date. From the 5th to the 4th
    /// gives ts.Days = -1 and fails, and the same day gives 0 and passes. It also overwrites the
    /// shared date fields with fresh conversions of the boxes.
    /// </summary>
    public void CompareDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime date1, date2;
            date1 = DateTime.Parse(strTodate);
            date2 = DateTime.Parse(strFromdate);
            TimeSpan ts = date1.Subtract(date2);
            int duration = ts.Days;
            if (duration >= 0)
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

    #region Load Strings
    /// <summary>
    /// Sets every caption from the resource file on each request. It indexes list items directly,
    /// so the markup must contain at least five status items, three gender items and a first item
    /// in the category, type and designation lists.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {

        // The two non-breaking spaces pad the button text.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblManualTimeEntry.Text = rm.GetString("OnDutyEntry_Report", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // Only the texts are localized; the item values stay as in markup, and the handlers
        // compare those values.
        ddlManualEntryStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlManualEntryStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlManualEntryStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlManualEntryStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlManualEntryStatus.Items[4].Text = rm.GetString("btn_Reject", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);

        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);

        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

        lblFilter.Text = rm.GetString("lblFilter", ci);

        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);

        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
    }
    #endregion

    /// <summary>
    /// Reads the view privilege for id 175 and the session user group. A first row with viewPrv
    /// null or 1 shows View; any other value hides View and Export. No row at all sends the user to
    /// the reports landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(175, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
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
    /// Attached in Page_Load on first load; sets the title attribute of each designation item to
    /// its text, as FillDesignation does.
    /// </summary>
    void LB_PreRender(object sender, EventArgs e)
    {
        foreach (System.Web.UI.WebControls.ListItem list in ddlDesignation.Items)
        {
            list.Attributes.Add("title", list.Text);
        }
    }

    /// <summary>
    /// Writes the report data as an .xls workbook with NPOI straight to the response. The layout is
    /// an optional level name row, a title row with the date range, a blank row, a header row, then
    /// one row per data row. With a level name the headers sit on row 3 and data starts on row 4;
    /// without it they sit on rows 2 and 3.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        HSSFWorkbook workbook = new HSSFWorkbook();
        ISheet sheet1 = workbook.CreateSheet("OnDuty Entry Report");
        Int32 RowCount = 0;
        IRow Row;
        Row = sheet1.CreateRow(RowCount);
        HSSFFont HeaderFont = (HSSFFont)workbook.CreateFont();

        // 700 is the bold font weight.
        HeaderFont.Boldweight = 700;
        HeaderFont.Color = 25;
        HeaderFont.FontHeightInPoints = 10;


        HSSFCellStyle cellstyle1 = (HSSFCellStyle)workbook.CreateCellStyle();
        cellstyle1.SetFont(HeaderFont);
        cellstyle1.FillForegroundColor = IndexedColors.White.Index;

        cellstyle1.FillPattern = FillPattern.SolidForeground;
        cellstyle1.BorderTop = BorderStyle.Thin;
        cellstyle1.BorderBottom = BorderStyle.Thin;
        cellstyle1.BorderLeft = BorderStyle.Thin;
        cellstyle1.BorderRight = BorderStyle.Thin;


        HSSFCellStyle HeadercellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        HeadercellStyle.SetFont(HeaderFont);
        HeadercellStyle.Alignment = HorizontalAlignment.Center;

        HSSFCellStyle BodyCellstyle1 = (HSSFCellStyle)workbook.CreateCellStyle();
        BodyCellstyle1.BorderTop = BorderStyle.Thin;
        BodyCellstyle1.BorderBottom = BorderStyle.Thin;
        BodyCellstyle1.BorderLeft = BorderStyle.Thin;
        BodyCellstyle1.BorderRight = BorderStyle.Thin;

        string strFormat = string.Empty;
        string strConFormat = Convert.ToString(Session["ITimeFormat"]);

        // An ITimeFormat of "HH:mm" gives 24-hour times. Anything else gives 12-hour times with
        // AM/PM, so 14:30 becomes "02:30 PM".
        if (strConFormat == "HH:mm")
        {
            strFormat = "HH:mm";
        }
        else
        {
            strFormat = "hh:mm tt";
        }

        if (dtLevelName.Rows.Count > 0)
        {
            Row.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            // The merge spans columns 0 to 10, the width of the 11 report columns below.
            sheet1.AddMergedRegion(new CellRangeAddress(RowCount, RowCount, 0, 10));
            Row.GetCell(0).CellStyle = HeadercellStyle;
            RowCount++;
            Row = sheet1.CreateRow(RowCount);

        }

        Row.CreateCell(0).SetCellValue("OnDuty Entry Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
        Row.GetCell(0).CellStyle = HeadercellStyle;
        sheet1.AddMergedRegion(new CellRangeAddress(RowCount, RowCount, 0, 10));
        RowCount++;
        Row = sheet1.CreateRow(RowCount);
        RowCount++;
        Row = sheet1.CreateRow(RowCount);

        //Column Headers
        Row.CreateCell(0).SetCellValue("Sl.No");
        Row.CreateCell(1).SetCellValue("Employee Id");
        Row.CreateCell(2).SetCellValue("Employee Name");
        Row.CreateCell(3).SetCellValue("Level");

        Row.CreateCell(4).SetCellValue("Gender");

        Row.CreateCell(5).SetCellValue("From Date");

        Row.CreateCell(6).SetCellValue("From Time");

        Row.CreateCell(7).SetCellValue("To Date");

        Row.CreateCell(8).SetCellValue("To Time");

        Row.CreateCell(9).SetCellValue("Reason");

        Row.CreateCell(10).SetCellValue("Status");

        // The upper bound 10 must match the last header cell created, because GetCell returns null
        // for a cell that was never created.
        for (int j = 0; j <= 10; j++)
        {
            Row.GetCell(j).CellStyle = cellstyle1;
        }
        RowCount++;

        // Holds the previous row's employee id. Sl.No only advances when the employee changes, so
        // rows for A, A, B are numbered 1, blank, 2. This relies on the rows of one employee being
        // adjacent.
        string vEmpID = string.Empty;

        int sNo = 1;
        foreach (DataRow dr in dsEmp.Tables[0].Rows)
        {
            Row = sheet1.CreateRow(RowCount);
            if (vEmpID == string.Empty || vEmpID != Convert.ToString(dr["Onduty_Employee_Id"]))
            {
                Row.CreateCell(0).SetCellValue(Convert.ToString(sNo));
                sNo++;
            }
            else
                Row.CreateCell(0).SetCellValue(string.Empty);

            Row.CreateCell(1).SetCellValue(Convert.ToString(dr["Onduty_Employee_Id"]));
            Row.CreateCell(2).SetCellValue(Convert.ToString(dr["Employee_Name"]));
            Row.CreateCell(3).SetCellValue(Convert.ToString(dr["name"]));

            Row.CreateCell(4).SetCellValue(Convert.ToString(dr["Gender"]));

            Row.CreateCell(5).SetCellValue(Convert.ToString(dr["Onduty_FromDate"]));
            // Non-empty times are parsed and reformatted; an empty value is written as empty text.
            if (Convert.ToString(dr["Onduty_FromTime"]) != string.Empty)
            {
                Row.CreateCell(6).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["Onduty_FromTime"])).ToString(strFormat));
            }
            else
            {
                Row.CreateCell(6).SetCellValue(Convert.ToString(dr["Onduty_FromTime"]));
            }

            Row.CreateCell(7).SetCellValue(Convert.ToString(dr["Onduty_ToDate"]));
            if (Convert.ToString(dr["Onduty_ToTime"]) != string.Empty)
            {
                Row.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["Onduty_ToTime"])).ToString(strFormat));
            }
            else
            {
                Row.CreateCell(8).SetCellValue(Convert.ToString(dr["Onduty_ToTime"]));
            }


            Row.CreateCell(9).SetCellValue(Convert.ToString(dr["Onduty_Reason"]));
            Row.CreateCell(10).SetCellValue(Convert.ToString(dr["Onduty_Status"]));
            vEmpID = Convert.ToString(dr["Onduty_Employee_Id"]);

            for (int j = 0; j <= 10; j++)
            {

                Row.GetCell(j).CellStyle = BodyCellstyle1;
                sheet1.AutoSizeColumn(j);

            }
            RowCount++;
        }

        // The workbook is built in memory and sent as an attachment. {0:d} is the current
        // culture's short date, and its slashes become dashes so the file name stays valid.
        using (var exportData = new MemoryStream())
        {
            workbook.Write(exportData);
            string saveAsFileName = string.Format("OnDutyEntryReport-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            Response.Clear();
            Response.BinaryWrite(exportData.ToArray());
            Response.Flush();
            // Stops the page markup from being added after the file bytes and ends the request
            // once the bytes are flushed.
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
    }

    /// <summary>
    /// Runs after the validators, so Page.IsValid reflects the date checks. It builds the report
    /// viewer URL from the converted dates and filters, and writes a script that opens it in a new
    /// window.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {

        string strstatus = "All";
        try
        {
            if (Page.IsValid == true)
            {
                string fromdate = strFromdate;
                string todate = strTodate;

                // Only the listed status values pass through; any other value, including the first
                // item, becomes "All".
                if (ddlManualEntryStatus.SelectedValue == "Approved")
                { strstatus = "Approved"; }
                else if (ddlManualEntryStatus.SelectedValue == "Forwarded")
                { strstatus = "Forwarded"; }
                else if (ddlManualEntryStatus.SelectedValue == "Pending")
                { strstatus = "Pending"; }
                else if (ddlManualEntryStatus.SelectedValue == "Rejected")
                { strstatus = "Rejected"; }
                else if (ddlManualEntryStatus.SelectedValue == "Deleted")
                { strstatus = "Deleted"; }
                else
                { strstatus = "All"; }

                string Levels = string.Empty;
                string empname = string.Empty;
                string strReport = string.Empty;
                string sEmployeeId = string.Empty;
                // Individual users report only on their own employee code, with no name or level
                // filter.
                if (intIndividualUser >= 1)
                {
                    strReport = string.Empty;
                    Levels = string.Empty;
                    sEmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string swipecardno = Convert.ToString(txtEmployeeName.Text);
                    sEmployeeId = Convert.ToString(txtEmployeeId.Text.Trim());
                    // Single quotes are doubled in the name sent to the viewer.
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    Levels = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                }
                string strAlretMessage = "";
                strAlretMessage += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strAlretMessage += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                strAlretMessage += "<script language='javascript'>";
                // Each text value is URL-encoded on its own. The category, type and designation
                // values are converted to numbers, so a non-numeric selection throws. shft is
                // always 0.
                string viewerUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=OnDutyEntry" +
                                                "&dtFrom=" + HttpUtility.UrlEncode(fromdate) + "&dtTo=" + HttpUtility.UrlEncode(todate) + "&empid=" + HttpUtility.UrlEncode(sEmployeeId)
                                                    + "&shft=" + 0 + "&EmpName=" + HttpUtility.UrlEncode(empname) + "&Level=" + HttpUtility.UrlEncode(Levels) +
                                                    "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) +
                                                    "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString()
                                                    + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&Status=" + HttpUtility.UrlEncode(strstatus) + "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.ToString().Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue);
                // The whole URL is also JavaScript-encoded, because it sits inside a quoted string
                // in window.open.
                strAlretMessage += "window.open('" + HttpUtility.JavaScriptStringEncode(viewerUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strAlretMessage += "</script>";
                Response.Write(strAlretMessage);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {
                string strEmpName;

                string Levels = string.Empty;
                string EmpNode = string.Empty;

                if (intIndividualUser >= 1)
                {
                    strEmpName = string.Empty;
                    Levels = string.Empty;
                    EmpNode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    strEmpName = Convert.ToString(txtEmployeeName.Text).Replace("'", "''");
                    EmpNode = Convert.ToString(txtEmployeeId.Text.Trim());

                    // Function To Get Particular Node and Its Child Nodes.
                    // It will Return String that contains Nodes that are Seperated By ','
                    Levels = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    // A comma is the pair separator, so commas inside levels, name and id are
                    // stored as '~'; Page_Load turns them back for the id and name.
                    if (Levels.Contains(","))
                    {
                        Levels = Levels.Replace(",", "~");
                    }
                    if (strEmpName.Contains(","))
                    {
                        strEmpName = strEmpName.Replace(",", "~");
                    }
                    if (EmpNode.Contains(","))
                    {
                        EmpNode = EmpNode.Replace(",", "~");
                    }
                }

                // The Append order fixes each value's index used in Page_Load (for example
                // employee id at 2, gender at 14), so inserting or moving a pair changes the
                // restore.
                StringBuilder sbFilters = new StringBuilder();

                sbFilters.Append("@fromDate= Duration_From ,");
                sbFilters.Append("@ToDate= Duration_To ,");
                sbFilters.Append("@EmployeeId=" + EmpNode + ",");
                sbFilters.Append("@EmployeeName=" + strEmpName + ",");
                sbFilters.Append("@LevelID=" + Levels + ",");
                sbFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                sbFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                sbFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                sbFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                sbFilters.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                sbFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                sbFilters.Append("@Status=" + ddlManualEntryStatus.SelectedValue + ",");
                sbFilters.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                sbFilters.Append("@EmpAutoId=0,");
                sbFilters.Append("@Gender=" + ddlGender.SelectedValue);

                SaveClick = true;


                // The StringBuilder object itself is stored, and later reads use Convert.ToString
                // to get the text.
                Session["hdnReportFilters"] = sbFilters;
                string strAlretMessage = "<script language=\"javascript\">";
                // The ids are the parent page's client ids for its filter and company fields. The
                // filter text is JavaScript-encoded because it sits in a quoted string.
                strAlretMessage += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(sbFilters.ToString()) + "'; " +
                        "window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                strAlretMessage += "parent.$('#myModalReport').modal('hide');";
                strAlretMessage += "</script>";
                Response.Write(strAlretMessage);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Closes the parent modal without storing anything.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strAlretMessage = "<script language='javascript'>";
        strAlretMessage += "parent.$('#myModalReport').modal('hide');";
        strAlretMessage += "</script>";
        this.Page.RegisterStartupScript("close report window", strAlretMessage);
    }

    /// <summary>
    /// Fetches the on-duty rows for the same filters as View. With no rows it shows a message and
    /// stops. Otherwise it drops the Onduty_EntryDate and Onduty_ID columns, keeps the data set in
    /// session under Export_ExcelData and redirects to the export page with the typed dates.
    /// Exceptions are only written to trace output.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        DataSet dsEmp = new DataSet();
        string strstatus = "All";
        try
        {
            if (Page.IsValid == true)
            {
                string fromdate, todate;
                fromdate = strFromdate;
                todate = strTodate;

                if (ddlManualEntryStatus.SelectedValue == "Approved")
                { strstatus = "Approved"; }
                else if (ddlManualEntryStatus.SelectedValue == "Forwarded")
                { strstatus = "Forwarded"; }
                else if (ddlManualEntryStatus.SelectedValue == "Pending")
                { strstatus = "Pending"; }
                else if (ddlManualEntryStatus.SelectedValue == "Rejected")
                { strstatus = "Rejected"; }
                else if (ddlManualEntryStatus.SelectedValue == "Deleted")
                { strstatus = "Deleted"; }
                else
                { strstatus = "All"; }

                string Levels = string.Empty;
                string empname = string.Empty;
                string strReport = string.Empty;
                string sEmployeeId = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strReport = string.Empty;
                    Levels = string.Empty;
                    sEmployeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string swipecardno = Convert.ToString(txtEmployeeName.Text);
                    sEmployeeId = Convert.ToString(txtEmployeeId.Text).Trim();
                    empname = txtEmployeeName.Text.Replace("'", "''");
                    // Function To Get Particular Node and Its Child Nodes.
                    // It will Return String that contains Nodes that are Seperated By ','
                    Levels = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                }

                // Individual users get their own code and empty levels. Others get the typed id,
                // the name with quotes doubled and the levels from getNodes. The category, type
                // and designation values are converted to Int16.
                dsEmp = rptEmp.SelectOnDutyEntryReport(empname, sEmployeeId, fromdate, todate, Levels,
                                                                              Convert.ToInt16(ddlEmpCatagory.SelectedValue),
                                                                              Convert.ToInt16(ddlEmpType.SelectedValue),
                                                                              Convert.ToString(Session["UserGroupName"]),
                                                                              Convert.ToString(Session["GradeLevel"]),
                                                                              strstatus, txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt16(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(Session["EmpAutoID"]));


                DataTable dtLevelName = new DataTable();

                if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dtLevelName = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                }
                // "Table" is the default name of the first result table; a missing table or an
                // empty one both count as no records.
                if (dsEmp.Tables["Table"] == null || (dsEmp.Tables["Table"].Rows.Count == 0))
                {
                    MessagewithClose(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                else
                {
                    // These columns are removed so the export page does not output them.
                    if (dsEmp.Tables[0].Columns.Contains("Onduty_EntryDate"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Onduty_EntryDate");
                    }

                    if (dsEmp.Tables[0].Columns.Contains("Onduty_ID"))
                    {
                        dsEmp.Tables[0].Columns.Remove("Onduty_ID");
                    }
                    Session["Export_ExcelData"] = dsEmp;
                    Response.Redirect("Excel_Export.aspx?ReportName=OnDuty Entry&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text) + "");

                }
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }
    }
}
