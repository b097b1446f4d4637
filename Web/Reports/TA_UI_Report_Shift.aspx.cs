/*
 * Lets users filter employees, pick one date and open a shift report in a popup viewer window or
 * download it as an .xls workbook. Page_Load localizes captions from a session-chosen resource
 * set, checks view rights, fills the dropdowns on first load and converts the date into
 * strFromdate for the click handlers. For the first report type, GetData merges permanent shifts,
 * temporary overrides and unallocated employees into the dtPermanentShift field; the second type
 * fetches nearest matching shift rows directly. With a Source query value the page runs in a popup
 * that restores saved filters and writes them back to its parent window.
 */
using DevExpress.Web;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;
using System.Web.SessionState;
using System.Reflection;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Drawing;
using System.Timers;
using System.Diagnostics.Eventing.Reader;
using System.Net.Mail;
using System.Data.Odbc;
using ASP;
using Base;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using static NPOI.HSSF.Util.HSSFColor;
using DevExpress;
using static NPOI.HSSF.UserModel.HeaderFooter;
using NPOI.Util;
using NPOI.HPSF;

public partial class Reports_TA_UI_Report_Shift : BasePage, IRequiresSessionState
{
    /// <summary>
    /// Controls read and set by the handlers below. Hidden1 and Hidden2 get the session IDateFormat
    /// on first load. hdnReportFilters carries the comma-separated saved filter text that
    /// IDTest1_Click splits, and IDTest1_Click copies hdnCompanyId1 into the session.
    /// </summary>
    protected Label lblShiftReport;
    protected HiddenField Hidden1;
    protected HiddenField Hidden2;
    protected HiddenField hdnReportFilters;
    protected HiddenField hdnReportType1;
    protected HiddenField hdnCompanyId1;
    protected SiteMapPath site;
    protected HtmlGenericControl conHeader;
    protected Label lblFilter;
    protected Label Label1;
    protected Label lblEmployeeName;
    protected TextBox txtEmployeeName;
    protected Label lblEmployeeId;
    protected TextBox txtEmployeeId;
    protected Label lblEmpCategory;
    protected DropDownList ddlEmpCatagory;
    protected Label lblEmpType;
    protected DropDownList ddlEmpType;
    protected Label lblDesignation;
    protected DropDownList ddlDesignation;
    protected Label lblGender;
    protected DropDownList ddlGender;
    protected Label lblShift;
    protected DropDownList ddlShift;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label lblEmpSwipe;
    protected TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected HtmlGenericControl divEmployeeDetails;
    protected Label lblReportType;
    protected RadioButtonList rbReportType;
    protected Label lblTimePeriod;
    protected TextBox txtFromDate;
    protected RequiredFieldValidator reqFromDate;
    /// <summary>
    /// Level picker control; IDTest1_Click hides it when saved filters are loaded, while the report
    /// calls take the level id from Session["parentLevelId"].
    /// </summary>
    protected UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;
    protected PlaceHolder PlaceHolderShift;
    protected UpdatePanel upOrgLevel;
    protected RadioButton rbtNormalReport;
    protected RadioButton rbtGraphReport;
    protected LinkButton btn_View;
    protected LinkButton btn_Export;
    protected HtmlGenericControl trView;
    protected Button IDTest1;
    protected LinkButton btnSave;
    protected LinkButton btnBack;
    protected ValidationSummary ValidationSummary1;
    protected HtmlGenericControl trSave;
    /// <summary>
    /// Built in Page_Load on every request from the session language. LoadStrings, the alert script
    /// and every localized caption or message read it together with ci, so nothing that uses them
    /// may run before Page_Load.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Helper objects created fresh for each request. rptEmp runs every report query on this page,
    /// and objCheckUser supplies the rights check and the individual-user test.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    HeaderInformation hdrTable = new HeaderInformation();
    GetReports rptEmp = new GetReports();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Employee auto id sent to the report queries. It stays "0" unless Session["ReportsBasedOn"]
    /// holds anything other than "False", in which case Session["EmpAutoID"] is used. It is parsed
    /// with Convert.ToInt64, so it must hold numeric text.
    /// </summary>
    string strEmpAutoId = "0";
    /// <summary>
    /// Date from txtFromDate, converted with the session MDateFormat. Page_Load sets it on every
    /// request before any click handler runs, and GetData, btn_View_Click and btn_Export_Click pass
    /// it on as the report date.
    /// </summary>
    string strFromdate;
    private string gstrDateFormat;
    /// <summary>
    /// Result of CheckIndividualUser for the user group. A value of 1 or more switches the page to
    /// own-data mode: the employee id comes from Session["EmployeeCodeId"], level nodes stay empty
    /// and the employee filters are hidden.
    /// </summary>
    private int intIndividualUser;
    /// <summary>
    /// Result table of GetData for the first report type. It starts as a new empty table on each
    /// request, so when GetData returns early without filling it, btn_Export_Click sees zero rows.
    /// </summary>
    private DataTable dtPermanentShift = new DataTable();

    private bool blnCheckDataExits = false;
    /// <summary>
    /// Runs on every request and does its steps in this order: base load, resource lookup, client
    /// alert texts, rights check, first-load setup, individual-user restrictions and the
    /// strFromdate conversion.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!Page.IsPostBack)
        {
            base.CheckPages(0);
        }

        // The resource base name is the session's active language, and the resources come from the
        // App_GlobalResources assembly, so each language maps to its own resource set under that
        // name.
        string StrPath = Convert.ToString(Session["Session_ActiveLanguage"]);
        System.Reflection.Assembly m_Assembly;
        m_Assembly = System.Reflection.Assembly.Load("App_GlobalResources");
        rm = new System.Resources.ResourceManager(StrPath, m_Assembly);

