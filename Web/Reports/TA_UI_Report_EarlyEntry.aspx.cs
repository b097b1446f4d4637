/*
 * Collects filters for an early-entry attendance report and either opens a report viewer window
 * with those filters or, when shown as an email-scheduling popup (query string Source=Email),
 * hands them back to the page that opened it. Page_PreInit picks the popup master page, and
 * Page_Load loads localized texts, registers client alert messages, applies view rights and binds
 * the dropdowns on first load. In email mode, Page_Load also restores saved filters, either from a
 * stored schedule or from the filter string that btnSave_Click builds. Every request ends by
 * converting the date text boxes into strFromdate and strTodate, which btn_View_Click reads
 * directly. Shared state lives in Session keys such as parentLevelId, MDateFormat, UserGroupName,
 * LevelRights and hdnReportFilters.
 */
#region NameSpace information...
#region Using directives

using System;
using System.Text;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Reflection;
using DevExpress.Web;
using DevExpress.Data;
using System.IO;
using AjaxControlToolkit;
using System.Web.Script.Serialization;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.Util;
#endregion


#endregion

#region page directives...


/// <summary>
/// Code-behind for the early-entry report filter page. Base.BasePage supplies Page_Load, CheckPages
/// and Message, which this class calls.
/// </summary>
public class Reports_TA_UI_Report_EarlyEntry : Base.BasePage
{
    #region Comman Attributes...

    /// <summary>
    /// Used twice per request: UserRights checks view rights with it, and Page_Load uses it to find
    /// out whether the user group is an individual user.
    /// </summary>
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    private DataSet ds_Checkuser = new DataSet();
    private HeaderInformation hdrTable = new HeaderInformation();
    private GetReports rptEmp = new GetReports();
    private Rpt_Common rptcommon = new Rpt_Common();
    private EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// dtFrom and dtTo take the converted dates only when the matching text box is non-empty, so an
    /// empty box leaves them as "" in the viewer URL.
    /// </summary>
    private string dtFrom = "";
    private string dtTo = "";
    private string empName = "";
    private string EmployeeId = "";

    private cls_Common objCommon = new cls_Common();


    /// <summary>
    /// rm and ci are rebuilt in every Page_Load before LoadStrings and fillShift run, so both are
    /// ready for every handler that runs after Page_Load.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;

    private string gStrLevel = string.Empty;
    private string ParenetLevelid = string.Empty;
    string EmpID = string.Empty;
    string levelID = string.Empty;
    string from = string.Empty;
    string to = string.Empty;
    string Empname = string.Empty;
    string userGroupName = string.Empty;
    string gradeLevel = string.Empty;
    private string strReportType = string.Empty;
    string ParentLevelid = string.Empty;
    private string strSwipeCard = string.Empty;

    bool ok;
    int shft;
    /// <summary>
    /// strFromdate, gstrDateFormat and strTodate hold the text-box dates after
    /// objCommon.DateConvertion has converted them from the session MDateFormat into a form that
    /// DateTime.Parse accepts.
    /// </summary>
    private string strFromdate;
    private string gstrDateFormat;
    private string strTodate;
    /// <summary>
    /// A value of 1 or more marks an individual user. The click handlers read this field and rely
    /// on Page_Load having set it earlier in the same request.
    /// </summary>
    private int intIndividualUser;
    int shiftID;

    int employeeCategory;
    int employeeType;
    #endregion

    #region Controls

