/*
 * Drives a leave-application report page: it collects filters for employee, category, type,
 * designation, gender, leave type, leave status, dates and year, then hands them to a report
 * viewer, saves them as a filter string, or exports them to an .xls workbook. Page_PreInit picks
 * the popup master page when a Source query value is present. Page_Load binds the lists and
 * restores filters from an email schedule or a saved session string, then recomputes strFromdate
 * and strTodate on every request. The validators and click handlers read those fields later in the
 * same request. btnSave_Click writes the comma-separated "@name=value" string that Page_Load and
 * IDTest1_Click parse by position, and btn_Export_Click fetches rows through GetReports and passes
 * them to ExportExcel.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Data.SqlClient;

using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System.Text;

public partial class Reports_TA_UI_Report_LeaveApplication : Base.BasePage
{
    /// <summary>
    /// Answers two questions per request: which view rights the user group has (UserRights) and
    /// whether the user is an individual user (Page_Load).
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights row read by UserRights; only row 0 of table 0 is consulted.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Data source for scheduled email filters, the detailed and summary leave queries, and the
    /// company header row used in the export.
    /// </summary>
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    LeaveEventData objLeaveEventData = new LeaveEventData();
    cls_Common objCommon = new cls_Common();

    /// <summary>
    /// Read only in Page_Load's postback block, where its true branch hides or shows trTime
    /// together with trLeaveType.
    /// </summary>
    bool intdata = true;
    EmployeeEventData objEmployee = new EmployeeEventData();
    YearSettingsEventData objYearSettingsEventData = new YearSettingsEventData();
    /// <summary>
    /// Filled by LoadLeaveType and bound straight to ddlLeaveType.
    /// </summary>
    DataSet ds_LeaveType = new DataSet();

    /// <summary>
    /// Set to "Summary" or "Details" inside each click handler. Page fields are rebuilt on every
    /// request, so the value only lives for the handler that set it.
    /// </summary>
    String strReportType = string.Empty;
    /// <summary>
    /// Date range sent by btn_View_Click; it stays empty when no source supplies a value.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";

    /// <summary>
    /// Built in Page_Load from the session language before LoadStrings, LoadLeaveType or any
    /// handler calls rm.GetString. Code that runs earlier in the page lifecycle would find it null.
    /// </summary>
    private ResourceManager rm;
    /// <summary>
    /// strFromdate and strTodate hold the text-box dates after objCommon.DateConvertion with the
    /// session MDateFormat. Page_Load refreshes them, and ValidateFromDate, ValidateToDate and
    /// CompareDate refresh them again.
    /// </summary>
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    private string strInTime;
    private string strOutTime;
    private CultureInfo ci;
    /// <summary>
    /// Result of objCheckUser.CheckIndividualUser. A value of 1 or more limits every action to the
    /// employee code held in Session["EmployeeCodeId"] and hides the employee filters.
    /// </summary>
    private int intIndividualUser;
    /// <summary>
    /// Passed as the Normal query value by btn_View_Click; it prints as "True" or "False".
    /// </summary>
    private bool blnNormal;

    #region Events ...............

    /// <summary>
    /// Runs setup in a fixed order: base load, resources and captions, client alert script, rights,
    /// list binding and filter restore on the first request only, then the per-request visibility
    /// rules and date refresh.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, so anything it sets up is ready before this page reads
        // the session.
        base.Page_Load(sender, e);
        // Page check and menu setup happen only on the first request, not on postbacks.
        if (!Page.IsPostBack)
        {
            CheckPages(0);
            objCommon.menu("LeaveReports", "35");
        }
        // The session language string is used as the resource base name, so each language maps to
        // its own resource set inside App_GlobalResources.
        String strPreSelLang = Convert.ToString(Session["Session_ActiveLanguage"]);

        rm = new ResourceManager(strPreSelLang, Assembly.Load("App_GlobalResources"));
        // The current thread culture selects the satellite strings; every GetString call in this
        // class passes this ci.
        ci = Thread.CurrentThread.CurrentCulture;


        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        // Passes localized alert texts into the client functions MaxLengthh, SetAlertMessages and
        // SetAlertCheckDate, so client-side checks show messages in the session language.
        string strScript = "";
        strScript += "<script language='javascript'>";
        strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript = strScript + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";

        strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        strScript += "EnableDateFormat();";
        strScript = strScript + "</script>";
        // The key "SetAlertMessages" registers this block once per response.
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        // Runs before any binding. When the group has no rights row, it redirects away before the
        // lists are filled.
        UserRights();
        if (!IsPostBack)
        {
            // The lists are bound before the restore code below sets their SelectedValue, so those
            // assignments refer to items that already exist.
            BindingEmployeeCategoryandType();
            FillDesignation();
            LoadLeaveType();
            BindFinancialYear();


            // Any Source value runs this block, but only "Email" switches the page to save mode:
            // the Save row shows and the time and view rows hide.
            if (Request.QueryString["Source"] != null)
            {

                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    trTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    IDTest1.Visible = false;
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet dsEmailFilter = new DataSet();

                        // The schedule id is taken from the query string as an int. Table 0 row 0
                        // carries the filter columns, and table 1 row 0 carries ReportType.
                        dsEmailFilter = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if (dsEmailFilter.Tables.Count > 0 && dsEmailFilter.Tables[0].Rows.Count > 0)
                        {
                            Session["parentLevelId_modify"] = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["ParentId"]);
                            txtEmployeeId.Text = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["empId"]);
                            txtEmployeeName.Text = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["EmployeeName"]);
                            ddlDesignation.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["DesignationID"]);
                            ddlGender.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["Gender"]);
                            ddlEmpCatagory.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlEmpType.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["EmployeeType"]);
                            ddlLeaveStatus.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["LeaveStatus"]);
                            Session["EMailParentId"] = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["ParentID"]);

                            // ReportType "1" means summary. This matches the "1" that
                            // btnSave_Click stores for the summary layout, and the summary layout
                            // hides the leave type row.
                            if (Convert.ToString(dsEmailFilter.Tables[1].Rows[0]["ReportType"]) == "1")
                            {
                                rbtnSummary.Checked = true;
                                trLeaveType.Style.Add("display", "none");
                            }
                            else
                            {
                                rbtnDetails.Checked = true;
                                trLeaveType.Style.Add("display", "");
                            }
                        }
                    }
                }
                else
                {
                    intdata = true;
                }
            }
            else
            {
                // A normal (non-popup) request shows the time and view rows and hides the Save
                // row.
                trTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
                IDTest1.Visible = false;
            }
            // With a ScheduleId the filters are restored on the client by GethiddenValue rather
            // than by the session parsing below.
            if (Request.QueryString["ScheduleId"] != null)
            {
                String filterValue = hdnReportFilters.Value;

                strScript = "";
                strScript += "<script language='javascript' type='text/javascript'>";
                strScript += "GethiddenValue();";
                strScript += " </script>";
                this.RegisterStartupScript("setScript", strScript);
                IDTest1.Visible = false;
            }
            else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
            {
                // Parses the string saved by btnSave_Click. Splitting on ',' gives segments such
                // as "@empId=E1~E2", and the part after '=' goes into bias_query at the same
                // index.
                string filterValue = Convert.ToString(Session["hdnReportFilters"]);
                String[] strType = new string[50];
                String[] bias_query = new string[50];

                String Word = filterValue;
                strType = Word.Split(',');

                // For the details layout the positions are: 0 fromDat, 1 ToDat, 2 empId, 3 shift,
                // 4 EmployeeName, 5 LevelID, 6 category, 7 type, 8 user group, 9 grade, 10 swipe
                // card, 11 ParentId, 12 designation, 13 gender, 14 leave type, 15 status, 16
                // EmpAutoId.
                for (int i = 0; i < strType.Length; i++)
                {
                    string[] strFilter = new string[5];
                    strFilter = strType[i].Split('=');
                    bias_query[i] = strFilter[1];
                }
                // The summary string has no @LevelID segment, so every field after EmployeeName
                // sits one index lower than in the details branch, for example category at 5
                // instead of 6 and ParentId at 10 instead of 11.
                if ((Convert.ToString(Session["ReportType"])) == "1")
                {
                    rbtnSummary.Checked = true;
                    trLeaveType.Style.Add("display", "none");

                    // btnSave_Click turned commas inside values into '~' so the split above keeps
                    // positions aligned. Here they are turned back, so "E1~E2" shows as "E1,E2".
                    txtEmployeeName.Text = bias_query[4].ToString().Replace("~", ",");
                    txtEmployeeId.Text = bias_query[2].ToString().Replace("~", ",");
                    ddlEmpCatagory.SelectedValue = Convert.ToString(bias_query[5]);
                    ddlEmpType.SelectedValue = Convert.ToString(bias_query[6]);
                    ddlDesignation.SelectedValue = Convert.ToString(bias_query[11]);
                    ddlGender.SelectedValue = Convert.ToString(bias_query[12]);
                    ddlLeaveType.SelectedValue = Convert.ToString(bias_query[13]);
                    ddlLeaveStatus.SelectedValue = Convert.ToString(bias_query[14]);
                    Session["EMailParentId"] = Convert.ToString(bias_query[10]);
                }
                else
                {
                    rbtnDetails.Checked = true;
                    trLeaveType.Style.Add("display", "");
                    txtEmployeeName.Text = bias_query[4].ToString().Replace("~", ",");
                    txtEmployeeId.Text = bias_query[2].ToString().Replace("~", ",");
                    ddlEmpCatagory.SelectedValue = Convert.ToString(bias_query[6]);
                    ddlEmpType.SelectedValue = Convert.ToString(bias_query[7]);

                    ddlDesignation.SelectedValue = Convert.ToString(bias_query[12]);
                    ddlGender.SelectedValue = Convert.ToString(bias_query[13]);
                    ddlLeaveType.SelectedValue = Convert.ToString(bias_query[14]);
                    ddlLeaveStatus.SelectedValue = Convert.ToString(bias_query[15]);
                    Session["EMailParentId"] = Convert.ToString(bias_query[11]);
                }
            }
            // Hands the session IDateFormat to the client through a hidden field for the date
            // scripts.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // Sets each designation item's title to its text just before rendering. The handler is
            // attached only on the first request.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);

            // The default range runs from the current month's start date, as returned by
            // objCommon, through today. Both are formatted with the session MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());

            // Resets Session["parentLevelId"] on the first request. Later reads in this page's
            // handlers therefore see only a value stored after this load, and Convert.ToInt16 of
            // that null gives 0.
            if ((Session["parentLevelId"] != null) || (Convert.ToInt16(Session["parentLevelId"]) != 0))
            {
                Session["parentLevelId"] = null;
            }

        }
        else
        {
            // Postbacks repeat the Source-based visibility of the time, view and save rows.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    trTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                }

            }
            else
            {
                trTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }
        }
        // Rows hidden with an inline display style stay in the markup. The choice follows the
        // summary/details radio buttons on every postback: summary hides the leave type row,
        // details shows it.
        if (IsPostBack)
        {
            if (rbtnSummary.Checked == true)
            {
                if (intdata == true)
                {
                    trTime.Style.Add("display", "none");
                    trLeaveType.Style.Add("display", "none");
                }
                else
                {
                    trLeaveType.Style.Add("display", "none");
                }
            }
            else
            {
                if (intdata == true)
                {
                    trTime.Style.Add("display", "");
                    trLeaveType.Style.Add("display", "");
                }
                else
                {
                    trLeaveType.Style.Add("display", "");
                }
            }
        }
        // Checked on every request, because the click handlers rely on intIndividualUser to pick
        // the employee code source.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        // Individual users get no employee search, details block or swipe-card input. Their own
        // code is used instead.
        if (intIndividualUser >= 1)
        {
            PlaceHolderLeaveApplication.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

        // Refreshed here because Page_Load runs before the button click events. The handlers then
        // use the converted dates of the current post.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // When the license check returns 0, the status caption and dropdown are hidden only with
        // CSS. ddlLeaveStatus still posts its default selection.
        int _res = 0;
        _res = objCommon.CheckPageExistsInLicense(248);
        if (_res == 0)
        {
            lblStatus.Style.Add("display", "none");
            ddlLeaveStatus.Style.Add("display", "none");
        }
        // The popup master page hides the content header.
        if (this.Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }

    }

    /// <summary>
    /// The master page can only be switched this early in the lifecycle. Any Source query value
    /// selects the popup master.
    /// </summary>
    protected void Page_PreInit(Object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    #endregion

    #region Functions .....................

    /// <summary>
    /// Binds TitleName/TitleId pairs. A null DataSet changes nothing; an empty table skips binding
    /// and keeps the existing items.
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

            // Copies each item's text into its title attribute so long names show in full on
            // hover.
            foreach (ListItem liDesignation in ddlDesignation.Items)
                liDesignation.Attributes.Add("title", liDesignation.Text);
        }
    }

    /// <summary>
    /// Binds the category and type lists the same way. btn_View_Click and btn_Export_Click convert
    /// their selected values to integers, so the values must be numeric.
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

            foreach (ListItem liEmpCat in ddlEmpCatagory.Items)
                liEmpCat.Attributes.Add("title", liEmpCat.Text);
        }

        // The type list is bound separately. A null or empty result leaves the category binding
        // above untouched.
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

            foreach (ListItem liEmpType in ddlEmpType.Items)
                liEmpType.Attributes.Add("title", liEmpType.Text);
        }
    }

    /// <summary>
    /// Builds the leave type list: bound types, an "All" item at the top, then four fixed entries.
    /// The chosen value goes unchanged to the viewer URL, the saved filter and the export query.
    /// </summary>
    public void LoadLeaveType()
    {
        string strSearch = string.Empty;

        // An empty search string is passed to the lookup. The code below assumes table 0 exists.
        this.ds_LeaveType = objLeaveEventData.SelectLeaveTypeDetails(strSearch);
        if (ds_LeaveType.Tables[0].Rows.Count > 0)
        {
            ddlLeaveType.DataSource = ds_LeaveType;
            ddlLeaveType.DataTextField = "LeaveType";
            ddlLeaveType.DataValueField = "LeaveType_Id";
            ddlLeaveType.DataBind();

            ListItem listItem = new ListItem();
            listItem.Value = "All";
            listItem.Text = rm.GetString("ExportData_All", ci);
            ddlLeaveType.Items.Insert(0, listItem);

            // Example: 3 bound types plus the inserted "All" make 4 items, so intLeaveCount + 1 =
            // 4 is the end of the list. Restricted Holiday, Comp Off, ESI and LOP then land at 4
            // to 7, in that order.
            var intLeaveCount = ds_LeaveType.Tables[0].Rows.Count;

            ListItem listItem2 = new ListItem();
            listItem2.Value = "Restricted Holiday";
            listItem2.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
            ddlLeaveType.Items.Insert(intLeaveCount + 1, listItem2);

            ListItem listItem3 = new ListItem();
            listItem3.Value = "Comp Off";
            listItem3.Text = rm.GetString("Caption_CompOff", ci);
            ddlLeaveType.Items.Insert(intLeaveCount + 2, listItem3);

            ListItem listItem4 = new ListItem();
            listItem4.Value = "ESI";
            listItem4.Text = rm.GetString("Caption_ESI", ci);
            ddlLeaveType.Items.Insert(intLeaveCount + 3, listItem4);

            ListItem listItem5 = new ListItem();
            listItem5.Value = "LOP";
            listItem5.Text = rm.GetString("lbl_LOP", ci);
            ddlLeaveType.Items.Insert(intLeaveCount + 4, listItem5);

            foreach (ListItem liLeaveType in ddlLeaveType.Items)
                liLeaveType.Attributes.Add("title", liLeaveType.Text);
        }
        else
        {
            // With no types, the list starts empty after the bind, so the same five entries are
            // inserted at fixed positions 0 to 4.
            ddlLeaveType.DataSource = ds_LeaveType;
            ddlLeaveType.DataBind();

            ListItem listItem = new ListItem();
            listItem.Value = "All";
            listItem.Text = rm.GetString("ExportData_All", ci);
            ddlLeaveType.Items.Insert(0, listItem);

            ListItem listItem2 = new ListItem();
            listItem2.Value = "Restricted Holiday";
            listItem2.Text = rm.GetString("Holiday_RestrictedHoliday", ci);
            ddlLeaveType.Items.Insert(1, listItem2);

            ListItem listItem3 = new ListItem();
            listItem3.Value = "Comp Off";
            listItem3.Text = rm.GetString("Caption_CompOff", ci);
            ddlLeaveType.Items.Insert(2, listItem3);

            ListItem listItem4 = new ListItem();
            listItem4.Value = "ESI";
            listItem4.Text = rm.GetString("Caption_ESI", ci);
            ddlLeaveType.Items.Insert(3, listItem4);

            ListItem listItem5 = new ListItem();
            listItem5.Value = "LOP";
            listItem5.Text = rm.GetString("lbl_LOP", ci);
            ddlLeaveType.Items.Insert(4, listItem5);

        }
    }

    /// <summary>
    /// Server validator for the from date. It fails when the converted date is after today.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            // Example: today as the from date gives t.Days = 0 and passes; tomorrow gives 1 and
            // fails with a localized alert.
            DateTime a = Convert.ToDateTime(DateTime.Today.Date);

            DateTime b = DateTime.Parse(strFromdate);

            TimeSpan t = b.Subtract(a);

            int strDisplay = t.Days;

            // Zero or a negative day count means today or earlier.
            if (strDisplay <= 0)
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
    /// Server validator for the to date. It refreshes strTodate with the session format and
    /// measures it against today.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {

        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime a = Convert.ToDateTime(DateTime.Today.Date);
            DateTime b = DateTime.Parse(strTodate);
            TimeSpan t = b.Subtract(a);
            int strDisplay = t.Days;
            if (strDisplay <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = true;
            }
        }
        catch
        {

        }


    }

    /// <summary>
    /// Server validator that the to date is not before the from date. Both texts are converted with
    /// the session format first.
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


            DateTime a = DateTime.Parse(strTodate);
            DateTime b = DateTime.Parse(strFromdate);
            // Example: from the 10th to the 9th gives t.Days = -1 and fails; the same day gives 0
            // and passes.
            TimeSpan t = a.Subtract(b);
            int strDisplay = t.Days;
            if (strDisplay >= 0)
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
    /// Binds all year settings, then puts an "All" item with value "0" at the top. The export
    /// passes that value to the summary query as an int.
    /// </summary>
    private void BindFinancialYear()
    {
        DataSet ds = new DataSet();

        ds = (objYearSettingsEventData.GetAllYearSettings());

        ddlYear.DataSource = ds;
        ddlYear.DataValueField = "YearSettings_Id";
        ddlYear.DataTextField = "YearSetting";
        ddlYear.DataBind();

        ListItem listItem = new ListItem();
        listItem.Value = "0";
        listItem.Text = "All";
        ddlYear.Items.Insert(0, listItem);

        foreach (ListItem li in ddlYear.Items)
            li.Attributes.Add("title", li.Text);
    }

    /// <summary>
    /// Writes localized captions. Several lines write Items[0] to Items[4] of dropdowns directly.
    /// On the first request this runs before the Bind methods, so those items must already come
    /// from the page markup.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblYear.Text = rm.GetString("PayrollProcess_Year", ci);

        lblFilter.Text = rm.GetString("lblFilter", ci);
        // The leading non-breaking spaces put a gap between each button's icon area and its text.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);

        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);


        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);

        lblTo.Text = rm.GetString("email_ToDate", ci);

        lblLeaveType.Text = rm.GetString("lbl_leavetype", ci);
        lblStatus.Text = rm.GetString("email_Status", ci);
        lblLeaveReport.Text = rm.GetString("Reports_Leave_LeaveReport", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        // The status captions are written by position: All, Approved, Forwarded, Pending, Reject.
        // The markup items must keep that order.
        ddlLeaveStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlLeaveStatus.Items[1].Text = rm.GetString("btn_Approved", ci);
        ddlLeaveStatus.Items[2].Text = rm.GetString("btn_Forwarded", ci);
        ddlLeaveStatus.Items[3].Text = rm.GetString("btn_Pending", ci);
        ddlLeaveStatus.Items[4].Text = rm.GetString("btn_Reject", ci);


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

        lblReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        rbtnSummary.Text = rm.GetString("EmployeeInOutSummary", ci);
        rbtnDetails.Text = rm.GetString("EmployeeInOutDetails", ci);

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

    /// <summary>
    /// Reads view rights for the session user group. No rights row sends the user to the reports
    /// landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(35, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A DBNull right shows the View button. A value of 1 also shows it, and any other
            // value hides both View and Export.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value)
            {
                if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
                btn_View.Visible = true;
            }
        }
        else
        {
            // Response.Redirect ends the current response here, so nothing after UserRights in
            // Page_Load runs for such users.
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }

    #endregion

    #region Control Events .................

    /// <summary>
    /// PreRender handler added in Page_Load. It sets each designation item's title just before the
    /// page renders.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
            li.Attributes.Add("title", li.Text);
    }

    #endregion

    #region Link Button Event ................

    /// <summary>
    /// Opens the report viewer in a new browser window, with every filter passed in the query
    /// string. Nothing is fetched here.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                // The summary layout takes its range from the first year setting row and ignores
                // the text boxes. With no row, dtFrom and dtTo stay empty.
                if (rbtnSummary.Checked == true)
                {
                    cls_Common cmn = new cls_Common();

                    DataSet ds = new DataSet();
                    strReportType = "Summary";
                    ds = cmn.GetYearsettingForLeaveReport();
                    if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                    {
                        dtFrom = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingFromDate"]);
                        dtTo = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingToDate"]);
                    }
                }
                else
                {
                    // The details layout uses the dates converted in Page_Load. An empty text box
                    // leaves that end of the range empty.
                    if (txtFromDate.Text != "")
                    {
                        dtFrom = strFromdate;
                    }
                    if (txtToDate.Text != "")
                    {
                        dtTo = strTodate;
                    }
                    strReportType = "Details";
                }


                int shft = 0;

                String EmpName = string.Empty;
                string EmpCode = string.Empty;
                string Level = string.Empty;

                // Individual users send only their own employee code, with no name, shift or
                // level.
                if (intIndividualUser >= 1)
                {
                    EmpName = string.Empty;
                    shft = 0;
                    Level = string.Empty;
                    EmpCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string EmployeeName = txtEmployeeName.Text.ToString();
                    EmpCode = txtEmployeeId.Text.Trim().ToString();
                    // Single quotes in the name are doubled before URL encoding, so "O'Neil" is
                    // sent as "O''Neil".
                    EmpName = txtEmployeeName.Text.Replace("'", "''");

                    // The level list comes from rptcommon.getNodes for the session parentLevelId
                    // and LevelRights.
                    Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                }

                if (rbtNormalReport.Checked == true)
                {
                    blnNormal = true;
                }
                else
                {
                    blnNormal = false;
                }


                // Response.Write output goes ahead of the page markup. The doctype and the IE=edge
                // meta tag are written first so they lead the document that carries the
                // window.open script.
                string strScript = "";
                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                strScript += "<script language='javascript'>";
                // String values are URL-encoded, and numeric filters are converted with
                // Convert.ToInt32 or Convert.ToInt16. A non-numeric selection throws, and the
                // catch below shows the exception text as an alert.
                strScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=Leave&dtFrom=" + HttpUtility.UrlEncode(dtFrom) +
                    "&dtTo=" + HttpUtility.UrlEncode(dtTo) +
                    "&empid=" + HttpUtility.UrlEncode(EmpCode) +
                    "&shft=" + shft +
                    "&EmpName=" + HttpUtility.UrlEncode(EmpName) +
                    "&Level=" + HttpUtility.UrlEncode(Level) +
                    "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) +
                    "&YrSettingID=" + Convert.ToInt32(ddlYear.SelectedValue) +
                    "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) +
                    "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() +
                    "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) +
                    "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) +
                    "&Normal=" + blnNormal +
                    "&LeaveType=" + HttpUtility.UrlEncode(ddlLeaveType.SelectedValue) +
                    "&Status=" + HttpUtility.UrlEncode(ddlLeaveStatus.SelectedValue) +
                    "&SwipeCard=" + HttpUtility.UrlEncode(txtSwipeCard.Text.ToString().Trim().Replace("'", "''")) +
                    "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) +
                    "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) +
                    "&LeaveReportType=" + strReportType +
                    "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                strScript += "</script>";
                Response.Write(strScript);
            }
        }
        catch (Exception ex)
        {
            // Shows the full exception text through Message.
            Message(ex.ToString());
        }


    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                String EmpName = string.Empty;
                string EmpCode = string.Empty;
                string level_id = string.Empty;

                // Individual users store only their own code. Otherwise the level, name and code
                // come from the page, and any commas inside them become '~'.
                if (intIndividualUser >= 1)
                {
                    EmpName = string.Empty;
                    level_id = string.Empty;
                    EmpCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string strEmployeeName = txtEmployeeName.Text.ToString();
                    EmpCode = txtEmployeeId.Text.Trim().ToString();
                    EmpName = txtEmployeeName.Text.Replace("'", "''");
                    level_id = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    // The '~' replacement keeps each value in one segment when the string is split
                    // on ',' later. "E1,E2" becomes "E1~E2".
                    if (level_id.Contains(","))
                    {
                        level_id = level_id.Replace(",", "~");
                    }
                    if (EmpName.Contains(","))
                    {
                        EmpName = EmpName.Replace(",", "~");
                    }
                    if (EmpCode.Contains(","))
                    {
                        EmpCode = EmpCode.Replace(",", "~");
                    }

                }

                StringBuilder strions = new StringBuilder();
                string _strReportType = "";
                // The details layout includes "@LevelID=0", while the summary layout omits it.
                // That one-segment shift is why Page_Load reads different indices for the two
                // layouts.
                if (rbtnDetails.Checked == true)
                {
                    // The date segments carry the literal texts Duration_From and Duration_To
                    // rather than the dates typed on the page.
                    strions.Append("@fromDat= Duration_From ,");
                    strions.Append("@ToDat= Duration_To ,");
                    strions.Append("@empId=" + EmpCode + ",");
                    strions.Append("@shift= 0" + ",");
                    strions.Append("@EmployeeName=" + EmpName + ",");
                    strions.Append("@LevelID=0,");
                    strions.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                    strions.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                    strions.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    strions.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    strions.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                    strions.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
                    strions.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                    strions.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    strions.Append("@LeaveType=" + ddlLeaveType.SelectedValue + ",");
                    strions.Append("@LeaveStatus=" + ddlLeaveStatus.SelectedValue + ",");
                    strions.Append("@EmpAutoId=0");
                    // The report type code stored here is "0" for details and "1" for summary.
                    // Page_Load tests for "1".
                    _strReportType = "0";
                }
                else
                {
                    strions.Append("@fromDat= Duration_From ,");
                    strions.Append("@ToDat= Duration_To ,");
                    strions.Append("@empId=" + EmpCode + ",");
                    strions.Append("@shift= 0" + ",");
                    strions.Append("@EmployeeName=" + EmpName + ",");
                    strions.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                    strions.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                    strions.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    strions.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    strions.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                    strions.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + ",");
                    strions.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                    strions.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    strions.Append("@LeaveType=" + ddlLeaveType.SelectedValue + ",");
                    strions.Append("@LeaveStatus=" + ddlLeaveStatus.SelectedValue + ",");
                    strions.Append("@EmpAutoId=0");
                    _strReportType = "1";
                }



                Session["ReportType"] = _strReportType;
                Session["hdnReportFilters"] = string.Empty;
                // The StringBuilder itself is stored. Page_Load reads it back through
                // Convert.ToString, which returns the built text.
                Session["hdnReportFilters"] = strions;

                string strScript = "<script language=\"javascript\">";
                // Writes the JavaScript-encoded filter string, the company id and the report type
                // into hidden inputs of the top window, using their generated client ids.
                strScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(strions.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnReportType').value='" + _strReportType + "'}";
                // Hides the parent page's modal that hosts this page.
                strScript += "parent.$('#myModalReport').modal('hide');";
                strScript += "</script>";
                Response.Write(strScript);
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Restores filters from the hdnReportFilters hidden field and switches the page into edit
    /// mode: Save and Back show, View hides.
    /// </summary>
    protected void IDTest1_Click(object senser, EventArgs e)
    {
        // The same split as in Page_Load, with details-layout positions: 2 empId, 4 name, 6
        // category, 7 type, 10 swipe card, 12 designation, 13 gender.
        if (hdnReportFilters.Value != "")
        {
            String filterValue = hdnReportFilters.Value;
            String[] strType = new string[50];
            String[] bias_query = new string[50];

            String Word = filterValue;
            strType = Word.Split(',');

            for (int i = 0; i < strType.Length; i++)
            {
                string[] strFilter = new string[5];
                strFilter = strType[i].Split('=');
                bias_query[i] = strFilter[1];
            }
            txtEmployeeId.Text = bias_query[2].ToString();
            txtEmployeeName.Text = bias_query[4].ToString().Trim().Replace("''", "'");

            // Any '%' in the saved name is shown as a space.
            txtEmployeeName.Text = bias_query[4].ToString().Trim().Replace("%", " ");
            ddlEmpCatagory.SelectedValue = bias_query[6].ToString();
            ddlEmpType.SelectedValue = bias_query[7].ToString();
            txtSwipeCard.Text = bias_query[10].ToString();
            // The organization level control is hidden. The company id from hdnCompanyId1 is kept
            // in Session["parentLevelId_modify"] instead.
            ucOrganizationLevel.Visible = false;
            Session["parentLevelId_modify"] = hdnCompanyId1.Value;

            ddlDesignation.SelectedValue = bias_query[12].ToString();
            ddlGender.SelectedValue = bias_query[13].ToString();

            string strScript = "";
            strScript += "<script language='javascript'>";
            // Hides the main menu blocks on the client by their generated element ids.
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            strScript += "</script>";
            Page.RegisterStartupScript("Script", strScript);

            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }
    }

    /// <summary>
    /// Closes the parent page's report modal without saving anything.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strcloseScript = "<script language='javascript'>";
        strcloseScript += "parent.$('#myModalReport').modal('hide');";
        strcloseScript += "</script>";
        this.Page.RegisterStartupScript("close report window", strcloseScript);
    }

    /// <summary>
    /// Runs the leave query on the server and streams an .xls file. When no row is found, it shows
    /// an alert instead.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            DataSet dsLeave = new DataSet();

            if (Page.IsValid)
            {
                if (Session["ReportsBasedOn"] != null && Convert.ToString(Session["ReportsBasedOn"]) != "False")
                {
                    string strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
                }

                string dtFromDate = "";
                string dtToDate = "";

                // The summary layout reads the range from year setting row 0 directly. An empty
                // result throws, and the catch below reports it.
                if (rbtnSummary.Checked == true)
                {
                    cls_Common cmn = new cls_Common();

                    DataSet ds = new DataSet();
                    strReportType = "Summary";
                    ds = cmn.GetYearsettingForLeaveReport();
                    dtFromDate = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingFromDate"]);
                    dtToDate = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingToDate"]);
                }
                else
                {
                    if (txtFromDate.Text != "")
                    {
                        dtFromDate = strFromdate;
                    }
                    if (txtToDate.Text != "")
                    {
                        dtToDate = strTodate;
                    }
                    strReportType = "Details";
                }




                int shift = 0;
                string EmpCode = "";
                string EmpName = string.Empty;
                string Level = string.Empty;
                blnNormal = true;

                // Employee and level filters are chosen as in btn_View_Click.
                if (intIndividualUser >= 1)
                {
                    EmpName = string.Empty;
                    Level = string.Empty;
                    EmpCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    Convert.ToString(txtEmployeeName.Text);
                    EmpCode = Convert.ToString(txtEmployeeId.Text).Trim();
                    EmpName = txtEmployeeName.Text.Replace("'", "''");
                    Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                }

                // Details use SelectLeave with the level list. Summary uses SelectLeaveSummary,
                // which takes the selected year id instead of a level.
                if (strReportType == "Details")
                {
                    dsLeave = rptEmp.SelectLeave(dtFromDate, dtToDate, EmpCode, shift, EmpName, Level, ddlLeaveType.SelectedValue, ddlLeaveStatus.SelectedValue, (int)Convert.ToInt16(ddlEmpCatagory.SelectedValue), (int)Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), (int)Convert.ToInt16(Session["parentLevelId"]), (int)Convert.ToInt16(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(Session["EmpAutoID"]));
                }
                else if (strReportType == "Summary")
                {
                    dsLeave = rptEmp.SelectLeaveSummary(dtFromDate, dtToDate, EmpCode, shift, EmpName, ddlLeaveType.SelectedValue, ddlLeaveStatus.SelectedValue, (int)Convert.ToInt16(ddlEmpCatagory.SelectedValue), (int)Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), txtSwipeCard.Text.ToString().Trim().Replace("'", "''"), (int)Convert.ToInt16(Session["parentLevelId"]), (int)Convert.ToInt16(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(Session["EmpAutoID"]), Convert.ToInt32(ddlYear.SelectedValue));
                }

                DataTable dt_head = new DataTable();
                // The company header is fetched only for a non-zero parentLevelId. Otherwise the
                // DataTable stays empty and ExportExcel leaves out the title row.
                if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dt_head = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                }

                // The result must contain a table named "Table" with at least one row. Otherwise
                // an alert is shown and the method returns before any file is written.
                if ((dsLeave.Tables["Table"] == null) || (dsLeave.Tables["Table"].Rows.Count == 0))
                {
                    string strScript = "<script language='javascript'>";
                    strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                    strScript += "</script>";
                    Page.RegisterStartupScript("Display Message", strScript);
                    return;
                }

                ExportExcel(dsLeave, dt_head);
            }
        }
        catch (Exception ex)
        {
            // The full exception goes to the trace log, while the user sees a fixed message.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to export the report.");
        }
    }

    #endregion

    /// <summary>
    /// Shows text as a browser alert on the next render. The key "setScript" is also used in
    /// Page_Load, and a second startup script under a key already registered in the same request is
    /// not added.
    /// </summary>
    private void Message(string messageContent)
    {
        string strScript = "<script language='javascript' type='text/javascript'>";
        strScript = strScript + "alert('" + messageContent + "');";
        strScript += " </script>";
        this.RegisterStartupScript("setScript", strScript);
    }

    /// <summary>
    /// Builds an HSSF (.xls) workbook from the first table of dsEmp. The details layout gets a
    /// detailed sheet with per-employee subtotals plus a Legends sheet; the summary layout gets one
    /// summary sheet. The file is then written to the response as an attachment.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {

        NPOI.HSSF.UserModel.HSSFWorkbook hssfworkbook = new NPOI.HSSF.UserModel.HSSFWorkbook();


        #region "LEAVE APPLICATION REPORT

        string dtFromDate = "";
        string dtToDate = "";

        // For the summary layout the year setting range is read again here, for the sheet title,
        // separately from the caller.
        if (rbtnSummary.Checked == true)
        {
            cls_Common cmn = new cls_Common();

            DataSet ds = new DataSet();
            ds = cmn.GetYearsettingForLeaveReport();
            dtFromDate = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingFromDate"]);
            dtToDate = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingToDate"]);
        }

        if (rbtnDetails.Checked == true)
        {
            // The detailed layout has 13 columns (0 to 12). The title rows are merged across that
            // width.
            NPOI.SS.UserModel.ISheet sheet1 = hssfworkbook.CreateSheet("Leave Report Detailed");

            // i is the next free row index on the sheet. It moves forward after each title, blank,
            // header, data or subtotal row.
            Int32 i = 0;

            #region Generate Header

            //write header row

            NPOI.SS.UserModel.IRow row = sheet1.CreateRow(i);

            // A shared bold font is used by the header cells, the column headings and the subtotal
            // cells.
            NPOI.HSSF.UserModel.HSSFFont font = (NPOI.HSSF.UserModel.HSSFFont)hssfworkbook.CreateFont();
            font.Boldweight = 700;
            font.Color = (short)0x19;
            font.FontHeightInPoints = 10;

            // style is for column headings and subtotals (bold, white fill, thin borders). style2
            // below gives data cells borders only.
            NPOI.HSSF.UserModel.HSSFCellStyle style = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            style.SetFont(font);
            style.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
            style.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;


            NPOI.HSSF.UserModel.HSSFCellStyle headerstyle = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            headerstyle.SetFont(font);
            headerstyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;


            NPOI.HSSF.UserModel.HSSFFont warningfont = (NPOI.HSSF.UserModel.HSSFFont)hssfworkbook.CreateFont();
            warningfont.Boldweight = 700;
            warningfont.Color = (short)0x08;
            warningfont.FontHeightInPoints = 10;
            NPOI.HSSF.UserModel.HSSFCellStyle warningstyle = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            warningstyle.SetFont(warningfont);


            NPOI.HSSF.UserModel.HSSFCellStyle lblstyle = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            lblstyle.SetFont(font);

            NPOI.HSSF.UserModel.HSSFCellStyle style2 = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            style2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;


            // When a company name is present it fills row 0, and the range line moves down to row
            // 1.
            if (dtLevelName.Rows.Count > 0)
            {
                row.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));

                sheet1.AddMergedRegion(new CellRangeAddress(i, i, 0, 12));
                row.GetCell(0).CellStyle = headerstyle;

                i++;
                row = sheet1.CreateRow(i);
            }


            // The range line shows the text-box dates exactly as typed, not the converted values.
            row.CreateCell(0).SetCellValue("Leave Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
            row.GetCell(0).CellStyle = headerstyle;
            sheet1.AddMergedRegion(new CellRangeAddress(i, i, 0, 12));

            // One empty row separates the titles from the column headings.
            i++;
            row = sheet1.CreateRow(i);

            i++;
            row = sheet1.CreateRow(i);


            #endregion

            #region Sub Header

            // Running total of NumberOfDays for the current employee. It is written out and reset
            // at each change of employee.
            double sub_Leave_DaysApplied;

            sub_Leave_DaysApplied = 0;


            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Designation");
            row.CreateCell(4).SetCellValue("Gender");
            row.CreateCell(5).SetCellValue("From Date");
            row.CreateCell(6).SetCellValue("To Date");
            row.CreateCell(7).SetCellValue("From Session");
            row.CreateCell(8).SetCellValue("To Session");
            row.CreateCell(9).SetCellValue("No. Of Days");
            row.CreateCell(10).SetCellValue("Leave Type");
            row.CreateCell(11).SetCellValue("Status");
            row.CreateCell(12).SetCellValue("Reason");

            for (int k = 0; k <= 12; k++)
            {
                row.GetCell(k).CellStyle = style;
            }

            i++;
            #endregion

            #region Prepare excel data

            string EmployeeCode = string.Empty;
            int SLNO = 1;

            // Rows are grouped only while Employee_Id stays the same from one row to the next. The
            // query result must be ordered by employee for each employee to get a single group and
            // subtotal.
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row = sheet1.CreateRow(i);

                // A new employee starts when the id differs from the previous row. Example: E1
                // 1.5, E1 2, E2 1 gives serial 1 for E1, a blank serial on E1's second row, "Sub
                // Total : 3.5", serial 2 for E2, then a final "Sub Total : 1".
                if ((EmployeeCode == string.Empty) || (EmployeeCode != Convert.ToString(dr["Employee_Id"])))
                {
                    // SLNO above 1 means an earlier employee exists, so that employee's subtotal
                    // is written at row i first. The new employee's first row then moves to i + 1.
                    if (SLNO > 1)
                    {

                        row = sheet1.CreateRow(i);
                        row.CreateCell(8).SetCellValue("Sub Total :");
                        row.GetCell(8).CellStyle = style;
                        row.CreateCell(9).SetCellValue(Convert.ToString(sub_Leave_DaysApplied));
                        row.GetCell(9).CellStyle = style;
                        i++;
                        sub_Leave_DaysApplied = 0;

                    }
                    row = sheet1.CreateRow(i);
                    row.CreateCell(0).SetCellValue(Convert.ToString(SLNO));
                    SLNO++;
                }
                else
                {
                    // Later rows of the same employee leave the serial cell empty.
                    row.CreateCell(0).SetCellValue(string.Empty);
                }

                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_Id"]));
                row.CreateCell(2).SetCellValue(Convert.ToString(dr["empname"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["Titlename"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["Gender"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["fromDate"]));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["toDate"]));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["Leave_SessionFrom"]));
                row.CreateCell(8).SetCellValue(Convert.ToString(dr["Leave_SessionTo"]));
                // The "No. Of Days" column shows the display text, while the subtotal adds the
                // numeric NumberOfDays column.
                row.CreateCell(9).SetCellValue(Convert.ToString(dr["display"]));
                row.CreateCell(10).SetCellValue(Convert.ToString(dr["leavetype"]));
                row.CreateCell(11).SetCellValue(Convert.ToString(dr["Status"]));
                row.CreateCell(12).SetCellValue(Convert.ToString(dr["Reason"]));

                sub_Leave_DaysApplied = sub_Leave_DaysApplied + Convert.ToDouble(dr["NumberOfDays"]);


                EmployeeCode = Convert.ToString(dr["Employee_Id"]);


                // Every data cell gets borders, and each column is resized to its content after
                // every row.
                for (int k = 0; k <= 12; k++)
                {
                    row.GetCell(k).CellStyle = style2;
                    sheet1.AutoSizeColumn(k);
                }

                i++;
            }

            #region sub Total Leave Days Area

            // Writes the last employee's subtotal after the loop.
            row = sheet1.CreateRow(i);
            row.CreateCell(8).SetCellValue("Sub Total :");
            row.GetCell(8).CellStyle = style;
            row.CreateCell(9).SetCellValue(Convert.ToString(sub_Leave_DaysApplied));
            row.GetCell(9).CellStyle = style;
            sub_Leave_DaysApplied = 0;

            #endregion


            #endregion

            #region Set legends

            // The second sheet holds three legend lines, each merged across columns 1 to 5. The
            // escaped "\\" puts a single backslash in the cell.
            NPOI.SS.UserModel.ISheet sheet2 = hssfworkbook.CreateSheet("Legends");
            sheet2.IsPrintGridlines = true;
            sheet2.VerticallyCenter = true;

            Int32 j = 0;
            row = sheet2.CreateRow(j);
            row.CreateCell(0).SetCellValue("");
            row.CreateCell(1).SetCellValue("B- Before Weekly off \\ Holiday");
            sheet2.AddMergedRegion(new CellRangeAddress(j, j, 1, 5));

            row.GetCell(1).CellStyle = style;

            j++;
            row = sheet2.CreateRow(j);
            row.CreateCell(0).SetCellValue("");
            row.CreateCell(1).SetCellValue("A- After Weekly off \\ Holiday");
            sheet2.AddMergedRegion(new CellRangeAddress(j, j, 1, 5));

            row.GetCell(1).CellStyle = style;

            j++;
            row = sheet2.CreateRow(j);
            row.CreateCell(0).SetCellValue("");
            row.CreateCell(1).SetCellValue("I-Intervening Weekly off \\ Holiday");
            sheet2.AddMergedRegion(new CellRangeAddress(j, j, 1, 5));

            row.GetCell(1).CellStyle = style;
            j++;


            #endregion Set legends

        }
        else
        {

            // The summary layout has 10 columns (0 to 9). It has no subtotals and no legends
            // sheet.
            NPOI.SS.UserModel.ISheet sheet1 = hssfworkbook.CreateSheet("Leave Summary Report");

            Int32 i = 0;

            #region Generate Header

            //write header row

            NPOI.SS.UserModel.IRow row = sheet1.CreateRow(i);

            NPOI.HSSF.UserModel.HSSFFont font = (NPOI.HSSF.UserModel.HSSFFont)hssfworkbook.CreateFont();
            font.Boldweight = 700;
            font.Color = (short)0x19;
            font.FontHeightInPoints = 10;

            NPOI.HSSF.UserModel.HSSFCellStyle style = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            style.SetFont(font);
            style.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
            style.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;


            NPOI.HSSF.UserModel.HSSFCellStyle headerstyle = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            headerstyle.SetFont(font);
            headerstyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;





            NPOI.HSSF.UserModel.HSSFFont warningfont = (NPOI.HSSF.UserModel.HSSFFont)hssfworkbook.CreateFont();
            warningfont.Boldweight = 700;
            warningfont.Color = (short)0x08;
            warningfont.FontHeightInPoints = 10;
            NPOI.HSSF.UserModel.HSSFCellStyle warningstyle = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            warningstyle.SetFont(warningfont);


            NPOI.HSSF.UserModel.HSSFCellStyle lblstyle = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            lblstyle.SetFont(font);

            NPOI.HSSF.UserModel.HSSFCellStyle style2 = (NPOI.HSSF.UserModel.HSSFCellStyle)hssfworkbook.CreateCellStyle();
            style2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            style2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;


            // The company title row works as in the detailed layout, merged across columns 0 to 9.
            if (dtLevelName.Rows.Count > 0)
            {
                row.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));

                sheet1.AddMergedRegion(new CellRangeAddress(i, i, 0, 9));
                row.GetCell(0).CellStyle = headerstyle;

                i++;
                row = sheet1.CreateRow(i);
            }


            // The title shows the year setting range, parsed with Convert.ToDateTime and formatted
            // with the session MDateFormat.
            row.CreateCell(0).SetCellValue("Leave Summary Report From - " + System.Convert.ToDateTime(dtFromDate).ToString(Convert.ToString(Session["MDateFormat"])) + " To - " + System.Convert.ToDateTime(dtToDate).ToString(Convert.ToString(Session["MDateFormat"])));
            row.GetCell(0).CellStyle = headerstyle;
            sheet1.AddMergedRegion(new CellRangeAddress(i, i, 0, 9));

            // Leaves one blank row before the column headings.
            i++;
            row = sheet1.CreateRow(i);

            i++;



            #endregion

            #region Sub Header

            row = sheet1.CreateRow(i);
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Designation");
            row.CreateCell(4).SetCellValue("Policy");
            row.CreateCell(5).SetCellValue("Leave Type");
            row.CreateCell(6).SetCellValue("Available Days");
            row.CreateCell(7).SetCellValue("Approved");
            row.CreateCell(8).SetCellValue("In Progress");
            row.CreateCell(9).SetCellValue("Remaining");


            for (int k = 0; k <= 9; k++)
            {
                row.GetCell(k).CellStyle = style;
            }

            i++;
            #endregion

            #region Prepare excel data

            string EmployeeCode = string.Empty;
            int SLNO = 1;

            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row = sheet1.CreateRow(i);

                // Only the first row of each consecutive run of the same Employee_Code_Id gets a
                // serial number. Later rows of that run leave it blank.
                if ((EmployeeCode == string.Empty) || (EmployeeCode != Convert.ToString(dr["Employee_Code_Id"])))
                {
                    row.CreateCell(0).SetCellValue(Convert.ToString(SLNO));
                    SLNO++;
                }
                else
                {
                    row.CreateCell(0).SetCellValue(string.Empty);
                }

                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_Code_Id"]));
                row.CreateCell(2).SetCellValue(Convert.ToString(dr["Employee_Name"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["Designation"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["PolicyName"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["LeaveType_Name"]));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["Leave_Days"]));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["Leave_Days_Availed_Approved"]));
                row.CreateCell(8).SetCellValue(Convert.ToString(dr["Leave_Days_Availed_InProgress"]));
                row.CreateCell(9).SetCellValue(Convert.ToString(dr["Leave_Days_Remaining"]));


                EmployeeCode = Convert.ToString(dr["Employee_Code_Id"]);

                for (int k = 0; k <= 9; k++)
                {
                    row.GetCell(k).CellStyle = style2;
                    sheet1.AutoSizeColumn(k);
                }

                i++;
            }
            #endregion




        }

        #region Build and download excel file

        // The workbook is serialized into memory so its bytes can be written to the response in
        // one call.
        MemoryStream ms = new MemoryStream();
        using (ms)
        {

            hssfworkbook.Write(ms);

            string attachment;
            if (rbtnDetails.Checked == true)
            {
                // The {0:d} short date uses the current culture. Any '/' is replaced with '-' so
                // the date is safe in a file name.
                attachment = string.Format("LeaveReport_Detailed-{0:d}.xls", DateTime.Now).Replace("/", "-");
            }
            else
            {
                attachment = string.Format("LeaveReport_Summary-{0:d}.xls", DateTime.Now).Replace("/", "-");
            }
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", attachment));
            // Response.Clear drops buffered page output but keeps the content type and
            // Content-Disposition header set just above.
            Response.Clear();
            Response.BinaryWrite(ms.ToArray());
            Response.Flush();
            // Suppressing content stops the page's normal markup from being appended after the
            // file bytes.
            Response.SuppressContent = true;
            // Ends the request after the file is sent, skipping the rest of the pipeline without
            // aborting the thread.
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }

        #endregion




        #endregion LEAVE APPLICATIION REPORT


    }
}
