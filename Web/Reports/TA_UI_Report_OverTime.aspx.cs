/*
 * Collects filters for an overtime or compensatory-off report and then does one of three things:
 * opens a viewer window, saves the filters as a delimited string for a scheduled email, or streams
 * an .xls workbook. Page_Load localizes the page, checks rights, binds the lists and on first load
 * restores saved filters from a schedule record or the session. It also converts the date boxes
 * into strFromdate and strTodate on every request. GetFilter must run before any action reads
 * dtFrom, dtTo, empId, Level, strStatus or SanctionType. ExportExcel and subtotal share the
 * workbook, the current sheet row, rowIndex and the running minute totals, which subtotal writes
 * out and resets.
 */
using System;
using System.Resources;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlTypes;
using System.Text;

using System.Globalization;
using System.Threading;
using System.Reflection;
using BusinessAccessLayer;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

public partial class Reports_TA_UI_Report_OverTime : Base.BasePage
{
    /// <summary>
    /// Business-layer helpers are created fresh for each request, so no state carries between
    /// postbacks through them.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Rebuilt in every Page_Load from the session language. Every caption, alert and list label
    /// reads it together with ci, so it must exist before fillShift or
    /// GettingControlsTextFrmResourceFile runs.
    /// </summary>
    ResourceManager rm;
    /// <summary>
    /// strFromdate and strTodate hold the box dates after DateConvertion from the session display
    /// format. Page_Load sets them on every request and the validators set them again; GetFilter
    /// copies them into dtFrom and dtTo.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    CultureInfo ci;
    /// <summary>
    /// GetFilter fills these only when the matching text box is non-empty; otherwise they stay
    /// empty strings and are passed on as such.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";
    /// <summary>
    /// employeeName is the name text with single quotes doubled, and with commas turned to '~' when
    /// saving. It keeps its empty default for individual users, because GetFilter does not set it
    /// on that path.
    /// </summary>
    string employeeName = string.Empty;
    string empName = "";
    string empId = "";
    /// <summary>
    /// Node list returned by getNodes for the session parent level, or empty for individual users.
    /// </summary>
    string Level = string.Empty;
    /// <summary>
    /// Set on every load from CheckIndividualUser. A value of 1 or more limits the user to their
    /// own records: the employee filters are hidden and GetFilter takes the id from the session.
    /// </summary>
    int intIndividualUser;
    string strStatus = "All";
    string SanctionType = string.Empty;
    /// <summary>
    /// Stays "0" unless the ReportsBasedOn session value is present and not "False", in which case
    /// GetFilter copies the session EmpAutoID into it.
    /// </summary>
    string strEmpAutoId = "0";
    /// <summary>
    /// Running totals in minutes, summed row by row in ExportExcel and turned into hh:mm text by
    /// subtotal, which then zeroes them so each subtotal covers one employee block.
    /// </summary>
    double HrsOT = 0;
    double OffOT = 0;
    double HolOT = 0;
    double ActHrsOT = 0;
    double ActOffOT = 0;
    double ActHolOT = 0;
    double ApprovedOT = 0;
    double RejectOT = 0;
    string ReportName = "";
    /// <summary>
    /// Scratch value that subtotal reuses for each minutes-to-hours conversion.
    /// </summary>
    TimeSpan result;
    /// <summary>
    /// One workbook per page instance; ExportExcel adds a single sheet named by SheeetName and
    /// writes it out.
    /// </summary>
    private NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
    NPOI.HSSF.UserModel.HSSFFont hFont;
    NPOI.SS.UserModel.ISheet sheet;
    NPOI.HSSF.UserModel.HSSFCellStyle hStyle;
    NPOI.HSSF.UserModel.HSSFCellStyle MainHStyle;
    NPOI.HSSF.UserModel.HSSFCellStyle IStyle;
    NPOI.SS.UserModel.IRow row;
    /// <summary>
    /// Index of the next free sheet row. ExportExcel and subtotal both advance it, so the two must
    /// be called in sequence on the same sheet.
    /// </summary>
    int rowIndex = 0;
    string SheeetName;
    /// <summary>
    /// Last column index covered by the merged title rows; 11 for the compensatory-off layout,
    /// which spans columns 0 through 11.
    /// </summary>
    int columnCount = 0;
    /// <summary>
    /// Shift id parsed in GetFilter: 0 is the "All" item and -1 the week-off item that fillShift
    /// inserts, and other values come from the shift table.
    /// </summary>
    int shft;
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page's load logic runs before anything on this page.
        base.Page_Load(sender, e);