    protected System.Web.UI.WebControls.Label lblEarlyEntryReport;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.WebControls.Label lblShift;
    protected System.Web.UI.WebControls.DropDownList ddlShift;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.Label lblEmpSwipe;
    protected System.Web.UI.WebControls.TextBox txtSwipeCard;
    protected AjaxControlToolkit.AutoCompleteExtender acSwipeCardNo;
    protected System.Web.UI.WebControls.HiddenField Hidden1;
    protected System.Web.UI.WebControls.HiddenField Hidden2;
    protected System.Web.UI.WebControls.HiddenField hdnReportFilters;
    protected System.Web.UI.WebControls.HiddenField hdnReportType1;
    protected System.Web.UI.WebControls.HiddenField hdnCompanyId1;
    protected System.Web.UI.WebControls.Label lblEmployeeName;
    protected System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected System.Web.UI.WebControls.Label lblEmployeeId;
    protected System.Web.UI.WebControls.TextBox txtEmployeeId;
    protected System.Web.UI.WebControls.Label lblEmpCategory;
    protected System.Web.UI.WebControls.DropDownList ddlEmpCatagory;
    protected System.Web.UI.WebControls.Label lblEmpType;
    protected System.Web.UI.WebControls.DropDownList ddlEmpType;
    protected System.Web.UI.WebControls.Label lblDesignation;
    protected System.Web.UI.WebControls.DropDownList ddlDesignation;
    protected System.Web.UI.WebControls.Label lblGender;
    protected System.Web.UI.WebControls.DropDownList ddlGender;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divEmployeeDetails;
    protected System.Web.UI.WebControls.Label lblTimePeriod;
    protected System.Web.UI.WebControls.Label lblFrom;
    protected System.Web.UI.WebControls.TextBox txtFromDate;
    protected System.Web.UI.WebControls.RequiredFieldValidator reqFromDate;
    protected System.Web.UI.WebControls.CustomValidator cus_FromDate;
    protected System.Web.UI.WebControls.Label lblTo;
    protected System.Web.UI.WebControls.TextBox txtToDate;
    protected System.Web.UI.WebControls.RequiredFieldValidator reqToDate;
    protected System.Web.UI.WebControls.CustomValidator cus_ToDate;
    protected System.Web.UI.WebControls.CustomValidator cus_ComToDate;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divdateTime;
    protected UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;
    protected System.Web.UI.WebControls.PlaceHolder PlaceHolderLateEntry;
    protected System.Web.UI.UpdatePanel upOrgLevel;
    protected System.Web.UI.WebControls.RadioButton rbtNormalReport;
    protected System.Web.UI.WebControls.RadioButton rbtGraphReport;
    protected System.Web.UI.WebControls.LinkButton btn_View;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trView;
    protected System.Web.UI.WebControls.Button IDTest1;
    protected System.Web.UI.WebControls.LinkButton btnSave;
    protected System.Web.UI.WebControls.LinkButton btnBack;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trSave;

    #endregion

    /// <summary>
    /// Runs on every request, before any button handler, and prepares all the state those handlers
    /// read.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // CheckPages(0) comes from the base page and runs only on the first load, as does the
        // initial focus on the shift list.
        if (Page.IsPostBack == false)
        {
            CheckPages(0);
            ddlShift.Focus();
        }

        // The resource set name is the active language name stored in Session, and the resources
        // are loaded from the App_GlobalResources assembly. LoadStrings and fillShift need rm and
        // ci, so this must come before them.
        string strLangName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strLangName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        LoadStrings(ci);


        // Builds one startup script that passes localized alert texts to the client-side functions
        // MaxLengthh, SetAlertMessages and SetAlertCheckDate.
        string msg = "";
        msg = msg + "<script language='javascript'>";
        msg = msg + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";

        msg += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" +
            rm.GetString("Alert_EnterToDate", ci) + "');";

        // The sixteen arguments are positional, and some texts are passed twice. Their order must
        // match the parameter order that SetAlertCheckDate expects.
        msg += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
         rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" +
         rm.GetString("Alert_Invalidyearentry", ci) + "','" +
         rm.GetString("Alert_Invalidmonthentry", ci) + "','" +
         rm.GetString("Alert_Invaliddateentry", ci) + "','" +
         rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" +
         rm.GetString("Alert_Entertime", ci) + "','" +
         rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
         rm.GetString("Alert_Invalidvalueforminites", ci) + "','" +
         rm.GetString("Alert_Invalidtimeformat1", ci) + "','" +
         rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
         rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" +
         rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
         rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
         rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
         rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        msg = msg + "</script>";
        // The script is registered under the key "SetAlertMessages", so it is emitted once per
        // request.
        Page.RegisterStartupScript("SetAlertMessages", msg);

