/*
 * Collects filters for the general monthly attendance report, then opens a report viewer window,
 * saves the filters for an e-mail schedule, or hands the data to an export page. On the first
 * request it fills the shift, designation, category and type lists and sets the default dates.
 * When opened with Source=Email it restores the filters either from the stored schedule row or
 * from the session string that btnSave_Click writes. Every load sets rm and ci, which LoadStrings,
 * fillShift, the validators and the messages all depend on. Every load also converts the date
 * boxes into strFromdate and strTodate, which the click handlers then read within the same
 * request.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using BusinessAccessLayer;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

public partial class Reports_TA_UI_Report_GeneralMonthlyAttendance : Base.BasePage
{
    protected System.Web.UI.WebControls.Label lblMonthlyAttendanceReport;
    protected System.Web.UI.WebControls.SiteMapPath site;
    protected System.Web.UI.HtmlControls.HtmlGenericControl conHeader;
    protected System.Web.UI.WebControls.Label lblFilter;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.HiddenField hdnReportFilters;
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
    protected System.Web.UI.WebControls.Label lblShift;
    protected System.Web.UI.WebControls.DropDownList ddlShift;
    protected System.Web.UI.WebControls.Label lblDateFilter;
    protected System.Web.UI.WebControls.RadioButton rbCustom;
    protected System.Web.UI.WebControls.RadioButton rbpreviousweek;
    protected System.Web.UI.WebControls.RadioButton rbThisweek;
    protected System.Web.UI.WebControls.RadioButton rbpreviousMonth;
    protected System.Web.UI.WebControls.RadioButton rbThisMonth;
    protected System.Web.UI.WebControls.Label lblTimePeriod;
    protected System.Web.UI.WebControls.Label lblFrom;
    protected System.Web.UI.WebControls.TextBox txtFromDate;
    protected System.Web.UI.WebControls.CustomValidator cus_FromDate;
    protected System.Web.UI.WebControls.RequiredFieldValidator reqFromDate;
    protected System.Web.UI.WebControls.Label lblTo;
    protected System.Web.UI.WebControls.TextBox txtToDate;
    protected System.Web.UI.WebControls.CustomValidator cus_ToDate;
    protected System.Web.UI.WebControls.CustomValidator cus_ComToDate;
    protected System.Web.UI.WebControls.RequiredFieldValidator reqToDate;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divdateTime;
    protected UserControls_TA_uc_OrganizationLevels ucOrganizationLevel;
    protected System.Web.UI.WebControls.PlaceHolder PlaceHolderMonthlyAttendance;
    protected System.Web.UI.UpdatePanel upOrgLevel;
    protected System.Web.UI.WebControls.HiddenField Hidden1;
    protected System.Web.UI.WebControls.LinkButton btn_View;
    protected System.Web.UI.WebControls.LinkButton btn_Export;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trView;
    protected System.Web.UI.WebControls.LinkButton btnSave;
    protected System.Web.UI.WebControls.LinkButton btnBack;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
    protected System.Web.UI.HtmlControls.HtmlGenericControl trSave;

    /// <summary>
    /// These helpers are created for each page instance. ds_Checkuser holds the rights result that
    /// UserRights reads.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Typed access to the request's profile and application instance. The new keyword hides the
    /// base members of the same name.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    /// <summary>
    /// The resource manager and culture are assigned in every Page_Load before any lookup. Every
    /// localized string in the page goes through these two, so no method that uses them may run
    /// before that point in the request.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// These hold the dates in the form DateConvertion returns for the session's MDateFormat.
    /// Page_Load refreshes them and the validators assign them again, and the View, Save and Export
    /// handlers pass them on as the report range.
    /// </summary>
    string strFromdate = "";
    string gstrDateFormat = "";
    string strTodate = "";
    /// <summary>
    /// Holds the result of CheckIndividualUser for the session's group and is recomputed on every
    /// load. A value of 1 or more makes every handler use the session's own employee code, with an
    /// empty name and an empty level.
    /// </summary>
    int intIndividualUser = 0;
    //Call Base
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // CheckPages and the menu set-up for the attendance reports menu run on the first request
        // only, not on postbacks.
        if (Page.IsPostBack == false)
        {
            //Form Load
            CheckPages(0);

            objCommon.menu("Attendance Reports", "180");
        }
        // The resource base name comes from the session's active language, while the culture used
        // for every lookup is the current thread's culture.
        String strCultureName = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new System.Resources.ResourceManager(strCultureName, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        //Assigning SiteMap Provider name to SiteMapPath control.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // LoadStrings needs rm and ci, so it must come after them. It also sets some item texts by
        // position, so it relies on the lists already holding those items at this point.
        LoadStrings(ci);
        // Builds a startup script that passes localized alert texts as single-quoted arguments to
        // the client functions SetAlertMessages, MaxLengthh and SetAlertCheckDate.
        string strScript = "";
        strScript += "<script language='javascript'>";
        //Messages
        strScript += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);

        // UserRights runs on every request. It may end the request with a redirect when no rights
        // row exists for the user's group.
        UserRights();
        if (!Page.IsPostBack)
        {
            // Session["IDateFormat"] must be set on the first request, because calling ToString on
            // a missing session value throws.
            Hidden1.Value = Session["IDateFormat"].ToString();
            // The lists are bound before any restored filter is selected below, so SelectedValue
            // can only match items that exist by then.
            BindingEmployeeCategoryandType();
            FillDesignation();
            fillShift();
            // Any Source value selects the popup master in Page_PreInit. Source=Email also
            // switches to save mode: the date block and the View row are hidden and the Save row
            // is shown.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    // With a ScheduleId, the filters come from the schedule's stored row; a
                    // ScheduleId that is not numeric makes Convert.ToInt32 throw. Without one,
                    // they come from the string btnSave_Click left in the session.
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet ds1 = new DataSet();
                        ds1 = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if (ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                        {
                            txtEmployeeName.Text = Convert.ToString(ds1.Tables[0].Rows[0]["EmployeeName"]);
                            ddlEmpCatagory.SelectedValue = Convert.ToString(ds1.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlDesignation.SelectedValue = Convert.ToString(ds1.Tables[0].Rows[0]["DesignationID"]);
                            txtEmployeeId.Text = Convert.ToString(ds1.Tables[0].Rows[0]["EmployeeID"]);
                            ddlShift.SelectedValue = Convert.ToString(ds1.Tables[0].Rows[0]["ShiftId"]);
                            ddlGender.SelectedValue = Convert.ToString(ds1.Tables[0].Rows[0]["Gender"]);
                            ddlEmpType.SelectedValue = Convert.ToString(ds1.Tables[0].Rows[0]["EmployeeType"]);
                            // Keeps the schedule's ParentID in the session under EMailParentId.
                            Session["EMailParentId"] = Convert.ToString(ds1.Tables[0].Rows[0]["ParentID"]);
                        }
                    }
                    else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                    {
                        string str = Convert.ToString(Session["hdnReportFilters"]);
                        // Both arrays have 50 slots. The string btnSave_Click builds has 14 pairs,
                        // so it fits; a string with more than 50 pairs would overflow concatenate.
                        string[] s = new string[50];
                        string[] concatenate = new string[50];
                        // The saved filter string is split on commas into "name=value" pairs, and
                        // the value after '=' is kept by position. For this to work, btnSave_Click
                        // turns commas inside values into '~'. Here '~' is turned back into ','
                        // for the employee ID and name. The indexes used below follow the order
                        // btnSave_Click appends: 2 EmployeeId, 3 ShiftId, 4 EmployeeName, 6
                        // category, 7 type, 10 ParentId, 11 DesignationID, 13 Gender. Reordering
                        // the appends there breaks this mapping.
                        s = str.Split(',');
                        for (int i = 0; i < s.Length; i++)
                        {
                            string[] concatenate1 = new string[5];
                            concatenate1 = s[i].Split('=');
                            // Keeps the text between the first and second '='. A pair with no '='
                            // makes concatenate1[1] throw.
                            concatenate[i] = concatenate1[1];
                        }
                        // Example: the saved pair "@EmployeeId=E1~E2" sits at index 2 and puts
                        // E1,E2 back into the box.
                        txtEmployeeId.Text = concatenate[2].ToString().Replace("~", ",");
                        ddlShift.SelectedValue = concatenate[3].ToString();
                        txtEmployeeName.Text = concatenate[4].ToString().Replace("~", ",");
                        ddlEmpCatagory.SelectedValue = concatenate[6].ToString();
                        ddlEmpType.SelectedValue = concatenate[7].ToString();
                        ddlDesignation.SelectedValue = Convert.ToString(concatenate[11]);
                        ddlGender.SelectedValue = Convert.ToString(concatenate[13]);
                        Session["EMailParentId"] = Convert.ToString(concatenate[10]);
                    }
                }
            }
            else
            {
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }
            // This runs whenever ScheduleId is present, with or without Source=Email. It registers
            // a startup call to the client function GethiddenValue.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string value = hdnReportFilters.Value;
                string script1 = "<script language='javascript' type='text/javascript'>";
                //Get Schedule Details
                script1 += "GethiddenValue();";
                script1 += " </script>";
                this.RegisterStartupScript("setScript", script1);
            }
            // Attributes set on ListItems are not kept in view state. This PreRender handler
            // therefore puts the designation tooltips back just before rendering. It is attached
            // only on the first request.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The default range runs from the month start given by CurrentMonthStartDate to today,
            // both formatted with the session's MDateFormat. The boxes are set only on the first
            // load, so on postbacks they keep what the user typed.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
        }
        // This is checked on every request, after the first-load block. For individual users the
        // employee filter place holder is emptied and the employee details block is hidden.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderMonthlyAttendance.Controls.Clear();
            divEmployeeDetails.Visible = false;
        }

        // The dates are converted here, before any click handler runs. btn_View_Click,
        // btnSave_Click and btn_Export_Click use these fields rather than parsing the text boxes
        // again.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // Under the popup master, set in Page_PreInit, the page header is hidden.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The master page can only be changed in PreInit. Any Source value, not only Email,
        // selects the popup master.
        if (Request.QueryString["Source"] != null)
        {
            this.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    /// <summary>
    /// Loads the shifts allowed for the session's user group and level rights, translates the "No
    /// Shift" name, and binds the list. It then always inserts an All item with value 0 at the top,
    /// which reaches the viewer as shft=0. With no shift rows the list holds only All. Because it
    /// reads rm and ci, it must run after Page_Load assigns them.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData ShiftEvdata = new ShiftEvenData();
        DataSet ds = new DataSet();
        //get Shift dataset
        string strGradeLanguageReplace = string.Empty;
        ds = ShiftEvdata.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            // Only the exact text "No Shift" is replaced. The change is made in the DataSet before
            // binding, so the Shift_Id values are unchanged.
            switch (dr["Shift_Name"].ToString())
            {
                case "No Shift":
                    dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
            }
        }

        if (ds.Tables[0].Rows.Count > 0)
        {
            //binding Shift dataset to drop down
            ddlShift.DataSource = ds;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }
        //Adding select Item in shift drop down
        ListItem newItem1 = new ListItem();
        newItem1.Value = "0";
        newItem1.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, newItem1);
        // The title attribute gives each item a hover tooltip with its full text.
        foreach (ListItem li in ddlShift.Items)
        { li.Attributes.Add("title", li.Text); }
    }
    /// <summary>
    /// Binds the designation titles. A null DataSet leaves the list and its tooltips untouched, and
    /// an empty table skips only the binding.
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsDept = new DataSet();
        dsDept = objEmployee.select_CommonDesignation();
        if (dsDept != null)
        {
            if (dsDept.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDept;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            // Dispose comes after DataBind, which has already copied the rows into list items.
            dsDept.Dispose();
            foreach (ListItem li in ddlDesignation.Items)
            { li.Attributes.Add("title", li.Text); }
        }
    }
    /// <summary>
    /// Applies the same null and empty checks to the category list and the type list, each bound
    /// independently, so one failing lookup does not stop the other.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet CategoryData = new DataSet();
        CategoryData = objEmployee.SelectCategoryDetailsEmployee("");
        if (CategoryData != null)
        {
            if (CategoryData.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = CategoryData;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            CategoryData.Dispose();
            foreach (ListItem li in ddlEmpCatagory.Items)
            { li.Attributes.Add("title", li.Text); }
        }
        DataSet TypeData = new DataSet();
        TypeData = objEmployee.SelectTypeDetailsEmployee("");
        if (TypeData != null)
        {
            if (TypeData.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = TypeData;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            TypeData.Dispose();
            foreach (ListItem li in ddlEmpType.Items)
            { li.Attributes.Add("title", li.Text); }
        }
    }
    // validation  for fromdate
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            // Today at midnight; Convert.ToDateTime returns a DateTime argument unchanged.
            DateTime dt = System.Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime frmdate = System.DateTime.Parse(strFromdate);
            TimeSpan ts = frmdate.Subtract(dt);
            int day = ts.Days;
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
    // validation  for to
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime dt = System.Convert.ToDateTime(System.DateTime.Today.Date);
            DateTime todt = System.DateTime.Parse(strTodate);
            TimeSpan ts = todt.Subtract(dt);
            int day = ts.Days;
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
    // validation for to date
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime todt = System.DateTime.Parse(strTodate);
            DateTime frmdate = System.DateTime.Parse(strFromdate);
            TimeSpan ts = todt.Subtract(frmdate);
            int day = ts.Days;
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
    /// <summary>
    /// Besides the labels, this sets item texts by position. Gender items 0 to 2 become Both, Male
    /// and Female, and item 0 of category, type and designation becomes Select or All. It throws if
    /// a list has fewer items than the index it uses.
    /// </summary>
    private void LoadStrings(CultureInfo ci) // loading string based on the selected language
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        // Link button Text is rendered as HTML, so the &nbsp; entities pad the caption with two
        // spaces.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblMonthlyAttendanceReport.Text = rm.GetString("Report_GeneralMonthlyAttendanceHeader", ci);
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
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);//DateFiltirLabels in resource
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
    }
    private void UserRights()
    {
        // The rights row for menu 180 decides visibility. viewPrv = 1 shows View, any other number
        // hides it and Export, and DBNull shows it.
        ds_Checkuser = objCheckUser.checkRights(180, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        // Only the first row's viewPrv value is read.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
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
            // With no rights row the user is sent to the reports landing page. The one-argument
            // Redirect also ends the current response.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    /// <summary>
    /// Attached on the first load. Rewrites the designation tooltips right before render, because
    /// item attributes do not survive postbacks.
    /// </summary>
    private void LB_PreRender(object sender, System.EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        { li.Attributes.Add("title", li.Text); }
    }
    /// <summary>
    /// Builds an .xls workbook with NPOI from the first table of dsEmp and streams it as a
    /// download. Rows are expected grouped by Employee_Id. Each new employee gets the next serial
    /// number, and from the second employee on, a Sub-Total row for the previous one is written
    /// first. The optional level-name row and the title row are merged across columns 0 to 13,
    /// matching the 14 header columns.
    /// </summary>
    protected void ExportExcel(DataSet dsEmp, System.Data.DataTable dtLevelName)
    {
        HSSFWorkbook workbook = new HSSFWorkbook();
        NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("General Monthly Attendance Report");
        int rowIndex = 0;
        NPOI.SS.UserModel.IRow row = sheet.CreateRow(rowIndex);

        //create fonts
        NPOI.HSSF.UserModel.HSSFFont font = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
        font.Boldweight = (short)FontBoldWeight.Bold;
        font.Color = 25;
        font.FontHeightInPoints = 10;
        //create Cell styles
        NPOI.HSSF.UserModel.HSSFCellStyle style1 = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        style1.SetFont(font);
        style1.FillForegroundColor = HSSFColor.White.Index;
        style1.FillPattern = FillPattern.SolidForeground;
        style1.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        style1.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        style1.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        style1.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
        NPOI.HSSF.UserModel.HSSFCellStyle styleHead = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        styleHead.SetFont(font);
        styleHead.Alignment = HorizontalAlignment.Center;
        NPOI.HSSF.UserModel.HSSFCellStyle style2 = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        style2.SetFont(font);
        NPOI.HSSF.UserModel.HSSFCellStyle styleborders = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        styleborders.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        styleborders.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        styleborders.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        styleborders.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
        string timeFormat = string.Empty;
        // A session ITimeFormat of exactly "HH:mm" gives 24-hour times. Any other value, including
        // a missing one, gives 12-hour "hh:mm tt".
        string format = Convert.ToString(Session["ITimeFormat"]);
        if (format == "HH:mm")
        {
            timeFormat = "HH:mm";
        }
        else
        {
            timeFormat = "hh:mm tt";
        }
        // When a level name row exists, it becomes a merged row above the report title. Otherwise
        // the title starts at row 0.
        if (dtLevelName.Rows.Count > 0)
        {
            row.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowIndex, rowIndex, 0, 13));
            row.GetCell(0).CellStyle = styleHead;
            rowIndex += 1;
            row = sheet.CreateRow(rowIndex);
        }
        row.CreateCell(0).SetCellValue("General Monthly Attendance Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
        row.GetCell(0).CellStyle = styleHead;
        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowIndex, rowIndex, 0, 13));
        // rowIndex advances twice here, which leaves one empty row between the title and the
        // column headers.
        rowIndex += 1;
        row = sheet.CreateRow(rowIndex);
        rowIndex += 1;
        row = sheet.CreateRow(rowIndex);
        // Add total
        double TotalHours = 0;
        //Column header creation
        row.CreateCell(0).SetCellValue("Sl.No");
        row.CreateCell(1).SetCellValue("Employee Id");
        row.CreateCell(2).SetCellValue("Employee Name");
        row.CreateCell(3).SetCellValue("Designation");
        row.CreateCell(4).SetCellValue("Date");
        row.CreateCell(5).SetCellValue("Punch Type");
        row.CreateCell(6).SetCellValue("In Date");
        row.CreateCell(7).SetCellValue("In Time");
        row.CreateCell(8).SetCellValue("Punch Type");
        row.CreateCell(9).SetCellValue("Out Date");
        row.CreateCell(10).SetCellValue("Out Time");
        row.CreateCell(11).SetCellValue("Total # of hours Worked(hh:mm)");
        row.CreateCell(12).SetCellValue("Excess / Discrepancy hours(hh:mm)");
        row.CreateCell(13).SetCellValue("Remarks");
        int k = 0;
        for (k = 0; k <= 13; k++)
        {
            row.GetCell(k).CellStyle = style1;
        }
        rowIndex += 1;
        // Initialization
        string SlNo = string.Empty;
        int SerialNo = 1;
        long Total = 0;
        string TotalHoursWorked;
        TimeSpan t;
        double TotalHoursTemp = 0;
        for (int i = 0; i < dsEmp.Tables[0].Rows.Count; i++)
        {
            row = sheet.CreateRow(rowIndex);
            // A new employee starts when SlNo is empty, which is true only on the first row, or
            // when it differs from this row's Employee_Id. If rows for one employee are not
            // adjacent, that employee gets several serial numbers and several sub-totals.
            if (SlNo == string.Empty || (SlNo != Convert.ToString(dsEmp.Tables[0].Rows[i]["Employee_Id"])))
            {
                // Example: if the previous employee worked 450 and 510 minutes, TotalHours is 960
                // and the cell shows 16:00. Because (int)t.TotalHours keeps hours past a day, 1500
                // minutes shows as 25:00.
                if (SerialNo > 1)
                {
                    // The Sub-Total takes the current rowIndex, and the new employee's first data
                    // row moves to the next index.
                    row = sheet.CreateRow(rowIndex);
                    row.CreateCell(10).SetCellValue("Sub-Total:");
                    row.GetCell(10).CellStyle = style1;
                    t = TimeSpan.FromMinutes(TotalHours);
                    row.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}", (int)t.TotalHours, t.Minutes));
                    row.GetCell(11).CellStyle = style1;
                    TotalHours = 0;
                    rowIndex += 1;
                }
                row = sheet.CreateRow(rowIndex);
                // The serial number appears only on each employee's first row; that employee's
                // later rows get an empty cell.
                row.CreateCell(0).SetCellValue(Convert.ToString(SerialNo));
                SerialNo++;
            }
            else
            {
                row.CreateCell(0).SetCellValue(string.Empty);
            }
            row.CreateCell(1).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Employee_Id"]));
            row.CreateCell(2).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["empName"]));
            row.CreateCell(3).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Designation"]));
            row.CreateCell(4).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Date"]));
            row.CreateCell(5).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Inpunch"]));
            row.CreateCell(6).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Indate"]));
            // Empty times are copied as empty. Other values are parsed with Convert.ToDateTime
            // under the current culture and rewritten with timeFormat, so a value it cannot parse
            // throws.
            if (Convert.ToString(dsEmp.Tables[0].Rows[i]["Intime"]) == string.Empty)
            {
                row.CreateCell(7).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Intime"]));
            }
            else
            {
                row.CreateCell(7).SetCellValue(Convert.ToDateTime(Convert.ToString(dsEmp.Tables[0].Rows[i]["Intime"])).ToString(timeFormat));
            }
            row.CreateCell(8).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Outpunch"]));
            row.CreateCell(9).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Outdate"]));
            if (Convert.ToString(dsEmp.Tables[0].Rows[i]["Outtime"]) == string.Empty)
            {
                row.CreateCell(10).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Outtime"]));
            }
            else
            {
                row.CreateCell(10).SetCellValue(Convert.ToDateTime(Convert.ToString(dsEmp.Tables[0].Rows[i]["Outtime"])).ToString(timeFormat));
            }
            // Example: 485 minutes gives 485 / 60 = 8 and 485 % 60 = 5, each padded to two digits,
            // so the cell shows 08:05. Hours of three or more digits are written without padding.
            Total = Convert.ToInt64(dsEmp.Tables[0].Rows[i]["TotalMinsWorked"]);
            // TotalHoursTemp is reset after each row, so each row adds exactly its own minutes to
            // TotalHours.
            TotalHoursTemp = TotalHoursTemp + Convert.ToDouble(dsEmp.Tables[0].Rows[i]["TotalMinsWorked"]);
            TotalHoursWorked = ((Convert.ToString(Total / 60).Length == 1) ? "0" + Convert.ToString(Total / 60) : Convert.ToString(Total / 60)) + ":" + ((Convert.ToString(Total % 60).Length == 1) ? "0" + Convert.ToString(Total % 60) : Convert.ToString(Total % 60));
            Total = 0;
            row.CreateCell(11).SetCellValue(Convert.ToString(TotalHoursWorked));
            // An Excess value of exactly "-" is written as 00:00; any other value is copied as
            // text.
            if (Convert.ToString(dsEmp.Tables[0].Rows[i]["Excess"]) == "-")
            {
                row.CreateCell(12).SetCellValue(Convert.ToString("00:00"));
            }
            else
            {
                row.CreateCell(12).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Excess"]));
            }
            row.CreateCell(13).SetCellValue(Convert.ToString(dsEmp.Tables[0].Rows[i]["Remarks"]));
            TotalHours = TotalHours + Convert.ToDouble(TotalHoursTemp);
            TotalHoursTemp = 0;
            SlNo = Convert.ToString(dsEmp.Tables[0].Rows[i]["Employee_Id"]);
            for (int j = 0; j <= 13; j++)
            {
                row.GetCell(j).CellStyle = styleborders;
                sheet.AutoSizeColumn(j);
            }
            rowIndex += 1;
        }
        // After the loop the last employee's Sub-Total is written. With no data rows this still
        // writes a 00:00 Sub-Total below the headers.
        row = sheet.CreateRow(rowIndex);
        row.CreateCell(10).SetCellValue("Sub-Total:");
        row.GetCell(10).CellStyle = style1;
        t = TimeSpan.FromMinutes(TotalHours);
        row.CreateCell(11).SetCellValue(string.Format("{0:00}:{1:00}", (int)t.TotalHours, t.Minutes));
        row.GetCell(11).CellStyle = style1;
        TotalHours = 0;
        rowIndex += 1;
        System.IO.MemoryStream output = new System.IO.MemoryStream();
        using (output)
        {
            workbook.Write(output);
            // The {0:d} short date follows the current culture. Any '/' it contains is turned into
            // '-' because the slash cannot appear in a file name.
            string strFilename = string.Format("GeneralMonthlyAttendanceReport-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", strFilename));
            // Clear empties the buffered body output but keeps the content type and disposition
            // header set just before it.
            Response.Clear();
            // ToArray returns only the bytes written to the stream.
            Response.BinaryWrite(output.ToArray());
            Response.Flush();
            // SuppressContent keeps the page markup from following the file bytes. CompleteRequest
            // skips to the end of the pipeline without throwing.
            Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
    }
    /// <summary>
    /// Opens the report viewer in a new window by writing a window.open script into the response,
    /// with every filter in the query string. String values go through ScriptQueryValue. Numeric
    /// values pass through Convert, which throws on text that is not a number and, for the Int16
    /// ParentLevelId, on values above 32767. Nothing is written when a validator failed.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        string UserGroupLevel = string.Empty;
        string EmployeeName = string.Empty;
        string EmployeeCode = string.Empty;
        string EncodingType = string.Empty;
        if (Page.IsValid)
        {
            int intshift;
            string DtFrm = "";
            string DtTo = "";
            if (txtFromDate.Text != "") DtFrm = strFromdate;
            if (txtToDate.Text != "") DtTo = strTodate;
            intshift = Convert.ToInt32(ddlShift.SelectedValue);
            if (intIndividualUser >= 1)
            {
                EmployeeName = string.Empty;
                UserGroupLevel = string.Empty;
                EmployeeCode = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                string s = Convert.ToString(txtEmployeeName.Text);
                EmployeeCode = Convert.ToString(txtEmployeeId.Text.Trim());
                // Quotes in the name are doubled before encoding, so the viewer receives the
                // doubled form.
                EmployeeName = txtEmployeeName.Text.Replace("'", "''");
                UserGroupLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
            }
            string script1 = "";
            script1 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            script1 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            script1 += "<script language='javascript'>";
            // EmployeeCode fills both empid and SwipeCard.
            script1 += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=GeneralMonthlyAttendance&dtFrom=" + ScriptQueryValue(DtFrm) + "&dtTo=" + ScriptQueryValue(DtTo) + "&empid=" + ScriptQueryValue(EmployeeCode) + "&EmpName=" + ScriptQueryValue(EmployeeName) + "&Level=" + ScriptQueryValue(UserGroupLevel) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + ScriptQueryValue(Session["UserGroupName"].ToString()) + "&GradeLevel=" + ScriptQueryValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + ScriptQueryValue(EmployeeCode) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&shft=" + intshift + "&Gender=" + ScriptQueryValue(ddlGender.SelectedValue) + "','','left=140px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            script1 += "</script>";
            // The script is written before the page's rendered markup in the response.
            Response.Write(script1);
        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                string DtFrm = "";
                string DtTo = "";
                if (txtFromDate.Text != "") DtFrm = strFromdate;
                if (txtToDate.Text != "") DtTo = strTodate;
                string UserGroupLevel = string.Empty;
                string EmployeeName = string.Empty;
                string EmployeeCode = string.Empty;
                string EncodingType = string.Empty;
                int intshift = Convert.ToInt32(ddlShift.SelectedValue);
                if (intIndividualUser >= 1)
                {
                    EmployeeName = string.Empty;
                    UserGroupLevel = string.Empty;
                    EmployeeCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string s = Convert.ToString(txtEmployeeName.Text);
                    EmployeeCode = Convert.ToString(txtEmployeeId.Text.Trim());
                    EmployeeName = txtEmployeeName.Text.Replace("'", "''");
                    UserGroupLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    // Commas inside level, name and code become '~', so they are not read as pair
                    // separators when Page_Load splits the string on commas.
                    if (UserGroupLevel.Contains(",")) UserGroupLevel = UserGroupLevel.Replace(",", "~");
                    if (EmployeeName.Contains(",")) EmployeeName = EmployeeName.Replace(",", "~");
                    if (EmployeeCode.Contains(",")) EmployeeCode = EmployeeCode.Replace(",", "~");
                }
                StringBuilder snew = new StringBuilder();
                snew.Append("@fromDat= Duration_From ,");
                snew.Append("@ToDat= Duration_To ,");
                snew.Append("@EmployeeId=" + EmployeeCode + ",");
                snew.Append("@ShiftId=" + intshift + ",");
                snew.Append("@EmployeeName=" + EmployeeName + ",");
                snew.Append("@LevelID=" + UserGroupLevel + ",");
                snew.Append("@employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + ",");
                snew.Append("@employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + ",");
                snew.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                snew.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                snew.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                snew.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                snew.Append("@EmpAutoId=0,");
                snew.Append("@Gender=" + ddlGender.SelectedValue);
                Session["hdnReportFilters"] = string.Empty;
                // The session holds the StringBuilder itself. Page_Load reads it back with
                // Convert.ToString, which calls its ToString.
                Session["hdnReportFilters"] = snew;
                string script1 = "<script language=\"javascript\">";
                // JavaScriptStringEncode escapes quotes and backslashes in the filter string so it
                // fits inside the single-quoted literal.
                script1 += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(snew.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                script1 += "parent.$('#myModalReport').modal('hide');";
                script1 += "</script>";
                Response.Write(script1);
            }
        }
        catch
        { }
    }
    /// <summary>
    /// Null becomes empty. The value is URL-encoded for the query string, then JavaScript-escaped
    /// for the single-quoted window.open literal. Example: "A&amp;B C" becomes "A%26B+C".
    /// </summary>
    private static string ScriptQueryValue(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Closes the parent page's report modal through a startup script registered under its own
        // key.
        var script = "<script language='javascript'>";
        script += "parent.$('#myModalReport').modal('hide');";
        script += "</script>";
        Page.RegisterStartupScript("close report window", script);
    }
    /// <summary>
    /// Runs the report query with the same filters as the viewer. When rows exist it stores the
    /// DataSet in Session["Export_ExcelData"] and redirects to Excel_Export.aspx with the typed
    /// dates; with no rows it shows the no-record message and returns. EmployeeCode is passed in
    /// two argument positions, and EmpAutoID comes from the session.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        DataSet dsEmp = new DataSet();
        string UserGroupLevel = string.Empty;
        string EmployeeName = string.Empty;
        string EmployeeCode = string.Empty;
        string EncodingType = string.Empty;
        try
        {
            if (Page.IsValid)
            {
                int intshift;
                string DtFrm = "";
                string DtTo = "";
                if (txtFromDate.Text != "") DtFrm = strFromdate;
                if (txtToDate.Text != "") DtTo = strTodate;
                intshift = Convert.ToInt32(ddlShift.SelectedValue);
                if (intIndividualUser >= 1)
                {
                    EmployeeName = string.Empty;
                    UserGroupLevel = string.Empty;
                    EmployeeCode = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string s = Convert.ToString(txtEmployeeName.Text);
                    EmployeeCode = Convert.ToString(txtEmployeeId.Text).Trim();
                    EmployeeName = txtEmployeeName.Text.Replace("'", "''");
                    UserGroupLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                dsEmp = rptEmp.SelectGeneralMonthlyAttendanceReport(DtFrm, DtTo, EmployeeName, UserGroupLevel, EmployeeCode, Convert.ToInt16(ddlEmpCatagory.SelectedValue), Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), EmployeeCode, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt16(ddlDesignation.SelectedValue), ddlGender.SelectedValue, intshift, Convert.ToInt32(Session["EmpAutoID"]));
                DataTable dtHeaderName = new DataTable();
                // The header lookup is skipped when parentLevelId is 0, which leaves dtHeaderName
                // as an empty table.
                if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                {
                    dtHeaderName = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
                }
                // A missing table named "Table", or one with zero rows, shows the no-record
                // message and stops before anything is stored in the session.
                if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                else
                {
                    Session["Export_ExcelData"] = dsEmp;
                    // Response.Redirect(url) ends the response by throwing ThreadAbortException.
                    // Since that is caught below, the exception is only written to the trace
                    // log.
                    Response.Redirect("Excel_Export.aspx?ReportName=General Monthly&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text));
                }
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }
    }
}