        // One-time setup on the first request: page checks, menu state and the custom date range
        // as the default choice.
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            ddlShift.Focus();
            objCommon.menu("OverTime", "36");
            rbCustom.Checked = true;
        }

        // The resource set is named by the session language and loaded from the global resources
        // assembly; it is rebuilt on each request because page fields do not survive postbacks.
        string strCultureName = Convert.ToString(this.Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCultureName, System.Reflection.Assembly.Load("App_GlobalResources"));

        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(this.Session["SiteMapProvider"]);

        // Captions are reapplied on every request. The method indexes list items by position, so
        // the markup lists must already hold those items.
        GettingControlsTextFrmResourceFile(ci);

        // Pushes localized alert texts into client functions at startup. The argument order must
        // match the parameter order those functions expect, or the wrong message appears for a
        // given check.
        string str;
        str = "<script language='javascript'>";
        str = str + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        str = str + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        str = str + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        str = str + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", str);
        // May redirect away when the group has no rights row, so the code below runs only for
        // users with a rights entry.
        UserRights();

        if (!IsPostBack)
        {
            // Lists are bound before the saved filters below are restored, because setting
            // SelectedValue needs the matching items to be present. fillShift also needs rm and
            // ci, which were set above.
            BindingEmployeeCategoryandType();
            fillShift();
            FillDesignation();
            // Any Source value makes Page_PreInit switch to the popup master. The value "Email"
            // additionally puts the page in schedule mode: the date range and View row are hidden
            // and the Save row is shown.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    IDTest1.Visible = false;
                    lblShift.Style.Add("margin-right", "84px");
                    // Restores filters from a stored schedule. Table 0, row 0 holds the filter
                    // columns, and table 1, row 0, column 0 holds the report type that picks which
                    // shift column to read.
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet dsFilter = new DataSet();
                        dsFilter = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if (dsFilter.Tables.Count > 0 && dsFilter.Tables[0].Rows.Count > 0)
                        {
                            Session["parentLevelId_modify"] = Convert.ToString(dsFilter.Tables[0].Rows[0]["ParentId"]);
                            txtEmployeeId.Text = Convert.ToString(dsFilter.Tables[0].Rows[0]["empId"]);
                            txtEmployeeName.Text = Convert.ToString(dsFilter.Tables[0].Rows[0]["EmployeeName"]);
                            ddlDesignation.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["DesignationID"]);
                            ddlGender.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["Gender"]);

                            // Schedules of type "OTCompOff" keep the shift under ShiftID and the
                            // others under shift. This matches btnSave_Click, which writes
                            // @Shiftid for that type and @shift for the rest.
                            if (Convert.ToString(dsFilter.Tables[1].Rows[0][0]) == "OTCompOff")
                            {
                                ddlShift.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["ShiftID"]);
                            }
                            else
                            {
                                ddlShift.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["shift"]);
                            }
                            ddlEmpCatagory.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlEmpType.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["EmployeeType"]);
                            ddlOTStatus.SelectedValue = Convert.ToString(dsFilter.Tables[0].Rows[0]["Status"]);
                            this.Session["EMailParentId"] = Convert.ToString(dsFilter.Tables[0].Rows[0]["ParentID"]);

                            // The sanction-type radio is restored from the stored value. An
                            // unmatched value leaves the radios as the markup set them.
                            if (Convert.ToString(dsFilter.Tables[0].Rows[0]["SanctionType"]) == "CompOff")
                            {
                                rbtnCompoff.Checked = true;
                                rbtnOTCompOff.Checked = false;
                                rbtnOverTime.Checked = false;
                            }
                            else if (Convert.ToString(dsFilter.Tables[0].Rows[0]["SanctionType"]) == "OverTime")
                            {
                                rbtnCompoff.Checked = false;
                                rbtnOTCompOff.Checked = false;
                                rbtnOverTime.Checked = true;
                            }
                            else if (Convert.ToString(dsFilter.Tables[0].Rows[0]["SanctionType"]) == "OTCompOff")
                            {
                                rbtnCompoff.Checked = false;
                                rbtnOTCompOff.Checked = true;
                                rbtnOverTime.Checked = false;
                            }
                        }
                    }
                    else if (Convert.ToString(this.Session["hdnReportFilters"]) != string.Empty)
                    {
                        string reportfilters = Convert.ToString(this.Session["hdnReportFilters"]);
                        string[] strReportFilters = new string[50];
                        string[] FinalFilter = new string[50];
                        strReportFilters = reportfilters.Split(',');
                        for (int i = 0; i < strReportFilters.Length; i++)
                        { 
                            string[] words = new string[5];
                            // Only the text after the first '=' and before any second '=' is kept
                            // as the value.
                            words = strReportFilters[i].Split('=');
                            FinalFilter[i] = words[1];
                        }
                        ddlShift.SelectedValue = FinalFilter[3].ToString();
                        txtEmployeeName.Text = FinalFilter[4].ToString().Replace("~", ",");
                        txtEmployeeId.Text = FinalFilter[2].ToString().Replace("~", ",");
                        ddlEmpCatagory.SelectedValue = FinalFilter[6].ToString();
                        ddlEmpType.SelectedValue = FinalFilter[7].ToString();
                        ddlDesignation.SelectedValue = Convert.ToString(FinalFilter[12]);
                        ddlGender.SelectedValue = Convert.ToString(FinalFilter[13]);
                        ddlOTStatus.SelectedValue = FinalFilter[14].ToString();
                        this.Session["EMailParentId"] = Convert.ToString(FinalFilter[11]);

                        // The sanction type comes from its own session entry, which btnSave_Click
                        // stores alongside the filter string.
                        if (Convert.ToString(this.Session["SanctionType"]) == "CompOff")
                        {
                            rbtnCompoff.Checked = true;
                            rbtnOTCompOff.Checked = false;
                            rbtnOverTime.Checked = false;
                        }
                        else if (Convert.ToString(this.Session["SanctionType"]) == "OverTime")
                        {
                            rbtnCompoff.Checked = false;
                            rbtnOTCompOff.Checked = false;
                            rbtnOverTime.Checked = true;
                        }
                        else if (Convert.ToString(this.Session["SanctionType"]) == "OTCompOff")
                        {
                            rbtnCompoff.Checked = false;
                            rbtnOTCompOff.Checked = true;
                            rbtnOverTime.Checked = false;
                        }
                    }
                }
            }
            else
            {
                // Normal mode: the date range and View row are shown and the Save row is hidden.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
                IDTest1.Visible = false;
            }
            // With a schedule id, the client-side GethiddenValue function is run at startup.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string hdValues = hdnReportFilters.Value;
                string script1 = "<script language='javascript' type='text/javascript'>";
                script1 += "GethiddenValue();";
                script1 += " </script>";
                this.RegisterStartupScript("setScript", script1);
                IDTest1.Visible = false;
            }

            // The input date format is handed to client script through this hidden field.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // Title tooltips on the designation items are added again just before rendering, after
            // the selections above have been applied.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            
            // Default range runs from the first day of the current month to today, both shown in
            // the session MDateFormat. Today goes through ToShortDateString and back so the time
            // part is dropped.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(this.Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(this.Session["MDateFormat"].ToString());

            if (Session["parentLevelId"] != null || (Convert.ToInt16(Session["parentLevelId"])) != 0)
            {
                Session["parentLevelId"] = null;            
            }
        }
        // Re-evaluated on every request because the field is not kept between postbacks and
        // GetFilter depends on it. Individual users lose the organization placeholder, the
        // employee block and the swipe-card filter.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(this.Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderOverTime.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

        // Converts both boxes from the display format every request. Button handlers run after
        // Page_Load, so GetFilter always sees dates converted from the values just posted.
        gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        int iretval = 0;
        // When CheckPageExistsInLicense returns 0 for id 97, the status filter row is hidden.
        iretval = objCommon.CheckPageExistsInLicense(97);
        if (iretval == 0)
        {
            trStatus.Visible = false;
        }
        // The popup master chosen in Page_PreInit has no room for the content header, so the
        // header is hidden there.
        if (this.Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }
    /// <summary>
    /// The master page can only be changed during PreInit. Any Source query value selects the popup
    /// master, and Page_Load later checks for that master by name.
    /// </summary>
    protected void Page_PreInit(Object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    /// <summary>
    /// Binds designation titles and ids and adds a title tooltip to every item. An empty result
    /// leaves the list as the markup defined it.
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

            foreach (ListItem li in ddlDesignation.Items)
            {
                li.Attributes.Add("title", li.Text);
            }

        }
    }

    /// <summary>
    /// Binds the category and type lists from two separate queries, each with the same
    /// bind-then-tooltip steps. An empty query result leaves the list's markup items untouched.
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

            foreach (ListItem li in ddlEmpCatagory.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }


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

            foreach (ListItem li in ddlEmpType.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }


    /// <summary>
    /// Binds shifts visible to the session user group and level rights. The stored "No Shift" name
    /// is replaced by its localized caption before binding, so the list shows translated text while
    /// keeping the same id.
    /// </summary>
    public void fillShift()
    {

        ShiftEvenData objShiftEvenData = new ShiftEvenData();
        DataSet dsShift = new DataSet();
        string strWeekday = string.Empty;
        dsShift = objShiftEvenData.SelectShift(System.Convert.ToString(this.Session["UserGroupName"]), System.Convert.ToString(this.Session["LevelRights"]), 0);


        foreach (DataRow dr in dsShift.Tables[0].Rows)
        {
            string str = dr["Shift_Name"].ToString();
            switch (str)
            {
                case "No Shift":
                    dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
            }

        }
        if (dsShift.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = dsShift;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }

        // "All" (value 0) and "Week Off" (value -1) are inserted after binding so they sit at
        // positions 0 and 1 above the shifts; GetFilter turns these values into shft.
        ListItem li;
        li = new ListItem();
        li.Value = "0";
        li.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, li);
        ddlShift.Items.Insert(1, new ListItem(rm.GetString("List_Item_Week_Off", ci), "-1"));

        foreach (ListItem li1 in ddlShift.Items)
        {
            li1.Attributes.Add("title", li1.Text);
        }
    }

    /// <summary>
    /// Server check that the from date is not after today. Example: a from date of tomorrow gives a
    /// difference of 1 day, so the check fails; today gives 0 and passes. Any parse or conversion
    /// error is swallowed, leaving IsValid at its default of true.
    /// </summary>
    public void ValidateFromDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime strCurDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime fromdate = DateTime.Parse(strFromdate);
            TimeSpan objDTS = fromdate.Subtract(strCurDate);
            int intActDays = objDTS.Days;
            if (intActDays <= 0)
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
    /// Same rule as ValidateFromDate, applied to the to date: any day after today fails, with its
    /// own alert text.
    /// </summary>
    public void ValidateToDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime strCurDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime Todate = DateTime.Parse(strTodate);
            TimeSpan objDTS = Todate.Subtract(strCurDate);
            int intActDays = objDTS.Days;
            if (intActDays <= 0)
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
    /// Passes when the to date is on or after the from date. Example: from and to on the same day
    /// gives 0 days and passes; a to date one day earlier gives -1 and fails. Parse failures are
    /// swallowed as in the other validators.
    /// </summary>
    public void CompareDate(object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(this.Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime Todate = DateTime.Parse(strTodate);
            DateTime fromdate = DateTime.Parse(strFromdate);
            TimeSpan objDTS = Todate.Subtract(fromdate);
            int intActDays = objDTS.Days;
            if (intActDays >= 0)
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
    /// Sets every caption from the resource set. It indexes ddlOTStatus items 0 to 4, ddlGender
    /// items 0 to 2, and item 0 of the category, type and designation lists, so those items must
    /// exist in the markup. Button captions get two non-breaking spaces in front of the text.
    /// </summary>
    private void GettingControlsTextFrmResourceFile(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblOverTimeReport.Text = rm.GetString("Reports_OverTime_OverTimeReport", ci);



        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);

        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        ddlOTStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlOTStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlOTStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlOTStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlOTStatus.Items[4].Text = rm.GetString("btn_Reject", ci);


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
        lblSanctionType.Text = rm.GetString("EmployeeInOutReportType", ci);
        rbtnOverTime.Text = rm.GetString("Menu_Reports_OverTime", ci);
        rbtnCompoff.Text = rm.GetString("Caption_CompOff", ci);
        rbtnOTCompOff.Text = rm.GetString("rbtn_OTCompOff", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        lbl_Filters.Text = rm.GetString("lblFilter", ci);
    }

    private void UserRights()
    {
        // The rights row for page 36 gates the View and Export buttons. A null viewPrv counts as allowed. If
        // no rights row is returned, the user is sent to the reports landing page.
        ds_Checkuser = objCheckUser.checkRights(36, Convert.ToInt32(this.Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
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
    /// Handler attached in Page_Load that adds a title tooltip to each designation item during
    /// PreRender.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {            
            li.Attributes.Add("title", li.Text);
        }

    }


    /// <summary>
    /// Builds a query string from the filters and writes a script that opens the report viewer in a
    /// new window. GetFilter(0) keeps commas, so ids and names go through unchanged. Shift,
    /// category, type and designation are converted to numbers here, so a non-numeric selected
    /// value throws and is reported through Message.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {

        try
        {
            if (Page.IsValid)
            {

                GetFilter(0);
                StringBuilder stb = new StringBuilder();
                
                stb.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                stb.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
                stb.Append("<script language='javascript'>");

                // Free-text and session values are URL-encoded. SanctionType and strStatus are
                // not, since GetFilter only ever sets them to fixed literals or leaves
                // SanctionType empty.
                string viewerUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=OverTime&dtFrom=" + HttpUtility.UrlEncode(dtFrom) + "&dtTo=" + HttpUtility.UrlEncode(dtTo) + "&SanctionType=" + SanctionType + "&empid=" + HttpUtility.UrlEncode(empId) + "&shft=" + Convert.ToInt16(ddlShift.SelectedValue) + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(this.Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(this.Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(this.Session["GradeLevel"])) + "&Status=" + strStatus + "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.ToString().Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue);
                // The URL is encoded for a JavaScript string so quotes or backslashes in it cannot
                // end the single-quoted window.open argument.
                stb.Append("window.open('" + HttpUtility.JavaScriptStringEncode(viewerUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                stb.Append("</script>");
                // The script is written straight into the response ahead of the page markup, so it
                // runs when the browser reads it.
                Response.Write(stb);
                
            }
        }
        catch (Exception e1)
        {
            Message(e1.ToString());
        }
    }

    /// <summary>
    /// Saves the filters for a scheduled email instead of running the report. GetFilter(1) swaps
    /// commas in names, ids and the level list for '~', so splitting the saved string on ',' keeps
    /// each value in its own piece. The order of the appended pieces is fixed, because Page_Load
    /// and IDTest1_Click read them by position.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                GetFilter(1);
                StringBuilder stb = new StringBuilder();
                // OTCompOff uses the parameter names @fromDate, @ToDate and @Shiftid, and the
                // other types use @fromDat, @ToDat and @shift. The date pieces carry the fixed
                // text Duration_From and Duration_To, not the dates on the form.
                if (SanctionType == "OTCompOff")
                {
                    stb.Append("@fromDate= Duration_From ,");
                    stb.Append("@ToDate= Duration_To ,");
                    stb.Append("@empId=" + empId + ",");
                    stb.Append("@Shiftid=" + ddlShift.SelectedValue + ",");
                }
                else
                {
                    stb.Append("@fromDat= Duration_From ,");
                    stb.Append("@ToDat= Duration_To ,");
                    stb.Append("@empId=" + empId + ",");
                    stb.Append("@shift=" + ddlShift.SelectedValue + ",");
                }
                stb.Append("@EmployeeName=" + employeeName + ",");
                stb.Append("@LevelID=0,");
                stb.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                stb.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                stb.Append("@UserGroupName=" + Convert.ToString(this.Session["UserGroupName"]) + ",");
                stb.Append("@GradeLevel=" + Convert.ToString(this.Session["GradeLevel"]) + ",");
                stb.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                stb.Append("@ParentId=" + Convert.ToInt32(this.Session["parentLevelId"]).ToString() + ",");
                stb.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                stb.Append("@Gender=" + ddlGender.SelectedValue + ",");
                stb.Append("@Status=" + strStatus + ",");
                stb.Append("@EmpAutoId=0,");
                stb.Append("@SanctionType=" + SanctionType);

                // The StringBuilder itself is stored; Page_Load reads it back through
                // Convert.ToString, which returns its text. The sanction type is stored separately
                // because Page_Load restores the radios from that entry.
                this.Session["hdnReportFilters"] = string.Empty;
                this.Session["hdnReportFilters"] = stb;
                this.Session["SanctionType"] = SanctionType;

                // Copies the filter string, the parent level id and the report type into hidden
                // fields of the top parent window, then hides the parent's report modal.
                string ss = "<script language=\"javascript\">";
                ss += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(stb.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(this.Session["parentLevelId"]).ToString() + "';window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnReportType').value='" + HttpUtility.JavaScriptStringEncode(Convert.ToString(this.Session["SanctionType"])) + "';}";
                ss += "parent.$('#myModalReport').modal('hide');";
                ss += "</script>";
                Response.Write(ss);
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Restores the form from the same positional name=value string, taken here from the hidden
    /// field. Piece 10 is the swipe card, and the company id comes from a separate hidden field
    /// into the session. It then hides the menu blocks and switches the page to Save mode, hiding
    /// View and showing Save and Back.
    /// </summary>
    protected void IDTest1_Click(object senser,EventArgs e)
    {
        if (hdnReportFilters.Value != "")
        {
            string reportfilters = hdnReportFilters.Value;
            string[] strReportFilters = new string[50];
            string[] FinalFilter = new string[50];
            strReportFilters = reportfilters.Split(',');
            for (int i = 0; i < strReportFilters.Length; i++)
            {
                string[] words = new string[5];
                words = strReportFilters[i].Split('=');
                FinalFilter[i] = words[1];
            }
            txtEmployeeId.Text = FinalFilter[2].ToString();
            ddlShift.SelectedValue = FinalFilter[3].ToString();
            txtEmployeeName.Text = FinalFilter[4].ToString().Trim().Replace("''", "'");
            txtEmployeeName.Text = FinalFilter[4].ToString().Trim().Replace("%", " ");
            ddlEmpCatagory.SelectedValue = FinalFilter[6].ToString();
            ddlEmpType.SelectedValue = FinalFilter[7].ToString();
            txtSwipeCard.Text = FinalFilter[10].ToString();
            ucOrganizationLevel.Visible = false;
            Session["parentLevelId_modify"] = hdnCompanyId1.Value;
            ddlDesignation.SelectedValue = FinalFilter[12].ToString();
            ddlGender.SelectedValue = FinalFilter[13].ToString();

            string script2 = "";
            script2 += "<script language='javascript'>";
            script2 += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            script2 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            script2 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            script2 += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            script2 += "</script>";
            Page.RegisterStartupScript("Script", script2);

            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;

        }

    }

    /// <summary>
    /// Only hides the parent report modal through a startup script; nothing is saved.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string script1 = "<script language='javascript'>";
        script1 += "parent.$('#myModalReport').modal('hide');";
        script1 += "</script>";
        this.Page.RegisterStartupScript("close report window", script1);
    }

    /// <summary>
    /// Runs the query that matches the sanction type. OTCompOff goes to SelectOverTimeCompOff with
    /// the session EmpAutoID; every other type, including an empty one, goes to SelectOverTime with
    /// SanctionType and strEmpAutoId. An empty result shows an alert. CompOff data is written by
    /// ExportExcel; everything else is trimmed and handed to the shared export page.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsEmp = new DataSet();
            if (Page.IsValid)
            {
                GetFilter(0);

                if (SanctionType == "OTCompOff")
                {
                    dsEmp = rptEmp.SelectOverTimeCompOff(dtFrom, dtTo, empId, shft, employeeName, Level, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(this.Session["UserGroupName"]), Convert.ToString(this.Session["GradeLevel"]), strStatus, txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), (int)Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(this.Session["EmpAutoID"]));  
                }
                else
                {
                    dsEmp = rptEmp.SelectOverTime(dtFrom, dtTo, empId, shft, employeeName, Level, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(this.Session["UserGroupName"]), Convert.ToString(this.Session["GradeLevel"]), strStatus, txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), (int)Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, SanctionType, Convert.ToInt32(strEmpAutoId));
                 }
                // The first table is checked by name first, so a dataset without a "Table" entry
                // is treated as empty instead of throwing on Rows.
                if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                // Sets the file name stem, the sheet title and the merge width that ExportExcel
                // and subtotal read for the compensatory-off layout.
                if (SanctionType == "CompOff")
                {
                    ReportName = "Compensationreport";
                    SheeetName = "Compensation report";
                    columnCount = 11;
                }
                else
                {
                    // Internal columns are removed before the generic export. Each removal is
                    // guarded by Contains because DataColumnCollection.Remove(string) throws when
                    // the column is absent, and the two stored procedures do not return the same
                    // columns.
                    if (dsEmp.Tables[0].Columns.Contains("SPEC_NormOT1"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_NormOT1");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_NormOTHrs1"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_NormOTHrs1");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_NormOT2"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_NormOT2");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_NormOTHrs2"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_NormOTHrs2");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_OffOT1"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_OffOT1");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_OffOTHrs1"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_OffOTHrs1");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_OffOT2"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_OffOT2");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_OffOTHrs2"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_OffOTHrs2");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_HOLOT1"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_HOLOT1");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_HolOTHrs1"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_HolOTHrs1");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_HOLOT2"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_HOLOT2");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_HolOTHrs2"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_HolOTHrs2");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_NormOTMins1"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_NormOTMins1");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_NormOTMins2"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_NormOTMins2");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_OffOTMins1"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_OffOTMins1");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_OffOTMins2"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_OffOTMins2");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_HOLOTMins1"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_HOLOTMins1");

                    if (dsEmp.Tables[0].Columns.Contains("SPEC_HOLOTMins2"))
                        dsEmp.Tables[0].Columns.Remove("SPEC_HOLOTMins2");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_NormOTMins1"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_NormOTMins1");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_NormOTMins2"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_NormOTMins2");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_OffOTMins1"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_OffOTMins1");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_OffOTMins2"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_OffOTMins2");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_HolOTMins1"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_HolOTMins1");

                    if (dsEmp.Tables[0].Columns.Contains("Modified_Spec_HolOTMins2"))
                        dsEmp.Tables[0].Columns.Remove("Modified_Spec_HolOTMins2");

                    if (dsEmp.Tables[0].Columns.Contains("shift_id"))
                        dsEmp.Tables[0].Columns.Remove("shift_id");

                    if (dsEmp.Tables[0].Columns.Contains("ShiftName"))
                        dsEmp.Tables[0].Columns.Remove("ShiftName");

                    if (dsEmp.Tables[0].Columns.Contains("OtMins"))
                        dsEmp.Tables[0].Columns.Remove("OtMins");

                    if (dsEmp.Tables[0].Columns.Contains("NormOTMins"))
                        dsEmp.Tables[0].Columns.Remove("NormOTMins");

                    if (dsEmp.Tables[0].Columns.Contains("WeekOffOTMins"))
                        dsEmp.Tables[0].Columns.Remove("WeekOffOTMins");

                    if (dsEmp.Tables[0].Columns.Contains("HolidayOTMins"))
                        dsEmp.Tables[0].Columns.Remove("HolidayOTMins");

                    if (dsEmp.Tables[0].Columns.Contains("ActNormOTMins"))
                        dsEmp.Tables[0].Columns.Remove("ActNormOTMins");

                    if (dsEmp.Tables[0].Columns.Contains("ActWeekOffOTMins"))
                        dsEmp.Tables[0].Columns.Remove("ActWeekOffOTMins");

                    if (dsEmp.Tables[0].Columns.Contains("ActHolidayOTMins"))
                        dsEmp.Tables[0].Columns.Remove("ActHolidayOTMins");                    

                    if (dsEmp.Tables[0].Columns.Contains("ApprovedOTHours"))
                        dsEmp.Tables[0].Columns.Remove("ApprovedOTHours");

                    if (dsEmp.Tables[0].Columns.Contains("RejectOTHours"))
                        dsEmp.Tables[0].Columns.Remove("RejectOTHours");

                    if (dsEmp.Tables[0].Columns.Contains("SelectedRecords"))
                        dsEmp.Tables[0].Columns.Remove("SelectedRecords");

                    if (dsEmp.Tables[0].Columns.Contains("SwipeCardNo"))
                        dsEmp.Tables[0].Columns.Remove("SwipeCardNo");

                    if (dsEmp.Tables[0].Columns.Contains("ActOtMins"))
                        dsEmp.Tables[0].Columns.Remove("ActOtMins");

                    // Renaming the column changes the header the generic export page shows for
                    // worked hours.
                    if (dsEmp.Tables[0].Columns.Contains("HrsWork"))
                        dsEmp.Tables[0].Columns["HrsWork"].ColumnName = "Worked Hours";

                    if (dsEmp.Tables[0].Columns.Contains("HrsWork"))
                        dsEmp.Tables[0].Columns["HrsWork"].ColumnName = "Worked Hours";

                    ReportName = "Over Time";
                    // The trimmed dataset travels to the export page through the session, and the
                    // dates go in the query string exactly as typed in the boxes.
                    this.Session["Export_ExcelData"] = dsEmp;
                    Response.Redirect("Excel_Export.aspx?ReportName=" + ReportName + "&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text));
                    return;
                }
                ExportExcel(dsEmp);
            }
        }
        catch (Exception E1)
        {
            Message(E1.ToString());
        }
    }

    /// <summary>
    /// Writes a compensatory-off sheet: an optional company title, a date-range title, a blank row,
    /// a header row, then data rows grouped by employee, each group followed by a subtotal. The
    /// workbook is then streamed as an .xls attachment. The title merges use columnCount, and the
    /// employee grouping depends on the rows arriving ordered by Employee_Code_Id.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp)
    {
        DataTable dsHeader = new DataTable();

        string tit = "";
        string t = "";
        // The company header is looked up only when a parent level is set in the session;
        // otherwise dsHeader stays an empty table and no company title row is written.
        if (Convert.ToInt16(this.Session["parentLevelId"]) != 0)
        {
            dsHeader = rptEmp.getHeader((int)Convert.ToInt16(this.Session["parentLevelId"]));

        }
        string strTimeFormat = string.Empty;
        string tFormat = Convert.ToString(this.Session["ITimeFormat"]);
        if (tFormat == "HH:mm")
        {
            strTimeFormat = "HH:mm:ss";
        }
        else
        {
            strTimeFormat = "hh:mm:ss tt";
        }


        // Three styles: hStyle (bold, white solid fill, thin borders) for header and subtotal
        // cells, MainHStyle (bold, centered) for title rows, and IStyle (thin borders) for data
        // cells.
        hFont = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
        hStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        MainHStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        IStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();


        sheet = workbook.CreateSheet(SheeetName);
        row = sheet.CreateRow(rowIndex);

        // A boldweight of 700 gives a bold font.
        hFont.Boldweight = 700;
        hFont.Color = 25;
        hFont.FontHeightInPoints = 10;
        hStyle.SetFont(hFont);
        hStyle.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
        hStyle.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
       
        hStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        hStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        hStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        hStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        MainHStyle.SetFont(hFont);
        MainHStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

        IStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        IStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        IStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        IStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        // Company title in cell 0, merged across columns 0 to columnCount. Example: with a header,
        // row 0 is the company, row 1 the date range, row 2 blank, row 3 column headers, and data
        // starts at row 4. Without a header, each of these moves up one row.
        if (dsHeader.Rows.Count > 0)
        {
            row.CreateCell(0).SetCellValue(System.Convert.ToString(dsHeader.Rows[0][0]));
            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowIndex, rowIndex, 0, columnCount));
            row.GetCell(0).CellStyle = MainHStyle;
            rowIndex++;
            row = sheet.CreateRow(rowIndex);

        }
        // Title text reads as the sheet name followed by the from and to box values as typed.
        NPOI.SS.UserModel.ICell cell1 = row.CreateCell(0);
        cell1.SetCellValue(SheeetName + " From - " + System.Convert.ToString(txtFromDate.Text) + " - To - " + System.Convert.ToString(txtToDate.Text) + "");
        row.GetCell(0).CellStyle = MainHStyle;
        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowIndex, rowIndex, 0, columnCount));
        rowIndex++;

        // Creating an empty row and moving past it leaves a blank line between the titles and the
        // column headers.
        row = sheet.CreateRow(rowIndex);

        rowIndex++;
        row = sheet.CreateRow(rowIndex);

        // Compensatory-off layout with 12 columns, indexes 0 to 11. The header loop and the data
        // loop must use the same count, because GetCell returns null for a cell that was never
        // created.
        if (SanctionType == "CompOff")
        {
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee ID");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Gender");
            row.CreateCell(4).SetCellValue("Shift");
            row.CreateCell(5).SetCellValue("Date");
            row.CreateCell(6).SetCellValue("Worked Hours");           
            row.CreateCell(7).SetCellValue("Extra Worked Hrs");
            row.CreateCell(8).SetCellValue("Weekly Off Worked OT");
            row.CreateCell(9).SetCellValue("Holiday Worked Hrs");
            row.CreateCell(10).SetCellValue("Status");
            row.CreateCell(11).SetCellValue("Expiry Date");
           
        

            // Columns are auto-sized after each header and data row, so widths follow the longest
            // text written so far.
            for (int colIndex = 0; colIndex < 12; colIndex++)
            {
                row.GetCell(colIndex).CellStyle = hStyle;
                sheet.AutoSizeColumn(colIndex);
            }
            rowIndex++;
            string strEmpID = string.Empty;
            int SlNo = 0;
            // When the employee id changes, the previous employee's subtotal is written before the
            // new row. Example: rows for A, A, B give A (serial 1), A (columns 0 to 3 blank), A's
            // subtotal, B (serial 2), and the subtotal for B comes from the call after the loop.
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                if (strEmpID != string.Empty && strEmpID != Convert.ToString(dr["Employee_Code_Id"]))
                {
                    subtotal();
                }
                row = sheet.CreateRow(rowIndex);
                if (strEmpID == string.Empty || strEmpID != Convert.ToString(dr["Employee_Code_Id"]))
                {
                    SlNo++;
                    row.CreateCell(0).SetCellValue(System.Convert.ToDouble(SlNo));
                    row.CreateCell(1).SetCellValue(System.Convert.ToString(dr["Employee_Code_Id"]));
                    row.CreateCell(2).SetCellValue(System.Convert.ToString(dr["Employee_FirstName"]));
                    row.CreateCell(3).SetCellValue(System.Convert.ToString(dr["Gender"]));
                }
                else
                {
                    row.CreateCell(0).SetCellValue("");
                    row.CreateCell(1).SetCellValue("");
                    row.CreateCell(2).SetCellValue("");
                    row.CreateCell(3).SetCellValue("");
                }

                // The shown hour columns are copied as text; the totals come from the separate
                // minute columns below, so the two must agree at the source.
                row.CreateCell(4).SetCellValue(System.Convert.ToString(dr["ShiftName"]));
                row.CreateCell(5).SetCellValue(System.Convert.ToString(dr["Date"]));
                row.CreateCell(6).SetCellValue(System.Convert.ToString(dr["HrsWork"]));
                row.CreateCell(7).SetCellValue(System.Convert.ToString(dr["HrsOT"]));
                row.CreateCell(8).SetCellValue(System.Convert.ToString(dr["OffOT"]));
                row.CreateCell(9).SetCellValue(System.Convert.ToString(dr["HolOT"]));
                row.CreateCell(10).SetCellValue(System.Convert.ToString(dr["OverTimeStatus"]));
                row.CreateCell(11).SetCellValue(System.Convert.ToString(dr["Expiry Date"]));
                strEmpID = Convert.ToString(dr["Employee_Code_Id"]);

                // Minute columns are summed as doubles, so a DBNull value in any of them throws
                // and the export stops with a message.
                HrsOT += Convert.ToDouble(dr["NormOTMins"]);
                OffOT += Convert.ToDouble(dr["WeekOffOTMins"]);
                HolOT += Convert.ToDouble(dr["HolidayOTMins"]);
                
                for (int colIndex = 0; colIndex < 12; colIndex++)
                {
                    row.GetCell(colIndex).CellStyle = IStyle;
                    sheet.AutoSizeColumn(colIndex);
                }
                rowIndex++;
            }
        }
        else
        {
            // Overtime layout with 14 columns, indexes 0 to 13, where actual and modified values
            // sit side by side for each overtime kind.
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee ID");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Gender");
            row.CreateCell(4).SetCellValue("Shift");
            row.CreateCell(5).SetCellValue("Date");
            row.CreateCell(6).SetCellValue("Worked Hours");
            row.CreateCell(7).SetCellValue("Actual Week day OT");
            row.CreateCell(8).SetCellValue("Modified Week Day OT");
            row.CreateCell(9).SetCellValue("Actual Week Off OT");
            row.CreateCell(10).SetCellValue("Modified Week Off Day OT");
            row.CreateCell(11).SetCellValue("Actual Holiday OT");
            row.CreateCell(12).SetCellValue("Modified Holiday OT");
            row.CreateCell(13).SetCellValue("Status");

            for (int colIndex = 0; colIndex < 14; colIndex++)
            {
                row.GetCell(colIndex).CellStyle = hStyle;
                sheet.AutoSizeColumn(colIndex);
            }
            rowIndex++;
            string strEmpID = string.Empty;
            int SlNo = 0;
            // Same grouping as the compensatory-off loop, except that only the serial number is
            // blanked on repeat rows; the id, name and gender are written on every row.
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                if (strEmpID != string.Empty && strEmpID != Convert.ToString(dr["Employee_Code_Id"]))
                {
                    subtotal();
                }
                row = sheet.CreateRow(rowIndex);
                if (strEmpID == string.Empty || strEmpID != Convert.ToString(dr["Employee_Code_Id"]))
                {
                    SlNo++;
                    row.CreateCell(0).SetCellValue(System.Convert.ToDouble(SlNo));
                }
                else
                {
                    row.CreateCell(0).SetCellValue("");
                }

                row.CreateCell(1).SetCellValue(System.Convert.ToString(dr["Employee_Code_Id"]));
                row.CreateCell(2).SetCellValue(System.Convert.ToString(dr["Employee_FirstName"]));
                row.CreateCell(3).SetCellValue(System.Convert.ToString(dr["Gender"]));
                row.CreateCell(4).SetCellValue(System.Convert.ToString(dr["shiftName"]));
                row.CreateCell(5).SetCellValue(System.Convert.ToString(dr["Date"]));
                row.CreateCell(6).SetCellValue(System.Convert.ToString(dr["HrsWork"]));               
                row.CreateCell(7).SetCellValue(System.Convert.ToString(dr["ActHrsOT"]));
                row.CreateCell(8).SetCellValue(System.Convert.ToString(dr["HrsOT"]));
                row.CreateCell(9).SetCellValue(System.Convert.ToString(dr["ActOffOT"]));
                row.CreateCell(10).SetCellValue(System.Convert.ToString(dr["OffOT"]));
                row.CreateCell(11).SetCellValue(System.Convert.ToString(dr["ActHolOT"]));
                row.CreateCell(12).SetCellValue(System.Convert.ToString(dr["HolOT"]));
                row.CreateCell(13).SetCellValue(System.Convert.ToString(dr["OverTimeStatus"]));
                strEmpID = Convert.ToString(dr["Employee_Code_Id"]);

                HrsOT += Convert.ToDouble(dr["NormOTMins"]);
                OffOT += Convert.ToDouble(dr["WeekOffOTMins"]);
                HolOT += Convert.ToDouble(dr["HolidayOTMins"]);
                ActHrsOT += Convert.ToDouble(dr["ActNormOTMins"]);
                ActOffOT += Convert.ToDouble(dr["ActWeekOffOTMins"]);
                ActHolOT += Convert.ToDouble(dr["ActHolidayOTMins"]);
                // For an approved row, only the first non-zero kind is added, checked in the order
                // normal, week-off, holiday. Example: normal 0, week-off 90 and holiday 30 adds 90
                // to ApprovedOT.
                if (Convert.ToString(dr["OverTimeStatus"]) == "Approved")
                {
                    if (Convert.ToDouble(dr["NormOTMins"]) != 0) ApprovedOT += Convert.ToDouble(dr["NormOTMins"]);
                    else if (Convert.ToDouble(dr["WeekOffOTMins"]) != 0) ApprovedOT += Convert.ToDouble(dr["WeekOffOTMins"]);
                    else ApprovedOT += Convert.ToDouble(dr["HolidayOTMins"]);
                }
                
                // RejectOTHours is added as is; subtotal converts the sum with
                // TimeSpan.FromMinutes, so it is read as minutes.
                RejectOT += Convert.ToDouble(dr["RejectOTHours"]);
                for (int colIndex = 0; colIndex < 14; colIndex++)
                {
                    row.GetCell(colIndex).CellStyle = IStyle;
                    sheet.AutoSizeColumn(colIndex);
                }
                rowIndex++;
            }
        }
        // Closes the last employee group, since the loop only writes a subtotal when the id
        // changes.
        subtotal();
        // The workbook is written to memory first so the whole file goes out in one binary write
        // with a content type and attachment header.
        using (System.IO.MemoryStream exportData = new MemoryStream())
        {

            try
            {
                workbook.Write(exportData);
                // File name is the report name plus the current date in the culture's short "d"
                // format, with slashes turned into dashes so the name stays valid, then ".xls".
                string saveAsFileName = string.Format(ReportName + "-{0:d}.xls", DateTime.Now).Replace("/", "-");

                Response.ContentType = "application/vnd.ms-excel";
                Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
                Response.Clear();
                Response.BinaryWrite(exportData.ToArray());
                Response.Flush();
                // SuppressContent together with CompleteRequest stops the page's own HTML from
                // being added after the file bytes, and ends the request without aborting the
                // thread.
                Response.SuppressContent = true;
                System.Web.HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
            finally
            {
                if (exportData != null)
                    exportData.Dispose();
            }
        }
    }
    /// <summary>
    /// Writes the running totals for the employee just finished on the current rowIndex and zeroes
    /// them. Minutes become hh:mm through TimeSpan, with TotalHours truncated to an int. Example:
    /// 135 minutes gives 2 hours 15 minutes and prints "02:15", and 1500 minutes prints "25:00",
    /// because TotalHours is not limited to 24.
    /// </summary>
    protected void subtotal()
    {
        // Compensatory-off subtotal is one row: the label in column 6, the three totals in columns
        // 7 to 9 and an empty styled cell in column 10.
        if (SanctionType == "CompOff")
        {
            row = sheet.CreateRow(rowIndex);
            row.CreateCell(6).SetCellValue("Sub Total");
            row.GetCell(6).CellStyle = hStyle;
            result = TimeSpan.FromMinutes(HrsOT);
            row.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(7).CellStyle = hStyle;

            result = TimeSpan.FromMinutes(OffOT);
            row.CreateCell(8).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(8).CellStyle = hStyle;

            result = TimeSpan.FromMinutes(HolOT);
            row.CreateCell(9).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(9).CellStyle = hStyle;

            row.CreateCell(10).SetCellValue("");
            row.GetCell(10).CellStyle = hStyle;
            HrsOT = 0;
            OffOT = 0;
            HolOT = 0;
        }
        else
        {
            // Overtime subtotal is two rows. The first holds actual and modified pairs in columns
            // 7 to 12. The second holds the worked total (the sum of the three actual figures),
            // the approved total and the deducted total, each with its label in the cell before
            // it.
            row = sheet.CreateRow(rowIndex);
            row.CreateCell(6).SetCellValue("Sub Total");
            row.GetCell(6).CellStyle = hStyle;
            result = TimeSpan.FromMinutes(ActHrsOT);
            row.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(7).CellStyle = hStyle;
            result = TimeSpan.FromMinutes(HrsOT);
            row.CreateCell(8).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(8).CellStyle = hStyle;

            result = TimeSpan.FromMinutes(ActOffOT);
            row.CreateCell(9).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(9).CellStyle = hStyle;
            result = TimeSpan.FromMinutes(OffOT);
            row.CreateCell(10).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(10).CellStyle = hStyle;

            result = TimeSpan.FromMinutes(ActHolOT);
            row.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(11).CellStyle = hStyle;
            result = TimeSpan.FromMinutes(HolOT);
            row.CreateCell(12).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(12).CellStyle = hStyle;

            row.CreateCell(13).SetCellValue("");
            row.GetCell(13).CellStyle = hStyle;
            rowIndex++;
            row = sheet.CreateRow(rowIndex);
            row.CreateCell(6).SetCellValue("Total OT Hours - Worked : ");
            row.GetCell(6).CellStyle = hStyle;
            sheet.AutoSizeColumn(6);
            result = TimeSpan.FromMinutes(ActHrsOT + ActOffOT + ActHolOT);
            row.CreateCell(7).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(7).CellStyle = hStyle;
            row.CreateCell(8).SetCellValue("Total Approved OT Hours : ");
            row.GetCell(8).CellStyle = hStyle;
            sheet.AutoSizeColumn(8);
            result = TimeSpan.FromMinutes(ApprovedOT);
            row.CreateCell(9).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(9).CellStyle = hStyle;
            row.CreateCell(10).SetCellValue("Total OT Hrs - Deducted : ");
            row.GetCell(10).CellStyle = hStyle;
            sheet.AutoSizeColumn(10);
            result = TimeSpan.FromMinutes(RejectOT);
            row.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes));
            row.GetCell(11).CellStyle = hStyle;
            row.CreateCell(12).SetCellValue("");
            row.GetCell(12).CellStyle = hStyle;
            row.CreateCell(13).SetCellValue("");
            row.GetCell(13).CellStyle = hStyle;

            // All eight totals are reset here, so figures from one employee never carry into the
            // next group.
            HrsOT = 0;
            OffOT = 0;
            HolOT = 0;
            ActHrsOT = 0;
            ActOffOT = 0;
            ActHolOT = 0;
            ApprovedOT = 0;
            RejectOT = 0;
        }
        // Moves past the last row written so the next data row starts on a fresh line.
        rowIndex++;
    }

    /// <summary>
    /// Copies the form state into the shared fields the actions read. val 0 keeps commas, for
    /// viewing and exporting; val 1 turns commas in the level list, name and id into '~' for the
    /// saved filter string. It relies on strFromdate and strTodate having been set in Page_Load.
    /// </summary>
    protected void GetFilter(int val)
    {
        // Without a ReportsBasedOn session value, strEmpAutoId keeps whatever it already holds,
        // which is "0" on a fresh page instance.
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
        // Int16 parse of the shift value, so a non-numeric selected value throws here, before any
        // query runs.
        shft = Convert.ToInt16(ddlShift.SelectedValue);
        // An empty box leaves dtFrom or dtTo at their previous value, which is the empty string on
        // a new request.
        if (txtFromDate.Text != "")
        {
            dtFrom = strFromdate;
        }
        if (txtToDate.Text != "")
        {
            dtTo = strTodate;
        }
        // Maps the status list to the fixed names the queries expect; any value not listed becomes
        // "All".
        if (ddlOTStatus.SelectedValue == "Approved")
        {
            strStatus = "Approved";
        }
        else if (ddlOTStatus.SelectedValue == "Forwarded")
        {
            strStatus = "Forwarded";
        }
        else if (ddlOTStatus.SelectedValue == "Pending")
        {
            strStatus = "Pending";
        }
        else if (ddlOTStatus.SelectedValue == "Rejected")
        {
            strStatus = "Rejected";
        }
        else
        {
            strStatus = "All";
        }
        // Individual users are limited to their own employee code from the session, with no level
        // list and no name filter.
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            Level = string.Empty;
            empId = System.Convert.ToString(this.Session["EmployeeCodeId"]);
        }
        else
        {

            empName = txtEmployeeName.Text.ToString();
            empId = txtEmployeeId.Text.Trim().ToString();
            // Single quotes are doubled in the name sent to the queries. empName keeps the raw
            // text.
            employeeName = txtEmployeeName.Text.Replace("'", "''");
            Level = rptcommon.getNodes((int)Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToString(this.Session["LevelRights"]));
            // Example for val 1: an id text of "E1,E2" becomes "E1~E2". Page_Load turns '~' back
            // into ',' when it restores the name and id boxes.
            if (val == 1)
            {
                if (Level.Contains(","))
                {
                    Level = Level.Replace(",", "~");
                }

                if (employeeName.Contains(","))
                {
                    employeeName = employeeName.Replace(",", "~");
                }

                if (empId.Contains(","))
                {
                    empId = empId.Replace(",", "~");
                }
            }
        }
        // The first checked radio wins. With none checked, SanctionType keeps its previous value,
        // the empty string on a new request, which sends the export down the SelectOverTime path.
        if (rbtnCompoff.Checked)
        {
            SanctionType = "CompOff";
        }
        else if (rbtnOverTime.Checked)
        {
            SanctionType = "OverTime";
        }
        else if (rbtnOTCompOff.Checked)
        {
            SanctionType = "OTCompOff";
        }
    }
        
}