        // resource object code strings
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The breadcrumb uses the site map provider whose name is held in the session.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        // On first load LoadStrings runs before the dropdowns are bound, so it only rewrites items
        // already in the lists at this point. Its fixed indexes need those items to exist (three
        // in ddlGender, two in rbReportType); otherwise an ArgumentOutOfRangeException is thrown.
        LoadStrings(ci);
        //resource object code end strings
        string strdisplay = "";
        // Hands the localized alert texts to the client functions MaxLengthh, SetAlertMessages and
        // SetAlertCheckDate in one startup script registered under the key "SetAlertMessages". The
        // argument order must match the parameter order those functions expect.
        strdisplay = strdisplay + "<script language='javascript'>";
        strdisplay = strdisplay + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strdisplay = strdisplay + "SetAlertMessages('" + rm.GetString("Alert_EnterValidFromDate", ci) + "');";
        strdisplay = strdisplay + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','"
                    + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','"
                    + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','"
                    + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','"
                    + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','"
                    + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','"
                    + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','"
                    + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','"
                    + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strdisplay = strdisplay + "</script>";
        this.Page.RegisterStartupScript("SetAlertMessages", strdisplay);

        // Checked on every request, postbacks included, so a group with no rights row is
        // redirected before any click handler runs.
        UserRights();
        if (!IsPostBack)
        {
            // Page_PreInit also reacts to a Source value, by switching to the popup master page.
            // Only the value "Email" changes the layout here; any other Source value skips both
            // branches.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    // Hides four menu elements by their rendered client ids, shows the Save row
                    // and hides the View row and the IDTest1 button. The ids depend on the control
                    // naming produced by the master page and menu control.
                    StringBuilder stbDisableDiv = new StringBuilder();
                    stbDisableDiv.Append("<script language='javascript'>");
                    stbDisableDiv.Append("document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';");
                    stbDisableDiv.Append("document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';");
                    stbDisableDiv.Append("document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';");
                    stbDisableDiv.Append("document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';");
                    stbDisableDiv.Append("</script>");
                    Page.RegisterStartupScript("Script", stbDisableDiv.ToString());
                    trSave.Visible = true;
                    trView.Visible = false;
                    IDTest1.Visible = false;
                }

            }
            else
            {
                // Outside popup mode only the Modifylevel element is hidden and IDTest1 stays
                // invisible. IDTest1_Click registers its own script under the same key "Script" on
                // postbacks.
                StringBuilder stbDisableDiv = new StringBuilder();
                stbDisableDiv.Append("<script language='javascript'>");
                stbDisableDiv.Append("document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';");
                stbDisableDiv.Append("</script>");
                Page.RegisterStartupScript("Script", stbDisableDiv.ToString());
                IDTest1.Visible = false;
            }
            // With a ScheduleId, the client function GethiddenValue runs after load and IDTest1 is
            // made visible; its click handler applies the filters held in hdnReportFilters.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strHidden = hdnReportFilters.Value;
                string strscript;
                strscript = "<script language='javascript' type='text/javascript'>";
                strscript = strscript + "GethiddenValue();";
                strscript = strscript + " </script>";
                this.RegisterStartupScript("setScript", strscript);
                IDTest1.Visible = true;
            }
            // Both hidden fields get the session input format IDateFormat, which is a different
            // session value from the MDateFormat used for the date conversion.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            Hidden2.Value = Convert.ToString(Session["IDateFormat"]);
            // Dropdowns are bound only on the first request; on postbacks their items and
            // selections come back from view state.
            BindingEmployeeCategoryandType();
            FillDesignation();
            fillShift();
            // Adds tooltips just before rendering; the handler is attached only inside this
            // first-load branch.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // Defaults the date box to today, formatted with the session MDateFormat string; if
            // that session value is null, the ToString call throws.
            txtFromDate.Text = Convert.ToDateTime(System.DateTime.Now).ToString(this.Session["MDateFormat"].ToString());
            // Clears any parentLevelId left in the session, so the level filter starts empty and
            // Convert.ToInt16 on the null value yields 0 in the report calls.
            if (this.Session["parentLevelId"] != null || Convert.ToInt16(this.Session["parentLevelId"]) != 0)
            {
                this.Session["parentLevelId"] = null;
            }
            // Uses the same page id 44 that UserRights checks.
            objCommon.menu("ShiftReports", "44");
        }
        // Evaluated on every request. For individual users the dynamic placeholder is emptied and
        // the name, id and swipe card filters are hidden; the click handlers then take the
        // employee from the session.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(this.Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderShift.Controls.Clear();

            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // Runs after the posted form values have been loaded into the date box, so on a postback
        // strFromdate reflects the date the user posted, not the default set on first load.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        // Matches the master page that Page_PreInit sets for popup mode; in that mode the page
        // header is hidden.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    /// <summary>
    /// A master page can only be changed during PreInit, so the popup master for Source requests is
    /// chosen here rather than in Page_Load.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {

        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";

        }


    }

    /// <summary>
    /// selecting the designation
    /// </summary>
    private void FillDesignation()
    {
        // Tables[0] is read directly, so the returned DataSet must hold at least one table. With
        // zero rows the list keeps its existing items, and the tooltip loop still runs.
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
            foreach (ListItem lst in ddlDesignation.Items)
            {
                // The title attribute gives each item a tooltip showing its full text.
                lst.Attributes.Add("title", lst.Text);
            }
        }
    }

    /// <summary>
    /// Selecting the category and type
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        // Category and type lists come from separate queries, each called with an empty string,
        // and follow the same pattern: bind only when rows exist, then add a tooltip to every
        // item.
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
            foreach (ListItem lst in ddlEmpCatagory.Items)
            {
                lst.Attributes.Add("title", lst.Text);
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
            foreach (ListItem lst in ddlEmpType.Items)
            {
                lst.Attributes.Add("title", lst.Text);
            }
        }
    }

    /// <summary>
    /// Server validation for the date. The entered text is converted with the session MDateFormat
    /// and is valid when the date is today or earlier. TimeSpan.Days counts whole days, so an entry
    /// two days after today gives 2 and fails with an alert, while today gives 0 and passes.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        // Any conversion or parse error is caught and leaves e.IsValid at the value the validator
        // passed in.
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            // Today at midnight is the reference point for the difference.
            DateTime thistoday = Convert.ToDateTime(DateTime.Today.Date);
            DateTime myDate = DateTime.Parse(strFromdate);
            TimeSpan TimeSpan = myDate.Subtract(thistoday);

            int days = TimeSpan.Days;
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
    /// Function to Load the Strings from the Resource File
    /// </summary>
    /// <param name="ci">CultureInfo</param>
    private void LoadStrings(CultureInfo ci)
    {

        // LinkButton text is rendered as HTML, so the two non-breaking spaces appear as leading
        // space in the button.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblShiftReport.Text = rm.GetString("Reports_Shift_ShiftReport", ci);
        lblTimePeriod.Text = rm.GetString("ShiftDate", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        // These lines replace the text of fixed list items by index, so each list must already
        // hold that many items.
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        // Item 0 selects the shift report built by GetData; item 1 selects the nearest matching
        // shift report. The click handlers and ExportExcel branch on Items[0].Selected.
        rbReportType.Items[0].Text = rm.GetString("ShiftReportReportType1", ci);
        rbReportType.Items[1].Text = rm.GetString("ShiftReportReportType2", ci);
        lblReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
    }

    /// <summary>
    /// Checking the Userrights
    /// </summary>
    private void UserRights()
    {
        // Reads the view privilege of Session["userGroup_Id"] for page 44. A null or 1 in viewPrv
        // allows viewing; any other value hides both View and Export. No row at all sends the user
        // to ReportsLandingPage.aspx, and Response.Redirect with one argument ends the current
        // response.
        ds_Checkuser = objCheckUser.checkRights(44, Convert.ToInt32(this.Session["userGroup_Id"]), "viewPrv");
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
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }


    /// <summary>
    /// Adds the title attribute to the designation list items
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem lst in ddlDesignation.Items)
        {
            lst.Attributes.Add("title", lst.Text);
        }
    }

    /// <summary>
    /// Fill Shift Details from Shift Master
    /// </summary>
    public void fillShift()
    {

        // Loads the shifts visible to the user group and level rights, renames a row named exactly
        // "No Shift" to its localized caption, binds them, and inserts an All item at the top even
        // when no shifts are returned.
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet dsShift = new DataSet();
        string strSortExpression = string.Empty;
        dsShift = objShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow dr in dsShift.Tables[0].Rows)
        {
            switch (dr["Shift_Name"].ToString())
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
        // Value 0 is what the report calls receive as the shift argument when All is chosen.
        ListItem lstItem = new ListItem();
        lstItem.Value = "0";
        lstItem.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, lstItem);

        foreach (ListItem lst in ddlShift.Items)
        {
            lst.Attributes.Add("title", lst.Text);
        }

    }

    /// <summary>
    /// Builds dtPermanentShift for the first report type. It reads the same filters as
    /// btn_View_Click, finds active employees with no shift for the chosen day, loads permanent and
    /// temporary shift rows, lays temporary shifts over permanent ones per employee, then appends
    /// employees found only in the temporary or unallocated sets. It may return early, with an
    /// alert script registered and dtPermanentShift left empty.
    /// </summary>
    public void GetData()
    {
        int EmpCategory;
        int EmpType;
        string EmployeeName = "";
        string strCardNo = "";
        // Apostrophes in the swipe card text are doubled before it is passed on, as is done for
        // the employee name below.
        strCardNo = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
        string dtFromDate = "";
        // dtFromDate stays empty when the box is empty; DateTime.Parse in the loop below then
        // throws on the first employee row.
        if (txtFromDate.Text != "")
        {
            dtFromDate = strFromdate;
        }
        // When Session["ReportsBasedOn"] is null the field keeps its current value, which is "0"
        // unless set earlier in this request.
        if (this.Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(this.Session["ReportsBasedOn"]) == "False")
            {
                strEmpAutoId = "0";
            }
            else
            {
                strEmpAutoId = Convert.ToString(this.Session["EmpAutoID"]);
            }

        }
        // A selected value of 0 stays 0 and any other value is used as is, so both branches give
        // the numeric selected value; non-numeric text throws FormatException.
        if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
        {
            EmpCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
        }
        else
        {
            EmpCategory = 0;
        }
        if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
        {
            EmpType = Convert.ToInt32(ddlEmpType.SelectedValue);
        }
        else
        {
            EmpType = 0;
        }
        int Shift = 0;
        // Convert.ToInt16 limits shift ids to the short range; a value above 32767 throws
        // OverflowException.
        Shift = Convert.ToInt16(ddlShift.SelectedValue);
        string strLevelNodes = string.Empty;
        string strEmpName = string.Empty;
        string employee = string.Empty;
        string EmployeeCodeId = string.Empty;
        string shiftname = string.Empty;
        // Individual users are limited to their own code from the session, with no level nodes.
        // Other users supply the id and name from the text boxes and get level nodes derived from
        // Session["parentLevelId"] and the level rights.
        if (intIndividualUser >= 1)
        {
            shiftname = string.Empty;
            strLevelNodes = string.Empty;
            EmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);
            employee = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            string empid = txtEmployeeId.Text.Trim();
            employee = txtEmployeeName.Text.ToString();
            EmployeeCodeId = txtEmployeeId.Text.Trim().ToString();
            strEmpName = txtEmployeeName.Text.Replace("'", "''");
            strLevelNodes = this.rptcommon.getNodes(Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }

        DataSet dsShiftNotAlloc;
        // The unallocated candidates are fetched for today's date, not dtFromDate, with shift
        // argument 0 and status "Active".
        dsShiftNotAlloc = rptEmp.SelectEmployeeShiftNotAlloc("", System.DateTime.Now.ToShortDateString(), EmployeeCodeId, 0, strEmpName, strLevelNodes, EmpCategory, EmpType, "Active", Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strCardNo, Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt64(strEmpAutoId));
        // Rows flagged Report_Exclude are dropped by copying the filtered view into a new table
        // and swapping it in, so the loop below sees only reportable employees.
        dsShiftNotAlloc.Tables[0].DefaultView.RowFilter = "Report_Exclude = False";
        DataTable dtTemp = new DataTable();
        dtTemp = dsShiftNotAlloc.Tables[0].DefaultView.ToTable();
        dsShiftNotAlloc.Tables.Clear();
        dsShiftNotAlloc.Tables.Add(dtTemp);
        string sqlEmp = string.Empty;
        string employeeId = string.Empty;
        string fromDate = string.Empty;
        int count = 0;
        // dtFinal holds employees with no shift for the day. It uses the same column names as the
        // permanent table, so its rows can be copied across later.
        DataTable dtFinal = new DataTable();
        dtFinal.TableName = "dtShiftNotAllocated";
        DataColumn colshiftId = new DataColumn("ShiftId", System.Type.GetType("System.Int32"));
        DataColumn colEmployeeId = new DataColumn("EmployeeId", System.Type.GetType("System.Int32"));
        DataColumn colEmployeeCodeId = new DataColumn("Employee_Code_Id");
        DataColumn colShiftName = new DataColumn("Shift_ShortName");
        DataColumn colEmpName = new DataColumn("empname");
        DataColumn colLevelName = new DataColumn("name");
        DataColumn colDesignation = new DataColumn("TitleName");
        DataColumn colGender = new DataColumn("Gender");
        dtFinal.Columns.Add(colshiftId);
        dtFinal.Columns.Add(colEmployeeId);
        dtFinal.Columns.Add(colEmployeeCodeId);
        dtFinal.Columns.Add(colShiftName);
        dtFinal.Columns.Add(colEmpName);
        dtFinal.Columns.Add(colLevelName);
        dtFinal.Columns.Add(colDesignation);
        dtFinal.Columns.Add(colGender);
        // For each employee the day column name is built from the day of the month; for example, a
        // date on the 7th gives "Day7Shift". SelectShiftNotAllocatedEmployees is asked about that
        // column for the date's year and month, and a count of 0 marks the employee as having no
        // shift that day.
        foreach (DataRow dr in dsShiftNotAlloc.Tables[0].Rows)
        {
            string colName = "Day" + DateTime.Parse(dtFromDate).Day + "Shift";
            count = rptEmp.SelectShiftNotAllocatedEmployees(colName, Convert.ToInt32(dr["empAutoId"]), DateTime.Parse(dtFromDate).Year, DateTime.Parse(dtFromDate).Month);
            if (count == 0)
            {
                DataRow drFinal1 = dtFinal.NewRow();
                drFinal1["ShiftId"] = 0;
                drFinal1["EmployeeId"] = Convert.ToInt32(dr["empAutoId"]);
                drFinal1["Employee_Code_Id"] = dr["Employee_Id"];
                // Shift_shortName resolves to the Shift_ShortName column because DataTable column
                // lookup ignores case when no other column differs only by case. "Not Allocated"
                // is stored as literal text, unlike the localized caption used for ShiftId 0
                // below.
                drFinal1["Shift_shortName"] = "Not Allocated";
                drFinal1["empname"] = dr["empname"];
                drFinal1["name"] = dr["name"];
                drFinal1["TitleName"] = dr["TitleName"];
                drFinal1["Gender"] = dr["Gender"];
                drFinal1.EndEdit();
                dtFinal.Rows.Add(drFinal1);
            }
        }
        DataSet rptPermanent = new DataSet();
        // Permanent and temporary shift rows are fetched with the same filters, including the
        // chosen shift and dtFromDate.
        rptPermanent = rptEmp.SelectPermanentShiftReport(dtFromDate, strLevelNodes, EmployeeCodeId, strEmpName, EmpCategory, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strCardNo, Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Shift, Convert.ToInt64(strEmpAutoId));
        DataSet rptTemporary = new DataSet();
        rptTemporary = this.rptEmp.SelectTempShiftReport(dtFromDate, strLevelNodes, EmployeeCodeId, strEmpName, EmpCategory, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strCardNo, Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Shift, Convert.ToInt64(strEmpAutoId));
        DataSet dsReport = new DataSet();
        DataTable dt = new DataTable();
        // The level header is stored in Session["Ses_rptHeader_Shift"]. When no level is chosen an
        // empty table is stored, so no header from an earlier request remains.
        if (Convert.ToInt16(this.Session["parentLevelId"]) != 0)
        {
            dt = this.rptEmp.getHeader(Convert.ToInt16(this.Session["parentLevelId"]));
            Session["Ses_rptHeader_Shift"] = dt;
        }
        else
        {
            Session["Ses_rptHeader_Shift"] = dt;
        }

        string strdisplay;
        // Permanent rows become the base table. ShiftId -1 gets the localized off caption and 0
        // the localized not-allocated caption; other ids keep their short names.
        if (rptPermanent.Tables["Table"] != null && rptPermanent.Tables["Table"].Rows.Count > 0)
        {
            dtPermanentShift = rptPermanent.Tables["Table"].Copy();

            foreach (DataRow dr in dtPermanentShift.Rows)
            {
                if (Convert.ToInt32(dr["ShiftId"]) == -1)
                {
                    dr["Shift_ShortName"] = rm.GetString("lbl_Off", ci);
                }
                else if (Convert.ToInt32(dr["ShiftId"]) == 0)
                {
                    dr["Shift_ShortName"] = rm.GetString("Report_ShiftNotAllocated", ci);
                }
            }
        }
        else if (rptTemporary != null || rptTemporary.Tables.Count != 0)
        {
            // No permanent rows, no temporary rows and no unallocated employees means there is
            // nothing to show. The page alerts and closes its window, and dtPermanentShift stays
            // empty, so the export shows its own "no record" alert.
            if (dtFinal.Rows.Count == 0 && (rptTemporary.Tables.Count == 0 || rptTemporary.Tables[0].Rows.Count == 0))
            {
                blnCheckDataExits = false;
                strdisplay = "<script language='javascript'>";
                strdisplay = strdisplay + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                strdisplay += "</script>";
                this.Page.RegisterStartupScript("Display Message", strdisplay);
                return;
            }
            // With no permanent rows, the temporary table becomes the base. This copy still holds
            // the raw names; the overlay below then gives each base row the name and id of its
            // matching temporary row whenever that row's ShiftId is not 0.
            if (rptTemporary.Tables.Count > 0 && rptTemporary.Tables[0].Rows.Count > 0)
            {
                rptPermanent = rptTemporary;
                dtPermanentShift = rptTemporary.Tables[0].Copy();
            }
        }

        DataTable dtTemporaryShift = new DataTable();
        // The temporary table gets the same -1 and 0 caption replacement as the permanent one
        // before it is merged.
        if (rptTemporary.Tables["Table"] != null && rptTemporary.Tables["Table"].Rows.Count != 0)
        {
            dtTemporaryShift = rptTemporary.Tables["Table"].Copy();
            foreach (DataRow dr in dtTemporaryShift.Rows)
            {
                if (Convert.ToInt32(dr["ShiftId"]) == -1)
                {
                    dr["Shift_ShortName"] = rm.GetString("lbl_Off", ci);
                }
                else if (Convert.ToInt32(dr["ShiftId"]) == 0)
                {
                    dr["Shift_ShortName"] = rm.GetString("Report_ShiftNotAllocated", ci);
                }
            }
        }

        // Temporary shifts override permanent ones per EmployeeId. A temporary row with ShiftId 0
        // is ignored, so the permanent shift stays, and when several temporary rows match, the
        // last one wins. Example: permanent employee 12 on shift 3 with a temporary row of ShiftId
        // -1 ends as ShiftId -1 with the off caption. Every pair is compared, so the cost grows
        // with the product of both row counts.
        foreach (DataRow drPerm in dtPermanentShift.Rows)
        {
            foreach (DataRow drTemp in dtTemporaryShift.Rows)
            {
                if (Convert.ToInt32(drTemp["EmployeeId"]) == Convert.ToInt32(drPerm["EmployeeId"]))
                {
                    if (Convert.ToInt32(drTemp["ShiftId"]) != 0)
                    {
                        drPerm["Shift_ShortName"] = drTemp["Shift_ShortName"];
                        drPerm["ShiftId"] = drTemp["ShiftId"];
                    }
                }
            }
        }

        // Temporary rows for employees missing from the base are appended. The row filter is set
        // afresh on each pass and reflects rows already added, so at most one row per employee is
        // appended. The filter stays set afterwards, which does not affect the Rows collection
        // that ExportExcel reads.
        foreach (DataRow drTemp in dtTemporaryShift.Rows)
        {
            dtPermanentShift.DefaultView.RowFilter = "EmployeeId=" + Convert.ToInt32(drTemp["EmployeeId"]);
            if (dtPermanentShift.DefaultView.Count == 0)
            {
                DataRow dr2 = dtPermanentShift.NewRow();
                dr2["ShiftId"] = Convert.ToInt32(drTemp["ShiftId"]);
                dr2["EmployeeId"] = Convert.ToInt32(drTemp["EmployeeId"]);
                dr2["Employee_Code_Id"] = drTemp["Employee_Code_Id"];
                dr2["Shift_shortName"] = drTemp["Shift_shortName"];
                dr2["empname"] = drTemp["empname"];
                dr2["name"] = drTemp["name"];
                dr2["TitleName"] = drTemp["TitleName"];
                dr2["Gender"] = drTemp["Gender"];
                dr2.EndEdit();
                dtPermanentShift.Rows.Add(dr2);
            }
        }

        // The merged table is named "Table"; the fallback below replaces it with a copy of
        // dtFinal, which keeps the name dtShiftNotAllocated.
        dtPermanentShift.TableName = "Table";

        // With no shift rows at all, the report consists only of the unallocated employees.
        if (dtPermanentShift.Rows.Count == 0)
        {
            dtPermanentShift = dtFinal.Copy();
            return;
        }
        // Unallocated employees not already listed are appended with ShiftId 0 and the literal
        // "Not Allocated", using the same one-per-employee filter check as above.
        foreach (DataRow drNull in dtFinal.Rows)
        {
            dtPermanentShift.DefaultView.RowFilter = "EmployeeId=" + Convert.ToInt32(drNull["EmployeeId"]);
            if (dtPermanentShift.DefaultView.Count == 0)
            {
                DataRow dr2 = dtPermanentShift.NewRow();
                dr2["ShiftId"] = 0;
                dr2["EmployeeId"] = Convert.ToInt32(drNull["EmployeeId"]);
                dr2["Employee_Code_Id"] = drNull["Employee_Code_Id"];
                dr2["Shift_shortName"] = "Not Allocated";
                dr2["empname"] = drNull["empname"];
                dr2["name"] = drNull["name"];
                dr2["TitleName"] = drNull["TitleName"];
                dr2["Gender"] = drNull["Gender"];
                dr2.EndEdit();
                dtPermanentShift.Rows.Add(dr2);
            }
        }
    }

    /// <summary>
    /// Handles View. Filters are read the same way as in GetData. Item 0 of rbReportType runs
    /// GetData and opens the shift report viewer with the filters in its query string; item 1 goes
    /// through GetNearestShiftDetails. Any exception's message is written to the response.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        int EmpCategory;
        int EmpType;
        string strCardNo = "";
        strCardNo = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
        try
        {
            if (Page.IsValid)
            {
                string dtFromDate = "";
                if (txtFromDate.Text != "")
                {
                    dtFromDate = strFromdate;
                }
                if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
                {
                    EmpCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
                }
                else
                {
                    EmpCategory = 0;
                }
                if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
                {
                    EmpType = Convert.ToInt32(ddlEmpType.SelectedValue);
                }
                else
                {
                    EmpType = 0;
                }
                if (this.Session["ReportsBasedOn"] != null)
                {
                    if (Convert.ToString(this.Session["ReportsBasedOn"]) == "False")
                    {
                        strEmpAutoId = "0";
                    }
                    else
                    {
                        strEmpAutoId = Convert.ToString(this.Session["EmpAutoID"]);
                    }

                }
                int Shift = 0;
                Shift = Convert.ToInt16(ddlShift.SelectedValue);
                string strLevelNodes = string.Empty;
                string strEmpName = string.Empty;
                string employee = string.Empty;
                string EmployeeCodeId = string.Empty;
                string shiftname = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strLevelNodes = string.Empty;
                    employee = string.Empty;
                    EmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);
                    employee = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string empid = txtEmployeeId.Text.Trim();
                    employee = txtEmployeeName.Text.ToString();
                    EmployeeCodeId = txtEmployeeId.Text.Trim().ToString();
                    strEmpName = txtEmployeeName.Text.Replace("'", "''");
                    strLevelNodes = this.rptcommon.getNodes(Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }

                // GetData runs first and may register its no-record alert; the window.open script
                // is written in either case.
                if (rbReportType.Items[0].Selected == true)
                {
                    GetData();
                    // Text written with Response.Write during event handling comes before the
                    // page's rendered markup, so the DOCTYPE and X-UA-Compatible meta appear at
                    // the top of the response, ahead of the script. Each text value in the query
                    // string is URL-encoded, and dtTo is sent empty.
                    StringBuilder StbMetro = new System.Text.StringBuilder();
                    StbMetro.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                    StbMetro.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
                    StbMetro.Append("<script language='javascript'>");
                    StbMetro.Append("window.open('TA_UI_Report_ReportViewer.aspx?ReportName=Shift&dtFrom=" + HttpUtility.UrlEncode(dtFromDate) + "&dtTo=" + "" + "&empid=" + HttpUtility.UrlEncode(EmployeeCodeId) + "&shft=" + Shift + "&EmpName=" + HttpUtility.UrlEncode(strEmpName) + "&Level=" + HttpUtility.UrlEncode(strLevelNodes) + "&EmpCategory=" + EmpCategory
                        + "&EmpType=" + EmpType + "&ParentLevelId=" + Convert.ToInt16(this.Session["parentLevelId"]).ToString() + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel="
                        + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + HttpUtility.UrlEncode(strCardNo) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
                    StbMetro.Append("</script>");
                    Response.Write(StbMetro);
                }
                else
                {
                    // For individual users the employee argument carries the session
                    // EmployeeCodeId, the same value as the id argument.
                    GetNearestShiftDetails(dtFromDate, EmployeeCodeId, Shift, employee, EmpCategory, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), Convert.ToInt64(strEmpAutoId));
                }
            }
        }
        catch (Exception ex)
        {
            Response.Write(ex.Message);
        }
    }

    /// <summary>
    /// Fetches nearest matching shift rows. With no tables nothing is registered; with an empty
    /// first table a no-record alert and window close are registered. Otherwise the whole DataSet
    /// goes into Session["NearestShiftDetails"] and a viewer window opens with only the date and
    /// level id in its URL; the rows themselves are passed only through that session entry.
    /// </summary>
    protected void GetNearestShiftDetails(string dtFromDate, string EmployeeId, int shift, string empName, int employeeCategory, int employeeType, string UserGroupName, string GradeLevel, int ParentId, int DesignationId, string Gender, long EmpAutoID)
    {
        DataSet ds = new DataSet();
        ds = rptEmp.GetNearestShiftDetails(dtFromDate, EmployeeId, shift, empName, employeeCategory, employeeType, UserGroupName, GradeLevel, ParentId, DesignationId, Gender, EmpAutoID);
        if (ds.Tables.Count > 0)
        {
            string strdisplay;
            if (ds.Tables[0].Rows.Count == 0)
            {
                strdisplay = "<script language='javascript'>";
                strdisplay = strdisplay + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                strdisplay += "</script>";
                this.Page.RegisterStartupScript("Display", strdisplay);
                return;
            }
            StringBuilder StbMetro = new System.Text.StringBuilder();
            Session["NearestShiftDetails"] = ds;
            StbMetro.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
            StbMetro.Append("<meta http-equiv='X-UA-Compatible' content='IE=edge' />");
            StbMetro.Append("<script language='javascript'>");
            StbMetro.Append("window.open('TA_UI_Report_ReportViewer.aspx?ReportName=NearestShift&dtFrom=" + HttpUtility.UrlEncode(dtFromDate) + "&ParentLevelId=" + Convert.ToInt16(this.Session["parentLevelId"]).ToString() + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');");
            StbMetro.Append("</script>");
            Response.Write(StbMetro);

        }
    }

    protected void IDTest1_Click(object senser, EventArgs e)
    {
        if (hdnReportFilters.Value != "")
        {
            string stringFabric = hdnReportFilters.Value;
            // At most 50 pairs fit. A pair without '=' makes strArray2[1] throw
            // IndexOutOfRangeException, and a value containing a comma shifts every later
            // position.
            string[] strArray1 = new string[50];
            string[] strArray = new string[50];

            strArray1 = stringFabric.Split(',');
            for (int i = 0; i < strArray1.Length; i++)
            {
                string[] strArray2 = new string[5];
                strArray2 = strArray1[i].Split('=');
                strArray[i] = strArray2[1];
            }
            txtEmployeeId.Text = strArray[2].ToString();
            // Setting SelectedValue to a value not in a list throws, so the saved shift, category,
            // type, designation and gender ids must still exist in the bound lists.
            ddlShift.SelectedValue = strArray[3].ToString();
            // Doubled apostrophes written by btnSave_Click are turned back into single ones.
            txtEmployeeName.Text = strArray[4].ToString().Trim().Replace("''", "'");
            // The name is saved with spaces changed to '%'. This assignment builds on the previous
            // one, so the box shows the stored text with '%' turned back into spaces.
            txtEmployeeName.Text = txtEmployeeName.Text.Replace("%", " ");
            ddlEmpCatagory.SelectedValue = strArray[6].ToString();
            ddlEmpType.SelectedValue = strArray[7].ToString();
            txtSwipeCard.Text = strArray[10].ToString();
            // The level picker is hidden, and the saved level id from hdnCompanyId1 is kept in
            // Session["parentLevelId_modify"].
            ucOrganizationLevel.Visible = false;
            this.Session.Add("parentLevelId_modify", hdnCompanyId1.Value);
            ddlDesignation.SelectedValue = strArray[12].ToString();
            ddlGender.SelectedValue = strArray[13].ToString();
            // Same menu hiding and Save/View switch as the Email branch of Page_Load.
            StringBuilder stbDisableDiv = new StringBuilder();
            stbDisableDiv.Append("<script language='javascript'>");
            stbDisableDiv.Append("document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';");
            stbDisableDiv.Append("document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';");
            stbDisableDiv.Append("document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';");
            stbDisableDiv.Append("document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';");
            stbDisableDiv.Append("</script>");
            Page.RegisterStartupScript("Script", stbDisableDiv.ToString());
            trSave.Visible = true;
            trView.Visible = false;
            IDTest1.Visible = false;
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                string employee = string.Empty;
                string EmployeeCodeId = string.Empty;
                if (intIndividualUser >= 1)
                {
                    EmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    EmployeeCodeId = txtEmployeeId.Text.Trim().ToString();
                    // The name gets its apostrophes doubled and its spaces turned into '%', which
                    // IDTest1_Click reverses; individual users save an empty name.
                    employee = txtEmployeeName.Text.Replace("'", "''");
                    employee = employee.Replace(' ', '%');
                }
                StringBuilder stbFilter = new StringBuilder();
                // The date entries hold the fixed texts Duration_From and Duration_To rather than
                // the entered date, and @LevelID is always 0. @EmpAutoId is written with no value
                // and no trailing comma, giving 15 pairs in total.
                stbFilter.Append("@fromDat= Duration_From ,");
                stbFilter.Append("@ToDat= Duration_To ,");
                stbFilter.Append("@empId=" + EmployeeCodeId + ",");
                stbFilter.Append("@shift=" + ddlShift.SelectedValue + ",");
                stbFilter.Append("@EmployeeName=" + employee + ",");
                stbFilter.Append("@LevelID=0,");
                stbFilter.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                stbFilter.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                stbFilter.Append("@UserGroupName=" + Convert.ToString(this.Session["UserGroupName"]) + ",");
                stbFilter.Append("@GradeLevel=" + Convert.ToString(this.Session["GradeLevel"]) + ",");
                stbFilter.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                stbFilter.Append("@ParentId=" + Convert.ToInt32(this.Session["parentLevelId"]).ToString() + ",");
                stbFilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                stbFilter.Append("@Gender=" + ddlGender.SelectedValue + ",");
                stbFilter.Append("@EmpAutoId=");
                // The filter text is JavaScript-string-encoded because it is placed inside a
                // single-quoted literal in the script.
                string strScript = "<script language=\"javascript\">"
                + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='"
                + HttpUtility.JavaScriptStringEncode(Convert.ToString(stbFilter))
                + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='"
                + Convert.ToInt32(this.Session["parentLevelId"]).ToString()
                + "';}";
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
    /// Cancel only hides the parent window's modal; nothing is saved.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
    }

    /// <summary>
    /// Handles Export. The no-record alert script is built up front and used by both report types.
    /// The first type runs GetData and exports dtPermanentShift; the second fetches nearest
    /// matching shift rows with the filters btn_View_Click uses and exports the first table.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        string strScript;
        int EmpCategory = 0;
        int EmpType = 0;
        string strCardNo = "";
        strCardNo = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");

        strScript = "<script language='javascript'>";
        strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
        strScript += "</script>";
        if (rbReportType.Items[0].Selected == true)
        {
            GetData();
            if (dtPermanentShift == null || dtPermanentShift.Rows.Count == 0)
            {
                // Registered under the key "Display Message", the same key GetData uses.
                // RegisterStartupScript registers a key only once per page, so when GetData has
                // already registered its alert and window close, that is the script the page
                // sends.
                Page.RegisterStartupScript("Display Message", strScript);
                return;
            }
            ExportExcel(dtPermanentShift);
        }
        else
        {
            DataSet dsEmp = new DataSet();
            string dtFromDate = "";
            string empName = string.Empty;
            string strLevelParentNodes = string.Empty;
            string EmployeeCodeId = string.Empty;
            string employee = string.Empty;
            // The date, category, type and auto id follow the same rules as in GetData.
            if (txtFromDate.Text != "") dtFromDate = strFromdate;
            EmpCategory = (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0) ? Convert.ToInt32(ddlEmpCatagory.SelectedValue) : 0;
            EmpType = (Convert.ToInt32(ddlEmpType.SelectedValue) != 0) ? Convert.ToInt32(ddlEmpType.SelectedValue) : 0;

            if (this.Session["ReportsBasedOn"] != null)
            {
                if (Convert.ToString(this.Session["ReportsBasedOn"]) == "False")
                {
                    strEmpAutoId = "0";
                }
                else
                {
                    strEmpAutoId = Convert.ToString(this.Session["EmpAutoID"]);
                }

            }
            int Shift = 0;
            Shift = Convert.ToInt16(ddlShift.SelectedValue);
            // Unlike btn_View_Click, an individual user's name argument stays empty here, and for
            // other users empName is the raw text box value, without apostrophe doubling.
            if (intIndividualUser >= 1)
            {
                strLevelParentNodes = string.Empty;
                employee = string.Empty;
                EmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);
                EmployeeCodeId = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                EmployeeCodeId = txtEmployeeId.Text.Trim();
                empName = txtEmployeeName.Text.ToString();
                string empid = txtEmployeeId.Text.Trim().ToString();
                string name = txtEmployeeName.Text.Replace("'", "''");
                strLevelParentNodes = this.rptcommon.getNodes(Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
            }

            dsEmp = rptEmp.GetNearestShiftDetails(dtFromDate, EmployeeCodeId, Shift, empName, EmpCategory, EmpType, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), Convert.ToInt64(strEmpAutoId));
            // If the query returns no tables, nothing is exported and no alert is shown; the page
            // simply renders again.
            if (dsEmp.Tables.Count > 0)
            {
                if (dsEmp.Tables[0].Rows.Count == 0)
                {
                    this.Page.RegisterStartupScript("Display", strScript);
                    return;
                }
                ExportExcel(dsEmp.Tables[0]);
            }
        }

    }

    /// <summary>
    /// Writes the given table to an .xls (HSSF) workbook and sends it as a download, ending the
    /// response. The shift report uses seven columns (0 to 6) and the nearest matching report ten
    /// (0 to 9); title rows are merged across those columns.
    /// </summary>
    protected void ExportExcel(DataTable dsEmp)
    {
        DataTable dt = new DataTable();
        if (Convert.ToInt16(this.Session["parentLevelId"]) != 0)
        {
            dt = this.rptEmp.getHeader(Convert.ToInt16(this.Session["parentLevelId"]));
        }
        HSSFWorkbook workbook = new HSSFWorkbook();
        string filename;
        ISheet sheet;
        if (rbReportType.Items[0].Selected == true)
        {
            sheet = workbook.CreateSheet("Shift Report");
            // The file name embeds today's short date in the current culture. Slashes become
            // hyphens so they cannot act as path separators in the name; other date separators are
            // kept.
            filename = string.Format("ShiftReport-{0:d}.xls", System.DateTime.Now).Replace("/", "-");
        }
        else
        {
            sheet = workbook.CreateSheet("Nearest Matching Shift Report");
            filename = string.Format("NearestMatchingShiftReport-{0:d}.xls", System.DateTime.Now).Replace("/", "-");
        }
        int rowIndex = 0;
        IRow row = sheet.CreateRow(rowIndex);

        // One bold font is shared by the header and title styles. The header style adds a white
        // solid fill, the title style centers text, and data cells get borders only.
        HSSFFont font = (HSSFFont)workbook.CreateFont();
        font.Boldweight = (short)FontBoldWeight.Bold;
        font.Color = 25;
        font.FontHeightInPoints = 10;

        HSSFCellStyle cellStyleHeader = (HSSFCellStyle)workbook.CreateCellStyle();
        cellStyleHeader.SetFont(font);
        cellStyleHeader.FillForegroundColor = IndexedColors.White.Index;
        cellStyleHeader.FillPattern = FillPattern.SolidForeground;
        cellStyleHeader.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleHeader.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleHeader.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleHeader.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        HSSFCellStyle cellStyleReport = (HSSFCellStyle)workbook.CreateCellStyle();
        cellStyleReport.SetFont(font);
        cellStyleReport.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleReport.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleReport.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleReport.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyleReport.Alignment = HorizontalAlignment.Center;

        HSSFCellStyle cellStyle = (HSSFCellStyle)workbook.CreateCellStyle();
        cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

        if (rbReportType.Items[0].Selected == true)
        {
            // When a level is chosen, its header text (the first cell of getHeader's first row)
            // takes row 0 and the title moves to row 1.
            if (dt.Rows.Count > 0)
            {
                row.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 6));
                row.GetCell(0).CellStyle = cellStyleReport;
                rowIndex++;
                row = sheet.CreateRow(rowIndex);
            }
            row.CreateCell(0).SetCellValue("Shift Report for - " + Convert.ToString(this.txtFromDate.Text));
            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 6));

        }
        else
        {
            if (dt.Rows.Count > 0)
            {
                row.CreateCell(0).SetCellValue(Convert.ToString(dt.Rows[0][0]));
                sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 9));
                row.GetCell(0).CellStyle = cellStyleReport;
                rowIndex++;
                row = sheet.CreateRow(rowIndex);
            }
            row.CreateCell(0).SetCellValue("Nearest Matching Shift Report for - " + Convert.ToString(this.txtFromDate.Text));
            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, 9));
        }
        // The row after the title is left empty and the column headers go on the next one: row
        // index 3 with a level header, 2 without. Data starts right below.
        row.GetCell(0).CellStyle = cellStyleReport;
        rowIndex++;
        row = sheet.CreateRow(rowIndex);
        rowIndex++;
        row = sheet.CreateRow(rowIndex);
        if (rbReportType.Items[0].Selected == true)
        {
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee ID");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Designation");
            row.CreateCell(4).SetCellValue("Gender");
            row.CreateCell(5).SetCellValue("Shift");
            row.CreateCell(6).SetCellValue("Level");
            for (int ihd = 0; ihd <= 6; ihd++)
            {
                row.GetCell(ihd).CellStyle = cellStyleHeader;
            }
            rowIndex++;
            string empId = string.Empty;
            int count = 0;
            foreach (DataRow dr in dsEmp.Rows)
            {
                row = sheet.CreateRow(rowIndex);
                // The serial number advances only when the employee id differs from the previous
                // row, so consecutive rows of one employee share a number: ids A, A, B give 1,
                // blank, 2. A repeated id that is not adjacent gets a new number.
                if (empId == string.Empty || empId != Convert.ToString(dr["Employee_Code_ID"]))
                {
                    count = count + 1;
                    row.CreateCell(0).SetCellValue(count);
                }
                else
                {
                    row.CreateCell(0).SetCellValue("");
                }
                // Column names such as Employee_Code_ID and EmpName resolve case-insensitively to
                // the Employee_Code_Id and empname columns that GetData builds.
                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_Code_ID"]));
                row.CreateCell(2).SetCellValue(Convert.ToString(dr["EmpName"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["TitleName"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["Gender"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["Shift_ShortName"]));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["name"]));
                empId = Convert.ToString(dr["Employee_Code_ID"]);
                for (int ihd = 0; ihd <= 6; ihd++)
                {
                    row.GetCell(ihd).CellStyle = cellStyle;
                    // AutoSizeColumn is called for every column on every data row, so export time
                    // grows with rows times columns.
                    sheet.AutoSizeColumn(ihd);
                }
                rowIndex++;
            }
        }
        else
        {
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Employee Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Level");
            row.CreateCell(4).SetCellValue("Designation");
            row.CreateCell(5).SetCellValue("Gender");
            row.CreateCell(6).SetCellValue("Date");
            row.CreateCell(7).SetCellValue("Actual Shift In Time");
            row.CreateCell(8).SetCellValue("Shift Start Time");
            row.CreateCell(9).SetCellValue("Nearest Matching Shifts");
            for (int ihd = 0; ihd <= 9; ihd++)
            {
                row.GetCell(ihd).CellStyle = cellStyleHeader;
            }
            rowIndex++;
            string sId = string.Empty;
            int count = 0;
            foreach (DataRow dr in dsEmp.Rows)
            {
                row = sheet.CreateRow(rowIndex);
                // Same serial numbering as above, keyed on the id column.
                if (sId == string.Empty || sId != Convert.ToString(dr["id"]))
                {
                    count = count + 1;
                    row.CreateCell(0).SetCellValue(count);
                }
                else
                {
                    row.CreateCell(0).SetCellValue("");
                }
                row.CreateCell(1).SetCellValue(Convert.ToString(dr["id"]));
                row.CreateCell(2).SetCellValue(Convert.ToString(dr["Name"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["Level"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["Title"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["Gender"]));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["Date"]));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["ActualShiftIn"]));
                row.CreateCell(8).SetCellValue(Convert.ToString(dr["AllocatedShift"]));
                row.CreateCell(9).SetCellValue(Convert.ToString(dr["NearestShift"]));
                sId = Convert.ToString(dr["id"]);
                for (int ihd = 0; ihd <= 9; ihd++)
                {
                    row.GetCell(ihd).CellStyle = cellStyle;
                    sheet.AutoSizeColumn(ihd);
                }
                rowIndex++;
            }
        }

        // Response.Clear drops any output already buffered but keeps the headers just set, so only
        // the workbook bytes are sent; Response.End then stops the page so no markup follows.
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            workbook.Write(ms);
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", filename));
            Response.Clear();
            Response.BinaryWrite(ms.ToArray());
            Response.End();
        }
    }

}
