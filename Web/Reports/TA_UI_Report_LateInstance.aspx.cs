/*
 * Runs the late entry, early exit, early entry, late exit and combined exception attendance report
 * page. Page_Load localizes the form and fills the shift, category, type and designation
 * dropdowns. In Email or WhatsApp scheduling mode it also restores saved filters, either from the
 * database or from a session string. The View, Export and Save handlers first call
 * GetAndSetFieldValues to copy control values into fields; View and Export then call GetData to
 * run the GetReports query chosen by the radio buttons. btn_View_Click passes the filters to a
 * grid, report viewer or graph page through query strings; btn_Export_Click puts the DataSet in
 * session for an Excel page; btnSave_Click turns the filters into a comma-separated string that
 * Page_Load later reads back by position. ExportExcel writes an .xls workbook with per-employee
 * subtotal rows straight to the response.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using BusinessAccessLayer;
using System.Text;
using System.Resources;
using System.Threading;
using System.Globalization;
using DevExpress.XtraCharts;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Reflection;
using NPOI.HPSF;
using NPOI.HSSF.Util;

public partial class Reports_TA_UI_Report_LateInstance : Base.BasePage
{
    /// <summary>
    /// Resource manager for the session language. It is rebuilt in every Page_Load before any
    /// localized string is read, so every handler depends on Page_Load having run earlier in the
    /// same request.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Worksheet that ExportExcel fills. It is created by CreateSheet at the start of each export,
    /// so it carries nothing from one request to the next.
    /// </summary>
    ISheet sheet;
    /// <summary>
    /// Scratch TimeSpan for subtotal rows. ExportExcel turns the accumulated minutes into it, then
    /// prints whole hours and the leftover minutes.
    /// </summary>
    TimeSpan result;
    string fromTimeString;
    bool ok;
    string strFromdate;
    /// <summary>
    /// Session date-format pattern handed to DateConvertion. It is refreshed in Page_Load and again
    /// inside each date validator before that validator converts its text box.
    /// </summary>
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Result of CheckIndividualUser, cached in ViewState. Any value of 1 or more limits the page
    /// to the logged-in employee: the employee filters are hidden and the employee code comes from
    /// session.
    /// </summary>
    int intIndividualUser;
    /// <summary>
    /// License flag for page 185, cached in ViewState. When it is 1 and the user group is not
    /// SuperAdmin, the report-type choice is hidden and forced to late entry.
    /// </summary>
    int payrollConfig;
    /// <summary>
    /// Last column index that ExportExcel uses for merged title rows and heading styling. It is 11
    /// when a Reason column exists (late entry, early exit) and 10 otherwise (early entry, late
    /// exit).
    /// </summary>
    int Cellvalcount;
    /// <summary>
    /// Shift id parsed from ddlShift by GetAndSetFieldValues. GetData passes it to the early entry,
    /// late exit and exception queries; the late entry and early exit calls re-read the dropdown
    /// instead.
    /// </summary>
    int shft;

    /// <summary>
    /// Business-layer helpers created once per page instance; each request builds a new page, so no
    /// state in them survives a postback except what is copied into ViewState.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Download file name, built at the end of ExportExcel from ReportName and the current short
    /// date.
    /// </summary>
    string saveAsFileName = String.Empty;

    /// <summary>
    /// Converted from and to dates, copied from strFromdate and strTodate by GetAndSetFieldValues.
    /// They stay empty when the matching text box is blank.
    /// </summary>
    String dtFrom = "";
    String dtTo = "";
    String empName = "";
    string EmployeeId = "";
    cls_Common objCommon = new cls_Common();
    string gStrLevel = string.Empty;
    string ParenetLevelid = string.Empty;
    string SheetName = "";
    /// <summary>
    /// Starts as LateEntry, which is the ReportName value sent to the late-in grid page.
    /// ExportExcel overwrites it with the export file prefix such as LateEntryReport.
    /// </summary>
    string ReportName = "LateEntry";
    string empId = "";
    string employeeName = string.Empty;
    string Level = string.Empty;
    /// <summary>
    /// Employee auto id kept as text. It stays 0 unless session says reports are based on it.
    /// GetData parses it with Convert.ToInt64 or Convert.ToInt32, so it must hold digits only.
    /// </summary>
    string strEmpAutoId = "0";
    /// <summary>
    /// Minimum exception hours, taken as raw text from txtMinExceptionHours and passed unchanged to
    /// every report query and URL.
    /// </summary>
    string MinExceptkHours = "";
    string strReportType = "Normal";
    /// <summary>
    /// Copies of four session values, read on every Page_Load. When all four are non-empty,
    /// Page_Load calls btn_View_Click itself, and btn_View_Click picks a redirect based on
    /// HdnReportName.
    /// </summary>
    string hdnEmpID = "";
    string HdnReportName = "";
    string HdnFrom = "";
    string HdnTo = "";

    /// <summary>
    /// Runs on every request. First-load work sits inside IsPostBack checks: localizing, filling
    /// dropdowns, restoring scheduled filters and setting default dates. The individual-user flag,
    /// date conversion, license check and session-driven auto view run on every request. Because
    /// control events fire after Page_Load, the click handlers always find strFromdate and
    /// strTodate already converted.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
            ddlShift.Focus();
            objCommon.menu("Exception Reports", "37");
        }

        // The session language is used as the resource base name, and the resources are loaded
        // from the App_GlobalResources assembly. Every later rm.GetString call passes the thread's
        // current culture ci.
        string sLanguageName = (System.Convert.ToString(Session["Session_ActiveLanguage"]));
        rm = new ResourceManager(sLanguageName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);

        int option;
        String strChecker = "";
        // Builds one startup script that hands localized alert texts to client functions
        // (MaxLengthh, SetAlertMessages, SetAlertCheckDate). It then calls Click_Option with the
        // current report type so the client shows the matching controls.
        strChecker += "<script language='javascript'>";
        strChecker = strChecker + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strChecker = strChecker + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strChecker = strChecker + "SetAlertCheckDate('"
            + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','"
            + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','"
            + rm.GetString("Alert_Invalidyearentry", ci) + "','"
            + rm.GetString("Alert_Invalidmonthentry", ci) + "','"
            + rm.GetString("Alert_Invaliddateentry", ci) + "','"
            + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','"
            + rm.GetString("Alert_Entertime", ci) + "','"
            + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
            + rm.GetString("Alert_Invalidvalueforminites", ci) + "','"
            + rm.GetString("Alert_Invalidtimeformat1", ci) + "','"
            + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
            + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','"
            + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','"
            + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
            + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
            + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        // Maps the checked report radio to the Click_Option argument. Late entry or early exit
        // gives 0, All gives 1, and early entry or late exit falls through to 3.
        option = rbtlatein.Checked ? 0 : rbtEarlyExit.Checked ? 0 : rbtAll.Checked ? 1 : 3;
        strChecker = strChecker + "Click_Option('" + option + "')";
        strChecker += "</script>";

        // Registered on postbacks as well, so the client alert texts and option state are set up
        // again after every round trip.
        Page.RegisterStartupScript("SetAlertMessages", strChecker);
        if (!Page.IsPostBack)
        {
            LoadStrings(ci);
            UserRights();
            fillShift();
            BindingEmployeeCategoryandType();
            FillDesignation();
            // A Source query value means the page was opened in the popup master (see
            // Page_PreInit). Only Email and WhatsApp switch the form into save mode: the date
            // range and view row are hidden and the save row is shown.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email" || Request.QueryString["Source"].ToString() == "WhatsApp")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    IDTest1.Visible = false;
                    rbtNormalReport.Visible = false;
                    rbtGraphReport.Visible = false;
                    // Edit mode for an existing schedule. The id picks which scheduler's saved
                    // filters to read, and ScheduleId is tried before WhatsAppScheduleID when both
                    // are present.
                    if (Request.QueryString["ScheduleId"] != null || Request.QueryString["WhatsAppScheduleID"] != null)
                    {
                        // this code to populate data from db to controls in edit mode if filters exists.
                        DataSet ds = new DataSet();

                        if (Request.QueryString["ScheduleId"] != null)
                        {
                            ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        }
                        else
                        {
                            ds = rptEmp.GetWhatsAppSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]));
                        }

                        // Expects two tables. The first row of the first table holds the filter
                        // columns; the first cell of the second table holds the report type name.
                        // Nothing is restored if either table is empty.
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0)
                        {
                            string Rpttype = Convert.ToString(ds.Tables[1].Rows[0][0]);
                            txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                            // Both session keys receive the saved parent id, so later code reading
                            // either key sees the schedule's level.
                            Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);
                            Session["parentLevelId_modify"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentId"]);

                            // Setting SelectedValue to a value missing from a bound DropDownList
                            // throws, so the saved category, type and shift ids must still exist
                            // in the lookups filled above.
                            ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                            ddlShift.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["shift"]);
                            txtMinExceptionHours.Text = Convert.ToString(ds.Tables[0].Rows[0]["MINExceptionHOURS"]);

                            // The employee id column differs by report type: early exit stores it
                            // as empId, the others as EmployeeID. Only EarlyEntry checks its radio
                            // in this switch; the other types are checked in the block below.
                            switch (Rpttype)
                            {
                                case "LateEntry":
                                    txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeID"]);
                                    break;
                                case "LateExit":
                                    txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeID"]);
                                    break;
                                case "EarlyExit":
                                    txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["empId"]);
                                    break;
                                case "EarlyEntry":
                                    txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeID"]);
                                    rbtEarlyEntry.Checked = true;
                                    break;
                                case "All":
                                    txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeID"]);
                                    break;
                            }

                            // Early entry skips designation and gender. This matches
                            // btnSave_Click, which saves DesignationID=0 and Gender=Both for that
                            // type.
                            if (Rpttype == "LateEntry" || Rpttype == "LateExit" || Rpttype == "EarlyExit" || Rpttype == "All")
                            {
                                ddlDesignation.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DesignationID"]);
                                ddlGender.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Gender"]);

                                switch (Rpttype)
                                {
                                    case "LateEntry":
                                        rbtlatein.Checked = true;
                                        break;
                                    case "LateExit":
                                        rbtLateExit.Checked = true;
                                        break;
                                    case "EarlyExit":
                                        rbtEarlyExit.Checked = true;
                                        break;
                                    // default here can only mean All, because the enclosing if
                                    // lets through just these four names.
                                    default:
                                        rbtAll.Checked = true;
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No schedule id, so the filters come from the string btnSave_Click left
                        // in session. Its 17 comma-separated '@Name=value' pairs are read by
                        // position, not by name.
                        if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                        {
                            string hdnFilters = Convert.ToString(Session["hdnReportFilters"]);

                            string[] strFilters = new string[50];
                            string[] FinalArray = new string[50];
                            strFilters = hdnFilters.Split(',');

                            // Keeps the text between the first and second '=' of each pair. A pair
                            // with no '=' makes index 1 throw, and more than 50 pairs would
                            // overflow FinalArray.
                            for (int i = 0; i < strFilters.Length; i++)
                            {
                                string[] strSplitFilter = new string[5];
                                strSplitFilter = strFilters[i].Split('=');
                                FinalArray[i] = strSplitFilter[1];
                            }


                            // Positions follow btnSave_Click's append order: 2 employee ids, 3
                            // shift, 4 name, 6 category, 7 type, 11 parent id, 12 designation, 14
                            // minimum hours, 15 gender. '~' is turned back into ',' because save
                            // replaced commas inside values so they would not break the outer
                            // split. Example: ids 101,102 are saved as 101~102 and restored as
                            // 101,102.
                            txtEmployeeId.Text = FinalArray[2].ToString().Replace("~", ",");
                            ddlShift.SelectedValue = FinalArray[3].ToString();
                            txtEmployeeName.Text = FinalArray[4].ToString().Replace("~", ",");
                            ddlEmpCatagory.SelectedValue = FinalArray[6].ToString();
                            ddlEmpType.SelectedValue = FinalArray[7].ToString();
                            ddlDesignation.SelectedValue = Convert.ToString(FinalArray[12]);
                            ddlGender.SelectedValue = Convert.ToString(FinalArray[15]);
                            txtMinExceptionHours.Text = Convert.ToString(FinalArray[14]);
                            // The report type is not part of the filter string. btnSave_Click
                            // keeps it separately in Session LateReportName, which this switch
                            // reads.
                            switch (Convert.ToString(Session["LateReportName"]))
                            {
                                case "LateEntry":
                                    rbtlatein.Checked = true;
                                    break;
                                case "EarlyExit":
                                    rbtEarlyExit.Checked = true;
                                    break;
                                case "EarlyEntry":
                                    rbtEarlyEntry.Checked = true;
                                    break;
                                case "LateExit":
                                    rbtLateExit.Checked = true;
                                    break;
                                case "All":
                                    rbtAll.Checked = true;
                                    break;

                            }

                            // Position 11 is @ParentId. Convert.ToInt16 requires it to fit a
                            // 16-bit integer.
                            Session["EMailParentId"] = Convert.ToInt16(FinalArray[11]);
                        }
                    }
                }
            }
            else
            {
                // Normal, non-scheduler mode: the date filter and view buttons are shown and save
                // is hidden.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
                IDTest1.Visible = false;
            }

            // For a ScheduleId request, calls the client function GethiddenValue once the page has
            // loaded.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strscript = "<script language='javascript' type='text/javascript'>";
                strscript += "GethiddenValue();";
                strscript += " </script>";
                Page.RegisterStartupScript("setScript", strscript);
                IDTest1.Visible = false;
            }

            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // Default range runs from the first day of the current month to today. Both dates are
            // formatted with the session display format MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
            // Attached only on first load. Event handlers are not kept across postbacks, so the
            // tooltip pass in LB_PreRender runs only on the initial request.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);

            // Convert.ToInt16(null) is 0, so this test clears parentLevelId whenever it is
            // present. Later Convert.ToInt16 reads of it then give 0 until something sets it
            // again.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }

        }
        /*-------Individual user check-------*/

        if (ViewState["vs_intIndividualUser"] != null)
        {
            intIndividualUser = Convert.ToInt16(ViewState["vs_intIndividualUser"]);
        }
        else
        {
            // First request for this page state: asks Cls_CheckUser about the session user group
            // and caches the answer in ViewState, so postbacks reuse it without another call.
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["vs_intIndividualUser"] = intIndividualUser;
        }

        // For an individual user the employee selector placeholder is emptied and its panel
        // hidden. GetAndSetFieldValues and btnSave_Click then take the employee from session
        // instead.
        if (intIndividualUser >= 1)
        {
            PlaceHolderLateEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        if (Session["MDateFormat"] != null)
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        }

        // Converted on every request from the display format with DateConvertion.
        // GetAndSetFieldValues copies these into dtFrom and dtTo; the validators repeat the
        // conversion for themselves.
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // Page_PreInit chose this master for scheduler requests, and the page header is hidden
        // inside that popup.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }

        if (ViewState["vs_payrollConfig"] != null)
        {
            payrollConfig = (int)ViewState["vs_payrollConfig"];
        }
        else
        {
            // License check for page 185, run once and then read from ViewState.
            payrollConfig = objCommon.CheckPageExistsInLicense(185);
            ViewState["vs_payrollConfig"] = payrollConfig;
        }

        // Applied on every request and overrides whatever report type was posted: both choice
        // panels are hidden and late entry is forced on.
        if (Convert.ToString(Session["UserGroupName"]) != "SuperAdmin" && payrollConfig == 1)
        {
            ReportType.Style.Add("display", "none");
            rbtAll.Checked = false;
            rbtlatein.Checked = true;
            ReportType1.Style.Add("display", "none");
        }

        hdnEmpID = Convert.ToString(Session["hdnEmpID"]);
        HdnReportName = Convert.ToString(Session["HdnReportName"]);
        HdnFrom = Convert.ToString(Session["HdnFrom"]);
        HdnTo = Convert.ToString(Session["HdnTo"]);

        // The non-short-circuit & evaluates all four tests. Only when every session value is
        // non-empty does the page run the view handler on its own.
        if (hdnEmpID != "" & HdnReportName != "" & HdnFrom != "" & HdnTo != "")
        {
            btn_View_Click(sender, e);
        }
    }
    /// <summary>
    /// PreInit is the last stage where MasterPageFile may be changed, so the popup master for
    /// scheduler requests is chosen here. Page_Load then compares against this name.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    /// <summary>
    /// Method to Populate Designation Dropdown
    /// </summary>
    private void FillDesignation()
    {
        DataSet ds = new DataSet();
        // Uses the DataSet kept in ViewState when present; otherwise it loads designations and
        // stores them there for later requests.
        if (ViewState["vs_ds_designation"] != null)
        {
            ds = (DataSet)ViewState["vs_ds_designation"];
        }
        else
        {
            ds = objEmployee.select_CommonDesignation();
            ViewState["vs_ds_designation"] = ds;
        }

        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            // Dispose does not remove the rows already bound. The tooltip pass still runs when the
            // query returned no rows, and then it touches only the declared items.
            ds.Dispose();
            BindDropDownTitle(ddlDesignation);
        }
    }

    /// <summary>
    /// Method to Add Title to Dropdonwlist
    /// </summary>
    private void BindDropDownTitle(DropDownList ddl)
    {
        // Copies each item's text into a title attribute so long entries show in full as a browser
        // tooltip. ListItem attributes are not saved in view state, so they must be set again on
        // any request that renders the list.
        foreach (ListItem lb in ddl.Items)
        {
            lb.Attributes.Add("title", lb.Text);
        }
    }

    private void BindingEmployeeCategoryandType()
    {
        DataSet Ds = new DataSet();
        // Category and type lookups follow the same ViewState-or-query pattern as FillDesignation.
        // Tables[0] is read without checking the table count, so each query must return at least
        // one table.
        if (ViewState["vs_dsCategory"] != null)
        {
            Ds = (DataSet)ViewState["vs_dsCategory"];
        }
        else
        {
            Ds = objEmployee.SelectCategoryDetailsEmployee("");
            ViewState["vs_dsCategory"] = Ds;
        }

        if (Ds != null)
        {
            if (Ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = Ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            Ds.Dispose();
            BindDropDownTitle(ddlEmpCatagory);
        }

        DataSet Ds1 = new DataSet();
        if (ViewState["vs_dsType"] != null)
        {
            Ds1 = (DataSet)ViewState["vs_dsType"];
        }
        else
        {
            Ds1 = objEmployee.SelectTypeDetailsEmployee("");
            ViewState["vs_dsType"] = Ds1;
        }

        if (Ds1 != null)
        {
            if (Ds1.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = Ds1;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            Ds1.Dispose();
            BindDropDownTitle(ddlEmpType);
        }
    }

    /// <summary>
    /// This Method gets the Shift details.
    /// </summary>
    public void fillShift()
    {
        // The shift list depends on the session user group and level rights, and is cached in
        // ViewState on first fill.
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet ds = new DataSet();
        if (ViewState["vs_Shifts"] != null)
        {
            ds = (DataSet)ViewState["vs_Shifts"];
        }
        else
        {
            ds = objShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
            ViewState["vs_Shifts"] = ds;

        }

        // Localizes the literal 'No Shift' row before binding; other shift names are shown as
        // stored.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            switch (dr["Shift_Name"].ToString())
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

        {
            // An 'All' entry with value 0 is inserted at the top even when no shifts came back.
            // GetData and the URLs then pass 0 as the shift id.
            ListItem item = new ListItem();
            item.Value = "0";
            item.Text = rm.GetString("ExportData_All", ci);
            ddlShift.Items.Insert(0, item);

            BindDropDownTitle(ddlShift);
        }

    }

    /// <summary>
    /// Server-side check that the from date is not after today. TimeSpan.Days truncates toward
    /// zero, so a from date one day ahead gives 1 and fails, while today or earlier gives 0 or less
    /// and passes.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        DateTime dtToday;
        TimeSpan dtDifference;
        int ndays;
        try
        {
            strFromdate = txtFromDate.Text;
            if (Session["MDateFormat"] != null)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            }
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            dtToday = System.Convert.ToDateTime(DateTime.Today.Date);
            // DateTime.Parse uses the current culture, so DateConvertion's output must be in a
            // form that culture accepts.
            DateTime dtFD = System.DateTime.Parse(strFromdate);
            dtDifference = dtFD.Subtract(dtToday);
            ndays = dtDifference.Days;
            if (ndays <= 0)
            {

                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            // A conversion or parse failure shows the exception text and leaves e.IsValid as the
            // validator set it.
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Same rule for the to date: a to date later than today fails with the Alert_EnterValidToDate
    /// message.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        DateTime dtToday;
        TimeSpan dtDifferenceT;
        int ndaysT;
        try
        {
            if (Session["MDateFormat"] != null)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            }
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            dtToday = System.Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtTD = System.DateTime.Parse(strTodate);
            dtDifferenceT = dtTD.Subtract(dtToday);
            ndaysT = dtDifferenceT.Days;
            if (ndaysT <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Passes when the to date is on or after the from date. Example: a to date one day before the
    /// from date gives -1 days and fails; equal dates give 0 and pass.
    /// </summary>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        TimeSpan dtDifference_fT;
        int ndays_fT;
        DateTime dt_fromDate;
        DateTime dt_toDate;
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            if (Session["MDateFormat"] != null)
            {
                gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            }
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            dt_toDate = System.DateTime.Parse(strTodate);
            dt_fromDate = System.DateTime.Parse(strFromdate);
            dtDifference_fT = dt_toDate.Subtract(dt_fromDate);
            ndays_fT = dtDifference_fT.Days;
            if (ndays_fT >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Method to load language string
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // Needs rm and ci to exist already; Page_Load calls it on first load before the dropdowns
        // are data-bound. The fixed indexes (Items[0] of category, type and designation,
        // Items[0..2] of gender) require those items to be declared in the markup.
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblLateEntryReport.Text = rm.GetString("Menu_Reports_Entries", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        ddlEmpCatagory.Items[0].Text =rm.GetString("Select", ci);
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

        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);

        lblReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        rbtAll.Text = rm.GetString("ExportData_All", ci);
        rbtlatein.Text = rm.GetString("Dashboard_Late", ci);
        rbtEarlyExit.Text = rm.GetString("Report_Early_Exit", ci);
        rbtEarlyEntry.Text = rm.GetString("Report_EarlyEntry", ci);
        rbtLateExit.Text = rm.GetString("Report_Late_Exit", ci);
        rbtNormalReport.Text = rm.GetString("lbl_NormalReport", ci);
        rbtGraphReport.Text = rm.GetString("lbl_GraphReport", ci);
        lblExceptionHrs.Text = rm.GetString("lblExceptionHrs", ci);

    }

    /// <summary>
    /// Function to check dropdown user rights
    /// </summary>
    private void UserRights()
    {
        if (ViewState["vs_Checkuser"] != null)
        {
            ds_Checkuser = (DataSet)ViewState["vs_Checkuser"];
        }
        else
        {
            // Privileges for menu item 37 and the session user group, cached in ViewState so the
            // rights query runs once per page state.
            ds_Checkuser = objCheckUser.checkRights(37, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
            ViewState["vs_Checkuser"] = ds_Checkuser;

        }

        // With no rights row at all, the user is sent back to the reports landing page.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv counts as allowed. Any value other than 1 hides both View and Export.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
                btn_View.Visible = true;
            else
            {
                btn_View.Visible = false;
                btn_Export.Visible = false;
            }
        }
        else
            Response.Redirect("ReportsLandingPage.aspx");
    }

    /// <summary>
    /// Method to Add Title to DropdownList
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        // Same tooltip pass as BindDropDownTitle, run at PreRender so it sees the designation
        // items exactly as they will render.
        foreach (ListItem lb in ddlDesignation.Items)
        {
            lb.Attributes.Add("title", lb.Text);
        }
    }

    /// <summary>
    /// Also called directly by Page_Load when the four session hand-off values are set. The first
    /// three branches redirect at once to the late-in grid page, and only the LateEntry branch
    /// carries the employee, start date and report name. Otherwise the handler validates, collects
    /// fields, runs the query, and then navigates to a grid page, opens a report viewer window or
    /// opens a graph window, depending on the report and display radios.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        if (hdnEmpID != "" & HdnReportName == "LateEntry" & HdnFrom != "" & HdnTo != "")
        {
            // Reads the session values again just before building the grid URL.
            hdnEmpID = Convert.ToString(Session["hdnEmpID"]);
            HdnReportName = Convert.ToString(Session["HdnReportName"]);
            HdnFrom = Convert.ToString(Session["HdnFrom"]);
            HdnTo = Convert.ToString(Session["HdnTo"]);

            String strchecker1 = "";
            strchecker1 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strchecker1 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strchecker1 += "<script language='javascript'>";
            // Response.Redirect with one argument ends the current request, so no report is built
            // on this path.
            Response.Redirect("TA_UI_Report_LateInGrid.aspx?" + "EmpID=" + hdnEmpID + "&HdnFrom=" + HdnFrom + "&ReportName=" + HdnReportName);
            strchecker1 += "</script>";
            Response.Write(strchecker1);
        }
        else if (hdnEmpID != "" & HdnReportName == "Absent" & HdnFrom != "" & HdnTo != "")
        {
            String strchecker2 = "";
            strchecker2 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strchecker2 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strchecker2 += "<script language='javascript'>";
            Response.Redirect("TA_UI_Report_LateInGrid.aspx");
            Response.Write(strchecker2);
        }
        else if (hdnEmpID != "" & HdnReportName == "EarlyExit" & HdnFrom != "" & HdnTo != "")
        {
            String strchecker3 = "";
            strchecker3 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            strchecker3 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            strchecker3 += "<script language='javascript'>";
            Response.Redirect("TA_UI_Report_LateInGrid.aspx");
            Response.Write(strchecker3);
        }

        try
        {
            if (Page.IsValid)
            {

                // Fills empId, Level, dtFrom, dtTo, employeeName, MinExceptkHours and
                // strEmpAutoId, which GetData and the URLs below read. Without this call they
                // would keep their empty initial values.
                GetAndSetFieldValues();

                DataSet ds = new DataSet();
                // The query runs only to test for rows. The target pages receive the filters, not
                // this DataSet.
                ds = GetData("");

                // 'Table' is the default name of the first result table. A missing or empty table
                // stops here with a no-record message.
                if (ds.Tables["Table"] == null || ds.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }

                // Session parentLevelId as 16-bit text; a missing value gives '0'.
                ParenetLevelid = Convert.ToInt16(Session["parentLevelId"]).ToString();
                strReportType = "Normal";
                // Stores in session the server path mapped from the rptLateEntry resource value.
                Session["Path"] = this.Server.MapPath(rm.GetString("rptLateEntry", ci)); 
                // Normal display: late entry and early exit move this window to their grid pages.
                // All, early entry and late exit open TA_UI_Report_ReportViewer in a new window
                // through a script written into the response.
                if (rbtNormalReport.Checked)
                {
                    String strchecker = "";
                    strchecker += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    strchecker += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                    strchecker += "<script language='javascript'>";

                    if (rbtlatein.Checked)
                    {
                        // The employee id is sent twice, as EmpID and SwipeCard. Shift, category,
                        // type and designation are parsed to numbers first, so a non-numeric
                        // selection throws and is reported by the catch below.
                        Response.Redirect("TA_UI_Report_LateInGrid.aspx?" + "EmpID=" + empId + "&MinExceptHours=" + MinExceptkHours + "&ReportName=" + ReportName
                                    + "&From=" + dtFrom + "&To=" + dtTo + "&EmpName=" + employeeName
                            + "&Shift=" + Convert.ToInt16(ddlShift.SelectedValue) + "&ReportType=" + strReportType
                            + "&employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelid=" + ParenetLevelid + "&userGroupName=" + Session["UserGroupName"] + "&gradeLevel=" + Session["GradeLevel"] 
                             + "&SwipeCard=" + empId + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ddlGender.SelectedValue + "&EmpAutoID=" + Convert.ToInt64(strEmpAutoId));
                    }
                    else if (rbtEarlyExit.Checked)
                    {
                        Response.Redirect("TA_UI_Report_EarlyExitGrid.aspx?EmpID=" + empId + "&MinExceptHours=" + MinExceptkHours + "&From=" + dtFrom + "&To=" + dtTo + "&EmpName=" + employeeName
                            + "&Shift=" + Convert.ToInt16(ddlShift.SelectedValue) + "&employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + ParenetLevelid + "&userGroupName=" + Session["UserGroupName"] + "&gradeLevel=" + Session["GradeLevel"] + "&ReportType=" + strReportType
                            + "&SwipeCard=" + empId + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ddlGender.SelectedValue);
                    }
                    else if (rbtAll.Checked)
                    {
                        // All maps to ReportName=Exception. Here the text values are URL-encoded,
                        // and the dates are the converted dtFrom and dtTo.
                        strchecker += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=Exception&dtFrom=" + HttpUtility.UrlEncode(dtFrom) + "&MinExceptHours=" + HttpUtility.UrlEncode(MinExceptkHours) + "&dtTo=" + HttpUtility.UrlEncode(dtTo) + "&empid=" + HttpUtility.UrlEncode(empId) +
                            "&shft=" + Convert.ToInt16(ddlShift.SelectedValue) + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + "&SwipeCard=" + HttpUtility.UrlEncode(empId) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    }
                    else if (rbtEarlyEntry.Checked)
                    {
                        // The report type travels as Normal= instead of ReportType=, and the name
                        // comes from empName, the raw text-box value, rather than employeeName.
                        strchecker += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=EarlyEntry&dtFrom=" + HttpUtility.UrlEncode(dtFrom) + "&MinExceptHours=" + HttpUtility.UrlEncode(MinExceptkHours) + "&dtTo=" + HttpUtility.UrlEncode(dtTo) + "&empid=" + HttpUtility.UrlEncode(empId) +
                            "&shft=" + Convert.ToInt16(ddlShift.SelectedValue) +
                            "&EmpName=" + HttpUtility.UrlEncode(empName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue)
                            + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + "&Normal=" + strReportType + "&SwipeCard=" + HttpUtility.UrlEncode(empId) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    }
                    else if (rbtLateExit.Checked)
                    {
                        strchecker += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=LateExit&dtFrom=" + HttpUtility.UrlEncode(dtFrom) + "&MinExceptHours=" + HttpUtility.UrlEncode(MinExceptkHours) + "&dtTo=" + HttpUtility.UrlEncode(dtTo) + "&empid=" + HttpUtility.UrlEncode(empId) +
                            "&shft=" + Convert.ToInt16(ddlShift.SelectedValue) + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + "&SwipeCard=" + HttpUtility.UrlEncode(empId) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    }
                    // Only the three window.open branches add script; on the redirect branches the
                    // request has already ended.
                    strchecker += "</script>";
                    Response.Write(strchecker);
                }
                else
                {
                    // Graph display: the company header is fetched only for a non-zero parent
                    // level, otherwise the header name stays empty. All and late exit have no
                    // graph branch, so for them the script contains no window.open.
                    DataTable dt = new DataTable();
                    if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                    {
                        dt = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
                    }
                    String CompanyHeaderName = "";
                    if (dt.Rows.Count > 0)
                    {
                        CompanyHeaderName = Convert.ToString(dt.Rows[0][0]);
                    }
                    else
                    { CompanyHeaderName = ""; }

                    String strchecker = "";
                    strchecker += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    strchecker += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                    strchecker += "<script language='javascript'>";
                    if (rbtlatein.Checked)
                    {

                        // Graph URLs carry the dates as typed in the display format rather than
                        // the converted dtFrom and dtTo. The swipe card is read from txtSwipeCard
                        // with single quotes doubled, then URL-encoded.
                        strchecker += "window.open('TA_UI_Report_Graphical_View.aspx?ReportName=LateEntry&dtFrom=" + HttpUtility.UrlEncode(Convert.ToString(txtFromDate.Text)) + "&MinExceptHours=" + HttpUtility.UrlEncode(MinExceptkHours) + "&dtTo=" + HttpUtility.UrlEncode(Convert.ToString(txtToDate.Text)) + "&empid=" + HttpUtility.UrlEncode(empId) +
                            "&shft=" + Convert.ToInt16(ddlShift.SelectedValue)   
                            + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + "&SwipeCard=" + HttpUtility.UrlEncode(Convert.ToString(txtSwipeCard.Text).Trim().Replace("'","''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&ReportHeaderName=" + HttpUtility.UrlEncode(CompanyHeaderName) + "','','left=10px, top=60px, width=1200px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    }
                    else if (rbtEarlyExit.Checked)
                    {

                        strchecker += "window.open('TA_UI_Report_Graphical_View.aspx?ReportName=EarlyExit&dtFrom=" + HttpUtility.UrlEncode(Convert.ToString(txtFromDate.Text)) + "&MinExceptHours=" + HttpUtility.UrlEncode(MinExceptkHours) + "&dtTo=" + HttpUtility.UrlEncode(Convert.ToString(txtToDate.Text)) + "&empid=" + HttpUtility.UrlEncode(empId) +
                           "&shft=" + Convert.ToInt16(ddlShift.SelectedValue)
                           + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + "&SwipeCard=" + HttpUtility.UrlEncode(Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&ReportHeaderName=" + HttpUtility.UrlEncode(CompanyHeaderName) + "','','left=10px, top=60px, width=1200px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    }
                    else if (rbtEarlyEntry.Checked)
                    {

                        strchecker += "window.open('TA_UI_Report_Graphical_View.aspx?ReportName=EarlyEntry&dtFrom=" + HttpUtility.UrlEncode(Convert.ToString(txtFromDate.Text)) + "&MinExceptHours=" + HttpUtility.UrlEncode(MinExceptkHours) + "&dtTo=" + HttpUtility.UrlEncode(Convert.ToString(txtToDate.Text)) + "&empid=" + HttpUtility.UrlEncode(empId) +
                          "&shft=" + Convert.ToInt16(ddlShift.SelectedValue)
                          + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + "&SwipeCard=" + HttpUtility.UrlEncode(Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''")) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&ReportHeaderName=" + HttpUtility.UrlEncode(CompanyHeaderName) + "','','left=10px, top=60px, width=1200px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    }
                    strchecker += "</script>";
                    Response.Write(strchecker);
                }
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Scheduler save: instead of running the report, it turns the filters into a string, writes it
    /// into hidden fields of the top-level parent window, and closes the modal. Any exception is
    /// swallowed, so a failure leaves the modal open with no message.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                String empName = string.Empty;


                string reportType = "";

                string nodes = string.Empty;
                string empIds = "";

                // Individual users save only their own employee code from session, with no level
                // nodes and no name.
                if (intIndividualUser >= 1)
                {
                    nodes = string.Empty;
                    empIds = string.Empty;
                    empIds = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    empIds = txtEmployeeId.Text.Trim().ToString();

                    empName = txtEmployeeName.Text.Replace("'", "''");


                    // Level nodes for the session parent level within the user's level rights.
                    // Like names and ids, commas in it become '~', so Page_Load's comma split
                    // still yields 17 entries. Example: nodes 3,7 is saved as 3~7.
                    nodes = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                    if (nodes.Contains(","))
                    {
                        nodes = nodes.Replace(",", "~");
                    }


                    if (empName.Contains(","))
                    {
                        empName = empName.Replace(",", "~");

                    }

                    if (empIds.Contains(","))
                    {
                        empIds = empIds.Replace(",", "~");

                    }
                }
                // Builds 17 '@Name=value' pairs joined by commas in a fixed order. Page_Load
                // restores them by position (2 ids, 3 shift, 4 name, 6 category, 7 type, 11
                // parent, 12 designation, 14 hours, 15 gender), so any new pair must go at the
                // end. Names vary by type, such as @fromDat for early exit, but the order does
                // not.
                StringBuilder hdnFilters = new StringBuilder();
                if (rbtlatein.Checked)
                {
                    reportType = "LateEntry";
                    Session["LateReportName"] = "LateEntry";
                    // The dates are saved as the placeholder tokens Duration_From and Duration_To
                    // with surrounding spaces, not as real dates from the text boxes.
                    hdnFilters.Append("@FromDate= Duration_From ,");
                    hdnFilters.Append("@ToDate= Duration_To ,");
                    hdnFilters.Append("@EmployeeID=" + empIds + ",");
                    hdnFilters.Append("@shift=" + ddlShift.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeName=" + empName + ",");
                    // Late entry and early exit save LevelID=0, whereas early entry, late exit and
                    // All save the computed nodes.
                    hdnFilters.Append("@LevelID=0,");
                    hdnFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                    hdnFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    hdnFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    hdnFilters.Append("@EmpSwipeCard=" + EmployeeId + ",");
                    hdnFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    hdnFilters.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                    hdnFilters.Append("@ExportType=1,");
                    hdnFilters.Append("@MINExceptionHOURS=" + Convert.ToString(txtMinExceptionHours.Text) + ",");
                    hdnFilters.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    hdnFilters.Append("@EmpAutoId=0");
                }
                else if (rbtEarlyExit.Checked)
                {
                    reportType = "EarlyExit";
                    Session["LateReportName"] = "EarlyExit";
                    hdnFilters.Append("@fromDat= Duration_From ,");
                    hdnFilters.Append("@ToDat= Duration_To ,");
                    hdnFilters.Append("@empId=" + empIds + ",");
                    hdnFilters.Append("@shift=" + ddlShift.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeName=" + empName + ",");
                    hdnFilters.Append("@LevelID=0,");
                    hdnFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                    hdnFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    hdnFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    hdnFilters.Append("@EmpSwipeCard=" + EmployeeId + ",");
                    hdnFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    hdnFilters.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                    hdnFilters.Append("@ExportType=1,");
                    hdnFilters.Append("@MINExceptionHOURS=" + Convert.ToString(txtMinExceptionHours.Text) + ",");
                    hdnFilters.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    hdnFilters.Append("@EmpAutoId=0");
                }
                else if (rbtEarlyEntry.Checked)
                {
                    reportType = "EarlyEntry";
                    Session["LateReportName"] = "EarlyEntry";
                    hdnFilters.Append("@FromDate= Duration_From ,");
                    hdnFilters.Append("@ToDate= Duration_To ,");
                    hdnFilters.Append("@EmployeeID=" + empIds + ",");
                    hdnFilters.Append("@shift=" + ddlShift.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeName=" + empName + ",");
                    hdnFilters.Append("@LevelID=" + nodes + ",");
                    hdnFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                    hdnFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    hdnFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    hdnFilters.Append("@EmpSwipeCard=" + EmployeeId + ",");
                    hdnFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    // Early entry always saves designation 0 and Gender=Both, which is why
                    // Page_Load's schedule restore leaves those two controls alone for it.
                    hdnFilters.Append("@DesignationID=0,");
                    hdnFilters.Append("@ExportType=1,");
                    hdnFilters.Append("@MINExceptionHOURS=" + Convert.ToString(txtMinExceptionHours.Text) + ",");
                    hdnFilters.Append("@Gender=Both,");
                    hdnFilters.Append("@EmpAutoId=0");
                }
                else if (rbtLateExit.Checked)
                {
                    reportType = "LateExit";
                    Session["LateReportName"] = "LateExit";
                    hdnFilters.Append("@fromDat= Duration_From ,");
                    hdnFilters.Append("@ToDat= Duration_To ,");
                    hdnFilters.Append("@EmployeeId=" + empIds + ",");
                    hdnFilters.Append("@shift=" + ddlShift.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeName=" + empName + ",");
                    hdnFilters.Append("@LevelID= " + nodes + ",");
                    hdnFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                    hdnFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    hdnFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    hdnFilters.Append("@EmpSwipeCard=" + EmployeeId + ",");
                    hdnFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    hdnFilters.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                    hdnFilters.Append("@ExportType=1,");
                    hdnFilters.Append("@MINExceptionHOURS=" + Convert.ToString(txtMinExceptionHours.Text) + ",");
                    hdnFilters.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    hdnFilters.Append("@EmpAutoId=0");
                }
                else
                {
                    // Any other state, including no radio checked at all, is saved as All.
                    reportType = "All";
                    Session["LateReportName"] = "All";
                    hdnFilters.Append("@FromDate= Duration_From ,");
                    hdnFilters.Append("@ToDate= Duration_To ,");
                    hdnFilters.Append("@EmployeeID=" + empIds + ",");
                    hdnFilters.Append("@shift=" + ddlShift.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeName=" + empName + ",");
                    hdnFilters.Append("@LevelID= " + nodes + ",");
                    hdnFilters.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                    hdnFilters.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                    hdnFilters.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    hdnFilters.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    hdnFilters.Append("@EmpSwipeCard=" + EmployeeId + ",");
                    hdnFilters.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    hdnFilters.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                    hdnFilters.Append("@ExportType=1,");
                    hdnFilters.Append("@MINExceptionHOURS=" + Convert.ToString(txtMinExceptionHours.Text) + ",");
                    hdnFilters.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    hdnFilters.Append("@EmpAutoId=0");
                }

                Session["hdnReportFilters"] = string.Empty;
                // The StringBuilder itself is stored; Convert.ToString in Page_Load turns it back
                // into its text.
                Session["hdnReportFilters"] = hdnFilters;

                string scriptstring = "<script language=\"javascript\">";

                // Writes the filters, parent level id and report type into hidden inputs of the
                // top window, found by their generated client ids. JavaScriptStringEncode keeps
                // quotes in the filter text from ending the script string early.
                scriptstring += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(hdnFilters.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='"
                                + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnReportType').value='" + reportType + "'}";

                // Hides the #myModalReport modal in the parent window that hosts this page.
                scriptstring += "parent.$('#myModalReport').modal('hide');";
                scriptstring += "</script>";

                Response.Write(scriptstring);
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Only closes the parent's modal; nothing is saved or run.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        String strchecker3 = "<script language='javascript'>";

        strchecker3 += "parent.$('#myModalReport').modal('hide');";
        strchecker3 += "</script>";
        Page.RegisterStartupScript("close report window", strchecker3);
    }

    /// <summary>
    /// Copies control and session values into fields for GetData and the URL builders. It relies on
    /// Page_Load having converted strFromdate and strTodate earlier in the same request.
    /// </summary>
    private void GetAndSetFieldValues()
    {
        // Without ReportsBasedOn in session, strEmpAutoId keeps its initial '0'. The value 'False'
        // also gives 0; any other value takes EmpAutoID from session.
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
        // The 'All' shift item gives 0 here; a non-numeric value would throw before any query
        // runs.
        shft = Convert.ToInt16(ddlShift.SelectedValue);

        if (txtFromDate.Text != "")
        {
            // dtFrom takes the converted string only when the text box is not empty, otherwise it
            // stays empty.
            dtFrom = strFromdate;
        }

        if (txtToDate.Text != "")
        {
            dtTo = strTodate;
        }
        /*--- To capture indlividual employee Report while login with employee code card----*/
        if (intIndividualUser >= 1)
        {
            // Individual users get the employee from session with no name or level filter.
            // employeeName keeps its initial empty value because only the else branch sets it.
            empName = string.Empty;
            Level = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text).Trim();
            // employeeName doubles single quotes before going to the queries and URLs, so a'b
            // becomes a''b. empName keeps the raw text.
            employeeName = txtEmployeeName.Text.Replace("'", "''");


            // Level nodes for the selected parent level within the user's level rights, also kept
            // in gStrLevel.
            Level = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
            gStrLevel = Level;
        }

        MinExceptkHours = Convert.ToString(txtMinExceptionHours.Text);
    }

    /// <summary>
    /// Hands the DataSet to Excel_Export.aspx through session and passes the dates as displayed.
    /// The redirect ends this request.
    /// </summary>
    public void redirectToExportPage(DataSet ds, string reportName)
    {
        Session["Export_ExcelData"] = ds;
        Response.Redirect("Excel_Export.aspx?ReportName=" + reportName + "&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text) );
    }
    /// <summary>
    /// Runs the export query through GetData and redirects to the export page for the four single
    /// report types. With All checked no branch matches, so after the query the page simply renders
    /// again.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                GetAndSetFieldValues();

                DataSet ds = new DataSet();
                ds = GetData("Export");


                if (ds.Tables["Table"] == null || ds.Tables["Table"].Rows.Count == 0)
                {
                    // An empty result stops before any redirect, so the export page is never
                    // opened without data.
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }

                if (rbtlatein.Checked)
                {
                    redirectToExportPage(ds, "Late Entry");
                }
                if (rbtEarlyExit.Checked)
                {
                    redirectToExportPage(ds, "Early Exit");
                }
                if (rbtEarlyEntry.Checked)
                {
                    redirectToExportPage(ds, "Early Entry");
                }
                if (rbtLateExit.Checked)
                {
                    redirectToExportPage(ds, "Late Exit");
                }
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Picks one GetReports query based on the checked report radio. The argument order differs per
    /// call (some start with the employee id, others with the dates), so each call must match its
    /// own method. The exception query used for All passes an empty swipe card instead of empId.
    /// </summary>
    private DataSet GetData(string whichbtn)
    {
        DataSet ds = new DataSet();
        if (rbtlatein.Checked)
        {
            // Only the late entry call parses the auto id as Int64; the others use Int32. The
            // literal 1 is passed only to the late entry, early exit and early entry queries.
            ds = rptEmp.SelectLateInstanceReport(empId, Level, dtFrom, dtTo, employeeName, Convert.ToInt16(ddlShift.SelectedValue), Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), empId, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt64(strEmpAutoId), 1, MinExceptkHours);

        }
        else if (rbtEarlyExit.Checked)
        {
            ds = rptEmp.SelectEarlyOutReportNew(dtFrom, dtTo, empId, Convert.ToInt16(ddlShift.SelectedValue), employeeName, Level, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), empId, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue,1,MinExceptkHours, Convert.ToInt32(strEmpAutoId));
        }
        else if (rbtEarlyEntry.Checked)
        {
            ds = rptEmp.SelectEarlyEntryReport(empId, Level, dtFrom, dtTo, employeeName, shft, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), empId, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, 1, MinExceptkHours, Convert.ToInt32(strEmpAutoId));
        }
        else if (rbtLateExit.Checked)
        {
            ds = rptEmp.SelectLateExit(dtFrom, dtTo, empId, shft, employeeName, Level, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), empId, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, MinExceptkHours, Convert.ToInt32(strEmpAutoId));
        }
        else
        {
            ds = rptEmp.SelectExceptionReport(empId, Level, dtFrom, dtTo, employeeName, shft, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, MinExceptkHours, Convert.ToInt32(strEmpAutoId));
        }
        return ds;
    }

    /// <summary>
    /// Builds an .xls workbook with NPOI and streams it as a download. Layout: an optional company
    /// header row, a title row with the date range, one empty row, a heading row, then one row per
    /// record with a Sub Total row after each run of the same employee. Rows must arrive grouped by
    /// employee; otherwise one employee gets several subtotals.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp)
    {
        //Set Excel sheet heading
        HSSFWorkbook hssfworkbook = new HSSFWorkbook();
        DataTable dt = new DataTable();
        // The company header is looked up only for a non-zero parent level; the empty DataTable
        // otherwise means no header row is written.
        if (Convert.ToInt16(Session["parentLevelId"]) != 0)
        {
            dt = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
        }

        // SheetName doubles as the title text and ReportName as the file prefix.
        if (rbtlatein.Checked)
        {
            SheetName = "Late Entry Report";
            ReportName = "LateEntryReport";
            Cellvalcount = 11;
        }
        else if (rbtEarlyExit.Checked)
        {
            SheetName = "Early Exit Report";
            ReportName = "EarlyExitReport";
            Cellvalcount = 11;
        }
        else if (rbtEarlyEntry.Checked)
        {
            SheetName = "Early Entry Report";
            ReportName = "EarlyEntryReport";
            Cellvalcount = 10;
        }
        else if (rbtLateExit.Checked)
        {
            SheetName = "Late Exit Report";
            ReportName = "LateExitReport";
            Cellvalcount = 10;
        }


        string time_format = string.Empty;
        // Session ITimeFormat 'HH:mm' keeps 24-hour times. Any other value gives 12-hour times
        // with AM/PM, so 14:05 becomes 02:05 PM.
        if (Convert.ToString(Session["ITimeFormat"]) == "HH:mm")
        {
            time_format = "HH:mm";
        }
        else
        {
            time_format = "hh:mm tt";
        }

        sheet = hssfworkbook.CreateSheet(SheetName);
        int indx = 0;

        // indx advances as each row is created, and row1 always points at the row being filled.
        IRow row1 = sheet.CreateRow(indx);
        HSSFFont fontheader = (HSSFFont)hssfworkbook.CreateFont();
        fontheader.Boldweight = (short)FontBoldWeight.Bold;
        fontheader.Color = HSSFColor.Maroon.Index;
        fontheader.FontHeightInPoints = 10;


        // 'formula' is the bold maroon bordered style for headings and subtotals, 'style' the
        // centred bold style for titles, and 'style2' the plain bordered style for data cells.
        HSSFCellStyle formula = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        formula.SetFont(fontheader);

        formula.FillForegroundColor = IndexedColors.White.Index;
        formula.FillPattern = FillPattern.SolidForeground;
        formula.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        formula.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        formula.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        formula.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        HSSFCellStyle style = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        style.SetFont(fontheader);
        style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

        HSSFCellStyle style2 = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        style2.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        style2.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        style2.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        style2.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;


        // Merges columns 0 to Cellvalcount on the header row so the company name spans the table
        // width.
        if (dt.Rows.Count > 0)
        {
            row1.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(indx, indx, 0, Cellvalcount));
            row1.GetCell(0).CellStyle = style;
            indx = indx + 1;
            row1 = sheet.CreateRow(indx);
        }


        row1.CreateCell(0).SetCellValue(SheetName + " From - " + Convert.ToString(txtFromDate.Text) + " -  To - " + Convert.ToString(txtToDate.Text));
        row1.GetCell(0).CellStyle = style;
        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(indx, indx, 0, Cellvalcount));
        indx = indx + 1;
        // Creates a row and then moves past it, leaving one empty row between the title and the
        // headings.
        row1 = sheet.CreateRow(indx);

        indx = indx + 1;
        row1 = sheet.CreateRow(indx);

        // Late entry and early entry share one layout keyed on CardNo; only late entry adds a
        // Reason column at index 11.
        if (rbtlatein.Checked || rbtEarlyEntry.Checked)
        {

            row1.CreateCell(0).SetCellValue("Sl.No");
            row1.CreateCell(1).SetCellValue("Employee ID");
            row1.CreateCell(2).SetCellValue("Employee Name");
            row1.CreateCell(3).SetCellValue("Level");
            row1.CreateCell(4).SetCellValue("Designation");
            row1.CreateCell(5).SetCellValue("Gender");
            row1.CreateCell(6).SetCellValue("Date");
            row1.CreateCell(7).SetCellValue("Shift Short Name");
            if (rbtEarlyEntry.Checked)
            {
                row1.CreateCell(8).SetCellValue("Shift In Time");
                row1.CreateCell(9).SetCellValue("Actual In Time");
                row1.CreateCell(10).SetCellValue("Early by Hrs");
            }
            else
            {
                row1.CreateCell(8).SetCellValue("Shift Start Time");
                row1.CreateCell(9).SetCellValue("Actual In Time");
                row1.CreateCell(10).SetCellValue("Late by Hrs");
            }
            if (rbtlatein.Checked)
            {
                row1.CreateCell(11).SetCellValue("Reason");
            }

            // Every heading cell from 0 to Cellvalcount must exist. This holds because
            // Cellvalcount is 11 when Reason is present and 10 when it is not.
            for (int cnt = 0; cnt <= Cellvalcount; cnt++)
            {
                row1.GetCell(cnt).CellStyle = formula;
            }
            indx = indx + 1;
            #region Fill sheet data

            string cardNo = string.Empty;
            // Per-employee accumulators: totalTime in minutes and rowCount in records. slno
            // numbers employees, not rows.
            double totalTime = 0;
            int rowCount = 0;
            int slno = 0;
            foreach (DataRow row in dsEmp.Tables[0].Rows)
            {
                // A change of CardNo closes the previous employee's group with a Sub Total row
                // before the new record is written. Example: 30, 45 and 60 late minutes sum to 135
                // minutes, shown as '02:15 ( 3 Days )'.
                if (cardNo != string.Empty && cardNo != Convert.ToString(row["CardNo"]))
                {
                    row1 = sheet.CreateRow(indx);
                    row1.CreateCell(9).SetCellValue("Sub Total");
                    row1.GetCell(9).CellStyle = formula;

                    result = TimeSpan.FromMinutes(totalTime);
                    fromTimeString = result.ToString();

                    // Hours come from TotalHours cast to int, so totals longer than a day do not
                    // wrap: 1500 minutes shows as 25:00.
                    row1.CreateCell(10).SetCellValue(String.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes) + " ( " + rowCount + " Days )");


                    row1.GetCell(10).CellStyle = formula;

                    if (rbtlatein.Checked)
                    {
                        row1.CreateCell(11).SetCellValue("");
                        row1.GetCell(11).CellStyle = formula;
                    }
                    totalTime = 0;
                    rowCount = 0;
                    indx = indx + 1;

                }
                row1 = sheet.CreateRow(indx);
                // Only the first record of each employee gets the next serial number; later
                // records leave column 0 blank.
                if (cardNo == string.Empty || cardNo != Convert.ToString(row["CardNo"]))
                {
                    slno = slno + 1;
                    row1.CreateCell(0).SetCellValue(slno);
                }
                else
                {
                    row1.CreateCell(0).SetCellValue("");
                }
                row1.CreateCell(1).SetCellValue(Convert.ToString(row["CardNo"]));
                row1.CreateCell(2).SetCellValue(Convert.ToString(row["Employee Name"]));
                row1.CreateCell(3).SetCellValue(Convert.ToString(row["Level Name"]));
                row1.CreateCell(4).SetCellValue(Convert.ToString(row["Designation"]));
                row1.CreateCell(5).SetCellValue(Convert.ToString(row["Gender"]));
                row1.CreateCell(6).SetCellValue(Convert.ToString(row["Date"]));
                row1.CreateCell(7).SetCellValue(Convert.ToString(row["shift_shortName"]));
                // Empty times are written as they are. Other times are parsed with
                // Convert.ToDateTime under the current culture and reformatted with time_format.
                if (Convert.ToString(row["Shift_StartTime"]) == string.Empty)
                {
                    row1.CreateCell(8).SetCellValue(Convert.ToString(row["Shift_StartTime"]));
                }
                else
                {
                    row1.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(row["Shift_StartTime"])).ToString(time_format));
                }

                if (Convert.ToString(row["InTime"]) == string.Empty)
                {
                    row1.CreateCell(9).SetCellValue(Convert.ToString(row["InTime"]));
                }
                else
                {
                    row1.CreateCell(9).SetCellValue(Convert.ToDateTime(Convert.ToString(row["InTime"])).ToString(time_format));
                }

                if (rbtEarlyEntry.Checked)
                {
                    row1.CreateCell(10).SetCellValue(Convert.ToString(row["earlyby"]));
                }
                else
                {
                    row1.CreateCell(10).SetCellValue(Convert.ToString(row["LateBy"]));
                }

                if (rbtlatein.Checked)
                {
                    row1.CreateCell(11).SetCellValue(Convert.ToString(row["Reason"]));
                }

                if (rbtEarlyEntry.Checked)
                {
                    totalTime += Convert.ToDouble(row["earlyInMins"]);
                }
                else
                {
                    totalTime += Convert.ToDouble(row["LateInMins"]);
                }
                rowCount = rowCount + 1;
                cardNo = Convert.ToString(row["CardNo"]);
                // Styles and auto-sizes every column of the record row; all cells from 0 to
                // Cellvalcount must have been created above.
                for (int i = 0; i <= Cellvalcount; i++)
                {
                    row1.GetCell(i).CellStyle = style2;
                    sheet.AutoSizeColumn(i);
                }
                indx++;
            }

            // Final Sub Total for the last employee. It is written even when the table had no
            // rows, in which case it reads '00:00 ( 0 Days )'.
            row1 = sheet.CreateRow(indx);
            row1.CreateCell(9).SetCellValue("Sub Total");
            row1.GetCell(9).CellStyle = formula;


            result = TimeSpan.FromMinutes(totalTime);
            row1.CreateCell(10).SetCellValue(String.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes) + " ( " + rowCount + " Days )");


            row1.GetCell(10).CellStyle = formula;

            if (rbtlatein.Checked)
            {
                row1.CreateCell(11).SetCellValue("");
                row1.GetCell(11).CellStyle = formula;
            }
            totalTime = 0;
            rowCount = 0;
            indx = indx + 1;
            #endregion

        }
        else if (rbtEarlyExit.Checked)
        {
            // Early exit has its own columns keyed on Employee_Code_Id: always 12 columns
            // including Reason, with the subtotal taken from EarlyOutMins.
            row1.CreateCell(0).SetCellValue("Sl.No");
            row1.CreateCell(1).SetCellValue("Employee ID");
            row1.CreateCell(2).SetCellValue("Employee Name");
            row1.CreateCell(3).SetCellValue("Level");
            row1.CreateCell(4).SetCellValue("Designation");
            row1.CreateCell(5).SetCellValue("Gender");
            row1.CreateCell(6).SetCellValue("Date");
            row1.CreateCell(7).SetCellValue("Shift Short Name");
            row1.CreateCell(8).SetCellValue("Shift Out Time");
            row1.CreateCell(9).SetCellValue("Actual Shift Out Time");
            row1.CreateCell(10).SetCellValue("Early by");
            row1.CreateCell(11).SetCellValue("Reason");


            for (int cnt = 0; cnt <= 11; cnt++)
            {
                row1.GetCell(cnt).CellStyle = formula;
            }
            indx = indx + 1;
            #region Fill sheet data

            string cardNo = string.Empty;
            double totalTime = 0;

            int rowCount = 0; int slno = 0;
            foreach (DataRow row in dsEmp.Tables[0].Rows)
            {
                // Same grouping rule as above, keyed on Employee_Code_Id instead of CardNo.
                if (cardNo != string.Empty && cardNo != Convert.ToString(row["Employee_Code_Id"]))
                {
                    row1 = sheet.CreateRow(indx);
                    row1.CreateCell(9).SetCellValue("Sub Total");
                    row1.GetCell(9).CellStyle = formula;

                    result = TimeSpan.FromMinutes(totalTime);

                    row1.CreateCell(10).SetCellValue(String.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes) + " ( " + rowCount + " Days )");


                    row1.GetCell(10).CellStyle = formula;

                    row1.CreateCell(11).SetCellValue("");
                    row1.GetCell(11).CellStyle = formula;

                    totalTime = 0;
                    rowCount = 0;
                    indx = indx + 1;

                }
                row1 = sheet.CreateRow(indx);
                if (cardNo == string.Empty || cardNo != Convert.ToString(row["Employee_Code_Id"]))
                {
                    slno = slno + 1;
                    row1.CreateCell(0).SetCellValue(slno);
                }
                else
                {
                    row1.CreateCell(0).SetCellValue("");
                }
                row1.CreateCell(1).SetCellValue(Convert.ToString(row["Employee_Code_Id"]));
                row1.CreateCell(2).SetCellValue(Convert.ToString(row["Employee_FirstName"]));
                row1.CreateCell(3).SetCellValue(Convert.ToString(row["LevelName"]));
                row1.CreateCell(4).SetCellValue(Convert.ToString(row["TitleName"]));
                row1.CreateCell(5).SetCellValue(Convert.ToString(row["Gender"]));
                row1.CreateCell(6).SetCellValue(Convert.ToString(row["Date"]));
                row1.CreateCell(7).SetCellValue(Convert.ToString(row["shift_shortName"]));
                if (Convert.ToString(row["shiftOut"]) == string.Empty)
                {
                    row1.CreateCell(8).SetCellValue(Convert.ToString(row["shiftOut"]));
                }
                else
                {
                    row1.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(row["shiftOut"])).ToString(time_format));
                }

                if (Convert.ToString(row["OutTime"]) == string.Empty)
                {
                    row1.CreateCell(9).SetCellValue(Convert.ToString(row["OutTime"]));
                }
                else
                {
                    row1.CreateCell(9).SetCellValue(Convert.ToDateTime(Convert.ToString(row["OutTime"])).ToString(time_format));
                }

                row1.CreateCell(10).SetCellValue(Convert.ToString(row["EarlyOut"]));

                row1.CreateCell(11).SetCellValue(Convert.ToString(row["Reason"]));
                // EarlyOutMins feeds the subtotal, while the EarlyOut column holds the displayed
                // value.
                totalTime += Convert.ToDouble(row["EarlyOutMins"]);
                rowCount = rowCount + 1;
                cardNo = Convert.ToString(row["Employee_Code_Id"]);
                for (int i = 0; i <= 11; i++)
                {
                    row1.GetCell(i).CellStyle = style2;
                    sheet.AutoSizeColumn(i);
                }
                indx++;
            }

            row1 = sheet.CreateRow(indx);
            row1.CreateCell(9).SetCellValue("Sub Total");
            row1.GetCell(9).CellStyle = formula;

            result = TimeSpan.FromMinutes(totalTime);

            row1.CreateCell(10).SetCellValue(String.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes) + " ( " + rowCount + " Days )");

            row1.GetCell(10).CellStyle = formula;

            row1.CreateCell(11).SetCellValue("");
            row1.GetCell(11).CellStyle = formula;

            totalTime = 0;
            rowCount = 0;
            indx = indx + 1;
            #endregion

        }
        else if (rbtLateExit.Checked)
        {
            // Late exit: 11 columns with no Reason. The subtotal adds ExtraMins and is shown under
            // the Extra Hours heading.
            row1.CreateCell(0).SetCellValue("Sl.No");
            row1.CreateCell(1).SetCellValue("Employee ID");
            row1.CreateCell(2).SetCellValue("Employee Name");
            row1.CreateCell(3).SetCellValue("Level");
            row1.CreateCell(4).SetCellValue("Designation");
            row1.CreateCell(5).SetCellValue("Gender");
            row1.CreateCell(6).SetCellValue("Date");
            row1.CreateCell(7).SetCellValue("Shift Short Name");
            row1.CreateCell(8).SetCellValue("Shift Out Time");
            row1.CreateCell(9).SetCellValue("Actual Out Time");
            row1.CreateCell(10).SetCellValue("Extra Hours");


            for (int cnt = 0; cnt <= 10; cnt++)
            {
                row1.GetCell(cnt).CellStyle = formula;
            }
            indx = indx + 1;
            #region Fill sheet data

            string cardNo = string.Empty;
            double totalTime = 0;

            int rowCount = 0; int slno = 0;
            foreach (DataRow row in dsEmp.Tables[0].Rows)
            {
                if (cardNo != string.Empty && cardNo != Convert.ToString(row["Employee_Code_Id"]))
                {
                    row1 = sheet.CreateRow(indx);
                    row1.CreateCell(9).SetCellValue("Sub Total");
                    row1.GetCell(9).CellStyle = formula;

                    result = TimeSpan.FromMinutes(totalTime);

                    row1.CreateCell(10).SetCellValue(String.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes) + " ( " + rowCount + " Days )");

                    row1.GetCell(10).CellStyle = formula;

                    totalTime = 0;
                    rowCount = 0;
                    indx = indx + 1;

                }
                row1 = sheet.CreateRow(indx);
                if (cardNo == string.Empty || cardNo != Convert.ToString(row["Employee_Code_Id"]))
                {
                    slno = slno + 1;
                    row1.CreateCell(0).SetCellValue(slno);
                }
                else
                {
                    row1.CreateCell(0).SetCellValue("");
                }
                row1.CreateCell(1).SetCellValue(Convert.ToString(row["Employee_Code_Id"]));
                row1.CreateCell(2).SetCellValue(Convert.ToString(row["empName"]));
                row1.CreateCell(3).SetCellValue(Convert.ToString(row["Level Name"]));
                row1.CreateCell(4).SetCellValue(Convert.ToString(row["TitleName"]));
                row1.CreateCell(5).SetCellValue(Convert.ToString(row["Gender"]));
                row1.CreateCell(6).SetCellValue(Convert.ToString(row["Date"]));
                row1.CreateCell(7).SetCellValue(Convert.ToString(row["shift_shortName"]));
                if (Convert.ToString(row["shiftOut"]) == string.Empty)
                {
                    row1.CreateCell(8).SetCellValue(Convert.ToString(row["shiftOut"]));
                }
                else
                {
                    row1.CreateCell(8).SetCellValue(Convert.ToDateTime(Convert.ToString(row["shiftOut"])).ToString(time_format));
                }

                if (Convert.ToString(row["OutTime"]) == string.Empty)
                {
                    row1.CreateCell(9).SetCellValue(Convert.ToString(row["OutTime"]));
                }
                else
                {
                    row1.CreateCell(9).SetCellValue(Convert.ToDateTime(Convert.ToString(row["OutTime"])).ToString(time_format));
                }

                row1.CreateCell(10).SetCellValue(Convert.ToString(row["hrsExtra"]));
                totalTime += Convert.ToDouble(row["ExtraMins"]);
                rowCount = rowCount + 1;
                cardNo = Convert.ToString(row["Employee_Code_Id"]);
                for (int i = 0; i <= 10; i++)
                {
                    row1.GetCell(i).CellStyle = style2;
                    sheet.AutoSizeColumn(i);
                }
                indx++;
            }

            row1 = sheet.CreateRow(indx);
            row1.CreateCell(9).SetCellValue("Sub Total");
            row1.GetCell(9).CellStyle = formula;

            result = TimeSpan.FromMinutes(totalTime);

            row1.CreateCell(10).SetCellValue(String.Format("{0:00}:{1:00}", (int)result.TotalHours, result.Minutes) + " ( " + rowCount + " Days )");

            row1.GetCell(10).CellStyle = formula;

            totalTime = 0;
            rowCount = 0;
            indx = indx + 1;
            #endregion

        }
        // The workbook is written to memory first so the whole file is sent as one byte array.
        using (var exportData = new MemoryStream())
        {
            hssfworkbook.Write(exportData);
            // {0:d} is the current culture's short date pattern, and '/' is replaced by '-' so the
            // file name contains no slashes. A M/d/yyyy pattern, for example, gives a name of the
            // form LateEntryReport-M-d-yyyy.xls.
            saveAsFileName = string.Format(ReportName + "-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            // Clear drops any page output buffered so far while keeping the headers set above; End
            // then stops the page so no markup follows the file bytes.
            Response.Clear();
            Response.BinaryWrite(exportData.ToArray());
            Response.End();
        }
    }
}