        // UserRights can end the request with a redirect when the group has no rights row.
        UserRights();

        // The category, type and shift lists are bound before any saved filters are restored, so
        // each restored SelectedValue can match an existing list item.
        if (!IsPostBack)
        {
            BindingEmployeeCategoryandType();
            fillShift();

            // Any Source value switches to the popup master page, but only "Email" hides the date
            // range and the View row and shows the Save row.
            if (Request.QueryString["Source"] != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
                {

                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;

                    // When a ScheduleId is given, the filters come from the stored schedule and
                    // only the first row of the first table is used. The parent level id goes into
                    // both parentLevelId_modify and EMailParentId.
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet ds;
                        ds = new DataSet();
                        ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if ((ds.Tables.Count > 0))
                        {
                            if ((ds.Tables[0].Rows.Count > 0))
                            {
                                Session["parentLevelId_modify"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentId"]);
                                txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeID"]);
                                txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                                ddlShift.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["shift"]);
                                ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                                ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                                Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);
                            }
                        }
                    }
                    else
                    {
                        // Without a ScheduleId, the filters come from the hidden field, or from
                        // Session when the hidden field is empty. The hidden field wins whenever
                        // it has a value.
                        string strFilter;

                        if (hdnReportFilters.Value != string.Empty || Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                        {
                            if (hdnReportFilters.Value == string.Empty && Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                            {
                                strFilter = Convert.ToString(Session["hdnReportFilters"]);
                            }
                            else
                            {
                                strFilter = hdnReportFilters.Value;
                            }

                            // The value array has 50 slots, so the filter string may hold at most
                            // 50 pairs.
                            string[] strSplitValues = new string[50];
                            string[] strSplitFilters = new string[50];

                            // The string is the one btnSave_Click builds: comma-separated
                            // "@Name=value" pairs in a fixed order. Index 2 is EmployeeID, 3 is
                            // shift, 4 is EmployeeName, 6 is EmployeeCategory, 7 is EmployeeType
                            // and 13 is ParentId.
                            strSplitFilters = strFilter.Split(',');

                            for (int I = 0; I < strSplitFilters.Length; I++)
                            {
                                string[] arrString = new string[5];
                                arrString = strSplitFilters[I].Split('=');
                                // Each pair must contain '=', or index 1 does not exist. If a
                                // value itself contains '=', only the text between the first and
                                // second '=' is kept.
                                strSplitValues[I] = arrString[1];
                            }

                            // btnSave_Click replaced commas inside values with '~' so they would
                            // not split pairs. For example, "E1~E2" becomes "E1,E2" again here.
                            txtEmployeeId.Text = Convert.ToString(strSplitValues[2]).Replace("~", ",");
                            ddlShift.SelectedValue = Convert.ToString(strSplitValues[3]);
                            txtEmployeeName.Text = Convert.ToString(strSplitValues[4]).Replace("~", ",");
                            ddlEmpCatagory.SelectedValue = Convert.ToString(strSplitValues[6]);
                            ddlEmpType.SelectedValue = Convert.ToString(strSplitValues[7]);
                            Session["EMailParentId"] = Convert.ToString(strSplitValues[13]);
                        }

                    }
                }
            }
            else
            {
                // Normal (non-popup) use shows the date range and the View button and hides Save.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }


            // Hidden1 carries the session's input date format to the client page.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // The default range runs from the first day of the current month to today, both
            // formatted with the session MDateFormat. This default applies only on the first load,
            // so later posted dates are kept.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));

            // Clears any stored parentLevelId on the first load. When the key is null the whole
            // test is false, because Convert.ToInt16(null) returns 0, so only a non-null value is
            // cleared.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
                Session["parentLevelId"] = null;
        }
        else
        {
            // Panel visibility is not restored from earlier requests here, so every postback sets
            // it again from the query string.
            if (Request.QueryString["Source"] != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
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

        // For an individual user, the organisation level placeholder is emptied and the employee
        // and swipe-card filters are hidden. The click handlers then use Session EmployeeCodeId
        // instead.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderLateEntry.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

        // Converted on every request, postbacks included, from the text boxes' posted values.
        // btn_View_Click reads these fields without converting again, so this step must stay in
        // Page_Load.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

    }
    #region Page_PreInit

    /// <summary>
    /// The master page can only be changed during PreInit. Any Source value in the query string
    /// selects the popup master page.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        //if popup true then master page changed
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }

    #endregion


    #region Page_Load

    /// <summary>
    /// Sets localized captions and validator messages. The two Items[0] lines require both lists to
    /// already hold at least one item, or they throw.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        // The two leading non-breaking spaces only add spacing before the caption.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEarlyEntryReport.Text = rm.GetString("Report_Earlyentry_Title", ci);

        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);

        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);

        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);

        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);


    }

    /// <summary>
    /// Apply User Rights.
    /// </summary>
    private void UserRights()
    {
        // Reads the viewPrv right for the group in Session userGroup_Id under right id 130. The
        // result is expected to contain at least one table.
        ds_Checkuser = objCheckUser.checkRights(130, Convert.ToInt32((Session["userGroup_Id"])), "viewPrv");

        // When the group has no rights row at all, the user is sent to ReportsLandingPage.aspx
        // instead of seeing the page.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // A null viewPrv counts as allowed, as does the value 1. Any other value hides the
            // View button.
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
            Response.Redirect("ReportsLandingPage.aspx");
        }

    }


    /// <summary>
    /// Binds the category and type lists only when their queries return rows. A null DataSet skips
    /// the binding, and the "title" attributes give each item a tooltip with its text.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {

        DataSet Ds = new DataSet();
        Ds = objEmployee.SelectCategoryDetailsEmployee("");
        if (Ds != null)
        {
            if (Ds.Tables[0].Rows.Count > 0)
            {

                // Category items get CategoryName as text and CategoryId as value. btn_View_Click
                // later reads the value with int.Parse, so values must be numeric.
                ddlEmpCatagory.DataSource = Ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }

            Ds.Dispose();
            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        DataSet Ds1 = new DataSet();
        Ds1 = objEmployee.SelectTypeDetailsEmployee("");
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
            foreach (ListItem item1 in ddlEmpType.Items)
            {
                item1.Attributes.Add("title", item1.Text);
            }
        }

    }


    /// <summary>
    /// Fill Shift 
    /// </summary>
    public void fillShift()
    {
        // Loads the shifts visible to the session's user group and level rights, localizes "No
        // Shift", binds the list and puts an "All" entry with value 0 at the top.
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet ds = new DataSet();
        string sQuery = string.Empty;
        ds = objShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow row in ds.Tables[0].Rows)
        {

            string val1 = Convert.ToString(row["Shift_Name"]);
            // Only an exact, case-sensitive match of "No Shift" is replaced by its localized
            // caption, and this happens before binding so the list shows the localized text.
            switch (val1)
            {
                case "No Shift":
                    row["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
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
        // The "All" item is inserted after DataBind, so binding cannot remove it. Its value 0 is
        // what btn_View_Click passes as shft when no single shift is chosen.
        ListItem lstItem = new ListItem();
        lstItem.Value = "0";
        lstItem.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, lstItem);

        foreach (ListItem item in ddlShift.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }


    #endregion

    #region Custom Vaidator


    /// <summary>
    /// Validate FromDate 
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void ValidateFromDate(Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
        // The date is valid when it is today or earlier. Any exception from conversion or parsing
        // is caught and leaves e.IsValid unchanged.
        try
        {
            strFromdate = txtFromDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime date1 = System.Convert.ToDateTime(System.DateTime.Today.Date);

            DateTime date2 = System.DateTime.Parse(strFromdate);

            // Days is the whole-day difference from today's midnight. For example, today the 10th
            // and a From date of the 12th gives 2, which fails. The 10th itself gives 0, which
            // passes.
            TimeSpan ts = date2.Subtract(date1);
            int i = ts.Days;
            if (i <= 0)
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
    /// Validate ToDate 
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void ValidateToDate(Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
        // Same rule as ValidateFromDate, applied to the To date. A To date later than today fails,
        // and parse errors are swallowed.
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime date1 = System.Convert.ToDateTime(System.DateTime.Today.Date);

            DateTime date2 = System.DateTime.Parse(strTodate);

            TimeSpan ts = date2.Subtract(date1);
            int i = ts.Days;
            if (i <= 0)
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
    /// Compare FromDate And ToDate
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void CompareDate(Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {
        // Valid when the To date is on or after the From date. For example, From the 5th and To
        // the 3rd gives Days = -2, which fails, while equal dates give 0 and pass.
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);

            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dateTo = System.DateTime.Parse(strTodate);
            DateTime dateFrom = System.DateTime.Parse(strFromdate);

            TimeSpan ts1 = dateTo.Subtract(dateFrom);

            int i = ts1.Days;

            if (i >= 0)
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

    #endregion Global Methods

    #region Events...
    #region btn_View_Click...
    /// <summary>
    /// Creation of all controls required for rendering the report
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        // These locals hide the fields of the same names, so the fields strReportType and
        // strSwipeCard are not changed here.
        string strReportType = "Normal";
        int intEmpCategory = 0;
        int intEmpType = 0;
        string strSwipeCard = string.Empty;


        try
        {
            // Does nothing unless every validator on the page passed.
            if (Page.IsValid)
            {
                if ((txtFromDate.Text != ""))
                {
                    // The parse results are thrown away. A date that cannot be parsed throws here,
                    // the catch below handles it, and no viewer window opens.
                    System.DateTime.Parse(strFromdate);
                }
                if ((txtToDate.Text != ""))
                {
                    System.DateTime.Parse(strTodate);
                }

                // A selected value of 0 means no category filter. int.Parse throws if the selected
                // value is not numeric.
                if (int.Parse(ddlEmpCatagory.SelectedValue) != 0)
                {
                    intEmpCategory = int.Parse(ddlEmpCatagory.SelectedValue);
                }
                else
                {
                    intEmpCategory = 0;
                }

                if (int.Parse(ddlEmpType.SelectedValue) != 0)
                {
                    intEmpType = int.Parse(ddlEmpType.SelectedValue);
                }
                else
                {
                    intEmpType = 0;
                }

                if ((txtFromDate.Text != ""))
                {
                    dtFrom = strFromdate;
                }
                if ((txtToDate.Text != ""))
                {
                    dtTo = strTodate;
                }

                DataSet dsEmp = new DataSet();
                // Shift 0 is the "All" entry that fillShift inserted.
                shft = Convert.ToInt16(ddlShift.SelectedValue);

                //-------------------------Code for individual User-----------------------

                if (intIndividualUser >= 1)
                {
                    empName = string.Empty;
                    gStrLevel = string.Empty;
                    EmpID = Convert.ToString(Session["EmployeeCodeId"]);
                }
                //------------------------Code For all Users------------------------
                else
                {
                    empName = Convert.ToString(txtEmployeeName.Text);

                    EmpID = Convert.ToString(txtEmployeeId.Text.Trim());
                    string empNamewithbackslash = txtEmployeeName.Text.Replace("'", "''");
                  
                    // Single quotes are doubled in the swipe card text.
                    strSwipeCard = Convert.ToString(txtSwipeCard.Text.Trim()).Replace("'", "''");

                    // getNodes turns the chosen parent level and the session level rights into a
                    // level list, which is kept in Session LateInsLevel.
                    gStrLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                Session["LateInsLevel"] = gStrLevel;


                //------------------------Redirecting to report Viewer Page------------------------

                if (rbtNormalReport.Checked)
                {
                    strReportType = "Normal";
                    Session["Path"] = Server.MapPath(rm.GetString("rptEarlyEntry", ci));
                }


                //OpenNewWindow
                string msg = "";
                // The doctype and IE-edge meta tag are written together with the script through
                // Response.Write, which emits them ahead of the page's own markup.
                msg += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                msg += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                msg = msg + "<script language='javascript'>";

                // Text values are URL-encoded and then JavaScript-encoded so they stay intact
                // inside the single-quoted window.open argument. For example, an id "A&B" becomes
                // "A%26B" and cannot start a new query parameter. Numbers are appended as they
                // are.
                msg = msg + "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=EarlyEntry&dtFrom="
                    + HttpUtility.JavaScriptStringEncode(dtFrom) + "&dtTo=" + HttpUtility.JavaScriptStringEncode(dtTo) + "&empid=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(EmpID)) + "&shft=" + shft
                    + "&EmpName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(empName)) + "&Level=" + HttpUtility.UrlEncode(ParentLevelid) + "&EmpCategory=" + intEmpCategory
                    + "&EmpType=" + intEmpType + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"]))
                    + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&Normal=" + strReportType + "&SwipeCard=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strSwipeCard)) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                msg = msg + "</script>";

                Response.Write(msg);
                // The ok flag records whether the viewer script was written; the catch resets it.
                ok = true;
            }
        }
        catch (Exception ex)
        {
            ok = false;
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }

    }
    #endregion btn_View_Click

    /// <summary>
    /// Builds the filter string for an email schedule and writes it to the opener page. Page_Load
    /// parses the same string back by position, so the order of the Append calls must not change.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {


        try
        {
            if (Page.IsValid)
            {
                string strempName = string.Empty;
                string strEmpId = EmployeeId;
                string strLevels = string.Empty;

                // Individual users save only their own employee id, with no name or level filter.
                if (intIndividualUser >= 1)
                {
                    strempName = string.Empty;
                    strLevels = string.Empty;
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string Empname = Convert.ToString(txtEmployeeName.Text);
                    strEmpId = Convert.ToString(txtEmployeeId.Text.Trim());

                    strempName = txtEmployeeName.Text.Replace("'", "''");
                    strLevels = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    // Commas inside values become '~' because the comma separates pairs. For
                    // example, the name "Doe, J" is saved as "Doe~ J" and Page_Load restores the
                    // comma.
                    if (strLevels.Contains(","))
                        strLevels = strLevels.Replace(",", "~");
                    if (strempName.Contains(","))
                        strempName = strempName.Replace(",", "~");
                    if (strEmpId.Contains(","))
                        strEmpId = strEmpId.Replace(",", "~");

                }
                //'-----Strong the variables into stringBuilder --
                StringBuilder build = new StringBuilder();

                // The date pairs carry the literal texts Duration_From and Duration_To, not the
                // dates typed on the page. These are pairs 0 and 1 of the 14.
                build.Append("@FromDate= Duration_From ,");
                build.Append("@ToDate= Duration_To ,");
                build.Append("@EmployeeID=" + strEmpId + ",");
                build.Append("@shift=" + ddlShift.SelectedValue + ",");
                build.Append("@EmployeeName=" + strempName + ",");
                build.Append("@LevelID=" + strLevels + ",");
                build.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                build.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                build.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                build.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                build.Append("@EmpSwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                build.Append("@DesignationID=0,");
                build.Append("@Gender=Both,");
                build.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]));

                // Session keeps the StringBuilder object itself. Page_Load's Convert.ToString
                // turns it back into the filter text.
                Session["hdnReportFilters"] = string.Empty;
                Session["hdnReportFilters"] = build;

                // Puts the filter text and the parent level id into hidden fields of the opener's
                // parent document, found by their rendered ids, and then closes this popup.
                // JavaScriptStringEncode keeps quotes in values from ending the string literal.
                string strEmail = "<script language=\"javascript\">";
                strEmail = strEmail + "{window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(build.ToString())
                    + "'; window.opener.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]) + "';}";
                strEmail = strEmail + "self.close();";
                strEmail = strEmail + "</script>";
                Response.Write(strEmail);


            }
        }
        catch { }
    }

    #endregion
    /// <summary>
    /// Registers a startup script that closes the current browser window when the page renders.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strBACK;
        strBACK = "<script language='javascript'>";
        strBACK = strBACK + "window.close();";
        strBACK = strBACK + "</script>";
        Page.RegisterStartupScript("close report window", strBACK);

    }
}

#endregion
