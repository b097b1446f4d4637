/*
 * Drives the filter screen for the raw punch-data attendance report. Page_Load runs on every
 * request and does these steps in order: it localizes the labels, registers the client alert
 * script, checks view rights, and converts the two date boxes into strFromdate and strTodate. The
 * click handlers read those fields later in the same request. On a first load it also fills the
 * dropdowns and either sets default dates or, when opened with a Source query value, restores
 * saved schedule filters. View opens the report viewer through a script with the filters in its
 * query string, and Export queries the rows and streams an NPOI-built .xls file. Save, used in the
 * scheduler popup, turns the filters into a comma-separated "@Name=value" string, keeps it in
 * session and copies it into the parent window's hidden fields.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BusinessAccessLayer;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using NPOI.SS.Util;
using System.Globalization;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Drawing;
public partial class Reports_TA_UI_Report_RawData : Base.BasePage
{
    /// <summary>
    /// Answers two questions for this page: the rights lookup in UserRights and the individual-user
    /// test that Page_Load runs on every request.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Holds the rights query result that UserRights reads. The first row's viewPrv column decides
    /// whether View and Export stay visible.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Report data access used here in three ways: scheduler filter details for restoring a
    /// schedule, the RawData query for Export, and getHeader for the organisation level title row.
    /// </summary>
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Created anew in each Page_Load before LoadStrings and the validators run. Every localized
    /// string on the page comes from it.
    /// </summary>
    private System.Resources.ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    /// <summary>
    /// Page_Load fills strFromdate and gstrDateFormat from the text boxes and the session date
    /// format on every request. View and Export copy strFromdate as their from date and do not
    /// re-read the boxes.
    /// </summary>
    private string strFromdate, gstrDateFormat;
    private string strTodate;
    /// <summary>
    /// Refreshed on every Page_Load from the user group name. A value of 1 or more makes View,
    /// Export and Save use the session's own EmployeeCodeId instead of the employee filter boxes.
    /// </summary>
    int intIndividualUser = 0;
    /// <summary>
    /// Gives typed access to the current request's profile by casting Context.Profile to
    /// DefaultProfile.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }

    //strongly typed object based on application class
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// This function will be executed automatically when the page will be loaded
    /// in this function default values will be initialized for various global variables 
    /// and the filter controls will be filled
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void Page_Load(object sender, EventArgs e)
    {

        // The base page's load logic runs first, so everything below sees whatever state it sets
        // up.
        base.Page_Load(sender, e);

        // The page rights check and the menu build happen only on the first request, not on
        // postbacks.
        if (Page.IsPostBack == false)
        {
            //checking the page rights for the security purpose
             base.CheckPages(Convert.ToInt32(0));                                                                                                                       
            //loding all childmenu forms 
            objCommon.menu("Attendance Reports", "183");
        }

        //Getting current culture details if the current culture is arabic will load arabic.resx fine
            string sLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
            // The session language string is used directly as the resource base name inside the
            // App_GlobalResources assembly. The stored language value must therefore match an
            // existing resource file name.
            rm = new System.Resources.ResourceManager(sLanguage, System.Reflection.Assembly.Load("App_GlobalResources"));
            // The thread's current culture is passed to every GetString call in this class,
            // including the validators' messages.
            ci = Thread.CurrentThread.CurrentCulture;
            //assigning Site map provider
            site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
            //Loading the resource strings
            LoadStrings(ci);

            //to generate JavaScript if any validation messages fired
            string sScript = "";
            // Builds one startup script that passes localized alert texts to the client functions
            // SetAlertMessages and SetAlertCheckDate. The order of the arguments must match those
            // functions' parameter lists, because they are positional.
            sScript = sScript + "<script language='javascript'>";
            sScript = sScript + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
            sScript = sScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "',";
            sScript = sScript + "'" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "',";
            sScript = sScript + "'" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "',";
            sScript = sScript + "'" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "',";
            sScript = sScript + "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "',";
            sScript = sScript + "'" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "',";
            sScript = sScript + "'" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "',";
            sScript = sScript + "'" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            sScript = sScript + "</script>";
            
            // Registered under the key "SetAlertMessages", so this script is emitted once per page
            // even though it is rebuilt on every request.
            Page.RegisterStartupScript("SetAlertMessages", sScript);
           
        // Calls the client GethiddenValue on every page render, first loads and postbacks alike.
        Page.RegisterStartupScript("GethiddenValue", "<script language='javascript'>GethiddenValue();</script>");

        //To check user previlages
        UserRights();


        // Everything in this block runs only on the first request. After that the controls keep
        // their values through view state.
        if (!IsPostBack)
        {
            // Clears any stored organisation level on a fresh visit. When the value is null,
            // Convert.ToInt16 gives 0, so the branch is skipped and the value stays null anyway.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
                Session["parentLevelId"] = null;
            // Copies the session input date format into a hidden field so the client script can
            // read it.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // The dropdowns are filled before the restore code below, because setting
            // SelectedValue needs the matching items to already be in each list.
            BindingEmployeeCategoryandType();
            FillDesignation();
            FillDeviceIds();
            // A Source query value means the page was opened as a popup; Page_PreInit has already
            // switched to the popup master page. Only the value "Email" triggers the restore
            // logic.
            if (Request.QueryString["Source"] != null)
            {
                if (Request.QueryString["Source"].ToString() == "Email")
                {
                    // In this mode the date range and View are hidden and Save is shown. The
                    // schedule stores placeholder dates (see btnSave_Click) instead of real ones.
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;

                    // Restores a saved schedule by its id. Table 0's first row holds the filter
                    // columns, and the first cell of table 1 holds the report type value.
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet dsevent = new DataSet();
                        dsevent = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        if (dsevent.Tables.Count > 0 && dsevent.Tables[0].Rows.Count > 0)
                        {
                            txtEmployeeName.Text = Convert.ToString(dsevent.Tables[0].Rows[0]["EmployeeName"]);
                            // Each stored value must match the value of an existing item in its
                            // list, since these assignments select by value.
                            ddlEmpCatagory.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlDesignation.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["DesignationID"]);
                            txtEmployeeId.Text = Convert.ToString(dsevent.Tables[0].Rows[0]["EmployeeID"]);
                            ddlGender.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["Gender"]);
                            ddlEmpType.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["EmployeeType"]);
                            ddlDeviceIds.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["DeviceId"]);
                            Session["EMailParentId"] = Convert.ToString(dsevent.Tables[0].Rows[0]["ParentID"]);

                            // ProcessType "0" selects All (item 0) and "1" selects Processed (item
                            // 1). Any other value, including an empty one, selects Non Processed
                            // (item 2).
                            if (Convert.ToString(dsevent.Tables[0].Rows[0]["ProcessType"]) == "0")
                                rblProcessType.Items[0].Selected = true;
                            else if (Convert.ToString(dsevent.Tables[0].Rows[0]["ProcessType"]) == "1")
                                rblProcessType.Items[1].Selected = true;
                            else
                                rblProcessType.Items[2].Selected = true;
                            // The report type comes from the first cell of the second result table
                            // and must equal one of the radio list's values.
                            rblReportType.SelectedValue = Convert.ToString(dsevent.Tables[1].Rows[0][0]);
                        }
                    }
                    else if (Request.QueryString["WhatsAppScheduleId"] != null)
                    {
                        DataSet dsevent = new DataSet();
                        dsevent = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["WhatsAppScheduleId"]));
                        if (dsevent.Tables.Count > 0 && dsevent.Tables[0].Rows.Count > 0)
                        {
                            txtEmployeeName.Text = Convert.ToString(dsevent.Tables[0].Rows[0]["EmployeeName"]);
                            ddlEmpCatagory.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlDesignation.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["DesignationID"]);
                            txtEmployeeId.Text = Convert.ToString(dsevent.Tables[0].Rows[0]["EmployeeID"]);
                            ddlGender.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["Gender"]);
                            ddlEmpType.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["EmployeeType"]);
                            ddlDeviceIds.SelectedValue = Convert.ToString(dsevent.Tables[0].Rows[0]["DeviceId"]);
                            Session["EMailParentId"] = Convert.ToString(dsevent.Tables[0].Rows[0]["ParentID"]);

                            if (Convert.ToString(dsevent.Tables[0].Rows[0]["ProcessType"]) == "0")
                                rblProcessType.Items[0].Selected = true;
                            else if (Convert.ToString(dsevent.Tables[0].Rows[0]["ProcessType"]) == "1")
                                rblProcessType.Items[1].Selected = true;
                            else
                                rblProcessType.Items[2].Selected = true;
                            rblReportType.SelectedValue = Convert.ToString(dsevent.Tables[1].Rows[0][0]);
                        }
                    }
                    else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                    {
                        string[] splitedParams;
                        string[] strArr = null;
                        string strdummy = Convert.ToString(Session["hdnReportFilters"]);
                        // Both 50-slot arrays are replaced or filled by the loop below. strArr can
                        // take up to 50 name=value pairs.
                        splitedParams = new string[50];
                        strArr = new string[50];
                        // Splits the string into "@Name=value" pairs. The positions follow the
                        // append order in btnSave_Click: 0 FromDate, 1 ToDate, 2 EmployeeId, 3
                        // EmployeeName, 4 category, 5 type, 6 UserGroupName, 7 ParentID, 8
                        // DesignationID, 9 ProcessType, 10 EmpAutoId, 11 Gender, 12 DeviceId.
                        splitedParams = strdummy.Split(',');
                        for (int s = 0; s < splitedParams.Length; s++)
                        {
                            string[] stringInformation = new string[5];
                            stringInformation = splitedParams[s].Split('=');
                            // Keeps only the text after the first '='. For example,
                            // "@EmployeeId=E1~E2" yields "E1~E2".
                            strArr[s] = stringInformation[1];
                        }
                        // Save turned commas into '~' so they could not break the pair list. Here
                        // they are turned back, so "E1~E2" becomes "E1,E2".
                        txtEmployeeId.Text = strArr[2].ToString().Replace("~", ",");
                        txtEmployeeName.Text = strArr[3].ToString().Replace("~", ",");
                        ddlEmpCatagory.SelectedValue = strArr[4].ToString();
                        ddlEmpType.SelectedValue = strArr[5].ToString();
                        ddlDesignation.SelectedValue = Convert.ToString(strArr[8]);
                        ddlGender.SelectedValue = Convert.ToString(strArr[11]);
                        ddlDeviceIds.SelectedValue = Convert.ToString(strArr[12]);
                        // The saved ParentID (index 7) is put back into session for later use by
                        // the scheduler.
                        Session["EMailParentId"] = Convert.ToString(strArr[7]);

                        if (Convert.ToString(strArr[9]) == "0")
                            rblProcessType.Items[0].Selected = true;
                        else if (Convert.ToString(strArr[9]) == "1")
                            rblProcessType.Items[1].Selected = true;
                        else
                            rblProcessType.Items[2].Selected = true;

                        // The report type is read from index 11, which is the @Gender slot in the
                        // saved order. A value of "0" selects the second item (detailed); anything
                        // else selects the first (recent).
                        if (Convert.ToString(strArr[11]) == "0")
                            rblReportType.Items[1].Selected = true;
                        else
                            rblReportType.Items[0].Selected = true;
                    }
                }
            }
            else
            {
                // Normal, non-popup mode: the date range and View are shown and Save is hidden.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
            }

            // A schedule id in the query string registers one more GethiddenValue call, under the
            // separate key "setScript", so it is emitted alongside the call registered earlier.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string filterString = hdnReportFilters.Value;
                 string strScript = "<script language='javascript' type='text/javascript'>";
                        strScript += "GethiddenValue();";
                        strScript += " </script>";
                        this.RegisterStartupScript("setScript", strScript);
            }      

            // Attaches a handler that re-adds the title tooltips to the designation items just
            // before this first render.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // The from date defaults to the first day of the current month and the to date to
            // today. Both are shown in the session's MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(this.Session["MDateFormat"].ToString());
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(this.Session["MDateFormat"].ToString());
        }
        // Checked on every request, so a postback handler always sees the current user's status.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        // Individual users lose the organisation tree placeholder, the employee filter section and
        // the swipe card box. Their reports are limited to their own employee code.
        if (intIndividualUser >= 1)
        {
            // hide the controls if the user is an individual
            PlaceHolderRawData.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

        // Converts both displayed dates from the session display format with DateConvertion. The
        // results are the dates that View and Export send on.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // The popup master page has no room for the content header, so the header is hidden there.
        if (this.Page.MasterPageFile.ToString() == "TA_Popup_Report_MasterPage.master")
            conHeader.Visible = false;
    }
   
    /// <summary>
    /// The master page can only be changed in PreInit, before the page's controls are built. The
    /// popup master is chosen whenever any Source value is present.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    /// <summary>
    /// To fill designation dropdown
    /// </summary>
    private void FillDesignation()
    {
        // Binds designations with TitleName as the text and TitleId as the value. A null DataSet
        // leaves the list untouched. An empty first table skips binding but still adds the
        // tooltips.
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
                // A title attribute lets the browser show the full text of long items as a
                // tooltip.
                li.Attributes.Add("title", li.Text);
            }
        }
    }

    /// <summary>
    /// Fills the device list, using DeviceId as both the shown text and the value that View, Export
    /// and Save send.
    /// </summary>
    private void FillDeviceIds()
    {
        DataSet ds = new DataSet();
        ds = objEmployee.select_DevicesIds();
        if (ds != null)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlDeviceIds.DataSource = ds;
                ddlDeviceIds.DataTextField = "DeviceId";
                ddlDeviceIds.DataValueField = "DeviceId";
                ddlDeviceIds.DataBind();
            }
            ds.Dispose();
            foreach (ListItem li in ddlDeviceIds.Items)
            {
                li.Attributes.Add("title", li.Text);
            }
        }
    }
 


    /// <summary>
    /// fills category and type dropdowns
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        // Fills the employee category list with an empty filter argument, binding CategoryName as
        // the text and CategoryId as the value. The unnamed block below fills the type list the
        // same way, whether or not this part bound anything.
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
        {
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
    }
    /// <summary>
    /// validate from date
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        // Passes when the from date is today or earlier. For example, a from date two days ahead
        // gives Days = 2, shows the alert and sets IsValid to false. Any parse or conversion error
        // is caught, which leaves IsValid unchanged.
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime currentdate, fromdate;
            TimeSpan t;
            int Days;
            DateTime CurrnetDt = DateTime.Today;
            // Today's date is taken at midnight, so the subtraction gives whole days.
            currentdate = Convert.ToDateTime(CurrnetDt.Date.ToString("MM/dd/yyyy"));
            fromdate = DateTime.Parse(strFromdate);
            // TimeSpan.Days keeps only the whole-day part of the difference.
            t = fromdate.Subtract(currentdate);
            Days = t.Days;
            if (Days <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Alert_EnterValidFromDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// to compare from date with to date
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        // Passes when the to date is on or after the from date. For example, from the 5th to the
        // 3rd gives Days = -2, which shows the message and fails. Equal dates give 0 and pass.
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            // Both dates go through the same format conversion as in Page_Load, so the comparison
            // uses the same values that View and Export will send.
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime todate;
            DateTime fromdate;
            TimeSpan t;
            int Days;
            todate = DateTime.Parse(strTodate);
            fromdate = DateTime.Parse(strFromdate);
            t = todate.Subtract(fromdate);
            Days = t.Days;
            if (Days >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

  

   
    /// <summary>
    /// load the all the resource strings
    /// </summary>
    /// <param name="ci"></param>

    private void LoadStrings(CultureInfo ci)
    {
        // Each button caption gets two non-breaking spaces before its localized text.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);


        lblRawData.Text = rm.GetString("Report_RawData", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        
        // Overwrites the text of the first entry of each list, so these lists need at least one
        // item by this point.
        ddlEmpCatagory.Items[0].Text  =rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
     ddlGender.Items[0].Text  =rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);
        	
        lblReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        lbl_ProcessType.Text = rm.GetString("lbl_ProcessType", ci);
        lblFilter.Text = rm.GetString("lblFilter", ci);
        
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);
        // Item 0 of the report type list is Recent punches and item 1 is Detailed. Elsewhere the
        // selected value "1" is treated as Recent.
        rblReportType.Items[0].Text = rm.GetString("rbt_RecentRawPunches", ci);
        rblReportType.Items[1].Text = rm.GetString("rbt_DetailedRawPunches", ci);
        rblProcessType.Items[0].Text = rm.GetString("ExportData_All", ci);
        rblProcessType.Items[1].Text = rm.GetString("rbt_Processed", ci);
        rblProcessType.Items[2].Text = rm.GetString("rbt_NonProcessed", ci);
        lblDeviceIds.Text = rm.GetString("lbl_DeviceIds", ci);

    }
    /// <summary>
    /// to check user rights
    /// </summary>
    private void UserRights()
    {
          // Looks up viewPrv for menu id 183 and the session user group.
          ds_Checkuser = objCheckUser.checkRights(Convert.ToInt32(183), Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
            // A group with no rights row at all is sent back to the reports landing page.
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                // A null viewPrv keeps View visible. Only an explicit value other than 1 hides it and Export.
                if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] != System.DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) != 1)
                {
                    // Export is hidden together with View. The else branch only turns View back
                    // on, and leaves Export as it is.
                    btn_View.Visible = false;
                    btn_Export.Visible = false;
                }
                else
                    btn_View.Visible = true;
            }
            else
                Response.Redirect("ReportsLandingPage.aspx");
    }

    /// <summary>
    /// Puts the tooltip titles back on the designation items during PreRender, after any rebinding
    /// on this request.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    /// <summary>
    /// to export to excel
    /// </summary>
    /// <param name="dsEmp"></param>
    /// <param name="dtLevelName"></param>
    protected void ExportExcel(DataSet dsEmp, DataTable dtLevelName)
    {
        // The title text doubles as the sheet name. A selected value of "1" means Recent punches;
        // any other value means Detailed.
        string str = "";

        if (Convert.ToString(rblReportType.SelectedValue) == "1")
            str = "Raw Data Report Recent Punches ";
        else
            str = "Raw Data Detailed Punches";
            //======== To get the time format
            string TimeFormat=string.Empty;
        // The session time format "HH:mm" gives 24-hour punch times. Any other value, including
        // empty, gives 12-hour times with an AM/PM marker.
        string strITimeFormt=Convert.ToString(Session["ITimeFormat"]);
        if (strITimeFormt=="HH:mm")
            TimeFormat = "HH:mm";
        else
            TimeFormat = "hh:mm tt";
        //===========end
        HSSFWorkbook hssfworkbook = new HSSFWorkbook();
        // r is the index of the next sheet row to write. Each title or data row advances it by
        // one.
        ISheet sheet = hssfworkbook.CreateSheet(str);
        int r = 0;
        IRow row = sheet.CreateRow(r);

        // One bold 10-point font, with palette color index 25, shared by all header styles.
        HSSFFont fontHeader = (HSSFFont)hssfworkbook.CreateFont();
        fontHeader.Boldweight = (short)FontBoldWeight.Bold;
        fontHeader.Color = (short)25;
        fontHeader.FontHeightInPoints = (short)10;

        // Style for the column header row: header font, solid white fill and thin borders on all
        // sides.
        HSSFCellStyle csStatusTitle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        csStatusTitle.SetFont(fontHeader);
        csStatusTitle.FillForegroundColor = IndexedColors.White.Index;
        csStatusTitle.FillPattern = FillPattern.SolidForeground;
        csStatusTitle.BorderTop = BorderStyle.Thin;
        csStatusTitle.BorderBottom = BorderStyle.Thin;
        csStatusTitle.BorderLeft = BorderStyle.Thin;
        csStatusTitle.BorderRight = BorderStyle.Thin;

        HSSFCellStyle csHeaderCenter = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        csHeaderCenter.SetFont(fontHeader);
        csHeaderCenter.Alignment = HorizontalAlignment.Center;


        HSSFCellStyle csHeaderLeft = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        csHeaderLeft.SetFont(fontHeader);

        // Style for data cells: thin borders only, with no fill and the default font.
        HSSFCellStyle style_cell = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
        style_cell.BorderTop = BorderStyle.Thin;
        style_cell.BorderBottom = BorderStyle.Thin;
        style_cell.BorderLeft = BorderStyle.Thin;
        style_cell.BorderRight = BorderStyle.Thin;
        // When an organisation level was chosen, its name fills row 0, merged across columns 0 to
        // 7, and the report title moves to row 1.
        if (dtLevelName.Rows.Count > 0)
        {
            row.CreateCell(0).SetCellValue(Convert.ToString(dtLevelName.Rows[0][0]));
            sheet.AddMergedRegion(new CellRangeAddress(r, r, 0, 7));
            row.GetCell(0).CellStyle = csHeaderCenter;
            r++;
            row = sheet.CreateRow(r);
        }

        if (Convert.ToString(rblReportType.SelectedValue) == "1")
        {
            // The title shows the dates exactly as typed in the text boxes, not the converted
            // values.
            row.CreateCell(0).SetCellValue("Raw Data Recent Punches Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
            row.GetCell(0).CellStyle = csHeaderCenter;
            sheet.AddMergedRegion(new CellRangeAddress(r, r, 0, 7));
            r++;
        }
        else
        {
            row.CreateCell(0).SetCellValue("Raw Data Detailed Report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text));
            row.GetCell(0).CellStyle = csHeaderCenter;
            sheet.AddMergedRegion(new CellRangeAddress(r, r, 0, 7));
            r++;

        }
        // Leaves a blank row under the title. With a level name the rows are: row 0 level, row 1
        // title, row 2 blank, row 3 column headers, and data from row 4. Without one, every row
        // moves up by one.
        row = sheet.CreateRow(r);
        r++;
        row = sheet.CreateRow(r);
        if (Convert.ToString(rblReportType.SelectedValue) == "1")
        {
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Card Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Punch Date");
            row.CreateCell(4).SetCellValue("Terminal ID");
            row.CreateCell(5).SetCellValue("Punch Time");
            row.CreateCell(6).SetCellValue("Punch Type (Value)");
            row.CreateCell(7).SetCellValue("Status");
            row.CreateCell(8).SetCellValue("Remedy");

            // The header style is applied to all nine header cells, columns 0 to 8.
            for (int col = 0; col <= 8; col++)
            {
               row.GetCell(col).CellStyle = csStatusTitle;
            }
            r++;
            string strEmployeeName = string.Empty;
            int count = 1;
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row = sheet.CreateRow(r);
                // The serial number appears only when Employee_Code_Id differs from the previous
                // row's. For codes A, A, B the serial column reads 1, blank, 2, so the rows must
                // arrive grouped by employee for the numbering to be correct.
                if (strEmployeeName == string.Empty || strEmployeeName != Convert.ToString(dr["Employee_Code_Id"]))
                {
                    row.CreateCell(0).SetCellValue(Convert.ToString(count));
                    count++;
                }
                else { row.CreateCell(0).SetCellValue(string.Empty);}
                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_Code_Id"]));
                row.CreateCell(2).SetCellValue(Convert.ToString(dr["EmployeeName"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["PunchDate"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["Terminal_Name"]));
                //=========== to display time in proper time format
                if (Convert.ToString(dr["PunchTime"]) == string.Empty)
                    row.CreateCell(5).SetCellValue(Convert.ToString(dr["PunchTime"]));
                else
                    row.CreateCell(5).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["PunchTime"])).ToString(TimeFormat));
                row.CreateCell(6).SetCellValue(Convert.ToString(dr["PunchType"]));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["Process"]));
                // A Resolution of "Processed" leaves the Remedy column blank. Any other resolution
                // text is shown as it is.
                if (Convert.ToString(dr["Resolution"]) == "Processed")
                    row.CreateCell(8).SetCellValue(Convert.ToString(""));
                else
                    row.CreateCell(8).SetCellValue(Convert.ToString(dr["Resolution"]));
                strEmployeeName = Convert.ToString(dr["Employee_Code_Id"]);
                for (int col = 0; col <= 8; col++)
                {
                    row.GetCell(col).CellStyle = style_cell;
                    // Every column is auto-sized again after each data row, so the final widths
                    // fit the longest value written.
                    sheet.AutoSizeColumn(col);
                }
                r++;
            }

      

        }
        else
        {
            // The detailed layout uses the same nine columns in a different order: terminal before
            // date, and punch type before punch time.
            row.CreateCell(0).SetCellValue("Sl.No");
            row.CreateCell(1).SetCellValue("Card Id");
            row.CreateCell(2).SetCellValue("Employee Name");
            row.CreateCell(3).SetCellValue("Terminal Name(Terminal ID)");
            row.CreateCell(4).SetCellValue("Punch Date");
            row.CreateCell(5).SetCellValue("Punch Type (Value)");
            row.CreateCell(6).SetCellValue("Punch Time");
            row.CreateCell(7).SetCellValue("Status");
            row.CreateCell(8).SetCellValue("Remedy");

            for (int col = 0; col <= 8; col++)
            {row.GetCell(col).CellStyle = csStatusTitle;}
            r++;
            string strEmployeeName = string.Empty;
            int count = 1;
            foreach (DataRow dr in dsEmp.Tables[0].Rows)
            {
                row = sheet.CreateRow(r);
                if (strEmployeeName == string.Empty || strEmployeeName != Convert.ToString(dr["Employee_Code_Id"]))
                {
                    row.CreateCell(0).SetCellValue(Convert.ToString(count));
                    count++;
                }
                else
                {
                    row.CreateCell(0).SetCellValue(string.Empty);
                }
                row.CreateCell(1).SetCellValue(Convert.ToString(dr["Employee_Code_Id"]));
                row.CreateCell(2).SetCellValue(Convert.ToString(dr["EmployeeName"]));
                row.CreateCell(3).SetCellValue(Convert.ToString(dr["Terminal_Name"]));
                row.CreateCell(4).SetCellValue(Convert.ToString(dr["PunchDate"]));
                row.CreateCell(5).SetCellValue(Convert.ToString(dr["PunchType"]));
                //=========== to display time in proper time format
                if (Convert.ToString(dr["PunchTime"]) == string.Empty)
                    row.CreateCell(6).SetCellValue(Convert.ToString(dr["PunchTime"]));
                else
                    row.CreateCell(6).SetCellValue(Convert.ToDateTime(Convert.ToString(dr["PunchTime"])).ToString(TimeFormat));
                row.CreateCell(7).SetCellValue(Convert.ToString(dr["Process"]));
                if (Convert.ToString(dr["Resolution"]) == "Processed")
                    row.CreateCell(8).SetCellValue(Convert.ToString(""));
                else
                    row.CreateCell(8).SetCellValue(Convert.ToString(dr["Resolution"]));
                strEmployeeName = Convert.ToString(dr["Employee_Code_Id"]);
                for (int col = 0; col <= 8; col++)
                {
                    row.GetCell(col).CellStyle = style_cell;
                    sheet.AutoSizeColumn(col);
                }
                r++;
            }



        }
        
        
        // The whole workbook is written into memory first and then sent as a single binary
        // response.
        using (MemoryStream exportData = new MemoryStream())
        {

            try
            {
                hssfworkbook.Write(exportData);
                string saveAsFileName = string.Empty;

                if (Convert.ToString(rblReportType.SelectedValue) == "1")
                    saveAsFileName = string.Format("RawDataReportRecentPunches-{0:d}.xls", DateTime.Now).Replace("/", "-");
                else
                    saveAsFileName = string.Format("RawDataReportDetailedPunches-{0:d}.xls", DateTime.Now).Replace("/", "-");
                // The content type and attachment header make the browser download the file
                // instead of showing it.
                Response.ContentType = "application/vnd.ms-excel";
                Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
                // Clear removes any page output already buffered but keeps the headers set above.
                Response.Clear();
                Response.BinaryWrite(exportData.ToArray());
                Response.Flush();
                // Suppressing content and completing the request stop the page from rendering its
                // own markup after the file. This ends the request without Response.End.
                Response.SuppressContent = true;
                HttpContext.Current.ApplicationInstance.CompleteRequest();

            }
            finally
            {
                if (exportData != null)
                    exportData.Dispose();
            }




        }
    }
    /// <summary>
    /// shows the report in crystal report formate
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        try
        {
            // Nothing happens unless the date validators passed on the server.
            if (Page.IsValid)
            {
                // Takes the dates that Page_Load converted on this same request.
                string strdtFrom = strFromdate;
                string strdtTo = strTodate;
                string strgrpId = string.Empty;
                string strEmpName = string.Empty;
                string strUserGruop = string.Empty;
                string strempId = string.Empty;
                // Individual users can only report on themselves, whatever the filter boxes
                // contain.
                if (intIndividualUser >= 1)
                {
                    strgrpId = string.Empty;
                    strUserGruop = string.Empty;
                    strempId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    txtEmployeeName.Text.ToString();
                    strempId = txtEmployeeId.Text.Trim().ToString();
                    strEmpName = txtEmployeeName.Text;
                    // Single quotes are doubled and spaces become '%'. For example, "ab c'd" is
                    // sent as "ab%c''d".
                    strEmpName = strEmpName.Replace("'", "''");
                    strEmpName = strEmpName.Replace(' ', '%');
                    strgrpId = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                }
                string strDeviceId = ddlDeviceIds.SelectedValue.ToString();
                // "1" opens the RawData_Latest report and any other value opens RawData. The two
                // scripts differ only in that report name.
                if (Convert.ToString(rblReportType.SelectedValue) == "1")
                {
                    string strScript = "";
                    strScript = strScript + "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    strScript = strScript + "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                    strScript = strScript + "<script language='javascript'>";
                    // Every text value goes through ScriptQueryValue, so it is URL-encoded and
                    // cannot end the single-quoted JavaScript string. Category, type and
                    // designation must be numeric, or Convert.ToInt32 throws. RawDataDashboard is
                    // always sent as 1.
                    strScript = strScript + "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=RawData_Latest&dtFrom=" + ScriptQueryValue(strdtFrom) + "&dtTo=" + ScriptQueryValue(strdtTo) + "&empid=" + ScriptQueryValue(strempId) + "&EmpName=" + ScriptQueryValue(strEmpName) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + ScriptQueryValue(Convert.ToString(Session["UserGroupName"])) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ScriptQueryValue(ddlGender.SelectedValue) + "&RawDataDashboard=" + 1 + "&ProcessType=" + ScriptQueryValue(rblProcessType.SelectedValue) + "&DeviceId=" + ScriptQueryValue(strDeviceId) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    strScript = strScript + "</script>";
                    // The script is written straight into the response, ahead of the page markup,
                    // and opens the viewer in a new window.
                    Response.Write(strScript);
                }
                else
                {
                    string strScript = "";
                    strScript = strScript + "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    strScript = strScript + "<meta http-equiv='X-UA-Compatible' content='IE=document.documentMode;' />";
                    strScript = strScript + "<script language='javascript'>";
                    strScript = strScript + "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=RawData&dtFrom=" + ScriptQueryValue(strdtFrom) + "&dtTo=" + ScriptQueryValue(strdtTo) + "&empid=" + ScriptQueryValue(strempId) + "&EmpName=" + ScriptQueryValue(strEmpName) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + ScriptQueryValue(Convert.ToString(Session["UserGroupName"])) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + ScriptQueryValue(ddlGender.SelectedValue) + "&RawDataDashboard=" + 1 + "&ProcessType=" + ScriptQueryValue(rblProcessType.SelectedValue) + "&DeviceId=" + ScriptQueryValue(strDeviceId) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    strScript = strScript + "</script>";
                    Response.Write(strScript);
                }
            }
        }
        catch (Exception ex) { throw ex;}
    }
    /// <summary>
   /// export report to excel
    /// </summary> 
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {           
            if (Page.IsValid)
            {                
                // The data for the Excel file is fetched here, and ExportExcel is called only when
                // rows were found.
                DataSet dsemp = new DataSet();
                {
                    string strFromDate = strFromdate;
                    string strToDate = strTodate;
                    string strGroupId = string.Empty;
                    string strEmpName = string.Empty;
                    string strUserGroup = string.Empty;
                    string strEmpId = string.Empty;
                    
                    if (intIndividualUser >= 1)
                    {
                        strGroupId = string.Empty;
                        strUserGroup = string.Empty;
                        // As in View, individual users are limited to their own employee code.
                        strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                    }
                    else
                    {
                        txtEmployeeName.Text.ToString();
                        strEmpId = txtEmployeeId.Text.Trim().ToString();
                        strEmpName = txtEmployeeName.Text;
                        strEmpName = strEmpName.Replace("'", "''");
                        strEmpName = strEmpName.Replace(' ', '%');
                        strGroupId = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    }
                    string strDeviceId = ddlDeviceIds.SelectedValue.ToString();
                    if (Convert.ToString(rblReportType.SelectedValue) == "1")
                    {
                        // Both report types call RawData with the same arguments. The report type
                        // only changes the title and column layout that ExportExcel writes.
                        dsemp = rptEmp.RawData(strFromDate, strToDate, strEmpId, strEmpName, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt16(ddlEmpCatagory.SelectedValue), Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt16(rblProcessType.SelectedValue), Convert.ToInt32(Session["EmpAutoID"]), strDeviceId);
                    }
                    else
                    {
                        dsemp = rptEmp.RawData(strFromDate, strToDate, strEmpId, strEmpName, Convert.ToString(Session["UserGroupName"]), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt16(ddlEmpCatagory.SelectedValue), Convert.ToInt16(ddlEmpType.SelectedValue), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, Convert.ToInt16(rblProcessType.SelectedValue), Convert.ToInt32(Session["EmpAutoID"]),strDeviceId);
                    }
                    DataTable dtlevelname = new DataTable();
                    // The level title is fetched only when an organisation level is set. Otherwise
                    // the empty DataTable makes ExportExcel skip the level row.
                    if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                        dtlevelname = rptEmp.getHeader(Convert.ToInt16(Session["parentLevelId"]));
                    // "Table" is the default name of the first result set filled into a DataSet.
                    // With no rows, the user gets a message and no file is produced.
                    if (dsemp.Tables["Table"].Rows.Count == 0)
                    {
                        base.Message(rm.GetString("Alert_Thereisnorecord", ci));
                        return;
                    }
                    else
                        ExportExcel(dsemp, dtlevelname);
                }
            }
        }
        catch (Exception ex) { throw ex; }
    }
    /// <summary>
    /// to save the schedule report
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                bool blnValidation = txtFromDate.Text != "" && txtToDate.Text != "" ? true : false;
                string strGroupId = string.Empty;
                string strEmpName = string.Empty;
                string strUserGroup = string.Empty;
                string strEmpId = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strGroupId = string.Empty;
                    strUserGroup = string.Empty;
                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    txtEmployeeName.Text.ToString();

                    strEmpId = txtEmployeeId.Text.Trim().ToString();

                    strEmpName = txtEmployeeName.Text;
                    // Unlike View and Export, Save doubles quotes in the name but keeps its
                    // spaces.
                    strEmpName = strEmpName.Replace("'", "''");
                    strGroupId = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

                    // Commas inside values become '~' so they cannot split the comma-separated
                    // filter string. Page_Load turns them back into commas for the id and name.
                    if (strGroupId.Contains(","))
                        strGroupId = strGroupId.Replace(",", "~");
                    if (strEmpName.Contains(","))
                        strEmpName = strEmpName.Replace(",", "~");
                    if (strEmpId.Contains(","))
                        strEmpId = strEmpId.Replace(",", "~");
                }

                // For Report Paramater

                int ProcessType = 0;
                // Turns the radio selection into 0 (All), 1 (Processed) or 2 (Non Processed), the
                // same codes Page_Load maps back onto the items.
                if (rblProcessType.Items[0].Selected == true)
                    ProcessType = 0;
                else if (rblProcessType.Items[1].Selected == true)
                    ProcessType = 1;
                else
                    ProcessType = 2;

                System.Text.StringBuilder strReportFilter = new System.Text.StringBuilder();
                // The dates are stored as the tokens Duration_From and Duration_To, not real
                // dates. The append order must match the indexes Page_Load reads. A full string
                // looks like "@FromDate= Duration_From ,@ToDate= Duration_To
                // ,@EmployeeId=E1~E2,...,@DeviceId=D1".
                strReportFilter.Append("@FromDate= Duration_From ,");
                strReportFilter.Append("@ToDate= Duration_To ,");
                strReportFilter.Append("@EmployeeId=" + strEmpId + ",");
                strReportFilter.Append("@EmployeeName=" + strEmpName + ",");
                strReportFilter.Append("@employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + ",");
                strReportFilter.Append("@employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + ",");
                strReportFilter.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                strReportFilter.Append("@ParentID=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                strReportFilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                strReportFilter.Append("@ProcessType=" + ProcessType + ",");
                strReportFilter.Append("@EmpAutoId=0,");
                strReportFilter.Append("@Gender=" + ddlGender.SelectedValue + ",");
                strReportFilter.Append("@DeviceId=" + ddlDeviceIds.SelectedValue);

                // 1 when the first item (Recent) is selected, otherwise 0.
                int reportType = rblReportType.Items[0].Selected == true? 1 : 0;
               
                Session["hdnReportFilters"] = string.Empty;
                // The StringBuilder itself is stored in session. Page_Load reads it back with
                // Convert.ToString, which returns the built text.
                Session["hdnReportFilters"] = strReportFilter;
                string strScript = "<script language=\"javascript\">";
                // Writes the encoded filter string, the parent level id and the report type into
                // the parent window's hidden fields, looked up by fixed client ids, and then
                // closes the modal.
                strScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(strReportFilter.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "';window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnReportType').value='" + reportType + "';}";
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
    /// to close the report window
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Closes the modal without storing any filters or changing the parent's fields.
        string strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";
        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
    }

    protected void GetTime(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A null value is treated as an empty string. UrlEncode turns "a b&amp;c" into "a+b%26c", and
    /// JavaScriptStringEncode then escapes any quote or backslash still left, so the result can sit
    /// inside a single-quoted script string.
    /// </summary>
    private static string ScriptQueryValue(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
    }

  

}
