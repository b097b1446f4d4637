/*
 * Serves the filter page for the early-exit report, in one of two modes chosen by the "Source"
 * query value. Page_Load localizes every caption from a resource set named by the session
 * language, checks view rights, fills the shift, category, type and designation lists, and
 * recomputes the from/to dates on every request. In normal mode, btn_View_Click queries the report
 * and redirects to the grid page with the filters in the query string. When Source is "Email",
 * Page_PreInit switches to a popup master page, the dates are hidden, and btnSave_Click writes the
 * filters to session and to the parent window as a comma-separated "@name=value" string. Page_Load
 * and IDTest1_Click read that string back by position, so the order of the pairs in btnSave_Click
 * must stay fixed.
 */
#region NameSpaces
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts;
#endregion

public partial class Reports_TA_UI_Report_EarlyOutInstance : Base.BasePage
{
    #region Class Objects
    
    /// <summary>
    /// Answers both the view-rights lookup in UserRights and the individual-user test in Page_Load.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    
    #endregion

    #region ClassLevelDataSets
   
    /// <summary>
    /// Filled by UserRights on every request; only its first row's viewPrv column is read.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    #endregion
    #region ClassLevelVariables
    /// <summary>
    /// Built anew in each Page_Load before anything calls GetString, so fillShift, LoadStrings and
    /// the validators all depend on Page_Load having run first.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// strFromdate and strTodate hold the textbox dates after conversion from the session
    /// MDateFormat; Page_Load sets them and btn_View_Click reads them.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    /// <summary>
    /// Set by btn_View_Click from the level nodes of the current user; not read elsewhere in this
    /// page.
    /// </summary>
    string gStrLevel = string.Empty;
    /// <summary>
    /// Keeps the session parentLevelId for the redirect after btn_View_Click clears that session
    /// value.
    /// </summary>
    string ParentLevelId = string.Empty;
    /// <summary>
    /// Set in Page_Load; a value of 1 or more makes the report run for the logged-in employee only.
    /// </summary>
    int intIndividualUser;
    #endregion

    #region page events

