/*
 * Builds the absentee report page, where the user sets date range, shift, employee, category,
 * type, designation, gender, absence session and continuous-absence filters. It can open a report
 * viewer or graph window, export to Excel, or bind the rows into an on-page grid. When opened with
 * a Source query string from an email or WhatsApp scheduler, it instead restores saved filters and
 * posts them back to the parent page as a comma-separated filter string. Page_Load runs on every
 * request and converts the date text boxes into strFromdate and strTodate. Each action handler
 * then calls GetAndSetFieldValues to fill the shared filter fields before GetAbsentData reads
 * those same fields. Session keys pass data between requests: AbsentData keeps the grid rows,
 * Absent_Data and Export_ExcelData hold the last fetched set, and hdnReportFilters holds the saved
 * filter string.
 */
#region "Imports"
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
#endregion

public partial class Reports_TA_UI_Report_Absentes : Base.BasePage
{
    #region "Variable"

    /// <summary>
    /// Used both for the page rights lookup in UserRights and for deciding on each request whether
    /// the current user group is an individual user.
    /// </summary>
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Filled by UserRights with the rights row for page 34, and read only there.
    /// </summary>
    DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Supplies the absentee rows, the scheduler filter records and the level header text used by
    /// the graph view.
    /// </summary>
    GetReports rptEmp = new GetReports();
    Rpt_Common rptcommon = new Rpt_Common();
    EmployeeEventData objEmployee = new EmployeeEventData();
    cls_Common objCommon = new cls_Common();
    DataSet dsEmp = new DataSet();
    /// <summary>
    /// Rebuilt on every Page_Load from the session language, so every GetString call in the
    /// handlers depends on Page_Load having run first.
    /// </summary>
    private ResourceManager rm;
    #endregion

    /// <summary>
    /// Stays empty unless GetAndSetFieldValues finds text in the date boxes; in that case it takes
    /// the converted date computed in Page_Load.
    /// </summary>
    string dtFrom = "";
    string dtTo = "";
    string empName = "";
    string empId = "";
    string Level = string.Empty;
    string employeeName = string.Empty;

