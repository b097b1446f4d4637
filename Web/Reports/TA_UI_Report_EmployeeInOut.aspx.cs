/*
 * Builds the filter form for an employee in/out (muster roll) report in summary or detailed form.
 * It turns the chosen filters into data, a popup viewer link, on-page grids, grid exports, an
 * Excel-readable HTML download, or a saved filter string. Page_Load localizes the form, checks
 * view rights and rebinds grids from ViewState; on first load it refills the filters from an email
 * schedule record or from the filter string kept in session. Every data path calls
 * GetAndSetFieldValues first, because it fills the shared fields that GetDataset and the viewer
 * URL read: dates, employee, Level, category, type, strEmpAutoId and day. Each path stops when the
 * inclusive day count exceeds 31. When a Source query value is present the page runs under the
 * popup master page, and btnSave_Click writes a comma-separated list of @Name=value pairs back
 * into the parent window instead of running the report.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;
using DevExpress.Web;
using System.Text;
using System.Web.UI.Adapters;

public partial class Reports_TA_UI_Report_EmployeeInOut : Base.BasePage,System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Supplies the rights lookup used in UserRights and the individual-user check that Page_Load
    /// caches.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Rights rows for function 105; UserRights fills it from ViewState or from checkRights and
    /// reads viewPrv from row 0.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Data source for the report tables, the email schedule filters and the export header row.
    /// </summary>
    GetReports rptEmp = new GetReports();
    /// <summary>
    /// Used only for getNodes, which turns the session parent level and level rights into the Level
    /// string.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    cls_Common objCommon = new cls_Common();
    /// <summary>
    /// Supplies the designation list bound in BindDesignation.
    /// </summary>
    EmployeeEventData objEmployee = new EmployeeEventData();
    HeaderInformation hdrTable = new HeaderInformation();
    ResourceManager rm;
    CultureInfo ci;
    /// <summary>
    /// Result of CheckIndividualUser, cached in ViewState. A value of 1 or more limits the report
    /// to the employee code held in session and hides the employee filters.
    /// </summary>
    int intIndividualUser = 0;
    /// <summary>
    /// strFromdate and strTodate hold the text box dates after DateConvertion with the session
    /// MDateFormat; Page_Load and the validators refill them.
    /// </summary>
    string strFromdate;
    string gstrDateFormat;
    string strTodate;
    int ColCount = 0;
    int EndCount = 0;
    int rowCountval = 0;
    /// <summary>
    /// reportName and sheetName are set by GetDataset and later give btn_Export_Click its download
    /// file name and worksheet name, so GetDataset must run first.
    /// </summary>
    string reportName = "";
    string sheetName = "";
    int rowIndex1 = 0;
    string empName = "";
    string empId = "";
    /// <summary>
    /// Organization node list from getNodes; it stays empty for individual users because
    /// GetAndSetFieldValues skips it for them.
    /// </summary>
    string Level = "";
    /// <summary>
    /// Holds the DataSet that lnkbtnGrid_Click binds and reads column captions from.
    /// </summary>
    DataSet dsEmp = new DataSet();

    string strScript = "";
    string strReportType = String.Empty;
    /// <summary>
    /// Session parentLevelId as text. GetDataset turns an empty value into "0" before
    /// Convert.ToInt16, which would otherwise throw on an empty string.
    /// </summary>
    string ParenetLevelid = String.Empty;
    /// <summary>
    /// Inclusive day count of the chosen range, set by GetAndSetFieldValues. It starts at 0 in each
    /// new page instance, and every data path returns when it exceeds 31.
    /// </summary>
    int day = 0;   
    /// <summary>
    /// Category and type ids parsed from the dropdowns in GetAndSetFieldValues.
    /// </summary>
    int employeeCategory;
    int employeeType;
     /// <summary>
     /// Swipe card text, trimmed and with single quotes doubled, as sent to the report queries and
     /// the viewer URL.
     /// </summary>
     String strSwipeCard = "";
     /// <summary>
     /// Raw SelectedValue of the month and year dropdowns, passed on in the viewer URL.
     /// </summary>
     string SelectedMonth = "";
     string SelectedYear = "";
    /// <summary>
    /// Converted from and to dates as strings, passed to the data layer and the URL; dtFromDate1,
    /// dtToDate1 and diff are parsed forms used only to count days.
    /// </summary>
    string strdtFromDate;
    string strdtToDate;
    DateTime dtFromDate1;
    DateTime dtToDate1;
    TimeSpan diff;
    /// <summary>
    /// Employee auto id for the report queries. It is "0" when session ReportsBasedOn is "False"
    /// and the session EmpAutoID otherwise. It stays empty when ReportsBasedOn is absent, and then
    /// GetDataset reads EmpAutoID from session itself.
    /// </summary>
    string strEmpAutoId = string.Empty;

    /// <summary>
    /// Runs on every request. It localizes text and client alerts, applies rights and rebinds
    /// grids. On first load it then restores filters and fills the dropdowns. Finally it settles
    /// the individual-user state and converts the dates into strFromdate and strTodate.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        
        // The base page load runs before anything here reads session or resources.
        base.Page_Load(sender,e);
        if (Page.IsPostBack == false)
        {
            // The page check and menu setup happen only on the first load, not on postbacks.
            CheckPages(0); // check pages
            objCommon.menu("Attendance Reports","105");
           
        }
        // The session's active language is used as the resource base name, looked up in the
        // App_GlobalResources assembly. ci is the thread's current culture; both rm and ci must
        // exist before LoadStrings runs.
        string s1 = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(s1, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
           
        // The site map control uses the provider named in session.
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        LoadStrings(ci);
        // Local script that hands localized alert texts to client-side validation functions; it is
        // separate from the strScript field.
        String strScript = "";
        strScript += "<script language='javascript'>";

        strScript += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
        strScript += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";

        strScript += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";

        strScript += "</script>";

        // Registered under the key SetAlertMessages, so a second registration with the same key in
        // one request is ignored.
        Page.RegisterStartupScript("SetAlertMessages", strScript);
        // Both grids take their stylesheet path from session.
        gvData.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        gvDataDetailed.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);

        // Rights are checked on every request; with no rights row, UserRights redirects before the
        // rest of this method runs.
        UserRights();
        // Grids are rebound from ViewState on each request so their data survives postbacks and
        // grid exports. clearControls sets these keys to null to stop that.
        if (ViewState["musterSummary"] != null)
        {
            gvData.DataSource = (DataSet)ViewState["musterSummary"];
            gvData.DataBind();
        }
        if (ViewState["musterDetailed"] != null) 
        {
            gvDataDetailed.DataSource = (DataSet)ViewState["musterDetailed"];
            gvDataDetailed.DataBind();
        }
       
        
        if (!IsPostBack)
        {
            if (Request.QueryString["Source"] != null)
            {
                // An Email source marks the scheduler popup. The date area and the view row are
                // hidden and the save row is shown, so the user saves filters instead of viewing
                // the report.
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    divdateTime.Visible = false;
                    trView.Visible = false;
                    trSave.Visible = true;
                    this.lnkbtnGrid.Visible = false;
                }
            }
            else
            {
                // In normal use the dates and the view row are shown, and a startup script hides
                // the client element with the Modifylevel id.
                strScript = "";
                divdateTime.Visible = true;
                trView.Visible = true;
                trSave.Visible = false;

               

                strScript = "";
                strScript += "<script language='javascript'>";
                strScript += "document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';";
                strScript += "</script>";
                
                Page.RegisterStartupScript("Script", strScript);
        
            }


           

            // With a ScheduleId the saved schedule filters are loaded. Table 0 row 0 carries the
            // field values and table 1 row 0 column 0 carries the report type.
            if (Request.QueryString["ScheduleId"] != null)
            {

                string  strfilter =hdnReportFilters.Value ;

                // Asks the client to run GethiddenValue once the page loads.
                string str = "<script language='javascript' type='text/javascript'>";
                str = str + "GethiddenValue();";
                str = str + " </script>";
                RegisterStartupScript("setScript", str);
                
                DataSet dtemailScheduler = new DataSet();

                dtemailScheduler = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                // Nothing is restored unless table 0 has at least one row.
                if (dtemailScheduler.Tables.Count > 0)
                {
                    if (dtemailScheduler.Tables[0].Rows.Count > 0)
                    {
                        txtEmployeeId.Text = Convert.ToString(dtemailScheduler.Tables[0].Rows[0]["EmployeeId"]);
                        txtEmployeeName.Text = Convert.ToString(dtemailScheduler.Tables[0].Rows[0]["EmployeeName"]);

                        ddlEmpCatagory.SelectedValue = Convert.ToString(dtemailScheduler.Tables[0].Rows[0]["EmployeeCategory"]);
                        ddlEmpType.SelectedValue = Convert.ToString(dtemailScheduler.Tables[0].Rows[0]["EmployeeType"]);
                        txtSwipeCard.Text = Convert.ToString(dtemailScheduler.Tables[0].Rows[0]["EmpSwipeCard"]);

                        ddlDesignation.SelectedValue = Convert.ToString(dtemailScheduler.Tables[0].Rows[0]["DesignationID"]);
                        ddlGender.SelectedValue = Convert.ToString(dtemailScheduler.Tables[0].Rows[0]["Gender"]);
                        // The schedule's parent id is kept in session under EMailParentId.
                        Session["EMailParentId"] = Convert.ToString(dtemailScheduler.Tables[0].Rows[0]["ParentID"]);

                        rbReportType.SelectedValue = Convert.ToString(dtemailScheduler.Tables[1].Rows[0][0]);

                        // Called directly so the report-by controls match the restored report
                        // type; it also clears any cached grid data.
                        rbReportType_SelectedIndexChanged(sender, e);

                       
                    }
                }
            }
            else if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
            {
               
                // The session filter string is the one btnSave_Click saved: comma-separated
                // @Name=value pairs, read here by position rather than by name.
                string strfilter = Convert.ToString(Session["hdnReportFilters"]);

                string[] arrString = new string[50];
                string[] arrStringvalues = new string[50];

                arrString = strfilter.Split(',');
               

                // Each pair is split on '=' and its value kept at the same position. A pair with
                // no '=' throws here, and more than 50 pairs overflow arrStringvalues.
                for (int val = 0; val < arrString.Length; val++)
                {
                    string[] arrStringvl = new string[5];
                    arrStringvl = arrString[val].Split('=');
                    arrStringvalues[val] = arrStringvl[1];

                }

                // Positions 2, 3, 5, 6, 10 and 11 match EmployeeId, EmployeeName,
                // employeeCategory, employeeType, ParentId and DesignationID in the saved string.
                // '~' is turned back into ',', so a saved @EmployeeId=E1~E2 fills the box with
                // E1,E2.
                txtEmployeeName.Text = Convert.ToString(arrStringvalues[3]).Replace("~", ",");
                txtEmployeeId.Text = Convert.ToString(arrStringvalues[2]).Replace("~",",");

                ddlEmpCatagory.SelectedValue = Convert.ToString(arrStringvalues[5]);
                ddlEmpType.SelectedValue = Convert.ToString(arrStringvalues[6]);

                ddlDesignation.SelectedValue = Convert.ToString(arrStringvalues[11]);
                ddlGender.SelectedValue = Convert.ToString(arrStringvalues[12]);
                Session["EMailParentId"] = Convert.ToInt16(arrStringvalues[10]);


                // The report type comes from its own session key rather than from the filter
                // string.
                rbReportType.SelectedValue=Convert.ToString(Session["ReportTypeID"]);

                rbReportType_SelectedIndexChanged(sender, e);

            }

            // Clears any session parent level on first load; getNodes, the saved filter,
            // GetDataset and the export header all read this key later.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }

            // The input date format is put in Hidden1 for the client-side date checks.
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // Default range runs from the first day of the current month to today, shown in
            // MDateFormat.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            /////// Added to the dropdowns.
            int nYear = Convert.ToInt32(System.DateTime.Now.Year);
            // The year list runs from the current year down to 20 years earlier, 21 entries with
            // the newest first; a localized Select item is then inserted at index 0.
            int startYear = Convert.ToInt32(System.DateTime.Now.Year) - 20;
            int intCounter;
            for (intCounter = nYear; intCounter >= startYear; intCounter--)
            {
                ListItem list = new ListItem();
                list.Value = Convert.ToString(intCounter);
                list.Text = Convert.ToString(intCounter);
                ddlYear.Items.Add(list);
            }

            ListItem listitem = new ListItem();

            listitem.Value = "Select";

            listitem.Text = rm.GetString("Select", ci);

            ddlYear.Items.Insert(0, listitem);

            /////// month getting binded in the dropdowns.
            ddlMonth.SelectedValue = Convert.ToString(System.DateTime.Today.Month);
            // The current month and year are preselected. The month value is the plain month
            // number, such as "7", so the month list values must match that form, with no leading
            // zero.
            ddlYear.SelectedValue = Convert.ToString(System.DateTime.Today.Year);


            // Dropdown data is fetched only on first load.
            BindingEmployeeCategoryandType();

            BindDesignation();
            BindReportBy();

            // Adds title tooltips to the designation items just before rendering.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
        }
        else
        {
            // On postbacks the popup and normal layouts are set again from the Source query value.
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

        // The individual-user check runs once per page and is then read from ViewState.
        if (ViewState["vs_intIndividualUser"] == null)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["vs_intIndividualUser"] = intIndividualUser;
        }
        else
        {
            intIndividualUser = (int)ViewState["vs_intIndividualUser"];
        }

        // Individual users get no employee filters and no swipe card field, and the detailed
        // attendance placeholder is emptied.
        if (intIndividualUser >= 1)
        {
            this.PlaceHolderDetailedAttendance.Controls.Clear();            
            this.divEmployeeDetails.Visible = false;
            this.lblEmpSwipe.Visible = false;
            this.txtSwipeCard.Visible = false;
        }

     
        // strFromdate and strTodate are refreshed from the text boxes on every request.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);
        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

        // Under the popup master page the content header is hidden.
        if (Convert.ToString(this.Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }

    }

    /// <summary>
    /// The master page can only be switched in PreInit. Any Source query value, not only Email,
    /// selects the popup master.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        if (Request.QueryString["Source"] != null)
        {
            this.Page.MasterPageFile="TA_Popup_Report_MasterPage.master";
        }
    }

    #region "METHODS"
    /// <summary>
    /// Binds designations with TitleName as text and TitleId as value, then adds tooltips. Rows are
    /// bound only when table 0 has some. LoadStrings has already indexed Items[0] of this list on
    /// first load, so the list needs an item from markup before binding.
    /// </summary>
    private void BindDesignation()
    {

        DataSet dsdesignation = new DataSet();

        dsdesignation = objEmployee.select_CommonDesignation();


        if (dsdesignation != null)
        {
            if (dsdesignation.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsdesignation;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();

            }
            dsdesignation.Dispose();
            BindTitle(ddlDesignation);
        }



    }
        
        
   
    /// <summary>
    /// Fills the category list (CategoryName/CategoryId) and the type list (TypeName/TypeId) from
    /// two separate queries called with an empty argument. Each list is bound only when its table
    /// has rows, and then gets tooltips.
    /// </summary>
    private void BindingEmployeeCategoryandType()
    {
        EmployeeEventData objEmpCategory = new EmployeeEventData();
        
        DataSet ds = new DataSet();
        ds=objEmpCategory.SelectCategoryDetailsEmployee("");
        if (ds != null) {
            if (ds.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = ds;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            ds.Dispose();

            BindTitle(ddlEmpCatagory);
        }
        DataSet ds2 = new DataSet();
        ds2 = objEmpCategory.SelectTypeDetailsEmployee("");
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
            BindTitle(ddlEmpType);
        }
    }
    /// <summary>
    /// Copies each item's text into a title attribute so long entries show in full as a tooltip.
    /// ListItem attributes are not kept in view state, so they must be added on the request that
    /// renders.
    /// </summary>
    private void BindTitle(DropDownList ddl)
    {
        foreach (ListItem item in ddl.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

    }
    /// <summary>
    /// Sets localized captions by fixed item index, so rbReportType needs two items, ddlGender
    /// three, and the category, type and designation lists at least one each before this runs. The
    /// nbsp prefix pads the button captions.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);

        lblReport.Text = rm.GetString("Mustor_roll",ci);

        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);
        lblEmpType.Text = rm.GetString("Master_Type", ci);

        btnSave.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Save", ci);
        btnBack.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Cancel", ci);

        lblEmpSwipe.Text = rm.GetString("TerminalDataType_Card_No", ci);
        lblTimePeriod.Text = rm.GetString("Reports_TimePeriod", ci);
        lblFrom.Text = rm.GetString("email_FromDate", ci);
        lblTo.Text = rm.GetString("email_ToDate", ci); 
        lblreportby.Text=rm.GetString("lblreportby",ci) ;

        lblReportType.Text = rm.GetString("EmployeeInOutReportType", ci);
        rbReportType.Items[0].Text = rm.GetString("EmployeeInOutSummary", ci);
        rbReportType.Items[1].Text = rm.GetString("EmployeeInOutDetails", ci);
        ddlEmpCatagory.Items[0].Text = rm.GetString("Select", ci);
        ddlEmpType.Items[0].Text = rm.GetString("Select", ci);
        lblDesignation.Text = rm.GetString("EmployeeMaster_Designation", ci);
        lblGender.Text = rm.GetString("EmployeeMaster_Gender", ci);
        ddlGender.Items[0].Text = rm.GetString("Caption_Both", ci);
        ddlGender.Items[1].Text = rm.GetString("rbtn_EmployeeMaster_Male", ci);
        ddlGender.Items[2].Text = rm.GetString("rbtn_EmployeeMaster_Female", ci);
        ddlDesignation.Items[0].Text = rm.GetString("ExportData_All", ci);

        lblDateFilter.Text = rm.GetString("lbl_DateFilter", ci);
        btn_Export.Text = "&nbsp;&nbsp;" + rm.GetString("btn_ExporttoExcel", ci);

        rbCustom.Text = rm.GetString("rb_Custom", ci);
        rbpreviousMonth.Text = rm.GetString("rb_PreviousMonth", ci);
        rbpreviousweek.Text = rm.GetString("rb_PreviousWeek", ci);
        rbThisMonth.Text = rm.GetString("rb_ThisMonth", ci);
        rbThisweek.Text = rm.GetString("rb_ThisWeek", ci);

    }
   
    /// <summary>
    /// Reads view rights for function 105 and the session user group, reusing the ViewState copy
    /// when present. A null or 1 viewPrv keeps the view button; any other value hides view and
    /// export. With no rights row the user is sent to the reports landing page.
    /// </summary>
    private void UserRights()
    {

        if (ViewState["vsUserRights"] != null)
        {
            ds_Checkuser = (DataSet)ViewState["vsUserRights"];
        }
        else
        {

            ds_Checkuser = objCheckUser.checkRights(105, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        }

        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            // The rights set is cached only when it has a row.
            ViewState["vsUserRights"] = ds_Checkuser;
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
            {
                //*'User has given full right for page and function, then nothing to disable.
                btn_View.Visible = true;
            }
            else
            {
                //'User has not given the rights for page(function)=> View, then do not allow them to go in that function and give warning message/disable function's control.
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
    
    /// <summary>
    /// Same tooltip step as BindTitle, run at PreRender so it also covers items changed after
    /// binding.
    /// </summary>
    private void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem item in ddlDesignation.Items)
        {
            item.Attributes.Add("title", item.Text);

        }
    }
    /// <summary>
    /// Reads the form into the shared fields that GetDataset and the viewer URL use. It checks the
    /// range first and returns early when the range is too long, leaving the later fields unset;
    /// that is why each caller tests day again.
    /// </summary>
    private void GetAndSetFieldValues()
    {
        // Quotes are doubled here, and the doubled form is what reaches both the queries and the
        // URL.
        strSwipeCard = Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''");
      
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strdtFromDate = txtFromDate.Text;
        strdtToDate = txtToDate.Text;
        strdtFromDate = objCommon.DateConvertion(gstrDateFormat, strdtFromDate);
        strdtToDate = objCommon.DateConvertion(gstrDateFormat, strdtToDate);


        // Days are counted only when both dates converted to non-empty text. Days truncates to
        // whole days and the +1 makes the count inclusive. For example, the 1st to the 31st gives
        // 30 + 1 = 31 and passes, while a 31-day span plus one more day gives 32 and is rejected.
        // With an empty date, day is 0 + 1 = 1.
        if (strdtFromDate != string.Empty && strdtToDate != string.Empty)
        {
            dtFromDate1 = Convert.ToDateTime(strdtFromDate).Date;
            dtToDate1 = DateTime.Parse(strdtToDate);
            diff = dtToDate1.Subtract(dtFromDate1);
            day = diff.Days;
        }
        day = day + 1;
        if (day > 31)
        {
            Message("Selected Date range should not exceed 31 Days");
            return;
        }

        // Individual users are pinned to their own employee code from session, with no name filter
        // and no Level.
        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            empId = Convert.ToString(Session["EmployeeCodeId"]);
            
        }
        else
        {
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text).Trim();
            // Level comes from the session parent level and level rights; Convert.ToInt16 of a
            // missing session value gives 0.
            Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]),Convert.ToString(Session["LevelRights"]));
        }

        // Both dropdowns must hold numeric values; the chosen id, including 0, is copied as it is.
        if (Convert.ToInt32(ddlEmpCatagory.SelectedValue) != 0)
        {
            employeeCategory = Convert.ToInt32(ddlEmpCatagory.SelectedValue);
        }
        else
        {
            employeeCategory = 0;
        }

        if (Convert.ToInt32(ddlEmpType.SelectedValue) != 0)
        {
            employeeType = Convert.ToInt32(ddlEmpType.SelectedValue);
        }
        else
        {
            employeeType = 0;
        }

        SelectedMonth = ddlMonth.SelectedValue;
        SelectedYear = ddlYear.SelectedValue;

        // Copied as text; GetDataset substitutes "0" when it is empty.
        ParenetLevelid = Convert.ToString(Session["parentLevelId"]);

        // When ReportsBasedOn is missing, strEmpAutoId keeps its empty default.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
                strEmpAutoId = "0";
            else
                strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
        }
    }
    /// <summary>
    /// Runs the report query only to confirm there is data. It then writes a script that opens the
    /// report viewer in a new window with every filter in the query string.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {

        try
        {

            // Nothing runs unless every validator on the page passed.
            if (Page.IsValid)
            {
                GetAndSetFieldValues();

                if (day > 31)
                {
                    return;
                }
                // GetDataset also stores the result in ViewState and session, so the grids are
                // rebound with it on the next request.
                DataSet dsData = new DataSet();

                dsData = GetDataset();

                // A missing table named Table, or one with no rows, ends with the no-record
                // message.
                if (dsData.Tables["Table"] == null || dsData.Tables["Table"].Rows.Count == 0)
                {
                    Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                strScript = "";
                // The script is sent with Response.Write, so it reaches the browser ahead of the
                // page's own markup.
                strScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                strScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";

                strScript += "<script language='javascript'>";
                // The summary passes the Level list and the month value. The detailed branch
                // passes the fixed text LevelEmployeeInOut as Level and the month's display text,
                // and also sets session strReportType.
                if (rbReportType.SelectedValue == "0")
                {
                    strReportType = "Summary";

                    strScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=EmployeeInOut&dtFrom=" + HttpUtility.UrlEncode(strdtFromDate) + "&dtTo=" + HttpUtility.UrlEncode(strdtToDate) + "&dtMonth=" + HttpUtility.UrlEncode(SelectedMonth) + "&dtYear=" + HttpUtility.UrlEncode(SelectedYear) + "&empid=" + HttpUtility.UrlEncode(empId) + "&EmpName=" + HttpUtility.UrlEncode(empName) + "&ReportType=" + strReportType + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + employeeCategory + "&EmpType=" + employeeType + "&ParentLevelId=" + HttpUtility.UrlEncode(ParenetLevelid) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + HttpUtility.UrlEncode(strSwipeCard) + "&mon=" + HttpUtility.UrlEncode(ddlMonth.SelectedValue) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";


                    strScript += "</script>";
                }
                else if (rbReportType.SelectedValue == "1")
                {
                    // Report-by values map 1 to First and 2 to Second; anything else, including 0,
                    // maps to Both. btnSave_Click uses the same mapping.
                    switch (ddlReportBy.SelectedValue)
                    {
                        case "1":
                            Session["strReportType"] = "First";
                            break;
                        case "2":
                            Session["strReportType"] = "Second";
                            break;
                        default:
                            Session["strReportType"] = "Both";
                            break;
                    }
                    strReportType = "Details";

                    strScript += "window.open('TA_UI_Report_ReportViewer.aspx?ReportName=EmployeeInOut&dtFrom=" + HttpUtility.UrlEncode(strdtFromDate) + "&dtTo=" + HttpUtility.UrlEncode(strdtToDate) + "&dtMonth=" + HttpUtility.UrlEncode(SelectedMonth) + "&dtYear=" + HttpUtility.UrlEncode(SelectedYear) + "&empid=" + HttpUtility.UrlEncode(empId) + "&EmpName=" + HttpUtility.UrlEncode(empName) + "&ReportType=" + strReportType + "&Level=LevelEmployeeInOut&EmpCategory=" + employeeCategory + "&EmpType=" + employeeType + "&ParentLevelId=" + HttpUtility.UrlEncode(ParenetLevelid) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=" + HttpUtility.UrlEncode(strSwipeCard) + "&mon=" + HttpUtility.UrlEncode(ddlMonth.SelectedItem.Text) + "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                    strScript += "</script>";
                    
                }

                Response.Write(strScript);
            }
        }
        catch (Exception ex)
        {
            // The full exception text is shown in the message.
            Message(ex.ToString());   

        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {

                String strEMp_Name = string.Empty;
                string strEmpId = string.Empty;

                String strLevelrights="";

                   
                // Individual users save only their session employee code; name and level stay
                // empty.
                if (intIndividualUser >= 1)
                {

                    strEmpId = Convert.ToString(Session["EmployeeCodeId"]);
                    
                }
                else
                {
                     strEmpId = Convert.ToString(txtEmployeeId.Text.Trim());

                    strEMp_Name = txtEmployeeName.Text.Replace("'", "''");
                    strLevelrights = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]),Convert.ToString(Session["LevelRights"]));

                    // Commas inside level, name or id become '~' because the whole string is split
                    // on commas when read back; Page_Load turns '~' back into ','.
                    if (strLevelrights.Contains(","))
                    {
                        strLevelrights=strLevelrights.Replace(",", "~");
                    }

                    if (strEMp_Name.Contains(","))
                    {
                        strEMp_Name = strEMp_Name.Replace(",", "~");
                    }
                    if (strEmpId.Contains(","))
                    {
                        strEmpId = strEmpId.Replace(",", "~");
                    }
                    
                }

               

                // Dates are saved as the literal tokens Duration_From and Duration_To, not the
                // text box dates, and EmpAutoId is always 0. Both layouts share their first twelve
                // pairs, FromDate1 through DesignationID. The summary then adds EmpAutoId and
                // Gender; the detailed layout adds Gender, EmpAutoId and Type, so positions from
                // 12 on differ.
                StringBuilder sbfilter = new StringBuilder();
                if (rbReportType.SelectedValue == "0")
                {
                    // A summary string begins @FromDate1= Duration_From ,@ToDate1= Duration_To
                    // ,@EmployeeId=E1~E2, and the spaces around the tokens are kept in the stored
                    // values.
                    sbfilter.Append("@FromDate1= Duration_From ,");
                    sbfilter.Append("@ToDate1= Duration_To ,");
                    sbfilter.Append("@EmployeeId=" + strEmpId + ",");
                    sbfilter.Append("@EmployeeName=" + strEMp_Name + ",");
                    sbfilter.Append("@LevelID=" + strLevelrights + ",");
                    sbfilter.Append("@employeeCategory=" + ddlEmpCatagory.SelectedValue.ToString() + ",");
                    sbfilter.Append("@employeeType=" + ddlEmpType.SelectedValue.ToString() + ",");
                    sbfilter.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    sbfilter.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    sbfilter.Append("@EmpSwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                    sbfilter.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    sbfilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                    sbfilter.Append("@EmpAutoId=0,");
                    sbfilter.Append("@Gender=" + ddlGender.SelectedValue);


                    Session["ReportTypeID"] = rbReportType.SelectedValue;
                }
                else if (rbReportType.SelectedValue == "1")
                {
                    // The report-by choice is saved as the Type pair at the end of the detailed
                    // string.
                    if (ddlReportBy.SelectedValue == "1")
                        Session["strReportType"] = "First";
                    else if (ddlReportBy.SelectedValue == "2")
                        Session["strReportType"] = "Second";
                    else
                        Session["strReportType"] = "Both";

                    sbfilter.Append("@FromDate1= Duration_From ,");
                    sbfilter.Append("@ToDate1= Duration_To ,");
                    sbfilter.Append("@EmployeeId=" + strEmpId + ",");
                    sbfilter.Append("@EmployeeName=" + strEMp_Name + ",");
                    sbfilter.Append("@LevelID=" + strLevelrights + ",");
                    sbfilter.Append("@employeeCategory=" + ddlEmpCatagory.SelectedValue.ToString() + ",");
                    sbfilter.Append("@employeeType=" + ddlEmpType.SelectedValue.ToString() + ",");
                    sbfilter.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                    sbfilter.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                    sbfilter.Append("@EmpSwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                    sbfilter.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                    sbfilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                    sbfilter.Append("@Gender=" + ddlGender.SelectedValue + ",");
                    sbfilter.Append("@EmpAutoId=0,");
                    sbfilter.Append("@Type=" + Convert.ToString(Session["strReportType"]));
                    
                    

                    Session["ReportTypeID"] = rbReportType.SelectedValue;

                   


                }
                // The StringBuilder itself is stored in session; Convert.ToString in Page_Load
                // turns it back into text.
                Session["hdnReportFilters"] = string.Empty;
                Session["hdnReportFilters"] = sbfilter;

                // JavaScriptStringEncode keeps quotes in the filter from breaking the script.
                // After filling the fields, the script hides the parent modal.
                String strScript = "<script language=\"javascript\">";
                strScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(sbfilter.ToString()) + "'; window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]) + "';window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnReportType').value='" + HttpUtility.JavaScriptStringEncode(rbReportType.SelectedValue) + "'}";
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
    /// Refills the form from the hidden filter field and puts the page into save mode by hiding the
    /// menu and the view row on the client. It reads its own positions: 2 id, 4 name, 6 category, 7
    /// type, 10 swipe card, 12 designation and 13 gender.
    /// </summary>
    protected void IDTest1_Click(object senser, EventArgs e)
    {
      

        if (hdnReportFilters.Value != "")
        {

            string strfilter = hdnReportFilters.Value;

            string[] arrString = new string[50];
            string[] arrStringvalues = new string[50];

            arrString = strfilter.Split(',');


            for (int val = 0; val < arrString.Length; val++)
            {
                string[] arrStringvl = new string[5];
                arrStringvl = arrString[val].Split('=');
                arrStringvalues[val] = arrStringvl[1];

            }

            txtEmployeeId.Text = Convert.ToString(arrStringvalues[2]);
            // Doubled quotes are collapsed back to one and '%' is turned into spaces.
            txtEmployeeName.Text = Convert.ToString(arrStringvalues[4]).Trim().Replace("''", "'");
            txtEmployeeName.Text = txtEmployeeName.Text.Replace("%", " ");
            ddlEmpCatagory.SelectedValue = Convert.ToString(arrStringvalues[6]);
            ddlEmpType.SelectedValue = Convert.ToString(arrStringvalues[7]);
            txtSwipeCard.Text = Convert.ToString(arrStringvalues[10]);

            // The organization level control is hidden, and the company id from hdnCompanyId1 is
            // kept in session under parentLevelId_modify.
            ucOrganizationLevel.Visible = false;
            Session["parentLevelId_modify"] = hdnCompanyId1.Value;
            ddlDesignation.SelectedValue = Convert.ToString(arrStringvalues[12]);
            ddlGender.SelectedValue = Convert.ToString(arrStringvalues[13]);


            String Script = "";

           

            Script = "";
            Script += "<script language='javascript'>";
            Script += "document.getElementById('ctl00_TA_uc_MainMenu1_divMenu').style.display = 'none';";
            Script += "document.getElementById('ctl00_TA_uc_MainMenu1_Div1').style.display = 'none';";
            Script += "document.getElementById('ctl00_TA_uc_MainMenu1_Div2').style.display = 'none';";
            Script += "document.getElementById('ctl00_TA_uc_MainMenu1_Div3').style.display = 'none';";
            Script += "document.getElementById('trView').style.display = 'none';";
            Script += "document.getElementById('trSave').style.display = 'block';";
            Script += "</script>";
            Page.RegisterStartupScript("Script", Script);
        }

    }
    /// <summary>
    /// Closes the parent window's report modal through a startup script.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        {

            strScript = "";
            strScript += "<script language='javascript'>";
            strScript += "parent.$('#myModalReport').modal('hide');";
            strScript += "</script>";
            Page.RegisterStartupScript("close report window", strScript);
        }
    }

    /// <summary>
    /// Runs the summary or detailed query with the shared fields set by GetAndSetFieldValues. It
    /// sets sheetName and reportName for the Excel export and caches the result in ViewState, for
    /// rebinding in Page_Load, and in session Ses_MusterRollData. A report type other than 0 or 1
    /// returns an empty DataSet.
    /// </summary>
    private  DataSet GetDataset()
    {
        DataSet ds = new DataSet();
        if (ParenetLevelid == "")
        {
            ParenetLevelid = "0";
        }

        if (rbReportType.SelectedValue == "0")
        {
            strReportType = "Summary";

            sheetName = "Muster Roll Summary";
            reportName = "MusterRollSummary";

            // The last argument is strEmpAutoId when set, else the session EmpAutoID;
            // Convert.ToInt32 of a missing session value gives 0.
            ds = rptEmp.SelectInOutEmployeeSummary(
             empId, empName, Level, Convert.ToString(employeeCategory),
            Convert.ToString(employeeType), Convert.ToString(Session["UserGroupName"]),
            Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParenetLevelid),
            strdtFromDate, strdtToDate, Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue),Convert.ToInt32(strEmpAutoId == string.Empty ? Session["EmpAutoID"] : strEmpAutoId));

            
            ViewState["musterSummary"] = ds;
        }
        else if (rbReportType.SelectedValue == "1")
        {
            strReportType = "Details";
            sheetName = "Muster Roll Detailed";
            reportName = "MusterRollDetailed";

            // The detailed query takes the same arguments, in the same order, as the summary one.
            ds = rptEmp.SelectInOutEmployeeNew(
            empId, empName, Level, Convert.ToString(employeeCategory),
            Convert.ToString(employeeType), Convert.ToString(Session["UserGroupName"]),
            Convert.ToString(Session["GradeLevel"]), strSwipeCard, Convert.ToInt16(ParenetLevelid),
            strdtFromDate, strdtToDate, Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue),Convert.ToInt32(strEmpAutoId == string.Empty ? Session["EmpAutoID"] : strEmpAutoId));
            ViewState["musterDetailed"] = ds;
        }
        Session["Ses_MusterRollData"] = ds;
        return ds;
    }
    /// <summary>
    /// Writes an HTML table with Excel styling and worksheet XML straight to the response as an
    /// .xls attachment. Table 0 holds the employee rows and table 1 supplies the day captions.
    /// Response.End then stops the page from adding its own markup.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        int j = 1;

        if (Page.IsValid)
        {
            GetAndSetFieldValues();

            if (day > 31)
            {
                return;
            }
            DataSet ds = new DataSet();

            ds = GetDataset();

            if (ds.Tables["Table"] == null || ds.Tables["Table"].Rows.Count == 0)
            {
                Message(rm.GetString("Alert_Thereisnorecord", ci));
                return;
            }
            string html = "";

            // The x namespace and the conditional mso block let Excel read the HTML as a worksheet
            // named sheetName. xl67, xl68 and xl69 style the header cells from GenerateHeaders,
            // and xl80 styles the total rows.
            html = "<HTML xmlns:x='urn:schemas-microsoft-com:office:excel'>";
            html = html + "<HEAD><meta charset='utf-8'><style type=\"text/css\">  <!--table";
            html = html + "  @page {mso-header-data:'&CMultiplication Table\\000ADate\\: &D\\000APage &P';mso-page-orientation:landscape;}";
            html = html + "br{mso-data-placement:same-cell;}";

            html = html + ".xl67{mso-style-parent:style0;text-align:center;white-space:normal;mso-pattern:auto none;background:#9BC2E6;color:#F2F2F2;font-size:10.0pt;font-weight:700;font-family:Arial Unicode MS;mso-font-charset:134;border:.5pt solid windowtext;}";
            html = html + ".xl68{mso-style-parent:style0;text-align:left;white-space:normal;mso-pattern:auto none;background:#9BC2E6;color:#F2F2F2;font-size:10.0pt;font-weight:700;font-family:Arial Unicode MS;mso-font-charset:134;border:.5pt solid windowtext;}";
            html = html + ".xl69{mso-style-parent:style0;text-align:center;white-space:normal;mso-pattern:auto none;background:#9BC2E6;color:#F2F2F2;font-size:10.0pt;font-weight:700;font-family:Arial Unicode MS;mso-font-charset:134;border:.5pt solid windowtext;}";
            html = html + ".xl72{ mso - style - parent:style0; text - align:center; white - space:normal; mso - font - charset:134; border: .5pt solid windowtext; }";
            html = html + ".xl80{ mso - style - parent:style0; text - align:center; white - space:normal; mso - pattern:auto none; background:#AEAAAA;color:#F2F2F2;font-size:10.0pt;font-weight:700;font-family:Arial;mso-font-charset:134;border:.5pt solid windowtext;}";
            html = html + "--></style>";

            html = html + "<!--[if gte mso 9]><xml><x:ExcelWorkbook><x:ExcelWorksheets><x:ExcelWorksheet>";
            html = html + "<x:Name>" + sheetName + "</x:Name><x:WorksheetOptions><x:Print><x:ValidPrinterInfo/>";
            html = html + "</x:Print></x:WorksheetOptions></x:ExcelWorksheet></x:ExcelWorksheets></x:ExcelWorkbook>";
            html = html + "</xml><![endif]--></HEAD><body><table>";

            // dt1 is the same object as table 0, so the column removals below change dt1 too.
            ds.Tables[0].TableName = "Sheet 1";
            DataTable dt1 = ds.Tables[0];
            DataTable dt2 = ds.Tables[1];
            dt1.TableName = "Sheet 1";
            String strFilename = "attachment; filename=" + reportName + ".xls";

            // Anything buffered so far is cleared before the attachment headers are set.
            Response.ClearContent();
            Response.AddHeader("content-disposition", strFilename);
            Response.ContentType = "application/vnd.ms-excel";
            Response.Write(html);
            DataTable dt = new DataTable();
            // A company header row, taken from the first cell of getHeader's first row, is written
            // only when a parent level is set in session.
            if (Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                 dt = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                if (dt.Rows.Count > 0)
                {
                    Response.Write("<tr>");
                    Response.Write("<td  class='header' height='20' width='3470.53' colspan='40' style='height:15.00pt;width:2602.90pt;border-right:none;border-bottom:none;' x:str>" + Convert.ToString(dt.Rows[0][0]) + "</td>");
                    Response.Write("</tr>"); //write once at top of the sheet
                }

            }

            // The title row shows the sheet name and the dates as typed, not the converted ones.
            Response.Write("<tr>");
            Response.Write("<td  class='header' height='20' width='3470.53' colspan='40' style='text-align:center;height:15.00pt;width:2602.90pt;border-right:none;border-bottom:none;' x:str>" + sheetName + " " + Convert.ToString(txtFromDate.Text) + " To " + Convert.ToString(txtToDate.Text) + "</td>");
            Response.Write("</tr>");
            Response.Write("<tr>");
            
            int increment = 1;
            if (rbReportType.SelectedValue == "0")
            {

                // In the summary, these columns are removed when present so the fixed column
                // positions used below line up.
                if (ds.Tables[0].Columns.Contains("FatherName"))
                {
                    ds.Tables[0].Columns.Remove("FatherName");
                }
                if (ds.Tables[0].Columns.Contains("Present"))
                {
                    ds.Tables[0].Columns.Remove("Present");
                }
                
                if (ds.Tables[0].Columns.Contains("Absent"))
                {
                    ds.Tables[0].Columns.Remove("Absent");
                }
                if (ds.Tables[0].Columns.Contains("Leave"))
                {
                    ds.Tables[0].Columns.Remove("Leave");
                }
                if (ds.Tables[0].Columns.Contains("Holiday"))
                {
                    ds.Tables[0].Columns.Remove("Holiday");
                }
               
                if (ds.Tables[0].Columns.Contains("TotalOT"))
                {
                    ds.Tables[0].Columns.Remove("TotalOT");
                }
                if (ds.Tables[0].Columns.Contains("DesignationID"))
                {
                    ds.Tables[0].Columns.Remove("DesignationID");
                }
                if (ds.Tables[0].Columns.Contains("Grade_Level"))
                {
                    ds.Tables[0].Columns.Remove("Grade_Level");
                }
                if (ds.Tables[0].Columns.Contains("OrderBy"))
                {
                    ds.Tables[0].Columns.Remove("OrderBy");
                }

                // Headers are written up to the first column whose name contains A_Day or AFDay;
                // columns from there on get no header cell.
                foreach (DataColumn dc in dt1.Columns)
                {

                    if (dc.ColumnName.Contains("A_Day") || dc.ColumnName.Contains("AFDay"))
                    {
                        break;
                    }
                    increment = GenerateHeaders(dt2, increment, dc);
                }




                Response.Write("</tr><tr>");
                foreach (DataRow row in dt1.Rows)
                {
                    // Each employee spans two table rows: columns 0 to 42 on the first, 43 to 73
                    // on the second, and the loop stops at 74. Columns 0–3 and 35–42 use rowspan
                    // 2, so the first row has 4 + 31 + 8 = 43 cells. The 31 cells of columns 43–73
                    // then sit under day columns 4–34.
                    for (int dcol = 0; dcol < dt1.Columns.Count; dcol++)
                    {
                        if (dcol == 43)
                        {
                            Response.Write("</tr><tr>");
                        }
                        else if (dcol == 74)
                        {
                            break;
                        }
                        
                        switch (dcol)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:

                                Response.Write("<td rowspan='2' style='width:120px;border:1px solid black;'>" + row[dcol].ToString() + "</td>");
                                break;

                            case 35:
                            case 36:
                            case 37:
                            case 38:
                            case 39:
                            case 40:
                            case 41:
                            case 42:
                                Response.Write("<td rowspan='2' style='border:1px solid black;'>" + row[dcol].ToString() + "</td>");
                                break;

                            default:
                                // A '#' in a value is shown as a space.
                                Response.Write("<td style='width:5px;border:1px solid black;'>" + row[dcol].ToString().Replace("#"," ") + "</td>");
                                break;
                        }

                        
                    }
                    Response.Write("</tr>");
                }
                if (rbReportType.SelectedValue == "100")
                {
                    SubTotalRowCreation(dt2);
                }
                Response.Write("</BODY></HTML>");
                // Response.End ends the request here, so none of the page's own markup follows the
                // table.
                Response.End();



            }
            else
            {

                // In the detailed report, j counts day columns from 1 and GenerateHeaders raises
                // it once per day caption. After 31 day headers it reaches 32 and the header loop
                // stops. If table 1 has no rows, j stays 1 and every column gets a header.
                foreach (DataColumn dc in dt1.Columns)
                {

                    if (j == 32)
                    {
                        break;
                    }
                    j = GenerateHeaders(dt2, j, dc);
                }




                Response.Write("</tr><tr>");
                foreach (DataRow row in dt1.Rows)
                {
                    // One table row per employee, columns 0 to 34.
                    for (int dcol = 0; dcol < dt1.Columns.Count; dcol++)
                    {
                        if (dcol == 35)
                        {
                            break;
                        }
                        switch (dcol)
                        {
                            case 1:
                            case 2:
                            case 3:

                                // Columns 1 to 3 are written without the '#' replacement.
                                Response.Write("<td>" + row[dcol].ToString() + "</td>");
                                break;

                            default:
                                Response.Write("<td>" + row[dcol].ToString().Replace("#", " ") + "</td>");
                                break;

                        }

                        
                    }
                    Response.Write("</tr>");
                }
                if (rbReportType.SelectedValue == "100")
                {
                    SubTotalRowCreation(dt2);
                }
                Response.Write("</BODY></HTML>");
                Response.End();


            }           
              
            
        }
    }
    /// <summary>
    /// Builds three total rows (present, absent, leave) from row 0 of the given table. Each non-id
    /// column adds one value to each row: parts 1, 2 and 3 of the '#'-separated text in Day1, Day2
    /// and so on. The first column writes the labels and a marker after its value; later columns
    /// insert their cell before the marker, keeping column order. The markers are removed at the
    /// end. With Day1 'a#5#2#1' and Day2 'b#6#1#0', the present row gets 5 then 6.
    /// </summary>
    private void SubTotalRowCreation(DataTable dt1)
    {
        int dt1Coulmnincrement = 1;
        string SubTotalRow = string.Empty;
        string[] subDt;

        
        foreach (DataColumn dc in dt1.Columns)
        {
            if (dc.ColumnName != "id")
            {
                // The table needs columns Day1 to DayN for its N non-id columns, and each value
                // needs at least four '#' parts; otherwise this lookup or the split index throws.
                string strTempVal = Convert.ToString(dt1.Rows[0]["Day" + dt1Coulmnincrement]);
                subDt = strTempVal.Split('#');
                if (dt1Coulmnincrement == 1)
                {
                    SubTotalRow += "<tr>";
                    SubTotalRow += "<td class='xl80' colspan='4' style='text-align:right;height:15.00pt;border-right:.5pt solid windowtext;border-bottom:.5pt solid windowtext;' x:str>Total Present</td>";
                    SubTotalRow += "<td class='xl80' x:num>" + subDt[1] + "</td>cell1";
                    SubTotalRow += "</tr>";
                    SubTotalRow += "<tr>";
                    SubTotalRow += "<td class='xl80'  colspan='4' style='text-align:right;height:15.00pt;border-right:.5pt solid windowtext;border-bottom:.5pt solid windowtext;' x:str>Total Absent</td>";
                    SubTotalRow += "<td class='xl80' x:num>" + subDt[2] + "</td>cell2";
                    SubTotalRow += "</tr>";
                    SubTotalRow += "<tr>";
                    SubTotalRow += "<td class='xl80'  colspan='4' style='text-align:right;height:15.00pt;border-right:.5pt solid windowtext;border-bottom:.5pt solid windowtext;' x:str>Total Leave</td>";
                    SubTotalRow += "<td class='xl80' x:num>" + subDt[3] + "</td>cell3";
                    SubTotalRow += "</tr>";
                }
                else
                {
                    if (SubTotalRow.Contains("cell1"))
                    {
                        SubTotalRow = SubTotalRow.Replace("cell1", "<td class='xl80'>" + subDt[1] + "</td>" + "cell1");
                    }
                    if (SubTotalRow.Contains("cell2"))
                    {
                        SubTotalRow = SubTotalRow.Replace("cell2", "<td class='xl80'>" + subDt[2] + "</td>" + "cell2");
                    }
                    if (SubTotalRow.Contains("cell3"))
                    {
                        SubTotalRow = SubTotalRow.Replace("cell3", "<td class='xl80'>" + subDt[3] + "</td>" + "cell3");
                    }
                }

                dt1Coulmnincrement++;
            }

        }
        Response.Write(SubTotalRow.Replace("cell1", "").Replace("cell2", "").Replace("cell3", ""));
    }
    /// <summary>
    /// Writes one header cell for column dc and returns the day counter for the next call. Known
    /// column names get fixed English captions. Other columns take the text before the first '#' in
    /// table 1's row 0, column Day{increment}, and advance the counter while it is 31 or less. With
    /// increment 3 and Day3 'X#...', it writes X and returns 4. Past 31, or with no rows, the
    /// column's own name is written.
    /// </summary>
    private int GenerateHeaders(DataTable dt1, int increment, DataColumn dc)
    {
        string[] dtHeader;
        switch (dc.ColumnName)
        {
            case "SlNo":
                Response.Write("<td class='xl67' > Sl.No.</td>");
                break;
            case "Name":
                Response.Write("<td class='xl68' > Employee Name</td>");
                break;
            case "Employee_Code_Id":
                Response.Write("<td class='xl67' > Employee ID</td>");
                break;
            case "Designation":
                Response.Write("<td class='xl67' > Designation</td>");
                break;
            case "CLAvailed":
                Response.Write("<td class='xl67' > CLAvailed</td>");
                break;

            default:
                if (dt1.Rows.Count > 0 && increment <= 31)
                {

                    string strTempVal = Convert.ToString(dt1.Rows[0]["Day" + increment]);
                    dtHeader = strTempVal.Split('#');
                    Response.Write("<td class='xl69' >" + dtHeader[0] + "</td>");
                    increment++;
                }
                else
                    Response.Write("<td class='xl69' >" + dc.ColumnName + "</td>");

                break;

        }
        return increment;
    }
    /// <summary>
    /// Server check that the To date is not before the From date. Days of To minus From must be 0
    /// or more, so equal dates pass, while a To date one day earlier gives -1 and fails with a
    /// message. Any exception, such as an unparseable date, leaves e.IsValid as it was passed in.
    /// </summary>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);


            DateTime strToDate = DateTime.Parse(strTodate);
            DateTime strFromDate = DateTime.Parse(strFromdate);
            TimeSpan diffValue = strToDate.Subtract(strFromDate);
            int dateDiff = diffValue.Days;
            if (dateDiff >= 0)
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
    /// Passes when the To date is today or earlier; today is taken at midnight through a MM/dd/yyyy
    /// text round trip. A To date one day ahead gives 1 and fails with a message; exceptions leave
    /// e.IsValid unchanged.
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime startDate = Convert.ToDateTime(DateTime.Today.Date.ToString("MM/dd/yyyy"));
            DateTime EndDate = DateTime.Parse(strTodate);
            TimeSpan diffValue = EndDate.Subtract(startDate);
            int dateDiff = diffValue.Days;
            if (dateDiff <= 0)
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
    /// Same test as ValidateToDate, applied to the From date with its own message.
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime startDate = Convert.ToDateTime(DateTime.Today.Date.ToString("MM/dd/yyyy"));
            DateTime EndDate = DateTime.Parse(strFromdate);
            TimeSpan diffValue = EndDate.Subtract(startDate);
            int dateDiff = diffValue.Days;
            if (dateDiff <= 0)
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
    /// Summary hides the report-by choice, resets it to its first item (Both, value 0) and clears
    /// session strReportType; detailed shows it. Either way clearControls drops the cached grid
    /// data, so grids from the other report type are not rebound.
    /// </summary>
    protected void rbReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbReportType.SelectedValue == "0")
        {
            lblreportby.Visible = false;
            ddlReportBy.SelectedIndex = 0;
            ddlReportBy.Visible = false;
            Session["strReportType"]=string.Empty;

        }
        else if (rbReportType.SelectedValue == "1")
        {            
            lblreportby.Visible = true;
            ddlReportBy.Visible = true;
        }
        clearControls();
    }
    /// <summary>
    /// Values 0, 1 and 2 are the ones btn_View_Click and btnSave_Click map to Both, First and
    /// Second; only the captions are localized.
    /// </summary>
    private void BindReportBy()
    {
        try
        {
            ddlReportBy.Items.Clear();
            ddlReportBy.Items.Add(new ListItem(rm.GetString("Caption_Both", ci), "0"));
            ddlReportBy.Items.Add(new ListItem(rm.GetString("First15Days", ci), "1"));
            ddlReportBy.Items.Add(new ListItem(rm.GetString("Next15Days", ci), "2"));
         }
        catch (Exception)
        {

            throw;
        }

    }

    /// <summary>
    /// Nulling the ViewState keys stops Page_Load from rebinding the grids on later requests. The
    /// grids and their export and clear links are hidden until lnkbtnGrid_Click shows them again.
    /// </summary>
    private void clearControls() 
    {
        ViewState["musterSummary"] = null;
        ViewState["musterDetailed"] = null;
        gvData.DataSource = null;
        gvData.DataBind();
        gvData.Visible = false;
        gvDataDetailed.DataSource = null;
        gvDataDetailed.DataBind();
        gvDataDetailed.Visible = false;

        lnbtnClear.Visible = false;

        lnkbtnpdf.Visible = false;
        lnktbnexcel.Visible = false;
        btnCustWindow.Visible = false;
    }
    /// <summary>
    /// Shows the report on the page: clears old data, reads the form, runs GetDataset and binds the
    /// grid for the chosen type. Unlike the view and Excel paths, it shows no message for an empty
    /// result.
    /// </summary>
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        clearControls();
        GetAndSetFieldValues();
        if (day > 31)
        {
            return;
        }
        dsEmp = GetDataset();
        {
            lnktbnexcel.Visible = true;
            btnCustWindow.Visible = true;
            lnkbtnpdf.Visible = true;
            lnbtnClear.Visible = true;
            if (rbReportType.SelectedValue == "0")
            {
                gvData.SettingsText.Title = "Muster Roll Summary Report - " + txtFromDate.Text + " To " + txtToDate.Text;
                gvData.Visible = true;
                gvData.DataSource = dsEmp;
                gvData.DataBind();
            }
            else
            {

                gvDataDetailed.SettingsText.Title = "Muster Roll Detailed Report - " + txtFromDate.Text + " To " + txtToDate.Text;
                gvDataDetailed.Visible = true;
                gvDataDetailed.DataSource = dsEmp;
                gvDataDetailed.DataBind();
                
            }

            // Grid columns 2 to 32 take their captions from table 1 row 0, columns 1 to 31, one
            // position apart: table column 1 titles grid column 2 and table column 31 titles grid
            // column 32.
            if (rbReportType.SelectedValue == "0")
            {
                if (dsEmp != null && dsEmp.Tables.Count > 0 && dsEmp.Tables[1].Rows.Count > 0)
                {
                    gvData.Columns[2].Caption = dsEmp.Tables[1].Rows[0][1].ToString();
                    gvData.Columns[3].Caption = dsEmp.Tables[1].Rows[0][2].ToString();
                     gvData.Columns[4].Caption = dsEmp.Tables[1].Rows[0][3].ToString();
                     gvData.Columns[5].Caption = dsEmp.Tables[1].Rows[0][4].ToString();
                    gvData.Columns[6].Caption = dsEmp.Tables[1].Rows[0][5].ToString();
                    gvData.Columns[7].Caption = dsEmp.Tables[1].Rows[0][6].ToString();
                     gvData.Columns[8].Caption = dsEmp.Tables[1].Rows[0][7].ToString();
                    gvData.Columns[9].Caption = dsEmp.Tables[1].Rows[0][8].ToString();
                    gvData.Columns[10].Caption = dsEmp.Tables[1].Rows[0][9].ToString();
                     gvData.Columns[11].Caption = dsEmp.Tables[1].Rows[0][10].ToString();
                    gvData.Columns[12].Caption = dsEmp.Tables[1].Rows[0][11].ToString();
                    gvData.Columns[13].Caption = dsEmp.Tables[1].Rows[0][12].ToString();
                     gvData.Columns[14].Caption = dsEmp.Tables[1].Rows[0][13].ToString();
                    gvData.Columns[15].Caption = dsEmp.Tables[1].Rows[0][14].ToString();
                    gvData.Columns[16].Caption = dsEmp.Tables[1].Rows[0][15].ToString();
                    gvData.Columns[17].Caption = dsEmp.Tables[1].Rows[0][16].ToString();
                    gvData.Columns[18].Caption = dsEmp.Tables[1].Rows[0][17].ToString();
                    gvData.Columns[19].Caption = dsEmp.Tables[1].Rows[0][18].ToString();
                     gvData.Columns[20].Caption = dsEmp.Tables[1].Rows[0][19].ToString();
                    gvData.Columns[21].Caption = dsEmp.Tables[1].Rows[0][20].ToString();
                    gvData.Columns[22].Caption = dsEmp.Tables[1].Rows[0][21].ToString();
                     gvData.Columns[23].Caption = dsEmp.Tables[1].Rows[0][22].ToString();
                    gvData.Columns[24].Caption = dsEmp.Tables[1].Rows[0][23].ToString();
                    gvData.Columns[25].Caption = dsEmp.Tables[1].Rows[0][24].ToString();
                    gvData.Columns[26].Caption = dsEmp.Tables[1].Rows[0][25].ToString();
                    gvData.Columns[27].Caption = dsEmp.Tables[1].Rows[0][26].ToString();
                    gvData.Columns[28].Caption = dsEmp.Tables[1].Rows[0][27].ToString();
                     gvData.Columns[29].Caption = dsEmp.Tables[1].Rows[0][28].ToString();
                    gvData.Columns[30].Caption = dsEmp.Tables[1].Rows[0][29].ToString();
                    gvData.Columns[31].Caption = dsEmp.Tables[1].Rows[0][30].ToString();
                     gvData.Columns[32].Caption = dsEmp.Tables[1].Rows[0][31].ToString();
                }
            }
            else
            {
                if (dsEmp != null && dsEmp.Tables.Count > 0 && dsEmp.Tables[1].Rows.Count > 0)
                {
                    gvDataDetailed.Columns[2].Caption = dsEmp.Tables[1].Rows[0][1].ToString();
                    gvDataDetailed.Columns[3].Caption = dsEmp.Tables[1].Rows[0][2].ToString();
                    gvDataDetailed.Columns[4].Caption = dsEmp.Tables[1].Rows[0][3].ToString();
                    gvDataDetailed.Columns[5].Caption = dsEmp.Tables[1].Rows[0][4].ToString();
                    gvDataDetailed.Columns[6].Caption = dsEmp.Tables[1].Rows[0][5].ToString();
                    gvDataDetailed.Columns[7].Caption = dsEmp.Tables[1].Rows[0][6].ToString();
                    gvDataDetailed.Columns[8].Caption = dsEmp.Tables[1].Rows[0][7].ToString();
                    gvDataDetailed.Columns[9].Caption = dsEmp.Tables[1].Rows[0][8].ToString();
                    gvDataDetailed.Columns[10].Caption = dsEmp.Tables[1].Rows[0][9].ToString();
                    gvDataDetailed.Columns[11].Caption = dsEmp.Tables[1].Rows[0][10].ToString();
                    gvDataDetailed.Columns[12].Caption = dsEmp.Tables[1].Rows[0][11].ToString();
                    gvDataDetailed.Columns[13].Caption = dsEmp.Tables[1].Rows[0][12].ToString();
                    gvDataDetailed.Columns[14].Caption = dsEmp.Tables[1].Rows[0][13].ToString();
                    gvDataDetailed.Columns[15].Caption = dsEmp.Tables[1].Rows[0][14].ToString();
                    gvDataDetailed.Columns[16].Caption = dsEmp.Tables[1].Rows[0][15].ToString();
                    gvDataDetailed.Columns[17].Caption = dsEmp.Tables[1].Rows[0][16].ToString();
                    gvDataDetailed.Columns[18].Caption = dsEmp.Tables[1].Rows[0][17].ToString();
                    gvDataDetailed.Columns[19].Caption = dsEmp.Tables[1].Rows[0][18].ToString();
                    gvDataDetailed.Columns[20].Caption = dsEmp.Tables[1].Rows[0][19].ToString();
                    gvDataDetailed.Columns[21].Caption = dsEmp.Tables[1].Rows[0][20].ToString();
                    gvDataDetailed.Columns[22].Caption = dsEmp.Tables[1].Rows[0][21].ToString();
                    gvDataDetailed.Columns[23].Caption = dsEmp.Tables[1].Rows[0][22].ToString();
                    gvDataDetailed.Columns[24].Caption = dsEmp.Tables[1].Rows[0][23].ToString();
                    gvDataDetailed.Columns[25].Caption = dsEmp.Tables[1].Rows[0][24].ToString();
                    gvDataDetailed.Columns[26].Caption = dsEmp.Tables[1].Rows[0][25].ToString();
                    gvDataDetailed.Columns[27].Caption = dsEmp.Tables[1].Rows[0][26].ToString();
                    gvDataDetailed.Columns[28].Caption = dsEmp.Tables[1].Rows[0][27].ToString();
                    gvDataDetailed.Columns[29].Caption = dsEmp.Tables[1].Rows[0][28].ToString();
                    gvDataDetailed.Columns[30].Caption = dsEmp.Tables[1].Rows[0][29].ToString();
                    gvDataDetailed.Columns[31].Caption = dsEmp.Tables[1].Rows[0][30].ToString();
                    gvDataDetailed.Columns[32].Caption = dsEmp.Tables[1].Rows[0][31].ToString();
                }
            }

        }

    }
    /// <summary>
    /// Exports the grid for the chosen report type through its exporter. The sending LinkButton's
    /// CommandName picks xlsx for excel or PDF for pdf; any other name exports nothing. Both use
    /// landscape A3, side margins of 10 and all rows; summary columns may be up to 400 wide and
    /// detailed ones up to 100.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton btn = (LinkButton)sender;

        if (rbReportType.SelectedValue == "0")
        {
            ASPxGridViewExporter1.Landscape = true;

            ASPxGridViewExporter1.LeftMargin = 10;
            ASPxGridViewExporter1.RightMargin = 10;
            ASPxGridViewExporter1.ExportedRowType =GridViewExportedRowType.All;
            ASPxGridViewExporter1.MaxColumnWidth = 400;

            // The file name uses the current short date with '/' replaced by '-' and spaces
            // removed, so a date shown as m/d/yyyy gives MusterRollSummaryReport-m-d-yyyy.
            string filename = string.Format("Muster Roll Summary Report -{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");

            ASPxGridViewExporter1.FileName = filename;
            ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
            ASPxGridViewExporter1.PageHeader.Center =  "Muster Roll Summary report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text);


            switch (btn.CommandName)
            {
                case "excel":

                    ASPxGridViewExporter1.WriteXlsxToResponse();

                    break;


                case "pdf":

                    ASPxGridViewExporter1.WritePdfToResponse();

                    break;

                default:


                    break;
            }

        }
        else
        {
            ASPxgve2.Landscape = true;

            ASPxgve2.LeftMargin = 10;
            ASPxgve2.RightMargin = 10;
          
            ASPxgve2.ExportedRowType = GridViewExportedRowType.All;
            ASPxgve2.MaxColumnWidth = 100;

            // Same file name rule as the summary, with the detailed title.
            string filename = string.Format("Muster Roll Detailed Report -{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");

           
            ASPxgve2.FileName = filename;
            ASPxgve2.PaperKind = System.Drawing.Printing.PaperKind.A3;
            ASPxgve2.PageHeader.Center = "Muster Roll Detailed report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text);


            switch (btn.CommandName)
            {
                case "excel":

                    ASPxgve2.WriteXlsxToResponse();
                    break;


                case "pdf":

                    ASPxgve2.WritePdfToResponse();
                    break;

                default:


                    break;
            }


        }
    }
   
    
    /// <summary>
    /// Clears the grids and their cached data.
    /// </summary>
    protected void lnbtnClear_Click(object sender, EventArgs e)
    {
       clearControls();
    }
    protected void gvDataDetailed_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
    
    }

}
