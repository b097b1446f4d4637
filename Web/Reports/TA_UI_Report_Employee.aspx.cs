/*
 * Builds an employee-details report page: on first load it checks view rights, sets localized
 * label and list texts, fills the filter drop-downs and sets the to-date box to today. On every
 * load it registers a localized client alert script, works out whether the user is an individual
 * user, and converts the entered dates with the session date format. The View and Export buttons
 * share one handler, which runs the date validators, gathers the filters into page fields through
 * CommonFieldValues and queries GetReports.SelectEmployee. It then stores the result in session
 * and either opens the report viewer with the same filters in the query string, or renames and
 * drops columns and redirects to the Excel export page. Individual users are limited to their own
 * employee code.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Threading;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Resources;
using System.Reflection;
using AjaxControlToolkit;
using System.Web.Mail;
using System.Data.SqlClient;
using DevExpress.Utils;

public partial class Reports_TA_UI_Report_Employee : Base.BasePage
{
    /// <summary>
    /// Used by UserRights for the view-right lookup and by Page_Load to set gintIndividualUser.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights row read in UserRights; its viewPrv column decides whether the View and
    /// Export buttons are shown.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
   
    HeaderInformation hdrTable = new HeaderInformation();

    /// <summary>
    /// Runs the report query in getEmployeeDetails.
    /// </summary>
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    LeaveEventData objLeave = new LeaveEventData();
    /// <summary>
    /// The report result, filled by getEmployeeDetails, checked for rows in btn_View_Click and
    /// stored in Session["Export_ExcelData"].
    /// </summary>
    DataSet gdsEmp = new DataSet();
    /// <summary>
    /// Stays empty in this class and is passed as the Level filter to both the query and the viewer
    /// URL.
    /// </summary>
    string gLevel = string.Empty;
    string gemployeeName = string.Empty;
    string gempName = string.Empty;
    /// <summary>
    /// Employee code filter: the trimmed text box value, or the session employee code for
    /// individual users.
    /// </summary>
    string gempId = string.Empty;
   

    /// <summary>
    /// Stays empty when the from-date box is empty; otherwise CommonFieldValues copies the
    /// converted strFromdate into it.
    /// </summary>
    private string gdtFrom = ""; 
    private string gdtTo = ""; 
    string gstrSwipOpt = ""; 
    string gEmpStatus = "";
    string gstrSwipeCard = "";
    /// <summary>
    /// Category and type keep 0 when the list shows its "Select" item, whose value is 0.
    /// </summary>
    int gempCategory;
    int gempType;
    /// <summary>
    /// Shift filter, only ever 0 here; it is sent to the query and the viewer as is.
    /// </summary>
    int gshft; 
    /// <summary>
    /// Set on every load from the session user group name; 1 or more means the user may only report
    /// on themselves.
    /// </summary>
    int gintIndividualUser;
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// strFromdate and strTodate hold the box texts after DateConvertion with gstrDateFormat, the
    /// session MDateFormat.
    /// </summary>
    string strFromdate, gstrDateFormat, strTodate;
    /// <summary>
    /// Gives typed access to the profile and application objects.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, before any session values are read here.
        base.Page_Load(sender, e);
        // The resource set is picked by the session language name from the App_GlobalResources
        // assembly; rm and ci must be set before LoadStrings and the alert script use them.
        string strCulture = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strCulture, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);


        if (!Page.IsPostBack)
        {
            // First-request setup: the rights check may redirect, and LoadStrings writes into
            // fixed markup items, so those lists must already hold them (ddlStatus at least three,
            // ddlSwipeOpt four).
            base.CheckPages(0);
            objCommon.menu("EmployeeReports", "42");
            UserRights();
            LoadStrings(ci);
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            this.BindingEmployeeCategoryandType();
            
            FillDesignation();
            BindUsergroup();
            BindLeavepolicy();
            BindReportingManagers();
            // Sets each designation item's title just before rendering.
            ddlDesignation.PreRender += new System.EventHandler(LB_PreRender);
            // Today's date is first written in the server's short format, then read back and
            // written again in the session MDateFormat, so the box matches the format
            // DateConvertion expects later.
            txtToDate.Text = System.DateTime.Now.ToShortDateString().ToString();
            txtToDate.Text = Convert.ToDateTime(txtToDate.Text).ToString(Convert.ToString(Session["MDateFormat"]));
            if ((Session["parentLevelId"] != null) || (Convert.ToInt16(Session["parentLevelId"]) != 0))
            {
                Session["parentLevelId"] = null;
            }
        }
        // Builds one startup script that hands localized alert texts to the client functions and
        // sets up the reminder-days field from the checkbox's client id; it is rebuilt on every
        // request.
        string alert;
        alert = "";
        alert += "<script language='javascript'>";
        alert = alert + "SetAlertMessages('" + rm.GetString("Alert_EnterToDate", ci) + "');";
        alert = alert + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        alert += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        alert = alert + "DisplayReminderDaysField(" + chkboxRemind_PassVisa.ClientID.ToString() + ")";
        alert = alert + "</script>";
        // Registered under a fixed key, so a second registration in the same request is ignored.
        Page.RegisterStartupScript("SetAlertMessages", alert);


        // Recomputed on every request because page fields are not kept between postbacks; click
        // handlers run after Page_Load and rely on this value.
        gintIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (gintIndividualUser >= 1)
        {
            // Individual users lose the employee-selection fields and the card number box.
            PlaceHolderEmployees.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipeCard.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // Converted on every load so that CommonFieldValues, called later from the click handler,
        // reads current values of strFromdate and strTodate.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);




    }


    /// <summary>
    /// Fills the designation list from the common designation table; it binds only when rows exist,
    /// otherwise the markup items stay.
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
        // Each item gets a title attribute equal to its text, so long names show in full as a
        // hover tooltip.
        foreach (ListItem lst in ddlDesignation.Items)
                 {
                     lst.Attributes.Add("title", lst.Text);
                 }
        }
    }



    /// <summary>
    /// To Fill Employee Category and Employee Type
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        // Category and type lists are filled the same way: bind only when the first table has
        // rows, then add tooltips.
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

        DataSet ds = new DataSet();
        ds = objEmployee.SelectTypeDetailsEmployee("");
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            ds.Dispose();
            foreach (ListItem lst in ddlEmpType.Items)
             {
                 lst.Attributes.Add("title", lst.Text);
             }
        }
    }





    /// <summary>
    /// Server validator: the from-date may not lie after today.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            

            // Also overwrites strFromdate with the converted text.
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            // The difference in whole days from today decides validity; for example, yesterday
            // gives -1 and passes, tomorrow gives 1 and fails with a message.
            DateTime myDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime fromdate = DateTime.Parse(strFromdate);
            TimeSpan ts = fromdate.Subtract(myDate);
            int ii = ts.Days;
            if (ii <= 0)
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
    /// Same rule as ValidateFromDate, applied to the to-date.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime myDate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime todate = DateTime.Parse(strTodate);
            TimeSpan ts = todate.Subtract(myDate);
            int ii = ts.Days;
            if (ii <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Alert_SelectvalidToDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Server validator: the to-date must not be earlier than the from-date.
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
            DateTime todate = DateTime.Parse(strTodate);
            DateTime fromdate = DateTime.Parse(strFromdate);
            // For example, a from-date two days after the to-date gives -2 and fails; equal dates
            // give 0 and pass.
            TimeSpan ts = todate.Subtract(fromdate);
            int i = ts.Days;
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

    /// <summary>
    /// Sets all label, button and fixed list-item texts from the resource set for culture ci; list
    /// items are reached by index, so their order in markup matters.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblUserGroup.Text = rm.GetString("EmployeeMaster_UserGroup", ci);
        lblLeavepolicy.Text = rm.GetString("Employee_LeavePolicy", ci);
        lbl_ReportingTo.Text = rm.GetString("EmployeeMaster_ReportingTo", ci);
        lbl_LeaveSanctioninguthority.Text = rm.GetString("EmployeeMaster_LeaveSanctioningAuthority", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        // The two non-breaking spaces prefix the button text, leaving room before it.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEmployeeDetailsReport.Text = rm.GetString("Report_Employee_Details", ci);
        lblStatus.Text = rm.GetString("EmployeeMaster_EmployeeStatus", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblEmpSwipeCard.Text = rm.GetString("TerminalDataType_Card_No", ci);
        ddlStatus.Items[0].Text = rm.GetString("ExportData_All", ci);
        ddlStatus.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Active", ci);
        ddlStatus.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_InActive", ci);

        ddlSwipeOpt.Items[0].Text = rm.GetString("Select", ci);
        ddlSwipeOpt.Items[1].Text = rm.GetString("ExportData_All", ci);
        ddlSwipeOpt.Items[2].Text = rm.GetString("Report_Exists", ci);
        ddlSwipeOpt.Items[3].Text = rm.GetString("Report_NotExists", ci);
        
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);


        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);

        
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);      
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        lblAdvanced.Text = rm.GetString("Eligibility", ci);
    }

    /// <summary>
    /// Copies each item's text into its title attribute for hover tooltips.
    /// </summary>
    private void BindTooltip(DropDownList ddl)
    {
        foreach (ListItem lst in ddl.Items)
        {
            lst.Attributes.Add("title", lst.Text);
        }
    }

    #region User Group Bind

    /// <summary>
    /// To Bind User Group
    /// </summary>
    private void BindUsergroup()
    {
        // Binds user groups when rows exist; tooltips are added either way, so markup-only items
        // get them too.
        DataSet ds = new DataSet();
        ds = objEmployee.select_Usergroupdetails();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_UserGroup.DataSource = ds;
                ddl_UserGroup.DataTextField = "groupName";
                ddl_UserGroup.DataValueField = "groupId";
                ddl_UserGroup.DataBind();

            }
            ds.Dispose();
        }
        BindTooltip(ddl_UserGroup);
    }

    #endregion

    #region LeavePolicy Bind

    /// <summary>
    /// To Bind Leavepolicy
    /// </summary>
    private void BindLeavepolicy()
    {
        // Leave policies are bound the same way, with an empty string as the argument.
        DataSet ds = new DataSet();
        ds = objLeave.SelectAllLeavePolicy(string.Empty);
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddl_LeavePolicy.DataSource = ds;
                ddl_LeavePolicy.DataTextField = "PolicyName";
                ddl_LeavePolicy.DataValueField = "Policy_Id";
                ddl_LeavePolicy.DataBind();
            }
            ds.Dispose();
        }
        BindTooltip(ddl_LeavePolicy);
    }

    #endregion

    #region Reporting Managers Bind

    /// <summary>
    /// To Bind Reporting Managers
    /// </summary>
    private void BindReportingManagers()
    {
        // One result set feeds both the reporting-to list and the leave-sanctioning-authority
        // list, with the same text and value columns.
        DataSet ds = new DataSet();
        ds = objEmployee.SelectReportingPersonReport();
        if ((ds != null) && (ds.Tables[0].Rows.Count > 0))
        {
            ddl_ReportingTo.DataSource = ds;
            ddl_ReportingTo.DataTextField = "Employee_FirstName";
            ddl_ReportingTo.DataValueField = "Employee_Id";
            ddl_ReportingTo.DataBind();

            ddl_LeaveSancAuthority.DataSource = ds;
            ddl_LeaveSancAuthority.DataTextField = "Employee_FirstName";
            ddl_LeaveSancAuthority.DataValueField = "Employee_Id";
            ddl_LeaveSancAuthority.DataBind();
        }

        BindTooltip(ddl_LeaveSancAuthority);
        BindTooltip(ddl_ReportingTo);
    }

    #endregion

    #region UserRights
    private void UserRights()
    {
        // Reads the view right for page id 42, the same id passed to the menu in Page_Load, for
        // the session user group.
        ds_Checkuser = objCheckUser.checkRights(42, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {

            // A null viewPrv or a value of 1 counts as allowed; any other value hides both View
            // and Export.
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value) || (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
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
            // With no rights row at all, the user is sent to the reports landing page and the rest
            // of this request stops.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    #endregion
    /// <summary>
    /// Handler attached in Page_Load; it resets designation tooltips just before the list renders.
    /// </summary>
    private void LB_PreRender(object sender, System.EventArgs e)
    {
        foreach (ListItem lst in ddlDesignation.Items)
        {
            lst.Attributes.Add("title", lst.Text);
        }
    }

    /// <summary>
    /// Copies the filter controls into the page fields read by getEmployeeDetails and the viewer
    /// URL; it must run after Page_Load has converted the dates.
    /// </summary>
    private void CommonFieldValues()
    {
        if (txtFromDate.Text != "")
            gdtFrom = strFromdate;

        if (txtToDate.Text != "")
            gdtTo = strTodate;


        // A value of 0 is the "Select" item, which leaves the field at 0.
        if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
        {
            gempCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
        }

        if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
        {
            gempType = Convert.ToInt32(ddlEmpType.SelectedValue);
        }
        // Individual users report only on their own session employee code, with no name filter.
        if (gintIndividualUser >= 1)
        {
            gempName = string.Empty;
            gshft = 0;
            gempId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            // gempId is the trimmed code; gemployeeName is what is actually sent, with quotes
            // doubled and spaces turned into %, e.g. "O'Neil Ray" becomes "O''Neil%Ray".
            gempName = Convert.ToString(txtEmployeeName.Text);
            gempId = Convert.ToString(txtEmployeeId.Text.Trim());
            gemployeeName = txtEmployeeName.Text.Replace("'", "''");
            gemployeeName = gemployeeName.Replace(' ', '%');
        }
        gEmpStatus = Convert.ToString(ddlStatus.SelectedValue);
        
        // Index 0 is the "Select" item, which leaves gstrSwipOpt empty.
        if (ddlSwipeOpt.SelectedIndex != 0)
        {
            gstrSwipOpt = ddlSwipeOpt.SelectedValue;
        }
        // The card number is trimmed, and single quotes are doubled, as with the name.
        gstrSwipeCard = Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''");
    }
    /// <summary>
    /// Shared by the View and Excel link buttons, told apart by CommandName; it acts only after all
    /// validators pass.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid == true)
            {
                LinkButton l_Report = (LinkButton)sender;
                if (l_Report != null)
                {
                    // Runs the query; if there is no table named "Table" or it has no rows, a
                    // message is shown and nothing is stored or opened.
                    gdsEmp = getEmployeeDetails();
                    if (gdsEmp.Tables["Table"] == null || gdsEmp.Tables["Table"].Rows.Count == 0)
                    {


                        Message(rm.GetString("Alert_Thereisnorecord", ci));
                        return;
                    }

                    // Stored before branching; the Excel branch then edits this same DataSet
                    // object.
                    Session["Export_ExcelData"] = gdsEmp;
                    if (l_Report.CommandName == "View")
                    {
                        string script11;
                        script11 = "";
                        // The reminder days count only when the checkbox is ticked; non-numeric
                        // text throws, and the catch below shows the exception text.
                        int expiryDays = 0;
                        if (chkboxRemind_PassVisa.Checked)
                        {
                            expiryDays = Convert.ToInt32(txtPassVisaRemindDays.Text);
                        }

                        script11 += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                        script11 += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                        script11 += "<script language='javascript'>";
                        // Opens the viewer in a new window with every filter in the query string;
                        // text values are URL-encoded, numbers are inserted as they are, and the
                        // script is written straight into the response.
                        script11 += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=EmployeeDetails&dtFrom=" + HttpUtility.UrlEncode(gdtFrom) + "&dtTo=" + HttpUtility.UrlEncode(gdtTo) + "&empid=" + HttpUtility.UrlEncode(gempId) + "&shft=" + gshft + "&EmpName=" + HttpUtility.UrlEncode(gemployeeName) + "&Level=" + HttpUtility.UrlEncode(gLevel) + "&EmpCategory=" + gempCategory + "&EmpType=" + gempType + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&EmpStatus=" + HttpUtility.UrlEncode(gEmpStatus) + "&SwipOpt=" + HttpUtility.UrlEncode(gstrSwipOpt) + "&SwipeCard=" + HttpUtility.UrlEncode(gstrSwipeCard) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "&expiryDays=" + expiryDays + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                        script11 += "</script>";
                        Response.Write(script11);
                    }
                    else if (l_Report.CommandName == "Excel")
                    {
                        // Column headers are made readable and internal columns dropped before the
                        // export page is opened.
                        ToRemoveAndChange_UnwantedFields(gdsEmp);
                         // The raw date box texts are passed along for display next to the report
                         // name.
                         Response.Redirect("Excel_Export.aspx?ReportName=Employee Detail" + "&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text));

                    }
                }




            }
        }
        catch (Exception ex)
        {
            // Any failure in parsing, querying or building the script is reported with the full
            // exception text.
            Message(ex.ToString());
        }

    }

    /// <summary>
    /// Refreshes the filter fields, then queries with them plus the session user group, grade
    /// level, parent level and employee id; parentLevelId goes through Int16, so it must fit that
    /// range.
    /// </summary>
    private DataSet getEmployeeDetails()
    {
        CommonFieldValues();
        int expiryDays = 0;
        // Worked out the same way as in btn_View_Click, so the query and the viewer get the same
        // value.
        if (chkboxRemind_PassVisa.Checked)
        {
            expiryDays = Convert.ToInt32(txtPassVisaRemindDays.Text);
        }
        gdsEmp = rptEmp.SelectEmployee(gdtFrom, gdtTo, gempId, gshft, gemployeeName, gLevel, gempCategory, gempType, gEmpStatus, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), gstrSwipOpt, gstrSwipeCard, (int)(Convert.ToInt16(Session["parentLevelId"])), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt32(Session["EmpAutoID"]), expiryDays);
        return gdsEmp;
    }
    /// <summary>
    /// Works only on the first table of the given DataSet; each rename or removal is skipped when
    /// the column is missing, so any column set is accepted.
    /// </summary>
    private void ToRemoveAndChange_UnwantedFields(DataSet gdsEmp)
    {


        // Internal names are turned into display headers, e.g. "dateJoin" becomes "Date of
        // Joining".
        if (gdsEmp.Tables[0].Columns.Contains("empname"))
        {
            gdsEmp.Tables[0].Columns["empname"].ColumnName = "Employee Name";
        }
        
        if (gdsEmp.Tables[0].Columns.Contains("employee_id"))
        {
            gdsEmp.Tables[0].Columns["employee_id"].ColumnName = "Employee ID";
        }

        if (gdsEmp.Tables[0].Columns.Contains("TitleName"))
        {
            gdsEmp.Tables[0].Columns["TitleName"].ColumnName = "Designation";
        }
        if (gdsEmp.Tables[0].Columns.Contains("name"))
        {
            gdsEmp.Tables[0].Columns["name"].ColumnName = "Organization Levels";
        }
        if (gdsEmp.Tables[0].Columns.Contains("dateJoin"))
        {
            gdsEmp.Tables[0].Columns["dateJoin"].ColumnName = "Date of Joining";
        }
        if (gdsEmp.Tables[0].Columns.Contains("dateOfBirth"))
        {
            gdsEmp.Tables[0].Columns["dateOfBirth"].ColumnName = "Date of Birth";
        }
        if (gdsEmp.Tables[0].Columns.Contains("Visa_No"))
        {
            gdsEmp.Tables[0].Columns["Visa_No"].ColumnName = "Visa No.";
        }
        if (gdsEmp.Tables[0].Columns.Contains("Visa_expirydate"))
        {
            gdsEmp.Tables[0].Columns["Visa_expirydate"].ColumnName = "Visa Expiry Date";
        }
        if (gdsEmp.Tables[0].Columns.Contains("Passport_No"))
        {
            gdsEmp.Tables[0].Columns["Passport_No"].ColumnName = "Passport No.";
        }
        if (gdsEmp.Tables[0].Columns.Contains("Passport_expirydate"))
        {
            gdsEmp.Tables[0].Columns["Passport_expirydate"].ColumnName = "Passport Expiry Date";
        }

        // Custom fields, the auto id, department and the exclude flag are dropped from the export.
        if (gdsEmp.Tables[0].Columns.Contains("CustomField1"))
        {
            gdsEmp.Tables[0].Columns.Remove("CustomField1");
        }
        if (gdsEmp.Tables[0].Columns.Contains("CustomField2"))
        {
            gdsEmp.Tables[0].Columns.Remove("CustomField2");
        }
        if (gdsEmp.Tables[0].Columns.Contains("empAutoId"))
        {
            gdsEmp.Tables[0].Columns.Remove("empAutoId");
        }
        if (gdsEmp.Tables[0].Columns.Contains("department"))
        {
            gdsEmp.Tables[0].Columns.Remove("department");
        }
        
        if (gdsEmp.Tables[0].Columns.Contains("Report_Exclude"))
        {
            gdsEmp.Tables[0].Columns.Remove("Report_Exclude");
        }
        
        

    }

}