    /// <summary>
    /// Set by GetAndSetFieldValues from the normal/graph radio choice.
    /// </summary>
    bool blnNormal = true;
    string strFromdate;
    /// <summary>
    /// Defaults to "0" and is passed to GetAbsentData, which converts it with Convert.ToInt64. It
    /// changes only when the ReportsBasedOn session value exists and is not "False".
    /// </summary>
    string strEmpAutoId = "0";
    string gstrDateFormat;
    string strTodate;
    CultureInfo ci;
    /// <summary>
    /// Recomputed on each request. A value of 1 or more means the user may see only their own
    /// records: the employee selectors are hidden and the session employee code is used instead.
    /// </summary>
    private int intIndividualUser;
    int shft;
    /// <summary>
    /// Absence session code sent to the report: 1 = first session, 2 = second, 3 = both. When
    /// rbtnAnyone is checked, none of the branches in GetAndSetFieldValues set it, so it keeps its
    /// default of 0.
    /// </summary>
    int type;
    #region Events
    /// <summary>
    /// Runs before any button handler. The part outside the IsPostBack check (user type, converted
    /// dates, grid data source) must stay here, because the handlers read the values it sets.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The grid stylesheet path comes from the session on every request and is not kept between
        // requests.
        gvAbsent.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);
        // Getting ThemeName from Session       
        string theme = Convert.ToString(Session["Session_ActiveLanguage"]);

        // Loading ResourceMnager
        rm = new ResourceManager(theme, Assembly.Load("App_GlobalResources"));
        // The request thread culture is used for every resource lookup on the page.
        ci = Thread.CurrentThread.CurrentCulture;
        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);
        // One-time setup: labels, scripts, dropdown binding, default dates and restored scheduler
        // filters.
        if (!Page.IsPostBack)
        {
            // Check the page permissions
            CheckPages(0);

            objCommon.menu("Exception Reports", "34");
            // This runs before the dropdowns are bound below, so it relabels the items declared in
            // the markup, which must include the indexed first items.
            LoadStrings(ci);

            //Setting JavaScipt Validations...
            string strScript = "";
            strScript += "<script language='javascript'>";
            strScript = strScript + "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            strScript += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "');";
            // The localized messages are passed by position to the client-side date and time
            // checks. The order of the arguments is what those functions receive, and several keys
            // are deliberately passed twice.
            strScript = strScript + "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            strScript += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", strScript);

            // May redirect to the reports landing page when no rights row exists for the user
            // group, so none of the later setup runs in that case.
            UserRights();

            // Drops any grid rows left from an earlier visit, so the rebinding at the end of
            // Page_Load does not show stale data.
            Session.Remove("AbsentData");
            Hidden1.Value = Convert.ToString(Session["IDateFormat"]);
            // The dropdowns must be bound before the filter restore below sets their
            // SelectedValue, or the saved values would have no matching items.
            FillDesignation();
            BindingEmployeeCategoryandType();//changes to catageory
            fillShift();
            // Attached only on the first request, so the designation tooltips are re-added at
            // render time for that response only.
            ddlDesignation.PreRender += new EventHandler(LB_PreRender);
            // Default range runs from the current month's start date to today, both shown in the
            // session display format. For example, on the 15th the range is the 1st to the 15th.
            txtFromDate.Text = Convert.ToDateTime(objCommon.CurrentMonthStartDate()).ToString(Convert.ToString(Session["MDateFormat"]));
            txtToDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            if (Request.QueryString["Source"] != null)
            {
                // Scheduler mode: the page acts as a filter editor for an email or WhatsApp
                // schedule instead of producing a report.
                if (Convert.ToString(Request.QueryString["Source"]) == "Email" || Request.QueryString["Source"].ToString() == "WhatsApp")
                {
                    ToShowEmailControls();
                    IDTest1.Visible = false;
                    divgraph.Visible = false;
                    // The stored schedule record is used only when a schedule id is in the query
                    // string and no filter string was saved in this session yet. Otherwise the
                    // session string wins.
                    if ((Request.QueryString["ScheduleId"] != null && Convert.ToString(Session["hdnReportFilters"]) == string.Empty) || (Request.QueryString["WhatsAppScheduleID"] != null && Convert.ToString(Session["hdnReportFilters"]) == string.Empty))
                    {
                        //If the mail or whatsapp is schedulted then it pick the filters from scheduling change done for EmailBody Content
                        DataSet dsEmailFilter = new DataSet();
                        if (Request.QueryString["ScheduleId"] != null)
                        {
                            dsEmailFilter = rptEmp.GetEmailSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["ScheduleId"]));
                        }
                        else
                        {
                            dsEmailFilter = rptEmp.GetWhatsAppSchedulerFilterDetails(Convert.ToInt32(Request.QueryString["WhatsAppScheduleID"]));
                        }

                        // Only the first row of the schedule filter record is applied.
                        if (dsEmailFilter.Tables.Count > 0 && dsEmailFilter.Tables[0].Rows.Count > 0)
                        {
                            Session["parentLevelId_modify"] = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["ParentId"]);
                            txtEmployeeId.Text = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["empid"]);
                            txtEmployeeName.Text = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["EmployeeName"]);
                            ddlDesignation.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["DesignationID"]);
                            ddlGender.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["Gender"]);
                            ddlShift.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["shift"]);
                            ddlEmpCatagory.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["EmployeeCategory"]);
                            ddlEmpType.SelectedValue = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["EmployeeType"]);
                            Session["EMailParentId"] = Convert.ToString(dsEmailFilter.Tables[0].Rows[0]["ParentID"]);
                            // The stored session number picks the absence-session radio button;
                            // values outside 0 to 3 leave the radios unchanged.
                            TickParticularSession(Convert.ToInt16(dsEmailFilter.Tables[0].Rows[0]["Session"]));
                        }
                    }
                    else
                    {

                        // Restores from the string built by btnSave_Click. It holds 18
                        // comma-separated "@name=value" pairs in this order: fromDat, ToDat,
                        // empId, shift, EmployeeName, LevelID, EmployeeCategory, EmployeeType,
                        // UserGroupName, GradeLevel, EmpSwipeCard, ParentId, DesignationID,
                        // Gender, session, EmpAutoId, ContinueAbsentDays, ExportType. That is why
                        // index 3 is the shift, index 11 the parent id and index 14 the session.
                        if (Convert.ToString(Session["hdnReportFilters"]) != string.Empty)
                        {

                            string hdnFilters1 = Convert.ToString(Session["hdnReportFilters"]);
                            string[] strAllValues = new string[50];
                            string[] strValues = new string[50];

                            strAllValues = hdnFilters1.Split(',');

                            for (int i = 0; i < (strAllValues.Length); i++)
                            {

                                string[] strAllValues1 = new string[5];
                                strAllValues1 = strAllValues[i].Split('=');
                                // Keeps only the text between the first and second '='. For
                                // "@shift=4" that is "4", and for "@fromDat= Duration_From " it is
                                // the placeholder together with its spaces.
                                strValues[i] = strAllValues1[1];

                            }

                            ddlShift.SelectedValue = Convert.ToString(strValues[3]);
                            // btnSave_Click turned commas inside values into "~" so they would not
                            // split the pairs. Here they are turned back, so "E1~E2" becomes
                            // "E1,E2".
                            txtEmployeeName.Text = Convert.ToString(strValues[4]).Replace("~", ",");
                            txtEmployeeId.Text = Convert.ToString(strValues[2]).Replace("~", ",");
                            ddlEmpCatagory.SelectedValue = Convert.ToString(strValues[6]);
                            ddlEmpType.SelectedValue = Convert.ToString(strValues[7]);
                            ddlDesignation.SelectedValue = Convert.ToString(strValues[12]);
                            ddlGender.SelectedValue = Convert.ToString(strValues[13]);
                            Session["EMailParentId"] = Convert.ToInt16(strValues[11]);
                            TickParticularSession(Convert.ToInt16(strValues[14]));
                        }

                       


                    }
                }
            }
            else
            {
                // Normal mode shows the date and view controls and hides the client element with
                // that id when the page starts.
                ToShowReportFilters();
                string strJavaScriptmodefylvle = string.Empty;
                strJavaScriptmodefylvle = "";
                strJavaScriptmodefylvle += "<script language='javascript'>";
                strJavaScriptmodefylvle += "document.getElementById('ctl00_BodyContentPH_Modifylevel').style.display = 'none';";
                strJavaScriptmodefylvle += "</script>";
                Page.RegisterStartupScript("Script", strJavaScriptmodefylvle);
                IDTest1.Visible = false;
            }

            // When opened from an email schedule, the client function GethiddenValue is called
            // when the page starts.
            if (Request.QueryString["ScheduleId"] != null)
            {
                string strSchFilters = hdnReportFilters.Value;
                string SchFilterscipt = "";
                SchFilterscipt = "<script language='javascript' type='text/javascript'>";
                SchFilterscipt += "GethiddenValue();";
                SchFilterscipt += " </script>";
                Page.RegisterStartupScript("setScript", SchFilterscipt);
                IDTest1.Visible = false;
            }
            // Clears the level chosen earlier in the session, so GetAndSetFieldValues starts
            // without a level on a fresh page.
            if (Session["parentLevelId"] != null || Convert.ToInt16(Session["parentLevelId"]) != 0)
            {
                Session["parentLevelId"] = null;
            }
        }
        else
        {
            //Only when request to email it will load..
            if (Request.QueryString["Source"] != null)
            {
                if (Convert.ToString(Request.QueryString["Source"]) == "Email")
                {
                    ToShowEmailControls();
                }
            }
            else
            {
                ToShowReportFilters();
            }
        }

        // Runs on every request, including postbacks, because GetAndSetFieldValues and the panel
        // visibility both depend on it.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
        if (intIndividualUser >= 1)
        {
            // Individual users cannot pick other employees. Their own employee code from the
            // session replaces the name and id filters.
            PlaceHolderAbsentees.Controls.Clear();
            divEmployeeDetails.Visible = false;
            lblEmpSwipe.Visible = false;
            txtSwipeCard.Visible = false;
        }

        // The dates are converted from the session display format on every request. This happens
        // after the first-load defaults are set, so strFromdate and strTodate always reflect the
        // current contents of the text boxes.
        gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
        strFromdate = txtFromDate.Text;
        strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

        strTodate = txtToDate.Text;
        strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
        // The popup master is set in Page_PreInit whenever a Source is present, and the page
        // header is hidden under it.
        if (Convert.ToString(Page.MasterPageFile) == "TA_Popup_Report_MasterPage.master")
        {
            conHeader.Visible = false;
        }
        // The grid data source is not kept between requests, so the rows saved by lnkbtnGrid_Click
        // are reattached on each postback until lnbtnClear_Click removes them.
        if (Session["AbsentData"] != null)
        {
            gvAbsent.DataSource = (DataSet)Session["AbsentData"];
        }
    }
    /// <summary>
    /// To Show Report Filters Content
    /// </summary>
    private void ToShowReportFilters()
    {
        divdateTime.Visible = true;
        trView.Visible = true;
        trSave.Visible = false;
    }
    /// <summary>
    /// To Show Email Filters Content
    /// </summary>
    private void ToShowEmailControls()
    {
        divdateTime.Visible = false;
        trView.Visible = false;
        trSave.Visible = true;
    }
    /// <summary>
    /// used to tick a particular radiobutton if session available
    /// </summary>
    /// <param name="sessionValue"></param>
    private void TickParticularSession(int sessionValue)
    {
        // Maps a stored session code to the matching radio button, using the same 1, 2 and 3 codes
        // that GetAndSetFieldValues produces and 0 for "any one" session.
        switch (sessionValue)
        {
            case 0:
                rbtnAnyone.Checked = true;
                break;
            case 1:
                rbtnFH.Checked = true;
                break;
            case 2:
                rbtnSH.Checked = true;
                break;
            case 3:
                rbtnAll.Checked = true;
                break;
        }
    }

    /// <summary>
    /// The master page can only be changed at PreInit, so every Source request, whatever its value,
    /// renders inside the popup master.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        //if email request,master page will change to report popupmaster
        if (Request.QueryString["Source"] != null)
        {
            Page.MasterPageFile = "TA_Popup_Report_MasterPage.master";
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Filling the Designation Information to the combo box ddlDesignation
    /// </summary>
    /// 
    private void FillDesignation()
    {
        // Binds only when rows exist. Tooltips are added even when nothing was bound, and a
        // non-null result is expected to have at least one table.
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
            addTitle(ddlDesignation);
        }
    }
    /// <summary>
    /// added by to show the title of EmployeeType and EmployeeCategory dropdownlist
    /// </summary>
    /// <param name="ddl"></param>
    private void addTitle(DropDownList ddl)
    {
        // Puts each item's text in its title attribute so long names show fully as a tooltip.
        foreach (ListItem li in ddl.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }
    private void BindingEmployeeCategoryandType()
    {
        //Binding Category
        DataSet ds = new DataSet();
        // Category and type lists are bound the same way as designations. An empty list leaves
        // only the items from the markup, which LoadStrings labelled "Select".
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
            addTitle(ddlEmpCatagory);
        }
        //Binding Type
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
            addTitle(ddlEmpType);
        }

    }
    /// <summary>
    /// Filling the Shift Information to the combo box ddlShift
    /// </summary>
    /// 

    public void fillShift()
    {
        ShiftEvenData objShift = new ShiftEvenData();
        DataSet ds = new DataSet();
        string strShiftName;
        strShiftName = string.Empty;
        // Shifts are limited by the session user group and level rights.
        ds = objShift.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
        foreach (DataRow drShift in ds.Tables[0].Rows)
        {
            string strShiftId = Convert.ToString(drShift["Shift_Name"]);
            // Only the "No Shift" row is renamed to its localized caption before binding; other
            // shift names are shown as stored.
            switch (strShiftId)
            {
                case "No Shift":
                    drShift["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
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
        // "All" is inserted at index 0 with value "0" after binding, so a shft value of 0 means no
        // shift filter.
        ListItem lstAllShift = new ListItem();
        lstAllShift.Value = "0";
        lstAllShift.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, lstAllShift);
        addTitle(ddlShift);
    }

    /// <summary>
    /// Validate FromDate with Current Date. (To past date)
    /// </summary>
    public void ValidateFromDate(Object s, ServerValidateEventArgs e)
    {
        // Valid when the converted From date is today or earlier. For example, if it is two days
        // ahead, ts.Days is 2 and the check fails. An exception from parsing is swallowed and
        // leaves e.IsValid as it was on entry.
        try
        {
            strFromdate = txtFromDate.Text;
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dt1 = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dt2 = DateTime.Parse(strFromdate);
            TimeSpan ts = dt2.Subtract(dt1);
            int ret_value = ts.Days;
            if (ret_value <= 0)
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
    /// Validate ToDate with Current Date. (To past date)
    /// </summary>
    public void ValidateToDate(Object s, ServerValidateEventArgs e)
    {
        // Same check as ValidateFromDate, applied to the To date, with its own message.
        try
        {
            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = txtToDate.Text;
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);

            DateTime dt1 = Convert.ToDateTime(DateTime.Today.Date);
            DateTime dt2 = DateTime.Parse(strTodate);
            TimeSpan ts = dt2.Subtract(dt1);
            int ret_value = ts.Days;
            if (ret_value <= 0)
            {
                e.IsValid = true;
            }
            else
            {
                base.Message(rm.GetString("Alert_EnterValidToDate", ci));
                e.IsValid = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Validate Both todate and from date by comparing one another
    /// </summary>
    /// <param name="s"></param>
    /// <param name="e"></param>
    public void CompareDate(Object s, ServerValidateEventArgs e)
    {

        // Valid when To minus From is zero or more days. For example, From on the 5th and To on
        // the 3rd gives -2, which fails. Parse errors are swallowed in the same way.
        try
        {
            strFromdate = txtFromDate.Text;
            strTodate = txtToDate.Text;

            gstrDateFormat = Convert.ToString(Session["MDateFormat"]);
            strTodate = objCommon.DateConvertion(gstrDateFormat, strTodate);
            strFromdate = objCommon.DateConvertion(gstrDateFormat, strFromdate);

            DateTime dt1 = DateTime.Parse(strTodate);
            DateTime dt2 = DateTime.Parse(strFromdate);

            TimeSpan ts = dt1.Subtract(dt2);
            int ret_value = ts.Days;
            if (ret_value >= 0)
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
    /// Relabels controls from the resource file. Fixed indexes assume the gender dropdown declares
    /// at least three items and the other indexed dropdowns at least one.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lblFilter.Text = rm.GetString("lblFilter", ci);
        btn_View.Text = "&nbsp;&nbsp;" + rm.GetString("btn_View", ci);
        lblAbsentReport.Text = rm.GetString("Reports_Absent_AbsentReport", ci);
        lblShift.Text = rm.GetString("Menu_Reports_Shift", ci);
        lblEmployeeName.Text = rm.GetString("email_EmployeeName", ci);
        lblEmployeeId.Text = rm.GetString("email_EmployeeId", ci);
        lblEmpCategory.Text = rm.GetString("Master_Category", ci);//Changes to Catageory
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

        rbtnAnyone.Text = rm.GetString("rbt_Ab_AnyoneSession", ci);
        rbtnFH.Text = rm.GetString("rbt_Ab_FirstSession", ci);
        rbtnSH.Text = rm.GetString("rbt_Ab_SecondSession", ci);
        rbtnAll.Text = rm.GetString("rbt_Ab_BothSession", ci);
        rbtNormalReport.Text = rm.GetString("lbl_NormalReport", ci);
        rbtGraphReport.Text = rm.GetString("lbl_GraphReport", ci);
    }
    /// <summary>
    /// Same tooltip step as addTitle, run during the designation dropdown's PreRender.
    /// </summary>
    void LB_PreRender(object sender, EventArgs e)
    {
        foreach (ListItem li in ddlDesignation.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    private void UserRights()
    {
        // Looks up view rights for page 34 and the session user group. A null or 1 in viewPrv
        // shows View; any other value hides both View and Export; no row at all sends the user to
        // the landing page.
        ds_Checkuser = objCheckUser.checkRights(34, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["viewPrv"] == DBNull.Value || Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["viewPrv"]) == 1)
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
    /// Must run before GetAbsentData and the URL builders, which read only the fields set here. The
    /// date strings come from Page_Load, so an empty box leaves dtFrom or dtTo as "".
    /// </summary>
    public void GetAndSetFieldValues()
    {
        if (txtFromDate.Text != "")
        {
            dtFrom =  strFromdate;
        }
        //Checking for null value while validating the report
        if (txtToDate.Text != "")
        {
            dtTo = strTodate;
        }


        // The shift value is "0" for "All", otherwise a shift id from the bound list.
        shft = Convert.ToInt16(ddlShift.SelectedValue);

        if (intIndividualUser >= 1)
        {
            empName = string.Empty;
            Level = string.Empty;
            // employeeName is not set in this branch, so individual users send an empty name
            // together with their own employee code.
            empId = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            empName = Convert.ToString(txtEmployeeName.Text);
            empId = Convert.ToString(txtEmployeeId.Text.Trim());
            // Single quotes in the name are doubled, so "O'Neil" becomes "O''Neil" before it
            // reaches the report calls.
            employeeName = txtEmployeeName.Text.Replace("'", "''");
            // The level string is built from the session parent level and the level rights. A
            // missing parentLevelId converts to 0.
            Level = rptcommon.getNodes((int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        }
        if (rbtnFH.Checked)
        {
            type = 1;
        }
        else if (rbtnSH.Checked)
        {
            type = 2;
        }
        else if (rbtnAll.Checked)
        {
            type = 3;
        }

        //Display Either Normal Report or Grpahical Report

        if (rbtNormalReport.Checked)
        {
            blnNormal = true;
        }
        else
        {
            blnNormal = false;
        }

        // ReportsBasedOn set to "False" keeps the auto id at "0"; any other value sends the
        // session EmpAutoID. When the key is missing, the field keeps its default of "0".
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")   // false For employee Id or true or epmAutoId
            {
                strEmpAutoId = "0";
            }
            else
            {
                strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
            }
        }

    }

    /// <summary>
    /// Fetches the rows first and opens a window only when there are some. The window URL repeats
    /// the filters so the opened page can run the report itself.
    /// </summary>
    protected void btn_View_Click(object sender, EventArgs e)
    {

        try
        {
            if (Page.IsValid)
            {
                GetAndSetFieldValues();
                dsEmp = GetAbsentData(strEmpAutoId);
                // Stops with a "no record" message when the result has no table named "Table" or
                // that table has no rows.
                if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
                {
                    base.Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                Session["Absent_Data"] = dsEmp;

                bool Normal;
                string sScript = "";
                Normal = true;
                // The script is written straight into the response with Response.Write, ahead of
                // the page markup, rather than registered as a startup script.
                sScript += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
                sScript += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
                sScript += "<script language='javascript'>";
                int iContinuousAbsentDays = 0;
                // An empty box means 0. Non-numeric text throws, and the catch below then shows
                // the exception text.
                if (txtContinuousAbsentDays.Text != "")
                {
                    iContinuousAbsentDays = Convert.ToInt32(txtContinuousAbsentDays.Text);
                }
                if (rbtNormalReport.Checked)
                {
                    // The normal view gets the converted dtFrom and dtTo and URL-encoded text
                    // values. The graph branch passes the raw text-box dates and unencoded values.
                    string strReportUrl = "TA_UI_Report_ReportViewer.aspx?ReportName=Absentees&dtFrom=" + dtFrom + "&dtTo=" + dtTo + "&empid=" + HttpUtility.UrlEncode(empId) + "&shft=" + shft + "&EmpName=" + HttpUtility.UrlEncode(employeeName) + "&Level=" + HttpUtility.UrlEncode(Level) + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + HttpUtility.UrlEncode(Convert.ToString(Session["GradeLevel"])) + "&Normal=" + Normal+ "&SwipeCard=" + HttpUtility.UrlEncode(Convert.ToString(txtSwipeCard.Text).Trim().Replace("'","''"))+"&Designation="+ Convert.ToInt32(ddlDesignation.SelectedValue) + "&Gender=" + HttpUtility.UrlEncode(ddlGender.SelectedValue)+ "&ContAbsentDays=" + iContinuousAbsentDays+ "&absentType=" + type;
                    // The URL is JavaScript-string-encoded so it fits inside the single-quoted
                    // window.open literal.
                    sScript += "window.open('" + HttpUtility.JavaScriptStringEncode(strReportUrl) + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                }
                else
                {
                    DataTable dHeader = new DataTable();
                    // A level header is looked up only when a parent level is chosen; otherwise
                    // the empty table leaves ReportsHeader empty.
                    if (Convert.ToInt16(Session["parentLevelId"]) != 0)
                    {
                        dHeader = rptEmp.getHeader((int)Convert.ToInt16(Session["parentLevelId"]));
                    }
                    string ReportsHeader = "";
                    if (dHeader.Rows.Count > 0)
                    {
                        ReportsHeader = Convert.ToString(dHeader.Rows[0][0]);
                    }
                    else
                    {
                        ReportsHeader = "";
                    }
                    string strGraphUrl = "TA_UI_Report_Graphical_View.aspx?ReportName=Absentees&dtFrom=" + Convert.ToString(txtFromDate.Text) + "&dtTo=" + Convert.ToString(txtToDate.Text) + "&empid=" + empId + "&shft=" + shft + "&EmpName=" + employeeName + "&Level=" + Level + "&EmpCategory=" + Convert.ToInt32(ddlEmpCatagory.SelectedValue) + "&EmpType=" + Convert.ToInt32(ddlEmpType.SelectedValue) + "&ParentLevelId=" + Convert.ToInt16(Session["parentLevelId"]) + "&UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + "&GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + "&SwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''")+ "&Designation=" + Convert.ToInt32(ddlDesignation.SelectedValue) +"&ContAbsentDays=" + iContinuousAbsentDays+ "&Gender=" + ddlGender.SelectedValue+ "&absentType=" + type+ "&ReportHeaderName=" + ReportsHeader;
                    sScript += "window.open('" + HttpUtility.JavaScriptStringEncode(strGraphUrl) + "','','left=10px, top=60px, width=1200px, height=600px, scrollbars=yes, status=no, resizable=yes');";            

                }
                sScript += "</script>";
                Response.Write(sScript);

            }
        }
        catch (Exception ex)
        {
            base.Message(ex.ToString());
        }
    }

    /// <summary>
    /// In scheduler mode, builds the filter string that Page_Load parses back by position. Pairs
    /// must stay in this order, and values must contain no bare commas.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                GetAndSetFieldValues();
                // Commas inside values become "~" so they do not split the comma-separated pairs.
                // For example, empId "E1,E2" is stored as "E1~E2".
                if (Level.Contains(","))
                {
                    Level = Level.Replace(",", "~");
                }
                if (employeeName.Contains(","))
                {
                    employeeName = employeeName.Replace(",", "~");
                }
                if (empId.Contains(","))
                {
                    empId = empId.Replace(",", "~");
                }
                StringBuilder sbReportFilter = new StringBuilder();
                // The dates are stored as the placeholders Duration_From and Duration_To, not as
                // actual dates.
                sbReportFilter.Append("@fromDat= Duration_From ,");
                sbReportFilter.Append("@ToDat= Duration_To ,");
                sbReportFilter.Append("@empId=" + empId + ",");
                sbReportFilter.Append("@shift=" + ddlShift.SelectedValue + ",");
                sbReportFilter.Append("@EmployeeName=" + employeeName + ",");
                sbReportFilter.Append("@LevelID=0,");
                sbReportFilter.Append("@EmployeeCategory=" + ddlEmpCatagory.SelectedValue + ",");
                sbReportFilter.Append("@EmployeeType=" + ddlEmpType.SelectedValue + ",");
                sbReportFilter.Append("@UserGroupName=" + Convert.ToString(Session["UserGroupName"]) + ",");
                sbReportFilter.Append("@GradeLevel=" + Convert.ToString(Session["GradeLevel"]) + ",");
                sbReportFilter.Append("@EmpSwipeCard=" + Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''") + ",");
                sbReportFilter.Append("@ParentId=" + Convert.ToInt32(Session["parentLevelId"]) + ",");
                sbReportFilter.Append("@DesignationID=" + ddlDesignation.SelectedValue + ",");
                sbReportFilter.Append("@Gender=" + ddlGender.SelectedValue + ",");
                sbReportFilter.Append("@session="+ type + ",");
                sbReportFilter.Append("@EmpAutoId=0,");
                sbReportFilter.Append("@ContinueAbsentDays=" + Convert.ToString(txtContinuousAbsentDays.Text) + ",");
                sbReportFilter.Append("@ExportType=0");

                Session["hdnReportFilters"] = string.Empty;
                // Stores the StringBuilder itself; Page_Load reads it back through
                // Convert.ToString, which yields its text.
                Session["hdnReportFilters"] = sbReportFilter;

                string strScript = "<script language=\"javascript\">";
                // Copies the filter string and parent level into the parent page's hidden fields,
                // then closes the modal dialog that hosts this page.
                strScript += "{window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnFilters').value='" + HttpUtility.JavaScriptStringEncode(sbReportFilter.ToString()) + "';";
                strScript += " window.top.parent.document.getElementById('ctl00_BodyContentPH_hdnCompanyId').value='" + Convert.ToInt32(Session["parentLevelId"]) + "';}";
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
    /// Closes the hosting modal without saving anything.
    /// </summary>
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string sScript = "<script language='javascript'>";
        sScript += "parent.$('#myModalReport').modal('hide');";
        sScript += "</script>";
        Page.RegisterStartupScript("close report window", sScript);
    }
    /// <summary>
    /// Excel export of the fetched rows through Excel_Export.aspx, which receives only the report
    /// name and the displayed dates in its query string.
    /// </summary>
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        try
        {

            DataSet dsAbsentExport = new DataSet();
            if (Page.IsValid)
            {
                GetAndSetFieldValues();
                dsAbsentExport = GetAbsentData(strEmpAutoId);
                if (dsAbsentExport.Tables["Table"] == null || dsAbsentExport.Tables["Table"].Rows.Count == 0)
                {
                    base.Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                // The session holds a reference to the same DataSet, so the column rename and
                // removal below also change what is stored.
                Session["Export_ExcelData"] = dsAbsentExport;

                if (dsAbsentExport.Tables[0].Columns.Contains("Name"))
                {
                    // Name is shown as Department, and Gender is left out of the export.
                    dsAbsentExport.Tables[0].Columns["Name"].ColumnName = "Department";
                }
                if (dsAbsentExport.Tables[0].Columns.Contains("Gender"))
                {
                    dsAbsentExport.Tables[0].Columns.Remove("Gender");
                }
                Response.Redirect("Excel_Export.aspx?ReportName=Absent&FrmDate=" + Convert.ToString(txtFromDate.Text) + "&toDate=" + Convert.ToString(txtToDate.Text) + "");
            }
        }
        catch (Exception ex)
        {
            base.Message(ex.ToString());
        }


    }
    /// <summary>
    /// The parameter shadows the field of the same name. Every other argument comes from fields
    /// filled by GetAndSetFieldValues or straight from the controls and session.
    /// </summary>
    private DataSet GetAbsentData(string strEmpAutoId)
    {
        int iContinuousAbsentDays = 0;
        if (txtContinuousAbsentDays.Text != "")
        {
            iContinuousAbsentDays = Convert.ToInt32(txtContinuousAbsentDays.Text);
        }
        // The parent level id goes through Convert.ToInt16, so it must fit in a short. Empty
        // continuous-days text becomes 0.
        return rptEmp.SelectAbsent(dtFrom, dtTo, empId, shft, employeeName, Level, Convert.ToInt32(ddlEmpCatagory.SelectedValue), Convert.ToInt32(ddlEmpType.SelectedValue), Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Convert.ToString(txtSwipeCard.Text).Trim().Replace("'", "''"), (int)Convert.ToInt16(Session["parentLevelId"]), Convert.ToInt32(ddlDesignation.SelectedValue), Convert.ToString(ddlGender.SelectedValue), type, Convert.ToInt64(strEmpAutoId),1, iContinuousAbsentDays);
    }

    /// <summary>
    /// Exports the on-page grid. The sender's CommandName "excel" or "pdf" picks the format; any
    /// other command writes nothing.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton btn = (LinkButton)sender;
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = DevExpress.Web.GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        ASPxGridViewExporter1.GridViewID = "gvAbsent";
        // The file name uses the short date pattern with "/" replaced by "-" and spaces removed.
        string FileName = string.Format("Absent Report -{0:d}", DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = FileName;
        ASPxGridViewExporter1.PaperKind = System.Drawing.Printing.PaperKind.A3;
        ASPxGridViewExporter1.PageHeader.Center = "Absent report From - " + Convert.ToString(txtFromDate.Text) + " To - " + Convert.ToString(txtToDate.Text);
        switch (btn.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
        }
    }

    /// <summary>
    /// Binds the rows into the on-page grid and saves them under AbsentData, so Page_Load can
    /// reattach them on later postbacks, then shows the export and clear links.
    /// </summary>
    protected void lnkbtnGrid_Click(object sender, EventArgs e)
    {
        try
        {
            if (Page.IsValid)
            {
                GetAndSetFieldValues();
                dsEmp = GetAbsentData(strEmpAutoId);
                if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
                {
                    base.Message(rm.GetString("Alert_Thereisnorecord", ci));
                    return;
                }
                gvAbsent.Visible = true;
                gvAbsent.DataSource = dsEmp;
                gvAbsent.DataBind();
                Session["AbsentData"] = dsEmp;
                lnkbtnpdf.Visible = true;
                lnktbnexcel.Visible = true;
                lnbtnClear.Visible = true;
                lblmanual.Visible = true;

            }
        }
        catch (Exception ex)
        {
            base.Message(ex.ToString());
        }    
        
    }
    /// <summary>
    /// Fills dsEmp using the fields GetAndSetFieldValues last set.
    /// </summary>
    private void AbsentLoadforemailnotification()
    {
        dsEmp = GetAbsentData(strEmpAutoId);
    }
    /// <summary>
    /// Removing AbsentData stops Page_Load from rebinding the grid. Clearing FilterExpression drops
    /// any grid filter the user applied.
    /// </summary>
    protected void lnbtnClear_Click(object sender, EventArgs e)
    {
        gvAbsent.DataSource = null;
        gvAbsent.DataBind();
        Session.Remove("AbsentData");
        gvAbsent.Visible = false;
        lnkbtnpdf.Visible = false;
        lnktbnexcel.Visible = false;
        lblmanual.Visible = false;
        lnbtnClear.Visible = false;
        gvAbsent.FilterExpression = "";
    }

    #endregion
}
