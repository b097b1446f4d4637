/*
 * Runs the punctuality report page, which works both on its own and inside a popup that saves
 * filters for scheduled e-mail reports. On a normal visit, View opens either the tabular report
 * viewer or the graph page. Export runs the punctuality query here and hands the data set to the
 * Excel export page through the session. When the query string carries Source, the popup master is
 * used and the page switches to Save/Back mode. Save serializes the filters into a comma-separated
 * @name=value string, stores it in the session and pushes it into the parent window's hidden
 * field. Page_Load and IDTest1_Click parse that positional format back into the controls, so the
 * order of entries written by btnSave_Click must stay fixed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Text;
using BusinessAccessLayer;
using AjaxControlToolkit;
using System.Data.SqlClient;
public partial class Reports_TA_UI_Report_Punctuality : Base.BasePage
{
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    EmployeeEventData objEmployee = new EmployeeEventData();
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();

    #region Properties

    /// <summary>
    /// Typed access to the current context's profile. The ApplicationInstance property below does
    /// the same for the application instance.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    #endregion
    #region Page Events
    /// <summary>
    /// To Set culture for Localization .
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Holds the from date after DateConvertion. It is set at the end of every Page_Load, so click
    /// handlers later in the same request read current values.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Result of CheckIndividualUser for the session's user group. A value of 1 or more limits
    /// every report and export to the session's own employee code.
    /// </summary>
    int intIndividualUser;
    /// <summary>
    /// True when the normal report option is checked. It is set in btn_View_Click and sent in the
    /// viewer URL as Normal=True or Normal=False.
    /// </summary>
    bool blnNormal;
    /// <summary>
    /// Page Load Event Fires at the time of  Loading Form.
    /// Used to check security and to set Culture according to 
    /// User Preferences for Localization.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);//Get Logged in user name from BasePage.
        // Convert.ToString yields an empty string if the language is missing from the session. The
        // ResourceManager below must exist before LoadStrings and fillShift read it.
        string ActiveLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);

        //Read language data from App_GlobalResources folder
        rm = new ResourceManager(ActiveLanguage, Assembly.Load("App_GlobalResources"));

        //Current Culture info
        ci = Thread.CurrentThread.CurrentCulture;

        // The breadcrumb uses the site map provider named in the session.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);

        string strScripttest = "";
        strScripttest += "<script language='javascript'>";
        strScripttest = strScripttest + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScripttest = strScripttest + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) +
            "','"+rm.GetString("Alert_EnterToDate", ci)+"');";

        // The localized texts are passed to the client date and time checks as positional
        // arguments, so reordering them changes which message the client shows for each case.
        strScripttest = strScripttest + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" +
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
            //For MM/DD/YYYY HH:MM
                      rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" +
                      rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" +
                      rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" +
                      rm.GetString("Alert_Invalidvalueforhours", ci) + "','" +
                      rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        strScripttest += "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScripttest);

        //Checking Page Rights
        if (!Page.IsPostBack)
        {
            // Page rights are checked only on first load. UserRights below runs on every request
            // and may redirect.
            CheckPages(Convert.ToInt32(0));
        }
        UserRights();//Checks the user rights
        //To Fill the page at Page Load for the first time.
        if (!IsPostBack)
        {
            objCommon.menu("Attendance Reports", "39");
            FillDesignation();
            fillShift();
            BindingEmployeeCategoryandType();
            // Source=Email means the page is open in the popup. The script hides the main menu
            // blocks and the date row by client id and shows the Save row. On the server, View,
            // Export and both report type choices are hidden while Save and Back are shown.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    string strScript = "";
                    strScript += "<script language='javascript'>";
                    strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
                    strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
                    strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
                    strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
                    strScript += "document.getElementById('divdateTime').style.display = 'none';";
                    strScript += "document.getElementById('trView').style.display = 'none';";
                    strScript += "document.getElementById('trSave').style.display = 'block';";
                    strScript += "</script>";
                    Page.RegisterStartupScript("Script", strScript);
                    btnSave.Visible = true;
                    btn_View.Visible = false;
                    btn_Export.Visible = false;
                    btnBack.Visible = true;
                    rbtNormalReport.Visible = false;
                    rbtGraphReport.Visible = false;
                    divdateTime.Visible = false;
                }
            }
            else
            {
                // On a normal visit only the View row is shown.
                string strScript = "";
                strScript += "<script language='javascript'>";
                strScript += "document.getElementById('trSave').style.display = 'none';";
                strScript += "document.getElementById('trView').style.display = 'block';";
                strScript += "</script>";
                Page.RegisterStartupScript("Script", strScript);
                strScript = "";
                strScript += "<script language='javascript'>";
                strScript += "document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';";
                strScript += "</script>";
                Page.RegisterStartupScript("Script", strScript);
            }
            // A ScheduleId makes the client run GethiddenValue. Without one, filters saved earlier
            // in the session are used to refill the controls.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strScript1 = "<script language='javascript' type='text/javascript'>";
                strScript1 += "GethiddenValue();";
                strScript1 += " </script>";
                RegisterStartupScript("setScript", strScript1);
            }
            else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
            {
                // The session holds the StringBuilder written by btnSave_Click, and
                // Convert.ToString turns it back into its text.
                string filter = Convert.ToString(Session["hdnReportFilters"]);
                string[] FilteredRecords = new string[50];
                string[] Filter = new string[50];
                // Each comma-separated entry is split on = and its right-hand part is kept by
                // position, matching btnSave_Click: index 2 is the employee id, 3 the shift, 4 the
                // name, 6 the category, 7 the type, 11 the parent id, 12 the designation and 13
                // the gender. For @shift=5, Filter[3] becomes 5. A ~ in a value is turned back
                // into the comma that btnSave_Click replaced.
                FilteredRecords = filter.Split(',');
                for (int i = 0; i < FilteredRecords.Length; i++)
                {
                    string[] TempFilter = new string[5];
                    TempFilter = FilteredRecords[i].Split('=');
                    Filter[i] = TempFilter[1];
                }
                ddlShift.SelectedValue = Filter[3].ToString();
                txtEmployeeName.Text = Filter[4].ToString().Replace("~", ",");
                txtEmployeeId.Text = Filter[2].ToString().Replace("~", ",");
                ddlEmpCatagory.SelectedValue = Convert.ToString(Filter[6]);
                ddlEmpType.SelectedValue= Convert.ToString(Filter[7]);
                ddlDesignation.SelectedValue = Convert.ToString(Filter[12]);
                ddlGender.SelectedValue = Convert.ToString(Filter[13]);
                // The saved parent level goes to EMailParentId, not parentLevelId.
                Session["EMailParentId"] = Convert.ToString(Filter[11]);
            }
            // When parentLevelId is null, Convert.ToInt16 gives 0, so the session value is cleared
            // whenever it is present at all.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                    Session["parentLevelId"] = null;
            }
            // Hidden1 hands the date format to the client script. The from date defaults to the
            // first day of the current month from CurrentMonthStartDate and the to date to today,
            // both in MDateFormat.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);//Date Format stored in EportalSettings to a hidden field
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString((Session["MDateFormat"]).ToString());

            txtToDate.Text = Convert.ToDateTime((DateTime.Now).ToShortDateString()).ToString((Session["MDateFormat"]).ToString());
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // Scheduler filters are applied last, so they override the defaults set above. A data
            // set with no tables or rows leaves the controls as they are.
            if (Request.QueryString["ScheduleId"] != null)
            {
                DataSet ds = new DataSet();
                ds = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    txtEmployeeName.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeName"]);
                    ddlEmpCatagory.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeCategory"]);
                    ddlDesignation.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["DesignationID"]);
                    txtEmployeeId.Text = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeId"]);
                    ddlShift.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["shift"]);
                    ddlGender.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["Gender"]);
                    ddlEmpType.SelectedValue = Convert.ToString(ds.Tables[0].Rows[0]["EmployeeType"]);
                    Session["EMailParentId"] = Convert.ToString(ds.Tables[0].Rows[0]["ParentID"]);
                }
            }
        }
        else
        {
            // On postbacks the row switching is registered again, because a startup script is
            // emitted only for the request that registers it.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    string strScript = "";
                    strScript += "<script language='javascript'>";
                    strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
                    strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
                    strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
                    strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
                    strScript += "document.getElementById('divdateTime').style.display = 'none';";
                    strScript += "document.getElementById('trView').style.display = 'none';";
                    strScript += "document.getElementById('trSave').style.display = 'block';";
                    strScript += "</script>";
                    Page.RegisterStartupScript("Script", strScript);
                }
            }
            else
            {
                string strScript = "";
                strScript += "<script language='javascript'>";
                strScript += "document.getElementById('trView').style.display = 'block';";
                strScript += "document.getElementById('trSave').style.display = 'none';";
                strScript += "</script>";
                Page.RegisterStartupScript("Script", strScript);
            }
        }
        // Evaluated on every request so the click handlers see the flag. Individual users lose the
        // employee filter area and the swipe card field.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            PlaceHolderPuntuality.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // The View, Export and validator code all start from the dates converted here.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        // Hides the header when Page_PreInit has switched to the popup master page.
        if (Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    /// <summary>
    /// Adds the title tooltips to the designation items again just before rendering. It is attached
    /// only on first load.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        // select the items individually!
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    /// <summary>
    /// The master page can only be changed in PreInit, so any Source value in the query string puts
    /// the page on the popup master here.
    /// </summary>
    protected void Page_PreInit(Object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    /// <summary>
    /// Before binding, replaces the literal shift name No Shift with its localized caption. It then
    /// always inserts an All item with value 0 first, even when no shifts are returned, and View,
    /// Export and Save send that 0 as the shift.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData TaEmp = new ShiftEvenData();
        DataSet MainRecordsData = new DataSet();
        MainRecordsData = TaEmp.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow dr in MainRecordsData.Tables[0].Rows)
        {
            String shiftname = dr["Shift_Name"].ToString();
            switch (shiftname)
            {
                case "No Shift":
                    dr["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
                    break;
                default:
                    break;
            }
        }

        if (MainRecordsData.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = MainRecordsData;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }

        ListItem lst = new ListItem();
        lst.Value = "0";
        lst.Text = rm.GetString("ExportData_All", ci); ;
        ddlShift.Items.Insert(0, lst);
        foreach (ListItem items in ddlShift.Items)
        {
            items.Attributes.Add("title", items.Text);
        }
    }
    /// <summary>
    /// Binds the category list and then the type list on their own. A null result skips that list,
    /// and an empty one keeps its existing items but still gets the title tooltips.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        DataSet ds_Cat = new DataSet();
        ds_Cat = objEmployee.SelectCategoryDetailsEmployee("");
        if (ds_Cat != null)
        {
            if (ds_Cat.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds_Cat;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds_Cat.Dispose();
            foreach (ListItem items in ddlEmpCatagory.Items)
            {
                items.Attributes.Add("title", items.Text);
            }
        }

        DataSet ds_Type = new DataSet();
        ds_Type = objEmployee.SelectTypeDetailsEmployee("");
        if (ds_Type != null)
        {
            if (ds_Type.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = ds_Type;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }

            ds_Type.Dispose();
            foreach (ListItem items in ddlEmpType.Items)
            {
                items.Attributes.Add("title", items.Text);
            }
        }
    }

    /// <summary>
    /// Passes when the converted from date minus today is 0 days or less. Example: with today as
    /// the 10th, the 12th gives 2, shows the message and fails. If conversion or parsing throws,
    /// the exception is caught and IsValid keeps its incoming value.
    /// </summary>
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime fdt = Convert.ToDateTime(DateTime.Today.Date);
            DateTime sdt = DateTime.Parse(strFromdate);
            TimeSpan diffdate = sdt.Subtract(fdt);
            int a = diffdate.Days;
            if (a <= 0)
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
    /// Applies the same not-after-today rule to the to date, with the to-date message.
    /// </summary>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime fdt = Convert.ToDateTime(DateTime.Today.Date);
            DateTime sdt = DateTime.Parse(strTodate);
            TimeSpan diffdate = sdt.Subtract(fdt);
            int a = diffdate.Days;
            if (a <= 0)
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
    /// Passes when the to date is on or after the from date, for example from the 15th to the 14th
    /// gives -1 and fails. It also refreshes strFromdate and strTodate.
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
            TimeSpan diffdate = todate.Subtract(fromdate);
            int a = diffdate.Days;
            if (a >= 0)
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
    /// Binds designation titles only when rows come back, then gives every item a title tooltip
    /// equal to its text.
    /// </summary>
    private void FillDesignation()
    {
        DataSet ds_d = new DataSet();
        ds_d = objEmployee.select_CommonDesignation();

        if (ds_d != null)
        {
            if (ds_d.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = ds_d;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            ds_d.Dispose();
            foreach (ListItem items in ddlDesignation.Items)
            {
                items.Attributes.Add("title", items.Text);
            }
        }
    }
    /// <summary>
    /// Expects ddlGender to hold at least three items, and the category, type and designation lists
    /// at least one. Otherwise the Items indexer throws.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblPunctualityReport.Text = rm.GetString("Reports_Punctuality_PunctualityReport", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        this.RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);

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
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci); 
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        rbtNormalReport.Text = rm.GetString("lbl_NormalReport", ci);
        rbtGraphReport.Text = rm.GetString("lbl_GraphReport", ci);
    }
    #endregion
    #region User Defined Methods
    /// <summary>
    /// View and Export are shown or hidden together. They are shown when viewPrv is null or 1. If
    /// there is no rights row at all, the user is redirected to the reports landing page.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(39, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                btn_View.Visible = true;
                btn_Export.Visible = true;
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

    #endregion

    #region Control Event
    /// <summary>
    /// Runs only when every validator passed. It writes a window.open script into the response for
    /// either the normal viewer or the graph page. Any exception is traced and replaced by a
    /// generic message.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        #region View
        try
        {
            #region Controls Validation
            if (Page.IsValid)
            {
                #region Filter Values for Report

                string strFromDate = "";
                string strToDate = "";
                // An empty text box sends an empty date. Otherwise the value converted in
                // Page_Load is used.
                if (txtFromDate.Text != "")
                {
                    strFromDate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strToDate = strTodate;
                }
                int intshiftid;
                string strempcategory = string.Empty;
                string strlevel = string.Empty;
                string stremployeeid = string.Empty;
                intshiftid = Convert.ToInt16(ddlShift.SelectedValue);
                // Individual users report only on their own employee code from the session, with
                // no name or level filter.
                if (intIndividualUser >= 1)
                {
                    strlevel = string.Empty;
                    strempcategory = string.Empty;
                    stremployeeid = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string empid = Convert.ToString(txtEmployeeId.Text).Trim();
                    stremployeeid = empid;
                    // strempcategory carries the employee name with single quotes doubled and is
                    // sent as EmpName. strlevel comes from getNodes for the session's parent level
                    // and level rights.
                    strempcategory = txtEmployeeName.Text.Replace("'", "''");
                    strlevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]),
                          Convert.ToString(Session["LevelRights"]));
                }

                if (rbtNormalReport.Checked)
                {
                    blnNormal=true;
                }
                else
                {
                    blnNormal = false;
                }
                string strsalaryscript;
                // The normal report goes to the viewer with the converted dates. Every free-text
                // value is escaped with Uri.EscapeDataString, and Normal is always True on this
                // branch.
                if (rbtNormalReport.Checked)
                {
                    strsalaryscript = "";
                    strsalaryscript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    strsalaryscript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";

                    strsalaryscript += "<script language='javascript'>";
                    strsalaryscript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=Punctuality&dtFrom=" + Uri.EscapeDataString(Convert.ToString(strFromDate)) + "&dtTo=" + Uri.EscapeDataString(Convert.ToString(strToDate)) + "&empid=" + Uri.EscapeDataString(stremployeeid) + "&shft=" + intshiftid + "&EmpName=" + Uri.EscapeDataString(strempcategory) + "&Level=" + Uri.EscapeDataString(strlevel) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]).ToString() + "&UserGroupName=" + Uri.EscapeDataString(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + Uri.EscapeDataString(Convert.ToString(Session["GradeLevel"]))
                        +"&Normal="+blnNormal
                        + "&SwipeCard=" + Uri.EscapeDataString(txtSwipeCard.Text.ToString().Trim().Replace("'", "''"))
                        + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + Uri.EscapeDataString(ddlGender.SelectedValue)+ "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";  
                    strsalaryscript += "</script>";
                Response.Write(strsalaryscript);
                }
                else
                {
                    System.Data.DataTable dtcompany = new System.Data.DataTable();

                    // The graph page gets a header name from the first column of the first row
                    // that getHeader returns. It stays empty when parentLevelId is 0 or no row
                    // comes back.
                    if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                    {
                        dtcompany = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
                    }
                    string headername = "";
                    if (dtcompany.Rows.Count > 0)
                    {
                        headername = Convert.ToString(dtcompany.Rows[0][0]);
                    }
                    else
                    {
                        headername = "";
                    }
                    strsalaryscript = "";
                    strsalaryscript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    strsalaryscript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                    strsalaryscript += "<script language='javascript'>";
                    // Unlike the normal branch, the dates are sent as typed in the display format,
                    // and Level, UserGroupName, GradeLevel and Gender are appended without
                    // escaping.
                    strsalaryscript += "window.open('TA_UI_Report_Graphical_View.aspx?ReportName=Punctuality&dtFrom=" + Uri.EscapeDataString(Convert.ToString(txtFromDate.Text)) + "&dtTo=" + Uri.EscapeDataString(Convert.ToString(txtToDate.Text)) + "&empid=" + Uri.EscapeDataString(stremployeeid) + "&shft=" + intshiftid + "&EmpName=" + Uri.EscapeDataString(strempcategory) + "&Level=" + strlevel + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + "&SwipeCard=" + Uri.EscapeDataString(Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''"))
                        + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ddlGender.SelectedValue + "&ReportHeaderName=" + Uri.EscapeDataString(headername) + "','','left=10px, top=60px, width=1200px, height=600px, scrollbars=yes, status=no, resizable=yes');"; 
                    strsalaryscript += "</script>";
                    Response.Write(strsalaryscript);
                }
                #endregion
            }
            #endregion
        }
        catch (Exception excp)
        {
            System.Diagnostics.Trace.TraceError(excp.ToString());
            Message("Unable to open the report.");
        }
        #endregion
    }
    /// <summary>
    /// Export works only for the normal option. It runs the same filters as View through
    /// SelectPunctuality, puts the data set in the session and redirects to the Excel export page.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            if (rbtGraphReport.Checked)
            {
                Message("Export to excel is applicable for normal option only");
                return;
            }
            DataSet DS = new DataSet();
            String OrgID = "0";
            string strFromDate = "";
            string strToDate = "";
            if (txtFromDate.Text != "")
            {
                strFromDate = strFromdate;
            }
            if (txtToDate.Text != "")
            {
                strToDate = strTodate;
            }
            string strempcategory = string.Empty;
            string strlevel = string.Empty;
            string stremployeeid = string.Empty;
            int intshiftid = Convert.ToInt32(ddlShift.SelectedValue);
            if (intIndividualUser >= 1)
            {
                strlevel = string.Empty;
                strempcategory = string.Empty;
                stremployeeid = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                string empid = Convert.ToString(txtEmployeeId.Text).Trim();
                stremployeeid = empid;
                strempcategory = txtEmployeeName.Text.Replace("'", "''");
                strlevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]),
                      Convert.ToString(Session["LevelRights"]));
            }
            string swipecardno = txtSwipeCard.Text.ToString().Trim().Replace("'", "''");
            // OrgID stays 0 when ReportsBasedOn is missing or is the text False. Otherwise it
            // takes the session's EmpAutoID, which Convert.ToInt64 must be able to parse.
            if (Session["ReportsBasedOn"] != null)
            {
                if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                    OrgID = "0";
                else
                    OrgID = Convert.ToString(Session["EmpAutoID"]);
            }

            DS = rptEmp.SelectPunctuality(strFromDate, strToDate, stremployeeid, intshiftid, strempcategory,
             strlevel, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue),
                Convert.ToString(Session["UserGroupName"]),Convert.ToString(Session["GradeLevel"]),
                swipecardno, Convert.ToInt16(Session["parentLevelId"]),
                Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, 
                Convert.ToInt64(OrgID), 1);
            // A result without a table named Table, or with no rows, shows the no-record message
            // and does not redirect.
            if (DS.Tables["Table"] == null || DS.Tables["Table"].Rows.Count == 0)
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
            // Excel_Export.aspx reads the data set from this session key. The dates in its query
            // string are the display text, not the converted values.
            Session["Export_ExcelData"] = DS;
            Response.Redirect("Excel_Export.aspx?ReportName=Punctuality&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text));

        }
    }
    #endregion

    /// <summary>
    /// Builds the filter string for a scheduled report. It stores the string in the session and
    /// writes a script that copies it and the parent level id into the parent window's hidden
    /// fields, then closes the modal. Any exception is caught with no message.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        #region Save
        try
        {
            if (Page.IsValid)
            {
                string Employeename,levelids,employeeId = string.Empty;
                if (intIndividualUser >= 1)
                {
                    Employeename = string.Empty;
                    levelids = string.Empty;
                    employeeId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string empid = Convert.ToString(txtEmployeeId.Text.Trim());
                    employeeId = empid;
                    Employeename = txtEmployeeName.Text.Replace("'", "''");
                    levelids = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]),
                          Convert.ToString(Session["LevelRights"]));

                    // Commas inside values become ~ so that splitting on commas still yields
                    // exactly 16 entries in fixed positions. For example, Smith, John is stored as
                    // Smith~ John.
                    if (levelids.Contains(","))
                    {
                        levelids = levelids.Replace(",", "~");
                    }
                    if (Employeename.Contains(","))
                    {
                        Employeename = Employeename.Replace(",", "~");
                    }
                    if (employeeId.Contains(","))
                    {
                        employeeId = employeeId.Replace(",", "~");
                    }
                }
                StringBuilder Filter_values = new StringBuilder();
                // The dates are stored as the placeholders Duration_From and Duration_To rather
                // than as actual dates.
                Filter_values.Append("@fromDat= Duration_From ,");
                Filter_values.Append("@ToDat= Duration_To ,");

                Filter_values.Append("@EmployeeId=" + employeeId + ",");
                Filter_values.Append("@shift=" + ddlShift.SelectedValue + ",");
                Filter_values.Append("@EmployeeName=" + Employeename + ",");
                Filter_values.Append("@LevelID= " + levelids + ",");
                Filter_values.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                Filter_values.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                Filter_values.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                Filter_values.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                Filter_values.Append("@EmpSwipeCard=" + txtSwipeCard.Text.ToString().Trim().Replace("'", "''") + ",");
                Filter_values.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                Filter_values.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                Filter_values.Append("@Gender=" + ddlGender.SelectedValue + ",");
                Filter_values.Append("@ExportType=1" + ",");
                Filter_values.Append("@EmpAutoId=0");
                 Session["hdnReportFilters"]=string.Empty;
                // Stores the StringBuilder itself. Page_Load later reads it back through
                // Convert.ToString.
                Session["hdnReportFilters"] = Filter_values;
                string strScript = "<script language=\"javascript\">";
                // JavaScriptStringEncode keeps quotes in the filter text from ending the script's
                // string literal early.
                strScript = strScript + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(Filter_values.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';}";
                strScript = strScript + "parent.$('#myModalReport').modal('hide');";
                strScript += "</script>";
                Response.Write(strScript);
            }
        }
        catch
        { }
        #endregion
    }
    /// <summary>
    /// Refills the controls from the filter string in hdnReportFilters, using the same index layout
    /// that btnSave_Click writes, and then switches the page to Save/Back mode.
    /// </summary>
    protected void IDTest1_Click(object senser, EventArgs e)
    {
        if (hdnReportFilters.Value != "")
        {
            string Filters = hdnReportFilters.Value;
            string[] FilteredRecords = new string[50];
            string[] Filter = new string[50];
            FilteredRecords = Filters.Split(',');
            for (int i = 0; i < FilteredRecords.Length; i++)
            {
                string[] TempFilter = new string[5];
                TempFilter = FilteredRecords[i].Split('=');
                Filter[i] = TempFilter[1];
            }
            txtEmployeeId.Text = Filter[2].ToString();
            ddlShift.SelectedValue = Filter[3].ToString();
            // Undoes the quote doubling and turns % back into spaces, so O''Neil%Smith shows as
            // O'Neil Smith.
            txtEmployeeName.Text = Filter[4].ToString().Trim().Replace("''", "'");
            txtEmployeeName.Text = Convert.ToString(txtEmployeeName.Text).Replace("%", " ");
            ddlEmpCatagory.SelectedValue = Filter[6].ToString();
            ddlEmpType.SelectedValue = Filter[7].ToString();
            txtSwipeCard.Text = Filter[10].ToString();
            ucOrganizationLevel.Visible = false;
            // The company id from hdnCompanyId1 is kept in parentLevelId_modify, and the
            // organization level picker is hidden.
            Session["parentLevelId_modify"] = hdnCompanyId1.Value;
            ddlDesignation.SelectedValue = Filter[12].ToString();
            ddlGender.SelectedValue = Filter[13].ToString();

            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            strScript += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            strScript += "</script>";
            Page.RegisterStartupScript("Script", strScript);
            btnSave.Visible = true;
            btn_View.Visible = false;
            btn_Export.Visible = false;
            btnBack.Visible = true;
        }
    }
    /// <summary>
    /// Only closes the parent modal on the client. No filters are saved or changed.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string strScript = "<script language='javascript'>";
        strScript = strScript + "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        this.Page.RegisterStartupScript("close report window", strScript);
    }
}