    /// <summary>
    /// Page Load Event
    /// </summary>
    /// <param name="sender">
    /// Object As sender.
    /// </param>
    /// <param name="e">
    /// EventArgs As e.
    /// </param>
    protected override void  Page_Load(object sender, EventArgs e)
    {
        // On the first request CheckPages runs before the localization below, so it cannot rely on
        // rm or ci.
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            CheckPages(0);  // for setting pages
            ddlShift.Focus();
        }
        // The session language is the base name of the resource set, loaded from
        // App_GlobalResources; every later GetString call in the page uses this rm and the thread
        // culture.
        String activeLanguage = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(activeLanguage, Assembly.Load("App_GlobalResources"));
        ci =Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci); 
        // Passes localized alert texts to client-side functions, so the browser validators show
        // messages in the active language; the key "SetAlertMessages" registers this block once
        // per page.
        string strScript = "";
        strScript = strScript + "<script language='javascript'>";
        strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript = strScript + "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
        strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
        strScript = strScript + "</script>";
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        // Runs on every request, so a group that loses rights is redirected even on postback.
        UserRights();
        
        if (!Page.IsPostBack)
        {
            // The lists are bound only on the first request and keep their items on postback
            // through view state; rm must already be set because fillShift localizes captions.
            BindingEmployeeCategoryandType();
            fillShift();
            FillDesignation();

          // A "Source" value switches to Email mode; Page_PreInit has already picked the popup
          // master page for it.
          if (Request.QueryString["Source"] != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    // In Email mode the date selector and the View row are hidden and the Save row
                    // is shown, because a schedule keeps only the filters and not a date range.
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    IDTest1.Visible = false;
                    // With a ScheduleId, the stored schedule row supplies the filters, and its
                    // ParentId is kept under two session keys for later use.
                    if (Request.QueryString["ScheduleId"] != null)
                    {
                        DataSet ds_Report = new DataSet();
                    ds_Report = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                    if (ds_Report.Tables.Count > 0 && ds_Report.Tables[0].Rows.Count > 0)
                    {
                        Session["parentLevelId_modify"] = Convert.ToString(ds_Report.Tables[0].Rows[0]["ParentId"]);
                        txtEmployeeId.Text = Convert.ToString(ds_Report.Tables[0].Rows[0]["empId"]);
                        txtEmployeeName.Text = Convert.ToString(ds_Report.Tables[0].Rows[0]["EmployeeName"]);
                        ddlDesignation.SelectedValue = Convert.ToString(ds_Report.Tables[0].Rows[0]["DesignationID"]);
                        ddlGender.SelectedValue = Convert.ToString(ds_Report.Tables[0].Rows[0]["Gender"]);
                        ddlShift.SelectedValue = Convert.ToString(ds_Report.Tables[0].Rows[0]["shift"]);
                        ddlEmpCatagory.SelectedValue = Convert.ToString(ds_Report.Tables[0].Rows[0]["EmployeeCategory"]);
                        ddlEmpType.SelectedValue = Convert.ToString(ds_Report.Tables[0].Rows[0]["EmployeeType"]);
                        Session["EMailParentId"] = Convert.ToString(ds_Report.Tables[0].Rows[0]["ParentID"]);

                    }
                }
                    else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                   {
                     // selectval1 has room for 50 pairs, and each comma-separated part must
                     // contain '=' or Filter_[1] throws. The saved string has 14 parts.
                     string[] Filterval1 = new string[50];
                      string[] selectval1 = new string[50];
                      string valse = Convert.ToString(Session["hdnReportFilters"]);
                       Filterval1 = valse.Split(',');
                       for (int i = 0; i < Filterval1.Length; i++)
                       {
                           string[] Filter_ = new string[5];
                            // Splitting "@shift=3" on '=' gives ["@shift","3"], so element 1 is
                            // the value. The first two pairs yield " Duration_From " and "
                            // Duration_To ".
                            Filter_ = Filterval1[i].Split('=');
                          selectval1[i] = Filter_[1];

                       }
                      ddlShift.SelectedValue = Convert.ToString(selectval1[3]);
                      // btnSave_Click replaced commas inside values with '~' so the split stays
                      // aligned; here the '~' becomes a comma again. For example, "E1~E2" becomes
                      // "E1,E2".
                      txtEmployeeName.Text = Convert.ToString(selectval1[4]).Replace("~",",");
                      txtEmployeeId.Text= Convert.ToString(selectval1[2]).Replace("~", ",");
                      ddlEmpCatagory.SelectedValue =Convert.ToString(selectval1[6]);
                      ddlEmpType.SelectedValue=Convert.ToString(selectval1[7]);
                      ddlDesignation.SelectedValue =Convert.ToString(selectval1[12]);
                      ddlGender.SelectedValue =Convert.ToString(selectval1[13]);
                      Session["EMailParentId"] = Convert.ToInt16(selectval1[11]);
                   }
                }
            }
            else
            {
                // Normal mode: the date range and View are shown and Save is hidden.
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;
                IDTest1.Visible = false;
                
            }
          // With a ScheduleId, a startup call to the client function GethiddenValue is registered,
          // and the load-saved-filter button is hidden.
          if (Request.QueryString["ScheduleId"] != null)
          {
            string Script = "<script language='javascript' type='text/javascript'>";
            Script += "GethiddenValue();";
            Script += " </script>";
            Page.RegisterStartupScript("setScript", Script);
            IDTest1.Visible = false;
          }

            // Gives client script the session IDateFormat.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);


            // Attached only on the first request. It re-adds the designation tooltips just before
            // rendering, because ListItem attributes are not kept in view state.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);


            // The default range runs from the first day of the current month to today. Both dates
            // are shown in the session MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));

            // Today's date is passed through ToShortDateString and parsed again, which drops the
            // time part before formatting.
            txtToDate.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        }
        else
        {
           
            // On postback only the mode visibility is applied again; the lists and dates keep
            // their posted values.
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
        // Computed in Load, before button click events fire, so btn_View_Click and btnSave_Click
        // can rely on it.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        // For an individual user, the employee filters and the swipe-card field are hidden, and
        // the report uses the session employee code instead.
        if (intIndividualUser >= 1)
        {
          
            PlaceHolderEarlyOutInstance.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }
        // Posted textbox values are already loaded at this point, so these converted dates reflect
        // the user's entry. On the first request they reflect the defaults set above.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // Page_PreInit sets this master page only when "Source" is present, so the header is
        // hidden only in the popup mode.
        if (Convert.ToString(Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
    }

    #region PAge_PreInit Event
    /// <summary>
    /// The master page can be assigned only during PreInit; assigning it later throws.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    #endregion
    #endregion
    #region UserdefinedFunctions

    #region Private functions
    /// <summary>
    /// Binds designation names to TitleId values and adds each name as a tooltip.
    /// </summary>
    private void FillDesignation()
    {
        DataSet dsDesignationData = new DataSet();

        dsDesignationData = objEmployee.select_CommonDesignation();

        // Only a null DataSet is guarded; Tables[0] is assumed to exist. With no rows the list
        // keeps its markup items.
        if (dsDesignationData != null)
        {
            if (dsDesignationData.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesignationData;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            // DataBind has already copied the rows into ListItems, so the DataSet can be disposed
            // before the title loop.
            dsDesignationData.Dispose();

            foreach (ListItem item in ddlDesignation.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }


    }

    /// <summary>
    /// Adds the Category and Type data within dropdownlist
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {

        // Calls the category and type lookups with an empty argument and binds the same way as
        // FillDesignation: binding happens only when rows exist, and titles are added afterwards.
        DataSet dscategory = new DataSet();

        dscategory = objEmployee.SelectCategoryDetailsEmployee("");


        if (dscategory != null)
        {
            if (dscategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dscategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dscategory.Dispose();

            foreach (ListItem item in ddlEmpCatagory.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }

        DataSet dstype = new DataSet();

        dstype = objEmployee.SelectTypeDetailsEmployee("");

        if (dstype != null)
        {
            if (dstype.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dstype;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dstype.Dispose();

            foreach (ListItem item in ddlEmpType.Items)
            {
                item.Attributes.Add("title", item.Text);
            }
        }


    }
    /// <summary>
    /// Gets the Shiftdetails 
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet ds = new DataSet();
        string strFilterQuery = string.Empty;
        // Shifts come filtered by the session user group and level rights; the last argument is
        // passed as 0.
        ds = objShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]),0);
        foreach (DataRow dr1 in ds.Tables[0].Rows)
        {
            string shiftname = Convert.ToString(dr1["Shift_Name"]);
            // Only the stored "No Shift" name is replaced with its localized caption before
            // binding; other names show as stored.
            switch (shiftname)
            {
                case "No Shift":
                    dr1["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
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

            // An "All" item with value "0" is always placed first, even when no shifts bound.
            // btn_View_Click passes this 0 as the shift filter.
            ListItem item = new ListItem();
            item.Value = "0";
            item.Text = rm.GetString("ExportData_All", ci);
            ddlShift.Items.Insert(0, item);

            // Tooltips are added after the insert so the "All" item gets one too.
            foreach (ListItem item1 in ddlShift.Items)
            {
                item1.Attributes.Add("title", item1.Text);
            }

    }

 /// <summary>
    /// Date validation (from date match with todate)
    /// </summary>
    /// <param name="s">
    /// Object:s.
    /// </param>
    /// <param name="e">
    /// ServerValidateEventArgs:e 
    /// </param> 
    public void ValidateFromDate(object s, ServerValidateEventArgs e)
    {
        // Rejects a from-date later than today. The day difference is from-date minus today. For
        // example, today the 10th and from the 12th gives 2, which is invalid; the 10th gives 0,
        // which is valid.
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
            DateTime dtfcurrentdate = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dtffromdate = DateTime.Parse(strFromdate);
            TimeSpan ts1 = dtffromdate.Subtract(dtfcurrentdate);
            int idays1 = ts1.Days;

            if (idays1 <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
                Message(rm.GetString("Alert_EnterValidFromDate", ci));
          
            }
        }
        catch { }
    }
    /// <summary>
    /// Date Validation(tyo date match with fromdte)
    /// </summary>
    /// <param name="s">
    /// Object: s.
    /// </param>
    /// <param name="e">
    /// ServerValidateEventArgs: e
    /// </param>
    public void ValidateToDate(object s, ServerValidateEventArgs e)
    {
        // Same rule as ValidateFromDate, applied to the to-date: any date after today fails and
        // shows the localized alert.
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            DateTime dttdata = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dttdatatodate = DateTime.Parse(strTodate);

            TimeSpan ts1 = dttdatatodate.Subtract(dttdata);
            int idays1 = ts1.Days;

            if (idays1 <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
                Message(rm.GetString("Alert_EnterValidToDate", ci));
             
            }
        }
        catch { }

    }
    /// <summary>
    /// Date Validation(fromdate with to date)
    /// </summary>
    /// <param name="s">
    /// Object:s
    /// </param>
    /// <param name="e">
    /// ServerValidateEventArgs: e.
    /// </param>
    public void CompareDate(object s, ServerValidateEventArgs e)
    {
        // Valid when the to-date minus the from-date is zero or more days. For example, from the
        // 5th to the 3rd gives -2 and fails; the same day gives 0 and passes.
        try
        {
          
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat,strFromdate);
            DateTime dtTodate = DateTime.Parse(strTodate);
            DateTime dtFromdate = DateTime.Parse(strFromdate);
            TimeSpan ts = dtTodate.Subtract(dtFromdate);
            int idays = ts.Days;
            if (idays >= 0)
            {
                e.IsValid = true;
            }
            else
            {
                Message(rm.GetString("Msg_SelectvaliddatecomparewithFromdate", ci));
                e.IsValid = false;
            }
        }
        catch { }
    }
    #endregion
    /// <summary>
    /// Set Language
    /// </summary>
    /// <param name="ci"></param>
    private void LoadStrings(CultureInfo ci)
    {
        // Assumes ddlEmpCatagory, ddlEmpType and ddlDesignation have at least one item and
        // ddlGender at least three, since it overwrites their captions by index.
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblEarlyExitReport.Text = rm.GetString("Reports_EarlyExit", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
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
        RequiredFieldValidator1.ErrorMessage = rm.GetString("Alert_SelectShift", ci);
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
    }
    /// <summary>
    /// Gets the Userright
    /// </summary>
    private void UserRights()
    {
        // The lookup uses the session user group id. With no row, the user is redirected away; a
        // viewPrv of null or 1 shows View; any other value hides it.
        ds_Checkuser = objCheckUser.checkRights(38, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if ((ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == System.DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
            // Response.Redirect ends the current response, so nothing after UserRights in
            // Page_Load runs for a user without a rights row.
            Response.Redirect("ReportsLandingPage.aspx");
        }
    }
    /// <summary>
    /// BindingDropdownlist Items
    /// </summary>
    /// <param name="sender">
    /// Object:sender
    /// </param>
    /// <param name="e">
    /// EventArgs:e
    /// </param>
    private void LB_PreRender(object sender, EventArgs e)
    {
        // Rebuilds the title attributes on each render of the designation list.
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);
        }
    }
    #endregion

    #region Buttons

    /// <summary>
    /// To Show the Early-Out Report
    /// </summary>
    /// <param name="sender">
    /// Object:sender
    /// </param>
    /// <param name="e">
    /// EventArgs:e
    /// </param>
    protected void btn_View_Click(object sender, EventArgs e)
    {
        string strSwipeCard = "";
        try
        {
            // IsValid reflects the three custom validators and the required-field validators on
            // the page.
            if (Page.IsValid)
            {
                string strFdate = "";
                string strTdate = "";
                // An empty date textbox sends an empty string; otherwise the value converted in
                // Page_Load is used.
                if (txtFromDate.Text != "")
                {
                    strFdate = strFromdate;
                }
                if (txtToDate.Text != "")
                {
                    strTdate = strTodate;
                }
                DataSet ds = new DataSet();
                string strLevel = string.Empty;
                string EmployeeName = string.Empty;
                string empName = string.Empty;

                String empID = string.Empty;
                #region Employee Selection
                // An individual user is limited to the session employee code, with no name filter
                // and no level list.
                if (intIndividualUser >= 1)
                {
                 
                    empName = string.Empty;
                    empID = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    String str = Convert.ToString(txtEmployeeName.Text);
                    empID = Convert.ToString(txtEmployeeId.Text.Trim());
                    // A single quote is doubled here, so a name such as O'Neil is sent as O''Neil.
                    empName = txtEmployeeName.Text.Replace("'", "''");
                    // The level filter comes from the session parentLevelId and LevelRights
                    // through getNodes.
                    strLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    gStrLevel = strLevel;
                }
                #endregion

                #region Filter

                strSwipeCard = Convert.ToString(txtSwipeCard.Text.Trim().Replace("'", "''"));
                // The result is used here only to choose between the "no record" alert and the
                // redirect. Dropdown values must be numeric, because they are converted to Int16
                // or Int32 before the call.
                ds = rptEmp.SelectEarlyOutReportNew(strFdate, strTdate, empID, Convert.ToInt16(ddlShift.SelectedValue), empName, strLevel, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue),
                    Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), ddlGender.SelectedValue, 1, "", Convert.ToInt32(Session["EmpAutoID"]));
               
            #endregion
              // The value is copied before the session entry is cleared so that the redirect below
              // can still pass it on.
              ParentLevelId = Convert.ToString(Session["parentLevelId"]);
              Session["parentLevelId"] = null;
                string strScript;
                // No "Table" table, or no rows in it, shows the localized "no record" alert and
                // keeps the user on this page.
                if (ds.Tables["Table"] == null || (ds.Tables["Table"].Rows.Count == 0))
                {
                    strScript = "<script language='javascript'>";
                    strScript = strScript + "alert('" + rm.GetString("Alert_Thereisnorecord", ci) + "');";
                    strScript += "</script>";
                    Page.RegisterStartupScript("Display Message", strScript);
                }
                else
                {
                    #region Report Type
                    // Added to handle normal / graph report
                    string reportType = string.Empty;
                    // The report file path stored in session comes from a resource key: one for
                    // the normal layout and one for the graph layout.
                    if (rbtNormalReport.Checked == true)
                    {
                        reportType = "Normal";
                        Session["Path"] = Server.MapPath(rm.GetString("rptEarlyExit", ci));
                    }
                    else
                    {
                        reportType = "Graph";
                        Session["Path"] = Server.MapPath(rm.GetString("rptEarlyExitGraph",ci));
                    }
                    #endregion
                    // Text values are URL-encoded, while the dates and numeric IDs are appended as
                    // they are. The grid page receives every filter through this query string.
                    Response.Redirect("TA_UI_Report_EarlyExitGrid.aspx?EmpID=" + HttpUtility.UrlEncode(empID) + "&From=" + strFdate + "&To=" +
                    strTdate + "&EmpName=" + HttpUtility.UrlEncode(empName) + "&Shift=" + Int16.Parse(ddlShift.SelectedValue) + "&employeeCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&employeeType=" + Convert.ToInt32(ddlEmpType.SelectedValue) +
                        "&ParentLevelId=" + ParentLevelId + "&userGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&gradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&ReportType=" + reportType +"&SwipeCard="+ HttpUtility.UrlEncode(strSwipeCard)
                        + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue));


                   
                }


            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
            Message("Unable to open the report.");
        }
    }


    /// <summary>
    /// To Save the filters Selection
    /// </summary>
    /// <param name="sender">
    /// Object:sender
    /// </param>
    /// <param name="e">
    /// EventArgs:e
    /// </param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                string empName = string.Empty;
                string empID = string.Empty;
                string strLevel = string.Empty;
                // Builds the same filters as btn_View_Click, but stores them as text instead of
                // running the report.
                if (intIndividualUser >= 1)
                {
                    string stremployeename = string.Empty;
                    empID = Convert.ToString(Session["EmployeeCodeId"]);
                }
                else
                {
                    String str = Convert.ToString(txtEmployeeName.Text);
                    empID = Convert.ToString(txtEmployeeId.Text.Trim());
                    empName = txtEmployeeName.Text.Replace("'", "''");
                    strLevel = rptcommon.getNodes(Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
                    // Commas in the level list, the name and the ID are replaced with '~' because
                    // the saved string uses commas to separate its pairs.
                    if (strLevel.Contains(","))
                    {
                        strLevel = strLevel.Replace(",", "~");
                    }
                    if (empName.Contains(","))
                    {
                        empName = empName.Replace(",", "~");
                    }
                    if (empID.Contains(","))
                    {
                        empID = empID.Replace(",", "~");
                    }
                
                }
                // The pair order is fixed: Page_Load and IDTest1_Click read values by index (for
                // example, 3 is shift and 13 is gender). Inserting or moving a pair breaks both
                // readers.
                StringBuilder strbuilder1 = new StringBuilder();
                // The date pairs hold the placeholders Duration_From and Duration_To, not dates,
                // since Email mode hides the date fields.
                strbuilder1.Append("@fromDat= Duration_From ,");
                strbuilder1.Append("@ToDat= Duration_To ,");
                strbuilder1.Append("@empId=" + empID + ",");
                strbuilder1.Append("@shift=" + ddlShift.SelectedValue + ",");
                strbuilder1.Append("@EmployeeName=" + empName + ",");
                strbuilder1.Append("@LevelID=0,");
                strbuilder1.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                strbuilder1.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                strbuilder1.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                strbuilder1.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                strbuilder1.Append("@EmpSwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                strbuilder1.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                strbuilder1.Append("@DesignationID=" + ddlDesignation.SelectedValue +",");
                strbuilder1.Append("@Gender=" + ddlGender.SelectedValue);

                Session["hdnReportFilters"] = string.Empty;


                // The StringBuilder itself is stored in session; Convert.ToString in Page_Load
                // turns it back into text.
                Session["hdnReportFilters"] = strbuilder1;
                string strScript = "<script language=\"javascript\">";
                // JavaScriptStringEncode keeps quotes in the filter text from breaking the script.
                // The filters and the company id go into hidden fields of the top parent window,
                // and then the modal is closed.
                strScript += "" + "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(strbuilder1.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]) + "';}";
                strScript += "parent.$('#myModalReport').modal('hide');";


                strScript += "</script>";
                // Response.Write puts the script ahead of the page markup, so it runs as soon as
                // the popup response loads.
                Response.Write(strScript);
              
            }


        }
        catch { }
    }
    /// <summary>
    /// Loads the saved filter selection into the controls
    /// </summary>
    /// <param name="senser">
    /// Object:senser
    /// </param>
    /// <param name="e">
    /// EventArgs:e
    /// </param>
    protected void IDTest1_Click(object senser, EventArgs e)
    {


        // Reads the same positional filter string from the hidden field and fills the controls
        // with it. An empty field leaves the page unchanged.
        if (hdnReportFilters.Value != "")
        {
            String val = hdnReportFilters.Value;
            string[] Filterval = new string[50];
            string[] selectval = new string[50];
            Filterval = val.Split(',');
            for (int i = 0; i < Filterval.Length; i++)
            {
                string[] Filter = new string[5];
                Filter = Filterval[i].Split('=');
                selectval[i] = Filter[1];

            }

            txtEmployeeId.Text = Convert.ToString(selectval[2]);
            ddlShift.SelectedValue = Convert.ToString(selectval[3]);
            // Doubled quotes from saving become single again, and '%' characters become spaces.
            txtEmployeeName.Text = Convert.ToString(selectval[4]).Trim().Replace("''", "'");
            txtEmployeeName.Text = txtEmployeeName.Text.Replace("%", " ");
            ddlEmpCatagory.SelectedValue = Convert.ToString(selectval[6]);
            ddlEmpType.SelectedValue = Convert.ToString(selectval[7]);
            txtSwipeCard.Text = Convert.ToString(selectval[10]);
            ucOrganizationLevel.Visible = false;
            // Stores the company id from the hidden field in session, while the organization level
            // control is hidden.
            Session["parentLevelId_modify"] = hdnCompanyId1.Value;
            ddlDesignation.SelectedValue = Convert.ToString(selectval[12]);
            ddlGender.SelectedValue = Convert.ToString(selectval[13]);

            String Script = "";
            Script += "<script language='javascript'>";

            // Hides the main menu blocks on the client by their generated element ids.
            Script += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            Script += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            Script += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            Script += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            Script += "</script>";
            Page.RegisterStartupScript("Script", Script);

            // The page switches to edit mode: Save and Back are shown, and View and the load
            // button are hidden.
            btnSave.Visible = true;
            btn_View.Visible = false;
            btnBack.Visible = true;
            IDTest1.Visible = false;
        }
    }
    /// <summary>
    /// To CLoase the Filter
    /// </summary>
    /// <param name="sender">
    /// Object:sender
    /// </param>
    /// <param name="e">
    /// EventArgs:e
    /// </param>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Closes the parent window's report modal without saving anything.
        string strScript = "<script language='javascript'>";
        strScript += "parent.$('#myModalReport').modal('hide');";

        strScript += "</script>";
        Page.RegisterStartupScript("close report window", strScript);
        
    }
    #endregion



   
}
