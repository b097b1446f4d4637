/*
 * Serves a filter form for a discrepancy report and hands the chosen filters to other pages,
 * either to show the report or to save it for a schedule. Each request, Page_Load first localizes
 * the labels through a ResourceManager chosen by the session language and checks view rights. It
 * then converts the typed dates into strFromdate and strTodate and sets intIndividualUser. The
 * click handlers run later in the request and read these fields. View opens a viewer popup with
 * the filters in its query string, and Export queries the data and redirects to an Excel page.
 * When a Source query string is present, Page_PreInit picks a popup master page and the form
 * switches to Save. Save packs the filters into a comma-separated "@name=value" string. Page_Load
 * and IDTest1_Click parse that string back by position.
 */
using System;

public partial class Reports_TA_UI_Report_Discrepancy : Base.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Variable Declaration

    /// <summary>
    /// Rebuilt on every request in Page_Load before LoadStrings, fillShift and the validators use
    /// it, so any of these called earlier would find it null.
    /// </summary>
    System.Resources.ResourceManager rm;
    GetReports rptEmp = new GetReports();
    HeaderInformation hdrTable = new HeaderInformation();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    System.Data.DataSet ds_Checkuser = new System.Data.DataSet();
    /// <summary>
    /// Holds the from date after DateConvertion has turned it from the session display format into
    /// the form the report calls expect. Page_Load sets it each request, and btn_View_Click and
    /// btn_Export_Click read it instead of converting again.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    /// <summary>
    /// Counterpart of strFromdate for the to date, filled the same way in Page_Load.
    /// </summary>
    string strTodate;
    System.Globalization.CultureInfo ci;
    Rpt_Common rptcommon = new Rpt_Common();
    /// <summary>
    /// Set from CheckIndividualUser for the session user group. A value of 1 or more hides the
    /// employee filters and limits the report to the session EmployeeCodeId.
    /// </summary>
    int intIndividualUser;
    cls_Common objCommon = new cls_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    #endregion
    #region PageEvents

    /// <summary>
    /// Runs on every request, postbacks included. Localization, the alert script, rights,
    /// individual-user state and date conversion are redone each time because page fields start
    /// fresh per request.
    /// </summary>
    protected override void Page_Load(object sender, System.EventArgs e)
    {
        base.Page_Load(sender, e);

        // Page checks and menu setup happen only on the first request.
        if (Page.IsPostBack == false)
        {
            base.CheckPages(0);
            objCommon.menu("ManualReports", "33");
        }
        string strActiveLanguge = System.Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language string is used as the resource base name inside the
        // App_GlobalResources assembly, so each language needs a matching resource set there.
        rm = new System.Resources.ResourceManager(strActiveLanguge, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = System.Threading.Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = System.Convert.ToString(Session["SiteMapProvider"]);

        // On the first request this runs before the drop-downs are bound below. It therefore
        // depends on the items declared in markup at the indexes it relabels.
        LoadStrings(ci);

        #region Message Convertions
        // Passes the localized alert texts to the client functions MaxLengthh, SetAlertMessages
        // and SetAlertCheckDate when the page starts. The texts go inside single-quoted script
        // arguments.
        string strMessage = "";
        strMessage = strMessage + "<script language='javascript'>";
        strMessage = strMessage + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strMessage = strMessage + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strMessage = strMessage + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        strMessage = strMessage + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strMessage);
        #endregion

        //Page Rights


        UserRights();

        if (Page.IsPostBack == false)
        {

            // Binds the lists only on the first request and relies on view state to keep their
            // items on postback. The saved filters applied further down need these items to exist
            // already.
            BindingEmployeeCategoryandType();
            FillDesignation();
            fillShift();


            // A Source value puts the page into scheduling mode. Page_PreInit has already switched
            // to the popup master page for the same condition.
            if (Request.QueryString["Source"] != null)
            {
                if (System.Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    // In Email mode the date range, View row, bound button and report-type radios
                    // are hidden and Save is shown. The saved filter stores the dates only as the
                    // placeholders Duration_From and Duration_To.
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    IDTest1.Visible = false;
                    rbtNormalReport.Visible = false;
                    rbtGraphReport.Visible = false;
                    // Loads an existing schedule's filters from the database only while no filter
                    // string is waiting in session. Otherwise the string written by btnSave_Click
                    // takes precedence.
                    if (Request.QueryString["ScheduleId"] != null && System.Convert.ToString(this.Session["hdnReportFilters"]) == string.Empty)
                    {
                        System.Data.DataSet dsEmailDetailsReports = new System.Data.DataSet();
                        dsEmailDetailsReports = rptEmp.GetEmailSchedulerFilterDetails(System.Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        // Only the first row is used. With no rows the controls keep their
                        // defaults.
                        if (dsEmailDetailsReports.Tables.Count > 0 && dsEmailDetailsReports.Tables[0].Rows.Count > 0)
                        {
                            this.Session["parentLevelId_modify"] = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["ParentId"]);
                            txtEmployeeId.Text = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["empId"]);
                            txtEmployeeName.Text = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["EmployeeName"]);
                            // Each SelectedValue taken from the schedule record must match an item
                            // already bound above.
                            ddlDesignation.SelectedValue = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["DesignationID"]);
                            ddlGender.SelectedValue = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["Gender"]);
                            ddlShift.SelectedValue = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["shift"]);
                            ddlEmpCatagory.SelectedValue = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlEmpType.SelectedValue = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["EmployeeType"]);
                            this.Session["EMailParentId"] = System.Convert.ToString(dsEmailDetailsReports.Tables[0].Rows[0]["ParentID"]);
                        }

                    }
                    else if (System.Convert.ToString(this.Session["hdnReportFilters"]) != string.Empty)
                    {
                        // The session entry holds the StringBuilder stored by btnSave_Click, and
                        // Convert.ToString returns its text.
                        string strFilters = System.Convert.ToString(this.Session["hdnReportFilters"]);

                        string[] strarr = new string[50];
                        string[] item = new string[50];
                        // Splits the packed string into "@name=value" pairs. item[i] keeps the
                        // text after the first '=' of pair i, so indexes follow the append order
                        // in btnSave_Click: 2 empId, 3 shift, 4 EmployeeName, 6 category, 7 type,
                        // 11 ParentId, 12 designation, 13 gender.
                        strarr = strFilters.Split(',');

                        for (int i = 0; i < strarr.Length; i++)
                        {
                            string[] arr = new string[5];
                            arr = strarr[i].Split('=');
                            item[i] = arr[1];
                        }

                        ddlShift.SelectedValue = System.Convert.ToString(item[3]);
                        // btnSave_Click stored commas inside values as '~', which keeps the split
                        // on ',' aligned. Here they become commas again, so "E1~E2" shows as
                        // "E1,E2".
                        txtEmployeeName.Text = System.Convert.ToString(item[4]).Replace("~", ",");
                        txtEmployeeId.Text = System.Convert.ToString(item[2]).Replace("~", ",");
                        ddlEmpCatagory.SelectedValue = System.Convert.ToString(item[6]);
                        ddlEmpType.SelectedValue = System.Convert.ToString(item[7]);
                        this.Session["EMailParentId"] = System.Convert.ToString(item[11]);
                        ddlDesignation.SelectedValue = System.Convert.ToString(item[12]);
                        ddlGender.SelectedValue = System.Convert.ToString(item[13]);
                    }
                }
            }
            else
            {
                // Outside Email mode the normal View layout is shown and Save is hidden.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
                IDTest1.Visible = false;

            }


            // With a ScheduleId the client function GethiddenValue runs when the page starts.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string sScript;
                sScript = "<script language='javascript' type='text/javascript'>";
                sScript += "GethiddenValue();";
                sScript += " </script>";
                RegisterStartupScript("setScript", sScript);
                IDTest1.Visible = false;
            }

            // Sends the session input date format to client script through a hidden field.
            Hidden1.Value = System.Convert.ToString(this.Session["IDateFormat"]);
            // Attached only on the first request. It re-adds the tooltip attributes just before
            // rendering, because ListItem attributes are not kept in view state.
            ddlDesignation.PreRender += new System.EventHandler(this.LB_PreRender);
            // The default range runs from the start of the current month to today, and both dates
            // are shown in the session MDateFormat.
            txtFromDate.Text = System.Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(System.Convert.ToString(this.Session["MDateFormat"]));
            txtToDate.Text = System.Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(System.Convert.ToString(this.Session["MDateFormat"]));


        }
        // Recomputed on every request because the click handlers branch on it and the field does
        // not survive postbacks.
        intIndividualUser = objCheckUser.CheckIndividualUser(System.Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            // Individual users lose the organization selector, the employee details and the
            // swipe-card filter, since the report is fixed to their own session employee.
            PlaceHolderDiscrepancy.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;

        }
        // ASP.NET runs Page_Load before button click handlers, so these converted values reflect
        // the dates posted with the current click.
        gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // The popup master page shows the page without its header container.
        if (System.Convert.ToString(Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }
    /// <summary>
    /// PreInit is the last stage in which MasterPageFile may be changed, so the popup layout for
    /// any Source request is chosen here.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            this.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    /// <summary>
    /// Binds the designation list as TitleName text over TitleId values and gives each item a title
    /// tooltip with its text. Nothing is bound when the query returns null or an empty first table.
    /// </summary>
    private void FillDesignation()
    {
        System.Data.DataSet ds = new System.Data.DataSet();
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
            foreach (System.Web.UI.WebControls.ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    /// <summary>
    /// Binds the category and type lists the same way as FillDesignation, passing an empty string
    /// to both selects. Each list gets tooltips only when its data set is not null.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {


        System.Data.DataSet ds = new System.Data.DataSet();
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
            foreach (System.Web.UI.WebControls.ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
        //Employee  Type  Select*// 
        System.Data.DataSet dtEmpType = new System.Data.DataSet();
        dtEmpType = objEmployee.SelectTypeDetailsEmployee("");
        if (dtEmpType != null)
        {
            if (dtEmpType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dtEmpType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }

            dtEmpType.Dispose();
            foreach (System.Web.UI.WebControls.ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }
    }
    /// <summary>
    /// ServerValidate handler that rejects a from date later than today. The gap is from minus
    /// today in whole days: with today the 10th, a from date of the 12th gives 2, which fails. A
    /// parse error is swallowed and e.IsValid stays as the validator set it.
    /// </summary>
    public void ValidateFromDate(System.Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {

        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            System.DateTime date1 = System.Convert.ToDateTime(System.DateTime.Today.Date);
            System.DateTime date2 = System.DateTime.Parse(strFromdate);
            System.TimeSpan ts = date2.Subtract(date1);
            int intyear = ts.Days;

            if (intyear <= 0)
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
    /// Loads the shifts visible to the session user group and level rights. A row named "No Shift"
    /// gets the localized caption.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        System.Data.DataSet dsShft = new System.Data.DataSet();

        dsShft = objShift.SelectShift(System.Convert.ToString(Session["UserGroupName"]), System.Convert.ToString(Session["LevelRights"]), 0);
        foreach (System.Data.DataRow drShift in dsShft.Tables[0].Rows)
        {
            if (System.Convert.ToString(drShift["Shift_Name"]) != null && System.Convert.ToString(drShift["Shift_Name"]) == "No Shift")
            {
                drShift["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
            }
        }
        if (dsShft.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = dsShft;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }
        // The "All" item with value 0 is inserted after DataBind so binding does not drop it.
        // btn_View_Click then sends shft=0 when it is chosen.
        System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
        item.Value = "0";
        item.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, item);

        foreach (System.Web.UI.WebControls.ListItem li in ddlShift.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    /// <summary>
    /// Same rule as ValidateFromDate applied to the to date: any date after today fails, and parse
    /// errors leave e.IsValid unchanged.
    /// </summary>
    public void ValidateToDate(System.Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {

        try
        {
            gstrDateFormat = System.Convert.ToString(this.Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            System.DateTime date1 = System.Convert.ToDateTime(System.DateTime.Today.Date);
            System.DateTime date2 = System.DateTime.Parse(strTodate);
            System.TimeSpan ts = date2.Subtract(date1);
            int intyear = ts.Days;

            if (intyear <= 0)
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
    /// The to date must not come before the from date. Equal dates give 0 days and pass. From the
    /// 5th to the 3rd gives -2, which raises the message and fails.
    /// </summary>
    public void CompareDate(System.Object s, System.Web.UI.WebControls.ServerValidateEventArgs e)
    {

        try
        {

            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;


            gstrDateFormat = System.Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            System.DateTime date1 = System.DateTime.Parse(strTodate);
            System.DateTime date2 = System.DateTime.Parse(strFromdate);

            System.TimeSpan ts = date1.Subtract(date2);
            int intyear = ts.Days;
            if (intyear >= 0)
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
    /// Adds a tooltip equal to the text on each designation item just before rendering.
    /// </summary>
    private void LB_PreRender(Object sender, EventArgs e)
    {

        foreach (System.Web.UI.WebControls.ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }

    }
    /// <summary>
    /// Sets every caption from resources. The gender list must hold three items in the order both,
    /// male, female, and the category, type and designation lists need an item at index 0.
    /// </summary>
    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblDiscrepancyReport.Text = rm.GetString("Reports_Discrepancy_DiscrepancyReport", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci);
        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        reqFromDate.ErrorMessage = rm.GetString("Alert_PleaseselectFromDate", ci);
        reqToDate.ErrorMessage = rm.GetString("Alert_PleaseselectToDate", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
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
        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);
        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);
        rbtNormalReport.Text = rm.GetString("lbl_NormalReport", ci);
        rbtGraphReport.Text = rm.GetString("lbl_GraphReport", ci);

    }
    /// <summary>
    /// Checks the view privilege for page 33, the same id passed to menu in Page_Load. A null or 1
    /// in viewPrv allows viewing. Any other value hides View and Export, and having no rights row
    /// redirects to ReportsLandingPage.aspx.
    /// </summary>
    private void UserRights()
    {
        ds_Checkuser = objCheckUser.checkRights(33, System.Convert.ToInt32(this.Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == System.DBNull.Value) || (System.Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1))
            {
                btn_View.Visible = true;

            }
            else
            {
                btn_View.Visible = false;
                btn_Export.Visible = false;
                return;
            }
        }
        else
        {
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    #endregion
    # region EventCalls

    /// <summary>
    /// Works only after validation has passed. It gathers the filters and writes a script that
    /// opens either the table viewer or the graph view in a new window.
    /// </summary>
    protected void btn_View_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (this.Page.IsValid == true)
            {
                string strFromDate = "";
                string strToDate = "";
                // An empty textbox sends an empty date. Otherwise the value converted in Page_Load
                // is used.
                if (txtFromDate.Text != "")
                {
                    strFromDate = this.strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strToDate = this.strTodate;
                }
                int intShift = 0;
                string strLevel = string.Empty;
                string strEmployeeName = string.Empty;
                string strEmpIds = string.Empty;
                string strEmployeeCodeId = string.Empty;
                intShift = System.Convert.ToInt32(ddlShift.SelectedValue);
                // Individual users are limited to their session employee code, with no name or
                // level filter.
                if (intIndividualUser >= 1)
                {
                    strEmployeeName = string.Empty;
                    strLevel = string.Empty;
                    strEmpIds = System.Convert.ToString(Session["EmployeeCodeId"]);

                }
                else
                {
                    strEmployeeCodeId = System.Convert.ToString(txtEmployeeName.Text);
                    strEmpIds = System.Convert.ToString(txtEmployeeId.Text.Trim());
                    // Quotes are doubled and spaces turned into '%', so a name typed as "ab cd" is
                    // sent as "ab%cd".
                    strEmployeeName = txtEmployeeName.Text.Replace("'", "''");
                    strEmployeeName = strEmployeeName.Replace(' ', '%');
                    // The level filter comes from getNodes using the session parent level and
                    // level rights.
                    strLevel = rptcommon.getNodes(System.Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                }
                if (rbtNormalReport.Checked == true)
                {

                    string strMessage = "";
                    strMessage = strMessage + "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    strMessage = strMessage + "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                    strMessage = strMessage + "<script language='javascript'>";
                    // Each text value passes through UrlParam so the query string keeps its shape.
                    // Numeric filters go through Convert.ToInt32, so a non-numeric selection
                    // throws and ends in the catch below.
                    strMessage = strMessage + "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=Discrepancy&dtFrom=" + UrlParam(strFromDate) + "&dtTo=" + UrlParam(strToDate) + "&empid=" + UrlParam(strEmpIds) + "&shft=" + intShift + "&EmpName=" + UrlParam(strEmployeeName) + "&Level=" + UrlParam(strLevel) + "&EmpCategory=" + System.Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + System.Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + System.Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + UrlParam(Session["UserGroupName"]) + "&GradeLevel=" + UrlParam(Session["GradeLevel"]) + "&SwipeCard=" + UrlParam(System.Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''")) + "&Designation=" + System.Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + UrlParam(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    strMessage = strMessage + "</script>";
                    // Response.Write puts the script ahead of the page markup, so the popup opens
                    // as the response loads.
                    Response.Write(strMessage);
                }

                else
                {

                    System.Data.DataTable dtSiteOrg = new System.Data.DataTable();
                    // The report header is looked up only for a non-zero parent level. Otherwise
                    // the table stays empty and the header is blank.
                    if (System.Convert.ToInt16(Session["parentLevelId"]) != 0)
                    {
                        dtSiteOrg = rptEmp.getHeader(System.Convert.ToInt16(Session["parentLevelId"]));
                    }
                    string strHeader = "";
                    if (dtSiteOrg.Rows.Count > 0)
                    {
                        strHeader = System.Convert.ToString(dtSiteOrg.Rows[0][0]);
                    }
                    else
                    {
                        strHeader = "";
                    }
                    string strMessage = "";
                    strMessage = strMessage + "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                    strMessage = strMessage + "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                    strMessage = strMessage + "<script language='javascript'>";
                    // Unlike the table viewer, the graph view gets the raw textbox dates and the
                    // header name in the query string.
                    strMessage = strMessage + "window.open('TA_UI_Report_Graphical_View.aspx?ReportName=Discrepancy&dtFrom=" + UrlParam(txtFromDate.Text) + "&dtTo=" + UrlParam(txtToDate.Text) + "&empid=" + UrlParam(strEmpIds) + "&shft=" + intShift + "&EmpName=" + UrlParam(strEmployeeName) + "&Level=" + UrlParam(strLevel) + "&EmpCategory=" + System.Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + System.Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + System.Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + UrlParam(Session["UserGroupName"]) + "&GradeLevel=" + UrlParam(Session["GradeLevel"]) + "&SwipeCard=" + UrlParam(System.Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''")) + "&Designation=" + System.Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + UrlParam(ddlGender.SelectedValue) + "&ReportHeaderName=" + UrlParam(strHeader) + "','','left=10px, top=60px, width=1200px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    strMessage = strMessage + "</script>";
                    Response.Write(strMessage);
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure is traced and the user gets a generic alert.
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
        }

    }
    protected void btnSave_Click(object sender, System.EventArgs e)
    {
        try
        {
            if (this.Page.IsValid == true)
            {
                string strEmployeeName = string.Empty;
                string strEmpIds = "";
                string strLevel = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strEmployeeName = string.Empty;
                    strLevel = string.Empty;
                    strEmpIds = System.Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    string strEmployeeCodeId = System.Convert.ToString(txtEmployeeName.Text);
                    strEmpIds = System.Convert.ToString(txtEmployeeId.Text.Trim());
                    strEmployeeName = txtEmployeeName.Text.Replace("'", "''");
                    strLevel = rptcommon.getNodes(System.Convert.ToInt16(Session["parentLevelId"]), System.Convert.ToString(Session["LevelRights"]));
                    // Commas inside values become '~' so that a later split on ',' still yields
                    // one entry per filter.
                    if (strLevel.Contains(","))
                    {
                        strLevel = strLevel.Replace(",", "~");
                    }
                    if (strEmployeeName.Contains(","))
                    {
                        strEmployeeName = strEmployeeName.Replace(",", "~");
                    }
                    if (strEmpIds.Contains(","))
                    {
                        strEmpIds = strEmpIds.Replace(",", "~");
                    }
                }
                System.Text.StringBuilder strFilter = new System.Text.StringBuilder();

                // The dates are stored as the placeholders Duration_From and Duration_To rather
                // than as actual dates.
                strFilter.Append("@fromDat= Duration_From ,");
                strFilter.Append("@ToDat= Duration_To ,");
                strFilter.Append("@empId=" + strEmpIds + ",");
                strFilter.Append("@shift=" + ddlShift.SelectedValue + ",");
                strFilter.Append("@EmployeeName=" + strEmployeeName + ",");
                strFilter.Append("@LevelID=0,");
                strFilter.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                strFilter.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                strFilter.Append("@UserGroupName=" + System.Convert.ToString(Session["UserGroupName"]) + ",");
                strFilter.Append("@GradeLevel=" + System.Convert.ToString(Session["GradeLevel"]) + ",");
                strFilter.Append("@EmpSwipeCard=" + System.Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                // ParentId comes before DesignationID and Gender. Readers rely on this order,
                // which puts them at indexes 11, 12 and 13.
                strFilter.Append("@ParentId=" + System.Convert.ToInt32(Session["parentLevelId"]) + ",");
                strFilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                strFilter.Append("@Gender=" + ddlGender.SelectedValue + ",");
                strFilter.Append("@ExportType=1,");
                strFilter.Append("@EmpAutoId=0");
                this.Session["hdnReportFilters"] = string.Empty;
                // Stores the StringBuilder itself, and readers turn it back into text with
                // Convert.ToString.
                this.Session["hdnReportFilters"] = strFilter;

                string strScript = "<script language=\"javascript\">";
                // Writes the JavaScript-escaped filter string and the parent level id into hidden
                // fields of the top window's document. It then hides the parent's report modal.
                // Any exception in this handler is swallowed.
                strScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + System.Web.HttpUtility.JavaScriptStringEncode(strFilter.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + System.Convert.ToInt32(this.Session["parentLevelId"]) + "';}";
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
    /// Restores the form from the filter string in the hdnReportFilters hidden field, using the
    /// same positions as Page_Load. It then turns the page into edit mode with Save and Back shown
    /// and the main menu hidden.
    /// </summary>
    protected void IDTest1_Click(object senser, EventArgs e)
    {
        if (this.hdnReportFilters.Value != "")
        {
            string hdnFilters = this.hdnReportFilters.Value;
            string[] strarr = new string[50];

            string[] item = new string[50];
            strarr = hdnFilters.Split(',');


            for (int i = 0; i < strarr.Length; i++)
            {
                string[] arr = new string[5];
                arr = strarr[i].Split('=');
                // Takes the text after the first '=' of each pair, so item[10] is the swipe card
                // and item[12] the designation.
                item[i] = arr[1];
            }

            txtEmployeeId.Text = Convert.ToString(item[2]);
            ddlShift.SelectedValue = Convert.ToString(item[3]);
            // Undoes the quote doubling and the '%' for spaces applied when the filter was built.
            txtEmployeeName.Text = Convert.ToString(item[4]).Trim().Replace("''", "'");
            txtEmployeeName.Text = txtEmployeeName.Text.Replace("%", " ");
            ddlEmpCatagory.SelectedValue = Convert.ToString(item[6]);
            ddlEmpType.SelectedValue = Convert.ToString(item[7]);
            txtSwipeCard.Text = System.Convert.ToString(item[10]);
            this.ucOrganizationLevel.Visible = false;
            // The company id comes from a separate hidden field instead of the packed string.
            this.Session["parentLevelId_modify"] = Convert.ToString(this.hdnCompanyId1.Value);
            ddlDesignation.SelectedValue = Convert.ToString(item[12]);
            ddlGender.SelectedValue = Convert.ToString(item[13]);
            string strScriptsHideMenu = "";
            strScriptsHideMenu = strScriptsHideMenu + "<script language='javascript'>";
            strScriptsHideMenu = strScriptsHideMenu + "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";

            strScriptsHideMenu = strScriptsHideMenu + "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";

            strScriptsHideMenu = strScriptsHideMenu + "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";

            strScriptsHideMenu = strScriptsHideMenu + "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";

            strScriptsHideMenu = strScriptsHideMenu + "</script>";
            this.Page.RegisterStartupScript("Script", strScriptsHideMenu);
            this.btnSave.Visible = true;
            this.btn_View.Visible = false;
            this.btnBack.Visible = true;
            IDTest1.Visible = false;


        }
    }
    /// <summary>
    /// Convert.ToString turns null into an empty string, so missing session values encode as empty.
    /// HttpUtility.UrlEncode turns "a b&amp;c" into "a+b%26c".
    /// </summary>
    private static string UrlParam(object value)
    {
        return System.Web.HttpUtility.UrlEncode(System.Convert.ToString(value));
    }
    /// <summary>
    /// Closes the report modal in the parent window when the page starts.
    /// </summary>
    protected void btnBack_Click(System.Object sender, System.EventArgs e)
    {
        string scripts = "<script language='javascript'>";
        scripts += "parent.$('#myModalReport').modal('hide');";
        scripts += "</script>";
        this.Page.RegisterStartupScript("close report window", scripts);
    }
    /// <summary>
    /// Runs the discrepancy query with export type 1 and renames its columns for display. It then
    /// stores the data set in session and redirects to Excel_Export.aspx.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {
            System.Data.DataSet dsDiscrepancy = new System.Data.DataSet();
            string strAutoId = "0";
            if (this.Page.IsValid == true)
            {
                // The auto id stays "0" unless ReportsBasedOn is present and not "False", in which
                // case the session EmpAutoID is used. A non-numeric value makes ToInt64 throw
                // below.
                if (this.Session["ReportsBasedOn"] != null)
                {
                    if (Convert.ToString(this.Session["ReportsBasedOn"]) == "False")
                    {
                        strAutoId = "0";
                    }
                    else
                    {
                        strAutoId = Convert.ToString(this.Session["EmpAutoID"]);
                    }
                }

                int intShift = Convert.ToInt16(this.ddlShift.SelectedValue);
                string strFromDate = "";
                string strToDate = "";
                if (this.txtFromDate.Text != "")
                {
                    strFromDate = this.strFromdate;
                }
                if (this.txtToDate.Text != "")
                {
                    strToDate = this.strTodate;
                }
                string strEmployeeId = "";
                string strEmployeeName = string.Empty;
                string strLevel = string.Empty;
                if (intIndividualUser >= 1)
                {
                    strEmployeeName = string.Empty;
                    strLevel = string.Empty;
                    strEmployeeId = Convert.ToString(this.Session["EmployeeCodeId"]);
                }
                else
                {
                    string strEmployeeCodeId = Convert.ToString(this.txtEmployeeName.Text);
                    strEmployeeId = Convert.ToString(this.txtEmployeeId.Text).Trim();
                    strEmployeeName = this.txtEmployeeName.Text.Replace("'", "''");
                    strLevel = rptcommon.getNodes(Convert.ToInt16(this.Session["parentLevelId"]), Convert.ToString(this.Session["LevelRights"]));
                }
                dsDiscrepancy = rptEmp.SelectDiscrepancy(strFromDate, strToDate, strEmployeeId, intShift, strEmployeeName, strLevel, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''"), Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, System.Convert.ToInt64(strAutoId), 1);

                // When the result has no table named "Table", or that table has no rows, an alert
                // appears, the window closes, and nothing is exported.
                if (dsDiscrepancy.Tables["Table"] == null || dsDiscrepancy.Tables["Table"].Rows.Count == 0)
                {
                    String scripts;
                    scripts = "<script language='javascript'>";
                    scripts = scripts + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');window.close();";
                    scripts += "</script>";
                    this.Page.RegisterStartupScript("Display Message", scripts);
                    return;
                }
                // The internal id and format columns are removed below, and clk_EmpId, clk_InTime,
                // clk_OutTime, ClockDate and Level Name are renamed to readable headers.
                Session["Export_ExcelData"] = dsDiscrepancy;
                if (dsDiscrepancy.Tables[0].Columns.Contains("clk_id") == true)
                {
                    dsDiscrepancy.Tables[0].Columns.Remove("clk_id");
                }
                if (dsDiscrepancy.Tables[0].Columns.Contains("clk_EmpId") == true)
                {
                    dsDiscrepancy.Tables[0].Columns["clk_EmpId"].ColumnName = "Employee ID";
                }
                if (dsDiscrepancy.Tables[0].Columns.Contains("clk_InTime") == true)
                {
                    dsDiscrepancy.Tables[0].Columns["clk_InTime"].ColumnName = "In Time";
                }
                if (dsDiscrepancy.Tables[0].Columns.Contains("clk_OutTime") == true)
                {
                    dsDiscrepancy.Tables[0].Columns["clk_OutTime"].ColumnName = "Out Time";
                }
                if (dsDiscrepancy.Tables[0].Columns.Contains("ClockDate") == true)
                {
                    dsDiscrepancy.Tables[0].Columns["ClockDate"].ColumnName = "Shift Date";
                }
                if (dsDiscrepancy.Tables[0].Columns.Contains("format") == true)
                {
                    dsDiscrepancy.Tables[0].Columns.Remove("format");
                }
                if (dsDiscrepancy.Tables[0].Columns.Contains("Gender") == true)
                {
                    dsDiscrepancy.Tables[0].Columns.Remove("Gender");
                }

                if (dsDiscrepancy.Tables[0].Columns.Contains("Level Name") == true)
                {
                    dsDiscrepancy.Tables[0].Columns["Level Name"].ColumnName = "Department";
                }
                // The dates travel as the raw textbox text, without URL encoding.
                Response.Redirect("Excel_Export.aspx?ReportName=Discrepancy&FrmDate=" + System.Convert.ToString(txtFromDate.Text) + "&toDate=" + System.Convert.ToString(txtToDate.Text));
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
        }

    }
    /// <summary>
    /// Writes the given data set to an .xls workbook with NPOI and sends it as a download. The
    /// column names it reads are the raw ones before btn_Export_Click renames them.
    /// </summary>
    protected void ExportExcel(System.Data.DataSet dsEmp)
    {
        System.Data.DataTable dsOrgSite = new System.Data.DataTable();
        if (System.Convert.ToInt16(this.Session["parentLevelId"]) != 0)
        {
            dsOrgSite = rptEmp.getHeader(Convert.ToInt16(this.Session["parentLevelId"]));
        }

        string ITimeFormat = string.Empty;
        string strTimeFormat = Convert.ToString(this.Session["ITimeFormat"]);
        // Only the exact session value "HH:mm" gives a 24-hour clock. Anything else gives a
        // 12-hour clock with an AM/PM marker.
        if (strTimeFormat == "HH:mm")
        {
            ITimeFormat = "HH:mm";
        }
        else
        {
            ITimeFormat = "hh:mm tt";
        }

        NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
        NPOI.SS.UserModel.ISheet sheet1 = workbook.CreateSheet("Discrepancy report");

        int rowNo = 0;

        NPOI.SS.UserModel.IRow row = sheet1.CreateRow(rowNo);

        #region "Excel Formatting"
        //Color 
        NPOI.HSSF.UserModel.HSSFFont titlefont = (NPOI.HSSF.UserModel.HSSFFont)workbook.CreateFont();
        titlefont.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
        titlefont.Color = (short)25;
        titlefont.FontHeightInPoints = (short)10;


        NPOI.HSSF.UserModel.HSSFCellStyle HeaderCellStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        HeaderCellStyle.SetFont(titlefont);
        HeaderCellStyle.FillForegroundColor = NPOI.SS.UserModel.IndexedColors.White.Index;
        HeaderCellStyle.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;


        HeaderCellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        HeaderCellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        HeaderCellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        HeaderCellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
        NPOI.HSSF.UserModel.HSSFCellStyle CenterTextStyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        CenterTextStyle.SetFont(titlefont);
        CenterTextStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

        NPOI.HSSF.UserModel.HSSFCellStyle Mystyle = (NPOI.HSSF.UserModel.HSSFCellStyle)workbook.CreateCellStyle();
        Mystyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
        Mystyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
        Mystyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
        Mystyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;



        #endregion
        // An organization header row appears only when getHeader returned a row. It is merged
        // across columns 0 to 10 and pushes the later rows down by one.
        if (dsOrgSite.Rows.Count > 0)
        {
            row.CreateCell(0).SetCellValue(System.Convert.ToString(dsOrgSite.Rows[0][0]));
            sheet1.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowNo, rowNo, 0, 10));
            row.GetCell(0).CellStyle = CenterTextStyle;
            rowNo++;
            row = sheet1.CreateRow(rowNo);
        }
        // The title row is merged over the same eleven columns as the data.
        row.CreateCell(0).SetCellValue("Discrepancy report From - " + System.Convert.ToString(txtFromDate.Text) + " - To - " + System.Convert.ToString(txtToDate.Text));
        row.GetCell(0).CellStyle = CenterTextStyle;
        sheet1.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowNo, rowNo, 0, 10));
        // Leaves an empty spacer row between the title and the column headers.
        rowNo++;
        row = sheet1.CreateRow(rowNo);
        rowNo++;
        row = sheet1.CreateRow(rowNo);
        row.CreateCell(0).SetCellValue("Sl.No");
        row.CreateCell(1).SetCellValue("Employee ID");
        row.CreateCell(2).SetCellValue("Employee Name");
        row.CreateCell(3).SetCellValue("Level");
        row.CreateCell(4).SetCellValue("Designation");
        row.CreateCell(5).SetCellValue("Gender");
        row.CreateCell(6).SetCellValue("Shift Date");
        row.CreateCell(7).SetCellValue("In Date");
        row.CreateCell(8).SetCellValue("In Time");
        row.CreateCell(9).SetCellValue("Out Date");
        row.CreateCell(10).SetCellValue("Out Time");

        // Styles the eleven header cells, columns 0 to 10.
        for (int i = 0; i <= 10; i++)
        {
            row.GetCell(i).CellStyle = HeaderCellStyle;
        }

        rowNo++;
        string empId = string.Empty;
        int SlNo = 0;
        foreach (System.Data.DataRow dr in dsEmp.Tables[0].Rows)
        {
            row = sheet1.CreateRow(rowNo);
            // The serial number goes up only when the employee id differs from the previous row's.
            // Rows for E1, E1, E2 show 1, blank, 2, so each employee needs their rows next to each
            // other.
            if (empId == string.Empty || empId != System.Convert.ToString(dr["clk_EmpId"]))
            {
                SlNo = SlNo + 1;
                row.CreateCell(0).SetCellValue(SlNo);
            }
            else
            {
                row.CreateCell(0).SetCellValue("");
            }
            row.CreateCell(1).SetCellValue(System.Convert.ToString(dr["clk_EmpId"]));
            row.CreateCell(2).SetCellValue(System.Convert.ToString(dr["empName"]));
            row.CreateCell(3).SetCellValue(System.Convert.ToString(dr["Level Name"]));
            row.CreateCell(4).SetCellValue(System.Convert.ToString(dr["Designation"]));
            row.CreateCell(5).SetCellValue(System.Convert.ToString(dr["Gender"]));
            row.CreateCell(6).SetCellValue(System.Convert.ToString(dr["ClockDate"]));
            row.CreateCell(7).SetCellValue(System.Convert.ToString(dr["inDate"]));
            // An empty time is written as is. A non-empty one is parsed and reformatted, and a
            // value that does not parse throws.
            if (System.Convert.ToString(dr["clk_InTime"]) == string.Empty)
            {
                row.CreateCell(8).SetCellValue(System.Convert.ToString(dr["clk_InTime"]));
            }
            else
            {
                row.CreateCell(8).SetCellValue(System.Convert.ToDateTime(System.Convert.ToString(dr["clk_InTime"])).ToString(ITimeFormat));
            }
            row.CreateCell(9).SetCellValue(System.Convert.ToString(dr["outDate"]));
            if (System.Convert.ToString(dr["clk_OutTime"]) == string.Empty)
            {
                row.CreateCell(10).SetCellValue(System.Convert.ToString(dr["clk_OutTime"]));
            }
            else
            {
                row.CreateCell(10).SetCellValue(System.Convert.ToDateTime(System.Convert.ToString(dr["clk_OutTime"])).ToString(ITimeFormat));

            }
            empId = System.Convert.ToString(dr["clk_EmpId"]);
            // Applies the bordered style and auto-sizes every column after each data row is
            // written.
            for (int i1 = 0; i1 <= 10; i1++)
            {
                row.GetCell(i1).CellStyle = Mystyle;
                sheet1.AutoSizeColumn(i1);
            }
            rowNo++;
        }
        using (System.IO.MemoryStream exportData = new System.IO.MemoryStream())
        {
            workbook.Write(exportData);
            // Builds the file name from the culture's short date format and swaps '/' for '-',
            // since a slash cannot appear in a file name.
            string saveAsFileName = string.Format("Discrepancyreport-{0:d}.xls", DateTime.Now).Replace("/", "-");
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", saveAsFileName));
            // Clear drops buffered page output before the workbook bytes are written. End then
            // stops the request so no page markup follows the file.
            Response.Clear();
            Response.BinaryWrite(exportData.ToArray());
            Response.End();
        }
    }
    #endregion
}
